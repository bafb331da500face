using System.Text.Json.Serialization;
using Logo.Core.Sql;

namespace Logo.Filters
{
    /// <summary>
    /// Satis elemani filtresi.
    /// </summary>
    public class SatisElemaniFiltre
    {
        /// <summary>
        /// Firma numarasi.
        /// </summary>
        [JsonPropertyName("firma_no")]
        public short? FirmaNo { get; set; }

        /// <summary>
        /// Satis elemani aktif bilgisi.
        /// </summary>
        [JsonPropertyName("aktif")]
        public bool? Aktif { get; set; }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder()
        {
            // Both conditions are skipped when their value is null, so an empty filter matches
            // every row.
            var builder = new SqlConditionBuilder();
            builder.AddEqual("FIRMNR", FirmaNo);
            // ACTIVE is stored inverted, the same as for accounts.
            builder.AddEqualInvert("ACTIVE", Aktif);

            return builder;
        }
    }
}
