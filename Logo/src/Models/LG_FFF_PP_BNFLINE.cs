using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Bank slip line. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_BNFLINE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int SOURCEFREF { get; set; }
    }
}
