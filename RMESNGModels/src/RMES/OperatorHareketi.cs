/*
 * Records one OperatorHareketiTuru event at Tarih, tied by ID to an Operator, Uretim,
 * UretimOperasyon, Operasyon and Istasyon.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace R_MES.NG.Models.RMES
{
    public class OperatorHareketi
    {
        public int Id { get; set; }        
        public OperatorHareketiTuru Tur { get; set; }
        public DateTime Tarih { get; set; }
        public int OperatorId { get; set; }
        public int UretimId { get; set; }
        public int UretimOperasyonId { get; set; }
        public int OperasyonId { get; set; }
        public int IstasyonId { get; set; }

        #region Join Nesneleri

        /// <summary>
        /// The NotMapped objects mirror the five IDs but are excluded from database mapping, so
        /// they stay null unless the calling code fills them in.
        /// </summary>
        [NotMapped]
        public Operator Operator { get; set; }

        [NotMapped]
        public Uretim Uretim { get; set; }

        [NotMapped]
        public UretimOperasyon UretimOperasyon { get; set; }
        
        [NotMapped]
        public Operasyon Operasyon { get; set; }

        [NotMapped]
        public Istasyon Istasyon { get; set; }

        #endregion

    }

    /// <summary>
    /// Values are explicitly 0 and 1, so a new record's Tur defaults to OperasyondanAyrildi.
    /// </summary>
    public enum OperatorHareketiTuru : short
    {
        OperasyondanAyrildi = 0,
        OperasyonaDahilOldu = 1
    }
}
