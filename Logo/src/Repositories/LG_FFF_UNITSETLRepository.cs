/*
 * Reads LG_FFF_UNITSETL rows through the firm-scoped base: every row, one row by LOGICALREF or by
 * CODE, or every row whose UNITSETREF matches a reference.
 */
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_UNITSETLRepository : FirmRepositoryBase
    {
        public LG_FFF_UNITSETLRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_UNITSETL> Listele()
        {
            return From<LG_FFF_UNITSETL>().ToList();
        }

        public LG_FFF_UNITSETL IdIleBul(int id)
        {
            Check.Reference(id, "id");

            return From<LG_FFF_UNITSETL>().Where($"LOGICALREF = {id}").FirstOrDefault();
        }

        public LG_FFF_UNITSETL KodIleBul(string code)
        {
            Check.NotNull(code, "code");

            // The string code is bound as @Kod, whereas the integer lookups in this class write
            // their key into the condition text.
            var parameters = new Dictionary<string, object> { { "@Kod", code } };

            return From<LG_FFF_UNITSETL>().Where("CODE = @Kod", parameters).FirstOrDefault();
        }

        public List<LG_FFF_UNITSETL> BirimSetiReferansiIleBul(int unitsetref)
        {
            Check.Reference(unitsetref, "unitsetref");

            // No ordering is applied, so the lines of the set come back in database order.
            return From<LG_FFF_UNITSETL>().Where($"UNITSETREF = {unitsetref}").ToList();
        }
    }
}
