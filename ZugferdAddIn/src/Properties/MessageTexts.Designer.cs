namespace ZugferdAddIn.Properties {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von gebietsschemaabhängigen Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MessageTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageTexts() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZugferdAddIn.Properties.MessageTexts", typeof(MessageTexts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF kann nicht geöffnet werden ähnelt.
        /// </summary>
        public static string ExportData_MissingPDFViewer_Label {
            get {
                return ResourceManager.GetString("ExportData_MissingPDFViewer_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die exportierte PDF-Datei konnte nicht geöffnet werden. Bitte installieren Sie ein Programm zum Anzeigen von PDF-Dateien. ähnelt.
        /// </summary>
        public static string ExportData_MissingPDFViewer_Text {
            get {
                return ResourceManager.GetString("ExportData_MissingPDFViewer_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die ZUGFeRD-Rechnung konnte nicht erstellt werden:  ähnelt.
        /// </summary>
        public static string ExportError_Text {
            get {
                return ResourceManager.GetString("ExportError_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Export ähnelt.
        /// </summary>
        public static string ExportError_Title {
            get {
                return ResourceManager.GetString("ExportError_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein Firmenprofil mit diesem Namen ist bereits vorhanden. Bitte wählen Sie einen anderen Namen. ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyAdd_Text {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyAdd_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenprofil vorhanden ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyAdd_Title {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyAdd_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Soll das ausgewählte Firmenprofil wirklich gelöscht werden? ähnelt.
        /// </summary>
        public static string GeneralSettings_RemoveCompany_Text {
            get {
                return ResourceManager.GetString("GeneralSettings_RemoveCompany_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenprofil löschen ähnelt.
        /// </summary>
        public static string GeneralSettings_RemoveCompany_Title {
            get {
                return ResourceManager.GetString("GeneralSettings_RemoveCompany_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsvorlage auswählen ähnelt.
        /// </summary>
        public static string GeneralSettings_Template_FileDialogTitle {
            get {
                return ResourceManager.GetString("GeneralSettings_Template_FileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Vorlage konnte nicht importiert werden: ähnelt.
        /// </summary>
        public static string GeneralSettings_TemplateError {
            get {
                return ResourceManager.GetString("GeneralSettings_TemplateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Vorlagenimport ähnelt.
        /// </summary>
        public static string GeneralSettings_TemplateErrorTitle {
            get {
                return ResourceManager.GetString("GeneralSettings_TemplateErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Import der GAEB-Datei ist ein Fehler aufgetreten: ähnelt.
        /// </summary>
        public static string ImportGaeb_CriticalError_Text {
            get {
                return ResourceManager.GetString("ImportGaeb_CriticalError_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim GAEB-Import ähnelt.
        /// </summary>
        public static string ImportGAEB_CriticalError_Title {
            get {
                return ResourceManager.GetString("ImportGAEB_CriticalError_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Preise (D84) konnten nicht mit dem Leistungsverzeichnis (D83) zusammengeführt werden: ähnelt.
        /// </summary>
        public static string ImportGAEB_ErrorMergeImport_Text {
            get {
                return ResourceManager.GetString("ImportGAEB_ErrorMergeImport_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die GAEB-Daten konnten nicht in die Arbeitsmappe geschrieben werden: ähnelt.
        /// </summary>
        public static string ImportGAEB_ErrorWriteToExcel_Text {
            get {
                return ResourceManager.GetString("ImportGAEB_ErrorWriteToExcel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie einen gültigen Lizenzschlüssel ein. ähnelt.
        /// </summary>
        public static string License_Text {
            get {
                return ResourceManager.GetString("License_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz ungültig ähnelt.
        /// </summary>
        public static string License_Title {
            get {
                return ResourceManager.GetString("License_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Lizenzschlüssel konnte nicht aktiviert werden. Er ist ungültig oder wird bereits auf einem anderen Rechner verwendet. ähnelt.
        /// </summary>
        public static string LicenseInUse_Text {
            get {
                return ResourceManager.GetString("LicenseInUse_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivierung fehlgeschlagen ähnelt.
        /// </summary>
        public static string LicenseInUse_Title {
            get {
                return ResourceManager.GetString("LicenseInUse_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Lizenzserver ist nicht erreichbar. Bitte prüfen Sie Ihre Internetverbindung und versuchen Sie es erneut. ähnelt.
        /// </summary>
        public static string LicenseOnlineCheck_Text {
            get {
                return ResourceManager.GetString("LicenseOnlineCheck_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Verbindung zum Lizenzserver ähnelt.
        /// </summary>
        public static string LicenseOnlineCheck_Title {
            get {
                return ResourceManager.GetString("LicenseOnlineCheck_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für das gewählte Profil sind nicht alle Pflichtfelder ausgefüllt. Möchten Sie trotzdem speichern? ähnelt.
        /// </summary>
        public static string MissingRequiredData_Text {
            get {
                return ResourceManager.GetString("MissingRequiredData_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pflichtangaben fehlen ähnelt.
        /// </summary>
        public static string MissingRequiredData_Title {
            get {
                return ResourceManager.GetString("MissingRequiredData_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollen alle Eingaben zurückgesetzt werden? ähnelt.
        /// </summary>
        public static string ResetData_Text {
            get {
                return ResourceManager.GetString("ResetData_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingaben zurücksetzen ähnelt.
        /// </summary>
        public static string ResetData_Title {
            get {
                return ResourceManager.GetString("ResetData_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungen am Firmenprofil speichern: ähnelt.
        /// </summary>
        public static string SaveCompanyProfile_Text {
            get {
                return ResourceManager.GetString("SaveCompanyProfile_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenprofil speichern ähnelt.
        /// </summary>
        public static string SaveCompanyProfile_Title {
            get {
                return ResourceManager.GetString("SaveCompanyProfile_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auf dem Rechnungsblatt fehlen Positionen, oder Positionsnummern in Spalte A fehlen bzw. sind doppelt vergeben. ähnelt.
        /// </summary>
        public static string UI_MissingPOS_Text {
            get {
                return ResourceManager.GetString("UI_MissingPOS_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Positionsnummern fehlerhaft ähnelt.
        /// </summary>
        public static string UI_MissingPOS_Title {
            get {
                return ResourceManager.GetString("UI_MissingPOS_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde nur ein Leistungsverzeichnis (D83) ohne Preise importiert. Soll die Rechnung trotzdem erstellt werden? ähnelt.
        /// </summary>
        public static string UI_OnCreateInvoice_DA83 {
            get {
                return ResourceManager.GetString("UI_OnCreateInvoice_DA83", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden nur Preise (D84) ohne Leistungsverzeichnis importiert. Soll die Rechnung trotzdem erstellt werden? ähnelt.
        /// </summary>
        public static string UI_OnCreateInvoice_DA84 {
            get {
                return ResourceManager.GetString("UI_OnCreateInvoice_DA84", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnung erstellen ähnelt.
        /// </summary>
        public static string UI_OnCreateInvoice_Label {
            get {
                return ResourceManager.GetString("UI_OnCreateInvoice_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde keine GAEB-Datei importiert. Soll die Rechnung trotzdem erstellt werden? ähnelt.
        /// </summary>
        public static string UI_OnCreateInvoice_None {
            get {
                return ResourceManager.GetString("UI_OnCreateInvoice_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die wurde nicht gefunden. ähnelt.
        /// </summary>
        public static string UI_OnCreateInvoice_RessourceNotFound {
            get {
                return ResourceManager.GetString("UI_OnCreateInvoice_RessourceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Prüfung konnte nicht gestartet werden. ähnelt.
        /// </summary>
        public static string Validator_Init_Error {
            get {
                return ResourceManager.GetString("Validator_Init_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Prüfung der Rechnung ist ein Fehler aufgetreten: ähnelt.
        /// </summary>
        public static string Validator_ValidationResult_CriticalError {
            get {
                return ResourceManager.GetString("Validator_ValidationResult_CriticalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Link konnte nicht geöffnet werden. ähnelt.
        /// </summary>
        public static string WindowAbout_Error_Text {
            get {
                return ResourceManager.GetString("WindowAbout_Error_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string WindowAbout_Error_Title {
            get {
                return ResourceManager.GetString("WindowAbout_Error_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei wurde nicht gefunden: ähnelt.
        /// </summary>
        public static string WindowAbout_FileNotFound_Text {
            get {
                return ResourceManager.GetString("WindowAbout_FileNotFound_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei nicht gefunden ähnelt.
        /// </summary>
        public static string WindowAbout_FileNotFound_Title {
            get {
                return ResourceManager.GetString("WindowAbout_FileNotFound_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Prüfbericht konnte nicht geöffnet werden. Es ist kein Programm zum Anzeigen installiert. ähnelt.
        /// </summary>
        public static string WindowCheck_NoBrowser_Text {
            get {
                return ResourceManager.GetString("WindowCheck_NoBrowser_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfbericht öffnen ähnelt.
        /// </summary>
        public static string WindowCheck_NoBrowser_Title {
            get {
                return ResourceManager.GetString("WindowCheck_NoBrowser_Title", resourceCulture);
            }
        }
    }
}
