namespace ConnexionUISchema {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class connexionResponse {
        
        private ResponseType responseTypeField;
        
        private object itemField;
        
        private connexionResponseTimingsElement[] timingsElementField;
        
        public ResponseType ResponseType {
            get {
                return this.responseTypeField;
            }
            set {
                this.responseTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AuthControlSingleHeadingResponse", typeof(AuthControlSingleHeadingResponse))]
        [System.Xml.Serialization.XmlElementAttribute("BadResponse", typeof(BadResponse))]
        [System.Xml.Serialization.XmlElementAttribute("actionResponse", typeof(actionResponse))]
        [System.Xml.Serialization.XmlElementAttribute("activeLocksResponse", typeof(activeLocksResponse))]
        [System.Xml.Serialization.XmlElementAttribute("activeLocksUnlockResponse", typeof(activeLocksUnlockResponse))]
        [System.Xml.Serialization.XmlElementAttribute("batchHoldingsResponse", typeof(batchHoldingsResponse))]
        [System.Xml.Serialization.XmlElementAttribute("browseResponse", typeof(browseResponse))]
        [System.Xml.Serialization.XmlElementAttribute("byStatusResponse", typeof(byStatusResponse))]
        [System.Xml.Serialization.XmlElementAttribute("cancelResponse", typeof(cancelResponse))]
        [System.Xml.Serialization.XmlElementAttribute("constantDataResponse", typeof(constantDataResponse))]
        [System.Xml.Serialization.XmlElementAttribute("contactSupportResponse", typeof(contactSupportResponse))]
        [System.Xml.Serialization.XmlElementAttribute("displayHoldingsResponse", typeof(displayHoldingsResponse))]
        [System.Xml.Serialization.XmlElementAttribute("importRecordsResponse", typeof(importRecordsResponse))]
        [System.Xml.Serialization.XmlElementAttribute("insertCitedRecordResponse", typeof(insertCitedRecordResponse))]
        [System.Xml.Serialization.XmlElementAttribute("lockRecordsResponse", typeof(lockRecordsResponse))]
        [System.Xml.Serialization.XmlElementAttribute("logoffResponse", typeof(logoffResponse))]
        [System.Xml.Serialization.XmlElementAttribute("logonResponse", typeof(logonResponse))]
        [System.Xml.Serialization.XmlElementAttribute("mergeRecordsResponse", typeof(mergeRecordsResponse))]
        [System.Xml.Serialization.XmlElementAttribute("newRecordESIResponse", typeof(newRecordESIResponse))]
        [System.Xml.Serialization.XmlElementAttribute("refreshSessionResponse", typeof(refreshSessionResponse))]
        [System.Xml.Serialization.XmlElementAttribute("searchResponse", typeof(searchResponse))]
        [System.Xml.Serialization.XmlElementAttribute("searchUserInfoResponse", typeof(searchUserInfoResponse))]
        [System.Xml.Serialization.XmlElementAttribute("setExportStatResponse", typeof(setExportStatResponse))]
        [System.Xml.Serialization.XmlElementAttribute("switchToLongTermLockResponse", typeof(switchToLongTermLockResponse))]
        [System.Xml.Serialization.XmlElementAttribute("unlockRecordsResponse", typeof(unlockRecordsResponse))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("timingsElement")]
        public connexionResponseTimingsElement[] timingsElement {
            get {
                return this.timingsElementField;
            }
            set {
                this.timingsElementField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class AuthControlSingleHeadingResponse {
        
        private AuthControlRecType authControlRecTypeField;
        
        private AuthControlRowType[] authControlRowTypeField;
        
        private AuthControlFinalizeType authControlFinalizeTypeField;
        
        private bool isExactMatchField;

        private bool isExactMatchFieldSpecified;
        
        private string exactMatchStartIndexField;
        
        private string exactMatchEndIndexField;
        
        private bool isUnqualifiedNameField;

        private bool isUnqualifiedNameFieldSpecified;
        
        private string urlField;
        
        private ErrorsListError[] errorsListField;
        
        private statusCode statusCodeField;
        
        public AuthControlRecType AuthControlRecType {
            get {
                return this.authControlRecTypeField;
            }
            set {
                this.authControlRecTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AuthControlRowType")]
        public AuthControlRowType[] AuthControlRowType {
            get {
                return this.authControlRowTypeField;
            }
            set {
                this.authControlRowTypeField = value;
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
        
        public bool isExactMatch {
            get {
                return this.isExactMatchField;
            }
            set {
                this.isExactMatchField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isExactMatchSpecified {
            get {
                return this.isExactMatchFieldSpecified;
            }
            set {
                this.isExactMatchFieldSpecified = value;
            }
        }
        
        public string exactMatchStartIndex {
            get {
                return this.exactMatchStartIndexField;
            }
            set {
                this.exactMatchStartIndexField = value;
            }
        }
        
        public string exactMatchEndIndex {
            get {
                return this.exactMatchEndIndexField;
            }
            set {
                this.exactMatchEndIndexField = value;
            }
        }
        
        public bool isUnqualifiedName {
            get {
                return this.isUnqualifiedNameField;
            }
            set {
                this.isUnqualifiedNameField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isUnqualifiedNameSpecified {
            get {
                return this.isUnqualifiedNameFieldSpecified;
            }
            set {
                this.isUnqualifiedNameFieldSpecified = value;
            }
        }
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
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
    public partial class AuthControlRowType {
        
        private string sourceHeadingTextField;
        
        private string groupidsField;
        
        private string labelField;
        
        private bool notValidForUseField;

        private bool notValidForUseFieldSpecified;
        
        private string tagField;
        
        private AuthControlFieldType authControlRowFieldField;
        
        private AuthControlSubfieldDataType[] authControlSubfieldDataTypeField;
        
        private string entryListDataField;
        
        public string sourceHeadingText {
            get {
                return this.sourceHeadingTextField;
            }
            set {
                this.sourceHeadingTextField = value;
            }
        }
        
        public string groupids {
            get {
                return this.groupidsField;
            }
            set {
                this.groupidsField = value;
            }
        }
        
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        public bool notValidForUse {
            get {
                return this.notValidForUseField;
            }
            set {
                this.notValidForUseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notValidForUseSpecified {
            get {
                return this.notValidForUseFieldSpecified;
            }
            set {
                this.notValidForUseFieldSpecified = value;
            }
        }
        
        public string tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
        public AuthControlFieldType AuthControlRowField {
            get {
                return this.authControlRowFieldField;
            }
            set {
                this.authControlRowFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AuthControlSubfieldDataType")]
        public AuthControlSubfieldDataType[] AuthControlSubfieldDataType {
            get {
                return this.authControlSubfieldDataTypeField;
            }
            set {
                this.authControlSubfieldDataTypeField = value;
            }
        }
        
        public string EntryListData {
            get {
                return this.entryListDataField;
            }
            set {
                this.entryListDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class AuthControlSubfieldDataType {
        
        private GeoHilightCode geoHilightCodeField;
        
        private string geoInsertPositionField;
        
        private string lccnField;
        
        private string arnField;
        
        private string authTextField;
        
        public GeoHilightCode GeoHilightCode {
            get {
                return this.geoHilightCodeField;
            }
            set {
                this.geoHilightCodeField = value;
            }
        }
        
        public string geoInsertPosition {
            get {
                return this.geoInsertPositionField;
            }
            set {
                this.geoInsertPositionField = value;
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
        
        public string arn {
            get {
                return this.arnField;
            }
            set {
                this.arnField = value;
            }
        }
        
        public string authText {
            get {
                return this.authTextField;
            }
            set {
                this.authTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class ErrorsListError {
        
        private string errorTextField;
        
        private string fieldTagField;
        
        private string fieldOccurenceNumField;
        
        private string errorNumberField;
        
        private errorMsgType errorMsgTypeField;

        private bool errorMsgTypeFieldSpecified;
        
        public string errorText {
            get {
                return this.errorTextField;
            }
            set {
                this.errorTextField = value;
            }
        }
        
        public string fieldTag {
            get {
                return this.fieldTagField;
            }
            set {
                this.fieldTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fieldOccurenceNum {
            get {
                return this.fieldOccurenceNumField;
            }
            set {
                this.fieldOccurenceNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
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
    public partial class BadResponse {
        
        private string diagnosticMessageField;
        
        public string diagnosticMessage {
            get {
                return this.diagnosticMessageField;
            }
            set {
                this.diagnosticMessageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class actionResponse {
        
        private statusCode statusCodeField;
        
        private string diagnosticMessageField;
        
        private actionResponseActionData actionDataField;
        
        private ErrorsListError[] errorsListField;
        
        private ValidationErrorsListValidationError[] validationErrorsListField;
        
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
        
        public actionResponseActionData actionData {
            get {
                return this.actionDataField;
            }
            set {
                this.actionDataField = value;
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ValidationError", IsNullable=false)]
        public ValidationErrorsListValidationError[] ValidationErrorsList {
            get {
                return this.validationErrorsListField;
            }
            set {
                this.validationErrorsListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class actionResponseActionData {
        
        private databaseId databaseIdField;
        
        private CDFRecs cDFRecsField;
        
        private byte[] exportRecordField;
        
        private string checkSumField;
        
        private string dateReplacedField;
        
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
        
        private string irCountField;
        
        private string totalIRCountField;
        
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
        
        public CDFRecs CDFRecs {
            get {
                return this.cDFRecsField;
            }
            set {
                this.cDFRecsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExportRecord {
            get {
                return this.exportRecordField;
            }
            set {
                this.exportRecordField = value;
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
        
        public string dateReplaced {
            get {
                return this.dateReplacedField;
            }
            set {
                this.dateReplacedField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string irCount {
            get {
                return this.irCountField;
            }
            set {
                this.irCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string totalIRCount {
            get {
                return this.totalIRCountField;
            }
            set {
                this.totalIRCountField = value;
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
    public partial class ValidationErrorsListValidationError {
        
        private errorType errorTypeField;
        
        private elementType elementTypeField;

        private bool elementTypeFieldSpecified;
        
        private string contextField;
        
        private string fullContextField;
        
        private string elementValueField;
        
        private string positionField;
        
        private dataType dataTypeField;

        private bool dataTypeFieldSpecified;
        
        private string relationshipContextField;
        
        private string relationshipFullContextField;
        
        private string relationshipValueField;
        
        public errorType errorType {
            get {
                return this.errorTypeField;
            }
            set {
                this.errorTypeField = value;
            }
        }
        
        public elementType elementType {
            get {
                return this.elementTypeField;
            }
            set {
                this.elementTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elementTypeSpecified {
            get {
                return this.elementTypeFieldSpecified;
            }
            set {
                this.elementTypeFieldSpecified = value;
            }
        }
        
        public string context {
            get {
                return this.contextField;
            }
            set {
                this.contextField = value;
            }
        }
        
        public string fullContext {
            get {
                return this.fullContextField;
            }
            set {
                this.fullContextField = value;
            }
        }
        
        public string elementValue {
            get {
                return this.elementValueField;
            }
            set {
                this.elementValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        public dataType dataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataTypeSpecified {
            get {
                return this.dataTypeFieldSpecified;
            }
            set {
                this.dataTypeFieldSpecified = value;
            }
        }
        
        public string relationshipContext {
            get {
                return this.relationshipContextField;
            }
            set {
                this.relationshipContextField = value;
            }
        }
        
        public string relationshipFullContext {
            get {
                return this.relationshipFullContextField;
            }
            set {
                this.relationshipFullContextField = value;
            }
        }
        
        public string relationshipValue {
            get {
                return this.relationshipValueField;
            }
            set {
                this.relationshipValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class activeLocksResponse {
        
        private statusCode statusCodeField;
        
        private LocksInfo[] locksInfoField;
        
        private ErrorsListError[] errorsListField;
        
        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocksInfo")]
        public LocksInfo[] LocksInfo {
            get {
                return this.locksInfoField;
            }
            set {
                this.locksInfoField = value;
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
    public partial class LocksInfo {
        
        private string userField;
        
        private string lockKeyAndSessionIDField;
        
        private string timeStampField;
        
        private string originalTimeStampField;
        
        private string timeoutField;
        
        private string descriptionField;
        
        private errorMsgType errorMsgTypeField;

        private bool errorMsgTypeFieldSpecified;
        
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        public string LockKeyAndSessionID {
            get {
                return this.lockKeyAndSessionIDField;
            }
            set {
                this.lockKeyAndSessionIDField = value;
            }
        }
        
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public string OriginalTimeStamp {
            get {
                return this.originalTimeStampField;
            }
            set {
                this.originalTimeStampField = value;
            }
        }
        
        public string Timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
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
    public partial class activeLocksUnlockResponse {
        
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
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class batchHoldingsResponse {
        
        private statusCode statusCodeField;
        
        private batchHoldings[] batchHoldingsField;
        
        private ErrorsListError[] errorsListField;
        
        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("batchHoldings")]
        public batchHoldings[] batchHoldings {
            get {
                return this.batchHoldingsField;
            }
            set {
                this.batchHoldingsField = value;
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
    public partial class batchHoldings {
        
        private string recordNumField;
        
        private string titleField;
        
        private statusCode statusCodeField;
        
        public string recordNum {
            get {
                return this.recordNumField;
            }
            set {
                this.recordNumField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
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
    public partial class browseResponse {
        
        private statusCode statusCodeField;
        
        private string closestMatchIdField;
        
        private browseResponseBrowseTermList[] browseTermListField;
        
        private ErrorsListError[] errorsListField;
        
        public statusCode statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string closestMatchId {
            get {
                return this.closestMatchIdField;
            }
            set {
                this.closestMatchIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("browseTermList")]
        public browseResponseBrowseTermList[] browseTermList {
            get {
                return this.browseTermListField;
            }
            set {
                this.browseTermListField = value;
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
    public partial class browseResponseBrowseTermList {
        
        private string browseTermField;
        
        private string termCountField;
        
        private string browseTermIdField;
        
        private string browseTermSearchKeyField;
        
        private string rootTermForExpandedField;
        
        public string browseTerm {
            get {
                return this.browseTermField;
            }
            set {
                this.browseTermField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string termCount {
            get {
                return this.termCountField;
            }
            set {
                this.termCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string browseTermId {
            get {
                return this.browseTermIdField;
            }
            set {
                this.browseTermIdField = value;
            }
        }
        
        public string browseTermSearchKey {
            get {
                return this.browseTermSearchKeyField;
            }
            set {
                this.browseTermSearchKeyField = value;
            }
        }
        
        public string rootTermForExpanded {
            get {
                return this.rootTermForExpandedField;
            }
            set {
                this.rootTermForExpandedField = value;
            }
        }
    }
}
