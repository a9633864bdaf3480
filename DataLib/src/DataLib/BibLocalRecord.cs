/*
 * Carries one bibliographic record's column values between the database and the list and save
 * code, plus upload content and word lists for the index tables. Title, name, their vernacular
 * forms and submit institution codes ignore null and are cut to 255 characters when set.
 * CreateIndexes writes each non-empty word list to its own index table through the base
 * CreateAnIndex.
 */
using System;
using System.Data.OleDb;

namespace DataLib
{
    #region BibLocalRecord
    public class BibLocalRecord : LocalRecord
    {
        /// <summary>
        /// Starts as a single space, and the setter turns an empty value back into one, so these
        /// two fields are never empty; readers that test Length &gt; 0, such as GetTitle, treat
        /// them as present.
        /// </summary>
        string m_sTitleVernacular = @" ";
        string m_sNameVernacular = @" ";
        /// <summary>
        /// Written directly by BibLocalFileList.GetARecord, which skips the ControlNumber setter's
        /// padding.
        /// </summary>
        internal String m_sControlNum;
        private string m_sTitle;
        private string m_sName;
        public string m_sHoldLibCode;
        public string m_sWorkflowStatus;
        public string m_sDeleteHoldStatus;
        public string m_sExportStatus;
        public string m_sLabelStatus;
        public string m_sReplaceStatus;
        public string m_sProduceStatus;
        public string m_sUpdateHoldStatus;
        public string m_sValidateStatus;
        public string m_sSourceStatus;
        public string m_sSubmitStatus;
        string m_sSubmitInstCodes;
        public string m_sImportValue;
        public DateTime m_DateTimeAdded;
        public string m_sFormat;
        public string m_sLibrary;
        public bool m_bHeld;
        public Int32 m_nHoldCount;
        public string m_sInstSymbol;
        public DateTime m_DateTimeResaved = DateTime.MinValue;
        public string m_sRecordDate;
        public string m_sCallNumber;
        public bool m_bHeldLocally;
        public bool m_bHasIRs;
        public Int32 m_nTotalIRCount;
        public Int32 m_nLibIRCount;
        public string m_sCatL;
        public Int32 m_nHeldInCluster;
        public Int32 m_nHoldingsInCluster;
        public Int32 m_nClusterCount;
        public string m_sGlimirManifestationId;
        //Upload content info
        public Db.UploadContentInfo[] m_UploadInfo;

        /// <summary>
        /// Word lists consumed by CreateIndexes; a null or empty list produces no index call.
        /// </summary>
        public string m_sTitleWordList;
        public string m_sNameWordList;
        public string m_sCtrlNumWordList;
        public string m_sHoldCodeWordList;
        public string m_sStNumWordList;

        public BibLocalRecord(int nID)
            : base(nID)
        {
        }

        public BibLocalRecord(Int32 nLocalFileNum, string sRecordXML)
        {
            ID = nLocalFileNum;
            RecordXML = sRecordXML;
        }

        public String ControlNumber
        {
            get
            {
                if (m_sControlNum != null)
                    m_sControlNum.TrimStart(new char[] {'0'});
                return m_sControlNum;
            }
            // A value starting with a digit is left-padded with zeros to 8 characters, e.g.
            // "12345" is stored as "00012345", while a 10-digit value is unchanged. Null, empty,
            // or a value starting with any other character is stored as given.
            set
            {
                if ((value != null) && (value.Length > 0)
                    && (value[0] >= '0') && (value[0] <= '9'))
                    m_sControlNum = value.PadLeft(8, '0'); //MARC specific!!!
                else
                    m_sControlNum = value;
            }
        }

        public String Title
        {
            get => m_sTitle;
            // A null value is ignored and keeps the old title; a longer value keeps its first 255
            // characters, e.g. 300 characters become 255.
            set
            {
                if (value != null)
                {
                    // Truncate we are stored in the database as a varchar
                    Int32 nEnd = Math.Min(value.Length, 255);
                    m_sTitle = value.Substring(0, nEnd);
                }
            }
        }

        public String Name
        {
            get => m_sName;
            set
            {
                if (value != null)
                {
                    // Truncate we are stored in the database as a varchar
                    Int32 nEnd = Math.Min(value.Length, 255);
                    m_sName = value.Substring(0, nEnd);
                }
            }
        }

        public String TitleVernacular
        {
            get => m_sTitleVernacular;
            // After the cut, an empty string becomes a single space; null is ignored and keeps the
            // old value.
            set
            {
                if (value != null)
                {
                    // Truncate we are stored in the database as a varchar
                    Int32 nEnd = Math.Min(value.Length, 255);
                    m_sTitleVernacular = value.Substring(0, nEnd);
                    if (m_sTitleVernacular == "")
                        m_sTitleVernacular = " ";
                }
            }
        }

        public String NameVernacular
        {
            get => m_sNameVernacular;
            set
            {
                if (value != null)
                {
                    // Truncate we are stored in the database as a varchar
                    Int32 nEnd = Math.Min(value.Length, 255);
                    m_sNameVernacular = value.Substring(0, nEnd);
                    if (m_sNameVernacular == "")
                        m_sNameVernacular = " ";
                }
            }
        }

        public String SubmitInstCodes
        {
            set
            {
                if (value != null)
                {
                    int nEnd = Math.Min(value.Length, 255);
                    m_sSubmitInstCodes = value.Substring(0, nEnd);
                }
            }
            get => m_sSubmitInstCodes;
        }
        /// <summary>
        /// Each list goes to its own table on the caller's command, in this fixed order: title,
        /// name, control number, holding code, standard number.
        /// </summary>
        internal override void CreateIndexes(OleDbCommand command)
        {
            if ((m_sTitleWordList != null) && (m_sTitleWordList != ""))
                CreateAnIndex(command, "tblTitleIndex", m_sTitleWordList);
            if ((m_sNameWordList != null) && (m_sNameWordList != ""))
                CreateAnIndex(command, "tblNameIndex", m_sNameWordList);
            if ((m_sCtrlNumWordList != null) && (m_sCtrlNumWordList != ""))
                CreateAnIndex(command, "tblCtrlNumIndex", m_sCtrlNumWordList);
            if ((m_sHoldCodeWordList != null) && (m_sHoldCodeWordList != ""))
                CreateAnIndex(command, "tblHoldCodeIndex", m_sHoldCodeWordList);
            if (m_sStNumWordList != null && m_sStNumWordList != "")
                CreateAnIndex(command, "tblStandardNumIndex", m_sStNumWordList);
        }
    }
    #endregion
}
