/*
 * Turns rows from the authority save-file query into AuthLocalRecord objects and keeps, for each
 * one, a row of display strings for the hit list. The constructor walks every result set of the
 * reader. GetARecord copies the columns by ordinal into a record, and AddItem formats that record
 * into fourteen strings in ListDataItems order before passing the record to the base list.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Specialized;
using System.Windows.Forms;

using UtilityLib;
using ConnexionUISchema;

using DataLib;

namespace DataLib
{
    public class AuthLocalFileList : LocalFileList
    {
        /// <summary>
        /// Text shown for a locked master record; an unlocked one shows an empty string.
        /// </summary>
        protected string m_sLockedStatus = Utility.GetLockedName();

        /// <summary>
        /// Positions of the display strings built by AddItem. The first eight also match the reader
        /// ordinals used by GetARecord, but the later columns come back from the query in a
        /// different order, so GetARecord reads those by number.
        /// </summary>
        public enum ListDataItems : int
        {
            eID,
            eHeading,
            eControlNum,
            eDateTimeAdded,
            eMARCCode,
            eMasterLock,
            eLockExpiration,
            eWorkflowStatus,
            eAddStatus,
            eExportStatus,
            eReplaceStatus,
            eValidateStatus,
            eSubmitStatus,
            eMyStatus
        }

        public AuthLocalFileList(AuthLocalFile file, OleDbDataReader reader)
        {
            m_DbType = Db.Type.localAuth;
            m_Type = HitList.ListType.localAuth;
            m_LocalFile = file;
            // A null reader or one without rows leaves the list empty.
            if ((reader != null) && (reader.HasRows) )
            {
                bool bMoreResults = true;
                while (bMoreResults)
                {
                    while (reader.Read())
                    {
                        AuthLocalRecord record = (AuthLocalRecord)GetARecord(reader);
                        AddItem(record);
                    }
                    // NextResult moves to any further result set, so rows from every result set
                    // are added, not only the first.
                    bMoreResults = reader.NextResult();
                }
            }
        }
        
        #region inherited methods
        public override void AddItem(object elementIn)
        {
            StringCollection stringCol = new StringCollection();

            AuthLocalRecord elementType = (AuthLocalRecord)elementIn;
            stringCol.Add(GetElementData(elementType.ID.ToString()));
            stringCol.Add(GetElementData(elementType.Heading));
            stringCol.Add(GetElementData(ConvertARN(elementType.m_sControlNum)));
            // The date is stored as its Ticks count in text form.
            stringCol.Add(GetElementData(elementType.m_DateTimeAdded.Ticks.ToString()));
            stringCol.Add(GetElementData(elementType.m_sMARCCode));
            stringCol.Add(GetElementData(ConvertLockedValue(elementType.m_bMasterLock)));
            // A null keeps the Lock Expiration position when the record is unlocked, so the later
            // strings stay at their ListDataItems index.
            if (elementType.m_bMasterLock)
                stringCol.Add(GetElementData(elementType.m_LockExpiration.ToShortDateString()));
            else
                stringCol.Add(null);
            stringCol.Add(GetElementData(ConvertWorkflowValue(elementType.m_sWorkflowStatus)));
            stringCol.Add(GetElementData(ConvertStatusValue(elementType.m_sAddStatus)));
            stringCol.Add(GetElementData(ConvertStatusValue(elementType.m_sExportStatus)));
            stringCol.Add(GetElementData(ConvertStatusValue(elementType.m_sReplaceStatus)));
            stringCol.Add(GetElementData(ConvertStatusValue(elementType.m_sValidateStatus)));
            stringCol.Add(GetElementData(ConvertStatusValue(elementType.m_sSubmitStatus)));
            stringCol.Add(GetElementData(elementType.MyStatus));

            Data.Add(stringCol);
            base.AddItem(elementType);
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Drops a leading OCA, in any case, for display; for example, oca00012345 shows as
        /// 00012345. A value of three characters or fewer is returned unchanged.
        /// </summary>
        private string ConvertARN(string sValueIn)
        {
            string sValueOut = sValueIn;
            if ((sValueIn != null) && (sValueIn.Length > "OCA".Length))
            {
                if (sValueIn.Substring(0, "OCA".Length).ToUpper() == "OCA")
                    sValueOut = sValueIn.Substring("OCA".Length);
            }

            return sValueOut;
        }

        private string ConvertLockedValue(bool bValueIn)
        {
            string sValueOut = "";
            if (bValueIn)
                sValueOut = m_sLockedStatus;

            return sValueOut;
        }
        #endregion

        #region Abstract methods that must be implemented
        protected override LocalRecord GetARecord(OleDbDataReader reader)
        {
            AuthLocalRecord record = null;
            if ((reader != null) && (reader.HasRows))
            {
                // The ID column must not be null, since GetInt32 is called without an IsDBNull
                // check. Other columns keep their default values when null.
                record = new AuthLocalRecord(reader.GetInt32((int)ListDataItems.eID));
                if (!reader.IsDBNull((int)ListDataItems.eHeading))
                    record.Heading = reader.GetString((int)ListDataItems.eHeading);
                if (!reader.IsDBNull((int)ListDataItems.eControlNum))
                    record.m_sControlNum = reader.GetString((int)ListDataItems.eControlNum);
                if (!reader.IsDBNull((int)ListDataItems.eDateTimeAdded))
                    record.m_DateTimeAdded = reader.GetDateTime((int)ListDataItems.eDateTimeAdded);
                if (!reader.IsDBNull((int)ListDataItems.eMARCCode))
                    record.m_sMARCCode = reader.GetString((int)ListDataItems.eMARCCode);
                if (!reader.IsDBNull((int)ListDataItems.eMasterLock))
                    record.m_bMasterLock = reader.GetBoolean((int)ListDataItems.eMasterLock);
                if (!reader.IsDBNull((int)ListDataItems.eLockExpiration))
                    record.m_LockExpiration = reader.GetDateTime((int)ListDataItems.eLockExpiration);
                if (!reader.IsDBNull((int)ListDataItems.eWorkflowStatus))
                    record.m_sWorkflowStatus = reader.GetString((int)ListDataItems.eWorkflowStatus);
                if (!reader.IsDBNull(8))
                    record.MyStatus = reader.GetString(8);
                if (!reader.IsDBNull(9))
                    record.m_sAddStatus = reader.GetString(9);
                if (!reader.IsDBNull(10))
                    record.m_sExportStatus = reader.GetString(10);
                if (!reader.IsDBNull(11))
                    record.m_sReplaceStatus = reader.GetString(11);
                if (!reader.IsDBNull(12))
                    record.m_sSubmitStatus = reader.GetString(12);
                if (!reader.IsDBNull(13))
                    record.m_sValidateStatus = reader.GetString(13);

                // in V2.0.2, we can accept 'null' as the SubmitInstCodes are optional
                if (!reader.IsDBNull(14))
                    record.SubmitInstCodes = reader.GetString(14);

                // An empty Import Value is stored as null, so callers see a single form for "no
                // value".
                if (!reader.IsDBNull(15))
                {
                    record.m_sImportValue = reader.GetString(15);
                    if (record.m_sImportValue == "")
                        record.m_sImportValue = null;
                }

                // in V3.1 we added the inst symbol so we need to check to see if it is to be had in the databse
                // this could be 'null'
                if (!reader.IsDBNull(16))
                    record.m_sInstSymbol = reader.GetString(16);
            }

            return record;
        }
        #endregion
    }


}
