/*
 * Lets the user edit which record fields are spell checked and which subfields of each to skip.
 * Entries arrive as strings like 245=abc, where # means no skips. The Load handler creates the
 * resource managers and then turns each entry into a line in a sorted list box; the line starts
 * with the tag and ends with the skips and a closing parenthesis. Adding, Enter, importing a .fil
 * file and resetting to the application defaults all go through AddFieldToListBox, which checks
 * and formats each tag. On OK the list box lines are parsed back and written into the same
 * collection the caller passed in, which Fields returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Text;
using System.Reflection;
using DataLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Summary description for OptionsSpellCheckFieldsDlg.
	/// </summary>
	internal class OptionsSpellCheckFieldsDlg : Form
	{
		/// <summary>
		/// Shared by all instances; the constructor copies it from AppDesktop.m_ci and it selects
		/// the culture for resource string lookups.
		/// </summary>
		private static CultureInfo m_ci = null;
		/// <summary>
		/// These two managers are created in the Load handler, so AddFieldToListBox and
		/// ResetButton_Click can only look up strings after the form has loaded.
		/// </summary>
		private static System.Resources.ResourceManager m_MessageStringsResourceMgr;
		private static System.Resources.ResourceManager m_DialogResourceMgr;

		private AppDesktop m_App = null;
		/// <summary>
		/// Holds tag=skips entries; it is the caller's collection when one is given, so OK rewrites
		/// the caller's data in place.
		/// </summary>
		private System.Collections.Specialized.StringCollection m_scFields = null;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox FieldTextBox;
		private System.Windows.Forms.TextBox SkipSubfieldsTextBox;
		private System.Windows.Forms.ListBox SpellFieldsListBox;
		private System.Windows.Forms.Button ImportButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button ResetButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionsSpellCheckFieldsDlg( AppDesktop app, System.Collections.Specialized.StringCollection scFields)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_App = app;
			m_ci = AppDesktop.m_ci;
			m_scFields = scFields;
			// A null argument gets an empty collection so loading and saving never need a null
			// check.
			if ( m_scFields == null )
			{
				m_scFields = new System.Collections.Specialized.StringCollection();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsSpellCheckFieldsDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ImportButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.FieldTextBox = new System.Windows.Forms.TextBox();
            this.SkipSubfieldsTextBox = new System.Windows.Forms.TextBox();
            this.SpellFieldsListBox = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ResetButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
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
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ResetButton);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.ImportButton);
            this.panel1.Controls.Add(this.DeleteButton);
            this.panel1.Controls.Add(this.AddButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ImportButton
            // 
            resources.ApplyResources(this.ImportButton, "ImportButton");
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FieldTextBox
            // 
            resources.ApplyResources(this.FieldTextBox, "FieldTextBox");
            this.FieldTextBox.Name = "FieldTextBox";
            this.FieldTextBox.TextChanged += new System.EventHandler(this.FieldTextBox_TextChanged);
            this.FieldTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FieldTextBox_KeyDown);
            // 
            // SkipSubfieldsTextBox
            // 
            resources.ApplyResources(this.SkipSubfieldsTextBox, "SkipSubfieldsTextBox");
            this.SkipSubfieldsTextBox.Name = "SkipSubfieldsTextBox";
            this.SkipSubfieldsTextBox.Enter += new System.EventHandler(this.SkipSubfieldsTextBox_Enter);
            this.SkipSubfieldsTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SkipSubfieldsTextBox_KeyDown);
            // 
            // SpellFieldsListBox
            // 
            resources.ApplyResources(this.SpellFieldsListBox, "SpellFieldsListBox");
            this.SpellFieldsListBox.Name = "SpellFieldsListBox";
            this.SpellFieldsListBox.Sorted = true;
            this.SpellFieldsListBox.SelectedIndexChanged += new System.EventHandler(this.SpellFieldsListBox_SelectedIndexChanged);
            this.SpellFieldsListBox.DoubleClick += new System.EventHandler(this.SpellFieldsListBox_DoubleClick);
            this.SpellFieldsListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SpellFieldsListBox_KeyUp);
            // 
            // ResetButton
            // 
            resources.ApplyResources(this.ResetButton, "ResetButton");
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // OptionsSpellCheckFieldsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.SpellFieldsListBox);
            this.Controls.Add(this.SkipSubfieldsTextBox);
            this.Controls.Add(this.FieldTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsSpellCheckFieldsDlg";
            this.ShowInTaskbar = false;
            this.Tag = "OptionsSpellCheckFieldsDlg";
            this.Load += new System.EventHandler(this.OptionsSpellCheckFieldsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsSpellCheckFieldsDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void OptionsSpellCheckFieldsDlg_Load(object sender, System.EventArgs e)
		{

			// The resource managers must exist before LoadFieldsIntoListbox runs, because
			// AddFieldToListBox reads the skip format and error messages from them.
			System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings",thisExe);
			m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings",thisExe);

			// fill listbox with incoming options
			LoadFieldsIntoListbox();
			EnableButtons();

		}
		public System.Collections.Specialized.StringCollection Fields
		{
			get {return m_scFields;}
		}
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}
		private void OptionsSpellCheckFieldsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Takes the text before the first space as the tag, and the last space-separated word with
		/// trailing ')' removed as the skips; an entry with no space yields empty skips. For 245
		/// (Skip Subfields: abc) this gives 245 and abc.
		/// </summary>
		private void GetTagAndSkipsFromListBoxEntry( string sLBEntry,  out string sFieldTag, out string sSkips)
		{
			// an entry in the list box is of the form
			// '245 (Skip Subfields: abc)'

			sFieldTag = "";
			sSkips = "";

			if ( sLBEntry != null )
			{
				string [] sTagParts;

				sTagParts = sLBEntry.Split( new char[]{' '} );
				int i = sTagParts.GetLength(0);
				if ( i > 0 )
				{
					sFieldTag = sTagParts[0];
					if ( i > 1 )
					{
						sSkips = sTagParts[sTagParts.GetLength(0)-1];
						sSkips = sSkips.Trim( new Char[]{')'} );
					}
				}
			}
		}
		/// <summary>
		/// Splits on '=': 245=abc gives 245 and abc, 245 alone gives empty skips, and with several
		/// '=' the last part is the skips. A # value is passed through unchanged and turned into no
		/// skips by AddFieldToListBox.
		/// </summary>
		private void GetTagAndSkipsFromOptions( string sEntry,  out string sFieldTag, out string sSkips)
		{
			// an entry from options file is of the form
			// '245=abc'
			sFieldTag = "";
			sSkips = "";

			if ( sEntry != null )
			{
				string [] sTagParts;

				sTagParts = sEntry.Split( new char[]{'='} );
				int i = sTagParts.GetLength(0);
				if ( i > 0 )
				{
					sFieldTag = sTagParts[0];
					if ( i > 1 )
					{
						sSkips = sTagParts[sTagParts.GetLength(0)-1];
					}
				}
			}
		}
		/// <summary>
		/// Add needs a non-empty tag and Delete needs a selection; the Enter key handlers check
		/// AddButton.Enabled, so this also gates adding by keyboard.
		/// </summary>
		private void EnableButtons()
		{
			if ( (FieldTextBox.Text != null)&&(FieldTextBox.Text != "") )
			{
				AddButton.Enabled = true;
			}
			else
			{
				AddButton.Enabled = false;
			}
			if ( SpellFieldsListBox.SelectedIndex > -1 )
			{
				DeleteButton.Enabled = true;
			}
			else
			{
				DeleteButton.Enabled = false;
			}
		}

		private void FieldTextBox_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void SpellFieldsListBox_DoubleClick(object sender, System.EventArgs e)
		{
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			AddFieldToListBox( FieldTextBox.Text, SkipSubfieldsTextBox.Text, false );
		}

		private void FieldTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter adds only when the tag box has text; marking the key handled stops it from
			// being processed further.
			if ( (e.KeyCode==Keys.Return)&&(AddButton.Enabled) )
			{
				AddFieldToListBox( FieldTextBox.Text, SkipSubfieldsTextBox.Text, false );
				EnableButtons();
				e.Handled = true;
			}
		}
		private void SkipSubfieldsTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( (e.KeyCode==Keys.Return)&&(AddButton.Enabled) )
			{
				AddFieldToListBox( FieldTextBox.Text, SkipSubfieldsTextBox.Text, false );
				EnableButtons();
				e.Handled = true;
			}
		}

		private void SkipSubfieldsTextBox_Enter(object sender, System.EventArgs e)
		{
			SkipSubfieldsTextBox.SelectAll();
		}
		/// <summary>
		/// FindString matches items that begin with sTag, ignoring case; since every line begins
		/// with its three-digit tag, this finds an existing entry for the same tag.
		/// </summary>
		private bool Exists(string sTag)
		{
			bool bExists = false;
			if ( SpellFieldsListBox.FindString(sTag) > -1 )
			{
				bExists = true;
			}
			return bExists;
		}
		/// <summary>
		/// Skips are trimmed and lowercased, and # means none. A tag is added only if it has
		/// exactly three characters, passes UtilityLib.Utility.IsNumeric and is not already listed.
		/// A duplicate always shows a message, while a bad tag shows one only when bImport is
		/// false, so bad lines in an imported file are skipped silently.
		/// </summary>
		private void AddFieldToListBox( string sFieldTag, string sSkipSubfields, bool bImport)
		{
			string sTag = sFieldTag.Trim();
			string sSkips = sSkipSubfields.Trim();
			sSkips = sSkips.ToLower();
			if (sSkips == "#")
			{
				sSkips = "";
			}
			if ( ( sTag.Length > 0 )  )
			{
				if ( ( UtilityLib.Utility.IsNumeric(sTag))&& (sTag.Length == 3 ))
				{
					if ( ! Exists(sTag) )
					{
						System.Text.StringBuilder sbString = new System.Text.StringBuilder( sTag ); 
						if ( sSkips.Length > 0 )
						{
							// With tag 245, skips abc and format text F, the line becomes 245 F
							// abc), which GetTagAndSkipsFromListBoxEntry later reads back.
							string sf = m_DialogResourceMgr.GetString("SpellSkipSubfieldsFormat",m_ci);
							sbString.Append( " " );
							sbString.Append( sf ); 
							sbString.Append( " " );
							sbString.Append( sSkips );
							sbString.Append( ")" );
						}
						if ( sbString.Length > 0 )
						{
							// Because the list is sorted, Add returns the item's sorted position,
							// which is then selected.
							int iNewIndex = SpellFieldsListBox.Items.Add( sbString.ToString() );
							if ( iNewIndex > -1 )
							{
								SpellFieldsListBox.SelectedIndex = iNewIndex;
								FieldTextBox.Focus();
								FieldTextBox.SelectAll();
							}
						}
					}
					else
					{
						string sMessage = m_MessageStringsResourceMgr.GetString("SpellOptionFieldExists",m_ci);
						sMessage = sMessage + " " + sTag;
						MessageBox.Show( (IWin32Window)m_App, sMessage, m_App.AppName );
						FieldTextBox.Focus();
						FieldTextBox.SelectAll();
					}
				}
				else if ( ! bImport )
				{
					string sMessage = m_MessageStringsResourceMgr.GetString("SpellCheckOptionsTagNotNumeric",m_ci);
					MessageBox.Show( (IWin32Window)m_App, sMessage, m_App.AppName );
					FieldTextBox.Focus();
					FieldTextBox.SelectAll();
				}
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			DeleteField();
		}
		private void SpellFieldsListBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Delete )
			{
				DeleteField();
			}
			EnableButtons();
		}

		private void SpellFieldsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}
		/// <summary>
		/// Removes every selected item, remembering the index of the last one removed. It then
		/// selects the item that moved into that index or, if that index is now past the end, the
		/// new last item. Deleting item 2 of 4 selects the former item 3, now at index 2.
		/// </summary>
		private void DeleteField()
		{
			int i = 0;
			while ( SpellFieldsListBox.SelectedIndex != -1 )
			{
				i = SpellFieldsListBox.SelectedIndex;
				SpellFieldsListBox.Items.RemoveAt(SpellFieldsListBox.SelectedIndex);
			}				
			SpellFieldsListBox.ClearSelected();
			if ( i < SpellFieldsListBox.Items.Count )
			{
				SpellFieldsListBox.SelectedIndex = i;
			}
			else if ( SpellFieldsListBox.Items.Count > 0 )
				SpellFieldsListBox.SelectedIndex = SpellFieldsListBox.Items.Count-1;
			EnableButtons();
		}

		private void ImportButton_Click(object sender, System.EventArgs e)
		{
			string sInitialDir = "\\VELTARIXApps";
			string sFile = "";

			openFileDialog1.Filter = ".fil Files (*.fil)|*.fil";
			openFileDialog1.InitialDirectory = sInitialDir;
			openFileDialog1.FileName = "";
			if ( openFileDialog1.ShowDialog(this) == DialogResult.OK )
			{
				sFile = openFileDialog1.FileName;
			}
			if ( sFile != "" )
			{
				// Any error while reading ends the import silently, keeping the lines already
				// added; the finally block refreshes the buttons either way.
				try
				{
					using (StreamReader sr = new StreamReader(sFile)) 
					{
						string sFieldLine = "";
						string sFieldTag = "";
						string sSkips = "";

						while ( (sFieldLine = sr.ReadLine()) != null ) 
						{
							// Lines are trimmed and lowercased, and blank ones are skipped before
							// being parsed as tag=skips entries.
							sFieldLine = sFieldLine.Trim();
							sFieldLine = sFieldLine.ToLower();
							if ( sFieldLine.Length > 0 )
							{
								GetTagAndSkipsFromOptions( sFieldLine,  out  sFieldTag,  out  sSkips);
								AddFieldToListBox( sFieldTag, sSkips, true );
							}
						}
					}
				}
				catch
				{
				}
				finally
				{
					EnableButtons();
				}
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK. The caller's collection is cleared and refilled
		/// from the list box in sorted order; each line becomes tag=skips, or tag=# when there are
		/// no skips, the same form LoadFieldsIntoListbox reads.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			string sTag= "", sSkips="",sOutput="";

			m_scFields.Clear();
			for ( int i = 0; i <	SpellFieldsListBox.Items.Count; i++)
			{
				GetTagAndSkipsFromListBoxEntry( (string)SpellFieldsListBox.Items[i], out sTag, out sSkips);
				if ( sTag.Length > 0 )
				{
					sOutput = sTag + "=";
					if ( sSkips.Length > 0 )
					{
						sOutput += sSkips;
					}
					else
					{
						sOutput += "#";
					}
					m_scFields.Add(sOutput);
				}
			}
		}

		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			string sConfirm = m_MessageStringsResourceMgr.GetString("OptionsSpellCheckResetConfirm",m_ci);

			// Only on Yes is the list replaced by the application's default entries; after each
			// add the first item is selected and focus returns to the tag box.
			if ( MessageBox.Show( (IWin32Window)m_App, sConfirm, m_App.AppName, MessageBoxButtons.YesNo )== DialogResult.Yes )
			{
				SpellFieldsListBox.Items.Clear();
				string sTag, sSkips;
				// add new values to listbox
				foreach( string s in m_App.m_Options.DefaultFieldsToSpellCheck)
				{
					if ( s.Length > 0 )
					{
						GetTagAndSkipsFromOptions( s,  out  sTag,  out  sSkips);
						AddFieldToListBox( sTag, sSkips, false );
						SpellFieldsListBox.SelectedIndex=0;
						FieldTextBox.Focus();
					}
				}
			}
		}
		/// <summary>
		/// Null entries are skipped; invalid or duplicate tags go through AddFieldToListBox with
		/// bImport false, so each one shows a message while loading.
		/// </summary>
		private void LoadFieldsIntoListbox()
		{
			string sTag = "", sSkips="";

			for ( int i = 0; i <	m_scFields.Count; i++)
			{
				if ( m_scFields[i] != null )
				{
					GetTagAndSkipsFromOptions( m_scFields[i], out sTag, out sSkips);
					AddFieldToListBox( sTag, sSkips, false );
				}
			}
			if ( SpellFieldsListBox.Items.Count > 0 )
			{
				SpellFieldsListBox.SelectedIndex = 0;
			}
		}

	}//endof class
}
