namespace ConnexionUISchema {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class CORC3SAVEBriefList {
        
        private string relativeRecordNumberField;
        
        private string titleField;
        
        private string creatorField;
        
        private string contributorField;
        
        private string publisherField;
        
        private string slotNumberField;
        
        private string modifiedByField;
        
        private string modifiedDateField;
        
        private string expirationDaysField;
        
        private workflowStatus workflowStatusField;
        
        private bool workflowStatusFieldSpecified;
        
        private sourceStatus sourceStatusField;
        
        private bool sourceStatusFieldSpecified;
        
        private string[] actionStatusField;
        
        private string myStatusField;
        
        private generalReviewStatus generalReviewStatusField;
        
        private bool generalReviewStatusFieldSpecified;
        
        private string reviewingInstitutionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        public string contributor {
            get {
                return this.contributorField;
            }
            set {
                this.contributorField = value;
            }
        }
        
        public string publisher {
            get {
                return this.publisherField;
            }
            set {
                this.publisherField = value;
            }
        }
        
        public string slotNumber {
            get {
                return this.slotNumberField;
            }
            set {
                this.slotNumberField = value;
            }
        }
        
        public string modifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }
        
        public string modifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                this.modifiedDateField = value;
            }
        }
        
        public string expirationDays {
            get {
                return this.expirationDaysField;
            }
            set {
                this.expirationDaysField = value;
            }
        }
        
        public workflowStatus workflowStatus {
            get {
                return this.workflowStatusField;
            }
            set {
                this.workflowStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workflowStatusSpecified {
            get {
                return this.workflowStatusFieldSpecified;
            }
            set {
                this.workflowStatusFieldSpecified = value;
            }
        }
        
        public sourceStatus sourceStatus {
            get {
                return this.sourceStatusField;
            }
            set {
                this.sourceStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceStatusSpecified {
            get {
                return this.sourceStatusFieldSpecified;
            }
            set {
                this.sourceStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("actionStatus")]
        public string[] actionStatus {
            get {
                return this.actionStatusField;
            }
            set {
                this.actionStatusField = value;
            }
        }
        
        public string myStatus {
            get {
                return this.myStatusField;
            }
            set {
                this.myStatusField = value;
            }
        }
        
        public generalReviewStatus generalReviewStatus {
            get {
                return this.generalReviewStatusField;
            }
            set {
                this.generalReviewStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool generalReviewStatusSpecified {
            get {
                return this.generalReviewStatusFieldSpecified;
            }
            set {
                this.generalReviewStatusFieldSpecified = value;
            }
        }
        
        public string reviewingInstitutions {
            get {
                return this.reviewingInstitutionsField;
            }
            set {
                this.reviewingInstitutionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class CORCAUTHCONSTANTDATABriefList {
        
        private string relativeRecordNumberField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class CORCAUTHDBBriefList {
        
        private string relativeRecordNumberField;
        
        private string mainEntryField;
        
        private string arnField;
        
        private string lccnField;
        
        private string[] seeReferenceField;
        
        private string[] seeAlsoReferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string mainEntry {
            get {
                return this.mainEntryField;
            }
            set {
                this.mainEntryField = value;
            }
        }
        
        public string arn {
            get {
                return this.arnField;
            }
            set {
                this.arnField = value;
            }
        }
        
        public string lccn {
            get {
                return this.lccnField;
            }
            set {
                this.lccnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seeReference")]
        public string[] seeReference {
            get {
                return this.seeReferenceField;
            }
            set {
                this.seeReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seeAlsoReference")]
        public string[] seeAlsoReference {
            get {
                return this.seeAlsoReferenceField;
            }
            set {
                this.seeAlsoReferenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class CORCAUTHDBSAVEBriefList {
        
        private string relativeRecordNumberField;
        
        private string mainEntryField;
        
        private string arnField;
        
        private string lccnField;
        
        private string[] seeReferenceField;
        
        private string[] seeAlsoReferenceField;
        
        private string slotNumberField;
        
        private string expirationDaysField;

        private string statusField;

        private generalReviewStatus generalReviewStatusField;

        private bool generalReviewStatusFieldSpecified;

        private string reviewingInstitutionsField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string mainEntry {
            get {
                return this.mainEntryField;
            }
            set {
                this.mainEntryField = value;
            }
        }
        
        public string arn {
            get {
                return this.arnField;
            }
            set {
                this.arnField = value;
            }
        }
        
        public string lccn {
            get {
                return this.lccnField;
            }
            set {
                this.lccnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seeReference")]
        public string[] seeReference {
            get {
                return this.seeReferenceField;
            }
            set {
                this.seeReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seeAlsoReference")]
        public string[] seeAlsoReference {
            get {
                return this.seeAlsoReferenceField;
            }
            set {
                this.seeAlsoReferenceField = value;
            }
        }
        
        public string slotNumber {
            get {
                return this.slotNumberField;
            }
            set {
                this.slotNumberField = value;
            }
        }
        
        public string expirationDays {
            get {
                return this.expirationDaysField;
            }
            set {
                this.expirationDaysField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public generalReviewStatus generalReviewStatus {
            get {
                return this.generalReviewStatusField;
            }
            set {
                this.generalReviewStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool generalReviewStatusSpecified {
            get {
                return this.generalReviewStatusFieldSpecified;
            }
            set {
                this.generalReviewStatusFieldSpecified = value;
            }
        }
        
        public string reviewingInstitutions {
            get {
                return this.reviewingInstitutionsField;
            }
            set {
                this.reviewingInstitutionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class FENNEBEXBriefList {
        
        private string relativeRecordNumberField;
        
        private bool isPlaceHolderRecordField;
        
        private byte[] xMLMiniRecordField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public bool isPlaceHolderRecord {
            get {
                return this.isPlaceHolderRecordField;
            }
            set {
                this.isPlaceHolderRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] XMLMiniRecord {
            get {
                return this.xMLMiniRecordField;
            }
            set {
                this.xMLMiniRecordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class ZENDATRABriefList {
        
        private string relativeRecordNumberField;
        
        private bool isPlaceHolderRecordField;
        
        private byte[] xMLMiniRecordField;
        
        private string matchingTagpathField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public bool isPlaceHolderRecord {
            get {
                return this.isPlaceHolderRecordField;
            }
            set {
                this.isPlaceHolderRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] XMLMiniRecord {
            get {
                return this.xMLMiniRecordField;
            }
            set {
                this.xMLMiniRecordField = value;
            }
        }
        
        public string matchingTagpath {
            get {
                return this.matchingTagpathField;
            }
            set {
                this.matchingTagpathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class HPBSAVEBriefList {
        
        private string relativeRecordNumberField;
        
        private string titleField;
        
        private string creatorField;
        
        private string contributorField;
        
        private string publisherField;
        
        private string slotNumberField;
        
        private string modifiedByField;
        
        private string modifiedDateField;
        
        private string expirationDaysField;
        
        private workflowStatus workflowStatusField;
        
        private bool workflowStatusFieldSpecified;
        
        private sourceStatus sourceStatusField;
        
        private bool sourceStatusFieldSpecified;
        
        private string[] actionStatusField;
        
        private string myStatusField;
        
        private generalReviewStatus generalReviewStatusField;
        
        private bool generalReviewStatusFieldSpecified;
        
        private string reviewingInstitutionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        public string contributor {
            get {
                return this.contributorField;
            }
            set {
                this.contributorField = value;
            }
        }
        
        public string publisher {
            get {
                return this.publisherField;
            }
            set {
                this.publisherField = value;
            }
        }
        
        public string slotNumber {
            get {
                return this.slotNumberField;
            }
            set {
                this.slotNumberField = value;
            }
        }
        
        public string modifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }
        
        public string modifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                this.modifiedDateField = value;
            }
        }
        
        public string expirationDays {
            get {
                return this.expirationDaysField;
            }
            set {
                this.expirationDaysField = value;
            }
        }
        
        public workflowStatus workflowStatus {
            get {
                return this.workflowStatusField;
            }
            set {
                this.workflowStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workflowStatusSpecified {
            get {
                return this.workflowStatusFieldSpecified;
            }
            set {
                this.workflowStatusFieldSpecified = value;
            }
        }
        
        public sourceStatus sourceStatus {
            get {
                return this.sourceStatusField;
            }
            set {
                this.sourceStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceStatusSpecified {
            get {
                return this.sourceStatusFieldSpecified;
            }
            set {
                this.sourceStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("actionStatus")]
        public string[] actionStatus {
            get {
                return this.actionStatusField;
            }
            set {
                this.actionStatusField = value;
            }
        }
        
        public string myStatus {
            get {
                return this.myStatusField;
            }
            set {
                this.myStatusField = value;
            }
        }
        
        public generalReviewStatus generalReviewStatus {
            get {
                return this.generalReviewStatusField;
            }
            set {
                this.generalReviewStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool generalReviewStatusSpecified {
            get {
                return this.generalReviewStatusFieldSpecified;
            }
            set {
                this.generalReviewStatusFieldSpecified = value;
            }
        }
        
        public string reviewingInstitutions {
            get {
                return this.reviewingInstitutionsField;
            }
            set {
                this.reviewingInstitutionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class INSTRECORDSBriefList {
        
        private string relativeRecordNumberField;
        
        private bool isPlaceHolderRecordField;
        
        private byte[] xMLMiniRecordField;
        
        private string matchingTagpathField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public bool isPlaceHolderRecord {
            get {
                return this.isPlaceHolderRecordField;
            }
            set {
                this.isPlaceHolderRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] XMLMiniRecord {
            get {
                return this.xMLMiniRecordField;
            }
            set {
                this.xMLMiniRecordField = value;
            }
        }
        
        public string matchingTagpath {
            get {
                return this.matchingTagpathField;
            }
            set {
                this.matchingTagpathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class MCSCATBriefList {
        
        private string relativeRecordNumberField;
        
        private bool isPlaceHolderRecordField;
        
        private byte[] xMLMiniRecordField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public bool isPlaceHolderRecord {
            get {
                return this.isPlaceHolderRecordField;
            }
            set {
                this.isPlaceHolderRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] XMLMiniRecord {
            get {
                return this.xMLMiniRecordField;
            }
            set {
                this.xMLMiniRecordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class NEWSBriefList {
        
        private string relativeRecordNumberField;
        
        private string titleField;
        
        private string categoryField;
        
        private string dateField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class OLUCBriefList {
        
        private string relativeRecordNumberField;
        
        private bool isPlaceHolderRecordField;
        
        private byte[] xMLMiniRecordField;
        
        private string matchingTagpathField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public bool isPlaceHolderRecord {
            get {
                return this.isPlaceHolderRecordField;
            }
            set {
                this.isPlaceHolderRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] XMLMiniRecord {
            get {
                return this.xMLMiniRecordField;
            }
            set {
                this.xMLMiniRecordField = value;
            }
        }
        
        public string matchingTagpath {
            get {
                return this.matchingTagpathField;
            }
            set {
                this.matchingTagpathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class briefList {
        
        private string relativeRecordNumberField;
        
        private string bibTextField;
        
        private string vernBibTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber {
            get {
                return this.relativeRecordNumberField;
            }
            set {
                this.relativeRecordNumberField = value;
            }
        }
        
        public string bibText {
            get {
                return this.bibTextField;
            }
            set {
                this.bibTextField = value;
            }
        }
        
        public string vernBibText {
            get {
                return this.vernBibTextField;
            }
            set {
                this.vernBibTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class groupList {
        
        private bibFormat bibFormatField;
        
        private string publicationDateRangeField;
        
        private string recordCountField;
        
        private string recordStartField;
        
        public bibFormat bibFormat {
            get {
                return this.bibFormatField;
            }
            set {
                this.bibFormatField = value;
            }
        }
        
        public string publicationDateRange {
            get {
                return this.publicationDateRangeField;
            }
            set {
                this.publicationDateRangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string recordCount {
            get {
                return this.recordCountField;
            }
            set {
                this.recordCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string recordStart {
            get {
                return this.recordStartField;
            }
            set {
                this.recordStartField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class logoffResponse {
        
        private statusCode statusCodeField;
        
        private string diagnosticMessageField;
        
        private logoffResponseSuccessfulLogoffData successfulLogoffDataField;
        
        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        public string diagnosticMessage {
            get {
                return this.diagnosticMessageField;
            }
            set {
                this.diagnosticMessageField = value;
            }
        }
        
        public logoffResponseSuccessfulLogoffData successfulLogoffData {
            get {
                return this.successfulLogoffDataField;
            }
            set {
                this.successfulLogoffDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class logoffResponseSuccessfulLogoffData {
        
        private string connectTimeField;
        
        private System.DateTime currentTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration")]
        public string connectTime {
            get {
                return this.connectTimeField;
            }
            set {
                this.connectTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime currentTime {
            get {
                return this.currentTimeField;
            }
            set {
                this.currentTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class logonResponse {
        
        private statusCode statusCodeField;
        
        private ErrorsListError[] errorsListField;
        
        private logonResponseSuccessfulLogonData successfulLogonDataField;
        
        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList {
            get {
                return this.errorsListField;
            }
            set {
                this.errorsListField = value;
            }
        }
        
        public logonResponseSuccessfulLogonData successfulLogonData {
            get {
                return this.successfulLogonDataField;
            }
            set {
                this.successfulLogonDataField = value;
            }
        }
    }
}
