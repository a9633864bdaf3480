/*
 * Builds bibliographic records from metadata that a remote service harvests from a web address or
 * file path. DoExtraction collects credentials and extraction options, can search for existing
 * records that carry the same URL, arms a timeout timer and starts a single or multiple extraction
 * through the remoting manager. HandleExtractMetadataRemoteResponse later receives the result and
 * loads the static mapping tables and priority lists from tab-separated files. For each harvested
 * resource it creates a workform record, maps each metadata item to a variable field (or to an 887
 * fallback), and sets the language, date, fixed fields, 007 and 856. It then applies constant data
 * and displays the record, saves it online or saves it to a local file. The static tables are
 * shared by every instance, and the Add methods read them, so the Load methods must succeed before
 * any record is built.
 */
using System;
using System.IO;
using System.Web;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using UtilityLib;
using Utility = UtilityLib.Utility;
using LaunchAssociatedApplication = UtilityLib.LaunchAssociatedApplication;
using Remoting;
using Remoting.WebReference;
using DataLib;
using CatRecordLib;

namespace Connex
{
    /// <summary>
    /// Holds per-run state between the two public entry points. m_EMParams is assigned only in
    /// DoExtraction and is read throughout HandleExtractMetadataRemoteResponse, so a response is
    /// handled with the options chosen in the most recent DoExtraction call on the same instance.
    /// </summary>
    internal class ExtractMetadata
    {
        internal const int MAX_FILE_SIZE = 512000;
        internal const char chBLANK = ' ';
        internal const char chFour = '4';
        internal const char chZero = '0';
        internal const char chA = 'a';
        internal const char chU = 'u';
        internal const char chQ = 'q';
        internal const string sBLANK = " ";
        internal const string TAG_008 = "008";
        internal const string TAG_041 = "041";
        internal const string TAG_092 = "092";
        internal const string TAG_260 = "260";
        internal const string TAG_500 = "500";
        internal const string TAG_538 = "538";
        internal const string TAG_653 = "653";
        internal const string TAG_695 = "695";
        internal const string TAG_887 = "887";
        internal const string TAG_856 = "856";
        /// <summary>
        /// Subfield code plus a blank. Add887Field joins it after 'ǂ' so that the metadata source
        /// name lands in subfield 2.
        /// </summary>
        internal const string SUBFLD2_BLANK = "2 ";
        internal const string SUBFLDU_BLANK = "u ";
        /// <summary>
        /// Literal text a mapping-file column holds to mean "no value". The loader lowercases every
        /// line first, so any capitalisation of the word in the file matches.
        /// </summary>
        internal const string NULL = "null";
        internal const string AUTOMAP_FILENAME = "automapMARC.txt";
        internal const string AUTOMAP_TITLE_FILENAME = "automapTitle.txt";
        internal const string AUTOMAP_LANG_FILENAME = "automapLang.txt";
        internal const string AUTOMAP_DATE_FILENAME = "automapDate.txt";
        internal const string AUTOMAP_FORMAT_FILENAME = "automapFormat.txt";
        internal const string MARC_LANGUAGE_CODES_FILENAME = "MarcLanguageCodes.ini";
        /// <summary>
        /// Fallback language code written to the 008 when no mapped language item resolves to a
        /// code in the language-name table.
        /// </summary>
        internal const string LANGUAGE_UND = "und";
        internal const string DATE_UND = "uuuu";
        internal const string DATE_4_BLANKS = "    ";
        internal const string DTST_C = "c";
        internal const string DTST_E = "e";
        internal const string DTST_S = "s";
        internal const string DTST_M = "m";
        /// <summary>
        /// Fallback Date1 when no usable date is found. AddDateInformation renders it in 260 $c as
        /// "[200-?]", and AddDateInformationForIRFormat omits 260 $c when Date1 still equals it.
        /// </summary>
        internal const string DATE_200U = "200u";

        /// <summary>
        /// For date type e, the converted date must be exactly this long before its first DATE1_LEN
        /// characters are taken as Date1. For example, "20110405" gives "2011".
        /// </summary>
        internal const int DATE_STANDARD_LEN = 8;
        internal const int DATE1_LEN = 4;
        internal const int DATE2_LEN = 4;
        /// <summary>
        /// Cap on the status text passed to AddWorkform. Longer values are cut to their first 40
        /// characters.
        /// </summary>
        internal const int MY_STATUS_MAX_LEN = 40;

        /// <summary>
        /// Column layout of each tab-separated mapping row. A row needs at least nine columns
        /// (indices 0 through 8) to be used. The category and source columns are not read by the
        /// loader.
        /// </summary>
        internal const int MIN_VALID_COLUMNS = 9;
        internal const int COLUMN_KEY1 = 0;
        internal const int COLUMN_KEY2 = 1;
        internal const int COLUMN_TAG = 2;
        internal const int COLUMN_INDS = 3;
        internal const int COLUMN_SUBFLD_CODE = 4;
        internal const int COLUMN_PREFIX = 5;
        internal const int COLUMN_SUFFIX = 6;
        internal const int COLUMN_ALT = 7;
        internal const int COLUMN_CATEGORY = 8;
        internal const int COLUMN_SOURCE = 9;

        private AppDesktop m_App = null;
        private RemotingMgr m_RemotingMgr = null;
        private ExtractMetadataParameters m_EMParams = null;
        /// <summary>
        /// Created anew on each DoExtraction run and handed to the remoting options. The response
        /// handler stops it so that no timeout prompt appears after results arrive.
        /// </summary>
        private System.Windows.Forms.Timer m_ExtractionTimer = null;
        /// <summary>
        /// Constant-data record that GetConstantDataRecord loads. It is applied to each built
        /// record when the options ask for constant data.
        /// </summary>
        private CatRecord m_bibCDRec = null;
        /// <summary>
        /// Rule passed to ApplyBibCD. It starts as All and is replaced by the user's online or
        /// local rule whenever GetConstantDataRecord loads a record.
        /// </summary>
        private Utility.ApplyConstantDataFields m_applyBibCDRule = Utility.ApplyConstantDataFields.All;

        /// <summary>
        /// Lookup tables keyed by lowercase "key1.key2" from the mapping files. Each is loaded
        /// lazily and reloaded only while it is null or empty, so a loaded table persists for the
        /// life of the process. m_htLangNames instead maps lowercase language names to code
        /// strings.
        /// </summary>
        internal static Hashtable m_htMetaToMarc = null;
        internal static Hashtable m_htTitles = null;
        internal static Hashtable m_htLangs = null;
        internal static Hashtable m_htLangNames = null;
        internal static Hashtable m_htDates = null;
        internal static Hashtable m_htFormats = null;
        internal static StandardDateConverter m_DateConverter = null;
        /// <summary>
        /// Mapping keys in file order. GetHighestPriorityItem walks these lists and picks the first
        /// key that any response item carries, so earlier rows in a mapping file take precedence.
        /// </summary>
        internal static StringCollection m_scPriTitles = new StringCollection();
        internal static StringCollection m_scPriLangs = new StringCollection();
        internal static StringCollection m_scPriDates = new StringCollection();
        internal static StringCollection m_scPriFormats = new StringCollection();
        /// <summary>
        /// Resource types fetched in DoExtraction. GetWorkformType scans their file extensions to
        /// decide whether a resource becomes a Books record.
        /// </summary>
        internal static RemoteSupportedResourceType[] saSupportedResourceTypes = null;


        /// <summary>
        /// Only stores the collaborators. No tables are loaded and no service is contacted until
        /// DoExtraction or the response handler runs.
        /// </summary>
        public ExtractMetadata(AppDesktop app, RemotingMgr remotingMgr)
        {
            m_App = app;
            m_RemotingMgr = remotingMgr;
        }

        #region Private methods

        /// <summary>
        /// One parsed mapping row: the target tag padded to three characters, two indicator
        /// characters, the subfield code string with '$' turned into 'ǂ', and prefix and suffix
        /// text that BuildFieldData splices around a value.
        /// </summary>
        private class MetaToMarcItem
        {
            public string sTag     = "";
            public char chInd1;
            public char chInd2;
            public string sSubfld  = "";
            public string sPrefixText = "";
            public string sSuffixText = "";
        }   //  end class MetaToMarcItem


        private class SortedMetaToMarcItem
        {
            public string sName             = "";
            public MetaToMarcItem mtmData   = new MetaToMarcItem();
        }   //  end class SortedMetaToMarcItem

        /// <summary>
        /// Runs the user-facing start of an extraction. It resolves credentials, fetches the
        /// supported resource types, shows the options dialog, optionally checks for matching
        /// records, then starts the remote service and returns. Results arrive later through
        /// HandleExtractMetadataRemoteResponse.
        /// </summary>
        public void DoExtraction()
        {
            ExtractionOptions uoExtract = new ExtractionOptions();
            string sTask = "";
            string sAuthorization = "";
            string sPassword = "";

            // A logged-on user's credentials take precedence. Otherwise the default authorization
            // from the options supplies them, and the task value it returns is not used here.
            if (m_App.LoggedOn)
            {
                sAuthorization  = m_App.m_UserInfo.Authorization;
                sPassword       = m_App.m_UserInfo.Password;
            }
            else
            {
                m_App.m_Options.GetDefaultAuthorization(out sTask, out sAuthorization, out sPassword);
            }

            //  ask for the authorization and password only if they are blank.
            DialogResult dlgResult = DialogResult.OK;
            // Re-shows the logon dialog until both values are non-blank or the user dismisses it.
            // A dismissal leaves blanks, so the check below skips the whole extraction.
            while (dlgResult == DialogResult.OK && 
                (sAuthorization == null || sAuthorization=="" || sPassword == null || sPassword == ""))
            {
                string sAuthoPasswordTitle = AppDesktop.m_MessageResourceMgr.GetString("WebServiceAuthoPasswordDlgTitle", AppDesktop.m_ci);
                string sAuthoPasswordMsg = AppDesktop.m_MessageResourceMgr.GetString("WebServiceAuthoPasswordRequired", AppDesktop.m_ci);
                OnlineLogonDlg aDlg = new OnlineLogonDlg(m_App, sAuthoPasswordTitle, sAuthoPasswordMsg);
                dlgResult = aDlg.ShowDialog(m_App);
                if (dlgResult == DialogResult.OK)
                {
                    sAuthorization  = aDlg.Authorization;
                    sPassword       = aDlg.Password;
                }
            }
            uoExtract.sUserID   = sAuthorization;
            uoExtract.sPassword = sPassword;

            if (uoExtract.sUserID != null && uoExtract.sUserID != "" && uoExtract.sPassword != null && uoExtract.sPassword != "")
            {
                // The supported-types call is made synchronously on the calling thread, with the
                // wait cursor shown only for its duration.
                Cursor.Current = Cursors.WaitCursor;
                ExtractMetadata.saSupportedResourceTypes = m_RemotingMgr.ExtractionSupportedResourceTypes(uoExtract);
                Cursor.Current = Cursors.Default;

                ExtractMetadataDlg aDlg = new ExtractMetadataDlg(m_App, ExtractMetadata.saSupportedResourceTypes);
                if(aDlg.ShowDialog(m_App) == DialogResult.OK)
                {
                    m_EMParams = aDlg.UserData;
                    bool bOk = true;

                    // An online URL search or an online save needs a session. A logon is attempted
                    // once, and bOk stays false unless that logon leaves the user logged on, so a
                    // failed or cancelled logon ends the run here.
                    if(m_EMParams.m_bShowRecsWithMatchingURLs || m_EMParams.m_eSaveRecords == EMSaveCreatedRecords.eOnlineSaveFile)
                    {
                        if(!m_App.LoggedOn)
                        {
                            bOk = false;        //  set to prevent logon twice in a row
                            m_App.Logon();

                            if(m_App.LoggedOn)
                                bOk = true;
                        }
                    }

                    if(bOk)
                    {
                        // This returns false only when matching records exist and the user chooses
                        // not to continue, which stops the extraction before the service starts.
                        if(m_EMParams.m_bShowRecsWithMatchingURLs)
                            bOk = ShowRecsWithMatchingURLS();

                        if(bOk)
                        {
                            uoExtract.redirectChoice    = m_EMParams.m_eHandleRedirects;
                            uoExtract.sSource           = m_EMParams.m_sPath;
                            uoExtract.nMaxFileSize      = m_App.m_UserInfo.MaxCCPFileUploadSize;

                            // create a timer (before extraction starts, after it's done, disable it)
                            // attach OnTimerEvent to timer; If the time runs out, this method handles what next                        
                            m_ExtractionTimer           = new System.Windows.Forms.Timer();
                            m_ExtractionTimer.Enabled   = false;
                            // The wait time is in minutes and is converted to milliseconds. For
                            // example, a value of 5 gives 5 * 60 * 1000 = 300000. The timer is
                            // left disabled here and travels to the remoting layer in
                            // uoExtract.userTimer.
                            m_ExtractionTimer.Interval  = m_EMParams.m_nMaxWaitTime * 60 * 1000;
                            m_ExtractionTimer.Tick      += new System.EventHandler(this.ExtractionTimerTick);
                            uoExtract.userTimer         = m_ExtractionTimer;

                            // The multi-record path adds the starting link and the link limit. The
                            // single path sends only the shared options set above.
                            if(m_EMParams.m_bCreateMultiRecs) // multi-record
                            {
                                uoExtract.nStartLink    = m_EMParams.m_nStartCreatingFromLink;
                                uoExtract.nMaxLinks     = m_EMParams.m_nMaxRecordsToCreate;
                                m_RemotingMgr.StartService(RemotingMgr.Service.ExtractMultiple, uoExtract);
                            }
                            else
                                m_RemotingMgr.StartService(RemotingMgr.Service.ExtractSingle, uoExtract);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the wait time elapses without a response. Answering Yes restarts the timer for
        /// another full interval. Answering No aborts the remote operation and stops the timer, so
        /// no further prompts follow.
        /// </summary>
        private void ExtractionTimerTick(Object sender, EventArgs e)
        {
            // The resource string is a format whose first placeholder receives the configured wait
            // time in minutes.
            string sHitsMessage = String.Format(AppDesktop.m_MessageResourceMgr.GetString("ExtractTimeoutWarning",
                AppDesktop.m_ci), m_EMParams.m_nMaxWaitTime);

            if(MessageBox.Show(m_App, sHitsMessage,
                m_App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                if(m_ExtractionTimer != null)
                    m_ExtractionTimer.Start();
            }
            else
            {
                // aAbort the thread
                m_RemotingMgr.Abort();

                if(m_ExtractionTimer != null)
                {
                    m_ExtractionTimer.Stop();
                    m_ExtractionTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Searches the online database for records that already hold the path as an address. It
        /// returns true when the user is not logged on, when nothing matches, or when the user
        /// chooses to continue despite the matches.
        /// </summary>
        private bool ShowRecsWithMatchingURLS()
        {
            bool bRetVal = true;

            if(m_App.LoggedOn)
            {
                m_App.Cursor = Cursors.WaitCursor;

                string sQC = "am:" + m_EMParams.m_sPath;

                HostQuery aQuery = new HostQuery();
                aQuery.InitializeWCCommand(sQC);
                
                bool bPinSearch = false; // Do not pin search this record, as it might be placed in "Browse Timeline" window
                // inadvertently
                long lHits = m_App.m_HostSession.Search(ConnexionUISchema.databaseId.oluc, aQuery, bPinSearch);

                m_App.Cursor = Cursors.Default;

                // Any positive hit count prompts the user. Zero hits, or a non-positive return
                // from the search, proceeds silently.
                if(lHits > 0)
                {
                    string sHitsMessage = AppDesktop.m_MessageResourceMgr.GetString("ExtractMetadataHitsFoundPromptContinue", AppDesktop.m_ci);

                    if(MessageBox.Show(m_App, sHitsMessage, 
                        m_App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        bRetVal = false;
                    }
                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Turns one service response into records. It loads the mapping tables, then builds,
        /// fills, finishes and disposes of one record per harvested resource. It reports every
        /// resource the service could not harvest in a single message.
        /// </summary>
        public void HandleExtractMetadataRemoteResponse(ExtractionResponse response)
        {            
            if (response is null)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            string sMessage = "";
            string sHarvestFailedMsg = AppDesktop.m_MessageResourceMgr.GetString("ExtractFailedToHarvest", AppDesktop.m_ci);


            // maybe this method is not called from remoting thread
            if (m_ExtractionTimer != null)
            {
                // The response has arrived, so the timeout prompt must not fire afterwards.
                m_ExtractionTimer.Stop();
                m_ExtractionTimer.Enabled = false;
            }


            // Three parallel arrays follow, and index nCount ties a harvested result to its
            // original and redirect URLs.
            RemoteMetadataResponse[] rmResponseList = response.webResponse;

            string[] sSupportedOriginalURLs = response.asOriginalURL;
            string[] sSupportedRedirectURLs = response.asRedirectURL;
            int nCount = -1;

            // Records are built only when all three arrays exist and have equal lengths. Otherwise
            // nothing is created and no failure message is shown.
            if(rmResponseList != null && sSupportedRedirectURLs != null && sSupportedOriginalURLs != null &&
                sSupportedRedirectURLs.GetLength(0) == sSupportedOriginalURLs.GetLength(0) &&
                sSupportedRedirectURLs.GetLength(0) == rmResponseList.GetLength(0))
            {
                RemoteMetadataResponse rmResponseItem = null;

                string sWorkformFilename    = Path.Combine(m_App.AppExePath, "WorkformBks.xml");
                Utility.RecordMediaType eRecType = Utility.RecordMediaType.Books;
                string sMyStatus            = "";
                LocalDB aDb                 = null;
                BibRecord aBibRecord        = null;
                // All five loads run even when an earlier one fails, and each shows its own error.
                // Any failure skips record creation for the whole response.
                bool bLoadOk = LoadMARCTable();
                bool bLoadOk1 = LoadTitleTable();
                bool bLoadOk2 = LoadFormatTable();
                bool bLoadOk3 = LoadLangTable();
                bool bLoadOk4 = LoadDateTable();

                // The converter is static and created once, then reused by both date methods
                // across responses.
                if(m_DateConverter == null)
                    m_DateConverter = new StandardDateConverter();

                if(bLoadOk && bLoadOk1 && bLoadOk2 && bLoadOk3 && bLoadOk4 && m_DateConverter != null)
                {
                    // Constant data is fetched once per response, before the loop, and is reused
                    // for every record in it.
                    if(m_EMParams.m_bApplyCD)
                        GetConstantDataRecord();

                    // The local file is opened once for the whole batch. If it fails to open, aDb
                    // becomes null, SaveToLocalFile returns -1, and each record is displayed
                    // instead of saved.
                    if(m_EMParams.m_eSaveRecords == EMSaveCreatedRecords.eLocalSaveFile)
                    {
                        aDb = new LocalDBBib(m_App);

                        if(aDb != null && m_EMParams.m_sLocalFile != null && m_EMParams.m_sLocalFile != "")
                        {
                            Db.Status retStatus = aDb.m_LocalFile.Open(m_EMParams.m_sLocalFile, false, false);

                            if(retStatus != Db.Status.SUCCESS)
                                aDb = null;
                        }
                    }

                    for(nCount = 0; nCount < rmResponseList.GetLength(0); nCount++)
                    {
                        rmResponseItem = rmResponseList[nCount];

                        if(rmResponseItem != null)
                        {
                            // For any other status choice, sMyStatus keeps its previous value,
                            // which starts as an empty string.
                            switch (m_EMParams.m_eMyStatus)
                            {
                                case EMMyStatus.eUseURL:
                                    sMyStatus = m_EMParams.m_sPath;
                                    break;
                                case EMMyStatus.eUseSpecified:
                                    sMyStatus = m_EMParams.m_sUserMyStatus;
                                    break;
                            }

                            // Example: a 55-character URL used as the status keeps only its first
                            // 40 characters.
                            if (sMyStatus.Length > MY_STATUS_MAX_LEN)
                            {
                                sMyStatus = sMyStatus.Substring(0, MY_STATUS_MAX_LEN);
                            }

                            // The record type and workform file are chosen per resource, so one
                            // batch can mix Books, Serials and sound-recording records.
                            GetWorkformType(sSupportedOriginalURLs[nCount], sSupportedRedirectURLs[nCount], out eRecType, out sWorkformFilename);

                            // The paired-fields setting is switched off only around AddWorkform
                            // and then restored, so the user's setting is unchanged after each
                            // record.
                            bool bTempIncludePaired = m_App.m_RecordManager.WorkformIncludePairedFields;
                            m_App.m_RecordManager.WorkformIncludePairedFields = false;
                            aBibRecord = (BibRecord)m_App.m_RecordManager.AddWorkform(eRecType, sWorkformFilename, true, false, sMyStatus);
                            m_App.m_RecordManager.WorkformIncludePairedFields = bTempIncludePaired;

                            if(aBibRecord != null)
                            {
                                // Order matters. AddExtractedFields maps the title first and nulls
                                // its entry so that it is not mapped a second time. Add260Data
                                // leaves subfields c and g unset, so the date step below supplies
                                // 260 $c. The fixed-field fill runs before the date step, which
                                // then writes the 008 dates.
                                AddExtractedFields(aBibRecord, rmResponseItem);
                                AddPDF5xxFields(aBibRecord, sSupportedOriginalURLs[nCount], sSupportedRedirectURLs[nCount], rmResponseItem);
                                AddHTML5xxFields(aBibRecord, sSupportedOriginalURLs[nCount], sSupportedRedirectURLs[nCount], rmResponseItem, eRecType);
                                Add008and041Lang(aBibRecord, rmResponseItem);
                                Add856Field(aBibRecord, sSupportedOriginalURLs[nCount], sSupportedRedirectURLs[nCount], rmResponseItem);

                                switch (eRecType)
                                {
                                    case Utility.RecordMediaType.Books:
                                    default:
                                        Add007Field(aBibRecord);
                                        FillInBooksFixedField(aBibRecord);
                                        AddDateInformation(aBibRecord, rmResponseItem);   // This will override any other setting for the 008 date
                                        break;
                                    case Utility.RecordMediaType.Serials:
                                        Add007Field(aBibRecord);
                                        FillInIntegratingResourcesFixedField(aBibRecord);
                                        AddDateInformationForIRFormat(aBibRecord, rmResponseItem);
                                        break;
                                    case Utility.RecordMediaType.SoundRecordings:
                                        Add007SoundRecordingField(aBibRecord);
                                        FillInSoundRecordingsFixedField(aBibRecord);
                                        AddDateInformation(aBibRecord, rmResponseItem);
                                        break;
                                }

                                aBibRecord.SourceStatus = Utility.SourceStatus.eExtracted; // This is actually Harvested but there is no resource file read for this
                                // so the term "Discovered" is used for display.
                                aBibRecord.Modified = true;

                                // Constant data is applied after every harvested field is in
                                // place.
                                if (m_EMParams.m_bApplyCD && m_bibCDRec != null)
                                    m_App.m_RecordManager.ApplyBibCD(aBibRecord, (BibCDRecord)m_bibCDRec, m_applyBibCDRule);

                                // Empty subfields and fields are removed before the call number
                                // field is added, so placeholders from the workform do not
                                // survive.
                                aBibRecord.editor.DeleteUnusedFields(false);
                                aBibRecord.RemoveEmptySubfields();
                                aBibRecord.RemoveEmptyVarFields();
                                aBibRecord.AddCallNumberField();

                                // Online saves need a live session, and a logged-off user gets the
                                // record displayed instead. A local save that returns a negative
                                // id also falls back to display. Successfully saved records are
                                // removed from the record manager's list.
                                switch (m_EMParams.m_eSaveRecords)
                                {
                                    case EMSaveCreatedRecords.eDisplay:
                                    default:
                                        aBibRecord.Display(false);
                                        aBibRecord.ResetEditorFields(true);
                                        break;
                                    case EMSaveCreatedRecords.eOnlineSaveFile:
                                        if(m_App.LoggedOn)
                                        {
                                            m_App.m_HostSession.SaveOnline(aBibRecord, false);
                                            m_App.m_RecordManager.RemoveRecordFromList(aBibRecord);
                                        }
                                        else
                                        {
                                            aBibRecord.Display(false);
                                            aBibRecord.ResetEditorFields(true);
                                        }

                                        break;
                                    case EMSaveCreatedRecords.eLocalSaveFile:
                                        if(SaveToLocalFile(aDb, aBibRecord) < 0)
                                        {
                                            aBibRecord.Display(false);
                                            aBibRecord.ResetEditorFields(true);
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A null entry means the service could not harvest that URL, and a
                            // line is added to the combined failure message. If the resource
                            // format throws, the message is replaced with the bare URL.
                            try
                            {
                                sMessage += String.Format(sHarvestFailedMsg, sSupportedOriginalURLs[nCount]) + "\n";
                            }
                            catch
                            {
                                sMessage = sSupportedOriginalURLs[nCount] + "\n";
                            }
                        }

                        System.GC.Collect();
                   
                    }  // end loop on the URLs in the responses 
                }

                // Closed once, after the last record of the batch is saved.
                if(aDb != null)
                    aDb.m_LocalFile.Close();
            }

            if(sMessage.Length > 0)
                MessageBox.Show(m_App, sMessage, m_App.AppName);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads the date mapping on first use. The priority list records the rows in file order,
        /// so the first row in the file wins when several date sources are present.
        /// </summary>
        private bool LoadDateTable()
        {
            bool bRetVal = true;

            if(ExtractMetadata.m_htDates == null || ExtractMetadata.m_htDates.Count == 0)
            {
                string sMapFile = Path.Combine(LaunchAssociatedApplication.AppConnexPath, AUTOMAP_DATE_FILENAME);
                ExtractMetadata.m_htDates = new Hashtable();
                bRetVal = LoadHashTable(ExtractMetadata.m_htDates, sMapFile, ref ExtractMetadata.m_scPriDates);
            }

            return bRetVal;
        }

        /// <summary>
        /// Loads the language source mapping and then the language-name table. The name table is
        /// read only when the mapping load succeeded, and either failure returns false.
        /// </summary>
        private bool LoadLangTable()
        {
            bool bRetVal = true;
            string sMapFile = "";

            if (ExtractMetadata.m_htLangs == null || ExtractMetadata.m_htLangs.Count == 0)
            {
                sMapFile = Path.Combine(LaunchAssociatedApplication.AppConnexPath, AUTOMAP_LANG_FILENAME);
                ExtractMetadata.m_htLangs = new Hashtable();
                bRetVal = LoadHashTable(ExtractMetadata.m_htLangs, sMapFile, ref ExtractMetadata.m_scPriLangs);
            }

            if (bRetVal)
            {
                if (ExtractMetadata.m_htLangNames == null || ExtractMetadata.m_htLangNames.Count == 0)
                {
                    sMapFile = Path.Combine(LaunchAssociatedApplication.AppConnexPath, MARC_LANGUAGE_CODES_FILENAME);
                    ExtractMetadata.m_htLangNames = new Hashtable();
                    bRetVal = LoadMarcLangCodes(ExtractMetadata.m_htLangNames, sMapFile);
                }
            }

            return bRetVal;            
        }

        /// <summary>
        /// Loads the format mapping that Add856Field uses to pick the 856 $q value.
        /// </summary>
        private bool LoadFormatTable()
        {
            bool bRetVal = true;

            if (ExtractMetadata.m_htFormats == null || ExtractMetadata.m_htFormats.Count == 0)
            {
                string sMapFile = Path.Combine(LaunchAssociatedApplication.AppConnexPath, AUTOMAP_FORMAT_FILENAME);
                ExtractMetadata.m_htFormats = new Hashtable();
                bRetVal = LoadHashTable(ExtractMetadata.m_htFormats, sMapFile, ref ExtractMetadata.m_scPriFormats);
            }

            return bRetVal; 
        }

        /// <summary>
        /// Loads the title mapping that Add245Field uses. The row order in the file sets which
        /// title source wins.
        /// </summary>
        private bool LoadTitleTable()
        {
            bool bRetVal = true;

            if (ExtractMetadata.m_htTitles == null || ExtractMetadata.m_htTitles.Count == 0)
            {
                string sMapFile = Path.Combine(LaunchAssociatedApplication.AppConnexPath, AUTOMAP_TITLE_FILENAME);
                ExtractMetadata.m_htTitles = new Hashtable();
                bRetVal = LoadHashTable(ExtractMetadata.m_htTitles, sMapFile, ref ExtractMetadata.m_scPriTitles);
            }

            return bRetVal; 
        }

        /// <summary>
        /// Loads the general source-to-field map without a priority list, because
        /// AddExtractedFields and AddVariableField look up each item's source directly by key.
        /// </summary>
        private bool LoadMARCTable()
        {
            bool bRetVal = true;

            if(ExtractMetadata.m_htMetaToMarc == null || ExtractMetadata.m_htMetaToMarc.Count == 0)
            {
                string sMapFile     = Path.Combine(LaunchAssociatedApplication.AppConnexPath, AUTOMAP_FILENAME);
                ExtractMetadata.m_htMetaToMarc = new Hashtable();
                
                bRetVal = LoadHashTable(ExtractMetadata.m_htMetaToMarc, sMapFile);
            }
                
            return bRetVal;
        }

        /// <summary>
        /// Reads "name=code" lines after trimming and lowercasing. For example, "English = eng"
        /// stores key "english" with value "eng". Blank lines, and lines that do not split into
        /// exactly two parts on '=', are skipped. The first occurrence of a key wins.
        /// </summary>
        private bool LoadMarcLangCodes(Hashtable htTable, string sMapFile)
        {
            bool bRetVal = true;
            StreamReader srFile = null;

            string[] sStrText;
            string sLine = "";

            try
            {
                srFile = new StreamReader(sMapFile);
                while(srFile.Peek() >= 0)
                {
                    sLine = srFile.ReadLine().Trim().ToLower();

                    if (sLine.Length > 0)
                    {
                        sStrText = sLine.Split('=');

                        if (sStrText.GetLength(0) == 2)
                        {
                            string sKey = sStrText[0].Trim();
                            string sValue = sStrText[1].Trim();

                            if (!htTable.Contains(sKey))
                            {
                                htTable.Add(sKey, sValue);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ExtractErrorCantFindTableFile", AppDesktop.m_ci);
                sMessage = String.Format(sMessage, sMapFile);
                
                if(sMessage != null)
                {
                    sMessage += e.Message;
                    MessageBox.Show(m_App, sMessage, m_App.AppName);
                }

                bRetVal = false;
            }
            finally
            {
                if (srFile != null)
                    srFile.Close();
            }
            
            return bRetVal;
        }

        /// <summary>
        /// Passing a null list means LoadHashTable records no priorities for this table.
        /// </summary>
        private bool LoadHashTable(Hashtable htTable, string sMapFile)
        {
            StringCollection scDummy = null;
            return LoadHashTable(htTable, sMapFile, ref scDummy);
        }

        /// <summary>
        /// Parses a tab-separated mapping file into MetaToMarcItem entries keyed by "key1.key2".
        /// When a list is supplied, it records each new key in file order as a priority.
        /// </summary>
        private bool LoadHashTable(Hashtable htTable, string sMapFile, ref StringCollection scPriorities)
        {
            bool bRetVal = true;
            MetaToMarcItem mtmItem = null;
            StreamReader srFile = null;
            
            string[] sStrText;
            string sLine        = "";

            try
            {
                srFile = new StreamReader(sMapFile);
                while(srFile.Peek() >= 0)
                {
                    sLine           = srFile.ReadLine();
                    // The whole line is lowercased, so tags, codes, and prefix and suffix text are
                    // all stored in lower case.
                    sLine           = sLine.Trim().ToLower();

                    if (sLine.Length > 0)
                    {
                       
                        sStrText = sLine.Split('\t');

                        // Rows with fewer than nine tab-separated columns are skipped without any
                        // message.
                        if(sStrText.GetLength(0) >= MIN_VALID_COLUMNS)
                        {
                            mtmItem = new MetaToMarcItem();

                            // For example, columns "dc" and "title" give key "dc.title". A key2 of
                            // "null" or empty gives "dc.", ending in the dot. These keys are
                            // compared with lowercased item sources.
                            string sKey = sStrText[COLUMN_KEY1] + ".";

                            if (sStrText[COLUMN_KEY2] != NULL && sStrText[COLUMN_KEY2] != "")
                                sKey += sStrText[COLUMN_KEY2];

                            mtmItem.sTag = sStrText[COLUMN_TAG].Trim();

                            // Short tags are zero-padded on the left. For example, "92" becomes
                            // "092" and "7" becomes "007".
                            if(mtmItem.sTag.Length < 3)
                                mtmItem.sTag = mtmItem.sTag.PadLeft(3, chZero);

                            string sInds = sStrText[COLUMN_INDS].Trim();

                            // Two or more characters supply both indicators. One character
                            // supplies the first indicator, and '∎' fills the second. An empty
                            // column puts '∎' in both.
                            if(sInds.Length >= 2)
                            {
                                mtmItem.chInd1 = sInds[0];
                                mtmItem.chInd2 = sInds[1];
                            }
                            else if(sInds.Length == 1)
                            {
                                mtmItem.chInd1 = sInds[0];
                                mtmItem.chInd2 = '∎';
                            }
                            else
                            {
                                mtmItem.chInd1 = '∎';
                                mtmItem.chInd2 = '∎';
                            }
                        
                            // A '?' in either indicator position stands for a blank indicator.
                            if(mtmItem.chInd1 == '?')
                                mtmItem.chInd1 = chBLANK;

                            if(mtmItem.chInd2 == '?')
                                mtmItem.chInd2 = chBLANK;

                            // '$' becomes 'ǂ'. A code shorter than two characters gets a trailing
                            // blank. For example, "$a" becomes "ǂa", while "a" becomes "a ".
                            if(sStrText[COLUMN_SUBFLD_CODE] != NULL)
                            {
                                mtmItem.sSubfld = sStrText[COLUMN_SUBFLD_CODE];
                                mtmItem.sSubfld = mtmItem.sSubfld.Replace('$', 'ǂ');//using ǂ to replace $
                                if (mtmItem.sSubfld.Length < 2)
                                {
                                    mtmItem.sSubfld = mtmItem.sSubfld + sBLANK;
                                }
                            }

                            // The prefix gains a trailing blank and the suffix a leading one, so
                            // BuildFieldData separates them from the subfield text.
                            if(sStrText[COLUMN_PREFIX] != NULL)
                            {
                                mtmItem.sPrefixText = sStrText[COLUMN_PREFIX] + sBLANK;
                                mtmItem.sPrefixText = mtmItem.sPrefixText.Replace('$', 'ǂ');
                            }

                            if(sStrText[COLUMN_SUFFIX] != NULL)
                            {
                                mtmItem.sSuffixText = sBLANK + sStrText[COLUMN_SUFFIX];
                                mtmItem.sSuffixText = mtmItem.sSuffixText.Replace('$', 'ǂ');
                            }

                            // With duplicate keys, the first row wins. Later rows are dropped and
                            // do not enter the priority list.
                            if (!htTable.Contains(sKey))
                            {
                                htTable.Add(sKey, mtmItem);

                                if (scPriorities != null)
                                    scPriorities.Add(sKey);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ExtractErrorCantFindTableFile", AppDesktop.m_ci);
                sMessage = String.Format(sMessage, sMapFile);
                
                if(sMessage != null)
                {
                    sMessage += e.Message;
                    MessageBox.Show(m_App, sMessage, m_App.AppName);
                }

                bRetVal = false;
            }
            finally
            {
                if(srFile != null)
                    srFile.Close();
            }
            
            return bRetVal;
        }

        /// <summary>
        /// Returns -1 when the database or record is null. Otherwise it returns the id that
        /// SaveRecord reports. On success it unlocks the new record and removes the in-memory
        /// record from the record manager's list.
        /// </summary>
        private int SaveToLocalFile(LocalDB localDB, CatRecord bibRecord)
        {
            int nNewId = -1;

            if(localDB != null && bibRecord != null)
            {
                CatRecord catRec;
                if(localDB.SaveRecord(bibRecord, out catRec, out nNewId) == Db.Status.SUCCESS)
                {
                    localDB.UnlockRecord(nNewId);
                    m_App.m_RecordManager.RemoveRecordFromList(bibRecord);
                }
            }

            return nNewId;
        }

        /// <summary>
        /// Loads the constant-data record unless the chosen name equals the localized "None" text.
        /// Online saves use the user's default online constant-data name rather than m_sCDName and
        /// need a logged-on session. Every other save option loads m_sCDName from the local file.
        /// </summary>
        private void GetConstantDataRecord()
        {
            if(m_EMParams.m_bApplyCD)
            {
                string sNone = AppDesktop.m_MessageResourceMgr.GetString("None", AppDesktop.m_ci);

                if(m_EMParams.m_sCDName != sNone)
                {
                    switch(m_EMParams.m_eSaveRecords)
                    {
                        case EMSaveCreatedRecords.eOnlineSaveFile:
                        {
                            if(m_App.LoggedOn)
                            {
                                m_bibCDRec = m_App.GetOnlineBibCDRecord(m_App.m_UserInfo.DefaultBibConstantDataName, false);
                                m_applyBibCDRule = m_App.m_UserInfo.ApplyBibConstantDataRule;
                            }
                            
                            break;
                        }
                        case EMSaveCreatedRecords.eLocalSaveFile:
                        default:
                        {
                            m_App.m_LocalDbUI.GetCDRecord(LocalFileBase.Type.BibCD, m_EMParams.m_sCDName, out m_bibCDRec, false);

                            m_applyBibCDRule = m_App.m_UserInfo.ApplyLocalBibConstantDataRule;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The title is handled first, and its item is nulled so that the loops below skip it. Each
        /// remaining item with a source and value goes to AddVariableField when its lowercase
        /// source has a mapping, and to an 887 otherwise. The created flag separates the two
        /// metadata arrays.
        /// </summary>
        private void AddExtractedFields(BibRecord bibRecord, RemoteMetadataResponse rmResponseItem)
        {
            Add245Field(bibRecord, ref rmResponseItem);

            string sSource;
            
            foreach(RemoteMetadataItem rmItem in rmResponseItem.extractedMetadata)
            {
                if(rmItem != null && rmItem.source != null && rmItem.value != null)
                {
                    sSource = rmItem.source.ToLower();

                    if(ExtractMetadata.m_htMetaToMarc.Contains(sSource))
                        AddVariableField(bibRecord, rmItem.value, rmItem.source, false);
                    else
                        Add887Field(bibRecord, rmItem.value, rmItem.source, false);
                }
            }
            
            foreach(RemoteMetadataItem rmItem in rmResponseItem.createdMetadata)
            {
                if(rmItem != null && rmItem.source != null && rmItem.value != null)
                {
                    sSource = rmItem.source.ToLower();

                    if(ExtractMetadata.m_htMetaToMarc.Contains(sSource))
                        AddVariableField(bibRecord, rmItem.value, rmItem.source, true);
                    else
                        Add887Field(bibRecord, rmItem.value, rmItem.source, true);
                }
            }
        }

        /// <summary>
        /// True only for a 695 mapping whose second indicator is '1'. AddVariableField drops such
        /// entries unless the user asked for Dewey numbers.
        /// </summary>
        private bool IsDeweyEntry(MetaToMarcItem mtmItem)
        {
            bool bRetVal = false;

            if(mtmItem != null && mtmItem.sTag == TAG_695 && mtmItem.chInd2 == '1')
                bRetVal = true;
            
            return bRetVal;
        }

        /// <summary>
        /// Looks up the item's mapping. A mapped tag of "null" sends the value to an 887 instead. A
        /// 653 splits the value into several subfields. A 260 adds a subfield to the existing field
        /// and leaves sFieldData empty, so AddField is skipped. Any other tag gets prefix,
        /// subfield, value and suffix in one field.
        /// </summary>
        private void AddVariableField(BibRecord bibRecord, string sValue, string sSource, bool bCreated)
        {
            MetaToMarcItem mtmItem = (MetaToMarcItem)ExtractMetadata.m_htMetaToMarc[sSource.ToLower()];

            if(mtmItem != null)
            {
                sValue = sValue.Trim();
                
                if(mtmItem.sTag.ToLower() == ExtractMetadata.NULL)
                {
                    Add887Field(bibRecord, sValue, sSource, bCreated);
                }
                else
                {
                    if(m_EMParams.m_bCreateDeweyNumbers || !IsDeweyEntry(mtmItem))
                    {
                        string sFieldData = "";

                        switch(mtmItem.sTag)
                        {
                            case ExtractMetadata.TAG_653:
                                sFieldData = Build653FieldData(mtmItem, sValue);
                                break;
                            case ExtractMetadata.TAG_260:
                                Add260Data(bibRecord, mtmItem, sValue);
                                break;
                            default:
                                sFieldData = BuildFieldData(mtmItem, sValue);
                                break;
                        }

                        if(sFieldData != "")
                        {
                            AddField(bibRecord, mtmItem.sTag, sFieldData, mtmItem.chInd1, mtmItem.chInd2, bCreated);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the redirect URL only when redirects are followed and one exists. MP3 resources
        /// become sound recordings and HTML resources become Serials. Any other resource becomes
        /// Books when its extension, compared without its dot and ignoring case (for example "PDF"
        /// against "pdf"), appears in a supported type, and Serials otherwise.
        /// </summary>
        private void GetWorkformType(string sOriginalURL, string sRedirectURL, out Utility.RecordMediaType eRecType, out string sWorkformFilename)
        {
            string sTestURL = sOriginalURL;
            
            if(m_EMParams.m_eHandleRedirects == RemotingOptions.RedirectChoice.Follow && sRedirectURL != null && sRedirectURL != "")
                sTestURL = sRedirectURL;

            if (Utility.IsMP3File(sTestURL))
            {
                sWorkformFilename = Path.Combine(m_App.AppExePath, "WorkformSoundRecordings.xml");
                eRecType = Utility.RecordMediaType.SoundRecordings;
            }
            else if (Utility.IsHtmlFile(sTestURL))// Any HTML file or site will be a Serial Home Page record
            {
                sWorkformFilename = Path.Combine(m_App.AppExePath, "WorkformSerials.xml");
                eRecType = Utility.RecordMediaType.Serials;
            }
            else // See if the extension is in the list of extensions, return Books if in list otherwise Serial Home Page record
            {
                bool bInList = false;

                string ext = Path.GetExtension(sTestURL);

                if (ext != null)
                {
                    if (ext.StartsWith("."))
                        ext = ext.Substring(1);

                    foreach (RemoteSupportedResourceType srType in ExtractMetadata.saSupportedResourceTypes)
                    {
                        foreach (string sExt in srType.fileExtensions)
                        {
                            if (ext.ToLower() == sExt.ToLower())
                            {
                                bInList = true;
                            }
                        }
                    }
                }

                if (bInList)
                {
                    sWorkformFilename = Path.Combine(m_App.AppExePath, "WorkformBks.xml");
                    eRecType = Utility.RecordMediaType.Books;
                }
                else
                {
                    sWorkformFilename = Path.Combine(m_App.AppExePath, "WorkformSerials.xml");
                    eRecType = Utility.RecordMediaType.Serials;
                }
            }
        }

        /// <summary>
        /// Only PDF resources get these notes. The 500 uses a localized format filled with today's
        /// month name, day and year. One 538 is added when the tested address is a URL, and a
        /// second 538 is added for every PDF. All are flagged as created.
        /// </summary>
        private void AddPDF5xxFields(BibRecord bibRecord, string sOriginalURL, string sRedirectURL, RemoteMetadataResponse rmResponseItem)
        {
            if(bibRecord != null && rmResponseItem != null && sOriginalURL != null)
            {
                string sTestURL = sOriginalURL;

                if((m_EMParams.m_eHandleRedirects == RemotingOptions.RedirectChoice.Follow) && sRedirectURL != null && sRedirectURL != "")
                    sTestURL = sRedirectURL;

                if(Utility.IsPDFFile(sTestURL))
                {
                    string sPDF_title = AppDesktop.m_SystemResourceMgr.GetString("ExtractPDFTitleAndDate",
                        AppDesktop.m_ci);

                    string sMonth = DateTime.Today.Month.ToString();
                    string sDay = DateTime.Today.Day.ToString();
                    string sYear = DateTime.Today.Year.ToString();
					
                    ConvertMonthToString(ref sMonth);

                    string subfield_a_value = String.Format(sPDF_title, sMonth, sDay, sYear);

                    AddField(bibRecord, TAG_500, subfield_a_value, chBLANK, chBLANK, true);

                    if(Utility.IsURL(sTestURL))
                    {
                        string subfield_a_value_538 = AppDesktop.m_SystemResourceMgr.GetString("ExtractPDFModeAccessWWW",
                            AppDesktop.m_ci);

                        AddField(bibRecord, TAG_538, subfield_a_value_538, chBLANK, chBLANK, true);
                    }

                    string subfield_a_value_538_Adobe = AppDesktop.m_SystemResourceMgr.GetString("ExtractPDFSystemReqAdobe",
                        AppDesktop.m_ci);

                    AddField(bibRecord, TAG_538, subfield_a_value_538_Adobe, chBLANK, chBLANK, true);
                }
            } 
        }

        /// <summary>
        /// Applies to HTML resources, addresses ending in ".php", and any record already typed as
        /// Serials, so extension-based Serials also get the date note and the access 538.
        /// </summary>
        private void AddHTML5xxFields(BibRecord bibRecord, string sOriginalURL, string sRedirectURL, RemoteMetadataResponse rmResponseItem, Utility.RecordMediaType eRecType)
        {
            if(bibRecord != null && rmResponseItem != null && sOriginalURL != null)
            {
                string sTestURL = sOriginalURL;

                if((m_EMParams.m_eHandleRedirects == RemotingOptions.RedirectChoice.Follow) && sRedirectURL != null && sRedirectURL != "")
                    sTestURL = sRedirectURL;

                if(Utility.IsHtmlFile(sTestURL) || sTestURL.ToLower().EndsWith(".php") || eRecType == Utility.RecordMediaType.Serials)
                {
                    string sHTML_title = AppDesktop.m_SystemResourceMgr.GetString("ExtractHTMLTitleAndDate",
                        AppDesktop.m_ci);

                    string sMonth = DateTime.Today.Month.ToString();
                    string sDay = DateTime.Today.Day.ToString();
                    string sYear = DateTime.Today.Year.ToString();
					
                    ConvertMonthToString(ref sMonth);

                    string subfield_a_value = String.Format(sHTML_title, sMonth, sDay, sYear);

                    AddField(bibRecord, TAG_500, subfield_a_value, chBLANK, chBLANK, true);

                    if(Utility.IsURL(sTestURL))
                    {
                        string subfield_a_value_538 = AppDesktop.m_SystemResourceMgr.GetString("ExtractHTMLModeAccessWWW",
                            AppDesktop.m_ci);

                        AddField(bibRecord, TAG_538, subfield_a_value_538, chBLANK, chBLANK, true);
                    }
                }
            } 
        }

        /// <summary>
        /// Maps "1" through "12" to abbreviated month names, such as "9" to "Sept.". Any other text
        /// is left unchanged.
        /// </summary>
        private void ConvertMonthToString(ref string sMonth)
        {
            switch (sMonth)
            {
                case "1":
                    sMonth = "Jan.";
                    break;
                case "2":
                    sMonth = "Feb.";
                    break;
                case "3":
                    sMonth = "Mar.";
                    break;
                case "4":
                    sMonth = "Apr.";
                    break;
                case "5":
                    sMonth = "May";
                    break;
                case "6":
                    sMonth = "June";
                    break;
                case "7":
                    sMonth = "July";
                    break;
                case "8":
                    sMonth = "Aug.";
                    break;
                case "9":
                    sMonth = "Sept.";
                    break;
                case "10":
                    sMonth = "Oct.";
                    break;
                case "11":
                    sMonth = "Nov.";
                    break;
                case "12":
                    sMonth = "Dec.";
                    break;
            }
        }

        /// <summary>
        /// Adds the subfield to the first 260, creating one with the mapping's indicators if none
        /// exists. The subfield code is the second character of the mapped code, so "ǂb" gives 'b'.
        /// This needs a code at least two characters long.
        /// </summary>
        private void Add260Data(BibRecord bibRecord, MetaToMarcItem mtmItem, string sValue)
        {
            VarField http_260Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_260);

            if(http_260Field == null)
            {
                http_260Field = new VarField(ExtractMetadata.TAG_260, "", mtmItem.chInd1, mtmItem.chInd2, false);
                bibRecord.AddField(http_260Field);
                http_260Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_260);
            }

            // Date subfields c and g are not added from the mapping.
            if(mtmItem.sSubfld[1] != 'c' && mtmItem.sSubfld[1] != 'g')
            {
                Subfield subFld = new Subfield(mtmItem.sSubfld[1], sValue);
                http_260Field.AddSubfield(subFld);
            }
        }

        /// <summary>
        /// Starts from type s, Date1 "200u" and a blank Date2, then takes the highest-priority date
        /// item and runs it through the converter. The type, Date1 and Date2 go to the 008, and
        /// Date1 (with Date2 for ranges) goes to 260 $c.
        /// </summary>
        private void AddDateInformation(BibRecord bibRecord, RemoteMetadataResponse rmResponseItem)
        {
            MetaToMarcItem mtmItem  = null;
            bool bCreated           = false;
            int nIndexFound         = -1;
            string sStandardDate    = null;
            string sStandardDate2   = null;
            string sDateType        = DTST_S;
            string sDate1           = DATE_200U;
            string sDate2           = DATE_4_BLANKS;
            
            RemoteMetadataItem rmMetadataItem   = GetHighestPriorityItem(ExtractMetadata.m_htDates, ExtractMetadata.m_scPriDates, rmResponseItem, out mtmItem, out bCreated, out nIndexFound);
            
            if(mtmItem != null && rmMetadataItem != null && rmMetadataItem.value != null)
            {
                // sDateType is an out argument, so after the call it holds whatever the converter
                // assigned, even when the conversion reports failure.
                if(m_DateConverter != null && m_DateConverter.MakeStandardDate(rmMetadataItem.value, out sStandardDate,out sStandardDate2, out sDateType))
                {
                    if(sStandardDate != null)
                    {
                        switch(sDateType)
                        {
                            case DTST_E:
                            default:
                                    if(sStandardDate.Length == DATE_STANDARD_LEN)
                                        sDate1 = sStandardDate.Substring(0, DATE1_LEN);
                                break;
                            // For example, a standard date of "20110405" gives Date1 "2011" and a
                            // blank Date2.
                            case DTST_S:// Only had a single date
                                sDate1 = sStandardDate.Substring(0, DATE1_LEN);
                                sDate2 = DATE_4_BLANKS;
                                break;
                            // Both dates must be exactly four characters. For example, "1998" and
                            // "2003" give Date1 1998 and Date2 2003. Otherwise both keep their
                            // defaults.
                            case DTST_M:// Range: With an inclusive range should be m followed by four-digit Beginning Date (date2 should be a blank: after RDA implementation use subfield a)
                              if(sStandardDate != null && sStandardDate.Length == DATE1_LEN
                                       && sStandardDate2 != null && sStandardDate2.Length == DATE2_LEN)
                              {
                                  sDate1 = sStandardDate.Substring(0, DATE1_LEN);
                                  sDate2 = sStandardDate2.Substring(0, DATE2_LEN);
                              }
                              break;
                        }
                    }
                }
            }

            // Type e is written as s, so for example "20110405" with type e ends as type s with
            // Date1 2011.
            if(sDateType== DTST_E)
            {
                sDateType = DTST_S;
            }

            Field008Bib field008Bib = (Field008Bib)bibRecord.GetFirstField(TAG_008);
            if(field008Bib != null)
            {
                field008Bib.DateType    = sDateType;
                field008Bib.Date1       = sDate1;
                field008Bib.Date2       = sDate2;
            }

            string subfield_c_Books = sDate1;
            
            if(subfield_c_Books == ExtractMetadata.DATE_200U)
                subfield_c_Books = "[200-?]";

            VarField http_260Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_260);

            if(http_260Field == null)
            {
                http_260Field = new VarField(ExtractMetadata.TAG_260, "", chBLANK, chBLANK, false);
                bibRecord.AddField(http_260Field);
                http_260Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_260);
            }

            // A range appends Date2, so 1998 and 2003 produce 260 $c "1998-2003".
            if(sDateType == DTST_M)
                subfield_c_Books = subfield_c_Books + "-" + sDate2;

            Subfield subFld = new Subfield('c', subfield_c_Books);
            http_260Field.AddSubfield(subFld);
        }

        /// <summary>
        /// Integrating-resource dates. The 008 type is set to c and Date2 to "9999" whatever the
        /// converter reports. Only the first four characters of a found date are used as Date1.
        /// </summary>
        private void AddDateInformationForIRFormat(BibRecord bibRecord, RemoteMetadataResponse rmResponseItem)
        {
            MetaToMarcItem mtmItem  = null;
            bool bCreated           = false;
            int nIndexFound         = -1;
            string sStandardDate    = null;
            string sStandardDate2   = null;
            string sDateType        = DTST_C;
            string sDate1           = DATE_200U;
            string sDate2           = "9999";
            
            RemoteMetadataItem rmMetadataItem   = GetHighestPriorityItem(ExtractMetadata.m_htDates, ExtractMetadata.m_scPriDates, rmResponseItem, out mtmItem, out bCreated, out nIndexFound);
            
            if(mtmItem != null && rmMetadataItem != null && rmMetadataItem.value != null)
            {
                if(m_DateConverter != null && m_DateConverter.MakeStandardDate(rmMetadataItem.value, out sStandardDate, out sStandardDate2, out sDateType))
                {
                    if(sStandardDate != null && sStandardDate.Length >= DATE1_LEN)
                    {
                        sDate1 = sStandardDate.Substring(0, DATE1_LEN);
                    }
                }
            }

            Field008Bib field008Bib = (Field008Bib)bibRecord.GetFirstField(ExtractMetadata.TAG_008);
            if(field008Bib != null)
            {
                field008Bib.DateType    = DTST_C;
                field008Bib.Date1       = sDate1;
                field008Bib.Date2       = sDate2;
            }

            string subfield_c_Books = sDate1;
            
            // 260 $c is written only when a date was found, as an open range. For example, Date1
            // 2009 gives "2009-".
            if(subfield_c_Books != ExtractMetadata.DATE_200U)
            {
                VarField http_260Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_260);

                if(http_260Field == null)
                {
                    http_260Field = new VarField(ExtractMetadata.TAG_260, "", chBLANK, chBLANK, false);
                    bibRecord.AddField(http_260Field);
                    http_260Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_260);
                }

                Subfield subFld = new Subfield('c', subfield_c_Books + "-");
                http_260Field.AddSubfield(subFld);
            }
        }

        /// <summary>
        /// Sets the Books 008 country and form and the leader values from fixed codes. It runs
        /// before AddDateInformation, which then sets the 008 dates.
        /// </summary>
        private void FillInBooksFixedField(BibRecord bibRecord)
        {
            Field008Bks field008Bks = (Field008Bks)bibRecord.GetFirstField(ExtractMetadata.TAG_008);
            
            if(field008Bks != null)
            {
                field008Bks.Country = "xx ";
                field008Bks.Form     = DTST_S;
            }

            BibLeaderField bibLeader000 = (BibLeaderField)bibRecord.GetFirstField("000");

            if(bibLeader000 != null)
            {
                bibLeader000.BibLvl = "m";
                bibLeader000.Desc   = "a";
                bibLeader000.EncLvl = "K";
                bibLeader000.Type   = "a";
            }
        }

        /// <summary>
        /// Same as the Books fill, except that the leader type is "j".
        /// </summary>
        private void FillInSoundRecordingsFixedField(BibRecord bibRecord)
        {
            Field008SoundRecordings field008SndRcrd = (Field008SoundRecordings)bibRecord.GetFirstField(ExtractMetadata.TAG_008);
            
            if(field008SndRcrd != null)
            {
                field008SndRcrd.Country = "xx ";
                field008SndRcrd.Form     = DTST_S;
            }

            BibLeaderField bibLeader000 = (BibLeaderField)bibRecord.GetFirstField("000");

            if(bibLeader000 != null)
            {
                bibLeader000.BibLvl = "m";
                bibLeader000.Desc   = "a";
                bibLeader000.EncLvl = "K";
                bibLeader000.Type   = "j";
            }
        }

        /// <summary>
        /// Integrating-resource 008 values plus a leader with bibliographic level "i". It runs
        /// before AddDateInformationForIRFormat sets the 008 dates.
        /// </summary>
        private void FillInIntegratingResourcesFixedField(BibRecord bibRecord)
        {
            Field008Serials field008Serials = (Field008Serials)bibRecord.GetFirstField(ExtractMetadata.TAG_008);
            
            if(field008Serials != null)
            {
                field008Serials.Country = "xx ";
                field008Serials.Form = DTST_S; // ok to use this
                field008Serials.Frequency = "u";
                field008Serials.Regularity = "u";
                field008Serials.SuccessiveLatest = "2";
                field008Serials.SerialType = "w";
            }

            BibLeaderField bibLeader000 = (BibLeaderField)bibRecord.GetFirstField("000");

            if(bibLeader000 != null)
            {
                bibLeader000.BibLvl = "i";
                bibLeader000.Desc = "a";
                bibLeader000.EncLvl = "K";
                bibLeader000.Type = "a";
            }
        }

        /// <summary>
        /// Builds a new 007 from a fixed subfield string and adds it to the record. This runs for
        /// Books and Serials records.
        /// </summary>
        private void Add007Field(BibRecord bibRecord)
        {
            string subfld_a_Bks = "ǂa cǂb rǂd uǂe n";
            
            Field007 http_Field007 = new Field007("007", subfld_a_Bks, ExtractMetadata.chBLANK, ExtractMetadata.chBLANK, false);
            bibRecord.AddField((VarField)http_Field007);
        }

        private void Add007SoundRecordingField(BibRecord bibRecord)
        {
            string subfld_a_Bks = "ǂa cǂb rǂd nǂe nǂf a";
            
            Field007 http_Field007 = new Field007("007", subfld_a_Bks, ExtractMetadata.chBLANK, ExtractMetadata.chBLANK, false);
            bibRecord.AddField((VarField)http_Field007);
        }

        /// <summary>
        /// Resolves the highest-priority language item through the name table, with "und" when it
        /// is missing or unknown, and writes the code to the 008. When other language items map to
        /// different codes, 041 is set to indicators 0 and blank and gets $a for this code followed
        /// by $a for each other code.
        /// </summary>
        private void Add008and041Lang(BibRecord bibRecord, RemoteMetadataResponse rmResponseItem)
        {
            MetaToMarcItem mtmItem  = null;
            bool bCreated           = false;
            int nIndexFound         = -1;
            string sLang            = LANGUAGE_UND;
            
            RemoteMetadataItem rmMetadataItem   = GetHighestPriorityItem(ExtractMetadata.m_htLangs, ExtractMetadata.m_scPriLangs, rmResponseItem, out mtmItem, out bCreated, out nIndexFound);
            
            if(mtmItem != null && rmMetadataItem != null && rmMetadataItem.value != null)
            {
                if(ExtractMetadata.m_htLangNames.ContainsKey(rmMetadataItem.value.ToLower()))
                    sLang = (string)ExtractMetadata.m_htLangNames[rmMetadataItem.value.ToLower()];
            }

            Field008Bib field008Bib = (Field008Bib)bibRecord.GetFirstField(ExtractMetadata.TAG_008);
            if(field008Bib != null)
            {
                field008Bib.Language = sLang;
            }

            // For example, "english" as the primary language and a further "french" item give 041
            // $a eng $a fre. Repeated values are not merged.
            StringCollection sc041Data = new StringCollection();
            GetNonMatchingLangs(ref sc041Data, rmResponseItem.extractedMetadata, sLang);
            GetNonMatchingLangs(ref sc041Data, rmResponseItem.createdMetadata, sLang);
            
            if(sc041Data.Count > 0)
            {
                VarField http_041Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_041);
                
                if(http_041Field == null)
                {
                    http_041Field = new VarField(ExtractMetadata.TAG_041, "", chZero, chBLANK, false);
                    
                    bibRecord.AddField(http_041Field);
                    http_041Field = (VarField)bibRecord.GetFirstField(ExtractMetadata.TAG_041);
                }

                http_041Field.Indicator1 = chZero;
                http_041Field.Indicator2 = chBLANK;
                http_041Field.IsModified = true;

                Subfield http_Subfield041 = new Subfield(chA, sLang);
                http_041Field.AddSubfield(http_Subfield041);

                foreach(string sVal in sc041Data)
                {
                    Subfield http_Subfield = new Subfield(chA, sVal);
                    http_041Field.AddSubfield(http_Subfield);
                }
            }
        }

        /// <summary>
        /// Collects codes for items whose category is language, whether or not their source has a
        /// mapping, when the lowercased value is a known name whose code differs from sCompareLang.
        /// </summary>
        private void GetNonMatchingLangs(ref StringCollection sc041Data, RemoteMetadataItem[] rmMetadataItem, string sCompareLang)
        {
            string sTest = "";

            if(rmMetadataItem != null)
            {
                foreach(RemoteMetadataItem rmItem in rmMetadataItem)
                {
                    if(rmItem != null)
                    {
                        if(rmItem.category != null && rmItem.category == RemoteCategory.LANGUAGE)
                        {
                            sTest = rmItem.value.ToLower();

                            if(ExtractMetadata.m_htLangNames.ContainsKey(sTest) && 
                                (string)ExtractMetadata.m_htLangNames[sTest] != sCompareLang)
                            {
                                sc041Data.Add((string)ExtractMetadata.m_htLangNames[sTest]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the highest-priority title using its mapping and then nulls that array entry.
        /// Because arrays are references, AddExtractedFields then sees the gap and skips the item.
        /// Returns the title text, or an empty string when nothing was found.
        /// </summary>
        private string Add245Field(BibRecord bibRecord, ref RemoteMetadataResponse rmResponseItem)
        {
            string sTitle           = "";
            MetaToMarcItem mtmItem  = null;
            bool bCreated           = false;
            int nIndexFound         = -1;

            RemoteMetadataItem rmMetadataItem   = GetHighestPriorityItem(ExtractMetadata.m_htTitles, ExtractMetadata.m_scPriTitles, rmResponseItem, out mtmItem, out bCreated, out nIndexFound);
            
            if(rmMetadataItem != null && rmMetadataItem.value != null && mtmItem != null && nIndexFound > -1)
            {
                sTitle = rmMetadataItem.value;
                
                string sFieldData = BuildFieldData(mtmItem, rmMetadataItem.value);
                AddField(bibRecord, mtmItem.sTag, sFieldData, mtmItem.chInd1, mtmItem.chInd2, bCreated);

                if(bCreated)
                    rmResponseItem.createdMetadata[nIndexFound] = null;
                else
                    rmResponseItem.extractedMetadata[nIndexFound] = null;
            }

            return sTitle;
        }

        /// <summary>
        /// The value is followed by the source in subfield 2. For example, value "x" and source
        /// "meta.foo" give "x ǂ2 meta.foo".
        /// </summary>
        private void Add887Field(BibRecord bibRecord, string sValue, string sSource, bool bCreated)
        {
            string sFieldData = sValue + sBLANK + "ǂ" + SUBFLD2_BLANK + sSource;

            AddField(bibRecord, ExtractMetadata.TAG_887, sFieldData, chBLANK, chBLANK, bCreated);
        }

        /// <summary>
        /// Works only when the original address is a URL. The redirect replaces it when redirects
        /// are followed and the user did not ask to keep the original in the 856. A missing 856 is
        /// added with indicators 4 and 0 and $u. An existing one gets $u at position 0 only if it
        /// has none.
        /// </summary>
        private void Add856Field(BibRecord bibRecord, string sOriginalURL, string sRedirectURL, RemoteMetadataResponse rmResponseItem)
        {
            if(Utility.IsURL(sOriginalURL))
            {
                string sTestURL = sOriginalURL;

                if (m_EMParams.m_eHandleRedirects == RemotingOptions.RedirectChoice.Follow && !m_EMParams.m_bUseOriginalURLIn856 && sRedirectURL != null && sRedirectURL != "")
                    sTestURL = sRedirectURL;

                VarField  http_Field856 = (VarField)bibRecord.GetFirstNonEmptyField(ExtractMetadata.TAG_856);

                if (http_Field856 == null)
                {
                    string sSubFldU = "ǂ" + SUBFLDU_BLANK + sTestURL;

                    AddField(bibRecord, ExtractMetadata.TAG_856, sSubFldU, chFour, chZero, false);
                    http_Field856 = (VarField)bibRecord.GetFirstNonEmptyField(ExtractMetadata.TAG_856);
                }
                else
                {
                    Subfield http_Subfield = http_Field856.GetSubfield(chU);

                    if (http_Subfield == null)
                    {
                        http_Subfield = new Subfield(ExtractMetadata.chU, sTestURL);
                        http_Field856.AddSubfield(0, http_Subfield);
                    }
                }

                // Add the $q (Format) to the 856;
                if (http_Field856 != null)
                {
                    int nIndexFound         = -1;
                    bool bCreated           = false;
                    MetaToMarcItem mtmItem  = null;

                    RemoteMetadataItem rmMetadataItem = GetHighestPriorityItem(ExtractMetadata.m_htFormats, ExtractMetadata.m_scPriFormats, rmResponseItem, out mtmItem, out bCreated, out nIndexFound);

                    if (mtmItem != null && rmMetadataItem != null && nIndexFound > -1)
                    {
                        Subfield http_Subfield = http_Field856.GetSubfield(ExtractMetadata.chQ);

                        if (http_Subfield == null)
                        {
                            http_Subfield = new Subfield(ExtractMetadata.chQ, rmMetadataItem.value);
                            http_Field856.AddSubfield(http_Subfield);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the priority keys in order. For each key it scans extracted items, then created
        /// ones, and stops at the first source match. A key's rank therefore outweighs whether its
        /// item was extracted or created. An exception is swallowed, and the item, flag and index
        /// keep their defaults of null, false and -1.
        /// </summary>
        private RemoteMetadataItem GetHighestPriorityItem(Hashtable htTable, StringCollection scPriList, RemoteMetadataResponse rmResponseItem, out MetaToMarcItem hashTableItem, out bool bCreated, out int nIndexFound)
        {
            RemoteMetadataItem retRMItem    = null;
            RemoteMetadataItem tmpRMItem    = null;
            bool bFoundIt                   = false;
            string sPriority                = "";


            hashTableItem = null;
            bCreated = false;
            nIndexFound = -1;

            try
            {
                for(int i = 0; i < scPriList.Count && !bFoundIt; i++)
                {
                    sPriority = scPriList[i];

                    for(int j = 0; !bFoundIt && j < rmResponseItem.extractedMetadata.GetLength(0); j++)
                    {
                        tmpRMItem = rmResponseItem.extractedMetadata[j];
                        if(tmpRMItem != null && tmpRMItem.source.ToLower() == sPriority)
                        {
                            hashTableItem = (MetaToMarcItem)htTable[tmpRMItem.source.ToLower()];
                            nIndexFound = j;
                            retRMItem = tmpRMItem;
                            bFoundIt = true;
                        }
                    }

                    if(!bFoundIt)
                    {
                        for(int j = 0; !bFoundIt && j < rmResponseItem.createdMetadata.GetLength(0); j++)
                        {
                            tmpRMItem = rmResponseItem.createdMetadata[j];
                            if(tmpRMItem != null && tmpRMItem.source.ToLower() == sPriority)
                            {
                                hashTableItem = (MetaToMarcItem)htTable[tmpRMItem.source.ToLower()];
                                nIndexFound = j;
                                retRMItem = tmpRMItem;
                                bFoundIt = true;
                                bCreated = true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return retRMItem;
        }

        /// <summary>
        /// For example, prefix "x ", code "ǂa", value "T" and suffix " y" give "x ǂa T y".
        /// </summary>
        private string BuildFieldData(MetaToMarcItem mtmItem, string sValue)
        {
            StringBuilder sbStr = new StringBuilder();

            string newValue = mtmItem.sPrefixText;
            newValue += mtmItem.sSubfld;
            newValue += sBLANK;
            newValue += sValue;
            newValue += mtmItem.sSuffixText;

            sbStr.Append(newValue);

            return sbStr.ToString();
        }

        /// <summary>
        /// Splits on commas and semicolons and gives each non-blank trimmed piece its own subfield.
        /// For example, "cats; dogs,," with code "ǂa" and no prefix or suffix gives "ǂa cats ǂa
        /// dogs". A value made only of separators yields an empty string.
        /// </summary>
        private string Build653FieldData(MetaToMarcItem mtmItem, string sValue)
        {
            StringBuilder sbStr = new StringBuilder();
            char[] denote       = new char[]{',', ';'};
            string[] tags       = sValue.Split(denote, StringSplitOptions.RemoveEmptyEntries);

            if(tags.Length > 0)
            {
                sbStr.Append(mtmItem.sPrefixText);

                foreach(string tag in tags)
                {
                    if(tag.Trim().Length > 0)
                    {
                        if(sbStr.Length > 0)
                            sbStr.Append(sBLANK);

                        sbStr.Append(mtmItem.sSubfld);
                        sbStr.Append(sBLANK);
                        sbStr.Append(tag.Trim());
                    }
                }

                sbStr.Append(mtmItem.sSuffixText);
            }
            
            return sbStr.ToString();
        }

        /// <summary>
        /// Removes tab characters by splitting on them and concatenating the pieces. For example,
        /// "a\tb" becomes "ab".
        /// </summary>
        private string CleanUpFieldData(string sFieldData)
        {
            char[] denote       = new char[]{'\t'};
            string[] tags       = sFieldData.Split(denote);
            StringBuilder sbStr = new StringBuilder();

            if(tags != null && tags.Length > 0)
            {
                for(int i = 0; i < tags.Length; i++)
                {
                    sbStr.Append(tags[i]);
                }
            }

            return sbStr.ToString();
        }

        /// <summary>
        /// Builds the field unmodified and flagged as created or extracted, and adds it only when
        /// its tag parses to a number no greater than 999.
        /// </summary>
        private void AddField(BibRecord bibRecord, string sTag, string sFieldData, char chInd1, char chInd2, bool bCreated)
        {
            sFieldData = CleanUpFieldData(sFieldData);

            if(sFieldData != null)
            {
                VarField http_Field = new VarField(sTag, sFieldData, chInd1, chInd2, false);
                
                http_Field.IsModified = false;
                http_Field.IsCreated = bCreated;

                if(Int32.Parse(http_Field.Tag) <= 999)
                {
                    bibRecord.AddField(http_Field);
                }
            }
        }

        #endregion // Private methods
    }
}
