using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Service card. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_SRVCARD
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string CODE { get; set; }
    }
}
