using Logo.Core.Sql;
using System;
using System.Collections.Generic;

namespace Logo.Filters
{
    /// <summary>
    /// Bank voucher filter by ids and an inclusive date range on DATE_.
    /// </summary>
    public class BankaFisiFiltre
    {
        public List<int> Idler { get; set; }

        public DateTime? TarihIlk { get; set; }

        public DateTime? TarihSon { get; set; }

        /// <summary>
        /// The builder is given Idler as it stands. This class does not initialize the list, so it
        /// may be null.
        /// </summary>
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
