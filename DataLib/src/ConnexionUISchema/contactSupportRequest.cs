namespace ConnexionUISchema {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class contactSupportRequest {
        
        private purpose purposeField;
        
        private recipient recipientField;
        
        private networkContact networkContactField;
        
        private bool networkContactFieldSpecified;
        
        private string emailsField;
        
        private string commentField;
        
        private string contactNameField;
        
        private string contactEmailField;
        
        private string contactPhoneField;
        
        private bool okayToPhoneField;
        
        private bool copyMeField;
        
        /// <remarks/>
        public purpose purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        /// <remarks/>
        public recipient recipient {
            get {
                return this.recipientField;
            }
            set {
                this.recipientField = value;
            }
        }
        
        /// <remarks/>
        public networkContact networkContact {
            get {
                return this.networkContactField;
            }
            set {
                this.networkContactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkContactSpecified {
            get {
                return this.networkContactFieldSpecified;
            }
            set {
                this.networkContactFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string emails {
            get {
                return this.emailsField;
            }
            set {
                this.emailsField = value;
            }
        }
        
        /// <remarks/>
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        public string contactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        /// <remarks/>
        public string contactEmail {
            get {
                return this.contactEmailField;
            }
            set {
                this.contactEmailField = value;
            }
        }
        
        /// <remarks/>
        public string contactPhone {
            get {
                return this.contactPhoneField;
            }
            set {
                this.contactPhoneField = value;
            }
        }
        
        /// <remarks/>
        public bool okayToPhone {
            get {
                return this.okayToPhoneField;
            }
            set {
                this.okayToPhoneField = value;
            }
        }
        
        /// <remarks/>
        public bool copyMe {
            get {
                return this.copyMeField;
            }
            set {
                this.copyMeField = value;
            }
        }
    }
}
