/*
 * Returns the two conversion factors for an item in a given unit. It prefers the item's own
 * ITMUNITA row for that unit, falls back to the UNITSETL row, and returns (1, 1) when neither
 * exists.
 */
using System;
using System.Linq;

namespace Logo.Services
{
  public class ItemService
  {
    private readonly FirmContext _firmContext;

    public ItemService(FirmContext firmContext)
    {
      Check.NotNull(firmContext, nameof(firmContext));
      _firmContext = firmContext;
    }

    public Tuple<double, double> MalzemeBirimCarpaniBul(int malzemeId, int birimId)
    {
      Check.Reference(malzemeId, nameof(malzemeId));
      Check.Reference(birimId, nameof(birimId));


      // Only the first ITMUNITA row whose UNITLINEREF equals birimId is used.
      var itmunita = _firmContext.ITMUNITA.MalzemeIdIleBul(malzemeId).FirstOrDefault(x => x.UNITLINEREF == birimId);
      if (itmunita != null)
        return Tuple.Create(itmunita.CONVFACT1, itmunita.CONVFACT2);

      var unitsetl = _firmContext.UNITSETL.IdIleBul(birimId);
      if (unitsetl != null)
        return Tuple.Create(unitsetl.CONVFACT1, unitsetl.CONVFACT2);

      return Tuple.Create(1d, 1d);
    }
  }
}
