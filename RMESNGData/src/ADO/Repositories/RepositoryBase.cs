/*
 * Gives every repository one DbHelper, checked for null at construction and kept read-only as
 * Database.
 */
using System;

namespace R_MES.NG.Data.ADO.Repositories
{
    public abstract class RepositoryBase
    {
        protected readonly DbHelper Database;

        public RepositoryBase(DbHelper dbHelper)
        {
            if (dbHelper == null)
            {
                throw new ArgumentNullException(nameof(dbHelper));
            }

            Database = dbHelper;
        }
    }
}
