/*
 * Records one OperasyonDurum entry (Islem) for an UretimOperasyon at Tarih, with the operators
 * involved attached through OperasyonHareketOperator rows.
 */
using System;
using System.Collections.Generic;

namespace R_MES.NG.Models.RMES
{
    public class OperasyonHareket
    {
        public int Id { get; set; }
        public int UretimOperasyonId { get; set; }
        public OperasyonDurum Islem { get; set; }
        public DateTime Tarih { get; set; }
        public OperasyonHareketGecenZamanTuru GecenZamanTuru { get; set; }
        public UretimOperasyon UretimOperasyon { get; set; }
        public List<OperasyonHareketOperator> Operatorler { get; set; }
    }

    /// <summary>
    /// Numbering starts at 1, so an unset Islem is 0 and matches no member.
    /// </summary>
    public enum OperasyonDurum : short
    {
        Beklemede = 1,
        Basladi = 2,
        Tamamlandi = 3,
        Durduruldu = 4
    }

    /// <summary>
    /// Has no explicit values, so Aktif is 0, Pasif 1 and IstasyonKapali 2, and a new
    /// OperasyonHareket defaults to Aktif.
    /// </summary>
    public enum OperasyonHareketGecenZamanTuru : short
    {
        Aktif,
        Pasif,
        IstasyonKapali
    }
}
