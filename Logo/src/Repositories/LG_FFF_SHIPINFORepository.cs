/*
 * Reads and inserts LG_FFF_SHIPINFO rows through the firm-scoped base: an unordered full list, a
 * single row by LOGICALREF, every row sharing a CLIENTREF, and a plain insert.
 */
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_SHIPINFORepository : FirmRepositoryBase
    {
        public LG_FFF_SHIPINFORepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext)
            : base(dbHelper, logoContext, firmContext)
        {
        }

        public List<LG_FFF_SHIPINFO> Listele()
        {
            return From<LG_FFF_SHIPINFO>().ToList();
        }

        public LG_FFF_SHIPINFO IdIleBul(int id)
        {
            Check.Reference(id, "id");

            // FirstOrDefault yields null when no row has this LOGICALREF.
            return From<LG_FFF_SHIPINFO>().Where($"LOGICALREF = {id}").FirstOrDefault();
        }

        public List<LG_FFF_SHIPINFO> CariKartIdIleBul(int clientref)
        {
            Check.Reference(clientref, "clientref");

            return From<LG_FFF_SHIPINFO>().Where($"CLIENTREF = {clientref}").ToList();
        }

        public void Ekle(LG_FFF_SHIPINFO shipinfo)
        {
            Check.NotNull(shipinfo, "shipinfo");

            // Insert clears the modification fields of manipulatable models and writes any
            // generated identity back into shipinfo.
            Insert(shipinfo);
        }
    }
}
