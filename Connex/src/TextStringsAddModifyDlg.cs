using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Modal dialog for entering or editing one description and text pair. OK's click handler sets
	/// m_bCanClose, and the Closing handler cancels the close when that flag is false, so a failed
	/// check keeps the dialog open.
	/// </summary>
	internal class TextStringsAddModifyDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView m_StringsListView;
		/// <summary>
		/// When true, keeping the starting description (ignoring case) skips the uniqueness check,
		/// since the row being edited would otherwise match itself.
		/// </summary>
		private bool m_bModifying;
		/// <summary>
		/// The Description and StringText setters store values here; Load copies them into the text
		/// boxes, while the getters read the boxes directly.
		/// </summary>
		private string m_sDescription;
		private string m_sText;
		private string m_sFontName;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private UtilityLib.MarcTextBoxBase DescriptionTextBox;
		private UtilityLib.MarcTextBoxBase StringsTextBox;
		private System.Windows.Forms.Button EnterDiacriticsButton;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Written by the OK and Cancel click handlers and read by the Closing handler; it starts
		/// true so the dialog can close before OK is ever pressed.
		/// </summary>
		private bool m_bCanClose = true;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem ContextCut;
		private System.Windows.Forms.MenuItem ContextCopy;
		private System.Windows.Forms.MenuItem ContextPaste;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.MenuItem InsertUnicodeContextMenu;
		private System.Windows.Forms.MenuItem InsertLRMContextMenu;
		private System.Windows.Forms.MenuItem InsertRLMContextMenu;
		private System.Windows.Forms.MenuItem InsertLREContextMenu;
		private System.Windows.Forms.MenuItem InsertRLEContextMenu;
		private System.Windows.Forms.MenuItem InsertRLOContextMenu;
		private System.Windows.Forms.MenuItem InsertPDFContextMenu;
		private System.Windows.Forms.MenuItem InsertLROContextMenu;
		private System.Windows.Forms.MenuItem InsertZWJContextMenu;
		private System.Windows.Forms.MenuItem InsertZWNJContextMenu;
		/// <summary>
		/// The description or strings box the user entered last; the diacritics picker inserts into
		/// this box.
		/// </summary>
		private UtilityLib.MarcTextBoxBase TextBoxFocus;


		/// <summary>
		/// The list view is only read, to check that descriptions are unique. The font name is
		/// applied in Load, and the custom context menu is attached to the strings box only.
		/// </summary>
		public TextStringsAddModifyDlg( System.Windows.Forms.ListView StringsListView, string sFontName, bool bModifying )
		{
			InitializeComponent();
			this.m_StringsListView = StringsListView;
			this.m_sFontName = sFontName;
			this.m_bModifying = bModifying;
			StringsTextBox.ContextMenu = contextMenu1;
		}


		public string Description
		{
			get { return DescriptionTextBox.Text; }
			set { m_sDescription = value; }
		}

		/// <summary>
		/// Converts between the escaped two-character form (backslash and n) and real newlines. For
		/// example, the stored value a\nb (4 characters) shows as a, newline, b (3 characters), and
		/// the getter turns it back into 4.
		/// </summary>
		public string StringText
		{
			get { return StringsTextBox.Text.Replace("\n", "\\n"); }
			set { m_sText = value.Replace("\\n", "\n"); }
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

		private void EnableButtons()
		{
			// Runs from Load and from both TextChanged handlers, so OK is enabled exactly when
			// both boxes hold text.
			if ((DescriptionTextBox.Text.Length == 0) || (StringsTextBox.Text.Length == 0))
				IDOK.Enabled = false;
			else
				IDOK.Enabled = true;
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextStringsAddModifyDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.EnterDiacriticsButton = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.StringsTextBox = new UtilityLib.MarcTextBoxBase();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ContextCut = new System.Windows.Forms.MenuItem();
			this.ContextCopy = new System.Windows.Forms.MenuItem();
			this.ContextPaste = new System.Windows.Forms.MenuItem();
			this.InsertUnicodeContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertLRMContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertRLMContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertZWJContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertZWNJContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertLREContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertRLEContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertLROContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertRLOContextMenu = new System.Windows.Forms.MenuItem();
			this.InsertPDFContextMenu = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new UtilityLib.MarcTextBoxBase();
			this.panel1 = new System.Windows.Forms.Panel();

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
			this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
// 
// EnterDiacriticsButton
// 
			this.EnterDiacriticsButton.AccessibleDescription = null;
			resources.ApplyResources(this.EnterDiacriticsButton, "EnterDiacriticsButton");
			this.EnterDiacriticsButton.BackgroundImage = null;
			this.EnterDiacriticsButton.Font = null;
			this.EnterDiacriticsButton.Name = "EnterDiacriticsButton";
			this.EnterDiacriticsButton.Click += new System.EventHandler(this.EnterDiacriticsButton_Click);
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
// StringsTextBox
// 
			this.StringsTextBox.AccessibleDescription = null;
			this.StringsTextBox.AccessibleName = null;
			resources.ApplyResources(this.StringsTextBox, "StringsTextBox");
			this.StringsTextBox.BackgroundImage = null;
			this.StringsTextBox.Name = "StringsTextBox";
			this.StringsTextBox.Leave += new System.EventHandler(this.StringsTextBox_Leave);
			this.StringsTextBox.Enter += new System.EventHandler(this.StringsTextBox_Enter);
			this.StringsTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StringsTextBox_KeyDown);
			this.StringsTextBox.TextChanged += new System.EventHandler(this.StringsTextBox_TextChanged);
// 
// contextMenu1
// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ContextCut,
																						 this.ContextCopy,
																						 this.ContextPaste,
																						 this.InsertUnicodeContextMenu});
			resources.ApplyResources(this.contextMenu1, "contextMenu1");
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup_1);
// 
// ContextCut
// 
			resources.ApplyResources(this.ContextCut, "ContextCut");
			this.ContextCut.Index = 0;
			this.ContextCut.Click += new System.EventHandler(this.ContextCut_Click);
// 
// ContextCopy
// 
			resources.ApplyResources(this.ContextCopy, "ContextCopy");
			this.ContextCopy.Index = 1;
			this.ContextCopy.Click += new System.EventHandler(this.ContextCopy_Click);
// 
// ContextPaste
// 
			resources.ApplyResources(this.ContextPaste, "ContextPaste");
			this.ContextPaste.Index = 2;
			this.ContextPaste.Click += new System.EventHandler(this.ContextPaste_Click);
// 
// InsertUnicodeContextMenu
// 
			resources.ApplyResources(this.InsertUnicodeContextMenu, "InsertUnicodeContextMenu");
			this.InsertUnicodeContextMenu.Index = 3;
			this.InsertUnicodeContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.InsertLRMContextMenu,
																									  this.InsertRLMContextMenu,
																									  this.InsertZWJContextMenu,
																									  this.InsertZWNJContextMenu,
																									  this.InsertLREContextMenu,
																									  this.InsertRLEContextMenu,
																									  this.InsertLROContextMenu,
																									  this.InsertRLOContextMenu,
																									  this.InsertPDFContextMenu});
// 
// InsertLRMContextMenu
// 
			resources.ApplyResources(this.InsertLRMContextMenu, "InsertLRMContextMenu");
			this.InsertLRMContextMenu.Index = 0;
			this.InsertLRMContextMenu.Click += new System.EventHandler(this.InsertLRMContextMenu_Click);
// 
// InsertRLMContextMenu
// 
			resources.ApplyResources(this.InsertRLMContextMenu, "InsertRLMContextMenu");
			this.InsertRLMContextMenu.Index = 1;
			this.InsertRLMContextMenu.Click += new System.EventHandler(this.InsertRLMContextMenu_Click);
// 
// InsertZWJContextMenu
// 
			resources.ApplyResources(this.InsertZWJContextMenu, "InsertZWJContextMenu");
			this.InsertZWJContextMenu.Index = 2;
			this.InsertZWJContextMenu.Click += new System.EventHandler(this.InsertZWJContextMenu_Click);
// 
// InsertZWNJContextMenu
// 
			resources.ApplyResources(this.InsertZWNJContextMenu, "InsertZWNJContextMenu");
			this.InsertZWNJContextMenu.Index = 3;
			this.InsertZWNJContextMenu.Click += new System.EventHandler(this.InsertZWNJContextMenu_Click);
// 
// InsertLREContextMenu
// 
			resources.ApplyResources(this.InsertLREContextMenu, "InsertLREContextMenu");
			this.InsertLREContextMenu.Index = 4;
			this.InsertLREContextMenu.Click += new System.EventHandler(this.InsertLREContextMenu_Click);
// 
// InsertRLEContextMenu
// 
			resources.ApplyResources(this.InsertRLEContextMenu, "InsertRLEContextMenu");
			this.InsertRLEContextMenu.Index = 5;
			this.InsertRLEContextMenu.Click += new System.EventHandler(this.InsertRLEContextMenu_Click);
// 
// InsertLROContextMenu
// 
			resources.ApplyResources(this.InsertLROContextMenu, "InsertLROContextMenu");
			this.InsertLROContextMenu.Index = 6;
			this.InsertLROContextMenu.Click += new System.EventHandler(this.InsertLROContextMenu_Click);
// 
// InsertRLOContextMenu
// 
			resources.ApplyResources(this.InsertRLOContextMenu, "InsertRLOContextMenu");
			this.InsertRLOContextMenu.Index = 7;
			this.InsertRLOContextMenu.Click += new System.EventHandler(this.InsertRLOContextMenu_Click);
// 
// InsertPDFContextMenu
// 
			resources.ApplyResources(this.InsertPDFContextMenu, "InsertPDFContextMenu");
			this.InsertPDFContextMenu.Index = 8;
			this.InsertPDFContextMenu.Click += new System.EventHandler(this.InsertPDFContextMenu_Click);
// 
// label1
// 
			this.label1.AccessibleDescription = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
// 
// label2
// 
			this.label2.AccessibleDescription = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
// 
// DescriptionTextBox
// 
			this.DescriptionTextBox.AccessibleDescription = null;
			this.DescriptionTextBox.AccessibleName = null;
			resources.ApplyResources(this.DescriptionTextBox, "DescriptionTextBox");
			this.DescriptionTextBox.BackgroundImage = null;
			this.DescriptionTextBox.Font = null;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Enter += new System.EventHandler(this.DescriptionTextBox_Enter);
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
// 
// panel1
// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.EnterDiacriticsButton);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
// 
// TextStringsAddModifyDlg
// 
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.IDOK;
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.DescriptionTextBox);
			this.Controls.Add(this.StringsTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextStringsAddModifyDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "TextStringsAddModifyDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AddModifyTextStringsDlg_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AddModifyTextStringsDlg_HelpRequested);
			this.Load += new System.EventHandler(this.AddModifyTextStringsDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The fields are copied into the boxes before EnableButtons runs, so OK starts in the
		/// right state.
		/// </summary>
		private void AddModifyTextStringsDlg_Load(object sender, System.EventArgs e)
		{
			DescriptionTextBox.Text = m_sDescription;
			StringsTextBox.Text = m_sText;
			// The font is replaced only when a name was given and a current font exists; the new
			// font keeps the current size, and the strings box shares the same Font object.
			if ((m_sFontName != null) && (m_sFontName.Length > 0) && (DescriptionTextBox.Font != null))
			{
				DescriptionTextBox.Font = new System.Drawing.Font(m_sFontName, (float)DescriptionTextBox.Font.Size);
				StringsTextBox.Font = DescriptionTextBox.Font;
			}
			EnableButtons();
		}

		private void DescriptionTextBox_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void StringsTextBox_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}
			
		/// <summary>
		/// Compares the description, ignoring case, with the first subitem of each list row, and
		/// stops at the first match. For example, "Title" against a row "TITLE" counts as a
		/// duplicate: the user gets a message, focus returns to the description, and the method
		/// returns false.
		/// </summary>
		private bool IsDescriptionUnique()
		{
			bool bNotUnique = false;
			if ((m_StringsListView.Items == null) || (m_StringsListView.Items.Count > 0))
			{
				int iEntry = 0;
				System.Windows.Forms.ListViewItem Item = null;
				for (iEntry = 0; ((iEntry < m_StringsListView.Items.Count) && (bNotUnique == false)); iEntry++)
				{
					Item = m_StringsListView.Items[iEntry];
					if ((Item != null) && (Item.SubItems != null) && (Item.SubItems.Count > 0) &&
						(string.Compare(Item.SubItems[0].Text, DescriptionTextBox.Text, true) == 0))
					{
						bNotUnique = true;
						string UniqueMsg = AppDesktop.m_MessageResourceMgr.GetString("TextStringsUniqueName", AppDesktop.m_ci);
						System.Windows.Forms.MessageBox.Show(this, UniqueMsg, Client.app.AppName, MessageBoxButtons.OK);
						DescriptionTextBox.Focus();
					}
				}
			}
			return !bNotUnique;
		}

		/// <summary>
		/// Only decides whether the dialog may close; the Closing handler acts on the result. An
		/// apostrophe in the description always blocks closing.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (DescriptionTextBox.Text.IndexOf("'") != -1)
			{
				string UniqueMsg = AppDesktop.m_MessageResourceMgr.GetString("TextStringsNoQuote", AppDesktop.m_ci);
				System.Windows.Forms.MessageBox.Show(this, UniqueMsg, Client.app.AppName, MessageBoxButtons.OK);
				m_bCanClose = false;
				return;
			}
			if (m_bModifying && (string.Compare(m_sDescription, DescriptionTextBox.Text, true) == 0))
				m_bCanClose = true;
			else
				m_bCanClose = IsDescriptionUnique();
		}

		private void AddModifyTextStringsDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling here keeps the dialog open after a failed OK check.
			e.Cancel = !m_bCanClose;
		}

		private void IDCANCEL_Click(object sender, System.EventArgs e)
		{
			// Resets the flag so a refusal from an earlier OK does not block cancelling.
			m_bCanClose = true;
		}

		/// <summary>
		/// Clearing AcceptButton stops the Enter key in this box from triggering OK; Leave restores
		/// it.
		/// </summary>
		private void StringsTextBox_Enter(object sender, System.EventArgs e)
		{
			this.AcceptButton = null;
			TextBoxFocus = StringsTextBox;
		}

		private void StringsTextBox_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = IDOK;
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag string is passed as the help context key.
			UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );
		}

		private void AddModifyTextStringsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );
			// Marking the event handled keeps the help request from reaching parent controls.
			hlpevent.Handled = true;
		}

		private void EnterDiacriticsButton_Click(object sender, System.EventArgs e)
		{
			string sDLLPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
			// The caret is saved before the picker opens and moved past what it inserted. For
			// example, a caret at 5 with 2 characters inserted ends at 7.
			int iSelStart = TextBoxFocus.SelectionStart;
			UtilityLib.ALACharacterSelection CharSel = new UtilityLib.ALACharacterSelection(sDLLPath,
				TextBoxFocus, this, AppDesktop.m_ProfileSettings);
			CharSel.ShowDialog();
			TextBoxFocus.Focus();
			TextBoxFocus.SelectionStart = (iSelStart + CharSel.InsertedCharacters);
		}

		private void DescriptionTextBox_Enter(object sender, System.EventArgs e)
		{
			TextBoxFocus = DescriptionTextBox;
		}
		private void StringsTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//  Look for Ctrl-D
			if (e.Control && (e.KeyValue == 68))
			{
				// Setting Text resets the caret, so it is saved first and put back one place after
				// the inserted delimiter. Any selection is kept, not replaced.
				int iSelectionStart = StringsTextBox.SelectionStart;
				//	"Undo" the control-D by inserting a "NEW" subfield delimiter
				//	at the cursor position...
				StringsTextBox.Text = StringsTextBox.Text.Substring(0, iSelectionStart) +
					UtilityLib.ALAChars.SubfieldDelimiter.ToString() +
					StringsTextBox.Text.Substring(iSelectionStart);
				StringsTextBox.SelectionStart = iSelectionStart + 1;
			}
		}
		/// <summary>
		/// Each of these menu handlers passes one fixed character to InsertControlCode.
		/// </summary>
		private void InsertLRMContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u200E');
		}

		private void InsertRLMContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u200F');
		}

		private void InsertRLEContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u202B');
		}

		private void InsertLREContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u202A');
		}

		private void InsertLROContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u202D');
		}

		private void InsertRLOContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u202E');
		}

		private void InsertPDFContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u202C');
		}

		private void InsertZWJContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u200D');
		}

		private void InsertZWNJContextMenu_Click(object sender, System.EventArgs e)
		{
			InsertControlCode('\u200C');
		}

		private void contextMenu1_Popup_1(object sender, System.EventArgs e)
		{
			// The captions are reloaded from the message resources on every popup; a missing key
			// gives an empty caption.
			ContextCut.Text = GetMessageString ("ContextCut");
			ContextCopy.Text = GetMessageString ("ContextCopy");
			ContextPaste.Text = GetMessageString ("ContextPaste");

			InsertLRMContextMenu.Text = GetMessageString("msgLRMMenuText");
			InsertRLMContextMenu.Text = GetMessageString("msgRLMMenuText");
			InsertZWJContextMenu.Text = GetMessageString("msgZWJMenuText");
			InsertZWNJContextMenu.Text = GetMessageString("msgZWNJMenuText");

			InsertLREContextMenu.Text = GetMessageString("msgLREMenuText");
			InsertRLEContextMenu.Text = GetMessageString("msgRLEMenuText");
			InsertLROContextMenu.Text = GetMessageString("msgLROMenuText");
			InsertRLOContextMenu.Text = GetMessageString("msgRLOMenuText");
			InsertPDFContextMenu.Text = GetMessageString("msgPDFMenuText");

			InsertUnicodeContextMenu.Text = GetMessageString("msgContextMenuInsertControlChars");
		

			// Paste is enabled only when the clipboard holds Unicode or plain text; Cut and Copy
			// need a non-empty selection.
			if(CheckForClipboardText())
				ContextPaste.Enabled = true;
			else
				ContextPaste.Enabled = false;

			if (StringsTextBox.SelectionLength > 0)
			{
				ContextCopy.Enabled = true;
				ContextCut.Enabled = true;
			}
			else
			{
				ContextCopy.Enabled = false;
				ContextCut.Enabled = false;
			}
		}

		private void InsertControlCode( char chCtrl )
		{
			try
			{
				if (StringsTextBox != null)
				{
					// Inserts at the caret without removing any selection. For example, with the
					// caret at 3 in "abcdef", the character lands at index 3 and the caret moves
					// to 4. Any exception is reported through ProcessException.
					int i = StringsTextBox.SelectionStart;
					string aString = "";
					aString += chCtrl;
					StringsTextBox.Text = StringsTextBox.Text.Insert(StringsTextBox.SelectionStart, aString);
					StringsTextBox.SelectionStart = i + 1;
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "msgExceptionContextInsertControlCode");
			}
		}

		private void ContextCut_Click(object sender, System.EventArgs e)
		{
			try
			{
				StringsTextBox.Cut();
			}
			catch(Exception ex)
			{
				ProcessException(ex, "msgExceptionContextCut");
			}
		}

		private void ContextCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				StringsTextBox.Copy();
			}
			catch(Exception ex)
			{
				ProcessException(ex, "msgExceptionContextCopy");
			}
		}

		private void ContextPaste_Click(object sender, System.EventArgs e)
		{
			try
			{
				IDataObject clpObj;
				clpObj = Clipboard.GetDataObject();
				if (clpObj != null)
				{
					// Unicode text is preferred over plain text. An empty clipboard string leaves
					// the box unchanged.
					if (clpObj.GetDataPresent(DataFormats.UnicodeText))
					{
						string aString = clpObj.GetData( DataFormats.UnicodeText ).ToString();
						if( aString.Length > 0 )
						{
							int iSelStart = StringsTextBox.SelectionStart;
							// Replaces the selection, then puts the caret after the pasted text.
							// For example, with the selection starting at 2 and "xyz" pasted, the
							// caret ends at 5.
							StringsTextBox.ReplaceSelected(aString);
							StringsTextBox.SelectionStart = iSelStart + aString.Length;
						}
					}
					else if (clpObj.GetDataPresent(DataFormats.Text))
					{
						string aString = clpObj.GetData( DataFormats.Text ).ToString();
						if( aString.Length > 0 )
						{
							int iSelStart = StringsTextBox.SelectionStart;
							StringsTextBox.ReplaceSelected(aString);
							StringsTextBox.SelectionStart = iSelStart + aString.Length;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "msgExceptionContextPaste");
			}
		}

		/// <summary>
		/// Mirrors the format checks in ContextPaste_Click; if the clipboard throws, the error is
		/// reported and the method returns false.
		/// </summary>
		internal bool CheckForClipboardText()
		{
			bool bSuccess=false;

			try
			{
				IDataObject clpObj;
				clpObj = Clipboard.GetDataObject();
				if(clpObj != null)
				{
					if (clpObj.GetDataPresent(DataFormats.UnicodeText))
					{
						bSuccess = true;
					}
					else if (clpObj.GetDataPresent(DataFormats.Text))
						bSuccess = true; 
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "msgCheckForClipboardText");
			}

			return bSuccess;
		}

		/// <summary>
		/// Returns an empty string for a null key or a missing resource, so callers can assign the
		/// result without null checks.
		/// </summary>
		public string GetMessageString(string sSrc)
		{
			string sDest = "";

			if (sSrc != null)
			{
				string sRet = AppDesktop.m_MessageResourceMgr.GetString( sSrc, AppDesktop.m_ci );
				if(sRet != null)
					sDest = sRet;
			}

			return sDest;
		}

		internal void ProcessException(Exception ex, string sMsgStr)
		{
			string sMsg = AppDesktop.m_MessageResourceMgr.GetString( sMsgStr, AppDesktop.m_ci );
			string sCaption = this.Text;

			// When the key has no resource text, the key itself is shown; nothing is displayed if
			// the form caption is null.
			if (sMsg == null)
				sMsg = sMsgStr;

			if ((sCaption != null) && (sMsg != null))
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, sCaption, sMsg);
		}

	}
}
