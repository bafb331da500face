using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Accounting account link of a card. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_CRDACREF
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
