using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Customer transaction line. Only the columns this library names are mapped.
    /// </summary>
    public class LG_FFF_PP_CLFLINE
    {
        [Key]
        public int LOGICALREF { get; set; }

        public MODULENR MODULENR { get; set; }

        public int SOURCEFREF { get; set; }

        public DateTime DATE_ { get; set; }

        public short YEAR_ { get; set; }

        public short MONTH_ { get; set; }
    }
}
