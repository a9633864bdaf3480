/*
 * Collects a resource path or URL and extraction options into an ExtractMetadataParameters object,
 * which callers read through UserData after the dialog closes. On load it restores earlier choices
 * from the application's dialog settings under the "ExtractMetadataDlg" section, then sets which
 * controls are enabled; text and checkbox changes rerun that step. The Options and Advanced
 * buttons open sub-dialogs, and accepted values from them go into the parameters and are saved to
 * settings at once. On OK, a logon prompt can stop the close through the m_bCanClose flag, which
 * IDOK_Click sets and the FormClosing handler reads and resets; otherwise the form's values are
 * copied into the parameters and four of them are saved.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Connex
{
	internal class ExtractMetadataDlg : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Folder of the last file picked with Browse, used as the open dialog's starting
		/// directory; starts empty and lives only as long as this dialog instance.
		/// </summary>
		private string m_sLastPath = "";
		/// <summary>
		/// Filter pieces used when no supported resource types were supplied; every piece after the
		/// first begins with "|", so appending them in order gives one valid Filter string of
		/// display-name|pattern pairs.
		/// </summary>
		private const string m_sHTMLFiles = "html Files (*.htm;*.html;)|*.htm;*.html;";	
		private const string m_sPDFFiles = "|Adobe PDF Documents (*.pdf)|*.pdf";
		private const string m_sWordDocs = "|MS Word Documents (*.doc)|*.doc";
		private const string m_sAllFiles = "|All files (*.*)|*.*";
		private AppDesktop m_App;
		/// <summary>
		/// Types offered by the server for the Browse filter; null makes BrowseButton_Click fall
		/// back to the fixed HTML, PDF, Word and all-files filter.
		/// </summary>
		private Remoting.WebReference.RemoteSupportedResourceType[] m_saSupportedResourceTypes;
		/// <summary>
		/// Created on first Load if still null, then filled from settings, the sub-dialogs and
		/// GatherUserData; callers read it through UserData.
		/// </summary>
		private ExtractMetadataParameters m_UserData;
		private System.Windows.Forms.CheckBox CreateMultiRecordsCheckBox;
		private System.Windows.Forms.Button BrowseButton;
		private System.Windows.Forms.Label ResourceFileLabel;
		private System.Windows.Forms.Button AdvancedButton;
		private System.Windows.Forms.Button OptionsButton;
		private System.Windows.Forms.Label MultiStartAtLabel;
		private System.Windows.Forms.NumericUpDown MultiMaxRecordsToCreate;
		private System.Windows.Forms.Label MultiMaxRecsToCreateLabel;
		private System.Windows.Forms.NumericUpDown MultiStartAtLinkNumber;
		private System.Windows.Forms.TextBox ResourceFilesTextBox;
		private System.Windows.Forms.CheckBox ShowMatchingRecsCheckBox;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Set to false by IDOK_Click when the user cancels the logon prompt; the FormClosing
		/// handler then cancels that one close and sets it back to true, so a later OK or Cancel
		/// can close the form.
		/// </summary>
		private bool m_bCanClose;


		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The app supplies dialog settings, logon state, user info and the owner for message
		/// boxes; the type array may be null.
		/// </summary>
		public ExtractMetadataDlg(AppDesktop app, Remoting.WebReference.RemoteSupportedResourceType[] saSupportedResourceTypes)
		{
			InitializeComponent();
			m_App = app;
			m_saSupportedResourceTypes = saSupportedResourceTypes;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractMetadataDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.MultiMaxRecordsToCreate = new System.Windows.Forms.NumericUpDown();
            this.CreateMultiRecordsCheckBox = new System.Windows.Forms.CheckBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.MultiMaxRecsToCreateLabel = new System.Windows.Forms.Label();
            this.ResourceFileLabel = new System.Windows.Forms.Label();
            this.AdvancedButton = new System.Windows.Forms.Button();
            this.OptionsButton = new System.Windows.Forms.Button();
            this.MultiStartAtLabel = new System.Windows.Forms.Label();
            this.MultiStartAtLinkNumber = new System.Windows.Forms.NumericUpDown();
            this.ResourceFilesTextBox = new System.Windows.Forms.TextBox();
            this.ShowMatchingRecsCheckBox = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MultiMaxRecordsToCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MultiStartAtLinkNumber)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Name = "IDOK";
            this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
            // Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
            // OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
            // and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
            this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Name = "panel1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // MultiMaxRecordsToCreate
            // 
            resources.ApplyResources(this.MultiMaxRecordsToCreate, "MultiMaxRecordsToCreate");
            this.MultiMaxRecordsToCreate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MultiMaxRecordsToCreate.Name = "MultiMaxRecordsToCreate";
            this.MultiMaxRecordsToCreate.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // CreateMultiRecordsCheckBox
            // 
            resources.ApplyResources(this.CreateMultiRecordsCheckBox, "CreateMultiRecordsCheckBox");
            this.CreateMultiRecordsCheckBox.Name = "CreateMultiRecordsCheckBox";
            this.CreateMultiRecordsCheckBox.CheckedChanged += new System.EventHandler(this.CreateMultiRecordsCheckBox_CheckedChanged);
            // 
            // BrowseButton
            // 
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // MultiMaxRecsToCreateLabel
            // 
            resources.ApplyResources(this.MultiMaxRecsToCreateLabel, "MultiMaxRecsToCreateLabel");
            this.MultiMaxRecsToCreateLabel.Name = "MultiMaxRecsToCreateLabel";
            // 
            // ResourceFileLabel
            // 
            resources.ApplyResources(this.ResourceFileLabel, "ResourceFileLabel");
            this.ResourceFileLabel.Name = "ResourceFileLabel";
            // 
            // AdvancedButton
            // 
            resources.ApplyResources(this.AdvancedButton, "AdvancedButton");
            this.AdvancedButton.Name = "AdvancedButton";
            this.AdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // OptionsButton
            // 
            resources.ApplyResources(this.OptionsButton, "OptionsButton");
            this.OptionsButton.Name = "OptionsButton";
            this.OptionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
            // 
            // MultiStartAtLabel
            // 
            resources.ApplyResources(this.MultiStartAtLabel, "MultiStartAtLabel");
            this.MultiStartAtLabel.Name = "MultiStartAtLabel";
            // 
            // MultiStartAtLinkNumber
            // 
            resources.ApplyResources(this.MultiStartAtLinkNumber, "MultiStartAtLinkNumber");
            this.MultiStartAtLinkNumber.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.MultiStartAtLinkNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MultiStartAtLinkNumber.Name = "MultiStartAtLinkNumber";
            this.MultiStartAtLinkNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ResourceFilesTextBox
            // 
            resources.ApplyResources(this.ResourceFilesTextBox, "ResourceFilesTextBox");
            this.ResourceFilesTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ResourceFilesTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.ResourceFilesTextBox.Name = "ResourceFilesTextBox";
            this.ResourceFilesTextBox.TextChanged += new System.EventHandler(this.ResourceFilesTextBox_TextChanged);
            // 
            // ShowMatchingRecsCheckBox
            // 
            resources.ApplyResources(this.ShowMatchingRecsCheckBox, "ShowMatchingRecsCheckBox");
            this.ShowMatchingRecsCheckBox.Name = "ShowMatchingRecsCheckBox";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.BrowseButton);
            this.panel2.Controls.Add(this.AdvancedButton);
            this.panel2.Controls.Add(this.OptionsButton);
            this.panel2.Name = "panel2";
            // 
            // ExtractMetadataDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.ShowMatchingRecsCheckBox);
            this.Controls.Add(this.ResourceFilesTextBox);
            this.Controls.Add(this.MultiStartAtLabel);
            this.Controls.Add(this.MultiStartAtLinkNumber);
            this.Controls.Add(this.ResourceFileLabel);
            this.Controls.Add(this.MultiMaxRecsToCreateLabel);
            this.Controls.Add(this.CreateMultiRecordsCheckBox);
            this.Controls.Add(this.MultiMaxRecordsToCreate);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtractMetadataDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "ExtractMetadataDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtractMetadataDlg_FormClosing);
            this.Load += new System.EventHandler(this.ExtractMetadataDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExtractMetadataDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MultiMaxRecordsToCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MultiStartAtLinkNumber)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// m_bCanClose is reset to true each time the form loads. LoadSettings must run before
		/// EnableButtons, because it sets the text and checkbox state that EnableButtons reads.
		/// </summary>
		private void ExtractMetadataDlg_Load(object sender, System.EventArgs e)
		{
			if (m_UserData == null)
			{
				m_UserData = new ExtractMetadataParameters();
			}
			
            m_bCanClose = true;
            LoadSettings();
			EnableButtons();
		}
	
		/// <summary>
		/// Null until the form has loaded; after OK it holds the gathered values.
		/// </summary>
		public ExtractMetadataParameters UserData
		{
			get
			{
				return m_UserData;
			}
		}

		/// <summary>
		/// Each GetSetting result is used only when the call returns true, so the defaults from
		/// ExtractMetadataParameters stay in place for any missing setting. nValue, sValue and
		/// bValue are reused across several reads.
		/// </summary>
		private void LoadSettings()
		{
			int nValue = -1;
			string sValue = "";
			bool bValue = false;
			
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "CreateMultiRecords", ref bValue) == true)
			{
				m_UserData.m_bCreateMultiRecs = bValue;
				CreateMultiRecordsCheckBox.Checked = bValue;
			}

			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "MultiMaxRecordsToCreate", ref nValue) == true)
			{
				m_UserData.m_nMaxRecordsToCreate = nValue;
				MultiMaxRecordsToCreate.Value = (decimal)nValue;
			}
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "MultiStartAtLinkNumber", ref nValue) == true)
			{
				m_UserData.m_nStartCreatingFromLink = nValue;
				MultiStartAtLinkNumber.Value = (decimal)nValue;
			}
			// The return value of this read is ignored; a null result is turned into an empty
			// string before it reaches the text box.
			string sResource = "";
			m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "LastResource", ref sResource);
			if (sResource == null)
            {
                sResource = "";
            }

            // Setting Text raises TextChanged, which calls EnableButtons.
            ResourceFilesTextBox.Text = sResource;
			// Selecting the restored path lets typing replace it.
			ResourceFilesTextBox.Focus();
			ResourceFilesTextBox.SelectAll();
			
			// Enum choices are stored as ints and cast back here; SaveSettings and the sub-dialog
			// handlers write them with the matching int casts.
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "SaveCreatedRecords", ref nValue) == true)
			{
				m_UserData.m_eSaveRecords = (EMSaveCreatedRecords)nValue;
			}
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "LocalFile", ref sValue) == true)
			{
				m_UserData.m_sLocalFile = sValue;
			}
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "CreateDeweyNumbers", ref bValue) == true)
			{
				m_UserData.m_bCreateDeweyNumbers = bValue;
			}
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "ApplyCD", ref bValue) == true)
			{
				m_UserData.m_bApplyCD = bValue;
			}

			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "MyStatusChoice", ref nValue) == true)
			{
				m_UserData.m_eMyStatus = (EMMyStatus)nValue;
			}
			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "UserMyStatus", ref sValue) == true)
			{
				m_UserData.m_sUserMyStatus = sValue;
			}

			if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "HandleRedirects", ref nValue) == true)
			{
				m_UserData.m_eHandleRedirects = (Remoting.RemotingOptions.RedirectChoice)nValue;
			}

            if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "UseOriginalURLIn856", ref bValue) == true)
            {
                m_UserData.m_bUseOriginalURLIn856 = bValue;
            }

            if (m_App.m_DialogSettings.GetSetting("ExtractMetadataDlg", "MaxWaitTime", ref nValue) == true)
			{
				m_UserData.m_nMaxWaitTime = nValue;
			}


		}

		/// <summary>
		/// Saves only these four control values; the Options and Advanced values are saved when
		/// those sub-dialogs are accepted.
		/// </summary>
		private void SaveSettings()
		{
			m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "CreateMultiRecords", CreateMultiRecordsCheckBox.Checked);
			m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "MultiMaxRecordsToCreate", (int)MultiMaxRecordsToCreate.Value);
			m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "MultiStartAtLinkNumber", (int)MultiStartAtLinkNumber.Value);
			m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "LastResource", ResourceFilesTextBox.Text);
		}

		/// <summary>
		/// The multi-record checkbox is enabled when the text is empty or when IsURL accepts it, so
		/// a file path such as one chosen with Browse disables it. The four count controls are
		/// enabled only if that checkbox is both checked and enabled. Any non-empty text, even
		/// spaces, enables OK.
		/// </summary>
		private void EnableButtons()
		{
			// only enable create multi-records if resource is a URL
			if ((ResourceFilesTextBox.Text != "") && (UtilityLib.Utility.IsURL(ResourceFilesTextBox.Text) == false))
			{
				CreateMultiRecordsCheckBox.Enabled = false;
			}
			else
			{
				CreateMultiRecordsCheckBox.Enabled = true;
			}
			
			if ((CreateMultiRecordsCheckBox.Checked == true) && (CreateMultiRecordsCheckBox.Enabled == true))
			{
				MultiMaxRecsToCreateLabel.Enabled = true;
				MultiMaxRecordsToCreate.Enabled = true;
				MultiStartAtLabel.Enabled = true;
				MultiStartAtLinkNumber.Enabled = true;
			}
			else
			{
				MultiMaxRecsToCreateLabel.Enabled = false;
				MultiMaxRecordsToCreate.Enabled = false;
				MultiStartAtLabel.Enabled = false;
				MultiStartAtLinkNumber.Enabled = false;
			}

			if (ResourceFilesTextBox.Text == "")
			{
				IDOK.Enabled = false;
			}
			else
			{
				IDOK.Enabled = true;
			}
		}

		/// <summary>
		/// The form's Tag, set to "ExtractMetadataDlg", is the help context key.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());	
		}

		/// <summary>
		/// Same help as the Help button; Handled stops the request from reaching the parent.
		/// </summary>
		private void ExtractMetadataDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());	
			hlpevent.Handled = true;
		}

		/// <summary>
		/// The sub-dialog starts with the current values. Only on its OK are they copied back and
		/// saved at once, so they stay saved even if this dialog is later cancelled.
		/// </summary>
		private void AdvancedButton_Click(object sender, System.EventArgs e)
		{
			ExtractMetadataAdvancedDlg advdlg = new ExtractMetadataAdvancedDlg(m_App, 
				m_UserData.m_eHandleRedirects, m_UserData.m_bUseOriginalURLIn856, 
				m_UserData.m_nMaxWaitTime);

			if (advdlg.ShowDialog(this) == DialogResult.OK)
			{
				m_UserData.m_eHandleRedirects = advdlg.HandleRedirects;
                m_UserData.m_bUseOriginalURLIn856 = advdlg.UseOriginalURLIn856;
				m_UserData.m_nMaxWaitTime = advdlg.MaxWaitTime;

				// save these options
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "HandleRedirects", 
					(int)m_UserData.m_eHandleRedirects);
                m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "UseOriginalURLIn856",  
                    m_UserData.m_bUseOriginalURLIn856);
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "MaxWaitTime", m_UserData.m_nMaxWaitTime);
			}

			ResourceFilesTextBox.Focus();

		}

		/// <summary>
		/// Works like AdvancedButton_Click. The CD name is copied but not saved, and GatherUserData
		/// replaces m_sCDName when OK is pressed.
		/// </summary>
		private void OptionsButton_Click(object sender, System.EventArgs e)
		{
			ExtractMetadataOptionsDlg extractoptions = new ExtractMetadataOptionsDlg(m_App,
				m_UserData.m_eSaveRecords, m_UserData.m_sLocalFile, 
				m_UserData.m_bCreateDeweyNumbers, m_UserData.m_bApplyCD, 
				m_UserData.m_eMyStatus, m_UserData.m_sUserMyStatus);
			if (extractoptions.ShowDialog(this) == DialogResult.OK)
			{
				m_UserData.m_eSaveRecords = extractoptions.SaveCreatedRecords;
				m_UserData.m_sLocalFile = extractoptions.LocalFile;
				m_UserData.m_bCreateDeweyNumbers = extractoptions.CreateDeweyNumbers;
				m_UserData.m_bApplyCD = extractoptions.ApplyCD;
				m_UserData.m_sCDName = extractoptions.CDName;
				m_UserData.m_eMyStatus = extractoptions.MyStatusChoice;
				m_UserData.m_sUserMyStatus = extractoptions.UserMyStatus;

				// save these options
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "SaveCreatedRecords", 
					(int)m_UserData.m_eSaveRecords);
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "LocalFile", m_UserData.m_sLocalFile);
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "CreateDeweyNumbers",  
					m_UserData.m_bCreateDeweyNumbers);
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "ApplyCD",  m_UserData.m_bApplyCD);
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "MyStatusChoice",  
					(int)m_UserData.m_eMyStatus);
				m_App.m_DialogSettings.SaveSetting("ExtractMetadataDlg", "UserMyStatus",  m_UserData.m_sUserMyStatus);

			}
			ResourceFilesTextBox.Focus();
		}

		private void ResourceFilesTextBox_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void CreateMultiRecordsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Builds one filter entry per supported type. Example: description "Web pages" with
		/// extensions {"HTM","HTML"} becomes "Web pages (*.htm;*.html)|*.htm;*.html". Entries after
		/// the first get a leading "|", and the all-files entry is appended last.
		/// </summary>
		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			StringBuilder sbFilter = new StringBuilder();

			if (m_saSupportedResourceTypes == null)
			{
				sbFilter.Append(m_sHTMLFiles);
				sbFilter.Append(m_sPDFFiles);
				sbFilter.Append(m_sWordDocs);
				sbFilter.Append(m_sAllFiles);
			}
			else
			{
				string sFormat = "{0} ({1})|{1}"; // = Display Name|Filter|Separator
				string sFilter = "";
				string sPart = "";

				Remoting.WebReference.RemoteSupportedResourceType resType;
				int i;
				for (i = 0; i < m_saSupportedResourceTypes.GetLength(0); i++)
				{
					sFilter = "";

					resType = m_saSupportedResourceTypes[i];
					for (int j = 0; j < resType.fileExtensions.GetLength(0); j++)
					{
						if (j > 0)
						{
							sFilter += ";";
						}
						sFilter += "*." + resType.fileExtensions[j].ToLower();
					}

					sPart = string.Format(sFormat, resType.resourceTypeDesc, sFilter);
					if (i > 0)
					{
						sPart = "|" + sPart;
					}

					sbFilter.Append(sPart);
				}
				
				sbFilter.Append(m_sAllFiles);
			}


			openFileDialog1.InitialDirectory = m_sLastPath; 
			openFileDialog1.FileName = ""; 
			openFileDialog1.Filter = sbFilter.ToString();
			// The designer turns multiselect on; it is turned off here so FileName holds a single
			// path.
			openFileDialog1.Multiselect = false;
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				string sResult = openFileDialog1.FileName;
				// Remembers the folder so the next Browse opens there.
				m_sLastPath = System.IO.Path.GetDirectoryName(sResult);
				ResourceFilesTextBox.Text = sResult;
			}
			ResourceFilesTextBox.Focus();
			// Assigning Text already reruns EnableButtons when the text changes; this call also
			// covers a cancelled or unchanged pick.
			EnableButtons();
		}

		/// <summary>
		/// A checkbox counts only if it is checked and also enabled (and, for matching records,
		/// visible), so a box left checked while disabled yields false. The CD name comes from the
		/// online or local default, depending on the save mode, and falls back to the localized
		/// "None" when it is null or empty.
		/// </summary>
		private void GatherUserData()
		{
			m_UserData.m_sPath = ResourceFilesTextBox.Text.Trim();
			m_UserData.m_bShowRecsWithMatchingURLs = 
				((ShowMatchingRecsCheckBox.Checked == true) && 
				(ShowMatchingRecsCheckBox.Enabled == true) &&
                (ShowMatchingRecsCheckBox.Visible == true));
			m_UserData.m_bCreateMultiRecs = 
				((CreateMultiRecordsCheckBox.Checked == true) && 
				(CreateMultiRecordsCheckBox.Enabled == true));
			m_UserData.m_nMaxRecordsToCreate = (int)MultiMaxRecordsToCreate.Value;
			m_UserData.m_nStartCreatingFromLink = (int)MultiStartAtLinkNumber.Value;

			// Set default directory if needed
			if (m_UserData.m_eSaveRecords == EMSaveCreatedRecords.eOnlineSaveFile)
			{
				m_UserData.m_sCDName = m_App.m_UserInfo.DefaultBibConstantDataName;
			}
			else
			{
				m_UserData.m_sCDName = m_App.m_UserInfo.DefaultLocalBibConstantDataName;
			}

			if ((m_UserData.m_sCDName == null) || (m_UserData.m_sCDName == ""))
			{
				m_UserData.m_sCDName = AppDesktop.m_MessageResourceMgr.GetString("None", AppDesktop.m_ci);
			}
		}

		/// <summary>
		/// Logon is required when matching records are shown or records are saved online. Cancel on
		/// the prompt sets m_bCanClose to false so FormClosing keeps the dialog open; OK on the
		/// prompt goes on without logon. Values are gathered and saved only when the close will go
		/// ahead.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (((ShowMatchingRecsCheckBox.Checked == true) && 
				(ShowMatchingRecsCheckBox.Enabled == true) &&
                (ShowMatchingRecsCheckBox.Visible == true)) || 
			   (m_UserData.m_eSaveRecords == EMSaveCreatedRecords.eOnlineSaveFile))
			{
				// User must be logged on to do these things

				if (!m_App.LoggedOn)
				{
					string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ExtractionNotLoggedOnPrompt", AppDesktop.m_ci);
					if (MessageBox.Show(m_App, sMessage, m_App.AppName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						m_bCanClose = false;
					}
				}
			}

			if (m_bCanClose == true)
			{
				GatherUserData();
				SaveSettings();
			}		
		}

		/// <summary>
		/// A one-shot veto: the flag is restored before cancelling, so only the close caused by
		/// this OK press is blocked.
		/// </summary>
		private void ExtractMetadataDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (m_bCanClose == false)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}
	}
}
