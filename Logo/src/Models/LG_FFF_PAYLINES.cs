using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Line of a payment plan. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PAYLINES
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int PAYPLANREF { get; set; }
    }
}
