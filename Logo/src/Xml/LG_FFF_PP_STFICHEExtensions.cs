/*
 * Renders one LG_FFF_PP_STFICHE and its related records as XML in two shapes. ToTransferXml builds
 * a flat SALES_DISPATCHES/DISPATCH document with one TRANSACTION per stock line. ToEXml builds a
 * UBL DespatchAdvice in which supplier data comes from a separate L_CAPIFIRM, customer data from
 * CLCARD, shipment data from SHIPINFO, SHPAGENT and EINVOICEDET, and each stock line becomes one
 * DespatchLine. Both methods return a new XDocument and leave writing or sending it to the caller.
 */
using System.Linq;
using System.Xml.Linq;
using Logo.Core.Extensions;

namespace Logo.Xml
{
    /// <summary>
    /// Both methods reach related records through ?., and XElement turns a null value into an empty
    /// element instead of dropping it. A missing customer, unit or detail record therefore still
    /// produces every tag, only without text. A null sequence passed as content adds no children,
    /// which is how a missing STLINES or additionalDocuments is handled.
    /// </summary>
    public static class LG_FFF_PP_STFICHEExtensions
    {
        /// <summary>
        /// The output follows the order of the arguments below: header fields first, then
        /// TRANSACTIONS, then the text, deductions and dates, and last the three driver and plate
        /// slots from EINVOICEDET. TYPE values are enum codes cast to short, so the XML holds
        /// numbers, not names. Dates use dd.MM.yyyy, whose dots are literal characters and not
        /// culture separators, and a null SHIPDATE leaves SHIP_DATE empty. Times are written as
        /// stored, whereas ToEXml passes them through ToLogoTime.
        /// </summary>
        public static XDocument ToTransferXml(this Models.LG_FFF_PP_STFICHE stfiche)
        {
            // TRCODE, FICHENO and DATE_ are read straight from stfiche below, so stfiche itself
            // must not be null; only its navigation properties are read in a way that tolerates
            // null.
            Check.NotNull(stfiche, nameof(stfiche));

            // The declaration names ISO-8859-9, but the bytes actually produced depend on how the
            // caller writes the document out. Each TRANSACTION copies the item code, unit code,
            // both unit conversion fields, VAT and the line GUID, so a line with no ITEM or UNIT
            // still appears, with an empty MASTER_CODE or UNIT_CODE. ITEXT takes DetayliBilgi's
            // text and stays empty when that record is absent.
            return new XDocument(
                new XDeclaration("1.0", "ISO-8859-9", "no"),
                new XElement("SALES_DISPATCHES",
                    new XElement("DISPATCH",
                        new XAttribute("DBOP", "INS"),
                        new XElement("TYPE", (short)stfiche.TRCODE),
                        new XElement("NUMBER", stfiche.FICHENO),
                        new XElement("DATE", stfiche.DATE_.ToString("dd.MM.yyyy")),
                        new XElement("TIME", stfiche.FTIME),
                        new XElement("ARP_CODE", stfiche.CLCARD?.CODE),
                        new XElement("SHIPLOC_CODE", stfiche.SHIPINFO?.CODE),
                        new XElement("SHIPPING_AGENT", stfiche.SHPAGNCOD),
                        new XElement("TEXTINC", stfiche.TEXTINC),
                        new XElement("TRANSACTIONS",
                            stfiche?.STLINES?.Select(stline =>
                                    new XElement("TRANSACTION",
                                        new XElement("TYPE", (short)stline.LINETYPE),
                                        new XElement("MASTER_CODE", stline.ITEM?.CODE),
                                        new XElement("QUANTITY", stline.AMOUNT),
                                        new XElement("UNIT_CODE", stline.UNIT?.CODE),
                                        new XElement("UNIT_CONV1", stline.UINFO1),
                                        new XElement("UNIT_CONV2", stline.UINFO2),
                                        new XElement("VAT_RATE", stline.VAT),
                                        new XElement("GUID", stline.GUID)
                                    )
                                )),
                        new XElement("ITEXT", stfiche.DetayliBilgi?.GetDataAsString()),
                        new XElement("DEDUCTIONPART1", stfiche.DEDUCTIONPART1),
                        new XElement("DEDUCTIONPART2", stfiche.DEDUCTIONPART2),
                        new XElement("GUID", stfiche.GUID),
                        new XElement("SHIP_DATE", stfiche.SHIPDATE.HasValue ? stfiche.SHIPDATE.Value.ToString("dd.MM.yyyy") : null),
                        new XElement("SHIP_TIME", stfiche.SHIPTIME),
                        new XElement("DOC_DATE", stfiche.DOCDATE.ToString("dd.MM.yyyy")),
                        new XElement("DOC_TIME", stfiche.DOCTIME),
                        new XElement("EDESPATCH", stfiche.EDESPATCH),
                        new XElement("EINVOICE_DRIVERNAME1", stfiche.EINVOICEDET?.DRIVERNAME1),
                        new XElement("EINVOICE_DRIVERNAME2", stfiche.EINVOICEDET?.DRIVERNAME2),
                        new XElement("EINVOICE_DRIVERNAME3", stfiche.EINVOICEDET?.DRIVERNAME3),
                        new XElement("EINVOICE_DRIVERSURNAME1", stfiche.EINVOICEDET?.DRIVERSURNAME1),
                        new XElement("EINVOICE_DRIVERSURNAME2", stfiche.EINVOICEDET?.DRIVERSURNAME2),
                        new XElement("EINVOICE_DRIVERSURNAME3", stfiche.EINVOICEDET?.DRIVERSURNAME3),
                        new XElement("EINVOICE_PLATENUM1", stfiche.EINVOICEDET?.PLATENUM1),
                        new XElement("EINVOICE_PLATENUM2", stfiche.EINVOICEDET?.PLATENUM2),
                        new XElement("EINVOICE_PLATENUM3", stfiche.EINVOICEDET?.PLATENUM3)
                        )
                    )
                );
        }

        /// <summary>
        /// firm fills the supplier block and may be null, which leaves every supplier field empty.
        /// StreetName is STREET + " " + ROAD, so STREET "A" with a null ROAD gives "A ", and a null
        /// firm gives a single space. additionalDocuments is a params array: calling with no
        /// documents gives an empty array and no AdditionalDocumentReference, and an explicit null
        /// is handled by the conditional below. IssueDate and IssueTime come from DATE_ and FTIME,
        /// while the actual despatch date and time come from DOCDATE and DOCTIME, so the two pairs
        /// can differ.
        /// </summary>
        public static XDocument ToEXml(this Models.LG_FFF_PP_STFICHE stfiche, Models.L_CAPIFIRM firm, params AdditionalDocumentReference[] additionalDocuments)
        {
            // The customer ID scheme depends on CLCARD.ISPERSCOMP: a value of 1 writes TCKN with
            // TCKNO, and any other value writes VKN with TAXNR. With no CLCARD the comparison is
            // false, so the scheme is VKN with an empty value, and PartyName receives "" from the
            // ?? fallback rather than null.
            Check.NotNull(stfiche, nameof(stfiche));

            // The DespatchAdvice root element lives in this default namespace. Everything beneath
            // it is built in cbc or cac, so changing any of these URIs renames every element that
            // uses it.
            XNamespace xmlns = "urn:oasis:names:specification:ubl:schema:xsd:DespatchAdvice-2";
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            XNamespace msxsl = "urn:schemas-microsoft-com:xslt";
            // The prefix attributes on the root bind these URIs to short prefixes, so the
            // serializer writes names such as cbc:ID and cac:Party instead of repeating a
            // namespace declaration on each element.
            XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
            // Leaf values are cbc elements inside cac blocks. The Shipment block uses only the
            // first driver name, surname and plate from EINVOICEDET, plus CHASSISNUM1 under the
            // DORSEPLAKA scheme. The carrier ID is SHPAGENT.TAXNR when it has at least one
            // character and TCNO otherwise; a missing SHPAGENT makes the length test false and
            // leaves the ID empty.
            XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
            XNamespace ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";

            // The declaration says UTF-8, and each attachment also declares UTF-8 and Base64, with
            // DataBase64 written unchanged as the element text. UBLVersionID, CustomizationID,
            // ProfileID and DespatchAdviceTypeCode are fixed strings. Dates use yyyy-MM-dd with
            // literal hyphens, and times pass through ToLogoTime before ToString. Each
            // DespatchLine's ID is its 1-based position, so three lines give 1, 2 and 3. unitCode
            // falls back to "EA" when the unit or its GLOBALCODE is missing. Description takes the
            // item name, while Name and both item identifications repeat the item code.
            return new XDocument(
                new XDeclaration("1.0", "UTF-8", "no"),
new XElement(xmlns + "DespatchAdvice",
        new XAttribute(XNamespace.Xmlns + "xsi", xsi),
        new XAttribute(XNamespace.Xmlns + "xs", xs),
        new XAttribute(XNamespace.Xmlns + "msxsl", msxsl),
        new XAttribute(XNamespace.Xmlns + "cbc", cbc),
        new XAttribute(XNamespace.Xmlns + "cac", cac),
        new XAttribute(XNamespace.Xmlns + "ext", ext),

        new XElement(cbc + "UBLVersionID", "2.1"),
        new XElement(cbc + "CustomizationID", "TR1.2.1"),
        new XElement(cbc + "ProfileID", "TEMELIRSALIYE"),
        new XElement(cbc + "ID", stfiche.FICHENO),
        new XElement(cbc + "UUID", stfiche.GUID),
        new XElement(cbc + "IssueDate", stfiche.DATE_.ToString("yyyy-MM-dd")),
        new XElement(cbc + "IssueTime", stfiche.FTIME.ToLogoTime().ToString()),
        new XElement(cbc + "DespatchAdviceTypeCode", "SEVK"),


        additionalDocuments != null ?
        additionalDocuments.Select(x =>
                            new XElement(cac + "AdditionalDocumentReference",
                                        new XElement(cbc + "ID", x.Id),
                                        new XElement(cbc + "IssueDate", x.IssueDate),
                                        new XElement(cbc + "DocumentType", x.DocumentType),
                                                    new XElement(cac + "Attachment",
                                                                new XElement(cbc + "EmbeddedDocumentBinaryObject",
                                                                            new XAttribute("characterSetCode", "UTF-8"),
                                                                            new XAttribute("encodingCode", "Base64"),
                                                                            new XAttribute("filename", x.FileName),
                                                                            new XAttribute("mimeCode", x.MimeCode),
                                                                            x.DataBase64
                                                                            )
                                                                ))) : null,


        new XElement(cac + "DespatchSupplierParty",
                        new XElement(cac + "Party",
                                new XElement(cbc + "WebsiteURI", firm?.PROFILEID),
                                new XElement(cac + "PartyIdentification",
                                                        new XElement(cbc + "ID",
                                                                    new XAttribute("schemeID", "VKN"),
                                                                    firm?.TAXNR
                                                        )),
                                new XElement(cac + "PartyIdentification",
                                                        new XElement(cbc + "ID",
                                                                    new XAttribute("schemeID", "TICARETSICILNO"),
                                                                    firm?.TRADEREGISNO
                                                        )),
                                new XElement(cac + "PartyIdentification",
                                                        new XElement(cbc + "ID",
                                                                    new XAttribute("schemeID", "MERSISNO"),
                                                                    firm?.MERSISNO
                                                        )),
                                new XElement(cac + "PartyName",
                                            new XElement(cbc + "Name", firm?.OFFICALTITLE)),
                                new XElement(cac + "PostalAddress",
                                            new XElement(cbc + "StreetName", firm?.STREET + " " + firm?.ROAD),
                                            new XElement(cbc + "BuildingNumber", firm?.DOORNR),
                                            new XElement(cbc + "CitySubdivisionName", firm?.DISTRICT),
                                            new XElement(cbc + "CityName", firm?.CITY),
                                            new XElement(cbc + "PostalZone", firm?.ZIPCODE),
                                            new XElement(cac + "Country",
                                                        new XElement(cbc + "IdentificationCode", firm?.CNTRYCODE),
                                                        new XElement(cbc + "Name", firm?.COUNTRY)
                                            )),
                                new XElement(cac + "PartyTaxScheme",
                                    new XElement(cac + "TaxScheme",
                                                        new XElement(cbc + "Name", firm?.TAXOFF))),
                                new XElement(cac + "Contact",
                                            new XElement(cbc + "Telephone", firm?.PHONE1),
                                            new XElement(cbc + "Telefax", firm?.FAX),
                                            new XElement(cbc + "ElectronicMail", firm?.FIRMEMAILADDR)
                                            )
                )),

        new XElement(cac + "DeliveryCustomerParty",
                        new XElement(cac + "Party",
                                new XElement(cac + "PartyIdentification",
                                            new XElement(cbc + "ID",
                                                        new XAttribute("schemeID", stfiche.CLCARD?.ISPERSCOMP == 1 ? "TCKN" : "VKN"),
                                                                        stfiche.CLCARD?.ISPERSCOMP == 1 ? stfiche.CLCARD?.TCKNO : stfiche.CLCARD?.TAXNR)),
                                new XElement(cac + "PartyName",
                                        new XElement(cbc + "Name", stfiche.CLCARD?.DEFINITION_ ?? "")
                                        ),
                                new XElement(cac + "PostalAddress",
                                            new XElement(cbc + "StreetName", stfiche.CLCARD?.ADDR1),
                                            new XElement(cbc + "CitySubdivisionName", stfiche.CLCARD?.TOWN),
                                            new XElement(cbc + "CityName", stfiche.CLCARD?.CITY),
                                            new XElement(cac + "Country",
                                                        new XElement(cbc + "IdentificationCode", stfiche.CLCARD?.COUNTRYCODE),
                                                        new XElement(cbc + "Name", stfiche.CLCARD?.COUNTRY)
                                            )),
                                new XElement(cac + "PartyTaxScheme",
                                    new XElement(cac + "TaxScheme",
                                                        new XElement(cbc + "Name", stfiche.CLCARD?.TAXOFFICE))),
                                new XElement(cac + "Contact",
                                            new XElement(cbc + "Telephone", stfiche.CLCARD?.TELNRS1),
                                            new XElement(cbc + "Telefax", stfiche.CLCARD?.FAXNR),
                                            new XElement(cbc + "ElectronicMail", stfiche.CLCARD?.EMAILADDR)
                                            ),
                                new XElement(cac + "Person",
                                            new XElement(cbc + "FirstName", stfiche.CLCARD?.NAME),
                                            new XElement(cbc + "FamilyName", stfiche.CLCARD?.SURNAME))
                            )
                ),

        new XElement(cac + "Shipment",
            new XElement(cac + "ShipmentStage",
                new XElement(cac + "DriverPerson",
                    new XElement(cbc + "FirstName", stfiche.EINVOICEDET?.DRIVERNAME1),
                    new XElement(cbc + "FamilyName", stfiche.EINVOICEDET?.DRIVERSURNAME1)
                ),
                new XElement(cac + "TransportMeans",
                    new XElement(cac + "RoadTransport",
                        new XElement(cbc + "LicensePlateID", stfiche.EINVOICEDET?.PLATENUM1)
                    )
                )
            ),
            new XElement(cac + "Delivery",
                new XElement(cac + "DeliveryAddress",
                    new XElement(cbc + "StreetName", stfiche.SHIPINFO?.ADDR1),
                    new XElement(cbc + "CitySubdivisionName", stfiche.SHIPINFO?.TOWN),
                    new XElement(cbc + "CityName", stfiche.SHIPINFO?.CITY),
                    new XElement(cac + "Country",
                        new XElement(cbc + "IdentificationCode", stfiche.SHIPINFO?.COUNTRYCODE),
                        new XElement(cbc + "Name", stfiche.SHIPINFO?.COUNTRY)
                    )
                ),
                new XElement(cac + "CarrierParty",
                    new XElement(cac + "PartyIdentification",
                        new XElement(cbc + "ID", stfiche.SHPAGENT?.TAXNR?.Length > 0 ? stfiche.SHPAGENT.TAXNR : stfiche.SHPAGENT?.TCNO)
                    ),
                    new XElement(cac + "PartyName",
                        new XElement(cbc + "Name", stfiche.SHPAGENT?.DEFINITION_)
                    )
                ),
                new XElement(cac + "Despatch",
                    new XElement(cbc + "ActualDespatchDate", stfiche.DOCDATE.ToString("yyyy-MM-dd")),
                    new XElement(cbc + "ActualDespatchTime", stfiche.DOCTIME.ToLogoTime().ToString())
                )
            ),
            new XElement(cac + "TransportHandlingUnit",
                new XElement(cac + "TransportEquipment",
                    new XElement(cbc + "ID",
                        new XAttribute("schemeID", "DORSEPLAKA"),
                        stfiche.EINVOICEDET?.CHASSISNUM1)
                )
            )
        ),

        stfiche.STLINES?.Select((stline, i) =>

            new XElement(cac + "DespatchLine",
                new XElement(cbc + "ID", i + 1),
                new XElement(cbc + "DeliveredQuantity",
                    new XAttribute("unitCode", stline.UNIT?.GLOBALCODE ?? "EA"),
                    stline.AMOUNT
                ),
                new XElement(cac + "Item",
                       new XElement(cbc + "Description", stline?.ITEM?.NAME),
                       new XElement(cbc + "Name", stline?.ITEM?.CODE),
                       new XElement(cac + "SellersItemIdentification",
                            new XElement(cbc + "ID", stline?.ITEM?.CODE)),
                       new XElement(cac + "ManufacturersItemIdentification",
                            new XElement(cbc + "ID", stline?.ITEM?.CODE))
        )))
    ));
        }
    }
}
