/*
 * Reads one day's L_DAILYEXCHANGES rows. The firm's SEPEXCHTABLE flag, read through
 * LogoContext.CAPIFIRM, picks the source: a value of 1 queries a firm-numbered table directly, and
 * any other value uses the query builder on the model's table. The CURTYPE overload narrows that
 * day's list in memory.
 */
using Logo.Core.Data;
using Logo.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Logo.Repositories
{
    public class L_DAILYEXCHANGESRepository : LogoRepositoryBase
    {
        public L_DAILYEXCHANGESRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_DAILYEXCHANGES> Bul(short firmaNo, DateTime tarih)
        {
            Check.FirmNo(firmaNo, "firmaNo");

            bool sepExchTable = LogoContext.CAPIFIRM.FirmaNoIleBul(firmaNo).SEPEXCHTABLE == 1;

            // tarih.Date drops the time of day, so the bound value is midnight of that day.
            var parameters = new Dictionary<string, object> { { "@Tarih", tarih.Date } };

            if (sepExchTable)
            {
                // Pads the number to three digits, so firm 5 gives LG_EXCHANGE_005 and firm 125
                // gives LG_EXCHANGE_125.
                var firmNo = firmaNo.ToString().PadLeft(3, '0');

                var commandText = $"SELECT * FROM LG_EXCHANGE_{firmNo} WHERE EDATE = @Tarih";

                return Database.ExecuteList<L_DAILYEXCHANGES>(commandText, parameters);
            }

            return From<L_DAILYEXCHANGES>().Where("EDATE = @Tarih", parameters).ToList();
        }

        public L_DAILYEXCHANGES Bul(short firmaNo, DateTime tarih, CURTYPE dovizTuru)
        {
            Check.FirmNo(firmaNo, "firmaNo");

            // Loads the whole day's list and returns the first row with this CRTYPE, or null if
            // there is none.
            return Bul(firmaNo, tarih).FirstOrDefault(x => x.CRTYPE == dovizTuru);
        }
    }
}
