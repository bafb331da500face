/*
 * Lists every L_DRIVERS row sorted by NAME, through the base that holds only the Logo context.
 */
using Logo.Core.Data;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_DRIVERSRepository : LogoRepositoryBase
    {
        public L_DRIVERSRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<L_DRIVERS> Listele()
        {
            return From<L_DRIVERS>().OrderBy("NAME").ToList();
        }
    }
}
