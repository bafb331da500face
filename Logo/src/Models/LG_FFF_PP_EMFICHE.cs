using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Accounting slip. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_EMFICHE
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
