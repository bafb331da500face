using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Accounting account. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_EMUHACC
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
