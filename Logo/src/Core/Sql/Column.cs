using System;
using System.Collections.Generic;
using System.Reflection;

namespace Logo.Core.Sql
{
    /// <summary>
    /// Veritabani tablosunda ki bir kolon ve degeri.
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Kolonun identity oldugunu belirten isim.
        /// </summary>
        public const string IDENTITY_COLUMN_NAME = "LOGICALREF";

        /// <summary>
        /// Kolon ismi.
        /// Ornek: LOGICALREF.
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Parametre ismi.
        /// Ornek: @LOGICALREF.
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Identity kolonu mu bilgisi.
        /// </summary>
        public bool IsIdentity { get; set; }

        /// <summary>
        /// Kolon degeri.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Sorgu parametre ismi.
        /// </summary>
        public string QueryParameterName { get; set; }

        /// <summary>
        /// Sorgu parametre degeri.
        /// </summary>
        public object QueryParameterValue { get; set; }

        /// <summary>
        /// Ilgili propertynin System.Reflection.PropertyInfo halini dondurur.
        /// </summary>
        public PropertyInfo PropertyInfo { get; set; }

        /// <summary>
        /// Ilgili propertynin System.Reflection.PropertyInfo halinin PropertyType degerini dondurur.
        /// </summary>
        public Type PropertyType { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        /// <param name="property">Ilgili propertynin System.Reflection.PropertyInfo hali.</param>
        public Column(PropertyInfo property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        /// <param name="property">Ilgili propertynin System.Reflection.PropertyInfo hali.</param>
        /// <param name="model">Kolonla muadil olan property degerini tasiyan nesne.</param>
        public Column(PropertyInfo property, object model)
        {
            // Column name, parameter name and identity flag all come from the property name, so
            // the property must be named exactly as the database column.
            Check.NotNull(property, nameof(property));

            ColumnName = property.Name;
            ParameterName = $@"@{ColumnName}";
            // Only a property named LOGICALREF is counted as the identity column.
            IsIdentity = ColumnName == IDENTITY_COLUMN_NAME;
            PropertyInfo = property;
            PropertyType = property.PropertyType;

            // Without a model, Value and both query fields stay null, and only the metadata is
            // filled.
            if (model != null)
            {
                Value = property.GetValue(model);

                // A null string becomes an empty string rather than a database null, so string
                // columns never receive NULL from here.
                if (PropertyType == typeof(string) && Value == null)
                {
                    Value = string.Empty;
                }
                else if (Value == null || (Value is DateTime dt && dt == DateTime.MinValue))
                {
                    Value = DBNull.Value;
                }

                // By default the query parameter is the same as the column parameter.
                QueryParameterName = ParameterName;
                QueryParameterValue = Value;
            }
        }

        /// <summary>
        /// Verilen type'in kolona eklenebilir olup olmadigini kontrol eder.
        /// </summary>
        public static bool IsAllowedType(Type type)
        {
            Check.NotNull(type, nameof(type));

            var dataTypes = new List<Type>
            {
                typeof(string),
                typeof(bool),
                typeof(short),
                typeof(int),
                typeof(double),
                typeof(DateTime),
                typeof(bool?),
                typeof(short?),
                typeof(int?),
                typeof(double?),
                typeof(DateTime?)
            };

            // Enums are checked by their underlying type, so a short-based enum is allowed but a
            // byte-based one is not.
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
            }

            // Nullable enums are not unwrapped, so they are rejected.
            return dataTypes.Contains(type);
        }
    }
}
