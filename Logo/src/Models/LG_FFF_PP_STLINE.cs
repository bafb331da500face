/*
 * Plain row type for a stock slip line, sharing the TRCODE codes and the FTIME form of its slip
 * header.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Stock slip line; the columns the line filter and the repositories name.
    /// </summary>
    public class LG_FFF_PP_STLINE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int STFICHEREF { get; set; }

        public int INVOICEREF { get; set; }

        public int INVOICELNNO { get; set; }

        /// <summary>
        /// Codes 2 and 7 have no member, so ToString and ToDisplayString both return "2" or "7".
        /// </summary>
        public STFICHE_TRCODE TRCODE { get; set; }

        public STLINE_LINETYPE LINETYPE { get; set; }

        public int STOCKREF { get; set; }

        public int UOMREF { get; set; }

        public double AMOUNT { get; set; }

        public double PRICE { get; set; }

        public DateTime DATE_ { get; set; }

        /// <summary>
        /// Same packed time-of-day form as LG_FFF_PP_STFICHE.FTIME.
        /// </summary>
        public int FTIME { get; set; }

        public short YEAR_ { get; set; }

        public short MONTH_ { get; set; }

        public IOCODE IOCODE { get; set; }

        public short SOURCEINDEX { get; set; }

        public short CANCELLED { get; set; }
    }
}
