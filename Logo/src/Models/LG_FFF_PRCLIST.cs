using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Item price card. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PRCLIST
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
