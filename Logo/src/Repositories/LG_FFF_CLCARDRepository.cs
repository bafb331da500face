using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;
using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_CLCARD tablosundan erişir
  /// </summary>
  public class LG_FFF_CLCARDRepository : FirmRepositoryBase
  {
    public LG_FFF_CLCARDRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_CLCARD tablosundaki kayıtlar <paramref name="filtre"/> e göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_CLCARD> Bul(CariFiltre filtre)
    {
      // A null filter adds no condition, so every customer card is returned, ordered by CODE.
      return this.From<LG_FFF_CLCARD>()
        .Where(filtre?.CreateBuilder(this.FirmContext.FirmNumber))
        .OrderBy("CODE")
        .ToList();
    }

    /// <summary>
    /// LG_FFF_CLCARD tablosundaki <paramref name="id"/> değerine sahip kaydı okur
    /// </summary>
    /// <param name="id">Aranacak kaydın Id değeri</param>
    public LG_FFF_CLCARD IdIleBul(int id)
    {
      Check.Reference(id, "id");
      // Lookup by Id reuses Bul with a one-element Idler list, so it passes through the same
      // filter builder and ordering.
      return Bul(new CariFiltre() { Idler = new List<int> { id } }).FirstOrDefault();
    }

    /// <summary>
    /// LG_FFF_CLCARD tablosundaki <paramref name="kod"/> değerine göre kaydı okur
    /// </summary>
    /// <param name="kod">Aranacak cari kodu</param>
    public LG_FFF_CLCARD KodIleBul(string kod)
    {
      Check.NotNull(kod, "kod");
      var parameters = new Dictionary<string, object>
      {
        { "@code", kod }
      };
      // The code is sent as a parameter rather than concatenated into the SQL; when no card
      // matches, null is returned.
      return this.From<LG_FFF_CLCARD>()
        .Where("CODE = @code", parameters)
        .FirstOrDefault();
    }

    /// <summary>
    /// Verilen cari kartı ekler.
    /// </summary>
    /// <param name="cariKart">Eklenecek cari kart nesnesi</param>
    /// <remarks>Tabloya eklenecek değerlerin modeli dönen LG_FFF_CLCARD modeli içerisinde belirtilmiş olmalıdır.</remarks>
    public void Ekle(LG_FFF_CLCARD cariKart)
    {
      Check.NotNull(cariKart, "cariKart");
      this.Insert(cariKart);
    }
  }
}
