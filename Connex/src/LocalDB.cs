/*
 * Wraps a local record file behind an abstract base that turns searches, record displays, file
 * switches, backups, deletes, unlocks and export bookkeeping into calls on one shared file object,
 * reporting failures through LocalDBUI. Each subclass creates its own file object in its
 * constructor. It also supplies how a catalog record is saved, how one is rebuilt from a stored
 * record, which lists and windows are closed, and how a search is tagged when recorded as a macro.
 * Initialize must run after construction to open the default file, and every search or display
 * first closes open lists through CloseListsAndRecords. LocalDBAuth adds credentials, statistics
 * and batch search settings by opening a separate file object on a given path. LocalDBAuthCD keeps
 * the user's default constant data name and apply rule in step with whichever file is open.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Text;
using DataLib;
using ConnexionUISchema;
using UtilityLib;
using CatRecordLib;
using MacroEventLib;
using OptionsLib;
using System.IO;

namespace Connex
{
    /// <summary>
    /// Holds the application, the path of the open file and the file object used by every method;
    /// when m_LocalFile is null, most methods do nothing and return a failure status, false or
    /// zero.
    /// </summary>
    abstract class LocalDB
    {
        /// <summary>
        /// Source of the record and list managers, options, dialog settings, macro hooks and user
        /// info used throughout.
        /// </summary>
        internal AppDesktop m_App;
        /// <summary>
        /// Set by Initialize before its open attempt, and by SwitchFiles only after the new path
        /// has opened.
        /// </summary>
        internal string m_sCurrentDefault;
        /// <summary>
        /// Created once by the subclass constructor; SwitchFiles closes and reopens this same
        /// object rather than replacing it.
        /// </summary>
        internal LocalFile m_LocalFile;

        /// <summary>
        /// On success nSaveFileNum holds the number the file assigned and localRec the saved copy;
        /// otherwise localRec stays null and the number stays 0.
        /// </summary>
        abstract internal Db.Status SaveRecord(CatRecord record, out CatRecord localRec, out int nSaveFileNum);
        abstract internal void SaveNewDefaultToDialogSettings(string sNewDefault);
        /// <summary>
        /// DisplayARecord skips display entirely when this returns null.
        /// </summary>
        abstract internal CatRecord CreateCatRecord( LocalRecord localRec );
        /// <summary>
        /// Closes open result lists, and with true also the record windows of this file type;
        /// called before searches, before constant data lookups and before a file switch.
        /// </summary>
        abstract internal void CloseListsAndRecords( bool bCloseRecords );
        /// <summary>
        /// Adds parameters to a cookie already named Search so the query can be replayed.
        /// </summary>
        abstract internal void AssembleSearchMacroCookie( ref MacroCookie cookie, LocalQuery query );

        /// <summary>
        /// Stores the application only; the subclass constructor then creates m_LocalFile, and
        /// Initialize must be called afterwards to open a file.
        /// </summary>
        public LocalDB(AppDesktop app)
        {
            m_App = app;
        }

        public string CurrentDefault
        {
            get { return m_sCurrentDefault; }
        }

        //Giving us a chance to add some stuff after the constructor (add special file name constraints in LocalAuthFile ...
        internal virtual bool Initialize(string sDefaultFile)
        {
            bool bSuccess = true;
            // The path is stored before the open attempt, so it stays set even when opening fails.
            m_sCurrentDefault = sDefaultFile;
            // A null or empty path, or no file object, skips opening and still returns true; only
            // a failed open is shown and returns false.
            if (m_LocalFile != null && m_sCurrentDefault != null && m_sCurrentDefault != "")
            {
                // The second argument is the create flag, as in SwitchFiles, so a missing default
                // file is created rather than rejected.
                Db.Status openstatus = m_LocalFile.Open(sDefaultFile, true, false);
                if (openstatus != Db.Status.SUCCESS)
                {
                    LocalDBUI.DisplayError(openstatus);
                    bSuccess = false;
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Base version for file kinds without statistics: clears every out value and returns
        /// false; LocalDBAuth overrides both overloads.
        /// </summary>
        internal virtual bool GetStatistics(string sFilePath, out byStatusSingle[] bySingle, out byStatusDouble byDouble , out int nRecordCount)
        {
            bySingle = null;
            byDouble = null;
            nRecordCount = 0;
            return false;
        }

        /// <summary>
        /// Same default for the overload that returns an array of double-status entries.
        /// </summary>
        internal virtual bool GetStatistics(string sFilePath, out byStatusSingle[] bySingle, out Db.byStatusDouble[] byDouble , out int nRecordCount)
        {
            bySingle = null;
            byDouble = null;
            nRecordCount = 0;
            return false;
        }

        /// <summary>
        /// Returns true so SwitchFiles counts a switch as successful for file kinds that keep no
        /// default constant data.
        /// </summary>
        internal virtual bool SwitchCDDefault()
        {
            return true; //Only implemented for auth files ...
        }

        /// <summary>
        /// Reports no support; only LocalDBAuth overrides this pair, opening the file named by
        /// path.
        /// </summary>
        internal virtual bool SetBatchSearchInfo(string sFilePath, Db.BatchSearchInfo info)
        {
            return false;//Implemented for auth only for now...
        }

        internal virtual bool GetBatchSearchInfo(string sFilePath, out Db.BatchSearchInfo info)
        {
            info = null;
            return false;//Implemented for auth only for now ...
        }

        //Simple version of Search ...
        public int Search(string[] IndexList, string[] TermList, string[] OperatorList,
                                    string sSortOrder, bool bDisplayMessages, bool bOpenItem)
        {
            // Builds a query from parallel index, term and operator arrays plus a sort order, and
            // hands it to the window-opening search.
            LocalQuery query = new LocalQuery();
            query.Initialize(IndexList, TermList, OperatorList, sSortOrder);
            return Search(query, bDisplayMessages, bOpenItem);
        }

        //Search with window opening
        public int Search(LocalQuery query, bool bDisplayMessages, bool bOpenItem)
        {
            // Starting at INVALIDREQUEST and zero hits means a null query or missing file returns
            // 0 without any message.
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            HitList hitList = null;
            object record = null;
            int nHits = 0;

            if (query != null && m_LocalFile != null)
            {
                // Closes open lists but not record windows, so earlier result lists don't sit
                // beside the new results.
                CloseListsAndRecords(false);

                // The file reports the hit count, a hit list, and a record object that is
                // displayed when there is exactly one hit.
                status = m_LocalFile.Search(query, out nHits, out hitList, out record);

                // record macro event 
                if ((m_App.m_Oml != null) && ((int)UtilityLib.Utility.MacroKeyMapState.RECORDING == m_App.m_Oml.Recording))
                {
                    // Recorded whenever macro recording is on, whatever the search status, so
                    // failed searches are replayed too; the subclass adds a file-kind tag and the
                    // query text.
                    MacroCookie cookie = new MacroCookie("Search", null);
                    AssembleSearchMacroCookie(ref cookie, query);
                    if (cookie != null)
                    {
                        MacroEventArgs args = new MacroEventArgs(cookie);
                        m_App.m_MacroEvent(this, args);
                    }
                }

                // LOCKERROR still counts as a found result: the record exists but is locked, and
                // goes through the locked path of DisplayARecord.
                if ((status == Db.Status.SUCCESS ||
                     status == Db.Status.LOCKERROR))
                {
                    if (nHits > 0)
                    {
                        // One hit opens the record directly; several hits open a list only when
                        // the search fully succeeded, the list has data and bOpenItem is true.
                        // Example: 3 hits with LOCKERROR open nothing, yet 3 is returned.
                        if (nHits == 1)
                        {
                            bool bLocked = false;
                            if (status == Db.Status.LOCKERROR)
                            {
                                bLocked = true;
                            }

                            DisplayARecord(record, bLocked, bDisplayMessages);
                        }
                        else if (status == Db.Status.SUCCESS && hitList != null && hitList.Data != null)
                        {
                            if (bOpenItem)
                            {
                                m_App.m_ListManager.OpenList(hitList, m_App.m_HostSession, bDisplayMessages);
                            }
                        }
                    }
                }
                else if (bDisplayMessages)
                {
                    LocalDBUI.DisplayError(status);
                }
            }
            // The hit count is returned even when no window opened, so callers can tell zero, one
            // and many apart.
            return nHits;
        }

        //Search without window opening. Result is inside HitList their may be more than one or zero or 1 value.
        //Could call Search(query, bDisplayMessages, false) but higher security is desired (keep engineer style)
        public int Search(string[] IndexList, string[] TermList, string[] OperatorList,
                                    string sSortOrder, bool bDisplayMessages, out HitList hitList)
        {
            // Works like the window-opening search but leaves results in hitList and shows
            // nothing; with exactly one hit the file's lock on that record is released at once,
            // since nothing here displays or holds it.
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            object record;
            int nHits = 0;
            hitList = null;

            LocalQuery query = new LocalQuery();
            query.Initialize(IndexList, TermList, OperatorList, sSortOrder);

            if (query != null && m_LocalFile != null)
            {
                CloseListsAndRecords(false);
                status = m_LocalFile.Search(query, out nHits, out hitList, out record);
                if (status == Db.Status.SUCCESS && nHits == 1 && record != null)
                {
                    // The unlock status replaces the search status, so a failed unlock is what
                    // gets reported, while nHits is still returned.
                    status = UnlockRecord(((LocalRecord)record).ID);
                }
                // SUCCESS and LOCKERROR need no action here; any other status is shown only when
                // messages are on.
                if ((status == Db.Status.SUCCESS ||
                     status == Db.Status.LOCKERROR))
                {
                }
                else if (bDisplayMessages)
                {
                    LocalDBUI.DisplayError(status);
                }
            }
            return nHits;
        }

        /// <summary>
        /// Rebuilds one stored record through CreateCatRecord, stamps it with the current path and
        /// hands it to the record manager. For a locked record it shows only a copy the manager
        /// already holds; if there is none, the user is told the record is in use and nothing
        /// opens.
        /// </summary>
        private void DisplayARecord(object record, bool bLocked, bool bDisplayMessages)
        {
            if (record != null && m_LocalFile != null)
            {
                // Closes every local bibliographic list before showing a record, whichever file
                // kind this instance serves.
                m_App.m_ListManager.CloseAllLocalBibLists();

                LocalRecord local = (LocalRecord)record;

                CatRecord catRecord = CreateCatRecord(local);

                if (catRecord != null)
                {
                    // Stamps the record with the path of the file it was read from.
                    catRecord.LocalFilePath = CurrentDefault;

                    if (bLocked)
                    {
                        // Find returns the copy the manager already holds, or null; that copy, not
                        // the freshly built record, is the one shown.
                        catRecord = m_App.m_RecordManager.Find(catRecord);
                        if (catRecord != null)
                        {
                            m_App.m_RecordManager.AddRecord(catRecord);
                            m_App.m_LocalDbUI.ValidateRecordDisplayed(catRecord);
                            return;
                        }
                        else if (bDisplayMessages)
                        {
                            // Message text comes from the resource manager for the current
                            // culture, with the application name as caption.
                            MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString("LocalRecordInUse", AppDesktop.m_ci),
                                                                                    m_App.AppName);
                        }
                    }
                    else
                    {
                        m_App.m_RecordManager.AddRecord(catRecord);
                        m_App.m_LocalDbUI.ValidateRecordDisplayed(catRecord);
                    }
                }
            }
        }

        //Display new default set in persitence but don't modify lists.xml
        virtual public bool DisplayCDRecord(string sName, bool bDisplayMessages)
        {
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;

            object record = null;
            bool bDisplayed = false;

            // Fetches a record by constant data name rather than by query; a null or empty name,
            // or no file, returns false without a message.
            if (m_LocalFile != null && sName != null && sName != "")
            {
                CloseListsAndRecords(false);

                status = m_LocalFile.GetCDRecord(sName, out record);

                if ((status == Db.Status.SUCCESS ||
                     status == Db.Status.LOCKERROR))
                {
                    if (record != null)
                    {
                        bool bLocked = false;
                        if (status == Db.Status.LOCKERROR)
                        {
                            bLocked = true;
                        }
                        // Returns true once a record reached DisplayARecord, even when a locked
                        // record then had no held copy to show.
                        DisplayARecord(record, bLocked, bDisplayMessages);

                        bDisplayed = true;
                    }
                }
                else if (bDisplayMessages)
                {
                    LocalDBUI.DisplayError(status);
                }
            }

            return bDisplayed;
        }

        public bool SwitchFiles(string sNewPath, bool bDisplayMessages)
        {
            // Passes false for create, so a missing target file fails and the old file is
            // reopened.
            return SwitchFiles(sNewPath, bDisplayMessages, false);
        }

        public bool SwitchFiles(string sNewPath, bool bDisplayMessages, bool bCreate)
        {
            // Any exception during the switch is caught and only turns the result into false.
            bool bSuccess = true;
            try
            {
                if (m_LocalFile != null)
                {
                    // Record windows are closed too, since they belong to the file being closed.
                    CloseListsAndRecords(true);

                    // The same file object is closed and reopened; if the new path fails to open,
                    // the old path is reopened below.
                    m_LocalFile.Close();

                    Db.Status openstatus = m_LocalFile.Open(sNewPath, bCreate, false);

                    if (openstatus == Db.Status.SUCCESS)
                    {
                        // The previous path is kept so the file just left can be backed up after
                        // the switch.
                        string sOldFile = m_sCurrentDefault;
                        m_sCurrentDefault = sNewPath;

                        // Persists the new default in the file manager dialog settings under a key
                        // the subclass chooses.
                        SaveNewDefaultToDialogSettings(m_sCurrentDefault);

                        // Its result becomes the switch result; for constant data files, a new
                        // file without default info makes the switch return false although the
                        // file is open.
                        bSuccess = SwitchCDDefault();// used for auth files (Real CD associated with file) - 
                        //for now maintaining only one CD name per file (but kind of file per session).

                        //Now see if we want to backup file
                        if (m_App.m_Options.BackupChoice == BackupChoiceEnum.eBackupToSame.ToString())
                        {
                            // Backs up the file just left, not the new one, beside itself or in
                            // the configured folder; the option is compared with the enum member's
                            // name as a string.
                            BackupFile(sOldFile, Path.GetDirectoryName(sOldFile));
                        }
                        else if (m_App.m_Options.BackupChoice == BackupChoiceEnum.eBackupToOther.ToString())
                        {
                            BackupFile(sOldFile, m_App.m_Options.BackupPath);
                        }

                        //Record this action if necessary.
                        if ((m_App.m_Oml != null) && ((int)UtilityLib.Utility.MacroKeyMapState.RECORDING == m_App.m_Oml.Recording))
                        {
                            //create a local file so we can keep recording ... (don't put
                            //the paused icon corresponding to m_RecordManager.MacroRecordingPaused)
                            m_App.m_RecordManager.MacroRecordingPaused = false;

                            //Now record new current file
                            MacroCookie cookie = new MacroCookie("CreateLocalFile", null);
                            // The cookie carries only the new path as a string parameter.
                            cookie.AddParameter(sNewPath, MacroCookie.Type.String);
                            MacroEventArgs args = new MacroEventArgs(cookie);
                            m_App.m_MacroEvent(this, args);
                        }
                    }
                    else
                    {
                        // m_sCurrentDefault was not changed on this path, so it still names the
                        // previous file.
                        bSuccess = false;
                        if (bDisplayMessages)
                        {
                            LocalDBUI.DisplayError(openstatus);
                        }

                        //came back to old default file
                        openstatus = m_LocalFile.Open(this.m_sCurrentDefault, false, false);
                        // The previous file is reopened without create; a second failure is only
                        // shown when messages are on.
                        if (openstatus != Db.Status.SUCCESS)
                        {
                            if (bDisplayMessages)
                            {
                                LocalDBUI.DisplayError(openstatus);
                            }
                        }
                    }

                    //If not exporting all records but only new ones, empty the db if not already given to conex
                    if (m_App.m_HostSession != null)
                    {
                        // Runs after a successful or failed switch alike, whenever a host session
                        // exists.
                        m_App.m_HostSession.ReportLocalExports(bDisplayMessages);
                    }
                }
            }
            catch (Exception)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        public void BackupFile(string sFile, string sToPath)
        {
            // Destination is folder, separator, file name and .bac; example: folder backups and
            // file auth.db give backups plus separator plus auth.db.bac.
            StringBuilder sDest = new StringBuilder(sToPath);
            sDest.Append(Path.DirectorySeparatorChar);
            sDest.Append(Path.GetFileName(sFile));
            sDest.Append(".bac");

            try
            {
                // Overwrites any earlier backup of the same name; any copy exception is swallowed,
                // so backup trouble never changes the switch result.
                File.Copy(sFile, sDest.ToString(), true);
            }
            catch
            {
            }
        }

        internal Db.Status DeleteRecord(CatRecord record)
        {
            Db.Status status = DataLib.Db.Status.UNDEFINED;
            if (record != null && m_LocalFile != null)
            {
                // Deletes by the record's save file number; a null record or no file object
                // returns UNDEFINED.
                status = m_LocalFile.Delete(record.SavefileNumber);
            }
            return status;
        }
        /// <summary>
        /// Releases the file's lock on the record with this ID; INVALIDREQUEST when no file object
        /// exists.
        /// </summary>
        internal Db.Status UnlockRecord(int nLocalFileID)
        {
            Db.Status status = Db.Status.INVALIDREQUEST;
            if (m_LocalFile != null)
            {
                status = m_LocalFile.UnlockRecord(nLocalFileID);
            }
            return status;
        }

        internal int RecordCount
        {
            get
            {
                // Zero when no file object exists.
                int nCount = 0;
                if (m_LocalFile != null)
                {
                    nCount = m_LocalFile.RecordCount;
                }
                return nCount;
            }
        }

        internal virtual Db.Status SaveExportData(CatRecord record)
        {
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            if (record != null && m_LocalFile != null)
            {
                // Stores the GetVELTARIXNumber value as a string, together with the record's
                // import value and institution symbol.
                status = m_LocalFile.SaveExportData(record.GetVELTARIXNumber().ToString(), record.ImportValue,
                                                                                 record.InstSymbol);
            }
            return status;
        }

        internal Db.Status GetExportData(out string[,] asData)
        {
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            asData = null;
            if (m_LocalFile != null)
            {
                // The first argument is passed as true; rows come back as a two-dimensional string
                // array.
                status = m_LocalFile.GetExportData(true, out asData);
            }
            return status;
        }
        /// <summary>
        /// Saves the caller's record as another entry, then restores it so the caller's object
        /// looks unchanged.
        /// </summary>
        internal Db.Status CopyRecord(CatRecord record, out int nSaveFileNum)
        {
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            nSaveFileNum = 0;
            if (record != null)
            {
                int oldSaveFileNum = record.SavefileNumber;
                string sOldCDName = record.CDName;
                TemplateEditor.RecordEditor editor = record.editor;

                // With number 0 and no editor, the subclass save carries number 0 instead of the
                // original's and leaves the stored record's Displayed flag false.
                record.SavefileNumber = 0;
                record.editor = null;

                CatRecord localRec = null;
                status = SaveRecord(record, out localRec, out nSaveFileNum);

                //Some hacks to let catalog record be unchanged, like a copy as what we want.
                record.SavefileNumber = oldSaveFileNum;
                // CDName is restored because the constant data save clears it when the name
                // already exists.
                record.CDName = sOldCDName;
                record.editor = editor; // issue 520
            }
            return status;
        }

    }

    //class for local authorities
    class LocalDBAuth : LocalDB
    {
        /// <summary>
        /// Builds the authority file object from the executable path and the configured maximum
        /// record ID.
        /// </summary>
        public LocalDBAuth(AppDesktop app)
            : base(app)
        {
            m_LocalFile = new AuthLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
        }

        internal override Db.Status SaveRecord(CatRecord catRecord, out CatRecord returnRec, out int nSaveFileNum)
        {
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            returnRec = null;
            nSaveFileNum = 0;
            if (catRecord != null && m_LocalFile != null)
            {
                // Builds an authority save-file record from the catalog record, then copies its
                // lock, statuses, heading, control number and word list onto the stored record;
                // each status enum is stored by name, which CreateCatRecord parses back.
                AuthSFLocalRecord record = new AuthSFLocalRecord(m_App, catRecord);
                // Order matters: editor data is read first, then empty subfields removed, schema
                // nodes moved, XML built and parsed, so the XML and fields read below reflect the
                // edited content.
                record.GetDataFromEditor();
                record.RemoveEmptySubfields();
                catRecord.TransferSchemaNodes(record);
                record.CreateXMLNodes();
                record.Parse();

                AuthLocalRecord localRecord = new AuthLocalRecord(record.SavefileNumber, record.OuterXml);
                localRecord.m_bMasterLock = record.Locked;
                localRecord.m_LockExpiration = record.MasterLockExpirationDate;
                localRecord.m_sMARCCode = record.m_sMARCCode;
                localRecord.MyStatus = record.MyStatus;
                localRecord.m_sWorkflowStatus = record.WorkflowStatus.ToString();
                localRecord.m_sImportValue = record.ImportValue;
                localRecord.SubmitInstCodes = record.SubmittedInsts;
                localRecord.ReserveXML = record.ReserveXML;
                localRecord.m_sInstSymbol = record.InstSymbol;
                localRecord.m_sAddStatus = record.AddToAFStatus.ToString();
                localRecord.m_sExportStatus = record.ExportStatus.ToString();
                localRecord.m_sReplaceStatus = record.ReplaceStatus.ToString();
                localRecord.m_sSubmitStatus = record.SubmitStatus.ToString();
                localRecord.m_sValidateStatus = record.ValidateStatus.ToString();
                localRecord.Heading = record.m_sLFHeading;
                localRecord.ControlNumber = record.m_sLFControlNum;
                localRecord.m_sHeadingWordList = record.m_sHeadingWordList;

                // The stored record is flagged as displayed only when an editor is attached;
                // CopyRecord detaches the editor so copies are not flagged.
                if (record.editor != null)
                {
                    localRecord.Displayed = true;
                }

                status = m_LocalFile.Save(localRecord, out nSaveFileNum);

                if (status == Db.Status.SUCCESS)
                {
                    // The new authority record, not the input, gets the assigned number and
                    // current path and is returned through returnRec.
                    record.SavefileNumber = nSaveFileNum;
                    record.LocalFilePath = this.m_sCurrentDefault;
                    returnRec = record;
                }
            }
            return status;
        }

        internal override CatRecord CreateCatRecord(LocalRecord localRec)
        {
            CatRecord record = null;
            if (localRec != null)
            {
                // Rebuilds from the stored XML, then copies the fields kept beside it; the cast
                // below expects an authority stored record.
                record = m_App.m_RecordManager.CreateAuthRecordFromXMLData(Db.Type.localAuth, localRec.RecordXML);
                if (record != null)
                {
                    AuthLocalRecord al = (AuthLocalRecord)localRec;

                    record.SavefileNumber = al.ID;
                    record.Locked = al.m_bMasterLock;
                    if (record.Locked)
                    {
                        // A lock held in the file is marked long term on the rebuilt record.
                        record.LongTermLock = true;//locked in localFile so long term
                    }
                    record.MasterLockExpirationDate = al.m_LockExpiration;
                    // NUCSymbol comes from the current user, not from the stored record.
                    record.NUCSymbol = m_App.m_UserInfo.NUCSymbol;
                    record.SubmittedInsts = al.SubmitInstCodes;
                    record.MyStatus = al.MyStatus;
                    record.ImportValue = al.m_sImportValue;
                    record.ReserveXML = al.ReserveXML;
                    record.InstSymbol = al.m_sInstSymbol;
                    // Status names are parsed ignoring case, and empty ones keep the record's
                    // defaults; all parses share one try block, so a bad name stops the rest, e.g.
                    // a bad export status leaves replace, submit and validate unset.
                    try
                    {
                        if (al.m_sWorkflowStatus != null && al.m_sWorkflowStatus != "")
                        {
                            record.WorkflowStatus = (Utility.WorkflowStatus)Enum.Parse(typeof(Utility.WorkflowStatus),
                                                                               al.m_sWorkflowStatus, true);
                        }
                        if (al.m_sAddStatus != null && al.m_sAddStatus != "")
                        {
                            record.AddToAFStatus = (Utility.ActionsStatus)Enum.Parse(typeof(Utility.ActionsStatus),
                                                                                         al.m_sAddStatus, true);
                        }
                        if (al.m_sExportStatus != null && al.m_sExportStatus != "")
                        {
                            record.ExportStatus = (Utility.ActionsStatus)Enum.Parse(typeof(Utility.ActionsStatus),
                                                                                         al.m_sExportStatus, true);
                        }
                        if (al.m_sReplaceStatus != null && al.m_sReplaceStatus != "")
                        {
                            record.ReplaceStatus = (Utility.ActionsStatus)Enum.Parse(typeof(Utility.ActionsStatus),
                                                                                         al.m_sReplaceStatus, true);
                        }
                        if (al.m_sSubmitStatus != null && al.m_sSubmitStatus != "")
                        {
                            record.SubmitStatus = (Utility.ActionsStatus)Enum.Parse(typeof(Utility.ActionsStatus),
                                                                                         al.m_sSubmitStatus, true);
                        }
                        if (al.m_sValidateStatus != null && al.m_sValidateStatus != "")
                        {
                            record.ValidateStatus = (Utility.ActionsStatus)Enum.Parse(typeof(Utility.ActionsStatus),
                                                                                         al.m_sValidateStatus, true);
                        }
                    }
                    catch (Exception)
                    {//couldn't parse Enum ...
                    }
                }
            }
            return record;
        }

        internal override void SaveNewDefaultToDialogSettings(string sNewDefault)
        {
            // Key DefaultAuthFile holds the default authority file path.
            m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultAuthFile", sNewDefault);
        }

        //For local security
        //New SQL Server
        internal bool SetAuthenticationInfo(string sFilePath, string sAutho, string sPassword)
        {
            bool bSuccess = false;
            // A separate file object is opened on the given path without create, updated and
            // closed, so the currently open file is not touched.
            AuthLocalFile lfile = new AuthLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
            Db.Status openstatus = lfile.Open(sFilePath, false, false);
            if (openstatus == Db.Status.SUCCESS)
            {
                lfile.Autho = sAutho;
                lfile.Password = sPassword;
                lfile.Close();
                bSuccess = true;
            }
            else
            {
                LocalDBUI.DisplayError(openstatus);
            }
            return bSuccess;
        }

        //For given AuthLocalFile values. Could also use GetAuthenticationInfo(string sFilePath, ref string sAutho, ref string sPassword)
        //with sFilePath = this.m_sCurrentDefault
        internal void GetAuthenticationInfo(ref string sAutho, ref string sPassword)
        {
            // Reads from the currently open file object instead of opening a path.
            sAutho = m_LocalFile.Autho;
            sPassword = m_LocalFile.Password;
        }
        //for AuthSearchDlg, AuthManagerDlg
        internal bool GetAuthenticationInfo(string sFilePath, out string sAutho, out string sPassword)
        {
            bool bSuccess = false;
            sAutho = null;
            sPassword = null;
            // Opens its own file object on the path without create; on failure the error is shown
            // and both outputs stay null.
            AuthLocalFile lfile = new AuthLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
            Db.Status openstatus = lfile.Open(sFilePath, false, false);
            if (openstatus == Db.Status.SUCCESS)
            {
                sAutho = lfile.Autho;
                sPassword = lfile.Password;
                bSuccess = true;

                lfile.Close();
            }
            else
            {
                LocalDBUI.DisplayError(openstatus);
            }
            return bSuccess;
        }
        //Old SQL Server (autho/password ignored)
        internal override bool GetStatistics(string sFilePath, out byStatusSingle[] bySingle, out byStatusDouble byDouble , out int nRecordCount)
        {
            // This overload always reports no statistics and returns false.
            bySingle = null;
            byDouble = null;
            nRecordCount = 0;
            return false;
        }
        //New SQL Server (autho/password needed)
        override internal bool GetStatistics(string sFilePath, out byStatusSingle[] bySingle, out Db.byStatusDouble[] byDouble , out int nRecordCount)
        {
            bool bSuccess = true;

            bySingle = null;
            byDouble = null;
            nRecordCount = 0;

            // Statistics come from a separate object opened on the path, leaving the current file
            // alone.
            AuthLocalFile lfile = new AuthLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);

            Db.Status openstatus = lfile.Open(sFilePath, false, false);

            if (openstatus == Db.Status.SUCCESS)
            {
                // The record count is read after the statistics, before closing; a failed open or
                // failed read is shown below and returns false.
                openstatus = lfile.GetStatistics(out bySingle, out byDouble);
                nRecordCount = lfile.RecordCount;
                lfile.Close();
            }

            if (openstatus != Db.Status.SUCCESS)
            {
                LocalDBUI.DisplayError(openstatus);
                bSuccess = false;
            }

            return bSuccess;
        }

        internal override void CloseListsAndRecords(bool bCloseRecords)
        {
            if (bCloseRecords)
            {
                // Closes record windows of the local authority kind only.
                m_App.m_RecordManager.CloseLocalFileWindows(Db.Type.localAuth);
            }
            m_App.m_ListManager.CloseAllLocalAuthLists();
        }

        internal override void AssembleSearchMacroCookie(ref MacroCookie cookie, LocalQuery query)
        {
            // The cookie gets AL then the query's command line; LocalDBAuthCD writes AC instead,
            // which tells the two file kinds apart in a recorded macro.
            if (cookie != null && query != null)
            {
                //Now record the query itself
                cookie.AddParameter("AL", MacroCookie.Type.String);
                cookie.AddParameter(query.CommandLine, MacroCookie.Type.String);
            }
        }

        internal override bool SetBatchSearchInfo(string sFilePath, Db.BatchSearchInfo info)
        {
            bool bSuccess = true;

            // Same open, act, close pattern as GetStatistics: a failed open or failed write is
            // shown and returns false.
            AuthLocalFile lfile = new AuthLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);

            Db.Status openstatus = lfile.Open(sFilePath, false, false);

            if (openstatus == Db.Status.SUCCESS)
            {
                openstatus = lfile.SetBatchSearchInfo(info);
                lfile.Close();
            }

            if (openstatus != Db.Status.SUCCESS)
            {
                LocalDBUI.DisplayError(openstatus);
                bSuccess = false;
            }

            return bSuccess;
        }


        internal override bool GetBatchSearchInfo(string sFilePath, out Db.BatchSearchInfo info)
        {
            bool bSuccess = true;
            info = null;

            // A failed open or read is shown, returns false and may leave info null.
            AuthLocalFile lfile = new AuthLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);

            Db.Status openstatus = lfile.Open(sFilePath, false, false);

            if (openstatus == Db.Status.SUCCESS)
            {
                openstatus = lfile.GetBatchSearchInfo(out info);
                lfile.Close();
            }

            if (openstatus != Db.Status.SUCCESS)
            {
                LocalDBUI.DisplayError(openstatus);
                bSuccess = false;
            }

            return bSuccess;

        }
    }

    //class for local authority constant data
    class LocalDBAuthCD : LocalDB
    {
        public LocalDBAuthCD(AppDesktop app)
            : base(app)
        {
            // Builds the constant data file object from the executable path and the configured
            // maximum record ID.
            m_LocalFile = new AuthCDLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
        }

        internal override void SaveNewDefaultToDialogSettings(string sNewDefault)
        {
            // Key DefaultAuthCDFile holds the default constant data file path, separate from the
            // authority file key.
            m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultAuthCDFile", sNewDefault);
        }

        internal override bool Initialize(string sDefaultFile)
        {
            // After the base opens the file, the default constant data name and apply rule are
            // loaded into user info; failing to read them turns success into false.
            bool status = base.Initialize(sDefaultFile);
            if (status == true && m_App != null && m_App.m_UserInfo != null)
            {
                string sDefaultCDName = null;
                int nApplyConstantDataFields = 0;
                if (m_LocalFile.GetDefaultCDInfo(out sDefaultCDName, out nApplyConstantDataFields) == Db.Status.SUCCESS)
                {
                    m_App.m_UserInfo.DefaultLocalAuthConstantDataName = sDefaultCDName;
                    // The stored integer is cast straight to the rule enum.
                    m_App.m_UserInfo.ApplyLocalAuthConstantDataRule = (Utility.ApplyConstantDataFields)nApplyConstantDataFields;
                }
                else
                {
                    status = false;
                }
            }
            return status;
        }

        internal override bool SwitchCDDefault()
        {
            bool status = false;
            string sDefaultCDName = null;
            int nApplyConstantDataFields = 0;

            //reset default ...
            m_App.m_UserInfo.DefaultLocalAuthConstantDataName = "";
            m_App.m_UserInfo.ApplyLocalAuthConstantDataRule = Utility.ApplyConstantDataFields.All;

            //..unless.
            if (this.m_LocalFile.GetDefaultCDInfo(out sDefaultCDName, out nApplyConstantDataFields) == Db.Status.SUCCESS)
            {
                m_App.m_UserInfo.DefaultLocalAuthConstantDataName = sDefaultCDName;
                m_App.m_UserInfo.ApplyLocalAuthConstantDataRule = (Utility.ApplyConstantDataFields)nApplyConstantDataFields;
                status = true;
            }
            return status;
        }

        internal override Db.Status SaveRecord(CatRecord catRecord, out CatRecord returnRec, out int nSaveFileNum)
        {
            Db.Status status = DataLib.Db.Status.INVALIDREQUEST;
            returnRec = null;
            nSaveFileNum = 0;
            if (catRecord != null && m_LocalFile != null)
            {
                // Only the XML, status and constant data name are stored; unlike the authority
                // save, editor data is not pulled in first.
                AuthCDLocalRecord record = new AuthCDLocalRecord(m_App, catRecord);

                record.CreateXMLNodes();

                LocalCDRecord localRecord = new LocalCDRecord(record.SavefileNumber, record.OuterXml);
                localRecord.MyStatus = record.MyStatus;
                localRecord.Name = record.CDName;

                if (record.editor != null)
                {
                    localRecord.Displayed = true;
                }

                status = m_LocalFile.Save(localRecord, out nSaveFileNum);

                if (status == Db.Status.SUCCESS)
                {
                    record.SavefileNumber = nSaveFileNum;
                    record.LocalFilePath = this.m_sCurrentDefault;
                    returnRec = record;
                }
                else if (status == Db.Status.DUPLICATEID)
                {//Already have the constant data name in this db
                    // A name already in the file clears CDName on the caller's record, so the
                    // caller sees an empty name after the failed save.
                    catRecord.CDName = "";
                }
            }
            return status;
        }

        internal override CatRecord CreateCatRecord(LocalRecord localRec)
        {
            CatRecord record = null;
            if (localRec != null)
            {
                // The cast below expects a constant data stored record; its ID, status and name
                // are copied onto the rebuilt record.
                record = m_App.m_RecordManager.CreateAuthRecordFromXMLData(Db.Type.localAuthCD, localRec.RecordXML);
                if (record != null)
                {
                    LocalCDRecord al = (LocalCDRecord)localRec;

                    record.SavefileNumber = al.ID;
                    record.MyStatus = al.MyStatus;
                    record.CDName = al.Name;
                }
            }
            return record;
        }

        internal override void CloseListsAndRecords(bool bCloseRecords)
        {
            if (bCloseRecords)
            {
                // Closes record windows of the constant data kind only.
                m_App.m_RecordManager.CloseLocalFileWindows(Db.Type.localAuthCD);
            }
            m_App.m_ListManager.CloseAllLocalAuthCDLists();
        }
        internal override void AssembleSearchMacroCookie(ref MacroCookie cookie, LocalQuery query)
        {
            // Writes AC then the query's command line, mirroring the AL tag used for authority
            // files.
            if (cookie != null && query != null)
            {
                //Now record the query itself
                cookie.AddParameter("AC", MacroCookie.Type.String);
                cookie.AddParameter(query.CommandLine, MacroCookie.Type.String);
            }
        }
    }
}
