/*
 * Converts a single account card into an XML transfer document: one AR_AP record marked DBOP="INS"
 * inside an AR_APS root, with card fields copied under new element names. Only PERSCOMPANY is
 * computed rather than copied.
 */
using System.Xml.Linq;
using Logo.Models;

namespace Logo.Xml {
    public static class LG_FFF_CLCARDExtensions {
        /// <summary>
        /// Extension method, callable as clcard.ToTransferXml(); a null card throws
        /// ArgumentNullException before any XML is built.
        /// </summary>
        public static XDocument ToTransferXml(this LG_FFF_CLCARD clcard) {
            Check.NotNull(clcard, "clcard");
            // The declaration names ISO-8859-9 and standalone "no", but XDocument.ToString leaves
            // the declaration out, so it appears only when the document is saved. A null property
            // yields an empty element rather than no element, so every element is present.
            // PERSCOMPANY is 0 when TCKNO is null, empty or whitespace and 1 otherwise: "   "
            // gives 0 and "123" gives 1.
            return new XDocument(new XDeclaration("1.0", "ISO-8859-9", "no"),
                new XElement("AR_APS",
                    new XElement("AR_AP",
                        new XAttribute("DBOP", "INS"),
                        new XElement("ACCOUNT_TYPE", clcard.CARDTYPE),
                        new XElement("CODE", clcard.CODE),
                        new XElement("TITLE", clcard.DEFINITION_),
                        new XElement("TITLE2", clcard.DEFINITION2),
                        new XElement("AUXIL_CODE", clcard.SPECODE),
                        new XElement("ADDRESS1", clcard.ADDR1),
                        new XElement("ADDRESS2", clcard.ADDR2),
                        new XElement("CONTACT", clcard.INCHARGE),
                        new XElement("CONTACT2", clcard.INCHARGE2),
                        new XElement("CONTACT3", clcard.INCHARGE3),
                        new XElement("E_MAIL", clcard.EMAILADDR),
                        new XElement("E_MAIL2", clcard.EMAILADDR2),
                        new XElement("E_MAIL3", clcard.EMAILADDR3),
                        new XElement("TELEPHONE1", clcard.TELNRS1),
                        new XElement("TELEPHONE2", clcard.TELNRS2),
                        new XElement("CITY", clcard.CITY),
                        new XElement("COUNTRY_CODE", clcard.COUNTRYCODE),
                        new XElement("COUNTRY", clcard.COUNTRY),
                        new XElement("TCKNO", clcard.TCKNO),
                        new XElement("TAX_ID", clcard.TAXNR),
                        new XElement("TAX_OFFICE", clcard.TAXOFFICE),
                        new XElement("NAME", clcard.NAME),
                        new XElement("SURNAME", clcard.SURNAME),
                        new XElement("PERSCOMPANY", string.IsNullOrWhiteSpace(clcard.TCKNO) ? 0 : 1),
                        new XElement("PURCHBRWS", clcard.PURCHBRWS),
                        new XElement("SALESBRWS", clcard.SALESBRWS),
                       new XElement("IMPBRWS", clcard.IMPBRWS),
                        new XElement("EXPBRWS", clcard.EXPBRWS),
                        new XElement("FINBRWS", clcard.FINBRWS)
                        )));
        }
    }
}
