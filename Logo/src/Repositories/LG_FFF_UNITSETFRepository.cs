/*
 * Reads LG_FFF_UNITSETF rows through the firm-scoped base in three ways: every row, one row by
 * LOGICALREF, or one row by CODE.
 */
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_UNITSETFRepository : FirmRepositoryBase
    {
        public LG_FFF_UNITSETFRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_UNITSETF> Listele()
        {
            return From<LG_FFF_UNITSETF>().ToList();
        }

        public LG_FFF_UNITSETF ReferansIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<LG_FFF_UNITSETF>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }

        public LG_FFF_UNITSETF KodIleBul(string code)
        {
            Check.NotNull(code, "code");

            // The code is bound as @Kod. FirstOrDefault gives null when nothing matches, and one
            // row in database order when several do.
            var parameters = new Dictionary<string, object> { { "@Kod", code } };

            return From<LG_FFF_UNITSETF>().Where("CODE = @Kod", parameters).FirstOrDefault();
        }
    }
}
