using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;

using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_ITEMS tablosuna erişir
  /// </summary>
  public class LG_FFF_ITEMSRepository : FirmRepositoryBase
  {

    public LG_FFF_ITEMSRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// Malzeme kayıtlarını <paramref name="filtre"/> göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_ITEMS> Bul(MalzemeFiltre filtre)
    {
      Check.NotNull(filtre, "filtre");
      // Unlike Bul for customers, a null filter throws here.
      var builder = filtre.CreateBuilder(this.TableName<LG_FFF_ITEMS>(), this.FirmContext.FirmNumber);
      return this.From<LG_FFF_ITEMS>()
        .Where(builder)
        .OrderBy("CODE")
        .ToList();
    }

    /// <summary>
    /// Sayfalanan malzeme kayıtlarını <paramref name="filtre"/> göre okur.
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public SayfaListe<LG_FFF_ITEMS> Bul(MalzemeSayfaFiltre filtre)
    {
      Check.NotNull(filtre, "filtre");
      var builder = filtre.CreateBuilder(this.TableName<LG_FFF_ITEMS>(), this.FirmContext.FirmNumber);
      var query = this.From<LG_FFF_ITEMS>()
        .Where(builder)
        .OrderBy("CODE")
        .Paginate(filtre.SayfaNo, filtre.SatirLimiti);
      return new SayfaListe<LG_FFF_ITEMS>
      {
        SatirLimiti = filtre.SatirLimiti,
        SayfaNo = filtre.SayfaNo,
        ToplamAdet = query.Count(),
        Liste = query.ToList()
      };
    }

    /// <summary>
    /// LV_FFF_... view tablosunda malzemeleri <paramref name="filtre"/>ye göre bulir
    /// </summary>
    /// <remarks>LV_... tablosunda LOGICALREF adlı alan Id cinsindendir</remarks>
    /// <param name="donemNo">Hangi dönemden verilerin okunacağını belirtir</param>
    /// <param name="filtre">Malzeme listesi için sorgu şartları oluşturur</param>
    public SayfaListe<Views.Malzeme> ViewBul(short donemNo, MalzemeSayfaFiltre filtre)
    {
      // Page numbers of zero or below become page 1 and row limits of zero or below become 50; the
      // response still reports the caller's original values.
      var sayfaNo = filtre.SayfaNo <= 0 ? 1 : filtre.SayfaNo;
      var satirLimiti = filtre.SatirLimiti <= 0 ? 50 : filtre.SatirLimiti;
      // The filter is built against the alias "ITEMS" so that its raw SQL fits the FROM clause
      // below.
      var where = filtre?.CreateBuilder("ITEMS", this.FirmContext.FirmNumber).GetRawSql();
      // The stock view name carries both firm and period, so stock totals come from the donemNo
      // period rather than the repository's own.
      var gntotstTable = "LV_" + LogoContext.SqlFirmNo(this.FirmContext.FirmNumber) + "_" + LogoContext.SqlPeriodNo(donemNo) + "_GNTOTST";
      // A LOGICALREF greater than 1 skips the first item row. The main unit is taken from MAINUNIT
      // = 1, and INVENNO = -1 is the all-warehouse total. Real stock is ONHAND + TEMPOUT - TEMPIN
      // - RESERVED, for example 100 + 5 - 3 - 10 = 92.
      var selectItemsQuery = $@"
SELECT ITEMS.LOGICALREF AS Id
      ,ITEMS.ACTIVE AS Aktif
      ,ITEMS.CARDTYPE AS Tur
      ,ITEMS.CODE AS Kod
      ,ITEMS.NAME AS Aciklama
      ,ITEMS.NAME3 AS Aciklama2
      ,ITEMS.NAME4 AS Aciklama3
      ,ITEMS.TRACKTYPE AS Izleme
      ,ITEMS.UNITSETREF AS BirimSetiId
      ,UNITSETL.LOGICALREF AS AnaBirimId
      ,UNITSETL.CODE AS AnaBirim
      ,GNTOTST.ONHAND AS FiiliStokMiktari
      ,GNTOTST.ONHAND + GNTOTST.TEMPOUT - GNTOTST.TEMPIN - GNTOTST.RESERVED AS GercekStokMiktari
      ,ITEMS.SPECODE AS OzelKod
      ,ITEMS.SPECODE2 AS OzelKod2
      ,ITEMS.SPECODE3 AS OzelKod3
      ,ITEMS.SPECODE4 AS OzelKod4
      ,ITEMS.SPECODE5 AS OzelKod5
FROM {this.TableName<LG_FFF_ITEMS>()} ITEMS
LEFT JOIN {this.TableName<LG_FFF_UNITSETL>()} UNITSETL ON UNITSETL.UNITSETREF = ITEMS.UNITSETREF AND UNITSETL.MAINUNIT = 1
LEFT JOIN {gntotstTable} GNTOTST ON GNTOTST.STOCKREF = ITEMS.LOGICALREF AND GNTOTST.INVENNO = -1
WHERE ITEMS.LOGICALREF > 1 {(string.IsNullOrWhiteSpace(where) ? string.Empty : "AND " + where)}";
      // The count wraps the unpaged query, so ToplamAdet counts every matching item, not just the
      // current page.
      var totalCountQuery = $"SELECT COUNT(*) FROM ({selectItemsQuery}) I";
      string selectQuery;
      // Paging syntax differs by provider; for page 3 with a limit of 50, the offset is (3-1)*50 =
      // 100.
      if (Database.IsSqlServer)
      {
        selectQuery = $"{selectItemsQuery} ORDER BY ITEMS.CODE OFFSET {(sayfaNo - 1) * satirLimiti} ROWS FETCH NEXT {satirLimiti} ROWS ONLY";
      }
      else if (Database.IsSqlite)
      {
        selectQuery = $"{selectItemsQuery} ORDER BY ITEMS.CODE LIMIT {satirLimiti} OFFSET {(sayfaNo - 1) * satirLimiti}";
      }
      else
      {
        throw new System.NotImplementedException("Database provider not implemented");
      }

      return new SayfaListe<Views.Malzeme>
      {
        SatirLimiti = filtre.SatirLimiti,
        SayfaNo = filtre.SayfaNo,
        ToplamAdet = System.Convert.ToInt32(Database.ExecuteScalar(totalCountQuery)),
        Liste = Database.ExecuteList<Views.Malzeme>(selectQuery)
      };
    }

    /// <summary>
    /// LG_FFF_ITEMS tablosundan <paramref name="id"/> Id değerine göre kayıt okur
    /// </summary>
    /// <param name="id">Aranacak kaydın Id değeri</param>
    public LG_FFF_ITEMS IdIleBul(int id)
    {
      Check.Reference(id, "id");
      // The Id lookup goes through Bul, so it gets the same filter building and CODE ordering.
      return Bul(new MalzemeFiltre { Idler = new List<int> { id } }).FirstOrDefault();
    }

    /// <summary>
    /// LG_FFF_ITEMS tablosundan <paramref name="kod"/> değerine göre kayıt okur
    /// </summary>
    /// <param name="kod">Aranacak malzeme kodu</param>
    public LG_FFF_ITEMS KodIleBul(string kod)
    {
      Check.NotNull(kod, "kod");
      var parameters = new Dictionary<string, object>
      {
        { "@code", kod }
      };
      return this.From<LG_FFF_ITEMS>()
        .Where("CODE = @code", parameters)
        .FirstOrDefault();
    }

    /// <summary>
    /// Malzemenin stok miktarını <paramref name="logicalref"/> Id değerine göre okur
    /// </summary>
    /// <param name="periodNo">Stok miktarı alınacak dönem</param>
    /// <param name="logicalref">Aranacak malzemenin Id değeri</param>
    /// <param name="ambarNo">Stok miktarı almasına istenilen Ambar numarası (Tüm ambarlar için -1)</param>
    public double StokMiktariniAl(short periodNo, int logicalref, short ambarNo= -1)
    {
      // The Ids are numeric and are written straight into the SQL text.
      Check.Reference(logicalref, "logicalref");
      Check.PeriodNo(periodNo, "periodNo");
      var gntotstTable = "LV_" + LogoContext.SqlFirmNo(this.FirmContext.FirmNumber) + "_" + LogoContext.SqlPeriodNo(periodNo) + "_GNTOTST";
      var sql = $@"SELECT ONHAND
FROM {gntotstTable}
WHERE STOCKREF = {logicalref} AND
      INVENNO = {ambarNo}";
      var sonuc = Database.ExecuteScalar(sql);
      // The cast assumes the provider returns ONHAND as a double; when there is no row, the result
      // is 0.
      if (sonuc != null) return (double)sonuc;
      return 0;
    }

    /// <summary>
    /// Malzeme kartındaki ortalama maliyeti Id değerine göre almak için kullanılır
    /// </summary>
    /// <param name="periodNo">Ortalama maliyet değeri alınacak dönem</param>
    /// <param name="logicalref">Ortalama maliyeti alınacak malzemenin Id değeri</param>
    /// <param name="ambarNo">Ortalama maliyet değeri alınmasına sitenilen Ambar numarası (Tüm ambarlar için -1)</param>
    public double OrtalamaMaliyetAl(short periodNo, int logicalref, short ambarNo= -1)
    {
      Check.Reference(logicalref, "logicalref");
      Check.PeriodNo(periodNo, "periodNo");
      var gntotstTable = "LV_" + LogoContext.SqlFirmNo(this.FirmContext.FirmNumber) + "_" + LogoContext.SqlPeriodNo(periodNo) + "_GNTOTST";
      var sql = $@"SELECT AVGVALUE
FROM {gntotstTable}
WHERE STOCKREF = {logicalref} AND
      INVENNO = {ambarNo}";
      var sonuc = Database.ExecuteScalar(sql);
      // When no stock row exists for the item and warehouse, the average cost is 0.
      if (sonuc != null) return (double)sonuc;
      return 0;
    }

    /// <summary>
    /// LG_FFF_ITEMS tablosuna kayıt ekler
    /// </summary>
    /// <param name="items">Eklenecek malzeme nesnesi (Yeni modeldeki değerlerin malzeme nesnesi içerisinde dolu olması gerekir)</param>
    public void Ekle(LG_FFF_ITEMS items)
    {
      Check.NotNull(items, "items");
      this.Insert(items);
    }
  }
}
