/*
 * Specializes the bibliographic local file for a save-file table that also carries a Master Status
 * column. The constructor fixes the default SELECT, and CreateHistList wraps readers in a
 * BibMCSLocalFileList. SaveRecord writes the shared bibliographic columns through SaveBaseRecord,
 * then sets Master Status with a second UPDATE on the same command. GetExportData reads all of
 * tblExport into a string grid inside one transaction and can empty the table afterwards.
 * UpdateVersion upgrades a version 1.0 schema to 1.1.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using UtilityLib;

namespace DataLib
{
    #region BibMCSLocalFile
    public class BibMCSLocalFile : BibLocalFile
    {
        /// <summary>
        /// The default query returns 31 columns. Positions 0 to 29 follow the ordinals
        /// BibLocalFileList.GetARecord reads, and Master Status comes last at position 30; DISTINCT
        /// drops duplicate rows.
        /// </summary>
        public BibMCSLocalFile(String sAppPath, Int32 nLocalFileMaxRecordID)
            : base(sAppPath, 0)
        {
            m_Type = Type.BibMCS;
            m_sDefaultQuery =
                "SELECT DISTINCT A.[ID], A.[Control Number], A.[Title], A.[Name], " +
                "A.[Title Other Lang], A.[Name Other Lang], A.[Date/Time Added], A.[Held], " +
                "A.[Holdings Count], A.[Holding Library Code], A.[Format], A.[Library], " +
                "A.[Workflow Status], A.[Source Status], A.[Delete Holdings], " +
                "A.[Export], A.[Label], A.[Produce], A.[Update Holdings], " +
                "A.[Validate], A.[Submit], A.[My Status], A.[Language], A.[Import Value], " +
                "A.[Submit InstCode], A.[Replace], A.[Inst Symbol], A.[Record Date], " +
                "A.[Call Number], A.[Held Locally], A.[Master Status] " +
                "FROM tblSaveFile AS A";
        }

        /// <summary>
        /// Every result reader is wrapped in a BibMCSLocalFileList that refers back to this file.
        /// </summary>
        protected override HitList CreateHistList(LocalFile file, OleDbDataReader reader)
        {
            return new BibMCSLocalFileList(this, reader);
        }

        /// <summary>
        /// The base columns are written first, so a new record's row exists before Master Status is
        /// set by ID. Both steps are skipped for a null command or record or an ID of 0 or less. A
        /// record that is not a BibMCSLocalRecord throws InvalidCastException after the base save
        /// has already run.
        /// </summary>
        protected override void SaveRecord(OleDbCommand command, bool bNew, LocalRecord rec)
        {
            SaveBaseRecord(command, bNew, rec);

            if ((command != null) && (rec != null) && (rec.ID > 0))
            {
                var localRec = (BibMCSLocalRecord) rec;
                //assume that the base save took care of creating the record
                command.CommandText =
                    "UPDATE tblSaveFile SET [Master Status] = " + localRec.m_nMasterStatus.ToString() +
                    " WHERE [ID] = " + localRec.ID;
                command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Writes one INSERT (when bNew) or one UPDATE by ID against tblSaveFile, built from
        /// concatenated values. Text goes through EscapeQuotes inside single quotes, while flags
        /// and counts use their C# text, e.g. True and 3. Date/Time Added is set to DateTime.Now,
        /// in the current culture's format, on insert only. The UPDATE leaves Date/Time Added,
        /// Language and Import Value as they were, and the record XML is then saved with the same
        /// bNew flag.
        /// </summary>
        protected void SaveBaseRecord(OleDbCommand command, bool bNew, LocalRecord rec)
        {
            if ((command != null) && (rec != null) && (rec.ID > 0))
            {
                var localRec = (BibLocalRecord) rec;
                String sFormatName = EscapeQuotes(localRec.Name);
                String sFormatTitle = EscapeQuotes(localRec.Title);
                String sFormatNameVern = EscapeQuotes(localRec.NameVernacular);
                String sTitleNameVern = EscapeQuotes(localRec.TitleVernacular);
                String sFormatMyStatus = EscapeQuotes(localRec.MyStatus);
                String sFormatCallNum = EscapeQuotes(localRec.m_sCallNumber);
                // My Status Index Data is derived from the escaped My Status text, so both columns
                // are rewritten together on insert and update.
                string myStatusVal = GetKeywordIndex(sFormatMyStatus);

                if (bNew)
                {
                    // The values follow the column list position by position, so a new column
                    // needs its value at the same position; e.g. Language is 22nd in both lists.
                    command.CommandText =
                        "INSERT INTO tblSaveFile ([ID], [Control Number], [Title], " +
                        "[Title Other Lang], [Name], [Name Other Lang], [Date/Time Added], [Held], [Holdings Count], " +
                        "[Holding Library Code], [Format], [Library], [Workflow Status], [Source Status]," +
                        "[Delete Holdings], [Export], [Label], [Produce], " +
                        "[Update Holdings], [Validate], [My Status], [Language], [Import Value], [Replace], [Submit], [My Status Index Data], " +
                        "[Submit InstCode], [Inst Symbol], [Record Date], [Call Number], [Held Locally]) VALUES (" +
                        localRec.ID + "," +
                        "'" + EscapeQuotes(localRec.m_sControlNum) + "'" + "," +
                        "'" + sFormatTitle + "'" + "," +
                        "'" + sTitleNameVern + "'" + "," +
                        "'" + sFormatName + "'" + "," +
                        "'" + sFormatNameVern + "'" + "," +
                        "'" + DateTime.Now + "'" + "," +
                        localRec.m_bHeld + "," +
                        localRec.m_nHoldCount + "," +
                        "'" + EscapeQuotes(localRec.m_sHoldLibCode) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sFormat) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sLibrary) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sWorkflowStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sSourceStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sDeleteHoldStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sExportStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sLabelStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sProduceStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sUpdateHoldStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sValidateStatus) + "'" + "," +
                        "'" + sFormatMyStatus + "'" + "," +
                        "'" + EscapeQuotes(localRec.Language) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sImportValue) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sReplaceStatus) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sSubmitStatus) + "'" + "," +
                        "'" + myStatusVal + "'" + "," +
                        "'" + EscapeQuotes(localRec.SubmitInstCodes) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sInstSymbol) + "'" + "," +
                        "'" + EscapeQuotes(localRec.m_sRecordDate) + "'" + "," +
                        "'" + sFormatCallNum + "'" + "," +
                                    localRec.m_bHeldLocally + ")";
                    command.ExecuteScalar();
                }
                else
                {
                    command.CommandText =
                        "UPDATE tblSaveFile " +
                        "SET [Title] = " + "'" + sFormatTitle + "', " +
                        "[Name] = " + "'" + sFormatName + "', " +
                        "[Title Other Lang] = " + "'" + sTitleNameVern + "', " +
                        "[Name Other Lang] = " + "'" + sFormatNameVern + "', " +
                        "[Control Number] = '" + EscapeQuotes(localRec.m_sControlNum) + "', " +
                        "[Held] = " + localRec.m_bHeld + ", " +
                        "[Holdings Count] = " + localRec.m_nHoldCount + ", " +
                        "[Holding Library Code] = " + "'" + EscapeQuotes(localRec.m_sHoldLibCode) + "', " +
                        "[Format] = " + "'" + EscapeQuotes(localRec.m_sFormat) + "', " +
                        "[Library] = " + "'" + EscapeQuotes(localRec.m_sLibrary) + "', " +
                        "[Workflow Status] = " + "'" + EscapeQuotes(localRec.m_sWorkflowStatus) + "', " +
                        "[Source Status] = " + "'" + EscapeQuotes(localRec.m_sSourceStatus) + "', " +
                        "[Delete Holdings] = " + "'" + EscapeQuotes(localRec.m_sDeleteHoldStatus) + "', " +
                        "[Export] = " + "'" + EscapeQuotes(localRec.m_sExportStatus) + "', " +
                        "[Label] = " + "'" + EscapeQuotes(localRec.m_sLabelStatus) + "', " +
                        "[Produce] = " + "'" + EscapeQuotes(localRec.m_sProduceStatus) + "', " +
                        "[Replace] = " + "'" + EscapeQuotes(localRec.m_sReplaceStatus) + "', " +
                        "[Submit] = " + "'" + EscapeQuotes(localRec.m_sSubmitStatus) + "', " +
                        "[Update Holdings] = " + "'" + EscapeQuotes(localRec.m_sUpdateHoldStatus) + "', " +
                        "[Validate] = " + "'" + EscapeQuotes(localRec.m_sValidateStatus) + "', " +
                        "[My Status] = " + "'" + sFormatMyStatus + "', " +
                        "[My Status Index Data] = " + "'" + myStatusVal + "', " +
                        "[Inst Symbol] = " + "'" + EscapeQuotes(localRec.m_sInstSymbol) + "', " +
                        "[Submit InstCode] = " + "'" + EscapeQuotes(localRec.SubmitInstCodes) + "', " +
                        "[Record Date] = " + "'" + EscapeQuotes(localRec.m_sRecordDate) + "', " +
                        "[Call Number] = " + "'" + sFormatCallNum + "', " +
                        "[Held Locally] = " + localRec.m_bHeldLocally +
                        " WHERE [ID] = " + localRec.ID;
                    command.ExecuteScalar();
                }

                SaveRecordXML(command, bNew, localRec);
            }
        }

        #region OleDb Query Functions
        /// <summary>
        /// Copies all of tblExport into asData, four columns per row: record number, import value,
        /// institution code and an empty status. A count query sizes the grid first, and the read,
        /// the optional delete and the commit share one transaction. SUCCESS requires the rows read
        /// to equal the count, so an empty table gives SUCCESS with asData still null. A null or
        /// closed connection gives BADCONNECTION; any exception is logged and, once the transaction
        /// exists, rolled back with SYSTEMERROR.
        /// </summary>
        public override Db.Status GetExportData(bool bDeleteFromDB, out string[,] asData)
        {
            Db.Status status = Db.Status.SYSTEMERROR;
            OleDbTransaction trans = null;
            OleDbDataReader reader = null;
            asData = null;

            try
            {
                var command = new OleDbCommand();

                if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State == ConnectionState.Open))
                {
                    command.Connection = m_LocalDbConnection;
                    trans = m_LocalDbConnection.BeginTransaction();
                    command.Transaction = trans;

                    command.CommandText = "SELECT count(*) FROM tblExport";
                    // The count serves as both the grid height and the loop bound below.
                    int nCnt = (int)command.ExecuteScalar();

                    command.CommandText = "SELECT [Record Number],[Import Value],[Inst Code] FROM tblExport";

                    reader = command.ExecuteReader();
                    int nRecNum = 0;
                    if ((reader != null) && (reader.HasRows))
                    {
                        asData = new string[nCnt, 4];
                        do
                        {
                            // The count bound keeps writes inside the grid if the reader yields
                            // more rows than counted, across all result sets.
                            while ((nRecNum < nCnt) && (reader.Read()))
                            {
                                if (!reader.IsDBNull(0))
                                    asData[nRecNum, 0] = reader.GetString(0); //Record Number
                                if (!reader.IsDBNull(1))
                                    asData[nRecNum, 1] = reader.GetString(1); //Import/Update value
                                if (!reader.IsDBNull(2))
                                    asData[nRecNum, 2] = reader.GetString(2); //Inst Code
                                asData[nRecNum, 3] = ""; //Status
                                nRecNum++;
                            }
                        } while (reader.NextResult());
                    }

                    if (reader != null)
                    {
                        reader.Close();
                        reader = null;
                    }

                    // When fewer rows were read than counted, e.g. 4 rows read for a count of 5,
                    // status stays SYSTEMERROR and nothing is deleted, yet the transaction is
                    // still committed below.
                    if (nRecNum == nCnt)
                    {
                        status = Db.Status.SUCCESS;

                        // The delete runs only after a full read and only when asked, so a partial
                        // copy never empties the table.
                        if ((nCnt > 0) && bDeleteFromDB)
                        {
                            command.CommandText = "DELETE FROM tblExport";
                            command.ExecuteScalar();
                        }
                    }

                    //Commit transaction
                    trans.Commit();
                    trans = null;
                }
                else
                    status = Db.Status.BADCONNECTION;
            }
            catch(Exception ex)
            {
                // An exception before BeginTransaction leaves trans null, so nothing is rolled
                // back and status keeps its starting SYSTEMERROR.
                LogError(FileName, ex.Message);
                if (trans != null)
                {
                    trans.Rollback();
                    status = Db.Status.SYSTEMERROR;
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return status;
        }
        #endregion

        /// <summary>
        /// Only "1.0" leads to a change, running UpdateToVersion1point1; null, empty, "1.1" or any
        /// other text leave the schema as it is.
        /// </summary>
        protected override void UpdateVersion(OleDbCommand command, string sVersion)
        {
            if ((command != null) && (sVersion != null) && (sVersion != "") && (sVersion != "1.1"))
            {
                if (sVersion == "1.0")
                    UpdateToVersion1point1(command);
            }
        }

        /// <summary>
        /// Widens tblExport's Record Number to a nullable varchar(255), then stamps version 1.1 in
        /// tblCommon. A failing ALTER throws before the stamp, so the version is not advanced for
        /// an unchanged table.
        /// </summary>
        private void UpdateToVersion1point1(OleDbCommand command)
        {
            if (command != null)
            {
                //alter the tblExport format for the record number
                command.CommandText = "ALTER TABLE tblExport ALTER [Record Number] varchar(255) NULL";
                command.ExecuteScalar();

                //update the version number
                command.CommandText = "UPDATE tblCommon SET [Version] = '1.1'";
                command.ExecuteScalar();
            }
        }
    }
    #endregion
}
