using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_PP_CLFLINE tablosundan okuma ve insert yapan depo
  /// </summary>
  public class LG_FFF_PP_CLFLINERepository : PeriodRepositoryBase
  {

    public LG_FFF_PP_CLFLINERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    /// <summary>
    /// LG_FFF_PP_CLFLINE tablosundaki <paramref name="fisId"/> değerine sahip kayıtları okur
    /// </summary>
    /// <param name="fisId">Hangi cari fişi altındaki satırların okunacağı</param>
    public List<LG_FFF_PP_CLFLINE> FisIdIleBul(MODULENR modul, int fisId)
    {
      // The module number and source fiche Id together scope the lines, since SOURCEFREF alone can
      // repeat across modules.
      Check.EnumDefined(modul, "modul");
      Check.Reference(fisId, "fisId");
      var parameters = new Dictionary<string, object>
      {
        { "@modulenr", modul },
        { "@sourcefref", fisId }
      };
      return this.From<LG_FFF_PP_CLFLINE>()
        .Where("MODULENR = @modulenr AND SOURCEFREF = @sourcefref", parameters)
        .ToList();
    }

    /// <summary>
    /// LG_FFF_PP_CLFLINE tablosuna <paramref name="clfline"/> satırı kayıt eder
    /// </summary>
    /// <param name="clfline">Kayıt edilecek cari fiş satırı bilgileri</param>
    public void Ekle(LG_FFF_PP_CLFLINE clfline)
    {
      Check.NotNull(clfline, "clfline");
      // YEAR_ and MONTH_ are always recomputed from DATE_, so any values the caller set are
      // overwritten.
      clfline.YEAR_ = (short)clfline.DATE_.Year;
      clfline.MONTH_ = (short)clfline.DATE_.Month;
      this.Insert(clfline);
    }
  }
}
