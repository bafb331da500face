/*
 * A fluent builder that collects WHERE, ORDER BY, row-limit and pagination fragments as strings;
 * ToList or Count then wraps them around a SelectQuery statement and runs it through IDbHelper.
 * Each clause may be set only once, a second call throws InvalidOperationException, and Limit and
 * Paginate exclude each other. Limit and Paginate write SQL Server or SQLite syntax according to
 * the IDbHelper flags and throw NotImplementedException for any other provider. Each fragment
 * carries its own leading space, so they can be joined directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;

namespace Logo.Core.Sql
{
    public class SelectQueryBuilder<T> where T : class, new()
    {
        private readonly IDbHelper _database;
        private readonly string _tableName;
        /// <summary>
        /// These stay empty until set; the once-only checks test these fragments for whitespace
        /// rather than keeping a separate flag.
        /// </summary>
        private string _where;
        private string _orderBy;
        private string _limit;
        private string _pagination;
        /// <summary>
        /// Stays null unless a Where call with non-blank conditions supplies parameters, and is
        /// passed to the database as it stands.
        /// </summary>
        private Dictionary<string, object> _parameters;

        public SelectQueryBuilder(IDbHelper database, string tableName)
        {
            Check.NotNull(database, nameof(database));
            Check.NotNull(tableName, nameof(tableName));

            _database = database;
            _tableName = tableName;
            _where = string.Empty;
            _orderBy = string.Empty;
            _limit = string.Empty;
            _pagination = string.Empty;
        }

        public SelectQueryBuilder<T> Where(string conditions)
        {
            if (!string.IsNullOrWhiteSpace(_where))
            {
                throw new InvalidOperationException("Where already set.");
            }

            Where(conditions, null);
            return this;
        }

        public SelectQueryBuilder<T> Where(string conditions, Dictionary<string, object> parameters)
        {
            if (!string.IsNullOrWhiteSpace(_where))
            {
                throw new InvalidOperationException("Where already set.");
            }

            // Blank conditions leave both fields untouched, so an empty condition builder means no
            // WHERE clause and a later Where call is still allowed.
            if (!string.IsNullOrWhiteSpace(conditions))
            {
                _where = $" WHERE {conditions}";
                _parameters = parameters;
            }

            return this;
        }

        public SelectQueryBuilder<T> Where(SqlConditionBuilder conditionBuilder)
        {
            if (!string.IsNullOrWhiteSpace(_where))
            {
                throw new InvalidOperationException("Where already set.");
            }

            Where(conditionBuilder, null);
            return this;
        }

        public SelectQueryBuilder<T> Where(SqlConditionBuilder conditionBuilder, Dictionary<string, object> parameters)
        {
            if (!string.IsNullOrWhiteSpace(_where))
            {
                throw new InvalidOperationException("Where already set.");
            }

            // A null builder gives null conditions, which are handled like blank ones.
            string conditions = conditionBuilder?.GetRawSql();
            Where(conditions, parameters);

            return this;
        }

        public SelectQueryBuilder<T> OrderBy(string columns)
        {
            Check.NotNull(columns, nameof(columns));
            if (!string.IsNullOrWhiteSpace(_orderBy))
            {
                throw new InvalidOperationException("Order already set.");
            }

            _orderBy = $" ORDER BY {columns}";

            return this;
        }

        public SelectQueryBuilder<T> OrderByDescending(string columns)
        {
            Check.NotNull(columns, nameof(columns));
            if (!string.IsNullOrWhiteSpace(_orderBy))
            {
                throw new InvalidOperationException("Order already set.");
            }

            _orderBy = $" ORDER BY {columns} DESC";

            return this;
        }

        public SelectQueryBuilder<T> Limit(int limit)
        {
            if (!string.IsNullOrWhiteSpace(_limit))
            {
                throw new InvalidOperationException("Limit already set.");
            }

            if (!string.IsNullOrWhiteSpace(_pagination))
            {
                throw new InvalidOperationException("Can not use limit with pagination.");
            }

            if (_database.IsSqlServer)
            {
                // The trailing space keeps the column list apart once ToList splices this fragment
                // in after SELECT.
                _limit = $" TOP {limit} ";
            }
            else if (_database.IsSqlite)
            {
                _limit = $" LIMIT {limit}";
            }
            else
            {
                throw new NotImplementedException("Database provider not implemented");
            }

            return this;
        }

        public SelectQueryBuilder<T> Paginate(int pageNo, int itemCount)
        {
            if (!string.IsNullOrWhiteSpace(_limit))
            {
                throw new InvalidOperationException("Can not use pagination with limit.");
            }

            if (!string.IsNullOrWhiteSpace(_pagination))
            {
                throw new InvalidOperationException("Pagination already set.");
            }

            // SQL Server's OFFSET/FETCH needs an ORDER BY, so a constant ordering is supplied when
            // none is set; after that OrderBy throws, so call it before Paginate.
            if(string.IsNullOrWhiteSpace(_orderBy))
            {
                OrderBy("(SELECT 1)");
            }

            // A page number or item count that is zero or negative falls back to page 1 of 50
            // rows. E.g. page 3 of 20 skips (3-1)*20 = 40 rows.
            if (pageNo <= 0)
            {
                pageNo = 1;
            }

            if (itemCount <= 0)
            {
                itemCount = 50;
            }

            if (_database.IsSqlServer)
            {
                _pagination = $" OFFSET {(pageNo - 1) * itemCount} ROWS FETCH NEXT {itemCount} ROWS ONLY";
            }
            else if (_database.IsSqlite)
            {
                _pagination = $" LIMIT {itemCount} OFFSET {(pageNo - 1) * itemCount}";
            }
            else
            {
                throw new NotImplementedException("Database provider not implemented");
            }

            return this;
        }

        /// <summary>
        /// Runs the full ToList query, under whatever limit or pagination has been set, and returns
        /// its first row, or null when no rows match.
        /// </summary>
        public T FirstOrDefault()
        {
            return ToList().FirstOrDefault();
        }

        public List<T> ToList()
        {
            SelectQuery<T> selectQuery = new SelectQuery<T>();
            Query query = selectQuery.CreateQuery(_tableName);
            string cmdText = query.CommandText;
            string fullQueryText;
            // SQL Server needs TOP right after SELECT. The Replace runs on the bare SELECT text
            // before WHERE and ORDER BY are appended, so a (SELECT 1) ordering is left untouched.
            if (_database.IsSqlServer)
            {
                cmdText = cmdText.Replace("SELECT", "SELECT" + _limit);
                fullQueryText = cmdText + _where + _orderBy + _pagination;
            }
            else if (_database.IsSqlite)
            {
                // SQLite takes LIMIT at the end, after ORDER BY.
                fullQueryText = cmdText + _where + _orderBy + _limit + _pagination;
            }
            else
            {
                throw new NotImplementedException("Database provider not implemented");
            }

            return _database.ExecuteList<T>(fullQueryText, _parameters);
        }

        /// <summary>
        /// Counts only the rows that match the WHERE clause; ordering, limit and pagination are
        /// ignored.
        /// </summary>
        public int Count()
        {
            string cmdText = "SELECT COUNT(*) FROM " + _tableName + _where;
            return Convert.ToInt32(_database.ExecuteScalar(cmdText, _parameters));
        }
    }
}
