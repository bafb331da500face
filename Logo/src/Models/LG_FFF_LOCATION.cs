using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Warehouse location. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_LOCATION
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
