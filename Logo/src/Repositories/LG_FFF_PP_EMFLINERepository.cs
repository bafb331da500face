using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_PP_EMFLINE tablosundan okuma yapan depo
  /// </summary>
  public class LG_FFF_PP_EMFLINERepository : PeriodRepositoryBase
  {

    public LG_FFF_PP_EMFLINERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    /// <summary>
    /// LG_FFF_PP_EMFLINE tablosundaki muhasebe fişi satırlarını <paramref name="fisIdleri"/> e göre okur
    /// </summary>
    public List<LG_FFF_PP_EMFLINE> FisIdleriIleBul(List<int> fisIdleri)
    {
      // An empty list finds no lines, and a null list throws; the Ids are ints, so joining them
      // into the SQL text stays numeric.
      if (fisIdleri.Count == 0) return new List<LG_FFF_PP_EMFLINE>();
      return this.From<LG_FFF_PP_EMFLINE>().Where("ACCFICHEREF IN (" + string.Join(",", fisIdleri) + ")").ToList();
    }

    /// <summary>
    /// LG_FFF_PP_EMFLINE tablosuna <paramref name="emfline"/> satır bilgilerini kayıt eder
    /// </summary>
    public void Ekle(LG_FFF_PP_EMFLINE emfline)
    {
      Check.NotNull(emfline, "emfline");
      // The line is inserted as given; its ACCFICHEREF must refer to an existing fiche.
      this.Insert(emfline);
    }
  }
}
