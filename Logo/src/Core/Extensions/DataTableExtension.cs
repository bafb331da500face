/*
 * Maps each row of a DataTable to a new T by matching column names to T's public property names.
 * Each cell is assigned directly if its type fits, narrowed for long-to-int or long-to-short, or
 * otherwise converted with invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Logo.Core.Extensions
{
    public static class DataTableExtension
    {
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            Check.NotNull(table, nameof(table));

            List<T> result = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                // Properties come from the runtime type of the fresh item and are looked up again
                // for every row.
                var properties = item.GetType().GetProperties();
                foreach (DataColumn column in table.Columns)
                {
                    // DBNull cells are skipped, so that property keeps whatever the parameterless
                    // constructor set.
                    if (row[column.ColumnName] == DBNull.Value) continue;

                    // Matching is exact and case-sensitive, and columns with no matching property
                    // are ignored.
                    var property = properties.FirstOrDefault(x => x.Name == column.ColumnName);
                    if (property == null) continue;

                    bool propertyTypeEqualsDataType = property.PropertyType.IsAssignableFrom(column.DataType);
                    bool propertyEnumEqualsDataType = property.PropertyType.IsEnum && 
                        property.PropertyType.GetEnumUnderlyingType() == column.DataType;

                    if (propertyTypeEqualsDataType || propertyEnumEqualsDataType)
                    {
                        property.SetValue(item, row[column.ColumnName]);
                    }
                    else if (column.DataType == typeof(long) && property.PropertyType == typeof(int))
                    {
                        // Narrowing cast; in the default unchecked context, 4294967297 becomes 1.
                        property.SetValue(item, (int)((long)row[column.ColumnName]));
                    }
                    else if (column.DataType == typeof(long) && property.PropertyType == typeof(short))
                    {
                        property.SetValue(item, (short)((long)row[column.ColumnName]));
                    }
                    else
                    {
                        // Other pairs (SQLite gives Int64, Double or String) are converted to the
                        // property's type: enum, number, bool, DateTime; Nullable<> is unwrapped.
                        var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        var value = row[column.ColumnName];
                        // Example: an Int64 value of 2 becomes the enum member with value 2, and
                        // the string "1.5" becomes a double of 1.5. A failed conversion throws out
                        // of ToList.
                        property.SetValue(item, type.IsEnum
                            ? Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture))
                            : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                    }
                }

                // Added even when no column matched, leaving a default-constructed object.
                result.Add(item);
            }

            return result;
        }
    }
}
