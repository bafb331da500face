/*
 * RMES-side serial/lot record holding a quantity and unit, its Uretim and
 * UretimTanimYeri/UretimTanimId origin, and the IDs of the matching ERP SeriLot, SeriLotHareketi,
 * slip and slip line.
 */
using System;

namespace R_MES.NG.Models.RMES
{
    public class SeriLot
    {
        public int Id { get; set; }
        public SeriLotTuru Tur { get; set; }
        public int MalzemeId { get; set; }
        public string Kod { get; set; }
        public string Aciklama { get; set; }
        public int AnaBirimId { get; set; }
        public int BirimId { get; set; }
        public string Birim { get; set; }
        public double Miktar { get; set; }
        public int UretimId { get; set; }
        public SeriLotUretimTanimYeri UretimTanimYeri { get; set; }
        public int UretimTanimId { get; set; }
        public DateTime SonKullanmaTarihi { get; set; }
        public int AmbarNo { get; set; }
        public int ParcaliUretimSevkFisiId { get; set; }
        public int ERPSeriLotId { get; set; }
        public int ERPSeriLotHareketId { get; set; }
        public int ERPFisId { get; set; }
        public int ERPFisSatirId { get; set; }
    }

    /// <summary>
    /// Has the same name and values as ERP.SeriLotTuru but is a distinct type, so moving a value
    /// between the two needs an explicit cast, for example through short.
    /// </summary>
    public enum SeriLotTuru : short
    {
        Lot = 1,
        Seri = 2
    }

    /// <summary>
    /// Numbering starts at 1, so an unset UretimTanimYeri is 0 and matches no member.
    /// </summary>
    public enum SeriLotUretimTanimYeri : short
    {
        Mamul = 1,
        Sarf = 2,
        Fire = 3
    }
}
