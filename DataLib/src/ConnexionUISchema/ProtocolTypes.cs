// Protocol types of the ConnexionUISchemas messages that no file of the project declares: the responses that
// connexionResponse.Item lists, their parts, the recordData choice, four brief lists, the news record root and the
// index enums of the command-line parser. Members are the ones the callers in DataLib and Connex use.
namespace ConnexionUISchema {
    using System.Xml.Serialization;
    
    // online save file statistics (HostUI.ShowByStatus); the local files build the same parts in GetStatistics
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class byStatusResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
        [System.Xml.Serialization.XmlElementAttribute("byStatusSingle")]
        public byStatusSingle[] byStatusSingle;
        public byStatusDouble byStatusDouble;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public partial class byStatusSingle {
        public byStatusCategoryEnum byStatusCategoryEnum;
        [System.Xml.Serialization.XmlElementAttribute("statusListSingle")]
        public byStatusSingleStatusListSingle[] statusListSingle;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class byStatusSingleStatusListSingle {
        public byStatusList byStatusList;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string byStatusSingleNum;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public partial class byStatusList {
        // the status names: DataLib puts strings in it, Connex reads them back as objects
        [System.Xml.Serialization.XmlElementAttribute("status", typeof(string))]
        public object[] Items;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public partial class byStatusDouble {
        public byStatusCategoryEnum byStatusCategoryEnum;
        [System.Xml.Serialization.XmlElementAttribute("statusListDouble")]
        public byStatusDoubleStatusListDouble[] statusListDouble;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class byStatusDoubleStatusListDouble {
        public byStatusActionStatusEnum byStatusActionStatusEnum;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string successNum;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string failedNum;
    }
    
    // holdings display (HostUI.GetHoldingsInfo, Connex DisplayHoldingsDlg)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class displayHoldingsResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
        public string bibText;
        public bool recordHeld;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string holdingsCount;
        [System.Xml.Serialization.XmlElementAttribute("holdingsInfo")]
        public displayHoldingsResponseHoldingsInfo[] holdingsInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class displayHoldingsResponseHoldingsInfo {
        public string stateCode;
        [System.Xml.Serialization.XmlElementAttribute("institutionInfo")]
        public displayHoldingsResponseHoldingsInfoInstitutionInfo[] institutionInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public partial class displayHoldingsResponseHoldingsInfoInstitutionInfo {
        public string instName;
        public string instCode;
    }
    
    // default constant data name (HostUI.GetDefaultCDName)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class constantDataResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
        public string cdname;
        public CDRule CDRule;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CDRuleSpecified;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class cancelResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class contactSupportResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class importRecordsResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string bibRecordCount;
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string authRecordCount;
    }
    
    // cited record data (HostUI.GetCitedRecordData)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class insertCitedRecordResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
        public string fieldTag;
        public string fieldInd1;
        public string fieldInd2;
        public string fieldData;
    }
    
    // linked records (HostUI.VELTARIXLinkBibs, ProcessLinkResponse)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class lockRecordsResponse {
        public statusCode statusCode;
        [System.Xml.Serialization.XmlArrayItemAttribute("Error", IsNullable=false)]
        public ErrorsListError[] ErrorsList;
        public searchResponseFindData findData;
    }
    
    // searchResponseFindData.recordData: the records (CDFRecs) or one of the brief lists, each under its type name
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public partial class recordData {
        [System.Xml.Serialization.XmlElementAttribute("CDFRecs", typeof(CDFRecs))]
        [System.Xml.Serialization.XmlElementAttribute("groupList", typeof(groupList))]
        [System.Xml.Serialization.XmlElementAttribute("briefList", typeof(briefList))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3SAVEBriefList", typeof(CORC3SAVEBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHCONSTANTDATABriefList", typeof(CORCAUTHCONSTANTDATABriefList))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBBriefList", typeof(CORCAUTHDBBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSAVEBriefList", typeof(CORCAUTHDBSAVEBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("FENNEBEXBriefList", typeof(FENNEBEXBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("HPBSAVEBriefList", typeof(HPBSAVEBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("INSTRECORDSBriefList", typeof(INSTRECORDSBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("MCSCATBriefList", typeof(MCSCATBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("NEWSBriefList", typeof(NEWSBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("OLUCBriefList", typeof(OLUCBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("ZENDATRABriefList", typeof(ZENDATRABriefList))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYBriefList", typeof(AUTHHISTORYBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHREVIEWBriefList", typeof(AUTHREVIEWBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("BIBREVIEWBriefList", typeof(BIBREVIEWBriefList))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3CONSTANTDATABriefList", typeof(CORC3CONSTANTDATABriefList))]
        public object[] Items;
    }
    
    // brief lists shaped like their CORCAUTHDB / CORC3SAVE / CORCAUTHCONSTANTDATA twins
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class AUTHHISTORYBriefList {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber;
        public string mainEntry;
        public string summary;
        public string arn;
        public string lccn;
        [System.Xml.Serialization.XmlElementAttribute("seeReference")]
        public string[] seeReference;
        [System.Xml.Serialization.XmlElementAttribute("seeAlsoReference")]
        public string[] seeAlsoReference;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class AUTHREVIEWBriefList {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber;
        public string slotNumber;
        public string mainEntry;
        public string expirationDays;
        public string owningInstitution;
        public string reviewingInstitutions;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class BIBREVIEWBriefList {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber;
        public string slotNumber;
        public string title;
        public string expirationDays;
        public string owningInstitution;
        public string reviewingInstitutions;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public partial class CORC3CONSTANTDATABriefList {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string relativeRecordNumber;
        public string title;
        public string myStatus;
    }
    
    // root of a news record (databaseId.news, HTTPConnect); its content is kept as it comes
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("NewsRec", Namespace="", IsNullable=false)]
    public partial class NewsRecType {
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
    }
    
    // index names of the command-line parser (only their names are used)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public enum BIBLIOGRAPHICIndex {
        sm,
        sn,
        rn,
        ti,
        id,
        ud,
        ms,
        cs,
        @as,
        ss,
        ml,
        @is,
        st,
        rcnt,
        rs,
        ri,
    }
    
    // constant data indexes, as CORC3CONSTANTDATAIndex
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public enum LocalConstantDataIndex {
        nm,
        @in,
        ms,
        cd,
        rcnt,
    }
    
    // authority indexes: CORCAUTHDBIndex and CORCAUTHDBbrowseIndex
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public enum AUTHIndex {
        pn,
        co,
        cn,
        ti,
        su,
        gg,
        ju,
        ju1,
        lccn,
        lc,
        ar,
        re,
        sb,
        cw,
        cp,
        cj,
        cd,
        aa,
        bb,
        cc,
        ge,
        me,
        ahts,
        cb,
        np,
        bn,
        @in,
        pd,
        cd1,
        td,
        sd,
        nw,
        sj,
        go,
        sc,
        sp,
        ln,
        an,
        cm,
        ik,
        en,
        rx,
        cs,
        dx,
        kw,
        nt,
        rpn,
        xpn,
        rco,
        xco,
        rcn,
        xcn,
        rti,
        xti,
        rsu,
        xsu,
        rge,
        xge,
        rgg,
        xgg,
        rju,
        xju,
        rlc,
        xlc,
        rsb,
        xsb,
        rnw,
        xnw,
        rlnp,
        xlnp,
        rsj,
        xsj,
        rsp,
        xsp,
        mi,
        rmi,
        xmi,
    }
    
    // local save file indexes
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public enum LocalIndex {
        an,
        cd,
        dt,
        ft,
        he,
        hl,
        lb,
        lk,
        ms,
        nm,
        ro,
        sf,
        sn,
        ss,
        ti,
        ws,
    }
    
}
