/*
 * Builds a MigraDoc document model for a German-language invoice from the invoice, company,
 * line-item, advance-payment and surcharge data passed in. BuildDocument lays the page out top to
 * bottom in one pass, in this order: the address and header table, the headline and reference
 * details, an optional delivery address, the greeting, the line-item table grouped with subtotals,
 * an optional advance-payment table, a right-aligned totals table, payment terms, an optional tax
 * representative block and a three-column footer. The totals rows are added through AddSummaryRow,
 * which appends one title/amount row and returns it for further styling. Nothing is rendered here;
 * the caller receives the finished Document.
 */
using ZugferdAddIn.UI;
using ZugferdAddIn.UI.Core;
using static ZugferdAddIn.UI.GeneralData;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Linq;

namespace ZugferdAddIn.PDFExport {
    /// <summary>
    /// Stateless holder for the template; every call to BuildDocument creates and returns a new
    /// Document, so nothing is shared between calls.
    /// </summary>
    public static class StandardInvoiceTemplate {

        /// <summary>
        /// Content order in the section follows call order, so moving a block here moves it on the
        /// page. Blank or whitespace strings are treated like missing values: most optional lines
        /// are skipped, and a few required fields print "-" instead. The result is only the object
        /// model; page number fields are resolved later, when the document is rendered.
        /// </summary>
        public static Document BuildDocument(
            GeneralSettings generalSettings,
            InvoiceData invoiceData,
            CompanyData companyData,
            ExportInvoiceData exportInvoiceData,
            AdvancedPaymentData advancedPaymentData,
            AdditionalChargesData additionalChargesData) {
            
            Document document = new Document();
            // The type code is inserted with its plain string form here, while the visible
            // headline further down uses its description in upper case.
            document.Info.Title = $"{invoiceData.InvoiceTypeCode} {invoiceData.InvoiceNumber}";
            document.Info.Author = companyData.SellerName;

            // Setup Style
            Style style = document.Styles["Normal"];
            // Changing the Normal style changes every paragraph and table cell below that does not
            // set its own font.
            style.Font.Name = "Arial";
            style.Font.Size = 9;

            // Create a new Section, which specifies page formatting
            Section section = document.AddSection();
            // A4 is 21 cm wide, so with 2.5 cm margins on each side the text width is 16 cm. The
            // header table (8.5 + 7.5), the item table, the advance-payment table and the footer
            // (5.3 + 5.3 + 5.4) all add up to exactly that width, so any width change here must be
            // matched there.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.LeftMargin = Unit.FromCentimeter(2.5);
            section.PageSetup.RightMargin = Unit.FromCentimeter(2.5);
            // The tall top margin and the bottom margin keep the body clear of the page top and
            // the footer table on every page.
            section.PageSetup.TopMargin = Unit.FromCentimeter(4.5); 
            section.PageSetup.BottomMargin = Unit.FromCentimeter(4);

            // First Space
            Paragraph firstspace = section.AddParagraph("");
            firstspace.Format.Alignment = ParagraphAlignment.Right;
            firstspace.Format.Font.Size = new Unit(12, UnitType.Point);
            firstspace.Format.Font.Bold = true;
            firstspace.Format.Font.Color = Colors.LightGray;
            firstspace.Format.SpaceAfter = Unit.FromCentimeter(1.5); 

            // Create two columns, one with more width than the other
            Table header = section.AddTable();
            // 8.5 cm for the address column and 7.5 cm for the invoice data column, together the
            // full 16 cm text width.
            header.AddColumn(Unit.FromCentimeter(8.5));
            header.AddColumn(Unit.FromCentimeter(7.5));

            // Create a single row and some cells
            Row row = header.AddRow();

            // Add first cell for "Company and Customer Adress"
            Paragraph cell0 = row.Cells[0].AddParagraph();

            // This is the small underlined sender line above the buyer address. When the seller
            // street is blank, the additional street name is used instead, and the parts are
            // joined with middle dots.
            cell0.AddFormattedText($"{companyData.SellerName} · {(!String.IsNullOrWhiteSpace(companyData.SellerStreetName) ? companyData.SellerStreetName : companyData.SellerAdditionalStreetname)} · {companyData.SellerPostalCode} {companyData.SellerCityName}", TextFormat.Underline);
            cell0.Format.Font.Size = 7;
            cell0.Format.SpaceAfter = Unit.FromCentimeter(0.5);

            Paragraph buyerAddress = row.Cells[0].AddParagraph();
            buyerAddress.Format.Font.Size = 10;
            // Four lines are built. The buyer trading name is preferred over the legal name.
            // Street plus optional additional street is used, or the alternative address when the
            // street is blank. Then postcode and city follow, and the subdivision comes before the
            // country code with " - ", e.g. subdivision "BY" and code "DE" give "BY - DE". With no
            // subdivision only the code is printed.
            buyerAddress.AddText($"" +
                $"{(string.IsNullOrWhiteSpace(invoiceData.BuyerTradingName) ? invoiceData.BuyerName : invoiceData.BuyerTradingName)}\n" +
                $"{(!string.IsNullOrWhiteSpace(invoiceData.BuyerStreetName) ? (invoiceData.BuyerStreetName + (string.IsNullOrWhiteSpace(invoiceData.BuyerAdditionalStreetName) ? "" : " " + invoiceData.BuyerAdditionalStreetName)) : invoiceData.BuyerAlternativAdress)}\n" +
                $"{invoiceData.BuyerPostCode} {invoiceData.BuyerCityName}\n" +
                $"{(string.IsNullOrWhiteSpace(invoiceData.BuyerCountrySubdivision) ? "" : invoiceData.BuyerCountrySubdivision + " - ")}{invoiceData.BuyerCountryCode}");

            // Add second cell for "Invoice header data"
            var cell1 = row.Cells[1].AddParagraph();
            cell1.Format.Font.Size = 9;

            // Every label below ends with "\t", so the tab stop at 3.5 cm lines up all values in
            // one column. A label longer than 3.5 cm at 9 pt pushes its value to the next default
            // tab.
            cell1.Format.AddTabStop(Unit.FromCentimeter(3.5), TabAlignment.Left);
            cell1.AddText("Rechnung Nr.:\t");
            cell1.AddFormattedText(invoiceData.InvoiceNumber + "\n", TextFormat.Bold);

            cell1.AddText("Datum:\t");
            // When no invoice date is set, today's date is printed. DateOnly uses the current
            // culture's short date format.
            cell1.AddText($"{DateOnly.FromDateTime(invoiceData.InvoiceDate ?? DateTime.Today)}\n");

            cell1.AddText("Kunden Nr.:\t");
            // Customer number and sales order number always get a line, with "-" as a placeholder.
            // The other entries in this block only appear when they have a value.
            cell1.AddText((string.IsNullOrWhiteSpace(invoiceData.BuyerIdentifier) ? "-" : invoiceData.BuyerIdentifier) + "\n");

            if(!string.IsNullOrWhiteSpace(invoiceData.BuyerVATIdentifier)) {
                cell1.AddText("Kunden USt.ID-Nr.:\t");
                cell1.AddText(invoiceData.BuyerVATIdentifier + "\n");
            }

            cell1.AddText("Auftragsnr.:\t");
            cell1.AddText((string.IsNullOrWhiteSpace(invoiceData.SalesOrderReference) ? "-" : invoiceData.SalesOrderReference) + "\n");

            if(!string.IsNullOrWhiteSpace(invoiceData.PurchaseOrderReference)) {
                cell1.AddText("Bestellnr.:\t");
                cell1.AddText(invoiceData.PurchaseOrderReference + "\n");
            }

            if(!string.IsNullOrWhiteSpace(companyData.SellerVATIdentifier)) {
                cell1.AddText("UStr.ID-Nr.:\t");
                cell1.AddText(companyData.SellerVATIdentifier + "\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.SellerIdentifier)) {
                cell1.AddText("Lieferantennr.:\t");
                cell1.AddText(invoiceData.SellerIdentifier + "\n");
            }
     
            // The contact heading is printed even if none of the contact fields below has a value.
            cell1.AddText("\nAnsprechpartner\n");

            if(!string.IsNullOrWhiteSpace(companyData.SellerContactPoint)) {
                cell1.AddText("Bearbeitername:\t");
                cell1.AddText(companyData.SellerContactPoint + "\n");
            }

            if(!string.IsNullOrWhiteSpace(companyData.SellerContactTelephoneNumber)) {
                cell1.AddText("Telefon:\t");
                cell1.AddText(companyData.SellerContactTelephoneNumber + "\n");
            }

            if(!string.IsNullOrWhiteSpace(companyData.SellerContactEmailAddress)) {
                cell1.AddText("E-Mail:\t");
                cell1.AddText(companyData.SellerContactEmailAddress + "\n");
            }
           
            if(!string.IsNullOrWhiteSpace(companyData.SellerTaxRegistrationIdentifier)) {
                cell1.AddText("Steuernummer:\t");
                cell1.AddText(companyData.SellerTaxRegistrationIdentifier + "\n");
            }

            //Invoice Type
            Paragraph headline = section.AddParagraph($"{invoiceData.InvoiceTypeCode.GetDescription().ToUpper()}");
            // The headline text is the description of the invoice type code in upper case. The 2
            // cm space before separates it from the header table.
            headline.Format.Font.Size = 16;
            headline.Format.Font.Bold = true;
            headline.Format.SpaceBefore = Unit.FromCentimeter(2.0);
            headline.Format.SpaceAfter = Unit.FromCentimeter(0.5);

            Paragraph headerSectionDetails = section.AddParagraph();
            headerSectionDetails.Format.Font.Size = 9;
            // The details below use their own 5 cm tab stop, wider than the header's, because
            // labels such as "Vergabe-/Los-Referenz.:" are longer.
            headerSectionDetails.Format.AddTabStop(Unit.FromCentimeter(5.0), TabAlignment.Left);

            if(!string.IsNullOrWhiteSpace(invoiceData.LeitwegID)) {
                headerSectionDetails.AddText("Leitweg-ID:\t");
                headerSectionDetails.AddText(invoiceData.LeitwegID + "\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.ProjectReference)) {
                headerSectionDetails.AddText("Projektnr.:\t");
                headerSectionDetails.AddText(invoiceData.ProjectReference + "\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.TenderOrLotReference)) {
                headerSectionDetails.AddText("Vergabe-/Los-Referenz.:\t");
                headerSectionDetails.AddText(invoiceData.TenderOrLotReference + "\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.ContractReference)) {
                headerSectionDetails.AddText("Vertragsnr.:\t");
                headerSectionDetails.AddText(invoiceData.ContractReference + "\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.InvoicedObjectIdentifier)) {
                headerSectionDetails.AddText("Objektreferenz.:\t");
                headerSectionDetails.AddText(invoiceData.InvoicedObjectIdentifier + "\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.DespatchAdviceReference)) {
                headerSectionDetails.AddText("Bemerkung zur Rechnung:\t");
                headerSectionDetails.AddText(invoiceData.DespatchAdviceReference + "\n");
            }

            // The delivery date line appears only when a date is set; there is no fallback to
            // today here.
            if(invoiceData.ActualDeliveryDate != null) {
                headerSectionDetails.AddText("Liefer-/Leistungsdatum:\t");
                headerSectionDetails.AddText($"{DateOnly.FromDateTime(invoiceData.ActualDeliveryDate.Value)}\n");
            }

            if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToPartyName) ||
                !string.IsNullOrWhiteSpace(invoiceData.DeliverToAddressLine1) ||
                !string.IsNullOrWhiteSpace(invoiceData.DeliverToCityName)) {
                Paragraph headerDeliveryAddressHeadline = section.AddParagraph();
                // Font size is given as a string here and converted to a MigraDoc Unit; it matches
                // the 9 pt used in the other detail blocks.
                headerDeliveryAddressHeadline.Format.Font.Size = "9";
                headerDeliveryAddressHeadline.Format.Font.Bold = true;
                headerDeliveryAddressHeadline.AddText("\nAbweichende Lieferadresse\n");

                Paragraph headerDeliveryAddress = section.AddParagraph();
                headerDeliveryAddress.Format.AddTabStop(Unit.FromCentimeter(0.5), TabAlignment.Left);
                headerDeliveryAddress.Format.Font.Size = "9";
                headerDeliveryAddress.Format.SpaceAfter = "0.3";

                if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToPartyName)) {
                    headerDeliveryAddress.AddText("\t" + invoiceData.DeliverToPartyName + "\n");
                }

                if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToPartyIdentifier)) {
                    headerDeliveryAddress.AddText("\t" + invoiceData.DeliverToPartyIdentifier + "\n");
                }

                if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToAddressLine1)) {
                    headerDeliveryAddress.AddText("\t" + invoiceData.DeliverToAddressLine1 + (!string.IsNullOrWhiteSpace(invoiceData.DeliverToAddressLine2) ? " " + invoiceData.DeliverToAddressLine2 : "") + "\n");
                }

                // All four postcode/city branches end the line with "\n", so the subdivision and
                // country lines that follow always start on a new line.
                if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToPostCode)) {
                    headerDeliveryAddress.AddText("\t" + invoiceData.DeliverToPostCode + " ");
                    if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToCityName)) {
                        headerDeliveryAddress.AddText(" " + invoiceData.DeliverToCityName + "\n");
                    } else {
                        headerDeliveryAddress.AddText("\n");
                    }
                } else {
                    if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToCityName)) {
                        headerDeliveryAddress.AddText(" " + invoiceData.DeliverToCityName + "\n");
                    } else {
                        headerDeliveryAddress.AddText("\n");
                    }
                }

                if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToCountrySubdivision)) {
                    headerDeliveryAddress.AddText("\t" + invoiceData.DeliverToCountrySubdivision + "\n");
                }

                if(!string.IsNullOrWhiteSpace(invoiceData.DeliverToCountryCode)) {
                    headerDeliveryAddress.AddText("\t" + invoiceData.DeliverToCountryCode + "\n");

                }
            }

            Paragraph introduction = section.AddParagraph();
            introduction.Format.SpaceBefore = "0.5";

            // Without a buyer contact the generic greeting is used. With one, the name is put into
            // a form of address that fits either gender.
            if(string.IsNullOrWhiteSpace(invoiceData.BuyerContactPoint)) {
                introduction.AddText("\nSehr geehrte Damen und Herren,\n");
            } else {
                introduction.AddText("Sehr geehrte(r) Herr/Frau " + invoiceData.BuyerContactPoint + "\n");
            }

            introduction.AddText("vielen Dank für Ihren Auftrag. Wir berechnen Ihnen für unsere Leistungen wie folgt:");
            introduction.Format.SpaceAfter = Unit.FromCentimeter(0.2);

            /***********  Create the item table ***********/
            Table invoiceTable = section.AddTable();
            // Setting all border widths to 0 and then only the bottom one draws a thin light gray
            // rule under every row of the table.
            invoiceTable.Borders.Width = 0;
            invoiceTable.Borders.Bottom.Width = 0.5;
            invoiceTable.Borders.Bottom.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
            // Seven columns, 1.2 + 6.3 + 1.5 + 1 + 2 + 1 + 3 = 16 cm. The cell indices 0 to 6 used
            // below and the seven header texts depend on this count.
            invoiceTable.AddColumn(Unit.FromCentimeter(1.2));
            invoiceTable.AddColumn(Unit.FromCentimeter(6.3));
            invoiceTable.AddColumn(Unit.FromCentimeter(1.5));
            invoiceTable.AddColumn(Unit.FromCentimeter(1));
            invoiceTable.AddColumn(Unit.FromCentimeter(2));
            invoiceTable.AddColumn(Unit.FromCentimeter(1));
            invoiceTable.AddColumn(Unit.FromCentimeter(3));

            // Table header
            Row headerRow = invoiceTable.AddRow();
            // HeadingFormat makes MigraDoc repeat this row at the top of each page when the item
            // table breaks across pages.
            headerRow.HeadingFormat = true;
            headerRow.Shading.Color = Colors.WhiteSmoke;
            headerRow.Format.Font.Bold = true;
            headerRow.Borders.Top.Width = 1;
            headerRow.Borders.Top.Color = Colors.Black;
            headerRow.Borders.Bottom.Width = 1;
            headerRow.Borders.Bottom.Color = Colors.Black;

            // The array length must match the seven columns, because the loop writes to Cells[i].
            string[] headers = { "Pos.", "Bezeichnung", "Menge", "ME", "EP (€)", "USt.", "Gesamt (€)" };
            for(int i = 0; i < headers.Length; i++) {
                headerRow.Cells[i].AddParagraph(headers[i]);
                headerRow.Cells[i].VerticalAlignment = VerticalAlignment.Center;
                // Only the description column is left-aligned, the others are centered. The total
                // column is then set to right alignment after the loop so it lines up with the
                // amounts below it.
                headerRow.Cells[i].Format.Alignment = i == 1 ? ParagraphAlignment.Left : ParagraphAlignment.Center;
            }
            headerRow.Cells[6].Format.Alignment = ParagraphAlignment.Right;

            // Items with a null SubCategory are collected under "Allgemeine Positionen"; an empty
            // string is not null and forms its own group with an empty title. GroupBy keeps the
            // order in which each key first appears, so items with categories A, B, A give group A
            // (two items) first, then B.
            var groupedItems = exportInvoiceData.LineItems.GroupBy(item => item.SubCategory ?? "Allgemeine Positionen");

            foreach(var group in groupedItems) {
                
                var headerSubCategoryRow = invoiceTable.AddRow();
                // MergeRight = 6 joins cell 0 with the six cells to its right, so the group title
                // spans all seven columns.
                headerSubCategoryRow.Cells[0].MergeRight = 6;

                headerSubCategoryRow.Cells[0].Format.Font.Bold = true;
                headerSubCategoryRow.Cells[0].Format.Font.Underline = Underline.Single;
                headerSubCategoryRow.Cells[0].Format.SpaceBefore = Unit.FromCentimeter(0.4);
                headerSubCategoryRow.Cells[0].Format.SpaceAfter = Unit.FromCentimeter(0.1);
                headerSubCategoryRow.Cells[0].AddParagraph(group.Key);

                foreach(var item in group) {
                    Row itemRow = invoiceTable.AddRow();
                    itemRow.Format.Alignment = ParagraphAlignment.Center;
                    itemRow.VerticalAlignment = VerticalAlignment.Top;
                    // A zero-width space is added after every dot, so a position such as "1.2.3"
                    // can wrap at the dots in the 1.2 cm column and does not overflow it.
                    itemRow.Cells[0].AddParagraph(item.POS.Replace(".", ".\u200B"));
                    itemRow.Cells[1].AddParagraph(item.Name).Format.Alignment = ParagraphAlignment.Left;
                    // Without a format string, the number is printed with current culture rules.
                    // Unit price and total always get two decimals.
                    itemRow.Cells[2].AddParagraph(item.Quantity.ToString());
                    itemRow.Cells[3].AddParagraph(item.QuantityCodes.ToString());
                    itemRow.Cells[4].AddParagraph(item.UnitPrice.ToString("0.00"));
                    // The "%" specifier multiplies the value by 100, so a stored 0.19 prints as
                    // "19 %" and 0.075 as "7.5 %", with up to two decimals.
                    itemRow.Cells[5].AddParagraph(item.VATRate.ToString("0.## %"));
                    itemRow.Cells[6].AddParagraph(item.BasisTotalPrice.ToString("0.00")).Format.Alignment = ParagraphAlignment.Right;
                    
                }

                // Calculate Subtotal
                var subtotal = group.Sum(item => item.BasisTotalPrice);

                // Add Subtotal Row
                var subtotalRow = invoiceTable.AddRow();
                subtotalRow.Format.Font.Bold = true;
                subtotalRow.Borders.Top.Width = 0.5;
                subtotalRow.Borders.Top.Color = Colors.Gray;
                subtotalRow.Cells[0].Format.SpaceBefore = Unit.FromCentimeter(0.1);
                // MergeRight = 4 spans columns 0 to 4 for the label. Cell 5 stays empty, and the
                // amount goes into cell 6 under the total column.
                subtotalRow.Cells[0].MergeRight = 4;
                subtotalRow.Cells[0].Format.Alignment = ParagraphAlignment.Right;
                subtotalRow.Cells[0].AddParagraph("Zwischensumme " + group.Key + ":");
                subtotalRow.Cells[6].Format.Alignment = ParagraphAlignment.Right;
                // Unlike the other amounts, the subtotal uses group separators, e.g. 12345.6
                // prints as 12,345.60 in an English culture or 12.345,60 in a German one.
                subtotalRow.Cells[6].AddParagraph(subtotal.ToString("#,##0.00"));

                // Empty row
                Row spacer = invoiceTable.AddRow();
                // Hiding the borders keeps the table's bottom rule from being drawn under this
                // blank spacer row.
                spacer.Height = Unit.FromCentimeter(0.4);
                spacer.Borders.Visible = false;

            }

            /***********  Create the advanced payment table ***********/
            if(exportInvoiceData.TotalAdvancedPaymentAmount > 0) {
                Paragraph anzahlungHeader = section.AddParagraph("Geleistete Abschlagszahlungen:");
                anzahlungHeader.Format.SpaceAfter = Unit.FromCentimeter(0.5);
                anzahlungHeader.Format.SpaceBefore = Unit.FromCentimeter(0.8);

                Table advancedPaymentTable = section.AddTable();
                advancedPaymentTable.Borders.Width = 0;
                advancedPaymentTable.Borders.Bottom.Width = 0.5;
                advancedPaymentTable.Borders.Bottom.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
                // Six columns, 2.5 + 2 + 4.5 + 2.2 + 2 + 2.8 = 16 cm, the full text width.
                advancedPaymentTable.AddColumn(Unit.FromCentimeter(2.5));
                advancedPaymentTable.AddColumn(Unit.FromCentimeter(2));
                advancedPaymentTable.AddColumn(Unit.FromCentimeter(4.5));
                advancedPaymentTable.AddColumn(Unit.FromCentimeter(2.2));
                advancedPaymentTable.AddColumn(Unit.FromCentimeter(2));
                advancedPaymentTable.AddColumn(Unit.FromCentimeter(2.8));

                // Table header
                Row tableHeaderRow = advancedPaymentTable.AddRow();
                tableHeaderRow.HeadingFormat = true;
                tableHeaderRow.Shading.Color = Colors.WhiteSmoke;
                tableHeaderRow.Format.Font.Bold = true;
                tableHeaderRow.Borders.Top.Width = 1;
                tableHeaderRow.Borders.Top.Color = Colors.Black;
                tableHeaderRow.Borders.Bottom.Width = 1;
                tableHeaderRow.Borders.Bottom.Color = Colors.Black;

                string[] advancedPaymentTableHeaders = { "Rechnungsnr.", "Datum", "Bezeichnung", "Nettobetrag (€)", "USt. (€)", "Bruttobetrag (€)" };
                for(int i = 0; i < advancedPaymentTableHeaders.Length; i++) {
                    tableHeaderRow.Cells[i].AddParagraph(advancedPaymentTableHeaders[i]);
                    tableHeaderRow.Cells[i].VerticalAlignment = VerticalAlignment.Center;
                    tableHeaderRow.Cells[i].Format.Alignment = ParagraphAlignment.Left;
                }
                tableHeaderRow.Cells[5].Format.Alignment = ParagraphAlignment.Right;

                foreach(var item in advancedPaymentData.AdvancedPayments) {
                    // Entries without an amount produce no row. Because the null check comes
                    // first, the casts below cannot fail on null.
                    if(item.PaymentAmount != null) {
                        Row itemRow = advancedPaymentTable.AddRow();
                        itemRow.Format.Alignment = ParagraphAlignment.Left;
                        itemRow.VerticalAlignment = VerticalAlignment.Center;
                        itemRow.Cells[0].AddParagraph(item.InvoiceNumber);
                        // A missing payment date is printed as today's date.
                        itemRow.Cells[1].AddParagraph(DateOnly.FromDateTime(item.PaymentDate ?? DateTime.Today).ToString());
                        itemRow.Cells[2].AddParagraph(item.Name);
                        itemRow.Cells[3].AddParagraph(((decimal)item.PaymentAmount!).ToString("0.00") + " €");
                        // Here VATRate is used as a whole percentage. For example, 1000.00 at 19
                        // gives VAT 1000 × 19 / 100 = 190.00 and gross 1000 × (1 + 0.19) =
                        // 1190.00.
                        itemRow.Cells[4].AddParagraph(((decimal)item.PaymentAmount! * item.VATRate / 100).ToString("0.00") + " €");
                        itemRow.Cells[5].AddParagraph(((decimal)item.PaymentAmount! * (1 + item.VATRate / 100)).ToString("0.00") + " €");
                    }
                }
            }

            /***********  Create the summary table ***********/
            Table summaryTable = section.AddTable();
            // The table is 8 + 4 = 12 cm wide, so right row alignment places it against the right
            // margin and leaves 4 cm free on the left.
            summaryTable.Rows.Alignment = RowAlignment.Right;
            summaryTable.Borders.Visible = false;
            // KeepTogether, together with KeepWith on the rows, keeps the totals block from being
            // split across two pages when it fits on one.
            summaryTable.KeepTogether = true;
            
            var column = summaryTable.AddColumn(Unit.FromCentimeter(8));
            column.Format.Alignment = ParagraphAlignment.Right;

            var column2 = summaryTable.AddColumn(Unit.FromCentimeter(4));
            column2.Format.Alignment = ParagraphAlignment.Right;

            Row breakRow = summaryTable.AddRow();
            breakRow.Height = Unit.FromCentimeter(0.5);
            // The empty 0.5 cm spacer row is tied to the net row so a page break cannot leave it
            // alone at the bottom of a page.
            breakRow.KeepWith = 1;

            // The fourth argument makes the row bold; the net amount is one of the headline
            // figures of the block.
            AddSummaryRow(summaryTable, "Nettobetrag:", exportInvoiceData.LineTotalAmount.ToString("0.00") + " €", true);

            if(exportInvoiceData.ChargeTotalAmount > 0) {
                foreach(var item in additionalChargesData.AdditionalCharges) {
                    // Charges are told apart only by their ChargeType text. Entries whose type is
                    // neither "Zuschlag" nor "Nachlass" are never listed, and the loops run only
                    // when the matching total is positive.
                    if(item.ChargeType == "Zuschlag") {
                        AddSummaryRow(summaryTable, $"zzgl. Zuschlag ({item.ChargeReason}, USt. {item.ChargeVAT}%): ", item.ChargeAmount.ToString("0.00") + " €", isIndent: true);
                    }
                }
            }

            if(exportInvoiceData.AllowanceTotalAmount > 0) {
                foreach(var item in additionalChargesData.AdditionalCharges) {
                    if(item.ChargeType == "Nachlass") {
                        AddSummaryRow(summaryTable, $"abzgl. Nachlass ({item.ChargeReason}, USt. {item.ChargeVAT}%): ", item.ChargeAmount.ToString("0.00") + " €", isIndent: true);
                    }
                }
            }

            // Only categories with a positive VAT base amount get a line. Keys 7 and 19 print as
            // their own rate, e.g. "zzgl. USt. 19%:", and any other key prints as 0%.
            foreach(var categoryCode in VATCategoryCodes.Keys) {
                if(exportInvoiceData.TotalVATBaseAmounts[categoryCode] > 0) {
                    int vatRate = categoryCode switch {
                        7 => 7,
                        19 => 19,
                        _ => 0
                    };
                    AddSummaryRow(summaryTable, $"zzgl. USt. {vatRate}%:", exportInvoiceData.TotalVATAmounts[categoryCode].ToString("0.00") + " €");

                    // For categories other than 7 and 19, the reason text for that category is
                    // added as an indented gray line in parentheses, with an empty amount cell.
                    if(categoryCode != 7 && categoryCode != 19) {
                        AddSummaryRow(summaryTable, "(" + exportInvoiceData.DocumentVATReasonText[categoryCode] + ")", "", false, true);
                    }
                }
            }

            // The returned row is styled further here. A top border separates the gross total from
            // the net, charge and VAT lines above it.
            Row grossTotalRow = AddSummaryRow(summaryTable, "Bruttosumme:", exportInvoiceData.GrandTotalAmount.ToString("0.00") + " €", true);
            grossTotalRow.Borders.Top.Visible = true;
            grossTotalRow.Borders.Top.Width = 1;
            // Both deduction lines are always printed, even when the amount is 0.00.
            AddSummaryRow(summaryTable, "abzgl. geleisteter Anzahlung(en):", exportInvoiceData.TotalPrepaidAmount.ToString("0.00") + " €", false, true);
            AddSummaryRow(summaryTable, "abzgl. geleisteter Abschlagszahlungen:", exportInvoiceData.TotalAdvancedPaymentAmount.ToString("0.00") + " €", false, true);


            // The final amount row is built directly instead of through AddSummaryRow, so it has
            // no KeepWith link to a following row and closes the chain of rows kept together.
            Row lastrow = summaryTable.AddRow();
            lastrow.Borders.Top.Visible = true;
            lastrow.Format.Font.Bold = true;
            lastrow.Format.Font.Size = 10;
            lastrow.Borders.Top.Width = 1;
            lastrow.Cells[0].Format.SpaceBefore = Unit.FromPoint(3);
            lastrow.Cells[1].Format.SpaceBefore = Unit.FromPoint(3);

            lastrow.Cells[0].AddParagraph("Rechnungsbetrag:");
            // The printed amount is the due payable amount taken as is; it is not recalculated
            // from the rows above.
            lastrow.Cells[1].AddParagraph(exportInvoiceData.DuePayableAmount.ToString("0.00") + " €").Format.Alignment = ParagraphAlignment.Right;

            // Payment conditions
            Paragraph paymentConditions = section.AddParagraph();

            // The discount sentence needs both days and percent. If either is blank, nothing is
            // printed, e.g. days "14" and percent "2" give "within 14 days with 2% discount".
            if (!string.IsNullOrWhiteSpace(invoiceData.PaymentTermsDays) && !string.IsNullOrWhiteSpace(invoiceData.PaymentTermsPercent)) {
                paymentConditions.AddText($"\nZahlungsbedingungen: Zahlbar innerhalb von {invoiceData.PaymentTermsDays} Tagen bei {invoiceData.PaymentTermsPercent}% Skonto.");
            }
           
            if (!string.IsNullOrWhiteSpace(invoiceData.PaymentTerms)) {
                paymentConditions.AddText($"\n {invoiceData.PaymentTerms}");
            }


            // The "payable without deduction" date comes from InvoicePeriodEndDate. The billing
            // period line below uses the separate InvoicingPeriodStartDate and
            // InvoicingPeriodEndDate properties and needs both of them.
            if(invoiceData.InvoicePeriodEndDate != null) {
                paymentConditions.AddText($"\n Zahlbar ohne Abzug bis {DateOnly.FromDateTime(invoiceData.InvoicePeriodEndDate.Value)}");
            }
            if(invoiceData.InvoicingPeriodStartDate != null && invoiceData.InvoicingPeriodEndDate != null) {
                paymentConditions.AddText($"\nAbrechnungszeitraum von {DateOnly.FromDateTime(invoiceData.InvoicingPeriodStartDate.Value)} bis {DateOnly.FromDateTime(invoiceData.InvoicingPeriodEndDate.Value)}");
            }

            paymentConditions.Format.SpaceBefore = Unit.FromCentimeter(1);

            if(!string.IsNullOrWhiteSpace(companyData.SellerTaxRepresentativeName)) {
                Paragraph taxRepresentativeAddress = section.AddParagraph();
                taxRepresentativeAddress.Format.AddTabStop(Unit.FromCentimeter(0.3), TabAlignment.Left);
                taxRepresentativeAddress.Format.Font.Size = 9;
                taxRepresentativeAddress.Format.SpaceBefore = Unit.FromCentimeter(1);
                taxRepresentativeAddress.AddText("Steuervertreter des Verkäufers:\n");
                taxRepresentativeAddress.AddText($"\t{companyData.SellerTaxRepresentativeName}\n " +
                    $"\t{(!string.IsNullOrWhiteSpace(companyData.SellerTaxrepresentativeVATIdentifier) ? "USt.ID-Nr.: " + companyData.SellerTaxrepresentativeVATIdentifier : "")}\n" +
                    $"\t{(!string.IsNullOrWhiteSpace(companyData.SellerTaxRepresentativeAddressLine1) ? companyData.SellerTaxRepresentativeAddressLine1 + "\n" : !string.IsNullOrWhiteSpace(companyData.SellerTaxRepresentativeAddressLine2) ? companyData.SellerTaxRepresentativeAddressLine2 + "\n" : "")}" +
                    $"\t{companyData.SellerTaxRepresentativePostCode} {companyData.SellerTaxRepresentativeCity}\n" +
                    $"\t{(string.IsNullOrWhiteSpace(companyData.SellerTaxRepresentativeCountrySubdivision) ? "" : companyData.SellerTaxRepresentativeCountrySubdivision + " - ")}{companyData.SellerTaxRepresentativeCountryCode}");
            }


            /******************** Create the footer ***********/
            var footer = section.Footers.Primary.AddTable();

            footer.Borders.Width = 0;
            footer.Borders.Top.Width = 0.5;
            footer.Borders.Top.Color = Colors.LightGray;
            footer.Format.Font.Size = 7;
            footer.Format.Font.Color = Colors.DarkGray;
            footer.Format.Alignment = ParagraphAlignment.Left;
            footer.Rows.Height = Unit.FromCentimeter(0.8);

            // Three columns, 5.3 + 5.3 + 5.4 = 16 cm, the full text width.
            footer.AddColumn(Unit.FromCentimeter(5.3));
            footer.AddColumn(Unit.FromCentimeter(5.3));
            footer.AddColumn(Unit.FromCentimeter(5.4));

            var row1 = footer.AddRow();
            row1.Cells[0].Format.SpaceBefore = Unit.FromCentimeter(0.2);
            row1.Cells[1].Format.SpaceBefore = Unit.FromCentimeter(0.2);
            row1.Cells[2].Format.SpaceBefore = Unit.FromCentimeter(0.2);
          

            // Unlike the sender line in the header, the footer prints the street name with no
            // fallback to the additional street name.
            row1.Cells[0].AddParagraph($"{companyData.SellerName}\n{companyData.SellerStreetName}\n{companyData.SellerPostalCode} {companyData.SellerCityName}\nTel: {companyData.SellerContactTelephoneNumber}");
            row1.Cells[1].AddParagraph($"Bankverbindung:\n{companyData.PaymentAccountName}\nIBAN: {companyData.PaymentAccountIdentifier}\nBIC: {companyData.PaymentServiceProviderIdentifier}");

            var cell = row1.Cells[2];
            // The base capital line is included only when it has a value. The trailing blank lines
            // separate the registry data from the page counter below it.
            var paragraph = cell.AddParagraph(
              $"Geschäftsführer:\n{companyData.SellerCEOName}\n{companyData.SellerCommercialRegistrationNumber} Amtsgericht {companyData.SellerRegistrationOffice}\n{(!string.IsNullOrWhiteSpace(companyData.SellerBaseCapital) ? "Stammkapital: " + companyData.SellerBaseCapital + " €" : "")}\n\n");
            paragraph.AddText("Seite ");
            // The page field and page count field are filled in at render time, producing for
            // example "Seite 2 von 3".
            paragraph.AddPageField();
            paragraph.AddText(" von ");
            paragraph.AddNumPagesField();

            return document;
        }

    /// <summary>
    /// Adds one title/amount row to the two-column totals table and returns it so the caller can
    /// add borders. The bold flag sets the whole row bold, and the indent flag grays the row and
    /// shifts the title.
    /// </summary>
    internal static Row AddSummaryRow(Table table, string title, string amount, bool isBold = false, bool isIndent = false) {
        // Add a row to the table for the summary line
        Row summaryRow = table.AddRow();

        // Set title paragraph in the first cell
        summaryRow.Cells[0].AddParagraph(title);

        // Set amount paragraph in the second cell
        summaryRow.Cells[1].AddParagraph(amount);

        // Each summary row is kept on the same page as the next row. Every row added through this
        // method therefore chains to the following one, keeping the block from splitting.
        summaryRow.KeepWith = 1;

        // Apply bold formatting if requested
        if(isBold) {
            summaryRow.Format.Font.Bold = true;
        }

        // Apply indentation formatting if requested
        if(isIndent) {
            // The title column is right-aligned, so a right indent moves the title 0.3 cm to the
            // left, away from the amount column, instead of indenting it from the left.
            summaryRow.Cells[0].Format.RightIndent = Unit.FromCentimeter(0.3); // Indent the first cell
            summaryRow.Format.Font.Color = Colors.DarkGray;
        }
        return summaryRow;
    }
    }
}
