/*
 * Row shape pairing an RMES serial/lot with the production order it was created in. It holds the
 * ERP serial/lot ID and the serial/lot's type, code, unit, quantity and state, then the order's
 * numbers, dates, description texts and status.
 */
using System;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeRMESReportModel
    {
        /// <summary>
        /// ERPSeriLotId is the only ID kept; the Uretim fields are plain values, not a reference to
        /// an Uretim object.
        /// </summary>
        public int ERPSeriLotId { get; set; }

        /// <summary>
        /// ERP'de tanımlanmış Serilot bilgileri
        /// </summary>
        public RMES.SeriLotTuru SeriLotTur { get; set; }
        public string SeriLotKod { get; set; }
        public string SeriLotBirim { get; set; }
        public double SeriLotMiktar { get; set; }
        public SeriLotIzlemeSeriLotDurum SeriLotDurum { get; set; }

        /// <summary>
        /// Seri/Lot numarasının oluşturulduğu üretim emri bilgileri
        /// </summary>
        public string UretimNo { get; set; }
        public string UretimBelgeNo { get; set; }
        public string UretimSiparisNo { get; set; }
        public string UretimProjeNo { get; set; }
        public string UretimDokumanIzlemeNo { get; set; }
        /// <summary>
        /// These DateTime fields are non-nullable, so a missing date shows as DateTime.MinValue.
        /// </summary>
        public DateTime UretimKayitTarihi { get; set; }
        public DateTime UretimBaslamaTarihi { get; set; }
        public DateTime UretimBitisTarihi { get; set; }
        public DateTime UretimTerminTarihi { get; set; }
        public string UretimAciklama { get; set; }
        public string UretimAciklama2 { get; set; }
        public string UretimAciklama3 { get; set; }
        public string UretimAciklama4 { get; set; }
        public RMES.UretimDurum UretimDurumu { get; set; }
    }
}
