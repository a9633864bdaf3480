/*
 * Stores and searches authority save-file records in a local OLE DB database, mainly the
 * tblSaveFile table and its tblHeadingIndex keyword table. Write methods build UPDATE or INSERT
 * text and run it on the shared m_LocalDbConnection, which must be open. They report the outcome
 * as a Db.Status rather than throwing, and log any exception. Search support turns an index name
 * and term into a WHERE fragment or, for headings, into an entry of m_aTablesList, and
 * GetSortOrder supplies the ORDER BY. Rows read by the default query become AuthLocalRecord
 * objects through AuthLocalFileList, while SaveRecord writes a record's columns and then its XML,
 * and SaveIndexData rebuilds its heading index.
 */
using System.Data.OleDb;
using UtilityLib;

namespace DataLib
{
    /// <summary>
    /// The authority variant of LocalFile: it fills in the table, column and search rules that the
    /// base class calls through its overrides.
    /// </summary>
    public class AuthLocalFile : LocalFile

    {
        #region Display Fields

        /// <summary>
        /// Display names of the search indexes; GetSearchSubquery accepts each of these or its
        /// short code.
        /// </summary>
        internal static string[] m_DisplayIndexList =   {
                                                    "Save File Number", "VELTARIX ARN", "Heading", 
                                                    "Workflow Status", "My Status", "Action Status", "MARC Organization Code",
                                                    "Master Record Locked"
                                                };
        #endregion
        #region Constructors
        /// <summary>
        /// Passes Type.Auth to the base so the shared LocalFile logic works on authority data.
        /// nLocalFileMaxRecordID replaces m_nMaxRecordID only when it is positive, so zero or a
        /// negative value leaves the inherited value in place.
        /// </summary>
        public AuthLocalFile(string sAppPath, int nLocalFileMaxRecordID)
            : base(sAppPath, Type.Auth)
        {
            // Column order matters because AuthLocalFileList.GetARecord reads by ordinal: ID at 0
            // through Workflow Status at 7, My Status at 8, Add, Export, Replace, Submit and
            // Validate at 9 to 13, then Submit InstCodes, Import Value and Inst Symbol at 14 to
            // 16. Adding or reordering columns here shifts those ordinals.
            m_sDefaultQuery = "SELECT DISTINCT A.[ID], A.[Heading], A.[Control Number], A.[Date/Time Added], A.[NUC], A.[Master Locked],  " +
                               "A.[Lock Expiration], A.[Workflow Status], A.[My Status], A.[Add], A.[Export], A.[Replace], " +
                               "A.[Submit], A.[Validate], A.[Submit InstCodes], A.[Import Value], A.[Inst Symbol] " +
                               "FROM tblSaveFile AS A";

            // Two slots, one per AuthIndexes value before Count. GetSearchSubquery builds nothing
            // unless the length is exactly AuthIndexes.Count, and it fills the Heading slot with a
            // keyword-table query.
            m_aTablesList = new string[2];

            if (nLocalFileMaxRecordID > 0)
            {
                m_nMaxRecordID = nLocalFileMaxRecordID;
            }
        }

        #endregion

        #region Write Functions
        /// <summary>
        /// Writes all five action statuses, the workflow status, My Status with its keyword index
        /// and the submit institution codes in one UPDATE. It returns SYSTEMERROR without touching
        /// the database when nSaveFileNum is 0, when actionStatuses is null or when the array does
        /// not hold exactly five entries. It returns BADCONNECTION when the connection is missing
        /// or closed, and SUCCESS once the statement runs.
        /// </summary>
        public override Db.Status SaveAllStatuses(int nSaveFileNum, Utility.ActionsStatus[] actionStatuses,
                                                  Utility.WorkflowStatus wfStatus, string sMyStatus, string sInstCodesForSubmit)
        {
            // Starts as SYSTEMERROR so that the early return, the wrong-length case and a caught
            // exception all report it.
            Db.Status status = Db.Status.SYSTEMERROR;
            if ((nSaveFileNum == 0) || (actionStatuses == null))
            {
                return status;
            }

            // Null text becomes an empty string so that the quoted column values and the keyword
            // index can still be built.
            if (sMyStatus == null)
                sMyStatus = "";
            if (sInstCodesForSubmit == null)
                sInstCodesForSubmit = "";

            try
            {
                // Array positions are fixed: 0 Validate, 1 Export, 2 Replace, 3 Add, 4 Submit.
                // Each is stored as its enum name, so callers must order the statuses this way.
                if (actionStatuses.Length == 5)
                {
                    // The index data column holds keywords derived from the status text, which the
                    // 'ms' search matches through GetKeywordColumnQuery.
                    string sMyStatusIndex = GetKeywordIndex(sMyStatus);

                    OleDbCommand command = new OleDbCommand();
                    if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State == System.Data.ConnectionState.Open))
                    {
                        command.Connection = m_LocalDbConnection;
                        command.CommandText =
                            "UPDATE tblSaveFile SET " +
                            "[Validate] = '" + actionStatuses[0].ToString() + "'" +
                            ", [Export] = '" + actionStatuses[1].ToString() + "'" +
                            ", [Replace] = '" + actionStatuses[2].ToString() + "'" +
                            ", [Add] = '" + actionStatuses[3].ToString() + "'" +
                            ", [Submit] = '" + actionStatuses[4].ToString() + "'" +
                            ", [Workflow Status] = '" + wfStatus.ToString() + "'"
                            + ", [My Status] = '" + EscapeQuotes(sMyStatus) + "'"
                            + ", [My Status Index Data] = '" + sMyStatusIndex + "'"
                            + ", [Submit InstCodes] = '" + EscapeText(sInstCodesForSubmit) + "'"
                            + " WHERE [ID] = " + nSaveFileNum.ToString();
                        command.ExecuteScalar();

                        status = Db.Status.SUCCESS;
                    }
                    else
                    {
                        status = Db.Status.BADCONNECTION;
                    }
                }
            }
            catch (System.Exception err)
            {
                LogError(FileName, err.Message);
            }

            return status;
        }

        /// <summary>
        /// Updates the one column that belongs to action and stores actionStatus by its enum name.
        /// A non-positive save file number or FinalActions.Count returns SYSTEMERROR at once. An
        /// action not handled by the switch returns ACTIONNOTSUPPORTED without running any SQL.
        /// </summary>
        public override Db.Status SaveActionStatus(int nSavefileNumber, Utility.FinalActions action, Utility.ActionsStatus actionStatus, string sInstCodesForSubmit)
        {
            Db.Status status = Db.Status.SYSTEMERROR;
            if ((nSavefileNumber <= 0) || (action == Utility.FinalActions.Count))
            {
                return status;
            }
            try
            {
                OleDbCommand command = new OleDbCommand();
                if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State == System.Data.ConnectionState.Open))
                {
                    command.Connection = m_LocalDbConnection;

                    // sExtra starts as null, and concatenating null adds nothing, so only the
                    // Submit-to-Ready case adds a second column.
                    string sExtra = null;
                    string sColumnToSave = null;

                    switch (action)
                    {
                        case Utility.FinalActions.AddToAF:
                            sColumnToSave = "[Add]";
                            break;

                        case Utility.FinalActions.Export:
                            sColumnToSave = "[Export]";
                            break;

                        case Utility.FinalActions.Replace:
                            sColumnToSave = "[Replace]";
                            break;

                        case Utility.FinalActions.Submit:
                            sColumnToSave = "[Submit]";
                            // Institution codes are written only when Submit moves to Ready; any
                            // other status leaves the stored codes as they are.
                            if (actionStatus == Utility.ActionsStatus.eReady)
                            {
                                // if we go to the ready state we need to verify that the verified institution symbols are saved.
                                if (sInstCodesForSubmit != null)
                                    sExtra += "', [Submit InstCodes] = '" + EscapeText(sInstCodesForSubmit);
                            }
                            break;

                        case Utility.FinalActions.Validate:
                            sColumnToSave = "[Validate]";
                            break;

                        default:
                            status = Db.Status.ACTIONNOTSUPPORTED;
                            break;
                    }

                    // Null only in the unsupported default case, which keeps ACTIONNOTSUPPORTED as
                    // the result.
                    if (sColumnToSave != null)
                    {
                        // When sExtra is set, its leading quote closes the status literal and the
                        // quote appended after it closes the codes literal. For example, Submit,
                        // eReady and codes ABC give [Submit] = 'eReady', [Submit InstCodes] =
                        // 'ABC' WHERE [ID] = n.
                        command.CommandText = "UPDATE tblSaveFile SET " +
                            sColumnToSave + " = '" + actionStatus.ToString() + sExtra + "'"
                            + " WHERE [ID] = " + nSavefileNumber.ToString();

                        command.ExecuteScalar();

                        status = Db.Status.SUCCESS;
                    }
                }
                else
                {
                    status = Db.Status.BADCONNECTION;
                }
            }
            catch (System.Exception err)
            {
                LogError(FileName, err.Message);
            }

            return status;
        }

        /// <summary>
        /// Stores the enum name of wfStatus in [Workflow Status] for one row; the 'ws' search
        /// rebuilds the same form by prefixing 'e'. Results follow the other write methods:
        /// SYSTEMERROR for a non-positive number or an exception, BADCONNECTION when the connection
        /// is not open.
        /// </summary>
        public override Db.Status SaveWorkflowStatus(int nSavefileNumber, Utility.WorkflowStatus wfStatus)
        {
            Db.Status status = Db.Status.SYSTEMERROR;
            if (nSavefileNumber <= 0)
            {
                return status;
            }
            try
            {
                OleDbCommand command = new OleDbCommand();
                if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State == System.Data.ConnectionState.Open))
                {
                    command.Connection = m_LocalDbConnection;
                    string sExtra = "[Workflow Status]";
                    command.CommandText = "UPDATE tblSaveFile SET "
                        + sExtra + " = '" + wfStatus.ToString() + "'"
                        + " WHERE [ID] = " + nSavefileNumber.ToString();

                    command.ExecuteScalar();

                    status = Db.Status.SUCCESS;
                }
                else
                {
                    status = Db.Status.BADCONNECTION;
                }
            }
            catch (System.Exception err)
            {
                LogError(FileName, err.Message);
            }

            return status;
        }

        /// <summary>
        /// Replaces the free-text My Status and recomputes its keyword index data in the same
        /// statement, so searches match the stored text. Null is saved as an empty string.
        /// </summary>
        public override Db.Status SaveMyStatus(int nSavefileNumber, string sMyStatus)
        {
            Db.Status status = Db.Status.SYSTEMERROR;
            try
            {
                if (nSavefileNumber <= 0)
                {
                    return status;
                }

                if (sMyStatus == null)
                    sMyStatus = "";

                string sMyStatusIndex = GetKeywordIndex(sMyStatus);

                OleDbCommand command = new OleDbCommand();
                if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State == System.Data.ConnectionState.Open))
                {
                    command.Connection = m_LocalDbConnection;
                    command.CommandText = "UPDATE tblSaveFile SET "
                        + "[My Status] = '" + EscapeQuotes(sMyStatus) + "'"
                        + ", [My Status Index Data] = '" + sMyStatusIndex + "'"
                        + " WHERE [ID] = " + nSavefileNumber.ToString();

                    command.ExecuteScalar();

                    status = Db.Status.SUCCESS;
                }
                else
                {
                    status = Db.Status.BADCONNECTION;
                }
            }
            catch (System.Exception err)
            {
                LogError(FileName, err.Message);
            }

            return status;
        }

        #endregion

        #region Other public methods
        /// <summary>
        /// Builds the counts shown by status. The single group holds five workflow counts from the
        /// CountWorkflow procedure; each double holds one action's counts for complete, failed,
        /// ready and blank from that action's procedure. The out arrays start null so they are set
        /// on every path. The loops stop at the first result other than SUCCESS, which leaves later
        /// entries unfilled, and an exception sets SYSTEMERROR.
        /// </summary>
        public override Db.Status GetStatistics(out ConnexionUISchema.byStatusSingle[] bySingle, out Db.byStatusDouble[] byDouble)
        {
            Db.Status status = Db.Status.SUCCESS;

            bySingle = null;
            byDouble = null;

            try
            {
                object Item = null;
                string sCommand = null;

                // Set up the data structure
                bySingle = new ConnexionUISchema.byStatusSingle[1];
                for (int i = 0; i < 1; i++)
                {
                    bySingle[i] = new ConnexionUISchema.byStatusSingle();
                }

                // Do the work for the single
                string sFrontCommand = "EXEC CountWorkflow '";
                // Each row pairs the label shown in the list with the workflow enum name passed to
                // the procedure. For example, row 2 runs EXEC CountWorkflow 'eInProcess' and
                // labels the result Inprocess.
                string[,] sSingleInfo = new string[5, 2]{
                                                                                        {"Complete", Utility.WorkflowStatus.eComplete.ToString()},
                                                                                        {"Imported", Utility.WorkflowStatus.eImported.ToString()},
                                                                                        {"Inprocess", Utility.WorkflowStatus.eInProcess.ToString()},
                                                                                        {"Inreview", Utility.WorkflowStatus.eInReview.ToString()},
                                                                                        {"New", Utility.WorkflowStatus.eNew.ToString()}
                                                                            };

                bySingle[0].byStatusCategoryEnum = ConnexionUISchema.byStatusCategoryEnum.Status;
                bySingle[0].statusListSingle = new ConnexionUISchema.byStatusSingleStatusListSingle[5];
                for (int i = 0; (i < 5) && (status == Db.Status.SUCCESS); i++)
                {
                    bySingle[0].statusListSingle[i] = new ConnexionUISchema.byStatusSingleStatusListSingle();
                    bySingle[0].statusListSingle[i].byStatusList = new ConnexionUISchema.byStatusList();
                    bySingle[0].statusListSingle[i].byStatusList.Items = new string[1];

                    bySingle[0].statusListSingle[i].byStatusList.Items[0] = sSingleInfo[i, 0];

                    Item = null;
                    sCommand = sFrontCommand + sSingleInfo[i, 1] + "'";

                    status = ExecuteCommand(sCommand, out Item);

                    // The single count is kept as text through Convert.ToString, while the double
                    // counts below cast the result to int.
                    if (status == Db.Status.SUCCESS)
                        bySingle[0].statusListSingle[i].byStatusSingleNum = System.Convert.ToString(Item);
                }

                // Do the work for the doubles
                if (status == Db.Status.SUCCESS)
                {
                    // Procedure names and FinalActionsArray are matched by position, so both
                    // arrays must keep the same order and length.
                    string[] sDoubleFronCommandArray = { "EXEC CountAdd '", "EXEC CountExport '", "EXEC CountReplace '", "EXEC CountSubmit '", "EXEC CountValidate '" };
                    Utility.FinalActions[] FinalActionsArray = {Utility.FinalActions.AddToAF, Utility.FinalActions.Export,
                                                                Utility.FinalActions.Replace, Utility.FinalActions.Submit,
                                                                Utility.FinalActions.Validate};
                    int nDoublesArrayLength = sDoubleFronCommandArray.Length;
                    byDouble = new Db.byStatusDouble[nDoublesArrayLength];
                    for (int i = 0; (i < nDoublesArrayLength) && (status == Db.Status.SUCCESS); i++)
                    {
                        byDouble[i] = new Db.byStatusDouble();
                        byDouble[i].action = FinalActionsArray[i];
                        byDouble[i].successLabel = "Completed";
                        byDouble[i].failedLabel = "Failed";
                        byDouble[i].readyLabel = "Ready";
                        byDouble[i].notSetLabel = "NotSet";

                        Item = null;
                        // Four calls are made per action, one per ActionsStatus value. The Replace
                        // entry, for example, runs EXEC CountReplace with 'eComplete', 'eFailed',
                        // 'eReady' and 'eBlank' in turn. A failure in any of them ends the outer
                        // loop after this action.
                        sCommand = sDoubleFronCommandArray[i] + Utility.ActionsStatus.eComplete.ToString() + "'";

                        status = ExecuteCommand(sCommand, out Item);

                        if (status == Db.Status.SUCCESS)
                            byDouble[i].successNum = (int)Item;

                        Item = null;
                        sCommand = sDoubleFronCommandArray[i] + Utility.ActionsStatus.eFailed.ToString() + "'";

                        status = ExecuteCommand(sCommand, out Item);

                        if (status == Db.Status.SUCCESS)
                            byDouble[i].failedNum = (int)Item;

                        Item = null;
                        sCommand = sDoubleFronCommandArray[i] + Utility.ActionsStatus.eReady.ToString() + "'";

                        status = ExecuteCommand(sCommand, out Item);

                        if (status == Db.Status.SUCCESS)
                            byDouble[i].readyNum = (int)Item;

                        Item = null;
                        sCommand = sDoubleFronCommandArray[i] + Utility.ActionsStatus.eBlank.ToString() + "'";

                        status = ExecuteCommand(sCommand, out Item);

                        if (status == Db.Status.SUCCESS)
                            byDouble[i].notSetNum = (int)Item;
                    }
                }
            }
            catch (System.Exception err)
            {
                status = Db.Status.SYSTEMERROR;
                LogError(FileName, err.Message);
            }

            return status;
        }


        #endregion

        #region Inherited Methods

        /// <summary>
        /// Wraps the reader's rows in an AuthLocalFileList, which turns each row into an
        /// AuthLocalRecord tied to this file.
        /// </summary>
        protected override HitList CreateHistList(LocalFile file, OleDbDataReader reader)
        {
            return new AuthLocalFileList(this, reader);
        }

        /// <summary>
        /// Inserts a new tblSaveFile row when bNew is true; otherwise updates the row with the
        /// record's ID. Either way it then saves the record XML with the same command. Nothing is
        /// written for a null command or record or for an ID that is not positive. rec must be an
        /// AuthLocalRecord because it is cast without a check.
        /// </summary>
        protected override void SaveRecord(OleDbCommand command, bool bNew, LocalRecord rec)
        {
            if ((command != null) && (rec != null) && (rec.ID > 0))
            {
                AuthLocalRecord authRecord = (AuthLocalRecord)rec;

                // Heading and My Status are escaped once here and reused in both statements, and
                // the keyword index is computed from the escaped My Status text.
                string sHeading = EscapeQuotes(authRecord.Heading);
                string sMyStatus = EscapeQuotes(authRecord.MyStatus);
                string sMyStatusIndex = GetKeywordIndex(sMyStatus);

                if (bNew)
                {
                    // Only the insert stamps Date/Time Added with the current time and writes
                    // Import Value and Inst Symbol; the update below leaves those three columns
                    // unchanged. Master Locked is written unquoted from bool.ToString, and every
                    // other value is quoted.
                    command.CommandText = "INSERT INTO tblSaveFile ([ID], [Control Number], [Heading], [Master Locked], [Lock Expiration], [NUC], [My Status], [Workflow Status], [Add], [Export], [Replace], [Submit], [Validate], [Date/Time Added], [Submit InstCodes], [Import Value], [My Status Index Data], [Inst Symbol]) VALUES ("
                        + authRecord.ID.ToString() + ",'"
                        + EscapeText(authRecord.m_sControlNum) + "','"
                        + sHeading + "',"
                        + authRecord.m_bMasterLock.ToString() + ",'"
                        + authRecord.m_LockExpiration.ToString() + "','"
                        + EscapeText(authRecord.m_sMARCCode) + "','"
                        + sMyStatus + "','"
                        + EscapeText(authRecord.m_sWorkflowStatus) + "','"
                        + EscapeText(authRecord.m_sAddStatus) + "','"
                        + EscapeText(authRecord.m_sExportStatus) + "','"
                        + EscapeText(authRecord.m_sReplaceStatus) + "','"
                        + EscapeText(authRecord.m_sSubmitStatus) + "','"
                        + EscapeText(authRecord.m_sValidateStatus) + "','"
                        + System.DateTime.Now.ToString() + "','"
                        + EscapeText(authRecord.SubmitInstCodes) + "','"
                        + EscapeText(authRecord.m_sImportValue) + "','"
                        + sMyStatusIndex + "','"
                        + EscapeText(authRecord.m_sInstSymbol)
                        + "')";
                    command.ExecuteScalar();
                }
                else
                {
                    command.CommandText = "UPDATE tblSaveFile SET [Heading] = '" +
                                           sHeading + "', [Control Number] = '" +
                                           EscapeText(authRecord.m_sControlNum) + "', [Master Locked] = " +
                                           authRecord.m_bMasterLock.ToString() + ", [Lock Expiration] = '" +
                                           authRecord.m_LockExpiration.ToString() + "', [NUC] = '" +
                                           EscapeText(authRecord.m_sMARCCode) + "', [My Status] = '" +
                                           sMyStatus + "', [Workflow Status] = '" +
                                           EscapeText(authRecord.m_sWorkflowStatus) + "', [Add] = '" +
                                           EscapeText(authRecord.m_sAddStatus) + "', [Export] = '" +
                                           EscapeText(authRecord.m_sExportStatus) + "', [Replace] = '" +
                                           EscapeText(authRecord.m_sReplaceStatus) + "', [Submit] = '" +
                                           EscapeText(authRecord.m_sSubmitStatus) + "', [Validate] = '" +
                                           EscapeText(authRecord.m_sValidateStatus) + "', [Submit InstCodes] = '" +
                                           EscapeText(authRecord.SubmitInstCodes) + "', [My Status Index Data] = '" +
                                           sMyStatusIndex + "' WHERE [ID] = " +
                                           authRecord.ID.ToString();

                    command.ExecuteScalar();
                }

                // Now save the records XML
                SaveRecordXML(command, bNew, authRecord);
            }
        }

        /// <summary>
        /// Rebuilds the heading keyword index for one record. The DELETE first clears every
        /// tblHeadingIndex row for that ID, so CreateIndexes does not add to old or duplicate
        /// entries.
        /// </summary>
        protected override void SaveIndexData(OleDbCommand command, LocalRecord record)
        {
            if ((command != null) && (record != null))
            {
                command.CommandText = "DELETE FROM tblHeadingIndex WHERE [ID] = " +
                                        record.ID.ToString();
                command.ExecuteScalar();

                record.CreateIndexes(command);
            }
        }

        /// <summary>
        /// Turns one index, given as a display name or short code, and one term into a
        /// parenthesised WHERE fragment on alias A, using m_sLikeNotLike as the comparison where a
        /// pattern match applies. Returns null when either input is empty, when m_aTablesList is
        /// not sized to AuthIndexes.Count, or for an unknown index. The Heading case also returns
        /// null, because it stores a keyword-table query in m_aTablesList instead.
        /// </summary>
        protected override string GetSearchSubquery(string sIndex, string sTerm)
        {
            string sSubquery = null;
            if ((sIndex != null) && (sIndex != "") && (sTerm != null) && (sTerm != "")
                && (m_aTablesList != null) && (m_aTablesList.Length == (int)AuthIndexes.Count))
            {
                // Runs before the switch so that every index sees the term after
                // ConvertForTrancation.
                sTerm = ConvertForTrancation(sTerm);

                switch (sIndex)
                {
                    case "Save File Number":
                    case "sf":
                        // Number and lock comparisons are not quoted, so a term with any character
                        // other than a letter, digit or hyphen becomes NULL. For example, 12a;x
                        // gives (A.ID = NULL).
                        if (!IsPlainTerm(sTerm))
                            sTerm = "NULL";
                        sSubquery = "(A.ID = " + sTerm +")"; break;
                    case "VELTARIX ARN":
                    case "an":

                        // Matches the control number either as typed or in padded form; for
                        // example, 12345 also tries oca00012345.
                        string sFormattedOCLCARN = FormatARN(sTerm);
                        sSubquery = "(A.[Control Number] " + m_sLikeNotLike + " '" + EscapeText(sTerm) + "' OR A.[Control Number] " + m_sLikeNotLike + " '" + EscapeText(sFormattedOCLCARN) + "')";
                        break;
                    case "Heading":
                    case "he":
                        // Sets no subquery; the keyword query goes into the Heading slot of
                        // m_aTablesList.
                        m_aTablesList[(int)AuthIndexes.Heading] = GetKeywordTableQuery(m_sHeadingTable, sTerm); break;

                    case "My Status":
                    case "ms":
                        sSubquery = GetKeywordColumnQuery("My Status Index Data", sTerm); break;

                    case "Workflow Status":
                    case "ws":
                        // Normalises the term to the stored enum name. Completed becomes
                        // eComplete, and In Review becomes eIn Review and then eInReview once
                        // spaces are removed.
                        if ((sTerm == "eCompleted") || (sTerm == "Completed"))
                            sTerm = "eComplete";
                        if (sTerm.Substring(0, 1) != "e")
                            sTerm = "e" + sTerm;
                        sTerm = RemoveSpaces(sTerm);
                        sSubquery = "(A.[Workflow Status] " + m_sLikeNotLike + " '" + EscapeText(sTerm) + "')";
                        break;

                    case "Action Status":
                    case "as":
                        sSubquery = GetActionStatusQuery(sTerm);
                        break;

                    case "MARC Organization Code":
                    case "cd":
                        sSubquery = "(A.[NUC] " + m_sLikeNotLike + " '" + EscapeText(sTerm) + "')"; break;

                    // Accepts the display name with or without spaces, as well as the short code.
                    case "MasterRecordLocked":
                    case "Master Record Locked":
                    case "lk":
                        if (!IsPlainTerm(sTerm))
                            sTerm = "NULL";
                        sSubquery = "(A.[Master Locked] = " + sTerm + ")"; break;

                    default:
                        break;
                }
            }
            return sSubquery;
        }

        /// <summary>
        /// Parses a term made of an action and a status, ignoring case and spaces, into a match on
        /// that action's column. Status suffixes are tried in the order completed, failed, ready,
        /// notset. nLength is the length of the remaining action prefix and stays -1 when no suffix
        /// matches, which yields null. For example, Submit Ready becomes submitready, so nLength is
        /// 6, the prefix is submit and the result is (A.[Submit] ... 'eready').
        /// </summary>
        private string GetActionStatusQuery(string sInput)
        {
            string sOutput = null;
            if ((sInput != null) && (sInput != ""))
            {
                int nLength = -1;

                sInput = RemoveSpaces(sInput.ToLower());

                // Each suffix is tested with EndsWith, so terms shorter than a suffix simply do
                // not match it.
                string sExtract = sInput.EndsWith("completed", System.StringComparison.Ordinal) ? "completed" : "";
                if (sExtract == "completed")
                {
                    nLength = sInput.Length - "completed".Length;
                    // Completed maps to the Complete name, matching the eComplete form used by the
                    // status enums.
                    sExtract = "Complete";
                }

                // Each later suffix is tried only when no earlier one matched, so completed is
                // checked first.
                if (nLength < 0)
                {
                    sExtract = sInput.EndsWith("failed", System.StringComparison.Ordinal) ? "failed" : "";
                    if (sExtract == "failed")
                    {
                        nLength = sInput.Length - "failed".Length;
                    }
                }

                if (nLength < 0)
                {
                    sExtract = sInput.EndsWith("ready", System.StringComparison.Ordinal) ? "ready" : "";
                    if (sExtract == "ready")
                    {
                        nLength = sInput.Length - "ready".Length;
                    }
                }

                if (nLength < 0)
                {
                    sExtract = sInput.EndsWith("notset", System.StringComparison.Ordinal) ? "notset" : "";
                    if (sExtract == "notset")
                    {
                        // NotSet is stored as the blank status, so the search value becomes
                        // eblank.
                        sExtract = "blank";
                        nLength = sInput.Length - "notset".Length;
                    }
                }

                // nLength > 0 rejects a bare status with no action; for example, ready alone gives
                // nLength 0 and no query.
                if ((nLength > 0) && (sInput.Length > (nLength + 1)))
                {
                    // Action prefixes are compared after lowercasing and space removal, so Add To
                    // AF must arrive as addtoaf.
                    switch (sInput.Substring(0, nLength))
                    {
                        case "addtoaf":
                            sOutput = "(A.[Add] " + m_sLikeNotLike + " 'e" + sExtract + "')";
                            break;

                        case "export":
                            sOutput = "(A.[Export] " + m_sLikeNotLike + " 'e" + sExtract + "')";
                            break;

                        case "replace":
                            sOutput = "(A.[Replace] " + m_sLikeNotLike + " 'e" + sExtract + "')";
                            break;

                        case "submit":
                            sOutput = "(A.[Submit] " + m_sLikeNotLike + " 'e" + sExtract + "')";
                            break;

                        case "validate":
                            sOutput = "(A.[Validate] " + m_sLikeNotLike + " 'e" + sExtract + "')";
                            break;

                        default:
                            break;
                    }
                }
            }

            return sOutput;
        }

        /// <summary>
        /// Maps a sort name, ignoring case, to an ORDER BY clause with a leading space. Null,
        /// empty, save file number and unknown names all sort by A.ID.
        /// </summary>
        protected override string GetSortOrder(string sSortOrder)
        {
            string sOutput = " ORDER BY A.ID";

            if ((sSortOrder != null) && (sSortOrder != ""))
            {
                switch (sSortOrder.ToLower())
                {
                    case "save file number":
                    case "sfnumber":
                        break;

                    case "heading":
                        sOutput = " ORDER BY A.Heading";
                        break;

                    case "veltarix arn":
                    case "oclcarn":
                        sOutput = " ORDER BY A.[Control Number]";
                        break;

                    case "date/time added":
                    case "datetimeadded":
                    case "date":
                        sOutput = " ORDER BY A.[Date/Time Added]";
                        break;

                    default:
                        break;
                }
            }

            return sOutput;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Left-pads the term with zeros to eight characters and prefixes oca; for example, 12345
        /// gives oca00012345. Terms of eight or more characters are only prefixed.
        /// AuthLocalFileList.ConvertARN strips this prefix for display.
        /// </summary>
        private string FormatARN(string sInput)
        {
            string sOutput = sInput;
            if ((sInput != null) && (sInput != ""))
            {
                int nLength = sInput.Length;
                if (nLength < 8)
                {
                    for (int i = 0; i < (8 - nLength); i++)
                    {
                        sOutput = "0" + sOutput;
                    }
                }
            }
            sOutput = "oca" + sOutput;

            return sOutput;
        }

        private static string EscapeText(string sValue)
        {
            // Null becomes an empty string before quotes are escaped, so optional record fields
            // are written as empty text.
            return (sValue == null) ? "" : EscapeQuotes(sValue);
        }

        /// <summary>
        /// True when every character is a letter, digit or hyphen; an empty string also returns
        /// true.
        /// </summary>
        private static bool IsPlainTerm(string sValue)
        {
            foreach (char c in sValue)
            {
                if (!char.IsLetterOrDigit(c) && (c != '-'))
                    return false;
            }
            return true;
        }
        #endregion

        #region AuthLocalFile Fields

        public enum m_SearchIndexList : int
        {
            sf, an, he, ws, ms, @as, cd, lk
        };

        /// <summary>
        /// Slot numbers in m_aTablesList; Count gives its required length of two.
        /// </summary>
        internal enum AuthIndexes : int
        {
            SaveFile, Heading, Count
        }

        /// <summary>
        /// Shared with AuthLocalRecord.CreateIndexes and the Heading search, so both use the same
        /// keyword table.
        /// </summary>
        internal const string m_sHeadingTable = "tblHeadingIndex";
        #endregion
    }
}
