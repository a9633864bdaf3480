namespace ConnexionUISchema {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class logonRequest {
        
        private string authorizationField;
        
        private string passwordField;
        
        private authorizationLevel authorizationLevelField;
        
        private language languageField;
        
        private bool languageFieldSpecified;
        
        private string interfaceLanguageField;
        
        private string clientSignalField;
        
        private string clientVersionField;
        
        private string clientOSVersionField;
        
        private characterSets characterSetsField;
        
        private bool characterSetsFieldSpecified;
        
        private bool useXMLRecordField;
        
        private bool useXMLRecordFieldSpecified;
        
        private setExportStatRequest setExportStatRequestField;
        
        /// <remarks/>
        public string authorization {
            get {
                return this.authorizationField;
            }
            set {
                this.authorizationField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public authorizationLevel authorizationLevel {
            get {
                return this.authorizationLevelField;
            }
            set {
                this.authorizationLevelField = value;
            }
        }
        
        /// <remarks/>
        public language language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool languageSpecified {
            get {
                return this.languageFieldSpecified;
            }
            set {
                this.languageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string interfaceLanguage {
            get {
                return this.interfaceLanguageField;
            }
            set {
                this.interfaceLanguageField = value;
            }
        }
        
        /// <remarks/>
        public string clientSignal {
            get {
                return this.clientSignalField;
            }
            set {
                this.clientSignalField = value;
            }
        }
        
        /// <remarks/>
        public string clientVersion {
            get {
                return this.clientVersionField;
            }
            set {
                this.clientVersionField = value;
            }
        }
        
        /// <remarks/>
        public string clientOSVersion {
            get {
                return this.clientOSVersionField;
            }
            set {
                this.clientOSVersionField = value;
            }
        }
        
        /// <remarks/>
        public characterSets characterSets {
            get {
                return this.characterSetsField;
            }
            set {
                this.characterSetsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool characterSetsSpecified {
            get {
                return this.characterSetsFieldSpecified;
            }
            set {
                this.characterSetsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool useXMLRecord {
            get {
                return this.useXMLRecordField;
            }
            set {
                this.useXMLRecordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useXMLRecordSpecified {
            get {
                return this.useXMLRecordFieldSpecified;
            }
            set {
                this.useXMLRecordFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public setExportStatRequest setExportStatRequest {
            get {
                return this.setExportStatRequestField;
            }
            set {
                this.setExportStatRequestField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class setExportStatRequest {
        
        private databaseId databaseIdField;
        
        private bool databaseIdFieldSpecified;
        
        private string recordIdField;
        
        private string exportFormatField;
        
        private string importValueField;
        
        private string exportInstSymbolField;
        
        private string recordCharacteristicsField;
        
        private setExportStatRequestExportStatListElement[] exportStatListElementField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool databaseIdSpecified {
            get {
                return this.databaseIdFieldSpecified;
            }
            set {
                this.databaseIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string recordId {
            get {
                return this.recordIdField;
            }
            set {
                this.recordIdField = value;
            }
        }
        
        /// <remarks/>
        public string exportFormat {
            get {
                return this.exportFormatField;
            }
            set {
                this.exportFormatField = value;
            }
        }
        
        /// <remarks/>
        public string ImportValue {
            get {
                return this.importValueField;
            }
            set {
                this.importValueField = value;
            }
        }
        
        /// <remarks/>
        public string exportInstSymbol {
            get {
                return this.exportInstSymbolField;
            }
            set {
                this.exportInstSymbolField = value;
            }
        }
        
        /// <remarks/>
        public string recordCharacteristics {
            get {
                return this.recordCharacteristicsField;
            }
            set {
                this.recordCharacteristicsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("exportStatListElement")]
        public setExportStatRequestExportStatListElement[] exportStatListElement {
            get {
                return this.exportStatListElementField;
            }
            set {
                this.exportStatListElementField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class setExportStatRequestExportStatListElement {
        
        private databaseId databaseIdField;
        
        private string recordIdField;
        
        private string exportFormatField;
        
        private string importValueField;
        
        private string recordCharacteristicsField;
        
        private string exportInstSymbolField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        public string recordId {
            get {
                return this.recordIdField;
            }
            set {
                this.recordIdField = value;
            }
        }
        
        /// <remarks/>
        public string exportFormat {
            get {
                return this.exportFormatField;
            }
            set {
                this.exportFormatField = value;
            }
        }
        
        /// <remarks/>
        public string ImportValue {
            get {
                return this.importValueField;
            }
            set {
                this.importValueField = value;
            }
        }
        
        /// <remarks/>
        public string recordCharacteristics {
            get {
                return this.recordCharacteristicsField;
            }
            set {
                this.recordCharacteristicsField = value;
            }
        }
        
        /// <remarks/>
        public string exportInstSymbol {
            get {
                return this.exportInstSymbolField;
            }
            set {
                this.exportInstSymbolField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class newRecordESIRequest {
        
        private databaseId databaseIdField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class constantDataRequest {
        
        private databaseId databaseIdField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class cancelRequest {
        
        private databaseId databaseIdField;
        
        private string editsessionidField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        public string editsessionid {
            get {
                return this.editsessionidField;
            }
            set {
                this.editsessionidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class importRecordsRequest {
        
        private string fileNameField;
        
        private string uRLField;
        
        private bool importBibField;
        
        private bool importBibFieldSpecified;
        
        private bool importAuthField;
        
        private bool importAuthFieldSpecified;
        
        private bool applyBibCDField;
        
        private bool applyBibCDFieldSpecified;
        
        private bool applyAuthCDField;
        
        private bool applyAuthCDFieldSpecified;
        
        private string mystatusField;
        
        private byte[] importFileField;
        
        /// <remarks/>
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        /// <remarks/>
        public bool importBib {
            get {
                return this.importBibField;
            }
            set {
                this.importBibField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool importBibSpecified {
            get {
                return this.importBibFieldSpecified;
            }
            set {
                this.importBibFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool importAuth {
            get {
                return this.importAuthField;
            }
            set {
                this.importAuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool importAuthSpecified {
            get {
                return this.importAuthFieldSpecified;
            }
            set {
                this.importAuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool applyBibCD {
            get {
                return this.applyBibCDField;
            }
            set {
                this.applyBibCDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyBibCDSpecified {
            get {
                return this.applyBibCDFieldSpecified;
            }
            set {
                this.applyBibCDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool applyAuthCD {
            get {
                return this.applyAuthCDField;
            }
            set {
                this.applyAuthCDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyAuthCDSpecified {
            get {
                return this.applyAuthCDFieldSpecified;
            }
            set {
                this.applyAuthCDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string mystatus {
            get {
                return this.mystatusField;
            }
            set {
                this.mystatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] importFile {
            get {
                return this.importFileField;
            }
            set {
                this.importFileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class fetchRequest {
        
        private databaseId databaseIdField;
        
        private fetchRecordType fetchRecordTypeField;
        
        private bool fetchRecordTypeFieldSpecified;
        
        private string hitListIDField;
        
        private string fetchNumberField;
        
        private string groupNumberField;
        
        private string fetchRecordCountField;
        
        private ConnexionResultsFormat connexionResultsFormatField;
        
        private bool connexionResultsFormatFieldSpecified;
        
        private bool isGlimirClustersField;
        
        private bool isGlimirClustersFieldSpecified;
        
        private string glimirManifestationIdField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        public fetchRecordType fetchRecordType {
            get {
                return this.fetchRecordTypeField;
            }
            set {
                this.fetchRecordTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fetchRecordTypeSpecified {
            get {
                return this.fetchRecordTypeFieldSpecified;
            }
            set {
                this.fetchRecordTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string hitListID {
            get {
                return this.hitListIDField;
            }
            set {
                this.hitListIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fetchNumber {
            get {
                return this.fetchNumberField;
            }
            set {
                this.fetchNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string groupNumber {
            get {
                return this.groupNumberField;
            }
            set {
                this.groupNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fetchRecordCount {
            get {
                return this.fetchRecordCountField;
            }
            set {
                this.fetchRecordCountField = value;
            }
        }
        
        /// <remarks/>
        public ConnexionResultsFormat ConnexionResultsFormat {
            get {
                return this.connexionResultsFormatField;
            }
            set {
                this.connexionResultsFormatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnexionResultsFormatSpecified {
            get {
                return this.connexionResultsFormatFieldSpecified;
            }
            set {
                this.connexionResultsFormatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool isGlimirClusters {
            get {
                return this.isGlimirClustersField;
            }
            set {
                this.isGlimirClustersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isGlimirClustersSpecified {
            get {
                return this.isGlimirClustersFieldSpecified;
            }
            set {
                this.isGlimirClustersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string GlimirManifestationId {
            get {
                return this.glimirManifestationIdField;
            }
            set {
                this.glimirManifestationIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class mergeRecordsRequest {
        
        private databaseId databaseIdField;
        
        private CDFRecs cDFRecsField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        public CDFRecs CDFRecs {
            get {
                return this.cDFRecsField;
            }
            set {
                this.cDFRecsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class displayHoldingsRequest {
        
        private holdingsType holdingsTypeField;
        
        private string recordNumField;
        
        /// <remarks/>
        public holdingsType holdingsType {
            get {
                return this.holdingsTypeField;
            }
            set {
                this.holdingsTypeField = value;
            }
        }
        
        /// <remarks/>
        public string recordNum {
            get {
                return this.recordNumField;
            }
            set {
                this.recordNumField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class lockRecordsRequest {
        
        private databaseId databaseIdField;
        
        private bool databaseIdFieldSpecified;
        
        private string[] recordNumberField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool databaseIdSpecified {
            get {
                return this.databaseIdFieldSpecified;
            }
            set {
                this.databaseIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("recordNumber")]
        public string[] recordNumber {
            get {
                return this.recordNumberField;
            }
            set {
                this.recordNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class activeLocksUnlockRequest {
        
        private databaseId databaseIdField;
        
        private bool databaseIdFieldSpecified;
        
        private string[] lockKeyField;
        
        private string[] userIdField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool databaseIdSpecified {
            get {
                return this.databaseIdFieldSpecified;
            }
            set {
                this.databaseIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lockKey")]
        public string[] lockKey {
            get {
                return this.lockKeyField;
            }
            set {
                this.lockKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userId")]
        public string[] userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class browseFindRequest {
        
        private databaseId databaseIdField;
        
        private string browseTermIdField;
        
        private bool glimirField;
        
        private bool glimirFieldSpecified;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string browseTermId {
            get {
                return this.browseTermIdField;
            }
            set {
                this.browseTermIdField = value;
            }
        }
        
        /// <remarks/>
        public bool glimir {
            get {
                return this.glimirField;
            }
            set {
                this.glimirField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool glimirSpecified {
            get {
                return this.glimirFieldSpecified;
            }
            set {
                this.glimirFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class browseRequest {
        
        private databaseId databaseIdField;
        
        private direction directionField;
        
        private bool directionFieldSpecified;
        
        private string positionField;
        
        private browseRequestBrowseIndex browseIndexField;
        
        private string termField;
        
        private string numTermsField;
        
        private string rootTermRowField;
        
        private string expandedTermField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        public direction direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directionSpecified {
            get {
                return this.directionFieldSpecified;
            }
            set {
                this.directionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        public browseRequestBrowseIndex browseIndex {
            get {
                return this.browseIndexField;
            }
            set {
                this.browseIndexField = value;
            }
        }
        
        /// <remarks/>
        public string Term {
            get {
                return this.termField;
            }
            set {
                this.termField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string numTerms {
            get {
                return this.numTermsField;
            }
            set {
                this.numTermsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string rootTermRow {
            get {
                return this.rootTermRowField;
            }
            set {
                this.rootTermRowField = value;
            }
        }
        
        /// <remarks/>
        public string expandedTerm {
            get {
                return this.expandedTermField;
            }
            set {
                this.expandedTermField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class browseRequestBrowseIndex {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYbrowseIndex", typeof(AUTHHISTORYbrowseIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBbrowseIndex", typeof(CORCAUTHDBbrowseIndex))]
        [System.Xml.Serialization.XmlElementAttribute("HPBbrowseIndex", typeof(HPBbrowseIndex))]
        [System.Xml.Serialization.XmlElementAttribute("OLUCbrowseIndex", typeof(OLUCbrowseIndex))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class insertCitedRecordRequest {
        
        private string fieldTagField;
        
        private string indicatorsField;
        
        private string srcCatLangField;
        
        private string recordNumField;
        
        /// <remarks/>
        public string fieldTag {
            get {
                return this.fieldTagField;
            }
            set {
                this.fieldTagField = value;
            }
        }
        
        /// <remarks/>
        public string indicators {
            get {
                return this.indicatorsField;
            }
            set {
                this.indicatorsField = value;
            }
        }
        
        /// <remarks/>
        public string srcCatLang {
            get {
                return this.srcCatLangField;
            }
            set {
                this.srcCatLangField = value;
            }
        }
        
        /// <remarks/>
        public string recordNum {
            get {
                return this.recordNumField;
            }
            set {
                this.recordNumField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class logoffRequest {
        
        private string commentField;
        
        /// <remarks/>
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class refreshSessionRequest {
        
        private string ssessionidField;
        
        /// <remarks/>
        public string ssessionid {
            get {
                return this.ssessionidField;
            }
            set {
                this.ssessionidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class byStatusRequest {
        
        private databaseId databaseIdField;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class batchHoldingsRequest {
        
        private databaseId databaseIdField;
        
        private action actionField;
        
        private string[] recordNumbersField;
        
        private bool setIfAlreadyHeldField;
        
        private bool deleteLdrsField;
        
        private bool deleteLdrsFieldSpecified;
        
        private bool deleteIRsField;
        
        private bool deleteIRsFieldSpecified;
        
        private bool deleteLBDsField;
        
        private bool deleteLBDsFieldSpecified;
        
        /// <remarks/>
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        /// <remarks/>
        public action action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("recordNumbers")]
        public string[] recordNumbers {
            get {
                return this.recordNumbersField;
            }
            set {
                this.recordNumbersField = value;
            }
        }
        
        /// <remarks/>
        public bool setIfAlreadyHeld {
            get {
                return this.setIfAlreadyHeldField;
            }
            set {
                this.setIfAlreadyHeldField = value;
            }
        }
        
        /// <remarks/>
        public bool deleteLdrs {
            get {
                return this.deleteLdrsField;
            }
            set {
                this.deleteLdrsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteLdrsSpecified {
            get {
                return this.deleteLdrsFieldSpecified;
            }
            set {
                this.deleteLdrsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool deleteIRs {
            get {
                return this.deleteIRsField;
            }
            set {
                this.deleteIRsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteIRsSpecified {
            get {
                return this.deleteIRsFieldSpecified;
            }
            set {
                this.deleteIRsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool deleteLBDs {
            get {
                return this.deleteLBDsField;
            }
            set {
                this.deleteLBDsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteLBDsSpecified {
            get {
                return this.deleteLBDsFieldSpecified;
            }
            set {
                this.deleteLBDsFieldSpecified = value;
            }
        }
    }
}
