using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Accounting slip line. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_EMFLINE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int ACCFICHEREF { get; set; }
    }
}
