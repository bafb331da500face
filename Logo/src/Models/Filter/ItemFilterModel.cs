/*
 * Builds a Query whose text is the item search conditions joined with AND, each one comparing
 * CODE, NAME, NAME3 or NAME4 against a parameter with LIKE. Unlike the invoice filter, the text
 * has no WHERE keyword, and with no criteria it is an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Sql;

namespace Logo.Models.Filter
{
    public class ItemFilterModel
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Name3 { get; set; }
        public string Name4 { get; set; }

        public Query GetQuery()
        {
            // Every non-blank value passes through EscapeLikeString before it becomes a parameter,
            // so the pattern the database sees is whatever that method returns.
            var parameterHelper = new ParameterHelper();
            var whereClause = new List<string>();
            var parameters = new List<System.Data.SqlClient.SqlParameter>();

            if (!String.IsNullOrWhiteSpace(Code))
            {
                whereClause.Add("CODE LIKE @code");
                parameters.Add(new System.Data.SqlClient.SqlParameter("@code", parameterHelper.EscapeLikeString(Code)));
            }

            if (!String.IsNullOrWhiteSpace(Name))
            {
                whereClause.Add("NAME LIKE @name");
                parameters.Add(new System.Data.SqlClient.SqlParameter("@name", parameterHelper.EscapeLikeString(Name)));
            }

            if (!String.IsNullOrWhiteSpace(Name3))
            {
                whereClause.Add("NAME3 LIKE @name3");
                parameters.Add(new System.Data.SqlClient.SqlParameter("@name3", parameterHelper.EscapeLikeString(Name3)));
            }

            if (!String.IsNullOrWhiteSpace(Name4))
            {
                whereClause.Add("NAME4 LIKE @name4");
                parameters.Add(new System.Data.SqlClient.SqlParameter("@name4", parameterHelper.EscapeLikeString(Name4)));
            }

            // Setting Code and Name gives "CODE LIKE @code AND NAME LIKE @name" with two
            // parameters, in the same order as the checks above.
            return new Query(
                String.Join(" AND ", whereClause),
                parameters.ToArray()
            );
        }
    }
}
