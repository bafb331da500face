/*
 * Reads, inserts and updates e-archive detail rows in a table whose name TableName fills in with
 * the firm and period numbers. A lookup by INVOICEREF returns only the first matching row.
 */
using System.Linq;

using Logo.Core.Data;
using Logo.Models;

namespace Logo.Repositories
{
  public class LG_FFF_PP_EARCHIVEDETRepository : PeriodRepositoryBase
  {
    public LG_FFF_PP_EARCHIVEDETRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    public LG_FFF_PP_EARCHIVEDET FaturaReferansiIleBul(int invoiceref)
    {
      Check.Reference(invoiceref, "invoiceref");
      return this.From<LG_FFF_PP_EARCHIVEDET>().Where($"INVOICEREF = {invoiceref}").FirstOrDefault();
    }

    public void Ekle(LG_FFF_PP_EARCHIVEDET earchivedet)
    {
      Check.NotNull(earchivedet, "earchivedet");
      this.Insert(earchivedet);
    }

    /// <summary>
    /// Runs Check.NotNull first, then passes the int from Update back unchanged.
    /// </summary>
    public int Guncelle(LG_FFF_PP_EARCHIVEDET earchivedet)
    {
      Check.NotNull(earchivedet, "earchivedet");
      return this.Update(earchivedet);
    }
  }
}
