/*
 * Reads L_CAPIDIV rows through the Logo-level base: all rows, the rows of one firm number, or one
 * row by LOGICALREF.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_CAPIDIVRepository : LogoRepositoryBase
    {
        public L_CAPIDIVRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_CAPIDIV> Listele()
        {
            // Sorting by FIRMNR and then NR keeps each firm's rows together; the firm-filtered
            // query below keeps the same sort even though FIRMNR is fixed there.
            return From<L_CAPIDIV>().OrderBy("FIRMNR, NR").ToList();
        }

        public List<L_CAPIDIV> FirmaNoIleBul(short firmaNo)
        {
            Check.FirmNo(firmaNo, "firmaNo");

            return From<L_CAPIDIV>().Where($"FIRMNR = {firmaNo}").OrderBy("FIRMNR, NR").ToList();
        }

        public L_CAPIDIV ReferansIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<L_CAPIDIV>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }
    }
}
