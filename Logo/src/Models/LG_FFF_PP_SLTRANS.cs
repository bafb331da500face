/*
 * Plain row type for a serial or lot movement. SLTYPE is the only enum property here with named
 * members; IOCODE keeps the raw stored short value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Serial/lot movement on a stock slip line: the columns the movement filter and the
    /// repositories name.
    /// </summary>
    public class LG_FFF_PP_SLTRANS
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int STFICHEREF { get; set; }

        public int STTRANSREF { get; set; }

        public int INTRANSREF { get; set; }

        public int INSLTRANSREF { get; set; }

        public int SLREF { get; set; }

        /// <summary>
        /// Uses the same codes as the serial/lot card: 1 is a lot and 2 is a serial number, and
        /// ToDisplayString returns "Lot Numarası" or "Seri Numarası".
        /// </summary>
        public SERILOTN_SLTYPE SLTYPE { get; set; }

        public int ITEMREF { get; set; }

        public short INVENNO { get; set; }

        public int UOMREF { get; set; }

        public double UINFO1 { get; set; }

        public double UINFO2 { get; set; }

        public double AMOUNT { get; set; }

        public double MAINAMOUNT { get; set; }

        public double REMAMOUNT { get; set; }

        public short LINENR { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so this property itself cannot represent a missing date.
        /// </summary>
        public DateTime EXPDATE { get; set; }

        public DateTime DATE_ { get; set; }

        public IOCODE IOCODE { get; set; }

        public short CANCELLED { get; set; }

        public short STATUS { get; set; }

        public short LPRODSTAT { get; set; }

        public short EXIMFCTYPE { get; set; }
    }
}
