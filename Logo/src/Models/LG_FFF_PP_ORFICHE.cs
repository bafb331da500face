/*
 * Plain row type for an order slip header; TRCODE and STATUS are enums with no named members, so
 * they carry the stored short codes as they are.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Order slip header. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_ORFICHE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public ORFICHE_TRCODE TRCODE { get; set; }

        public ORFICHE_STATUS STATUS { get; set; }

        public string FICHENO { get; set; }

        public DateTime DATE_ { get; set; }

        /// <summary>
        /// Kept as the raw integer; no conversion to a time of day happens here.
        /// </summary>
        public int TIME_ { get; set; }

        public string DOCODE { get; set; }

        public string SPECODE { get; set; }

        public int CLIENTREF { get; set; }

        public string CUSTORDNO { get; set; }

        public int PROJECTREF { get; set; }

        public double NETTOTAL { get; set; }
    }
}
