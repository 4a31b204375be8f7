/*
 * Builds an electronic invoice from the workbook and the stored company, invoice, settings, charge
 * and advance-payment data, then writes it as a PDF, an XML file or a PDF/A-3 with embedded XML.
 * ExportInvoice first fills the shared ExportInvoiceData from the Excel sheet and then calls
 * ExportDataDescriptor. That method maps everything onto a ZUGFeRD InvoiceDescriptor and also
 * writes per-VAT-category totals, reason texts and invoice totals back into the same
 * ExportInvoiceData. For UBL XML output, the saved XML is reshaped with LINQ to XML before it is
 * written. For PDF/A-3, a PDF and a CII XML are written to a temp folder and merged by an exporter
 * DLL that is loaded into a collectible AssemblyLoadContext.
 */
using ExcelDna.Integration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using ZugferdAddIn.Helpers;
using ZugferdAddIn.Properties;
using ZugferdAddIn.UI;

namespace ZugferdAddIn
{
    /// <summary>
    /// Holds the five input objects for one export, plus one ExportInvoiceData that serves as
    /// working state shared by sheet loading, descriptor building and PDF generation.
    /// </summary>
    public class ExportData
    {
        private readonly CompanyData companyData;
        private readonly InvoiceData invoiceData;
        private readonly GeneralSettings generalSettings;
        private readonly AdvancedPaymentData advancedPaymentData;
        private readonly AdditionalChargesData additionalChargesData;
        /// <summary>
        /// Not readonly. It is created empty in the constructor, filled by FillExportInvoiceData,
        /// and then mutated by ExportDataDescriptor, which adds totals and VAT reason texts to it.
        /// </summary>
        private ExportInvoiceData exportInvoiceData;

        public ExportData(CompanyData companyData, InvoiceData invoiceData, GeneralSettings generalSettings,
                        AdditionalChargesData additionalChargesData, AdvancedPaymentData advancedPaymentData)
        {
            this.invoiceData = invoiceData;
            this.companyData = companyData;
            this.generalSettings = generalSettings;
            this.advancedPaymentData = advancedPaymentData;
            this.additionalChargesData = additionalChargesData;
            this.exportInvoiceData = new ExportInvoiceData();
        }

        /// <summary>
        /// exportOption must equal one of the three literal strings in the switch; any other value
        /// writes nothing. openAfterExport only has an effect for the two PDF options. wbID is only
        /// passed on to the PDF generators.
        /// </summary>
        public void ExportInvoice(string exportOption, string exportPath, bool openAfterExport, Microsoft.Office.Interop.Excel.Application excelApp, string wbID)
        {
            // Must run before ExportDataDescriptor, which iterates exportInvoiceData.LineItems.
            // Because the descriptor is built before the switch, the totals it stores are already
            // in exportInvoiceData when a PDF generator receives that object.
            FillExportInvoiceData.GetDataFromExcelSheet(exportInvoiceData, excelApp);

            var invoiceDescriptor = ExportDataDescriptor();
            // CII is the default. UBL is used only when both the UBL syntax and the XRechnung
            // profile are selected, and only the XML branch reads this variable; the PDF/A-3
            // branch always saves CII.
            s2industries.ZUGFeRD.ZUGFeRDFormats exportFormat = s2industries.ZUGFeRD.ZUGFeRDFormats.CII;

            if (generalSettings.SelectedXInvoiceProfile == "UBL" && generalSettings.SelectedExportProfil == ExportProfileType.XRechnung)
            {
                exportFormat = s2industries.ZUGFeRD.ZUGFeRDFormats.UBL;
            }

            switch (exportOption)
            {
                case "PDF":
                    // "Standard" selects the built-in template. Any other name is looked up in
                    // InvoiceTemplateList, whose value is handed to the plugin generator.
                    if (generalSettings.InvoiceTemplate != "Standard")
                    {
                        PDFExport.GenerateInvoice.GeneratePdfWithPlugin(generalSettings.InvoiceTemplateList[generalSettings.InvoiceTemplate], exportPath, wbID, exportInvoiceData);
                    }
                    else
                    {
                        PDFExport.GenerateInvoice.GeneratePDFWithStandardTemplate(exportPath, exportInvoiceData, wbID);
                    }
                    break;

                case "XML / XRechnung":

                    // The XML is saved to memory first so it can be parsed and edited before the
                    // final write to exportPath.
                    using (var memoryStream = new MemoryStream())
                    {
                        // The cast to the library's Profile assumes that the ExportProfileType
                        // values match the library enum numerically.
                        invoiceDescriptor.Save(memoryStream, s2industries.ZUGFeRD.ZUGFeRDVersion.Version23, (s2industries.ZUGFeRD.Profile)generalSettings.SelectedExportProfil, exportFormat);
                        // Rewinds after Save has left the position at the end of the stream.
                        // Without this, XDocument.Load would read from the end and find no XML.
                        memoryStream.Position = 0;

                        XDocument xmlDoc = XDocument.Load(memoryStream);

                        // The UBL aggregate and basic component namespaces. Every element lookup
                        // and every new element below must be qualified with them.
                        XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
                        XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

                        // Only UBL output is reshaped; CII XML is saved exactly as the library
                        // wrote it.
                        if (exportFormat == s2industries.ZUGFeRD.ZUGFeRDFormats.UBL)
                        {
                            // Fix for PayeeParty
                            var payeeParty = xmlDoc.Descendants(cac + "PayeeParty").FirstOrDefault();

                            // Only the first PayeeParty in the document is handled.
                            if (payeeParty != null)
                            {
                                // The children of a nested Party are appended after any existing
                                // children of PayeeParty, flattening one level of nesting.
                                var partyNode = payeeParty.Element(cac + "Party");

                                if (partyNode != null)
                                {
                                    // Move children
                                    payeeParty.Add(partyNode.Elements());
                                    // XElement.Add clones elements that already have a parent, so
                                    // the originals are still inside partyNode until this Remove
                                    // drops them together with the wrapper.
                                    partyNode.Remove();
                                }
                            }

                            // Fix for TaxRepresentativeParty
                            var taxRep = xmlDoc.Descendants(cac + "TaxRepresentativeParty").FirstOrDefault();

                            if (taxRep != null)
                            {
                                // 1. Find the nested Party
                                var partyNode = taxRep.Element(cac + "Party");

                                if (partyNode != null)
                                {
                                    // 2. Move Party children (Name, etc.) UP to TaxRepresentativeParty
                                    taxRep.Add(partyNode.Elements());
                                    // 3. Remove the empty Party wrapper
                                    partyNode.Remove();
                                }

                                // 4. Remove PartyLegalEntity (not allowed in TaxRepresentativeParty)
                                taxRep.Element(cac + "PartyLegalEntity")?.Remove();

                                // 5. Add PartyTaxScheme (VAT Number) if needed
                                var taxRegNumber = invoiceDescriptor.SellerTaxRepresentativeTaxRegistration?
                                                        .FirstOrDefault(t => t.SchemeID == s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA);

                                // Only a registration with the VA scheme is used; it was added in
                                // ExportDataDescriptor by
                                // AddSellerTaxRepresentativeTaxRegistration. If it is missing or
                                // blank, no PartyTaxScheme is written.
                                if (taxRegNumber != null && !string.IsNullOrWhiteSpace(taxRegNumber.No))
                                {
                                    var partyTaxScheme = new XElement(cac + "PartyTaxScheme",
                                        new XElement(cbc + "CompanyID", taxRegNumber.No),
                                        new XElement(cac + "TaxScheme",
                                            new XElement(cbc + "ID", "VAT")
                                        )
                                    );
                                    taxRep.Add(partyTaxScheme);
                                }
                            }

                            // ToList takes a snapshot because the loop removes elements; removing
                            // nodes while enumerating the live Descendants query would disturb the
                            // iteration.
                            foreach (var doc in xmlDoc.Descendants(cac + "AdditionalDocumentReference").ToList())
                            {
                                var docTypeCode = doc.Element(cbc + "DocumentTypeCode");
                                var idElem = doc.Element(cbc + "ID");
                                // The schemeID and schemeAgencyID attributes are stripped from the
                                // ID of every AdditionalDocumentReference, not only from those
                                // with type code 50.
                                idElem?.Attribute("schemeID")?.Remove();
                                idElem?.Attribute("schemeAgencyID")?.Remove();

                                // A reference with type code 50 is removed and re-created as an
                                // OriginatorDocumentReference carrying the same ID. If the ID is
                                // blank, the reference is removed and nothing replaces it.
                                if (docTypeCode != null && docTypeCode.Value == "50")
                                {
                                    var orderRef = idElem?.Value;
                                    doc.Remove();

                                    if (!string.IsNullOrWhiteSpace(orderRef))
                                    {
                                        var originatorNode = new XElement(cac + "OriginatorDocumentReference",
                                                                new XElement(cbc + "ID", orderRef));

                                        // Insertion point, in order of preference: before the
                                        // first ContractDocumentReference, else before the first
                                        // remaining AdditionalDocumentReference, else before
                                        // ProjectReference, else after OrderReference. If none of
                                        // these exist, the new element is not added.
                                        var targetNode = xmlDoc.Descendants(cac + "ContractDocumentReference").FirstOrDefault()
                                                      ?? xmlDoc.Descendants(cac + "AdditionalDocumentReference").FirstOrDefault()
                                                      ?? xmlDoc.Descendants(cac + "ProjectReference").FirstOrDefault();

                                        if (targetNode != null) targetNode.AddBeforeSelf(originatorNode);
                                        else xmlDoc.Descendants(cac + "OrderReference").FirstOrDefault()?.AddAfterSelf(originatorNode);
                                    }
                                }
                            }
                        }
                        // Writes to exportPath and overwrites any existing file there.
                        xmlDoc.Save(exportPath);
                    }
                    break;

                case "ZUGFeRD PDF/A-3":
                    // Temp folder under LocalApplicationData, InstallFolderName and "temp".
                    // Nothing here creates it, so it must already exist.
                    string tempOutputFolderPath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName,
                        "temp");

                    // Fixed file names, so each run overwrites the previous temp files.
                    // ExportInvoiceAsZugferd deletes both files in its finally block.
                    string tempPdfPath = Path.Combine(tempOutputFolderPath, "tempPDF.pdf");
                    string tempXmlPath = Path.Combine(tempOutputFolderPath, "tempXML.xml");

                    // Unlike the plain PDF branch, an empty or whitespace template name here also
                    // falls back to the standard template.
                    if (generalSettings.InvoiceTemplate != "Standard" && !string.IsNullOrWhiteSpace(generalSettings.InvoiceTemplate))
                    {
                        PDFExport.GenerateInvoice.GeneratePdfWithPlugin(generalSettings.InvoiceTemplateList[generalSettings.InvoiceTemplate], tempPdfPath, wbID, exportInvoiceData);
                    }
                    else
                    {
                        PDFExport.GenerateInvoice.GeneratePDFWithStandardTemplate(tempPdfPath, exportInvoiceData, wbID);
                    }

                    // Always CII, whatever the UBL setting, and without the UBL reshaping done in
                    // the XML branch.
                    invoiceDescriptor.Save(tempXmlPath, s2industries.ZUGFeRD.ZUGFeRDVersion.Version23, (s2industries.ZUGFeRD.Profile)generalSettings.SelectedExportProfil, s2industries.ZUGFeRD.ZUGFeRDFormats.CII);
                    // Merges the temp PDF and XML into exportPath. Failures are reported inside
                    // that method and are not rethrown to this caller.
                    ExportInvoiceAsZugferd(exportPath, tempXmlPath, tempPdfPath);
                    break;
            }

            if (openAfterExport)
            {
                if (exportOption == "PDF" || exportOption == "ZUGFeRD PDF/A-3")
                {
                    // The merge or PDF step can fail without throwing, leaving no file at
                    // exportPath. In that case the method returns quietly instead of trying to
                    // open a missing file.
                    if (!File.Exists(exportPath))
                    {
                        return;
                    }

                    try
                    {
                        // UseShellExecute must be true on .NET Core and later to open a document
                        // with its associated application, because the default there is false.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(exportPath) { UseShellExecute = true });
                    }
                    catch (Exception)
                    {
                        // Any launch failure is reported as a missing PDF viewer.
                        MessageBox.Show(MessageTexts.ExportData_MissingPDFViewer_Text, MessageTexts.ExportData_MissingPDFViewer_Label, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a fully populated descriptor. Side effect: fills exportInvoiceData with
        /// per-category VAT and base amounts, reason texts, line, charge, allowance,
        /// advance-payment, grand and due totals.
        /// </summary>
        public s2industries.ZUGFeRD.InvoiceDescriptor ExportDataDescriptor()
        {
            s2industries.ZUGFeRD.CurrencyCodes currencyCode;
            // GetCurrencyCodeFromString takes the text inside the last parentheses, so "Euro
            // (EUR)" gives "EUR", which is then parsed ignoring case. Text without parentheses
            // already yields "EUR". The fallback here applies only when the extracted text is not
            // a currency name. Enum.TryParse also accepts numeric text, so "(978)" parses to that
            // number.
            if (!Enum.TryParse(GetCurrencyCodeFromString(invoiceData.VATAccountingCurrencyCode), true, out currencyCode))
                currencyCode = s2industries.ZUGFeRD.CurrencyCodes.EUR;

            string invoiceNumber = invoiceData.InvoiceNumber;

            // A missing invoice date becomes the current time. A blank purpose of use becomes
            // null.
            var invoiceDescriptor = s2industries.ZUGFeRD.InvoiceDescriptor.CreateInvoice(
                            invoiceNumber,
                            invoiceData.InvoiceDate ?? DateTime.Now,
                            currencyCode,
                            string.IsNullOrWhiteSpace(invoiceData.PurposeOfUse) ? null : invoiceData.PurposeOfUse);

            // The cast assumes that InvoiceTypeCode values match the library's InvoiceType
            // numerically. Enum.GetName returns null when the value has no named member.
            invoiceDescriptor.Type = (s2industries.ZUGFeRD.InvoiceType)invoiceData.InvoiceTypeCode;
            invoiceDescriptor.Name = Enum.GetName(invoiceData.InvoiceTypeCode);

            if (generalSettings.SelectedExportProfil == ExportProfileType.XRechnung)
            {
                invoiceDescriptor.BusinessProcess = generalSettings.BusinessProcessNumber;
            }

            // The purchase order reference is stored both as OrderNo and as a German free-text
            // note.
            if (!string.IsNullOrWhiteSpace(invoiceData.PurchaseOrderReference))
            {
                invoiceDescriptor.OrderNo = invoiceData.PurchaseOrderReference;

                invoiceDescriptor.AddNote($"Rechnung gemäß Bestellung {invoiceData.PurchaseOrderReference}");
            }

            // Populate ReferenceOrderNo if LeitwegID exists
            if (!string.IsNullOrWhiteSpace(invoiceData.LeitwegID))
            {
                invoiceDescriptor.ReferenceOrderNo = invoiceData.LeitwegID;
                // Also populate Electronic Address (Leitweg-ID)
                invoiceDescriptor.SetBuyerElectronicAddress(invoiceData.LeitwegID, s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.Leitweg_ID);
            }
            else if (!string.IsNullOrWhiteSpace(invoiceData.BuyerIdentifier) && !string.IsNullOrWhiteSpace(invoiceData.BuyerContactEmailAddress))
            {
                invoiceDescriptor.ReferenceOrderNo = invoiceData.BuyerIdentifier;
                // Also populate Electronic Address (EmailAddress)
                invoiceDescriptor.SetBuyerElectronicAddress(invoiceData.BuyerContactEmailAddress, s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.EmailAddress);
            }

            if (!string.IsNullOrWhiteSpace(invoiceData.ContractReference))
            {
                invoiceDescriptor.ContractReferencedDocument = new s2industries.ZUGFeRD.ContractReferencedDocument { ID = invoiceData.ContractReference };
            }

            if (!string.IsNullOrWhiteSpace(invoiceData.ProjectReference))
            {
                invoiceDescriptor.SpecifiedProcuringProject = new s2industries.ZUGFeRD.SpecifiedProcuringProject()
                {
                    ID = invoiceData.ProjectReference,
                    Name = invoiceData.ProjectReference,
                };
            }

            if (!string.IsNullOrWhiteSpace(invoiceData.DespatchAdviceReference))
            {
                invoiceDescriptor.DespatchAdviceReferencedDocument.ID = invoiceData.DespatchAdviceReference;
            }

            if (!string.IsNullOrWhiteSpace(invoiceData.SalesOrderReference))
            {
                invoiceDescriptor.SellerOrderReferencedDocument.ID = invoiceData.SalesOrderReference;
            }

            if (!string.IsNullOrWhiteSpace(invoiceData.TenderOrLotReference))
            {
                invoiceDescriptor.AdditionalReferencedDocuments.Add(new s2industries.ZUGFeRD.AdditionalReferencedDocument()
                {
                    ID = invoiceData.TenderOrLotReference,
                    TypeCode = s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode.ExterneAuftragsreferenz
                });
            }

            if (!string.IsNullOrWhiteSpace(invoiceData.InvoicedObjectIdentifier))
            {
                invoiceDescriptor.AdditionalReferencedDocuments.Add(new s2industries.ZUGFeRD.AdditionalReferencedDocument()
                {
                    ID = invoiceData.InvoicedObjectIdentifier,
                    TypeCode = s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode.ReferenzZumVorgang
                });
            }

            // Seller
            invoiceDescriptor.SetSeller(
                name: NullIfEmpty(companyData.SellerName),
                postcode: NullIfEmpty(companyData.SellerPostalCode),
                city: NullIfEmpty(companyData.SellerCityName),
                street: companyData.SellerStreetName + (!string.IsNullOrWhiteSpace(companyData.SellerAdditionalStreetname) ? $" {companyData.SellerAdditionalStreetname}" : ""),
                country: ParseCountryCode(companyData.SellerCountryCode),
                id: NullIfEmpty(invoiceData.SellerIdentifier),
                globalID: !string.IsNullOrWhiteSpace(invoiceData.SellerIdentifier)
                            ? new s2industries.ZUGFeRD.GlobalID(s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers.GLN, invoiceData.SellerIdentifier) : null,
                legalOrganisation: string.IsNullOrWhiteSpace(companyData.SellerTradingName) && string.IsNullOrWhiteSpace(companyData.SellerCommercialRegistrationNumber)
                                ? null : new s2industries.ZUGFeRD.LegalOrganization
                                {
                                    ID = string.IsNullOrWhiteSpace(companyData.SellerCommercialRegistrationNumber)
                                            ? null : new s2industries.ZUGFeRD.GlobalID
                                            {
                                                ID = companyData.SellerCommercialRegistrationNumber,
                                            },
                                    TradingBusinessName = !string.IsNullOrWhiteSpace(companyData.SellerTradingName) ? companyData.SellerTradingName : null,
                                },
                description: $"Geschäftsführer: {companyData.SellerCEOName} | Registergericht: Amtsgericht {companyData.SellerRegistrationOffice}, {companyData.SellerCommercialRegistrationNumber} {(!string.IsNullOrWhiteSpace(companyData.SellerBaseCapital) ? "| Stammkapital: " + companyData.SellerBaseCapital + " EUR" : "")}",
                countrySubdivisionName: NullIfEmpty(companyData.SellerCountrySubdivision));

            // The same register data is repeated as a free-text note on the invoice, with a euro
            // sign instead of "EUR".
            invoiceDescriptor.AddNote($"Gesellschaftsrechtliche Pflichtangaben: Geschäftsführer {companyData.SellerCEOName}, Registergericht Amtsgericht {companyData.SellerRegistrationOffice}, {companyData.SellerCommercialRegistrationNumber} {(!string.IsNullOrWhiteSpace(companyData.SellerBaseCapital) ? companyData.SellerBaseCapital + " €" : "")}");

            // Department and fax are passed as empty strings, not null.
            invoiceDescriptor.SetSellerContact(
                            personName: NullIfEmpty(companyData.SellerContactPoint),
                            departmentName: "",
                            emailAddress: NullIfEmpty(companyData.SellerContactEmailAddress),
                            telephoneNo: NullIfEmpty(companyData.SellerContactTelephoneNumber),
                            faxNo: "");

            // FC is used for the tax number and VA for the VAT ID. Both registrations are added
            // when both values are present.
            if (!string.IsNullOrWhiteSpace(companyData.SellerTaxRegistrationIdentifier))
                invoiceDescriptor.AddSellerTaxRegistration(companyData.SellerTaxRegistrationIdentifier,
                                s2industries.ZUGFeRD.TaxRegistrationSchemeID.FC);

            if (!string.IsNullOrWhiteSpace(companyData.SellerVATIdentifier))
                invoiceDescriptor.AddSellerTaxRegistration(companyData.SellerVATIdentifier,
                                s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA);

            // A tax representative is created only when both a name and a VAT ID exist; otherwise
            // no representative and no representative registration are set.
            if (!string.IsNullOrWhiteSpace(companyData.SellerTaxRepresentativeName) && !string.IsNullOrWhiteSpace(companyData.SellerTaxrepresentativeVATIdentifier))
            {
                invoiceDescriptor.SellerTaxRepresentative = new s2industries.ZUGFeRD.Party
                {
                    Name = companyData.SellerTaxRepresentativeName,
                    Street = companyData.SellerTaxRepresentativeAddressLine1 +
                                                    (!string.IsNullOrWhiteSpace(companyData.SellerTaxRepresentativeAddressLine2) ? $" {companyData.SellerTaxRepresentativeAddressLine2}" : ""),
                    City = NullIfEmpty(companyData.SellerTaxRepresentativeCity),
                    Postcode = NullIfEmpty(companyData.SellerTaxRepresentativePostCode),
                    CountrySubdivisionName = NullIfEmpty(companyData.SellerTaxRepresentativeCountrySubdivision),
                    Country = ParseCountryCode(companyData.SellerTaxRepresentativeCountryCode)
                };

                // This VA registration is what ExportInvoice reads back when it builds
                // PartyTaxScheme for UBL output.
                if (!string.IsNullOrWhiteSpace(companyData.SellerTaxrepresentativeVATIdentifier))
                    invoiceDescriptor.AddSellerTaxRepresentativeTaxRegistration(companyData.SellerTaxrepresentativeVATIdentifier,
                                    s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA);
            }

            // Buyer
            invoiceDescriptor.SetBuyer(
                            name: NullIfEmpty(invoiceData.BuyerName),
                            postcode: NullIfEmpty(invoiceData.BuyerPostCode),
                            city: NullIfEmpty(invoiceData.BuyerCityName),
                            street: !string.IsNullOrWhiteSpace(invoiceData.BuyerStreetName) ? invoiceData.BuyerStreetName +
                                            (string.IsNullOrWhiteSpace(invoiceData.BuyerAdditionalStreetName) ? "" : " " + invoiceData.BuyerAdditionalStreetName)
                                            : string.IsNullOrWhiteSpace(invoiceData.BuyerAlternativAdress) ? null : invoiceData.BuyerAlternativAdress,
                            country: ParseCountryCode(invoiceData.BuyerCountryCode),
                            id: NullIfEmpty(invoiceData.BuyerIdentifier),
                            globalID: !string.IsNullOrWhiteSpace(invoiceData.BuyerIdentifier)
                                            ? new s2industries.ZUGFeRD.GlobalID(s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers.GLN, invoiceData.BuyerIdentifier)
                                            : null,
                            contact: null,
                            legalOrganisation: new s2industries.ZUGFeRD.LegalOrganization(s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers.Leitweg_ID, invoiceData.LeitwegID,
                                string.IsNullOrWhiteSpace(invoiceData.BuyerTradingName) ? invoiceData.BuyerName : invoiceData.BuyerTradingName),
                            countrySubdivisionName: invoiceData.BuyerCountrySubdivision,
                            lineOne: invoiceData.BuyerAdditionalStreetName);

            if (!string.IsNullOrWhiteSpace(invoiceData.BuyerVATIdentifier))
                invoiceDescriptor.AddBuyerTaxRegistration(invoiceData.BuyerVATIdentifier,
                                s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA);

            // Unlike the seller contact, these values are passed without NullIfEmpty, so empty
            // strings reach the library unchanged.
            invoiceDescriptor.SetBuyerContact(
                            personName: invoiceData.BuyerContactPoint,
                            departmentName: "",
                            emailAddress: invoiceData.BuyerContactEmailAddress,
                            telephoneNo: invoiceData.BuyerContactTelephoneNumber,
                            faxNo: "");

            invoiceDescriptor.ActualDeliveryDate = invoiceData.ActualDeliveryDate;
            // ShipTo
            invoiceDescriptor.ShipTo = new s2industries.ZUGFeRD.Party
            {
                Name = NullIfEmpty(invoiceData.DeliverToPartyName),
                ID = !string.IsNullOrWhiteSpace(invoiceData.DeliverToPartyIdentifier) ? new s2industries.ZUGFeRD.GlobalID(s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers.GLN, invoiceData.DeliverToPartyIdentifier) : null,
                Street = NullIfEmpty(invoiceData.DeliverToAddressLine1),
                AddressLine3 = NullIfEmpty(invoiceData.DeliverToAddressLine2),
                City = NullIfEmpty(invoiceData.DeliverToCityName),
                Postcode = NullIfEmpty(invoiceData.DeliverToPostCode),
                CountrySubdivisionName = NullIfEmpty(invoiceData.DeliverToCountrySubdivision),
                Country = ParseCountryCode(invoiceData.DeliverToCountryCode)
            };

            var paymentMeansType = invoiceData.PaymentMeansTypeCode;

            // The cast assumes that the add-in's PaymentMeansTypeCode values match the library
            // enum numerically. The switch below groups the credit-transfer codes and the
            // direct-debit codes.
            s2industries.ZUGFeRD.PaymentMeansTypeCodes paymentMeansTypeCode = (s2industries.ZUGFeRD.PaymentMeansTypeCodes)invoiceData.PaymentMeansTypeCode;

            switch (paymentMeansType)
            {
                case PaymentMeansTypeCode.Überweisung:
                case PaymentMeansTypeCode.Bankkonto:
                case PaymentMeansTypeCode.SEPA_Überweisung:
                    invoiceDescriptor.SetPaymentMeans(paymentMeansTypeCode, "Zahlung per Überweisung");

                    // A creditor account is added only when an IBAN exists. BIC and account name
                    // may be empty.
                    if (!string.IsNullOrWhiteSpace(companyData.PaymentAccountIdentifier))
                    {
                        invoiceDescriptor.CreditorBankAccounts.Add(new s2industries.ZUGFeRD.BankAccount()
                        {
                            IBAN = companyData.PaymentAccountIdentifier,
                            BIC = companyData.PaymentServiceProviderIdentifier,
                            Name = companyData.PaymentAccountName
                        });
                    }
                    break;

                case PaymentMeansTypeCode.Belastungsbuchung:
                case PaymentMeansTypeCode.Lastschrift:
                case PaymentMeansTypeCode.SEPA_direct_debit:
                    // Direct debit also carries the seller's creditor ID and the buyer's mandate
                    // reference, each null when blank.
                    invoiceDescriptor.SetPaymentMeans(paymentMeansTypeCode, "Zahlung per Lastschrift", NullIfEmpty(companyData.CreditorIdentifier), NullIfEmpty(invoiceData.MandateReference));

                    // A billing period is set only in the direct-debit branch, and only when both
                    // the start and end dates are present.
                    if (invoiceData.InvoicingPeriodStartDate != null && invoiceData.InvoicingPeriodEndDate != null)
                    {
                        invoiceDescriptor.SetBillingPeriod(invoiceData.InvoicingPeriodStartDate, invoiceData.InvoicingPeriodEndDate);
                    }

                    // The debtor IBAN comes from invoiceData, the buyer's side, not from
                    // companyData.
                    if (!string.IsNullOrWhiteSpace(invoiceData.PaymentAccountIdentifier))
                    {
                        invoiceDescriptor.DebitorBankAccounts.Add(new s2industries.ZUGFeRD.BankAccount()
                        {
                            IBAN = invoiceData.PaymentAccountIdentifier
                        });
                    }
                    break;

                case PaymentMeansTypeCode.Barzahlung:
                    invoiceDescriptor.SetPaymentMeans(paymentMeansTypeCode, "Barzahlung");
                    break;

                case PaymentMeansTypeCode.Scheck:
                    invoiceDescriptor.SetPaymentMeans(paymentMeansTypeCode, "Zahlung per Scheck");
                    break;

                case PaymentMeansTypeCode.Kartenzahlung:
                    invoiceDescriptor.SetPaymentMeans(paymentMeansTypeCode, "Zahlung per Kredit-/Debitkarte");
                    break;

                // Any other payment code is written with an empty description.
                default:
                    invoiceDescriptor.SetPaymentMeans(
                        paymentMeansTypeCode,
                        "");
                    break;
            }

            // A payee party is added only when PayeeName is set. Its country is taken from the
            // seller's country code.
            if (!string.IsNullOrWhiteSpace(companyData.PayeeName))
            {
                invoiceDescriptor.Payee = new s2industries.ZUGFeRD.Party()
                {
                    Name = companyData.PayeeName,
                    ID = !string.IsNullOrWhiteSpace(companyData.PayeeIdentifier) ? new s2industries.ZUGFeRD.GlobalID(s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers.GLN, companyData.PayeeIdentifier) : null,
                    SpecifiedLegalOrganization = string.IsNullOrWhiteSpace(companyData.PayeeLegalRegistrationIdentifier) ? null : new s2industries.ZUGFeRD.LegalOrganization()
                    {
                        ID = new s2industries.ZUGFeRD.GlobalID()
                        {
                            ID = companyData.PayeeLegalRegistrationIdentifier
                        }
                    },
                    Country = ParseCountryCode(companyData.SellerCountryCode)
                };
            }

            // Rows with a blank POS are skipped entirely: they are neither added to the descriptor
            // nor counted in any total.
            foreach (var item in exportInvoiceData.LineItems)
            {
                if (!string.IsNullOrWhiteSpace(item.POS))
                {
                    // H87 is the default passed to UnitMapper. VATRate is stored as a fraction and
                    // multiplied by 100, so 0.19 is sent as 19. The inline note explains why
                    // categories 7 and 99 are mapped to S.
                    invoiceDescriptor.AddTradeLineItem(
                        item.POS,
                        item.Name,
                        item.UnitPrice,
                        UnitMapper.GetQuantityCode(item.QuantityCodes, s2industries.ZUGFeRD.QuantityCodes.H87),
                        item.Description,
                        1m,
                        item.UnitPrice,
                        item.Quantity,
                        item.BasisTotalPrice,
                        s2industries.ZUGFeRD.TaxTypes.VAT,
                        item.VATCategoryCode == 7 || item.VATCategoryCode == 99 ? s2industries.ZUGFeRD.TaxCategoryCodes.S : (s2industries.ZUGFeRD.TaxCategoryCodes)item.VATCategoryCode,  //CategoryCode 7 decepricated alternative 307 complicated 99 only ZUGFeRD 1.0
                        item.VATRate * 100,
                        null, null, null, null, null, null, null, null, null, null, null
                        );

                    // Collects each category's distinct reason texts joined by " / ", so "A" then
                    // "B" gives "A / B". Contains is a substring test, so a text already included
                    // in an existing one, or an empty text, is not added. An entry must exist for
                    // every category code.
                    if (!exportInvoiceData.DocumentVATReasonText[item.VATCategoryCode].Contains(item.VATReasonText))
                    {
                        if (string.IsNullOrWhiteSpace(exportInvoiceData.DocumentVATReasonText[item.VATCategoryCode]))
                        {
                            exportInvoiceData.DocumentVATReasonText[item.VATCategoryCode] += item.VATReasonText;
                        }
                        else
                        {
                            exportInvoiceData.DocumentVATReasonText[item.VATCategoryCode] += " / " + item.VATReasonText;
                        }
                    }

                    // VAT and base amounts are rounded per line to 2 places, away from zero (2.345
                    // becomes 2.35), before being summed. LineTotalAmount adds the unrounded
                    // BasisTotalPrice.
                    exportInvoiceData.TotalVATAmounts[item.VATCategoryCode] += Math.Round(item.VATAmount, 2, MidpointRounding.AwayFromZero);
                    exportInvoiceData.TotalVATBaseAmounts[item.VATCategoryCode] += Math.Round(item.BasisTotalPrice, 2, MidpointRounding.AwayFromZero);
                    exportInvoiceData.LineTotalAmount += item.BasisTotalPrice;
                }
            }

            // Nullable only by declaration. The values start at 0 and stay non-null, so .Value
            // below cannot fail.
            decimal? chargeTotalAmount = 0;
            decimal? allowanceTotalAmount = 0;

            foreach (var charge in additionalChargesData.AdditionalCharges)
            {
                // Only the exact string "Zuschlag" counts as a charge; every other ChargeType is
                // handled as an allowance.
                if (charge.ChargeType == "Zuschlag")
                {
                    // ChargeVAT is a percentage, unlike the fractional VATRate of line items. For
                    // example, 50.00 * 19 / 100 = 9.50 is added to the category's VAT.
                    exportInvoiceData.TotalVATAmounts[charge.ChargeVATCategoryCode] += Math.Round(charge.ChargeAmount * charge.ChargeVAT / 100, 2, MidpointRounding.AwayFromZero);
                    exportInvoiceData.TotalVATBaseAmounts[charge.ChargeVATCategoryCode] += Math.Round(charge.ChargeAmount, 2, MidpointRounding.AwayFromZero);
                    chargeTotalAmount += charge.ChargeAmount;
                    invoiceDescriptor.AddTradeCharge(
                        charge.ChargeBasePrice,
                        currencyCode,
                        charge.ChargeAmount,
                        charge.ChargePercentage,
                        charge.ChargeReason,
                        s2industries.ZUGFeRD.TaxTypes.VAT,
                        charge.ChargeVATCategoryCode == 7 || charge.ChargeVATCategoryCode == 99
                            ? s2industries.ZUGFeRD.TaxCategoryCodes.S
                            : (s2industries.ZUGFeRD.TaxCategoryCodes)charge.ChargeVATCategoryCode,
                        charge.ChargeVAT,
                        GetChargeReasonCode(charge.ReasonCode)
                    );
                }
                else
                {
                    // Allowances reduce the category's VAT and base amounts, which can bring a
                    // base to zero or below.
                    exportInvoiceData.TotalVATAmounts[charge.ChargeVATCategoryCode] -= Math.Round(charge.ChargeAmount * charge.ChargeVAT / 100, 2, MidpointRounding.AwayFromZero);
                    exportInvoiceData.TotalVATBaseAmounts[charge.ChargeVATCategoryCode] -= Math.Round(charge.ChargeAmount, 2, MidpointRounding.AwayFromZero);
                    allowanceTotalAmount += charge.ChargeAmount;
                    invoiceDescriptor.AddTradeAllowance(
                        charge.ChargeBasePrice,
                        currencyCode,
                        charge.ChargeAmount,
                        charge.ChargePercentage,
                        charge.ChargeReason,
                        s2industries.ZUGFeRD.TaxTypes.VAT,
                        charge.ChargeVATCategoryCode == 7 || charge.ChargeVATCategoryCode == 99
                            ? s2industries.ZUGFeRD.TaxCategoryCodes.S
                            : (s2industries.ZUGFeRD.TaxCategoryCodes)charge.ChargeVATCategoryCode,
                        charge.ChargeVAT,
                        GetAllowanceReasonCode(charge.ReasonCode)
                    );
                }
            }
            exportInvoiceData.ChargeTotalAmount = chargeTotalAmount.Value;
            exportInvoiceData.AllowanceTotalAmount = allowanceTotalAmount.Value;

            // Entries with a null amount are skipped. Gross = net * (1 + rate / 100), so 100 at 19
            // gives 119. The gross amount is added to TotalAdvancedPaymentAmount and described in
            // a German note.
            foreach (var item in advancedPaymentData.AdvancedPayments)
            {
                if (item.PaymentAmount != null)
                {
                    decimal grossAmount = item.PaymentAmount.Value * (1 + item.VATRate / 100);
                    exportInvoiceData.TotalAdvancedPaymentAmount += grossAmount;
                    string strNote = $"Abzüglich Abschlagsrechnung {item.Name}: {item.PaymentAmount} EUR Netto + {item.PaymentAmount * item.VATRate / 100} EUR USt {"= "}{grossAmount} EUR Brutto.";
                    invoiceDescriptor.AddNote(strNote, s2industries.ZUGFeRD.SubjectCodes.AAB);
                }
            }

            // One tax entry is written per known category whose base is above zero. Its rate comes
            // from InvoiceSheet.GetVATRate, not from the line items, and the result is multiplied
            // by 100 like the line rates.
            foreach (var categoryCode in GeneralData.VATCategoryCodes.Keys)
            {
                if (exportInvoiceData.TotalVATBaseAmounts[categoryCode] > 0)
                {
                    invoiceDescriptor.AddApplicableTradeTax(
                        exportInvoiceData.TotalVATBaseAmounts[categoryCode],
                        InvoiceSheet.GetVATRate(categoryCode) * 100,
                        exportInvoiceData.TotalVATAmounts[categoryCode],
                        s2industries.ZUGFeRD.TaxTypes.VAT,
                        categoryCode == 7 || categoryCode == 99 ? s2industries.ZUGFeRD.TaxCategoryCodes.S : (s2industries.ZUGFeRD.TaxCategoryCodes)categoryCode, null,
                        GetExemptionReasonCodes(categoryCode),
                        NullIfEmpty(exportInvoiceData.DocumentVATReasonText[categoryCode]));
                }
            }

            // Compute GrandTotalAmount and DuePayableAmount
            decimal lineTotal = exportInvoiceData.LineTotalAmount + exportInvoiceData.ChargeTotalAmount - exportInvoiceData.AllowanceTotalAmount;
            decimal taxTotal = exportInvoiceData.TotalVATAmounts.Values.Sum();
            decimal grandTotal = lineTotal + taxTotal;

            // Ensures RoundingAmount is non-null, so that the .Value on the sum below succeeds.
            exportInvoiceData.RoundingAmount ??= 0.00m;

            // Example: grand total 1225.70, prepaid 0, advance payment 119 and rounding 0 give
            // 1106.70 due.
            exportInvoiceData.DuePayableAmount = (grandTotal - exportInvoiceData.TotalPrepaidAmount - exportInvoiceData.TotalAdvancedPaymentAmount + exportInvoiceData.RoundingAmount).Value;
            exportInvoiceData.GrandTotalAmount = grandTotal;

            // Both the prepaid amount and the advance payments are reported together as
            // totalPrepaidAmount. The due amount is computed with the same formula as above.
            invoiceDescriptor.SetTotals(
                lineTotalAmount: exportInvoiceData.LineTotalAmount,
                chargeTotalAmount: exportInvoiceData.ChargeTotalAmount,
                allowanceTotalAmount: exportInvoiceData.AllowanceTotalAmount,
                taxBasisAmount: lineTotal,
                taxTotalAmount: taxTotal,
                grandTotalAmount: grandTotal,
                totalPrepaidAmount: exportInvoiceData.TotalPrepaidAmount + exportInvoiceData.TotalAdvancedPaymentAmount,
                duePayableAmount: grandTotal - exportInvoiceData.TotalPrepaidAmount - exportInvoiceData.TotalAdvancedPaymentAmount + exportInvoiceData.RoundingAmount,
                roundingAmount: exportInvoiceData.RoundingAmount
                );

            // Both values are parsed with the current culture. Text that fails to parse becomes
            // null, which suppresses the discount line below.
            decimal? discountPercentage = decimal.TryParse(invoiceData.PaymentTermsPercent, out var percent) ? percent : null;

            int? days = int.TryParse(invoiceData.PaymentTermsDays, out var d) ? d : null;

            string paymentDescription = invoiceData.PaymentTerms;

            if (string.IsNullOrWhiteSpace(paymentDescription))
            {
                // When InvoicePeriodEndDate is null, the interpolation yields just "Zahlbar bis "
                // followed by nothing.
                paymentDescription = $"Zahlbar bis {invoiceData.InvoicePeriodEndDate:dd.MM.yyyy}";
            }

            if (days != null && discountPercentage != null)
            {
                string percentStr = discountPercentage.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                // Invariant culture keeps a dot as the decimal separator. For example, 14 days at
                // 2 percent gives "\n#SKONTO#TAGE=14#PROZENT=2.00#\n".
                paymentDescription += $"\n#SKONTO#TAGE={days}#PROZENT={percentStr}#\n";
            }

            // The structured discount fields are all null, so the discount is conveyed only
            // through the description text built above.
            invoiceDescriptor.AddTradePaymentTerms(
                paymentDescription,
                dueDate: invoiceData.InvoicePeriodEndDate,
                type: null,
                days: null,
                discountBasisAmount: null,
                discountPercent: null,
                discountAmount: null,
                discountMaturity: null
            );

            // The seller's electronic address uses the VAT ID with the VA scheme.
            if (!string.IsNullOrWhiteSpace(companyData.SellerVATIdentifier))
            {
                invoiceDescriptor.SetSellerElectronicAddress(companyData.SellerVATIdentifier,
                                s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.VA);
            }

            // Electronic Address for the buyer
            if (!string.IsNullOrWhiteSpace(invoiceData.LeitwegID))
            {
                // The Leitweg-ID is set again here. Otherwise the buyer's VAT ID is used, but only
                // if no address was set earlier, for example by the email branch.
                invoiceDescriptor.SetBuyerElectronicAddress(invoiceData.LeitwegID, s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.Leitweg_ID);
            }
            else if (invoiceDescriptor.BuyerElectronicAddress == null && !string.IsNullOrWhiteSpace(invoiceData.BuyerVATIdentifier))
            {
                invoiceDescriptor.SetBuyerElectronicAddress(invoiceData.BuyerVATIdentifier,
                                s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.VA);
            }

            return invoiceDescriptor;
        }

        /// <summary>
        /// Maps a reason code through GeneralData.ChargesReasonCodes. A code without an entry there
        /// falls back to AB.
        /// </summary>
        private s2industries.ZUGFeRD.ChargeReasonCodes GetChargeReasonCode(string code)
        {
            if (GeneralData.ChargesReasonCodes.TryGetValue(code, out int result))
                return (s2industries.ZUGFeRD.ChargeReasonCodes)result;
            else
                return s2industries.ZUGFeRD.ChargeReasonCodes.AB;
        }

        /// <summary>
        /// Same lookup against GeneralData.AllowanceReasonCodes, with FC as the fallback.
        /// </summary>
        private s2industries.ZUGFeRD.AllowanceReasonCodes GetAllowanceReasonCode(string code)
        {
            if (GeneralData.AllowanceReasonCodes.TryGetValue(code, out int result))
                return (s2industries.ZUGFeRD.AllowanceReasonCodes)result;
            else
                return s2industries.ZUGFeRD.AllowanceReasonCodes.FC;
        }

        /// <summary>
        /// Accepts either a bare code or text ending in "(XX)". "Deutschland (DE)" gives DE and "
        /// at " gives AT. Blank or unparsable input gives DE.
        /// </summary>
        private s2industries.ZUGFeRD.CountryCodes ParseCountryCode(string countryCodeString)
        {
            if (string.IsNullOrWhiteSpace(countryCodeString))
                return s2industries.ZUGFeRD.CountryCodes.DE;

            // When there is no '(', LastIndexOf returns -1, so start is 0 and the extraction below
            // is skipped.
            int start = countryCodeString.LastIndexOf('(') + 1;
            int end = countryCodeString.LastIndexOf(')');

            if (start > 0 && end > start)
            {
                int length = end - start;
                countryCodeString = countryCodeString.Substring(start, length);
            }

            // Enum.TryParse also accepts numeric text, so a string of digits parses to whatever
            // number it holds.
            if (Enum.TryParse(countryCodeString.Trim().ToUpper(), out s2industries.ZUGFeRD.CountryCodes countryCodes))
            {
                return countryCodes;
            }

            return s2industries.ZUGFeRD.CountryCodes.DE;
        }

        /// <summary>
        /// Returns the raw text between the last "(" and ")" without trimming or changing case;
        /// ExportDataDescriptor parses it ignoring case. It returns "EUR" for blank input or when
        /// there are no parentheses.
        /// </summary>
        private string GetCurrencyCodeFromString(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return "EUR";

            int start = input.LastIndexOf('(') + 1;
            int end = input.LastIndexOf(')');

            if (start > 0 && end > start)
            {
                int length = end - start;
                return input.Substring(start, length);
            }

            return "EUR";
        }

        /// <summary>
        /// Supplies an exemption reason for category codes 5, 11 and 12 only; every other category
        /// gets null.
        /// </summary>
        private s2industries.ZUGFeRD.TaxExemptionReasonCodes? GetExemptionReasonCodes(int categoryCode)
        {
            switch (categoryCode)
            {
                case 5:
                    return s2industries.ZUGFeRD.TaxExemptionReasonCodes.VATEX_EU_132_1F;
                case 11:
                    return s2industries.ZUGFeRD.TaxExemptionReasonCodes.VATEX_EU_196;
                case 12:
                    return s2industries.ZUGFeRD.TaxExemptionReasonCodes.VATEX_EU_143_1_E;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Loads ZugferdExporter.dll from the tools folder and calls Exporter.Export(pdf, xml,
        /// output) by reflection. Errors are shown in a message box and not rethrown. The two input
        /// files are deleted in every case.
        /// </summary>
        public void ExportInvoiceAsZugferd(string finalOutputPath, string xmlPath, string basisPDFPath)
        {
            System.Runtime.Loader.AssemblyLoadContext pluginContext = null;

            try
            {
                // Path to the separate exporter DLL
                string toolPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName), "tools", "ZugferdExporter.dll");

                // Marked collectible so that Unload in the finally block can release the tool
                // assembly and its dependencies.
                pluginContext = new System.Runtime.Loader.AssemblyLoadContext("ZugferdExporterContext", isCollectible: true);

                var resolver = new System.Runtime.Loader.AssemblyDependencyResolver(toolPath);

                // Handle dependencies for this specific library (like s2industries.ZUGFeRD.dll)
                pluginContext.Resolving += (ctx, assemblyName) =>
                {
                    string path = resolver.ResolveAssemblyToPath(assemblyName);
                    if (path != null)
                        return ctx.LoadFromAssemblyPath(path);
                    return null;
                };

                // Load via the context
                var assembly = pluginContext.LoadFromAssemblyPath(toolPath);

                // Type name must match the class in the tool project
                var exporterType = assembly.GetType("ZugferdExporter.Exporter");

                // GetType returns null if the class is absent; GetMethod then throws, and the
                // catch below reports that error.
                var mergeMethod = exporterType.GetMethod("Export");
                // Requires a public parameterless constructor on the exporter class.
                var instance = Activator.CreateInstance(exporterType);

                // Invoke
                mergeMethod.Invoke(instance, new object[] { basisPDFPath, xmlPath, finalOutputPath });
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the invoked method arrive wrapped in
                // TargetInvocationException, so the inner exception carries the useful message.
                var realError = ex.InnerException ?? ex;
                System.Windows.MessageBox.Show(MessageTexts.ExportError_Text + realError.Message,
                MessageTexts.ExportError_Title,
                System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                // Unload only starts unloading; the assembly is freed once nothing references it
                // any more.
                pluginContext.Unload();

                // The temp inputs are deleted even when the merge failed, so a failed run leaves
                // no files behind.
                if (File.Exists(basisPDFPath)) File.Delete(basisPDFPath);
                if (File.Exists(xmlPath)) File.Delete(xmlPath);
            }
        }

        /// <summary>
        /// Maps null, empty and whitespace to null, and trims all other values.
        /// </summary>
        private static string NullIfEmpty(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }
    }
}
