using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Logo.Core.Text
{
    /// <summary>
    /// Belge metin yardimcisi.
    /// </summary>
    public class DocumentTextHelper
    {
        /// <summary>
        /// String ifadeyi BIDA formatindaki byte dizisine donusturur.
        /// </summary>
        /// <param name="data">BIDA formatina donusecek string ifade.</param>
        /// <param name="maximumLineLength">Maksimum satir uzunlugu.</param>
        public byte[] GetBytes(string data, byte maximumLineLength = 50)
        {
            // A length of 0 is refused because each section's length must fit in one byte and must
            // be at least 1.
            Check.Range(maximumLineLength, nameof(maximumLineLength), 1, byte.MaxValue);

            return GetBytes(data, Environment.NewLine.ToCharArray(), Encoding.UTF8, maximumLineLength);
        }

        /// <summary>
        /// String ifadeyi BIDA formatindaki byte dizisine donusturur.
        /// </summary>
        /// <param name="data">BIDA formatina donusecek string ifade.</param>
        /// <param name="newLineChars">Satir sonu karakterleri.</param>
        /// <param name="encoding">Byte dizisi kodlamasi.</param>
        /// <param name="maximumLineLength">Maksimum satir uzunlugu.</param>
        public byte[] GetBytes(string data, char[] newLineChars, Encoding encoding, byte maximumLineLength)
        {
            Check.NotNull(data, nameof(data));
            Check.NotNull(newLineChars, nameof(newLineChars));
            Check.NotNull(encoding, nameof(encoding));
            Check.Range(maximumLineLength, nameof(maximumLineLength), 1, byte.MaxValue);

            // Empty lines are dropped, so blank lines do not survive a round trip through GetBytes
            // and GetString.
            var lines = data.Split(newLineChars, StringSplitOptions.RemoveEmptyEntries);

            using (var stream = new MemoryStream())
            {
                foreach (var line in lines)
                {
                    // Each line is cut into sections of up to maximumLineLength characters. A
                    // 120-character line at 50 becomes sections of 50, 50 and 20.
                    for (int i = 0; i < line.Length;)
                    {
                        // The prefix counts encoded bytes, so a section is shortened until its bytes
                        // fit in the one-byte prefix.
                        var section = Math.Min(line.Length - i, maximumLineLength);
                        while (encoding.GetByteCount(line.Substring(i, section)) > byte.MaxValue) section--;

                        var sectionBytes = encoding.GetBytes(line.Substring(i, section));

                        // A one-byte length prefix comes before each section; nothing marks where
                        // one line ends and the next begins.
                        stream.WriteByte((byte)sectionBytes.Length);
                        stream.Write(sectionBytes, 0, sectionBytes.Length);

                        i += section;
                    }
                }

                return stream.ToArray();
            }
        }

        /// <summary>
        /// BIDA formatindaki byte dizisini string ifadeye donusturur.
        /// </summary>
        /// <param name="data">String ifadeye donusecek byte dizisi.</param>
        public string GetString(byte[] data)
        {
            Check.NotNull(data, nameof(data));

            return GetString(data, Environment.NewLine.ToCharArray(), Encoding.UTF8);
        }

        /// <summary>
        /// BIDA formatindaki byte dizisini string ifadeye donusturur.
        /// </summary>
        /// <param name="data">String ifadeye donusecek byte dizisi.</param>
        /// <param name="newLineChars">Satir sonu karakterleri.</param>
        /// <param name="encoding">Byte dizisi kodlamasi.</param>
        public string GetString(byte[] data, char[] newLineChars, Encoding encoding)
        {
            Check.NotNull(data, nameof(data));
            Check.NotNull(newLineChars, nameof(newLineChars));
            Check.NotNull(encoding, nameof(encoding));

            var lines = new List<string>();

            // Each prefix is the byte count of the section that follows it.
            for (int i = 0; i < data.Length;)
            {
                var length = data[i++];

                // A zero prefix is skipped as an empty section.
                if (length != 0)
                {
                    var section = new byte[length];
                    // A prefix pointing past the end of the data makes Array.Copy throw.
                    Array.Copy(data, i, section, 0, length);

                    lines.Add(encoding.GetString(section));

                    i += length;
                }
            }

            // Every section becomes its own line here, so a long line split on write comes back as
            // several lines.
            return string.Join(string.Join(string.Empty, newLineChars), lines);
        }
    }
}
