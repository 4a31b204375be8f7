namespace KositValidatorBridge {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ValidatorTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidatorTexts() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KositValidatorBridge.ValidatorTexts", typeof(ValidatorTexts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string KositValidator_CritValidation {
            get {
                return ResourceManager.GetString("KositValidator_CritValidation", resourceCulture);
            }
        }
        
        public static string KositValidator_InternalCheckError {
            get {
                return ResourceManager.GetString("KositValidator_InternalCheckError", resourceCulture);
            }
        }
        
        public static string KositValidator_JARNotFound {
            get {
                return ResourceManager.GetString("KositValidator_JARNotFound", resourceCulture);
            }
        }
        
        public static string KositValidator_JavaProcessNotStarted {
            get {
                return ResourceManager.GetString("KositValidator_JavaProcessNotStarted", resourceCulture);
            }
        }
        
        public static string KositValidator_Message_Error {
            get {
                return ResourceManager.GetString("KositValidator_Message_Error", resourceCulture);
            }
        }
        
        public static string KositValidator_Message_NoReport {
            get {
                return ResourceManager.GetString("KositValidator_Message_NoReport", resourceCulture);
            }
        }
        
        public static string KositValidator_Message_NoScenario {
            get {
                return ResourceManager.GetString("KositValidator_Message_NoScenario", resourceCulture);
            }
        }
        
        public static string KositValidator_Message_ValidInvoice {
            get {
                return ResourceManager.GetString("KositValidator_Message_ValidInvoice", resourceCulture);
            }
        }
        
        public static string KositValidator_Message_Warning {
            get {
                return ResourceManager.GetString("KositValidator_Message_Warning", resourceCulture);
            }
        }

        public static string KositValidator_NoAnswer {
            get {
                return ResourceManager.GetString("KositValidator_NoAnswer", resourceCulture);
            }
        }

        public static string KositValidator_ScenarioNotFound {
            get {
                return ResourceManager.GetString("KositValidator_ScenarioNotFound", resourceCulture);
            }
        }
        
        public static string KositValidator_XMLNotFound {
            get {
                return ResourceManager.GetString("KositValidator_XMLNotFound", resourceCulture);
            }
        }
    }
}
