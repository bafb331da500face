/*
 * Converts an invoice model into an XML transfer document. The TRCODE picks a PURCHASE_INVOICES or
 * SALES_INVOICES root, header fields become child elements of INVOICE, and each STLINES entry
 * becomes a TRANSACTION under TRANSACTIONS. Enum fields are written as their short numeric values.
 * Linked cards contribute only their CODE, and an empty string is used when the link is null.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Logo.Models
{
    public static class LG_FFF_PP_INVOICEExtensions
    {
        public static XDocument ToTransferXml(this LG_FFF_PP_INVOICE invoice)
        {
            Check.NotNull(invoice, nameof(invoice));

            string modul;
            // Six types map to PURCHASE_INVOICES and six to SALES_INVOICES; any other TRCODE
            // reaches the default.
            switch (invoice.TRCODE)
            {
                case INVOICE_TRCODE.AlinanHizmetFaturasi:
                case INVOICE_TRCODE.AlinanProformaFatura:
                case INVOICE_TRCODE.SatinalmaFaturasi:
                case INVOICE_TRCODE.SatinalmaFiyatFarkiFaturasi:
                case INVOICE_TRCODE.SatinalmaIadeFaturasi:
                case INVOICE_TRCODE.MustahsilMakbuzu:
                    modul = "PURCHASE_INVOICES";
                    break;
                case INVOICE_TRCODE.PerakendeSatisFaturasi:
                case INVOICE_TRCODE.ToptanSatisFaturasi:
                case INVOICE_TRCODE.VerilenHizmetFaturasi:
                case INVOICE_TRCODE.VerilenProformaFatura:
                case INVOICE_TRCODE.SatisFiyatFarkiFaturasi:
                case INVOICE_TRCODE.ToptanSatisIadeFaturasi:
                    modul = "SALES_INVOICES";
                    break;
                default:
                    // Thrown before any XML is built, with a Turkish message naming the unmapped
                    // type.
                    throw new NotImplementedException(string.Format("{0} tanımlı değil", invoice.TRCODE));
            }

            // The declaration names ISO-8859-9, the Turkish Latin-5 character set. DATE and
            // DOC_DATE both come from DATE_ in a fixed day.month.year form with two-digit day and
            // month. MASTER_CODE takes the first non-null code of ITEM, SRVCARD and DECARDS. A
            // null value such as a missing FICHENO leaves an empty element rather than dropping
            // it, since XElement ignores null content. STLINES is enumerated while the XElement is
            // built, so lines keep their list order.
            return new XDocument(
                new XDeclaration("1.0", "ISO-8859-9", "no"),
                new XElement(modul,
                    new XElement("INVOICE",
                        new XAttribute("DBOP", "INS"),
                        new XElement("TYPE", (short) invoice.TRCODE),
                        new XElement("NUMBER", invoice.FICHENO),
                        new XElement("DATE", invoice.DATE_.ToString("dd.MM.yyyy" /* Logo'nun genel bölge ve dil ayarlarından farklı olduğu için formatı sabitliyoruz. */)),
                        new XElement("TIME", invoice.TIME_),
                        new XElement("DOC_NUMBER", invoice.DOCODE),
                        new XElement("SOURCE_WH", invoice.SOURCEINDEX),
                        new XElement("DIVISION", invoice.BRANCH),
                        new XElement("AUXIL_CODE", invoice.SPECODE),
                        new XElement("AUTH_CODE", invoice.CYPHCODE),
                        new XElement("ARP_CODE", invoice.CLCARD?.CODE ?? string.Empty),
                        new XElement("NOTES1", invoice.GENEXP1),
                        new XElement("NOTES2", invoice.GENEXP2),
                        new XElement("NOTES3", invoice.GENEXP3),
                        new XElement("NOTES4", invoice.GENEXP4),
                        new XElement("DOC_DATE", invoice.DATE_.ToString("dd.MM.yyyy" /* Logo'nun genel bölge ve dil ayarlarından farklı olduğu için formatı sabitliyoruz. */)),
                        new XElement("TRANSACTIONS",
                            invoice.STLINES.Select(transaction =>
                                new XElement("TRANSACTION",
                                    new XElement("TYPE", (short) transaction.LINETYPE),
                                    new XElement("MASTER_CODE", transaction.ITEM?.CODE ?? transaction.SRVCARD?.CODE ?? transaction.DECARDS?.CODE ?? string.Empty),
                                    new XElement("DETAIL_LEVEL", (short) transaction.GLOBTRANS),
                                    new XElement("QUANTITY", transaction.AMOUNT),
                                    new XElement("PRICE", transaction.PRICE),
                                    new XElement("DISCOUNT_RATE", transaction.DISCPER),
                                    new XElement("UNIT_CODE", transaction.UNIT?.CODE ?? string.Empty),
                                    new XElement("VAT_RATE", transaction.VAT)
                                )
                            )
                        ),
                        new XElement("SERIAL_CODE", invoice.SERIALCODE),
                        new XElement("EINVOICE", (short)invoice.EINVOICE)
                    )
                )
            );
        }
    }
}
