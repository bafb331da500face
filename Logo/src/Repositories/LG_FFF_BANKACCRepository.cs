using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_BANKACC tablosundan okuma yapan depo
  /// </summary>
  public class LG_FFF_BANKACCRepository : FirmRepositoryBase
  {

    public LG_FFF_BANKACCRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_BANKACC tablosundaki tüm kayıtları okur
    /// </summary>
    public List<LG_FFF_BANKACC> Listele()
    {
      return this.From<LG_FFF_BANKACC>().ToList();
    }

    /// <summary>
    /// LG_FFF_BANKACC tablosundaki <paramref name="logicalref"/> değerine sahip kaydı okur
    /// </summary>
    /// <param name="logicalref">Aranacak tabloya ait kaydın Id değeri</param>
    public LG_FFF_BANKACC IdIleBul(int logicalref)
    {
      Check.Reference(logicalref, "logicalref");
      // The Id is an int, so it can be written into the SQL text directly; when no row matches,
      // null is returned.
      return this.From<LG_FFF_BANKACC>().Where($"LOGICALREF = {logicalref}").ToList().FirstOrDefault();
    }
  }
}
