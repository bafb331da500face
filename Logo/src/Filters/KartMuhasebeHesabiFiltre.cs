/*
 * Builds conditions that match TRCODE to the chosen card type and CARDREF to the id list;
 * KartIdleri starts empty and KartTuru starts null.
 */
using Logo.Core.Sql;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class KartMuhasebeHesabiFiltre
    {
        public CRDACREF_TRCODE? KartTuru { get; set; }

        public List<int> KartIdleri { get; set; }

        public KartMuhasebeHesabiFiltre()
        {
            KartIdleri = new List<int>();
        }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddEqual("TRCODE", KartTuru);
            result.AddIn("CARDREF", KartIdleri);
            return result;
        }
    }
}
