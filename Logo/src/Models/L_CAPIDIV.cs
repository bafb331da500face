using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Division of a firm. Only the columns this library names are mapped.
    /// </summary>
    public class L_CAPIDIV
    {
        [Key]
        public int LOGICALREF { get; set; }

        public short FIRMNR { get; set; }

        public short NR { get; set; }
    }
}
