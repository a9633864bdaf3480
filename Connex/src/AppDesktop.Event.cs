/*
 * This partial class of the main MDI form turns editor context-menu events into clicks on menu
 * items. It pushes option changes into the user info, the record and list managers and the UI, and
 * it orders the z-order of MDI children. It also drives remote services through m_RemotingMgr. An
 * upload starts in StartUploadOnAction with UploadOptions carrying a menu item name and an action
 * object; RemoteRequestCompleteHandler later matches that name again to call back into
 * FinalActions or BatchProcess. Credentials for every remote call come from GetAuthoAndPassword,
 * which tries the user info, then the local database default, then a logon dialog.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Web;
using System.Management;
using System.Net.Http;

using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Summary description for AppDesktop.
	/// </summary>
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		#region Event handlers

		// OnContextMenuHandler
		public void OnContextMenuHandler(
			object sender, 
			MacroEventLib.ContextMenuArgs e)
		{
			// Each menu case first refreshes the item's Enabled from MenuItemEnabled, so the click
			// runs only when the command is currently allowed.
			try 
			{
				switch (e.EventType)
				{
					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.InsertFromCitedRecord :
						EditInsertFromCitedRecordMenu.Enabled = MenuItemEnabled(EditInsertFromCitedRecordMenu);
						if (EditInsertFromCitedRecordMenu.Enabled)
							EditInsertFromCitedRecordMenu.PerformClick();
						break;

					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.MarcFieldHelpClicked :
						HelpMARCFieldHelpMenu.Enabled = MenuItemEnabled(HelpMARCFieldHelpMenu);
						if (HelpMARCFieldHelpMenu.Enabled)
							HelpMARCFieldHelpMenu.PerformClick();
						break;

					// Unlike the other cases, the RDA case tells the user with a resource message
					// when the command is not available, instead of doing nothing.
					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.RDAToolkitClicked:
						ToolsRDAToolkitMenu.Enabled = MenuItemEnabled(ToolsRDAToolkitMenu);
						if (ToolsRDAToolkitMenu.Enabled)
						{
							ToolsRDAToolkitMenu.PerformClick();
						}
						else
						{
							string sWarning = m_MessageResourceMgr.GetString("RDANotConfigured", m_ci);
							MessageBox.Show(this, sWarning, AppName);
						}
						break;

					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.ControlSingleClicked :
						EditControlHeadingsSingleMenu.Enabled = MenuItemEnabled(EditControlHeadingsSingleMenu);
						if (EditControlHeadingsSingleMenu.Enabled)
							EditControlHeadingsSingleMenu.PerformClick();
						break;

					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.UncontrolSingleClicked :
						EditControlHeadingsUncontrolSingleMenu.Enabled = MenuItemEnabled(EditControlHeadingsUncontrolSingleMenu);
						if (EditControlHeadingsUncontrolSingleMenu.Enabled)
							EditControlHeadingsUncontrolSingleMenu.PerformClick();
						break;

					// The three guided entry cases (006, 541, 583) all click the same menu item;
					// the field type is not passed on from here.
					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.EditWithGuidedEntryEdit006 :
						EditGuidedEntryEditMenu.Enabled = MenuItemEnabled(EditGuidedEntryEditMenu);
						if (EditGuidedEntryEditMenu.Enabled)
							EditGuidedEntryEditMenu.PerformClick();
						break;

					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.EditWithGuidedEntryEdit541 :
						EditGuidedEntryEditMenu.Enabled = MenuItemEnabled(EditGuidedEntryEditMenu);
						if (EditGuidedEntryEditMenu.Enabled)
							EditGuidedEntryEditMenu.PerformClick();
						break;

					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.EditWithGuidedEntryEdit583 :
						EditGuidedEntryEditMenu.Enabled = MenuItemEnabled(EditGuidedEntryEditMenu);
						if (EditGuidedEntryEditMenu.Enabled)
							EditGuidedEntryEditMenu.PerformClick();
						break;

					// Activation clicks nothing; it copies the current enable state of the two
					// control menus into the active record's editor. The lookup is by menu name
					// string, so renaming those menu items breaks it.
					case MacroEventLib.ContextMenuArgs.ContextMenuEventType.Activation :
						if (m_RecordManager != null)
						{
							CatRecordLib.CatRecord activeCatRecord = m_RecordManager.GetActiveRecord();
							if (activeCatRecord != null)
							{
								activeCatRecord.editor.CanActiveBeControlled = 
									m_menuUpdateHandlers.GetMenuEnableState("EditControlHeadingsSingleMenu");
								activeCatRecord.editor.CanActiveBeUncontrolled = 
									m_menuUpdateHandlers.GetMenuEnableState("EditControlHeadingsUncontrolSingleMenu");
							}
						}
						break;

					default :
						break;
				}
			}
			catch (Exception excp)
			{
				// Any exception from a menu action is shown to the user and not rethrown, so the
				// editor raising the event keeps running.
				UtilityLib.Utility.DisplayExceptionMsg (excp, this, AppName);
			}
		}

		#endregion

		/// <summary>
		/// ApplyOptions
		/// </summary>
		/// <param name="bPrintAlignmentLabel"></param>
		private void ApplyOptions(bool bPrintAlignmentLabel)
		{
			// print alignment label is never done by the Options property page
			if (bPrintAlignmentLabel)
			{
				// Printing the alignment label returns at once; none of the other options are
				// applied on this call.
				PrintAlignmentLabel();
				return;
			}

			// The stored default authorization and the offline institution values are used only when
			// not logged on; a logged-on session keeps its own credentials.
			if (this.m_UserInfo != null)
			{
				string sDefault = "";
				string authorization = "";
				string password = "";
				m_Options.GetDefaultAuthorization(out sDefault, out authorization, out password);
				if (!LoggedOn)
				{
					// set defaults from Options
					m_UserInfo.Authorization = authorization;
					m_UserInfo.Password = password;
					m_UserInfo.DefClassScheme = m_Options.OfflineClassificationScheme;
					m_UserInfo.InstCode = m_Options.OfflineInstitutionSymbol;
					m_UserInfo.HoldLibCode = m_Options.OfflineHoldingLibraryCode;
					m_UserInfo.NUCSymbol = m_Options.OfflineNUCSymbol;
				}
			}

			if (this.m_RecordManager != null)
			{
				// UpdateRecordManagerOptions runs before m_RecordManager.ApplyOptions, so whatever
				// it sets is already in place when the record manager applies its options.
				UpdateRecordManagerOptions();

				m_RecordManager.ApplyOptions();

				m_RecordManager.UpdateSpellingDictionary(m_Options.SpellMainLanguage, m_sAppCurrentProfilePath);

				m_RecordManager.EnableArabicAutoTransliteration = m_Options.EnableAutotransliteration;
				m_RecordManager.EnablePersianAutoTransliteration = m_Options.EnablePersianAutoTransliteration;

				// A single AutoTransliterateFields option feeds both the Persian and the Arabic
				// field settings.
				m_RecordManager.AutotransliteratePersianFields = m_Options.AutoTransliterateFields;
				m_RecordManager.AutotransliterateArabicFields = m_Options.AutoTransliterateFields;

				m_RecordManager.UseEditorDropdowns = m_Options.FixedFieldsAsDroplist;
			}	
			if (this.m_ListManager != null)
				m_ListManager.ApplyOptions();

			// Because of short-circuit evaluation, the host session timeout is reset only when the
			// option changed and the user is logged on. The inactivity tick counter is zeroed only
			// if the host accepts the reset.
			if (m_Options.HostTimeoutChanged && 
				LoggedOn && 
				m_HostSession.ResetSessionTimeout())
				m_nInactivityTimerTicks = 0;

			// restore background color
			SetBackColor();
			SetInterfaceLanguage(m_Options.InterfaceLanguage);

			// set input combo box font, which is not recognized as editor widgets by RecordEditor
			this.CJKInputCombo.Font = new Font(m_Options.RecFontName, (float)m_Options.RecFontSize + 2f);
			// The tool strip shares the combo's Font, which is the record font at two points
			// larger; a 10pt record font gives 12pt here.
			this.CJKEntryToolStrip.Font = this.CJKInputCombo.Font;

			this.tsWCSearchQueryBox.Font = this.m_Options.RecordFont;
			this.WCSearchToolStrip.Font = this.m_Options.RecordFont;

			EnableHandPressBookMenus(m_Options.ZENDATRAMenuEnable);

			// update ZENDATRA local bibZENDATRA
			if (m_Options.ZENDATRAMenuEnable)
			{
				string sLocalFilePath = "";
				m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibZENDATRAFile", 
					ref sLocalFilePath);
				// A missing or empty saved path falls back to AppDataPath combined with the
				// default file name from the system resources.
				if (sLocalFilePath == null || sLocalFilePath == "")
					sLocalFilePath = Path.Combine(AppDataPath, 
						m_SystemResourceMgr.GetString("AppDefaultBibZENDATRALocalFile", m_ci));
				// A new local ZENDATRA database object replaces the old one each time options are
				// applied while the menu is enabled.
				m_LocalDbUI.m_LocalDBBibZENDATRA = new LocalDBBibZENDATRA(this);
				// A failed Initialize only shows a warning; the new database object stays assigned
				// to m_LocalDbUI.
				if (!m_LocalDbUI.m_LocalDBBibZENDATRA.Initialize(sLocalFilePath))
				{
					string sWarning = m_MessageResourceMgr.GetString("LocalBibZENDATRADbNotOpened", m_ci);
					MessageBox.Show(this, sWarning, AppName);
				}
			}
		}

		/// <summary>
		/// Every list or editor child has its z-order incremented, and then the active child is
		/// reset. The active window ends up with the reset value, and the others move back one step
		/// on each call.
		/// </summary>
		private void SetMDIActivationOrder()
		{
			string sChildName = "";
			//first unset MDI child zorders
			if (MdiChildren != null)
			{
				for (int i = 0; i < MdiChildren.Length; i++)
				{
					// Children are matched here by runtime type name.
					sChildName = MdiChildren[i].GetType().Name;
					if (sChildName == "ListBase" || sChildName == "CatListCD")
						((ListLib.ListBase)MdiChildren[i]).IncrementZOrder();
					else if (sChildName == "RecordEditor")
						((TemplateEditor.RecordEditor)MdiChildren[i]).IncrementZOrder();
				}
			}

			//then set the active window to be topmost
			if (ActiveMdiChild != null)
			{
				// The active child is matched by its Form.Name rather than by type name, so it is
				// reset only when its Name equals one of these strings.
				sChildName = ActiveMdiChild.Name;
				
				if (ActiveMdiChild.Name == "ListBase" || ActiveMdiChild.Name == "CatListCD")
					((ListLib.ListBase)ActiveMdiChild).ResetZOrder();
				else if (sChildName == "RecordEditor")
					((TemplateEditor.RecordEditor)ActiveMdiChild).ResetZOrder();
			}
		}

		#region Remote request handling

		// RemoteRequestCompleteHandler
		// handles the event raised by the RemotingMgr when a remote request completes
		public void RemoteRequestCompleteHandler(object sender, Remoting.RemoteRequestCompleteEventArgs e)
		{
			try
			{
				// A null event or a null response is ignored without any message.
				if (e != null && e.Response != null)
				{
					// A partial response (some extracted links failed) takes the success path too;
					// an error status goes to the error branches below.
					if (e.Response.status == Remoting.RemoteResponse.Status.SUCCESS || 
						e.Response.status == Remoting.RemoteResponse.Status.PARTIALRESPONSE)
					{
						// An extraction response takes precedence; the upload response is only
						// examined when there is no extraction response.
						if (e.Response.extractionResponse != null)
						{
							if (m_ExtractMetadata != null)
								m_ExtractMetadata.HandleExtractMetadataRemoteResponse(e.Response.extractionResponse);
						}
						else if (e.Response.uploadResponse != null)
						{
							// The wait cursor is restored to the default in the finally block,
							// whichever branch runs or throws.
							Cursor.Current = Cursors.WaitCursor;

							Remoting.UploadResponse response = e.Response.uploadResponse;

							// A positive nTimeoutMinutes puts back the session timeout that
							// StartUploadOnAction changed before starting a record upload.
							if (response.nTimeoutMinutes > 0)
								ResetSessionTimeout(response.nTimeoutMinutes);

							// The completion is dispatched by comparing the stored menu action
							// string with menu item names. actionObj is cast to the type that menu
							// expects, and a mismatch throws InvalidCastException, which is caught
							// below.
							if (response.sMenuAction == ActionReplaceRecordMenu.Name)
							{
								FinalActions finalActions = (FinalActions)response.actionObj;
								if (finalActions != null)
									finalActions.Replace(true);
							}
							else if (response.sMenuAction == ActionReplaceAndUpdateHoldingsMenu.Name)
							{
								FinalActions finalActions = (FinalActions)response.actionObj;
								if (finalActions != null)
									finalActions.ReplaceAndUpdateHoldings(true, false);
							}
							else if (response.sMenuAction == BatchProcessBatchMenu.Name)
							{
								BatchProcess batchProcess = (BatchProcess)response.actionObj;
								if (batchProcess != null)
									batchProcess.ProcessBatch();
							}
						}
					}
					else if (e.Response.uploadResponse != null && 
						e.Response.uploadResponse.sMenuAction == BatchProcessBatchMenu.Name)
					{
						// A failed batch upload is still processed, with the server's upload
						// errors passed in, rather than shown as a message.
						BatchProcess batchProcess = (BatchProcess)e.Response.uploadResponse.actionObj;
						if (batchProcess != null)
							batchProcess.ProcessBatch(e.Response.uploadResponse.uploadErrors);
					}
					else
					{
						// When the server gives no error text, the message resource keyed by the
						// status name is used, for example the string named after the enum value.
						if (e.Response.sError == null) 
							e.Response.sError = m_MessageResourceMgr.GetString(e.Response.status.ToString(), m_ci);
						MessageBox.Show(this, e.Response.sError, AppName);
					}
				}
			}
			catch (Exception excp)
			{
				UtilityLib.Utility.DisplayExceptionMsg (excp, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		
		} // RemoteRequestCompleteHandler

		// StartUploadOnAction
		// checks if two conditions are met:
		// there is a current action that warrants uploading things
		// current record has online info
		// starts actions on the server
		/// <summary>
		/// StartUploadOnAction
		/// </summary>
		/// <param name="sMenuAction"></param>
		/// <param name="actionObj"></param>
		/// <returns></returns>
		private bool StartUploadOnAction(string sMenuAction, object actionObj)
		{
			bool bSuccess = false;

			// Missing state, an empty action name or a null action object returns false without
			// starting anything.
			if (m_HostSession == null || m_RemotingMgr == null || m_UserInfo == null ||
				sMenuAction == null || sMenuAction == "" || actionObj == null ||
				m_Options == null || m_RecordManager == null)
				return false;

			Remoting.UploadOptions o = new Remoting.UploadOptions();
			o.sMenuAction = sMenuAction;
			o.actionObj = actionObj;
			o.nMaxUploadSize = m_UserInfo.MaxCCPUploadSize;
			o.nMaxFileSize = m_UserInfo.MaxCCPFileUploadSize;
			// This can open a logon dialog when neither the user info nor the local database holds
			// credentials.
			GetAuthoAndPassword(out o.sUserID, out o.sPassword);

			// A batch upload needs local files and IsProcessActions to be set. The local
			// bibliographic windows are closed before the files are handed to the upload service.
			if (sMenuAction == BatchProcessBatchMenu.Name)
			{
				BatchProcess batchProcess = (BatchProcess)actionObj;
				if (batchProcess.m_scLocalFiles != null && 
					batchProcess.m_scLocalFiles.Count > 0 &&
					batchProcess.IsProcessActions)
				{
					m_RecordManager.CloseLocalFileWindows(DataLib.Db.Type.localBib);

					o.sSource = m_MessageResourceMgr.GetString("BatchProcessStatusLabel", m_ci);
					o.scFilesToProcess = batchProcess.m_scLocalFiles;
					bSuccess = m_RemotingMgr.StartService(Remoting.RemotingMgr.Service.UploadBatch, o);
				}
			}
			else
			{
				// Without a batch, an active record in the editor takes priority; the selected
				// rows of an active list are used only when no record is active.
				CatRecordLib.CatRecord activeCatRecord = m_RecordManager.GetActiveRecordFromEditor();

				if (activeCatRecord != null)
				{
					if (activeCatRecord.IsBibRecord() && 
						activeCatRecord.UploadInfo != null && activeCatRecord.UploadInfo.Length != 0 &&
						m_HostSession.LoggedOn && 
						m_UserInfo.HasDigitalArchiveAccess)
					{
						// For an online record, the current timeout is saved in o.nTimeoutMinutes
						// before ResetSessionTimeout overwrites m_Options.TimeoutMinutes, so it
						// can be put back later.
						if (activeCatRecord.IsOnline() && 
							activeCatRecord.UploadInfo != null && activeCatRecord.UploadInfo.Length != 0)
						{
							o.nTimeoutMinutes = m_Options.TimeoutMinutes;
							ResetSessionTimeout(39);
						}

						// The source label is the record number with a leading hash; a number of
						// 12345 gives "#12345".
						o.sSource = "#" + activeCatRecord.GetVELTARIXNumber().ToString();
						o.sVELTARIXNumber = activeCatRecord.GetVELTARIXNumber().ToString();
						o.sInstSymbol = activeCatRecord.InstSymbol;
						o.sRecordTitle = activeCatRecord.GetRecordTitle();
						o.filesInfo = activeCatRecord.UploadInfo;
						bSuccess = m_RemotingMgr.StartService(Remoting.RemotingMgr.Service.UploadRecord, o);
					
						// If the service did not start, the saved timeout is put back at once,
						// since no completion will arrive to restore it.
						if (o.nTimeoutMinutes > 0 && !bSuccess)
							ResetSessionTimeout(o.nTimeoutMinutes);
					}
				}
				else if (m_ListManager != null && m_ListManager.GetActiveList() != null &&
					m_LocalDbUI != null && m_LocalDbUI.m_LocalDBBib != null && m_LocalDbUI.m_LocalDBBib.m_LocalFile != null &&
					m_HostSession.LoggedOn && 
					m_UserInfo.HasDigitalArchiveAccess)
				{
					int[] selectedIndexes = null;
					DataLib.HitList listIDs = null;
					if (m_ListManager.GetListSelectedIndexs(out selectedIndexes, out listIDs) &&
						selectedIndexes != null && listIDs != null)
					{
						// GetLength(0) is the number of selected rows in this one-dimensional
						// array.
						int nCount = selectedIndexes.GetLength(0);
						if (nCount > 0 && listIDs.Type == DataLib.HitList.ListType.collection)
						{
							o.sSource = m_LocalDbUI.m_LocalDBBib.m_LocalFile.FileName;
							o.scRecordsToProcess = new System.Collections.Specialized.StringCollection();
							string sText = null;
							for (int i = 0; i < nCount; i++)
							{
								// Selected indexes are one-based; a selection of 1 reads Data[0].
								// Indexes outside the data range are skipped.
								int nListIndex = selectedIndexes[i] - 1;
								if (nListIndex >= 0 && listIDs.Data != null && 
									nListIndex < listIDs.Data.Count)
								{
									System.Collections.Specialized.StringCollection scLine = 
										(StringCollection)listIDs.Data[nListIndex];
									if (scLine != null)
									{
										// Only the first string of each row's collection is sent
										// as the record to process.
										sText = scLine[0];
										if (sText != null)
											o.scRecordsToProcess.Add(sText);
									}
								}
							}

							// The list upload starts only if at least one record identifier was
							// collected.
							if (o.scRecordsToProcess.Count > 0)
								bSuccess = m_RemotingMgr.StartService(Remoting.RemotingMgr.Service.UploadLocalList, o);
						}
					}
				}
			}

			return bSuccess;
		} // StartUploadOnAction

		internal void ResetSessionTimeout(int nTimeoutMinutes)
		{
			// A value of zero or less leaves the stored option unchanged, but the host session
			// timeout is still reset.
			if (nTimeoutMinutes > 0)
				m_Options.TimeoutMinutes = nTimeoutMinutes;
		
			if (m_HostSession != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				if (m_HostSession.ResetSessionTimeout())
					m_nInactivityTimerTicks = 0;
				Cursor.Current = Cursors.Default;
			}
		}

		internal Remoting.RemoteResponse CrosswalkRecord(object data, string sFormatName, 
			bool bExport, bool bBib)
		{
			// The method returns null when the input is missing, the credentials are incomplete,
			// or the service sets no response.
			Remoting.RemoteResponse response = null;

			if (data == null || sFormatName == null || sFormatName == "")
				return response;

			Remoting.CrosswalkOptions o = new Remoting.CrosswalkOptions();
			GetAuthoAndPassword(out o.sUserID, out o.sPassword);
			if (o.sUserID != null && o.sUserID != "" && 
				o.sPassword != null && o.sPassword != "")
			{
				o.bSilent = true;
				ResetRemotingServiceDirectory();
				// Export turns a CatRecord into its schema object and maps the default format to
				// the chosen output format. Import maps the other way and passes data through
				// unchanged.
				if (bExport)
				{
					CatRecordLib.CatRecord catRecord = (CatRecordLib.CatRecord)data;
					if (catRecord != null)
					{
						// Both prefix tests ignore case; the extra Dublin Core fields are added to
						// the record itself before the schema object is taken.
						if (sFormatName.StartsWith("veltarix dublin core", true, CultureInfo.CurrentCulture))
							catRecord.AddFieldsForCWSExport();

						o.record = catRecord.GetSchemaObject(false);
						o.sourceFormat = m_Options.GetDefaultFormat();
						o.targetFormat = m_Options.GetOutputFormat(sFormatName, bExport, bBib);
						o.ndatabaseId = DataLib.Db.GetHostDbType(catRecord.DatabaseID);

						if (sFormatName.StartsWith("MARCXML", true, CultureInfo.CurrentCulture) && catRecord.IsBibRecord())
							CatRecordLib.CatRecordUtil.AddPrefixToBib001ForExport((ConnexionUISchema.CDFRecType)o.record);
					}
				}
				else
				{
					o.sourceFormat = m_Options.GetOutputFormat(sFormatName, bExport, bBib);
					o.targetFormat = m_Options.GetDefaultFormat();
					o.record = data;
				}
                // The return value of StartService is not used; the result is read from o.response
                // afterwards.
                m_RemotingMgr.StartService(Remoting.RemotingMgr.Service.CrosswalkSingle, o);
                if (o != null && o.response != null)
					response = o.response;
			}
			return response;
		}

		/// <summary>
		/// Returns the collections only on SUCCESS; a response with an error text shows it, and
		/// every other case returns null.
		/// </summary>
		internal Remoting.CONTENTdmCollections GetCONTENTdmCollections()
		{
			Remoting.CONTENTdmCollections collections = null;
			Remoting.RemotingOptions o = new Remoting.RemotingOptions();
			GetAuthoAndPassword(out o.sUserID, out o.sPassword);
			if (o.sUserID != null && o.sUserID != "" && 
				o.sPassword != null && o.sPassword != "")
			{
				o.bSilent = true;
				ResetRemotingServiceDirectory();
				m_RemotingMgr.StartService(Remoting.RemotingMgr.Service.CONTENTdm, o);
				if (o != null && o.response != null)
				{
					if (o.response.status == Remoting.RemoteResponse.Status.SUCCESS)
						collections = o.response.CONTENTdmResponse;
					else if (o.response.sError != null)
						MessageBox.Show(this, o.response.sError, AppName);
				}
			}
			return collections;
		}

		#endregion


		/// <summary>
		/// GetAuthoAndPassword
		/// </summary>
		/// <param name="sAutho"></param>
		/// <param name="sPassword"></param>
		internal void GetAuthoAndPassword(out string sAutho, out string sPassword)
		{
			// If either value from the user info is empty, both are replaced by the local
			// database's credentials for its current default entry.
			sAutho = m_UserInfo.Authorization;
			sPassword = m_UserInfo.Password;
			if (sAutho == null || sAutho == "" || 
				sPassword == null || sPassword == "")
				m_LocalDbUI.m_LocalDBBib.GetAuthenticationInfo(
						m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault, out sAutho, out sPassword);
			// As a last step the logon dialog is shown. If it is cancelled, the empty values pass
			// on to the caller, which sees no credentials. Values entered in the dialog are
			// returned but not stored in m_UserInfo here.
			if (sAutho == null || sAutho == "" || 
				sPassword == null || sPassword == "")
			{
				string sTitle = m_MessageResourceMgr.GetString("WebServiceAuthoPasswordDlgTitle",	m_ci);
				string sMessage = m_MessageResourceMgr.GetString("WebServiceAuthoPasswordRequired",m_ci);
				Connex.OnlineLogonDlg logonDlg = new OnlineLogonDlg(this, sTitle, sMessage);
				if (logonDlg.ShowDialog(this) == DialogResult.OK)
				{
					sAutho = logonDlg.Authorization;
					sPassword = logonDlg.Password;
				}
			}
        }

		// Enable/disable HandPressBook sub-menus
		private void EnableHandPressBookMenus(bool bEnable)
		{
			// Visibility and enabling follow the same flag, and the parent's text starts the key
			// prefix for the submenu walk.
			HandPressBookMenu.Visible = bEnable;
			HandPressBookMenu.Enabled = bEnable;
			EnableMenuItemInHashTable(HandPressBookMenu, HandPressBookMenu.Text, bEnable);
		}

		// EnableMenuItemInHashTable recursively walks the sub-menus and updates
		// the menu properties held in the hashtable for each leaf menu item
		private void EnableMenuItemInHashTable(ToolStripMenuItem tsItem, 
			string sParent, bool bEnable)
		{
			// sMenuKey concatenates the texts of the parents ("Parent" and "Child" give
			// "ParentChild") and is only passed down the recursion. Leaf items are looked up in
			// m_htMenus by Name.
			ToolStripItem tsChild = null;
			string sMenuKey = null;
			if (tsItem != null)
			{
				for (int i = 0; i < tsItem.DropDownItems.Count; i++)
				{
					tsChild = tsItem.DropDownItems[i];
					// The exact type comparison skips separators, other ToolStripItem kinds and
					// any subclass of ToolStripMenuItem.
					if (tsChild != null && tsChild.GetType() == typeof(ToolStripMenuItem))
					{
						if (sParent == null)
							sMenuKey = tsChild.Text;
						else
							sMenuKey = sParent + tsChild.Text;

						if (((ToolStripMenuItem)tsChild).DropDownItems.Count > 0)
							EnableMenuItemInHashTable((ToolStripMenuItem)tsChild, sMenuKey, bEnable);
						else
						{
							if (m_htMenus.Contains((object)tsChild.Name))
							{
								((UtilityLib.MenuProperties)m_htMenus[(object)tsChild.Name]).m_bShowButton = bEnable;
								((UtilityLib.MenuProperties)m_htMenus[(object)tsChild.Name]).m_bShowInKeymapEditor = bEnable;
								((UtilityLib.MenuProperties)m_htMenus[(object)tsChild.Name]).m_bShowInToolbarEditor = bEnable;
								((UtilityLib.MenuProperties)m_htMenus[(object)tsChild.Name]).m_bShowMenu = bEnable;
							}
							// EnableMenuItem is called for every leaf, whether or not it has an
							// entry in m_htMenus.
							EnableMenuItem((ToolStripMenuItem)tsChild);
						}
					}
				}
			}
		}
	}
}
