/*
 * Turns one bank voucher and its lines into an XML transfer document with one TRANSACTION per
 * entry in BNFLINES. Each line repeats the header TRCODE and FICHENO, and the header TRCODE also
 * picks DEBIT or CREDIT for the line's amount.
 */
using System.Linq;
using System.Xml.Linq;
using Logo.Models;

namespace Logo.Xml {
    public static class LG_FFF_PP_BNFICHEExtensions {
        /// <summary>
        /// It lacks the this modifier, so it is called as
        /// LG_FFF_PP_BNFICHEExtensions.SaveAsXML(voucher) and not as an extension.
        /// </summary>
        public static XDocument SaveAsXML(LG_FFF_PP_BNFICHE bnfiche) {
            Check.NotNull(bnfiche, "bnfiche");
            // Dates use the pattern dd.MM.yyyy with literal dots, so day 5 of month 3 starts
            // "05.03.". An empty BNFLINES gives an empty TRANSACTIONS element, and a missing bank
            // account or card gives an empty code. With TRCODE 3 and AMOUNT 100, a line holds
            // DEBIT 100 plus AMOUNT 100; any other TRCODE writes CREDIT 100 instead.
            return new XDocument(new XDeclaration("1.0", "ISO-8859-9", "no"),
                new XElement("BANK_VOUCHERS",
                    new XElement("BANK_VOUCHER",
                        new XAttribute("DBOP", "INS"),
                        new XElement("TYPE", bnfiche.TRCODE),
                        new XElement("NUMBER", bnfiche.FICHENO),
                        new XElement("DATE", bnfiche.DATE_.ToString("dd.MM.yyyy")),
                        new XElement("SIGN", bnfiche.SIGN),
                        new XElement("AUXIL_CODE", bnfiche.SPECODE),
                        new XElement("AUTH_CODE", bnfiche.CYPHCODE),
                        new XElement("DIVISION", bnfiche.BRANCH),
                        new XElement("NOTES1", bnfiche.GENEXP1),
                        new XElement("NOTES2", bnfiche.GENEXP2),
                        new XElement("NOTES3", bnfiche.GENEXP3),
                        new XElement("NOTES4", bnfiche.GENEXP4),
                        new XElement("TRANSACTIONS",
                            from transaction in bnfiche.BNFLINES
                            select new XElement("TRANSACTION",
                                new XElement("TYPE", "1"),
                                new XElement("TRCODE", bnfiche.TRCODE),
                                new XElement("TRANNO", bnfiche.FICHENO),
                                new XElement("BANKACC_CODE", transaction.BANKACC?.CODE ?? string.Empty),
                                new XElement("ARP_CODE", transaction.CLCARD?.CODE ?? string.Empty),
                                new XElement("DATE", transaction.DATE_.ToString("dd.MM.yyyy")),
                                new XElement("SIGN", transaction.SIGN),
                                new XElement("MODULENR", "7"),
                                new XElement("DESCRIPTION", transaction.LINEEXP),
                                new XElement(bnfiche.TRCODE == 3 ? "DEBIT" : "CREDIT", transaction.AMOUNT),
                                new XElement("AMOUNT", transaction.AMOUNT),
                                new XElement("BANK_PROC_TYPE", transaction.BANKPROCTYPE)
                                
                                            )))));
        }
    }
}
