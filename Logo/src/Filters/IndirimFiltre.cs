/*
 * Builds a single LOGICALREF IN condition from Idler, which has no initializer and so stays null
 * unless set.
 */
using Logo.Core.Sql;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class IndirimFiltre
    {
        public List<int> Idler { get; set; }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddIn("LOGICALREF", Idler);
            return result;
        }
    }
}
