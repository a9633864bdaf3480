/*
 * Moves settings between the shared m_Options object and the Export, General, My Status, Batch,
 * International and Spell Checker pages of the options dialog. Most Load methods run only while
 * their tab is selected and their loaded flag is still false, so each of those pages reads
 * m_Options once, on its first visit. Values edited through sub-dialogs are kept in member fields
 * and reach m_Options only through the matching Save method, while change handlers just set a
 * per-page modified flag. Export destinations come from the export connection file, and the list
 * is rebuilt after each create or delete.
 */
namespace Connex
{
	using System;
	using System.Collections.Specialized;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
	using System.Text;

	using DataLib;
	using UtilityLib;
	//Export
	using System.Data;
	using System.Globalization;
	using Microsoft.Win32;

	internal partial class OptionsDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// The loaded flag stops later tab visits from overwriting unsaved edits. The connection
		/// path must be set before LoadExportDestinations reads it, and the list must be filled
		/// before EnableExportButtons checks the selection.
		/// </summary>
		void LoadExportPage()
		{
			if (tabOptions.SelectedTab == tabPageExport && !m_bExportPageLoaded)
			{
				m_bExportPageLoaded = true;
				m_sExportConnectionPathName = AppDesktop.ExportConnections;
				LoadExportDestinations();
				EnableExportButtons();
				// These values live in member fields rather than controls;
				// RemoveFieldsButton_Click replaces the two deletion lists.
				m_sExportBibFieldsDelete = m_Options.ExportBibFieldsDelete;
				m_sExportAuthFieldsDelete = m_Options.ExportAuthFieldsDelete;
				m_sBibExportStandard = m_Options.BibExportStandard;
				m_sAuthExportStandard = m_Options.AuthExportStandard;
				m_sBibExportEncoding = m_Options.BibExportEncoding;
				m_sAuthExportEncoding = m_Options.AuthExportEncoding;
				ExportReportCheckBox.Checked = m_Options.DisplayExportResultsReport;
				WarnUnlinked880CheckBox.Checked = m_Options.WarnIfUnlinked880;
				this.AllowWorkformExport.Checked = m_Options.AllowWorkformExport;
			}
		}

		/// <summary>
		/// Rebuilds the destination list from the keys of the section named by the
		/// "DefinedExportConnections" resource in the export connection file, then adds the
		/// localized "None" entry last. Each call clears the list first, so it can be called again
		/// after a create or delete.
		/// </summary>
		void LoadExportDestinations()
		{
			DestinationList.Items.Clear();
			string sExportConnectionFilesPathName = AppDesktop.m_SystemResourceMgr.GetString("DefinedExportConnections", AppDesktop.m_ci);
			StringCollection scKeys = new StringCollection();
			IniReader.GetSectionKeys(sExportConnectionFilesPathName, ref scKeys, m_sExportConnectionPathName);
			//"Prompt for file name" must be in the connection names collection.
			string sConnectionName = AppDesktop.m_SystemResourceMgr.GetString("FilePromptForFileName", AppDesktop.m_ci);	//"Prompt for file name";
			// When the prompt-for-file entry is missing, it is added to the section list and given
			// its own section, with the export type set to the "File" resource text and an empty
			// file name. The keys are then read again. Example: a connection file with no keys
			// gives the list [prompt entry, None].
			if (scKeys.Contains(sConnectionName) == false)
			{
				string sEntryKeyType = AppDesktop.m_SystemResourceMgr.GetString("ExportType", AppDesktop.m_ci);
				string sEntryValueExportType = AppDesktop.m_SystemResourceMgr.GetString("File", AppDesktop.m_ci);
				string sEntryKeyFilename = AppDesktop.m_SystemResourceMgr.GetString("Filename", AppDesktop.m_ci);
				IniReader.Write(sExportConnectionFilesPathName, sConnectionName, sConnectionName, m_sExportConnectionPathName);
				IniReader.Write(sConnectionName, sEntryKeyType, sEntryValueExportType, m_sExportConnectionPathName);
				IniReader.Write(sConnectionName, sEntryKeyFilename, "", m_sExportConnectionPathName);
				// The collection is emptied before the second read, so it reflects only the
				// rewritten section.
				scKeys.Clear();
				IniReader.GetSectionKeys(sExportConnectionFilesPathName, ref scKeys, m_sExportConnectionPathName);
			}

			string sShortName;
			foreach (string item in scKeys)
			{
				// A key whose first ten characters match those of the prompt-for-file resource
				// text is shown as the current resource text. Keys shorter than ten characters are
				// shown unchanged. Null keys are skipped.
				sShortName = item;
				//We change to translated text later.
				if (item != null && item.Length >= 10 && item.Substring(0, 10) == sConnectionName.Substring(0, 10))
					sShortName = sConnectionName;
				if (sShortName != null)
					DestinationList.Items.Add(sShortName);
			}

			string None = AppDesktop.m_MessageResourceMgr.GetString("None", AppDesktop.m_ci);
			DestinationList.Items.Add(None);

			// Selecting an item, by value or by index, raises SelectedIndexChanged, which copies
			// the list text into m_Options.ExportConnectionName. If the saved name is missing, the
			// first item becomes the new saved name. That item is the first connection key, or
			// "None" when there are no keys.
			if (DestinationList.FindStringExact(m_Options.ExportConnectionName, -1) != -1)
				DestinationList.SelectedItem = m_Options.ExportConnectionName;
			else
				DestinationList.SelectedIndex = 0;

			// Keeps the list's current font size and uses the record font family.
			if (m_Options != null && m_Options.RecFontName != null)
				DestinationList.Font = new System.Drawing.Font(m_Options.RecFontName, DestinationList.Font.Size);
		}

		/// <summary>
		/// Edit and Delete are disabled while the "None" entry is selected and enabled for any
		/// other entry. When nothing is selected, both buttons keep their current state. The
		/// comparison uses culture-sensitive CompareTo against the current "None" resource text.
		/// </summary>
		void EnableExportButtons()
		{
			if (DestinationList.SelectedIndex > -1)
			{
				string None = AppDesktop.m_MessageResourceMgr.GetString("None", AppDesktop.m_ci);
				if (DestinationList.SelectedItem != null)
				{ 
					if (DestinationList.SelectedItem.ToString().CompareTo(None) == 0)
					{
						Edit.Enabled = false;
						Delete.Enabled = false;
						return;
					}
					else
					{
						Edit.Enabled = true;
						Delete.Enabled = true;
						return;
					}
				}
			}
		}

		private void DestinationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The exact-type check means a ListBox subclass as sender is ignored. The selection is
			// stored in m_Options at once, not when the page is saved.
			if (sender != null && sender.GetType() == typeof(System.Windows.Forms.ListBox))
			{
				string sConnectionName = ((System.Windows.Forms.ListBox)sender).Text;
				if (sConnectionName != null)
				{
					EnableExportButtons();
					m_Options.ExportConnectionName = sConnectionName;
				}
			}
		}

		/// <summary>
		/// Copies the list items before creating a connection. After the rebuild, the first item
		/// not found in that copy is treated as the new connection and selected. Example: before
		/// [A, prompt, None] and after [A, B, prompt, None], B is selected. Success requires a
		/// result above zero and a non-zero handle. The buttons and the OK/Cancel state are updated
		/// in every case.
		/// </summary>
		private void Create_Click(object sender, System.EventArgs e)
		{
			IntPtr hEnumFunctions;
			hEnumFunctions = IntPtr.Zero;
			string[] sList = new string[DestinationList.Items.Count];
			DestinationList.Items.CopyTo(sList, 0);
			StringCollection scCurrentList = new StringCollection();
			scCurrentList.AddRange(sList);
			if(ExportUserCreateConnection(m_sExportConnectionPathName, this.Handle, ref hEnumFunctions) > 0 
				&& hEnumFunctions != IntPtr.Zero)
			{
				LoadExportDestinations();
				//Set new destination as current.
				bool bExportDestinationFound = false;
				for(int ii = 0; bExportDestinationFound == false && ii < DestinationList.Items.Count; ii++)
				{
					if(scCurrentList.IndexOf(DestinationList.Items[ii].ToString()) == -1)
					{
						bExportDestinationFound = true;
						m_Options.ExportConnectionName = DestinationList.Items[ii].ToString();
						// Selecting by value raises SelectedIndexChanged, which stores the same
						// name again.
						if (DestinationList.FindStringExact(m_Options.ExportConnectionName, -1) != -1)
							DestinationList.SelectedItem = m_Options.ExportConnectionName;
					}
				}
			}
			EnableExportButtons();
			ChangeOKToClose();	//For Cancel button 280008
		}

		/// <summary>
		/// Only the stored connection name is deleted; an empty name or the "None" entry is never
		/// passed. The list is rebuilt only when the delete call returns above zero. The old name
		/// is then missing, so the first item becomes selected and saved.
		/// </summary>
		private void Delete_Click(object sender, System.EventArgs e)
		{
			string None = AppDesktop.m_MessageResourceMgr.GetString("None", AppDesktop.m_ci);
			if(m_Options.ExportConnectionName.Length > 0 && m_Options.ExportConnectionName.CompareTo(None) != 0 
				&& ExportDeleteConnection(m_sExportConnectionPathName, m_Options.ExportConnectionName, this.Handle) > 0)
			{
				LoadExportDestinations();
				EnableExportButtons();
				ChangeOKToClose();	//For Cancel button 280008
			}
		}

		/// <summary>
		/// Opens a connection by the stored name and edits its settings with this dialog as owner.
		/// The handle is released afterwards. If the open call does not return above zero, nothing
		/// else happens and ChangeOKToClose is not called. The ii value passed by reference is not
		/// read afterwards.
		/// </summary>
		private void Edit_Click(object sender, System.EventArgs e)
		{
			IntPtr hConnnection;
			hConnnection = IntPtr.Zero;
			if(ExportCreateConnection(m_sExportConnectionPathName, m_Options.ExportConnectionName, ref hConnnection) > 0)
			{
				uint ii = 0;
				ExportEditSettingsOnly(ref hConnnection, ref ii, this.Handle);
				ExportReleaseConnection(hConnnection);
				ChangeOKToClose();	//For Cancel button 280008
			}
		}



		/// <summary>
		/// Only marks the Export page as changed; no code here reads the radio button's state.
		/// </summary>
		private void MARC8RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bExportPageModified = true;
		}

		private void UnicodeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bExportPageModified = true;
		}

		/// <summary>
		/// The dialog starts from the current bib and authority deletion lists. Only OK replaces
		/// both lists and marks the page changed; Cancel keeps the old lists.
		/// </summary>
		private void RemoveFieldsButton_Click(object sender, System.EventArgs e)
		{
			OptionsExportDeleteFieldsDlg dlg = new OptionsExportDeleteFieldsDlg(m_sExportBibFieldsDelete, m_sExportAuthFieldsDelete);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_bExportPageModified = true;
				m_sExportBibFieldsDelete = dlg.BibFieldsToDelete;
				m_sExportAuthFieldsDelete = dlg.AuthFieldsToDelete;
			}
		}

		private void MyStatusTextBox_TextChanged(object sender, System.EventArgs e)
		{
			m_bMyStatusPageModified = true;
		}

		private void MyStatusBibRecordsCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each My Status checkbox also enables its text box, so a default status can be typed
			// only while the box is checked.
			m_bMyStatusPageModified = true;
			BibRecordTextBox.Enabled = MyStatusBibRecordsCheckbox.Checked;
		}

		private void MyStatusBibCDRecordsCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bMyStatusPageModified = true;
			BibCDTextBox.Enabled = MyStatusBibCDRecordsCheckbox.Checked;
		}

		private void MyStatusAuthRecordsCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bMyStatusPageModified = true;
			AuthRecordTextBox.Enabled = MyStatusAuthRecordsCheckbox.Checked;
		}

		private void MyStatusAuthCDRecordsCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bMyStatusPageModified = true;
			AuthCDTextBox.Enabled = MyStatusAuthCDRecordsCheckbox.Checked;
		}

		/// <summary>
		/// This method has no tab or loaded-flag check, so every call overwrites the controls from
		/// m_Options. Enabled is set directly after each Checked because CheckedChanged fires only
		/// when the value actually changes.
		/// </summary>
		void LoadMyStatusOptions()
		{
			BibRecordTextBox.Font = m_Options.RecordFont;
			BibCDTextBox.Font = m_Options.RecordFont;
			AuthRecordTextBox.Font = m_Options.RecordFont;
			AuthCDTextBox.Font = m_Options.RecordFont;

			BibRecordTextBox.Text = m_Options.DefaultBibMyStatus;
			BibCDTextBox.Text = m_Options.DefaultBibCDMyStatus;
			AuthRecordTextBox.Text = m_Options.DefaultAuthMyStatus;
			AuthCDTextBox.Text = m_Options.DefaultAuthCDMyStatus;

			MyStatusBibRecordsCheckbox.Checked = m_Options.DefaultBibMyStatusChecked;
			BibRecordTextBox.Enabled = MyStatusBibRecordsCheckbox.Checked;

			MyStatusBibCDRecordsCheckbox.Checked = m_Options.DefaultBibCDMyStatusChecked;
			BibCDTextBox.Enabled = MyStatusBibCDRecordsCheckbox.Checked;

			MyStatusAuthRecordsCheckbox.Checked = m_Options.DefaultAuthMyStatusChecked;
			AuthRecordTextBox.Enabled = MyStatusAuthRecordsCheckbox.Checked;

			MyStatusAuthCDRecordsCheckbox.Checked = m_Options.DefaultAuthCDMyStatusChecked;
			AuthCDTextBox.Enabled = MyStatusAuthCDRecordsCheckbox.Checked;
		}

		/// <summary>
		/// The text boxes are saved whatever their checkbox state, so text in a disabled box is
		/// kept for later.
		/// </summary>
		void SaveMyStatusOptions()
		{
			m_Options.DefaultBibMyStatus = BibRecordTextBox.Text;
			m_Options.DefaultBibCDMyStatus = BibCDTextBox.Text;
			m_Options.DefaultAuthMyStatus = AuthRecordTextBox.Text;
			m_Options.DefaultAuthCDMyStatus = AuthCDTextBox.Text;

			m_Options.DefaultBibMyStatusChecked = MyStatusBibRecordsCheckbox.Checked;
			m_Options.DefaultBibCDMyStatusChecked = MyStatusBibCDRecordsCheckbox.Checked;
			m_Options.DefaultAuthMyStatusChecked = MyStatusAuthRecordsCheckbox.Checked;
			m_Options.DefaultAuthCDMyStatusChecked = MyStatusAuthCDRecordsCheckbox.Checked;
		}

		/// <summary>
		/// General settings are copied into member fields, not controls, because the sub-dialogs
		/// below edit them. The classification scheme is turned from its short code into its
		/// display name here.
		/// </summary>
		void LoadGeneralPage()
		{
			if (tabOptions.SelectedTab == tabPageGeneral && !m_bGeneralPageLoaded)
			{
				m_bGeneralPageLoaded = true;
				m_nTimerMinutes = m_Options.TimeoutMinutes;
				m_bDisplayTimeoutWarning = m_Options.DisplayTimeoutWarning;
				m_nTimeoutWarningMinutes = m_Options.TimeoutWarningMinutes;
				m_sOfflineClassScheme = GetClassSchemeLong(m_Options.OfflineClassificationScheme);
				m_sOfflineHoldingLibraryCode = m_Options.OfflineHoldingLibraryCode;
				m_sOfflineInstSymbol = m_Options.OfflineInstitutionSymbol;
				m_sOfflineNUCSymbol = m_Options.OfflineNUCSymbol;
				m_bNoActionsIfHeld = m_Options.NoActionsIfHeld;
				m_bWarnIfInteractiveAction = m_Options.WarnIfInteractiveAction;
				m_SetHoldsValLevel = m_Options.ValLevelSetHoldings;
				m_BibExportValLevel = m_Options.ValLevelBibExport;
				m_AuthExportValLevel = m_Options.ValLevelAuthExport;
				m_eStartupRadio = m_Options.ProfileStartupRadio;
				m_sStartupMacro = m_Options.ProfileStartupMacro;
				m_sFavoriteDlg = m_Options.ProfileStartupFavoriteDlg;
			}
		}

		/// <summary>
		/// The class scheme is turned back into a short code. Example: "lc" loads as "Library of
		/// Congress" and saves as "lc". An unknown code loads as "" and saves as "".
		/// </summary>
		void SaveGeneralPage()
		{
			m_Options.TimeoutMinutes = m_nTimerMinutes;
			m_Options.DisplayTimeoutWarning = m_bDisplayTimeoutWarning;
			m_Options.TimeoutWarningMinutes = m_nTimeoutWarningMinutes;
			m_Options.NoActionsIfHeld = m_bNoActionsIfHeld;
			m_Options.WarnIfInteractiveAction = m_bWarnIfInteractiveAction;
			m_Options.ValLevelSetHoldings = m_SetHoldsValLevel;
			m_Options.ValLevelBibExport = m_BibExportValLevel;
			m_Options.ValLevelAuthExport = m_AuthExportValLevel;
			m_Options.OfflineClassificationScheme = GetClassSchemeShort(m_sOfflineClassScheme);
			m_Options.OfflineHoldingLibraryCode = m_sOfflineHoldingLibraryCode;
			m_Options.OfflineInstitutionSymbol = m_sOfflineInstSymbol;
			m_Options.OfflineNUCSymbol = m_sOfflineNUCSymbol;
			m_Options.ProfileStartupRadio = m_eStartupRadio;
			m_Options.ProfileStartupMacro = m_sStartupMacro;
			m_Options.ProfileStartupFavoriteDlg = m_sFavoriteDlg;
		}

		//Change text to short code
		string GetClassSchemeShort(string sText)
		{
			// Needs an exact, case-sensitive match of the display text. Any other text, null
			// included, falls to the default case and gives an empty string.
			string sRet = "";
			switch (sText)
			{
				case "Library of Congress":
					sRet = "lc";
					break;
				case "Dewey":
					sRet = "dewey";
					break;
				case "National Library of Medicine":
					sRet = "nlm";
					break;
				case "Canadian":
					sRet = "can";
					break;
				case "Government":
					sRet = "gd";
					break;
				case "National Agriculture Library":
					sRet = "nal";
					break;
				case "???":
					sRet = "udc";
					break;
				default:
					sRet = "";
					break;
			}
			return sRet;
		} /* GetClassSchemeShort */

		string GetClassSchemeLong(string sText)
		{
			// Reverse of GetClassSchemeShort. The two switches must stay paired so that a save
			// restores the code that was loaded.
			string sRet = "";
			switch (sText)
			{
				case "lc":
					sRet = "Library of Congress";
					break;
				case "dewey":
					sRet = "Dewey";
					break;
				case "nlm":
					sRet = "National Library of Medicine";
					break;
				case "can":
					sRet = "Canadian";
					break;
				case "gd":
					sRet = "Government";
					break;
				case "nal":
					sRet = "National Agriculture Library";
					break;
				case "udc":
					sRet = "???";
					break;
				default:
					sRet = "";
					break;
			}
			return sRet;
		} /* GetClassSchemeLong */

		private void OfflineCatalogingButton_Click(object sender, System.EventArgs e)
		{
			// The dialog receives and returns the class scheme as display text, not as a code.
			// Only OK copies the four values back and marks the General page changed.
			OptionsOfflineCatalogingDlg dlg = new OptionsOfflineCatalogingDlg(m_sOfflineClassScheme, m_sOfflineHoldingLibraryCode, m_sOfflineInstSymbol, m_sOfflineNUCSymbol);
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_sOfflineClassScheme = dlg.OfflineClassScheme;
				m_sOfflineHoldingLibraryCode = dlg.OfflineHoldingLibraryCode;
				m_sOfflineInstSymbol = dlg.OfflineInstSymbol;
				m_sOfflineNUCSymbol = dlg.OfflineNUCSymbol;
				m_bGeneralPageModified = true;
			}
		}

		private void SessionTimerButton_Click(object sender, System.EventArgs e)
		{
			// Follows the same pattern as the other General sub-dialogs: Cancel leaves the timer
			// fields and the modified flag unchanged.
			OptionsSessionTimerDlg dlg = new OptionsSessionTimerDlg(m_nTimerMinutes, m_bDisplayTimeoutWarning, m_nTimeoutWarningMinutes);
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_nTimerMinutes = dlg.TimerMinutes;
				m_bDisplayTimeoutWarning = dlg.DisplayTimeoutWarning;
				m_nTimeoutWarningMinutes = dlg.TimeoutWarningMinutes;
				m_bGeneralPageModified = true;
			}
		}

		private void ActionsButton_Click(object sender, System.EventArgs e)
		{
			// Only OK replaces both action flags.
			OptionsActionsDlg dlg = new OptionsActionsDlg(m_bNoActionsIfHeld, m_bWarnIfInteractiveAction);
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_bNoActionsIfHeld = dlg.NoActionsIfHeld;
				m_bWarnIfInteractiveAction = dlg.WarnIfInteractiveAction;
				m_bGeneralPageModified = true;
			}
		}

		private void ValidationLevelsButton_Click(object sender, System.EventArgs e)
		{
			// The three validation levels are held in fields until SaveGeneralPage writes them
			// back.
			OptionsValidationLevelsDlg dlg = new OptionsValidationLevelsDlg(m_App, m_SetHoldsValLevel, m_BibExportValLevel, m_AuthExportValLevel);
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_SetHoldsValLevel = dlg.SetHoldsValLevel;
				m_BibExportValLevel = dlg.BibExportValLevel;
				m_AuthExportValLevel = dlg.AuthExportValLevel;
				m_bGeneralPageModified = true;
			}
		}

		private void StartupButton_Click(object sender, System.EventArgs e)
		{
			// The startup choice, macro and favorite dialog are copied back together on OK.
			OptionsStartupDlg dlg = new OptionsStartupDlg(m_App, m_eStartupRadio, m_sStartupMacro, m_sFavoriteDlg);
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_eStartupRadio = dlg.StartupRadioChosen;
				m_sStartupMacro = dlg.StartupMacro;
				m_sFavoriteDlg = dlg.FavoriteDialog;
				m_bGeneralPageModified = true;
			}
		}



		/// <summary>
		/// The stored maximum is capped at 150 in m_Options itself before it reaches the numeric
		/// control. Example: a stored 200 becomes 150.
		/// </summary>
		void LoadBatchPage()
		{
			if (tabOptions.SelectedTab == tabPageBatch && !m_bBatchPageLoaded)
			{
				m_bBatchPageLoaded = true;
				if (m_Options.BatchMaxSearches > 150)
					m_Options.BatchMaxSearches = 150;

				BatchMaxSearches.Value = m_Options.BatchMaxSearches;

				BatchSearchTooManyMatchesCheckBox.Checked = m_Options.BatchRetainTooMany;
				BatchSearchErrorCheckBox.Checked = m_Options.BatchRetainError;

				BatchPerformBibExportInBatchModeCheckBox.Checked = m_Options.BatchDoBibExportBatch;
				BatchPerformAuthExportInBatchModeCheckBox.Checked = m_Options.BatchDoAuthExportBatch;

				BatchPerformBibLabelPrintInBatchCheckBox.Checked = m_Options.BatchDoLabelPrintBatch;

				BatchDeleteLDRSCheckBox.Checked = m_Options.BatchDeleteLDRs;

				BatchAutoDisplayReportsCheckBox.Checked = m_Options.BatchDisplayReports;
				BatchAutoPrintReportsCheckBox.Checked = m_Options.BatchPrintReports;
			}
		}

		/// <summary>
		/// The decimal control value is cast to int, which drops any fractional part, and is capped
		/// at 150 again. One checkbox feeds both BatchDeleteLBDs and BatchDeleteLDRs, so the two
		/// are always saved equal, while loading reads only BatchDeleteLDRs.
		/// </summary>
		void SaveBatchPage()
		{
			m_Options.BatchMaxSearches = (int)BatchMaxSearches.Value;
			if (m_Options.BatchMaxSearches > 150)
				m_Options.BatchMaxSearches = 150;
			
			m_Options.BatchRetainTooMany = BatchSearchTooManyMatchesCheckBox.Checked;
			m_Options.BatchRetainError = BatchSearchErrorCheckBox.Checked;

			m_Options.BatchDoBibExportBatch = BatchPerformBibExportInBatchModeCheckBox.Checked;
			m_Options.BatchDoAuthExportBatch = BatchPerformAuthExportInBatchModeCheckBox.Checked;

			m_Options.BatchDoLabelPrintBatch = BatchPerformBibLabelPrintInBatchCheckBox.Checked;

			m_Options.BatchDeleteLBDs = BatchDeleteLDRSCheckBox.Checked;
			m_Options.BatchDeleteLDRs = BatchDeleteLDRSCheckBox.Checked;

			m_Options.BatchDisplayReports = BatchAutoDisplayReportsCheckBox.Checked;
			m_Options.BatchPrintReports = BatchAutoPrintReportsCheckBox.Checked;
		}

		private void BatchPage_Changed(object sender, System.EventArgs e)
		{
			m_bBatchPageModified = true;
		}

		private void BatchMaxSearches_ValueChanged(object sender, System.EventArgs e)
		{
			m_bBatchPageModified = true;
		}

		/// <summary>
		/// Values above 150 fail, show a localized error and return focus to the control; 150
		/// itself is valid.
		/// </summary>
		bool ValidateBatchPage()
		{
			bool bIsValid = true;
			if (BatchMaxSearches.Value > 150)
			{
				bIsValid = false;
				string szMessage = AppDesktop.m_MessageResourceMgr.GetString("OptionsBatchPageTooManyHits", AppDesktop.m_ci);
				string szTitle = AppDesktop.m_MessageResourceMgr.GetString("Error", AppDesktop.m_ci);
				MessageBox.Show(this, szMessage, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				BatchMaxSearches.Focus();
			}
			return bIsValid;
		}

		private void BatchMaxSearches_Leave(object sender, System.EventArgs e)
		{
			// The result is ignored here, so leaving the field only warns. SaveBatchPage still
			// caps the value.
			ValidateBatchPage();
		}

		void LoadInternationalPage()
		{
			// GetAllCultures always adds its default entry, so the combo is cleared and refilled
			// on every first visit.
			if (tabOptions.SelectedTab == tabPageInternational && !m_bInternationalPageLoaded)
			{
				StringCollection scCultures = GetAllCultures();
				if (scCultures.Count > 0)
				{
					InterfaceLanguageComboBox.Items.Clear();
					for (int i = 0; i < scCultures.Count; i++)
					{
						InterfaceLanguageComboBox.Items.Add(scCultures[i]);
					}
				}

				m_bInternationalPageLoaded = true;
				ExportAllOtherScriptIn880RadioButton.Checked = m_Options.ExportAllOtherScriptIn880;
				ExportAllLatinIn880RadioButton.Checked = m_Options.ExportAllLatinIn880;
				ExportLatinOnlyRadioButton.Checked = m_Options.ExportLatinOnly;
				ExportOtherScriptsOnlyRadioButton.Checked = m_Options.ExportOtherScriptOnly;
				PrimarySortLatinCheckBox.Checked = m_Options.PrimarySortLatin;
				WorkformIncludePairedFieldsCheckBox.Checked = m_Options.WorkformIncludePairedFields;
				InterfaceLanguageComboBox.Text = m_Options.InterfaceLanguage;
				AutoTransliterateArabicCheckBox.Checked = m_Options.EnableAutotransliteration;
				AutoTransliteratePersianCheckBox.Checked = m_Options.EnablePersianAutoTransliteration;	//chg 0809
				// The per-range transliteration flags live in fields, and
				// TransliterateChooseFieldsButton_Click edits them.
				m_bAutoTransliterate1xx = m_Options.AutoTransliterate1xx;
				m_bAutoTransliterate2xx = m_Options.AutoTransliterate2xx;
				m_bAutoTransliterate3xx = m_Options.AutoTransliterate3xx;
				m_bAutoTransliterate4xx = m_Options.AutoTransliterate4xx;
				m_bAutoTransliterate5xx = m_Options.AutoTransliterate5xx;
				m_bAutoTransliterate6xx = m_Options.AutoTransliterate6xx;
				m_bAutoTransliterate7xx = m_Options.AutoTransliterate7xx;
				m_bAutoTransliterate8xx = m_Options.AutoTransliterate8xx;
				m_sAutoTransliterateFields = m_Options.AutoTransliterateFields;
			}
		}

		/// <summary>
		/// Each of the four export radio states is saved separately, as its own flag.
		/// </summary>
		void SaveInternationalPage()
		{
			m_Options.ExportAllOtherScriptIn880 = ExportAllOtherScriptIn880RadioButton.Checked;
			m_Options.ExportAllLatinIn880 = ExportAllLatinIn880RadioButton.Checked;
			m_Options.ExportLatinOnly = ExportLatinOnlyRadioButton.Checked;
			m_Options.ExportOtherScriptOnly = ExportOtherScriptsOnlyRadioButton.Checked;
			m_Options.PrimarySortLatin = PrimarySortLatinCheckBox.Checked;
			m_Options.WorkformIncludePairedFields = WorkformIncludePairedFieldsCheckBox.Checked;
			m_Options.InterfaceLanguage = InterfaceLanguageComboBox.Text;
			m_Options.EnableAutotransliteration = AutoTransliterateArabicCheckBox.Checked;
			m_Options.EnablePersianAutoTransliteration = AutoTransliteratePersianCheckBox.Checked;	//chg 0809
			m_Options.AutoTransliterate1xx = m_bAutoTransliterate1xx;
			m_Options.AutoTransliterate2xx = m_bAutoTransliterate2xx;
			m_Options.AutoTransliterate3xx = m_bAutoTransliterate3xx;
			m_Options.AutoTransliterate4xx = m_bAutoTransliterate4xx;
			m_Options.AutoTransliterate5xx = m_bAutoTransliterate5xx;
			m_Options.AutoTransliterate6xx = m_bAutoTransliterate6xx;
			m_Options.AutoTransliterate7xx = m_bAutoTransliterate7xx;
			m_Options.AutoTransliterate8xx = m_bAutoTransliterate8xx;
			m_Options.AutoTransliterateFields = m_sAutoTransliterateFields;
		}

		/// <summary>
		/// The first entry is the localized English default. After it comes the English name of
		/// each culture whose name is non-empty and that has a subfolder of that name beside the
		/// executable. Example: a "fr" folder adds "French". The invariant culture has an empty
		/// name and is skipped.
		/// </summary>
		StringCollection GetAllCultures()
		{
			StringCollection langs = new StringCollection();
			string isoName = "";
			string defLang = AppDesktop.m_MessageResourceMgr.GetString("UILanguageDisplayEnglish", AppDesktop.m_ci);

			langs.Add(defLang);

			foreach (CultureInfo nextCulture in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				isoName = nextCulture.Name;
				if (isoName != "" && Directory.Exists(Path.Combine(m_App.AppExePath, isoName)))
					langs.Add(nextCulture.EnglishName);
			}
			return langs;
		}

		void InternationalPageChanged(object sender, EventArgs e)
		{
			m_bInternationalPageModified = true;
		}

		private void TransliterateChooseFieldsButton_Click(object sender, System.EventArgs e)
		{
			OptionsTransliterateChooseFieldsDlg dlg = new OptionsTransliterateChooseFieldsDlg(m_App, m_bAutoTransliterate1xx, m_bAutoTransliterate2xx, m_bAutoTransliterate3xx, m_bAutoTransliterate4xx, m_bAutoTransliterate5xx, 
				m_bAutoTransliterate6xx, m_bAutoTransliterate7xx, m_bAutoTransliterate8xx);
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_bAutoTransliterate1xx = dlg.Is1xxChecked;
				m_bAutoTransliterate2xx = dlg.Is2xxChecked;
				m_bAutoTransliterate3xx = dlg.Is3xxChecked;
				m_bAutoTransliterate4xx = dlg.Is4xxChecked;
				m_bAutoTransliterate5xx = dlg.Is5xxChecked;
				m_bAutoTransliterate6xx = dlg.Is6xxChecked;
				m_bAutoTransliterate7xx = dlg.Is7xxChecked;
				m_bAutoTransliterate8xx = dlg.Is8xxChecked;
				m_sAutoTransliterateFields = dlg.AutoTransliterateFields;
				m_bInternationalPageModified = true;
			}
		}
		string GetLangString(string sLangCode)
		{
			// Searches the first three rows of m_sLangChoices, where column 0 holds the code and
			// column 1 the display text. The first match wins; no match gives an empty string.
			string sRet = "";
			
			bool bFound = false;
			for (int ii=0; ii < 3 && bFound == false; ii++)
			{
				if (m_sLangChoices[ii, 0] == sLangCode)
				{
					sRet = m_sLangChoices[ii, 1];
					bFound = true;
				}
			}
			return sRet;
		} /* GetLangString */

		string GetLangCode(string sLangString)
		{
			// Reverse of GetLangString: finds display text in column 1 and returns its code, or an
			// empty string.
			string sRet = "";
			
			bool bFound = false;
			for (int ii=0; ii < 3 && bFound == false; ii++)
			{
				if (m_sLangChoices[ii, 1] == sLangString)
				{
					sRet = m_sLangChoices[ii, 0];
					bFound = true;
				}
			}
			return sRet;
		} /* GetLangCode */

		void LoadSpellCheckerPage()
		{
			// The combo is filled with the display text of three choices. The saved code is turned
			// into text and found by prefix match, and the first choice is selected when no item
			// matches.
			if (tabOptions.SelectedTab == tabPageSpellChecker && !m_bSpellCheckerPageLoaded)
			{
				m_bIgnoreCapitalizedWords = m_Options.IgnoreCapitalizedWords;
				m_bIgnoreAllCapsWords = m_Options.IgnoreAllCapsWords;
				m_bIgnoreWordsWithNumbers = m_Options.IgnoreWordsWithNumbers;
				m_bIgnoreDomainNames = m_Options.IgnoreDomainNames;
				Skip505DataCheckBox.Checked = m_Options.Spell505Ignore;
				m_scFields = m_Options.SpellFieldsToCheck;
				//Load combo for main language
				MainDictLanguageComboBox.Items.Clear();
				int ii;
				for (ii=0; ii < 3; ii++)
				{
					MainDictLanguageComboBox.Items.Add(m_sLangChoices[ii, 1]);
				}

				m_sMainLangCode = m_Options.SpellMainLanguage;
				string sText = GetLangString(m_sMainLangCode);
				int nSel = MainDictLanguageComboBox.FindString(sText, 0);
				if (nSel < 0)
					nSel = 0;
				MainDictLanguageComboBox.SelectedIndex = nSel;

				m_bSpellCheckerPageLoaded = true;
			}
		}

		void SaveSpellCheckerPageOptions()
		{
			m_Options.IgnoreCapitalizedWords = m_bIgnoreCapitalizedWords;
			m_Options.IgnoreAllCapsWords = m_bIgnoreAllCapsWords;
			m_Options.IgnoreWordsWithNumbers = m_bIgnoreWordsWithNumbers;
			m_Options.IgnoreDomainNames = m_bIgnoreDomainNames;
			m_Options.Spell505Ignore = Skip505DataCheckBox.Checked;
			m_Options.SpellFieldsToCheck = m_scFields;
			// Combo text that is not one of the choices saves an empty language code.
			string sLangString = MainDictLanguageComboBox.Text;
			m_sMainLangCode = GetLangCode(sLangString);
			m_Options.SpellMainLanguage = m_sMainLangCode;
		}

		private void GeneralSpellButton_Click(object sender, System.EventArgs e)
		{
			// Only OK replaces the four ignore flags and marks the spelling page changed.
			OptionsSpellCheckGeneralDlg dlg = new OptionsSpellCheckGeneralDlg(m_App, 
				m_bIgnoreCapitalizedWords, m_bIgnoreAllCapsWords, m_bIgnoreWordsWithNumbers, m_bIgnoreDomainNames);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_bSpellingPageModified = true;
				m_bIgnoreCapitalizedWords = dlg.IgnoreCapitalizedWords;
				m_bIgnoreAllCapsWords = dlg.IgnoreAllCapsWords;
				m_bIgnoreWordsWithNumbers = dlg.IgnoreWordsWithNumbers;
				m_bIgnoreDomainNames = dlg.IgnoreDomainNames;
			}
		}

		private void CustomizeFieldsButton_Click(object sender, System.EventArgs e)
		{
			// On OK the field collection is replaced with the one the dialog returns.
			OptionsSpellCheckFieldsDlg dlg = new OptionsSpellCheckFieldsDlg(m_App, m_scFields);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_bSpellingPageModified = true;
				m_scFields = dlg.Fields;
			}
		}

		private void EditUserDictionaryButton_Click(object sender, System.EventArgs e)
		{
			// The dictionary dialog gets only m_App, so OK just marks the page changed and no
			// value is copied back.
			OptionsSpellCheckDictEditDlg dlg = new OptionsSpellCheckDictEditDlg(m_App);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_bSpellingPageModified = true;
			}
		}

		private void Skip505DataCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bSpellingPageModified = true;
		}

		/// <summary>
		/// Also fires when LoadSpellCheckerPage sets SelectedIndex to a different item.
		/// </summary>
		private void MainDictLanguageComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_bSpellingPageModified = true;
		}
	}// end class
}
