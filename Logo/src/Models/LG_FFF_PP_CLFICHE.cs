using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Customer slip. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_CLFICHE
    {
        [Key]
        public int LOGICALREF { get; set; }
    }
}
