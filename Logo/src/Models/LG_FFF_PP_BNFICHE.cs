using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Bank slip. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_BNFICHE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string FICHENO { get; set; }
    }
}
