/*
 * Turns one LG_FFF_ITEMS record into an in-memory import document with a single ITEMS/ITEM entry.
 * The whole tree is built in one expression after the argument check.
 */
using System.Xml.Linq;
using Logo.Models;


namespace Logo.Xml {
    public static class LG_FFF_ITEMSExtensions {
        /// <summary>
        /// Builds a one-item import document; element names follow the transfer format, not the
        /// column names.
        /// </summary>
        public static XDocument ToTransferXml(this LG_FFF_ITEMS items) {
            // A null record stops here with ArgumentNullException before any property is read.
            Check.NotNull(items, "items");
            // The ISO-8859-9 declaration only labels the encoding and matters when the document is
            // saved. A null property gives an empty element instead of being dropped. ADD_TAX_CODE
            // is always written empty.
            return new XDocument(new XDeclaration("1.0", "ISO-8859-9", "no"),
                new XElement("ITEMS",
                    new XElement("ITEM",
                        new XElement("CARD_TYPE", items.CARDTYPE),
                        new XElement("CODE", items.CODE),
                        new XElement("NAME", items.NAME),
                       new XElement("NAME3", items.NAME3),
                        new XElement("USEF_PURCHASING", items.PURCHBRWS),
                        new XElement("USEF_SALES", items.SALESBRWS),
                        new XElement("USEF_MM", items.MTRLBRWS),
                       new XElement("UNITSET_CODE", items.UNITSETREF),
                        new XElement("VAT", items.VAT),
                        new XElement("SELVAT", items.SELLVAT),
                        new XElement("RETURNVAT", items.RETURNVAT),
                       new XElement("SELPRVAT", items.SELLPRVAT),
                        new XElement("RETURNPRVAT", items.RETURNPRVAT),
                        new XElement("ADD_TAX_CODE", "")
                        )));
        }
    }
}
