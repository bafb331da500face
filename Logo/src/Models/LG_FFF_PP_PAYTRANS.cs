using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Payment line of a slip. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_PAYTRANS
    {
        [Key]
        public int LOGICALREF { get; set; }

        public MODULENR MODULENR { get; set; }

        public int FICHEREF { get; set; }
    }
}
