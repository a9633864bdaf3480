namespace Remoting
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://digitalarchive.veltarix.org/namespaces/fileinfo/", IsNullable=false)]
    public class UploadedFilesInfo {
        
        private string targetFileLocationField;
        
        private string veltaRixRecordField;
        
        private string veltaRixSymbolField;
        
        private string veltaRixRecordTitleField;
        
        private string uploadedDateField;
        
        private string serverURLField;
        
        private string collectionAliasField;
        
        private string collectionNameField;
        
        private string userField;
        
        private string userIPField;
        
        private string userEmailField;
        
        private UploadedFilesData[] uploadedFilesDataField;
        
        /// <remarks/>
        public string TargetFileLocation {
            get {
                return this.targetFileLocationField;
            }
            set {
                this.targetFileLocationField = value;
            }
        }
        
        /// <remarks/>
        public string VELTARIXRecord {
            get {
                return this.veltaRixRecordField;
            }
            set {
                this.veltaRixRecordField = value;
            }
        }
        
        /// <remarks/>
        public string VELTARIXSymbol {
            get {
                return this.veltaRixSymbolField;
            }
            set {
                this.veltaRixSymbolField = value;
            }
        }
        
        /// <remarks/>
        public string VELTARIXRecordTitle {
            get {
                return this.veltaRixRecordTitleField;
            }
            set {
                this.veltaRixRecordTitleField = value;
            }
        }
        
        /// <remarks/>
        public string UploadedDate {
            get {
                return this.uploadedDateField;
            }
            set {
                this.uploadedDateField = value;
            }
        }
        
        /// <remarks/>
        public string ServerURL {
            get {
                return this.serverURLField;
            }
            set {
                this.serverURLField = value;
            }
        }
        
        /// <remarks/>
        public string CollectionAlias {
            get {
                return this.collectionAliasField;
            }
            set {
                this.collectionAliasField = value;
            }
        }
        
        /// <remarks/>
        public string CollectionName {
            get {
                return this.collectionNameField;
            }
            set {
                this.collectionNameField = value;
            }
        }
        
        /// <remarks/>
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        /// <remarks/>
        public string UserIP {
            get {
                return this.userIPField;
            }
            set {
                this.userIPField = value;
            }
        }
        
        /// <remarks/>
        public string UserEmail {
            get {
                return this.userEmailField;
            }
            set {
                this.userEmailField = value;
            }
        }
        
        /// <remarks/>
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
}
