namespace DataLib.WebReference {
    using DataLib;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum InputEncoding {
        
        /// <remarks/>
        CdfXmlEncoding,
        
        /// <remarks/>
        DataDirEncoding,
        
        /// <remarks/>
        JFTestStringEncoding,
        
        /// <remarks/>
        MarcBerEncoding,
        
        /// <remarks/>
        MarcComEncoding,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum ValidationLevel {
        
        /// <remarks/>
        Basic,
        
        /// <remarks/>
        BasicIgnore,
        
        /// <remarks/>
        Full,
        
        /// <remarks/>
        FullIgnore,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum DocumentType {
        
        /// <remarks/>
        DCBibType,
        
        /// <remarks/>
        MarcAuthType,
        
        /// <remarks/>
        MarcBibType,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum AuthorizationLevel {
        
        /// <remarks/>
        Master,
        
        /// <remarks/>
        Maintenance,
        
        /// <remarks/>
        EnhanceNational,
        
        /// <remarks/>
        EnhanceRegular,
        
        /// <remarks/>
        NacoNational,
        
        /// <remarks/>
        NacoRegular,
        
        /// <remarks/>
        ConserNational,
        
        /// <remarks/>
        ConserRegular,
        
        /// <remarks/>
        Limited,
        
        /// <remarks/>
        Full,
        
        /// <remarks/>
        CatAgent,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum Credit {
        
        /// <remarks/>
        CALL_SUB_REP_FLG,
        
        /// <remarks/>
        CIP_UPG_FLG,
        
        /// <remarks/>
        CIP_CALL_REP_FLG,
        
        /// <remarks/>
        CNATL_REP_FLG,
        
        /// <remarks/>
        CNTRL_FLD_REP_FLG,
        
        /// <remarks/>
        CSR_MNT_REP_FLG,
        
        /// <remarks/>
        ENN_AUTHEN_REP_FLG,
        
        /// <remarks/>
        ENH_REP_FLG,
        
        /// <remarks/>
        MBR_AUTHORITY_REP_FLG,
        
        /// <remarks/>
        MBR_REP_FLG,
        
        /// <remarks/>
        MIN_REP_FLG,
        
        /// <remarks/>
        MIN_UPG_FLG,
        
        /// <remarks/>
        MSTR_REP_FLG,
        
        /// <remarks/>
        NACO_REP_FLG,
        
        /// <remarks/>
        NACO_UPG_FLG,
        
        /// <remarks/>
        TOC_CALL_REP_FLG,
        
        /// <remarks/>
        TOC_CIP_CALL_REP_FLG,
        
        /// <remarks/>
        TOC_REP_FLG,
        
        /// <remarks/>
        CALL_SUB_REP_REPEAT_FLG,
        
        /// <remarks/>
        CIP_UPG_REPEAT_FLG,
        
        /// <remarks/>
        ENH_REP_REPEAT_FLG,
        
        /// <remarks/>
        ENN_AUTHEN_REP_REPEAT_FLG,
        
        /// <remarks/>
        MIN_UPG_REPEAT_FLG,
        
        /// <remarks/>
        TOC_CALL_REP_REPEAT_FLG,
        
        /// <remarks/>
        TOC_CIP_CALL_REP_REPEAT_FLG,
        
        /// <remarks/>
        TOC_REP_REPEAT_FLG,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum ErrorType {
        
        /// <remarks/>
        DataValidity,
        
        /// <remarks/>
        ElementValidity,
        
        /// <remarks/>
        FormatValidity,
        
        /// <remarks/>
        CodeValidity,
        
        /// <remarks/>
        CodeRepeatability,
        
        /// <remarks/>
        CodeSpaces,
        
        /// <remarks/>
        RelationshipMustHave,
        
        /// <remarks/>
        RelationshipCantHave,
        
        /// <remarks/>
        RelationshipAnyHave,
        
        /// <remarks/>
        MinOccurrence,
        
        /// <remarks/>
        MaxOccurrence,
        
        /// <remarks/>
        MinLength,
        
        /// <remarks/>
        MaxLength,
        
        /// <remarks/>
        DuplicateFields,
        
        /// <remarks/>
        DuplicateData,
        
        /// <remarks/>
        ProcessError,
        
        /// <remarks/>
        LinkValidity,
        
        /// <remarks/>
        ScriptMismatch,
        
        /// <remarks/>
        ScriptMissing,
        
        /// <remarks/>
        IncorrectLength,
        
        /// <remarks/>
        CheckDigit,
        
        /// <remarks/>
        DuplicateRecord,
        
        /// <remarks/>
        Conflict,
        
        /// <remarks/>
        InvalidData,
        
        /// <remarks/>
        Data,
        
        /// <remarks/>
        NotAuthorizedToChange,
        
        /// <remarks/>
        NotAuthorizedToAdd,
        
        /// <remarks/>
        NotAuthorizedToDelete,
        
        /// <remarks/>
        OriginalRecordReplaced,
        
        /// <remarks/>
        NoMasterRecord,
        
        /// <remarks/>
        InvalidSymbol,
        
        /// <remarks/>
        ControlNumberConflict,
        
        /// <remarks/>
        AUTHORITY_SUBJECT,
        
        /// <remarks/>
        INVALID_AUTHORIZATION_LEVEL,
        
        /// <remarks/>
        NOT_AUTHORIZED_TO_ENHANCE,
        
        /// <remarks/>
        RECORD_AUTHENTICATED,
        
        /// <remarks/>
        REPLACE_NOT_ALLOWED_Q08,
        
        /// <remarks/>
        REPLACE_NOT_ALLOWED_Q17,
        
        /// <remarks/>
        ENHANCE_REPLACE_NOT_ALLOWED,
        
        /// <remarks/>
        REPLACE_RECORD_NOT_MODIFIED,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum ScriptName {
        
        /// <remarks/>
        Latin1,
        
        /// <remarks/>
        CJK,
        
        /// <remarks/>
        Arabic,
        
        /// <remarks/>
        Hebrew,
        
        /// <remarks/>
        Cyrillic,
        
        /// <remarks/>
        Greek,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum DataType {
        
        /// <remarks/>
        Ala,
        
        /// <remarks/>
        Alphabetic,
        
        /// <remarks/>
        AlphabeticLowerCase,
        
        /// <remarks/>
        AlphabeticUpperCase,
        
        /// <remarks/>
        Ascii,
        
        /// <remarks/>
        Numeric,
        
        /// <remarks/>
        Vernacular,
        
        /// <remarks/>
        CustomDefined,
        
        /// <remarks/>
        AlphaNumeric,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:validator.validation.veltarix.org")]
    public enum ElementType {
        
        /// <remarks/>
        RootField,
        
        /// <remarks/>
        FixedField,
        
        /// <remarks/>
        FixedElement,
        
        /// <remarks/>
        VariableField,
        
        /// <remarks/>
        Indicator,
        
        /// <remarks/>
        Subfield,
        
        /// <remarks/>
        None,
    }
}
