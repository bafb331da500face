using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;

using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_ITMUNITA tablosundan okuma yapar
  /// </summary>
  public class LG_FFF_ITMUNITARepository : FirmRepositoryBase
  {

    public LG_FFF_ITMUNITARepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_ITMUNITA tablosundaki tüm kayıtları okur
    /// </summary>
    public List<LG_FFF_ITMUNITA> Listele()
    {
      return this.From<LG_FFF_ITMUNITA>().ToList();
    }

    /// <summary>
    /// LG_FFF_ITMUNITA tablosundaki <paramref name="malzemeId"/> değerine sahip kayıtları okur
    /// </summary>
    /// <param name="malzemeId">Hangi malzeme kartı için birimlerin okunacağı</param>
    public List<LG_FFF_ITMUNITA> MalzemeIdIleBul(int malzemeId)
    {
      Check.Reference(malzemeId, "malzemeId");
      // The Id is an int, so interpolating it cannot change the SQL structure.
      return this.From<LG_FFF_ITMUNITA>().Where($"ITEMREF = {malzemeId}").ToList();
    }

    /// <summary>
    /// LG_FFF_ITMUNITA tablosundaki <paramref name="malzemeId"/> değerine sahip kayıtları okur
    /// </summary>
    /// <param name="malzemeId">Hangi malzeme kartı için birimlerin okunacağı</param>
    /// <param name="birimId">Okunacak malzeme kartı birimleri hangi birim setine ait olduğu</param>
    public LG_FFF_ITMUNITA MalzemeVeBirimIdIleBul(int malzemeId, int birimId)
    {
      Check.Reference(malzemeId, "malzemeId");
      Check.Reference(birimId, "birimId");
      // This should match a single item-unit pair; if several rows match, the first one read is
      // returned.
      return this.From<LG_FFF_ITMUNITA>().Where($"ITEMREF = {malzemeId} AND UNITLINEREF = {birimId}").ToList().FirstOrDefault();
    }

    /// <summary>
    /// LG_FFF_ITMUNITA tablosunda birime ait olan barkodu okur
    /// </summary>
    /// <param name="barkod">Aranacak birimin barkodu</param>
    public LG_FFF_ITMUNITA BirimliBarkodIleBul(string barkod)
    {
      Check.NotNull(barkod, "barkod");
      var parameters = new Dictionary<string, object>
      {
        { "@wbarcode", barkod }
      };
      // The barcode is user text, so it is bound as @wbarcode; with no match the result is null.
      return this.From<LG_FFF_ITMUNITA>()
        .Where("WBARCODE = @wbarcode", parameters)
        .FirstOrDefault();
    }
  }
}
