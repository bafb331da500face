using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Logo.Core.Sql;
using Logo.Models;

namespace Logo.Filters
{
    /// <summary>
    /// Siparis fisi filtresi.
    /// </summary>
    public class SiparisFisiFiltre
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
        /// Siparis fisi tamamen sevk edildi ise true.
        /// Kismen sevk edildi ise false.
        /// Filtrelenmesini istemiyorsaniz null yapin.
        /// </summary>
        [JsonPropertyName("kapandi")]
        public bool? Kapandi { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public SiparisFisiFiltre()
        {
            Turler = new List<ORFICHE_TRCODE>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder(short firmaNo, short donemNo, string tableName)
        {
            // Three digits for the firm and two for the period, so firm 7 and period 3 give
            // LG_007_03.
            var firmaNoIfade = firmaNo.ToString("000");
            var donemNoIfade = donemNo.ToString("00");
            // Every column is prefixed with tableName so the conditions stay unambiguous when the
            // order table is joined with others.
            var builder = new SqlConditionBuilder();
            builder.AddMin($"{tableName}.DATE_", BaslangicTarihi);
            builder.AddMax($"{tableName}.DATE_", BitisTarihi);
            builder.AddIn($"{tableName}.TRCODE", Turler.Cast<short>());
            builder.AddId($"{tableName}.CLIENTREF", CariId);
            builder.AddEqual($"{tableName}.SOURCEINDEX", AmbarNo);
            builder.AddEqual($"{tableName}.STATUS", OnayBilgisi);
            builder.AddId($"{tableName}.SALESMANREF", SatisElemaniId);

            // True keeps orders with no line left open; false keeps orders with at least one line
            // still open (AMOUNT > SHIPPEDAMOUNT).
            if (Kapandi.HasValue)
            {
                // The EXISTS subquery links to the outer row through tableName.LOGICALREF, so
                // tableName must be the alias or name of the order table in the outer query.
                builder.Add($"{(Kapandi.Value ? "NOT " : "")}EXISTS (SELECT * FROM LG_{firmaNoIfade}_{donemNoIfade}_ORFLINE WHERE ORDFICHEREF = {tableName}.LOGICALREF AND AMOUNT > SHIPPEDAMOUNT)");
            }

            var parameterHelper = new ParameterHelper();

            if (!string.IsNullOrWhiteSpace(CariKod))
            {
                // LIKE-escaped text is used without any % added, so a customer code only matches
                // exactly unless the caller put wildcards in.
                var cariKodIfade = parameterHelper.EscapeLikeString(CariKod);
                builder.Add($"{tableName}.CLIENTREF IN (SELECT LOGICALREF FROM LG_{firmaNoIfade}_CLCARD WHERE CODE LIKE '{cariKodIfade}')");
            }

            if (!string.IsNullOrWhiteSpace(CariUnvan))
            {
                var cariUnvanIfade = parameterHelper.EscapeLikeString(CariUnvan);
                builder.Add($"{tableName}.CLIENTREF IN (SELECT LOGICALREF FROM LG_{firmaNoIfade}_CLCARD WHERE DEFINITION_ LIKE '{cariUnvanIfade}')");
            }

            return builder;
        }
    }
}
