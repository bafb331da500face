/*
 * Builds the whole workbook in memory as one XDocument and returns it for the caller to save.
 * DataTable2ExcelXML lays out the sheet, Cell decides each cell's ss:Type and text, and WebName
 * supplies the encoding name for the XML declaration. The class keeps no state.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace R_MES.NG.UI.Core.Export
{
    /// <summary>
    /// Writes a DataTable as an Excel 2003 XML (SpreadsheetML) workbook: one worksheet, a header row
    /// from the column captions, then one row per DataRow. Numbers keep their type; dates are
    /// written as text in the given format; everything else is text.
    /// </summary>
    public class DataTableToExcelExporter
    {
        private static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        private static readonly XNamespace X = "urn:schemas-microsoft-com:office:excel";

        public XDocument DataTable2ExcelXML(DataTable table, string sheetName, string dateFormat, string encoding, bool autoFilter)
        {
            if (table == null) throw new ArgumentNullException(nameof(table));

            // Caption falls back to ColumnName when no caption was set, and header cells go
            // through Cell, so they become String cells.
            var header = new XElement(Ss + "Row", table.Columns.Cast<DataColumn>().Select(c => Cell(c.Caption, dateFormat)));
            var rows = table.Rows.Cast<DataRow>().Select(r => new XElement(Ss + "Row", r.ItemArray.Select(v => Cell(v, dateFormat))));
            var worksheet = new XElement(Ss + "Worksheet",
                new XAttribute(Ss + "Name", string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName),
                new XElement(Ss + "Table", header, rows));

            if (autoFilter && table.Columns.Count > 0)
            {
                // The filter covers only the header row, from the first column to the last, so 5
                // columns give "R1C1:R1C5". A table with no columns gets no filter, because the
                // range would end at column 0.
                worksheet.Add(new XElement(X + "AutoFilter", new XAttribute(X + "Range", $"R1C1:R1C{table.Columns.Count}")));
            }

            return new XDocument(
                new XDeclaration("1.0", WebName(encoding), null),
                new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
                new XElement(Ss + "Workbook",
                    new XAttribute("xmlns", Ss.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "ss", Ss.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "x", X.NamespaceName),
                    worksheet));
        }

        /// <summary>
        /// The XML name of the encoding; "UTF8" (the .NET name, without the dash) is UTF-8.
        /// </summary>
        private static string WebName(string encoding)
        {
            // Dashes are removed before comparing, so null, "UTF8" and "utf-8" all give "utf-8".
            // Any other name goes to Encoding.GetEncoding, which throws ArgumentException for an
            // unknown name.
            if (encoding == null || encoding.Replace("-", string.Empty).Equals("UTF8", StringComparison.OrdinalIgnoreCase))
            {
                return Encoding.UTF8.WebName;
            }

            return Encoding.GetEncoding(encoding).WebName;
        }

        private static XElement Cell(object value, string dateFormat)
        {
            string type = "String", text;
            switch (value)
            {
                // A null or DBNull value gives an empty Cell with no Data child, so the following
                // cells keep their column positions.
                case null:
                case DBNull _:
                    return new XElement(Ss + "Cell");
                case DateTime date:
                    // A null dateFormat falls back to "yyyy-MM-dd". The current culture still
                    // supplies month names and separators, so output can differ between cultures.
                    text = date.ToString(dateFormat ?? "yyyy-MM-dd", CultureInfo.CurrentCulture);
                    break;
                // Only these exact boxed types become Number; sbyte, ushort, uint and ulong fall
                // to the default case as String. Invariant culture keeps 1234.5 as "1234.5" even
                // where the culture writes a decimal comma.
                case byte _: case short _: case int _: case long _: case float _: case double _: case decimal _:
                    type = "Number";
                    text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    break;
                default:
                    text = Convert.ToString(value, CultureInfo.CurrentCulture);
                    break;
            }

            return new XElement(Ss + "Cell", new XElement(Ss + "Data", new XAttribute(Ss + "Type", type), text));
        }
    }
}
