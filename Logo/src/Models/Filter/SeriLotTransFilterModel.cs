/*
 * Holds search criteria as plain properties: an optional SERILOTN_SLTYPE value, a Kod string and
 * two optional dates, TarihIlk and TarihSon. It builds no query itself.
 */
using Logo.Core.Extensions;
using Logo.Core.Sql;
using Logo.Models;
using System;
using System.Data.SqlClient;

namespace Logo.Models.Filter
{
    public class SeriLotTransFilterModel
    {
        public SERILOTN_SLTYPE? SeriLotTuru { get; set; }
        public string Kod { get; set; }
        public DateTime? TarihIlk { get; set; }
        public DateTime? TarihSon { get; set; }
    }
}
