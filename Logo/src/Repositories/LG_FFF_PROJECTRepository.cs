/*
 * Returns all LG_FFF_PROJECT rows through the firm-scoped base with no filter or ordering, so the
 * rows come back in database order.
 */
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_PROJECTRepository : FirmRepositoryBase
    {
        public LG_FFF_PROJECTRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_PROJECT> Bul()
        {
            return From<LG_FFF_PROJECT>().ToList();
        }
    }
}
