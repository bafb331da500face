using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Bank account. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_BANKACC
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
