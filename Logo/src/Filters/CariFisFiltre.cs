/*
 * Turns an id list and optional first and last dates into a LOGICALREF IN condition and DATE_
 * bound conditions. Idler has no initializer, so it stays null unless set.
 */
using Logo.Core.Sql;
using System;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class CariFisFiltre
    {
        public List<int> Idler { get; set; }

        public DateTime? TarihIlk { get; set; }

        public DateTime? TarihSon { get; set; }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddIn("LOGICALREF", Idler);
            result.AddMin("DATE_", TarihIlk);
            result.AddMax("DATE_", TarihSon);
            return result;
        }
    }
}
