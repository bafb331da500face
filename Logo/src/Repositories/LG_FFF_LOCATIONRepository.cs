using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_LOCATION tablosundan erişir
  /// </summary>
  public class LG_FFF_LOCATIONRepository : FirmRepositoryBase
  {

    public LG_FFF_LOCATIONRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_LOCATION tablosundaki tüm kayıtları okur
    /// </summary>
    public List<LG_FFF_LOCATION> Bul()
    {
      // Returns every location row, unfiltered and unordered.
      return this.From<LG_FFF_LOCATION>().ToList();
    }
  }
}
