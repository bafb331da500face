/*
 * Lists LG_FFF_PRCLIST rows for the current firm. When a MalzemeFiyatKartiFiltre is given, its
 * condition builder narrows them; a null filter hands Where a null builder.
 */
using Logo.Filters;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_PRCLISTRepository : FirmRepositoryBase
    {
        public LG_FFF_PRCLISTRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_PRCLIST> Bul(MalzemeFiyatKartiFiltre filtre)
        {
            return From<LG_FFF_PRCLIST>().Where(filtre?.CreateBuilder()).ToList();
        }
    }
}
