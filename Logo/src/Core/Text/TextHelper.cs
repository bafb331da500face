/*
 * Produces the next string in a counter-like sequence: the last character is raised, and Z, z and
 * 9 wrap around and carry leftward.
 */
using System.Collections.Generic;

namespace Logo.Core.Text
{
    /// <summary>
    /// Metin yardimcisi.
    /// </summary>
    public class TextHelper
    {
        /// <summary>
        /// Verilen metini arttirir.
        /// </summary>
        /// <param name="text">Arttirilacak olan metin.</param>
        public string IncrementText(string text)
        {
            Check.NotNull(text, nameof(text));

            // These characters wrap to their first value and carry into the character on their
            // left.
            var wrapAround = new Dictionary<char, char>
            {
                { 'Z', 'A' },
                { 'z', 'a' },
                { '9', '0' }
            };

            // Turkish letters mapped to the letter after them; each ends the carry.
            var turkishNext = new Dictionary<char, char>
            {
                { 'Ç', 'D' },
                { 'Ğ', 'H' },
                { 'I', 'İ' },
                { 'İ', 'J' },
                { 'Ö', 'P' },
                { 'Ş', 'T' },
                { 'Ü', 'V' },
                { 'ç', 'd' },
                { 'ğ', 'h' },
                { 'ı', 'i' },
                { 'ö', 'p' },
                { 'ş', 't' },
                { 'ü', 'v' }
            };

            var incremented = false;
            var incrementText = string.Empty;

            // Works right to left: "AZ9" gives 9→0, Z→A, then A→B, so "BA0". If every character
            // wraps, nothing is prepended, so "ZZ" becomes "AA".
            for (int i = text.Length - 1; i >= 0; i--)
            {
                var ch = text[i];

                // Characters left of the raised one are copied unchanged.
                if (incremented)
                {
                    incrementText = $"{ch}{incrementText}";
                }
                else if (wrapAround.ContainsKey(ch))
                {
                    incrementText = $"{wrapAround[ch]}{incrementText}";
                }
                else if (turkishNext.ContainsKey(ch))
                {
                    incrementText = $"{turkishNext[ch]}{incrementText}";
                    incremented = true;
                }
                else
                {
                    // Any other character takes the next code point.
                    incrementText = $"{(char)(ch + 1)}{incrementText}";
                    incremented = true;
                }
            }

            return incrementText;
        }
    }
}
