using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;

using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_PP_BNFICHE tablosundan okuma yapan depo
  /// </summary>
  public class LG_FFF_PP_BNFICHERepository : PeriodRepositoryBase
  {

    public LG_FFF_PP_BNFICHERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    /// <summary>
    /// Banka fişlerini <paramref name="filtre"/> e göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_PP_BNFICHE> Bul(BankaFisiFiltre filtre)
    {
      // The filter is required; it builds the only WHERE conditions.
      Check.NotNull(filtre, "filtre");
      var builder = filtre.CreateBuilder();
      return this.From<LG_FFF_PP_BNFICHE>()
        .Where(builder)
        .ToList();
    }

    /// <summary>
    /// LG_FFF_PP_BNFICHE tablosundaki <paramref name="fisNo"/> değerine sahip kaydı okur
    /// </summary>
    /// <param name="fisNo">Aranacak fiş numarası</param>
    public LG_FFF_PP_BNFICHE FisNoIleBul(string fisNo)
    {
      Check.NotNull(fisNo, "fisNo");
      var parameters = new Dictionary<string, object>
      {
        { "@ficheno", fisNo }
      };
      // The fiche number is parameterised; if numbers repeat, the first row read is returned.
      return this.From<LG_FFF_PP_BNFICHE>()
        .Where("FICHENO = @ficheno", parameters)
        .ToList().FirstOrDefault();
    }
  }
}
