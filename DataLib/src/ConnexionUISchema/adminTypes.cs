using System.Xml.Serialization;

namespace ConnexionUISchema {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SaveFileKeyType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class SaveFileKeyType1 {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AdminType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class AdminType4 {
        
        private string createDateField;

        private string replacedDateField;

        private string usedDateField;

        private string[] authHistTimeStampKeyField;

        private string createdByField;
        
        private string lastModifiedByField;
        
        private string lastModifiedByIDField;
        
        private CORCInfoType3 cORCInfoField;

        private SaveFileType2 saveFileField;

        private string vernacularField;

        public string CreateDate {
            get => createDateField;
            set => createDateField = value;
        }

        public string ReplacedDate {
            get => replacedDateField;
            set => replacedDateField = value;
        }

        public string UsedDate {
            get => usedDateField;
            set => usedDateField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("AuthHistTimeStampKey")]
        public string[] AuthHistTimeStampKey {
            get => authHistTimeStampKeyField;
            set => authHistTimeStampKeyField = value;
        }

        public string CreatedBy {
            get => createdByField;
            set => createdByField = value;
        }

        public string LastModifiedBy {
            get => lastModifiedByField;
            set => lastModifiedByField = value;
        }

        public string LastModifiedByID {
            get => lastModifiedByIDField;
            set => lastModifiedByIDField = value;
        }

        public CORCInfoType3 CORCInfo {
            get => cORCInfoField;
            set => cORCInfoField = value;
        }

        public SaveFileType2 SaveFile {
            get => saveFileField;
            set => saveFileField = value;
        }

        public string Vernacular {
            get => vernacularField;
            set => vernacularField = value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CORCInfoType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class CORCInfoType3 {
        
        private string lastSubmitTemplateField;

        private string pspiTimeStampField;
        
        private string prismDateReplacedField;
        
        private StatusDataType3 statusDataField;
        
        private string[] uRLNotifField;
        
        private HarvestInfoType2[] harvestDataField;
        
        private string[] reviewingInstitutionField;
        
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
        
        public StatusDataType3 StatusData {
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
        public HarvestInfoType2[] HarvestData {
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StatusDataType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class StatusDataType3 {
        
        private LocalDataType3 localDataField;
        
        public LocalDataType3 LocalData {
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LocalDataType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class LocalDataType3 {

        private string institutionField;

        private string localDataDateField;

        private string dField;

        private subfieldFieldType4[] itemsField;
        
        private ItemsChoiceType10[] itemsElementNameField;
        
        private variableFieldType4 v2001Field;
        
        private AuthorityType3 authorityField;

        private ConceptType3 conceptField;

        private string statusValueField;

        private string compStatValueField;

        private string statusField;

        private string compStatusField;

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
        
        [System.Xml.Serialization.XmlElementAttribute("s0", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s1", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s2", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s3", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s4", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s5", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s6", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s7", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s8", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s9", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sa", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sb", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sc", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sd", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("se", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sf", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sg", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sh", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("si", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sj", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sk", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sl", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sm", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sn", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("so", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sp", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sq", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sr", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("ss", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("st", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("su", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sv", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sw", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sx", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sy", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sz", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public subfieldFieldType4[] Items {
            get => itemsField;
            set => itemsField = value;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType10[] ItemsElementName {
            get => itemsElementNameField;
            set => itemsElementNameField = value;
        }
        
        public variableFieldType4 v2001 {
            get => v2001Field;
            set => v2001Field = value;
        }

        public AuthorityType3 Authority {
            get => authorityField;
            set => authorityField = value;
        }

        public ConceptType3 Concept {
            get => conceptField;
            set => conceptField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="subfieldFieldType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class subfieldFieldType4 {
        
        private string dField;
        
        private AuxDataType3 auxDataField;
        
        private LocalDataType3 localDataField;
        
        private AuthorityType3 authorityField;
        
        private ConceptType3 conceptField;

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
        
        public AuxDataType3 AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
            }
        }
        
        public LocalDataType3 LocalData {
            get {
                return this.localDataField;
            }
            set {
                this.localDataField = value;
            }
        }
        
        public AuthorityType3 Authority {
            get {
                return this.authorityField;
            }
            set {
                this.authorityField = value;
            }
        }
        
        public ConceptType3 Concept {
            get {
                return this.conceptField;
            }
            set {
                this.conceptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang {
            get => langField;
            set => langField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string script {
            get => scriptField;
            set => scriptField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transScheme {
            get => transSchemeField;
            set => transSchemeField = value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AuxDataType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class AuxDataType3 {

        private string dField;
        
        private AttributeType3 attributeField;
        
        public string d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }

        public AttributeType3 Attribute {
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AuthorityType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class AuthorityType3 {
        
        private string textField;
        
        private LinkFieldType3 linkField;

        private LinkFieldType3 oldLinkField;

        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public LinkFieldType3 Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        public LinkFieldType3 OldLink {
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ConceptType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class ConceptType3 {
        
        private string textField;
        
        private LinkFieldType3 linkField;
        
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public LinkFieldType3 Link {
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="variableFieldType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class variableFieldType4 {

        private subfieldFieldType4[] itemsField;

        private ItemsChoiceType11[] itemsElementNameField;

        private PrismTruncFieldType3 prismTruncFieldField;

        private LocalDataType3 localDataField;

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

        [System.Xml.Serialization.XmlElementAttribute("s0", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s1", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s2", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s3", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s4", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s5", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s6", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s7", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s8", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("s9", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sa", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sb", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sc", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sd", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("se", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sf", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sg", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sh", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("si", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sj", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sk", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sl", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sm", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sn", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("so", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sp", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sq", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sr", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("ss", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("st", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("su", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sv", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sw", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sx", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sy", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlElementAttribute("sz", typeof(subfieldFieldType4))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public subfieldFieldType4[] Items {
            get => itemsField;
            set => itemsField = value;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType11[] ItemsElementName {
            get => itemsElementNameField;
            set => itemsElementNameField = value;
        }
        
        public PrismTruncFieldType3 PrismTruncField {
            get => prismTruncFieldField;
            set => prismTruncFieldField = value;
        }

        public LocalDataType3 LocalData {
            get => localDataField;
            set => localDataField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string i1 {
            get => i1Field;
            set => i1Field = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string i2 {
            get => i2Field;
            set => i2Field = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get => nameField;
            set => nameField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string obsolete {
            get => obsoleteField;
            set => obsoleteField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get => typeField;
            set => typeField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string format {
            get => formatField;
            set => formatField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang {
            get => langField;
            set => langField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string script {
            get => scriptField;
            set => scriptField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transScheme {
            get => transSchemeField;
            set => transSchemeField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get => idField;
            set => idField = value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PrismTruncFieldType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class PrismTruncFieldType3 {
        
        private string[] dField;
        
        private AttributeType3 attributeField;
        
        [System.Xml.Serialization.XmlElementAttribute("d")]
        public string[] d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        public AttributeType3 Attribute {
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="HarvestInfoType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class HarvestInfoType2 {

        private string hStatusField;

        private string hDateField;

        private string hSuccessDateField;

        private string hFailuresField;
        
        private RedirectChainTypeRedirect2[] redirectChainField;
        
        public string HStatus {
            get => hStatusField;
            set => hStatusField = value;
        }

        public string HDate {
            get => hDateField;
            set => hDateField = value;
        }

        public string HSuccessDate {
            get => hSuccessDateField;
            set => hSuccessDateField = value;
        }

        public string HFailures {
            get => hFailuresField;
            set => hFailuresField = value;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Redirect", IsNullable=false)]
        public RedirectChainTypeRedirect2[] RedirectChain {
            get => redirectChainField;
            set => redirectChainField = value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class RedirectChainTypeRedirect2 {
        
        private string uRLField;

        private string rOrderField;

        public string URL {
            get => uRLField;
            set => uRLField = value;
        }

        public string ROrder {
            get => rOrderField;
            set => rOrderField = value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SaveFileType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public class SaveFileType2 {
        
        private string saveKeyField;

        private string instField;

        private string slotField;

        private string recCheckSumField;

        private string holdCountField;

        private bool heldFlagField;

        private bool heldFlagFieldSpecified;

        private string masterLockedField;

        public string SaveKey {
            get => saveKeyField;
            set => saveKeyField = value;
        }

        public string Inst {
            get => instField;
            set => instField = value;
        }

        public string Slot {
            get => slotField;
            set => slotField = value;
        }

        public string RecCheckSum {
            get => recCheckSumField;
            set => recCheckSumField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string HoldCount {
            get => holdCountField;
            set => holdCountField = value;
        }

        public bool HeldFlag {
            get => heldFlagField;
            set => heldFlagField = value;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeldFlagSpecified {
            get => heldFlagFieldSpecified;
            set => heldFlagFieldSpecified = value;
        }

        public string MasterLocked {
            get => masterLockedField;
            set => masterLockedField = value;
        }
    }
}
