/*
 * Produces a plain SELECT of every allowed property column of T from one table, with no
 * parameters; the ColumnManager gets a null model because only column names are needed.
 */
using System.Collections.Generic;
using System.Linq;

namespace Logo.Core.Sql
{
    public class SelectQuery<T> where T : class
    {
        private readonly ColumnManager<T> _columnManager;

        public SelectQuery()
        {
            _columnManager = new ColumnManager<T>(null);
        }

        public Query CreateQuery(string tableName)
        {
            Check.NotNull(tableName, nameof(tableName));

            Column[] columns = _columnManager.Columns;
            string columnNamesCsv = string.Join(", ", columns.Select(x => x.ColumnName));
            return new Query($"SELECT {columnNamesCsv} FROM {tableName}", new Dictionary<string, object>());
        }
    }
}
