using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Document data of a slip; its key column is LREF. Only the columns this library names are
    /// mapped.
    /// </summary>
    public class LG_FFF_PP_PERDOC
    {
        [Key]
        public int LREF { get; set; }

        public PERDOC_INFOTYP INFOTYP { get; set; }

        public int INFOREF { get; set; }

        public short DOCTYP { get; set; }

        public short DOCNR { get; set; }

        public byte[] LDATA { get; set; }
    }
}
