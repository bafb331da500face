/*
 * Loads and inserts STFICHE records for one period. StokFisiBul reads a header by LOGICALREF and
 * attaches related records only for the flags the caller sets. Ekle first checks the whole record:
 * the carrier or driver fields, the item lines and their serial/lot movements. Only then does it
 * insert the header, its lines, their SLTRANS rows and the detail records. The header goes in
 * first because its LOGICALREF is stamped onto every child record. Ekle needs a transaction the
 * caller has already opened, and it never begins or commits one itself.
 */
using System;
using System.Linq;
using Logo.Models;

namespace Logo.Services
{
  public class DispatchService
  {
    /// <summary>
    /// Taken from periodContext.FirmContext in the constructor, so firm-level lookups use the same
    /// firm as the period.
    /// </summary>
    private readonly FirmContext _firmContext;
    private readonly PeriodContext _periodContext;

    public DispatchService(PeriodContext periodContext)
    {
      Check.NotNull(periodContext, nameof(periodContext));
      _firmContext = periodContext.FirmContext;
      _periodContext = periodContext;
    }

    /// <summary>
    /// Returns null when no header matches. Every flag is off by default, so a plain call returns
    /// only the header. stlinesItem and stlinesUnit only take effect when STLINES is non-null,
    /// which is normally the case only when stlines is also true.
    /// </summary>
    public LG_FFF_PP_STFICHE StokFisiBul(int logicalref, bool clcard = false, bool shipinfo = false, bool stlines = false, bool stlinesItem = false, bool stlinesUnit = false, bool einvoicedet = false, bool shpagent = false)
    {
      Check.Reference(logicalref, nameof(logicalref));

      var stfiche = _periodContext.STFICHE.IdIleBul(logicalref);
      if (stfiche == null) return null;

      // The reference loads (CLCARD, SHIPINFO) are skipped when the stored ref is zero or
      // negative, so the navigation property keeps whatever value the loaded record had.
      if (clcard && stfiche.CLIENTREF > 0)
        stfiche.CLCARD = _periodContext.FirmContext.CLCARD.IdIleBul(stfiche.CLIENTREF);

      if (shipinfo && stfiche.SHIPINFOREF > 0)
        stfiche.SHIPINFO = _periodContext.FirmContext.SHIPINFO.IdIleBul(stfiche.SHIPINFOREF);

      if (stlines)
        stfiche.STLINES = _periodContext.STLINE.StokFisiReferansiIleBul(stfiche.LOGICALREF);

      if (stfiche.STLINES != null && (stlinesItem || stlinesUnit))
      {
        foreach (var stline in stfiche.STLINES)
        {
          // Masraf, Hizmet and Indirim lines are skipped, so their STOCKREF is never looked up in
          // ITEMS.
          if (stlinesItem && stline.LINETYPE != STLINE_LINETYPE.Masraf && stline.LINETYPE != STLINE_LINETYPE.Hizmet && stline.LINETYPE != STLINE_LINETYPE.Indirim)
            stline.ITEM = _periodContext.FirmContext.ITEMS.IdIleBul(stline.STOCKREF);
          if (stlinesUnit)
            stline.UNIT = _periodContext.FirmContext.UNITSETL.IdIleBul(stline.UOMREF);
        }
      }

      if (einvoicedet)
        stfiche.EINVOICEDET = _periodContext.EINVOICEDET.StokFisiReferansiIleBul(stfiche.LOGICALREF);

      // The shipping agent is matched by its code through LogoContext, not by a ref, and a blank
      // SHPAGNCOD skips the lookup.
      if (shpagent && !string.IsNullOrWhiteSpace(stfiche.SHPAGNCOD))
        stfiche.SHPAGENT = _periodContext.LogoContext.SHPAGENT.KodIleBul(stfiche.SHPAGNCOD);

      return stfiche;
    }

    /// <summary>
    /// ldocnumRef is passed straight to the header insert. Throws InvalidOperationException when no
    /// transaction is open, so the caller owns begin, commit and rollback.
    /// </summary>
    public void Ekle(LG_FFF_PP_STFICHE stfiche, int? ldocnumRef = null)
    {
      Check.NotNull(stfiche, nameof(stfiche));
      Check.Reference(ldocnumRef, nameof(ldocnumRef));
      if (!_periodContext.Database.HasTransaction) throw new InvalidOperationException("Transaction olmadan kayıt yapılamaz");

      // With no carrier code, an attached EINVOICEDET needs all four of the first driver's name,
      // surname, ID number and plate number to be non-blank. The same rule is applied to
      // EARCHIVEDET below.
      if (stfiche.EINVOICEDET != null && string.IsNullOrWhiteSpace(stfiche.SHPAGNCOD))
      {
        if (string.IsNullOrWhiteSpace(stfiche.EINVOICEDET.DRIVERNAME1) || string.IsNullOrWhiteSpace(stfiche.EINVOICEDET.DRIVERSURNAME1) || string.IsNullOrWhiteSpace(stfiche.EINVOICEDET.DRIVERTCKNO1) || string.IsNullOrWhiteSpace(stfiche.EINVOICEDET.PLATENUM1))
          throw new InvalidOperationException("Taşıyıcı Kodu veya Sürücü Adı, Sürücü Soyadı, Sürücü TC, Plaka gereklidir");
      }

      if (stfiche.EARCHIVEDET != null && string.IsNullOrWhiteSpace(stfiche.SHPAGNCOD))
      {
        if (string.IsNullOrWhiteSpace(stfiche.EARCHIVEDET.DRIVERNAME1) || string.IsNullOrWhiteSpace(stfiche.EARCHIVEDET.DRIVERSURNAME1) || string.IsNullOrWhiteSpace(stfiche.EARCHIVEDET.DRIVERTCKNO1) || string.IsNullOrWhiteSpace(stfiche.EARCHIVEDET.PLATENUM1))
          throw new InvalidOperationException("Taşıyıcı Kodu veya Sürücü Adı, Sürücü Soyadı, Sürücü TC, Plaka gereklidir");
      }

      // This validation loop runs fully before any insert, so a failed check here leaves nothing
      // written by this method.
      foreach (var stline in stfiche.STLINES)
      {
        // Only Malzeme, Promosyon and Depozito lines must point at an existing ITEMS record, and
        // only lot-tracked items get the SLTRANS checks.
        if (stline.LINETYPE == STLINE_LINETYPE.Malzeme || stline.LINETYPE == STLINE_LINETYPE.Promosyon || stline.LINETYPE == STLINE_LINETYPE.Depozito)
        {
          var items = _firmContext.ITEMS.IdIleBul(stline.STOCKREF);
          if (items == null) throw new InvalidOperationException($"{stline.STOCKREF} referansı ile bir malzeme bulunamadı");

          if (items.TRACKTYPE == ITEMS_TRACKTYPE.LotNumarasi)
          {
            var slTransSum = stline.SLTRANS.Sum(x => x.AMOUNT);
            // Tolerance is 1e-8. For example, a line AMOUNT of 10 with SLTRANS amounts 4 and 6
            // passes, while 4 and 5.5 throws.
            if (Math.Abs(stline.AMOUNT - slTransSum) > 0.00000001)
              throw new InvalidOperationException($"{items.CODE} kodlu malzeme için seri/lot miktarı hatalı");

            if (stline.SLTRANS.Any(x => x.UOMREF != stline.UOMREF))
              throw new InvalidOperationException($"{items.CODE} kodlu malzeme için seri/lot birimi hatalı");

            if (stline.SLTRANS.Any(x => x.INVENNO != stline.SOURCEINDEX))
              throw new InvalidOperationException($"{items.CODE} kodlu malzeme için seri/lot ambarı hatalı");

            foreach (var sltrans in stline.SLTRANS)
            {
              // For outgoing movements (Cikis or AmbardanCikis), the referenced incoming SLTRANS
              // must exist, still have enough remaining quantity, and not be dated after this
              // line.
              if (sltrans.IOCODE == IOCODE.Cikis || sltrans.IOCODE == IOCODE.AmbardanCikis)
              {
                var linkedSltrans = _periodContext.SLTRANS.IdIleBul(sltrans.INSLTRANSREF);
                                
                if (linkedSltrans == null) throw new InvalidOperationException($"Seri/Lot giriş hareketi bulunamadı. Malzeme: {items.CODE}. INSLTRANSREF: {sltrans.INSLTRANSREF}");

                // Converts the amount to sub-units before comparing it with REMAMOUNT. For
                // example, AMOUNT 2, UINFO1 1 and UINFO2 12 give 2 / 1 * 12 = 24.
                var subUnitAmount = sltrans.AMOUNT / sltrans.UINFO1 * sltrans.UINFO2;
                if (linkedSltrans.REMAMOUNT < subUnitAmount)
                  throw new InvalidOperationException($"Kullanılan seri/lot miktarı kalan miktarı aşıyor. Malzeme: {items.CODE}. INSLTRANSREF: {sltrans.INSLTRANSREF}");

                // TamTarih is compared on both lines, so an incoming line dated later than this
                // outgoing line is rejected.
                if (_periodContext.STLINE.IdIleBul(linkedSltrans.STTRANSREF).TamTarih() > stline.TamTarih())
                  throw new InvalidOperationException($"Kullanılan fiş tarihi giriş seri/lot hareketinden daha önce olamaz. Malzeme: {items.CODE}. INSLTRANSREF: {sltrans.INSLTRANSREF}");
              }
            }
          }
        }
      }

      // TEXTINC is 1 exactly when a DetayliBilgi record will be inserted at the end, and 0
      // otherwise.
      stfiche.TEXTINC = (short)(stfiche.DetayliBilgi != null ? 1 : 0);
      // Inserted before any child because stfiche.LOGICALREF is read below as the foreign key for
      // lines, SLTRANS rows and details.
      _periodContext.STFICHE.Ekle(stfiche, ldocnumRef);

      foreach (var stline in stfiche.STLINES)
      {
        stline.STFICHEREF = stfiche.LOGICALREF;
        _periodContext.STLINE.Ekle(stline);

        // On an AmbarFisi, each AmbardanGiris line is paired with the AmbardanCikis line that has
        // the same GUID and STFICHELNNO. Lines are inserted in list order, so the refs copied from
        // the outgoing side are filled only when that line comes earlier in STLINES.
        var linkedStline = (stfiche.TRCODE == STFICHE_TRCODE.AmbarFisi && stline.IOCODE == IOCODE.AmbardanGiris) ?
          stfiche.STLINES.FirstOrDefault(x => x.IOCODE == IOCODE.AmbardanCikis && x.GUID == stline.GUID && x.STFICHELNNO == stline.STFICHELNNO) :
          null;

        for (int j = 0; j < stline.SLTRANS.Count; j++)
        {
          var sltrans = stline.SLTRANS[j];
          // Movements are paired by index j, so the outgoing line's SLTRANS list must hold at
          // least as many entries, in matching order.
          var linkedSltrans = linkedStline?.SLTRANS[j];

          sltrans.STFICHEREF = stfiche.LOGICALREF;
          sltrans.STTRANSREF = stline.LOGICALREF;

          if (linkedSltrans != null)
          {
            sltrans.INTRANSREF = linkedSltrans.STTRANSREF;
            sltrans.INSLTRANSREF = linkedSltrans.LOGICALREF;
            sltrans.INSLAMOUNT = linkedSltrans.INSLAMOUNT;
          }

          // For outgoing movements, INSLAMOUNT is recalculated from MAINAMOUNT with the unit
          // conversion of the incoming record's item and unit. This overwrites any value copied
          // from the paired line above.
          if (sltrans.IOCODE == IOCODE.Cikis || sltrans.IOCODE == IOCODE.AmbardanCikis)
          {
            var linkedSL = _periodContext.SLTRANS.IdIleBul(sltrans.INSLTRANSREF);
            var linkedItmUnita = _firmContext.ITMUNITA.MalzemeVeBirimIdIleBul(linkedSL.ITEMREF, linkedSL.UOMREF);
            sltrans.INSLAMOUNT = linkedItmUnita.AltBirimMiktariniHesapla(sltrans.MAINAMOUNT);
          }

          _periodContext.SLTRANS.Ekle(sltrans);
        }
      }

      // The e-archive, e-invoice and PERDOC detail records each receive the header's LOGICALREF
      // before insert.
      if (stfiche.EARCHIVEDET != null)
      {
        stfiche.EARCHIVEDET.STFREF = stfiche.LOGICALREF;
        _periodContext.EARCHIVEDET.Ekle(stfiche.EARCHIVEDET);
      }

      if (stfiche.EINVOICEDET != null)
      {
        stfiche.EINVOICEDET.STFREF = stfiche.LOGICALREF;
        _periodContext.EINVOICEDET.Ekle(stfiche.EINVOICEDET);
      }

      if (stfiche.DetayliBilgi != null)
      {
        stfiche.DetayliBilgi.INFOREF = stfiche.LOGICALREF;
        _periodContext.PERDOC.Ekle(stfiche.DetayliBilgi);
      }
    }
  }
}
