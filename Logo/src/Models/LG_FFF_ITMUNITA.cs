using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Unit of an item with its own conversion factors. Only the columns this library names are
    /// mapped.
    /// </summary>
    public class LG_FFF_ITMUNITA
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int ITEMREF { get; set; }

        public int UNITLINEREF { get; set; }

        public string WBARCODE { get; set; }

        public double CONVFACT1 { get; set; }

        public double CONVFACT2 { get; set; }
    }
}
