using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// E-invoice detail of an invoice. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_EINVOICEDET
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int INVOICEREF { get; set; }

        public int STFREF { get; set; }
    }
}
