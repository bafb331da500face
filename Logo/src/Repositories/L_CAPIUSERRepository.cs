/*
 * Reads L_CAPIUSER rows: an unordered list of all users, or one row by LOGICALREF, where
 * FirstOrDefault gives null if no row has that reference.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_CAPIUSERRepository : LogoRepositoryBase
    {
        public L_CAPIUSERRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_CAPIUSER> Listele()
        {
            return From<L_CAPIUSER>().ToList();
        }

        public L_CAPIUSER IdIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<L_CAPIUSER>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }
    }
}
