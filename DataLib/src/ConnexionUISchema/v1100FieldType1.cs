namespace ConnexionUISchema {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="v1100FieldType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class v1100FieldType1 {
        
        private string dField;
        
        public string d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
    }
}
