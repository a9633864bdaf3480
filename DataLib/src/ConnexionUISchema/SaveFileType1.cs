namespace ConnexionUISchema {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SaveFileType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public partial class SaveFileType1 {
        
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
}
