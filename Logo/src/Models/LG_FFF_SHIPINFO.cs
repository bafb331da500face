using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Shipping address of a customer card. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_SHIPINFO
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int CLIENTREF { get; set; }
    }
}
