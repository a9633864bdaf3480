/*
 * Backs the Z39.50, RDA and Classify tabs of the options dialog by moving values between the
 * shared m_Options object and the tab's controls. Each tab has a Load method that fills controls
 * from m_Options and a Save method that writes them back. Change handlers set a per-page modified
 * flag for the tab they belong to. The Z39.50 and Classify pages also have a Validate method: when
 * a field is bad it shows a localized error box, switches tabOptions to that page and returns
 * false so the caller can stop before saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ListLib;
using OptionsLib;
using UtilityLib;
using DataLib;

namespace Connex
{
    partial class OptionsDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// The first six members come in bib and auth triples of window, text and field, each tied
        /// by its trailing comment to a contents setting; the last two mark MARC-8 states of a
        /// record.
        /// </summary>
        enum Element
        {
            eBibWindow,         // inBibUseBibContents
            eBibText,           // inBibUseBibContents
            eBibField,          // inBibUseBibContents
            eAuthWindow,        // inAuthUseAuthContents
            eAuthText,          // inAuthUseAuthContents
            eAuthField,         // inAuthUseAuthContents
            eInvalidMARC8,      // indicator if record has invalid MARC8 
            eConvertedMARC8     // indicator if record has converted MARC8 
        };

        public enum RecordPrintFormat
        {
            eFull,
            eBrief,
            eAccessionList
        };

        /// <summary>
        /// Values are cast to int and assigned to tabOptions.SelectedIndex, so member order must
        /// match the tab order: eClassify selects index 3 and eZ3950 selects index 15.
        /// </summary>
        public enum enumTabPages
        {
            eAccess,
            eAuthorizations,
            eBatch,
            eClassify,
            eDeriveRecordFields,
            eExport,
            eFonts,
            eGeneral,
            eInternational,
            eMyStatus,
            ePrinting,
            eRDA,
            eRecordDisplay,
            eSpellChecker,
            eToolbar,
            eZ3950
        };

        // returns true if Validation OK and if to proceed 
        private bool ValidateZ3950Page()
        {
            // Stays true unless one of the checks below sets a message.
            bool retVal = true;

            string caption = AppDesktop.m_MessageResourceMgr.GetString("Error", AppDesktop.m_ci);
            string strMessage = "";

            // The else-if chain reports only the first bad field and focuses it. For example, if
            // MaxRecordSize and InitDelay are both non-numeric, only the MaxRecordSize message
            // appears, and InitDelay is reported on a later attempt.
            if (!Utility.IsNumeric(MaxRecordSize.Text))
            {
                strMessage = AppDesktop.m_MessageResourceMgr.GetString("OptionsZMaxRecordSizeBad", AppDesktop.m_ci);
                MaxRecordSize.Focus();
            }
            else if (!Utility.IsNumeric(PreferredMessageSize.Text))
            {
                strMessage = AppDesktop.m_MessageResourceMgr.GetString("OptionsZPreferredMessageSizeBad", AppDesktop.m_ci);
                PreferredMessageSize.Focus();
            }
            else if (!Utility.IsNumeric(Z3950ConnectRetries.Text))
            {
                strMessage = AppDesktop.m_MessageResourceMgr.GetString("OptionsZConnectRetriesBad", AppDesktop.m_ci);
                Z3950ConnectRetries.Focus();
            }
            else if (!Utility.IsNumeric(InitDelay.Text))
            {
                strMessage = AppDesktop.m_MessageResourceMgr.GetString("OptionsZInitDelayBad", AppDesktop.m_ci);
                InitDelay.Focus();
            }

            // An empty message means every checked field passed.
            if (strMessage != "")
            {
                retVal = false;

                MessageBox.Show(
                    this,
                    strMessage,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                // Brings the Z39.50 tab forward so the user sees the field that failed.
                this.tabOptions.SelectedIndex = (int)enumTabPages.eZ3950;
            }

            return retVal;
        }
        #region ZSERVERS
        private void SaveZ3950Options()
        {
            // Values are stored as the raw control text with no conversion. Only the Validate
            // method checks that they are numeric.
            this.m_Options.ZMaxRecordSize = this.MaxRecordSize.Text;
            this.m_Options.ZPreferredMessageSize = this.PreferredMessageSize.Text;
            this.m_Options.ZConnectRetries = this.Z3950ConnectRetries.Text;
            this.m_Options.ZPortNumber = this.PortNumber.Text;
            this.m_Options.ZDatabaseName = this.DatabaseName.Text;
            this.m_Options.ZInitDelay = this.InitDelay.Text;
            this.m_Options.ZDescription = this.Description.Text;
            this.m_Options.ZPassword = this.Password.Text;
            this.m_Options.ZUserName = this.UserName.Text;

            // MonoZ3950's zget_Address can't handle vacuous whitespace, and the resulting
            // misbehavior is catastrophic
            this.m_Options.ZHostNameORIPAddress = this.HostNameORIPAddress.Text.Trim();

            // The up/down's decimal Value is saved as a string. LoadZ3950Options reads it back
            // with decimal.Parse, so this setting must stay parseable text.
            this.m_Options.ZConnectTimeout = this.IdleTimeoutUpDown.Value.ToString();
        }

        // gets Options w/ db-specific info ready 
        private void LoadZ3950Options()
        {
            this.MaxRecordSize.Text = this.m_Options.ZMaxRecordSize;
            this.PreferredMessageSize.Text = this.m_Options.ZPreferredMessageSize;
            this.Z3950ConnectRetries.Text = this.m_Options.ZConnectRetries;
            this.PortNumber.Text = this.m_Options.ZPortNumber;
            this.DatabaseName.Text = this.m_Options.ZDatabaseName;
            this.InitDelay.Text = this.m_Options.ZInitDelay;
            this.Description.Text = this.m_Options.ZDescription;
            this.Password.Text = this.m_Options.ZPassword;
            this.UserName.Text = this.m_Options.ZUserName;
            this.HostNameORIPAddress.Text = this.m_Options.ZHostNameORIPAddress;

            // decimal.Parse throws if the stored timeout is not numeric, and assigning Value
            // throws if the number is outside the control's Minimum and Maximum.
            this.IdleTimeoutUpDown.Value = decimal.Parse(this.m_Options.ZConnectTimeout);
        }

        private void Z3950Tab_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Only raises the flag. Nothing here clears it, so one edit marks the page modified
            // for the rest of the dialog's life.
            this.m_bZ3950PageModified = true;
        } // end of Z3950Tab_TextChanged

        private void UseAttributeButton_Click(System.Object sender, System.EventArgs e)
        {
            // Seeds the sub-dialog with the current use-attribute settings. These have no controls
            // on the tab and live only in m_Options.
            OptionsLib.Z3950UseAttributesDlg dlg = new OptionsLib.Z3950UseAttributesDlg(m_App,
               this.m_Options.ZUseName,
               this.m_Options.ZUseAttribute,
               this.m_Options.ZUseStructure,
               this.m_Options.ZUseTruncation,
               this.m_Options.ZUseRelation);

            // On OK the results go straight into m_Options and mark the page modified. On any
            // other result both the options and the flag are left as they were.
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.m_bZ3950PageModified = true;

                this.m_Options.ZUseName = dlg.UseName;
                this.m_Options.ZUseAttribute = dlg.UseValue;
                this.m_Options.ZUseStructure = dlg.UseStructure;
                this.m_Options.ZUseTruncation = dlg.UseTruncation;
                this.m_Options.ZUseRelation = dlg.UseRelation;
            }
        }
        #endregion

        #region RDA
        /// <summary>
        /// Shared by the RDA controls. Besides flagging the page, it keeps credentials consistent:
        /// when IP authentication is checked, the username and password boxes are disabled;
        /// otherwise both are enabled.
        /// </summary>
        private void RDATab_Changed(System.Object sender, System.EventArgs e)
        {
            this.m_bRDAPageModified = true;
            if (this.RDAPageUseIPAuthentication.Checked)
            {
                this.RDAPageUsername.Enabled = false;
                this.RDAPagePassword.Enabled = false;
            }
            else
            {
                this.RDAPageUsername.Enabled = true;
                this.RDAPagePassword.Enabled = true;
            }
        }

        private void LoadRDAToolkitOptions()
        {
            // Sets the checkboxes and text from m_Options. Enabling of the credential boxes is
            // left to RDATab_Changed.
            this.RDAPageEnableRDAToolkit.Checked = this.m_Options.RDAToolkitEnable;
            this.RDAPageUseIPAuthentication.Checked = this.m_Options.RDAToolkitUseIPAuthentication;
            this.RDAPageUsername.Text = this.m_Options.RDAToolkitUsername;
            this.RDAPagePassword.Text = this.m_Options.RDAToolkitPassword;
            this.RDAPageUseRDAWorkformsBib.Checked = this.m_Options.RDAUseWorkformsBib;
            this.RDAPageUseRDAWorkformsAuth.Checked = this.m_Options.RDAUseWorkformsAuth;
        }

        private void SaveRDAToolkitOptions()
        {
            this.m_Options.RDAToolkitEnable = this.RDAPageEnableRDAToolkit.Checked;
            this.m_Options.RDAToolkitUseIPAuthentication = this.RDAPageUseIPAuthentication.Checked;
            // Username and password are saved even when IP authentication is on and their boxes
            // are disabled, so earlier values are kept.
            this.m_Options.RDAToolkitUsername = this.RDAPageUsername.Text;
            this.m_Options.RDAToolkitPassword = this.RDAPagePassword.Text;
            this.m_Options.RDAUseWorkformsBib = this.RDAPageUseRDAWorkformsBib.Checked;
            this.m_Options.RDAUseWorkformsAuth = this.RDAPageUseRDAWorkformsAuth.Checked;
        }
        #endregion

        #region CLASSIFY
        // return true if Validation OK and if to proceed 
        private bool ValidateClassifyPage()
        {
            bool retVal = true;

            string caption = AppDesktop.m_MessageResourceMgr.GetString("Error", AppDesktop.m_ci);
            string strMessage = "";

            // The two checks are independent, and both produce the same message. A numeric value
            // still fails unless its length is 0 or 3, so "12" or "1234" are rejected while "650"
            // passes.
            if (!Utility.IsNumeric(VarFieldToInsert.Text))
            {
                strMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyVarFieldToInsertSizeBad", AppDesktop.m_ci);
                MaxRecordSize.Focus();
            }
            if (VarFieldToInsert.Text.Length != 0 && VarFieldToInsert.Text.Length != 3)
            {
                strMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyVarFieldToInsertSizeBad", AppDesktop.m_ci);
                MaxRecordSize.Focus();
            }

            // Any failure shows the error, switches to the Classify tab, and focuses the field
            // with its text selected so it can be retyped.
            if (strMessage != "")
            {
                retVal = false;

                MessageBox.Show(
                    this,
                    strMessage,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                this.tabOptions.SelectedIndex = (int)enumTabPages.eClassify;
                VarFieldToInsert.Focus();
                VarFieldToInsert.SelectAll();
            }

            return retVal;
        }

        private void ClassifyTab_Changed(System.Object sender, System.EventArgs e)
        {
            this.m_bClassifyPageModified = true;
        }

        //- This function provides a mapping from an internal shared section-table
        // to certain controls on the Options-dialog Classify tab 
        private void LoadClassifyOptions()
        {
            // Field text is copied as stored, without reformatting.
            this.VarFieldToInsert.Text = this.m_Options.ClassifyVarFieldToInsert;

            // Only eLC selects the LC button. eDDC and any other value fall through to DDC. Both
            // buttons are set explicitly, so exactly one ends up checked.
            switch (this.m_Options.ClassifySchemeChoice)
            {
                case ClassifyScheme.eLC:
                    this.DDCRadio.Checked = false;
                    this.LCRadio.Checked = true;
                    break;
                case ClassifyScheme.eDDC:
                default:
                    this.DDCRadio.Checked = true;
                    this.LCRadio.Checked = false;
                    break;
            }
        }

        //- This function provides a mapping from certain controls on the Options-dialog
        // Classify page to an internal shared section-table 
        private void SaveClassifyPage()
        {
            this.m_Options.ClassifyVarFieldToInsert = this.VarFieldToInsert.Text;

            // DDC takes priority. The early return skips the LC check, so if both buttons were
            // somehow checked, DDC is saved.
            if (this.DDCRadio.Checked)
            {
                this.m_Options.ClassifySchemeChoice = ClassifyScheme.eDDC;
                return;
            }

            // If neither button is checked, ClassifySchemeChoice keeps its previous value.
            if (this.LCRadio.Checked)
            {
                this.m_Options.ClassifySchemeChoice = ClassifyScheme.eLC;
            }
        }
        #endregion

    }
}
