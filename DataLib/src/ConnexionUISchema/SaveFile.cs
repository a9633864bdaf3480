namespace ConnexionUISchema {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class SaveFileKeyType {
        
        private string[] saveFileInstField;
        
        private string[] saveFileSlotField;
        
        [System.Xml.Serialization.XmlElementAttribute("SaveFileInst")]
        public string[] SaveFileInst {
            get {
                return this.saveFileInstField;
            }
            set {
                this.saveFileInstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SaveFileSlot")]
        public string[] SaveFileSlot {
            get {
                return this.saveFileSlotField;
            }
            set {
                this.saveFileSlotField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AdminType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class AdminType1 {
        
        private string createDateField;
        
        private string replacedDateField;
        
        private string replacedTimeField;
        
        private string usedDateField;
        
        private string createdByField;
        
        private string lastModifiedByField;
        
        private string lastModifiedByIDField;
        
        private CORCInfoType1 cORCInfoField;
        
        private SaveFileType1 saveFileField;
        
        private BibIngestType1 bibIngestField;
        
        public string CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        public string ReplacedDate {
            get {
                return this.replacedDateField;
            }
            set {
                this.replacedDateField = value;
            }
        }
        
        public string ReplacedTime {
            get {
                return this.replacedTimeField;
            }
            set {
                this.replacedTimeField = value;
            }
        }
        
        public string UsedDate {
            get {
                return this.usedDateField;
            }
            set {
                this.usedDateField = value;
            }
        }
        
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        public string LastModifiedBy {
            get {
                return this.lastModifiedByField;
            }
            set {
                this.lastModifiedByField = value;
            }
        }
        
        public string LastModifiedByID {
            get {
                return this.lastModifiedByIDField;
            }
            set {
                this.lastModifiedByIDField = value;
            }
        }
        
        public CORCInfoType1 CORCInfo {
            get {
                return this.cORCInfoField;
            }
            set {
                this.cORCInfoField = value;
            }
        }
        
        public SaveFileType1 SaveFile {
            get {
                return this.saveFileField;
            }
            set {
                this.saveFileField = value;
            }
        }
        
        public BibIngestType1 bibIngest {
            get {
                return this.bibIngestField;
            }
            set {
                this.bibIngestField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CORCInfoType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class CORCInfoType1 {
        
        private string lastSubmitTemplateField;
        
        private string pspiTimeStampField;
        
        private string prismDateReplacedField;
        
        private StatusDataType1 statusDataField;
        
        private string[] uRLNotifField;
        
        private HarvestInfoType1[] harvestDataField;
        
        private string[] reviewingInstitutionField;
        
        private UploadedFilesInfoType uploadedFilesInfoField;
        
        public string LastSubmitTemplate {
            get {
                return this.lastSubmitTemplateField;
            }
            set {
                this.lastSubmitTemplateField = value;
            }
        }
        
        public string PspiTimeStamp {
            get {
                return this.pspiTimeStampField;
            }
            set {
                this.pspiTimeStampField = value;
            }
        }
        
        public string PrismDateReplaced {
            get {
                return this.prismDateReplacedField;
            }
            set {
                this.prismDateReplacedField = value;
            }
        }
        
        public StatusDataType1 StatusData {
            get {
                return this.statusDataField;
            }
            set {
                this.statusDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Institution", IsNullable=false)]
        public string[] URLNotif {
            get {
                return this.uRLNotifField;
            }
            set {
                this.uRLNotifField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("HarvestInfo", IsNullable=false)]
        public HarvestInfoType1[] HarvestData {
            get {
                return this.harvestDataField;
            }
            set {
                this.harvestDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Institution", IsNullable=false)]
        public string[] ReviewingInstitution {
            get {
                return this.reviewingInstitutionField;
            }
            set {
                this.reviewingInstitutionField = value;
            }
        }
        
        public UploadedFilesInfoType UploadedFilesInfo {
            get {
                return this.uploadedFilesInfoField;
            }
            set {
                this.uploadedFilesInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StatusDataType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class StatusDataType1 {
        
        private LocalDataType1 localDataField;
        
        public LocalDataType1 LocalData {
            get {
                return this.localDataField;
            }
            set {
                this.localDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LocalDataType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class LocalDataType1 {
        
        private string institutionField;
        
        private string localDataDateField;
        
        private string dField;
        
        private subfieldFieldType1[] itemsField;
        
        private ItemsChoiceType3[] itemsElementNameField;
        
        private variableFieldType1 v2001Field;
        
        private AuthorityType1 authorityField;
        
        private ConceptType1 conceptField;
        
        private string statusValueField;
        
        private string compStatValueField;
        
        private string statusField;
        
        private string compStatusField;
        
        private string[] actionStatusField;
        
        private string[] compActionStatusField;
        
        private string sourceStatusField;
        
        private string compSourceStatusField;
        
        private string compMyStatusField;
        
        private string importValueField;
        
        private string generalReviewStatusField;
        
        public string Institution {
            get {
                return this.institutionField;
            }
            set {
                this.institutionField = value;
            }
        }
        
        public string LocalDataDate {
            get {
                return this.localDataDateField;
            }
            set {
                this.localDataDateField = value;
            }
        }
        
        public string d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("s0", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s1", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s2", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s3", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s4", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s5", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s6", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s7", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s8", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s9", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sa", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sb", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sc", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sd", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("se", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sf", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sg", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sh", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("si", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sj", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sk", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sl", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sm", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sn", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("so", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sp", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sq", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sr", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("ss", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("st", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("su", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sv", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sw", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sx", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sy", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sz", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public subfieldFieldType1[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        public variableFieldType1 v2001 {
            get {
                return this.v2001Field;
            }
            set {
                this.v2001Field = value;
            }
        }
        
        public AuthorityType1 Authority {
            get {
                return this.authorityField;
            }
            set {
                this.authorityField = value;
            }
        }
        
        public ConceptType1 Concept {
            get {
                return this.conceptField;
            }
            set {
                this.conceptField = value;
            }
        }
        
        public string StatusValue {
            get {
                return this.statusValueField;
            }
            set {
                this.statusValueField = value;
            }
        }
        
        public string CompStatValue {
            get {
                return this.compStatValueField;
            }
            set {
                this.compStatValueField = value;
            }
        }
        
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string CompStatus {
            get {
                return this.compStatusField;
            }
            set {
                this.compStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ActionStatus")]
        public string[] ActionStatus {
            get {
                return this.actionStatusField;
            }
            set {
                this.actionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CompActionStatus")]
        public string[] CompActionStatus {
            get {
                return this.compActionStatusField;
            }
            set {
                this.compActionStatusField = value;
            }
        }
        
        public string SourceStatus {
            get {
                return this.sourceStatusField;
            }
            set {
                this.sourceStatusField = value;
            }
        }
        
        public string CompSourceStatus {
            get {
                return this.compSourceStatusField;
            }
            set {
                this.compSourceStatusField = value;
            }
        }
        
        public string CompMyStatus {
            get {
                return this.compMyStatusField;
            }
            set {
                this.compMyStatusField = value;
            }
        }
        
        public string ImportValue {
            get {
                return this.importValueField;
            }
            set {
                this.importValueField = value;
            }
        }
        
        public string GeneralReviewStatus {
            get {
                return this.generalReviewStatusField;
            }
            set {
                this.generalReviewStatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="subfieldFieldType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class subfieldFieldType1 {
        
        private string dField;
        
        private AuxDataType1 auxDataField;
        
        private LocalDataType1 localDataField;
        
        private AuthorityType1 authorityField;
        
        private ConceptType1 conceptField;
        
        private string langField;
        
        private string scriptField;
        
        private string transSchemeField;
        
        public string d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        public AuxDataType1 AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
            }
        }
        
        public LocalDataType1 LocalData {
            get {
                return this.localDataField;
            }
            set {
                this.localDataField = value;
            }
        }
        
        public AuthorityType1 Authority {
            get {
                return this.authorityField;
            }
            set {
                this.authorityField = value;
            }
        }
        
        public ConceptType1 Concept {
            get {
                return this.conceptField;
            }
            set {
                this.conceptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string script {
            get {
                return this.scriptField;
            }
            set {
                this.scriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transScheme {
            get {
                return this.transSchemeField;
            }
            set {
                this.transSchemeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AuxDataType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class AuxDataType1 {
        
        private string dField;
        
        private AttributeType1 attributeField;
        
        public string d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        public AttributeType1 Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AttributeType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class AttributeType1 {
        
        private string nameField;
        
        private string valueField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AuthorityType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class AuthorityType1 {
        
        private string textField;
        
        private LinkFieldType1 linkField;
        
        private LinkFieldType1 oldLinkField;
        
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public LinkFieldType1 Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        public LinkFieldType1 OldLink {
            get {
                return this.oldLinkField;
            }
            set {
                this.oldLinkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LinkFieldType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class LinkFieldType1 {
        
        private string sourceField;
        
        private string statusField;
        
        private string timeStampField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ConceptType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class ConceptType1 {
        
        private string textField;
        
        private LinkFieldType1 linkField;
        
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public LinkFieldType1 Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="variableFieldType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class variableFieldType1 {
        
        private subfieldFieldType1[] itemsField;
        
        private ItemsChoiceType4[] itemsElementNameField;
        
        private PrismTruncFieldType1 prismTruncFieldField;
        
        private LocalDataType1 localDataField;
        
        private string i1Field;
        
        private string i2Field;
        
        private string nameField;
        
        private string obsoleteField;
        
        private string typeField;
        
        private string formatField;
        
        private string langField;
        
        private string scriptField;
        
        private string transSchemeField;
        
        private string idField;
        
        private string edField;
        
        private string tsltField;
        
        private string exField;
        
        private string freeField;
        
        [System.Xml.Serialization.XmlElementAttribute("s0", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s1", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s2", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s3", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s4", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s5", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s6", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s7", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s8", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("s9", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sa", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sb", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sc", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sd", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("se", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sf", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sg", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sh", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("si", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sj", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sk", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sl", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sm", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sn", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("so", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sp", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sq", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sr", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("ss", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("st", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("su", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sv", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sw", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sx", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sy", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlElementAttribute("sz", typeof(subfieldFieldType1))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public subfieldFieldType1[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType4[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        public PrismTruncFieldType1 PrismTruncField {
            get {
                return this.prismTruncFieldField;
            }
            set {
                this.prismTruncFieldField = value;
            }
        }
        
        public LocalDataType1 LocalData {
            get {
                return this.localDataField;
            }
            set {
                this.localDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string i1 {
            get {
                return this.i1Field;
            }
            set {
                this.i1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string i2 {
            get {
                return this.i2Field;
            }
            set {
                this.i2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string obsolete {
            get {
                return this.obsoleteField;
            }
            set {
                this.obsoleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string script {
            get {
                return this.scriptField;
            }
            set {
                this.scriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transScheme {
            get {
                return this.transSchemeField;
            }
            set {
                this.transSchemeField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ed {
            get {
                return this.edField;
            }
            set {
                this.edField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tslt {
            get {
                return this.tsltField;
            }
            set {
                this.tsltField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ex {
            get {
                return this.exField;
            }
            set {
                this.exField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string free {
            get {
                return this.freeField;
            }
            set {
                this.freeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PrismTruncFieldType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class PrismTruncFieldType1 {
        
        private string[] dField;
        
        private AttributeType1 attributeField;
        
        [System.Xml.Serialization.XmlElementAttribute("d")]
        public string[] d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        public AttributeType1 Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="HarvestInfoType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class HarvestInfoType1 {
        
        private string hStatusField;
        
        private string hDateField;

        private string hSuccessDateField;

        private string hFailuresField;

        private RedirectChainTypeRedirect1[] redirectChainField;
        
        public string HStatus {
            get {
                return this.hStatusField;
            }
            set {
                this.hStatusField = value;
            }
        }
        
        public string HDate {
            get {
                return this.hDateField;
            }
            set {
                this.hDateField = value;
            }
        }

        public string HSuccessDate {
            get {
                return this.hSuccessDateField;
            }
            set {
                this.hSuccessDateField = value;
            }
        }

        public string HFailures {
            get {
                return this.hFailuresField;
            }
            set {
                this.hFailuresField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Redirect", IsNullable=false)]
        public RedirectChainTypeRedirect1[] RedirectChain {
            get {
                return this.redirectChainField;
            }
            set {
                this.redirectChainField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class RedirectChainTypeRedirect1 {
        
        private string uRLField;
        
        private string rOrderField;
        
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        public string ROrder {
            get {
                return this.rOrderField;
            }
            set {
                this.rOrderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class UploadedFilesInfoType {
        
        private string targetFileLocationField;
        
        private UploadedFilesDataType[] uploadedFilesDataField;
        
        public string TargetFileLocation {
            get {
                return this.targetFileLocationField;
            }
            set {
                this.targetFileLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UploadedFilesData")]
        public UploadedFilesDataType[] UploadedFilesData {
            get {
                return this.uploadedFilesDataField;
            }
            set {
                this.uploadedFilesDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class UploadedFilesDataType {
        
        private string originalContentPathField;
        
        private string fileSizeField;
        
        private string upLoadStartTimeField;
        
        private string upLoadEndTimeField;
        
        public string OriginalContentPath {
            get {
                return this.originalContentPathField;
            }
            set {
                this.originalContentPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string UpLoadStartTime {
            get {
                return this.upLoadStartTimeField;
            }
            set {
                this.upLoadStartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string UpLoadEndTime {
            get {
                return this.upLoadEndTimeField;
            }
            set {
                this.upLoadEndTimeField = value;
            }
        }
    }
}
