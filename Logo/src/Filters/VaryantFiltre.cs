using System.Collections.Generic;
using System.Text.Json.Serialization;
using Logo.Core.Sql;

namespace Logo.Filters
{
    /// <summary>
    /// Varyant filtresi.
    /// </summary>
    public class VaryantFiltre
    {
        /// <summary>
        /// Varyant malzemeler idleri.
        /// </summary>
        [JsonPropertyName("malzeme_id")]
        public List<int> MalzemeIdler { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public VaryantFiltre()
        {
            // The list starts empty, so without ids no ITEMREF condition is added.
            MalzemeIdler = new List<int>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder()
        {
            // An empty id list leaves the builder with no conditions and matches every variant.
            var builder = new SqlConditionBuilder();
            builder.AddIn("ITEMREF", MalzemeIdler);

            return builder;
        }
    }
}
