/*
 * Tracks which kinds of file have been imported and derives from those flags which extensions may
 * still be imported and which letter family of extensions the session is bound to. Callers set a
 * flag through MarkFileTypeImported, or set flags and file names directly and then call
 * ChangeAllowedExtensions. Each recomputation rebuilds both lists from the full supported set. It
 * then narrows them by the import flags and finally by the letter of each recorded file name's
 * extension. ResetImports clears all flags and names and recomputes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn
{
    public class ImportManager
    {
        public bool Is83FileImported { get; set; } = false;
        public string Imported83FileName { get; set; } = string.Empty;
        public bool Is84FileImported { get; set; } = false;
        public string Imported84FileName { get; set; } = string.Empty;
        public bool Is86FileImported { get; set; } = false;
        public string Imported86FileName { get; set; } = string.Empty;
        public bool IsPDFFileImported { get; set; } = false;
        public string ImportedPDFFileName { get; set; } = string.Empty;
        /// <summary>
        /// Full set every recomputation starts from; the flag rules match on the trailing digits
        /// and the file-name rules on the letter after the dot.
        /// </summary>
        public string[] SupportedExtensions { get; } = new[] { ".d83", ".d84", ".d86", ".p83", ".p84", ".p86", ".x83", ".x84", ".x86" };
        public List<string> AllowedExtensions { get; set; } = new List<string>();
        public List<string> CurrentGAEBExtension { get; set; } = new List<string>();

        public ImportManager()
        {
            ChangeAllowedExtensions();
        }

        public void ChangeAllowedExtensions()
        {
            AllowedExtensions.Clear();
            AllowedExtensions.AddRange(SupportedExtensions);
            CurrentGAEBExtension.Clear();
            CurrentGAEBExtension.AddRange(SupportedExtensions);

            // Once an 86 or PDF file is in, or both an 83 and an 84, nothing more may be imported;
            // because of the else-if order the single-type branches run only when exactly one of
            // 83 and 84 is set.
            if (Is86FileImported || IsPDFFileImported || (Is84FileImported && Is83FileImported))
            {
                AllowedExtensions.Clear();
            }
            else if (Is83FileImported)
            {
                // Example: with Is83FileImported set and a .p83 file name, this removes .d83, .p83
                // and .x83, then the file-name pass drops every .d and .x entry, leaving
                // AllowedExtensions as .p84 and .p86 and CurrentGAEBExtension as .p83, .p84 and
                // .p86.
                AllowedExtensions.RemoveAll(ext => ext.EndsWith("83", StringComparison.OrdinalIgnoreCase));
            }
            else if (Is84FileImported)
            {
                AllowedExtensions.RemoveAll(ext => ext.EndsWith("84", StringComparison.OrdinalIgnoreCase));
            }

            // These run even when AllowedExtensions was just emptied, so CurrentGAEBExtension is
            // still narrowed to the letter family of the imported files.
            FilterIncompatibleExtensions(Imported83FileName);
            FilterIncompatibleExtensions(Imported84FileName);
            FilterIncompatibleExtensions(Imported86FileName);
        }

        private void FilterIncompatibleExtensions(string importedFileName)
        {
            if (string.IsNullOrWhiteSpace(importedFileName))
            {
                return;
            }

            string extension = Path.GetExtension(importedFileName).ToLower();
            string[] prefixesToRemove;

            // The checks run in the order p, then d, so an extension containing neither falls to
            // the last branch and keeps only the .x family.
            if (extension.Contains("p"))
            {
                prefixesToRemove = new[] { ".d", ".x" };
            }
            else if (extension.Contains("d"))
            {
                prefixesToRemove = new[] { ".p", ".x" };
            }
            else
            {
                prefixesToRemove = new[] { ".d", ".p" };
            }

            CurrentGAEBExtension.RemoveAll(e => prefixesToRemove.Any(p => e.StartsWith(p, StringComparison.OrdinalIgnoreCase)));
            AllowedExtensions.RemoveAll(e => prefixesToRemove.Any(p => e.StartsWith(p, StringComparison.OrdinalIgnoreCase)));
        }

        public void MarkFileTypeImported(GAEB.GAEBTYPE gaebType)
        {
            switch (gaebType)
            {
                case GAEB.GAEBTYPE.AUFTRAGSERTEILUNG:
                    Is86FileImported = true;
                    break;
                case GAEB.GAEBTYPE.ANGEBOTSAUFFORDERUNG:
                    Is83FileImported = true;
                    break;
                case GAEB.GAEBTYPE.ANGEBOTSABGABE:
                    Is84FileImported = true;
                    break;
                default:
                    break;
            }
            // Recomputes even for an unhandled type, so the lists match the current flags after
            // every call.
            ChangeAllowedExtensions();
        }

        public void ResetImports()
        {
            // Reset all flags to their initial values.
            Is83FileImported = false;
            Imported83FileName = String.Empty;

            Is84FileImported = false;
            Imported84FileName = String.Empty;

            Is86FileImported = false;
            Imported86FileName = String.Empty;

            IsPDFFileImported = false;
            ImportedPDFFileName = String.Empty;

            // Reapply any rules after resetting the flags.
            ChangeAllowedExtensions();
        }
    }
}
