using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Discount/expense card. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_DECARDS
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string CODE { get; set; }
    }
}
