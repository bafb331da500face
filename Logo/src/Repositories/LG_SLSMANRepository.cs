/*
 * Lists LG_SLSMAN rows through the base that holds only the Logo context, with no firm or period.
 * A SatisElemaniFiltre's builder narrows them when one is given.
 */
using Logo.Core.Data;
using Logo.Filters;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_SLSMANRepository : LogoRepositoryBase
    {
        public LG_SLSMANRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public List<LG_SLSMAN> Bul(SatisElemaniFiltre filtre)
        {
            var builder = filtre?.CreateBuilder();

            return From<LG_SLSMAN>().Where(builder).ToList();
        }
    }
}
