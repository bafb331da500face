/*
 * Collects SQL predicate strings, each with its value written inline as a literal, and GetRawSql
 * joins them with AND for SelectQueryBuilder.Where. Every Add method skips a null or blank value
 * (and, for ids, a non-positive one), so filters that are not supplied simply drop out. If nothing
 * is added, GetRawSql returns an empty string, which Where treats as no WHERE clause. String
 * values go through ParameterHelper so their quotes are doubled; column names are inserted as
 * given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Logo.Core.Sql
{
    public class SqlConditionBuilder
    {
        private readonly List<string> _conditions = new List<string>();
        private readonly ParameterHelper _helper = new ParameterHelper();

        /// <summary>
        /// Appends the text unchanged, with no escaping.
        /// </summary>
        public void Add(string condition)
        {
            _conditions.Add(condition);
        }

        public void AddEqualInvert(string column, bool? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            // The mapping is inverted: true matches 0 and false matches 1.
            int bit = value.Value ? 0 : 1;
            _conditions.Add($"{column} = {bit}");
        }

        public void AddEqual(string column, bool? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            int bit = value.Value ? 1 : 0;
            _conditions.Add($"{column} = {bit}");
        }

        public void AddEqual(string column, short? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            _conditions.Add($"{column} = {value}");
        }

        public void AddEqual(string column, int? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            _conditions.Add($"{column} = {value}");
        }

        public void AddEqual(string column, Enum value)
        {
            if (value == null)
            {
                return;
            }

            // Compares the enum's numeric value, so a member defined as 3 gives column = 3.
            long number = Convert.ToInt64(value);
            _conditions.Add($"{column} = {number}");
        }

        public void AddId(string column, int? id)
        {
            // Zero and negative ids are treated as no filter.
            if (!id.HasValue || id.Value <= 0)
            {
                return;
            }

            _conditions.Add($"{column} = {id}");
        }

        public void AddGreaterOrEqual(string column, double? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            // Invariant culture keeps a dot as the decimal separator. F12 followed by trimming
            // drops trailing zeros and a bare dot, so 2.5 gives 2.5 and 3.0 gives 3 rather than
            // 3.000000000000.
            string number = value.Value.ToString("F12", CultureInfo.InvariantCulture).TrimEnd('0').TrimEnd('.');
            _conditions.Add(column + " >= " + number);
        }

        public void AddLike(string column, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            // Doubles quotes and turns * into %, so a*b matches a, then anything, then b.
            value = _helper.EscapeLikeString(value);
            _conditions.Add(column + " LIKE '" + value + "'");
        }

        public void AddMin(string column, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            value = _helper.EscapeString(value);
            _conditions.Add(column + " >= '" + value + "'");
        }

        public void AddMin(string column, DateTime? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            // The value is converted to UTC and written as ISO-style text ending in Z;
            // ToUniversalTime treats DateTime values of Unspecified kind as local.
            _conditions.Add(column + " >= '" + value.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ") + "'");
        }

        public void AddMax(string column, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            value = _helper.EscapeString(value);
            _conditions.Add(column + " <= '" + value + "'");
        }

        public void AddMax(string column, DateTime? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            _conditions.Add(column + " <= '" + value.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ") + "'");
        }

        public void AddIn(string column, IEnumerable<short> values)
        {
            // An empty sequence adds nothing, which avoids an empty IN (); the sequence is
            // enumerated twice, once by Any and once by Join.
            if (!values.Any())
            {
                return;
            }

            _conditions.Add(column + " IN (" + string.Join(",", values) + ")");
        }

        public void AddIn(string column, IEnumerable<int> values)
        {
            if (!values.Any())
            {
                return;
            }

            _conditions.Add(column + " IN (" + string.Join(",", values) + ")");
        }

        /// <summary>
        /// Conditions appear in the order of the Add calls.
        /// </summary>
        public string GetRawSql()
        {
            return string.Join(" AND ", _conditions);
        }

        public void AddNotEqual(string column, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            _conditions.Add(column + " <> '" + _helper.EscapeString(value) + "'");
        }

        public void AddNotEqual(string column, int? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            _conditions.Add($"{column} <> {value}");
        }

        public void AddNotEqual(string column, bool? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            var bit = value.Value ? 1 : 0;
            _conditions.Add($"{column} <> {bit}");
        }
    }
}
