using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Project. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PROJECT
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string CODE { get; set; }

        public string NAME { get; set; }
    }
}
