/*
 * Imports a GAEB bill of quantities into Excel. The injected parser reads either one file or a D83
 * base file followed by a D84 price file on a worker thread, while a loading window shows
 * progress. WriteGAEBToExcel then flattens the document's group tree, depth first, into a header
 * row plus one row per group and item. It queues the actual sheet write onto Excel's macro thread.
 * While flattening, CollectItemsRecursive advances the shared _currentRow counter in step with the
 * row list and records a GroupRange for each group that has rows beneath it, so both are reset
 * together before each write.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using ExcelDna.Integration;
using ZugferdAddIn.Properties;

namespace ZugferdAddIn.GAEB
{
    public class ImportGAEB
    {
        /// <summary>
        /// The parser turns a path, plus an optional base document, into a GAEBDocument.
        /// </summary>
        private readonly IParserService _parser;
        private readonly ImportManagerService _importManagerService;
        /// <summary>
        /// Sheet row ranges of groups that have rows beneath their heading. They are filled during
        /// flattening, passed to the Excel writer and cleared at the start of each write.
        /// </summary>
        private List<GroupRange> _groupRanges = new List<GroupRange>();

        // Startzeile im Blatt (1-basiert); Beispiel: Datei startet mit Headerzeile in Zeile 1
        private int _currentRow = 2;
                                     // Konstruktor mit DI
        public ImportGAEB(IParserService parser, ImportManagerService importManagerService)
        {
            _parser = parser;
            _importManagerService = importManagerService;
        }

        #region Import Methoden


        /// <summary>
        /// Importiert eine einzelne GAEB-Datei und schreibt sie in Excel.
        /// Unterstützt asynchrones Laden und zeigt einen Ladebildschirm an.
        /// </summary>
        /// <param name="filePath">Pfad zur GAEB-Datei</param>
        public async Task ImportGaebFile(string filePath, GAEBDocument baseDoc = null)
        {
            var loadingScreen = new WindowLoadingScreen();
            try
            {
                loadingScreen.Show();

                // The parser reports 0 to 100, which is mapped onto the first half of the bar: for
                // example, 80 percent parsed shows as 40. Writing later continues from 50.
                var progressHandler = new Progress<int>(percent =>
                {
                    // Parsing nimmt die ersten 50% ein
                    loadingScreen.UpdateProgress(percent / 2, "Lese GAEB-Struktur...");
                });

                GAEBDocument doc = null;
                // The parse runs on the thread pool so the caller's thread stays free. doc is
                // assigned inside the lambda and read after the await.
                await Task.Run(() => doc = _parser.ParseGAEBFile(filePath, baseDoc, progressHandler));

                // A null result closes the window and shows a short message instead of writing
                // anything.
                if (doc == null)
                {
                    loadingScreen.SafeClose();
                    System.Windows.MessageBox.Show("Keine Daten.");
                    return;
                }

                WriteGAEBToExcel(doc, loadingScreen);
            }
            catch (Exception ex)
            {
                // An exception from parsing or flattening closes the window and shows the full
                // exception text, including the stack trace.
                loadingScreen.SafeClose();
                System.Windows.MessageBox.Show(MessageTexts.ImportGaeb_CriticalError_Text + " " + ex.ToString(), MessageTexts.ImportGAEB_CriticalError_Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }



        /// <summary>
        /// Parses the D83 base file and then the D84 file with it as base, and writes the result.
        /// The second parse receives baseDoc, so the two calls must stay in this order. Each parse
        /// gets a quarter of the bar: D83 at 100 percent shows 25, and D84 at 40 percent shows 25 +
        /// 10 = 35.
        /// </summary>
        public async Task ImportGaebWithPricesAsync(string d83FilePath, string d84FilePath)
        {
            var loadingScreen = new WindowLoadingScreen();
            try
            {
                loadingScreen.Show();
                GAEBDocument baseDoc = null;
                GAEBDocument mergedDoc = null;

                await Task.Run(() =>
                {
                    var progressD83 = new Progress<int>(p => loadingScreen.UpdateProgress(p / 4, "Lese Basis-Dokument (D83)..."));
                    baseDoc = _parser.ParseGAEBFile(d83FilePath, null, progressD83);

                    var progressD84 = new Progress<int>(p => loadingScreen.UpdateProgress(25 + (p / 4), "Lese Preise (D84)..."));
                    mergedDoc = _parser.ParseGAEBFile(d84FilePath, baseDoc, progressD84);
                });

                // If the second parse yields null, nothing is written and no message appears; the
                // finally block still closes the window.
                if (mergedDoc != null)
                {
                    WriteGAEBToExcel(mergedDoc, loadingScreen);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MessageTexts.ImportGAEB_ErrorMergeImport_Text + " " + ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                // Runs on every path: after success, after an error and after a null result.
                loadingScreen.Close();
            }
        }

        /// <summary>
        /// Resets row tracking, builds the flat row list and the group ranges, then hands both to
        /// WriteToExcel.WriteGaebExcel.
        /// </summary>
        private void WriteGAEBToExcel(GAEBDocument doc, WindowLoadingScreen loadingScreen)
        {
            // 1. Liste zurücksetzen
            _groupRanges.Clear();
            // Row 1 holds the header, so the first group heading lands in row 2, and flatList
            // index i corresponds to sheet row i + 1.
            _currentRow = 2; // Startzeile im Blatt

            // Liste für die flachen Positionen
            List<object[]> flatList = new List<object[]>();
            // Header
            flatList.Add(new object[] { "OZ", "Typ", "Kategorie", "Unterkategorie", "Kurztext", "Langtext", "Menge", "Einh.", "E-Preis", "Gesamt" });

            loadingScreen.UpdateProgress(50, "Schreibe in Excel...");

            // Each top-level group starts at level 0 with its own title as category and an empty
            // subcategory.
            foreach (var group in doc.TopLevelGroups)
            {
                // Start mit Level 0.
                CollectItemsRecursive(group, group.Titel, "", flatList, 0);
            }

            loadingScreen.UpdateProgress(60, "Schreibe in Excel...");

            // QueueAsMacro defers the write until Excel can run it as a macro. This method returns
            // without waiting, and write errors are reported inside the queued callback.
            ExcelAsyncUtil.QueueAsMacro(() =>
            {
                try
                {
                    WriteToExcel.WriteGaebExcel(flatList, loadingScreen, _groupRanges);
                }
                catch (Exception ex)
                {
                    loadingScreen.SafeClose();
                    System.Windows.MessageBox.Show(MessageTexts.ImportGAEB_ErrorWriteToExcel_Text + " " + ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            });

            // Runs right after queuing, before the queued write has taken place.
            _importManagerService._ImportManager.MarkFileTypeImported(doc.GAEBFileType);
        }


        #endregion

        // Physische Sortierung: Die Struktur wird wieder wie im Original in den Zeilen abgebildet.
        private void CollectItemsRecursive(GAEBDocument.GAEBGroup currentGroup, string kategorie, string unterkategorie, List<object[]> rows, int level)
        {
            // Appends the group heading, then its items, then its subgroups depth first, so the
            // rows follow the document's nesting. startRow is the sheet row the heading takes.
            int startRow = _currentRow;

            // Summenzeile der Gruppe / Additionsanker
            object groupSum = currentGroup.Gesamtpreis;
            // No total is shown for the root, for a group whose OZ is "LV", or for any top-level
            // group; deeper groups show their Gesamtpreis.
            if (currentGroup.ElementType == "root" || currentGroup.OZ == "LV")
            {
                groupSum = null; // Root hat keine Summenzeile
            }
            // Oberkategorie darf keinen eingetragenen Wert im Gesamt haben.
            if (level == 0)
            {
                groupSum = null;
            }
            rows.Add(new object[] {
                currentGroup.OZ ?? "",
                "Gruppe",
                kategorie ?? "",
                unterkategorie ?? "",
                currentGroup.Titel,
                "",
                null, // KEINE Menge für LV-Kategorien/Gruppen
                "",
                null, // KEIN E-Preis für LV-Kategorien/Gruppen
                groupSum // Jetzt wird die Summe gesetzt, falls vorhanden
            });
            _currentRow++;

            // Items dieser Gruppe als Blätter im Gruppenblock ablegen (physische Reihenfolge)
            foreach (var item in currentGroup.Items)
            {
                // The checks run in sequence from a default of "Pos", so an item type not listed
                // here stays "Pos".
                string typ = "Pos";
                if (item.Typ == GAEBItemType.Alternativposition) typ = "Alt.Pos";
                if (item.Typ == GAEBItemType.Grundposition) typ = "Grund.Pos";
                if (item.Typ == GAEBItemType.Hinweis) typ = "Hinweis";

                // A total line carries only its label in Kurztext and its total in the last
                // column.
                if (item.IsSumme) // Summenposition
                {
                    // Beschreibung steht in Spalte E (Kurztext).
                    rows.Add(new object[]
                    {
                        item.Ordnungszahl,
                        typ,
                        kategorie ?? "",
                        unterkategorie ?? "",
                        item.Kurztext, // Kurztext
                        "", // Langtext leer
                        null, // Menge
                        "", // Einheit
                        null, // E-Preis immer leer
                        item.Gesamtpreis
                    });
                }
                else // Normale Position
                {
                    // Menge und Preis an Item weitergeben
                    object menge = item.IsHinweis ? (object)null : (item.Menge ?? 0m);
                    object preis = item.IsHinweis ? (object)null : (item.Preis ?? 0m);

                    // Gesamtpreis übernehmen, falls vorhanden, ansonsten aus Menge & Preis
                    object gesamtpreis = item.Gesamtpreis;
                    // Normal positions get 0 for a missing quantity or unit price, while notes
                    // (IsHinweis) get empty cells. Without a given total, one is computed only
                    // when both values exist: Menge 3 and Preis 12.50 give 37.50. If either is
                    // missing, the total stays empty even though its cell shows 0.
                    if (gesamtpreis == null && !item.IsHinweis)
                    {
                        gesamtpreis = (item.Menge.HasValue && item.Preis.HasValue) ? (item.Menge.Value * item.Preis.Value) : (object)null;
                    }

                    rows.Add(new object[]
                    {
                        item.Ordnungszahl ?? "",
                        typ,
                        kategorie ?? "",
                        unterkategorie ?? "",
                        item.Kurztext,
                        item.Langtext,
                        menge,
                        item.Einheit,
                        preis,
                        gesamtpreis // E-Preis mal Menge
                    });
                }
                // Incremented once per appended item row, so _currentRow stays equal to rows.Count
                // + 1, the next free sheet row.
                _currentRow++;
            }

            // Unterkategorien rekursiv bearbeiten, jede bekommt eigene physische Zeile
            foreach (var subGroup in currentGroup.SubGroups)
            {
                // The category stays the top-level title at every depth; only the subcategory path
                // changes.
                string neueKategorie = kategorie;
                string neueUnterkategorie = unterkategorie;

                // Direct children of a top-level group use their own title as subcategory.
                if (level == 0)
                {
                    neueUnterkategorie = subGroup.Titel;
                }
                else if (level >= 1)
                {
                    // Deeper groups extend the path: "B" with subgroup "C" gives "B > C", and an
                    // empty path just takes "C".
                    neueUnterkategorie = string.IsNullOrEmpty(unterkategorie) ? subGroup.Titel : unterkategorie + " > " + subGroup.Titel;
                }

                // Rekursiver Aufruf mit level + 1
                CollectItemsRecursive(subGroup, neueKategorie, neueUnterkategorie, rows, level + 1);
            }

            // 3. Physische Gruppenbereiche (Range) sammeln: alle Zeilen unterhalb der Gruppenzeile inkl. aller Subgruppen
            int endRow = _currentRow - 1;

            // Nur speichern, wenn die Gruppe mindestens eine Unterzeile hat
            if (endRow > startRow)
            {
                // endRow is the last row written for this group, including all nested subgroups. A
                // range is kept only when at least one row follows the heading, and it starts
                // below the heading. For example, a heading in row 2 with items in rows 3 and 4
                // gives StartRow 3 and EndRow 4. Inner groups are added before their parent.
                _groupRanges.Add(new GroupRange
                {
                    StartRow = startRow + 1,
                    EndRow = endRow,
                    Level = level
                });
            }
        }
    }
    /// <summary>
    /// A block of 1-based sheet rows under a group heading, inclusive at both ends, with the
    /// group's nesting depth (0 for top level).
    /// </summary>
    public class GroupRange
    {
        public int StartRow { get; set; }
        public int EndRow { get; set; }
        public int Level { get; set; }
    }

}
