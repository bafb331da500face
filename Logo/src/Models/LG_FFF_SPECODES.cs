using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Special/group code definition. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_SPECODES
    {
        [Key]
        public int LOGICALREF { get; set; }

        public short CODETYPE { get; set; }

        public short SPECODETYPE { get; set; }
    }
}
