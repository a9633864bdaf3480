/*
 * Holds the main window's startup, logon, toolbar-layout persistence and shutdown logic. Main
 * stops if another instance is running, reads the "-S" switch to turn off the splash screen, and
 * then runs the Client's form; the constructor hides the menus and toolbars and prepares a
 * quarter-second profile-load timer. Settings are stored under the resource-named "Options"
 * section, and toolbar positions are keyed by strip name plus "Location" or "Parent", so
 * SaveToolbarSettings and SetToolbarLocation must agree on those keys and on the "X,Y" format.
 * Logon goes from the menu, through an access-method check and the logon dialog, to
 * m_HostSession.Logon. Closing goes through CanCloseApp, which can prompt for logoff, back up
 * local files, post metrics and disconnect Z39.50, and then through the one-shot ComCleanup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using System.Management;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Security.Policy;
using MacroEventLib;
using UtilityLib;
using DataLib;
using ConnexionUISchema;
using OptionsLib;
using CatRecordLib;
using Z3950SearchLib;
using KeymapsLib;
using TemplateEditor;
using LabelEditorLib;
using System.Net.Http.Headers;
using System.IO.Compression;
using System.Data.OleDb;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Data;

namespace Connex
{
    internal partial class AppDesktop : System.Windows.Forms.Form
    {
        /// <summary>
        /// Default toolbar positions for use as fallback points. ClientToolStrip2 and the
        /// quick-search strip share (3,50), and the quick-tools strip sits further right on that
        /// row at x 369.
        /// </summary>
        private Point m_ptDefaultClientToolStripPos = new Point(3, 24);
        private Point m_ptDefaultClientToolStrip2Pos = new Point(3, 50);
        private Point m_ptDefaultQuickSearchToolStripPos = new Point(3, 50);
        private Point m_ptDefaultQuickToolsStripPos = new Point(369, 50);
        private string m_macroErrorMessages = string.Empty;
        private string m_sLarge = "";
        private string m_sEnglishSeparator = "";
        private string m_sDefaultBitmapFile = "";
        private string m_sBitmapFileExt = "";
        private string m_sBitmapFileSuffix = "";
        private bool m_bCanLogoff = true;
        private bool m_bAppendRecordPrintToFile = true;
        private bool m_bAppendRecordPrintToFilePrompt = true;
        /// <summary>
        /// Saved as its int value under the ViewLinkedFieldsState key by SaveSettings.
        /// </summary>
        internal ViewLinkedFields m_eViewLinkedFieldsState = ViewLinkedFields.BothLatinAndOther;
        /// <summary>
        /// Two columns per row: a display name and a .NET culture name. Several names map to one
        /// culture, for example "Spanish" and "Español" both give es-ES, so the table can be read
        /// reliably only from name to culture, not from culture back to name.
        /// </summary>
        private string[,] m_saCulturesSupported = new string[,]
        {
            { "English", "en-US" },
            { "Spanish", "es-ES" },
            { "Español", "es-ES" },
            { "Chinese (Traditional)", "zh-CHT" },
            { "Chinese (Simplified)", "zh-CHS" },
            { "Chinese (Traditional) Legacy", "zh-CHT" },
            { "Chinese (Simplified) Legacy", "zh-CHS" },
            { "Japanese", "ja-JP" },
            { "German", "de-DE" },
            { "Korean", "ko-KR" }
        };
        /// <summary>
        /// Toolbar visibility flags, saved by SaveSettings under ViewToolbar, ViewToolbarQuickTools
        /// and ViewToolbarWCQuickSearch.
        /// </summary>
        private bool m_bShowToolbarClient = true;
        private bool m_bShowToolbarQuickTools = true;
        private bool m_bShowToolbarWCQuickSearch = true;
        /// <summary>
        /// Default client toolbar layout in display order. Each "Separator" entry stands for a
        /// separator between groups, and the other entries are menu item names without any button
        /// suffix.
        /// </summary>
        internal string[] m_asDefaultClientToolStrip = new string[]
        {
            "CatalogingSearchWorldCatMenu",
            "CatalogingBrowseWorldCatMenu",
            "CatalogingSearchOnlineSaveFileMenu",
            "CatalogingSearchLocalSaveFileMenu",
            "Separator",
            "AuthoritiesSearchLCNamesAndSubjectsMenu",
            "AuthoritiesBrowseLCNamesAndSubjectsMenu",
            "AuthoritiesSearchOnlineSaveFileMenu",
            "Separator",
            "FileLogonMenu",
            "FileLogoffMenu",
            "Separator",
            "EditReformatMenu",
            "EditValidateMenu",
            "ActionHoldingsUpdateHoldingsMenu",
            "ActionHoldingsProduceAndUpdateHoldingsMenu",
            "ActionHoldingsDeleteHoldingsMenu",
            "EditControlHeadingsSingleMenu",
            "Separator",
            "ActionExportMenu",
            "FilePrintMenu",
            "Separator",
            "EditCutCopyPasteCutMenu",
            "EditCutCopyPasteCopyMenu",
            "EditCutCopyPastePasteMenu",
            "EditFindReplaceMenu",
            "EditEnterDiacriticsMenu",
            "ActionDeleteRecordMenu",
            "Separator",
            "ViewLabelMenu",
            "ViewNavigateRecordsAndListsBackMenu",
            "ViewNavigateRecordsAndListsForwardMenu",
            "Separator",
            "HelpMARCFieldHelpMenu",
            "HelpClientHelpMenu"
        };

        public AppDesktop()
        {
            // Designer controls must exist before anything below touches menus, tool strips or
            // status bars.
            InitializeComponent();
            SetupDownloadableMacroSettingFile();
            // Blanks the top-level menu captions right after InitializeComponent, before the menu
            // strip is hidden.
            ClearMenuLabels();
            ConnexionMainMenuStrip.Hide();
            CJKEntryToolStrip.Hide();
            ClientToolStrip.Hide();
            ClientToolStrip2.Hide();
            QuickToolsToolStrip.Hide();
            WCSearchToolStrip.Hide();
            // Child windows, such as record editors, open inside this frame.
            this.IsMdiContainer = true;
            m_AppUpdaterListener = new AppUpdaterEventListener(appUpdater);

            // Assign the next resourceManager to get field specific properties.
            m_ResourceMgr = new ResourceManager(typeof(AppDesktop));
            // Fixed-size slot array; the slots stay null until user tools are loaded into them.
            m_UserTools = new UserToolDefinition[NUM_USERTOOLS];
            AppStatusBar.SetParent(this);
            ActionStatusBar.SetParent(this);

            // Created disabled; 1000 / 4 gives a 250 ms interval, and each tick calls
            // LoadProfileTick once some other code enables the timer.
            m_LoadProfileTimer = new System.Windows.Forms.Timer();
            m_LoadProfileTimer.Enabled = false;
            m_LoadProfileTimer.Interval = (1000 / 4);
            m_LoadProfileTimer.Tick += new System.EventHandler(this.LoadProfileTick);
            clientMetric = new ClientMetrics();

        }  // End public AppDesktop()

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {

                // A second launch exits at once and leaves the running instance alone.
                if (CheckRunningInstance() == true)
                {
                    return;
                }

                // If this is the first instance, launch COM server and host process.
                if (Client.m_bInit == false)
                {
                    int iArg = 0;
                    // The switch is matched case-insensitively, so "-s" and "-S" both suppress the
                    // splash screen; all other arguments are ignored.
                    for (iArg = 0; iArg < args.Length; iArg++)
                    {
                        if (args[iArg].ToUpper() == "-S")
                        {
                            m_bShowSplash = false;
                        }
                    }
                    if (m_bShowSplash == true)
                    {
                        m_SplashScreen = new SplashScreen();
                    }
                    // Client.app is read only after the Client has been constructed, and the
                    // message loop runs on that form until the application exits.
                    Client client = new Client();
                    Application.Run(Client.app);
                }
            }
            catch (Exception exc)
            {
                // No owner window is passed, because the main form may not exist yet when startup
                // fails.
                Utility.DisplayExceptionMsg(exc, null, null, null);
            }

        }  // End Main()

        // Application readonly properties.
        public static string AppDataPath { get { return m_sAppDataPath; } }
        public static string AppProfilesPath { get { return m_sAppProfilesPath; } }
        public static string AppCurrentProfileName
        {
            get
            {
                // Null or empty both fall back to the localized "AppDefaultProfile" name, and that
                // name is cached in the field so later reads skip the lookup.
                if (m_sAppCurrentProfileName == null || m_sAppCurrentProfileName == "")
                {
                    m_sAppCurrentProfileName = m_MessageResourceMgr.GetString("AppDefaultProfile", m_ci);
                }
                return m_sAppCurrentProfileName;
            }
        }
        public static string AppCurrentProfilePath { get { return m_sAppCurrentProfilePath; } }
        public static string ExportConnections { get { return m_sExportConnects; } }
        public string AppName { get { return m_sAppName; } }
        public string AppExePath { get { return m_sAppExePath; } }
        public string UserSettingsFile { get { return m_sUserSettingsFile; } }
        public bool StatusBarVisible
        {
            get
            {
                bool bVisible = false;
                // Reports false when the status bar has not been created.
                if (AppStatusBar != null) bVisible = AppStatusBar.Visible;
                return bVisible;
            }
        }
        public bool StatusBarChecked
        {
            set
            {
                if (ViewStatusBarMenu != null) ViewStatusBarMenu.Checked = value;
            }
        }
        public bool LoggedOn
        {
            get
            {
                bool bLoggedOn = false;
                // Reports false when there is no host session, without asking the session.
                if (m_HostSession != null)
                    bLoggedOn = m_HostSession.LoggedOn;
                return bLoggedOn;
            }
        }

        protected void SaveSettings()
        {
            // Nothing is stored unless both the profile settings and the culture exist; the
            // culture is needed for the resource lookups of the section and key names.
            if (m_ProfileSettings != null && m_ci != null)
            {
                string sOptions = m_SystemResourceMgr.GetString("Options", m_ci);

                // Only these two key names come from resources; the other keys below are literal
                // strings.
                string sViewVELTARIXState = m_SystemResourceMgr.GetString("ViewVELTARIXFixedFieldState", m_ci);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, sViewVELTARIXState, m_nViewVELTARIXFixedFieldState);

                string sViewLinkedFieldsState = m_SystemResourceMgr.GetString("ViewLinkedFieldsState", m_ci);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, sViewLinkedFieldsState, (int)m_eViewLinkedFieldsState);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ViewToolbar", m_bShowToolbarClient);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ViewToolbarWCQuickSearch", m_bShowToolbarWCQuickSearch);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ViewToolbarQuickTools", m_bShowToolbarQuickTools);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ViewToolbarCJKEntry", m_bShowToolbarCJKEntry);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ViewStatusBarState", ViewStatusBarMenu.Checked);

                // Only the Maximized state counts as maximized, so a minimized window is saved as
                // not maximized.
                bool maximized = true;
                if (this.WindowState != FormWindowState.Maximized)
                {
                    maximized = false;
                }
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "AppFrameMaximized", maximized);
                // Size is saved in every state, so when the window is maximized the stored height
                // and width are the maximized ones.
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "AppFrameHeight", this.Size.Height);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "AppFrameWidth", this.Size.Width);
                // User tools and toolbar layout are stored after the frame options, under the same
                // profile settings object.
                SaveUserTools();
                SaveToolbarSettings();
            }
        } // End SaveSettings() method

        internal void SetToolbarLocation(ToolStrip toolStrip, Point ptDefaultPos)
        {
            string sOptions = m_SystemResourceMgr.GetString("Options", m_ci);
            // Reads values written by SaveToolbarSettings(ToolStrip): the parent panel name and an
            // "X,Y" location.
            string sLoc = m_ProfileSettings.GetSetting(sOptions, toolStrip.Name + "Location");
            string sParent = m_ProfileSettings.GetSetting(sOptions, toolStrip.Name + "Parent");
            // The top panel is the parent used when no parent was saved.
            Control parent = toolStripPanelTop;
            if (sParent != null)
            {
                // The saved name is looked up only among the form's direct controls. A missing
                // control, or one that is not a ToolStripPanel, falls back to the top panel, which
                // keeps the cast below valid.
                parent = this.Controls[sParent];
                if (parent == null || parent.GetType() != typeof(ToolStripPanel))
                {
                    parent = toolStripPanelTop;
                }
            }
            // Windows re-sizes a strip in a ToolStripPanel as its items change and joins it to the row at its location.
            // Mono's panel keeps the size a strip had when it joined (an empty ClientToolStrip stayed 12 px wide, all its
            // buttons in the overflow) and makes its rows only as strips join; so the filled strip joins again.
            toolStrip.Size = toolStrip.PreferredSize;
            // Mono's horizontal strip keeps its set height (its preferred height is the least of 0 and its items'), so its
            // least height is its tallest item's, as a Windows strip grows to hold large toolbar icons.
            toolStrip.MinimumSize = new Size(0, toolStrip.Items.Cast<ToolStripItem>().Select(i => i.GetPreferredSize(Size.Empty).Height + i.Margin.Vertical).DefaultIfEmpty(0).Max() + toolStrip.Padding.Vertical);
            // Clearing Parent first forces the strip to leave and rejoin even when the saved panel
            // is the one it already belongs to.
            toolStrip.Parent = null;
            toolStrip.Parent = (ToolStripPanel)parent;

            // For example "120,3" gives (120,3), while "abc,3" throws on parsing and "1,2,3"
            // splits into three parts; both of those keep ptDefaultPos.
            Point ptLoc = ptDefaultPos;
            if (sLoc != null)
            {
                string[] asLoc = sLoc.Split(',');
                if (asLoc != null && asLoc.Length == 2)
                {
                    int iX = 0;
                    int iY = 3;
                    try
                    {
                        iX = int.Parse(asLoc[0]);
                        iY = int.Parse(asLoc[1]);
                        ptLoc = new Point(iX, iY);
                    }
                    catch
                    {
                        // Default will stand.
                    }
                }
            }
            toolStrip.Location = ptLoc;
            // as in a Windows panel, whose rows follow one another, a strip saved below a gap (left by larger icons) rises
            toolStrip.Top = Math.Min(toolStrip.Top, 1 + parent.Controls.Cast<Control>().Where(c => c != toolStrip && c.Visible && c.Bottom < toolStrip.Top).Select(c => c.Bottom).DefaultIfEmpty(toolStrip.Top).Max());
            // as in a Windows panel row, the strip does not cover a strip already placed there (it goes below one of a row
            // above that is taller, as with large toolbar icons), and the panel grows to hold it
            foreach (Control c in parent.Controls)
                if (c != toolStrip && c.Visible && toolStrip.Visible && c.Bounds.IntersectsWith(toolStrip.Bounds))
                    if (c.Top < toolStrip.Top) toolStrip.Top = c.Bottom; else toolStrip.Left = c.Right;
            // The panel's minimum height only grows here, through Math.Max. For example, a minimum
            // of 27 with the strip's bottom at 53 becomes 53; vertical panels are left alone.
            if (toolStrip.Visible && ((ToolStripPanel)parent).Orientation == Orientation.Horizontal)
                parent.MinimumSize = new Size(0, Math.Max(parent.MinimumSize.Height, toolStrip.Bottom));
        }

        private void ToolsMacrosConverttoVersion3MacroFormatMenu_Click(System.Object sender, System.EventArgs e)
        {
            // The dialog runs modally with this form as its owner, and it is disposed on the UI
            // thread once ShowDialog returns.
            MacroConverterDlg frmMacroConverterDlg;
            frmMacroConverterDlg = new MacroConverterDlg(this);
            frmMacroConverterDlg.ShowDialog();
            // left to its finalizer, the form is disposed on the finalizer thread, where its fonts may be finalized already (GDI+ fails)
            frmMacroConverterDlg.Dispose();
        }

        internal void SaveToolbarSettings(ToolStrip toolStrip)
        {
            {
                string sOptions = m_SystemResourceMgr.GetString("Options", m_ci);
                // Writes the "X,Y" text that SetToolbarLocation splits on a comma and parses back.
                string sLoc = toolStrip.Location.X
                    + "," + toolStrip.Location.Y;
                // Reads toolStrip.Parent.Name, so the strip must be attached to a parent at this
                // point.
                m_ProfileSettings.StoreSettingNoWrite(sOptions, toolStrip.Name + "Parent", toolStrip.Parent.Name);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, toolStrip.Name + "Location", sLoc);
            }
        }

        /// <summary>
        /// Every entry is written with a leading comma, so strings from two strips can be joined
        /// directly. For example, items A plus m_sButton, a separator, and B give ",A," + the
        /// localized separator name + ",B". A null or empty strip gives "".
        /// </summary>
        private string BuildToolbarSettingString(ToolStrip toolStrip)
        {
            string sToolbar = "";
            string sSep = m_SystemResourceMgr.GetString("Separator", m_ci);
            if (toolStrip == null ||
                toolStrip.Items == null ||
                toolStrip.Items.Count == 0)
            {
                return "";
            }
            for (int i = 0; i < toolStrip.Items.Count; i++)
            {
                // Separators are matched by exact type, and they are written as the localized
                // "Separator" resource string rather than by item name.
                if (toolStrip.Items[i] != null && toolStrip.Items[i].GetType()
                    == typeof(ToolStripSeparator))
                {
                    sToolbar = sToolbar + "," + sSep;
                }
                else if (toolStrip.Items[i] != null)
                {
                    string sItemName = toolStrip.Items[i].Name;
                    // Items whose names start with SplitJoinToolbars are left out of the saved
                    // layout.
                    if (!sItemName.StartsWith("SplitJoinToolbars"))
                    {
                        string sButton = m_sButton;
                        // Only a trailing m_sButton is removed, so the stored names are menu item
                        // names.
                        if (sItemName.EndsWith(sButton))
                        {
                            sItemName = sItemName.Substring(0, sItemName.Length - sButton.Length);
                        }
                        sToolbar = sToolbar + "," + sItemName;
                    }
                }
            }
            return sToolbar;
        }

        public void SaveToolbarSettings()
        {
            // -1 means a single row. It keeps that value unless the second strip is both enabled
            // and non-empty.
            int toolsSplitIndex = -1;

            if (ClientToolStrip != null &&
                ClientToolStrip.Items != null &&
                ClientToolStrip.Items.Count > 0)
            {
                // When ClientToolStrip is empty, m_sToolbarSetting keeps whatever value it held
                // before and is stored unchanged.
                m_sToolbarSetting = BuildToolbarSettingString(ClientToolStrip);
                if (m_bClientToolStripTwoRows && ClientToolStrip2 != null && ClientToolStrip2.Items != null &&
                    ClientToolStrip2.Items.Count > 0)
                {
                    m_sToolbarSetting += BuildToolbarSettingString(ClientToolStrip2);
                    // The split point counts every item of the first strip, separators and any
                    // SplitJoinToolbars items included, while the string above leaves the
                    // SplitJoinToolbars items out.
                    toolsSplitIndex = ClientToolStrip.Items.Count;
                }
            }

            string sOptions = m_SystemResourceMgr.GetString("Options", m_ci);
            if (m_ProfileSettings != null && sOptions != null)
            {
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ToolbarSetting", m_sToolbarSetting);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ToolbarClientShow2", m_bClientToolStripTwoRows);
                m_ProfileSettings.StoreSettingNoWrite(sOptions, "ToolbarSplitAt", toolsSplitIndex);
            }

            // Each strip's parent and location are saved whether it is visible or not, so all four
            // strips must have parents.
            SaveToolbarSettings(ClientToolStrip);
            SaveToolbarSettings(ClientToolStrip2);
            SaveToolbarSettings(WCSearchToolStrip);
            SaveToolbarSettings(QuickToolsToolStrip);
        }

        public bool ActiveRecordFindNext(string sFind, RichTextBoxFinds eFindSpec)
        {
            bool bFound = false;
            // Returns false, and leaves m_sPreviousFindString unchanged, when there is no record
            // manager or no active record.
            if (m_RecordManager != null)
            {
                CatRecord catRecord = m_RecordManager.GetActiveRecord();
                if (catRecord != null)
                {
                    m_sPreviousFindString = sFind;
                    bFound = catRecord.EditorFindNext(sFind, eFindSpec);
                }
            }
            return bFound;
        }

        public bool ActiveRecordReplaceSelected(string sFind, RichTextBoxFinds eFindSpec, string sReplace)
        {
            bool bReplaced = false;
            // The replace string is remembered even when there is no active record to replace in.
            m_sPreviousReplaceString = sReplace;
            if (m_RecordManager != null)
            {
                CatRecord catRecord = m_RecordManager.GetActiveRecord();
                if (catRecord != null)
                {
                    bReplaced = catRecord.EditorReplace(sFind, eFindSpec, sReplace);
                    // The dialog receives the record's count before that count is reset below, so
                    // after a failed replace the dialog still shows the last count while the
                    // record restarts from -1.
                    if (m_FindReplaceDlg != null)
                        m_FindReplaceDlg.ReplaceCount = catRecord.EditorReplaceCount;

                    if (bReplaced == false)
                    {
                        catRecord.EditorReplaceCount = -1;
                    }
                }
            }
            return bReplaced;
        }

        public int ActiveRecordReplaceAll(string sFind, string sReplace, RichTextBoxFinds eFindSpec)
        {
            int replaceCount = 0;
            if (m_RecordManager != null)
            {
                CatRecord catRecord = m_RecordManager.GetActiveRecord();
                // Without an open find/replace dialog nothing is replaced, and the method returns
                // 0.
                if (catRecord != null && m_FindReplaceDlg != null)
                {
                    // The dialog's count is set to -1 first, so a replace-all that throws leaves
                    // it cleared instead of showing a stale count.
                    m_FindReplaceDlg.ReplaceCount = -1;
                    replaceCount = catRecord.EditorReplaceAll(sFind, sReplace, eFindSpec);
                    m_FindReplaceDlg.ReplaceCount = catRecord.EditorReplaceCount;
                    // The record's count is reset to -1 only after a replace-all that changed
                    // something, once the dialog has copied it.
                    if (replaceCount > 0)
                    {
                        catRecord.EditorReplaceCount = -1;
                    }
                }
            }
            return replaceCount;
        }

        // Connex Client VELTARIX Connexion Menu Items.
        public void FileLogonMenu_Click(Object sender, EventArgs e)
        {
            try
            {
                // A disabled menu item blocks the logon even when this handler is reached through
                // a shortcut or a direct call.
                if (!this.MenuItemEnabled(this.FileLogonMenu))
                    return;
                Logon();
            }
            catch (Exception exc)
            {
                Utility.DisplayExceptionMsg(exc, this, AppName, null);
            }
            finally
            {
                // Restores the default cursor even when Logon throws, because Logon sets the wait
                // cursor around its dialogs.
                Cursor.Current = Cursors.Default;
            }
        } // End FileLogonMenu_Click() method.

        public void Logon()
        {
            if (!LoggedOn)
            {
                Utility.StartLogEvent("Logon");
                // With no access method chosen, the user is sent to the Access page of the options
                // dialog.
                if (m_Options.AccessPageAccessMethod == null || m_Options.AccessPageAccessMethod == "")
                {
                    string sMessage = m_MessageResourceMgr.GetString("NoAccessMethodChosen", m_ci);
                    MessageBox.Show(this, sMessage, AppName);
                    // Call set options dlg with Access page displayed.
                    Cursor.Current = Cursors.WaitCursor;
                    ShowOptionsDialog(OptionsDlg.enumTabPages.eAccess);
                    Cursor.Current = Cursors.Default;
                }
                // The same test is made again on purpose, so the logon dialog opens only if the
                // options dialog left a method set.
                if (m_Options.AccessPageAccessMethod != null && m_Options.AccessPageAccessMethod != "")
                {
                    OnlineLogonDlg frmOnlineLogonDlg = new OnlineLogonDlg(this);
                    if (frmOnlineLogonDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        DialogResult dlgResult = DialogResult.Yes;
                        // Users with the developer-choice option who pick a method other than
                        // "Dev" or "DevChoose" must confirm before going on; answering No ends the
                        // logon without contacting the host.
                        if (m_Options.AccessPageDisplayDevChoice &&
                            m_Options.AccessPageAccessMethod != "Dev" &&
                            m_Options.AccessPageAccessMethod != "DevChoose")
                        {
                            dlgResult = MessageBox.Show
                                (this,
                                "You are profiled to access Development Environments and \n" +
                                "are trying to logon to Production. \n\n" +
                                "Are you sure you want to continue?",
                                AppName,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1
                                );
                        }
                        if (dlgResult == DialogResult.Yes)
                        {
                            // Processes pending window messages before the blocking host logon
                            // starts.
                            Application.DoEvents();
                            string sAutho = frmOnlineLogonDlg.Authorization;
                            string sPassword = frmOnlineLogonDlg.Password;
                            string sAuthoLevel = frmOnlineLogonDlg.ShortAuthoLevel;
                            // Messages are shown, because this path is interactive.
                            Logon(sAutho, sPassword, sAuthoLevel, true);
                        }
                    }
                }
            }
            Utility.StopLogEvent("Logon", "");
        }

        public bool Logon(string sAutho, string sPassword, string sAuthoLevel, bool bDisplayMessages)
        {
            bool retVal = false;
            if (m_HostSession != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                // sAuthoLevel is passed by reference, but anything the session writes back stays
                // in this method; the record manager takes m_UserInfo.AuthoLevel instead.
                retVal = m_HostSession.Logon(sAutho, sPassword, ref sAuthoLevel, bDisplayMessages);
                // The record manager is updated only after a successful logon, and only when both
                // it and the user info exist.
                if (retVal && m_RecordManager != null && m_UserInfo != null)
                {
                    m_RecordManager.LogonAuthoLevel = m_UserInfo.AuthoLevel;
                    m_RecordManager.LoggedOn = true;
                }
                Cursor.Current = Cursors.Default;
            }
            // Returns false when there is no host session.
            return retVal;
        }

        private bool AutoLogon(bool bDisplayMessages)
        {
            bool success = false;
            string sAutho = null;
            string sPassword = null;
            string sAuthoLevel = "default";
            GetDefaultAuthoPassword(ref sAutho, ref sPassword, ref sAuthoLevel);
            // When either stored credential is missing, the interactive logon is used, and this
            // method returns false on that path whatever its outcome; callers can read LoggedOn
            // instead.
            if (sAutho == null || sAutho == "" || sPassword == null || sPassword == "")
            {
                Logon();
            }
            else
            {
                success = Logon(sAutho, sPassword, sAuthoLevel, bDisplayMessages);
            }
            return success;
        }

        private void GetDefaultAuthoPassword(ref string sAutho, ref string sPassword, ref string sAuthoLevel)
        {
            string sEncrypted = "";
            // All three outputs are reset first, so the caller's earlier values never leak
            // through.
            sAutho = "";
            sPassword = "";
            sAuthoLevel = "default";
            // Credentials stored in the local bibliographic database come first; the options'
            // default authorization is read only when that source lacks an authorization or a
            // password.
            m_LocalDbUI.m_LocalDBBib.GetAuthenticationInfo(ref sAutho, ref sPassword);
            if (sAutho == null || sAutho == "" || sPassword == null || sPassword == "")
            {
                // The encrypted form is read but not passed back, and the authorization level
                // always stays "default".
                m_Options.GetDefaultAuthorization(out sEncrypted, out sAutho, out sPassword);
            }
        } // End GetDefaultAuthoPassword

        public void FileLogoffMenu_Click(Object sender, EventArgs e)
        {
            try
            {
                // A disabled logoff item makes the click do nothing.
                if (!this.MenuItemEnabled(this.FileLogoffMenu))
                    return;
                this.Logoff(true, false);
            }
            catch (Exception exc)
            {
                Utility.DisplayExceptionMsg(exc, this, AppName, null);
            }
        } // End FileLogoffMenu_Click() method.

        public void CatalogingSearchWorldcatMenu_Click(Object sender, EventArgs e)
        {
            LaunchCatalogingSearchWorldcatMenu();
        }

        private void LaunchCatalogingSearchWorldcatMenu()
        {
            try
            {
                if (!this.MenuItemEnabled(this.CatalogingSearchWorldCatMenu))
                    return;
                // Not being logged on triggers an interactive logon, and the search proceeds only
                // if that logon succeeds.
                if (!LoggedOn)
                    Logon();

                if (LoggedOn)
                {
                    // Display the Search WorldCat dialog to get the query and database choice.
                    SearchWorldCatDlg dlgSearchWorldCat = new SearchWorldCatDlg(this);
                    // Starts as OK with bFirstSearch set and no hits, so the loop always runs at
                    // least once.
                    DialogResult searchresult = DialogResult.OK;
                    long hits = 0;
                    bool bProceed = false;
                    bool bFirstSearch = true;
                    bool bSearchingToUpdate = false;

                    // The dialog reopens after a search with no hits, or after a command-line scan
                    // whose Browse returned false. It stops on Cancel, on any hit count of 1 or
                    // more, on a successful browse, on an unknown query type, and on any result
                    // other than OK.
                    while (searchresult != DialogResult.Cancel && ((bFirstSearch && hits < 1) || (bSearchingToUpdate && !bProceed)))
                    {
                        // Each pass clears the flags, so only the branch taken this time can keep
                        // the loop going.
                        bFirstSearch = false;
                        bSearchingToUpdate = false;
                        hits = 0;
                        bProceed = true;//For Searchs that are not scans
                        // The same dialog object is reused, so the user's previous entries carry
                        // into the next pass.
                        searchresult = dlgSearchWorldCat.ShowDialog(this);
                        if (searchresult == DialogResult.OK)
                        {
                            Application.DoEvents();
                            // With no host session, an OK leaves every flag false, and the loop
                            // ends.
                            if (m_HostSession != null)
                            {
                                HostQuery hostQuery = new HostQuery();
                                Cursor.Current = Cursors.WaitCursor;
                                // These search options are reset before each search; only the
                                // results-list choice and the SCIPIO flag come from the dialog.
                                m_eWCSearchResultsListChoice = dlgSearchWorldCat.SearchResultsChoice;
                                m_bWCSearchDisplayIRsOnSingleHit = false;
                                m_bWCSearchIncludeIRIndexes = false;
                                m_bWCSearchSCIPIOOnly = dlgSearchWorldCat.ScipioOnly;
                                m_bWCSearchGLIMIR = false;
                                switch (dlgSearchWorldCat.QueryType)
                                {
                                    case queryType.commandLine:
                                        // A command-line scan goes to Browse and skips the search
                                        // below; a plain command line is searched instead.
                                        if (dlgSearchWorldCat.ScanOnCommandLine)
                                        {
                                            //We should view the scan in the scan dialog
                                            bSearchingToUpdate = true;

                                            bProceed = m_HostSession.Browse(databaseId.oluc, dlgSearchWorldCat.QueryToSend, dlgSearchWorldCat.BrowseIndex, true);

                                            break;
                                        }
                                        else
                                        {
                                            bFirstSearch = true;
                                        }

                                        hostQuery.InitializeWCCommand(dlgSearchWorldCat.QueryToSend);
                                        hits = m_HostSession.Search(databaseId.oluc, hostQuery, true);
                                        break;
                                    case queryType.keyword:
                                        // Keyword searches, like command-line searches, reopen the
                                        // dialog while there are no hits; for example, 0 hits
                                        // shows the dialog again, and 5 hits ends the loop.
                                        bFirstSearch = true;

                                        hostQuery.InitializeWCKeyword(
                                            dlgSearchWorldCat.GetKeywordList,
                                            dlgSearchWorldCat.KeywordCatSrcQual,
                                            dlgSearchWorldCat.KeywordLangQual,
                                            dlgSearchWorldCat.KeywordFTQual,
                                            dlgSearchWorldCat.KeywordMFQual,
                                            dlgSearchWorldCat.KeywordYearsQual,
                                            dlgSearchWorldCat.KeywordInternetQual,
                                            dlgSearchWorldCat.KeywordMatTypeQual,
                                            dlgSearchWorldCat.QueryToSend);
                                        hits = m_HostSession.Search(databaseId.oluc, hostQuery, true);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    } // End while loop.
                }  // End if (LoggedOn) block
            }
            catch (Exception exc)
            {
                Utility.DisplayExceptionMsg(exc, this, AppName, null);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        } // End CatalogingSearchWorldcatMenu_Click() method.

        // Handle Closing event.
        private bool CanCloseApp()
        {
            //This is for connex Metric purposes
            ConnexMetric metrics;

            // closed becomes true only when the macro handler allows closing or a logoff succeeds;
            // canClose is a veto that blocks the logoff prompt and the backups.
            bool closed = false;
            bool canClose = true;
            if (m_Oml != null)
            {
                // A CanClose value of 0 from the macro handler vetoes the close, and the macro
                // toolbar stays as it is.
                if (m_Oml.CanClose == 0)
                {
                    canClose = false;
                }
                else
                {
                    HideMacroToolbar();
                    closed = true;
                }
            }
            // Cancelled record windows veto the close even after the macro handler has agreed.
            if (m_RecordManager != null && m_RecordManager.CloseWindowsCanceled)
            {
                canClose = false;
                closed = false;
            }
            if (LoggedOn)
            {
                if (canClose)
                {
                    string sMessage = m_MessageResourceMgr.GetString("ExitLogoffPrompt", m_ci);
                    DialogResult result = MessageBox.Show(this, sMessage, AppName,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question);
                    // Answering No keeps the session and the application open.
                    if (result == DialogResult.Yes)
                    {
                        closed = Logoff(true, false);
                    }
                    else
                    {
                        closed = false;
                    }
                }
            } // End if (LoggedOn)
            if (canClose)
            {
                if (closed)
                {
                    // BackupChoice holds an enum member's name as a string, so it is compared with
                    // ToString of each member.
                    if (m_Options.BackupChoice == BackupChoiceEnum.eNoBackup.ToString())
                    {
                        // Do nothing.
                    }
                    else if (m_Options.BackupChoice == BackupChoiceEnum.eBackupToOther.ToString())
                    {
                        // Here each default file is backed up into its own directory, and the MCS
                        // bibliographic file is included only when that catalog menu is enabled.
                        m_LocalDbUI.m_LocalDBBib.BackupFile(m_LocalFileManager.DefaultBibFile, Path.GetDirectoryName(m_LocalFileManager.DefaultBibFile));
                        m_LocalDbUI.m_LocalDBAuth.BackupFile(m_LocalFileManager.DefaultAuthFile, Path.GetDirectoryName(m_LocalFileManager.DefaultAuthFile));
                        m_LocalDbUI.m_LocalDBBibCD.BackupFile(m_LocalFileManager.DefaultBibCDFile, Path.GetDirectoryName(m_LocalFileManager.DefaultBibCDFile));
                        m_LocalDbUI.m_LocalDBAuthCD.BackupFile(m_LocalFileManager.DefaultAuthCDFile, Path.GetDirectoryName(m_LocalFileManager.DefaultAuthCDFile));
                        if (m_Options.MSCatMenuEnable)
                        {
                            m_LocalDbUI.m_LocalDBBibMCS.BackupFile(m_LocalFileManager.DefaultBibMCSFile, Path.GetDirectoryName(m_LocalFileManager.DefaultBibMCSFile));
                        }
                    }
                    else if (m_Options.BackupChoice == BackupChoiceEnum.eBackupToSame.ToString())
                    {
                        // Here every default file goes to the single m_Options.BackupPath
                        // directory.
                        m_LocalDbUI.m_LocalDBBib.BackupFile(m_LocalFileManager.DefaultBibFile, m_Options.BackupPath);
                        m_LocalDbUI.m_LocalDBAuth.BackupFile(m_LocalFileManager.DefaultAuthFile, m_Options.BackupPath);
                        m_LocalDbUI.m_LocalDBBibCD.BackupFile(m_LocalFileManager.DefaultBibCDFile, m_Options.BackupPath);
                        m_LocalDbUI.m_LocalDBAuthCD.BackupFile(m_LocalFileManager.DefaultAuthCDFile, m_Options.BackupPath);
                        if (m_Options.MSCatMenuEnable)
                        {
                            m_LocalDbUI.m_LocalDBBibMCS.BackupFile(m_LocalFileManager.DefaultBibMCSFile, m_Options.BackupPath);
                        }
                    }
                }
            }// End if (canClose) block as a result of logoff.
            if (closed)
            {

                //These are for Connex Metric Purposes
                var profileDirs = Directory.GetDirectories(AppProfilesPath);
                metrics = new ConnexMetric
                {
                    BibFiles = m_LocalFileManager.BibFiles.Count,
                    AuthFiles = m_LocalFileManager.AuthFiles.Count,
                    BibCDFiles = m_LocalFileManager.BibCDFiles.Count,
                    AuthCDFiles = m_LocalFileManager.AuthCDFiles.Count,
                    ProfileName = AppCurrentProfileName,
                    ProfileCount = profileDirs.Length
                };
                // Fire-and-forget: closing does not wait for the metrics post, and any failure of
                // that task is not seen here.
                Task.Run(() => clientMetric.PostFileManagerClientMetricAsync("LocalFileAndProfileData", metrics, m_UserInfo));

                if (m_Z3950Search != null && m_Z3950Search.Connected)
                {
                    DisconnectZ3950(); //Without this the app was leaving hanging process running in memory
                }

            }// End if (closed) block for backup actions.
            return closed;
        } // End CanCloseApp() method.

        private void AppDesktop_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Dialog settings, profile settings and options are saved before CanCloseApp is asked,
            // so they are saved even when the close is then cancelled.
            m_DialogSettings.Serialize(false);
            SaveSettings();
            m_Options.Save(/*isClosing*/ true);
            if (!CanCloseApp())
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
                // COM cleanup runs only when the close goes ahead.
                ComCleanup();
            }
        } // End AppDesktop_Closing() method.

        public void FileExitMenu_Click(Object sender, EventArgs e)
        {
            try
            {
                if (!this.MenuItemEnabled(this.FileExitMenu))
                    return;
                // The close checks run here before Close is called.
                if (CanCloseApp())
                {
                    // ComCleanup guards itself with m_bComCleanupDone, so calling it here after
                    // another close path has already run it does nothing more.
                    this.Close();
                    //Kill any running instances of the application.
                    ComCleanup();
                    Application.Exit();
                }
            }
            catch (Exception exc)
            {
                Utility.DisplayExceptionMsg(exc, this, AppName, null);
            }
        } // End FileExitMenu_Click() method.

        /// <summary>
        /// Set on the first ComCleanup call, so every later call returns at once.
        /// </summary>
        private bool m_bComCleanupDone = false;

        private void ComCleanup()
        {
            if (m_bComCleanupDone)
            {
                return;
            }
            // The flag is set before the work, so a throw partway through is not retried by a
            // later call.
            m_bComCleanupDone = true;
            if (m_Oml != null)
            {
                m_Oml = null; // Release.
            }
            // The Client is disposed, and the COM service process is killed when one was started.
            Client.Dispose();
            if (_comServiceProcess != null)
            {
                _comServiceProcess.Kill();
            }
        }


        private void ToolsMacrosManageMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!this.MenuItemEnabled(this.ToolsMacrosManageMenu))
                    return;
                if (m_Oml != null)
                {
                    IntPtr ip = m_Oml.MacroHandler();
                    // A zero handle, or any platform other than Win32NT, leaves the window order
                    // unchanged, because SetForegroundWindow is a Win32 call.
                    if (ip != IntPtr.Zero && Environment.OSVersion.Platform == PlatformID.Win32NT)
                        SetForegroundWindow(ip);
                }
            }
            catch (Exception exc)
            {
                Utility.DisplayExceptionMsg(exc, this, AppName, null);
            }
        }  // End ToolsMacrosManageMenu_Click() method.

        private void HelpAboutVELTARIXConnexionClientMenu_Click(Object sender, EventArgs e)
        {
            try
            {
                if (!this.MenuItemEnabled(this.HelpAboutVELTARIXConnexionClientMenu))
                    return;
                AboutBoxDlg dlgAboutOcls = new AboutBoxDlg(this);
                // The about box receives the current profile's path as its user data.
                dlgAboutOcls.UserData = AppCurrentProfilePath;
                dlgAboutOcls.ShowDialog(this);
            }
            catch (Exception exc)
            {
                Utility.DisplayExceptionMsg(exc, this, AppName, null);
            }
        } // End HelpAboutVELTARIXConnexionClientMenu_Click() method.


        private void ClearMenuLabels()
        {
            // Work around to try to eliminate user localization problem.
            FileMenu.Text = "";
            // The top-level menus show no caption until their text is assigned again.
            CatalogingMenu.Text = "";
            AuthoritiesMenu.Text = "";
            EditMenu.Text = "";
            ActionMenu.Text = "";
            BatchMenu.Text = "";
            ViewMenu.Text = "";
            ToolsMenu.Text = "";
            WindowMenu.Text = "";
            HelpMenu.Text = "";
            VELTARIXMenu.Text = "";
            MCSCatalogingMenu.Text = "";
            ECSCatalogingMenu.Text = "";
            MergeMenu.Text = "";
        }
    }// End AppDesktop class.
} // End Connex namespace.
