using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Payment plan. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PAYPLANS
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
