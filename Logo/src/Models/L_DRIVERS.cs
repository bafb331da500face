/*
 * Entity keyed by LOGICALREF that carries five length-limited string columns. JsonPropertyName
 * gives each property a Turkish camel-case JSON name, with the key exposed as "id".
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Logo.Models
{
    public class L_DRIVERS
    {
        /// <summary>
        /// Logo'daki LOGICALREF değeridir
        /// </summary>
        [Key]
        [JsonPropertyName("id")]
        public int LOGICALREF { get; set; }

        [MaxLength(16)]
        [JsonPropertyName("tcNo")]
        public string TCNO { get; set; }

        [MaxLength(31)]
        [JsonPropertyName("ad")]
        public string NAME { get; set; }

        [MaxLength(31)]
        [JsonPropertyName("soyad")]
        public string SURNAME { get; set; }

        [MaxLength(31)]
        [JsonPropertyName("plaka")]
        public string PLATENUM { get; set; }

        [MaxLength(51)]
        [JsonPropertyName("dorseNo")]
        public string CHASSISNUM { get; set; }
    }
}
