/*
 * Reads L_CAPIFIRM rows. Listele makes two queries, firms ordered by NR and every period through
 * LogoContext.CAPIPERIOD, and then attaches periods to firms in memory where FIRMNR equals NR.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;
using System.Linq;

namespace Logo.Repositories
{
    public class L_CAPIFIRMRepository : LogoRepositoryBase
    {
        public L_CAPIFIRMRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_CAPIFIRM> Listele()
        {
            List<L_CAPIFIRM> firmalar = From<L_CAPIFIRM>().OrderBy("NR").ToList();

            List<L_CAPIPERIOD> donemler = LogoContext.CAPIPERIOD.Listele();

            // A firm with no matching period gets an empty Donemler list. The single-row lookups
            // below do not set Donemler.
            firmalar.ForEach(firma => firma.Donemler = donemler.Where(donem => donem.FIRMNR == firma.NR).ToList());

            return firmalar;
        }

        public L_CAPIFIRM ReferansIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<L_CAPIFIRM>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }

        public L_CAPIFIRM FirmaNoIleBul(short firmaNo)
        {
            Check.FirmNo(firmaNo, "firmaNo");

            return From<L_CAPIFIRM>().Where($"NR = {firmaNo}").FirstOrDefault();
        }
    }
}
