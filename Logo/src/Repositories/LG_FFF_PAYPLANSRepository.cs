/*
 * Finds one payment plan in the firm-numbered PAYPLANS table by LOGICALREF, after Check.Reference
 * validates the reference; the first matching row is returned.
 */
using System.Linq;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  public class LG_FFF_PAYPLANSRepository : FirmRepositoryBase
  {
    public LG_FFF_PAYPLANSRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    public LG_FFF_PAYPLANS ReferansIleBul(int logicalref)
    {
      Check.Reference(logicalref, "logicalref");
      return this.From<LG_FFF_PAYPLANS>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
    }
  }
}
