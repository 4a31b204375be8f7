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
    public class WorkflowTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WorkflowTexts() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZugferdAddIn.Properties.WorkflowTexts", typeof(WorkflowTexts).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Weiter ähnelt.
        /// </summary>
        public static string Btn_Continue_Label {
            get {
                return ResourceManager.GetString("Btn_Continue_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  öffnen ähnelt.
        /// </summary>
        public static string Btn_OpenTag {
            get {
                return ResourceManager.GetString("Btn_OpenTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klicken Sie auf „Start“, um eine neue Rechnung zu beginnen. ähnelt.
        /// </summary>
        public static string Stage0_SubText {
            get {
                return ResourceManager.GetString("Stage0_SubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Rechnung in Bearbeitung ähnelt.
        /// </summary>
        public static string Stage0_Text {
            get {
                return ResourceManager.GetString("Stage0_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen Sie das Profil für die neue Rechnung. ähnelt.
        /// </summary>
        public static string Stage1_SubText {
            get {
                return ResourceManager.GetString("Stage1_SubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil wählen ähnelt.
        /// </summary>
        public static string Stage1_Text {
            get {
                return ResourceManager.GetString("Stage1_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie die Angaben zu Ihrem Unternehmen ein. ähnelt.
        /// </summary>
        public static string Stage2_SubText {
            get {
                return ResourceManager.GetString("Stage2_SubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmendaten erfassen ähnelt.
        /// </summary>
        public static string Stage2_Text {
            get {
                return ResourceManager.GetString("Stage2_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren Sie bei Bedarf ein Leistungsverzeichnis (GAEB) und klicken Sie dann auf „Weiter“. ähnelt.
        /// </summary>
        public static string Stage3_SubText {
            get {
                return ResourceManager.GetString("Stage3_SubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmendaten erfasst ähnelt.
        /// </summary>
        public static string Stage3_Text {
            get {
                return ResourceManager.GetString("Stage3_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsdaten erfassen ähnelt.
        /// </summary>
        public static string Stage4_Text {
            get {
                return ResourceManager.GetString("Stage4_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsblatt erstellen ähnelt.
        /// </summary>
        public static string Stage5_Text {
            get {
                return ResourceManager.GetString("Stage5_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfen Sie die Rechnung, bevor Sie sie exportieren. ähnelt.
        /// </summary>
        public static string Stage6_SubText {
            get {
                return ResourceManager.GetString("Stage6_SubText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnung noch nicht geprüft ähnelt.
        /// </summary>
        public static string Stage6_Text {
            get {
                return ResourceManager.GetString("Stage6_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnung exportieren ähnelt.
        /// </summary>
        public static string Stage7_Text {
            get {
                return ResourceManager.GetString("Stage7_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsassistent ähnelt.
        /// </summary>
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Noch nicht begonnen ähnelt.
        /// </summary>
        public static string WorkflowStage0_Header {
            get {
                return ResourceManager.GetString("WorkflowStage0_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil gewählt ähnelt.
        /// </summary>
        public static string WorkflowStage1_Header {
            get {
                return ResourceManager.GetString("WorkflowStage1_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistungsverzeichnis importiert ähnelt.
        /// </summary>
        public static string WorkflowStage2_Header {
            get {
                return ResourceManager.GetString("WorkflowStage2_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmendaten erfasst ähnelt.
        /// </summary>
        public static string WorkflowStage3_Header {
            get {
                return ResourceManager.GetString("WorkflowStage3_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechnungsdaten erfasst ähnelt.
        /// </summary>
        public static string WorkflowStage4_Header {
            get {
                return ResourceManager.GetString("WorkflowStage4_Header", resourceCulture);
            }
        }
    }
}
