namespace ConnexionUISchema {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class searchRequest {
        
        private databaseId databaseIdField;
        
        private bool glimirField;
        
        private bool glimirFieldSpecified;
        
        private queryType queryTypeField;
        
        private searchRequestQuery queryField;
        
        private sortDirection sortDirectionField;
        
        private bool sortDirectionFieldSpecified;
        
        private searchRequestSortKey sortKeyField;
        
        private searchRequestRankKey rankKeyField;
        
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        public bool glimir {
            get {
                return this.glimirField;
            }
            set {
                this.glimirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool glimirSpecified {
            get {
                return this.glimirFieldSpecified;
            }
            set {
                this.glimirFieldSpecified = value;
            }
        }
        
        public queryType queryType {
            get {
                return this.queryTypeField;
            }
            set {
                this.queryTypeField = value;
            }
        }
        
        public searchRequestQuery query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        public sortDirection sortDirection {
            get {
                return this.sortDirectionField;
            }
            set {
                this.sortDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sortDirectionSpecified {
            get {
                return this.sortDirectionFieldSpecified;
            }
            set {
                this.sortDirectionFieldSpecified = value;
            }
        }
        
        public searchRequestSortKey sortKey {
            get {
                return this.sortKeyField;
            }
            set {
                this.sortKeyField = value;
            }
        }
        
        public searchRequestRankKey rankKey {
            get {
                return this.rankKeyField;
            }
            set {
                this.rankKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class searchRequestQuery {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("commandLineQuery", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("derivedQuery", typeof(derivedQuery))]
        [System.Xml.Serialization.XmlElementAttribute("genericQuery", typeof(genericQuery))]
        [System.Xml.Serialization.XmlElementAttribute("keywordQuery", typeof(keywordQuery))]
        [System.Xml.Serialization.XmlElementAttribute("numericQuery", typeof(numericQuery))]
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
    public class derivedQuery {
        
        private string derivedQueryStringField;
        
        private catalogingSrc catalogingSrcField;
        
        private bool catalogingSrcFieldSpecified;
        
        private wcSearchFormat wcSearchFormatField;
        
        private bool wcSearchFormatFieldSpecified;
        
        private string yearsField;
        
        private microform microformField;
        
        private bool microformFieldSpecified;
        
        public string derivedQueryString {
            get {
                return this.derivedQueryStringField;
            }
            set {
                this.derivedQueryStringField = value;
            }
        }
        
        public catalogingSrc catalogingSrc {
            get {
                return this.catalogingSrcField;
            }
            set {
                this.catalogingSrcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool catalogingSrcSpecified {
            get {
                return this.catalogingSrcFieldSpecified;
            }
            set {
                this.catalogingSrcFieldSpecified = value;
            }
        }
        
        public wcSearchFormat wcSearchFormat {
            get {
                return this.wcSearchFormatField;
            }
            set {
                this.wcSearchFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wcSearchFormatSpecified {
            get {
                return this.wcSearchFormatFieldSpecified;
            }
            set {
                this.wcSearchFormatFieldSpecified = value;
            }
        }
        
        public string years {
            get {
                return this.yearsField;
            }
            set {
                this.yearsField = value;
            }
        }
        
        public microform microform {
            get {
                return this.microformField;
            }
            set {
                this.microformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool microformSpecified {
            get {
                return this.microformFieldSpecified;
            }
            set {
                this.microformFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class genericQuery {
        
        private ConnexionResultsFormat connexionResultsFormatField;
        
        private sortDirection sortDirectionField;
        
        private bool sortDirectionFieldSpecified;
        
        private object itemField;
        
        private genericQueryTermList[] termListField;
        
        private string tempField;
        
        public ConnexionResultsFormat ConnexionResultsFormat {
            get {
                return this.connexionResultsFormatField;
            }
            set {
                this.connexionResultsFormatField = value;
            }
        }
        
        public sortDirection sortDirection {
            get {
                return this.sortDirectionField;
            }
            set {
                this.sortDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sortDirectionSpecified {
            get {
                return this.sortDirectionFieldSpecified;
            }
            set {
                this.sortDirectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYSortKey", typeof(AUTHHISTORYSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHREVIEWSortKey", typeof(AUTHREVIEWSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("BIBREVIEWSortKey", typeof(BIBREVIEWSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3CONSTANTDATASortKey", typeof(CORC3CONSTANTDATASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3SAVESortKey", typeof(CORC3SAVESortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHCONSTANTDATASortKey", typeof(CORCAUTHCONSTANTDATASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSAVESortKey", typeof(CORCAUTHDBSAVESortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSortKey", typeof(CORCAUTHDBSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("FENNEBEXSortKey", typeof(FENNEBEXSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("ZENDATRASortKey", typeof(ZENDATRASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("MCSCATSortKey", typeof(MCSCATSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("NEWSSortKey", typeof(NEWSSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("OLUCSortKey", typeof(OLUCSortKey))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("termList")]
        public genericQueryTermList[] termList {
            get {
                return this.termListField;
            }
            set {
                this.termListField = value;
            }
        }
        
        public string temp {
            get {
                return this.tempField;
            }
            set {
                this.tempField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class genericQueryTermList {
        
        private @operator operatorField;
        
        private bool operatorFieldSpecified;
        
        private string termField;
        
        private genericIndexType genericIndexTypeField;
        
        private genericQueryTermListIndex indexField;
        
        public @operator @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operatorSpecified {
            get {
                return this.operatorFieldSpecified;
            }
            set {
                this.operatorFieldSpecified = value;
            }
        }
        
        public string term {
            get {
                return this.termField;
            }
            set {
                this.termField = value;
            }
        }
        
        public genericIndexType genericIndexType {
            get {
                return this.genericIndexTypeField;
            }
            set {
                this.genericIndexTypeField = value;
            }
        }
        
        public genericQueryTermListIndex index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class genericQueryTermListIndex {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYIndex", typeof(AUTHHISTORYIndex))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYbrowseIndex", typeof(AUTHHISTORYbrowseIndex))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHREVIEWIndex", typeof(AUTHREVIEWIndex))]
        [System.Xml.Serialization.XmlElementAttribute("BIBREVIEWIndex", typeof(BIBREVIEWIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3CONSTANTDATAIndex", typeof(CORC3CONSTANTDATAIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3SAVEIndex", typeof(CORC3SAVEIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHCONSTANTDATAIndex", typeof(CORCAUTHCONSTANTDATAIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBIndex", typeof(CORCAUTHDBIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSAVEIndex", typeof(CORCAUTHDBSAVEIndex))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBbrowseIndex", typeof(CORCAUTHDBbrowseIndex))]
        [System.Xml.Serialization.XmlElementAttribute("FENNEBEXIndex", typeof(FENNEBEXIndex))]
        [System.Xml.Serialization.XmlElementAttribute("ZENDATRAIndex", typeof(ZENDATRAIndex))]
        [System.Xml.Serialization.XmlElementAttribute("HPBSAVEIndex", typeof(HPBSAVEIndex))]
        [System.Xml.Serialization.XmlElementAttribute("HPBbrowseIndex", typeof(HPBbrowseIndex))]
        [System.Xml.Serialization.XmlElementAttribute("MCSCATIndex", typeof(MCSCATIndex))]
        [System.Xml.Serialization.XmlElementAttribute("NEWSIndex", typeof(NEWSIndex))]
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
    public class keywordQuery {
        
        private keywordQueryKeywordList[] keywordListField;
        
        private language languageField;
        
        private bool languageFieldSpecified;
        
        private catalogingSrc catalogingSrcField;
        
        private bool catalogingSrcFieldSpecified;
        
        private wcSearchFormat wcSearchFormatField;
        
        private bool wcSearchFormatFieldSpecified;
        
        private materialType materialTypeField;
        
        private bool materialTypeFieldSpecified;
        
        private string yearsField;
        
        private microform microformField;
        
        private bool microformFieldSpecified;
        
        private internet internetField;
        
        private bool internetFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("keywordList")]
        public keywordQueryKeywordList[] keywordList {
            get {
                return this.keywordListField;
            }
            set {
                this.keywordListField = value;
            }
        }
        
        public language language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool languageSpecified {
            get {
                return this.languageFieldSpecified;
            }
            set {
                this.languageFieldSpecified = value;
            }
        }
        
        public catalogingSrc catalogingSrc {
            get {
                return this.catalogingSrcField;
            }
            set {
                this.catalogingSrcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool catalogingSrcSpecified {
            get {
                return this.catalogingSrcFieldSpecified;
            }
            set {
                this.catalogingSrcFieldSpecified = value;
            }
        }
        
        public wcSearchFormat wcSearchFormat {
            get {
                return this.wcSearchFormatField;
            }
            set {
                this.wcSearchFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wcSearchFormatSpecified {
            get {
                return this.wcSearchFormatFieldSpecified;
            }
            set {
                this.wcSearchFormatFieldSpecified = value;
            }
        }
        
        public materialType materialType {
            get {
                return this.materialTypeField;
            }
            set {
                this.materialTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool materialTypeSpecified {
            get {
                return this.materialTypeFieldSpecified;
            }
            set {
                this.materialTypeFieldSpecified = value;
            }
        }
        
        public string years {
            get {
                return this.yearsField;
            }
            set {
                this.yearsField = value;
            }
        }
        
        public microform microform {
            get {
                return this.microformField;
            }
            set {
                this.microformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool microformSpecified {
            get {
                return this.microformFieldSpecified;
            }
            set {
                this.microformFieldSpecified = value;
            }
        }
        
        public internet internet {
            get {
                return this.internetField;
            }
            set {
                this.internetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internetSpecified {
            get {
                return this.internetFieldSpecified;
            }
            set {
                this.internetFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class keywordQueryKeywordList {
        
        private string keywordField;
        
        private kwIndex kwIndexField;
        
        private @operator operatorField;
        
        private bool operatorFieldSpecified;
        
        public string keyword {
            get {
                return this.keywordField;
            }
            set {
                this.keywordField = value;
            }
        }
        
        public kwIndex kwIndex {
            get {
                return this.kwIndexField;
            }
            set {
                this.kwIndexField = value;
            }
        }
        
        public @operator @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operatorSpecified {
            get {
                return this.operatorFieldSpecified;
            }
            set {
                this.operatorFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class numericQuery {
        
        private string numQueryStringField;
        
        private searchType searchTypeField;
        
        public string numQueryString {
            get {
                return this.numQueryStringField;
            }
            set {
                this.numQueryStringField = value;
            }
        }
        
        public searchType searchType {
            get {
                return this.searchTypeField;
            }
            set {
                this.searchTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class searchRequestSortKey {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYSortKey", typeof(AUTHHISTORYSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHREVIEWSortKey", typeof(AUTHREVIEWSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("BIBREVIEWSortKey", typeof(BIBREVIEWSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3CONSTANTDATASortKey", typeof(CORC3CONSTANTDATASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3SAVESortKey", typeof(CORC3SAVESortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHCONSTANTDATASortKey", typeof(CORCAUTHCONSTANTDATASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSAVESortKey", typeof(CORCAUTHDBSAVESortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSortKey", typeof(CORCAUTHDBSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("FENNEBEXSortKey", typeof(FENNEBEXSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("ZENDATRASortKey", typeof(ZENDATRASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("MCSCATSortKey", typeof(MCSCATSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("NEWSSortKey", typeof(NEWSSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("OLUCSortKey", typeof(OLUCSortKey))]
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
    public class searchRequestRankKey {
        
        private OLUCRankKey itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("OLUCRankKey")]
        public OLUCRankKey Item {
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
    public class searchUserInfoRequest {
        
        private string searchTermField;
        
        private string indexField;
        
        private string orderField;
        
        public string searchTerm {
            get {
                return this.searchTermField;
            }
            set {
                this.searchTermField = value;
            }
        }
        
        public string Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        public string Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class showIRRequest {
        
        private databaseId databaseIdField;
        
        private string masterRecNumField;
        
        private string instField;
        
        private bool showAllField;
        
        private sortDirection sortDirectionField;
        
        private OLUCSortKey oLUCSortKeyField;
        
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        public string masterRecNum {
            get {
                return this.masterRecNumField;
            }
            set {
                this.masterRecNumField = value;
            }
        }
        
        public string inst {
            get {
                return this.instField;
            }
            set {
                this.instField = value;
            }
        }
        
        public bool showAll {
            get {
                return this.showAllField;
            }
            set {
                this.showAllField = value;
            }
        }
        
        public sortDirection sortDirection {
            get {
                return this.sortDirectionField;
            }
            set {
                this.sortDirectionField = value;
            }
        }
        
        public OLUCSortKey OLUCSortKey {
            get {
                return this.oLUCSortKeyField;
            }
            set {
                this.oLUCSortKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class sortResultsRequest {
        
        private databaseId databaseIdField;
        
        private string hitListIDField;
        
        private string fetchNumberField;
        
        private string fetchRecordCountField;
        
        private sortResultsRequestSortKeyList[] sortKeyListField;
        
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
        public string fetchNumber {
            get {
                return this.fetchNumberField;
            }
            set {
                this.fetchNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fetchRecordCount {
            get {
                return this.fetchRecordCountField;
            }
            set {
                this.fetchRecordCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sortKeyList")]
        public sortResultsRequestSortKeyList[] sortKeyList {
            get {
                return this.sortKeyListField;
            }
            set {
                this.sortKeyListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    public class sortResultsRequestSortKeyList {
        
        private sortDirection sortDirectionField;
        
        private object itemField;
        
        public sortDirection sortDirection {
            get {
                return this.sortDirectionField;
            }
            set {
                this.sortDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AUTHHISTORYSortKey", typeof(AUTHHISTORYSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("AUTHREVIEWSortKey", typeof(AUTHREVIEWSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("BIBREVIEWSortKey", typeof(BIBREVIEWSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3CONSTANTDATASortKey", typeof(CORC3CONSTANTDATASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORC3SAVESortKey", typeof(CORC3SAVESortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHCONSTANTDATASortKey", typeof(CORCAUTHCONSTANTDATASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSAVESortKey", typeof(CORCAUTHDBSAVESortKey))]
        [System.Xml.Serialization.XmlElementAttribute("CORCAUTHDBSortKey", typeof(CORCAUTHDBSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("FENNEBEXSortKey", typeof(FENNEBEXSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("ZENDATRASortKey", typeof(ZENDATRASortKey))]
        [System.Xml.Serialization.XmlElementAttribute("MCSCATSortKey", typeof(MCSCATSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("NEWSSortKey", typeof(NEWSSortKey))]
        [System.Xml.Serialization.XmlElementAttribute("OLUCSortKey", typeof(OLUCSortKey))]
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
    public class switchToLongTermLockRequest {
        
        private databaseId databaseIdField;
        
        private bool databaseIdFieldSpecified;
        
        private string recordIdField;
        
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool databaseIdSpecified {
            get {
                return this.databaseIdFieldSpecified;
            }
            set {
                this.databaseIdFieldSpecified = value;
            }
        }
        
        public string recordId {
            get {
                return this.recordIdField;
            }
            set {
                this.recordIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public class unlockRecordsRequest {
        
        private databaseId databaseIdField;
        
        private bool databaseIdFieldSpecified;
        
        private string[] recordNumberField;
        
        public databaseId databaseId {
            get {
                return this.databaseIdField;
            }
            set {
                this.databaseIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool databaseIdSpecified {
            get {
                return this.databaseIdFieldSpecified;
            }
            set {
                this.databaseIdFieldSpecified = value;
            }
        }
        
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
}
