using System.Collections.Generic;
using System.Text.Json.Serialization;
using Logo.Core.Sql;

namespace Logo.Filters
{
    /// <summary>
    /// Muhasebe hesabi filtresi.
    /// </summary>
    public class MuhasebeHesabiFiltre
    {
        /// <summary>
        /// Muhasebe hesabi idleri.
        /// </summary>
        [JsonPropertyName("id")]
        public List<int> Idler { get; set; }

        /// <summary>
        /// Muhasebe hesabi aktif bilgisi.
        /// </summary>
        [JsonPropertyName("aktif")]
        public bool? Aktif { get; set; }

        /// <summary>
        /// Muhasebe hesabi kod bilgisi.
        /// </summary>
        [JsonPropertyName("kod")]
        public string Kod { get; set; }

        /// <summary>
        /// Muhasebe hesabi aciklama bilgisi.
        /// </summary>
        [JsonPropertyName("aciklama")]
        public string Aciklama { get; set; }

        /// <summary>
        /// Muhasebe hesabi alt hesaplar bilgisi.
        /// </summary>
        [JsonPropertyName("alt_hesaplar")]
        public int? AltHesaplar { get; set; }

        /// <summary>
        /// Muhasebe hesabi seviye bilgisi.
        /// </summary>
        [JsonPropertyName("seviye")]
        public short? Seviye { get; set; }

        /// <summary>
        /// Muhasebe hesabi siralama.
        /// </summary>
        [JsonPropertyName("sirala")]
        public string Sirala { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public MuhasebeHesabiFiltre()
        {
            Idler = new List<int>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder()
        {
            // With no filter set, the builder holds no conditions.
            var builder = new SqlConditionBuilder();
            builder.AddIn("LOGICALREF", Idler);
            // ACTIVE is compared with the inverted value of Aktif, so true looks for the opposite
            // stored value.
            builder.AddEqualInvert("ACTIVE", Aktif);
            // Code and description are passed to AddLike as given; any wildcards come from the
            // builder or from the caller.
            builder.AddLike("CODE", Kod);
            builder.AddLike("DEFINITION_", Aciklama);
            // AltHesaplar is treated as an id reference rather than a plain value.
            builder.AddId("SUBACCOUNTS", AltHesaplar);
            builder.AddEqual("LEVEL_", Seviye);

            return builder;
        }
    }
}
