/*
 * Loads and inserts invoices. FaturaBul reads an INVOICE by LOGICALREF and attaches related
 * records by flag, picking the e-document detail from the invoice's EINVOICE type. Ekle owns its
 * transaction. It first lets CariHesabaGoreEFaturaDetayiAyarla switch the invoice to e-invoice
 * when the customer card accepts e-invoices. It then inserts the invoice and stamps its new
 * LOGICALREF on the STFICHE, lines, CLFLINE, e-document details and PAYTRANS rows before inserting
 * each of them. Any failure rolls back and rethrows, and EndTransaction runs in every case.
 */
using Logo.Models;
using Logo.Xml;
using System.Linq;

namespace Logo.Services
{
  public class InvoiceService
  {
    private readonly PeriodContext _periodContext;

    public InvoiceService(PeriodContext periodContext)
    {
      Check.NotNull(periodContext, nameof(periodContext));
      _periodContext = periodContext;
    }

    /// <summary>
    /// Returns null when no invoice matches. Every flag defaults to false.
    /// </summary>
    public LG_FFF_PP_INVOICE FaturaBul(int logicalref, bool stlines = false, bool stfiche = false, bool clcard = false, bool clfline = false, bool einvoice = false, bool earchive = false, bool paytrans = false)
    {
      Check.Reference(logicalref, nameof(logicalref));

      var invoice = _periodContext.INVOICE.IdIleBul(logicalref);
      if (invoice == null) return null;

      if (stlines)
        invoice.STLINES = _periodContext.STLINE.FaturaReferansiIleBul(logicalref);

      if (stfiche)
        invoice.STFICHE = _periodContext.STFICHE.FaturaReferansiIleBul(logicalref);

      if (paytrans)
        invoice.PAYTRANS = _periodContext.PAYTRANS.ModulVeFisReferansiIleBul(MODULENR.Fatura, logicalref);

      // CLCARD and CLFLINE are only loaded when CLIENTREF is positive, and only the first CLFLINE
      // found is kept.
      if (invoice.CLIENTREF > 0)
      {
        if (clcard)
          invoice.CLCARD = _periodContext.FirmContext.CLCARD.IdIleBul(invoice.CLIENTREF);

        if (clfline)
          invoice.CLFLINE = _periodContext.CLFLINE.FisIdIleBul(MODULENR.Fatura, logicalref).FirstOrDefault();
      }

      // EFatura loads EINVOICEDET, while EArsiv and Kagit load EARCHIVEDET. Any other EINVOICE
      // value loads neither, whatever the flags say.
      switch (invoice.EINVOICE)
      {
        case INVOICE_EINVOICE.EFatura:
          if (einvoice)
            invoice.EINVOICEDET = _periodContext.EINVOICEDET.FaturaReferansiIleBul(logicalref);
          break;
        case INVOICE_EINVOICE.EArsiv:
        case INVOICE_EINVOICE.Kagit:
          if (earchive)
            invoice.EARCHIVEDET = _periodContext.EARCHIVEDET.FaturaReferansiIleBul(logicalref);
          break;
      }

      return invoice;
    }

    public void Ekle(LG_FFF_PP_INVOICE fatura, int? ldocnumRefFatura = null, int? ldocnumRefStokFisi = null)
    {
      Check.NotNull(fatura, nameof(fatura));

      try
      {
        _periodContext.Database.BeginTransaction();

        // Runs before the INVOICE insert because it can change EINVOICE, EINVOICETYP and PROFILEID
        // on the row being written.
        CariHesabaGoreEFaturaDetayiAyarla(fatura);

        _periodContext.INVOICE.Ekle(fatura, ldocnumRefFatura);

        if (fatura.STFICHE != null)
        {
          // The stock record is inserted after the invoice so it can carry INVOICEREF.
          fatura.STFICHE.INVOICEREF = fatura.LOGICALREF;
          _periodContext.STFICHE.Ekle(fatura.STFICHE, ldocnumRefStokFisi);
        }

        if (fatura.STLINES != null)
        {
          foreach (var stline in fatura.STLINES)
          {
            stline.INVOICEREF = fatura.LOGICALREF;
            // When there is no STFICHE, lines and e-document details get 0 as their STFICHEREF or
            // STFREF.
            stline.STFICHEREF = fatura.STFICHE?.LOGICALREF ?? 0;
            _periodContext.STLINE.Ekle(stline);
          }
        }

        if (fatura.CLFLINE != null)
        {
          fatura.CLFLINE.SOURCEFREF = fatura.LOGICALREF;
          _periodContext.CLFLINE.Ekle(fatura.CLFLINE);
        }

        if (fatura.EINVOICEDET != null)
        {
          fatura.EINVOICEDET.INVOICEREF = fatura.LOGICALREF;
          fatura.EINVOICEDET.STFREF = fatura.STFICHE?.LOGICALREF ?? 0;
          _periodContext.EINVOICEDET.Ekle(fatura.EINVOICEDET);
        }

        if (fatura.EARCHIVEDET != null)
        {
          fatura.EARCHIVEDET.INVOICEREF = fatura.LOGICALREF;
          fatura.EARCHIVEDET.STFREF = fatura.STFICHE?.LOGICALREF ?? 0;
          _periodContext.EARCHIVEDET.Ekle(fatura.EARCHIVEDET);
        }

        if (fatura.PAYTRANS != null)
        {
          foreach (var paytrans in fatura.PAYTRANS)
          {
            paytrans.FICHEREF = fatura.LOGICALREF;
            _periodContext.PAYTRANS.Ekle(paytrans);
          }
        }

        _periodContext.Database.CommitTransaction();
      }
      catch
      {
        _periodContext.Database.RollbackTransaction();
        throw;
      }
      finally
      {
        _periodContext.Database.EndTransaction();
      }
    }

    /// <summary>
    /// Returns without change when EINVOICE is already Fatura, when CLIENTREF is not positive, when
    /// no card is found, when ACCEPTEINV is not 1, or when an EINVOICEDET is already attached. A
    /// card loaded here stays on invoice.CLCARD.
    /// </summary>
    public void CariHesabaGoreEFaturaDetayiAyarla(LG_FFF_PP_INVOICE invoice)
    {
      Check.NotNull(invoice, nameof(invoice));

      if (invoice.EINVOICE == INVOICE_EINVOICE.Fatura)
        return;

      if (invoice.CLIENTREF <= 0)
        return;

      if (invoice.CLCARD == null)
        invoice.CLCARD = _periodContext.FirmContext.CLCARD.IdIleBul(invoice.CLIENTREF);

      if (invoice.CLCARD == null)
        return;

      if (invoice.CLCARD.ACCEPTEINV != 1)
        return;

      if (invoice.EINVOICEDET != null)
        return;

      // Any EARCHIVEDET is dropped, because the invoice becomes an EFatura with a new EINVOICEDET.
      invoice.EARCHIVEDET = null;
      invoice.EINVOICE = INVOICE_EINVOICE.EFatura;
      invoice.EINVOICETYP = INVOICE_EINVOICETYP.Seciniz;
      invoice.PROFILEID = invoice.CLCARD.PROFILEID;
      // When the card's PROFILEID is Seciniz, TicariFatura is used instead.
      if (invoice.PROFILEID == INVOICE_PROFILEID.Seciniz)
        invoice.PROFILEID = INVOICE_PROFILEID.TicariFatura;

      // INVOICEREF here is the LOGICALREF held before insert. Ekle overwrites it with the inserted
      // invoice's ref.
      invoice.EINVOICEDET = new LG_FFF_PP_EINVOICEDET()
      {
        INVOICEREF = invoice.LOGICALREF,
        PROFILEID = invoice.PROFILEID,
        EINVOICETYP = invoice.EINVOICETYP
      };
    }
  }
}
