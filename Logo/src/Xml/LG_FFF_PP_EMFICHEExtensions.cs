/*
 * Turns one LG_FFF_PP_EMFICHE voucher and its EMFLINES into an import document shaped as
 * GL_VOUCHERS/GL_VOUCHER, with one TRANSACTION per line. Header fields come first, then the lines,
 * then the header document date and GUID, so those two follow TRANSACTIONS in the output. Each
 * call builds a fresh tree and nothing is kept between calls.
 */
using System.Linq;
using System.Xml.Linq;
using Logo.Models;


namespace Logo.Xml {
    public static class LG_FFF_PP_EMFICHEExtensions {
        /// <summary>
        /// Builds a ledger voucher import document; dates use day.month.year, e.g. 5 March 2024
        /// becomes "05.03.2024".
        /// </summary>
        public static XDocument ToTransferXml(this LG_FFF_PP_EMFICHE emfiche) {
            // A null voucher stops here with ArgumentNullException naming "emfiche".
            Check.NotNull(emfiche, "emfiche");
            // TYPE takes TRCODE cast to short, so a number is written. In "dd.MM.yyyy" the dots
            // are literal, so the separator does not change with the current culture. The line
            // query runs while the tree is built. An empty EMFLINES gives an empty TRANSACTIONS
            // element. A null line DOCDATE gives an empty DOC_DATE through the null-conditional
            // call, but the header DOCDATE is formatted without that check.
            return new XDocument(new XDeclaration("1.0", "ISO-8859-9", "no"),
                new XElement("GL_VOUCHERS",
                    new XElement("GL_VOUCHER",
                        new XAttribute("DBOP", "INS"),
                        new XElement("TYPE", (short)emfiche.TRCODE),
                        new XElement("NUMBER", emfiche.FICHENO),
                       new XElement("DATE", emfiche.DATE_.ToString("dd.MM.yyyy")),
                        new XElement("DOC_NUMBER", emfiche.DOCODE),
                        new XElement("AUXIL_CODE", emfiche.SPECODE),
                        new XElement("AUTH_CODE", emfiche.CYPHCODE),
                        new XElement("DIVISION", emfiche.BRANCH),
                        new XElement("NOTES1", emfiche.GENEXP1),
                        new XElement("CREATED_BY", emfiche.CAPIBLOCK_CREATEDBY),
                        new XElement("CURRSEL_TOTALS", emfiche.GENEXCTYP),
                        new XElement("CURRSEL_DETAILS", emfiche.LINEEXCTYP),
                        new XElement("TRANSACTIONS",
                           from emfline in emfiche.EMFLINES
                            select new XElement("TRANSACTION",
                                new XElement("GL_CODE", emfline.ACCOUNTCODE),
                                new XElement("PARENT_GLCODE", emfline.KEBIRCODE),
                                new XElement("DEBIT", emfline.DEBIT),
                                new XElement("CREDIT", emfline.CREDIT),
                                new XElement("CURR_TRANS", emfline.TRCURR),
                                new XElement("RC_XRATE", emfline.REPORTRATE),
                                new XElement("RC_AMOUNT", emfline.REPORTNET),
                                new XElement("TC_XRATE", emfline.TRRATE),
                                new XElement("TC_AMOUNT", emfline.TRNET),
                                new XElement("CURRSEL_TRANS", emfline.LINEEXCTYP),
                                new XElement("DESCRIPTION", emfline.LINEEXP),
                                new XElement("MONTH", emfline.MONTH_),
                                new XElement("YEAR", emfline.YEAR_),
                                new XElement("DOC_DATE", emfline.DOCDATE?.ToString("dd.MM.yyyy")),
                                new XElement("GUID", emfline.GUID)

                                            )),
                        new XElement("DOC_DATE", emfiche.DOCDATE.ToString("dd.MM.yyyy")),
                        new XElement("GUID", emfiche.GUID)
                      )
            ));
        }
    }
}
