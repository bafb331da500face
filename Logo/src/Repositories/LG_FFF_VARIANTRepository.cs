/*
 * Reads LG_FFF_VARIANT rows through the firm-scoped base: by a required VaryantFiltre's condition
 * builder, by LOGICALREF, or by ITEMREF.
 */
using Logo.Core.Sql;
using Logo.Filters;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_VARIANTRepository : FirmRepositoryBase
    {
        public LG_FFF_VARIANTRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_VARIANT> Bul(VaryantFiltre filtre)
        {
            Check.NotNull(filtre, "filtre");

            SqlConditionBuilder builder = filtre.CreateBuilder();

            return From<LG_FFF_VARIANT>().Where(builder).ToList();
        }

        public LG_FFF_VARIANT IdIleBul(int id)
        {
            // This lookup and MalzemeIdIleBul call no Check on their key, so any integer, zero
            // included, goes straight into the WHERE clause.
            return From<LG_FFF_VARIANT>().Where($"LOGICALREF = {id}").FirstOrDefault();
        }

        public List<LG_FFF_VARIANT> MalzemeIdIleBul(int malzemeId)
        {
            return From<LG_FFF_VARIANT>().Where($"ITEMREF = {malzemeId}").ToList();
        }
    }
}
