/*
 * Caches the column default values fetched from IDbHelper for each table name, so each table is
 * queried only once for the life of this instance. Whatever the first fetch returns, even null, is
 * reused. Table names are matched case-sensitively, so the same name in different case is fetched
 * separately.
 */
using System.Collections.Generic;
using Logo.Core.Data;

namespace Logo.Core.Sql
{
    public class TableInfo
    {
        private readonly IDbHelper _dbHelper;

        private readonly Dictionary<string, IReadOnlyList<ColumnDefaultValue>>
            _tables;

        public TableInfo(IDbHelper dbHelper)
        {
            Check.NotNull(dbHelper, nameof(dbHelper));
            _dbHelper = dbHelper;
            _tables = new Dictionary<string, IReadOnlyList<ColumnDefaultValue>>();
        }

        public IReadOnlyList<ColumnDefaultValue> GetColumnsDefaultValues(string tableName)
        {
            Check.NotNull(tableName, nameof(tableName));
            if (!_tables.ContainsKey(tableName))
            {
                _tables[tableName] = _dbHelper.GetColumnsDefaultValues(tableName);
            }

            return _tables[tableName];
        }
    }
}
