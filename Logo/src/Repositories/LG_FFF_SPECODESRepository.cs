/*
 * Lists LG_FFF_SPECODES rows through the firm-scoped base. Each method selects one fixed pair of
 * CODETYPE and SPECODETYPE literals, with no parameters and no ordering.
 */
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_SPECODESRepository : FirmRepositoryBase
    {
        public LG_FFF_SPECODESRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_SPECODES> MalzemeGrupKodlariniListele()
        {
            return From<LG_FFF_SPECODES>().Where("CODETYPE = 4 AND SPECODETYPE = 0").ToList();
        }

        public List<LG_FFF_SPECODES> MalzemeOzelKodlariniListele()
        {
            return From<LG_FFF_SPECODES>().Where("CODETYPE = 1 AND SPECODETYPE = 1").ToList();
        }

        public List<LG_FFF_SPECODES> MalzemeAlisFiyatiGrupKodlariniListele()
        {
            // This method and the next share CODETYPE 10 and are told apart only by SPECODETYPE, 1
            // here and 2 below.
            return From<LG_FFF_SPECODES>().Where("CODETYPE = 10 AND SPECODETYPE = 1").ToList();
        }

        public List<LG_FFF_SPECODES> MalzemeSatisFiyatiGrupKodlariniListele()
        {
            return From<LG_FFF_SPECODES>().Where("CODETYPE = 10 AND SPECODETYPE = 2").ToList();
        }
    }
}
