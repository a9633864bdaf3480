using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using DataLib;
using static DataLib.Db;
using MacroEventLib;
using Remoting;
using OptionsLib;
using UtilityLib;
using Z3950SearchLib;
using System.Linq;
using System.Threading.Tasks;
using CatRecordLib;

namespace Connex
{
	/// <summary>
	/// This is the Connex main window
	/// </summary>
	internal partial class AppDesktop : System.Windows.Forms.Form
	{

		#region form methods

		/// <summary>
		/// Initiates a Z39.50 search
		/// </summary>
		private void ExecuteZ3950Search()
		{

			// m_Z3950Search is set to null after a cancelled search, so once that happens this
			// does nothing until the object is created again.
			if (MenuItemEnabled(ToolsZ3950SearchMenu) && m_Z3950Search != null)
			{

				string sResult = "";
				string sErrMessages = "";
				int nHits = 0;

				if (m_Z3950Search != null)
				{

					Z3950SearchLib.Z3950Search.Z3950SearchResult eResult =
						m_Z3950Search.Search(m_Options.ZDatabaseName,
						this, ref sResult, ref nHits, ref sErrMessages);

					// Update saved Z39.50 search history
					m_Options.ZSavedSearches = m_Z3950Search.SavedSearches;

					if (sErrMessages != null && sErrMessages.Length > 0)
					{
						MessageBox.Show(this, sErrMessages, AppName);
					}

					// Only a single hit is loaded as a workform. With several hits the user is
					// only told about it, and nothing is opened.
					if (eResult == Z3950Search.Z3950SearchResult.Hits && nHits >= 1)
					{

						if (nHits > 1)
						{
							if (m_MessageResourceMgr != null)
							{
								string sZMultipleRecordsFound = m_MessageResourceMgr.GetString("Z3950MultipleRecordsFound", m_ci);
								if (sZMultipleRecordsFound != null)
								{
									System.Windows.Forms.MessageBox.Show(this, sZMultipleRecordsFound, AppName);
								}
							}
						}
						else
						{

							if (sResult != null && m_RecordManager != null)
							{
								Cursor.Current = Cursors.WaitCursor;
								// The false and true arguments are passed to
								// RecordManager.AddWorkformFromString; their meaning comes from
								// its signature, not from this code.
								MarcRecord mrcRecord = m_RecordManager.AddWorkformFromString(sResult, false, true, m_Options.DefaultBibMyStatus);

								// Mark it so it won't generate any automatic searches.
								if (mrcRecord != null)
								{
									mrcRecord.NewImport = false;
								}

								// The above call to AddWorkform might somehow have reset the cursor,
								// so set it back here just to be safe.
								Cursor.Current = Cursors.Default;
							}
						}

					}
					else if (eResult == Z3950Search.Z3950SearchResult.NoHits)
					{
						string sNoMatches;

						// Unlike the multiple-hits branch, this does not check
						// m_MessageResourceMgr or the returned string for null.
						sNoMatches = m_MessageResourceMgr.GetString("NOHITS", m_ci);
						System.Windows.Forms.MessageBox.Show(this, sNoMatches, AppName);
					}
					else if (eResult == Z3950Search.Z3950SearchResult.Cancel)
					{
						// Our Z searching object needs to be simply destroyed and recreated.
						// This is due to an apparent bug in the Microsoft Z3950 client control.
						// It will not operate correctly after a forced cancel request;
						// even the normal GetInfo calls will fail.
						m_Z3950Search = null;
					}
				}
			}
		}

		/// <summary>
		/// Launch active LF ZENDATRA file search
		/// </summary>
		private void LaunchSearchZENDATRA()
		{
		}

		/// <summary>
		/// Launch active LF ZENDATRA file search using a local file
		/// </summary>
		public void LaunchSearchZENDATRALocalSaveFile()
		{
		}

		/// <summary>
		/// Launches a separate thread with Handprinting Book browsing
		/// </summary>
		private void LaunchBrowseZENDATRA()
		{
		}

		/// <summary>
		/// Add a workform to the record manager from a local file.
		/// </summary>
		/// <param name="eType">An enumeration indicating the type of workform to be
		/// added (e.g., book, csound, or merge)</param>
		/// <param name="sFilename">The name of the file from which to create the new workform</param>
		/// <param name="dbType">The database type to which the workform should be assigned</param>
		internal bool AddWorkform(Utility.RecordMediaType eType, string sFilename, Db.Type dbType)
		{
			bool bSuccess = false;

			// Create the record manager if it doesn't already exist.
			if (m_RecordManager == null)
			{
				m_RecordManager = new RecordManager(this, m_Options);
			}

			// Runs on every call, even when the record manager already existed, so it picks up the
			// current options.
			InitRecordManager();

			// Initialize the skipping of requiring the NUC symbol
			bool bSkipNUCSymbol = false;

			// For workform creation, check for NUC symbol.
			if (eType == Utility.RecordMediaType.NameAuthority || eType == Utility.RecordMediaType.SubjectAuthority)
			{
				// If logged on, ask whether to skip
				if (LoggedOn)
				{
					if (m_RecordManager.NUCSymbol != null && m_RecordManager.NUCSymbol != "")
					{
						// No need to skip, if NUC exists.
					}
					else
					{
						string sAuthWFNoNUCWarn = m_MessageResourceMgr.GetString("AuthWFNoNUCWarn", m_ci);
						DialogResult drResult = System.Windows.Forms.MessageBox.Show(this, sAuthWFNoNUCWarn, AppName, MessageBoxButtons.YesNo);
						// Any answer other than No, including closing the box, means the NUC check
						// is not skipped. Nothing here asks again, so the workform is created even
						// without a NUC.
						if (drResult != System.Windows.Forms.DialogResult.No)
						{
							// Don't skip.
						}
						else
						{
							// Skipping.
							bSkipNUCSymbol = true;
						}
					}
				}
				else
				{
					// Not logged on, just warning message.

					// Repeat the warning until got a valid NUC, or skipped.
					while (!bSkipNUCSymbol && (m_RecordManager.NUCSymbol == null || m_RecordManager.NUCSymbol == ""))
					{
						string sNeedNUC = m_MessageResourceMgr.GetString("NeedNUC", m_ci);
						System.Windows.Forms.MessageBox.Show(this, sNeedNUC, AppName);

						// Give option of skipping here, in case something goes wrong.
						if (!ShowOptionsDialog(Connex.OptionsDlg.enumTabPages.eGeneral))
						{
							bSkipNUCSymbol = true;
						}
					}
				}
			}
			else
			{
				// For workform creation, check for NUC, HLC, and institution symbol.
				while (!bSkipNUCSymbol && (m_RecordManager.HoldingLibrary == null || m_RecordManager.HoldingLibrary == "" ||
					m_RecordManager.InstSymbol == null || m_RecordManager.InstSymbol == ""))
				{
					string sNeedHLCandInst = m_MessageResourceMgr.GetString("NeedHLCandInst", m_ci);
					System.Windows.Forms.MessageBox.Show(this, sNeedHLCandInst, AppName);

					// Give option of skipping here, in case something goes wrong.
					if (!ShowOptionsDialog(Connex.OptionsDlg.enumTabPages.eGeneral))
					{
						bSkipNUCSymbol = true;
					}
				}
			}

			// Skipping the check here means no workform is created at all, and the method returns
			// false.
			if (!bSkipNUCSymbol)
			{
				// Recording is paused while the workform is added so events raised while it is
				// built are not logged. A single OpenWorkform event is raised below instead.
				if (m_Oml != null && m_Oml.Recording == (short)Macro.MacroOn)
				{
					m_RecordManager.MacroRecordingPaused = true;
				}

				string sFullPath = sFilename;
				// The workform file is resolved relative to the executable folder. The plain name
				// is kept for the macro switch below.
				if (m_sAppExePath != null)
				{
					sFullPath = m_sAppExePath + "/" + sFilename;
				}

				bSuccess = m_RecordManager.AddWorkform(eType, sFullPath, dbType);

				// Generate a macro log event.  Do this here so we can avoid duplicate
				// events when running a macro or script.  All others should go through this
				// routine.
				if (m_Oml != null && m_Oml.Recording == (short)Macro.MacroOn)
				{
					MacroEventLib.MacroCookie cookie = null;
					string sAttributes = "";

					cookie = new MacroEventLib.MacroCookie("OpenWorkform", null);

					// The macro parameter is a short code for each media type. Authority workforms
					// are told apart by their template file name. Any type or file without a code
					// gets no macro event.
					switch (eType)
					{
						case Utility.RecordMediaType.Books:
							cookie.AddParameter("bks", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.Serials:
							cookie.AddParameter("cnr", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.VisualMaterials:
							cookie.AddParameter("vis", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.Maps:
							cookie.AddParameter("map", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.ComputerFiles:
							cookie.AddParameter("rec", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.SoundRecordings:
							cookie.AddParameter("sco", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.Unknown:
							cookie.AddParameter("com", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.MixedMaterials:
							cookie.AddParameter("mix", MacroCookie.Type.String);
							break;
						case Utility.RecordMediaType.SubjectAuthority:
							switch (sFilename)
							{
								case "WorkformNameBlank.xml":
									cookie.AddParameter("abl", MacroCookie.Type.String);
									break;
								case "WorkformNameConference.xml":
									cookie.AddParameter("acn", MacroCookie.Type.String);
									break;
								case "WorkformNameCorporate.xml":
									cookie.AddParameter("acr", MacroCookie.Type.String);
									break;
								case "WorkformNameFamily.xml":
									cookie.AddParameter("afa", MacroCookie.Type.String);
									break;
								case "WorkformNameGeographics.xml":
									cookie.AddParameter("age", MacroCookie.Type.String);
									break;
								case "WorkformNameNameTitle.xml":
									cookie.AddParameter("ant", MacroCookie.Type.String);
									break;
								case "WorkformNamePersonal.xml":
									cookie.AddParameter("apn", MacroCookie.Type.String);
									break;
								case "WorkformNameSeries.xml":
									cookie.AddParameter("asr", MacroCookie.Type.String);
									break;
								case "WorkformNameUniformTitle.xml":
									cookie.AddParameter("aut", MacroCookie.Type.String);
									break;
								default:
									cookie = null;
									break;
							}
							break;
						default:
							cookie = null;
							break;
					}

					m_RecordManager.MacroRecordingPaused = false;

					if (cookie != null)
					{

						if (sAttributes != "")
						{
							cookie.AddParameter(sAttributes, MacroCookie.Type.String);
						}

						m_RecordManager.MacroRecordingPaused = false;
						MacroEventArgs e = new MacroEventArgs(cookie);
						m_MacroEvent(this, e);
					}
				}
			}

			return bSuccess;

		}

		internal bool DeriveNewZENDATRARecord(bool bFixedFields, bool bDisplayMessages)
		{
			return false;
		}

		/// <summary>
		/// Launches the ZENDATRA Show By Status menu selection
		/// </summary>
		private void LaunchZENDATRAShowByLocalSaveFileStatusMenu()
		{
			// As the Cataloging twin: statistics of the default ZENDATRA local save file.
			try
			{
				if (!MenuItemEnabled(HandPressBookShowByLocalSaveFileStatusMenu)) return;
				Cursor.Current = Cursors.WaitCursor;
				LaunchLFHPBStatisticsDlg(m_LocalDbUI.m_LocalDBBibZENDATRA.m_sCurrentDefault, false);
			}
			catch (System.Exception except)
			{
				MessageBox.Show(this, except.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Launches the ZENDATRA Statistics menu selection
		/// </summary>
		public void LaunchLFHPBStatisticsDlg(string sFileName, bool bReadOnly)
		{
			// As LaunchLFBibStatisticsDlg, over the ZENDATRA local save file.
			ConnexionUISchema.byStatusSingle[] StatusCommon;
			DataLib.Db.byStatusDouble[] StatusKeyValues;
			int nStatusKeyValues;
			Cursor.Current = Cursors.WaitCursor;
			bool bStatus = m_LocalDbUI.m_LocalDBBibZENDATRA.GetStatistics(sFileName, out StatusCommon,
				out StatusKeyValues, out nStatusKeyValues);
			Cursor.Current = Cursors.Default;
			if (true == bStatus)
			{
				LFHPBStatisticsDlg statsDlg = new LFHPBStatisticsDlg(this, sFileName, bReadOnly,
					StatusCommon, StatusKeyValues, nStatusKeyValues);
				DialogResult statsDlgResult = statsDlg.ShowDialog(this);
				if ((!bReadOnly) && (statsDlgResult == DialogResult.OK))
				{
					m_LocalDbUI.m_LocalDBBibZENDATRA.Search(statsDlg.IndexList, statsDlg.TermList,
						statsDlg.OperatorList, null, true, true);
				}
			}
		}

		public void LaunchBatchEnterBibZENDATRASearchKeys(IWin32Window owner, string sFile)
		{
			BatchEnterSearchKeysDlg dlg = new BatchEnterSearchKeysDlg(this, DataLib.LocalFileBase.Type.BibZENDATRA, sFile);
			dlg.ShowDialog(owner);
		}

		/// <summary>
		/// Launches the batch processing feature
		/// </summary>
		public void LaunchProcessBatch()
		{
			LaunchProcessBatch(LocalFileBase.Type.Unknown);
		}

		/// <summary>
		/// Launches the batch processing feature
		/// </summary>
		public void LaunchProcessBatch(LocalFileBase.Type lfType)
		{
			ConnexMetric metric;
			try
			{
				BatchLaunchDlg dlgLaunch = new BatchLaunchDlg(this, lfType);
				if (dlgLaunch.ShowDialog(this) == DialogResult.OK)
				{
					BatchProcess bprocess = new BatchProcess(this, dlgLaunch.FilesToProcess,
						dlgLaunch.ProcessSearches, dlgLaunch.ProcessActions,
						dlgLaunch.CheckDateReplaced, dlgLaunch.ProcessExports,
						dlgLaunch.ProcessLabels, dlgLaunch.BibOrder,
						dlgLaunch.AuthOrder, dlgLaunch.ApplyBibMyStatus,
						dlgLaunch.BibMyStatusToApply, dlgLaunch.ApplyAuthMyStatus,
						dlgLaunch.AuthMyStatusToApply, dlgLaunch.ApplyBibCD,
						dlgLaunch.ApplyAuthCD);

					metric = new ConnexMetric
					{
						BatchSearch = dlgLaunch.ProcessSearches ? 1 : 0,
						BatchAction = dlgLaunch.ProcessActions ? 1 : 0,
						BatchExport = dlgLaunch.ProcessExports ? 1 : 0,
						BatchLabelPrinting = dlgLaunch.ProcessLabels ? 1 : 0 
					};
					// The metric is posted without waiting, so a slow or failing metrics call does
					// not hold up the batch. Its result and any exception are not observed here.
					Task.Run(() => clientMetric.PostClientMetricAsync("BatchProcessLaunch", metric, m_UserInfo));

					// When an upload has to run first, that upload is given bprocess and is
					// expected to start the batch. Starting it here as well would process the
					// batch twice.
					if (!StartUploadOnAction(BatchProcessBatchMenu.Name, bprocess))
					{
						// Nothing to upload, so just start the batch process.
						bprocess.ProcessBatch();
					}

				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				// Batch mode is cleared even when the dialog is cancelled or an exception is
				// shown, so the UI does not stay in batch state.
				HostUI.BatchMode = false;
			}
		}

		/// <summary>
		/// Launches the ZENDATRA Show By Status menu selection
		/// </summary>
		private void LaunchHandPressBookShowByOnlineSaveFileStatusMenu()
		{
			// As LaunchCatalogingShowByOnlineSaveFileStatusMenu, over the ZENDATRA online save file.
			try
			{
				if (!MenuItemEnabled(HandPressBookShowByOnlineSaveFileStatusMenu))
					return;
				this.Refresh();
				if (!LoggedOn)
					Logon();
				if (LoggedOn)
				{
					Application.DoEvents();
					Cursor.Current = Cursors.WaitCursor;
					ConnexionUISchema.byStatusSingle[] statuses = null;
					ConnexionUISchema.byStatusDouble pair = null;
					bool bResult = m_HostSession.ShowByStatus(ConnexionUISchema.databaseId.zendatraSave, true, out statuses, out pair);
					Cursor.Current = Cursors.Default;
					if (bResult)
					{
						SavefileZENDATRAShowByStatusDlg dlg = new SavefileZENDATRAShowByStatusDlg(this, statuses, pair);
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							Application.DoEvents();
							Cursor.Current = Cursors.WaitCursor;
							if (m_HostSession != null)
							{
								HostQuery query = new HostQuery();
								query.Initialize(dlg.QueryList, HostQuery.IndexType.eHandPressBookSaveFile, true);
								m_HostSession.Search(ConnexionUISchema.databaseId.zendatraSave, query, true);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Utility.DisplayExceptionMsg(e, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void LaunchHandPressBookSearchOnlineSaveFileMenu()
		{
		}

		private void SetupProfilePath(string sProfileName)
		{

			// With no name given, the current profile name is used and left unchanged. Otherwise
			// the given name becomes the current profile.
			if (sProfileName == null || sProfileName == "")
			{
				sProfileName = AppCurrentProfileName; // default user profile
			}
			else
			{
				m_sAppCurrentProfileName = sProfileName;
			}

			// Build the full path to the profile
			m_sAppCurrentProfilePath = Path.Combine(m_sAppProfilesPath, sProfileName);

			if (!Directory.Exists(m_sAppCurrentProfilePath))
			{
				Directory.CreateDirectory(m_sAppCurrentProfilePath);
			}

			LaunchAssociatedApplication.AppCurrentProfilePath = m_sAppCurrentProfilePath;
			LaunchAssociatedApplication.TemporaryFilePath = m_sAppCurrentProfilePath;

		}

		private void SetupDownloadableFile(string sFileName)
		{

			string WorkFilePath = Path.Combine(m_sAppConnexPath, sFileName);
			string SourceFilePath = Path.Combine(m_sAppExePath, sFileName);
			bool bDoFileCopy = false;
			bool bFilesAreDifferent = false;

			// The file is copied when it is missing from the work folder, or when the shipped copy
			// is newer. The work copy is never deleted, and a missing source means nothing
			// happens.
			if (File.Exists(SourceFilePath) && (!File.Exists(WorkFilePath)))
			{
				// Workform file does not exist, load the default.
				bDoFileCopy = true;
			}
			else if (File.Exists(SourceFilePath))
			{
				// Check to see if the downloaded file is newer than the current file, if so copy it to the work path
				DateTime dtDownloadWeblinks = File.GetLastWriteTime(SourceFilePath);
				DateTime dtCurWeblinks = File.GetLastWriteTime(WorkFilePath);
				bFilesAreDifferent = (dtDownloadWeblinks > dtCurWeblinks);
				if (bFilesAreDifferent)
				{
					bDoFileCopy = true;
				}
			}

			if (bDoFileCopy)
			{
				File.Copy(SourceFilePath, WorkFilePath, true);
			}

		}

		private void SetupDownloadableMacroSettingFile()
		{
			// This goes to the roaming application data folder, not to m_sAppConnexPath.
			string connexPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX", "Connex");
			if (!Directory.Exists(connexPath))
			{
				Directory.CreateDirectory(connexPath);
			}
			string macroSettingFilename = "MacroLogSetting.xml";
			string workFilePath = Path.Combine(connexPath, macroSettingFilename);

			// The source file is found from the current working directory, not from m_sAppExePath,
			// so it depends on where the process was started.
			string currentDirectory = Directory.GetCurrentDirectory();
			string currentDirectoryMacroPath = Path.Combine(currentDirectory, "macros");
			string sourceFilePath = Path.Combine(currentDirectoryMacroPath, macroSettingFilename);

			bool copyNeeded = false;
			bool sourceAndWorkFilesAreDifferent = false;

			if (File.Exists(sourceFilePath) && (!File.Exists(workFilePath)))
			{
				// workform file does not exist, load the default.
				copyNeeded = true;
			}
			else if (File.Exists(sourceFilePath))
			{
				// Check to see if the downloaded file is newer than the current file, if so copy it to the work path
				DateTime dtSource = File.GetLastWriteTime(sourceFilePath);
				DateTime dtWork = File.GetLastWriteTime(workFilePath);
				sourceAndWorkFilesAreDifferent = (dtSource > dtWork);
				if (sourceAndWorkFilesAreDifferent)
				{
					copyNeeded = true;
				}
			}

			if (copyNeeded)
			{
				File.Copy(sourceFilePath, workFilePath, true);
			}
		}

		private void CopyFileToCurrentProfilePath(string sFileToCopy)
		{
			string sDestination = Path.Combine(m_sAppCurrentProfilePath, sFileToCopy);
			bool bFileExists = File.Exists(sDestination);
			// An existing profile copy is never overwritten, so user changes are kept even when
			// the shipped file is newer.
			if (!bFileExists)
			{
				//build the full filepath to the default html file
				sFileToCopy = Path.Combine(m_sAppExePath, sFileToCopy);
				File.Copy(sFileToCopy, sDestination, false);
			}
		}

		private void SetupWebLinksFile()
		{

			// Two steps: the exe folder copy updates the shared copy, and the shared copy updates
			// the profile copy. A newer shipped file therefore reaches every profile.
			SetupDownloadableFile("WebLinks.xml");
			string WorkFilePath = Path.Combine(m_sAppCurrentProfilePath, "WebLinks.xml");
			string SourceFilePath = Path.Combine(m_sAppConnexPath, "WebLinks.xml");
			Boolean bDoFileCopy = false;
			Boolean bFilesAreDifferent = false;

			if (File.Exists(SourceFilePath) && (!File.Exists(WorkFilePath)))
			{
				// Workform file does not exist, load the default.
				bDoFileCopy = true;
			}
			else if (File.Exists(SourceFilePath))
			{
				// Check to see if the downloaded file is newer than the current file, if so copy it to the work path
				DateTime dtDownloadWeblinks = File.GetLastWriteTime(SourceFilePath);
				DateTime dtCurWeblinks = File.GetLastWriteTime(WorkFilePath);
				bFilesAreDifferent = (dtDownloadWeblinks > dtCurWeblinks);
				if (bFilesAreDifferent)
				{
					bDoFileCopy = true;
				}
			}

			if (bDoFileCopy)
			{
				File.Copy(SourceFilePath, WorkFilePath, true);
			}
			LaunchAssociatedApplication.WebLinksPath = WorkFilePath;
			LaunchAssociatedApplication.AppCurrentProfilePath = m_sAppCurrentProfilePath;
			LoadWebDevLinksFromFile();
		}

		private void SetupMainFormState(string sOptionsSection)
		{

			bool bMaximized = true;

			// A missing setting means maximised. Too-small saved sizes are reset below so a broken
			// options file cannot leave a window that cannot be used.
			if (m_ProfileSettings.GetSetting(sOptionsSection, "AppFrameMaximized", ref bMaximized))
			{
				if (bMaximized)
				{
					this.WindowState = FormWindowState.Maximized;
				}
				else
				{
					this.WindowState = FormWindowState.Normal;
					int nHeight = 600;
					int nWidth = 800;

					m_ProfileSettings.GetSetting(sOptionsSection, "AppFrameHeight", ref nHeight);
					m_ProfileSettings.GetSetting(sOptionsSection, "AppFrameWidth", ref nWidth);

					// A width below 200 falls back to 900, not to the 800 used when the setting is
					// missing.
					if (nWidth < 200)
					{
						nWidth = 900;
					}

					if (nHeight < 40)
					{
						nHeight = 600;
					}

					this.Size = new Size(nWidth, nHeight);
				}
			}
			else
			{
				this.WindowState = FormWindowState.Maximized;
			}

		}

		private void SetupLogging(string sOptionsSection)
		{

			bool bValue = false;

			string sEnableLogging = m_SystemResourceMgr.GetString("sysEnableLogging", m_ci);
			m_ProfileSettings.GetSetting(sOptionsSection, sEnableLogging, ref bValue);
			Utility.LogEvents(bValue);

		}

		private void SetPathToToolbarBitmaps()
		{
			m_sBitmapDir = m_SystemResourceMgr.GetString("ToolbarBitmapDir", m_ci);
			if (m_sBitmapDir == null)
			{
				m_sBitmapDir = m_sAppExePath + "/";
			}
			else
			{
				m_sBitmapDir = m_sAppExePath + "/" + m_sBitmapDir + "/";
			}

		}

		private void SetupOptionsFile()
		{

			// Create path to options file
			m_sUserSettingsFile = Path.Combine(m_sAppCurrentProfilePath, "Options.xml");

			// The default options file is copied only once per profile. Later changes to the
			// shipped file do not reach an existing profile.
			if (!File.Exists(m_sUserSettingsFile))
			{
				File.Copy(Path.Combine(m_sAppExePath, "Options.xml"), m_sUserSettingsFile, false);
			}

		}

		private void SetupStatusBarViewState(string sOptionsSection)
		{

			bool bValue = true;

			AppStatusBar.Show();
			ActionStatusBar.Show();
			ViewStatusBarMenu.Checked = true;

			Cursor.Current = Cursors.WaitCursor;

			// A failed read leaves the status bars shown.
			if (m_ProfileSettings.GetSetting(sOptionsSection, "ViewStatusBarState", ref bValue) == false)
			{
				bValue = true;
			}

			if (bValue)
			{
				AppStatusBar.Show();
				ActionStatusBar.Show();
				ViewStatusBarMenu.Checked = true;
			}
			else
			{
				AppStatusBar.Hide();
				ActionStatusBar.Hide();
				ViewStatusBarMenu.Checked = false;
			}
		}

		private void InitializeRemotingManager()
		{
			RemotingMgr.ServicesDirectory servurls = new RemotingMgr.ServicesDirectory();
			servurls.sExtractionServiceURL = this.m_Options.AccessPageExtractionURL;
			servurls.sUploadServiceURL = this.m_Options.AccessPageUploadURL;
			servurls.sCrosswalkServiceURL = this.m_Options.AccessPageCrosswalkURL;
			servurls.sCONTENTdmServiceURL = this.m_Options.AccessPageCONTENTdmURL;
			servurls.sECSCatalogingServiceURL = this.m_Options.AccessPageECSCatalogingURL;

			m_RemotingMgr = new RemotingMgr(this, m_sAppName, servurls, new RemoteRequestCompleteEventReceiver(RemoteRequestCompleteHandler)
			);
			// the extraction and upload helpers work through this manager; RemoteRequestCompleteHandler hands the
			// extraction response to m_ExtractMetadata, DigitalContentEventHandler the attach request to m_AttachDigitalContent
			m_ExtractMetadata = new ExtractMetadata(this, m_RemotingMgr);
			m_AttachDigitalContent = new AttachDigitalContent(this, m_RemotingMgr);

		}

		private void SetupWorldCatSearchingOptions()
		{
			int nOption = 0;
			if (m_DialogSettings.GetSetting("SearchWorldCatDlg", "KeywordSearchResultsChoice", ref nOption))
			{
				m_eWCSearchResultsListChoice = (WCSearchResultListType)nOption;
			}
			// These flags are reset on every call. Of them, only ScipioOnly is read back from the
			// dialog settings.
			m_bWCSearchDisplayIRsOnSingleHit = false;
			m_bWCSearchIncludeIRIndexes = false;
			m_bWCSearchSCIPIOOnly = false;
			m_bWCSearchGLIMIR = false;    // For GLIMIR Searching
			m_DialogSettings.GetSetting("SearchWorldCatDlg", "ScipioOnly", ref m_bWCSearchSCIPIOOnly);
		}

		/// <summary>
		/// Runs the selected macro - start up launch dialog or start up macro
		/// </summary>
		private void LaunchFavoriteMacro()
		{
			if (m_Options.ProfileStartupRadio == StartupRadio.eRunMacro)
			{
				if (m_Options.ProfileStartupMacro != null && m_Options.ProfileStartupMacro != "")
				{
					// The startup macro runs on a worker thread so the main window finishes
					// loading without waiting for it.
					Task.Run(()=> {
						m_Oml.RunMacro(m_Options.ProfileStartupMacro, (short)RunMacroFlags.HideDebugWindow);
					});					
				}
			}
			else if (m_Options.ProfileStartupRadio == StartupRadio.eShowFavoriteDlg)
			{
				LaunchStartupFavoriteDlg(m_Options.ProfileStartupFavoriteDlg);
			}
		}
		public void CompileMacro(string mbkFileName, List<string> convertedMacroList)
		{
			// Compile the macros from the modified macros books.
			foreach (string name in convertedMacroList)
			{
				// Append the file name
				string fullMacroName = mbkFileName + "!" + name;
				// Macro names are written as book!macro.
				m_Oml.CompileMacro(fullMacroName);
			}
		}
		/// <summary>
		/// Compile the macros after the conversion.
		/// </summary>
		private void CompileMacros()
		{
			if(_convertedMacroBooks != null && _convertedMacroBooks.Count() > 0){
				// Get the macros list.
				List<string> macros = m_Oml.MacrosList.Split(',').ToList();
				foreach(string macro in macros)
				{
					// Get the macro book name.
					string bookname = macro.Split('!').FirstOrDefault();
					if (!string.IsNullOrEmpty(bookname) && _convertedMacroBooks.Any(x => x == bookname))
					{
						m_Oml.CompileMacro(macro);
					}
				}
				
			}
		}
		/// <summary>
		/// Checks whether an instance of Connex is already running
		/// </summary>
		/// <returns>
		/// true if an instance of Connex is already running, 
		/// false if not
		///</returns>
		private static bool CheckRunningInstance()
		{

			bool instanceFound = false;
			// More than one process with this name means another copy is running. That copy's
			// window is restored if minimised and brought to the front.
			Process[] processes = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);

			if (processes.Length > 1)
			{
				Process current = System.Diagnostics.Process.GetCurrentProcess();
				int index = 0;
				// The process list order is not fixed, so the current process is skipped whether
				// it comes first or not.
				if (processes[0].Id == current.Id)
				{
					index = 1;
				}
				IntPtr hWnd = processes[index].MainWindowHandle;
				// The user32 window calls exist only on Windows.
				if (Environment.OSVersion.Platform == PlatformID.Win32NT && IsIconic(hWnd))
				{
					ShowWindowAsync(hWnd, SW_RESTORE);
				}

				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					SetForegroundWindow(hWnd);
				instanceFound = true;
			}

			return instanceFound;

		}

		internal void FillClientToolStrip(string[] asButtonText)
		{

			ToolStripButton tsbSplit;

			// The strip is hidden while it is rebuilt and shown again at the end.
			this.ClientToolStrip.Hide();
			this.ClientToolStrip.Items.Clear();

			this.ClientToolStrip.ImageScalingSize = m_ToolbarImageSize;

			foreach (string sButtonText in asButtonText)
			{
				// Entries that are neither "Separator" nor a key of m_htMenus are skipped without
				// notice. BuildMenuHashtable must run before this method.
				if (sButtonText == "Separator")
				{
					this.ClientToolStrip.Items.Add(new ToolStripSeparator());
				}
				else if (m_htMenus.Contains(sButtonText))
				{
					this.ClientToolStrip.Items.Add(((MenuProperties)m_htMenus[sButtonText]).m_tsButton);
				}
			}

			// The split/join button is added last on purpose. SplitClientToolStrip and
			// JoinClientToolStrip rely on it being the final item of the first strip.
			tsbSplit = new ToolStripButton(m_MessageResourceMgr.GetString("ShowButtonsOnTwoRows", m_ci)
				, null
				, new EventHandler(SplitJoinToolbarsButton_Click)
				, "SplitJoinToolbarsButton");
			// Overflow.Always keeps the split button in the overflow menu rather than as a visible
			// toolbar button.
			tsbSplit.Overflow = ToolStripItemOverflow.Always;

			this.ClientToolStrip.Items.Add(tsbSplit);

			this.ClientToolStrip.Show();

		}

		/// <summary>
		/// Resets the tool bar to show all buttons
		/// </summary>
		public void ResetClientToolStrip()
		{

			this.ClientToolStrip.Visible = false;
			this.ClientToolStrip2.Visible = false;

			FillClientToolStrip(m_asDefaultClientToolStrip);

			this.ClientToolStrip2.Items.Clear();

			m_bClientToolStripTwoRows = false;
			this.ClientToolStrip.Visible = true;

		}

		public void SplitClientToolStrip(int nSplitAt)
		{

			string sJoin;
			ToolStripItem tsItem;
			ToolStripButton tsbSplit;

			this.Cursor = Cursors.WaitCursor;

			if (this.ClientToolStrip != null && this.ClientToolStrip2 != null)
			{

				int nItems = this.ClientToolStrip.Items.Count;

				// Zero or negative means split in the middle. For example, 21 items gives nSplitAt
				// 10.
				if (nSplitAt <= 0)
				{
					nSplitAt = nItems / 2;
				}

				// Account for the Split button.
				int nSplit = nSplitAt - 2;

				this.ClientToolStrip2.Items.Clear();

				// Walks from the end toward the split point so items can be moved without shifting
				// indexes still to be visited. Each Insert(0, ...) moves the item out of the first
				// strip, so the second strip keeps the original left-to-right order. The split
				// button is skipped and stays on the first strip.
				for (int i = (nItems - 1); i > nSplit; i--)
				{

					if (this.ClientToolStrip.Items[i].Name != "SplitJoinToolbarsButton")
					{
						this.ClientToolStrip2.Items.Insert(0, this.ClientToolStrip.Items[i]);
					}

				}

				m_bClientToolStripTwoRows = true;
				sJoin = m_MessageResourceMgr.GetString("ShowButtonsOnSingleRow", m_ci);
				tsItem = this.ClientToolStrip.Items["SplitJoinToolbarsButton"];

				if (tsItem != null)
				{
					tsItem.Text = sJoin;
					tsItem.Invalidate();
				}

				// The second strip gets its own join button with a different name, so the search
				// by name above still finds only the first strip's button.
				tsbSplit = new ToolStripButton(sJoin, null, new EventHandler(SplitJoinToolbarsButton_Click), "SplitJoinToolbars2Button");
				tsbSplit.Overflow = ToolStripItemOverflow.Always;

				this.ClientToolStrip2.Items.Add(tsbSplit);
				this.ClientToolStrip2.ImageScalingSize = this.ClientToolStrip.ImageScalingSize;
				this.ClientToolStrip2.Show();

			}

			this.Cursor = Cursors.Default;

		}

		private void JoinClientToolStrip()
		{

			string sSplit;
			ToolStripItem tsItem;

			this.Cursor = Cursors.WaitCursor;

			if (this.ClientToolStrip != null && this.ClientToolStrip2 != null)
			{

				// An empty second strip means the toolbar was never split, so there is nothing to
				// move back.
				if (ClientToolStrip2.Items.Count > 0)
				{

					int i;

					// Hide the second toolbar if it is showing.
					ClientToolStrip2.Hide();

					// Find the position to restore to.
					i = ClientToolStrip.Items.Count - 1;

					// Counting down to include self-inserted separator but not the 'show single row' button.
					for (int j = ClientToolStrip2.Items.Count - 2; j >= 0; j--)
					{
						ClientToolStrip.Items.Insert(i, ClientToolStrip2.Items[j]);
					}

					m_bClientToolStripTwoRows = false;
					sSplit = m_MessageResourceMgr.GetString("ShowButtonsOnTwoRows", m_ci);
					tsItem = this.ClientToolStrip.Items["SplitJoinToolbarsButton"];

					if (tsItem != null)
					{
						tsItem.Text = sSplit;
						tsItem.Invalidate();
					}

				}

			}

			this.Cursor = Cursors.Default;

		}

		private void ToolStrip_ButtonClick(object sender, System.EventArgs e)
		{

			// Clicks are ignored while the toolbar editor is open, so the user can rearrange
			// buttons there without running commands.
			if (!m_bToolbarEditorOpen && m_htMenus != null && sender != null && sender.GetType() == typeof(System.Windows.Forms.ToolStripButton))
			{

				string sName = ((ToolStripButton)sender).Name;
				string sTemp;
				ToolStripMenuItem tsMenu;

				// Toolbar button names are the menu item name plus m_sButton, as built in
				// TraverseMenu. Stripping the suffix gives back the key into m_htMenus. The length
				// check stops a name equal to the suffix alone from producing an empty key.
				if (sName.EndsWith(m_sButton) && sName.Length > m_sButton.Length)
				{

					sTemp = sName.Substring(0, sName.Length - m_sButton.Length);

					if (sTemp != null && sTemp != "" && m_htMenus.Contains(sTemp))
					{
						tsMenu = ((MenuProperties)m_htMenus[sTemp]).m_menuItem;

						if (tsMenu != null)
						{
							// Marks a print started from the toolbar so the print handlers can
							// tell it apart from a print started from the menu.
							if (sTemp == FilePrintMenu.Name ||
								sTemp == FilePrintAccessionsListMenu.Name ||
								sTemp == FilePrintListMenu.Name)
							{
								m_bPrintFromToolbar = true;
							}

							// The menu's enabled state is worked out again at click time, so a
							// button never triggers a menu command that is currently disabled.
							tsMenu.Enabled = MenuItemEnabled(tsMenu);

							if (tsMenu.Enabled)
							{
								((ToolStripMenuItem)tsMenu).PerformClick();
							}
						}

					}

				}

			}

		}

		private string GetFirstMenuKeymap(string sMenuName)
		{

			string sReturn = "";
			StringCollection scMenu = new StringCollection();

			m_Keymaps.DefKeymap.FindMapping(KeymapsLib.Keymaps.m_sCommand, sMenuName, ref scMenu);

			if (scMenu.Count == 0)
			{
				m_Keymaps.AppKeymap.FindMapping(KeymapsLib.Keymaps.m_sCommand, sMenuName, ref scMenu);
			}

			if (scMenu.Count > 0)
			{
				sReturn = scMenu[0];
				scMenu.Clear();
			}

			return sReturn;

		}

		public void TraverseMenu(ToolStripMenuItem menu, string sParent)
		{

			ToolStripItem item = null;
			ToolStripButton tsButton;

			string sTearValue;
			string sText = null;
			string sAccel = null;

			MenuProperties mpItem;

			// The two toolbar visibility flags, bMultipleAllowed and bHasImage are reset for each
			// item.
			bool bClientToolStripVisible = true;
			bool bWCQSToolStripVisible = true;
			bool bMultipleAllowed = true;
			bool bHasImage = true;

			if (menu != null)
			{

				for (int i = 0; i < menu.DropDownItems.Count; i++)
				{
					bClientToolStripVisible = true;
					bWCQSToolStripVisible = true;
					bMultipleAllowed = true;
					bHasImage = true;
					item = menu.DropDownItems[i];

					if (item != null && item.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
					{
						// give us our current text
						sText = item.Text;

						// sAccel builds the full menu path by joining the parent and child text.
						// Once '&', spaces and dots are removed, it is used for the button text,
						// the tear value and tooltip.
						if (sParent == null)
							sAccel = sText;
						else
							sAccel = sParent + sText;

						// if your item is actually a sub menu item, you also need to call TraverseMenu
						if (((ToolStripMenuItem)item).DropDownItems.Count > 0)
						{
							TraverseMenu((System.Windows.Forms.ToolStripMenuItem)item, sAccel);
						}
						else
						{

							string sAccelCopy = sAccel;

							// be sure to remove the '&' and any spaces.
							sTearValue = Utility.RemoveAmpersandSpacesAndDots(sAccelCopy);

							// create our toolstrip button, and set up our sender so that it is automatically for all tool strip buttons
							tsButton = new ToolStripButton(sTearValue, item.Image, new System.EventHandler(this.ToolStrip_ButtonClick), item.Name + m_sButton); // no '&': Mono's ToolStrip gives the menu's Alt+letter to an image-only button too
							tsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
							tsButton.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
							tsButton.ToolTipText = Utility.RemoveAmpersandSpacesAndDots(sAccelCopy);

							if (item.Image == null)
							{
								bHasImage = false;
							}

							if (item.Name.StartsWith("VELTARIX"))
							{
								if (!m_Options.VELTARIXMenuEnable)
								{
									bHasImage = false;
									bMultipleAllowed = false;
								}
							}
							else if (item.Name.StartsWith("MCSCataloging"))
							{
								if (!m_Options.MSCatMenuEnable)
								{
									bHasImage = false;
									bMultipleAllowed = false;
								}
							}
							else if (item.Name.StartsWith("HandPressBook"))
							{
								if (!m_Options.ZENDATRAMenuEnable)
								{
									bHasImage = false;
									bWCQSToolStripVisible = false;
									bClientToolStripVisible = false;
									bMultipleAllowed = false;
								}
							}
							else if (item.Name.StartsWith("ECSCataloging"))
							{
								if (!m_Options.ECSCatMenuEnable)
								{
									bHasImage = false;
									bWCQSToolStripVisible = false;
									bClientToolStripVisible = false;
									bMultipleAllowed = false;
								}
							}

							// This is a separate if, not part of the else-if chain above, so the
							// Merge check is applied even after one of the other prefixes has
							// matched.
							if (item.Name.StartsWith("Merge"))
							{
								if (!m_Options.MergeMenuEnable)
								{
									bHasImage = false;
									bMultipleAllowed = false;
								}
							}

							// Create the new menu properties object.
							mpItem = new UtilityLib.MenuProperties((System.Windows.Forms.ToolStripMenuItem)item
								, tsButton
								, sTearValue
								, item.Name
								, item.Text
								, item.Name
								, bClientToolStripVisible
								, bWCQSToolStripVisible
								, bMultipleAllowed
								, bHasImage
								, -1
								, item.ToolTipText
								, ""
								, "");

							// If two menu items share a name, the first one found keeps the entry.
							// Later duplicates are dropped.
							if (!m_htMenus.Contains(item.Name))
							{
								m_htMenus.Add(item.Name, mpItem);
							}
						}
					}
				}
			}
		}

		private void BuildMenuHashtable()
		{

			ToolStripItem item = null;

			// A new table is built on every call, so entries for menu items that were removed do
			// not remain.
			m_htMenus = new Hashtable();

			// Go through all the tooltrip menu strip menu items
			for (int i = 0; i < ConnexionMainMenuStrip.Items.Count; i++)
			{

				item = ConnexionMainMenuStrip.Items[i];

				if (item != null && item.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
				{
					// Top-level menu text is passed as the parent, so every button's path starts
					// with its top-level menu name.
					TraverseMenu((System.Windows.Forms.ToolStripMenuItem)item, item.Text);
				}

			}

		}

		private void AddNewCharsToALASplitButton(ToolStripSplitButton target, string sCharsToAdd)
		{

			string sText = "";

			for (int i = 0; i < sCharsToAdd.Length; i++)
			{

				sText = sCharsToAdd[i].ToString();

				// Characters already in the drop-down are not added again, so the same text can be
				// merged in more than once safely.
				if (!HasToolStripButton(target, sText))
				{
					ToolStripButton tsNew = new ToolStripButton(sText);

					// Only the two known split buttons get a click handler. Buttons added to any
					// other target do nothing when clicked.
					if (target == WCQuickTSALAEntryButton)
					{
						tsNew.Click += new System.EventHandler(this.WCQuickSearchALASplitButtonClick);
					}
					else if (target == CJKEntryTSALAEntrySplitButton)
					{
						tsNew.Click += new System.EventHandler(this.CJKEntryALASplitButtonClick);
					}

					target.DropDownItems.Add(tsNew);
				}

			}

		}

		private bool HasToolStripButton(ToolStripSplitButton target, string sButtonText)
		{

			bool bReturn = false;
			ToolStripItem item = null;

			for (int i = 0; i < target.DropDownItems.Count; i++)
			{
				item = target.DropDownItems[i];

				if (item != null)
				{
					if (item.Text == sButtonText)
					{
						bReturn = true;
					}
				}

			}

			return bReturn;

		}

		private void CJKEntryALASplitButtonClick(object sender, System.EventArgs e)
		{

			int nInsertionPoint = 0;
			string sStringToInsert;

			// The stored caret position is clamped to the current text, since the text may have
			// been edited after it was saved.
			nInsertionPoint = Math.Min(m_nCJKEntryInsertionPoint, CJKInputCombo.Text.Length);
			nInsertionPoint = Math.Max(nInsertionPoint, 0);

			sStringToInsert = ((ToolStripButton)sender).Text;

			CJKInputCombo.Text = CJKInputCombo.Text.Insert(nInsertionPoint, sStringToInsert);
			CJKInputCombo.Focus();
			// The caret moves one place forward, which assumes each inserted button text is a
			// single character, as AddNewCharsToALASplitButton creates them.
			CJKInputCombo.SelectionStart = nInsertionPoint + 1;
			CJKInputCombo.SelectionLength = 0;

			m_nCJKEntryInsertionPoint = nInsertionPoint + 1;
		}

		private void SetCJKEntryInsertionPoint(object sender, System.EventArgs e)
		{
			m_nCJKEntryInsertionPoint = ((ToolStripComboBox)sender).SelectionStart;
		}

		#endregion
	}

}
