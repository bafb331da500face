/*
 * Creates miktar new SERILOTN codes, from 1 to 100, for an item tracked by serial or lot number.
 * Codes start at baslangicNo, and any code already stored for the item is skipped by advancing the
 * text with TextHelper.IncrementText. Every record gets the aciklama as NAME, STATE 0, and a
 * serial or lot SLTYPE that follows the item's tracking type. All inserts share one transaction
 * that rolls back and rethrows on failure.
 */
using Logo.Core.Text;
using Logo.Models;

namespace Logo.Services
{
  public class SeriLotService
  {
    private readonly PeriodContext _periodContext;

    public SeriLotService(PeriodContext periodContext)
    {
      _periodContext = periodContext;
    }

    public void SeriLotNoUret(int malzemeId, string baslangicNo, int miktar, string aciklama)
    {
      Check.Reference(malzemeId, nameof(malzemeId));
      Check.NotNull(baslangicNo, nameof(baslangicNo));
      Check.Range(miktar, nameof(miktar), 1, 100);
      Check.NotNull(aciklama, nameof(aciklama));

      var firmContext = _periodContext.FirmContext;

      var malzeme = firmContext.ITEMS.IdIleBul(malzemeId);
      if (malzeme == null) throw new System.InvalidOperationException($"Referans ile malzeme bulunamadı. Id: {malzemeId}");
      // Items tracked neither by serial number nor by lot number are rejected before any
      // transaction starts.
      if (malzeme.TRACKTYPE != ITEMS_TRACKTYPE.SeriNumarasi && malzeme.TRACKTYPE != ITEMS_TRACKTYPE.LotNumarasi)
        throw new System.InvalidOperationException($"Malzeme takibi yapılmadığı için seri/lot üretme işlemi yapılamaz. Id: {malzemeId}");

      var textHelper = new TextHelper();
      string currentText = baslangicNo;

      try
      {
        _periodContext.Database.BeginTransaction();
        for (int i = 0; i < miktar; i++)
        {
          // currentText is only advanced here, so each later iteration relies on this lookup
          // finding the code just inserted and moving past it.
          while (_periodContext.SERILOTN.MalzemeIdVeKodIleBul(malzemeId, currentText) != null)
            currentText = textHelper.IncrementText(currentText);

          var serilotn = new LG_FFF_PP_SERILOTN()
          {
            ITEMREF = malzemeId,
            SLTYPE = malzeme.TRACKTYPE == ITEMS_TRACKTYPE.SeriNumarasi ? SERILOTN_SLTYPE.SeriNumarasi : SERILOTN_SLTYPE.LotNumarasi,
            CODE = currentText,
            NAME = aciklama,
            STATE = 0
          };
          _periodContext.SERILOTN.Ekle(serilotn);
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
  }
}
