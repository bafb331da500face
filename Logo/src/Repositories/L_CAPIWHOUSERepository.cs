/*
 * Lists the L_CAPIWHOUSE rows whose FIRMNR equals the given number, ordered by NR. Unlike the
 * sibling firm lookups, it calls no Check on the number.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_CAPIWHOUSERepository : LogoRepositoryBase
    {
        public L_CAPIWHOUSERepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_CAPIWHOUSE> FirmaNoIleBul(short firmaNo)
        {
            return From<L_CAPIWHOUSE>().Where($"FIRMNR = {firmaNo}").OrderBy("NR").ToList();
        }
    }
}
