/*
 * Loads one order fiche and fills in its related records: the client card, the division and
 * warehouse matched by number within the firm, the order lines, and for each line its item and
 * unit. Every lookup goes through repositories reached from the PeriodContext given to the
 * constructor, so the firm and period come from that context.
 */
using System.Linq;

using Logo.Models;

namespace Logo.Services
{
  /// <summary>
  /// Sipariş işlemlerini yöneten servis
  /// </summary>
  public class SiparisService
  {

    private readonly PeriodContext _periodContext;
    #region Constructors

    /// <summary>
    /// SiparisService nesneleri için varsayılan yapılandırıcı
    /// </summary>
    /// <param name="periodContext">Dönemi temsil eden nesne</param>
    public SiparisService(PeriodContext periodContext)
    {
      Check.NotNull(periodContext, "periodContext");
      this._periodContext = periodContext;
    }
    #endregion Constructors

    #region Methods

    /// <summary>
    /// Sipariş fişini <paramref name="logicalref"/> Id değerine göre bulur
    /// </summary>
    /// <param name="logicalref">Aranacak sipariş fişinin Id değeri</param>
    public LG_FFF_PP_ORFICHE IdIleBul(int logicalref)
    {
      Check.Reference(logicalref, "logicalref");
      LG_FFF_PP_ORFICHE orfiche = this._periodContext.ORFICHE.IdIleBul(logicalref);
      // A missing fiche returns null before any related lookups run.
      if (orfiche == null)
      {
        return null;
      }
      // The division and warehouse lists for the whole firm are read once and then matched in
      // memory. BRANCH is matched against division NR and SOURCEINDEX against warehouse NR. When
      // nothing matches, FirstOrDefault leaves the default.
      var idivCollection = this._periodContext.LogoContext.CAPIDIV.FirmaNoIleBul(this._periodContext.FirmNumber);
      var iwhouseCollection = this._periodContext.LogoContext.CAPIWHOUSE.FirmaNoIleBul(this._periodContext.FirmNumber);
      // With a CLIENTREF of zero or less, no client card is looked up and CLCARD is left as the
      // fiche repository returned it.
      if (orfiche.CLIENTREF > 0)
      {
        orfiche.CLCARD = this._periodContext.FirmContext.CLCARD.IdIleBul(orfiche.CLIENTREF);
      }
      orfiche.CAPIDIV = idivCollection.FirstOrDefault(x => x.NR == orfiche.BRANCH);
      orfiche.CAPIWHOUSE = iwhouseCollection.FirstOrDefault(x => x.NR == orfiche.SOURCEINDEX);
      // Sipariş satırları
      orfiche.Satirlar = this._periodContext.ORFLINE.FisIdIleBul(logicalref);
      // Malzeme ve birimlerini bul
      var itemLineTypes = new System.Collections.Generic.List<ORFLINE_LINETYPE> { ORFLINE_LINETYPE.SATIR, ORFLINE_LINETYPE.MALHIZMETVEYABELGEKALEMIALTTOPLAMI, ORFLINE_LINETYPE.KALEMTOPLAMI };
      foreach (var satir in orfiche.Satirlar)
      {
        // Items load only for lines with a positive STOCKREF whose LINETYPE is one of the three
        // listed types. Units load for any line with a positive UOMREF, whatever its type.
        if (satir.STOCKREF > 0 && itemLineTypes.Contains(satir.LINETYPE))
        {
          satir.ITEMS = this._periodContext.FirmContext.ITEMS.IdIleBul(satir.STOCKREF);
        }
        if (satir.UOMREF > 0)
        {
          satir.UNITSETL = this._periodContext.FirmContext.UNITSETL.IdIleBul(satir.UOMREF);
        }
      }
      return orfiche;
    }
    #endregion Methods
  }
}
