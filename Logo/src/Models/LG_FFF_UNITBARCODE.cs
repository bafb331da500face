using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Barcode of an item unit. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_UNITBARCODE
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
