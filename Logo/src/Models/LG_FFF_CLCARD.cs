using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Customer/supplier card. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_CLCARD
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string CODE { get; set; }

        public string DEFINITION_ { get; set; }
    }
}
