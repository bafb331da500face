using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Salesman (not firm specific). Only the columns this library names are mapped.
    /// </summary>
    public class LG_SLSMAN
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
