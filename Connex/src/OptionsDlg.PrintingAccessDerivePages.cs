/*
 * Backs several pages of the options dialog: printing, authorizations, access and proxy,
 * derive-record fields and export. Each page follows the same cycle: a Load routine copies values
 * from m_Options into the controls, change handlers raise that page's modified flag, and a Save
 * routine copies the controls back into m_Options. Values gathered from child dialogs (accession
 * list, developer access, record format) wait in m_ fields until the matching Save routine runs.
 * Access method choice is split between two radio buttons and the m_bDevOther / m_bDevChoose
 * flags, and LoadURLText reads both to fill the URL box.
 */
using System;
using System.Drawing.Printing;

using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Summary description for OptionsDlg.
	/// </summary>
	internal partial class OptionsDlg : System.Windows.Forms.Form
	{
		
        // ============================================================================================
        // AccessionsListOptionsButton_Click
        // ============================================================================================        
		private void AccessionsListOptionsButton_Click(object sender, System.EventArgs e)
		{

			// The child dialog is seeded with the current pending values, so reopening it shows
			// the user's last accepted choices rather than the stored options.
			OptionsAccessionListDlg		oOptionsAccessionsListDlg = new OptionsAccessionListDlg( m_App, m_bAccessionsPrintToFile, m_sAccessionsPrintToFileName, m_sAccessionsTagOnList );

			// Values are copied back only on OK; cancelling leaves the pending fields and the
			// printing-page flag untouched.
			if( oOptionsAccessionsListDlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK )
			{
				// Marked modified on any OK, even if the user accepted the dialog without changing
				// anything.
				m_bPrintingPageModified       = true;
				m_bAccessionsPrintToFile      = oOptionsAccessionsListDlg.PrintToFile;
				m_sAccessionsPrintToFileName  = oOptionsAccessionsListDlg.PrintToFileName;
				m_sAccessionsTagOnList        = oOptionsAccessionsListDlg.TagOnList;
			}

		}  // end of AccessionsListOptionsButton_Click()


        // ============================================================================================
        // PrintBrowseButton_Click
        // ============================================================================================        
		private void PrintBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Picks the text file that printed output is written to; the choice lands in
			// PrintToFileEditBox, not directly in m_Options.
			OpenFileDialog		oFileDialog = new OpenFileDialog();

			// CheckFileExists is off so the user can name a file that does not exist yet; it will
			// be created when output is written.
			oFileDialog.CheckFileExists = false;
			oFileDialog.Filter = "Text files (*.txt)|*.txt";
			// Defaults point at the application data folder and a localized default name; both are
			// overridden below when the edit box already holds a path.
			oFileDialog.InitialDirectory = AppDesktop.AppDataPath; 
			oFileDialog.FileName = AppDesktop.m_MessageResourceMgr.GetString( "PrintToFileDefaultFilename", AppDesktop.m_ci );
			oFileDialog.Title = AppDesktop.m_MessageResourceMgr.GetString( "PrintFileOpenDlgTitle", AppDesktop.m_ci );

			// When a path is already entered, the dialog opens on that file's folder and name
			// instead, e.g. "C:\Out\list.txt" opens in "C:\Out" with "list.txt" filled in.
			if ( PrintToFileEditBox.Text != "" )
			{
				FileInfo fileInfo = new FileInfo( PrintToFileEditBox.Text );
				oFileDialog.InitialDirectory = fileInfo.DirectoryName;
				oFileDialog.FileName = fileInfo.Name;
			}

			// Cancelling leaves both the edit box and the modified flag as they were.
			if ( oFileDialog.ShowDialog() == DialogResult.OK )
			{
				PrintToFileEditBox.Text = oFileDialog.FileName;
				m_bPrintingPageModified = true;
			}

		}  // end of PrintBrowseButton_Click()


        // ============================================================================================
        // PrintOutputToTextFileCheckbox_CheckedChanged
        // ============================================================================================        
		private void PrintOutputToTextFileCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{

            // Flag is raised on every toggle, including a toggle back to the original state.
            m_bPrintingPageModified = true;

            // The browse button, path box and form-feed option only matter when output goes to a
            // file, so they are enabled exactly while this box is checked.
            if ( PrintOutputToTextFileCheckbox.Checked == true )
            {
                PrintBrowseButton.Enabled = true;
                PrintToFileEditBox.Enabled = true;
                PrintFormFeedBetweenRecordsCheckbox.Enabled = true;
            }
            else
            {
                PrintBrowseButton.Enabled = false;
                PrintToFileEditBox.Enabled = false;
                PrintFormFeedBetweenRecordsCheckbox.Enabled = false;
            }

		}  // end of PrintOutputToTextFileCheckbox_CheckedChanged()


        // ============================================================================================
        // PrintToFileEditBox_TextChanged
        // Fires on each keystroke.  Changes flag when there is actual modification of text. 
        // ============================================================================================        
        private void PrintToFileEditBox_TextChanged(object sender, System.EventArgs e)
		{

			// Any text change counts as a modification, including one made by
			// PrintBrowseButton_Click setting the text.
			m_bPrintingPageModified = true;

		}  // end of PrintToFileEditBox_TextChanged()


        // ============================================================================================
        // PrintFormFeedBetweenRecordsCheckbox_CheckedChanged
        // ============================================================================================        
		private void PrintFormFeedBetweenRecordsCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{

			// Toggling the form-feed option marks the printing page as changed.
			m_bPrintingPageModified = true;

		}  // end of PrintFormFeedBetweenRecordsCheckbox_CheckedChanged()


		/// <summary>
		/// Choosing a different default printer marks the printing page as changed.
		/// </summary>
		private void PrintingPageDefaultPrinterListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			m_bPrintingPageModified = true;

		}  // end of PrintingPageDefaultPrinterListbox_SelectedIndexChanged()


		/// <summary>
		/// Choosing a different label printer marks the printing page as changed.
		/// </summary>
		private void PrintingPageLabelPrinterListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			m_bPrintingPageModified = true;

		}  // end of PrintingPageLabelPrinterListbox_SelectedIndexChanged()


        // ============================================================================================
        // PrintingPage_PopulatePrinterLists
        // ============================================================================================        
		private void PrintingPage_PopulatePrinterLists()
		{
			// Fills both printer listboxes from the installed printers and selects the stored
			// choices; items are appended to whatever the lists already hold, so this is meant to
			// run once per dialog.
			int						iDefaultIndex;
			int						iLabelIndex;
			// Either stored name may be null when the setting has no entry; both cases are
			// resolved below before any lookup.
			string					sDefaultPrinter = m_Options.PrintingPageDefaultPrinter;
			string					sLabelPrinter = m_Options.PrintingPageLabelPrinter;


            // SPR 16238: Workstation doesn't have printers installed, so the .ini file won't have any
            // default printers.  Get the default Windows printer and use that.
            if ( sDefaultPrinter == null )
            {
                // A fresh PrintDocument reports the system default printer in its PrinterSettings,
                // which stands in for the missing stored default.
                PrintDocument pd = new PrintDocument();
                sDefaultPrinter = pd.PrinterSettings.PrinterName;
            }

			// Resolved after the default printer so a missing label printer inherits the system
			// default when both settings are absent.
			if ( sLabelPrinter == null )
			{
				// The label printer .ini setting was added after the default printer .ini setting.
				// If there isn't an entry in the .ini file use the same printer as the default
				// printer .ini setting.
				sLabelPrinter = sDefaultPrinter;
			}

			// iterate thru the names of the printers installed on this computer, adding each to our
            // listboxes.
			foreach( string printerName in PrinterSettings.InstalledPrinters )
			{
				// Both lists receive the same names in the same order, so an installed printer has
				// the same index in each.
				PrintingPageDefaultPrinterListbox.Items.Add( printerName );
				PrintingPageLabelPrinterListbox.Items.Add( printerName );
			}

			// calc and set the selected printer index for the default listbox
			if( PrintingPageDefaultPrinterListbox.Items.Count > 0 )
			{
				// FindStringExact returns -1 when the stored default is not installed.
				iDefaultIndex = PrintingPageDefaultPrinterListbox.FindStringExact( sDefaultPrinter );
                // An uninstalled default printer falls back silently to the first installed
                // printer, unlike the label printer below.
                if( iDefaultIndex == -1 )
                {
                    iDefaultIndex = 0;
                }
				PrintingPageDefaultPrinterListbox.SelectedIndex = iDefaultIndex;
			}
	
			// calc and set the selected printer index for the label printer listbox
			if( PrintingPageLabelPrinterListbox.Items.Count > 0 )
			{
				// Same lookup as the default list, but a miss is handled by showing the stale name
				// instead of falling back.
				iLabelIndex = PrintingPageLabelPrinterListbox.FindStringExact( sLabelPrinter );

				// If the .ini setting printer is not installed still add it to the list
				// so the user knows which printer was previously selected and they will be alerted if they
				// don't pick a valid printer.
				if ( iLabelIndex == -1 )
				{
					// The localized not-found text is appended after a space, so the stale entry
					// reads differently from any installed printer name and stays visible.
					string quote = AppDesktop.m_MessageResourceMgr.GetString( "OptionsPrinterNotFound", AppDesktop.m_ci );
					string newText = sLabelPrinter + " " + quote;
					// Items.Add returns the index of the new item; with three installed printers
					// the stale entry lands at index 3 and is selected.
					iLabelIndex = PrintingPageLabelPrinterListbox.Items.Add( newText );
					// Guard keeps SelectedIndex at a valid position should Add ever report a
					// negative index.
					if ( iLabelIndex < 0 )
					{
						iLabelIndex = 0;
					}
				}
				
				// Only reached when the list has items, so SelectedIndex is never set on an empty
				// listbox; with no printers installed both lists stay empty and unselected.
				PrintingPageLabelPrinterListbox.SelectedIndex = iLabelIndex;
			}

		}  // end of PrintingPage_PopulatePrinterLists()


        // ============================================================================================
        // LoadAuthorizationsPageSettings
        // ============================================================================================        
		private void LoadAuthorizationsPageSettings()
		{

			// Fills the ten authorization, password and name rows from m_Options; row N of each
			// group maps to property suffix N.
			AuthoTextBox1.Text = m_Options.AuthosPageAutho1;
			AuthoTextBox2.Text = m_Options.AuthosPageAutho2;
			AuthoTextBox3.Text = m_Options.AuthosPageAutho3;
			AuthoTextBox4.Text = m_Options.AuthosPageAutho4;
			AuthoTextBox5.Text = m_Options.AuthosPageAutho5;
			AuthoTextBox6.Text = m_Options.AuthosPageAutho6;
			AuthoTextBox7.Text = m_Options.AuthosPageAutho7;
			AuthoTextBox8.Text = m_Options.AuthosPageAutho8;
			AuthoTextBox9.Text = m_Options.AuthosPageAutho9;
			AuthoTextBox10.Text = m_Options.AuthosPageAutho10;

			PasswordTextBox1.Text = m_Options.AuthosPagePassword1;
			PasswordTextBox2.Text = m_Options.AuthosPagePassword2;
			PasswordTextBox3.Text = m_Options.AuthosPagePassword3;
			PasswordTextBox4.Text = m_Options.AuthosPagePassword4;
			PasswordTextBox5.Text = m_Options.AuthosPagePassword5;
			PasswordTextBox6.Text = m_Options.AuthosPagePassword6;
			PasswordTextBox7.Text = m_Options.AuthosPagePassword7;
			PasswordTextBox8.Text = m_Options.AuthosPagePassword8;
			PasswordTextBox9.Text = m_Options.AuthosPagePassword9;
			PasswordTextBox10.Text = m_Options.AuthosPagePassword10;

			AuthoNameTextBox1.Text = m_Options.AuthosPageName1;
			AuthoNameTextBox2.Text = m_Options.AuthosPageName2;
			AuthoNameTextBox3.Text = m_Options.AuthosPageName3;
			AuthoNameTextBox4.Text = m_Options.AuthosPageName4;
			AuthoNameTextBox5.Text = m_Options.AuthosPageName5;
			AuthoNameTextBox6.Text = m_Options.AuthosPageName6;
			AuthoNameTextBox7.Text = m_Options.AuthosPageName7;
			AuthoNameTextBox8.Text = m_Options.AuthosPageName8;
			AuthoNameTextBox9.Text = m_Options.AuthosPageName9;
			AuthoNameTextBox10.Text = m_Options.AuthosPageName10;

			// DefaultAuthorization is a zero-based index: 0 selects AuthoDefaultRadio1, up to 10
			// selecting AuthoDefaultRadio11.
			switch ( m_Options.DefaultAuthorization )
			{
				case 0:
					AuthoDefaultRadio1.Checked = true;
					break;
				case 1:
					AuthoDefaultRadio2.Checked = true;
					break;
				case 2:
					AuthoDefaultRadio3.Checked = true;
					break;
				case 3:
					AuthoDefaultRadio4.Checked = true;
					break;
				case 4:
					AuthoDefaultRadio5.Checked = true;
					break;
				case 5:
					AuthoDefaultRadio6.Checked = true;
					break;
				case 6:
					AuthoDefaultRadio7.Checked = true;
					break;
				case 7:
					AuthoDefaultRadio8.Checked = true;
					break;
				case 8:
					AuthoDefaultRadio9.Checked = true;
					break;
				case 9:
					AuthoDefaultRadio10.Checked = true;
					break;
				case 10:
					AuthoDefaultRadio11.Checked = true;
					break;
				// Any out-of-range value, such as 12 or -1, shows the first radio;
				// SaveAuthorizationsPageOptions will then store 0, so an out-of-range value
				// becomes 0 after load and save.
				default:
					AuthoDefaultRadio1.Checked = true;
					break;
			}

		}  // end of LoadAuthorizationsPageSettings()


        // ============================================================================================
        // SaveAuthorizationsPageOptions
        // ============================================================================================        
		private void SaveAuthorizationsPageOptions()
		{

			// Mirror of LoadAuthorizationsPageSettings: every text box is written back, whether or
			// not it was edited.
			m_Options.AuthosPageAutho1 = AuthoTextBox1.Text;
			m_Options.AuthosPageAutho2 = AuthoTextBox2.Text;
			m_Options.AuthosPageAutho3 = AuthoTextBox3.Text;
			m_Options.AuthosPageAutho4 = AuthoTextBox4.Text;
			m_Options.AuthosPageAutho5 = AuthoTextBox5.Text;
			m_Options.AuthosPageAutho6 = AuthoTextBox6.Text;
			m_Options.AuthosPageAutho7 = AuthoTextBox7.Text;
			m_Options.AuthosPageAutho8 = AuthoTextBox8.Text;
			m_Options.AuthosPageAutho9 = AuthoTextBox9.Text;
			m_Options.AuthosPageAutho10 = AuthoTextBox10.Text;

			m_Options.AuthosPagePassword1 = PasswordTextBox1.Text;
			m_Options.AuthosPagePassword2 = PasswordTextBox2.Text;
			m_Options.AuthosPagePassword3 = PasswordTextBox3.Text;
			m_Options.AuthosPagePassword4 = PasswordTextBox4.Text;
			m_Options.AuthosPagePassword5 = PasswordTextBox5.Text;
			m_Options.AuthosPagePassword6 = PasswordTextBox6.Text;
			m_Options.AuthosPagePassword7 = PasswordTextBox7.Text;
			m_Options.AuthosPagePassword8 = PasswordTextBox8.Text;
			m_Options.AuthosPagePassword9 = PasswordTextBox9.Text;
			m_Options.AuthosPagePassword10 = PasswordTextBox10.Text;

			m_Options.AuthosPageName1 = AuthoNameTextBox1.Text;
			m_Options.AuthosPageName2 = AuthoNameTextBox2.Text;
			m_Options.AuthosPageName3 = AuthoNameTextBox3.Text;
			m_Options.AuthosPageName4 = AuthoNameTextBox4.Text;
			m_Options.AuthosPageName5 = AuthoNameTextBox5.Text;
			m_Options.AuthosPageName6 = AuthoNameTextBox6.Text;
			m_Options.AuthosPageName7 = AuthoNameTextBox7.Text;
			m_Options.AuthosPageName8 = AuthoNameTextBox8.Text;
			m_Options.AuthosPageName9 = AuthoNameTextBox9.Text;
			m_Options.AuthosPageName10 = AuthoNameTextBox10.Text;

			// Inverse of the switch in LoadAuthorizationsPageSettings: AuthoDefaultRadioN stores N
			// minus 1.
			if ( AuthoDefaultRadio1.Checked )
			{
				m_Options.DefaultAuthorization = 0;
			}
			else if ( AuthoDefaultRadio2.Checked )
			{
				m_Options.DefaultAuthorization = 1;
			}
			else if ( AuthoDefaultRadio3.Checked )
			{
				m_Options.DefaultAuthorization = 2;
			}
			else if ( AuthoDefaultRadio4.Checked )
			{
				m_Options.DefaultAuthorization = 3;
			}
			else if ( AuthoDefaultRadio5.Checked )
			{
				m_Options.DefaultAuthorization = 4;
			}
			else if ( AuthoDefaultRadio6.Checked )
			{
				m_Options.DefaultAuthorization = 5;
			}
			else if ( AuthoDefaultRadio7.Checked )
			{
				m_Options.DefaultAuthorization = 6;
			}
			else if ( AuthoDefaultRadio8.Checked )
			{
				m_Options.DefaultAuthorization = 7;
			}
			else if ( AuthoDefaultRadio9.Checked )
			{
				m_Options.DefaultAuthorization = 8;
			}
			else if ( AuthoDefaultRadio10.Checked )
			{
				m_Options.DefaultAuthorization = 9;
			}
			else if ( AuthoDefaultRadio11.Checked )
			{
				// If no radio is checked, none of the branches runs and DefaultAuthorization keeps
				// its previous value.
				m_Options.DefaultAuthorization = 10;
			}

		}  // end of SaveAuthorizationsPageOptions()


        // ============================================================================================
        // AuthoTextBox_TextChanged()
        // ============================================================================================        
		private void AuthoTextBox_TextChanged(object sender, System.EventArgs e)
		{

			// Shared by the ten authorization text boxes; any edit marks the authorizations page
			// as changed.
			m_bAuthorizationsPageModified = true;

		}  // end of AuthoTextBox_TextChanged()


        // ============================================================================================
        // PasswordTextBox_TextChanged()
        // ============================================================================================        
		private void PasswordTextBox_TextChanged(object sender, System.EventArgs e)
		{

			// Shared by the ten password boxes; any edit marks the authorizations page as changed.
			m_bAuthorizationsPageModified = true;

		}  // end of PasswordTextBox_TextChanged()


        // ============================================================================================
        // AuthoNameTextBox_TextChanged()
        // ============================================================================================        
		private void AuthoNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Shared by the ten name boxes; any edit marks the authorizations page as changed.
			m_bAuthorizationsPageModified = true;
		}  // end of AuthoNameTextBox_TextChanged()


        // ============================================================================================
        // AuthoDefaultRadio_CheckedChanged()
        // ============================================================================================        
		private void AuthoDefaultRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires for both the radio being cleared and the one being set, which only raises the
			// same flag twice.
			m_bAuthorizationsPageModified = true;
		}  // end of AuthoDefaultRadio_CheckedChanged()


        // ============================================================================================
        // ValidateAuthosPage()
        // ============================================================================================        
		private bool ValidateAuthosPage()
		{
			// Returns true unless a name box contains a parenthesis.
			bool bValidOptions = true;

            // Catch modifications made by editing the ini file - no point in going on if 
            // the user thoroughly confused us.
			if	(
					( AuthoNameTextBox1.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox1.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox2.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox2.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox3.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox3.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox4.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox4.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox5.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox5.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox6.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox6.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox7.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox7.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox8.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox8.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox9.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox9.Text.IndexOf( ")" ) > -1 ) ||
					( AuthoNameTextBox10.Text.IndexOf( "(" ) > -1 ) ||
					( AuthoNameTextBox10.Text.IndexOf( ")" ) > -1 )
				)
			{
				// One message covers all ten boxes; the user is not told which name held the
				// parenthesis.
				string displayedString = AppDesktop.m_MessageResourceMgr.GetString( "AuthoNameNoParens", AppDesktop.m_ci );
				MessageBox.Show( this, displayedString, Client.app.AppName, 
					MessageBoxButtons.OK, MessageBoxIcon.None );

				// Only the name boxes are checked; authorization and password text may contain
				// parentheses.
				bValidOptions = false;
			}
			return bValidOptions;
		}  // end of ValidateAuthosPage()


		/// <summary>
		/// Shared handler for access-method controls: marks the page changed and refreshes the
		/// displayed URL so it follows the current selection.
		/// </summary>
		private void AccessPageChanged(object sender, System.EventArgs e)
		{
			m_bAccessPageModified = true;
            // Must run after the control state has changed, since LoadURLText reads the radio
            // buttons and dev flags directly.
            LoadURLText();
		}
		
        /// <summary>
        /// Fills the read-only URL box by precedence: the General radio, then the Other URL radio,
        /// then the Dev flag, then the DevChoose flag, else empty.
        /// </summary>
        private void LoadURLText() //9/10/2009 SPR#16873 this is needed when AccessModifed and DevOpt is changed
        {
            ProfileSettings ps = new ProfileSettings(LaunchAssociatedApplication.WebLinksPath);
            // The general URL comes from the AccessLinks section of the web-links profile file,
            // not from m_Options.
            if (radioButtonAccessPageGeneral.Checked)
            {
                AccessPageURLTextBox.Text = ps.GetSetting("AccessLinks", "General");
            }
            else // every other option becomes this one
            {
                // Shows the text currently typed in the other-URL box, not the saved
                // AccessPageOtherURL, so unsaved edits appear here.
                if (radioButtonAccessPageOtherURL.Checked)
                {
                    AccessPageURLTextBox.Text = AccessPageOtherURLTextBox.Text;
                }
                else
                {
                    // m_bDevOther wins when both dev flags are set; the URL is read from
                    // m_Options, which DevAccessButton_Click updates as soon as its dialog is
                    // accepted.
                    if (m_bDevOther)
                    {
                        AccessPageURLTextBox.Text = m_Options.AccessPageDevAccessURL;
                    }
                    else
                    {
                        // DevChoose stores a choice text rather than a URL, so the main service
                        // URL is resolved from it through the application.
                        if (m_bDevChoose)
                        {
                            AccessPageURLTextBox.Text = m_App.GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.MainService);
                        }
                        else
                        {
                            // No method selected at all, as after loading an unknown access
                            // method, leaves the URL box blank.
                            AccessPageURLTextBox.Text = "";
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Toggling keep-alive marks the access page as changed.
		/// </summary>
		private void KeepAliveCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bAccessPageModified = true;
		}

		/// <summary>
		/// Toggling transaction-statistics logging marks the access page as changed.
		/// </summary>
		private void EnableTransStatsLoggingCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bAccessPageModified = true;
		}

        //SPR#16238
        private void LoggingThreshold_TextChanged(object sender, EventArgs e)
        {
            // Editing the logging threshold marks the access page as changed.
            m_bAccessPageModified = true;
        }

        private void EnableTransactionLoggingCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {

            // Toggling transaction logging marks the access page as changed.
            m_bAccessPageModified = true;
        }

		/// <summary>
		/// Picking General or Other URL clears both dev flags, so the three kinds of access method
		/// stay mutually exclusive alongside the radio group.
		/// </summary>
		private void AccessPageClick(object sender, System.EventArgs e)
		{
			m_bDevOther = false;
			m_bDevChoose = false;
		}

		/// <summary>
		/// Counterpart of AccessPageClick for the dev side: clearing both radios leaves the dev
		/// flags as the only selection.
		/// </summary>
		private void AccessPageDevClick(object sender, System.EventArgs e)
		{
			// If user checks Dev, uncheck general and alt ip
			radioButtonAccessPageGeneral.Checked = false;
			radioButtonAccessPageOtherURL.Checked = false;
		}

		/// <summary>
		/// Writes the access method chosen in the radios or dev flags, plus proxy, logging and
		/// keep-alive settings, into m_Options and the web-links file.
		/// </summary>
		private void SaveAccessPageOptions()
		{

			// Save: AccessPageAccessMethod=[General | OtherURL | Dev | DevChoose]
			if ( radioButtonAccessPageGeneral.Checked )
			{
				m_Options.AccessPageAccessMethod = "General";
				LaunchAssociatedApplication.AccessMethod = LaunchAssociatedApplication.AccessMethods.eNormal;
			}
			else if ( radioButtonAccessPageOtherURL.Checked )
			{
				// Only the OtherURL branch saves the typed URL; choosing General leaves the
				// previously stored other URL in place.
				m_Options.AccessPageAccessMethod = "OtherURL";
				LaunchAssociatedApplication.AccessMethod = LaunchAssociatedApplication.AccessMethods.eNormal;

                //12/3/2009 SPR#16873 added code to pass the other url to the weblink file 
                m_Options.AccessPageOtherURL = AccessPageOtherURLTextBox.Text;
                // The URL is also written to the web-links profile file, where LoadURLText and
                // other readers of that file find it.
                ProfileSettings ps = new ProfileSettings(LaunchAssociatedApplication.WebLinksPath);
                ps.SaveSetting("AccessLinks", "OtherURL", AccessPageOtherURLTextBox.Text);
			}
			else if ( m_bDevOther )
			{
                            
				// Dev values come from the pending fields filled by DevAccessButton_Click, not
				// from controls on this page.
				m_Options.AccessPageAccessMethod = "Dev";
				m_Options.AccessPageDevAccessURL = m_sAccessPageDevAccessURL;
				m_Options.AccessPageDevWidgets = m_sAccessPageDevWidgets;
                
                //12/3/2009 SPR#16873 added code to pass the dev url to the weblink file 
                ProfileSettings ps = new ProfileSettings(LaunchAssociatedApplication.WebLinksPath);
                ps.SaveSetting("AccessLinks", "Dev", m_sAccessPageDevAccessURL);
                
            }
			else if ( m_bDevChoose )
			{
				// DevChoose stores only the choice text; the application rewrites the web-links
				// entries itself from that choice.
				m_Options.AccessPageAccessMethod = "DevChoose";
				m_Options.AccessPageDevChooseText = m_sAccessPageDevChooseText;
				m_Options.AccessPageDevWidgets = m_sAccessPageDevWidgets;

				// The app uses the service names to determine which URL to use at run-time instead of
				// grabbing fixed URLs like the old code did.
				// 12/15/04
				m_App.ResaveDevAccessOptionsToWebLinks();
			}

			// Store proxy settings
			m_Options.AccessPageProxy = ProxyServerCheckBox.Checked;
			// When none of the four methods is selected, AccessPageAccessMethod keeps its old
			// value while the proxy and logging settings below are still saved.
			m_Options.AccessPageProxyAddress = ProxyAddressTextBox.Text;
			// ProxyPortTextBox_Validating has already rejected text that UInt32.Parse cannot read,
			// so non-empty text here is digits.
			if ( ProxyPortTextBox.Text != null && ProxyPortTextBox.Text != "" )
			{
				m_Options.AccessPageProxyPort = Convert.ToInt32( ProxyPortTextBox.Text );
			}
			else
			{
				// -1 is the "no port" marker; LoadAccessPageOptions leaves the port box empty when
				// it reads -1.
				m_Options.AccessPageProxyPort = -1;
			}
			m_Options.AccessPageProxyAuth = ProxyAuthCheckBox.Checked;
			m_Options.AccessPageProxyUserId = ProxyIDTextBox.Text;
			m_Options.AccessPageProxyPassword = ProxyPasswordTextBox.Text;
			m_Options.AccessPageProxyDomain = ProxyDomainTextBox.Text;

			// The threshold field is only set when the developer dialog was accepted with a dev
			// option; while null, the stored threshold is left unchanged.
			if(m_sAccessPageDevLoggingThreshold != null)
			{
				// An empty threshold is replaced by 15000 before conversion, so a cleared field
				// saves 15000 rather than failing in Convert.ToInt32.
				if(m_sAccessPageDevLoggingThreshold == "")
				{
					m_sAccessPageDevLoggingThreshold = "15000";
				}
				m_Options.LogOnlineStatsThreshold = Convert.ToInt32(m_sAccessPageDevLoggingThreshold);
			}

			// Keep-alive and both logging switches are copied straight from their checkboxes.
			m_Options.KeepAlive = KeepAliveCheckBox.Checked;
			
			m_Options.LogOnlineStats = EnableTransStatsLoggingCheckbox.Checked;

            
			m_Options.LogOnlineTransactions = EnableTransactionLoggingCheckBox.Checked;

		}

		/// <summary>
		/// Copies access options from m_Options into the page; must run before the user interacts,
		/// since it sets the dev flags that LoadURLText and SaveAccessPageOptions rely on.
		/// </summary>
		private void LoadAccessPageOptions()
		{
            // The developer access button is hidden unless the options allow the dev choice;
            // stored dev methods are still loaded below.
            if ( m_Options.AccessPageDisplayDevChoice == false )
            {
                DevAccessButton.Hide();
            }

			// Make sure nothing is checked
			radioButtonAccessPageGeneral.Checked = false;
			radioButtonAccessPageOtherURL.Checked = false;
			// The other-URL text is loaded regardless of method so switching to Other URL shows
			// the saved value.
			AccessPageOtherURLTextBox.Text = m_Options.AccessPageOtherURL;

			// Load the saved method and checkbox settings
			if ( m_Options.AccessPageAccessMethod == "General" && m_bDevOther == false && m_bDevChoose == false )
			{
				// General is only honoured when no dev flag is already set; otherwise the method
				// falls through and neither radio gets checked.
				radioButtonAccessPageGeneral.Checked = true;
			}
			else if ( m_Options.AccessPageAccessMethod == "AltIP" || m_Options.AccessPageAccessMethod == "OtherURL" )
			{
				// "AltIP" is an accepted spelling of the Other URL method and is saved back as
				// "OtherURL".
				radioButtonAccessPageOtherURL.Checked = true;
			}
			// These guys used to exist before LCIP, but not any more.
			else if ( m_Options.AccessPageAccessMethod == "DedIP" )
			{
				// "DedIP" is mapped to General.
				radioButtonAccessPageGeneral.Checked = true;
			}
			else if ( m_Options.AccessPageAccessMethod == "Dev" )
			{
				// Dev methods have no radio button; they are represented by the flag and the
				// pending fields, which SaveAccessPageOptions writes back unchanged if untouched.
				m_bDevOther = true;
				m_sAccessPageDevAccessURL = m_Options.AccessPageDevAccessURL;
				m_sAccessPageDevWidgets = m_Options.AccessPageDevWidgets;
	
			}
			else if ( m_Options.AccessPageAccessMethod == "DevChoose" )
			{
				// Same as the Dev case but the pending value is the choice text rather than a URL.
				m_bDevChoose = true;
				m_sAccessPageDevChooseText = m_Options.AccessPageDevChooseText;
				m_sAccessPageDevWidgets = m_Options.AccessPageDevWidgets;
			}

			// Proxy settings
			ProxyServerCheckBox.Checked = m_Options.AccessPageProxy;
			ProxyAddressTextBox.Text = m_Options.AccessPageProxyAddress;
			// The port box is only filled for a real port; -1 leaves it as it was.
			if ( m_Options.AccessPageProxyPort != -1 )
			{
				ProxyPortTextBox.Text = m_Options.AccessPageProxyPort.ToString();
			}
			ProxyAuthCheckBox.Checked = m_Options.AccessPageProxyAuth;
			ProxyIDTextBox.Text = m_Options.AccessPageProxyUserId;
			ProxyPasswordTextBox.Text = m_Options.AccessPageProxyPassword;
			ProxyDomainTextBox.Text = m_Options.AccessPageProxyDomain;
			// Proxy controls are enabled or disabled to match the loaded proxy setting, which also
			// settles the credential fields through ProxyAuthEnableDisable.
			ProxyControlsEnableDisable( m_Options.AccessPageProxy );

			// Keep-Alive checkbox
			KeepAliveCheckBox.Checked = m_Options.KeepAlive;

			// Transaction Stats logging checkbox
			EnableTransStatsLoggingCheckbox.Checked = m_Options.LogOnlineStats;

            //engine logging checkbox
            EnableTransactionLoggingCheckBox.Checked = m_Options.LogOnlineTransactions;

            // SPR#16550 By default macro logging option in settings area is not checked, This is now read from MacroLogSetting.xml
            EnableMacroLoggingCheckBoxControl();

            // Runs last so the URL box reflects the radios and dev flags set above.
            LoadURLText();
        }

        // SPR#16550 By default macro logging option in settings area is not checked, This is now read from MacroLogSetting.xml
        private void EnableMacroLoggingCheckBoxControl()
        {
            // Macro logging state is read from a separate XML settings file rather than from
            // m_Options.
            String sMacroLoggingState = GetMacroLogInfo();
            // Only the exact text "1" checks the box; an empty result, a missing file or any other
            // value leaves it unchecked.
            if (sMacroLoggingState == "1")
            {
                EnableMacroLoggingCheckBox.Checked = true;
            }
            else
            {
                EnableMacroLoggingCheckBox.Checked = false;
            }
        }
        // SPR#16550 the helper method
        private String GetMacroLogInfo()
        {
            // Path is the user's roaming application data folder plus a fixed subfolder and file
            // name.
            String pathName = Path.Combine(
                                Path.Combine(
                                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                                    "VELTARIX\\Connex"), "MacroLogSetting.xml");

            // A missing file yields an empty string, which EnableMacroLoggingCheckBoxControl
            // treats as off.
            if (!File.Exists(pathName))
            {
                return String.Empty;
            }


            // This matches leaf elements named MacroLogInfo at any depth. XDocument.Load throws if
            // the file is not valid XML.
            IEnumerable<XElement> macroInfos = XDocument.Load(pathName).Descendants().Where(x => x.Name == "MacroLogInfo" && !x.HasElements);

            // The loop keeps overwriting, so when several matching elements exist the last one in
            // document order decides; with none, the result stays empty.
            String getValue = String.Empty;
            foreach (XElement info in macroInfos)
            {
                getValue = info.Value;
            }
            return getValue; 
        }

		/// <summary>
		/// Marks the page changed and enables or disables the proxy fields to follow the checkbox.
		/// </summary>
		private void ProxyServerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bAccessPageModified = true;
			ProxyControlsEnableDisable( ProxyServerCheckBox.Checked );
		}

		/// <summary>
		/// Enables or disables the proxy address, port and authentication controls as a group.
		/// </summary>
		private void ProxyControlsEnableDisable( bool bEnable )
		{
			if ( bEnable )
			{
				ProxyAddressLabel.Enabled = true;
				ProxyAddressTextBox.Enabled = true;
				ProxyPortLabel.Enabled = true;
				ProxyPortTextBox.Enabled = true;
				ProxyAuthCheckBox.Enabled = true;
				// Credential fields are not enabled directly; they follow the auth checkbox, so
				// enabling the proxy alone keeps them off until authentication is also checked.
				ProxyAuthEnableDisable( ProxyAuthCheckBox.Checked );
			}
			else
			{
				// Disabling turns off every proxy control, credentials included, without changing
				// the auth checkbox's checked state.
				ProxyAddressLabel.Enabled = false;
				ProxyAddressTextBox.Enabled = false;
				ProxyPortLabel.Enabled = false;
				ProxyPortTextBox.Enabled = false;
				ProxyIDLabel.Enabled = false;
				ProxyIDTextBox.Enabled = false;
				ProxyPasswordLabel.Enabled = false;
				ProxyPasswordTextBox.Enabled = false;
				ProxyDomainLabel.Enabled = false;
				ProxyDomainTextBox.Enabled = false;
				ProxyAuthCheckBox.Enabled = false;
			}
		}

		/// <summary>
		/// Marks the page changed and enables or disables the credential fields to follow the
		/// checkbox.
		/// </summary>
		private void ProxyAuthCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bAccessPageModified = true;
			ProxyAuthEnableDisable( ProxyAuthCheckBox.Checked );
		}

		/// <summary>
		/// Toggles only the user ID, password and domain controls; callers decide whether the proxy
		/// group itself is enabled.
		/// </summary>
		private void ProxyAuthEnableDisable( bool bEnable )
		{
			if ( bEnable )
			{
				ProxyIDLabel.Enabled = true;
				ProxyIDTextBox.Enabled = true;
				ProxyPasswordLabel.Enabled = true;
				ProxyPasswordTextBox.Enabled = true;
				ProxyDomainLabel.Enabled = true;
				ProxyDomainTextBox.Enabled = true;
			}
			else
			{
				ProxyIDLabel.Enabled = false;
				ProxyIDTextBox.Enabled = false;
				ProxyPasswordLabel.Enabled = false;
				ProxyPasswordTextBox.Enabled = false;
				ProxyDomainLabel.Enabled = false;
				ProxyDomainTextBox.Enabled = false;
			}
		}

		/// <summary>
		/// Validating handler for the port box: trims it, allows empty, and rejects anything
		/// UInt32.Parse cannot read.
		/// </summary>
		private void ProxyPortTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Trimming is written back into the box, so "80 " becomes "80" before both the check
			// and the later save.
			ProxyPortTextBox.Text = ProxyPortTextBox.Text.Trim();
			if ( ProxyPortTextBox.Text != "" )
			{
				try
				{
					// Parse is used only as a check; its result is discarded. Negative numbers,
					// letters and values above 4294967295 all throw.
					UInt32.Parse( ProxyPortTextBox.Text );
				}
				catch
				{
					// Send error message: Port can only be a number
					string displayString = AppDesktop.m_MessageResourceMgr.GetString( "BadInput", AppDesktop.m_ci );
					MessageBox.Show( this, displayString, Client.app.AppName );
					// Cancelling keeps focus in the port box until the text is fixed or cleared.
					e.Cancel = true;
				}
			}
		}

        /// <summary>
        /// Opens the developer access dialog and, on OK, takes its dev flags and values as the
        /// pending access method.
        /// </summary>
        private void DevAccessButton_Click(object sender, System.EventArgs e)
        {
            OptionsDevAccessDlg DevAccessDlg = new OptionsDevAccessDlg(m_App);
            if (DevAccessDlg.ShowDialog(this) == DialogResult.OK)
            {
                m_bAccessPageModified = true;
                // Both flags are replaced, so accepting the dialog with neither option clears any
                // earlier dev selection.
                m_bDevOther = DevAccessDlg.DevAccess;
                m_bDevChoose = DevAccessDlg.DevChoose;
                // Only a chosen dev option clears the radios and takes the dialog values;
                // otherwise the radios stay as they were.
                if (m_bDevOther == true || m_bDevChoose == true)
                {
                    // If user checks DevOpt, uncheck general and other ip
                    radioButtonAccessPageGeneral.Checked = false;
                    radioButtonAccessPageOtherURL.Checked = false;
                    m_sAccessPageDevAccessURL = DevAccessDlg.DevAccessURL;
                    m_sAccessPageDevChooseText = DevAccessDlg.DevChooseText;
                    m_sAccessPageDevLoggingThreshold = DevAccessDlg.LoggingThreshold;
                    m_sAccessPageDevWidgets = DevAccessDlg.DevWidgets;
                    // These values are written into m_Options at once rather than waiting for
                    // SaveAccessPageOptions, which lets LoadURLText show the new dev URL straight
                    // away.
                    m_Options.AccessPageDevAccessURL = m_sAccessPageDevAccessURL;
                    m_Options.AccessPageDevChooseText = m_sAccessPageDevChooseText;
                    m_Options.AccessPageDevWidgets = m_sAccessPageDevWidgets;
                }
                 // Runs even when no dev option was chosen, so the URL box always matches the
                 // flags just assigned.
                 LoadURLText();//9/10/2009 SPR#16873 URL textbox needs to change

            }
        }

		/// <summary>
		/// Decodes a 19-character string of '1' and '0' into m_abDeriveFields and the 19
		/// checkboxes, position i matching array index i.
		/// </summary>
		private void SetDeriveRecordOptions( string sDeriveFields )
		{
			// Find out if user chose all fields or selected fields
			if ( sDeriveFields != null && sDeriveFields.Length == 19 &&
				m_abDeriveFields != null && m_abDeriveFields.Length == 19 )
			{
				// Runs only when both the string and the array have exactly 19 entries; otherwise
				// neither the array nor the checkboxes change.
				for ( int i = 0; i < 19; i++ )
				{
					// Any character other than '1' counts as unchecked, so "x" or " " reads as
					// false.
					if ( sDeriveFields[i] == '1' )
					{
						m_abDeriveFields[i] = true;
					}
					else
					{
						m_abDeriveFields[i] = false;
					}
				}
				// Checkbox order here must match the index order used by SaveDeriveFieldsOptions,
				// or saved selections would move to other fields.
				checkBoxDeriveRecord006.Checked = m_abDeriveFields[0];
				checkBoxDeriveRecord007.Checked = m_abDeriveFields[1];
				checkBox02x.Checked             = m_abDeriveFields[2];
				checkBox03x.Checked             = m_abDeriveFields[3];
				checkBox04x.Checked             = m_abDeriveFields[4];
				checkBox05x.Checked             = m_abDeriveFields[5];
				checkBox06x.Checked             = m_abDeriveFields[6];
				checkBox07x.Checked             = m_abDeriveFields[7];
				checkBox08x.Checked             = m_abDeriveFields[8];
				checkBox09x.Checked             = m_abDeriveFields[9];
				checkBox1xx.Checked             = m_abDeriveFields[10];
				checkBox2xx.Checked             = m_abDeriveFields[11];
				checkBox3xx.Checked             = m_abDeriveFields[12];
				checkBox4xx.Checked             = m_abDeriveFields[13];
				checkBox5xx.Checked             = m_abDeriveFields[14];
				checkBox6xx.Checked             = m_abDeriveFields[15];
				checkBox7xx.Checked             = m_abDeriveFields[16];
				checkBox8xx.Checked             = m_abDeriveFields[17];
				checkBox9xx.Checked             = m_abDeriveFields[18];
			}
		}

		private void LoadDeriveRecordOptions()
		{
			// Loads stored derive-record selections, falling back to the defaults when the stored
			// value is not exactly 19 characters.
			string sDeriveFields = m_Options.DeriveRecordFields;

			// If there isn't a valid Derive Record option load the default field configuration,
			if ( sDeriveFields != null && sDeriveFields.Length == 19 )
			{
				// A null, empty or wrong-length string goes to the reset branch instead.
				SetDeriveRecordOptions( sDeriveFields );
			}
			else
			{
				ResetDeriveRecordOptions();
			}

		}  // end of LoadDeriveRecordOptions()


		/// <summary>
		/// Applies the fixed default selection through SetDeriveRecordOptions.
		/// </summary>
		private void ResetDeriveRecordOptions()
		{
			// Set the value for fields, provide initial value just the same as before our updated program,
			// except 006       
            //                       "0123456789012345678"
            string sDeriveFields = "0000000000111111110"; 
			// Worked through SetDeriveRecordOptions, positions 10 to 17 are '1', so checkBox1xx to
			// checkBox8xx are checked and the 006, 007, 02x to 09x and 9xx boxes are cleared.
			SetDeriveRecordOptions( sDeriveFields );
		}


        // ============================================================================================
        // SaveDeriveFieldsOptions
        // Save the config of derive fields from the user selections
        // ============================================================================================        
        private void SaveDeriveFieldsOptions()
        {
            // Convert our track which fields are selected into a single character
            m_abDeriveFields[0] =  checkBoxDeriveRecord006.Checked;
            // The array is refreshed from the checkboxes first so it matches what is encoded
            // below.
            m_abDeriveFields[1] =  checkBoxDeriveRecord007.Checked;
            m_abDeriveFields[2] =  checkBox02x.Checked;
            m_abDeriveFields[3] =  checkBox03x.Checked;
            m_abDeriveFields[4] =  checkBox04x.Checked;
            m_abDeriveFields[5] =  checkBox05x.Checked;
            m_abDeriveFields[6] =  checkBox06x.Checked;
            m_abDeriveFields[7] =  checkBox07x.Checked;
            m_abDeriveFields[8] =  checkBox08x.Checked;
            m_abDeriveFields[9] =  checkBox09x.Checked;
            m_abDeriveFields[10] =  checkBox1xx.Checked;
            m_abDeriveFields[11] =  checkBox2xx.Checked;
            m_abDeriveFields[12] =  checkBox3xx.Checked;
            m_abDeriveFields[13] =  checkBox4xx.Checked;
            m_abDeriveFields[14] =  checkBox5xx.Checked;
            m_abDeriveFields[15] =  checkBox6xx.Checked;
            m_abDeriveFields[16] =  checkBox7xx.Checked;
            m_abDeriveFields[17] =  checkBox8xx.Checked;
            m_abDeriveFields[18] =  checkBox9xx.Checked;
            // Builds the 19-character string one position at a time: e.g. only 006 and 9xx checked
            // gives "1000000000000000001".
            string sDeriveFields = "";
            for ( int nIndex = 0; nIndex < 19; nIndex++ )
            {
                if ( m_abDeriveFields[nIndex] == true )
                {
                    sDeriveFields = sDeriveFields + "1";
                }
                else
                {
                    sDeriveFields = sDeriveFields + "0";
                }
            }
            // The result has the exact format SetDeriveRecordOptions accepts, so a save followed
            // by a load round-trips the selection.
            m_Options.DeriveRecordFields = sDeriveFields;
        }


		// Reset button
		private void Button_Derive_Record_Reset_Click(object sender, System.EventArgs e)
		{
			// Restores the default field selection; no modified flag is set here.
			ResetDeriveRecordOptions();
		}


		/// <summary>
		/// Shared handler for the derive-record checkboxes; any change marks that page as modified.
		/// </summary>
		private void DeriveRecordFieldPageChanged(object sender, System.EventArgs e)
		{
			m_bDeriveRecordFieldsPageModified = true;
		}


        /// <summary>
        /// Copies the pending export values gathered by child dialogs, plus three checkboxes on
        /// this page, into m_Options.
        /// </summary>
        private void SaveExportPage()
        {
            // The field-delete and standard/encoding values come from the m_ fields, so any change
            // not accepted in a child dialog is not saved.
            m_Options.ExportBibFieldsDelete = m_sExportBibFieldsDelete; 
            m_Options.ExportAuthFieldsDelete = m_sExportAuthFieldsDelete; 
            m_Options.BibExportStandard = m_sBibExportStandard;
            m_Options.AuthExportStandard = m_sAuthExportStandard;
            m_Options.BibExportEncoding = m_sBibExportEncoding;
            m_Options.AuthExportEncoding = m_sAuthExportEncoding;
            m_Options.DisplayExportResultsReport = ExportReportCheckBox.Checked;
            m_Options.WarnIfUnlinked880 = WarnUnlinked880CheckBox.Checked;
            m_Options.AllowWorkformExport = AllowWorkformExport.Checked;
        }

	
		// Records Character Format dialog
		private void RecordsCharacterButton_Click(object sender, System.EventArgs e)
		{
			// The dialog is seeded from the pending export fields, so repeated visits build on
			// earlier accepted changes.
			OptionsOutputRecordFormat OutputDlg = new OptionsOutputRecordFormat( m_App, m_Options, true, m_sBibExportStandard,
																				   m_sBibExportEncoding, m_sAuthExportStandard,
																				   m_sAuthExportEncoding );
			// On OK the results go into the pending fields only; SaveExportPage later writes them
			// into m_Options. The format properties feed the encoding fields.
			if ( OutputDlg.ShowDialog( this ) == DialogResult.OK )
			{
				m_sBibExportEncoding = OutputDlg.BibFormat;
				m_sAuthExportEncoding = OutputDlg.AuthFormat;
				m_sBibExportStandard = OutputDlg.BibStandard;
				m_sAuthExportStandard = OutputDlg.AuthStandard;
			}
		}
	}
}
