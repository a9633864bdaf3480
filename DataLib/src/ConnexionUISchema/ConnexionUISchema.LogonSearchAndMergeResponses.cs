#pragma warning disable 1591

namespace ConnexionUISchema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class logonResponseSuccessfulLogonData {
        private string institutionCodeField;

        private string institutionNumberField;

        private string mainHoldingLibraryCodeField;

        private string nucSymbolField;

        private defaultClassification defaultClassificationField;

        private string messageOfTheDayField;

        private string logonGreetingField;

        private bool isOverflowSessionField;

        private bool isOverflowSessionFieldSpecified;

        private bool isMCSCatInstitutionField;

        private bool isMCSCatInstitutionFieldSpecified;

        private string inactivityTimeoutField;

        private authorizationLevelsListDatabaseAuthorizations[] authorizationLevelsListField;

        private System.DateTime currentTimeField;

        private string sessionIdField;

        private string cdnameField;

        private string authcdnameField;

        private CDRule cDRuleField;

        private bool cDRuleFieldSpecified;

        private AuthCDRule authCDRuleField;

        private bool authCDRuleFieldSpecified;

        private bool canAttachDAFilesField;

        private bool canAttachDAFilesFieldSpecified;

        private string fileSizeDALimitField;

        private string singleFileSizeDALimitField;

        private string[] newsCategoryListField;

        private logonResponseSuccessfulLogonDataProductInfo[] productInfoField;

        private string clientHostApiMsgField;

        private bool scipioAuthorizedField;

        private bool scipioAuthorizedFieldSpecified;

        private bool zendatraAuthorizedField;

        private bool zendatraAuthorizedFieldSpecified;

        private bool blockExportFlagField;

        private bool blockExportFlagFieldSpecified;

        public string institutionCode {
            get {
                return this.institutionCodeField;
            }
            set {
                this.institutionCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string institutionNumber {
            get {
                return this.institutionNumberField;
            }
            set {
                this.institutionNumberField = value;
            }
        }

        public string mainHoldingLibraryCode {
            get {
                return this.mainHoldingLibraryCodeField;
            }
            set {
                this.mainHoldingLibraryCodeField = value;
            }
        }

        public string nucSymbol {
            get {
                return this.nucSymbolField;
            }
            set {
                this.nucSymbolField = value;
            }
        }

        public defaultClassification defaultClassification {
            get {
                return this.defaultClassificationField;
            }
            set {
                this.defaultClassificationField = value;
            }
        }

        public string messageOfTheDay {
            get {
                return this.messageOfTheDayField;
            }
            set {
                this.messageOfTheDayField = value;
            }
        }

        public string logonGreeting {
            get {
                return this.logonGreetingField;
            }
            set {
                this.logonGreetingField = value;
            }
        }

        public bool isOverflowSession {
            get {
                return this.isOverflowSessionField;
            }
            set {
                this.isOverflowSessionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isOverflowSessionSpecified {
            get {
                return this.isOverflowSessionFieldSpecified;
            }
            set {
                this.isOverflowSessionFieldSpecified = value;
            }
        }

        public bool isMCSCatInstitution {
            get {
                return this.isMCSCatInstitutionField;
            }
            set {
                this.isMCSCatInstitutionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isMCSCatInstitutionSpecified {
            get {
                return this.isMCSCatInstitutionFieldSpecified;
            }
            set {
                this.isMCSCatInstitutionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="duration")]
        public string inactivityTimeout {
            get {
                return this.inactivityTimeoutField;
            }
            set {
                this.inactivityTimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("databaseAuthorizations", IsNullable=false)]
        public authorizationLevelsListDatabaseAuthorizations[] authorizationLevelsList {
            get {
                return this.authorizationLevelsListField;
            }
            set {
                this.authorizationLevelsListField = value;
            }
        }

        public System.DateTime currentTime {
            get {
                return this.currentTimeField;
            }
            set {
                this.currentTimeField = value;
            }
        }

        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        public string cdname {
            get {
                return this.cdnameField;
            }
            set {
                this.cdnameField = value;
            }
        }

        public string authcdname {
            get {
                return this.authcdnameField;
            }
            set {
                this.authcdnameField = value;
            }
        }

        public CDRule CDRule {
            get {
                return this.cDRuleField;
            }
            set {
                this.cDRuleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CDRuleSpecified {
            get {
                return this.cDRuleFieldSpecified;
            }
            set {
                this.cDRuleFieldSpecified = value;
            }
        }

        public AuthCDRule AuthCDRule {
            get {
                return this.authCDRuleField;
            }
            set {
                this.authCDRuleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthCDRuleSpecified {
            get {
                return this.authCDRuleFieldSpecified;
            }
            set {
                this.authCDRuleFieldSpecified = value;
            }
        }

        public bool canAttachDAFiles {
            get {
                return this.canAttachDAFilesField;
            }
            set {
                this.canAttachDAFilesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canAttachDAFilesSpecified {
            get {
                return this.canAttachDAFilesFieldSpecified;
            }
            set {
                this.canAttachDAFilesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fileSizeDALimit {
            get {
                return this.fileSizeDALimitField;
            }
            set {
                this.fileSizeDALimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string singleFileSizeDALimit {
            get {
                return this.singleFileSizeDALimitField;
            }
            set {
                this.singleFileSizeDALimitField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("category", IsNullable=false)]
        public string[] newsCategoryList {
            get {
                return this.newsCategoryListField;
            }
            set {
                this.newsCategoryListField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("productInfo")]
        public logonResponseSuccessfulLogonDataProductInfo[] productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }

        public string clientHostApiMsg {
            get {
                return this.clientHostApiMsgField;
            }
            set {
                this.clientHostApiMsgField = value;
            }
        }

        public bool scipioAuthorized {
            get {
                return this.scipioAuthorizedField;
            }
            set {
                this.scipioAuthorizedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scipioAuthorizedSpecified {
            get {
                return this.scipioAuthorizedFieldSpecified;
            }
            set {
                this.scipioAuthorizedFieldSpecified = value;
            }
        }

        public bool zendatraAuthorized {
            get {
                return this.zendatraAuthorizedField;
            }
            set {
                this.zendatraAuthorizedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zendatraAuthorizedSpecified {
            get {
                return this.zendatraAuthorizedFieldSpecified;
            }
            set {
                this.zendatraAuthorizedFieldSpecified = value;
            }
        }

        public bool blockExportFlag {
            get {
                return this.blockExportFlagField;
            }
            set {
                this.blockExportFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blockExportFlagSpecified {
            get {
                return this.blockExportFlagFieldSpecified;
            }
            set {
                this.blockExportFlagFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class authorizationLevelsListDatabaseAuthorizations {
        private databaseId databaseIdField;

        private authorizationLevel authorizationLevelField;

        private localHoldingsLevel localHoldingsLevelField;

        private bool canEditIRField;

        private bool canEditIRFieldSpecified;

        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }

        public authorizationLevel authorizationLevel {
            get {
                return this.authorizationLevelField;
            }
            set {
                this.authorizationLevelField = value;
            }
        }

        public localHoldingsLevel localHoldingsLevel {
            get {
                return this.localHoldingsLevelField;
            }
            set {
                this.localHoldingsLevelField = value;
            }
        }

        public bool canEditIR {
            get {
                return this.canEditIRField;
            }
            set {
                this.canEditIRField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canEditIRSpecified {
            get {
                return this.canEditIRFieldSpecified;
            }
            set {
                this.canEditIRFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class logonResponseSuccessfulLogonDataProductInfo {
        private string productNameField;

        private logonResponseSuccessfulLogonDataProductInfoFileList[] fileListField;

        public string productName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("fileList")]
        public logonResponseSuccessfulLogonDataProductInfoFileList[] fileList {
            get {
                return this.fileListField;
            }
            set {
                this.fileListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class logonResponseSuccessfulLogonDataProductInfoFileList {
        private string fileNameField;

        private string versionField;

        private System.DateTime timestampField;

        private string fileSizeField;

        private string blockSizeField;

        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }

        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public System.DateTime timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string blockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class mergeRecordsResponse {
        private statusCode statusCodeField;

        private mergeRecordsResponseMergeData mergeDataField;

        private ErrorsListError[] errorsListField;

        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }

        public mergeRecordsResponseMergeData mergeData {
            get {
                return this.mergeDataField;
            }
            set {
                this.mergeDataField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class mergeRecordsResponseMergeData {
        private databaseId databaseIdField;

        private CDFRecs cDFRecsField;

        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }

        public CDFRecs CDFRecs {
            get {
                return this.cDFRecsField;
            }
            set {
                this.cDFRecsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class newRecordESIResponse {
        private string editsessionidField;

        private ErrorsListError[] errorsListField;

        private statusCode statusCodeField;

        public string editsessionid {
            get {
                return this.editsessionidField;
            }
            set {
                this.editsessionidField = value;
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

        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class refreshSessionResponse {
        private statusCode statusCodeField;

        private ErrorsListError[] errorsListField;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class searchResponse {
        private statusCode statusCodeField;

        private string diagnosticMessageField;

        private searchResponseFindData findDataField;

        private ErrorsListError[] errorsListField;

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

        public searchResponseFindData findData {
            get {
                return this.findDataField;
            }
            set {
                this.findDataField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class searchResponseFindData {
        private databaseId databaseIdField;

        private string hitListIDField;

        private string postingsCountField;

        private componentPostings[] componentPostingsField;

        private string originalQueryField;

        private recordData recordDataField;

        private string dateReplacedField;

        private string holdingsCountField;

        private bool isHeldField;

        private bool isHeldFieldSpecified;

        private bool hasLocalHoldingsField;

        private bool hasLocalHoldingsFieldSpecified;

        private bool hasIRsField;

        private bool hasIRsFieldSpecified;

        private string instIRCountField;

        private string allIRCountField;

        private string checkSumField;

        private string editsessionidField;

        private bool isMasterRecordLockedField;

        private bool isMasterRecordLockedFieldSpecified;

        private System.DateTime masterRecordLockExpireDateField;

        private bool masterRecordLockExpireDateFieldSpecified;

        private bool isBibMiniRecordsField;

        private bool isBibMiniRecordsFieldSpecified;

        private bool isGlimirClustersField;

        private bool isGlimirClustersFieldSpecified;

        private string glimirManifestationIdField;

        private string glimirManifestationCountField;

        private string glimirTotalHoldingCountField;

        private string glimirMyTotalHoldingCountField;

        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string hitListID {
            get {
                return this.hitListIDField;
            }
            set {
                this.hitListIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string postingsCount {
            get {
                return this.postingsCountField;
            }
            set {
                this.postingsCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("componentPostings")]
        public componentPostings[] componentPostings {
            get {
                return this.componentPostingsField;
            }
            set {
                this.componentPostingsField = value;
            }
        }

        public string originalQuery {
            get {
                return this.originalQueryField;
            }
            set {
                this.originalQueryField = value;
            }
        }

        public recordData recordData {
            get {
                return this.recordDataField;
            }
            set {
                this.recordDataField = value;
            }
        }

        public string dateReplaced {
            get {
                return this.dateReplacedField;
            }
            set {
                this.dateReplacedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string holdingsCount {
            get {
                return this.holdingsCountField;
            }
            set {
                this.holdingsCountField = value;
            }
        }

        public bool isHeld {
            get {
                return this.isHeldField;
            }
            set {
                this.isHeldField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isHeldSpecified {
            get {
                return this.isHeldFieldSpecified;
            }
            set {
                this.isHeldFieldSpecified = value;
            }
        }

        public bool hasLocalHoldings {
            get {
                return this.hasLocalHoldingsField;
            }
            set {
                this.hasLocalHoldingsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasLocalHoldingsSpecified {
            get {
                return this.hasLocalHoldingsFieldSpecified;
            }
            set {
                this.hasLocalHoldingsFieldSpecified = value;
            }
        }

        public bool hasIRs {
            get {
                return this.hasIRsField;
            }
            set {
                this.hasIRsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasIRsSpecified {
            get {
                return this.hasIRsFieldSpecified;
            }
            set {
                this.hasIRsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string instIRCount {
            get {
                return this.instIRCountField;
            }
            set {
                this.instIRCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string allIRCount {
            get {
                return this.allIRCountField;
            }
            set {
                this.allIRCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string checkSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }

        public string editsessionid {
            get {
                return this.editsessionidField;
            }
            set {
                this.editsessionidField = value;
            }
        }

        public bool isMasterRecordLocked {
            get {
                return this.isMasterRecordLockedField;
            }
            set {
                this.isMasterRecordLockedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isMasterRecordLockedSpecified {
            get {
                return this.isMasterRecordLockedFieldSpecified;
            }
            set {
                this.isMasterRecordLockedFieldSpecified = value;
            }
        }

        public System.DateTime masterRecordLockExpireDate {
            get {
                return this.masterRecordLockExpireDateField;
            }
            set {
                this.masterRecordLockExpireDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool masterRecordLockExpireDateSpecified {
            get {
                return this.masterRecordLockExpireDateFieldSpecified;
            }
            set {
                this.masterRecordLockExpireDateFieldSpecified = value;
            }
        }

        public bool isBibMiniRecords {
            get {
                return this.isBibMiniRecordsField;
            }
            set {
                this.isBibMiniRecordsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isBibMiniRecordsSpecified {
            get {
                return this.isBibMiniRecordsFieldSpecified;
            }
            set {
                this.isBibMiniRecordsFieldSpecified = value;
            }
        }

        public bool isGlimirClusters {
            get {
                return this.isGlimirClustersField;
            }
            set {
                this.isGlimirClustersField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isGlimirClustersSpecified {
            get {
                return this.isGlimirClustersFieldSpecified;
            }
            set {
                this.isGlimirClustersFieldSpecified = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class componentPostings {
        private string termField;

        private string postingsCountField;

        public string term {
            get {
                return this.termField;
            }
            set {
                this.termField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string postingsCount {
            get {
                return this.postingsCountField;
            }
            set {
                this.postingsCountField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class searchUserInfoResponse {
        private statusCode statusCodeField;

        private UserInfo[] userInfoField;

        private ErrorsListError[] errorsListField;

        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("UserInfo")]
        public UserInfo[] UserInfo {
            get {
                return this.userInfoField;
            }
            set {
                this.userInfoField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class UserInfo {
        private string nameField;

        private string authoNumField;

        private string passwordField;

        private string institutionField;

        private errorMsgType errorMsgTypeField;

        private bool errorMsgTypeFieldSpecified;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string AuthoNum {
            get {
                return this.authoNumField;
            }
            set {
                this.authoNumField = value;
            }
        }

        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        public string Institution {
            get {
                return this.institutionField;
            }
            set {
                this.institutionField = value;
            }
        }

        public errorMsgType errorMsgType {
            get {
                return this.errorMsgTypeField;
            }
            set {
                this.errorMsgTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorMsgTypeSpecified {
            get {
                return this.errorMsgTypeFieldSpecified;
            }
            set {
                this.errorMsgTypeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class setExportStatResponse {
        private statusCode statusCodeField;

        private ErrorsListError[] errorsListField;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class switchToLongTermLockResponse {
        private statusCode statusCodeField;

        private ErrorsListError[] errorsListField;

        private System.DateTime expireDateField;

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

        public System.DateTime expireDate {
            get {
                return this.expireDateField;
            }
            set {
                this.expireDateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class unlockRecordsResponse {
        private ErrorsListError[] errorsListField;

        private statusCode statusCodeField;

        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList {
            get {
                return this.errorsListField;
            }
            set {
                this.errorsListField = value;
            }
        }

        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class connexionResponseTimingsElement {
        private string elementNameField;

        private string elementValueField;

        public string elementName {
            get {
                return this.elementNameField;
            }
            set {
                this.elementNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string elementValue {
            get {
                return this.elementValueField;
            }
            set {
                this.elementValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class authorizationLevelsList {
        private authorizationLevelsListDatabaseAuthorizations[] databaseAuthorizationsField;

        [System.Xml.Serialization.XmlElementAttribute("databaseAuthorizations")]
        public authorizationLevelsListDatabaseAuthorizations[] databaseAuthorizations {
            get {
                return this.databaseAuthorizationsField;
            }
            set {
                this.databaseAuthorizationsField = value;
            }
        }
    }
}

#pragma warning restore 1591
