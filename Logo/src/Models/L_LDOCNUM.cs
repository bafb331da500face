/*
 * Entity keyed by LOGICALREF with an APPMODULE enum, int columns FIRMID through USERID, three
 * strings of at most 65 characters and two DateTime columns. It has no JsonPropertyName
 * attributes, so System.Text.Json uses the property names as they stand under default options.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    public class L_LDOCNUM
    {
        [Key]
        public int LOGICALREF { get; set; }

        public int DOCIDEN { get; set; }

        public LDOCNUM_APPMODULE APPMODULE { get; set; }

        public int FIRMID { get; set; }

        public int DIVISID { get; set; }

        public int WHID { get; set; }

        public int FACTID { get; set; }

        public int GROUPID { get; set; }

        public int ROLEID { get; set; }

        public int USERID { get; set; }

        [MaxLength(65)]
        public string FIRSTNUM { get; set; }

        [MaxLength(65)]
        public string LASTNUM { get; set; }

        public DateTime EFFSDATE { get; set; }

        public DateTime EFFEDATE { get; set; }

        [MaxLength(65)]
        public string LASTASGND { get; set; }
    }
}
