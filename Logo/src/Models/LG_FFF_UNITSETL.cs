using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Unit line of a unit set; CONVFACT1 / CONVFACT2 convert it to the set's main unit
    /// (MAINUNIT = 1).
    /// </summary>
    public class LG_FFF_UNITSETL
    {
        [Key]
        public int LOGICALREF { get; set; }

        public string CODE { get; set; }

        public string NAME { get; set; }

        public int UNITSETREF { get; set; }

        public short MAINUNIT { get; set; }

        public double CONVFACT1 { get; set; }

        public double CONVFACT2 { get; set; }
    }
}
