using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Serial or lot number card of an item.
    /// </summary>
    public class LG_FFF_PP_SERILOTN
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int ITEMREF { get; set; }

        public SERILOTN_SLTYPE SLTYPE { get; set; }

        public string CODE { get; set; }

        public string NAME { get; set; }
    }
}
