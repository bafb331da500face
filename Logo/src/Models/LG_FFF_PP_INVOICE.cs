using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Invoice header. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_INVOICE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public INVOICE_TRCODE TRCODE { get; set; }

        public string FICHENO { get; set; }

        public DateTime DATE_ { get; set; }

        public short EINVOICE { get; set; }
    }
}
