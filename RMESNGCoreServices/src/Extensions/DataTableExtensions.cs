/*
 * Turns a DataTable into a list of objects by matching columns to T's properties by name and
 * copying each row's non-null cells with type conversion. The map from columns to properties is
 * built once per call before the rows are read. ConvertValue handles nullable, enum and
 * string-date targets before falling back to Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace R_MES.NG.Core.Extensions
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// Maps each row to a new T, filling the writable property named like each column. DBNull
        /// leaves the property at its default; other values are converted to the property's type.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            var result = new List<T>();
            var properties = new List<KeyValuePair<DataColumn, PropertyInfo>>();

            foreach (DataColumn column in table.Columns)
            {
                // The lookup covers public instance properties and ignores case; columns without a
                // matching writable property are skipped for every row.
                var property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite)
                {
                    properties.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, property));
                }
            }

            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                foreach (var pair in properties)
                {
                    var value = row[pair.Key];
                    if (value != DBNull.Value)
                    {
                        pair.Value.SetValue(item, ConvertValue(value, pair.Value.PropertyType));
                    }
                }

                result.Add(item);
            }

            return result;
        }

        private static object ConvertValue(object value, Type type)
        {
            // A nullable target converts to its underlying type, so int? becomes int.
            type = Nullable.GetUnderlyingType(type) ?? type;

            if (type.IsInstanceOfType(value)) return value;
            // Enums go through their underlying type: a long 2 for an int-backed enum is changed
            // to int 2, then wrapped by Enum.ToObject.
            if (type.IsEnum) return Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
            // Date strings are parsed with invariant culture; a value that cannot be parsed or
            // converted throws from Parse or ChangeType.
            if (type == typeof(DateTime) && value is string text) return DateTime.Parse(text, CultureInfo.InvariantCulture);

            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
