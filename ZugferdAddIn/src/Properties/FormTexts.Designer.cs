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
    public class FormTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormTexts() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZugferdAddIn.Properties.FormTexts", typeof(FormTexts).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die 
        ///Das Lieferdatum ist nicht im gültigen Format angegeben. yyyy-MM-dd wird erwartet. ähnelt.
        /// </summary>
        public static string ActualDeliveryDate_Error {
            get {
                return ResourceManager.GetString("ActualDeliveryDate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liefertag (optional) ähnelt.
        /// </summary>
        public static string ActualDeliveryDate_Label {
            get {
                return ResourceManager.GetString("ActualDeliveryDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das tatsächliche Lieferdatum ist der Kalendertag, an dem die Lieferung der Waren an den rechtlichen Käufer abgeschlossen wurde. ähnelt.
        /// </summary>
        public static string ActualDeliveryDate_Tooltip {
            get {
                return ResourceManager.GetString("ActualDeliveryDate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string AdditionalCharges_AddButton {
            get {
                return ResourceManager.GetString("AdditionalCharges_AddButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschlagssatz muss eine positive Zahl sein ähnelt.
        /// </summary>
        public static string AdditionalCharges_Amount_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_Amount_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschlagssatz ähnelt.
        /// </summary>
        public static string AdditionalCharges_Amount_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_Amount_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basisbetrag ähnelt.
        /// </summary>
        public static string AdditionalCharges_Amount_Placeholder {
            get {
                return ResourceManager.GetString("AdditionalCharges_Amount_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der zuschlagsbetrag. ähnelt.
        /// </summary>
        public static string AdditionalCharges_Amount_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_Amount_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basisbetrag muss eine positive Zahl sein ähnelt.
        /// </summary>
        public static string AdditionalCharges_BasePrice_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_BasePrice_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basisbetrag ähnelt.
        /// </summary>
        public static string AdditionalCharges_BasePrice_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_BasePrice_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschlagssatz ähnelt.
        /// </summary>
        public static string AdditionalCharges_BasePrice_Placeholder {
            get {
                return ResourceManager.GetString("AdditionalCharges_BasePrice_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Basisbetrag, der in Dezimalzahlen ohne Währungszeichen angegeben ist. ähnelt.
        /// </summary>
        public static string AdditionalCharges_BasePrice_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_BasePrice_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für zuschlag / rabatt ist ungültig ähnelt.
        /// </summary>
        public static string AdditionalCharges_ChargeType_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_ChargeType_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufschläge/Nachlässe auf Rechnungsebene ähnelt.
        /// </summary>
        public static string AdditionalCharges_ChargeType_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_ChargeType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Typ des zuschlag / rabatt ähnelt.
        /// </summary>
        public static string AdditionalCharges_ChargeType_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_ChargeType_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betrag ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_Amount {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_Amount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basisbetrag ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_BasePrice {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_BasePrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_Id {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozentsatz ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_Percentage {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_Percentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_Reason {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_Reason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_Type {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt-Satz ähnelt.
        /// </summary>
        public static string AdditionalCharges_Grid_VAT {
            get {
                return ResourceManager.GetString("AdditionalCharges_Grid_VAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschläge / Nachlässe ähnelt.
        /// </summary>
        public static string AdditionalCharges_Header {
            get {
                return ResourceManager.GetString("AdditionalCharges_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können Sie Zuschläge oder Nachlässe auf Rechnungsebene eingeben. Diese werden in der Rechnung angegeben. ähnelt.
        /// </summary>
        public static string AdditionalCharges_Intro {
            get {
                return ResourceManager.GetString("AdditionalCharges_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozentsatz muss eine positive Zahl sein ähnelt.
        /// </summary>
        public static string AdditionalCharges_Percentage_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_Percentage_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozentsatz ähnelt.
        /// </summary>
        public static string AdditionalCharges_Percentage_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_Percentage_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 19 ähnelt.
        /// </summary>
        public static string AdditionalCharges_Percentage_Placeholder {
            get {
                return ResourceManager.GetString("AdditionalCharges_Percentage_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als Basis für die Berechnung wird der hier geltende Prozentsatz angegeben. Bitte geben Sie den Prozentsatz ohne das Prozentzeichen an. ähnelt.
        /// </summary>
        public static string AdditionalCharges_Percentage_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_Percentage_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Grund ist ungültig ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonCode_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Code ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonCode_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Code / die Codenummer, die den Grund für den Zuschlag/Nachlass angibt. ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonCode_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reason muss gefüllt sein ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonText_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonText_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonText_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonText_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Rabatt ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonText_Placeholder {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonText_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Grund ist die geläufige Bezeichnung, die den Grund angibt. ähnelt.
        /// </summary>
        public static string AdditionalCharges_ReasonText_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_ReasonText_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der angegebene Wert ist kein gültiger mehrwertsteuersatz ähnelt.
        /// </summary>
        public static string AdditionalCharges_VAT_Error {
            get {
                return ResourceManager.GetString("AdditionalCharges_VAT_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt-Satz ähnelt.
        /// </summary>
        public static string AdditionalCharges_VAT_Label {
            get {
                return ResourceManager.GetString("AdditionalCharges_VAT_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeiner Mehrwertsteuersatz (in Prozent) für den Rabatt zu verwenden ähnelt.
        /// </summary>
        public static string AdditionalCharges_VAT_Tooltip {
            get {
                return ResourceManager.GetString("AdditionalCharges_VAT_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string AdvancedPayment_AddButton {
            get {
                return ResourceManager.GetString("AdvancedPayment_AddButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die granularer Ablauf (z.B. MwSt.-Fälligkeit: Lieferdatum) - Detail: Jahr und Monat (yyyy-MM) + Abrechnungszeitraum (yyyy-MM-dd -&gt; yyyy-MM-dd) ähnelt.
        /// </summary>
        public static string AdvancedPayment_AdditionalText_Label {
            get {
                return ResourceManager.GetString("AdvancedPayment_AdditionalText_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2025-09(2025-09-01  -&gt;  2025-09-30) ähnelt.
        /// </summary>
        public static string AdvancedPayment_AdditionalText_Placeholder {
            get {
                return ResourceManager.GetString("AdvancedPayment_AdditionalText_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Man kann eine Textangabe für den granulareren Leistungsablauf machen, welche den Abrechnungszeitraum detailliert angibt. Beispiel: Die MwSt. wird nicht nach der vereinbarten Mehrwertsteuer berechnet, sondern nach der Lieferzeit(-raum). Detail: Jahr und Monat der Fälligkeit (ebenso das Datum der Teilzahlung, Anmerkung d.Red.) + Abrechnungszeitraum. ähnelt.
        /// </summary>
        public static string AdvancedPayment_AdditionalText_Tooltip {
            get {
                return ResourceManager.GetString("AdvancedPayment_AdditionalText_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Betrag ist ungültig ähnelt.
        /// </summary>
        public static string AdvancedPayment_Amount_Error {
            get {
                return ResourceManager.GetString("AdvancedPayment_Amount_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betrag ähnelt.
        /// </summary>
        public static string AdvancedPayment_Amount_Label {
            get {
                return ResourceManager.GetString("AdvancedPayment_Amount_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 1000.00 ähnelt.
        /// </summary>
        public static string AdvancedPayment_Amount_Placeholder {
            get {
                return ResourceManager.GetString("AdvancedPayment_Amount_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Teilzahlung ähnelt.
        /// </summary>
        public static string AdvancedPayment_Amount_Tooltip {
            get {
                return ResourceManager.GetString("AdvancedPayment_Amount_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Granularer Ablauf ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_AdditionalText {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_AdditionalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betrag ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_Amount {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_Amount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_Id {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsnummer ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_InvoiceNumber {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_InvoiceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_Name {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsdatum ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_PaymentDate {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_PaymentDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt-Satz ähnelt.
        /// </summary>
        public static string AdvancedPayment_Grid_VAT {
            get {
                return ResourceManager.GetString("AdvancedPayment_Grid_VAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahlungen / Teilzahlungen ähnelt.
        /// </summary>
        public static string AdvancedPayment_Header {
            get {
                return ResourceManager.GetString("AdvancedPayment_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können Sie Anzahlungen/Teilzahlungen eingeben. Diese werden in der Rechnung abgezogen. ähnelt.
        /// </summary>
        public static string AdvancedPayment_Intro {
            get {
                return ResourceManager.GetString("AdvancedPayment_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Rechnungsnummer ist ungültig ähnelt.
        /// </summary>
        public static string AdvancedPayment_InvoiceNumber_Error {
            get {
                return ResourceManager.GetString("AdvancedPayment_InvoiceNumber_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsnummer ähnelt.
        /// </summary>
        public static string AdvancedPayment_InvoiceNumber_Label {
            get {
                return ResourceManager.GetString("AdvancedPayment_InvoiceNumber_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsnummer ähnelt.
        /// </summary>
        public static string AdvancedPayment_InvoiceNumber_Placeholder {
            get {
                return ResourceManager.GetString("AdvancedPayment_InvoiceNumber_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CindyCreditnoteForPrepayment_1 ähnelt.
        /// </summary>
        public static string AdvancedPayment_InvoiceNumber_Tooltip {
            get {
                return ResourceManager.GetString("AdvancedPayment_InvoiceNumber_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Name ist ungültig ähnelt.
        /// </summary>
        public static string AdvancedPayment_Name_Error {
            get {
                return ResourceManager.GetString("AdvancedPayment_Name_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string AdvancedPayment_Name_Label {
            get {
                return ResourceManager.GetString("AdvancedPayment_Name_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. PR 7899843 ähnelt.
        /// </summary>
        public static string AdvancedPayment_Name_Placeholder {
            get {
                return ResourceManager.GetString("AdvancedPayment_Name_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Identifikation der Zahlung oder der Referenznummer ähnelt.
        /// </summary>
        public static string AdvancedPayment_Name_Tooltip {
            get {
                return ResourceManager.GetString("AdvancedPayment_Name_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Zahlungsdatum ist ungültig ähnelt.
        /// </summary>
        public static string AdvancedPayment_PaymentDate_Error {
            get {
                return ResourceManager.GetString("AdvancedPayment_PaymentDate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsdatum ähnelt.
        /// </summary>
        public static string AdvancedPayment_PaymentDate_Label {
            get {
                return ResourceManager.GetString("AdvancedPayment_PaymentDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telzahlung Zahlungsdatum ähnelt.
        /// </summary>
        public static string AdvancedPayment_PaymentDate_Tooltip {
            get {
                return ResourceManager.GetString("AdvancedPayment_PaymentDate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für MwSt-Satz muss (19,7,...) ist ungültig ähnelt.
        /// </summary>
        public static string AdvancedPayment_VATRate_Error {
            get {
                return ResourceManager.GetString("AdvancedPayment_VATRate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt-Satz ähnelt.
        /// </summary>
        public static string AdvancedPayment_VATRate_Label {
            get {
                return ResourceManager.GetString("AdvancedPayment_VATRate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KK Steuerpflichtiger Ort der Leistung in der Tschechischen Republik ähnelt.
        /// </summary>
        public static string AdvancedPayment_VATRate_Tooltip {
            get {
                return ResourceManager.GetString("AdvancedPayment_VATRate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dunkles Design ähnelt.
        /// </summary>
        public static string Appearance_DarkTheme {
            get {
                return ResourceManager.GetString("Appearance_DarkTheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Design ähnelt.
        /// </summary>
        public static string Appearance_Label {
            get {
                return ResourceManager.GetString("Appearance_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fenster zurückderen ähnelt.
        /// </summary>
        public static string Appearance_ResetWindowButton {
            get {
                return ResourceManager.GetString("Appearance_ResetWindowButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setzt das Ädnderungsfenster mit Position zurück und reaktiviert den Bearbeitungsmodus. ähnelt.
        /// </summary>
        public static string Appearance_ResetWindowInfo {
            get {
                return ResourceManager.GetString("Appearance_ResetWindowInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Käuferinformationen ähnelt.
        /// </summary>
        public static string Buyer_Header {
            get {
                return ResourceManager.GetString("Buyer_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die zusätzliche Straßenbezeichnung des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerAdditionalStreetName_Error {
            get {
                return ResourceManager.GetString("BuyerAdditionalStreetName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Straßenbezeichnung (Optional) ähnelt.
        /// </summary>
        public static string BuyerAdditionalStreetName_Label {
            get {
                return ResourceManager.GetString("BuyerAdditionalStreetName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B.Gebäude 1 ähnelt.
        /// </summary>
        public static string BuyerAdditionalStreetName_Placeholder {
            get {
                return ResourceManager.GetString("BuyerAdditionalStreetName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Straßenbezeichnung für den Käufer ähnelt.
        /// </summary>
        public static string BuyerAdditionalStreetName_Tooltip {
            get {
                return ResourceManager.GetString("BuyerAdditionalStreetName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert Wert für die AlternativAdresse des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerAlternativAdress_Error {
            get {
                return ResourceManager.GetString("BuyerAlternativAdress_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alternativadresse(l) (Optional) ähnelt.
        /// </summary>
        public static string BuyerAlternativAdress_Label {
            get {
                return ResourceManager.GetString("BuyerAlternativAdress_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1 Musterstraße 1a ähnelt.
        /// </summary>
        public static string BuyerAlternativAdress_Placeholder {
            get {
                return ResourceManager.GetString("BuyerAlternativAdress_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alternativadresse für den Käufer ähnelt.
        /// </summary>
        public static string BuyerAlternativAdress_Tooltip {
            get {
                return ResourceManager.GetString("BuyerAlternativAdress_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Ortsbezeichnung des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerCityName_Error {
            get {
                return ResourceManager.GetString("BuyerCityName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ort ähnelt.
        /// </summary>
        public static string BuyerCityName_Label {
            get {
                return ResourceManager.GetString("BuyerCityName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deutsch Ort ähnelt.
        /// </summary>
        public static string BuyerCityName_Placeholder {
            get {
                return ResourceManager.GetString("BuyerCityName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ortsbezeichnung des Käufers ähnelt.
        /// </summary>
        public static string BuyerCityName_Tooltip {
            get {
                return ResourceManager.GetString("BuyerCityName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Käuferkontakt ähnelt.
        /// </summary>
        public static string BuyerContact_Header {
            get {
                return ResourceManager.GetString("BuyerContact_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die E-Mail-Adresse ist ungültig ähnelt.
        /// </summary>
        public static string BuyerContactEmailAddress_Error {
            get {
                return ResourceManager.GetString("BuyerContactEmailAddress_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail ähnelt.
        /// </summary>
        public static string BuyerContactEmailAddress_Label {
            get {
                return ResourceManager.GetString("BuyerContactEmailAddress_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit einer Beispiel-E-Mail-Adresse.
        /// </summary>
        public static string BuyerContactEmailAddress_Placeholder {
            get {
                return ResourceManager.GetString("BuyerContactEmailAddress_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Adresse für den Käufer ähnelt.
        /// </summary>
        public static string BuyerContactEmailAddress_Tooltip {
            get {
                return ResourceManager.GetString("BuyerContactEmailAddress_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für Brefempfänger ist ungültig ähnelt.
        /// </summary>
        public static string BuyerContactPoint_Error {
            get {
                return ResourceManager.GetString("BuyerContactPoint_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brefempfänger (optional) ähnelt.
        /// </summary>
        public static string BuyerContactPoint_Label {
            get {
                return ResourceManager.GetString("BuyerContactPoint_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B.Rechnungseingang ähnelt.
        /// </summary>
        public static string BuyerContactPoint_Placeholder {
            get {
                return ResourceManager.GetString("BuyerContactPoint_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brefempfänger ähnelt.
        /// </summary>
        public static string BuyerContactPoint_Tooltip {
            get {
                return ResourceManager.GetString("BuyerContactPoint_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Telefonnummer ist ungültig ähnelt.
        /// </summary>
        public static string BuyerContactTelephoneNumber_Error {
            get {
                return ResourceManager.GetString("BuyerContactTelephoneNumber_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telefonnummer ähnelt.
        /// </summary>
        public static string BuyerContactTelephoneNumber_Label {
            get {
                return ResourceManager.GetString("BuyerContactTelephoneNumber_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit einer Beispiel-Telefonnummer.
        /// </summary>
        public static string BuyerContactTelephoneNumber_Placeholder {
            get {
                return ResourceManager.GetString("BuyerContactTelephoneNumber_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telefonnummer für den Käufer ähnelt.
        /// </summary>
        public static string BuyerContactTelephoneNumber_Tooltip {
            get {
                return ResourceManager.GetString("BuyerContactTelephoneNumber_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die ausgewählte LändercodeTezzt ist offenbar ungültig. ähnelt.
        /// </summary>
        public static string BuyerCountryCode_Error {
            get {
                return ResourceManager.GetString("BuyerCountryCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode ähnelt.
        /// </summary>
        public static string BuyerCountryCode_Label {
            get {
                return ResourceManager.GetString("BuyerCountryCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode des Käufers ähnelt.
        /// </summary>
        public static string BuyerCountryCode_Tooltip {
            get {
                return ResourceManager.GetString("BuyerCountryCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Ländereinteilung ist ungültig ähnelt.
        /// </summary>
        public static string BuyerCountrySubdivision_Error {
            get {
                return ResourceManager.GetString("BuyerCountrySubdivision_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bundesland (optional) ähnelt.
        /// </summary>
        public static string BuyerCountrySubdivision_Label {
            get {
                return ResourceManager.GetString("BuyerCountrySubdivision_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländereinteilung des Käufers ähnelt.
        /// </summary>
        public static string BuyerCountrySubdivision_Tooltip {
            get {
                return ResourceManager.GetString("BuyerCountrySubdivision_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den eindeutigen Identifikatore ist ungültig ähnelt.
        /// </summary>
        public static string BuyerIdentifier_Error {
            get {
                return ResourceManager.GetString("BuyerIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kunden ID ähnelt.
        /// </summary>
        public static string BuyerIdentifier_Label {
            get {
                return ResourceManager.GetString("BuyerIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CindyCustomer_2 ähnelt.
        /// </summary>
        public static string BuyerIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("BuyerIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eindeutige Identifizierung des Käufers ähnelt.
        /// </summary>
        public static string BuyerIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("BuyerIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Name ist ungültig ähnelt.
        /// </summary>
        public static string BuyerName_Error {
            get {
                return ResourceManager.GetString("BuyerName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Käufer ähnelt.
        /// </summary>
        public static string BuyerName_Label {
            get {
                return ResourceManager.GetString("BuyerName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cindy Customer ähnelt.
        /// </summary>
        public static string BuyerName_Placeholder {
            get {
                return ResourceManager.GetString("BuyerName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der offizielle Ramen des Käufers ähnelt.
        /// </summary>
        public static string BuyerName_Tooltip {
            get {
                return ResourceManager.GetString("BuyerName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschrift des Käufers ähnelt.
        /// </summary>
        public static string BuyerPostalAddress_Header {
            get {
                return ResourceManager.GetString("BuyerPostalAddress_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Postleitzahl des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerPostCode_Error {
            get {
                return ResourceManager.GetString("BuyerPostCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postleitzahl ähnelt.
        /// </summary>
        public static string BuyerPostCode_Label {
            get {
                return ResourceManager.GetString("BuyerPostCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B.40474 ähnelt.
        /// </summary>
        public static string BuyerPostCode_Placeholder {
            get {
                return ResourceManager.GetString("BuyerPostCode_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postleitzahl des Käufers ähnelt.
        /// </summary>
        public static string BuyerPostCode_Tooltip {
            get {
                return ResourceManager.GetString("BuyerPostCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Straßenbezeichnung des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerStreetName_Error {
            get {
                return ResourceManager.GetString("BuyerStreetName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenbezeichnung (optional) ähnelt.
        /// </summary>
        public static string BuyerStreetName_Label {
            get {
                return ResourceManager.GetString("BuyerStreetName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B.Musterstraße 1a ähnelt.
        /// </summary>
        public static string BuyerStreetName_Placeholder {
            get {
                return ResourceManager.GetString("BuyerStreetName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenbezeichnung des Käufers ähnelt.
        /// </summary>
        public static string BuyerStreetName_Tooltip {
            get {
                return ResourceManager.GetString("BuyerStreetName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Handelsnamen des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerTradingName_Error {
            get {
                return ResourceManager.GetString("BuyerTradingName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsnamen ähnelt.
        /// </summary>
        public static string BuyerTradingName_Label {
            get {
                return ResourceManager.GetString("BuyerTradingName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Cindys Kundencafe ähnelt.
        /// </summary>
        public static string BuyerTradingName_Placeholder {
            get {
                return ResourceManager.GetString("BuyerTradingName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsnamen des Käufers ähnelt.
        /// </summary>
        public static string BuyerTradingName_Tooltip {
            get {
                return ResourceManager.GetString("BuyerTradingName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Umsatzsteuer Identifikationsnummer des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string BuyerVATIdentifier_Error {
            get {
                return ResourceManager.GetString("BuyerVATIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umsatzsteuer-Identifikationsnummer ähnelt.
        /// </summary>
        public static string BuyerVATIdentifier_Label {
            get {
                return ResourceManager.GetString("BuyerVATIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CindyDEAUXXXXXXXXX ähnelt.
        /// </summary>
        public static string BuyerVATIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("BuyerVATIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umsatzsteuer-Identifikationsnummer des Kunden ähnelt.
        /// </summary>
        public static string BuyerVATIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("BuyerVATIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei öffnen ähnelt.
        /// </summary>
        public static string CheckWindow_ButtonOpen {
            get {
                return ResourceManager.GetString("CheckWindow_ButtonOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Validierung fehlgeschlagen ähnelt.
        /// </summary>
        public static string CheckWindow_Failed {
            get {
                return ResourceManager.GetString("CheckWindow_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfung läuft... ähnelt.
        /// </summary>
        public static string CheckWindow_Loading {
            get {
                return ResourceManager.GetString("CheckWindow_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Anhänge gefunden ähnelt.
        /// </summary>
        public static string CheckWindow_NoScheme {
            get {
                return ResourceManager.GetString("CheckWindow_NoScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Validierung erfolgreich! ähnelt.
        /// </summary>
        public static string CheckWindow_Success {
            get {
                return ResourceManager.GetString("CheckWindow_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre E-Rechnung ist gültig. ähnelt.
        /// </summary>
        public static string CheckWindow_SuccessSubText {
            get {
                return ResourceManager.GetString("CheckWindow_SuccessSubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XRechnung / ZUGFeRD Ergebnis ähnelt.
        /// </summary>
        public static string CheckWindow_Title {
            get {
                return ResourceManager.GetString("CheckWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hybrides E-Rechnungsformat (ZUGFeRD / Factur-x)  ähnelt.
        /// </summary>
        public static string CheckWindow_ValidatorChecking {
            get {
                return ResourceManager.GetString("CheckWindow_ValidatorChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Validierungsdaten werden geladen ähnelt.
        /// </summary>
        public static string CheckWindow_ValidatorLoading {
            get {
                return ResourceManager.GetString("CheckWindow_ValidatorLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Validierung abgeschlossen (mit Hinweisen) ähnelt.
        /// </summary>
        public static string CheckWindow_Warning {
            get {
                return ResourceManager.GetString("CheckWindow_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string Common_Cancel {
            get {
                return ResourceManager.GetString("Common_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string Common_Close {
            get {
                return ResourceManager.GetString("Common_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        public static string Common_No {
            get {
                return ResourceManager.GetString("Common_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        public static string Common_Save {
            get {
                return ResourceManager.GetString("Common_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string Common_Yes {
            get {
                return ResourceManager.GetString("Common_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Gläubiger-ID ist ungültig ähnelt.
        /// </summary>
        public static string CompanyData_CreditorIdentifier_Error {
            get {
                return ResourceManager.GetString("CompanyData_CreditorIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gläubiger-ID (optional) ähnelt.
        /// </summary>
        public static string CompanyData_CreditorIdentifier_Label {
            get {
                return ResourceManager.GetString("CompanyData_CreditorIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DE98ZZZ09999999999 ähnelt.
        /// </summary>
        public static string CompanyData_CreditorIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("CompanyData_CreditorIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eindeutige Referenz des Verkäufer für SEPA (bei Verkäufer nur relevant, wenn der Zahlungstyp SEPA ist) ähnelt.
        /// </summary>
        public static string CompanyData_CreditorIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("CompanyData_CreditorIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Höhe des Gesellschaftskapitals (optional) ist ungültig ähnelt.
        /// </summary>
        public static string CompanyData_SellerBaseCapital_Error {
            get {
                return ResourceManager.GetString("CompanyData_SellerBaseCapital_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhe Gesellschaftskapital (optional) ähnelt.
        /// </summary>
        public static string CompanyData_SellerBaseCapital_Label {
            get {
                return ResourceManager.GetString("CompanyData_SellerBaseCapital_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 25.000 EUR ähnelt.
        /// </summary>
        public static string CompanyData_SellerBaseCapital_Placeholder {
            get {
                return ResourceManager.GetString("CompanyData_SellerBaseCapital_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Gesamtwert des Gesellschaftskapitals ähnelt.
        /// </summary>
        public static string CompanyData_SellerBaseCapital_Tooltip {
            get {
                return ResourceManager.GetString("CompanyData_SellerBaseCapital_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert der CEO ist ungültig ähnelt.
        /// </summary>
        public static string CompanyData_SellerCEO_Error {
            get {
                return ResourceManager.GetString("CompanyData_SellerCEO_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CEO (optional) ähnelt.
        /// </summary>
        public static string CompanyData_SellerCEO_Label {
            get {
                return ResourceManager.GetString("CompanyData_SellerCEO_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Max Mustermann ähnelt.
        /// </summary>
        public static string CompanyData_SellerCEO_Placeholder {
            get {
                return ResourceManager.GetString("CompanyData_SellerCEO_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CEO des Verkäufers ähnelt.
        /// </summary>
        public static string CompanyData_SellerCEO_Tooltip {
            get {
                return ResourceManager.GetString("CompanyData_SellerCEO_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Handelsregisternummer (optional) ist ungültig ähnelt.
        /// </summary>
        public static string CompanyData_SellerCommercialRegistrationNumber_Error {
            get {
                return ResourceManager.GetString("CompanyData_SellerCommercialRegistrationNumber_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsregisternummer (optional) ähnelt.
        /// </summary>
        public static string CompanyData_SellerCommercialRegistrationNumber_Label {
            get {
                return ResourceManager.GetString("CompanyData_SellerCommercialRegistrationNumber_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. HRB 12345 ähnelt.
        /// </summary>
        public static string CompanyData_SellerCommercialRegistrationNumber_Placeholder {
            get {
                return ResourceManager.GetString("CompanyData_SellerCommercialRegistrationNumber_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsregisternummer des Verkäufers ähnelt.
        /// </summary>
        public static string CompanyData_SellerCommercialRegistrationNumber_Tooltip {
            get {
                return ResourceManager.GetString("CompanyData_SellerCommercialRegistrationNumber_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Handelsregistersitz (optional) ist ungültig ähnelt.
        /// </summary>
        public static string CompanyData_SellerRegistrationOffice_Error {
            get {
                return ResourceManager.GetString("CompanyData_SellerRegistrationOffice_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsregistersitz (optional) ähnelt.
        /// </summary>
        public static string CompanyData_SellerRegistrationOffice_Label {
            get {
                return ResourceManager.GetString("CompanyData_SellerRegistrationOffice_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Amtsgericht Düsseldorf ähnelt.
        /// </summary>
        public static string CompanyData_SellerRegistrationOffice_Placeholder {
            get {
                return ResourceManager.GetString("CompanyData_SellerRegistrationOffice_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsregistersitz des Verkäufers ähnelt.
        /// </summary>
        public static string CompanyData_SellerRegistrationOffice_Tooltip {
            get {
                return ResourceManager.GetString("CompanyData_SellerRegistrationOffice_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenprofil ist ungültig ähnelt.
        /// </summary>
        public static string CompanyProfile_Error {
            get {
                return ResourceManager.GetString("CompanyProfile_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unternehmen ähnelt.
        /// </summary>
        public static string CompanyProfile_Label {
            get {
                return ResourceManager.GetString("CompanyProfile_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können Sie verschiedene Unternehmensprofile verwalten ähnelt.
        /// </summary>
        public static string CompanyProfile_Tooltip {
            get {
                return ResourceManager.GetString("CompanyProfile_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für Referenz auf den Vertrag ist ungültig ähnelt.
        /// </summary>
        public static string ContractReference_Error {
            get {
                return ResourceManager.GetString("ContractReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz auf den Vertrag (optional) ähnelt.
        /// </summary>
        public static string ContractReference_Label {
            get {
                return ResourceManager.GetString("ContractReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z. B.SourcingContract-42 ähnelt.
        /// </summary>
        public static string ContractReference_Placeholder {
            get {
                return ResourceManager.GetString("ContractReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestellvertragsreferenz des Käufers ähnelt.
        /// </summary>
        public static string ContractReference_Tooltip {
            get {
                return ResourceManager.GetString("ContractReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für StraßenName ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToAddressLine1_Error {
            get {
                return ResourceManager.GetString("DeliverToAddressLine1_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liefer Adresse ähnelt.
        /// </summary>
        public static string DeliverToAddressLine1_Label {
            get {
                return ResourceManager.GetString("DeliverToAddressLine1_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Straße ähnelt.
        /// </summary>
        public static string DeliverToAddressLine1_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToAddressLine1_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresse 1 der Zustellung ähnelt.
        /// </summary>
        public static string DeliverToAddressLine1_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToAddressLine1_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für LieferAdresseZeile 2 ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToAddressLine2_Error {
            get {
                return ResourceManager.GetString("DeliverToAddressLine2_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LieferAdresse 2 (optional) ähnelt.
        /// </summary>
        public static string DeliverToAddressLine2_Label {
            get {
                return ResourceManager.GetString("DeliverToAddressLine2_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. weitere Adresszeile ähnelt.
        /// </summary>
        public static string DeliverToAddressLine2_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToAddressLine2_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresszeile 2 der Zustellung ähnelt.
        /// </summary>
        public static string DeliverToAddressLine2_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToAddressLine2_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für LieferAdresseZeile 3 ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToAddressLine3_Error {
            get {
                return ResourceManager.GetString("DeliverToAddressLine3_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LieferAdresse 3 (optional) ähnelt.
        /// </summary>
        public static string DeliverToAddressLine3_Label {
            get {
                return ResourceManager.GetString("DeliverToAddressLine3_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. zu Händen Herrn Mustermann ähnelt.
        /// </summary>
        public static string DeliverToAddressLine3_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToAddressLine3_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresszeile 3 des Lieferens ähnelt.
        /// </summary>
        public static string DeliverToAddressLine3_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToAddressLine3_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Ortsbezeichnung des Käufers ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToCityName_Error {
            get {
                return ResourceManager.GetString("DeliverToCityName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ort ähnelt.
        /// </summary>
        public static string DeliverToCityName_Label {
            get {
                return ResourceManager.GetString("DeliverToCityName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Düsseldorf ähnelt.
        /// </summary>
        public static string DeliverToCityName_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToCityName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ortsbezeichnung des Käufers ähnelt.
        /// </summary>
        public static string DeliverToCityName_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToCityName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Ländercodeecodes ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToCountryCode_Error {
            get {
                return ResourceManager.GetString("DeliverToCountryCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode ähnelt.
        /// </summary>
        public static string DeliverToCountryCode_Label {
            get {
                return ResourceManager.GetString("DeliverToCountryCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode des Käufers ähnelt.
        /// </summary>
        public static string DeliverToCountryCode_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToCountryCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die Ländereinteilung ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToCountrySubdivision_Error {
            get {
                return ResourceManager.GetString("DeliverToCountrySubdivision_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bundesland (optional) ähnelt.
        /// </summary>
        public static string DeliverToCountrySubdivision_Label {
            get {
                return ResourceManager.GetString("DeliverToCountrySubdivision_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländereinteilung von Lieferland ähnelt.
        /// </summary>
        public static string DeliverToCountrySubdivision_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToCountrySubdivision_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für die LieferAdresse ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToPartyIdentifier_Error {
            get {
                return ResourceManager.GetString("DeliverToPartyIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Interne Identifikation der Filiale (optional) ähnelt.
        /// </summary>
        public static string DeliverToPartyIdentifier_Label {
            get {
                return ResourceManager.GetString("DeliverToPartyIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Branch42 ähnelt.
        /// </summary>
        public static string DeliverToPartyIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToPartyIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Interne ID des Abnehmers (z.B. Kostenstelle) ähnelt.
        /// </summary>
        public static string DeliverToPartyIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToPartyIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Name der Lieferung an ist ungültig ähnelt.
        /// </summary>
        public static string DeliverToPartyName_Error {
            get {
                return ResourceManager.GetString("DeliverToPartyName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filiale (optional) ähnelt.
        /// </summary>
        public static string DeliverToPartyName_Label {
            get {
                return ResourceManager.GetString("DeliverToPartyName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cindys Kundencafe – Zweigstelle ähnelt.
        /// </summary>
        public static string DeliverToPartyName_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToPartyName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name der Filiale (Käufer) ähnelt.
        /// </summary>
        public static string DeliverToPartyName_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToPartyName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für PostleitzahlDis is ungültig ähnelt.
        /// </summary>
        public static string DeliverToPostCode_Error {
            get {
                return ResourceManager.GetString("DeliverToPostCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PLZ ähnelt.
        /// </summary>
        public static string DeliverToPostCode_Label {
            get {
                return ResourceManager.GetString("DeliverToPostCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 40474. ähnelt.
        /// </summary>
        public static string DeliverToPostCode_Placeholder {
            get {
                return ResourceManager.GetString("DeliverToPostCode_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postleitzahl des Käufers ähnelt.
        /// </summary>
        public static string DeliverToPostCode_Tooltip {
            get {
                return ResourceManager.GetString("DeliverToPostCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lieferinformationen ähnelt.
        /// </summary>
        public static string DeliveryInformation_Header {
            get {
                return ResourceManager.GetString("DeliveryInformation_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für Referenz auf Versandanzeige ist ungültig ähnelt.
        /// </summary>
        public static string DespatchAdviceReference_Error {
            get {
                return ResourceManager.GetString("DespatchAdviceReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz Versandanzeige (optional) ähnelt.
        /// </summary>
        public static string DespatchAdviceReference_Label {
            get {
                return ResourceManager.GetString("DespatchAdviceReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 52000200064. ähnelt.
        /// </summary>
        public static string DespatchAdviceReference_Placeholder {
            get {
                return ResourceManager.GetString("DespatchAdviceReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenznummer der Versandanzeige ähnelt.
        /// </summary>
        public static string DespatchAdviceReference_Tooltip {
            get {
                return ResourceManager.GetString("DespatchAdviceReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für XInvoice ist ungültig, muss ein positive ganze Zahl sein ähnelt.
        /// </summary>
        public static string ExportProfile_Error {
            get {
                return ResourceManager.GetString("ExportProfile_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export-Profil ähnelt.
        /// </summary>
        public static string ExportProfile_Label {
            get {
                return ResourceManager.GetString("ExportProfile_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z. B. 1 oder 2. ähnelt.
        /// </summary>
        public static string ExportProfile_Tooltip {
            get {
                return ResourceManager.GetString("ExportProfile_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die Datei unter diesem Pfad sichern? ähnelt.
        /// </summary>
        public static string FileExport_AskSaveDialog {
            get {
                return ResourceManager.GetString("FileExport_AskSaveDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktueller Speicherort: ähnelt.
        /// </summary>
        public static string FileExport_CurrentPathLabel {
            get {
                return ResourceManager.GetString("FileExport_CurrentPathLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardspeicherort ähnelt.
        /// </summary>
        public static string FileExport_Header {
            get {
                return ResourceManager.GetString("FileExport_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ordner auswählen ähnelt.
        /// </summary>
        public static string FileExport_SelectDefaultPathButton {
            get {
                return ResourceManager.GetString("FileExport_SelectDefaultPathButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formular Standards ähnelt.
        /// </summary>
        public static string FormDefaults_Header {
            get {
                return ResourceManager.GetString("FormDefaults_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachfolgend finden Sie einige Hinweise, wie sich Ihre Konfiguration auf die erstellten Rechnungen auswirkt. ähnelt.
        /// </summary>
        public static string GeneralSettings_BusinessProcess_Intro {
            get {
                return ResourceManager.GetString("GeneralSettings_BusinessProcess_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschäftsprozess ähnelt.
        /// </summary>
        public static string GeneralSettings_BusinessProcess_Label {
            get {
                return ResourceManager.GetString("GeneralSettings_BusinessProcess_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rücksetzen des Geschäftsprozesses ähnelt.
        /// </summary>
        public static string GeneralSettings_BusinessProcess_Reset {
            get {
                return ResourceManager.GetString("GeneralSettings_BusinessProcess_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschäftsprozess ähnelt.
        /// </summary>
        public static string GeneralSettings_BusinessProcess_Title {
            get {
                return ResourceManager.GetString("GeneralSettings_BusinessProcess_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das CrossIndustry Business Process Framework ist eine Erweiterung, die Informationen über den Rechnungstyp enthält. ähnelt.
        /// </summary>
        public static string GeneralSettings_BusinessProcess_Tooltip {
            get {
                return ResourceManager.GetString("GeneralSettings_BusinessProcess_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firma ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_AddCompany {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_AddCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl ist ungültig ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Combo_Error {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Combo_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenprofil (ausgewählt) ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Combo_Label {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Combo_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das hier ausgewählte oder neu angelegte Firmenprofil wird automatisch übernommen und geladen. ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Combo_Tooltip {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Combo_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unternehmen ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Header {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firma löschen ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_RemoveCompany {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_RemoveCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Firmenprofil ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Text_Label {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Text_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Firmennamen des Unternehmens ein, im Textfeld und klicken Sie auf das &quot;Hinzufügen&quot; Symbol. Um ein bestehendes Firmenprofil zu löschen, wählen Sie es bitte auf der rechten Seite aus und klicken auf das &quot;Entfernen&quot; Symbol. ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Text_Placeholder {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Text_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenname ähnelt.
        /// </summary>
        public static string GeneralSettings_CompanyProfile_Text_Tooltip {
            get {
                return ResourceManager.GetString("GeneralSettings_CompanyProfile_Text_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeines ähnelt.
        /// </summary>
        public static string GeneralSettings_Header {
            get {
                return ResourceManager.GetString("GeneralSettings_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klicken, um Datei auszuwählen ähnelt.
        /// </summary>
        public static string ImportWindow_ClickToOpen {
            get {
                return ResourceManager.GetString("ImportWindow_ClickToOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string ImportWindow_CloseText {
            get {
                return ResourceManager.GetString("ImportWindow_CloseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GAEB XML DA 83 (Angebot) ähnelt.
        /// </summary>
        public static string ImportWindow_DA83_Label {
            get {
                return ResourceManager.GetString("ImportWindow_DA83_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GAEB XML DA 84 (Auftrag / Zuschlag)  ähnelt.
        /// </summary>
        public static string ImportWindow_DA84_Label {
            get {
                return ResourceManager.GetString("ImportWindow_DA84_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GAEB XML DA 86 (Rechnung) ähnelt.
        /// </summary>
        public static string ImportWindow_DA86_Label {
            get {
                return ResourceManager.GetString("ImportWindow_DA86_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DA83-Datei hier einlegen ähnelt.
        /// </summary>
        public static string ImportWindow_DropText_D83 {
            get {
                return ResourceManager.GetString("ImportWindow_DropText_D83", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DA84-Datei hier einlegen ähnelt.
        /// </summary>
        public static string ImportWindow_DropText_D84 {
            get {
                return ResourceManager.GetString("ImportWindow_DropText_D84", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DA86-Datei hier einlegen ähnelt.
        /// </summary>
        public static string ImportWindow_DropText_D86 {
            get {
                return ResourceManager.GetString("ImportWindow_DropText_D86", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string ImportWindow_Error {
            get {
                return ResourceManager.GetString("ImportWindow_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier ablegen ähnelt.
        /// </summary>
        public static string ImportWindow_PlaceHere {
            get {
                return ResourceManager.GetString("ImportWindow_PlaceHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import aus GAEB ähnelt.
        /// </summary>
        public static string ImportWindow_Title {
            get {
                return ResourceManager.GetString("ImportWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können Sie Daten in das Formular importieren. ähnelt.
        /// </summary>
        public static string ImportWindow_Tooltip {
            get {
                return ResourceManager.GetString("ImportWindow_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es gab bereits einen laufenden Import, dessen Daten durch die folgenden ersetzt wurden:   ähnelt.
        /// </summary>
        public static string ImportWindow_Validate_DifferentGAEB {
            get {
                return ResourceManager.GetString("ImportWindow_Validate_DifferentGAEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben bereits Daten aus eine Datei mit dem gleichen Inhalt importiert:   ähnelt.
        /// </summary>
        public static string ImportWindow_Validate_Duplicate {
            get {
                return ResourceManager.GetString("ImportWindow_Validate_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die folgenden Informationen sind in der ausgewählten Datei vorhanden. ähnelt.
        /// </summary>
        public static string ImportWindow_Validate_NotSupported {
            get {
                return ResourceManager.GetString("ImportWindow_Validate_NotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der GAEB-Inhalt wird nur unvollständig im Rechnungsdokument angezeigt, da hierfür passende Felder des E-Rechnungsformats fehlen.  ähnelt.
        /// </summary>
        public static string ImportWindow_Validate_present {
            get {
                return ResourceManager.GetString("ImportWindow_Validate_present", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Zahlungskontokennung ist ungültig ähnelt.
        /// </summary>
        public static string InvoiceData_PaymentAccountIdentifier_Error {
            get {
                return ResourceManager.GetString("InvoiceData_PaymentAccountIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungskontokennung ähnelt.
        /// </summary>
        public static string InvoiceData_PaymentAccountIdentifier_Label {
            get {
                return ResourceManager.GetString("InvoiceData_PaymentAccountIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit einer Beispiel-Kontokennung.
        /// </summary>
        public static string InvoiceData_PaymentAccountIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("InvoiceData_PaymentAccountIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bankkontonummer (IBAN / Kontonummer) des Verkäufers ähnelt.
        /// </summary>
        public static string InvoiceData_PaymentAccountIdentifier_Tootip {
            get {
                return ResourceManager.GetString("InvoiceData_PaymentAccountIdentifier_Tootip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Rechnungsdatum ist nicht im gültigen Format angegeben. yyyy-MM-dd wird erwartet. ähnelt.
        /// </summary>
        public static string InvoiceDate_Error {
            get {
                return ResourceManager.GetString("InvoiceDate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsdatum ähnelt.
        /// </summary>
        public static string InvoiceDate_Label {
            get {
                return ResourceManager.GetString("InvoiceDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das ausgestellte Rechnungsdatum ist das Kalenderdatum, an dem die Rechnung vom Verkäufer ausgestellt wird. ähnelt.
        /// </summary>
        public static string InvoiceDate_Tooltip {
            get {
                return ResourceManager.GetString("InvoiceDate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für das Rechnungsobjektkennung identifier ist leer. ähnelt.
        /// </summary>
        public static string InvoicedObjectIdentifier_Error {
            get {
                return ResourceManager.GetString("InvoicedObjectIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeichnung / Fall-Nr. ähnelt.
        /// </summary>
        public static string InvoicedObjectIdentifier_Label {
            get {
                return ResourceManager.GetString("InvoicedObjectIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 413 C ähnelt.
        /// </summary>
        public static string InvoicedObjectIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("InvoicedObjectIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Identifikation für das Rechnungsobjekt ähnelt.
        /// </summary>
        public static string InvoicedObjectIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("InvoicedObjectIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Rechnungsnummer ist ungültig ähnelt.
        /// </summary>
        public static string InvoiceNumber_Error {
            get {
                return ResourceManager.GetString("InvoiceNumber_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsnummer ähnelt.
        /// </summary>
        public static string InvoiceNumber_Label {
            get {
                return ResourceManager.GetString("InvoiceNumber_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. RE-42 ähnelt.
        /// </summary>
        public static string InvoiceNumber_Placeholder {
            get {
                return ResourceManager.GetString("InvoiceNumber_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eindeutige Identifikation des Rechnungsdokuments ähnelt.
        /// </summary>
        public static string InvoiceNumber_Tooltip {
            get {
                return ResourceManager.GetString("InvoiceNumber_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt-Abzahlung - Fälligkeitsfrist Enddatum: ist nicht im gültigen Format angegeben. yyyy-MM-dd wird erwartet .Wird trotzdem gespeichert. ähnelt.
        /// </summary>
        public static string InvoicePeriodEndDate_Error {
            get {
                return ResourceManager.GetString("InvoicePeriodEndDate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum des letzten Tages ähnelt.
        /// </summary>
        public static string InvoicePeriodEndDate_Label {
            get {
                return ResourceManager.GetString("InvoicePeriodEndDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Endzeitpunkt, zu dem diese Rechnung umfasst ähnelt.
        /// </summary>
        public static string InvoicePeriodEndDate_Tooltip {
            get {
                return ResourceManager.GetString("InvoicePeriodEndDate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsbezüge ähnelt.
        /// </summary>
        public static string InvoiceReferences_Header {
            get {
                return ResourceManager.GetString("InvoiceReferences_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungseinstellungen ähnelt.
        /// </summary>
        public static string InvoiceSettings_Header {
            get {
                return ResourceManager.GetString("InvoiceSettings_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelt es um ein öffentliches Auftragswesen (öffentliche Rechnung)? ähnelt.
        /// </summary>
        public static string InvoiceSettings_IsGovernmentOrder {
            get {
                return ResourceManager.GetString("InvoiceSettings_IsGovernmentOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Rechnungstyp ist ungültig ähnelt.
        /// </summary>
        public static string InvoiceTypeCode_Error {
            get {
                return ResourceManager.GetString("InvoiceTypeCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungstyp ähnelt.
        /// </summary>
        public static string InvoiceTypeCode_Label {
            get {
                return ResourceManager.GetString("InvoiceTypeCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Code für den Rechnungstyp ist ein Code, der die Art der Rechnung angibt. ähnelt.
        /// </summary>
        public static string InvoiceTypeCode_Tooltip {
            get {
                return ResourceManager.GetString("InvoiceTypeCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsperiode ähnelt.
        /// </summary>
        public static string InvoicingPeriod_Header {
            get {
                return ResourceManager.GetString("InvoicingPeriod_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abrechnungszeitraum - Enddatum: ist nicht im gültigen Format angegeben. yyyy-MM-dd wird erwartet. ähnelt.
        /// </summary>
        public static string InvoicingPeriodEndDate_Error {
            get {
                return ResourceManager.GetString("InvoicingPeriodEndDate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum des letzten Tages (optional) ähnelt.
        /// </summary>
        public static string InvoicingPeriodEndDate_Label {
            get {
                return ResourceManager.GetString("InvoicingPeriodEndDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Datum die der Dienst geleistet wurde. ähnelt.
        /// </summary>
        public static string InvoicingPeriodEndDate_Tooltip {
            get {
                return ResourceManager.GetString("InvoicingPeriodEndDate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abrechnungszeitraum - Anfangsdatum: ist nicht im gültigen Format angegeben. yyyy-MM-dd wird erwartet. ähnelt.
        /// </summary>
        public static string InvoicingPeriodStartDate_Error {
            get {
                return ResourceManager.GetString("InvoicingPeriodStartDate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum des ersten Tages (optional) ähnelt.
        /// </summary>
        public static string InvoicingPeriodStartDate_Label {
            get {
                return ResourceManager.GetString("InvoicingPeriodStartDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Datum die der Dienst geleistet wurde. ähnelt.
        /// </summary>
        public static string InvoicingPeriodStartDate_Tooltip {
            get {
                return ResourceManager.GetString("InvoicingPeriodStartDate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Englisch ähnelt.
        /// </summary>
        public static string Language_English {
            get {
                return ResourceManager.GetString("Language_English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deutsch ähnelt.
        /// </summary>
        public static string Language_German {
            get {
                return ResourceManager.GetString("Language_German", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sytem-Sprache ähnelt.
        /// </summary>
        public static string Language_Label {
            get {
                return ResourceManager.GetString("Language_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für LeitwegID (optional) ist ungültig ähnelt.
        /// </summary>
        public static string LeitwegID_Error {
            get {
                return ResourceManager.GetString("LeitwegID_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LeitwegID (optional) ähnelt.
        /// </summary>
        public static string LeitwegID_Label {
            get {
                return ResourceManager.GetString("LeitwegID_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B.991-01036-03 ähnelt.
        /// </summary>
        public static string LeitwegID_Placeholder {
            get {
                return ResourceManager.GetString("LeitwegID_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitweg-Identifikationsnummer des Adressaten für die XRechnung ähnelt.
        /// </summary>
        public static string LeitwegID_Tooltip {
            get {
                return ResourceManager.GetString("LeitwegID_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den SEPA Mandat identifikation ist ungültig ähnelt.
        /// </summary>
        public static string MandateReference_Error {
            get {
                return ResourceManager.GetString("MandateReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mandat Referenzen Kennung (optional) ähnelt.
        /// </summary>
        public static string MandateReference_Label {
            get {
                return ResourceManager.GetString("MandateReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. KD-00112 ähnelt.
        /// </summary>
        public static string MandateReference_Placeholder {
            get {
                return ResourceManager.GetString("MandateReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eindeutige Bezugsangabe des SEPA-Mandats ähnelt.
        /// </summary>
        public static string MandateReference_Tooltip {
            get {
                return ResourceManager.GetString("MandateReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsinformationen ähnelt.
        /// </summary>
        public static string Payee_Header {
            get {
                return ResourceManager.GetString("Payee_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Zahlungsempfänger identifier  ist ungültig ähnelt.
        /// </summary>
        public static string PayeeIdentifier_Error {
            get {
                return ResourceManager.GetString("PayeeIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsempfänger-Identifikator (optional) ähnelt.
        /// </summary>
        public static string PayeeIdentifier_Label {
            get {
                return ResourceManager.GetString("PayeeIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. EmpfängerID664534254 ähnelt.
        /// </summary>
        public static string PayeeIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("PayeeIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eindeutige Identifizierung des Zahlungsempfängers ähnelt.
        /// </summary>
        public static string PayeeIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("PayeeIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Payee legal registration identifier ist ungültig ähnelt.
        /// </summary>
        public static string PayeeLegalRegistrationIdentifier_Error {
            get {
                return ResourceManager.GetString("PayeeLegalRegistrationIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Juristische Registrierung des Empfängers (optional) ähnelt.
        /// </summary>
        public static string PayeeLegalRegistrationIdentifier_Label {
            get {
                return ResourceManager.GetString("PayeeLegalRegistrationIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. HRB 12345 ähnelt.
        /// </summary>
        public static string PayeeLegalRegistrationIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("PayeeLegalRegistrationIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die juristische Registrierung des Empfängers ähnelt.
        /// </summary>
        public static string PayeeLegalRegistrationIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("PayeeLegalRegistrationIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Namen des Zahlungsempfängers ist ungültig ähnelt.
        /// </summary>
        public static string PayeeName_Error {
            get {
                return ResourceManager.GetString("PayeeName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsempfänger (optional) ähnelt.
        /// </summary>
        public static string PayeeName_Label {
            get {
                return ResourceManager.GetString("PayeeName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CindyFreelancers R Us ähnelt.
        /// </summary>
        public static string PayeeName_Placeholder {
            get {
                return ResourceManager.GetString("PayeeName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsempfänger-Name ähnelt.
        /// </summary>
        public static string PayeeName_Tooltip {
            get {
                return ResourceManager.GetString("PayeeName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsdaten ähnelt.
        /// </summary>
        public static string PaymentAccount_Header {
            get {
                return ResourceManager.GetString("PaymentAccount_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für das Zahlungskonto identifier  ist ungültig ähnelt.
        /// </summary>
        public static string PaymentAccountIdentifier_Error {
            get {
                return ResourceManager.GetString("PaymentAccountIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungskontokennung (optional) ähnelt.
        /// </summary>
        public static string PaymentAccountIdentifier_Label {
            get {
                return ResourceManager.GetString("PaymentAccountIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. KD42399432 ähnelt.
        /// </summary>
        public static string PaymentAccountIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("PaymentAccountIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kundenkontonummer ähnelt.
        /// </summary>
        public static string PaymentAccountIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("PaymentAccountIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Namen des Zahlungskontos ist ungültig ähnelt.
        /// </summary>
        public static string PaymentAccountName_Error {
            get {
                return ResourceManager.GetString("PaymentAccountName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Zahlungskontos (optional) ähnelt.
        /// </summary>
        public static string PaymentAccountName_Label {
            get {
                return ResourceManager.GetString("PaymentAccountName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Kontoname des Kunden ähnelt.
        /// </summary>
        public static string PaymentAccountName_Placeholder {
            get {
                return ResourceManager.GetString("PaymentAccountName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Zahlungskontos ähnelt.
        /// </summary>
        public static string PaymentAccountName_Tooltip {
            get {
                return ResourceManager.GetString("PaymentAccountName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zahlungsart ist ungültig ähnelt.
        /// </summary>
        public static string PaymentMeansTypeCode_Error {
            get {
                return ResourceManager.GetString("PaymentMeansTypeCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsart ähnelt.
        /// </summary>
        public static string PaymentMeansTypeCode_Label {
            get {
                return ResourceManager.GetString("PaymentMeansTypeCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zahlungsart gibt an, auf welche Weise diese Rechnung entrichtet wird. Die Wahl der Zahlungsart hat Einfluss darauf, ob der Rechnungsempfänger dem Zahlungsempfänger die erforderlichen Zahlungsinformationen zur Verfügung stellen muss. ähnelt.
        /// </summary>
        public static string PaymentMeansTypeCode_Tooltip {
            get {
                return ResourceManager.GetString("PaymentMeansTypeCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Anbieter des Zahlungsdienstes identifier ist ungültig ähnelt.
        /// </summary>
        public static string PaymentServiceProviderIdentifier_Error {
            get {
                return ResourceManager.GetString("PaymentServiceProviderIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BIC-Code ähnelt.
        /// </summary>
        public static string PaymentServiceProviderIdentifier_Label {
            get {
                return ResourceManager.GetString("PaymentServiceProviderIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. GENODED1PAX ähnelt.
        /// </summary>
        public static string PaymentServiceProviderIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("PaymentServiceProviderIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine eindeutige, international anerkannte Kennzeichnung des Zahlungsdienstleisters (PSP). ähnelt.
        /// </summary>
        public static string PaymentServiceProviderIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("PaymentServiceProviderIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Skontierbetrag aktivieren? (dürfen; ergibt sich aus den Kalenderdaten; woanders geregelt...)  ähnelt.
        /// </summary>
        public static string PaymentTerms_EnableSkonto {
            get {
                return ResourceManager.GetString("PaymentTerms_EnableSkonto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Skontierbetrag (darf; ergibt sich aus den Kalenderdaten; woanders geregelt...) ist ungültig. ähnelt.
        /// </summary>
        public static string PaymentTerms_Error {
            get {
                return ResourceManager.GetString("PaymentTerms_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zahlungsbedingungen ähnelt.
        /// </summary>
        public static string PaymentTerms_Header {
            get {
                return ResourceManager.GetString("PaymentTerms_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Skontierbetrag (optional) ähnelt.
        /// </summary>
        public static string PaymentTerms_Label {
            get {
                return ResourceManager.GetString("PaymentTerms_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Zahlbar binnen 8 Tagen mit 3% Skonto... ähnelt..
        /// </summary>
        public static string PaymentTerms_Placeholder {
            get {
                return ResourceManager.GetString("PaymentTerms_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollte der Rechnungssteller Lastschrift oder Überweisung als Zahlungsmethode wählen, so gibt es optional die Möglichkeit, bei wie viel Prozent aus welchen Tagen ein Skontierbetrag (darf; ergibt sich aus den Kalenderdaten; woanders geregelt...) als Text angegeben werden kann. ähnelt.
        /// </summary>
        public static string PaymentTerms_Tooltip {
            get {
                return ResourceManager.GetString("PaymentTerms_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Skontotage ist ungültig ähnelt.
        /// </summary>
        public static string PaymentTermsDays_Error {
            get {
                return ResourceManager.GetString("PaymentTermsDays_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Skontotage ähnelt.
        /// </summary>
        public static string PaymentTermsDays_Label {
            get {
                return ResourceManager.GetString("PaymentTermsDays_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 8 ähnelt.
        /// </summary>
        public static string PaymentTermsDays_Placeholder {
            get {
                return ResourceManager.GetString("PaymentTermsDays_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Tage, innerhalb derer der Nachlass beansprucht werden darf ähnelt.
        /// </summary>
        public static string PaymentTermsDays_Tooltip {
            get {
                return ResourceManager.GetString("PaymentTermsDays_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Skontotage wird nicht erwartet ähnelt.
        /// </summary>
        public static string PaymentTermsPercent_Error {
            get {
                return ResourceManager.GetString("PaymentTermsPercent_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozentsatz (Skontierbetrag) ähnelt.
        /// </summary>
        public static string PaymentTermsPercent_Label {
            get {
                return ResourceManager.GetString("PaymentTermsPercent_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 3 ähnelt.
        /// </summary>
        public static string PaymentTermsPercent_Placeholder {
            get {
                return ResourceManager.GetString("PaymentTermsPercent_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozentsatz, um den der Skontionsbetrag im Vergleich zum ausgewiesenen Rechnungsbetrag reduziert ist. ähnelt.
        /// </summary>
        public static string PaymentTermsPercent_Tooltip {
            get {
                return ResourceManager.GetString("PaymentTermsPercent_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu anlegen ähnelt.
        /// </summary>
        public static string ProfileSelection_Button_Create {
            get {
                return ResourceManager.GetString("ProfileSelection_Button_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Wahl des Zugferd-Profils bestimmt, wie detailliert ihre erstellte Rechnung wird und welche Korrekturen vorgenommen werden müssen. Für XRechnung Education stehen drei verschiedene Profile an-warlos daher (alle im Format EXTENDED). Diese vorausgewählten Profile decken sich mit den üblichen Geschäftsfällen. ähnelt.
        /// </summary>
        public static string ProfileSelection_Hint {
            get {
                return ResourceManager.GetString("ProfileSelection_Hint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier klicken, um eine neue Rechnung anzulegen … ähnelt.
        /// </summary>
        public static string ProfileSelection_Intro {
            get {
                return ResourceManager.GetString("ProfileSelection_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen Sie ein ZUGFeRD-Profil ähnelt.
        /// </summary>
        public static string ProfileSelection_Title {
            get {
                return ResourceManager.GetString("ProfileSelection_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können Sie ein anderes Profil auswählen. ähnelt.
        /// </summary>
        public static string ProfileSelection_Tooltip {
            get {
                return ResourceManager.GetString("ProfileSelection_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Projektreferenz ist ungültig ähnelt.
        /// </summary>
        public static string ProjectReference_Error {
            get {
                return ResourceManager.GetString("ProjectReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektreferenz ähnelt.
        /// </summary>
        public static string ProjectReference_Label {
            get {
                return ResourceManager.GetString("ProjectReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 8797897 ähnelt.
        /// </summary>
        public static string ProjectReference_Placeholder {
            get {
                return ResourceManager.GetString("ProjectReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Identifikationsnummer des Projekts ähnelt.
        /// </summary>
        public static string ProjectReference_Tooltip {
            get {
                return ResourceManager.GetString("ProjectReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Referenz auf die Kaufbestellung ist ungültig ähnelt.
        /// </summary>
        public static string PurchaseOrderReference_Error {
            get {
                return ResourceManager.GetString("PurchaseOrderReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz auf Kaufbestellung ähnelt.
        /// </summary>
        public static string PurchaseOrderReference_Label {
            get {
                return ResourceManager.GetString("PurchaseOrderReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 23493427 ähnelt.
        /// </summary>
        public static string PurchaseOrderReference_Placeholder {
            get {
                return ResourceManager.GetString("PurchaseOrderReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestellreferenz des Käufers ähnelt.
        /// </summary>
        public static string PurchaseOrderReference_Tooltip {
            get {
                return ResourceManager.GetString("PurchaseOrderReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den Verwendungszweck der Datei ist ungültig ähnelt.
        /// </summary>
        public static string PurposeOfUse_Error {
            get {
                return ResourceManager.GetString("PurposeOfUse_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwendungszweck der Datei ähnelt.
        /// </summary>
        public static string PurposeOfUse_Label {
            get {
                return ResourceManager.GetString("PurposeOfUse_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnung (optional) ähnelt.
        /// </summary>
        public static string PurposeOfUse_Placeholder {
            get {
                return ResourceManager.GetString("PurposeOfUse_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Signifikante Anleitung zum Zweck der Rechnung ähnelt.
        /// </summary>
        public static string PurposeOfUse_Tooltip {
            get {
                return ResourceManager.GetString("PurposeOfUse_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Referenz auf Bestellung ist ungültig ähnelt.
        /// </summary>
        public static string SalesOrderReference_Error {
            get {
                return ResourceManager.GetString("SalesOrderReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verkaufsauftragsreferenz ähnelt.
        /// </summary>
        public static string SalesOrderReference_Label {
            get {
                return ResourceManager.GetString("SalesOrderReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 98734634 ähnelt.
        /// </summary>
        public static string SalesOrderReference_Placeholder {
            get {
                return ResourceManager.GetString("SalesOrderReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auftragsreferenz des Verkäufers. ähnelt.
        /// </summary>
        public static string SalesOrderReference_Tooltip {
            get {
                return ResourceManager.GetString("SalesOrderReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die zusätzlich erforderlichen Registrierungsdaten des Verkäufers ist ungültig ähnelt.
        /// </summary>
        public static string SellerAdditionallegalinformation_Error {
            get {
                return ResourceManager.GetString("SellerAdditionallegalinformation_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche rechtliche Informationen des Verkäufers ähnelt.
        /// </summary>
        public static string SellerAdditionallegalinformation_Label {
            get {
                return ResourceManager.GetString("SellerAdditionallegalinformation_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Musterfirma GmbH. Geschäftsführer: Max Mustermann ähnelt.
        /// </summary>
        public static string SellerAdditionallegalinformation_Placeholder {
            get {
                return ResourceManager.GetString("SellerAdditionallegalinformation_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche rechtliche Informationen des Verkäufers ähnelt.
        /// </summary>
        public static string SellerAdditionallegalinformation_Tooltip {
            get {
                return ResourceManager.GetString("SellerAdditionallegalinformation_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für zusätzliche Bezeichnung ist ungültig ähnelt.
        /// </summary>
        public static string SellerAdditionalStreetname_Error {
            get {
                return ResourceManager.GetString("SellerAdditionalStreetname_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Straßenbezeichnung (optional) ähnelt.
        /// </summary>
        public static string SellerAdditionalStreetname_Label {
            get {
                return ResourceManager.GetString("SellerAdditionalStreetname_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche StraßenName (z.B. Gebäude) ähnelt.
        /// </summary>
        public static string SellerAdditionalStreetname_Placeholder {
            get {
                return ResourceManager.GetString("SellerAdditionalStreetname_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Straßenbezeichnung des Verkäufers ähnelt.
        /// </summary>
        public static string SellerAdditionalStreetname_Tooltip {
            get {
                return ResourceManager.GetString("SellerAdditionalStreetname_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Ortsbezeichnung ist ungültig ähnelt.
        /// </summary>
        public static string SellerCityName_Error {
            get {
                return ResourceManager.GetString("SellerCityName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ortsbezeichnung ähnelt.
        /// </summary>
        public static string SellerCityName_Label {
            get {
                return ResourceManager.GetString("SellerCityName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Musterstadt ähnelt.
        /// </summary>
        public static string SellerCityName_Placeholder {
            get {
                return ResourceManager.GetString("SellerCityName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ortsbezeichnung des Verkäufers ähnelt.
        /// </summary>
        public static string SellerCityName_Tooltip {
            get {
                return ResourceManager.GetString("SellerCityName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verkäuferkontakt ähnelt.
        /// </summary>
        public static string SellerContact_Header {
            get {
                return ResourceManager.GetString("SellerContact_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die E-Mail-Adresse ist ungültig ähnelt.
        /// </summary>
        public static string SellerContactEmailAddress_Error {
            get {
                return ResourceManager.GetString("SellerContactEmailAddress_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail ähnelt.
        /// </summary>
        public static string SellerContactEmailAddress_Label {
            get {
                return ResourceManager.GetString("SellerContactEmailAddress_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit einer Beispiel-E-Mail-Adresse.
        /// </summary>
        public static string SellerContactEmailAddress_Placeholder {
            get {
                return ResourceManager.GetString("SellerContactEmailAddress_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Adresse des Verkäufers ähnelt.
        /// </summary>
        public static string SellerContactEmailAddress_Tooltip {
            get {
                return ResourceManager.GetString("SellerContactEmailAddress_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für Brefempfänger ist ungültig ähnelt.
        /// </summary>
        public static string SellerContactPoint_Error {
            get {
                return ResourceManager.GetString("SellerContactPoint_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brefempfänger (optional) ähnelt.
        /// </summary>
        public static string SellerContactPoint_Label {
            get {
                return ResourceManager.GetString("SellerContactPoint_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Buchhaltung ähnelt.
        /// </summary>
        public static string SellerContactPoint_Placeholder {
            get {
                return ResourceManager.GetString("SellerContactPoint_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brefempfänger des Verkäufers ähnelt.
        /// </summary>
        public static string SellerContactPoint_Tooltip {
            get {
                return ResourceManager.GetString("SellerContactPoint_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Telefonnummer ist ungültig ähnelt.
        /// </summary>
        public static string SellerContactTelephoneNumber_Error {
            get {
                return ResourceManager.GetString("SellerContactTelephoneNumber_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telefonnummer ähnelt.
        /// </summary>
        public static string SellerContactTelephoneNumber_Label {
            get {
                return ResourceManager.GetString("SellerContactTelephoneNumber_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit einer Beispiel-Telefonnummer.
        /// </summary>
        public static string SellerContactTelephoneNumber_Placeholder {
            get {
                return ResourceManager.GetString("SellerContactTelephoneNumber_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telefonnummer des Verkäufers ähnelt.
        /// </summary>
        public static string SellerContactTelephoneNumber_Tooltip {
            get {
                return ResourceManager.GetString("SellerContactTelephoneNumber_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die ausgewählte LändercodeTezzt ist offenbar ungültig. ähnelt.
        /// </summary>
        public static string SellerCountryCode_Error {
            get {
                return ResourceManager.GetString("SellerCountryCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode ähnelt.
        /// </summary>
        public static string SellerCountryCode_Label {
            get {
                return ResourceManager.GetString("SellerCountryCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode des Verkäufers ähnelt.
        /// </summary>
        public static string SellerCountryCode_Tooltip {
            get {
                return ResourceManager.GetString("SellerCountryCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für Ländereinteilung ist ungültig ähnelt.
        /// </summary>
        public static string SellerCountrySubdivision_Error {
            get {
                return ResourceManager.GetString("SellerCountrySubdivision_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bundesland (optional) ähnelt.
        /// </summary>
        public static string SellerCountrySubdivision_Label {
            get {
                return ResourceManager.GetString("SellerCountrySubdivision_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländereinteilung des Verkäufers ähnelt.
        /// </summary>
        public static string SellerCountrySubdivision_Tooltip {
            get {
                return ResourceManager.GetString("SellerCountrySubdivision_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für den undeutlicher Identifikator ist ungültig ähnelt.
        /// </summary>
        public static string SellerIdentifier_Error {
            get {
                return ResourceManager.GetString("SellerIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verkäufer-ID (optional) ähnelt.
        /// </summary>
        public static string SellerIdentifier_Label {
            get {
                return ResourceManager.GetString("SellerIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CindysConsulting ähnelt.
        /// </summary>
        public static string SellerIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("SellerIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eindeutige Identifizierung des Verkäufers ähnelt.
        /// </summary>
        public static string SellerIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("SellerIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verkäufer-Informationen ähnelt.
        /// </summary>
        public static string SellerInformation_Header {
            get {
                return ResourceManager.GetString("SellerInformation_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Verkäuferrahmen ist ungültig ähnelt.
        /// </summary>
        public static string SellerName_Error {
            get {
                return ResourceManager.GetString("SellerName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verkäufer ähnelt.
        /// </summary>
        public static string SellerName_Label {
            get {
                return ResourceManager.GetString("SellerName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cindys Consulting GmbH ähnelt.
        /// </summary>
        public static string SellerName_Placeholder {
            get {
                return ResourceManager.GetString("SellerName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der offizielle Verkäuferrahmen gemäß Handelsregister ähnelt.
        /// </summary>
        public static string SellerName_Tooltip {
            get {
                return ResourceManager.GetString("SellerName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschrift des Verkäufers ähnelt.
        /// </summary>
        public static string SellerPostalAddress_Header {
            get {
                return ResourceManager.GetString("SellerPostalAddress_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PLZ ähnelt.
        /// </summary>
        public static string SellerPostalCode_Error {
            get {
                return ResourceManager.GetString("SellerPostalCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postleitzahl ähnelt.
        /// </summary>
        public static string SellerPostalCode_Label {
            get {
                return ResourceManager.GetString("SellerPostalCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B.40474 ähnelt.
        /// </summary>
        public static string SellerPostalCode_Placeholder {
            get {
                return ResourceManager.GetString("SellerPostalCode_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postleitzahl des Verkäufers ähnelt.
        /// </summary>
        public static string SellerPostalCode_Tooltip {
            get {
                return ResourceManager.GetString("SellerPostalCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für StraßenName ist ungültig ähnelt.
        /// </summary>
        public static string SellerStreetName_Error {
            get {
                return ResourceManager.GetString("SellerStreetName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenbezeichnung (optional) ähnelt.
        /// </summary>
        public static string SellerStreetName_Label {
            get {
                return ResourceManager.GetString("SellerStreetName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haupt-Str. 123 ähnelt.
        /// </summary>
        public static string SellerStreetName_Placeholder {
            get {
                return ResourceManager.GetString("SellerStreetName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenbezeichnung des Verkäufers ähnelt.
        /// </summary>
        public static string SellerStreetName_Tooltip {
            get {
                return ResourceManager.GetString("SellerStreetName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Steueridentifikationsnummer des Verkäufers ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRegistrationIdentifier_Error {
            get {
                return ResourceManager.GetString("SellerTaxRegistrationIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Steueridentifikationsnummer des Verkäufers ist falsch formatiert. ähnelt.
        /// </summary>
        public static string SellerTaxRegistrationIdentifier_FormatError {
            get {
                return ResourceManager.GetString("SellerTaxRegistrationIdentifier_FormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuer-Nummer (optional) ähnelt.
        /// </summary>
        public static string SellerTaxRegistrationIdentifier_Label {
            get {
                return ResourceManager.GetString("SellerTaxRegistrationIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 201/1234/ähnelt.
        /// </summary>
        public static string SellerTaxRegistrationIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxRegistrationIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuer-Nummer des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRegistrationIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRegistrationIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuervertreter ähnelt.
        /// </summary>
        public static string SellerTaxRepresentative_Header {
            get {
                return ResourceManager.GetString("SellerTaxRepresentative_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für das StreetName des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine1_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine1_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StraßenName Steuervertreter ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine1_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine1_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuervertreter-Adresszeile 1 ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine1_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine1_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StreetName für den rechtlichen Vertreter des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine1_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine1_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für das Adresszeile 2 des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine2_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine2_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuervertreter-Adresszeile 2 (optional) ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine2_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine2_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weitere Strassenangabe ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine2_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine2_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zweite Zeile der Adresse für den rechtlichen Vertreter des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeAddressLine2_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeAddressLine2_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Ortsbezeichnung des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCity_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCity_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ort des Steuervertreters ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCity_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCity_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TCity des Steuervertreters ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCity_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCity_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Stadt des rechtlichen Vertreters des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCity_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCity_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für das LändercodeCode des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCountryCode_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCountryCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CountryCode Steuervertreter ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCountryCode_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCountryCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Ländercode des rechtlichen Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCountryCode_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCountryCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für das LändereinteilungCode des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCountrySubdivision_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCountrySubdivision_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CountrySubdivision Steuervertreter ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCountrySubdivision_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCountrySubdivision_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Ländereinteilung des rechtlichen Vertreters des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeCountrySubdivision_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeCountrySubdivision_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Name des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeName_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Steuervertreters ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeName_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. EU-Exklusive GmbH ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeName_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offizieller Name des rechtlichen Vertreters des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativeName_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativeName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für das Postleitzahl des Steuervertreters ist ungültig ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativePostCode_Error {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativePostCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postleitzahl des Steuervertreters ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativePostCode_Label {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativePostCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AADRESSPOSTCODE ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativePostCode_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativePostCode_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Postleitzahl des rechtlichen Vertreters des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTaxRepresentativePostCode_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxRepresentativePostCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die VAT-Kennzeichen des Steuervertreters (optional) ist ungültig. ähnelt.
        /// </summary>
        public static string SellerTaxrepresentativeVATIdentifier_Error {
            get {
                return ResourceManager.GetString("SellerTaxrepresentativeVATIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt.-Identifikationsnummer (optional) ähnelt.
        /// </summary>
        public static string SellerTaxrepresentativeVATIdentifier_Label {
            get {
                return ResourceManager.GetString("SellerTaxrepresentativeVATIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. DE2222333444. ähnelt.
        /// </summary>
        public static string SellerTaxrepresentativeVATIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("SellerTaxrepresentativeVATIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt. Nummer des Steuervertreters ähnelt.
        /// </summary>
        public static string SellerTaxrepresentativeVATIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("SellerTaxrepresentativeVATIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für den Handelsnamen des Verkäufers ist ungültig ähnelt.
        /// </summary>
        public static string SellerTradingName_Error {
            get {
                return ResourceManager.GetString("SellerTradingName_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsname ähnelt.
        /// </summary>
        public static string SellerTradingName_Label {
            get {
                return ResourceManager.GetString("SellerTradingName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cindys Buchhaltung ähnelt.
        /// </summary>
        public static string SellerTradingName_Placeholder {
            get {
                return ResourceManager.GetString("SellerTradingName_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handelsname des Verkäufers ähnelt.
        /// </summary>
        public static string SellerTradingName_Tooltip {
            get {
                return ResourceManager.GetString("SellerTradingName_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die VAT-Kennzeichen-Kennzeichen des Verkäufers (optional) ist ungültig. ähnelt.
        /// </summary>
        public static string SellerVATIdentifier_Error {
            get {
                return ResourceManager.GetString("SellerVATIdentifier_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt.-Identifikationsnummer (optional) ähnelt.
        /// </summary>
        public static string SellerVATIdentifier_Label {
            get {
                return ResourceManager.GetString("SellerVATIdentifier_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CindyDEAUXXXXXXXXX ähnelt.
        /// </summary>
        public static string SellerVATIdentifier_Placeholder {
            get {
                return ResourceManager.GetString("SellerVATIdentifier_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MwSt. Nummer des Verkäufers ähnelt.
        /// </summary>
        public static string SellerVATIdentifier_Tooltip {
            get {
                return ResourceManager.GetString("SellerVATIdentifier_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert für Standardländer ist ungültig ähnelt.
        /// </summary>
        public static string StandardCountry_Error {
            get {
                return ResourceManager.GetString("StandardCountry_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardland ähnelt.
        /// </summary>
        public static string StandardCountry_Label {
            get {
                return ResourceManager.GetString("StandardCountry_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Standardland aller Unternehmen ist einträglich. ähnelt.
        /// </summary>
        public static string StandardCountry_Tooltip {
            get {
                return ResourceManager.GetString("StandardCountry_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für die Standardwährung ist ungültig ähnelt.
        /// </summary>
        public static string StandardCurrency_Error {
            get {
                return ResourceManager.GetString("StandardCurrency_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardwährung ähnelt.
        /// </summary>
        public static string StandardCurrency_Label {
            get {
                return ResourceManager.GetString("StandardCurrency_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Standardwährung für alle Unternehmen ist eur, es sei denn, sie ist im Text der Rechnung angegeben. ähnelt.
        /// </summary>
        public static string StandardCurrency_Tooltip {
            get {
                return ResourceManager.GetString("StandardCurrency_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert Standard-Zahlungsmethode ist ungültig ähnelt.
        /// </summary>
        public static string StandardPaymentMeansTypeCode_Error {
            get {
                return ResourceManager.GetString("StandardPaymentMeansTypeCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard-Zahlungsmethode ähnelt.
        /// </summary>
        public static string StandardPaymentMeansTypeCode_Label {
            get {
                return ResourceManager.GetString("StandardPaymentMeansTypeCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard-Zahlungsmethode, die standardmäßig ausgewählt ist. ähnelt.
        /// </summary>
        public static string StandardPaymentMeansTypeCode_Tooltip {
            get {
                return ResourceManager.GetString("StandardPaymentMeansTypeCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Skontotage (optional) ähnelt.
        /// </summary>
        public static string StandardSkontoDays_Label {
            get {
                return ResourceManager.GetString("StandardSkontoDays_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 8 ähnelt.
        /// </summary>
        public static string StandardSkontoDays_Tooltip {
            get {
                return ResourceManager.GetString("StandardSkontoDays_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Skontierbetrag (optional) ähnelt.
        /// </summary>
        public static string StandardSkontoPercentage_Label {
            get {
                return ResourceManager.GetString("StandardSkontoPercentage_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 3 ähnelt.
        /// </summary>
        public static string StandardSkontoPercentage_Tooltip {
            get {
                return ResourceManager.GetString("StandardSkontoPercentage_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für standard mehrwertsteuer Kategorie ist ungültig ähnelt.
        /// </summary>
        public static string StandardVATCategory_Error {
            get {
                return ResourceManager.GetString("StandardVATCategory_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard-Mehrwertsteuerkostenuk ähnelt.
        /// </summary>
        public static string StandardVATCategory_Label {
            get {
                return ResourceManager.GetString("StandardVATCategory_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Standardkategorie für MwSt.-liche Behandlung, die standardmäßig ausgewählt wird. ähnelt.
        /// </summary>
        public static string StandardVATCategory_Tooltip {
            get {
                return ResourceManager.GetString("StandardVATCategory_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlagenverwaltung ähnelt.
        /// </summary>
        public static string TemplateManagement_Header {
            get {
                return ResourceManager.GetString("TemplateManagement_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle geladene Vorlage ähnelt.
        /// </summary>
        public static string TemplateManagement_LoadNewTemplate {
            get {
                return ResourceManager.GetString("TemplateManagement_LoadNewTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage anzeigen ähnelt.
        /// </summary>
        public static string TemplateManagement_PreviewButton {
            get {
                return ResourceManager.GetString("TemplateManagement_PreviewButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert ist ungültig ähnelt.
        /// </summary>
        public static string TemplateManagement_SelectedTemplate_Error {
            get {
                return ResourceManager.GetString("TemplateManagement_SelectedTemplate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwendete Vorlage ähnelt.
        /// </summary>
        public static string TemplateManagement_SelectedTemplate_Label {
            get {
                return ResourceManager.GetString("TemplateManagement_SelectedTemplate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können Sie die für den PDF-Export zu verwendende Vorlage eingeben. ähnelt.
        /// </summary>
        public static string TemplateManagement_SelectedTemplate_Tooltip {
            get {
                return ResourceManager.GetString("TemplateManagement_SelectedTemplate_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Referenz auf Angebot oder Stelle ist ungültig ähnelt.
        /// </summary>
        public static string TenderOrLotReference_Error {
            get {
                return ResourceManager.GetString("TenderOrLotReference_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenz auf Angebot oder Lot ähnelt.
        /// </summary>
        public static string TenderOrLotReference_Label {
            get {
                return ResourceManager.GetString("TenderOrLotReference_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. 34576-A ähnelt.
        /// </summary>
        public static string TenderOrLotReference_Placeholder {
            get {
                return ResourceManager.GetString("TenderOrLotReference_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Identifikationsnummer der Ausschreibung oder des Loses, in dem der Lieferant durch die Annahme des Angebots ausgewählt wurde. ähnelt.
        /// </summary>
        public static string TenderOrLotReference_Tooltip {
            get {
                return ResourceManager.GetString("TenderOrLotReference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der verwendete Wert für Währungsangabe bei Gelddaten der Steuervorschriften ist ungültig ähnelt.
        /// </summary>
        public static string VATAccountingCurrencyCode_Error {
            get {
                return ResourceManager.GetString("VATAccountingCurrencyCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuerwährung ähnelt.
        /// </summary>
        public static string VATAccountingCurrencyCode_Label {
            get {
                return ResourceManager.GetString("VATAccountingCurrencyCode_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Währungsschlüssel, der in allen Rechnungsposten angegeben ist, welche die Mehrwertsteuer darstellen. ähnelt.
        /// </summary>
        public static string VATAccountingCurrencyCode_Tooltip {
            get {
                return ResourceManager.GetString("VATAccountingCurrencyCode_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autoren: ähnelt.
        /// </summary>
        public static string WindowAbout_Author {
            get {
                return ResourceManager.GetString("WindowAbout_Author", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copyright: ähnelt.
        /// </summary>
        public static string WindowAbout_Copyright {
            get {
                return ResourceManager.GetString("WindowAbout_Copyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Mehrwert wurde ermöglicht durch das Projekt &apos;Ich bin öffentlicher Auftraggeber (OpenSieme)&apos; ähnelt.
        /// </summary>
        public static string WindowAbout_DataSupport {
            get {
                return ResourceManager.GetString("WindowAbout_DataSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Über das ZUGFeRD-Excel Addin ähnelt.
        /// </summary>
        public static string WindowAbout_Header {
            get {
                return ResourceManager.GetString("WindowAbout_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als Beta-Test-Projekt in Richtung XRechnung 3.0 ähnelt.
        /// </summary>
        public static string WindowAbout_Header2 {
            get {
                return ResourceManager.GetString("WindowAbout_Header2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software-Name: ähnelt.
        /// </summary>
        public static string WindowAbout_Name {
            get {
                return ResourceManager.GetString("WindowAbout_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unterstützung: ähnelt.
        /// </summary>
        public static string WindowAbout_Support {
            get {
                return ResourceManager.GetString("WindowAbout_Support", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeines ähnelt.
        /// </summary>
        public static string WindowAbout_Tab_General {
            get {
                return ResourceManager.GetString("WindowAbout_Tab_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz ähnelt.
        /// </summary>
        public static string WindowAbout_Tab_License {
            get {
                return ResourceManager.GetString("WindowAbout_Tab_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die System ähnelt.
        /// </summary>
        public static string WindowAbout_Tab_System {
            get {
                return ResourceManager.GetString("WindowAbout_Tab_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieses Programm verwendet Code-Fragmente von Dritten (z. B. von Stack Overflow) oder von anderen Open-Source-Projekten. Der jeweilige Hinweis auf den Ursprung befindet sich direkt im Programmcode. ähnelt.
        /// </summary>
        public static string WindowAbout_Text {
            get {
                return ResourceManager.GetString("WindowAbout_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Releasehinweise ähnelt.
        /// </summary>
        public static string WindowAbout_Title {
            get {
                return ResourceManager.GetString("WindowAbout_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwendete Bibliotheken: ähnelt.
        /// </summary>
        public static string WindowAbout_UsedBibs {
            get {
                return ResourceManager.GetString("WindowAbout_UsedBibs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webseite: ähnelt.
        /// </summary>
        public static string WindowAbout_Website {
            get {
                return ResourceManager.GetString("WindowAbout_Website", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschlag / Nachlass bearbeiten ähnelt.
        /// </summary>
        public static string WindowAdditionalCharges_Title {
            get {
                return ResourceManager.GetString("WindowAdditionalCharges_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahlungen / Teilzahlung bearbeiten ähnelt.
        /// </summary>
        public static string WindowAdvancedPayment_Title {
            get {
                return ResourceManager.GetString("WindowAdvancedPayment_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zugferd/XRechnung Prüfung ähnelt.
        /// </summary>
        public static string WindowCheck_Title {
            get {
                return ResourceManager.GetString("WindowCheck_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Optionale Daten ausblenden ähnelt.
        /// </summary>
        public static string WindowCompanyData_HideOptionalFields {
            get {
                return ResourceManager.GetString("WindowCompanyData_HideOptionalFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formulardaten zurückerüsetzen ähnelt.
        /// </summary>
        public static string WindowCompanyData_ResetButton {
            get {
                return ResourceManager.GetString("WindowCompanyData_ResetButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unternehmensdaten bearbeiten ähnelt.
        /// </summary>
        public static string WindowCompanyData_Title {
            get {
                return ResourceManager.GetString("WindowCompanyData_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formulardaten zurücksetzen ähnelt.
        /// </summary>
        public static string WindowGeneralSettings_ResetButton {
            get {
                return ResourceManager.GetString("WindowGeneralSettings_ResetButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeines bearbeiten ähnelt.
        /// </summary>
        public static string WindowGeneralSettings_Title {
            get {
                return ResourceManager.GetString("WindowGeneralSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Optionale Daten ausblenden ähnelt.
        /// </summary>
        public static string WindowInvoiceSettings_HideOptionalFields {
            get {
                return ResourceManager.GetString("WindowInvoiceSettings_HideOptionalFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formulardaten zurücksetzen ähnelt.
        /// </summary>
        public static string WindowInvoiceSettings_ResetButton {
            get {
                return ResourceManager.GetString("WindowInvoiceSettings_ResetButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnung bearbeiten ähnelt.
        /// </summary>
        public static string WindowInvoiceSettings_Title {
            get {
                return ResourceManager.GetString("WindowInvoiceSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sichern ähnelt.
        /// </summary>
        public static string WindowLicense_Btn_Checking {
            get {
                return ResourceManager.GetString("WindowLicense_Btn_Checking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz ähnelt.
        /// </summary>
        public static string WindowLicense_Header {
            get {
                return ResourceManager.GetString("WindowLicense_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzdaten sind ungültig ähnelt.
        /// </summary>
        public static string WindowLicense_Input_Error {
            get {
                return ResourceManager.GetString("WindowLicense_Input_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzcode ähnelt.
        /// </summary>
        public static string WindowLicense_Input_Label {
            get {
                return ResourceManager.GetString("WindowLicense_Input_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihr individueller ZugferdAddIn Lizenzschluessel ähnelt.
        /// </summary>
        public static string WindowLicense_Input_Placeholder {
            get {
                return ResourceManager.GetString("WindowLicense_Input_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit einem Hinweis, wo der Lizenzschlüssel zu finden ist.
        /// </summary>
        public static string WindowLicense_Input_Tooltip {
            get {
                return ResourceManager.GetString("WindowLicense_Input_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GAEB zu ZUGFeRD Add-In Lizenz ähnelt.
        /// </summary>
        public static string WindowLicense_Title {
            get {
                return ResourceManager.GetString("WindowLicense_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XInvoice ist ungültig ähnelt.
        /// </summary>
        public static string XInvoiceProfile_Error {
            get {
                return ResourceManager.GetString("XInvoiceProfile_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X-Rechnung-Version ähnelt.
        /// </summary>
        public static string XInvoiceProfile_Label {
            get {
                return ResourceManager.GetString("XInvoiceProfile_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z. B. 3.0.2 oder1.0 (Empfehlung: Wählen Sie die neueste Version). ähnelt.
        /// </summary>
        public static string XInvoiceProfile_Tooltip {
            get {
                return ResourceManager.GetString("XInvoiceProfile_Tooltip", resourceCulture);
            }
        }
    }
}
