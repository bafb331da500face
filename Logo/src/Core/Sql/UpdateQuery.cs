/*
 * Builds an UPDATE for one model that sets every non-identity column from a bound parameter and
 * finds the row by its identity column. The constructor rejects models without a usable identity
 * up front, so CreateQuery can rely on IdentityColumn being a positive int.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Logo.Core.Sql
{
    public class UpdateQuery<T> where T : class
    {
        private readonly ColumnManager<T> _columnManager;

        public UpdateQuery(T model)
        {
            Check.NotNull(model, nameof(model));

            _columnManager = new ColumnManager<T>(model);

            var identityColumn = _columnManager.IdentityColumn;
            if (identityColumn == null)
            {
                throw new ArgumentException(typeof(T).Name + " modeli LOGICALREF özelliğine sahip olmadığı için güncelleme yapılamaz");
            }

            // The type test runs first, so the int cast is reached only for int properties; a zero
            // or negative value throws ArgumentException.
            if (identityColumn.PropertyType != typeof(int) || (int)identityColumn.Value <= 0)
            {
                throw new ArgumentException($"LOGICALREF özelliğinin değeri geçersiz. Tür: {identityColumn.PropertyType.Name}. Değer: {identityColumn.Value}");
            }
        }

        public Query CreateQuery(string tableName)
        {
            Check.NotNull(tableName, nameof(tableName));

            Column[] editableColumns = _columnManager.EditableColumns;
            Column identityColumn = _columnManager.IdentityColumn;
            // Also includes the identity column's parameter, which the WHERE clause binds.
            Dictionary<string, object> parameters = _columnManager.Parameters;

            string[] columnNamesAndParameterPairs = editableColumns.Select(x => x.ColumnName + " = " + x.ParameterName).ToArray();
            var columnNamesCsv = string.Join(", ", columnNamesAndParameterPairs);

            // E.g. editable columns A and B with identity Id give UPDATE t SET A = (A's
            // ParameterName), B = (B's ParameterName) WHERE Id = (Id's ParameterName).
            var sql = $"UPDATE {tableName} SET {columnNamesCsv} WHERE {identityColumn.ColumnName} = {identityColumn.ParameterName}";

            return new Query(sql, parameters);
        }
    }
}
