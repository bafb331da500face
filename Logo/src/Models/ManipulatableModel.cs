/*
 * Abstract base that gives derived models creation and modification fields plus RECSTATUS. The
 * user numbers, the two dates and RECSTATUS are serialized under Turkish JSON names. The separate
 * hour, minute and second shorts are JsonIgnore'd, so JSON carries only the DateTime parts. The
 * modification date is nullable; the creation date is not.
 */
using System;
using System.Text.Json.Serialization;

namespace Logo.Models
{
    public abstract class ManipulatableModel
    {
        [JsonPropertyName("olusturanNo")]
        public short CAPIBLOCK_CREATEDBY { get; set; }

        [JsonPropertyName("olusturmaTarihi")]
        public DateTime CAPIBLOCK_CREADEDDATE { get; set; }

        [JsonIgnore]
        public short CAPIBLOCK_CREATEDHOUR { get; set; }

        [JsonIgnore]
        public short CAPIBLOCK_CREATEDMIN { get; set; }

        [JsonIgnore]
        public short CAPIBLOCK_CREATEDSEC { get; set; }

        [JsonPropertyName("degistirenNo")]
        public short CAPIBLOCK_MODIFIEDBY { get; set; }

        [JsonPropertyName("degistirmeTarihi")]
        public DateTime? CAPIBLOCK_MODIFIEDDATE { get; set; }

        [JsonIgnore]
        public short CAPIBLOCK_MODIFIEDHOUR { get; set; }

        [JsonIgnore]
        public short CAPIBLOCK_MODIFIEDMIN { get; set; }

        [JsonIgnore]
        public short CAPIBLOCK_MODIFIEDSEC { get; set; }

        [JsonPropertyName("kayitDurumu")]
        public short RECSTATUS { get; set; }
    }
}
