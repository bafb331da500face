/*
 * Reads every line of one payment plan from the firm-numbered PAYLINES table by PAYPLANREF; the
 * reference is checked with Check.Reference and then written as a number into the where text.
 */
using System.Collections.Generic;

using Logo.Core.Data;
using Logo.Models;

namespace Logo.Repositories
{
  public class LG_FFF_PAYLINESRepository : FirmRepositoryBase
  {
    public LG_FFF_PAYLINESRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    public List<LG_FFF_PAYLINES> OdemePlaniReferansiIleBul(int odemePlaniReferansi)
    {
      Check.Reference(odemePlaniReferansi, "odemePlaniReferansi");
      return this.From<LG_FFF_PAYLINES>().Where($"PAYPLANREF = {odemePlaniReferansi}").ToList();
    }
  }
}
