using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// E-archive detail of an invoice. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_EARCHIVEDET
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int INVOICEREF { get; set; }

        public int STFREF { get; set; }
    }
}
