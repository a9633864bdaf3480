/*
 * Turns rows from a reader over the local bibliographic tables into BibLocalRecord objects and
 * matching display rows. The reader constructor walks the rows and has GetARecord map fixed column
 * ordinals onto a record. It hands each record to AddItem, which appends a row of 27 strings in
 * ListDataItems order to Data and then passes the record to the base list. The Convert helpers and
 * GetTitle/GetName turn stored values into display text, giving empty or null output for missing
 * or unparseable input. GetAdditionalData separately fills a record's upload content from
 * tblUploadContent using a command the caller supplies.
 */
using System;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Text;
using UtilityLib;

namespace DataLib
{
    #region BibLocalFileList
    public class BibLocalFileList : LocalFileList
    {
        /// <summary>
        /// Display text for a true held flag, fetched from Utility when each list instance is
        /// created; ConvertHeldValue uses it for both the Held and Held Locally cells.
        /// </summary>
        protected string m_sHeldStatus = Utility.GetHeldName();

        #region constructors
        public BibLocalFileList()
            : base()
        {
        }

        /// <summary>
        /// Reads every row of every result set: the inner loop drains one set with Read and
        /// NextResult moves to the next, so several SELECTs in one batch all land in this list.
        /// HasRows is tested only before the first set, and a null or row-less reader leaves the
        /// list empty while the types and owning file are still set.
        /// </summary>
        public BibLocalFileList(BibLocalFile file, OleDbDataReader reader)
        {
            m_DbType = Db.Type.localBib;
            m_Type = HitList.ListType.localBib;
            m_LocalFile = file;
            if ((reader != null) && (reader.HasRows))
            {
                do
                {
                    while (reader.Read())
                    {
                        // GetARecord is virtual, so an override picks the record type; whatever it
                        // returns must be a BibLocalRecord or null, or the cast throws
                        // InvalidCastException.
                        BibLocalRecord rec = (BibLocalRecord) GetARecord(reader);
                        AddItem(rec);
                    }
                }
                while (reader.NextResult());
            }
        }
        #endregion

        /// <summary>
        /// Column positions in each row that AddItem adds to Data; the values run 0 to 26 in
        /// declaration order, so eTitle is 1 and its string must stay the second one added.
        /// </summary>
        public enum ListDataItems
        {
            eID = 0,
            eTitle,
            eName,
            eControlNum,
            eRecordDate,
            eCallNumber,
            eDateTimeAdded,           
            eHeld,
            eHoldLibCode,
            eFormat,
            eLibrary,
            eWorkflowStatus,
            eSourceStatus,
            eDeleteHoldStatus,
            eExportStatus,
            eLabelStatus,
            eProduceStatus,
            eReplaceStatus,
            eUpdateHoldStatus,
            eValidateStatus,
            eSubmitStatus,
            eMyStatus,
            eHeldLocally,
            eHasIRs,
            eTotalIRCount,
            eLibIRCount,
            eCatL
        };

        /// <summary>
        /// A null argument throws at rec.ID, and an argument of another type throws
        /// InvalidCastException, before anything is added to Data. Every cell passes through
        /// GetElementData, and the row goes into Data before the base AddItem is called.
        /// </summary>
        public override void AddItem(object elementIn)
        {
            StringCollection lst = new StringCollection();
            BibLocalRecord rec = (BibLocalRecord) elementIn;
            lst.Add(GetElementData(rec.ID.ToString()));
            lst.Add(GetElementData(GetTitle(rec)));
            lst.Add(GetElementData(GetName(rec)));
            lst.Add(GetElementData(ConvertControlNumValue(rec.m_sControlNum)));
            lst.Add(GetElementData(rec.m_sRecordDate));
            lst.Add(GetElementData(rec.m_sCallNumber));
            // The added time is stored as its tick count, not formatted text, so a record whose
            // Date/Time Added column was DB null keeps DateTime's default and shows "0".
            lst.Add(GetElementData(rec.m_DateTimeAdded.Ticks.ToString()));
            lst.Add(GetElementData(ConvertHeldValue(rec.m_bHeld)));
            lst.Add(GetElementData(rec.m_sHoldLibCode));
            lst.Add(GetElementData(ConvertFormatValue(rec.m_sFormat)));
            lst.Add(GetElementData(rec.m_sLibrary));
            lst.Add(GetElementData(ConvertWorkflowValue(rec.m_sWorkflowStatus)));
            lst.Add(GetElementData(ConvertSourceValue(rec.m_sSourceStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sDeleteHoldStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sExportStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sLabelStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sProduceStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sReplaceStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sUpdateHoldStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sValidateStatus)));
            lst.Add(GetElementData(ConvertStatusValue(rec.m_sSubmitStatus)));
            // My Status is added as stored, without the conversion the other status columns get.
            lst.Add(GetElementData(rec.MyStatus));
            lst.Add(GetElementData(ConvertHeldValue(rec.m_bHeldLocally)));
            lst.Add(GetElementData(ConvertHasIRsValue(rec.m_bHasIRs)));
            lst.Add(GetElementData(rec.m_nTotalIRCount.ToString()));
            lst.Add(GetElementData(rec.m_nLibIRCount.ToString()));
            lst.Add(GetElementData(rec.m_sCatL));
            Data.Add(lst);

            base.AddItem(rec);
        }

        /// <summary>
        /// Puts a non-empty vernacular title first, then a newline, then Title; a null record gives
        /// an empty string. Because BibLocalRecord defaults the vernacular to one space, a record
        /// with no vernacular title still yields a space and newline before the title, e.g. Title
        /// "Dune" gives " \nDune".
        /// </summary>
        protected string GetTitle(BibLocalRecord rec)
        {
            StringBuilder sb = new StringBuilder();

            if (rec != null)
            {
                if ((rec.TitleVernacular != null) && (rec.TitleVernacular.Length > 0))
                {
                    sb.Append(rec.TitleVernacular);
                    sb.Append("\n");
                }
                // A null Title appends nothing, since StringBuilder.Append ignores a null string.
                sb.Append(rec.Title);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same layout as GetTitle, using NameVernacular and Name, including the leading space and
        /// newline when no vernacular name was set.
        /// </summary>
        protected string GetName(BibLocalRecord rec)
        {
            StringBuilder sb = new StringBuilder();

            if (rec != null)
            {
                if ((rec.NameVernacular != null) && (rec.NameVernacular.Length > 0))
                {
                    sb.Append(rec.NameVernacular);
                    sb.Append("\n");
                }
                sb.Append(rec.Name);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Removes leading zeros for display, e.g. "00012345" becomes "12345"; an all-zero value
        /// becomes empty, and null becomes empty.
        /// </summary>
        protected string ConvertControlNumValue(string sValueIn)
        {
            string sRetVal = "";
            if (sValueIn != null)
                sRetVal = sValueIn.TrimStart(new char[] {'0'});
            return sRetVal;
        }

        protected string ConvertHeldValue(bool bValueIn)
        {
            string sRetVal = "";
            if (bValueIn)
                sRetVal = m_sHeldStatus;
            return sRetVal;
        }

        /// <summary>
        /// A true flag shows as "IR", a false one as an empty cell.
        /// </summary>
        protected string ConvertHasIRsValue(bool bValueIn)
        {
            string sRetVal = "";
            if (bValueIn)
                sRetVal = "IR";
            return sRetVal;
        }

        /// <summary>
        /// Parses the code case-insensitively as a RecordMediaType member name and returns its
        /// display name. Null, empty, the unknown constant, or text that Enum.Parse rejects all
        /// give null, and the empty catch also swallows any exception from GetFormatName.
        /// Enum.Parse accepts a numeric string even when no member has that value.
        /// </summary>
        protected string ConvertFormatValue(string sValueIn)
        {
            string sRetVal = null;
            if ((sValueIn != null) && (sValueIn.Length > 0)
                && (sValueIn != m_sUnknownConst))
            {
                try
                {
                    sRetVal = Utility.GetFormatName(
                                (Utility.RecordMediaType) Enum.Parse(typeof (Utility.RecordMediaType), sValueIn, true));
                }
                catch
                {
                    ; // do nothing
                }
            }

            return sRetVal;
        }

        /// <summary>
        /// Same pattern as ConvertFormatValue, but for SourceStatus: null, empty or either blank
        /// constant skip the parse, and any parse or lookup failure leaves null.
        /// </summary>
        protected string ConvertSourceValue(string sValueIn)
        {
            string sRetVal = null;
            if ((sValueIn != null) && (sValueIn.Length > 0)
                && (sValueIn != m_sBlankConst) && (sValueIn != m_sBlankCellConst))
            {
                try
                {
                    sRetVal = Utility.GetStatusName(
                                (Utility.SourceStatus) Enum.Parse(typeof (Utility.SourceStatus), sValueIn, true));
                }
                catch
                {
                    ; // do nothing
                }
            }

            return sRetVal;
        }

        /// <summary>
        /// Builds a record from the current row by fixed ordinal, so the query must supply at least
        /// 39 columns (0 to 38) in exactly this order; reordering or dropping a column shifts every
        /// later field. Each optional column is read only when it is not DB null, so null columns
        /// keep the record's defaults, such as the single-space vernacular forms and false flags. A
        /// null or row-less reader returns null.
        /// </summary>
        protected override LocalRecord GetARecord(OleDbDataReader reader)
        {
            BibLocalRecord retVal = null;           

            if ((reader != null) && (reader.HasRows))
            {
                // The ID at ordinal 0 is read without a null check, so a DB null there throws.
                retVal = new BibLocalRecord(reader.GetInt32(0));

                // Stored straight into the field, bypassing the ControlNumber setter's zero
                // padding, so the value is kept as read.
                if (!reader.IsDBNull(1))
                    retVal.m_sControlNum = reader.GetString(1);
                // Title and Name go through their properties, which cut them to 255 characters.
                if (!reader.IsDBNull(2))
                    retVal.Title = reader.GetString(2);
                if (!reader.IsDBNull(3))
                    retVal.Name = reader.GetString(3);
                if (!reader.IsDBNull(4))
                    retVal.TitleVernacular = reader.GetString(4);
                if (!reader.IsDBNull(5))
                    retVal.NameVernacular = reader.GetString(5);
                if (!reader.IsDBNull(6))
                    retVal.m_DateTimeAdded = reader.GetDateTime(6);
                if (!reader.IsDBNull(7))
                    retVal.m_bHeld = reader.GetBoolean(7);
                if (!reader.IsDBNull(8))
                    retVal.m_nHoldCount = reader.GetInt32(8);
                if (!reader.IsDBNull(9))
                    retVal.m_sHoldLibCode = reader.GetString(9);
                if (!reader.IsDBNull(10))
                    retVal.m_sFormat = reader.GetString(10);
                if (!reader.IsDBNull(11))
                    retVal.m_sLibrary = reader.GetString(11);
                if (!reader.IsDBNull(12))
                    retVal.m_sWorkflowStatus = reader.GetString(12);
                if (!reader.IsDBNull(13))
                    retVal.m_sSourceStatus = reader.GetString(13);
                if (!reader.IsDBNull(14))
                    retVal.m_sDeleteHoldStatus = reader.GetString(14);
                if (!reader.IsDBNull(15))
                    retVal.m_sExportStatus = reader.GetString(15);
                if (!reader.IsDBNull(16))
                    retVal.m_sLabelStatus = reader.GetString(16);
                if (!reader.IsDBNull(17))
                    retVal.m_sProduceStatus = reader.GetString(17);
                if (!reader.IsDBNull(18))
                    retVal.m_sUpdateHoldStatus = reader.GetString(18);
                if (!reader.IsDBNull(19))
                    retVal.m_sValidateStatus = reader.GetString(19);
                if (!reader.IsDBNull(20))
                    retVal.m_sSubmitStatus = reader.GetString(20);
                if (!reader.IsDBNull(21))
                    retVal.MyStatus = reader.GetString(21);
                if (!reader.IsDBNull(22))
                    retVal.Language = reader.GetString(22);
                if (!reader.IsDBNull(23))
                    retVal.m_sImportValue = reader.GetString(23);
                // An empty import value becomes null, so an empty string and a DB null column end
                // up the same.
                if (retVal.m_sImportValue == @"")
                    retVal.m_sImportValue = null;
                if (!reader.IsDBNull(24))
                    retVal.SubmitInstCodes = reader.GetString(24);
                if (!reader.IsDBNull(25))
                    retVal.m_sReplaceStatus = reader.GetString(25);
                if (!reader.IsDBNull(26))
                    retVal.m_sInstSymbol = reader.GetString(26);
                if (!reader.IsDBNull(27))
                    retVal.m_sRecordDate = reader.GetString(27);
                if (!reader.IsDBNull(28))
                    retVal.m_sCallNumber = reader.GetString(28);
                if (!reader.IsDBNull(29))
                    retVal.m_bHeldLocally = reader.GetBoolean(29);
                if (!reader.IsDBNull(30))
                    retVal.m_bHasIRs = reader.GetBoolean(30);
                if (!reader.IsDBNull(31))
                    retVal.m_nTotalIRCount = reader.GetInt32(31);
                if (!reader.IsDBNull(32))
                    retVal.m_nLibIRCount = reader.GetInt32(32);
                if (!reader.IsDBNull(33))
                    retVal.m_DateTimeResaved = reader.GetDateTime(33);
                if (!reader.IsDBNull(34))
                    retVal.m_sCatL = reader.GetString(34);
                if (!reader.IsDBNull(35))
                    retVal.m_nHeldInCluster = reader.GetInt32(35);
                if (!reader.IsDBNull(36))
                    retVal.m_nHoldingsInCluster = reader.GetInt32(36);
                if (!reader.IsDBNull(37))
                    retVal.m_nClusterCount = reader.GetInt32(37);
                if (!reader.IsDBNull(38))
                    retVal.m_sGlimirManifestationId = reader.GetString(38);
            }

            return retVal;
        }

        /// <summary>
        /// Attaches the record's tblUploadContent rows as m_UploadInfo: a Count(*) query sizes the
        /// array, then a second query fills it in reader order. Returns SYSTEMERROR for a null
        /// command or record, NOHITS when the count is zero (leaving m_UploadInfo unchanged), and
        /// SUCCESS after reading. Query exceptions are not caught here; the finally block only
        /// closes a reader left open.
        /// </summary>
        protected override Db.Status GetAdditionalData(OleDbCommand command, LocalRecord rec)
        {
            Db.Status Status = Db.Status.SYSTEMERROR;
            OleDbDataReader reader = null;

            if ((command == null) || (rec == null))
                return Status;

            try
            {
                BibLocalRecord localRec = (BibLocalRecord) rec;

                //get the number of upload records
                command.CommandText = "SELECT Count(*) FROM tblUploadContent WHERE [ID] = " + localRec.ID.ToString();
                // The boxed count must be an Int32 for this cast to succeed.
                Int32 nUploadContentRecs = (Int32) command.ExecuteScalar();
                if (nUploadContentRecs > 0)
                {
                    localRec.m_UploadInfo = new Db.UploadContentInfo[nUploadContentRecs];

                    command.CommandText =
                        "SELECT [File Path],[File Size],[Alias],[SIP],[MD5], " +
                        "[Upload Start Time],[Upload End Time],[Collection],[Collection Alias], [Collection Server] " +
                        "FROM tblUploadContent WHERE [ID] = " + localRec.ID.ToString();

                    reader = command.ExecuteReader();
                    if ((reader != null) && (reader.HasRows))
                    {
                        Int32 nUploadCtr = 0;

                        // The counter stops writes past the array if the reader yields more rows
                        // than were counted; if it yields fewer, the trailing slots stay null.
                        while (reader.Read() && (nUploadCtr < nUploadContentRecs))
                        {
                            localRec.m_UploadInfo[nUploadCtr] = new Db.UploadContentInfo();

                            if (!reader.IsDBNull(0))
                                localRec.m_UploadInfo[nUploadCtr].sFilePath = reader.GetString(0);
                            if (!reader.IsDBNull(1))
                                localRec.m_UploadInfo[nUploadCtr].lFileSize = reader.GetInt32(1);
                            if (!reader.IsDBNull(2))
                                localRec.m_UploadInfo[nUploadCtr].sUploadFileAlias = reader.GetString(2);
                            if (!reader.IsDBNull(3))
                                localRec.m_UploadInfo[nUploadCtr].sSIP = reader.GetString(3);
                            if (!reader.IsDBNull(4))
                            {
                                // A non-empty MD5 string is turned into bytes by
                                // BibLocalFile.MD5StringToBytes; an empty one leaves MD5 unset.
                                String sMd5 = reader.GetString(4);
                                if ((sMd5 != null) && (sMd5 != @""))
                                    localRec.m_UploadInfo[nUploadCtr].MD5 = BibLocalFile.MD5StringToBytes(sMd5);
                            }
                            if (!reader.IsDBNull(5))
                                localRec.m_UploadInfo[nUploadCtr].uploadStartTime = reader.GetDateTime(5);
                            if (!reader.IsDBNull(6))
                                localRec.m_UploadInfo[nUploadCtr].uploadEndTime = reader.GetDateTime(6);
                            if (!reader.IsDBNull(7))
                                localRec.m_UploadInfo[nUploadCtr].sCollection = reader.GetString(7);
                            if (!reader.IsDBNull(8))
                                localRec.m_UploadInfo[nUploadCtr].sCollectionAlias = reader.GetString(8);
                            if (!reader.IsDBNull(9))
                                localRec.m_UploadInfo[nUploadCtr].sCollectionServer = reader.GetString(9);

                            nUploadCtr++;
                        }
                    }
                    // Nulling the variable after closing keeps the finally block from closing the
                    // reader a second time.
                    reader.Close();
                    reader = null;

                    Status = Db.Status.SUCCESS;
                }
                else
                    Status = Db.Status.NOHITS;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return Status;
        }
    }
    #endregion
}
