/*
 * Reads L_CAPIPERIOD rows: all of them ordered by FIRMNR and then NR, one row by LOGICALREF, or
 * the periods of one firm ordered by NR.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_CAPIPERIODRepository : LogoRepositoryBase
    {
        public L_CAPIPERIODRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_CAPIPERIOD> Listele()
        {
            // Ordering by FIRMNR first keeps each firm's periods together, sorted by NR within the
            // firm.
            return From<L_CAPIPERIOD>().OrderBy("FIRMNR, NR").ToList();
        }

        public L_CAPIPERIOD ReferansIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<L_CAPIPERIOD>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }

        public List<L_CAPIPERIOD> FirmaNoIleBul(short firmaNo)
        {
            Check.FirmNo(firmaNo, "firmaNo");

            return From<L_CAPIPERIOD>().Where($"FIRMNR = {firmaNo}").OrderBy("NR").ToList();
        }
    }
}
