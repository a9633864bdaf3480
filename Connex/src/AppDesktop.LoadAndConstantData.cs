using System;
using System.Data;
using System.Windows.Forms;
using DataLib;
using UtilityLib;
using System.Collections.Generic;
using System.Reflection;
using System.Net.Configuration;
using System.Linq;
using System.Threading.Tasks;

namespace Connex
{
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes each user tool slot to the profile's Options section. Only the in-memory settings
		/// change here, because every call is a NoWrite variant, so the caller must save the
		/// profile afterwards.
		/// </summary>
		private void SaveUserTools()
		{
			string sTool = null;
			string sToolTip = null;
			UserToolDefinition toolDef = null;

			string sOptions = m_SystemResourceMgr.GetString("Options", m_ci);
			string sToolKey = m_SystemResourceMgr.GetString("ToolSpace", m_ci);
			string sToolTipKey = m_SystemResourceMgr.GetString("UserToolTip", m_ci);

			for (int i = 0; i < NUM_USERTOOLS; ++i)
			{
				// Setting keys are 1-based. For example, slot index 0 is stored under the
				// ToolSpace resource string followed by "1".
				sTool = sToolKey + (i+1).ToString();
				sToolTip = sToolTipKey + (i+1).ToString();
				// An entry that is not a UserToolDefinition is treated the same as an empty slot,
				// so its stored keys are removed.
				toolDef = m_UserTools[i] as UserToolDefinition;
				if (toolDef != null)
				{
					m_ProfileSettings.StoreSettingNoWrite(sOptions, sTool, toolDef.GetListAllString());
					// A tool with a null tooltip leaves any tooltip stored earlier for this slot
					// in place.
					if( toolDef.ToolTip != null )
					{
						m_ProfileSettings.StoreSettingNoWrite(sOptions, sToolTip, toolDef.ToolTip);
					}
				}
				else
				{
					// Deletion is guarded by an existence check, so empty slots that were never
					// stored cost nothing.
					if (m_ProfileSettings.DoesElementExist(sOptions, sTool))
						m_ProfileSettings.DeleteElementNoWrite(sOptions, sTool);
					if (m_ProfileSettings.DoesElementExist(sOptions, sToolTip))
						m_ProfileSettings.DeleteElementNoWrite(sOptions, sToolTip);
				}
			}
		}

		/// <summary>
		/// Load runs its body only once, because m_bAppLoaded is set at the end. A second Load
		/// event will not restart the COM service, reconvert macros or restart the profile timer.
		/// </summary>
		private void AppDesktop_Load(object sender, System.EventArgs e)
		{
			if(!m_bAppLoaded)
			{
				try
				{
					m_sAppName = this.Text;

					// The resource managers and culture are created after this subscription.
					// OnIdle can therefore fire before m_SystemResourceMgr is set.
					System.Windows.Forms.Application.Idle += new System.EventHandler(this.OnIdle);

					// Set culture resource lookup default to en-US.
					m_sCurrentSelectedLanguage = "en-US";

					// Reference current assembly for resource manager.
					System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

					// Initialize resource for the SystemStrings file.
					m_SystemResourceMgr = new System.Resources.ResourceManager("Connex.SystemStrings", thisExe);

					// Initialize resource for the MessageStrings file.
					m_MessageResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", thisExe);

					// Resource manager for culture specific messages.
					m_ci = new System.Globalization.CultureInfo(m_sCurrentSelectedLanguage);

					if(m_SplashScreen != null)
						m_SplashScreen.BringToFront();
				
					string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
					// The old data path and the Connex path are the same folder. The migration
					// below moves loose files from that folder into the current profile folder.
					m_sOldAppDataPath = System.IO.Path.Combine(appData, "VELTARIX", "Connex");
                    m_sAppConnexPath = System.IO.Path.Combine(appData, "VELTARIX", "Connex");
					m_sAppDataPath = System.IO.Path.Combine(appData, "VELTARIX", "Connex", "Db");
					m_sAppProfilesPath = System.IO.Path.Combine(appData, "VELTARIX", "Connex", "Profiles");

                    // Any leftover COM service process is ended before a new one is launched.
                    // Without this, a process left by an earlier crash would still be running
                    // beside the new one.
                    KillOMLComRunningProcess();
                    LaunchAssociatedApplication.AppConnexPath = m_sAppConnexPath;
                    // A null result here leaves macros on the stub wrapper further down.
                    _comServiceProcess = LaunchAssociatedApplication.LaunchConnexComService();

					// Test for Version 3.* pre-release data; if present, move into profile path
					// (the profile path is set by LoadProfile later, so it is built here first)
					if (m_sAppCurrentProfilePath == null)
						m_sAppCurrentProfilePath = System.IO.Path.Combine(m_sAppProfilesPath, AppCurrentProfileName);
					if (System.IO.Directory.Exists(m_sOldAppDataPath) && !System.IO.Directory.Exists(m_sAppCurrentProfilePath))
					{
						try
						{
							// This runs only when the profile folder does not yet exist, so the
							// migration happens once. Each file is moved only if it is present.
							System.IO.Directory.CreateDirectory(m_sAppCurrentProfilePath);

							string fileSource = System.IO.Path.Combine(m_sOldAppDataPath, "Options.xml");
							string fileDest = null;
							if (System.IO.File.Exists(fileSource))
							{
								fileDest = System.IO.Path.Combine(m_sAppCurrentProfilePath, "Options.xml");
								System.IO.File.Move(fileSource, fileDest);
							}

							fileSource = System.IO.Path.Combine(m_sOldAppDataPath, "UserLogonInfo.xml");
							if (System.IO.File.Exists(fileSource))
							{
								fileDest = System.IO.Path.Combine(m_sAppCurrentProfilePath, "UserLogonInfo.xml");
								System.IO.File.Move(fileSource, fileDest);
							}

							fileSource = System.IO.Path.Combine(m_sOldAppDataPath, "TextStrings.xml");
							if (System.IO.File.Exists(fileSource))
							{
								fileDest = System.IO.Path.Combine(m_sAppCurrentProfilePath, "TextStrings.xml");
								System.IO.File.Move(fileSource, fileDest);
							}

							fileSource = System.IO.Path.Combine(m_sOldAppDataPath, "Custom.Keymap.xml");
							if (System.IO.File.Exists(fileSource))
							{
								fileDest = System.IO.Path.Combine(m_sAppCurrentProfilePath, "Custom.Keymap.xml");
								System.IO.File.Move(fileSource, fileDest);
							}

							fileSource = System.IO.Path.Combine(m_sOldAppDataPath, "AppExclusions.Keymap.xml");
							if (System.IO.File.Exists(fileSource))
							{
								fileDest = System.IO.Path.Combine(m_sAppCurrentProfilePath, "AppExclusions.Keymap.xml");
								System.IO.File.Move(fileSource, fileDest);
							}
						}
						catch { } // (ignore exceptions)
					}

					if (!System.IO.Directory.Exists(m_sAppDataPath))
					{
						System.IO.Directory.CreateDirectory(m_sAppDataPath);
					}

					// The working directory is the fallback when the COM registration gives no
					// path for Connex.Client.
					m_sAppExePath = System.IO.Directory.GetCurrentDirectory();

					string appPath = UtilityLib.Utility.GetCOMAppPath("Connex.Client");
					if (appPath != null && appPath != "")
						m_sAppExePath = System.IO.Path.GetDirectoryName(appPath);

					// Record log initializations.
					//
					string hostResponseLogPath = System.IO.Path.Combine(m_sAppConnexPath, "HostResponse.log");
					// The log paths must be set before ResetLog and StartLogEvent, and before the
					// KillOMLComRunningProcess error logging can write anywhere useful. Note that
					// KillOMLComRunningProcess already ran above, before these were set.
					DataLib.HostUI.HostResponseLog = hostResponseLogPath;
					DataLib.HostUI.LocalFileErrorLogFile = System.IO.Path.Combine(m_sAppConnexPath, "LocalFileErrors.log");
					Utility.ResetLog();
					Utility.StartLogEvent("AppDesktop Load");

					// Initialize event handlers.
					//
					InitEventHandlers();
				
					// Initialize help file path.
					//
					string sAppPath = thisExe.Location;

					// The help path is the folder holding the executing assembly plus "\help\". If
					// the location has no directory separator, both help paths stay unset.
					int pos = sAppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
					if (pos > -1)
					{
                        string path = sAppPath.Substring(0, pos);
						m_sAppHelpPathFileName = path + "\\help\\" + m_SystemResourceMgr.GetString("HelpFileName", m_ci);
						ClientHelp.HelpPath = (m_sAppHelpPath = path + "\\help\\") + m_SystemResourceMgr.GetString("HelpFileName", m_ci);
                    }

					// Copy default Connects.ini file to user's application data path, thereby allowing the file to be edited.
					string sConnectsTmp = System.IO.Path.Combine(m_sAppExePath, "Connects.ini");
					m_sExportConnects = System.IO.Path.Combine(m_sAppConnexPath, "Connects.ini");
					// The file is copied only when the user has no copy yet, so edits made in the
					// user's data folder are never overwritten. The false argument also makes Copy
					// throw rather than replace an existing file.
					if (System.IO.File.Exists(sConnectsTmp) && !System.IO.File.Exists(m_sExportConnects))
					{
						System.IO.File.Copy(sConnectsTmp, m_sExportConnects, false);
					}

					// Initialize staus bars.
					//
					ActionStatusBar.DeleteHoldings = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Export = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Label = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Produce = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Submit = Utility.ActionsStatus.eBlank;
					ActionStatusBar.UpdateHoldings = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Replace = Utility.ActionsStatus.eBlank;
					ActionStatusBar.ReportError = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Validate = Utility.ActionsStatus.eBlank;
					ActionStatusBar.Source = Utility.SourceStatus.eBlankCell;
					// Resets the status bar counters to none. The -1 values for the timeout are
					// passed through unchanged.
					AppStatusBar.SetX_of_X(0, 0);
					AppStatusBar.MyStatus = "";
					ActionStatusBar.Workflow = Utility.WorkflowStatus.eBlankCell;
					AppStatusBar.InstitutionCode = "";
					AppStatusBar.Edited = false;
					AppStatusBar.SetTimeOut(-1, -1);

					//install and convert macros.
					// MacrosDir ("\Macros") is joined to the folder by concatenation, as MacroEventLib's MacroConverter joins it.
					string macroDirName = m_SystemResourceMgr.GetString("MacrosDir", m_ci);
					// This stays false when the COM service did not start, so the stub wrapper is
					// used instead.
					var retValue = false;

					// With no service registered, the wrapper makes it in-process where there is no Running Object Table (else it fails to the stub as before).
					if(null!=_comServiceProcess || string.IsNullOrEmpty(UtilityLib.Utility.GetCOMAppPath("VELTARIX.Connexion.ComService.OmlCom")))
					{
					    var helpUrl = System.Configuration.ConfigurationManager.AppSettings["MacroHelpUrl"];

					    m_Oml = new MacroEventLib.OmlComWrapper();
					    retValue = m_Oml.Initialize(m_sAppConnexPath + macroDirName,AppName,helpUrl);
					}

					// Even when Initialize itself fails, m_Oml is replaced with the stub, so later
					// code can rely on a non-null m_Oml after a successful load.
					if(!retValue)
						m_Oml = new MacroEventLib.OmlComStub();
				
					List<string> copyErrorList = null;
					List<string> convertErrorList = null;
					MacroEventLib.MacroConverter macroConvert = new MacroEventLib.MacroConverter();
					// Copying runs before conversion, so conversion sees the files placed in the
					// user's Connex folder.
					macroConvert.ManageMacroFiles(macroDirName, m_sAppExePath, m_sAppConnexPath, out copyErrorList);
					_convertedMacroBooks = macroConvert.ConvertMacrosFromList(macroDirName, m_sAppConnexPath, out convertErrorList);

					// Both lists are passed to GetErrorMessages, which iterates each one. A null
					// list here would make it throw if the other list has errors.
					if ((copyErrorList != null && copyErrorList.Count > 0) || (convertErrorList != null && convertErrorList.Count > 0))
					{
						m_macroErrorMessages = GetErrorMessages(copyErrorList, convertErrorList);
					}

					m_sClientVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(sAppPath).FileVersion;

					System.OperatingSystem osInfo = System.Environment.OSVersion;
					PlatformID platformId = osInfo.Platform;
					m_sOSVersion = platformId.ToString() + " " + osInfo.Version.ToString();

					try
					{
						// Opening with FileMode.Open throws when the log does not exist yet, and
						// the empty catch absorbs that.
						System.IO.FileStream stream = System.IO.File.Open(hostResponseLogPath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
						// When the host response log is over 5,000,000 bytes, it is deleted so the
						// next session starts a fresh log.
						if (stream != null && stream.Length > 5000000)
						{
							try
							{
								stream.Close();
								System.IO.File.Delete(hostResponseLogPath);
							}
							catch {}
						}
						else
						{
							stream.Close();
						}
					}
					catch{}					

					// ... and shut down SplashScreen, as appropriate
					//
					if (m_bShowSplash)
					{
						SplashScreen.CloseSplash();
					}
				}
				catch(Exception loadException)
				{
					// Any exception in the startup steps above skips the rest of them, but the
					// code below still runs and the app is marked as loaded.
					Utility.DisplayExceptionMsg(loadException, this, AppName);
					Cursor.Current = System.Windows.Forms.Cursors.Default;
				}

				// Macro events are routed through this receiver. Reformat, DeriveNewRecord and
				// ApplyDefaultCD invoke it whenever recording is active.
				m_MacroEvent = new MacroEventLib.MacroEventReceiver(MacroEvent);

				// set application path name, for changing directory names
				Utility.ApplicationPathName = m_sAppExePath;

				// End log event and log results...
				Utility.StopLogEvent("AppDesktop Load", "");

				// Start the profile delay timer, so that the main window can be interacted with
				// while the rest of the profile load completes.
				m_LoadProfileTimer.Start();

				m_bAppLoaded = true;
			}
		}

        /// <summary>
        /// Ends every process with the COM service name. Failures are logged to the local file
        /// error log and not rethrown.
        /// </summary>
        private void KillOMLComRunningProcess()
        {
            try
            {
                // incase the connexclient app crashed last time, comservice needs to be killed.
                System.Diagnostics.Process[] allComProcess = System.Diagnostics.Process.GetProcessesByName("VELTARIX.Connexion.ComService");

                foreach (System.Diagnostics.Process proc in allComProcess)
                {
                    proc.Kill();
                }
            }
            catch (Exception e)
            {
                LocalFileBase.LogsError(HostUI.LocalFileErrorLogFile, (e.InnerException ?? e).ToString(), "KillOMLComRunningProcess");
            }
        }

		/// <summary>
		/// Builds the macro conversion error text. Each list becomes a block that starts with a
		/// newline and has one error per line. Both lists must be non-null.
		/// </summary>
		private string GetErrorMessages(List<string> errorCopyList, List<string> errorMacroConvertList)
		{
			string sErrorPlaceholderMessage = m_MessageResourceMgr.GetString("MacroConversionError", m_ci);
			string NEWLINE = "\n";
			string sCopyErrors = NEWLINE;
			string sMacroConvertErrors = NEWLINE;

			foreach (string s in errorCopyList)
			{
				sCopyErrors = sCopyErrors + s + NEWLINE;
			}

			foreach (string s in errorMacroConvertList)
			{
				sMacroConvertErrors = sMacroConvertErrors + s + NEWLINE;
			}

			// Placeholder arguments: {0} is the error log path, {1} is a blank line, {2} holds the
			// copy errors and {3} holds the conversion errors. The layout comes from the
			// MacroConversionError resource.
			string sMessage = string.Format(sErrorPlaceholderMessage, NEWLINE + HostUI.LocalFileErrorLogFile, NEWLINE + NEWLINE, sCopyErrors + NEWLINE, sMacroConvertErrors);

			return sMessage;
		}

		private void EditReformatMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Refresh();
				Reformat();
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
		}

		/// <summary>
		/// Reformats the active record. It returns true only when a record was present and
		/// reformatted, and it does nothing while the menu item is disabled.
		/// </summary>
		internal bool Reformat()
		{
			bool bReformatted = false;

			if (this.MenuItemEnabled(this.EditReformatMenu))
			{
				if (m_RecordManager != null)
				{
					// Pause macro recording
					if (m_Oml != null && m_Oml.Recording == 1)
						m_RecordManager.MacroRecordingPaused = true;

					CatRecordLib.CatRecord workRecord = m_RecordManager.GetActiveRecord();
					if (workRecord != null)
					{
						// Reformat; note that header fields and invalid fields are not reformatted.
						workRecord.Reformat();
						bReformatted = true;

						// Resume macro recording
						if (m_Oml != null && m_Oml.Recording == 1)
						{
							m_RecordManager.MacroRecordingPaused = false;

							// Record macro call
							MacroEventLib.MacroCookie macroCookie = new MacroEventLib.MacroCookie("Reformat", null);
							MacroEventLib.MacroEventArgs macroArgs = new MacroEventLib.MacroEventArgs(macroCookie);
							m_MacroEvent(this, macroArgs);
						}
					}
				}
			}

			return bReformatted;
		}

		private void EditDeriveNewWorldCatRecordMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Refresh();
				DeriveNewRecord(true, true);
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
		}

		/// <summary>
		/// Derives a new record from the active bib or authority record. With bDisplayMessages
		/// false, no prompts are shown and the derive runs regardless of missing symbols.
		/// </summary>
		internal bool DeriveNewRecord(bool bFixedFields, bool bDisplayMessages)
		{
			bool bResult = false;
			bool bContinue = true;

			if (!this.MenuItemEnabled(this.EditDeriveNewWorldCatRecordMenu))
			{
				return bResult;
			}

			if (m_RecordManager != null)
			{
				// Determine whether macro recording should be paused
				if (m_Oml != null && m_Oml.Recording == 1)
					m_RecordManager.MacroRecordingPaused = true;

				CatRecordLib.CatRecord theSourceRecord = m_RecordManager.GetActiveRecordFromEditor();
				if (theSourceRecord != null && theSourceRecord.IsBibRecord())
				{
					if (bDisplayMessages)
					{
						// Prompt user to enter HLC and Inst if none are specified
						while (bContinue && (m_RecordManager.HoldingLibrary == null || m_RecordManager.HoldingLibrary == ""
							 || m_RecordManager.InstSymbol == null || m_RecordManager.InstSymbol == ""))
						{
							string sMessage = m_MessageResourceMgr.GetString("NeedHLCandInst", m_ci);
							System.Windows.Forms.MessageBox.Show(this, sMessage, this.AppName);
							if (!ShowOptionsDialog(OptionsDlg.enumTabPages.eGeneral))
								bContinue = false;
						}

						if (bContinue)
						{
							string sMessage = m_MessageResourceMgr.GetString("TransferFixedFieldsTitle", m_ci);
							if (sMessage == null)
								sMessage = "Transfer fixed field values to new record?";

							DialogResult result = MessageBox.Show(this, 
								sMessage, this.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

							// Yes and No both continue. Only the answer to this prompt decides
							// whether fixed fields are copied, and it overrides the caller's
							// bFixedFields.
							if (result == System.Windows.Forms.DialogResult.Cancel)
								bContinue = false;
							else
								bFixedFields = result == System.Windows.Forms.DialogResult.Yes;
						}
					}
				}
				else if (theSourceRecord != null && theSourceRecord.IsAuthRecord())
				{
					bContinue = true;
					// Fixed fields are never transferred for authority records.
					bFixedFields = false;

					// Check NUC status
					if (bDisplayMessages)
					{
						// When logged on, a missing NUC symbol is only a warning that the user can
						// proceed past. When offline, the user must supply one or cancel.
						if (LoggedOn)
						{
							// does user want to cancel if NUC data is missing
							if (m_RecordManager.NUCSymbol == null || m_RecordManager.NUCSymbol == "")
							{
								string sMessage = m_MessageResourceMgr.GetString("AuthWFNoNUCWarn", m_ci);
								if (MessageBox.Show(this, sMessage, this.AppName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
									bContinue = false;
							}
						}
						else
						{
							// prompt for NUC symbol
							while (bContinue && (m_RecordManager.NUCSymbol == null || m_RecordManager.NUCSymbol == ""))
							{
								string sMessage = m_MessageResourceMgr.GetString("NeedNUC", m_ci);
								System.Windows.Forms.MessageBox.Show(this, sMessage, this.AppName);
								if (!ShowOptionsDialog(OptionsDlg.enumTabPages.eGeneral))
									bContinue = false;
							}
						}
					}
				}

				// With messages off, the derive runs even if bContinue was cleared, and even for a
				// record that is neither bib nor authority.
				if (bContinue || !bDisplayMessages)
					bResult = m_RecordManager.DeriveNewRecord(theSourceRecord, bFixedFields);

				// Record macro call
				if (m_Oml != null && m_Oml.Recording == 1)
				{
					m_RecordManager.MacroRecordingPaused = false;

					MacroEventLib.MacroCookie macroCookie = new MacroEventLib.MacroCookie("DeriveNewRecord", null);
					// The recorded parameter is the final bFixedFields, after any prompt, so a
					// replay skips the question.
					macroCookie.AddParameter(bFixedFields.ToString(), MacroEventLib.MacroCookie.Type.Bool);
					MacroEventLib.MacroEventArgs macroArgs = new MacroEventLib.MacroEventArgs(macroCookie);
					m_MacroEvent(this, macroArgs);
				}
			}

			return bResult;
		}

		public void CatalogingCreateConstantDataMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.MenuItemEnabled(this.CatalogingCreateConstantDataMenu))
				{
					this.Refresh();

					// Prompt user for CD parameters
					CreateConstantDataDlg createConstantDataDlg = new CreateConstantDataDlg(this);
					if (createConstantDataDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						// create new CD catrecord and add to dataset
						CatRecordLib.BibCDRecord newCDRecord = m_RecordManager.CreateBibCDRecord(
							createConstantDataDlg.Recordtype);

						// A null result from the record manager adds nothing to the dataset.
						if (newCDRecord != null)
							m_RecordManager.AddRecord(newCDRecord);
					}
				}
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void ViewHoldingsDefaultMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.MenuItemEnabled(this.ViewHoldingsDefaultMenu))
				{
					return;
				}

				this.Refresh();
				DisplayHoldingsDlg holdingsDlg = new DisplayHoldingsDlg();
				holdingsDlg.appDesktop = this;
				holdingsDlg.holdingsType = ConnexionUISchema.holdingsType.defaultHoldings;
				holdingsDlg.LoadHoldings();
				holdingsDlg.ShowDialog(this);
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
		}
		private void ViewHoldingsAllMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.MenuItemEnabled(this.ViewHoldingsAllMenu))
				{
					return;
				}

				DisplayHoldingsDlg holdingsDlg = new DisplayHoldingsDlg();
				holdingsDlg.appDesktop = this;
				holdingsDlg.holdingsType = ConnexionUISchema.holdingsType.allHoldings;
				holdingsDlg.LoadHoldings();
				holdingsDlg.ShowDialog(this);
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
		}

		private void ViewHoldingsStateMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.MenuItemEnabled(this.ViewHoldingsStateMenu))
				{
					return;
				}

				DisplayHoldingsDlg holdingsDlg = new DisplayHoldingsDlg();
				holdingsDlg.appDesktop = this;
				holdingsDlg.holdingsType = ConnexionUISchema.holdingsType.stateHoldings;
				holdingsDlg.LoadHoldings();
				holdingsDlg.ShowDialog(this);
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
		}
		private void ViewHoldingsRegionalMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.MenuItemEnabled(this.ViewHoldingsRegionalMenu))
				{
					return;
				}

				DisplayHoldingsDlg holdingsDlg = new DisplayHoldingsDlg();
				holdingsDlg.appDesktop = this;
				holdingsDlg.holdingsType = ConnexionUISchema.holdingsType.regionHoldings;
				holdingsDlg.LoadHoldings();
				holdingsDlg.ShowDialog(this);
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
		}

		public void CatalogingShowDefaultOnlineConstantDataMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.MenuItemEnabled(this.CatalogingShowDefaultOnlineConstantDataMenu))
				{
					return;
				}

				// One logon attempt is made. If it fails, the handler does nothing further.
				if (!this.LoggedOn)
					Logon();

				if (this.LoggedOn)
				{
					if (this.m_UserInfo.DefaultBibConstantDataName == "" || this.m_UserInfo.DefaultBibConstantDataName == null)
					{
						string sMessage = m_MessageResourceMgr.GetString("NoDefaultBibConstantDefined", m_ci);
						System.Windows.Forms.MessageBox.Show(this, sMessage, this.AppName);
					}
					else
					{
						System.Windows.Forms.Application.DoEvents();
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						if (m_HostSession != null)
						{
							// Form Inst:Name to search for in CD file (name is delimited in host CD by a colon).
							System.Text.StringBuilder argValue = new System.Text.StringBuilder(m_UserInfo.InstCode);
							argValue.Append(":");
							argValue.Append(m_UserInfo.DefaultBibConstantDataName);

							// Construct an and-ed search to find specific CD.
							string[,] searchArray = new string[2,3];
							searchArray[0,0] = ConnexionUISchema.CORC3CONSTANTDATAIndex.nm.ToString();
							searchArray[0,1] = argValue.ToString();
							searchArray[0,2] = "AND";
							searchArray[1,0] = ConnexionUISchema.CORC3CONSTANTDATAIndex.@in.ToString();
							searchArray[1,1] = m_UserInfo.InstCode;
							searchArray[1,2] = "AND";
							
							// Search.
							HostQuery query = new HostQuery();
							query.Initialize(searchArray, HostQuery.IndexType.eConstData, true);
							m_HostSession.Search(ConnexionUISchema.databaseId.corc3constantData, query, true);
						}
					}
				}
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void EditConstantDataOnlineSetAsDefaultMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.MenuItemEnabled(this.EditConstantDataOnlineSetAsDefaultMenu))
				{
					return;
				}

				if (!this.LoggedOn)
					Logon();

				if (this.LoggedOn)
				{
					// Menu states are recomputed after a possible logon, because logging on can
					// change whether this action is allowed.
					SetMenuEnableStates(null);
					if (IsMenuItemEnabled("EditConstantDataOnlineSetAsDefaultMenu"))
					{					
						CatRecordLib.CatRecord activeRecord = m_RecordManager.GetActiveRecordFromEditor();
						// activeRecord is not checked for null before this call.
						if (activeRecord.IsConstantDataRecord())
						{
							// Configure SetDefaultCD process using active record.
							string recordName = "";
							if (activeRecord.IsBibRecord())
								recordName = ((CatRecordLib.BibCDRecord)activeRecord).CDName;
							else if (activeRecord.IsAuthRecord())
								recordName = ((CatRecordLib.AuthCDRecord)activeRecord).CDName;

							// Do not prompt for fields to apply if CD name field is blank
							if (recordName == "")
							{
								Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
								if (m_FinalActions != null)
									m_FinalActions.SaveOnline(true, Utility.ApplyConstantDataFields.All, true, true);
							}
							else
							{
								ConstantDataPromptForApplyFields constantDataPromptForApplyFields = new ConstantDataPromptForApplyFields(this);
								if (constantDataPromptForApplyFields.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
								{
									System.Windows.Forms.Application.DoEvents();
									Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

									if (m_FinalActions != null)
									{
										if (activeRecord.IsBibRecord())
										{
											m_FinalActions.SetAsDefaultBibConstantData(constantDataPromptForApplyFields.FieldsToApply, true);
											// The metrics post is fire-and-forget on the thread
											// pool. Any failure in it is not observed here.
											Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Online SetAsDefaultBib", 0, m_UserInfo));
										}
										else if (activeRecord.IsAuthRecord())
										{
											m_FinalActions.SetAsDefaultAuthConstantData(constantDataPromptForApplyFields.FieldsToApply, true);
											Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Online SetAsDefaultAuth", 0, m_UserInfo));
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void EditConstantDataOnlineApplyDefaultMenu_Click(object sender, System.EventArgs e)
		{
			try
			{	
				ApplyDefaultCD(true, true);
			}
			catch (Exception appException)
			{
				Utility.DisplayExceptionMsg(appException, this, this.AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Based on user input (source cataloging or macro), applies the default constant data.
		/// </summary>
		internal bool ApplyDefaultCD(bool bOnline, bool bDisplayMessages)
		{
			// Exit routine if request is invalid.
			bool bApplied = false;
			// An online apply requires a successful logon. A local apply only requires its own
			// menu item to be enabled.
			if (bOnline)
			{
				if (!this.MenuItemEnabled(this.EditConstantDataOnlineApplyDefaultMenu))
					return bApplied;
				if (!this.LoggedOn)
					Logon();
				if (!this.LoggedOn)
					return bApplied;
			}
			else if (!this.MenuItemEnabled(this.EditConstantDataLocalApplyDefaultMenu))
				return bApplied;

			
			// If a record is being edited, then apply CD to the current record.  If no record is available, then apply the record to a list of records.  If neither a current active record nor
			// a list selected, then return.
			if (m_RecordManager != null)
			{
				// Pause macro recording
				bool bRecording = false;
				if (m_Oml != null && m_Oml.Recording == 1)
				{
					bRecording = true;
					m_RecordManager.MacroRecordingPaused = true;
					// Both the record manager flag and the OML recorder are paused here. The same
					// two are resumed below, and one ApplyOnlineDefaultCD or ApplyLocalDefaultCD
					// call is then recorded instead of the individual edits.
					m_Oml.PauseRecording();
				}

				System.Windows.Forms.Application.DoEvents();
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Obtain the active record; if it exists then apply CD to the record, otherwise apply it to a list of records.
				CatRecordLib.CatRecord selectedRecord = m_RecordManager.GetActiveRecordFromEditor(true);
				// This is passed by reference, so the constant data record fetched for one record
				// can be reused. In the list path it is shared across all items.
				CatRecordLib.CatRecord cdRecord = null;
				if (selectedRecord != null)
				{
					// If valid catrecord available, then apply it to the record.
					if (selectedRecord.IsAuthRecord())
						bApplied = ApplyDefaultAuthCD(selectedRecord, bOnline, ref cdRecord, bDisplayMessages, false);
					else if (selectedRecord.IsBibRecord())
						bApplied = ApplyDefaultBibCD(selectedRecord, bOnline, ref cdRecord, bDisplayMessages, false);
				}
				else if (m_ListManager != null && m_LocalDbUI != null)
				{
					bApplied = ApplyDefaultCDList(bOnline, bDisplayMessages);
				}

				Cursor.Current = System.Windows.Forms.Cursors.Default;

				// Resume macro recording, as needed
				if (bRecording)
				{
					m_RecordManager.MacroRecordingPaused = false;
					m_Oml.ResumeRecording();

					MacroEventLib.MacroCookie macroCookie;
					if (bOnline)
						macroCookie = new MacroEventLib.MacroCookie("ApplyOnlineDefaultCD", null);
					else
						macroCookie = new MacroEventLib.MacroCookie("ApplyLocalDefaultCD", null);
					MacroEventLib.MacroEventArgs macroArgs = new MacroEventLib.MacroEventArgs(macroCookie);
					m_MacroEvent(this, macroArgs);
				}
			}

			return bApplied;
		}

		/// <summary>
		/// Applies the default constant data to each selected record of the active list.
		/// </summary>
		internal bool ApplyDefaultCDList(bool bOnlineCD, bool bDisplayMessages)
		{
			CatRecordLib.CatRecord cdRecord = null;
			bool bApplied = false;

			DataLib.HitList.ListType listType = m_ListManager.GetActiveListType();

			if( listType != DataLib.HitList.ListType.undefined 
				&& listType != DataLib.HitList.ListType.onlineBibCatSave
				&& listType != DataLib.HitList.ListType.onlineAuthConstantData 
				&& listType != DataLib.HitList.ListType.onlineBibConstantData 
				&& listType != DataLib.HitList.ListType.localBibConstantData
				&& listType != DataLib.HitList.ListType.localBib)
			{
				return bApplied;
			}

			int[] arrItems = null;
			DataLib.HitList hitList = null;
			bool bContinue = m_ListManager.GetListSelectedIndexs(out arrItems, out hitList);
			if (bContinue && arrItems != null && hitList != null)
			{
				// The list's own online state decides where each record is fetched from and saved
				// to. The bOnlineCD flag only decides where the constant data comes from.
				bool bOnline = hitList.IsOnlineList();

				int nResult = 0;
				bool bDisplayCurrRecMsgHold = m_RecordManager.DisplayMessages;
				// Record manager messages follow bDisplayMessages during the loop, and the
				// caller's setting is restored afterwards.
				m_RecordManager.DisplayMessages = bDisplayMessages;
				int nNumFields = 0;
				int nNumSubFields = 0;
				CatRecordLib.CatRecord workRecord = null;
				// The loop stops when RecordGetFailedPrompt returns false. The return value
				// reflects only the last record processed.
				for (int i = 0; i < arrItems.GetLength(0) && bContinue != false; i++)
				{
					// Get the selected catalog record.
					if (bOnline)
					{
						m_ListManager.GetListItemInfo(arrItems[i], out nNumFields, out nNumSubFields);
						nResult = (int)m_HostSession.GetItem(hitList, arrItems[i], nNumFields, nNumSubFields, false, bDisplayMessages, out workRecord);
					}
					else
					{
						nResult = m_LocalDbUI.GetItem(hitList, arrItems[i], false, out workRecord);
					}

					// Apply the default constant data to the current catalog record.
					if (nResult > 0 && workRecord != null)
					{
						if (workRecord.IsAuthRecord())
							bApplied = ApplyDefaultAuthCD(workRecord, bOnlineCD, ref cdRecord, false, true);
						else if (workRecord.IsBibRecord())
							bApplied = ApplyDefaultBibCD(workRecord, bOnlineCD, ref cdRecord, false, true);

						// A failed apply asks whether to continue, but the record is still saved
						// and unlocked below.
						if (!bApplied)
							bContinue = m_FinalActions.RecordGetFailedPrompt(arrItems[i], hitList);

						// Save result.
						if (bOnline)
							m_HostSession.SaveOnline(workRecord, bDisplayMessages, false);
						else
						{
							// Local records are unlocked right after saving, so each item's lock
							// is held only for its own turn in the loop.
							m_LocalDbUI.SaveRecord(workRecord, false);
							m_LocalDbUI.UnlockRecord(workRecord);
						}
					}
					else
					{
						// Prompt user with failure message, based on user preferences.
						bContinue = m_FinalActions.RecordGetFailedPrompt(arrItems[i], hitList);
					}
				} //end for

				// Restore messaging behavior upon completion of list.
				m_RecordManager.DisplayMessages = bDisplayCurrRecMsgHold;
			} //end real work
			return bApplied;
		}
	}
}
