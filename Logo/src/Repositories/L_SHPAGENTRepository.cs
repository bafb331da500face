/*
 * Reads L_SHPAGENT rows: the full unordered list, or the row whose CODE equals the given code,
 * bound as @Kod. FirstOrDefault gives null when no row matches and one row in database order when
 * several do.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_SHPAGENTRepository : LogoRepositoryBase
    {
        public L_SHPAGENTRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_SHPAGENT> Bul()
        {
            return From<L_SHPAGENT>().ToList();
        }

        public L_SHPAGENT KodIleBul(string code)
        {
            Check.NotNull(code, "code");

            var parameters = new Dictionary<string, object> { { "@Kod", code } };

            return From<L_SHPAGENT>().Where("CODE = @Kod", parameters).FirstOrDefault();
        }
    }
}
