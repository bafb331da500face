/*
 * Lists LG_FFF_UNITBARCODE rows for the current firm. A BarkodFiltre's condition builder narrows
 * them when a filter is given; a null filter hands Where a null builder.
 */
using Logo.Filters;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_UNITBARCODERepository : FirmRepositoryBase
    {
        public LG_FFF_UNITBARCODERepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_UNITBARCODE> Bul(BarkodFiltre filtre)
        {
            return From<LG_FFF_UNITBARCODE>().Where(filtre?.CreateBuilder()).ToList();
        }
    }
}
