/*
 * Backs the side import window. It accepts dropped or chosen GAEB files, works out each file's
 * type, passes the file to the GAEB importer and records the result in the import manager state.
 * That state (stored paths, imported flags, allowed extensions) lives in the import manager held
 * by ImportManagerService, and the window geometry lives in the general settings. This view model
 * only reads and writes through both. ValidateFiles and DropErrorText supply the verdict and
 * message for a drop. Each GAEB import and each removal then recomputes the allowed extensions,
 * refreshes the bindings and saves the import state.
 */
using System;
using System.IO;
using System.Linq;
using System.IO.Enumeration;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows;

using ZugferdAddIn.Properties;
using ZugferdAddIn.UI.Core;
using ZugferdAddIn.GAEB;


namespace ZugferdAddIn.UI.ViewModel
{
    /// <summary>
    /// Repräsentiert den ViewModel für das seitliche Importvorgangintegratorfenster.
    /// </summary>
    public class SideViewViewModel : ObservableObject, IDisposable
    {
        public ICommand CancelCommand { get; }
        public ICommand RemoveFile { get; }

        /// <summary>
        /// The parser runs the actual GAEB imports. The two services own all state this view model
        /// shows, and none of it is copied here.
        /// </summary>
        private readonly ImportGAEB _parser;
        private readonly ImportManagerService _importManagerService;
        private readonly GeneralSettingsService _generalSettingsService;

        /// <summary>
        /// The stored import state is loaded before anything else, because every flag, name and
        /// extension list below reads it directly.
        /// </summary>
        public SideViewViewModel(ImportGAEB parser, ImportManagerService manager, GeneralSettingsService generalSettingsService)
        {
            _parser = parser;
            _importManagerService = manager;
            _generalSettingsService = generalSettingsService;
            _importManagerService.LoadImportManagerData();
            CancelCommand = new RelayCommand(ExecuteCancel);
            RemoveFile = new RelayCommand(ExecuteRemove);
            try
            {
                // Slot 0 holds the window's left position, and a null there makes the stored
                // window geometry reset. Any exception from this check or the reset is ignored, so
                // construction still completes.
                if (_generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[0] == null)
                {
                    _generalSettingsService._GeneralSettingsData.resetSideWindow();
                }
            }
            catch { }
        }

        /// <summary>
        /// Gibt true zurück, wenn eine D83-Datei importiert wurde
        /// </summary>
        public bool Is83FileImported { get { return _importManagerService._ImportManager.Is83FileImported; } }
        /// <summary>
        /// Gibt true zurück, wenn eine D84-Datei importiert wurde
        /// </summary>
        public bool Is84FileImported { get { return _importManagerService._ImportManager.Is84FileImported; } }
        /// <summary>
        /// Gibt true zurück, wenn eine D86-Datei importiert wurde
        /// </summary>
        public bool Is86FileImported { get { return _importManagerService._ImportManager.Is86FileImported; } }
        /// <summary>
        /// Gibt true zurück, wenn der Importvorgang abgeschlossen ist
        /// </summary>
        public bool IsImportCompleted
        {
            get
            {
                // Because && binds tighter than ||, the import counts as complete with the 86 flag
                // alone or with both the 83 and 84 flags. With only the 83 flag set, the result is
                // false.
                if (Is86FileImported || Is84FileImported && Is83FileImported)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gibt den Namen der importierten D83-Datei zurück oder legt diesen fest
        /// </summary>
        public string Imported83Name
        {
            // The getter shows only the last segment of the stored path. The setter stores the
            // value as given, and HandleImport passes full paths, which the paired import later
            // reads back.
            get { return Path.GetFileName(_importManagerService._ImportManager.Imported83FileName); }
            set { _importManagerService._ImportManager.Imported83FileName = value; OnPropertyChanged(nameof(Imported83Name)); }
        }

        /// <summary>
        /// Gibt den Namen der importierten D84-Datei zurück oder legt diesen fest
        /// </summary>
        public string Imported84Name
        {
            get { return Path.GetFileName(_importManagerService._ImportManager.Imported84FileName); }
            set { _importManagerService._ImportManager.Imported84FileName = value; OnPropertyChanged(nameof(Imported84Name)); }
        }

        /// <summary>
        /// Gibt den Namen der importierten D86-Datei zurück oder legt diesen fest
        /// </summary>
        public string Imported86Name
        {
            get { return Path.GetFileName(_importManagerService._ImportManager.Imported86FileName); }
            set { _importManagerService._ImportManager.Imported86FileName = value; OnPropertyChanged(nameof(Imported86Name)); }
        }
        /// <summary>
        /// Prüft ob die Datei mit ihren Endungen zu den Erlaubten Gaeb-Dateien gehört
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileAllowed(string filePath)
        {
            // A null or empty path is rejected before Path.GetExtension is reached.
            if (string.IsNullOrEmpty(filePath)) return false;

            // The extension is lowercased first, so ".X83" and ".x83" are treated the same.
            string ext = Path.GetExtension(filePath).ToLower();
            return _importManagerService._ImportManager.AllowedExtensions.Contains(ext);
        }
        /// <summary>
        /// Prüft ob die Datei von der Anwendung unterstützt wird
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileSupported(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return false;

            string ext = Path.GetExtension(filePath).ToLower();
            // Same check as IsFileAllowed, but against the supported list. A supported file can
            // still be disallowed, for example when the allowed list has been narrowed after an
            // import.
            return _importManagerService._ImportManager.SupportedExtensions.Contains(ext);
        }
        /// <summary>
        /// Prüft ob die Datei die Endung der Aktuellen Gaeb-Version hat
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileCurrentGAEBVersion(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return false;

            string ext = Path.GetExtension(filePath).ToLower();
            // Same check against the extensions of the current GAEB version. ValidateFiles uses it
            // to tell a version mismatch apart from other rejections.
            return _importManagerService._ImportManager.CurrentGAEBExtension.Contains(ext);
        }
        /// <summary>
        /// handelt droppen auf dem importFenster
        /// </summary>
        /// <param name="filePath"></param>
        public void HandleImport(string filePath)
        {
            // A file that is not allowed is ignored without feedback here. The explanation comes
            // from DropErrorText.
            if (!IsFileAllowed(filePath))
            {
                return;
            }

            // A PDF passes the allowed check but does nothing further here: no import, no flag
            // change, no save.
            if (Path.GetExtension(filePath).ToLower() != ".pdf")
            {
                var type = GAEBDefinition.CheckGAEBType(filePath);
                if (type == GAEBTYPE.ANGEBOTSAUFFORDERUNG)
                {
                    // The path is stored before any import call, because the paired import reads
                    // both full paths back from the import manager.
                    Imported83Name = filePath;
                    // If the matching 84 file is already present, both files are imported together
                    // with prices. Otherwise the 83 file is imported alone.
                    if (!string.IsNullOrWhiteSpace(Imported84Name))
                    {
                        _parser.ImportGaebWithPricesAsync(_importManagerService._ImportManager.Imported83FileName, _importManagerService._ImportManager.Imported84FileName);
                    }
                    else
                    {
                        _parser.ImportGaebFile(filePath, null);
                    }
                    // The flag is set after the import call, so ChangeAllowedExtensions below sees
                    // the new file as present.
                    _importManagerService._ImportManager.Is83FileImported = true;
                }
                else if (type == GAEBTYPE.ANGEBOTSABGABE)
                {
                    Imported84Name = filePath;
                    // This mirrors the 83 branch: with an 83 file present the pair is imported
                    // with prices, otherwise the 84 file is imported alone.
                    if (!string.IsNullOrWhiteSpace(Imported83Name))
                    {
                        _parser.ImportGaebWithPricesAsync(_importManagerService._ImportManager.Imported83FileName, _importManagerService._ImportManager.Imported84FileName);
                    }
                    else
                    {
                        _parser.ImportGaebFile(filePath, null);
                    }
                    _importManagerService._ImportManager.Is84FileImported = true;
                }
                else if (type == GAEBTYPE.AUFTRAGSERTEILUNG)
                {
                    // An 86 file is never paired and is always imported on its own.
                    Imported86Name = filePath;
                    _parser.ImportGaebFile(filePath, null);
                    _importManagerService._ImportManager.Is86FileImported = true;
                }



                // A type that matches none of the three branches still reaches this point, so the
                // extensions are recomputed and the state saved without any change.
                _importManagerService._ImportManager.ChangeAllowedExtensions();//Update the file extensions we allow based on if its already there or not
                UpdateUI();

                // Saving comes last, after names, flags and allowed extensions have all been
                // updated.
                _importManagerService.SaveImportManagerData();
            }
        }
        /// <summary>
        /// liefert den Erklärungstext falls eine falsche Datei gedropped wird
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string DropErrorText(string filePath)
        {
            string ext = Path.GetExtension(filePath).ToLower();
            // The checks run in the order 86, 83, 84, and the first match picks the text. Example:
            // with the 83 flag set, dropping a file whose extension contains "83" returns the D83
            // text. Anything unmatched gets the general error text.
            if (_importManagerService._ImportManager.Is86FileImported || (_importManagerService._ImportManager.Is83FileImported && _importManagerService._ImportManager.Is84FileImported))
            {
                // This is a substring match on the extension, so both ".x86" and ".d86" match.
                if (ext.Contains("86"))
                {
                    return FormTexts.ImportWindow_DropText_D86;
                }
            }

            if (_importManagerService._ImportManager.Is83FileImported)
            {
                if (ext.Contains("83"))
                {
                    return FormTexts.ImportWindow_DropText_D83;
                }
            }
            if (_importManagerService._ImportManager.Is84FileImported)
            {
                if (ext.Contains("84"))
                {
                    return FormTexts.ImportWindow_DropText_D84;
                }
            }

            return FormTexts.ImportWindow_Error;
        }

        /// <summary>
        /// Decides whether a set of dropped files can be imported together, and otherwise picks the
        /// message to show. The first matching rule below wins.
        /// </summary>
        internal (bool valid, string reason) ValidateFiles(string[] files)
        {
            // Null or no files count as invalid, with an empty reason, so no message appears.
            if (files == null || files.Length == 0)
            {
                return (false, string.Empty);
            }

            bool allAllowed = true;
            bool allSupported = true;
            bool allCurrentGaeb = true;
            string reason = string.Empty;

            // Each file is checked against all three lists. A flag turns false on the first
            // failure, and the loop still visits every file.
            foreach (string file in files)
            {
                if (!IsFileAllowed(file))
                {
                    allAllowed = false;
                }
                if (!IsFileSupported(file)) allSupported = false;
                if (!IsFileCurrentGAEBVersion(file)) allCurrentGaeb = false;

            }
            // check if all extensions are unique
            bool duplicateExtensions = files?.Select(p => Path.GetExtension(p)).GroupBy(ext => ext.Length >= 2 ? ext.Substring(ext.Length - 2) : ext, StringComparer.OrdinalIgnoreCase).Any(g => g.Count() > 1) == true;
            // Valid only when every file is allowed, no two files share a group and every file has
            // the current version's extension.
            if (allAllowed && !duplicateExtensions && allCurrentGaeb)
            {
                return (true, string.Empty);
            }
            else if (allAllowed & duplicateExtensions)
            {
                // All files are allowed but two of them share a type, so the duplicate message is
                // returned.
                string errorMessage = files.Length > 1 ? FormTexts.ImportWindow_Validate_Duplicate : "";
                return (false, errorMessage);
            }
            else if (!allAllowed & allSupported & allCurrentGaeb)
            {
                // Supported files of the current version that are not in the allowed list, which
                // ChangeAllowedExtensions recomputes after each import or removal, get the
                // "present" message.
                return (false, !string.IsNullOrEmpty(reason) ? reason : FormTexts.ImportWindow_Validate_present);
            }
            else if (!allCurrentGaeb & allSupported)
            {
                // Files are supported but at least one is not of the current GAEB version.
                return (false, FormTexts.ImportWindow_Validate_DifferentGAEB);
            }
            // The remaining cases, such as an extension missing from the supported list, get the
            // not-supported message.
            return (false, FormTexts.ImportWindow_Validate_NotSupported);
        }

        /// <summary>
        /// The flag properties read straight from the import manager and raise no notification
        /// themselves. This method must run after they change for bound controls to refresh, and
        /// IsImportCompleted is included because it is derived from the flags.
        /// </summary>
        public void UpdateUI()
        {
            OnPropertyChanged(nameof(Is83FileImported));
            OnPropertyChanged(nameof(Is84FileImported));
            OnPropertyChanged(nameof(Is86FileImported));
            OnPropertyChanged(nameof(IsImportCompleted));
        }

        /// <summary>
        /// The window geometry is a four-slot array: 0 is left, 1 is top, 2 is width and 3 is
        /// height. These setters write into the settings object without raising change events and
        /// without saving.
        /// </summary>
        public double? WindowWidth
        {
            get { return _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[2]; }
            set { _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[2] = value; }
        }
        public double? WindowHeight
        {
            get { return _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[3]; }
            set { _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[3] = value; }
        }
        public double? WindowLeft
        {
            get { return _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[0]; }
            set { _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[0] = value; }
        }
        public double? WindowTop
        {
            get { return _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[1]; }
            set { _generalSettingsService._GeneralSettingsData.SideWindowPosAndSize[1] = value; }
        }

        public string DialogFilter //-> Like this: "Text Files|*.txt;*.gaeb;*.xyz|PDF Files|*.pdf|All Files|*.*";
        {
            get
            {
                // With no allowed extensions the filter is an empty string.
                if (_importManagerService._ImportManager.AllowedExtensions.Count > 0)
                {
                    // Each extension becomes a wildcard. For example, ".x83" and ".pdf" give
                    // "Importdaten|*.x83;*.pdf".
                    var wildcards = _importManagerService._ImportManager.AllowedExtensions.Select(ext => $"*{ext}");

                    // Wir verbinden sie mit Semikolons (;)
                    string extensionsJoined = string.Join(";", wildcards);

                    return "Importdaten|" + extensionsJoined;// -> Like this: "Text Files|*.txt;*.gaeb;*.xyz|PDF Files|*.pdf|All Files|*.*";
                }
                return string.Empty;
            }
        }



        //Methods
        private void ExecuteCancel(object parameter)
        {
            // The command parameter must be the window itself; any other parameter is ignored.
            if (parameter is Window window)
            {
                window.Close();
            }
        }

        private void ExecuteRemove(object parameter)
        {
            // The parameter is expected to be the type code "83", "84" or "86". Removal clears
            // that stored path and its flag; the imported data is not touched here.
            var res = parameter as string;
            if (res != null)
            {
                switch (res)
                {
                    case "83":
                        Imported83Name = string.Empty;
                        _importManagerService._ImportManager.Is83FileImported = false;
                        break;
                    case "84":
                        Imported84Name = string.Empty;
                        _importManagerService._ImportManager.Is84FileImported = false;
                        break;
                    case "86":
                        Imported86Name = string.Empty;
                        _importManagerService._ImportManager.Is86FileImported = false;
                        break;
                }
                // A string matching no case still saves and refreshes without changing anything. A
                // null or non-string parameter does nothing.
                _importManagerService.SaveImportManagerData();


                _importManagerService._ImportManager.ChangeAllowedExtensions();
                UpdateUI();
            }
        }

        public void Dispose()
        {

        }
    }
}
