namespace ConnexionUISchema {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CDFFileType", Namespace="http://cweb.veltarix.org/CDF/BibCD/Schema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("CDFFile", Namespace="http://cweb.veltarix.org/CDF/BibCD/Schema.xsd", IsNullable=true)]
    public partial class CDFFileType2 {
        
        private CDFRecType2[] cORC3CONSTANTDATARecField;
        
        private string idField;
        
        [System.Xml.Serialization.XmlElementAttribute("CORC3CONSTANTDATARec", IsNullable=true)]
        public CDFRecType2[] CORC3CONSTANTDATARec {
            get {
                return this.cORC3CONSTANTDATARecField;
            }
            set {
                this.cORC3CONSTANTDATARecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
