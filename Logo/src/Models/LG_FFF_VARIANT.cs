using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Item variant. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_VARIANT
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int ITEMREF { get; set; }
    }
}
