using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Reflection;

namespace Connex
{
	/// <summary>
	/// Dialog that allows choosing template Headings with an ARN link to lock
	/// </summary>
	public class LockLinkedChooseDlg : Form
	{
		private static CultureInfo m_ci = null;
		private static ResourceManager m_DialogResourceMgr = null;
		private static ResourceManager m_MessageStringsResourceMgr = null;

		// member data
		AppDesktop m_App = null;

		TemplateEditor.HeadingList m_HeadingList;


		/// <summary>
		/// Initializes a new instance of the <see cref="LockLinkedChooseDlg"/> class.
		/// </summary>
		internal LockLinkedChooseDlg(AppDesktop app, TemplateEditor.HeadingList headingList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_App = app;
			m_HeadingList = headingList;
		}



		/// <summary>
		/// On load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LockLinkedChooseDlg_Load(object sender, EventArgs e)
		{
			System.Reflection.Assembly assembly;
			assembly = System.Reflection.Assembly.GetExecutingAssembly();

			// set variables up
			m_ci = AppDesktop.m_ci;
			// These static managers are rebuilt on every load and shared by all instances.
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", assembly);
			m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", assembly);
			
			// load lists
			LoadHeadings();

			// enable buttons
			this.checkedListBox1.Focus();
			EnableButtons();

			// set up an initial value for can close now
			m_bCanClose = true;
		}


		/// <summary>
		/// Load the headings with an ARN link
		/// </summary>
		private void LoadHeadings()
		{
			if (m_HeadingList != null)
			{
				foreach (TemplateEditor.HeadingLink head in m_HeadingList)
				{
					if (head != null)
					{
						// Entries lacking either a heading or ARN text are left out of the list.
						if (head.Heading != null && head.Heading != "" &&
							head.Text != null && head.Text != "")
						{
							// For example, heading "X" with text "n" is shown as "X (ARN: n)".
							string displayString = head.Heading + " (ARN: " + head.Text + ")";

							this.checkedListBox1.Items.Add(displayString, false);  // not selected at start
						}

					}
				}
			}
		}



		/// <summary>
		/// Chosen link property
		/// </summary>
		public int ChosenLink
		{
			get
			{
				// Stays -1 unless exactly one item is checked, including after the dialog was
				// cancelled.
				int iChosen = -1;
				
				CheckedListBox.CheckedIndexCollection selinds = this.checkedListBox1.CheckedIndices;
				// This is a position in the list box, not in m_HeadingList. Skipped entries shift
				// it: for [A, null, B], ticking B yields 1.
				if (selinds.Count == 1)
					iChosen = selinds[0];

				return iChosen;
			}
		}


		/// <summary>
		/// Enables buttons
		/// </summary>
		private void EnableButtons()
		{
			// OK stays enabled with several items ticked. The exactly-one rule is enforced only in
			// IDOK_Click.
			if (this.checkedListBox1.CheckedItems.Count == 0)
			{
				IDOK.Enabled = false;	
			}
			else
			{
				IDOK.Enabled = true;
			}

		}


		/// <summary>
		/// Recompute enabling on selction/checking change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckListBoxSelection_Changed(object sender, EventArgs e)
		{
			EnableButtons();
		}


		/// <summary>
		/// Called from various places to show help
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, (string)this.Tag);
		}


		/// <summary>
		/// Ctrl+F1 help 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void LockLinkedChooseDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, (string)this.Tag);
			// Marking the request handled stops it from bubbling up from IDHELP to the form's own
			// handler, so help opens once.
			hlpevent.Handled = true;
		}


		// member data
		private bool m_bCanClose = true;


		/// <summary>
		/// On Closing method, see m_bCanClose variable
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LockLinkedChooseDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			// One-shot veto. IDOK_Click clears the flag so that only the close it triggers is
			// cancelled. Resetting it here lets the next close, such as Cancel or the title bar,
			// go through.
			if (!m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}


		/// <summary>
		/// OK reference must only have one selection, no selection fails
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IDOK_Click(object sender, EventArgs e)
		{
			// IDOK carries DialogResult.OK, so the form starts closing after this handler returns.
			// Clearing m_bCanClose is what keeps the dialog open when zero or several items are
			// ticked.
			if (this.checkedListBox1.CheckedItems.Count != 1)
			{
				string strMsg = m_MessageStringsResourceMgr.GetString("LockLinkedChooseTooMany", m_ci);
				MessageBox.Show(this, strMsg, m_App.AppName, MessageBoxButtons.OK);

				m_bCanClose = false;	// don't close
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockLinkedChooseDlg));
			this.IDOK = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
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
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			this.IDHELP.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LockLinkedChooseDlg_HelpRequested);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.IDOK);
			this.panel2.Controls.Add(this.IDCANCEL);
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Name = "panel2";
			// 
			// checkedListBox1
			// 
			resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.CheckListBoxSelection_Changed);
			this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.CheckListBoxSelection_Changed);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// LockLinkedChooseDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.panel2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LockLinkedChooseDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "LockLinkedChooseDlg";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LockLinkedChooseDlg_FormClosing);
			this.Load += new System.EventHandler(this.LockLinkedChooseDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LockLinkedChooseDlg_HelpRequested);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Button IDOK;
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
        private Label label1;

	}

}
