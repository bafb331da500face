/*
 * Builds an XDocument holding one service card. The declaration is version 1.0, encoding
 * ISO-8859-9 and standalone "no". A SALES_SERVICES root holds a single SERVICE element whose
 * children take the card's code, two definitions, UNITSETREF and VAT.
 */
using System.Xml.Linq;
using Logo.Models;

namespace Logo.Xml
{
  public static class LG_FFF_SRVCARDExtensions
  {
    public static XDocument ToTransferXml(this LG_FFF_SRVCARD srvcard)
    {
      Check.NotNull(srvcard, nameof(srvcard));

      return new XDocument(
        new XDeclaration("1.0", "ISO-8859-9", "no"),
          new XElement("SALES_SERVICES",
             new XElement("SERVICE",
               new XElement("CODE", srvcard.CODE),
               new XElement("DESCRIPTION", srvcard.DEFINITION_),
               new XElement("DESCRIPTION2", srvcard.DEFINITION2),
               new XElement("UNITSET_CODE", srvcard.UNITSETREF),
               new XElement("VAT_PERC", srvcard.VAT),
               new XElement("RETURNVAT", srvcard.VAT)
               )
             )
          );
    }
  }
}
