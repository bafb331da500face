using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Logo.Core.Sql;
using Logo.Models;

namespace Logo.Filters
{
    /// <summary>
    /// Siparis fis satiri filtresi.
    /// </summary>
    public class SiparisFisSatiriFiltre
    {
        /// <summary>
        /// Siparis fisi baslangic tarihi.
        /// </summary>
        [JsonPropertyName("baslangic_tarihi")]
        public DateTime? BaslangicTarihi { get; set; }

        /// <summary>
        /// Siparis fisi bitis tarihi.
        /// </summary>
        [JsonPropertyName("bitis_tarihi")]
        public DateTime? BitisTarihi { get; set; }

        /// <summary>
        /// Siparis fisi turleri.
        /// </summary>
        [JsonPropertyName("tur")]
        public List<ORFICHE_TRCODE> Turler { get; set; }

        /// <summary>
        /// Siparis satiri turleri.
        /// </summary>
        [JsonPropertyName("satir_turleri")]
        public List<ORFLINE_LINETYPE> SatirTurleri { get; set; }

        /// <summary>
        /// Siparis fisi cari idsi.
        /// </summary>
        [JsonPropertyName("cari_id")]
        public int? CariId { get; set; }

        /// <summary>
        /// Siparis fisi cari kodu.
        /// </summary>
        [JsonPropertyName("cari_kod")]
        public string CariKod { get; set; }

        /// <summary>
        /// Siparis fisi cari unvani.
        /// </summary>
        [JsonPropertyName("cari_unvani")]
        public string CariUnvan { get; set; }

        /// <summary>
        /// Siparis fisi ambar numarasi.
        /// </summary>
        [JsonPropertyName("ambar_no")]
        public short? AmbarNo { get; set; }

        /// <summary>
        /// Siparis fisi onay bilgisi.
        /// </summary>
        [JsonPropertyName("onay_bilgisi")]
        public ORFICHE_STATUS? OnayBilgisi { get; set; }

        /// <summary>
        /// Siparis fisi satis elemani idsi.
        /// </summary>
        [JsonPropertyName("satis_elemani_id")]
        public int? SatisElemaniId { get; set; }

        /// <summary>
        /// Siparis satiri tamamen sevk edildi ise true.
        /// Siparis satiri kismen sevk edildi ise false.
        /// Filtrelenmesini istemiyorsaniz null yapin.
        /// </summary>
        [JsonPropertyName("kapandi")]
        public bool? Kapandi { get; set; }

        /// <summary>
        /// Siparis satiri malzeme kodu.
        /// </summary>
        [JsonPropertyName("malzeme_kodu")]
        public string MalzemeKodu { get; set; }

        /// <summary>
        /// Siparis satiri malzeme aciklamasi.
        /// </summary>
        [JsonPropertyName("malzeme_aciklamasi")]
        public string MalzemeAciklamasi { get; set; }

        /// <summary>
        /// Siparis satiri malzeme ozel kodu.
        /// </summary>
        [JsonPropertyName("malzeme_ozel_kod")]
        public string MalzemeOzelKod { get; set; }

        /// <summary>
        /// Siparis satiri malzeme ozel kodu 2.
        /// </summary>
        [JsonPropertyName("malzeme_ozel_kod_2")]
        public string MalzemeOzelKod2 { get; set; }

        /// <summary>
        /// Siparis satiri malzeme ozel kodu 3.
        /// </summary>
        [JsonPropertyName("malzeme_ozel_kod_3")]
        public string MalzemeOzelKod3 { get; set; }

        /// <summary>
        /// Siparis satiri malzeme ozel kodu 4.
        /// </summary>
        [JsonPropertyName("malzeme_ozel_kod_4")]
        public string MalzemeOzelKod4 { get; set; }

        /// <summary>
        /// Siparis satiri malzeme ozel kodu 5.
        /// </summary>
        [JsonPropertyName("malzeme_ozel_kod_5")]
        public string MalzemeOzelKod5 { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public SiparisFisSatiriFiltre()
        {
            Turler = new List<ORFICHE_TRCODE>();
            SatirTurleri = new List<ORFLINE_LINETYPE>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder()
        {
            // The column prefixes ORFICHE, ORFLINE, CLCARD and ITEMS must exist as aliases in the
            // query this builder is used with.
            var builder = new SqlConditionBuilder();
            builder.AddMin("ORFICHE.DATE_", BaslangicTarihi);
            builder.AddMax("ORFICHE.DATE_", BitisTarihi);
            builder.AddIn("ORFICHE.TRCODE", Turler.Cast<short>());
            builder.AddIn("ORFLINE.LINETYPE", SatirTurleri.Cast<short>());
            builder.AddId("ORFICHE.CLIENTREF", CariId);
            builder.AddEqual("ORFICHE.SOURCEINDEX", AmbarNo);
            builder.AddEqual("ORFICHE.STATUS", OnayBilgisi);
            builder.AddId("ORFICHE.SALESMANREF", SatisElemaniId);

            // The test is per line: true keeps fully shipped lines, false keeps lines with an
            // amount still left to ship.
            if (Kapandi.HasValue)
            {
                builder.Add($"(ORFLINE.AMOUNT {(Kapandi.Value ? "=" : ">")} ORFLINE.SHIPPEDAMOUNT)");
            }

            var parameterHelper = new ParameterHelper();

            // Each text filter is skipped when it is null or whitespace, and otherwise becomes a
            // LIKE on the joined table.
            if (!string.IsNullOrWhiteSpace(CariKod))
            {
                var cariKodIfade = parameterHelper.EscapeLikeString(CariKod);
                // No % is added, so the match is exact unless the value already holds wildcards.
                builder.Add($"CLCARD.CODE LIKE '{cariKodIfade}'");
            }

            if (!string.IsNullOrWhiteSpace(CariUnvan))
            {
                var cariUnvanIfade = parameterHelper.EscapeLikeString(CariUnvan);
                builder.Add($"CLCARD.DEFINITION_ LIKE '{cariUnvanIfade}'");
            }

            if (!string.IsNullOrWhiteSpace(MalzemeKodu))
            {
                var malzemeKoduIfade = parameterHelper.EscapeLikeString(MalzemeKodu);
                builder.Add($"ITEMS.CODE LIKE '{malzemeKoduIfade}'");
            }

            if (!string.IsNullOrWhiteSpace(MalzemeAciklamasi))
            {
                var malzemeAciklamasiIfade = parameterHelper.EscapeLikeString(MalzemeAciklamasi);
                builder.Add($"ITEMS.NAME LIKE '{malzemeAciklamasiIfade}'");
            }

            // The five special-code filters are independent, and every one that is set must match.
            if (!string.IsNullOrWhiteSpace(MalzemeOzelKod))
            {
                var ozelKodIfade = parameterHelper.EscapeLikeString(MalzemeOzelKod);
                builder.Add($"ITEMS.SPECODE LIKE '{ozelKodIfade}'");
            }

            if (!string.IsNullOrWhiteSpace(MalzemeOzelKod2))
            {
                var ozelKod2Ifade = parameterHelper.EscapeLikeString(MalzemeOzelKod2);
                builder.Add($"ITEMS.SPECODE2 LIKE '{ozelKod2Ifade}'");
            }

            if (!string.IsNullOrWhiteSpace(MalzemeOzelKod3))
            {
                var ozelKod3Ifade = parameterHelper.EscapeLikeString(MalzemeOzelKod3);
                builder.Add($"ITEMS.SPECODE3 LIKE '{ozelKod3Ifade}'");
            }

            if (!string.IsNullOrWhiteSpace(MalzemeOzelKod4))
            {
                var ozelKod4Ifade = parameterHelper.EscapeLikeString(MalzemeOzelKod4);
                builder.Add($"ITEMS.SPECODE4 LIKE '{ozelKod4Ifade}'");
            }

            if (!string.IsNullOrWhiteSpace(MalzemeOzelKod5))
            {
                var ozelKod5Ifade = parameterHelper.EscapeLikeString(MalzemeOzelKod5);
                builder.Add($"ITEMS.SPECODE5 LIKE '{ozelKod5Ifade}'");
            }

            return builder;
        }
    }
}
