/*
 * Reads, inserts and updates e-invoice detail rows in the firm- and period-numbered EINVOICEDET
 * table. A row can be looked up by its invoice reference or by its stock fiche reference. Each
 * lookup returns only the first match, and both check the reference with Check.Reference before
 * writing it into the where text.
 */
using System.Linq;

using Logo.Core.Data;
using Logo.Models;

namespace Logo.Repositories
{
  public class LG_FFF_PP_EINVOICEDETRepository : PeriodRepositoryBase
  {
    public LG_FFF_PP_EINVOICEDETRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext, periodContext)
    {
    }

    public LG_FFF_PP_EINVOICEDET FaturaReferansiIleBul(int invoiceref)
    {
      Check.Reference(invoiceref, "invoiceref");
      return this.From<LG_FFF_PP_EINVOICEDET>().Where($"INVOICEREF = {invoiceref}").FirstOrDefault();
    }

    public LG_FFF_PP_EINVOICEDET StokFisiReferansiIleBul(int stfref)
    {
      Check.Reference(stfref, "stfref");
      return this.From<LG_FFF_PP_EINVOICEDET>().Where($"STFREF = {stfref}").FirstOrDefault();
    }

    public void Ekle(LG_FFF_PP_EINVOICEDET einvoicedet)
    {
      Check.NotNull(einvoicedet, "einvoicedet");
      this.Insert(einvoicedet);
    }

    /// <summary>
    /// Runs Check.NotNull first, so a null row never reaches Update, and returns Update's int
    /// unchanged.
    /// </summary>
    public int Guncelle(LG_FFF_PP_EINVOICEDET einvoicedet)
    {
      Check.NotNull(einvoicedet, "einvoicedet");
      return this.Update(einvoicedet);
    }
  }
}
