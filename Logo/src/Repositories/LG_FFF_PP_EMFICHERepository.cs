using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_PP_EMFICHE tablosundan okuma yapan depo
  /// </summary>
  public class LG_FFF_PP_EMFICHERepository : PeriodRepositoryBase
  {

    public LG_FFF_PP_EMFICHERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    /// <summary>
    /// Muhasebe fişlerini <paramref name="filtre"/>ye göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_PP_EMFICHE> Bul(MuhasebeFisiFiltre filtre)
    {
      Check.NotNull(filtre, "filtre");
      // The filter receives the firm and period numbers, which name the tables in its subqueries.
      var builder = filtre.CreateBuilder(this.PeriodContext.FirmNumber, this.PeriodContext.PeriodNumber);
      return this.From<LG_FFF_PP_EMFICHE>()
        .Where(builder)
        .ToList();
    }

    /// <summary>
    /// LG_FFF_PP_EMFICHE tablosuna <paramref name="emfiche"/> fişi kayıt eder
    /// </summary>
    /// <param name="emfiche">Kayıt edilecek fiş bilgileri</param>
    public void Ekle(LG_FFF_PP_EMFICHE emfiche)
    {
      Check.NotNull(emfiche, "emfiche");
      this.Insert(emfiche);
    }

    /// <summary>
    /// LG_FFF_PP_EMFICHE tablosundan <paramref name="logicalref"/> değerine sahip kaydı siler
    /// </summary>
    /// <param name="logicalref">Silinecek kaydın Id değeri</param>
    public void Sil(int logicalref)
    {
      Check.Reference(logicalref, "logicalref");
      // Lines are deleted before the header; both statements go out in one batch without a
      // transaction, so a failure partway through can leave the lines deleted.
      var sql = $@"
DELETE FROM {this.TableName<LG_FFF_PP_EMFLINE>()} WHERE ACCFICHEREF = {logicalref}
DELETE FROM {this.TableName<LG_FFF_PP_EMFICHE>()} WHERE LOGICALREF = {logicalref}";

      Database.ExecuteNonQuery(sql);
    }
  }
}
