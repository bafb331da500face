/*
 * Reads T's public properties, keeps those Column.IsAllowedType accepts, and wraps each one in a
 * Column bound to the given model. At construction it also splits out the non-identity columns and
 * the first identity column, which the query classes then use.
 */
using System.Collections.Generic;
using System.Linq;

namespace Logo.Core.Sql
{
    public class ColumnManager<T> where T : class
    {
        #region Properties

        public Column[] Columns { get; private set; }

        public Column[] EditableColumns { get; private set; }

        public Column IdentityColumn { get; private set; }

        /// <summary>
        /// Rebuilt on every access from all Columns, including the identity column; two columns
        /// with the same QueryParameterName make Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, object> Parameters => GetParameters();

        public bool HasIdentityColumn => IdentityColumn != null;

        #endregion Properties

        /// <summary>
        /// Passes a null model, so the columns describe only the type, which is all SelectQuery
        /// needs.
        /// </summary>
        public ColumnManager()
            : this(default(T))
        {
        }

        public ColumnManager(T model)
        {
            var properties = typeof(T).GetProperties();

            properties = properties.Where(x => Column.IsAllowedType(x.PropertyType)).ToArray();
            Columns = properties.Select(x => new Column(x, model)).ToArray();
            EditableColumns = Columns.Where(x => !x.IsIdentity).ToArray();
            IdentityColumn = Columns.FirstOrDefault(x => x.IsIdentity);
        }

        private Dictionary<string, object> GetParameters()
        {
            var parameters = new Dictionary<string, object>();
            foreach (var column in Columns)
            {
                parameters.Add(column.QueryParameterName, column.QueryParameterValue);
            }

            return parameters;
        }
    }
}
