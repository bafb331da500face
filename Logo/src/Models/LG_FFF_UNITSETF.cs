using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Unit set. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_UNITSETF
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string CODE { get; set; }
    }
}
