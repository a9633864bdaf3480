/*
 * Holds one authority save-file record as read from or written to tblSaveFile. Public fields carry
 * the status and lock columns, while the Heading and SubmitInstCodes properties cap their text at
 * 255 characters. CreateIndexes writes the heading word list to the heading keyword table when
 * AuthLocalFile.SaveIndexData rebuilds the index.
 */
using System;
using System.Windows.Forms;

using System.Data.OleDb;

using UtilityLib;

namespace DataLib
{
    public class AuthLocalRecord : LocalRecord
    {
        #region public fields
        internal string m_sControlNum;
        private string m_sHeading;
        public bool m_bMasterLock;
        public DateTime m_LockExpiration;
        public string m_sMARCCode;
        public string m_sWorkflowStatus;
        public string m_sAddStatus;
        public string m_sExportStatus;
        public string m_sReplaceStatus;
        public string m_sSubmitStatus;
        public string m_sValidateStatus;
        private string m_sSubmitInstCodes;
        public DateTime m_DateTimeAdded;
        public string m_sImportValue;
        public string m_sInstSymbol;
        
        // Keeping track of indexes
        public string m_sHeadingWordList;

        #endregion

        #region Constructors
        public AuthLocalRecord(int nID) : base(nID)
        {
        }

        /// <summary>
        /// Sets ID and RecordXML directly instead of passing the number to the base constructor.
        /// </summary>
        public AuthLocalRecord(int nLocalFileNum, string sRecordXML) 
        {
            ID = nLocalFileNum;
            RecordXML = sRecordXML;
        }
        #endregion

        #region public methods that are used to get / set values


        public string ControlNumber
        {
            get { return m_sControlNum; }
            set
            {
                m_sControlNum = value;
            }
        }

        // The heading on the top record.
        public string Heading
        {
            get { return m_sHeading; }
            set
            {
                // A null assignment is ignored and keeps the previous heading; longer text is cut
                // to its first 255 characters.
                if (value != null)
                {
                    int nLength = Math.Min(value.Length, 255);
                    m_sHeading = value.Substring(0, nLength);
                }
            }
        }

        // This is a list of user selected, but verified institution symbols.

        public string SubmitInstCodes
        {
            get { return m_sSubmitInstCodes; }
            set
            {
                // Same rule as Heading: null leaves the codes unchanged and longer text is cut to
                // 255 characters.
                if (value != null)
                {
                    int nLength = Math.Min(value.Length, 255);
                    m_sSubmitInstCodes = value.Substring(0, nLength);
                }
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Adds nothing when the word list is null or empty, so after SaveIndexData's delete such a
        /// record has no heading index rows.
        /// </summary>
        internal override void CreateIndexes(OleDbCommand command)
        {
            if ((m_sHeadingWordList != null) && (m_sHeadingWordList != ""))
            {
                CreateAnIndex(command, AuthLocalFile.m_sHeadingTable, m_sHeadingWordList);
            }
        }
        #endregion

    }


}
