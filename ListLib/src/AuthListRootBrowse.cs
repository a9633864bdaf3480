using System;
using System.ComponentModel;
using System.Windows.Forms;
using MacroEventLib;
using KeymapsLib;

namespace ListLib
{
	/// <summary>
	/// Summary description for AuthListRootBrowse.
	/// </summary>
	public class AuthListRootBrowse : ListBase
	{
		public System.Windows.Forms.Button ExpandedScanButton;
		protected internal System.Windows.Forms.TextBox ExpandedTermTextBox;
		public System.Windows.Forms.Label ExpandedTermLabel;
		private const int m_cnControlsAreaHeight = 70;
		string m_sExpandedTermText;

		public AuthListRootBrowse()
		{
			// ListBase() has already run this class's InitializeComponent (it is virtual), so the
			// controls exist once; the base layout runs after them, as in CatListCD.
			base.InitializeComponent();
		}

		public AuthListRootBrowse(int nTextSize, string sFontFace, System.Globalization.CultureInfo ci)
		{
			// ListBase() has already run this class's InitializeComponent (it is virtual); the list
			// is created before the base layout.
			CreateList(nTextSize, sFontFace, ci);
			base.InitializeComponent();

			// Painting starts 70 pixels down, leaving room for the expanded-term controls above
			// the list.
			m_nPaintStart = m_cnControlsAreaHeight;
			PositionHeaderPanel();

			m_keyConvert = new System.Windows.Forms.KeysConverter();
			KeyPreview = true;
			m_bShowFocusRect = false;
		}

		// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthListRootBrowse));
			this.ExpandedScanButton = new System.Windows.Forms.Button();
			this.ExpandedTermTextBox = new System.Windows.Forms.TextBox();
			this.ExpandedTermLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ExpandedScanButton
			// 
			resources.ApplyResources(this.ExpandedScanButton, "ExpandedScanButton");
			this.ExpandedScanButton.Name = "ExpandedScanButton";
			this.ExpandedScanButton.Click += new System.EventHandler(this.ExpandedScanButton_Click);
			// 
			// ExpandedTermTextBox
			// 
			resources.ApplyResources(this.ExpandedTermTextBox, "ExpandedTermTextBox");
			this.ExpandedTermTextBox.Name = "ExpandedTermTextBox";
			this.ExpandedTermTextBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// ExpandedTermLabel
			// 
			resources.ApplyResources(this.ExpandedTermLabel, "ExpandedTermLabel");
			this.ExpandedTermLabel.Name = "ExpandedTermLabel";
			// 
			// AuthListRootBrowse
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.ExpandedTermTextBox);
			this.Controls.Add(this.ExpandedTermLabel);
			this.Controls.Add(this.ExpandedScanButton);
			this.Name = "AuthListRootBrowse";
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheelCD);
			this.Resize += new System.EventHandler(this.OnResize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClose);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
			this.Load += new System.EventHandler(this.AuthListRootBrowse_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void AuthListRootBrowse_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Every resize re-anchors the header panel under the controls area; any exception is
		/// swallowed so a resize never ends the form.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			try
			{
				PositionHeaderPanel();
				this.Refresh();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Event handler for when the user selects the scan button to scan expanded terms
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ExpandedScanButton_Click(object sender, System.EventArgs e)
		{
			if (m_FireListEvent != null)
			{
				ListEventArgs argsSel = new ListEventArgs(GetSearchIndex(this.CurrentRow), this.RowCount, this.TotalDataSetCount,
					ListType, ListEventArgs.ListEventType.AuthExpandedScan);
				// The term comes from the last TextChanged and not from the text box, so it stays
				// null until the user has typed at least once.
				argsSel.AuthExpandedBrowseTerm = m_sExpandedTermText;

				// Set focus and select all of the text so that if the user presses Enter we'll know
				// exactly where to scroll to because we'll check the search text vs. the results and
				// then select the row(s) which correspond.
				ExpandedTermTextBox.Focus();
				ExpandedTermTextBox.SelectAll();
				// Fire the event
				m_FireListEvent(this, argsSel);
			}
		}

		private void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FireClosingEvent();
		}

		/// <summary>
		/// Event handler for receiving when the mouse wheel is scrolled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnMouseWheelCD(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ScrollViaMouseWheel(e.Delta);
			}
			catch
			{
			}
		}

		/// <summary>		
		/// Windows Preproccess Message Handeler
		/// </summary>
		/// <param name="message">Windows Message</param>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			// Without WM_GETDLGCODE asking for all keys, the dialog manager would take arrows, Tab
			// and Enter before ProcessCmdKey sees them.
			if (message.Msg == 0x0087) // WM_GETDLGCODE
			{
				// Specify that the form wants all keys except Alt + F4
				int i = message.Result.ToInt32();
				i |= 0x0004; // DLGC_WANTALLKEYS
				message.Result = (System.IntPtr)i;
			}
			base.WndProc(ref message);
		}

		/// <summary>
		/// Provide interpretation of keystrokes based on local list/keymap settings
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			// With no keymap loaded keyCmd stays KeyEvent, so Enter is never treated as a local
			// command and always goes to the base class.
			Keymaps.Type keyCmd = Keymaps.Type.eNone;
			bool bProcessed = true;
			string sKey = "";

			// If the keymap is available...
			if (m_Keymap != null)
			{
				string sCmd = null;

				// Get the name of the command pressed
				sKey = m_keyConvert.ConvertToString(keyData);

				// Get the KeyEvent value for the command pressed:
				keyCmd = m_Keymap.GetKeyValue(sKey, ref sCmd);
			}

			// If the command pressed is a local screen "enter" command, then process it as such.			
			if (keyCmd == Keymaps.Type.eCommand && keyData == System.Windows.Forms.Keys.Return)
			{
				// Set the first selected row
				SetFirstSelectedRow();

				// Fire the method to simulate a Selection
				FireSelectionEvent();
			}
			else
			{
				// Call the base class to process the key.
				bProcessed = base.ProcessCmdKey(ref msg, keyData);
			}

			// Specify that the default keyboard processing takes place.
			// This is so that the user can type in the form controls
			// and also exert some tab control over the form.
			return bProcessed;
		}

		/// <summary>
		/// Fires the selection event.
		/// </summary>
		protected override void FireSelectionEvent()
		{
			// This code attempts to fake the click event.  we look at what would have been selected from the click
			// and simulate that event.  it must have a fired event.
			if (m_FireListEvent != null && m_List != null)
			{
				// Uses the raw fields, not the properties used by the scan button, and skips
				// firing if no list exists yet.
				ListEventArgs argsSel = new ListEventArgs(GetSearchIndex(m_nCurrentRow), m_List.Count,
					m_nTotalDataSetCount, m_nListTypeID, ListEventArgs.ListEventType.Selection);
				argsSel.AuthExpandedBrowseTerm = m_sExpandedTermText;

				// Set focus and select all of the text so that if the user presses Enter we'll know
				// exactly where to scroll to because we'll check the search text vs. the results and
				// then select the row(s) which correspond.
				ExpandedTermTextBox.Focus();
				ExpandedTermTextBox.SelectAll();

				// Fire the event
				m_FireListEvent(this, argsSel);
			}
		}

		/// <summary>
		/// Simulare help requested
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
		}

		/// <summary>
		/// Event handler for when text is changed in the textbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTextChanged(object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;

			if (tb != null)
			{
				// The cast throws rather than yielding null on a sender that is not a TextBox, so
				// the null test only guards a null sender.
				m_sExpandedTermText = tb.Text;
			}
		}
	}
}
