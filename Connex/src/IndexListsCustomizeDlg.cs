/*
 * Lets the user reorder, remove and re-choose the entries of a short list of indexes, working on a
 * hashtable of IndexDetails and a collection of user labels passed in by the caller. On load the
 * list box is filled with the display names of the short-list entries, in short-list order. The
 * move, remove and change buttons edit the list box, and RebuildShortList turns the list box back
 * into user labels by looking up each entry's text in the hashtable. OK rebuilds the list once
 * more, or keeps the dialog open if the list is empty, and the caller reads the results through
 * IndexDetails and ShortIndexesList.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;


namespace Connex
{
	internal class IndexListsCustomizeDlg : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel ControlButtons;
		private System.Windows.Forms.Label SettingsText;
		private System.Windows.Forms.ListBox IndexesListBox;
		private System.Windows.Forms.Button MoveUpButton;
		private System.Windows.Forms.Button MoveDownButton;
		private System.Windows.Forms.Button RemoveButton;
		private System.Windows.Forms.Button ChangeButton;
		private System.Windows.Forms.Button RestoreDefaultsButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string m_sHelpID = "";
		/// <summary>
		/// IDOK_Click clears this when the list is empty, so the Closing handler cancels that one
		/// close; the handler then sets it back to true so the next close goes through.
		/// </summary>
		private bool  m_bCanClose;

		private AppDesktop			m_App;
		/// <summary>
		/// Entries are IndexDetails objects, looked up using the text shown in the list box as the
		/// key; Remove and Restore Defaults change their IncludeInShortList flags in place.
		/// </summary>
		private Hashtable				m_htIndexDetails;
		/// <summary>
		/// Ordered user labels of the short list. RestoreDefaultsButton_Click and FixUpShortList
		/// replace this with a new collection, so after either of them the caller's original
		/// collection is no longer the one being edited; read ShortIndexesList for the result.
		/// </summary>
		private System.Collections.Specialized.StringCollection  m_scShortIndexList;
		/// <summary>
		/// Only read, by Restore Defaults, which copies it into a new collection.
		/// </summary>
		private System.Collections.Specialized.StringCollection  m_scDefaultList;

		
		public IndexListsCustomizeDlg(AppDesktop app, Hashtable htIndexDetails,
									  System.Collections.Specialized.StringCollection scShortList,
										System.Collections.Specialized.StringCollection scDefaultList,
									  string sDialogTitle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_App = app;
			m_htIndexDetails = htIndexDetails;
			m_scShortIndexList = scShortList;
			m_scDefaultList = scDefaultList;

			//Preset the Dialog title
			this.Text = sDialogTitle;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexListsCustomizeDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ControlButtons = new System.Windows.Forms.Panel();
			this.RestoreDefaultsButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.ChangeButton = new System.Windows.Forms.Button();
			this.MoveUpButton = new System.Windows.Forms.Button();
			this.MoveDownButton = new System.Windows.Forms.Button();
			this.SettingsText = new System.Windows.Forms.Label();
			this.IndexesListBox = new System.Windows.Forms.ListBox();
			this.panel1.SuspendLayout();
			this.ControlButtons.SuspendLayout();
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
			// ControlButtons
			// 
			resources.ApplyResources(this.ControlButtons, "ControlButtons");
			this.ControlButtons.Controls.Add(this.RestoreDefaultsButton);
			this.ControlButtons.Controls.Add(this.RemoveButton);
			this.ControlButtons.Controls.Add(this.ChangeButton);
			this.ControlButtons.Controls.Add(this.MoveUpButton);
			this.ControlButtons.Controls.Add(this.MoveDownButton);
			this.ControlButtons.Name = "ControlButtons";
			this.ControlButtons.Tag = "ControlButtons";
			// 
			// RestoreDefaultsButton
			// 
			resources.ApplyResources(this.RestoreDefaultsButton, "RestoreDefaultsButton");
			this.RestoreDefaultsButton.Name = "RestoreDefaultsButton";
			this.RestoreDefaultsButton.Click += new System.EventHandler(this.RestoreDefaultsButton_Click);
			// 
			// RemoveButton
			// 
			resources.ApplyResources(this.RemoveButton, "RemoveButton");
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// ChangeButton
			// 
			resources.ApplyResources(this.ChangeButton, "ChangeButton");
			this.ChangeButton.Name = "ChangeButton";
			this.ChangeButton.Click += new System.EventHandler(this.ChangeButton_Click);
			// 
			// MoveUpButton
			// 
			resources.ApplyResources(this.MoveUpButton, "MoveUpButton");
			this.MoveUpButton.Name = "MoveUpButton";
			this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
			// 
			// MoveDownButton
			// 
			resources.ApplyResources(this.MoveDownButton, "MoveDownButton");
			this.MoveDownButton.Name = "MoveDownButton";
			this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
			// 
			// SettingsText
			// 
			resources.ApplyResources(this.SettingsText, "SettingsText");
			this.SettingsText.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.SettingsText.Name = "SettingsText";
			this.SettingsText.Tag = "SettingsText";
			// 
			// IndexesListBox
			// 
			resources.ApplyResources(this.IndexesListBox, "IndexesListBox");
			this.IndexesListBox.Name = "IndexesListBox";
			this.IndexesListBox.SelectedIndexChanged += new System.EventHandler(this.IndexesListBox_SelectedIndexChanged);
			// 
			// IndexListsCustomizeDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.IndexesListBox);
			this.Controls.Add(this.ControlButtons);
			this.Controls.Add(this.SettingsText);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IndexListsCustomizeDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "IndexListsCustomizeDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.IndexListsCustomizeDlg_Closing);
			this.Load += new System.EventHandler(this.IndexListsCustomizeDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.IndexListsCustomizeDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ControlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void IndexListsCustomizeDlg_Load(object sender, System.EventArgs e)
		{
			// Starts true on every load so that Cancel and the title-bar close are not blocked.
			m_bCanClose = true;
			LoadIndexes();
			EnableButtons();

			string sDialogMatType = AppDesktop.m_MessageResourceMgr.GetString("CustomizeDialogTitleMaterialType", AppDesktop.m_ci);
			string sDialogIndexes = AppDesktop.m_MessageResourceMgr.GetString("CustomizeDialogTitleIndexes", AppDesktop.m_ci);
			string sDialogSubfields = AppDesktop.m_MessageResourceMgr.GetString("CustomizeDialogTitleSubfields", AppDesktop.m_ci);
			// The help topic is chosen by matching the title set in the constructor against the
			// localized title strings; if none match, m_sHelpID stays empty.
			if (this.Text == sDialogMatType) 
			{
				m_sHelpID = "IndexListsCustomizeDlgMaterialType"; 
			}
			else if (this.Text == sDialogIndexes) 
			{
				m_sHelpID = "IndexListsCustomizeDlg"; 
			}
			else if (this.Text == sDialogSubfields) 
			{
				m_sHelpID = "CustomizeListOfSubfieldsDlg"; 
			}
		}

		public Hashtable IndexDetails
		{
			get { return m_htIndexDetails; }
		}
		
		public System.Collections.Specialized.StringCollection ShortIndexesList
		{
			get { return m_scShortIndexList; }
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, m_sHelpID);
		}

		private void IndexListsCustomizeDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, m_sHelpID);
			hlpevent.Handled = true;
		}

		/// <summary>
		/// With two or more items and no selection, SelectedIndex is -1 and reaches the last
		/// branch, so both move buttons are enabled; the click handlers then check the index range
		/// and only refresh the buttons.
		/// </summary>
		private void EnableButtons()
		{
			//enable the Up, Down buttons
			if (IndexesListBox.Items.Count == 0 ||
				IndexesListBox.Items.Count == 1)
			{
				MoveUpButton.Enabled = false;
				MoveDownButton.Enabled = false;
			}
			else if (IndexesListBox.SelectedIndex == 0)
			{
				MoveUpButton.Enabled = false;
				MoveDownButton.Enabled = true;
			}
			else if (IndexesListBox.SelectedIndex == IndexesListBox.Items.Count - 1)
			{
				MoveUpButton.Enabled = true;
				MoveDownButton.Enabled = false;
			}
			else
			{
				MoveUpButton.Enabled = true;
				MoveDownButton.Enabled = true;
			}

			if (IndexesListBox.SelectedIndex > -1)
			{
				RemoveButton.Enabled = true;
			}
			else
			{
				RemoveButton.Enabled = false;
			}
		}

		//=============================================================
		// Summary: loads the dialog index list box with the display names
		//			of the indexes in the short list, in short list order
		// Returns: nothing
		// Note: we get bad results using scShortList.IndexOf(index), so we
		// have to go the long way around using a holding array.
		//===============================================================
		private void LoadIndexes()
		{	
			IndexesListBox.Items.Clear();
			try 
			{
				// Each entry flagged for the short list goes into the slot given by its
				// UserLabel's position in the short list, and empty slots are skipped when filling
				// the list box. For example, with short list [B, A], A shown as "Alpha" and B as
				// "Beta", the array becomes ["Beta", "Alpha"]. A flagged entry whose label is not
				// in the list gets IndexOf -1 and is left out. If two entries share a label, the
				// one enumerated last fills the slot.
				string[]	arrShortList = new string[m_scShortIndexList.Count];
				int				iIndex = 0;
				IDictionaryEnumerator myEnumerator = m_htIndexDetails.GetEnumerator();

				IndexDetails myIndexDetails = null;
				while (myEnumerator.MoveNext())
				{
					myIndexDetails = (IndexDetails)myEnumerator.Value;
					if (myIndexDetails != null && myIndexDetails.IncludeInShortList)
					{
						iIndex = m_scShortIndexList.IndexOf(myIndexDetails.UserLabel);
						if ((iIndex >= 0) && (iIndex < arrShortList.Length))
						{
							arrShortList[iIndex] = myIndexDetails.DisplayName;
						}
					}
				}

				//load the array into the indexes list box
				if (arrShortList != null )
				{	
					IndexesListBox.BeginUpdate();
					foreach (string index in arrShortList)
					{
						if (index != null)
						{
							IndexesListBox.Items.Add(index);
						}
					}
					IndexesListBox.Refresh();
					IndexesListBox.EndUpdate();
				}
			}
			catch 
			{
			}
			
			//Select the first item
			if (IndexesListBox.Items.Count > 0)
			{
				// Setting the selection fires SelectedIndexChanged, which calls EnableButtons.
				IndexesListBox.SelectedIndex = 0;
			}
		}

		private void IndexesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			if (MoveUpButton.Enabled == true && IndexesListBox.Items.Count > 1)
			{
				int nCurrent = IndexesListBox.SelectedIndex;
				if (nCurrent > 0 && nCurrent < IndexesListBox.Items.Count)
				{
					//do the switch
					string sTemp = (string)IndexesListBox.Items[nCurrent];
					// Swaps the items at nCurrent and nCurrent-1; for example, a selection at 2
					// moves to 1 and the selection follows it. Setting SelectedIndex also re-runs
					// EnableButtons through the SelectedIndexChanged handler.
					IndexesListBox.Items[nCurrent] = IndexesListBox.Items[nCurrent - 1];
					IndexesListBox.Items[nCurrent - 1] = sTemp;
					IndexesListBox.SelectedIndex = nCurrent - 1;
				}
			}

			EnableButtons();
		}

		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			if (MoveDownButton.Enabled == true && IndexesListBox.Items.Count > 1)
			{
				int nCurrent = IndexesListBox.SelectedIndex;
				// The upper bound is Count-1, so the last item, which has nothing below it, is
				// never swapped.
				if (nCurrent >= 0 && nCurrent < IndexesListBox.Items.Count - 1)
				{
					//do the switch
					string sTemp = (string)IndexesListBox.Items[nCurrent];
					IndexesListBox.Items[nCurrent] = IndexesListBox.Items[nCurrent + 1];
					IndexesListBox.Items[nCurrent + 1] = sTemp;
					IndexesListBox.SelectedIndex = nCurrent + 1;
				}
			}

			EnableButtons();
		}

		private void RebuildShortList()
		{
			// Rebuilds the user labels in list box order. List box texts with no entry in the
			// hashtable are dropped. Clearing works on the collection currently held, so if that
			// is still the caller's collection, the caller sees it change.
			m_scShortIndexList.Clear();

			string sUserLabel = "";
			IndexDetails myIndexDetails = null;

			for (int i=0; i<IndexesListBox.Items.Count; i++)
			{
				myIndexDetails = (IndexDetails)m_htIndexDetails[IndexesListBox.Items[i]];
				if (myIndexDetails != null)
				{
					sUserLabel = myIndexDetails.UserLabel;
					m_scShortIndexList.Add(sUserLabel);
				}
			}
		}

		private void ChangeButton_Click(object sender, System.EventArgs e)
		{
			//update short list with any manual changes made
			RebuildShortList();

			// The choose dialog gets the current hashtable. On OK it returns a hashtable and the
			// checked user labels; the hashtable replaces the current details before the list is
			// merged and reloaded.
			IndexListsChooseShortListDlg dlg = new IndexListsChooseShortListDlg(m_htIndexDetails);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_htIndexDetails = dlg.IndexDetails;
				System.Collections.Specialized.StringCollection scCheckedUL = dlg.CheckedUserLabels;

				//fix up short list to accommodate below:
 				//index(es) now removed from short list in choose dlg but remain in current list in mgr dlg and
				//index(es) now added	 to short list in choose dlg but missing from current list in mgr dlg
				FixUpShortList(scCheckedUL);

				LoadIndexes();
			}

			EnableButtons();
		}
		
		/// <summary>
		/// Merges the current order with the labels checked in the choose dialog: labels still
		/// checked keep their current order, and newly checked ones are appended in the order
		/// given. For example, current [A, B, C] and new [C, D, A] give [A, C, D].
		/// </summary>
		private void FixUpShortList(System.Collections.Specialized.StringCollection scNewShortList)
		{
			System.Collections.Specialized.StringCollection   scTempCurrList = new System.Collections.Specialized.StringCollection();

			//1. Add back any in current (manager) short list which are also in new list
			for (int i=0; i<m_scShortIndexList.Count; i++)
			{
				if (scNewShortList.Contains(m_scShortIndexList[i]))
				{
					scTempCurrList.Add(m_scShortIndexList[i]);
				}
			}

			//2. Add any new index(es) (may already be placed at end)
			foreach (string s in scNewShortList)
			{
				if (scTempCurrList.Contains(s) == false)
				{
					scTempCurrList.Add(s);
				}
			}
			
			m_scShortIndexList = scTempCurrList;
		}

		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			int nCurrent = IndexesListBox.SelectedIndex;
			if (nCurrent > -1)
			{
				// The shown text is also the hashtable key. Clearing the entry's
				// IncludeInShortList flag makes later loads leave it out.
				string sLabel = IndexesListBox.Items[nCurrent].ToString();
				// remove entry from hashtable
				IndexDetails myIndexDetails = (IndexDetails)m_htIndexDetails[sLabel];
				if (myIndexDetails != null)
				{
					myIndexDetails.IncludeInShortList = false;
				}
				// remove from list control
				IndexesListBox.Items.RemoveAt(nCurrent);
				// Keeps the selection near the removed item: removing index 2 of 3 leaves 2 items
				// and selects index 1, while removing the only item sets -1, which clears the
				// selection.
				if (nCurrent >= IndexesListBox.Items.Count)
				{
					nCurrent = IndexesListBox.Items.Count - 1;
				}
				IndexesListBox.SelectedIndex = nCurrent;
				
				//update short list with any manual changes made
				RebuildShortList();

				EnableButtons();
			}
		}

		private void RestoreDefaultsButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Every entry's short-list flag is reset from its default flag before the default
				// labels are copied, because LoadIndexes shows an entry only when both its flag
				// and its label say it belongs.
				IDictionaryEnumerator myEnumerator = m_htIndexDetails.GetEnumerator();

				IndexDetails myIndexDetails = null;
				while (myEnumerator.MoveNext())
				{
					myIndexDetails = (IndexDetails)myEnumerator.Value;
					if (myIndexDetails != null)
					{
						myIndexDetails.IncludeInShortList = myIndexDetails.IncludeInDefaultList;
					}
				}
			}
			catch
			{
			}

			// A new collection is filled rather than sharing m_scDefaultList, so later edits leave
			// the defaults untouched.
			m_scShortIndexList = new System.Collections.Specialized.StringCollection();
			foreach (string s in m_scDefaultList)
			{
				m_scShortIndexList.Add(s);
			}
			LoadIndexes();
		}

		private void IndexListsCustomizeDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels exactly one close after IDOK_Click has cleared m_bCanClose, then resets the
			// flag.
			if (!m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}
		
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// An empty list shows a message and marks the dialog as not closable, so the Closing
			// handler keeps it open. Otherwise the list box order is written back to the short
			// list before the dialog closes with OK.
			if (IndexesListBox.Items.Count == 0)
			{
				MessageBox.Show(this, "You must select at least one index for your short list", 
					m_App.AppName);
				
				m_bCanClose = false;
			}
			else
			{
				RebuildShortList();
			}
		}

	}
}
