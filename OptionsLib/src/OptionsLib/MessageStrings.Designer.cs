namespace OptionsLib {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MessageStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OptionsLib.MessageStrings", typeof(MessageStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ImportDlgDefault {
            get {
                return ResourceManager.GetString("ImportDlgDefault", resourceCulture);
            }
        }
        
        internal static string ImportDlgNone {
            get {
                return ResourceManager.GetString("ImportDlgNone", resourceCulture);
            }
        }
        
        internal static string ZDlgAlwaysMatches {
            get {
                return ResourceManager.GetString("ZDlgAlwaysMatches", resourceCulture);
            }
        }
        
        internal static string ZDlgDateNormalized {
            get {
                return ResourceManager.GetString("ZDlgDateNormalized", resourceCulture);
            }
        }
        
        internal static string ZDlgDateUnnormalized {
            get {
                return ResourceManager.GetString("ZDlgDateUnnormalized", resourceCulture);
            }
        }
        
        internal static string ZDlgDocumentText {
            get {
                return ResourceManager.GetString("ZDlgDocumentText", resourceCulture);
            }
        }
        
        internal static string ZDlgDoNotTruncate {
            get {
                return ResourceManager.GetString("ZDlgDoNotTruncate", resourceCulture);
            }
        }
        
        internal static string ZDlgEqual {
            get {
                return ResourceManager.GetString("ZDlgEqual", resourceCulture);
            }
        }
        
        internal static string ZDlgFreeFormText {
            get {
                return ResourceManager.GetString("ZDlgFreeFormText", resourceCulture);
            }
        }
        
        internal static string ZDlgGreaterThan {
            get {
                return ResourceManager.GetString("ZDlgGreaterThan", resourceCulture);
            }
        }
        
        internal static string ZDlgGreaterThanOrEqual {
            get {
                return ResourceManager.GetString("ZDlgGreaterThanOrEqual", resourceCulture);
            }
        }
        
        internal static string ZDlgKey {
            get {
                return ResourceManager.GetString("ZDlgKey", resourceCulture);
            }
        }
        
        internal static string ZDlgLeft {
            get {
                return ResourceManager.GetString("ZDlgLeft", resourceCulture);
            }
        }
        
        internal static string ZDlgLessThan {
            get {
                return ResourceManager.GetString("ZDlgLessThan", resourceCulture);
            }
        }
        
        internal static string ZDlgLessThanOrEqual {
            get {
                return ResourceManager.GetString("ZDlgLessThanOrEqual", resourceCulture);
            }
        }
        
        internal static string ZDlgLocalNumber {
            get {
                return ResourceManager.GetString("ZDlgLocalNumber", resourceCulture);
            }
        }
        
        internal static string ZDlgNameNormalized {
            get {
                return ResourceManager.GetString("ZDlgNameNormalized", resourceCulture);
            }
        }
        
        internal static string ZDlgNameUnnormalized {
            get {
                return ResourceManager.GetString("ZDlgNameUnnormalized", resourceCulture);
            }
        }
        
        internal static string ZDlgNotEqual {
            get {
                return ResourceManager.GetString("ZDlgNotEqual", resourceCulture);
            }
        }
        
        internal static string ZDlgNumericString {
            get {
                return ResourceManager.GetString("ZDlgNumericString", resourceCulture);
            }
        }
        
        internal static string ZDlgPhonetic {
            get {
                return ResourceManager.GetString("ZDlgPhonetic", resourceCulture);
            }
        }
        
        internal static string ZDlgPhrase {
            get {
                return ResourceManager.GetString("ZDlgPhrase", resourceCulture);
            }
        }
        
        internal static string ZDlgProcessNumberInSearchTerm {
            get {
                return ResourceManager.GetString("ZDlgProcessNumberInSearchTerm", resourceCulture);
            }
        }
        
        internal static string ZDlgRegExpr1 {
            get {
                return ResourceManager.GetString("ZDlgRegExpr1", resourceCulture);
            }
        }
        
        internal static string ZDlgRegExpr2 {
            get {
                return ResourceManager.GetString("ZDlgRegExpr2", resourceCulture);
            }
        }
        
        internal static string ZDlgRelavance {
            get {
                return ResourceManager.GetString("ZDlgRelavance", resourceCulture);
            }
        }
        
        internal static string ZDlgRight {
            get {
                return ResourceManager.GetString("ZDlgRight", resourceCulture);
            }
        }
        
        internal static string ZDlgRightAndLeft {
            get {
                return ResourceManager.GetString("ZDlgRightAndLeft", resourceCulture);
            }
        }
        
        internal static string ZDlgStem {
            get {
                return ResourceManager.GetString("ZDlgStem", resourceCulture);
            }
        }
        
        internal static string ZDlgString {
            get {
                return ResourceManager.GetString("ZDlgString", resourceCulture);
            }
        }
        
        internal static string ZDlgStructure {
            get {
                return ResourceManager.GetString("ZDlgStructure", resourceCulture);
            }
        }
        
        internal static string ZDLgUnspecified {
            get {
                return ResourceManager.GetString("ZDLgUnspecified", resourceCulture);
            }
        }
        
        internal static string ZDlgUrx {
            get {
                return ResourceManager.GetString("ZDlgUrx", resourceCulture);
            }
        }
        
        internal static string ZDlgWord {
            get {
                return ResourceManager.GetString("ZDlgWord", resourceCulture);
            }
        }
        
        internal static string ZDlgWordList {
            get {
                return ResourceManager.GetString("ZDlgWordList", resourceCulture);
            }
        }
        
        internal static string ZDlgYear {
            get {
                return ResourceManager.GetString("ZDlgYear", resourceCulture);
            }
        }
        
        internal static string ZUseAttributeBad {
            get {
                return ResourceManager.GetString("ZUseAttributeBad", resourceCulture);
            }
        }
    }
}
