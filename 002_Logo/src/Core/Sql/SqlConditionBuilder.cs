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

        public void Add(string condition)
        {
            _conditions.Add(condition);
        }

        public void AddEqualInvert(string column, bool? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            int value = param1.Value ? 0 : 1;
            _conditions.Add($"{column} = {value}");
        }

        public void AddEqual(string column, bool? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            int value = param1.Value ? 1 : 0;
            _conditions.Add($"{column} = {value}");
        }

        public void AddEqual(string column, short? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            _conditions.Add($"{column} = {param1}");
        }

        public void AddEqual(string column, int? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            _conditions.Add($"{column} = {param1}");
        }

        public void AddEqual(string column, Enum param1)
        {
            if (param1 == null)
            {
                return;
            }

            long value = Convert.ToInt64(param1);
            _conditions.Add($"{column} = {value}");
        }

        public void AddId(string column, int? id)
        {
            if (!id.HasValue || id.Value <= 0)
            {
                return;
            }

            _conditions.Add($"{column} = {id}");
        }

        public void AddGreaterOrEqual(string column, double? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            string value = param1.Value.ToString("F12", CultureInfo.InvariantCulture).TrimEnd('0').TrimEnd('.');
            _conditions.Add(column + " >= " + value);
        }

        public void AddLike(string column, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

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

        public void AddMin(string column, DateTime? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            _conditions.Add(column + " >= '" + param1.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ") + "'");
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

        public void AddMax(string column, DateTime? param1)
        {
            if (!param1.HasValue)
            {
                return;
            }

            _conditions.Add(column + " <= '" + param1.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ") + "'");
        }

        public void AddIn(string column, IEnumerable<short> values)
        {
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

            var param = value.Value ? 1 : 0;
            _conditions.Add($"{column} <> {param}");
        }
    }
}
