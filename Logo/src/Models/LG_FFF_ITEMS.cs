/*
 * Plain row type for an item card, with one property for each column named here and enum-typed
 * properties that hold the stored short codes.
 */
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Item card; the columns the item filter and the item view query name.
    /// </summary>
    public class LG_FFF_ITEMS
    {
        [Key]
        public int LOGICALREF { get; set; }

        /// <summary>
        /// ACTIVE has no named members, so any stored value is kept and ToString returns the number
        /// itself.
        /// </summary>
        public ACTIVE ACTIVE { get; set; }

        public ITEMS_CARDTYPE CARDTYPE { get; set; }

        public string CODE { get; set; }

        public string NAME { get; set; }

        public string NAME3 { get; set; }

        public string NAME4 { get; set; }

        public ITEMS_TRACKTYPE TRACKTYPE { get; set; }

        public int UNITSETREF { get; set; }

        public string SPECODE { get; set; }

        public string SPECODE2 { get; set; }

        public string SPECODE3 { get; set; }

        public string SPECODE4 { get; set; }

        public string SPECODE5 { get; set; }

        public int EXTACCESSFLAGS { get; set; }
    }
}
