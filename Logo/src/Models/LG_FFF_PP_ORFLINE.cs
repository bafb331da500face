/*
 * Plain row type for an order slip line, with one property for each column named here and amounts
 * and prices held as doubles.
 */
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Order slip line. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_ORFLINE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int ORDFICHEREF { get; set; }

        /// <summary>
        /// LINETYPE has no named members, so the stored short value prints as a number.
        /// </summary>
        public ORFLINE_LINETYPE LINETYPE { get; set; }

        public int STOCKREF { get; set; }

        public short LINENO_ { get; set; }

        public int UOMREF { get; set; }

        public double AMOUNT { get; set; }

        public double PRICE { get; set; }

        public double VAT { get; set; }

        public double VATMATRAH { get; set; }

        public double VATAMNT { get; set; }

        public short BRANCH { get; set; }

        public short SOURCEINDEX { get; set; }

        public string LINEEXP { get; set; }
    }
}
