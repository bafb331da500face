namespace Logo.Models
{
    /// <summary>
    /// Stock totals view per item and warehouse (INVENNO -1 is all warehouses); it has no
    /// LOGICALREF.
    /// </summary>
    public class LV_FFF_PP_GNTOTST
    {
        public int STOCKREF { get; set; }

        public short INVENNO { get; set; }

        public double ONHAND { get; set; }

        public double TEMPIN { get; set; }

        public double TEMPOUT { get; set; }

        public double RESERVED { get; set; }

        public double AVGVALUE { get; set; }
    }
}
