using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_PP_BNFLINE tablosundan okuma yapan depo
  /// </summary>
  public class LG_FFF_PP_BNFLINERepository : PeriodRepositoryBase
  {

    public LG_FFF_PP_BNFLINERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    /// <summary>
    /// LG_FFF_PP_BNFLINE tablosundaki <paramref name="fisId"/> değerine sahip kayıtları okur
    /// </summary>
    /// <param name="fisId">Hangi banka fişi için grup üyelerinin okunacağı</param>
    public List<LG_FFF_PP_BNFLINE> FisIdIleBul(int fisId)
    {
      // fisId is not checked here, so zero or a negative number simply returns an empty list.
      return this.From<LG_FFF_PP_BNFLINE>().Where($"SOURCEFREF = {fisId}").ToList();
    }
  }
}
