namespace Logo.Core.Sql
{
    /// <summary>
    /// Veritabani tablosundaki bir kolon ve varsayilan degeri.
    /// </summary>
    public class ColumnDefaultValue
    {
        /// <summary>
        /// Kolon ismi.
        /// Ornek: LOGICALREF.
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// SQL sorgusunda verilen kolon icin varsayilan deger.
        /// Ornek: 100.
        /// </summary>
        public string DefaultValue { get; set; }
    }
}
