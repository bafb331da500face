/*
 * ERP-side movement row for one serial/lot that links a SeriLot, a Malzeme and FisId/FisSatirId by
 * ID. It also carries two dates, a BirimId, three separate quantity fields, two factors and a
 * short AmbarNo.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace R_MES.NG.Models.ERP
{
    public class SeriLotHareketi
    {
        public int Id { get; set; }        
        public int SeriLotId { get; set; }
        public int MalzemeId { get; set; }
        public int FisId { get;set;}
        public int FisSatirId { get; set; }
        public short SatirNo { get; set; }
        public int GirisSeriLotHareketiId { get; set; }
        /// <summary>
        /// Resolves to ERP.SeriLotTuru because this class sits in the ERP namespace; RMES declares
        /// a separate enum with the same name and values.
        /// </summary>
        public SeriLotTuru SeriLotTuru { get; set; }
        public DateTime Tarih { get; set; }
        public DateTime SonKullanmaTarihi { get; set; }
        public int BirimId { get; set; }
        public double MiktarAnaBirim { get; set; }
        public double MiktarGirisBirim { get; set; }
        public double Miktar { get; set; }
        public double Carpan1 { get; set; }
        public double Carpan2 { get; set; }
        public short AmbarNo {  get; set; }
        /// <summary>
        /// Navigation counterparts of MalzemeId and SeriLotId; they stay null unless something
        /// assigns them.
        /// </summary>
        public virtual Malzeme Malzeme { get; set; }
        public virtual SeriLot SeriLot { get; set; }
    }
}
