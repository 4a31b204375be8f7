/*
 * Tests reading GAEB bills of quantities in the GAEB 90, GAEB 2000 and GAEB XML formats into a
 * GAEBDocument of groups and items. It also tests merging a later price file into the earlier
 * document by passing that document back to ParseGAEBFile. One parser service, built from the
 * three format parsers, reads every file. Each test writes its input files into its own temporary
 * directory. Further tests check that the Excel import sheet is handed back empty when reused, and
 * that ImportManager narrows the allowed extensions as each GAEB type is marked imported.
 */
using System.Text;
using Microsoft.Office.Interop.Excel;
using ZugferdAddIn.GAEB;
using Xunit;

namespace ZugferdAddIn.Tests
{
    public class GaebImportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory, which
        /// Dispose removes with its contents.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("gaeb").FullName;
        /// <summary>
        /// The same service reads the first file and then the price file that is merged into it.
        /// </summary>
        private readonly IParserService _parser = new GAEBDefinition(new GAEB2000Parser(), new GAEB90Parser(), new GAEBXMLParser());

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The caller chooses the name, so the extension seen by the parser is the one the test
        /// gives.
        /// </summary>
        private string Write(string name, string content)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        // A GAEB 90 record: record type in columns 1-2, the fields at their 0-based columns
        private static string Rec(string type, params (int Col, string Text)[] fields)
        {
            var line = new StringBuilder(type.PadRight(80));
            foreach (var (col, text) in fields)
                line.Remove(col, text.Length).Insert(col, text);
            return line.ToString().TrimEnd();
        }

        /// <summary>
        /// Single throws when no item, or more than one item, has that OZ, so each lookup also
        /// checks that the OZ is unique.
        /// </summary>
        private static GAEBItem Item(GAEBDocument doc, string oz) => doc.GetAllItems().Single(i => i.Ordnungszahl == oz);

        [Fact]
        public void Gaeb90_D83GivesGroupsAndPositions_D84AddsThePrices()
        {
            string mask = "11PPPP"; // OZ: 2 digits area, 4 digits position
            // Records are joined with CRLF. As the assertions read them, 11 gives the group, 21 a
            // position with quantity and unit, 25 and 26 its short and long text, and 99 closes
            // the file. The quantity 00000012500 reads as 12.5, and the unit M2 becomes m².
            string d83 = Write("lv.d83", string.Join("\r\n",
                Rec("00", (62, mask)),
                Rec("11", (2, "01"), (15, "Rohbau")),
                Rec("21", (2, "010010"), (23, "00000012500"), (34, "M2")),
                Rec("25", (2, "Mauerwerk KS 24 cm")),
                Rec("26", (2, "Kalksandstein, Festigkeitsklasse 12")),
                Rec("21", (2, "010020"), (23, "00000003000"), (34, "ST")),
                Rec("25", (2, "Tuersturz")),
                Rec("99")));
            // The price file repeats the mask and prices only 010020. The unit price 00000080000
            // reads as 80 and the total 0000000024000 as 240.
            string d84 = Write("lv.d84", string.Join("\r\n",
                Rec("00", (62, mask)),
                Rec("21", (2, "010020"), (38, "00000080000"), (49, "0000000024000")),
                Rec("99")));

            GAEBDocument doc = _parser.ParseGAEBFile(d83);

            // The document has one top-level group, and its only subgroup is area 01 taken from
            // the 11 record.
            var area = Assert.Single(doc.TopLevelGroups.Single().SubGroups);
            Assert.Equal(("01", "Rohbau"), (area.OZ, area.Titel));
            // The mask splits the six-digit OZ 010010 into area 01 and position 0010, giving
            // 01.0010.
            Assert.Equal(new[] { "01.0010", "01.0020" }, area.Items.Select(i => i.Ordnungszahl));
            var wall = Item(doc, "01.0010");
            Assert.Equal(("Mauerwerk KS 24 cm", "Kalksandstein, Festigkeitsklasse 12", 12.5m, "m²"), (wall.Kurztext, wall.Langtext, wall.Menge, wall.Einheit));
            // A .d83 on its own sets the type to the request for offer.
            Assert.Equal(GAEBTYPE.ANGEBOTSAUFFORDERUNG, doc.GAEBFileType);

            // Passing doc merges the prices into the existing items: the count stays at 2, so
            // positions are matched by OZ instead of being added.
            GAEBDocument merged = _parser.ParseGAEBFile(d84, doc);

            Assert.Equal((80m, 240m), (Item(merged, "01.0020").Preis, Item(merged, "01.0020").Gesamtpreis));
            // A position that is missing from the price file keeps a null price.
            Assert.Null(Item(merged, "01.0010").Preis);
            Assert.Equal(2, merged.GetAllItems().Count);
            // After the merge the document takes the type of the price file.
            Assert.Equal(GAEBTYPE.ANGEBOTSABGABE, merged.GAEBFileType);
        }

        [Fact]
        public void Gaeb90_D83KeepsABasePosition()
        {
            // Record type 22 instead of 21, with the same fields, makes the position a base
            // position.
            string d83 = Write("grund.d83", string.Join("\r\n",
                Rec("00", (62, "11PPPP")),
                Rec("22", (2, "010010"), (23, "00000012500"), (34, "M2")),
                Rec("99")));

            Assert.Equal(GAEBItemType.Grundposition, Item(_parser.ParseGAEBFile(d83), "01.0010").Typ);
        }

        [Fact]
        public void Gaeb2000_P83GivesGroupsAndPositions_P84AddsThePrices()
        {
            // Nested LVBereich blocks build the group tree. The long text spans two lines, and the
            // quantity 12,500 with a decimal comma reads as 12.5.
            string p83 = Write("lv.p83", """
                #begin[GAEB]
                #begin[LVBereich]
                [Bez]Rohbau[end]
                #begin[LVBereich]
                [Bez]Mauerarbeiten[end]
                #begin[Position]
                [OZ]01.02.0010[end]
                [Kurztext]Mauerwerk KS 24 cm[end]
                [Langtext]
                Kalksandstein,
                Festigkeitsklasse 12[end]
                [Menge]12,500[end]
                [ME]m2[end]
                #end[Position]
                #begin[Position]
                [OZ]01.02.0020[end]
                [Kurztext]Tuersturz[end]
                [Menge]3[end]
                [ME]Stk[end]
                #end[Position]
                #end[LVBereich]
                #end[LVBereich]
                #end[GAEB]
                """);
            // The price file has no groups, only a position block with EP and GB, so the price can
            // reach the earlier document only through its OZ.
            string p84 = Write("lv.p84", """
                #begin[GAEB]
                #begin[Position]
                [OZ]01.02.0020[end]
                [EP]80,00[end]
                [GB]240,00[end]
                #end[Position]
                #end[GAEB]
                """);

            GAEBDocument doc = _parser.ParseGAEBFile(p83);

            // Unlike GAEB 90, the outer LVBereich is itself the top-level group and the inner one
            // its subgroup.
            var area = Assert.Single(doc.TopLevelGroups);
            var title = Assert.Single(area.SubGroups);
            Assert.Equal(("Rohbau", "Mauerarbeiten"), (area.Titel, title.Titel));
            Assert.Equal(new[] { "01.02.0010", "01.02.0020" }, title.Items.Select(i => i.Ordnungszahl));
            var wall = Item(doc, "01.02.0010");
            // The unit m2 stays as written here, whereas the GAEB 90 test expects m² from M2.
            Assert.Equal(("Mauerwerk KS 24 cm", 12.5m, "m2"), (wall.Kurztext, wall.Menge, wall.Einheit));
            // Contains is used because the long text was split over two lines in the file.
            Assert.Contains("Festigkeitsklasse 12", wall.Langtext);

            GAEBDocument merged = _parser.ParseGAEBFile(p84, doc);

            Assert.Equal((80m, 240m), (Item(merged, "01.02.0020").Preis, Item(merged, "01.02.0020").Gesamtpreis));
            Assert.Null(Item(merged, "01.02.0010").Preis);
            Assert.Equal(2, merged.GetAllItems().Count);
        }

        // A position after a closed top-level group goes into a flat group of its own
        [Fact]
        public void Gaeb2000_PositionAfterAClosedTopLevelGroup()
        {
            string p83 = Write("flach.p83", """
                #begin[LVBereich]
                [Bez]Rohbau[end]
                #begin[Position]
                [OZ]01.0010[end]
                #end[Position]
                #end[LVBereich]
                #begin[Position]
                [OZ]02.0010[end]
                #end[Position]
                """);

            // No #begin[GAEB] wrapper is needed; the second position lies outside any LVBereich.
            GAEBDocument doc = _parser.ParseGAEBFile(p83);

            // The flat group is appended after Rohbau under its fixed title.
            Assert.Equal(new[] { "Rohbau", "Leistungsverzeichnis (Flach)" }, doc.TopLevelGroups.Select(g => g.Titel));
            Assert.Equal("02.0010", doc.TopLevelGroups[1].Items.Single().Ordnungszahl);
        }

        [Theory]
        [InlineData("12.5")]
        [InlineData("12,500")]
        public void Gaeb2000_QuantityWithDotOrComma(string quantity)
        {
            // A single position with only an OZ and a quantity. Both the dot and the comma must
            // act as the decimal separator and give 12.5.
            string p83 = Write("menge.p83", "#begin[Position]\n[OZ]0010[end]\n[Menge]" + quantity + "[end]\n#end[Position]\n");

            Assert.Equal(12.5m, Item(_parser.ParseGAEBFile(p83), "0010").Menge);
        }

        /// <summary>
        /// Wraps the item elements in a GAEB DA XML 3.3 document with one category, 01 Rohbau. The
        /// same wrapper serves the request, price and order files.
        /// </summary>
        private static string GaebXml(string items) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<GAEB xmlns=\"http://www.gaeb.de/GAEB_DA_XML/DA83/3.3\"><Award><BoQ><BoQBody>" +
            "<BoQCtgy RNoPart=\"01\"><LblTx>Rohbau</LblTx><BoQBody><Itemlist>" + items + "</Itemlist></BoQBody></BoQCtgy>" +
            "</BoQBody></BoQ></Award></GAEB>";

        [Fact]
        public void GaebXml_X83GivesGroupsAndPositions_X84AddsThePrices()
        {
            // Item 0040 has no quantity, only the unit psch.
            string x83 = Write("lv.x83", GaebXml(
                "<Item RNoPart=\"0010\"><Qty>12.500</Qty><QU>m2</QU><Description><CompleteText>" +
                "<DetailTxt><Text>Kalksandstein</Text></DetailTxt><OutlineText><OutlTxt><TextOutlTxt>Mauerwerk KS 24 cm</TextOutlTxt></OutlTxt></OutlineText>" +
                "</CompleteText></Description></Item>" +
                "<Item RNoPart=\"0020\"><Qty>3</Qty><QU>Stk</QU></Item><Item RNoPart=\"0030\"><Qty>2</Qty><QU>Stk</QU></Item>" +
                "<Item RNoPart=\"0040\"><QU>psch</QU></Item>"));
            // In the price file, 0030 has only a unit price, and 0040 has a unit price and a total
            // but no quantity.
            string x84 = Write("lv.x84", GaebXml("<Item RNoPart=\"0020\"><UP>80.00</UP><IT>240.00</IT></Item><Item RNoPart=\"0030\"><UP>50.00</UP></Item>" +
                "<Item RNoPart=\"0040\"><UP>20.00</UP><IT>60.00</IT></Item>"));

            GAEBDocument doc = _parser.ParseGAEBFile(x83);

            var area = Assert.Single(doc.TopLevelGroups.Single().SubGroups);
            Assert.Equal(("01", "Rohbau"), (area.OZ, area.Titel));
            Assert.Equal(new[] { "01.0010", "01.0020", "01.0030", "01.0040" }, area.Items.Select(i => i.Ordnungszahl));
            var wall = Item(doc, "01.0010");
            Assert.Equal(("Mauerwerk KS 24 cm", "Kalksandstein", 12.5m, "m2"), (wall.Kurztext, wall.Langtext, wall.Menge, wall.Einheit));

            GAEBDocument merged = _parser.ParseGAEBFile(x84, doc);

            Assert.Equal((80m, 240m), (Item(merged, "01.0020").Preis, Item(merged, "01.0020").Gesamtpreis));
            // For 0030 the total is quantity times unit price, 2 × 50 = 100. For 0040 the missing
            // quantity is total divided by unit price, 60 / 20 = 3.
            Assert.Equal((50m, 100m), (Item(merged, "01.0030").Preis, Item(merged, "01.0030").Gesamtpreis)); // the total from the quantity
            Assert.Equal(3m, Item(merged, "01.0040").Menge); // the quantity from the total
            Assert.Null(Item(merged, "01.0010").Preis);
            // Still four items after the merge, so no priced position was added as a new one.
            Assert.Equal(4, merged.GetAllItems().Count);
        }

        [Fact]
        public void GaebXml_X86AloneIsAnOrderWithPrices()
        {
            // A .x86 carries quantities and prices in the same item.
            string x86 = Write("lv.x86", GaebXml("<Item RNoPart=\"0020\"><Qty>3</Qty><QU>Stk</QU><UP>80.00</UP><IT>240.00</IT></Item>"));

            GAEBDocument doc = _parser.ParseGAEBFile(x86);

            var item = Assert.Single(doc.GetAllItems());
            Assert.Equal(("01.0020", 3m, 80m, 240m), (item.Ordnungszahl, item.Menge, item.Preis, item.Gesamtpreis));
            // A .x86 read on its own, without an earlier document, is typed as the order.
            Assert.Equal(GAEBTYPE.AUFTRAGSERTEILUNG, doc.GAEBFileType);
        }

        // A second, shorter import finds the sheet of the first one empty: no old rows, no old grouping
        [Fact]
        public void ASecondImportLeavesNoOldRowsOrGroups()
        {
            // Needs Excel running through interop. Rows A1:A5 are filled and rows 2 to 5 grouped,
            // as an earlier, longer import would leave them.
            Workbook wb = new Application().Workbooks.Add();
            Worksheet first = WriteToExcel.GetImportSheet(wb);
            first.Range["A1", "A5"].Value2 = "01.0010";
            first.Range["A2", "A5"].EntireRow.Group();

            // Asked again, GetImportSheet must return the same sheet object with its values and
            // outline grouping removed.
            Worksheet second = WriteToExcel.GetImportSheet(wb);

            Assert.Same(first, second);
            Assert.Null(second.Range["A5"].Value2);
            // Outline level 1 is the ungrouped level.
            Assert.Equal(1, Convert.ToInt32(second.Range["A3"].OutlineLevel));
        }

        // The side window records the imported file, then the import reports the GAEB type
        [Theory]
        [InlineData("lv.d83", "", ".d84 .d86")]
        [InlineData("", "lv.p84", ".p83 .p86")]
        [InlineData("lv.x83", "lv.x84", "")]
        public void ImportManagerAllowsWhatMayStillBeImported(string file83, string file84, string allowed)
        {
            // AllowedExtensions lists what may follow. After a request come the price and order
            // files of the same format; after a price file come the request and the order; after
            // both nothing is allowed.
            var manager = new ImportManager();
            if (file83 != "")
            {
                manager.Imported83FileName = file83;
                manager.MarkFileTypeImported(GAEBTYPE.ANGEBOTSAUFFORDERUNG);
            }
            if (file84 != "")
            {
                manager.Imported84FileName = file84;
                manager.MarkFileTypeImported(GAEBTYPE.ANGEBOTSABGABE);
            }

            // The extensions are joined with single spaces, so their order is checked too.
            Assert.Equal(allowed, string.Join(" ", manager.AllowedExtensions));
        }

        [Fact]
        public void ImportManagerAllowsNothingAfterAnOrderAndEverythingAfterAReset()
        {
            // After an order no extension is allowed. ResetImports restores the full supported
            // list, and Equal compares it in order.
            var manager = new ImportManager { Imported86FileName = "auftrag.x86" };
            manager.MarkFileTypeImported(GAEBTYPE.AUFTRAGSERTEILUNG);
            Assert.Empty(manager.AllowedExtensions);

            manager.ResetImports();
            Assert.Equal(manager.SupportedExtensions, manager.AllowedExtensions);
        }
    }
}
