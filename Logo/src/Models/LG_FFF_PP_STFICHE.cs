using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Stock slip header; FTIME is the Logo packed time of day (see Int32Extensions.ToLogoTime).
    /// </summary>
    public class LG_FFF_PP_STFICHE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public STFICHE_TRCODE TRCODE { get; set; }

        public string FICHENO { get; set; }

        public string DOCODE { get; set; }

        public DateTime DATE_ { get; set; }

        public int FTIME { get; set; }

        public int INVOICEREF { get; set; }
    }
}
