/*
 * Inserts an EMFICHE header and then each EMFLINES row with ACCFICHEREF set to the header's new
 * LOGICALREF. It opens no transaction of its own.
 */
using Logo.Models;

namespace Logo.Services
{
  public class MuhasebeService
  {
    private readonly PeriodContext _periodContext;

    public MuhasebeService(PeriodContext periodContext)
    {
      Check.NotNull(periodContext, nameof(periodContext));
      _periodContext = periodContext;
    }

    public void Ekle(LG_FFF_PP_EMFICHE emfiche)
    {
      Check.NotNull(emfiche, nameof(emfiche));

      _periodContext.EMFICHE.Ekle(emfiche);
      foreach (var emfline in emfiche.EMFLINES)
      {
        emfline.ACCFICHEREF = emfiche.LOGICALREF;
        _periodContext.EMFLINE.Ekle(emfline);
      }
    }
  }
}
