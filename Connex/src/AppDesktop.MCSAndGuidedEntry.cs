/*
 * Handles the main form's commands for MCS cataloging searches and fetches, guided entry of 006,
 * 541 and 583 fields, LC names and subjects history searches and browses, the WC quick-search box,
 * ALA character entry and batch Z39.50 lookups. Many handlers follow one path: check that their
 * menu item is enabled, log on if needed, build a HostQuery from a dialog or the active record,
 * pass it to m_HostSession.Search or Browse, and show any exception in a message box. Their
 * finally blocks restore the default cursor. They share the active record from m_RecordManager,
 * the host session, m_Options, the combo insertion points and the cached m_Z3950Search connection.
 */
using System;

using System.Collections.Concurrent;
using System.Reflection;
using System.Threading.Tasks;
using DataLib;
using OptionsLib;
using UtilityLib;
using MacroEventLib;
using KeymapsLib;
using CatRecordLib;
using Z3950SearchLib;
using LabelEditorLib;
using TemplateEditor;
using ListLib;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Resources;

namespace Connex
{
	internal partial class AppDesktop : Form
	{
		/// <summary>
		/// Opens the lock-information window for this form and starts its lock search. Errors
		/// appear in a plain message box titled with AppName.
		/// </summary>
		private void VELTARIXActiveLockInformationMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(VELTARIXActiveLockInformationMenu))
					return;

				ActiveLockInformation oLockInfo = new ActiveLockInformation(this);
				oLockInfo.LaunchLockSearching();
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Shows the MCS search dialog repeatedly until a search returns at least one hit or the
		/// user cancels. Logon is tried first, and LoggedOn is checked again because the logon can
		/// fail or be abandoned.
		/// </summary>
		private void MCSCatalogingSearchMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(MCSCatalogingSearchMenu))
					return;

				if (!LoggedOn)
					Logon();

				if (LoggedOn)
				{
					SearchMCSCatDlg srchdlg = new SearchMCSCatDlg(this);

					DialogResult retval = DialogResult.OK;
					long nCount = 0;
					// The loop ends on Cancel or once nCount reaches 1 or more. A search returning
					// 0 reopens the dialog with its previous entries. If m_HostSession is null,
					// nCount stays 0 and the dialog also reopens.
					while (retval != DialogResult.Cancel && nCount < 1)
					{
						retval = srchdlg.ShowDialog(this);
						if (retval == DialogResult.OK)
						{
							Application.DoEvents();
							Cursor.Current = Cursors.WaitCursor;

                            if (m_HostSession != null)
                            {
                                HostQuery hq = new HostQuery();
                                // Command-line queries go in as one command string. Keyword
                                // queries are built from the dialog's query list with index type
                                // 13. Any other query type leaves hq uninitialized but still
                                // searches.
                                switch (srchdlg.QueryType)
                                {
                                    case ConnexionUISchema.queryType.commandLine:
                                        hq.InitializeCommand(srchdlg.CommandLineQuery, (Db.Type)Db.Type.onlineMCSCat);
                                        break;
                                    case ConnexionUISchema.queryType.keyword:
                                        hq.Initialize(srchdlg.QueryList, (HostQuery.IndexType)13, true);
                                        break;
                                }
                                nCount = m_HostSession.Search(ConnexionUISchema.databaseId.MCSCat, hq, true);
                            }
						}
					}
				}
			}
			catch (Exception exa)
			{
				UtilityLib.Utility.DisplayExceptionMsg(exa, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Searches the WC database (oluc) for the active record's number, so the catalog copy of
		/// the record being edited can be pulled up.
		/// </summary>
		private void MCSCatalogingFetchWCRecordMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(MCSCatalogingFetchWCRecordMenu))
					return;

				Application.DoEvents();
				Cursor.Current = Cursors.WaitCursor;

				CatRecord activeCatRec = (CatRecord)m_RecordManager.GetActiveRecord();

				if (m_HostSession != null && activeCatRec != null)
				{
					HostQuery	hq = new HostQuery();
					// The record number becomes a "no:" command, so a number of 12345 gives the
					// query "no:12345".
					string searchCommand = "no:" + activeCatRec.GetVELTARIXNumber().ToString();
					hq.InitializeCommand( searchCommand, Db.Type.onlineBibOluc );

					m_HostSession.Search( ConnexionUISchema.databaseId.oluc, hq, true );
				}
			}
			catch (Exception ex)
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Same lookup as the WC fetch, but against the MCS database with the online MCS type.
		/// </summary>
		private void MCSCatalogingFetchMCSCatRecordMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(MCSCatalogingFetchMCSCatRecordMenu))
					return;

				Application.DoEvents();
				Cursor.Current = Cursors.WaitCursor;

				CatRecord activeCatRec = (CatRecord)m_RecordManager.GetActiveRecord();

				if (m_HostSession != null && activeCatRec != null)
				{
					HostQuery	hq = new HostQuery();
					string searchCommand = "no:" + activeCatRec.GetVELTARIXNumber().ToString();
					hq.InitializeCommand( searchCommand, Db.Type.onlineMCSCat );

					m_HostSession.Search( ConnexionUISchema.databaseId.MCSCat, hq, true );
				}
			}
			catch (Exception ex)
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void MCSCatalogingSearchLocalFileMenu_Click(object sender, System.EventArgs e)
		{
			LaunchMCSCatSearchLocalSaveFileMenu();
		}

		/// <summary>
		/// Runs the local MCS save-file search dialog in a loop until a search finds a record or
		/// the user cancels. It can switch the active local file first.
		/// </summary>
		private void LaunchMCSCatSearchLocalSaveFileMenu()
		{
			try
			{
				if (!MenuItemEnabled(MCSCatalogingSearchLocalFileMenu))
					return;

				Cursor.Current = Cursors.WaitCursor;

					SearchLocalMCSDlg dlg = new SearchLocalMCSDlg(this);
					DialogResult retval = DialogResult.OK;
					long nCount = 0;
					bool bValidFileSwitch = true;
					// bValidFileSwitch is reset at the top of each pass, so a declined or failed
					// switch on one pass does not block the search on the next.
					while (retval != DialogResult.Cancel && nCount < 1)
					{
						bValidFileSwitch = true;
						retval = dlg.ShowDialog(this);
						if (retval == DialogResult.OK)
						{
							Application.DoEvents();
							Cursor.Current = Cursors.WaitCursor;
							// With no file chosen, a message appears, nCount stays 0 and the
							// dialog reopens.
							if (dlg.LocalFile == "")
							{
								string sMessage = m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", m_ci);
								System.Windows.Forms.MessageBox.Show(this, sMessage, AppName);
							}
							else if (m_LocalDbUI != null)
							{
								// Switch files if we are asked, OC4J-184
								if (dlg.LocalFile.ToLower() != m_LocalFileManager.DefaultBibMCSFile.ToLower())
								{
									// If the user declines the prompt, no switch is made and the
									// search is skipped for this pass.
									bValidFileSwitch = GetLFSwitchPromptAnswer ();
									if (bValidFileSwitch)
									{
										bValidFileSwitch = m_LocalDbUI.m_LocalDBBibMCS.SwitchFiles(dlg.LocalFile, true);
										// The new file becomes the default, so later batch dialogs
										// and report viewers use it.
										m_LocalFileManager.DefaultBibMCSFile = dlg.LocalFile;
									}
								}
								if (bValidFileSwitch)
								{
									// The result count drives the loop: zero hits reopens the
									// dialog.
									nCount = m_LocalDbUI.m_LocalDBBibMCS.Search(dlg.IndexList, dlg.TermList, dlg.OperatorList, dlg.SortOrder, true, true);
								}
							}
						}
					}
			}
			catch(Exception ex)
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void MCSCatalogingBatchEnterSearchKeysMenu_Click(object sender, System.EventArgs e)
		{
			LaunchBatchEnterBibMCSSearchKeys(this, m_LocalFileManager.DefaultBibMCSFile);
		}

		/// <summary>
		/// Public so that other windows can open the batch search-key dialog for a given MCS file
		/// with their own owner window. It does nothing when the batch menu item is disabled.
		/// </summary>
		public void LaunchBatchEnterBibMCSSearchKeys(System.Windows.Forms.IWin32Window owner, string sFile)
		{
			try
			{
				if (MenuItemEnabled(MCSCatalogingBatchEnterSearchKeysMenu))
				{
					BatchEnterSearchKeysDlg dlg = new BatchEnterSearchKeysDlg(this, LocalFileBase.Type.BibMCS, sFile);
					dlg.ShowDialog(owner);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// This gate is the MSCatMenuEnable option, not MenuItemEnabled. The report is opened for
		/// the local MCS database's current default file.
		/// </summary>
		private void MCSCatalogingBatchViewSearchReportMenu_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				Cursor.Current = Cursors.WaitCursor;

				if (m_Options.MSCatMenuEnable)
					LaunchViewBatchReports(Db.BatchReportType.Search, m_LocalDbUI.m_LocalDBBibMCS.m_sCurrentDefault);
			}
			catch (Exception exc) 
			{
				MessageBox.Show(this, exc.Message, AppName);
			}
			finally 
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Same as the search report, but for the transaction (action) report.
		/// </summary>
		private void MCSCatalogingBatchViewActionReportMenu_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Cursor.Current = Cursors.WaitCursor;
				if (m_Options.MSCatMenuEnable)
					LaunchViewBatchReports(Db.BatchReportType.Transaction, m_LocalDbUI.m_LocalDBBibMCS.m_sCurrentDefault);
			}
			catch (Exception exc) 
			{
				MessageBox.Show(this, exc.Message, AppName);
			}
			finally 
			{
				Cursor.Current = Cursors.Default;
			}
			
		}

		/// <summary>
		/// Same as the search report, but for the export report.
		/// </summary>
		private void MCSCatalogingBatchViewExportReportMenu_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Cursor.Current = Cursors.WaitCursor;
				if (m_Options.MSCatMenuEnable)
					LaunchViewBatchReports(Db.BatchReportType.Export, m_LocalDbUI.m_LocalDBBibMCS.m_sCurrentDefault);
			}
			catch (Exception exc) 
			{
				MessageBox.Show(this, exc.Message, AppName);
			}
			finally 
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Chooses a guided-entry editor from the tag of the field under the editor cursor. Tags
		/// other than 006, 541 and 583 do nothing.
		/// </summary>
		private void EditGuidedEntryEditMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditGuidedEntryEditMenu) || m_RecordManager == null)
					return;

				// Repaints the form before a modal dialog opens over it.
				this.Refresh();

				CatRecord rec = (CatRecord)m_RecordManager.GetActiveRecord();
				if (rec != null)
				{
					string editorActiveField = rec.GetEditorActiveField();
					switch (editorActiveField)
					{
						case "006":
							// The media type is passed as Unknown.
							Process006Action(Utility.RecordMediaType.Unknown, false);
							break;

						case "541":
							EditWithGuidedEntryField541();
							break;

						case "583":
							EditWithGuidedEntryField583();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Edits the current 541 field in the guided-entry dialog in edit mode, seeded with the
		/// field's data. On OK it writes the indicators and text back at the same editor index.
		/// </summary>
		private void EditWithGuidedEntryField541()
		{
			try
			{
				// The enabled check is repeated here because this method can also be called
				// directly, not only from the Edit menu handler.
				if (!MenuItemEnabled(EditGuidedEntryEditMenu) || m_RecordManager == null)
					return;

				this.Refresh();

				CatRecord rec = (CatRecord)m_RecordManager.GetActiveRecord();
				if (rec!=null)
				{
					string editorActiveFieldData = rec.GetEditorActiveFieldData();
					VarFieldGuidedEntryDlg dlg = new VarFieldGuidedEntryDlg(this, false, "541", editorActiveFieldData);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						// The index is read after the dialog closes, and the field at that index
						// is replaced.
						int index = rec.GetEditorActiveIndex();
						rec.EditorEditField(index, dlg.EditedIndicator1, dlg.Indicator2, dlg.EditedField);

						//  Macro Recording Procedure
						if (m_Oml != null && m_Oml.Recording == 1)
						{
							MacroCookie cookie = new MacroCookie("SetFieldLine", null);
							cookie.AddParameter((index + 1).ToString(), MacroCookie.Type.Number);
							cookie.AddParameter(dlg.EditedFieldForMacro, MacroCookie.Type.String);
							MacroEventArgs args = new MacroEventArgs(cookie);
							m_MacroEvent(this, args);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Same flow as the 541 editor, for field 583: edit in the dialog, replace the field at the
		/// active index and record a SetFieldLine step when a macro is being recorded.
		/// </summary>
		private void EditWithGuidedEntryField583()
		{
			try
			{
				if (!MenuItemEnabled(EditGuidedEntryEditMenu) || m_RecordManager == null)
					return;

				this.Refresh();

				CatRecord rec = (CatRecord)m_RecordManager.GetActiveRecord();
				if (rec!=null)
				{
					string editorActiveFieldData = rec.GetEditorActiveFieldData();
					VarFieldGuidedEntryDlg dlg = new VarFieldGuidedEntryDlg(this, false, "583", editorActiveFieldData);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						editorActiveFieldData = dlg.EditedField;

						int index = rec.GetEditorActiveIndex();
						rec.EditorEditField(index, dlg.EditedIndicator1, dlg.Indicator2, editorActiveFieldData);

						//  Macro Recording Procedure
						if (m_Oml != null && m_Oml.Recording == 1)
						{
							MacroCookie cookie = new MacroCookie("SetFieldLine", null);
							cookie.AddParameter((index + 1).ToString(), MacroCookie.Type.Number);
							cookie.AddParameter(dlg.EditedFieldForMacro, MacroCookie.Type.String);
							MacroEventArgs args = new MacroEventArgs(cookie);
							m_MacroEvent(this, args);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the guided-entry dialog in insert mode for a new 541 with no seed data. The active
		/// record is fetched only after OK, so the field goes into whichever record is active when
		/// the dialog closes.
		/// </summary>
		private void EditGuidedEntryInsert541Menu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditGuidedEntryInsert541Menu) || m_RecordManager == null)
					return;

				VarFieldGuidedEntryDlg dlg = new VarFieldGuidedEntryDlg(this, true, "541", null);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					string field = dlg.NewField;

					CatRecord rec = (CatRecord)m_RecordManager.GetActiveRecord();
					if (rec!=null)
					{
						rec.EditorInsertNewField(true, field);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Insert-mode counterpart for field 583. It works like the 541 insert.
		/// </summary>
		private void EditGuidedEntryInsert583Menu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditGuidedEntryInsert583Menu) || m_RecordManager == null)
					return;

				VarFieldGuidedEntryDlg dlg = new VarFieldGuidedEntryDlg(this, true, "583", null);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					string field = dlg.NewField;

					CatRecord rec = (CatRecord)m_RecordManager.GetActiveRecord();
					if (rec!=null)
					{
						rec.EditorInsertNewField(true, field);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Empties the quick ALA drop-down and then re-adds only a "Clear history" item, wired back
		/// to this handler, plus a separator. After a clear, the list holds just these two entries,
		/// and the clear item keeps working.
		/// </summary>
		private void clearWCQuickALAHistoryToolStripMenu_Click(object sender, EventArgs e)
		{
			WCQuickTSALAEntryButton.DropDownItems.Clear();
			string sText = m_MessageResourceMgr.GetString("ClearHistory", m_ci);
			string sToolTip = m_MessageResourceMgr.GetString("ClearHistory", m_ci);
			ToolStripMenuItem clearItem = new ToolStripMenuItem(sText);
			clearItem.Click += new EventHandler(clearWCQuickALAHistoryToolStripMenu_Click);
			clearItem.ToolTipText = sToolTip;
			WCQuickTSALAEntryButton.DropDownItems.Add(clearItem);
			WCQuickTSALAEntryButton.DropDownItems.Add(new ToolStripSeparator());
		}

		/// <summary>
		/// Converts the active record to MARC-8 CJK, passing green as the color. The metric is
		/// posted on the thread pool and not awaited, so the handler returns at once.
		/// </summary>
		private void EditMARC8CharactersConvertToMARC8CJKMenu_Click( object sender, System.EventArgs e )
		{
			CatRecord activeRecord = m_RecordManager.GetActiveRecord();
			if ( activeRecord != null )
            {
                activeRecord.ConvertToMARC8CJK( Color.Green );
                Task.Run(() => clientMetric.PostClientMetricAsync("MARC8CharConvertToMARC8CJK", 0, m_UserInfo));
			}
		}

		private void AuthoritiesSearchLCNamesAndSubjectsHistoryMenu_Click( object sender, System.EventArgs e )
		{
			LaunchAuthHistorySearch();
		}

		/// <summary>
		/// Runs the history search dialog in a loop that handles both searches and command-line
		/// scans.
		/// </summary>
		private void LaunchAuthHistorySearch()
		{
            try
            {
                if (!MenuItemEnabled(AuthoritiesSearchLCNamesAndSubjectsHistoryMenu))
                    return;

                if (!LoggedOn)
                    Logon();

                if (LoggedOn)
                {
                    SearchAuthHistoryDlg srchdlg = new SearchAuthHistoryDlg(this);

                    DialogResult retval = DialogResult.OK;
                    long nCount = 0;
                    bool bSearchResult = false;
                    bool bDoSearch = true;
                    bool bScanOnCommandLine = false;
                    // The loop repeats after OK when a search returned no hits, or when a scan's
                    // Browse returned false. Each pass resets all flags, so a pass that neither
                    // searches nor scans, such as one where m_HostSession is null, ends the loop.
                    // For example, a keyword search with 0 hits sets bDoSearch and leaves nCount
                    // at 0, so the dialog reopens.
                    while (retval != DialogResult.Cancel && ((bDoSearch && nCount < 1) || (bScanOnCommandLine && !bSearchResult)))
                    {
                        bDoSearch = false;
                        bScanOnCommandLine = false;
                        nCount = 0;
                        // bSearchResult starts true so that only a failed Browse on this pass can
                        // keep the loop going.
                        bSearchResult = true;
                        retval = srchdlg.ShowDialog(this);
                        if (retval == DialogResult.OK)
                        {
                            Application.DoEvents();
                            Cursor.Current = Cursors.WaitCursor;
                            if (m_HostSession != null)
                            {
                                HostQuery hq = new HostQuery();
                                switch (srchdlg.QueryType)
                                {
                                    case ConnexionUISchema.queryType.commandLine:
                                        if (srchdlg.ScanOnCommandLine)
                                        {
                                            bScanOnCommandLine = true;
                                            // A scan browses the history index from the
                                            // command-line term instead of running a search. Its
                                            // true or false result decides whether the dialog
                                            // reopens.
                                            bSearchResult = m_HostSession.Browse(ConnexionUISchema.databaseId.AuthHistory, srchdlg.CommandLineQuery, srchdlg.BrowseIndex, true);
                                        }
                                        else
                                        {
                                            bDoSearch = true;
                                            hq.InitializeCommand(srchdlg.CommandLineQuery, (Db.Type)Db.Type.onlineAuthHistory);
                                            // The see and see-also reference options from the
                                            // dialog are copied onto the query for both search
                                            // paths.
                                            hq.ShowSeeRef = srchdlg.getShowSeeRefsInResults;
                                            hq.ShowSeeAlsoRef = srchdlg.getShowSeeAlsoRefsInResults;
                                            nCount = m_HostSession.Search(ConnexionUISchema.databaseId.AuthHistory, hq, true);
                                        }
                                        break;
                                    case ConnexionUISchema.queryType.keyword:
                                        bDoSearch = true;
                                        // Keyword queries use index type 9 here.
                                        hq.Initialize(srchdlg.QueryList, (HostQuery.IndexType)9, true);
                                        hq.ShowSeeRef = srchdlg.getShowSeeRefsInResults;
                                        hq.ShowSeeAlsoRef = srchdlg.getShowSeeAlsoRefsInResults;
                                        nCount = m_HostSession.Search(ConnexionUISchema.databaseId.AuthHistory, hq, true);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
			catch (Exception exc)
			{
				UtilityLib.Utility.DisplayExceptionMsg(exc, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Looks up history records by ARN with an "an:" command, for example "an:n12345". Null or
		/// empty ARNs, or a missing session, do nothing. There is no try block and no cursor reset
		/// here, so the caller handles exceptions and restores the cursor, as the
		/// superseded-versions handler does.
		/// </summary>
		internal void LaunchAuthHistorySearch (string sARN)
		{
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;

			if (m_HostSession != null && sARN != null && sARN != "")
			{
				HostQuery	hq = new HostQuery();
				string searchCommand = "an:" + sARN;
				hq.InitializeCommand( searchCommand, Db.Type.onlineAuthHistory );

				m_HostSession.Search( ConnexionUISchema.databaseId.AuthHistory, hq, true );
			}
		}

		private void AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu_Click(object sender, System.EventArgs e)
		{
			LaunchAuthoritiesBrowseLCNamesAndSubjectsHistory();
		}

		/// <summary>
		/// Shows the browse dialog once and, on OK, browses the history database from the chosen
		/// root term and index. Unlike the search, it does not reopen when the browse fails.
		/// </summary>
		private void LaunchAuthoritiesBrowseLCNamesAndSubjectsHistory()
		{
            try
            {
                if (!MenuItemEnabled(AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu))
                    return;

                if (!LoggedOn)
                    Logon();

                if (LoggedOn)
                {
                    BrowseAuthHistDlg browseDlg = new BrowseAuthHistDlg(this);
                    if (browseDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        if (m_HostSession != null)
                            m_HostSession.Browse(ConnexionUISchema.databaseId.AuthHistory, browseDlg.RootTerm, browseDlg.RootIndex, true);
                    }
				}
            }
			catch (Exception exc)
			{
				UtilityLib.Utility.DisplayExceptionMsg(exc, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the ALA character picker for the combo box tied to the clicked split button.
		/// Characters are inserted at the stored caret position, and the position is then advanced
		/// past them.
		/// </summary>
		private void tsALAEntryButton_ButtonClick(object sender, EventArgs e)
		{
			ToolStripComboBox comboBox = null;
			Assembly me = Assembly.GetExecutingAssembly();
			ALACharacterSelection charSelDlg = null;
			string sLocation = me.Location;
			int iStart = 0;
			if (sender == WCQuickTSALAEntryButton)
			{
				comboBox = tsWCSearchQueryBox;
				iStart = m_nWCQuickSearchInsertionPoint;
			}
			else if (sender == CJKEntryTSALAEntrySplitButton)
			{
				comboBox = CJKInputCombo;
				iStart = m_nCJKEntryInsertionPoint;
			}

			if (comboBox != null)
			{
				// The stored insertion point can be past the end if the text was shortened since,
				// so it is clamped. A saved point of 10 with 6 characters of text becomes 6.
				iStart = Math.Min(iStart, comboBox.Text.Length);
				charSelDlg = new ALACharacterSelection(sLocation, comboBox, iStart, this, m_ProfileSettings);
				if (m_DialogSettings != null)
				{
					// Both indexes start as "0". They are loaded from the ALAEntry dialog settings
					// before the picker opens and saved back afterwards, so the picker reopens on
					// the last language and character.
					string sLangIdx = "0";
					string sCharIdx = "0";
					m_DialogSettings.GetSetting("ALAEntry", "SelectedLanguageIndex", ref sLangIdx);
					m_DialogSettings.GetSetting("ALAEntry", "SelectedCharacterIndex", ref sCharIdx);
					charSelDlg.LanguageIndexAsString = sLangIdx;
					charSelDlg.CharacterNameIndexAsString = sCharIdx;
					charSelDlg.ShowDialog(this);
					m_DialogSettings.SaveSetting("ALAEntry", "SelectedLanguageIndex", charSelDlg.LanguageIndexAsString);
					m_DialogSettings.SaveSetting("ALAEntry", "SelectedCharacterIndex", charSelDlg.CharacterNameIndexAsString);
				}

				comboBox.Focus();
				// The caret and the stored insertion point move past the inserted text. Starting
				// at 6 with 2 inserted characters, both become 8.
				comboBox.SelectionStart = iStart + charSelDlg.InsertedCharacters;
				comboBox.SelectionLength = 0;
				if (sender == WCQuickTSALAEntryButton)
				{
					m_nWCQuickSearchInsertionPoint = iStart + charSelDlg.InsertedCharacters;
				}
				else
					if (sender == CJKEntryTSALAEntrySplitButton)
				{
					m_nCJKEntryInsertionPoint = iStart + charSelDlg.InsertedCharacters;
				}
			}
			AddNewCharsToALASplitButton((ToolStripSplitButton)sender, charSelDlg.ListOfInsertedCharacters);
		}

		/// <summary>
		/// Enter runs the WC search and is marked handled so that the combo does not process it
		/// further. Every other key goes through the key mapping.
		/// </summary>
		private void tsWCSearchQueryBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				tsWCSearchButton_Click(sender, e);
			}
			else
				MapAKey(e, this);
		}

		private void clearWCSearchHistoryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			tsWCSearchQueryBox.Items.Clear();
			tsWCSearchQueryBox.Text = "";
		}

		/// <summary>
		/// Runs a WC quick search from the toolbar combo. Empty text or a missing session does
		/// nothing.
		/// </summary>
		private void tsWCSearchButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (tsWCSearchQueryBox.Text.Length > 0 && m_HostSession != null)
				{
					if (!LoggedOn)
						Logon();

					if (LoggedOn)
					{
						// Query text is added to the drop-down history only if it is not already
						// there, so repeats leave no duplicates.
						if (!tsWCSearchQueryBox.Items.Contains(tsWCSearchQueryBox.Text))
							tsWCSearchQueryBox.Items.Add(tsWCSearchQueryBox.Text);

						Application.DoEvents();
						Cursor.Current = Cursors.WaitCursor;

						bool bBrowse = false;
						string sBrowseIndex = "";
						string sQuery = tsWCSearchQueryBox.Text;
						// BuildWCQuery can rewrite sQuery and set bBrowse and sBrowseIndex through
						// its ref parameters. When a browse is asked for, the rewritten text and
						// index go to Browse and hq is not used.
						HostQuery hq = SearchCommon.BuildWCQuery(this, ref sQuery, ref bBrowse, ref sBrowseIndex);
						if (bBrowse)
							m_HostSession.Browse(ConnexionUISchema.databaseId.oluc, sQuery, sBrowseIndex, true);
						else
							m_HostSession.Search(ConnexionUISchema.databaseId.oluc, hq, true);
					}
				}
			}
			catch (Exception ex)
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

        public void QTTextStringsManageClick(object sender, EventArgs e) 
		{
            ToolsTextStringsMenu_Click(sender, e);
        }

		/// <summary>
		/// Searches the CORC authority database for the active record's number with an "an:"
		/// command, so a number of 777 gives "an:777".
		/// </summary>
		private void AuthoritiesShowLCDistributedVersionMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(AuthoritiesShowLCDistributedVersionMenu))
					return;

				Application.DoEvents();			
				Cursor.Current = Cursors.WaitCursor;

				CatRecord activeCatRec = (CatRecord)m_RecordManager.GetActiveRecord();

				if (m_HostSession != null && activeCatRec != null)
				{
					HostQuery	hq = new HostQuery();
					string searchCommand = "an:" + activeCatRec.GetVELTARIXNumber().ToString();
					hq.InitializeCommand( searchCommand, Db.Type.onlineAuth );

					m_HostSession.Search( ConnexionUISchema.databaseId.CorcAuthDB, hq, true );
				}
			}
			catch ( Exception ex )
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void AuthoritiesShowLCSupersededVersionsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(AuthoritiesShowLCSupersededVersionsMenu))
					return;

				Application.DoEvents();			
				Cursor.Current = Cursors.WaitCursor;

				CatRecord activeCatRec = (CatRecord)m_RecordManager.GetActiveRecord();
				if (activeCatRec != null)
				{
					// The lookup uses the control number. The distributed-version lookup uses
					// GetVELTARIXNumber instead.
					LaunchAuthHistorySearch(activeCatRec.GetControlNumber());
				}

			}
			catch ( Exception ex )
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Only bibliographic records are sent, by their number, to the find-in-a-library launcher.
		/// Other record kinds are ignored.
		/// </summary>
		private void ToolsFindInALibraryMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ToolsFindInALibraryMenu))
					return;

				if (m_RecordManager != null)
				{
					CatRecord activeBibRec = (CatRecord)m_RecordManager.GetActiveRecord();

					if (activeBibRec != null && activeBibRec.IsBibRecord())
						LaunchAssociatedApplication.LaunchFindInALibrary(activeBibRec.GetVELTARIXNumber().ToString());
				}
			}
			catch (Exception ex)
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Toggles the client toolbar between one and two rows, based on the current layout flag.
		/// </summary>
		private void SplitJoinToolbarsButton_Click(object sender, System.EventArgs e)
		{
			if (m_bClientToolStripTwoRows)
				JoinClientToolStrip();
			else
				SplitClientToolStrip(-1);
		}

		/// <summary>
		/// Passes the user's authorization and password to the statistics launcher. Nothing happens
		/// when there is no user info.
		/// </summary>
		private void ViewVELTARIXUsageStatisticsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ViewVELTARIXUsageStatisticsMenu))
					return;

                if (m_UserInfo != null)
					LaunchAssociatedApplication.LaunchConnexionStatistics(m_UserInfo.Authorization, m_UserInfo.Password);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
		}

		/// <summary>
		/// Searches the configured Z39.50 database for one local record number and adds any
		/// returned records to the record manager as workforms. It returns BatchSearch's result, or
		/// -1 when the number is null or empty, m_Options is null, or no connection is made. Error
		/// text comes back in sErrorMessage.
		/// </summary>
		public int Z3950BatchRecordSearch(string sLocalRecordNumber, out string sErrorMessage) 
        {
			int result = -1; 
			sErrorMessage = "";
			if (sLocalRecordNumber != null && sLocalRecordNumber.Length > 0 && m_Options != null) 
			{
				sErrorMessage = "";
				if (m_Z3950Search == null) 
				{
					// The search object is created on first use and reused while its connection
					// stays open.
					m_Z3950Search = new Z3950Search(m_Options.ZSavedSearches);
				}
				// bConnected is true only when this call must open the connection itself. That
				// lets the method close only connections it opened and leave an existing one open
				// for the next batch call.
				bool bConnected = !m_Z3950Search.Connected;
				if (!m_Z3950Search.Connected) 
				{
					m_Z3950Search.BatchConnect(m_Options.ZHostNameORIPAddress, m_Options.ZUserName, m_Options.ZPassword, m_Options.ZPortNumber, m_Options.ZPreferredMessageSize, m_Options.ZMaxRecordSize, m_Options.ZConnectRetries, m_Options.ZUseName, m_Options.ZUseAttribute, m_Options.ZUseStructure, m_Options.ZUseTruncation, m_Options.ZUseRelation, ref sErrorMessage);
				}
				if (m_Z3950Search.Connected) 
				{
					string resultString = "";
					int numRecords = 0;
					result = m_Z3950Search.BatchSearch(m_Options.ZDatabaseName, sLocalRecordNumber, ref resultString, ref numRecords, ref sErrorMessage);
					// Only a null result string is skipped. An empty string is still passed to
					// AddWorkformFromString, with the default bibliographic status from options.
					if (resultString != null && m_RecordManager != null) 
					{
						m_RecordManager.AddWorkformFromString(resultString, false, true, m_Options.DefaultBibMyStatus);
					}
				}
				if (bConnected) 
				{
					// Dropping the object after disconnect means the next call creates and
					// connects a fresh one.
					m_Z3950Search.Disconnect();
					m_Z3950Search = null;
				}
			}
			return result;
		}
	}
}
