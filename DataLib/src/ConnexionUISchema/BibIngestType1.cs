namespace ConnexionUISchema {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BibIngestType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class BibIngestType1 {
        
        private string ingestIndexingField;
        
        private string ingestInstSymbolField;
        
        private string ingestProjectNumberField;
        
        private string ingestFileNameField;
        
        private string ingestDarkDateField;
        
        private string ingestVelField;
        
        private string ingestLightDateField;
        
        private string ingestFixToolField;
        
        private string ingestOptionalField;
        
        private string ingestRowKeyField;
        
        public string ingestIndexing {
            get {
                return this.ingestIndexingField;
            }
            set {
                this.ingestIndexingField = value;
            }
        }
        
        public string ingestInstSymbol {
            get {
                return this.ingestInstSymbolField;
            }
            set {
                this.ingestInstSymbolField = value;
            }
        }
        
        public string ingestProjectNumber {
            get {
                return this.ingestProjectNumberField;
            }
            set {
                this.ingestProjectNumberField = value;
            }
        }
        
        public string ingestFileName {
            get {
                return this.ingestFileNameField;
            }
            set {
                this.ingestFileNameField = value;
            }
        }
        
        public string ingestDarkDate {
            get {
                return this.ingestDarkDateField;
            }
            set {
                this.ingestDarkDateField = value;
            }
        }
        
        public string ingestVel {
            get {
                return this.ingestVelField;
            }
            set {
                this.ingestVelField = value;
            }
        }
        
        public string ingestLightDate {
            get {
                return this.ingestLightDateField;
            }
            set {
                this.ingestLightDateField = value;
            }
        }
        
        public string ingestFixTool {
            get {
                return this.ingestFixToolField;
            }
            set {
                this.ingestFixToolField = value;
            }
        }
        
        public string ingestOptional {
            get {
                return this.ingestOptionalField;
            }
            set {
                this.ingestOptionalField = value;
            }
        }
        
        public string ingestRowKey {
            get {
                return this.ingestRowKeyField;
            }
            set {
                this.ingestRowKeyField = value;
            }
        }
    }
}
