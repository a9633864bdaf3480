/*
 * Lets the user choose a record standard and a character set for bibliographic and for authority
 * output, starting from the values the caller passes in. The constructor fills each standard list
 * with "MARC 21" and then the formats that the options object reports, fills each character-set
 * list from the two Options encodings, and selects the passed values. The change handlers copy
 * each pick into the string fields, which the properties return. On the bibliographic side only, a
 * standard other than "MARC 21" removes the m_sEncodingMARC8 entry.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Connex
{
	public class OptionsOutputRecordFormat : Form
	{
	
		private Form	        m_parent;
		private OptionsLib.Options m_Options;
		/// <summary>
		/// These hold the current picks; the SelectedIndexChanged handlers keep them up to date.
		/// </summary>
		private string		m_sBibStandard;
		private string		m_sAuthStandard;
		private string		m_sBibEncoding;
		private string		m_sAuthEncoding;
		private bool		m_bExport;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.GroupBox BibGroupBox;
		private System.Windows.Forms.Label BibRecordStandarLabel;
		private System.Windows.Forms.Label BibCharacterSetLabel;
		private System.Windows.Forms.GroupBox AuthGroupBox;
		private System.Windows.Forms.Label AuthCharacterSetLabel;
		private System.Windows.Forms.Label AuthRecordStandardLabel;
		private System.Windows.Forms.Button BibResetButton;
		private System.Windows.Forms.Button AuthResetButton;
		private System.Windows.Forms.ComboBox BibRecStandardComboBox;
		private System.Windows.Forms.ComboBox BibCharSetComboBox;
		private System.Windows.Forms.ComboBox AuthCharSetComboBox;
		private System.Windows.Forms.ComboBox AuthRecStandardComboBox;

		public OptionsOutputRecordFormat(System.Windows.Forms.Form parent, OptionsLib.Options options,
										 bool   bExport,
										 string sBibStandard,
		                                 string sBibEncoding, 
										 string sAuthStandard, 
										 string sAuthEncoding)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_parent = parent;
			m_Options = options;
			m_bExport = bExport;

			// "MARC 21" must stay first, because the handler and the reset buttons treat index 0
			// as MARC 21.
			BibRecStandardComboBox.Items.Add("MARC 21");
			// True asks for the bibliographic list and false for the authority list; a null or
			// empty list leaves only MARC 21.
			StringCollection NameList = m_Options.GetOutputFormatDisplayList(bExport, true);
			if (NameList != null && NameList.Count > 0)
			{
				foreach (string sName in NameList)
					BibRecStandardComboBox.Items.Add(sName);
			}

			AuthRecStandardComboBox.Items.Add("MARC 21");
			NameList = m_Options.GetOutputFormatDisplayList(bExport, false);
			if (NameList != null && NameList.Count > 0)
			{
				foreach (string sName in NameList)
					AuthRecStandardComboBox.Items.Add(sName);
			}
			BibCharSetComboBox.Items.Add(OptionsLib.Options.m_sEncodingMARC8);
			BibCharSetComboBox.Items.Add(OptionsLib.Options.m_sEncodingUTF8);

			AuthCharSetComboBox.Items.Add(OptionsLib.Options.m_sEncodingMARC8);
			AuthCharSetComboBox.Items.Add(OptionsLib.Options.m_sEncodingUTF8);

			// The standard is set before the encoding because its change handler may rebuild the
			// character-set list. If the value is not in the list and nothing is selected, MARC 21
			// is used.
			BibRecStandardComboBox.SelectedItem = sBibStandard;
			if (BibRecStandardComboBox.SelectedItem == null)
				BibRecStandardComboBox.SelectedItem = "MARC 21";

			// An encoding that is not in the list is not selected; the m_sEncodingUTF8 fallback
			// applies only if the combo still has no selection.
			BibCharSetComboBox.SelectedItem = sBibEncoding;
			if (BibCharSetComboBox.SelectedItem == null)
				BibCharSetComboBox.SelectedItem = OptionsLib.Options.m_sEncodingUTF8;

			AuthRecStandardComboBox.SelectedItem = sAuthStandard;
			if (AuthRecStandardComboBox.SelectedItem == null)
				AuthRecStandardComboBox.SelectedItem = "MARC 21";

            AuthCharSetComboBox.SelectedItem = sAuthEncoding;
			if (AuthCharSetComboBox.SelectedItem == null)
				AuthCharSetComboBox.SelectedItem = OptionsLib.Options.m_sEncodingUTF8;

			// Take the final selections, since a handler may not have fired for every combo; the
			// fallbacks mean none of them is null.
			m_sBibStandard  = BibRecStandardComboBox.SelectedItem.ToString();
			m_sAuthStandard = AuthRecStandardComboBox.SelectedItem.ToString();
			m_sBibEncoding  = BibCharSetComboBox.SelectedItem.ToString();
			m_sAuthEncoding = AuthCharSetComboBox.SelectedItem.ToString();
		}

		private void BibResetButton_Click(object sender, System.EventArgs e)
		{
			// The standard goes first: choosing MARC 21 lets its handler restore m_sEncodingMARC8,
			// so charset index 0 then points at that entry.
			BibRecStandardComboBox.SelectedIndex = 0;
			BibCharSetComboBox.SelectedIndex = 0;
		}

		private void AuthResetButton_Click(object sender, System.EventArgs e)
		{
			// In the shown code the authority lists never lose entries, so index 0 is MARC 21 and
			// m_sEncodingMARC8.
			AuthRecStandardComboBox.SelectedIndex = 0;
			AuthCharSetComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// This returns the bibliographic character set, not the standard; BibStandard returns the
		/// standard.
		/// </summary>
		public string BibFormat
		{
			get { return m_sBibEncoding; }
		}

		public string AuthFormat
		{
			get { return m_sAuthEncoding; }
		}

		public string BibStandard
		{
			get { return m_sBibStandard; }
		}

		public string AuthStandard
		{
			get { return m_sAuthStandard; }
		}

		private void BibRecStandardComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_sBibStandard = BibRecStandardComboBox.SelectedItem.ToString();
			// Only index 0, MARC 21, offers m_sEncodingMARC8.
			if (BibRecStandardComboBox.SelectedIndex == 0)	// MARC21
			{
				// if $esc not already in combo box, read again and insert $esc for MARC21
				if (!BibCharSetComboBox.Items.Contains(OptionsLib.Options.m_sEncodingMARC8))
				{
					// The rebuild uses the constructor's order, so index 0 selects
					// m_sEncodingMARC8.
					BibCharSetComboBox.Items.Clear();
					BibCharSetComboBox.Items.Add(OptionsLib.Options.m_sEncodingMARC8);
					BibCharSetComboBox.Items.Add(OptionsLib.Options.m_sEncodingUTF8);
					BibCharSetComboBox.SelectedIndex = 0;
				}
			}
			else
			{
				// Other standards keep only m_sEncodingUTF8, which ends up at index 0; Remove does
				// nothing if the entry is already gone.
				BibCharSetComboBox.Items.Remove(OptionsLib.Options.m_sEncodingMARC8);
				BibCharSetComboBox.SelectedIndex = 0;
			}
		}

		private void BibCharSetComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_sBibEncoding = BibCharSetComboBox.SelectedItem.ToString();
		}

		private void AuthRecStandardComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_sAuthStandard = AuthRecStandardComboBox.SelectedItem.ToString();
		}

		private void AuthCharSetComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_sAuthEncoding = AuthCharSetComboBox.SelectedItem.ToString();
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// InitializeComponent sets Tag to the form name, and that name is the help context
			// key.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		
		}

		private void OptionsOutputRecordFormat_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{	
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the request handled keeps it from going on to the parent.
			hlpevent.Handled = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsOutputRecordFormat));
			this.panel2 = new System.Windows.Forms.Panel();
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.BibGroupBox = new System.Windows.Forms.GroupBox();
			this.BibCharSetComboBox = new System.Windows.Forms.ComboBox();
			this.BibRecStandardComboBox = new System.Windows.Forms.ComboBox();
			this.BibResetButton = new System.Windows.Forms.Button();
			this.BibCharacterSetLabel = new System.Windows.Forms.Label();
			this.BibRecordStandarLabel = new System.Windows.Forms.Label();
			this.AuthGroupBox = new System.Windows.Forms.GroupBox();
			this.AuthCharSetComboBox = new System.Windows.Forms.ComboBox();
			this.AuthRecStandardComboBox = new System.Windows.Forms.ComboBox();
			this.AuthResetButton = new System.Windows.Forms.Button();
			this.AuthCharacterSetLabel = new System.Windows.Forms.Label();
			this.AuthRecordStandardLabel = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.BibGroupBox.SuspendLayout();
			this.AuthGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Controls.Add(this.IDCANCEL);
			this.panel2.Controls.Add(this.IDOK);
			this.panel2.Name = "panel2";
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			// 
			// BibGroupBox
			// 
			resources.ApplyResources(this.BibGroupBox, "BibGroupBox");
			this.BibGroupBox.Controls.Add(this.BibCharSetComboBox);
			this.BibGroupBox.Controls.Add(this.BibRecStandardComboBox);
			this.BibGroupBox.Controls.Add(this.BibResetButton);
			this.BibGroupBox.Controls.Add(this.BibCharacterSetLabel);
			this.BibGroupBox.Controls.Add(this.BibRecordStandarLabel);
			this.BibGroupBox.Name = "BibGroupBox";
			this.BibGroupBox.TabStop = false;
			// 
			// BibCharSetComboBox
			// 
			resources.ApplyResources(this.BibCharSetComboBox, "BibCharSetComboBox");
			this.BibCharSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BibCharSetComboBox.Name = "BibCharSetComboBox";
			this.BibCharSetComboBox.SelectedIndexChanged += new System.EventHandler(this.BibCharSetComboBox_SelectedIndexChanged);
			// 
			// BibRecStandardComboBox
			// 
			resources.ApplyResources(this.BibRecStandardComboBox, "BibRecStandardComboBox");
			this.BibRecStandardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BibRecStandardComboBox.Name = "BibRecStandardComboBox";
			this.BibRecStandardComboBox.SelectedIndexChanged += new System.EventHandler(this.BibRecStandardComboBox_SelectedIndexChanged);
			// 
			// BibResetButton
			// 
			resources.ApplyResources(this.BibResetButton, "BibResetButton");
			this.BibResetButton.Name = "BibResetButton";
			this.BibResetButton.Click += new System.EventHandler(this.BibResetButton_Click);
			// 
			// BibCharacterSetLabel
			// 
			resources.ApplyResources(this.BibCharacterSetLabel, "BibCharacterSetLabel");
			this.BibCharacterSetLabel.Name = "BibCharacterSetLabel";
			// 
			// BibRecordStandarLabel
			// 
			resources.ApplyResources(this.BibRecordStandarLabel, "BibRecordStandarLabel");
			this.BibRecordStandarLabel.Name = "BibRecordStandarLabel";
			// 
			// AuthGroupBox
			// 
			resources.ApplyResources(this.AuthGroupBox, "AuthGroupBox");
			this.AuthGroupBox.Controls.Add(this.AuthCharSetComboBox);
			this.AuthGroupBox.Controls.Add(this.AuthRecStandardComboBox);
			this.AuthGroupBox.Controls.Add(this.AuthResetButton);
			this.AuthGroupBox.Controls.Add(this.AuthCharacterSetLabel);
			this.AuthGroupBox.Controls.Add(this.AuthRecordStandardLabel);
			this.AuthGroupBox.Name = "AuthGroupBox";
			this.AuthGroupBox.TabStop = false;
			// 
			// AuthCharSetComboBox
			// 
			resources.ApplyResources(this.AuthCharSetComboBox, "AuthCharSetComboBox");
			this.AuthCharSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AuthCharSetComboBox.Name = "AuthCharSetComboBox";
			this.AuthCharSetComboBox.SelectedIndexChanged += new System.EventHandler(this.AuthCharSetComboBox_SelectedIndexChanged);
			// 
			// AuthRecStandardComboBox
			// 
			resources.ApplyResources(this.AuthRecStandardComboBox, "AuthRecStandardComboBox");
			this.AuthRecStandardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AuthRecStandardComboBox.Name = "AuthRecStandardComboBox";
			this.AuthRecStandardComboBox.SelectedIndexChanged += new System.EventHandler(this.AuthRecStandardComboBox_SelectedIndexChanged);
			// 
			// AuthResetButton
			// 
			resources.ApplyResources(this.AuthResetButton, "AuthResetButton");
			this.AuthResetButton.Name = "AuthResetButton";
			this.AuthResetButton.Click += new System.EventHandler(this.AuthResetButton_Click);
			// 
			// AuthCharacterSetLabel
			// 
			resources.ApplyResources(this.AuthCharacterSetLabel, "AuthCharacterSetLabel");
			this.AuthCharacterSetLabel.Name = "AuthCharacterSetLabel";
			// 
			// AuthRecordStandardLabel
			// 
			resources.ApplyResources(this.AuthRecordStandardLabel, "AuthRecordStandardLabel");
			this.AuthRecordStandardLabel.Name = "AuthRecordStandardLabel";
			// 
			// OptionsOutputRecordFormat
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.AuthGroupBox);
			this.Controls.Add(this.BibGroupBox);
			this.Controls.Add(this.panel2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsOutputRecordFormat";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "OptionsOutputRecordFormat";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsOutputRecordFormat_HelpRequested);
			this.panel2.ResumeLayout(false);
			this.BibGroupBox.ResumeLayout(false);
			this.BibGroupBox.PerformLayout();
			this.AuthGroupBox.ResumeLayout(false);
			this.AuthGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
