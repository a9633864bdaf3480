namespace ConnexionUISchema {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class AdminType {
        
        private string owningInstSymField;
        
        private string masterVELTARIXNumberField;
        
        private string createDateField;
        
        private string replacedDateField;
        
        private string replacedTimeField;
        
        private string usedDateField;
        
        private string createdByField;
        
        private string lastModifiedByField;
        
        private string lastModifiedByIDField;
        
        private CORCInfoType cORCInfoField;
        
        private SaveFileType saveFileField;
        
        private BibIngestType bibIngestField;
        
        public string OwningInstSym {
            get {
                return this.owningInstSymField;
            }
            set {
                this.owningInstSymField = value;
            }
        }
        
        public string MasterVELTARIXNumber {
            get {
                return this.masterVELTARIXNumberField;
            }
            set {
                this.masterVELTARIXNumberField = value;
            }
        }
        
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
        
        public CORCInfoType CORCInfo {
            get {
                return this.cORCInfoField;
            }
            set {
                this.cORCInfoField = value;
            }
        }
        
        public SaveFileType SaveFile {
            get {
                return this.saveFileField;
            }
            set {
                this.saveFileField = value;
            }
        }
        
        public BibIngestType bibIngest {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class CORCInfoType {
        
        private string lastSubmitTemplateField;
        
        private string pspiTimeStampField;
        
        private string prismDateReplacedField;
        
        private StatusDataType statusDataField;
        
        private string[] uRLNotifField;
        
        private HarvestInfoType[] harvestDataField;
        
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
        
        public StatusDataType StatusData {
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
        public HarvestInfoType[] HarvestData {
            get {
                return this.harvestDataField;
            }
            set {
                this.harvestDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class StatusDataType {
        
        private LocalDataType localDataField;
        
        public LocalDataType LocalData {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class LocalDataType {
        
        private string institutionField;
        
        private string localDataDateField;
        
        private string dField;
        
        private subfieldFieldType[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        private variableFieldType v2001Field;
        
        private AuthorityType authorityField;
        
        private ConceptType conceptField;
        
        private string statusField;
        
        private string compStatusField;
        
        private string[] actionStatusField;
        
        private string[] compActionStatusField;
        
        private string i1Field;
        
        private string i2Field;
        
        private string instField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("s0", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s1", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s2", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s3", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s4", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s5", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s6", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s7", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s8", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("s9", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sa", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sb", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sc", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sd", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("se", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sf", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sg", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sh", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("si", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sj", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sk", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sl", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sm", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sn", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("so", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sp", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sq", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sr", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("ss", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("st", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("su", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sv", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sw", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sx", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sy", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlElementAttribute("sz", typeof(subfieldFieldType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public subfieldFieldType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        public variableFieldType v2001 {
            get {
                return this.v2001Field;
            }
            set {
                this.v2001Field = value;
            }
        }
        
        public AuthorityType Authority {
            get {
                return this.authorityField;
            }
            set {
                this.authorityField = value;
            }
        }
        
        public ConceptType Concept {
            get {
                return this.conceptField;
            }
            set {
                this.conceptField = value;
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
        public string inst {
            get {
                return this.instField;
            }
            set {
                this.instField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class subfieldFieldType {
        
        private string dField;
        
        private AuxDataType auxDataField;
        
        private LocalDataType localDataField;
        
        private AuthorityType authorityField;
        
        private ConceptType conceptField;
        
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
        
        public AuxDataType AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
            }
        }
        
        public LocalDataType LocalData {
            get {
                return this.localDataField;
            }
            set {
                this.localDataField = value;
            }
        }
        
        public AuthorityType Authority {
            get {
                return this.authorityField;
            }
            set {
                this.authorityField = value;
            }
        }
        
        public ConceptType Concept {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class AuxDataType {
        
        private string dField;
        
        private AttributeType attributeField;
        
        public string d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        public AttributeType Attribute {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class v1100FieldType {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class BibIngestType {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class SaveFileType {
        
        private string saveKeyField;
        
        private string instField;
        
        private string slotField;
        
        private string recCheckSumField;
        
        private string holdCountField;
        
        private bool heldFlagField;

        private bool heldFlagFieldSpecified;
        
        private string masterLockedField;
        
        private string lHRHeldFlagField;
        
        private string totalInstRecCountField;
        
        private string libInstRecCountField;
        
        private string libHasInstRecField;
        
        private string glimirManifestationIdField;
        
        private string glimirManifestationCountField;
        
        private string glimirTotalHoldingCountField;
        
        private string glimirMyTotalHoldingCountField;
        
        public string SaveKey {
            get {
                return this.saveKeyField;
            }
            set {
                this.saveKeyField = value;
            }
        }
        
        public string Inst {
            get {
                return this.instField;
            }
            set {
                this.instField = value;
            }
        }
        
        public string Slot {
            get {
                return this.slotField;
            }
            set {
                this.slotField = value;
            }
        }
        
        public string RecCheckSum {
            get {
                return this.recCheckSumField;
            }
            set {
                this.recCheckSumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string HoldCount {
            get {
                return this.holdCountField;
            }
            set {
                this.holdCountField = value;
            }
        }
        
        public bool HeldFlag {
            get {
                return this.heldFlagField;
            }
            set {
                this.heldFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeldFlagSpecified {
            get {
                return this.heldFlagFieldSpecified;
            }
            set {
                this.heldFlagFieldSpecified = value;
            }
        }
        
        public string MasterLocked {
            get {
                return this.masterLockedField;
            }
            set {
                this.masterLockedField = value;
            }
        }
        
        public string LHRHeldFlag {
            get {
                return this.lHRHeldFlagField;
            }
            set {
                this.lHRHeldFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalInstRecCount {
            get {
                return this.totalInstRecCountField;
            }
            set {
                this.totalInstRecCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LibInstRecCount {
            get {
                return this.libInstRecCountField;
            }
            set {
                this.libInstRecCountField = value;
            }
        }
        
        public string LibHasInstRec {
            get {
                return this.libHasInstRecField;
            }
            set {
                this.libHasInstRecField = value;
            }
        }
        
        public string GlimirManifestationId {
            get {
                return this.glimirManifestationIdField;
            }
            set {
                this.glimirManifestationIdField = value;
            }
        }
        
        public string GlimirManifestationCount {
            get {
                return this.glimirManifestationCountField;
            }
            set {
                this.glimirManifestationCountField = value;
            }
        }
        
        public string GlimirTotalHoldingCount {
            get {
                return this.glimirTotalHoldingCountField;
            }
            set {
                this.glimirTotalHoldingCountField = value;
            }
        }
        
        public string GlimirMyTotalHoldingCount {
            get {
                return this.glimirMyTotalHoldingCountField;
            }
            set {
                this.glimirMyTotalHoldingCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class HarvestInfoType {
        
        private string hStatusField;
        
        private string hDateField;
        
        private string hSuccessDateField;
        
        private string hFailuresField;
        
        private RedirectChainTypeRedirect[] redirectChainField;
        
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
        public RedirectChainTypeRedirect[] RedirectChain {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class RedirectChainTypeRedirect {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public partial class PrismTruncFieldType {
        
        private string[] dField;
        
        private AttributeType attributeField;
        
        [System.Xml.Serialization.XmlElementAttribute("d")]
        public string[] d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        public AttributeType Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
    }
}
