/*
 * Reads and inserts rows of the firm-numbered EMUHACC table. Bul builds the where clause from the
 * filter and, when the filter carries a sort expression, checks that expression with
 * SiralamaGecerli before handing it to OrderBy, so only known columns and directions reach the
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Logo.Core.Data;

using Logo.Filters;
using Logo.Models;

namespace Logo.Repositories
{
  /// <summary>
  /// LG_FFF_EMUHACC tablosundan erişim yapan depo sınıfı
  /// </summary>
  public class LG_FFF_EMUHACCRepository : FirmRepositoryBase
  {

    public LG_FFF_EMUHACCRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext, firmContext)
    {
    }

    /// <summary>
    /// LG_FFF_EMUHACC tablosundaki kayıtların <paramref name="filtre"/> e göre okur
    /// </summary>
    /// <param name="filtre">Sorgu şartlarını oluşturur</param>
    public List<LG_FFF_EMUHACC> Bul(MuhasebeHesabiFiltre filtre)
    {
      var builder = filtre.CreateBuilder();
      var sorgu = this.From<LG_FFF_EMUHACC>().Where(builder);
      // A blank or whitespace-only sort expression leaves the query unordered; an invalid one
      // throws ArgumentException before ToList runs the query.
      if (!string.IsNullOrWhiteSpace(filtre.Sirala))
      {
        if (!SiralamaGecerli(filtre.Sirala))
        {
          throw new ArgumentException("Sıralama ifadesi geçersiz.", "filtre");
        }
        sorgu.OrderBy(filtre.Sirala);
      }
      return sorgu.ToList();
    }

    /// <summary>
    /// Accepts comma-separated parts, each a column name, optionally in square brackets, then at
    /// most one ASC or DESC; names are compared case-insensitively with the public properties of
    /// LG_FFF_EMUHACC.
    /// </summary>
    private static bool SiralamaGecerli(string sirala)
    {
      var kolonlar = typeof(LG_FFF_EMUHACC).GetProperties().Select(p => p.Name).ToList();
      foreach (var parca in sirala.Split(','))
      {
        var kelimeler = parca.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        // An empty part, as from the trailing comma in "CODE,", fails, as does "CODE DESC X" with
        // three words.
        if (kelimeler.Length == 0 || kelimeler.Length > 2) return false;
        var kolon = kelimeler[0];
        // A bare "[]" has length 2, so it is left unstripped and then fails the column lookup.
        if (kolon.StartsWith("[") && kolon.EndsWith("]") && kolon.Length > 2) kolon = kolon.Substring(1, kolon.Length - 2);
        if (!kolonlar.Contains(kolon, StringComparer.OrdinalIgnoreCase)) return false;
        if (kelimeler.Length == 2
          && !kelimeler[1].Equals("ASC", StringComparison.OrdinalIgnoreCase)
          && !kelimeler[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)) return false;
      }
      return true;
    }

    /// <summary>
    /// LG_FFF_EMUHACC tablosuna <paramref name="emuhacc"/> nesnesindeki değerleri kayıt eder
    /// </summary>
    /// <param name="emuhacc">Eklenecek muhasebe hesabının model nesnesi</param>
    public void Ekle(LG_FFF_EMUHACC emuhacc)
    {
      Check.NotNull(emuhacc, "emuhacc");
      this.Insert(emuhacc);
    }
  }
}
