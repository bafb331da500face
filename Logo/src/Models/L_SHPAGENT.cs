/*
 * Entity keyed by LOGICALREF holding code, title, contact, address, tax and name strings, each
 * bounded by MaxLength. Only LOGICALREF, CODE and TITLE carry JsonPropertyName, becoming "id",
 * "kod" and "unvan". Every other property is serialized under its own upper-case name unless the
 * serializer options set a naming policy.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Logo.Models
{
    public class L_SHPAGENT
    {
        /// <summary>
        /// Logo'daki LOGICALREF değeridir
        /// </summary>
        [Key]
        [JsonPropertyName("id")]
        public int LOGICALREF { get; set; }

        [MaxLength(13)]
        [JsonPropertyName("kod")]
        public string CODE { get; set; }

        [MaxLength(51)]
        [JsonPropertyName("unvan")]
        public string TITLE { get; set; }

        /// <summary>
        /// From here on no property has a JSON name attribute, so renaming a property also changes
        /// its JSON key.
        /// </summary>
        [MaxLength(41)]
        public string EMAIL { get; set; }

        [MaxLength(81)]
        public string WEBADDR { get; set; }

        [MaxLength(201)]
        public string TRACKINGFORM { get; set; }

        [MaxLength(51)]
        public string ADDR1 { get; set; }

        [MaxLength(51)]
        public string ADDR2 { get; set; }

        [MaxLength(41)]
        public string CITY { get; set; }

        [MaxLength(13)]
        public string CITYCODE { get; set; }

        [MaxLength(41)]
        public string COUNTRY { get; set; }

        [MaxLength(13)]
        public string COUNTRYCODE { get; set; }

        [MaxLength(51)]
        public string TOWN { get; set; }

        [MaxLength(13)]
        public string TOWNCODE { get; set; }

        [MaxLength(51)]
        public string DISTRICT { get; set; }

        [MaxLength(13)]
        public string DISTRICTCODE { get; set; }

        [MaxLength(21)]
        public string POSTCODE { get; set; }

        [MaxLength(16)]
        public string TELNRS1 { get; set; }

        [MaxLength(16)]
        public string TELNRS2 { get; set; }

        [MaxLength(16)]
        public string FAXNR { get; set; }

        [MaxLength(21)]
        public string INCHARGE { get; set; }

        /// <summary>
        /// CLANGUAGE and FIRMTYPE are plain shorts with no length limit, and this class gives their
        /// values no meaning.
        /// </summary>
        public short CLANGUAGE { get; set; }

        public short FIRMTYPE { get; set; }

        [MaxLength(21)]
        public string TAXNR { get; set; }

        [MaxLength(21)]
        public string TCNO { get; set; }

        [MaxLength(201)]
        public string DEFINITION_ { get; set; }

        [MaxLength(31)]
        public string NAME { get; set; }

        [MaxLength(31)]
        public string SURNAME { get; set; }
    }
}
