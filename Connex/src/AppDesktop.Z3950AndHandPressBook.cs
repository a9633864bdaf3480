/*
 * Menu handlers on the main desktop form. They connect to, search and disconnect a Z39.50 session.
 * They drive the Hand Press Book (ZENDATRA) menu's searches, workforms, batch reports and
 * save-file actions, and start ECS cataloging ingest and return. They also open an RDA Toolkit
 * page for the active field, run classification lookups and dump the active record's save-file
 * XML. The Z39.50 handlers share the m_Z3950Search field: connect creates it if absent, keeps it
 * only after a successful Connect, and DisconnectZ3950 clears it. Most handlers return without
 * acting when their own menu item is not enabled, report exceptions in a message box and restore
 * the default cursor in a finally block. Feature use is posted through clientMetric on a
 * background task that the handler never awaits.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Text;
using System.Security.Cryptography;
using System.Threading.Tasks;

using DataLib;
using KeymapsLib;
using OptionsLib;
using UtilityLib;
using CatRecordLib;
using MacroEventLib;
using LabelEditorLib;
using Z3950SearchLib;

namespace Connex
{
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		private void ToolsZ3950ConnectMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The whole handler does nothing when options are not loaded or the Connect item
				// is disabled.
				if (m_Options != null && MenuItemEnabled(ToolsZ3950ConnectMenu))
				{
					if (m_Z3950Search == null)
					{
						// Created only when no search object exists yet; otherwise the existing
						// object and its saved searches are reused.
						m_Z3950Search = new Z3950Search(
							m_Options.ZSavedSearches);
					}

					string sErrorMsg = "";
					bool bHaveNecessaryParms = false;
					DialogResult result = System.Windows.Forms.DialogResult.OK;

					// Re-checks the required settings after every prompt. Example: with no host
					// set, PromptForParms asks the user; OK opens the Z39.50 options tab and the
					// loop checks again, while Cancel ends the loop with result Cancel.
					while (!bHaveNecessaryParms &&
						result != System.Windows.Forms.DialogResult.Cancel)
					{
						bHaveNecessaryParms = CheckZ3950Parameters();

						if (!bHaveNecessaryParms)
						{
							result = PromptForParms();
						}
					}

					// A cancelled prompt drops the search object, including one that existed
					// before this click, so no connection is attempted.
					if (result != System.Windows.Forms.DialogResult.OK)
					{
						m_Z3950Search = null;
					}

					if (m_Z3950Search != null)
					{
						// Connect
						int nTimeout = int.Parse(m_Options.ZConnectTimeout);
						// The timeout parse just above throws FormatException for non-numeric
						// text, which the catch below reports. Connect receives the remaining
						// settings as stored and may fill sErrorMsg through the ref argument.
						bool bConnect = m_Z3950Search.Connect(this, m_Options.ZHostNameORIPAddress,
							m_Options.ZUserName, m_Options.ZPassword,
							m_Options.ZPortNumber,
							m_Options.ZPreferredMessageSize, m_Options.ZMaxRecordSize,
							m_Options.ZConnectRetries, m_Options.ZUseName,
							m_Options.ZUseAttribute, m_Options.ZUseStructure,
							m_Options.ZUseTruncation, m_Options.ZUseRelation, nTimeout, ref sErrorMsg);

						// The message is shown whenever Connect filled it, whether Connect
						// returned true or false.
						if (sErrorMsg != null && sErrorMsg.Length > 0)
						{
							MessageBox.Show(this, sErrorMsg, AppName);
						}

						// Clearing the field on failure leaves no half-open session for the Search
						// and Disconnect items to find.
						if (!bConnect)
						{
							m_Z3950Search = null;
						}
						else
						{
							// The first search runs straight after a successful connect; the
							// metric post runs on a thread-pool task and its outcome is not
							// observed here.
							ExecuteZ3950Search();

							// Post metric asynchronously
							Task.Run(() => clientMetric.PostClientMetricAsync("Z3950Search", 0, m_UserInfo));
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
				// Restores the default cursor on every exit path, including after an exception.
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Returns false when the host, database name or port is null or empty. Other settings,
		/// such as the connect timeout, are not checked here.
		/// </summary>
		private bool CheckZ3950Parameters()
		{
			bool bEverythingThere = true;

			if (m_Options.ZHostNameORIPAddress == null ||
				m_Options.ZHostNameORIPAddress.Length <= 0 ||
				m_Options.ZDatabaseName == null ||
				m_Options.ZDatabaseName.Length <= 0 ||
				m_Options.ZPortNumber == null ||
				m_Options.ZPortNumber.Length <= 0)
			{
				bEverythingThere = false;
			}

			return bEverythingThere;
		}

		/// <summary>
		/// Starts at Cancel, so if the resource manager or the message string is missing, nothing
		/// is shown and Cancel ends the caller's loop.
		/// </summary>
		private DialogResult PromptForParms()
		{
			DialogResult result = System.Windows.Forms.DialogResult.Cancel;

			if (m_MessageResourceMgr != null)
			{
				string sMessage = m_MessageResourceMgr.GetString("Z3950ParametersMissing", m_ci);
				if (sMessage != null)
				{
					result = MessageBox.Show(this, sMessage,
						AppName, MessageBoxButtons.OKCancel);
				}
			}

			// OK only opens the options dialog; it does not prove that values were entered, which
			// is why the caller checks again.
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				ShowOptionsDialog(OptionsDlg.enumTabPages.eZ3950);
			}

			return result;
		}

		private void ToolsZ3950SearchMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// No connection check is made here. The metric is posted only when
				// ExecuteZ3950Search returns without throwing.
				ExecuteZ3950Search();

				// Post metric asynchronously
				Task.Run(() => clientMetric.PostClientMetricAsync("Z3950Search", 0, m_UserInfo));

			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void ToolsZ3950DisconnectMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(ToolsZ3950DisconnectMenu))
				{
					// Disconnects, if connected, and clears the shared search object.
					DisconnectZ3950();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
		}

		  #region Hand Press Book
		  /*----------------------------------------------------------------*/
		private void HandPressBookMenu_DropDownOpening(object sender, System.EventArgs e)
		{
			// Recomputes the submenu's enabled states each time it drops down.
			SetMenuEnableStates(HandPressBookMenu);
		}

		private void HandPressBookSearchHandPressBookDatabaseMenu_Click(object sender, System.EventArgs e)
		{
			LaunchSearchZENDATRA();
		}

		private void HandPressBookSearchLocalSaveFileMenu_Click(object sender, System.EventArgs e)
		{
			LaunchSearchZENDATRALocalSaveFile();
		}

		private void HandPressBookBrowseMenu_Click(object sender, System.EventArgs e)
		{
			LaunchBrowseZENDATRA();
		}

		private void HandPressBookDeriveNewHandPressBookRecordMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(HandPressBookDeriveNewHandPressBookRecordMenu))
				{
					// Both flags are passed as true; the derive work itself happens in
					// DeriveNewZENDATRARecord.
					DeriveNewZENDATRARecord(true, true);
				}
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HandPressBookCreateBooksMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateBooksMenu))
				{
					return;
				}

				// Opens a new Books workform against the online ZENDATRA bibliographic database.
				// The following create handlers repeat this call and differ only in media type and
				// workform file.
				AddWorkform(
					Utility.RecordMediaType.Books,
					"WorkformBks.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateComputerFilesMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateComputerFilesMenu))
				{
					return;
				}

				// Same pattern as the Books handler, for computer files.
				AddWorkform(
					Utility.RecordMediaType.ComputerFiles,
					"WorkformComputerFiles.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateContinuingResourcesMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateContinuingResourcesMenu))
				{
					return;
				}

				// The Serials media type backs the continuing-resources item.
				AddWorkform(
					Utility.RecordMediaType.Serials,
					"WorkformSerials.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateMapsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateMapsMenu))
				{
					return;
				}

				AddWorkform(
					Utility.RecordMediaType.Maps,
					"WorkformMaps.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateMixedMaterialsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateMixedMaterialsMenu))
				{
					return;
				}

				AddWorkform(
					Utility.RecordMediaType.MixedMaterials,
					"WorkformMixedMaterials.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateScoresMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateScoresMenu))
				{
					return;
				}

				AddWorkform(
					Utility.RecordMediaType.Scores,
					"WorkformScores.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateSoundRecordingsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateSoundRecordingsMenu))
				{
					return;
				}

				AddWorkform(
					Utility.RecordMediaType.SoundRecordings,
					"WorkformSoundRecordings.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookCreateVisualMaterialsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookCreateVisualMaterialsMenu))
				{
					return;
				}

				AddWorkform(
					Utility.RecordMediaType.VisualMaterials,
					"WorkformVisualMaterials.xml",
					DataLib.Db.Type.onlineBibZENDATRA);
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
		}

		private void HandPressBookShowByLocalSaveFileStatusMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookShowByLocalSaveFileStatusMenu))
				{
					return;
				}

				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Shows statistics for the current default local ZENDATRA file; the second
				// argument is passed as false.
				LaunchLFHPBStatisticsDlg(
					m_LocalDbUI.m_LocalDBBibZENDATRA.m_sCurrentDefault, false);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HandPressBookBatchEnterSearchKeysMenu_Click(object sender, System.EventArgs e)
		{
			// Uses the default ZENDATRA local file. No enabled check or exception handling is done
			// in this handler.
			LaunchBatchEnterBibZENDATRASearchKeys(this, m_LocalFileManager.DefaultBibZENDATRAFile);
		}

		private void HandPressBookBatchProcessBatchMenu_Click(object sender, System.EventArgs e)
		{
			// Processes the batch of the BibZENDATRA local file type.
			LaunchProcessBatch(
				DataLib.LocalFileBase.Type.BibZENDATRA);
		}

		private void HandPressBookBatchViewReportsSearchReportMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The wait cursor is set before the enabled check, and the finally block resets it
				// either way.
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (MenuItemEnabled(HandPressBookBatchViewReportsSearchReportMenu))
				{
					// Each report handler passes its own report type with the same current default
					// ZENDATRA local database: Search here, Export, Labels and Transaction below.
					LaunchViewBatchReports(
						DataLib.Db.BatchReportType.Search,
						m_LocalDbUI.m_LocalDBBibZENDATRA.m_sCurrentDefault);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HandPressBookBatchViewReportsExportReportMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (MenuItemEnabled(HandPressBookBatchViewReportsExportReportMenu))
				{
					LaunchViewBatchReports(
						DataLib.Db.BatchReportType.Export,
						m_LocalDbUI.m_LocalDBBibZENDATRA.m_sCurrentDefault);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HandPressBookBatchViewReportsLabelPrintReportMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (MenuItemEnabled(HandPressBookBatchViewReportsLabelPrintReportMenu))
				{
					LaunchViewBatchReports(
						DataLib.Db.BatchReportType.Labels,
						m_LocalDbUI.m_LocalDBBibZENDATRA.m_sCurrentDefault);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HandPressBookBatchViewReportsRecordActionReportMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				if (MenuItemEnabled(HandPressBookBatchViewReportsRecordActionReportMenu))
				{
					// The record action report is the Transaction report type.
					LaunchViewBatchReports(
						DataLib.Db.BatchReportType.Transaction,
						m_LocalDbUI.m_LocalDBBibZENDATRA.m_sCurrentDefault);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

		}

		private void HandPressBookAddToHandPressBookDatabaseMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HandPressBookAddToHandPressBookDatabaseMenu))
				{
					return;
				}

				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// With no final-actions object, the click does nothing and shows no message.
				if (m_FinalActions != null)
				{
					m_FinalActions.AddToZENDATRA(true);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HandPressBookSearchOnlineSaveFileMenu_Click(object sender, System.EventArgs e)
		{
			LaunchHandPressBookSearchOnlineSaveFileMenu();
		}

		private void HandPressBookShowByOnlineSaveFileStatusMenu_Click(object sender, System.EventArgs e)
		{
			LaunchHandPressBookShowByOnlineSaveFileStatusMenu();
		}




		/*--------- ECS Cataloging ---------------*/
		internal void DisconnectZ3950()
		{
			// Disconnect is called only on a live connection, but the field is cleared in every
			// case, so the next connect builds a new Z3950Search.
			if (m_Z3950Search != null && m_Z3950Search.Connected)
			{
				m_Z3950Search.Disconnect();
			}

			m_Z3950Search = null;
		}

		/*----------------------------------------------------------------*/
		private void ECSCatalogingIngestRecordsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(ECSCatalogingIngestRecordsMenu))
				{
					// The ingest runs only when the dialog returns OK, passing its institution
					// symbol, order id and item ids with messages shown.
					ECSCatIngestRecordsDlg dlg = new ECSCatIngestRecordsDlg();
					DialogResult result = dlg.ShowDialog(this);

					if (result == DialogResult.OK)
					{
						ECSIngestBibRecords(dlg.InstSymbol,
							dlg.OrderId, 
							dlg.ItemIds,
							true);
					}
				}
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;;
			}
		}

		public int ECSIngestBibRecords(
			string sInstSymbol, 
			string sOrderId, 
			string [] saItemIds, 
			bool bDisplayMsgs)
		{
			// A new ECSCataloging is built for each call, and its integer result is returned
			// unchanged to the caller.
			ECSCataloging catalog = new ECSCataloging(this);

			return catalog.ECSIngestBibRecords(
				sInstSymbol, 
				sOrderId, 
				saItemIds, 
				bDisplayMsgs);
		}

		/*----------------------------------------------------------------*/
		private void ECSCatalogingReturnRecordsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(ECSCatalogingReturnRecordsMenu))
				{
					ECSReturnBibRecords(true);
				}
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;;
			}
		}

		/*----------------------------------------------------------------*/
		public int ECSReturnBibRecords(bool bDisplayMsgs)
		{
			// As with ingest, each return request uses a fresh ECSCataloging object.
			ECSCataloging catalog = new ECSCataloging(this);

			return catalog.ECSReturnBibRecords(bDisplayMsgs);
		}

		/*----------------------------------------------------------------*/
		private void ECSCatalogingOptionsMenu_Click(object sender, System.EventArgs e)
		{
			// Shown modally with no enabled check or exception handling.
			ECSCatalogingOptionsDlg dlg = new ECSCatalogingOptionsDlg(this);
			dlg.ShowDialog(this);
		}

		/*-------------- ECS Cataloging ----------------------------------*/

		/*----------------------------------------------------------------*/
		private void ToolsRDAToolkitMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(ToolsRDAToolkitMenu))
				{
					if (m_Options != null && m_RecordManager != null)
					{
						string username = "";
						string password = "";

						// With IP authentication on, both credentials stay empty, so the Length
						// checks further down add no username or password to the URL.
						if (m_Options.RDAToolkitUseIPAuthentication == false)
						{
							username = m_Options.RDAToolkitUsername;
							password = m_Options.RDAToolkitPassword;
						}

						// Defaults used when no record is active: a Bib request with an empty tag
						// and no indicator parameters.
						string record = "Bib";
						string tag = "";
						string type = "";
						string blvl = "";
						string recordformat = "";
						string indicator1 = null;
						string indicator2 = null;

						CatRecord catRecordExport =
							m_RecordManager.GetActiveRecord();

						if (catRecordExport != null) 
						{
							tag = catRecordExport.GetEditorActiveField();

							// tag 539 is sent as 533
							if (tag == "539")
							{
								tag = "533";
							}

							string fieldData = catRecordExport.GetEditorActiveFieldData();

							// Positions 4 and 5 of the field data are read as the two indicators,
							// so data of six characters or more is needed. Shorter data leaves
							// both null and the indpos/ind parameters are skipped.
							if (fieldData != null && fieldData.Length > 5)
							{
								indicator1 = fieldData.Substring(4, 1);
								indicator2 = fieldData.Substring(5,1);

								// Indicators are appended to the URL without escaping, so a blank
								// indicator is written as %20, the URL encoding of a space.
								if (indicator1.Equals(" "))
								{
									indicator1 = "%20";
								}
								if (indicator2.Equals(" "))
								{
									indicator2 = "%20";
								}
							}

							if (catRecordExport.IsBibRecord())
							{
								// The leader field 000 supplies Type and BibLvl; if the record is
								// not a MarcRecord, the cast throws and the catch below shows the
								// message.
								BibLeaderField catRecordBibLeaderField = 
									(BibLeaderField)(((MarcRecord)catRecordExport).GetFirstField("000"));

								if (catRecordBibLeaderField != null)
								{
									type = catRecordBibLeaderField.Type;
									blvl = catRecordBibLeaderField.BibLvl;
								}

								recordformat = Utility.GetRecordMediaTypeAbbreviation(
									catRecordExport.GetRecordType());
							}
							else
							{
								// Any record that is not bibliographic is sent as Auth, and
								// format, type and blvl are left out.
								record = "Auth";
							}

							catRecordExport = null;
						}

						// A query string is appended with "?", so the base URL option is used as a
						// path. Example: tag 245 with indicators '1' and ' ' on a Bib record gives
						// ...?encode=marc&rec=Bib&format=..&type=..&blvl=..&tag=245&indpos=1st,2nd&ind=1,%20.
						StringBuilder sbURL = 
							new StringBuilder(m_Options.RDAToolkitURL);

						sbURL.Append("?encode=marc");
						sbURL.Append("&rec=").Append(record);

						if (record.Equals("Bib"))
						{
							sbURL.Append("&format=").Append(recordformat);
							sbURL.Append("&type=").Append(type);
							sbURL.Append("&blvl=").Append(blvl);
						}

						sbURL.Append("&tag=").Append(tag);

						if (indicator1 != null && indicator2 != null)
						{
							sbURL.Append("&indpos=").Append("1st,2nd");
							sbURL.Append("&ind=").Append(indicator1)
								.Append(",")
								.Append(indicator2);
						}
					
						if (username.Length > 0)
						{
							// Only the credentials go through Uri.EscapeDataString; the other
							// values are appended as they are.
							sbURL.Append("&username=").Append(Uri.EscapeDataString(username));
						}

						if (password.Length > 0)
						{
							sbURL.Append("&password=").Append(Uri.EscapeDataString(password));
						}

						// Opens the built URL in the browser, then posts the RDA Toolkit metric
						// without waiting.
						UtilityLib.LaunchAssociatedApplication.LaunchBrowser(sbURL.ToString());

						// Post metric asynchronously
	 					Task.Run(() => clientMetric.PostClientMetricAsync("RDA Toolkit", 0, m_UserInfo));
					}
				}	
			}

			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/*-------------- RDA Toolkit -------------------------------------*/

		/*----------------------------------------------------------------*/
		private string BuildHMACSH1Token(string sKey, string sData)
		{
			// Computes HMAC-SHA1 over the ASCII bytes of the data, keyed with the ASCII bytes of
			// the key. Each of the 20 hash bytes is appended as decimal text with no separator, so
			// the token is 20 to 60 characters long. Example: bytes 7 then 200 give "7200".
			// Characters outside ASCII are encoded as '?'.
			string sHMACSH1Token = "";

			try
			{
				byte [] key = new byte[sKey.Length];
				byte [] data = new byte[sData.Length];
				ASCIIEncoding ASCII = new ASCIIEncoding();

				key = ASCII.GetBytes(sKey);
				data = ASCII.GetBytes(sData);

				HMACSHA1 hmHMACSH1 = new HMACSHA1(key);
				IEnumerator en = hmHMACSH1.ComputeHash(data).GetEnumerator();

				while(en.MoveNext())
				{
					sHMACSH1Token += en.Current.ToString(); 
				}
			}
			catch(Exception)
			{
				// Any exception, such as a null key or data string, yields an empty token rather
				// than propagating.
				sHMACSH1Token = "";
			}

			return sHMACSH1Token;

		}

		/*----------------------------------------------------------------*/
		private void EditClassifyMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(EditClassifyMenu))
				{
					if (m_RecordManager != null)
					{
						// check proper options are set
						if (m_Options.ClassifyVarFieldToInsert == null ||
							m_Options.ClassifyVarFieldToInsert == "")
						{
							// When no target field is configured, the user may open the Classify
							// options tab from this prompt.
							string sOptionsNotSetString = 
								m_MessageResourceMgr.GetString("ClassifyNoOptionsSet", m_ci);

							if (MessageBox.Show(this, sOptionsNotSetString, AppName, 
								MessageBoxButtons.OKCancel) == DialogResult.OK)
							{
								ShowOptionsDialog(OptionsDlg.enumTabPages.eClassify);
							}
						}

						// Checked again after the prompt, so a field entered in the options dialog
						// takes effect in the same click. If it is still empty, only the metric is
						// posted.
						if (m_Options.ClassifyVarFieldToInsert != null &&
							m_Options.ClassifyVarFieldToInsert != "")
						{
							Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							
							// Reads the record as it stands in the editor; GetClassNumber below
							// uses GetActiveRecord instead.
							CatRecord catRecord = m_RecordManager.GetActiveRecordFromEditor();

							if (catRecord != null && catRecord.IsBibRecord())
							{
								Classify classify = new Classify(this);
								// Inserts a classification field into the bibliographic record
								// using the configured scheme; the final argument is passed as
								// true.
								classify.InsertClassificationField((BibRecord) catRecord,
									m_Options.ClassifySchemeChoice, true);
							}
							else
							{
								string sErrorMessage = 
									m_MessageResourceMgr.GetString("ClassifyBibNotActive", m_ci);

								MessageBox.Show(this, sErrorMessage, AppName, 
									MessageBoxButtons.OK);
							}
						}

						// Post metric asynchronously
						Task.Run(() => clientMetric.PostClientMetricAsync("EditClassify", 0, m_UserInfo));
					}
				}
			}
			catch (Exception ex)
			{
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

		}

		/// <summary>
		/// Keeps one modeless Classify form and reuses it. On reuse, null arguments become empty
		/// strings, while the first construction receives them as given.
		/// </summary>
		public void LaunchClassifyModeless(string sIndex, 
			string stdNumber, 
			string sAuthor, 
			string sTitle)
		{
			if (m_ClassifyForm == null)
			{
				m_ClassifyForm = new ClassifyForm(this, sIndex, stdNumber, sAuthor, sTitle);
			}
			else
			{
				m_ClassifyForm.Index = sIndex == null ? "" : sIndex;
				m_ClassifyForm.StandardNumber = stdNumber == null ? "" : stdNumber;
				m_ClassifyForm.Author = sAuthor == null ? "" : sAuthor;
				m_ClassifyForm.Title = sTitle == null ? "" : sTitle;
			}

			// The form is re-added as an owned form and brought to the front on each call.
			AddOwnedForm(m_ClassifyForm);
			m_ClassifyForm.Show();
			m_ClassifyForm.Activate();
		}

		/// <summary>
		/// nType 1 selects DDC, and any other value selects LC. The call succeeds only when
		/// Classify returns the string "0"; otherwise false is returned and sClassNumber stays
		/// empty. The Classify menu's enabled state gates the lookup.
		/// </summary>
		public bool GetClassNumber(int nType, 
			bool bDisplayMsgs,
			out string sClassNumber)
		{
			bool bFound = false;

			sClassNumber = "";

			if (MenuItemEnabled(EditClassifyMenu))
			{
				CatRecord catRecord = 
					m_RecordManager.GetActiveRecord();

				if (catRecord != null && catRecord.IsBibRecord())
				{
					ClassifyScheme scheme = ClassifyScheme.eLC;

					if (nType == 1)
					{
						scheme = ClassifyScheme.eDDC;
					}
				
					Classify classify = new Classify(this);
					string sTempClassNumber = "";

					if (classify.GetClassNumber((BibRecord) catRecord, scheme, 
						bDisplayMsgs, ref sTempClassNumber) == "0")

					{
						bFound = true;
						sClassNumber = sTempClassNumber;
					}
				}
			}

			return bFound;
		}

		/*--------- Classify ---------------------------------*/

		private void HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu))
				{
					UtilityLib.LaunchAssociatedApplication.LaunchBrowser(
						m_Options.AccessPageClassifyUIURL);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, AppName);
			}
		}

		private void displayResultsUsingGLIMIRClusteringToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The GLIMIR choice is stored in the dialog settings under the search dialog's key and
			// mirrored in m_bWCSearchGLIMIR.
			m_DialogSettings.SaveSetting("SearchWorldCatDlg", "Glimir", displayResultsUsingGLIMIRClusteringToolStripMenuItem.Checked);
			m_bWCSearchGLIMIR = displayResultsUsingGLIMIRClusteringToolStripMenuItem.Checked;
		}

		private void tsWCSearchSplitButton_DropDownOpening(object sender, EventArgs e)
		{
			bool bGlimir = false;
			// The check mark is re-read from the saved settings each time the drop-down opens, so
			// it shows the last stored value.
			m_DialogSettings.GetSetting("SearchWorldCatDlg", "Glimir", ref bGlimir);
			displayResultsUsingGLIMIRClusteringToolStripMenuItem.Checked = bGlimir;
		}

		/*----------------------------------------------------------------*/
		private void VELTARIXDumpCDFMenu_Click(object sender, System.EventArgs e)
		{
			if (MenuItemEnabled(VELTARIXDumpCDFMenu))
			{
				if (m_RecordManager != null)
				{
					CatRecord catRecord = m_RecordManager.GetActiveRecord();

					if (catRecord != null)
					{
						Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						// Pulls pending editor edits into the record before the XML is built.
						catRecord.GetDataFromEditor();
						StringCollection collClientSaveFileDump = new StringCollection();

						if (catRecord.IsBibRecord())
						{
							// Empty subfields are removed and schema nodes transferred before the
							// XML nodes are created and parsed. The local record is then built
							// from the parsed save-file number and outer XML.
							BibSFLocalRecord bibSF = new BibSFLocalRecord(this, catRecord);
							bibSF.RemoveEmptySubfields();
							catRecord.TransferSchemaNodes(bibSF);
							bibSF.CreateXMLNodes();
							bibSF.Parse();

							BibLocalRecord bib = new BibLocalRecord(
								bibSF.SavefileNumber, 
								bibSF.OuterXml);

							SetFields(bib, bibSF);

							string sFormattedRecord = bib.RecordXML;

							collClientSaveFileDump.Add(sFormattedRecord);
							collClientSaveFileDump.Add("");
							collClientSaveFileDump.Add("---------------- ADMIN  NODE -------------");
							collClientSaveFileDump.Add("");
							collClientSaveFileDump.Add(bib.ReserveXML);

						} 
						else if (catRecord.IsAuthRecord())
						{
							// Follows the same sequence as the bibliographic branch, using the
							// authority record types.
							AuthSFLocalRecord authSF = 
								new AuthSFLocalRecord(this, catRecord);

							authSF.RemoveEmptySubfields();
							catRecord.TransferSchemaNodes(authSF);
							authSF.CreateXMLNodes();
							authSF.Parse();

							AuthLocalRecord auth = 
								new AuthLocalRecord(authSF.SavefileNumber,
								authSF.OuterXml);

							SetFields(auth, authSF);

							string sFormattedRecord = auth.RecordXML;

							collClientSaveFileDump.Add(sFormattedRecord);
							collClientSaveFileDump.Add("");
							collClientSaveFileDump.Add("---------------- ADMIN  NODE -------------");
							collClientSaveFileDump.Add("");
							collClientSaveFileDump.Add(auth.ReserveXML);
						}

						Cursor.Current = System.Windows.Forms.Cursors.Default;
						// A record that is neither bibliographic nor authority still opens the
						// dialog, with an empty list. The dialog is a modeless MDI child of this
						// form.
						ErrorMessageDlg dlg = new ErrorMessageDlg(
							this, collClientSaveFileDump);

							dlg.Text = "Record.InnerXml";
							dlg.MdiParent = this;
							dlg.Show();
					}
				}
			}
		}
		#endregion

  }
}
