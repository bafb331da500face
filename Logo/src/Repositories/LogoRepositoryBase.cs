/*
 * Provides the shared database plumbing for the repositories: a table name taken from the model
 * type, a select builder over that table, and insert and update routines that build their SQL from
 * the model. Insert and Update both stamp the modification fields of ManipulatableModel instances
 * before the query is built, so the stamped values are the ones written.
 */
using Logo.Core.Data;
using Logo.Core.Extensions;
using Logo.Core.Sql;
using Logo.Models;

namespace Logo.Repositories
{
    public abstract class LogoRepositoryBase
    {
        protected readonly IDbHelper Database;
        protected readonly LogoContext LogoContext;
        protected readonly TableInfo TableInfo;
        protected readonly ParameterHelper ParameterHelper = new ParameterHelper();

        public LogoRepositoryBase(IDbHelper dbHelper, LogoContext logoContext)
        {
            Check.NotNull(dbHelper, "dbHelper");
            Check.NotNull(logoContext, "logoContext");

            Database = dbHelper;
            LogoContext = logoContext;
            TableInfo = new TableInfo(dbHelper);
        }

        /// <summary>
        /// By default the table name is the model class name, so L_CAPIUSER maps to table
        /// L_CAPIUSER. From, Insert and Update all resolve the name through this virtual method.
        /// </summary>
        protected virtual string TableName<T>() => typeof(T).Name;

        protected virtual SelectQueryBuilder<T> From<T>() where T : class, new()
        {
            return new SelectQueryBuilder<T>(Database, TableName<T>());
        }

        protected virtual void Insert<T>(T model) where T : class
        {
            Check.NotNull(model, "model");

            if (model is ManipulatableModel m)
            {
                m.CAPIBLOCK_MODIFIEDBY = 0;
                m.CAPIBLOCK_MODIFIEDDATE = null;
                m.CAPIBLOCK_MODIFIEDHOUR = 0;
                m.CAPIBLOCK_MODIFIEDMIN = 0;
                m.CAPIBLOCK_MODIFIEDSEC = 0;
                m.RECSTATUS = 0;
            }

            // Column defaults are looked up by table name and passed to CreateQuery alongside the
            // model's values.
            var columnDefaultValues = TableInfo.GetColumnsDefaultValues(TableName<T>());

            var insertQuery = new InsertQuery<T>(model);

            var identitySql = Database.IsSqlServer ? "SELECT SCOPE_IDENTITY();" : "SELECT last_insert_rowid();";

            var query = insertQuery.CreateQuery(TableName<T>(), identitySql, columnDefaultValues);

            if (insertQuery.ColumnManager.HasIdentityColumn)
            {
                // SQL Server'da SCOPE_IDENTITY() decimal döndürür,
                // SQLite'ta last_insert_rowid() long (int64) döndürür
                var result = Database.ExecuteScalar(query.CommandText, query.Parameters);
                // Converts the scalar to int. An int passes through, a decimal is truncated by the
                // cast, and any other value is parsed from its string form, so a long 42 becomes
                // "42" and then 42.
                var id = result is int i ? i : result is decimal d ? (int)d : int.Parse(result.ToString());
                // Writes the generated key back into the model, so the caller can use it as soon
                // as Insert returns.
                insertQuery.ColumnManager.IdentityColumn.PropertyInfo.SetValue(model, id);
            }
            else
            {
                Database.ExecuteNonQuery(query.CommandText, query.Parameters);
            }
        }

        protected virtual int Update<T>(T model) where T : class
        {
            Check.NotNull(model, "model");

            if (model is ManipulatableModel m)
            {
                m.CAPIBLOCK_MODIFIEDBY = 0;
                m.CAPIBLOCK_MODIFIEDDATE = System.DateTime.Now;
                // Hour, minute and second all come from the single DateTime.Now value, so they
                // agree; 14:05:09 gives 14, 5 and 9.
                m.CAPIBLOCK_MODIFIEDHOUR = (short)m.CAPIBLOCK_MODIFIEDDATE.Value.Hour;
                m.CAPIBLOCK_MODIFIEDMIN = (short)m.CAPIBLOCK_MODIFIEDDATE.Value.Minute;
                m.CAPIBLOCK_MODIFIEDSEC = (short)m.CAPIBLOCK_MODIFIEDDATE.Value.Second;
                // A model loaded with RECSTATUS 0 is written with 1.
                m.RECSTATUS++;
            }

            var updateQuery = new UpdateQuery<T>(model);

            var query = updateQuery.CreateQuery(TableName<T>());

            // Returns the affected row count reported by ExecuteNonQuery.
            return Database.ExecuteNonQuery(query.CommandText, query.Parameters);
        }
    }
}
