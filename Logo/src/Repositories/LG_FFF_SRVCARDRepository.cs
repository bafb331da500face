/*
 * Finds and inserts LG_FFF_SRVCARD rows through the firm-scoped base. A search uses either a
 * required HizmetFiltre's condition builder, a LOGICALREF, or a CODE, which is sent as the @Kod
 * parameter rather than written into the SQL text.
 */
using Logo.Core.Sql;
using Logo.Filters;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_SRVCARDRepository : FirmRepositoryBase
    {
        public LG_FFF_SRVCARDRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_SRVCARD> Bul(HizmetFiltre filtre)
        {
            // Unlike the sibling repositories that accept a null filter, this method checks the
            // filter before calling CreateBuilder on it.
            Check.NotNull(filtre, "filtre");

            SqlConditionBuilder builder = filtre.CreateBuilder();

            return From<LG_FFF_SRVCARD>().Where(builder).ToList();
        }

        public LG_FFF_SRVCARD IdIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<LG_FFF_SRVCARD>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }

        public LG_FFF_SRVCARD KodIleBul(string kod)
        {
            Check.NotNull(kod, "kod");

            var parameters = new Dictionary<string, object> { { "@Kod", kod } };

            // FirstOrDefault returns null when no card has this code, and one row in database
            // order when several do.
            return From<LG_FFF_SRVCARD>().Where("CODE = @Kod", parameters).FirstOrDefault();
        }

        public void Ekle(LG_FFF_SRVCARD srvcard)
        {
            Check.NotNull(srvcard, "srvcard");

            Insert(srvcard);
        }
    }
}
