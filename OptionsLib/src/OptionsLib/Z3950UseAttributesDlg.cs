/*
 * Edits one Z39.50 use attribute: a name, a numeric use value, and structure, truncation and
 * relation codes. The constructor stores the starting values. On Load the text boxes are filled,
 * each combo box is built from a table of resource keys and codes, and the item whose code matches
 * the starting value is selected. OK checks that the use value is numeric. If it is not, a flag
 * makes the FormClosing handler cancel the close; otherwise SaveSettings copies the controls back
 * into the fields, which callers read through the Use* properties.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using UtilityLib;
using DataLib;




namespace OptionsLib
{
	public class Z3950UseAttributesDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form m_App;
		private string  m_sName = "";
		private string  m_sUseValue = "";
		private string  m_sStructure = "";
		private string  m_sTruncation = "";
		private string  m_sRelation = "";
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox UseAttributeValue;
		private System.Windows.Forms.Label ValueLabel;
		private System.Windows.Forms.TextBox UseNameTextBox;
		private System.Windows.Forms.Label UseNameLabel;
		private System.Windows.Forms.Label StructureLabel;
		private System.Windows.Forms.Label TruncationLabel;
		private System.Windows.Forms.Label RelationLabel;
		private System.Windows.Forms.ComboBox StructureComboBox;
		private System.Windows.Forms.ComboBox TruncationComboBox;
		private System.Windows.Forms.ComboBox RelationComboBox;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Each table maps the displayed combo text, a localized label plus a suffix such as "
		/// (1)", to its attribute code; SelectItem and SaveSettings translate between the two
		/// through it.
		/// </summary>
		private Hashtable m_htStructures = new Hashtable();
		private Hashtable m_htTruncations = new Hashtable();
		private Hashtable m_htRelations = new Hashtable();
		/// <summary>
		/// IDOK_Click clears this when validation fails so the next FormClosing is cancelled; the
		/// handler then sets it back, so a later close such as Cancel goes through.
		/// </summary>
		private bool m_bCanClose = true;

		/// <summary>
		/// Each row pairs a resource key for the label with an attribute code; the first row's
		/// empty code stands for an unspecified attribute and gets no suffix.
		/// </summary>
		private string[,] m_stStructures = {{"ZDLgUnspecified",""},{"ZDlgPhrase","1"}, {"ZDlgWord","2"},{"ZDlgKey","3"},{"ZDlgYear","4"},{"ZDlgDateNormalized","5"},{"ZDlgWordList","6"},
											{"ZDlgDateUnnormalized","100"},{"ZDlgNameNormalized","101"},{"ZDlgNameUnnormalized","102"},{"ZDlgStructure","103"},{"ZDlgUrx","104"},
											{"ZDlgFreeFormText","105"},{"ZDlgDocumentText","106"},{"ZDlgLocalNumber","107"},{"ZDlgString","108"},{"ZDlgNumericString","109"}};

		private string[,] m_stTruncations = {{"ZDLgUnspecified",""},{"ZDlgRight","1"}, {"ZDlgLeft","2"},{"ZDlgRightAndLeft","3"},
											{"ZDlgDoNotTruncate","100"},{"ZDlgProcessNumberInSearchTerm","101"},{"ZDlgRegExpr1","102"},{"ZDlgRegExpr2","103"}};

		private string[,] m_stRelations = {{"ZDLgUnspecified",""},{"ZDlgLessThan","1"}, {"ZDlgLessThanOrEqual","2"},{"ZDlgEqual","3"},
											{"ZDlgGreaterThanOrEqual","4"},{"ZDlgGreaterThan","5"},{"ZDlgNotEqual","6"},{"ZDlgPhonetic","100"},{"ZDlgStem","101"},
											{"ZDlgRelavance","102"},{"ZDlgAlwaysMatches","103"}};

		/// <summary>
		/// Values are only stored here; the controls are filled in the Load handler, once
		/// InitializeComponent has created them.
		/// </summary>
		public Z3950UseAttributesDlg(System.Windows.Forms.Form app,string sName,string sUseValue,string sStructure,string sTruncation,string sRelation)
		{
			InitializeComponent();

			m_App = app;

			m_sName = sName;
			m_sUseValue = sUseValue;
			m_sStructure = sStructure;
			m_sTruncation = sTruncation;
			m_sRelation = sRelation;
		}

		private void Z3950UseAttributesDlg_Load(object sender, System.EventArgs e)
		{
			// A null or empty name falls back to the localized local-number label, so UseName
			// returns that default even if the dialog is cancelled.
			if ((m_sName == null) || (m_sName == "")) 
			{
				m_sName = Resources.LoadString(Resources.Type.eMessage,"ZDlgLocalNumber");
			}

			UseNameTextBox.Text = m_sName;
			UseAttributeValue.Text = m_sUseValue;

			// The lists must be filled before SelectItem runs, since it searches these hashtables
			// and the items built with them.
			LoadAttributeChoices(StructureComboBox,m_htStructures,m_stStructures);
			LoadAttributeChoices(TruncationComboBox,m_htTruncations,m_stTruncations);
			LoadAttributeChoices(RelationComboBox,m_htRelations,m_stRelations);

			SelectItem(StructureComboBox,m_htStructures,m_sStructure);
			SelectItem(TruncationComboBox,m_htTruncations,m_sTruncation);
			SelectItem(RelationComboBox,m_htRelations,m_sRelation);

			m_bCanClose = true;
		}

		/// <summary>
		/// These return the constructor values, or Load's default name, until OK passes validation
		/// and SaveSettings overwrites them.
		/// </summary>
		public string UseName 
		{
			get
			{
				return m_sName;
			}
		}

		public string UseValue
		{
			get
			{
				return m_sUseValue;
			}
		}

		public string UseStructure
		{
			get
			{
				return m_sStructure;
			}
		}

		public string UseTruncation
		{
			get
			{
				return m_sTruncation;
			}
		}

		public string UseRelation
		{
			get
			{
				return m_sRelation;
			}
		}

		private void LoadAttributeChoices(System.Windows.Forms.ComboBox control, Hashtable hashtable,string [,] valueTable)
		{
			string sString = null;
			// Length counts every cell of the two-column array, so halving gives the row count:
			// the structure table has 34 cells, so 17 entries.
			int iCount = valueTable.Length / 2; 

			for (int iIndex = 0; iIndex < iCount; iIndex++)
			{
				sString = Resources.LoadString(Resources.Type.eMessage,valueTable[iIndex,0]);

				if (valueTable[iIndex,1] != "")
				{
					sString = sString + " (" + valueTable[iIndex,1] + ")";
				}

				// Hashtable.Add throws on a duplicate key, so no two labels with their suffixes
				// may come out as the same text.
				hashtable.Add(sString , valueTable[iIndex, 1] );
				control.Items.Add(sString);
			}
		}


		/// <summary>
		/// Finds the display text whose code equals sItem and selects it; when sItem is null or
		/// unmatched, or FindString misses, index 0, the unspecified entry, is selected.
		/// </summary>
		private void SelectItem(System.Windows.Forms.ComboBox selControl, Hashtable htTable,string sItem)
		{
			string sValue = "";
			int iIndex = 0;

			if ((sItem != null) && (htTable != null) && (selControl != null))
			{
				IDictionaryEnumerator enumerator = htTable.GetEnumerator();

				// The loop stops at the first match; an empty sItem matches the unspecified row,
				// whose display text is non-empty.
				while (enumerator.MoveNext() && (sValue == ""))
				{
					if ((enumerator.Value as string) == sItem)
					{
						sValue = enumerator.Key as string;
					}
				}
			
				
				if (sValue != "")
				{
					// FindString returns the first item that starts with the text, ignoring case,
					// or -1.
					iIndex = selControl.FindString(sValue);

					if (iIndex < 0)
					{
						iIndex = 0;
					}
				}
			}

			if ((selControl != null) && (selControl.Items.Count > 0))
			{
				selControl.SelectedIndex = iIndex;
			}
		}


		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The Tag set in InitializeComponent is the help context key, so it must not be null.
			ClientHelp.ShowContextHelp(this,this.Tag.ToString());
		}

		private void Z3950UseAttributesDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this,this.Tag.ToString());
			hlpevent.Handled = true;
	
		}

		private void SaveSettings()
		{
			m_sName = UseNameTextBox.Text;
			m_sUseValue = UseAttributeValue.Text;

			// The combo boxes are drop-down lists, so Text is either an item or empty; text with
			// no entry keeps the earlier code.
			if (m_htStructures.Contains(StructureComboBox.Text))
			{
				m_sStructure = m_htStructures[StructureComboBox.Text].ToString();
			}

			if (m_htTruncations.Contains(TruncationComboBox.Text))
			{
				m_sTruncation = m_htTruncations[TruncationComboBox.Text].ToString();
			}

			if (m_htRelations.Contains(RelationComboBox.Text))
			{
				m_sRelation = m_htRelations[RelationComboBox.Text].ToString();
			}
		}

		private void Z3950UseAttributesDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
		    // Only the use value is checked; the name and the combo choices are taken as they are.
		    if (Utility.IsNumeric(UseAttributeValue.Text) == false) 
			{
				string sMessage = Resources.LoadString(Resources.Type.eMessage,"ZUseAttributeBad");
				MessageBox.Show(this ,sMessage , "VELTARIX Connexion",System.Windows.Forms.MessageBoxButtons.OK);
				UseAttributeValue.Focus();
				// Click runs before the form closes, so clearing the flag here lets FormClosing
				// keep the dialog open for correction.
				m_bCanClose = false;
				return;
			}  

			SaveSettings();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Besides layout, this wires the Load, FormClosing and HelpRequested handlers and makes OK
		/// the accept button and Cancel the cancel button.
		/// </summary>
		private void InitializeComponent() 
 		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Z3950UseAttributesDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.UseAttributeValue = new System.Windows.Forms.TextBox();
            this.ValueLabel = new System.Windows.Forms.Label();
            this.UseNameTextBox = new System.Windows.Forms.TextBox();
            this.UseNameLabel = new System.Windows.Forms.Label();
            this.StructureLabel = new System.Windows.Forms.Label();
            this.TruncationLabel = new System.Windows.Forms.Label();
            this.RelationLabel = new System.Windows.Forms.Label();
            this.StructureComboBox = new System.Windows.Forms.ComboBox();
            this.TruncationComboBox = new System.Windows.Forms.ComboBox();
            this.RelationComboBox = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDHELP
            // 
            this.IDHELP.AccessibleDescription = null;
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.BackgroundImage = null;
            this.IDHELP.Font = null;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // IDCANCEL
            // 
            this.IDCANCEL.AccessibleDescription = null;
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.BackgroundImage = null;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Font = null;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // IDOK
            // 
            this.IDOK.AccessibleDescription = null;
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.BackgroundImage = null;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Font = null;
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
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // UseAttributeValue
            // 
            this.UseAttributeValue.AccessibleDescription = null;
            this.UseAttributeValue.AccessibleName = null;
            resources.ApplyResources(this.UseAttributeValue, "UseAttributeValue");
            this.UseAttributeValue.BackgroundImage = null;
            this.UseAttributeValue.Font = null;
            this.UseAttributeValue.Name = "UseAttributeValue";
            // 
            // ValueLabel
            // 
            this.ValueLabel.AccessibleDescription = null;
            resources.ApplyResources(this.ValueLabel, "ValueLabel");
            this.ValueLabel.Font = null;
            this.ValueLabel.Name = "ValueLabel";
            // 
            // UseNameTextBox
            // 
            this.UseNameTextBox.AccessibleDescription = null;
            this.UseNameTextBox.AccessibleName = null;
            resources.ApplyResources(this.UseNameTextBox, "UseNameTextBox");
            this.UseNameTextBox.BackgroundImage = null;
            this.UseNameTextBox.Font = null;
            this.UseNameTextBox.Name = "UseNameTextBox";
            // 
            // UseNameLabel
            // 
            this.UseNameLabel.AccessibleDescription = null;
            resources.ApplyResources(this.UseNameLabel, "UseNameLabel");
            this.UseNameLabel.Font = null;
            this.UseNameLabel.Name = "UseNameLabel";
            // 
            // StructureLabel
            // 
            this.StructureLabel.AccessibleDescription = null;
            resources.ApplyResources(this.StructureLabel, "StructureLabel");
            this.StructureLabel.Font = null;
            this.StructureLabel.Name = "StructureLabel";
            // 
            // TruncationLabel
            // 
            this.TruncationLabel.AccessibleDescription = null;
            resources.ApplyResources(this.TruncationLabel, "TruncationLabel");
            this.TruncationLabel.Font = null;
            this.TruncationLabel.Name = "TruncationLabel";
            // 
            // RelationLabel
            // 
            this.RelationLabel.AccessibleDescription = null;
            resources.ApplyResources(this.RelationLabel, "RelationLabel");
            this.RelationLabel.Font = null;
            this.RelationLabel.Name = "RelationLabel";
            // 
            // StructureComboBox
            // 
            this.StructureComboBox.AccessibleDescription = null;
            this.StructureComboBox.AccessibleName = null;
            resources.ApplyResources(this.StructureComboBox, "StructureComboBox");
            this.StructureComboBox.BackgroundImage = null;
            this.StructureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StructureComboBox.Font = null;
            this.StructureComboBox.FormattingEnabled = true;
            this.StructureComboBox.Name = "StructureComboBox";
            // 
            // TruncationComboBox
            // 
            this.TruncationComboBox.AccessibleDescription = null;
            this.TruncationComboBox.AccessibleName = null;
            resources.ApplyResources(this.TruncationComboBox, "TruncationComboBox");
            this.TruncationComboBox.BackgroundImage = null;
            this.TruncationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TruncationComboBox.Font = null;
            this.TruncationComboBox.FormattingEnabled = true;
            this.TruncationComboBox.Name = "TruncationComboBox";
            // 
            // RelationComboBox
            // 
            this.RelationComboBox.AccessibleDescription = null;
            this.RelationComboBox.AccessibleName = null;
            resources.ApplyResources(this.RelationComboBox, "RelationComboBox");
            this.RelationComboBox.BackgroundImage = null;
            this.RelationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RelationComboBox.Font = null;
            this.RelationComboBox.FormattingEnabled = true;
            this.RelationComboBox.Name = "RelationComboBox";
            // 
            // Z3950UseAttributesDlg
            // 
            this.AcceptButton = this.IDOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.RelationComboBox);
            this.Controls.Add(this.TruncationComboBox);
            this.Controls.Add(this.StructureComboBox);
            this.Controls.Add(this.RelationLabel);
            this.Controls.Add(this.TruncationLabel);
            this.Controls.Add(this.StructureLabel);
            this.Controls.Add(this.UseNameTextBox);
            this.Controls.Add(this.UseNameLabel);
            this.Controls.Add(this.UseAttributeValue);
            this.Controls.Add(this.ValueLabel);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Z3950UseAttributesDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "Z3950UseAttributesDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Z3950UseAttributesDlg_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Z3950UseAttributesDlg_HelpRequested);
            this.Load += new System.EventHandler(this.Z3950UseAttributesDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

 		}
		#endregion
	}
}
