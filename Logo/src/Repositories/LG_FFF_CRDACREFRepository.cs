using System.Collections.Generic;

using Logo.Core.Data;

using Logo.Models;
using Logo.Filters;

namespace Logo.Repositories
{
  /// <summary>
  /// Cari kartlarına ait muhasebe hesaplarını içeren tabloya erişir
  /// </summary>
  public class LG_FFF_CRDACREFRepository : FirmRepositoryBase
  {
    public LG_FFF_CRDACREFRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_CRDACREF tablosundaki kayıtları <paramref name="filtre"/> göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_CRDACREF> Bul(KartMuhasebeHesabiFiltre filtre)
    {
      // The filter is required here, unlike the customer query, which accepts a null filter.
      Check.NotNull(filtre, "filtre");
      var builder = filtre.CreateBuilder();
      return this.From<LG_FFF_CRDACREF>()
        .Where(builder)
        .ToList();
    }

    /// <summary>
    /// Cari kartının muhasebe hesaplarını <paramref name="crdacref"/> kayıt edilir
    /// </summary>
    /// <param name="crdacref">Eklenecek muhasebe hesaplarının model nesnesi</param>
    public void Ekle(LG_FFF_CRDACREF crdacref)
    {
      Check.NotNull(crdacref, "crdacref");
      // Insert maps the model to the firm-specific table whose name comes from TableName.
      this.Insert(crdacref);
    }
  }
}
