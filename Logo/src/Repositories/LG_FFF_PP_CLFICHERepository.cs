using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_PP_CLFICHE tablosundan okuma yapan depo
  /// </summary>
  public class LG_FFF_PP_CLFICHERepository : PeriodRepositoryBase
  {

    public LG_FFF_PP_CLFICHERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    /// <summary>
    /// Cari fişlerini <paramref name="filtre"/> e göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_PP_CLFICHE> Bul(CariFisFiltre filtre)
    {
      Check.NotNull(filtre, "filtre");
      var builder = filtre.CreateBuilder();
      // With no ordering, the rows come back in whatever order the database returns them.
      return this.From<LG_FFF_PP_CLFICHE>()
        .Where(builder)
        .ToList();
    }
  }
}
