namespace ConnexionUISchema {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class connexionRequest {
        
        private RequestType requestTypeField;
        
        private bool useGenericResponseField;
        
        private bool useGenericResponseFieldSpecified;
        
        private bool isBatchField;
        
        private bool isBatchFieldSpecified;
        
        private bool isListField;
        
        private bool isListFieldSpecified;
        
        private object itemField;
        
        public RequestType RequestType {
            get {
                return this.requestTypeField;
            }
            set {
                this.requestTypeField = value;
            }
        }
        
        public bool useGenericResponse {
            get {
                return this.useGenericResponseField;
            }
            set {
                this.useGenericResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useGenericResponseSpecified {
            get {
                return this.useGenericResponseFieldSpecified;
            }
            set {
                this.useGenericResponseFieldSpecified = value;
            }
        }
        
        public bool isBatch {
            get {
                return this.isBatchField;
            }
            set {
                this.isBatchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isBatchSpecified {
            get {
                return this.isBatchFieldSpecified;
            }
            set {
                this.isBatchFieldSpecified = value;
            }
        }
        
        public bool isList {
            get {
                return this.isListField;
            }
            set {
                this.isListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isListSpecified {
            get {
                return this.isListFieldSpecified;
            }
            set {
                this.isListFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AuthControlSingleHeadingRequest", typeof(AuthControlSingleHeadingRequest))]
        [System.Xml.Serialization.XmlElementAttribute("actionRequest", typeof(actionRequest))]
        [System.Xml.Serialization.XmlElementAttribute("activeLocksRequest", typeof(activeLocksRequest))]
        [System.Xml.Serialization.XmlElementAttribute("activeLocksUnlockRequest", typeof(activeLocksUnlockRequest))]
        [System.Xml.Serialization.XmlElementAttribute("batchHoldingsRequest", typeof(batchHoldingsRequest))]
        [System.Xml.Serialization.XmlElementAttribute("browseFindRequest", typeof(browseFindRequest))]
        [System.Xml.Serialization.XmlElementAttribute("browseRequest", typeof(browseRequest))]
        [System.Xml.Serialization.XmlElementAttribute("byStatusRequest", typeof(byStatusRequest))]
        [System.Xml.Serialization.XmlElementAttribute("cancelRequest", typeof(cancelRequest))]
        [System.Xml.Serialization.XmlElementAttribute("constantDataRequest", typeof(constantDataRequest))]
        [System.Xml.Serialization.XmlElementAttribute("contactSupportRequest", typeof(contactSupportRequest))]
        [System.Xml.Serialization.XmlElementAttribute("displayHoldingsRequest", typeof(displayHoldingsRequest))]
        [System.Xml.Serialization.XmlElementAttribute("fetchRequest", typeof(fetchRequest))]
        [System.Xml.Serialization.XmlElementAttribute("importRecordsRequest", typeof(importRecordsRequest))]
        [System.Xml.Serialization.XmlElementAttribute("insertCitedRecordRequest", typeof(insertCitedRecordRequest))]
        [System.Xml.Serialization.XmlElementAttribute("lockRecordsRequest", typeof(lockRecordsRequest))]
        [System.Xml.Serialization.XmlElementAttribute("logoffRequest", typeof(logoffRequest))]
        [System.Xml.Serialization.XmlElementAttribute("logonRequest", typeof(logonRequest))]
        [System.Xml.Serialization.XmlElementAttribute("mergeRecordsRequest", typeof(mergeRecordsRequest))]
        [System.Xml.Serialization.XmlElementAttribute("newRecordESIRequest", typeof(newRecordESIRequest))]
        [System.Xml.Serialization.XmlElementAttribute("refreshSessionRequest", typeof(refreshSessionRequest))]
        [System.Xml.Serialization.XmlElementAttribute("searchRequest", typeof(searchRequest))]
        [System.Xml.Serialization.XmlElementAttribute("searchUserInfoRequest", typeof(searchUserInfoRequest))]
        [System.Xml.Serialization.XmlElementAttribute("setExportStatRequest", typeof(setExportStatRequest))]
        [System.Xml.Serialization.XmlElementAttribute("showIRRequest", typeof(showIRRequest))]
        [System.Xml.Serialization.XmlElementAttribute("sortResultsRequest", typeof(sortResultsRequest))]
        [System.Xml.Serialization.XmlElementAttribute("switchToLongTermLockRequest", typeof(switchToLongTermLockRequest))]
        [System.Xml.Serialization.XmlElementAttribute("unlockRecordsRequest", typeof(unlockRecordsRequest))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class AuthControlSingleHeadingRequest {
        
        private AuthControlRecType authControlRecTypeField;
        
        private AuthControlFinalizeType authControlFinalizeTypeField;
        
        public AuthControlRecType AuthControlRecType {
            get {
                return this.authControlRecTypeField;
            }
            set {
                this.authControlRecTypeField = value;
            }
        }
        
        public AuthControlFinalizeType AuthControlFinalizeType {
            get {
                return this.authControlFinalizeTypeField;
            }
            set {
                this.authControlFinalizeTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class AuthControlRecType {
        
        private string bibTagField;
        
        private string i1Field;
        
        private string i2Field;
        
        private string origHeadingTextField;
        
        private string catLangField;
        
        private string modifiedBibTagField;
        
        private string modifiedI1Field;
        
        private string modifiedI2Field;
        
        private string modifiedSimpleHeadingField;
        
        private string requeryStringField;
        
        private string resultSetIdField;
        
        private string resultSetOffsetField;
        
        private string resultSetMaxField;
        
        private string resultSetCountField;
        
        private bool matchAllField;
        
        private bool matchAllFieldSpecified;
        
        private bool enableHTMLResponseField;
        
        private bool enableHTMLResponseFieldSpecified;
        
        private string subfieldDelimiterField;
        
        private AuthControlType authControlTypeField;
        
        public string bibTag {
            get {
                return this.bibTagField;
            }
            set {
                this.bibTagField = value;
            }
        }
        
        public string i1 {
            get {
                return this.i1Field;
            }
            set {
                this.i1Field = value;
            }
        }
        
        public string i2 {
            get {
                return this.i2Field;
            }
            set {
                this.i2Field = value;
            }
        }
        
        public string origHeadingText {
            get {
                return this.origHeadingTextField;
            }
            set {
                this.origHeadingTextField = value;
            }
        }
        
        public string catLang {
            get {
                return this.catLangField;
            }
            set {
                this.catLangField = value;
            }
        }
        
        public string modifiedBibTag {
            get {
                return this.modifiedBibTagField;
            }
            set {
                this.modifiedBibTagField = value;
            }
        }
        
        public string modifiedI1 {
            get {
                return this.modifiedI1Field;
            }
            set {
                this.modifiedI1Field = value;
            }
        }
        
        public string modifiedI2 {
            get {
                return this.modifiedI2Field;
            }
            set {
                this.modifiedI2Field = value;
            }
        }
        
        public string modifiedSimpleHeading {
            get {
                return this.modifiedSimpleHeadingField;
            }
            set {
                this.modifiedSimpleHeadingField = value;
            }
        }
        
        public string requeryString {
            get {
                return this.requeryStringField;
            }
            set {
                this.requeryStringField = value;
            }
        }
        
        public string resultSetId {
            get {
                return this.resultSetIdField;
            }
            set {
                this.resultSetIdField = value;
            }
        }
        
        public string resultSetOffset {
            get {
                return this.resultSetOffsetField;
            }
            set {
                this.resultSetOffsetField = value;
            }
        }
        
        public string resultSetMax {
            get {
                return this.resultSetMaxField;
            }
            set {
                this.resultSetMaxField = value;
            }
        }
        
        public string resultSetCount {
            get {
                return this.resultSetCountField;
            }
            set {
                this.resultSetCountField = value;
            }
        }
        
        public bool matchAll {
            get {
                return this.matchAllField;
            }
            set {
                this.matchAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool matchAllSpecified {
            get {
                return this.matchAllFieldSpecified;
            }
            set {
                this.matchAllFieldSpecified = value;
            }
        }
        
        public bool enableHTMLResponse {
            get {
                return this.enableHTMLResponseField;
            }
            set {
                this.enableHTMLResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableHTMLResponseSpecified {
            get {
                return this.enableHTMLResponseFieldSpecified;
            }
            set {
                this.enableHTMLResponseFieldSpecified = value;
            }
        }
        
        public string subfieldDelimiter {
            get {
                return this.subfieldDelimiterField;
            }
            set {
                this.subfieldDelimiterField = value;
            }
        }
        
        public AuthControlType AuthControlType {
            get {
                return this.authControlTypeField;
            }
            set {
                this.authControlTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class AuthControlFinalizeType {
        
        private string headingEntryDataField;
        
        private string headingTextBibTagIndField;
        
        public string HeadingEntryData {
            get {
                return this.headingEntryDataField;
            }
            set {
                this.headingEntryDataField = value;
            }
        }
        
        public string HeadingTextBibTagInd {
            get {
                return this.headingTextBibTagIndField;
            }
            set {
                this.headingTextBibTagIndField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class actionRequest {
        
        private action actionField;
        
        private databaseId databaseIdField;
        
        private CDFRecs cDFRecsField;
        
        private produceOptions produceOptionsField;
        
        private moveOptions moveOptionsField;
        
        private updateCDOptions updateCDOptionsField;
        
        private updateSaveOptions updateSaveOptionsField;
        
        private reportErrorOptions reportErrorOptionsField;
        
        private submitForReviewOptions submitForReviewOptionsField;
        
        private validationLevel validationLevelField;
        
        private bool validationLevelFieldSpecified;
        
        private validationLevel iRValidationLevelField;
        
        private bool iRValidationLevelFieldSpecified;
        
        private UploadedFilesInfo uploadedFilesInfoField;
        
        private bool deleteLBDsField;
        
        private bool deleteLBDsFieldSpecified;
        
        private bool deleteLdrsField;
        
        private bool deleteLdrsFieldSpecified;
        
        private string dateReplacedField;
        
        private string checkSumField;
        
        private string editsessionidField;
        
        private bool recordLockedField;
        
        private bool recordLockedFieldSpecified;
        
        private bool masterRecordLockedField;
        
        private bool masterRecordLockedFieldSpecified;
        
        private string holdingsCountField;
        
        private bool isHeldField;
        
        private bool isHeldFieldSpecified;
        
        private bool hasLocalHoldingsField;
        
        private bool hasLocalHoldingsFieldSpecified;
        
        private bool hasIRsField;
        
        private bool hasIRsFieldSpecified;
        
        private bool releaseMasterLockField;
        
        private bool releaseMasterLockFieldSpecified;
        
        private bool ignoreDateCheckField;
        
        private bool ignoreDateCheckFieldSpecified;
        
        private bool hasLongTermLockField;
        
        private bool hasLongTermLockFieldSpecified;
        
        private bool deleteIRsField;
        
        private bool deleteIRsFieldSpecified;
        
        public action action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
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
        
        public produceOptions produceOptions {
            get {
                return this.produceOptionsField;
            }
            set {
                this.produceOptionsField = value;
            }
        }
        
        public moveOptions moveOptions {
            get {
                return this.moveOptionsField;
            }
            set {
                this.moveOptionsField = value;
            }
        }
        
        public updateCDOptions updateCDOptions {
            get {
                return this.updateCDOptionsField;
            }
            set {
                this.updateCDOptionsField = value;
            }
        }
        
        public updateSaveOptions updateSaveOptions {
            get {
                return this.updateSaveOptionsField;
            }
            set {
                this.updateSaveOptionsField = value;
            }
        }
        
        public reportErrorOptions reportErrorOptions {
            get {
                return this.reportErrorOptionsField;
            }
            set {
                this.reportErrorOptionsField = value;
            }
        }
        
        public submitForReviewOptions submitForReviewOptions {
            get {
                return this.submitForReviewOptionsField;
            }
            set {
                this.submitForReviewOptionsField = value;
            }
        }
        
        public validationLevel validationLevel {
            get {
                return this.validationLevelField;
            }
            set {
                this.validationLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validationLevelSpecified {
            get {
                return this.validationLevelFieldSpecified;
            }
            set {
                this.validationLevelFieldSpecified = value;
            }
        }
        
        public validationLevel IRValidationLevel {
            get {
                return this.iRValidationLevelField;
            }
            set {
                this.iRValidationLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IRValidationLevelSpecified {
            get {
                return this.iRValidationLevelFieldSpecified;
            }
            set {
                this.iRValidationLevelFieldSpecified = value;
            }
        }
        
        public UploadedFilesInfo UploadedFilesInfo {
            get {
                return this.uploadedFilesInfoField;
            }
            set {
                this.uploadedFilesInfoField = value;
            }
        }
        
        public bool deleteLBDs {
            get {
                return this.deleteLBDsField;
            }
            set {
                this.deleteLBDsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteLBDsSpecified {
            get {
                return this.deleteLBDsFieldSpecified;
            }
            set {
                this.deleteLBDsFieldSpecified = value;
            }
        }
        
        public bool deleteLdrs {
            get {
                return this.deleteLdrsField;
            }
            set {
                this.deleteLdrsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteLdrsSpecified {
            get {
                return this.deleteLdrsFieldSpecified;
            }
            set {
                this.deleteLdrsFieldSpecified = value;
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
        
        public bool recordLocked {
            get {
                return this.recordLockedField;
            }
            set {
                this.recordLockedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recordLockedSpecified {
            get {
                return this.recordLockedFieldSpecified;
            }
            set {
                this.recordLockedFieldSpecified = value;
            }
        }
        
        public bool MasterRecordLocked {
            get {
                return this.masterRecordLockedField;
            }
            set {
                this.masterRecordLockedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MasterRecordLockedSpecified {
            get {
                return this.masterRecordLockedFieldSpecified;
            }
            set {
                this.masterRecordLockedFieldSpecified = value;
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
        
        public bool releaseMasterLock {
            get {
                return this.releaseMasterLockField;
            }
            set {
                this.releaseMasterLockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool releaseMasterLockSpecified {
            get {
                return this.releaseMasterLockFieldSpecified;
            }
            set {
                this.releaseMasterLockFieldSpecified = value;
            }
        }
        
        public bool ignoreDateCheck {
            get {
                return this.ignoreDateCheckField;
            }
            set {
                this.ignoreDateCheckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreDateCheckSpecified {
            get {
                return this.ignoreDateCheckFieldSpecified;
            }
            set {
                this.ignoreDateCheckFieldSpecified = value;
            }
        }
        
        public bool hasLongTermLock {
            get {
                return this.hasLongTermLockField;
            }
            set {
                this.hasLongTermLockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasLongTermLockSpecified {
            get {
                return this.hasLongTermLockFieldSpecified;
            }
            set {
                this.hasLongTermLockFieldSpecified = value;
            }
        }
        
        public bool deleteIRs {
            get {
                return this.deleteIRsField;
            }
            set {
                this.deleteIRsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteIRsSpecified {
            get {
                return this.deleteIRsFieldSpecified;
            }
            set {
                this.deleteIRsFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class CDFRecs {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("XMLRecord", typeof(byte[]), DataType="base64Binary")]
        [System.Xml.Serialization.XmlElementAttribute("junk", typeof(string))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class produceOptions {
        
        private string extraCardsField;
        
        private bool addProduceField;
        
        private bool addProduceFieldSpecified;
        
        private bool allProduceField;
        
        private bool allProduceFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string extraCards {
            get {
                return this.extraCardsField;
            }
            set {
                this.extraCardsField = value;
            }
        }
        
        public bool addProduce {
            get {
                return this.addProduceField;
            }
            set {
                this.addProduceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool addProduceSpecified {
            get {
                return this.addProduceFieldSpecified;
            }
            set {
                this.addProduceFieldSpecified = value;
            }
        }
        
        public bool allProduce {
            get {
                return this.allProduceField;
            }
            set {
                this.allProduceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allProduceSpecified {
            get {
                return this.allProduceFieldSpecified;
            }
            set {
                this.allProduceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class moveOptions {
        
        private string newMasterRecordIDField;
        
        public string newMasterRecordID {
            get {
                return this.newMasterRecordIDField;
            }
            set {
                this.newMasterRecordIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class updateCDOptions {
        
        private bool setAsDefaultCDField;
        
        private bool setAsDefaultCDFieldSpecified;
        
        private CDRule cDRuleField;
        
        private bool cDRuleFieldSpecified;
        
        private AuthCDRule authCDRuleField;
        
        private bool authCDRuleFieldSpecified;
        
        private string myStatusField;
        
        public bool setAsDefaultCD {
            get {
                return this.setAsDefaultCDField;
            }
            set {
                this.setAsDefaultCDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setAsDefaultCDSpecified {
            get {
                return this.setAsDefaultCDFieldSpecified;
            }
            set {
                this.setAsDefaultCDFieldSpecified = value;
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
        
        public string myStatus {
            get {
                return this.myStatusField;
            }
            set {
                this.myStatusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class updateSaveOptions {
        
        private workflowStatus workflowStatusField;
        
        private bool workflowStatusFieldSpecified;
        
        private string myStatusField;
        
        private bool isDerivedRecordField;
        
        private bool isDerivedRecordFieldSpecified;
        
        private string importValueField;
        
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
        
        public string myStatus {
            get {
                return this.myStatusField;
            }
            set {
                this.myStatusField = value;
            }
        }
        
        public bool isDerivedRecord {
            get {
                return this.isDerivedRecordField;
            }
            set {
                this.isDerivedRecordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isDerivedRecordSpecified {
            get {
                return this.isDerivedRecordFieldSpecified;
            }
            set {
                this.isDerivedRecordFieldSpecified = value;
            }
        }
        
        public string importValue {
            get {
                return this.importValueField;
            }
            set {
                this.importValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class reportErrorOptions {
        
        private string instSymField;
        
        private string userNameField;
        
        private string emailField;
        
        private bool copyUserField;
        
        private string errorDescriptionField;
        
        public string instSym {
            get {
                return this.instSymField;
            }
            set {
                this.instSymField = value;
            }
        }
        
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public bool copyUser {
            get {
                return this.copyUserField;
            }
            set {
                this.copyUserField = value;
            }
        }
        
        public string errorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class submitForReviewOptions {
        
        private string instListField;
        
        public string instList {
            get {
                return this.instListField;
            }
            set {
                this.instListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class UploadedFilesInfo {
        
        private string targetFileLocationField;
        
        private UploadedFilesData[] uploadedFilesDataField;
        
        public string TargetFileLocation {
            get {
                return this.targetFileLocationField;
            }
            set {
                this.targetFileLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UploadedFilesData")]
        public UploadedFilesData[] UploadedFilesData {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class UploadedFilesData {
        
        private string originalContentPathField;
        
        private string fileSizeField;
        
        private long upLoadStartTimeField;
        
        private long upLoadEndTimeField;
        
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
        
        public long UpLoadStartTime {
            get {
                return this.upLoadStartTimeField;
            }
            set {
                this.upLoadStartTimeField = value;
            }
        }
        
        public long UpLoadEndTime {
            get {
                return this.upLoadEndTimeField;
            }
            set {
                this.upLoadEndTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class activeLocksRequest {
        
        private string searchTermField;
        
        private databaseId databaseIdField;
        
        private alIndex alIndexField;
        
        public string searchTerm {
            get {
                return this.searchTermField;
            }
            set {
                this.searchTermField = value;
            }
        }
        
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        public alIndex alIndex {
            get {
                return this.alIndexField;
            }
            set {
                this.alIndexField = value;
            }
        }
    }
}
