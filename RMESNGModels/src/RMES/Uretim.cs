/*
 * RMES production order record with ERP company, workplace and store numbers, and optional
 * AnaUretimId, ReceteId, TeklifId, RSTProjeId, StatuId and CariHesapId links. It also holds dates,
 * codes, description texts and its Rota and UretimOperasyon list.
 */
using System;
using System.Collections.Generic;

namespace R_MES.NG.Models.RMES
{
    public class Uretim
    {
        public int Id { get; set; }
        public int ERPFirmaNo { get; set; }
        public int ERPIsyeriNo { get; set; }
        public int ERPAmbarNo { get; set; }
        /// <summary>
        /// Nullable, so null rather than 0 marks an order with no AnaUretimId.
        /// </summary>
        public int? AnaUretimId { get; set; }
        public int? ReceteId { get; set; }
        public int? TeklifId { get; set; }
        public int? RSTProjeId { get; set; }
        public UretimDurum Durum { get; set; }
        public int? StatuId { get; set; }
        /// <summary>
        /// Defaults to StokBirimi (0); M2 and M3 are the alternatives, matching the MiktarM2 and
        /// MiktarM3 fields on UretimMamul.
        /// </summary>
        public MamulMiktarHesaplamaBirimi MamulMiktarHesaplamaBirimi { get; set; }
        public string UretimNo { get; set; }
        public string BelgeNo { get; set; }
        /// <summary>
        /// The four dates are non-nullable, so an unset one reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime KayitTarihi { get; set; }
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public DateTime TerminTarihi { get; set; }
        public int? CariHesapId { get; set; }
        public string CariHesapKodu { get; set; }
        public string CariHesapUnvani { get; set; }
        public string Fabrika { get; set; }
        public string Isyeri { get; set; }
        public string Ambar { get; set; }
        public string UretimAmbari { get; set; }
        /// <summary>
        /// Unlike the other links, RotaId is not nullable, so it is 0 when unset; Rota is the
        /// matching navigation object.
        /// </summary>
        public int RotaId { get; set; }
        public string OzelKod1 { get; set; }
        public string OzelKod2 { get; set; }
        public string OzelKod3 { get; set; }
        public string UretimAciklama { get; set; }
        public string UretimAciklama2 { get; set; }
        public string UretimAciklama3 { get; set; }
        public string UretimAciklama4 { get; set; }
        public string SiparisNo { get; set; }
        public string ProjeNo { get; set; }
        public string DokumanIzlemeNo { get; set; }

        public Rota Rota { get; set; }
        /// <summary>
        /// Each UretimOperasyon in this list points back through its own UretimId and Uretim
        /// properties.
        /// </summary>
        public List<UretimOperasyon> Operasyonlar { get; set; }
    }
}
