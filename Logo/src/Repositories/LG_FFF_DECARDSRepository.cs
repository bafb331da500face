using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;

using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_DECARDS tablosundan okuma yapar
  /// </summary>
  public class LG_FFF_DECARDSRepository : FirmRepositoryBase
  {

    public LG_FFF_DECARDSRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_DECARDS tablosundaki tüm kayıtları döner
    /// </summary>
    public List<LG_FFF_DECARDS> Listele()
    {
      // Listele returns every discount card with no filter and no ordering.
      return this.From<LG_FFF_DECARDS>().ToList();
    }

    /// <summary>
    /// LG_FFF_DECARDS tablosundaki kayıtlar <paramref name="filtre"/>ye göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_DECARDS> Bul(IndirimFiltre filtre)
    {
      // A null filter throws here rather than returning every row.
      Check.NotNull(filtre, "filtre");
      var builder = filtre.CreateBuilder();
      return this.From<LG_FFF_DECARDS>()
        .Where(builder)
        .ToList();
    }

    /// <summary>
    /// LG_FFF_DECARDS tablosundaki <paramref name="kod"/> değerine göre kaydı okur
    /// </summary>
    /// <param name="kod">Aranacak şahıs hesapları kodu</param>
    public LG_FFF_DECARDS KodIleBul(string kod)
    {
      Check.NotNull(kod, "kod");
      var parameters = new Dictionary<string, object>
      {
        { "@code", kod }
      };
      // The code is bound as @code; with no match the result is null.
      return this.From<LG_FFF_DECARDS>()
        .Where("CODE = @code", parameters)
        .FirstOrDefault();
    }

    /// <summary>
    /// <paramref name="decards"/> nesnesindeki değerleri LG_FFF_DECARDS tablosuna kayıt eder
    /// </summary>
    /// <param name="decards">Eklenecek şahıs hesapları nesnesi</param>
    public void Ekle(LG_FFF_DECARDS decards)
    {
      Check.NotNull(decards, "decards");
      // The model's values are written as they stand; nothing here checks for a duplicate code.
      this.Insert(decards);
    }
  }
}
