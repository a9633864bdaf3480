/*
 * Shows each entry of a caller-supplied hashtable of UtilityLib.IndexDetails in a sorted checklist
 * and lets the user tick which belong in the short list. Entries whose IncludeInShortList flag is
 * set start checked. The hashtable is shared with the caller: its flags are read into the list on
 * Load and written back onto the same IndexDetails objects only when OK is clicked. Afterwards the
 * caller reads the result through IndexDetails or CheckedUserLabels. Cancel leaves the flags
 * untouched.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// the Choose Shortlist dialog
	/// </summary>
	internal class IndexListsChooseShortListDlg : System.Windows.Forms.Form
	{
		private System.Collections.Hashtable m_htIndexDetails; 
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckedListBox AllIndexesCheckListBox;
		private System.Windows.Forms.Label MainLabel;
		private System.ComponentModel.Container components = null;

		public IndexListsChooseShortListDlg(System.Collections.Hashtable htIndexDetails)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The reference is stored, not copied, so the flag changes made by UpdateHashtable are
			// seen through the caller's own table.
			m_htIndexDetails = htIndexDetails;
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
		/// Required method for Designer support: do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexListsChooseShortListDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.AllIndexesCheckListBox = new System.Windows.Forms.CheckedListBox();
			this.MainLabel = new System.Windows.Forms.Label();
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
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Name = "panel1";
			// 
			// AllIndexesCheckListBox
			// 
			resources.ApplyResources(this.AllIndexesCheckListBox, "AllIndexesCheckListBox");
			this.AllIndexesCheckListBox.CheckOnClick = true;
			this.AllIndexesCheckListBox.Name = "AllIndexesCheckListBox";
			this.AllIndexesCheckListBox.Sorted = true;
			this.AllIndexesCheckListBox.Tag = "AllIndexesCheckListBox";
			// 
			// MainLabel
			// 
			resources.ApplyResources(this.MainLabel, "MainLabel");
			this.MainLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.MainLabel.Name = "MainLabel";
			this.MainLabel.Tag = "SettingsText";
			// 
			// IndexListsChooseShortListDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.MainLabel);
			this.Controls.Add(this.AllIndexesCheckListBox);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IndexListsChooseShortListDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "IndexListsChooseShortListDlg";
			this.Load += new System.EventHandler(this.IndexListsChooseShortListDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(IndexListsChooseShortListDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void IndexListsChooseShortListDlg_Load(object sender, System.EventArgs e)
		{
			// Runs when the form is first shown, before the user can check anything.
			LoadIndexes();
		}

		public System.Collections.Hashtable IndexDetails
		{
			get
			{
				return m_htIndexDetails;
			}
		}

		public System.Collections.Specialized.StringCollection CheckedUserLabels
		{
			get
			{
				System.Collections.Specialized.StringCollection 
					sc = new System.Collections.Specialized.StringCollection();

				string strLabel = "";
				string strIndex = "";

				// Each item's text is a DisplayName, which is looked up as a hashtable key.
				// Checked items with no matching key are skipped. Labels come back in the list's
				// sorted order and may repeat, since UserLabel need not be unique.
				foreach (Object obj in AllIndexesCheckListBox.CheckedItems)
				{
					strIndex = obj.ToString();
					
					if (m_htIndexDetails.ContainsKey(strIndex))
					{
						strLabel = ((UtilityLib.IndexDetails)m_htIndexDetails[strIndex]).UserLabel;
						sc.Add(strLabel);
					}
				}

				return sc;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString());
		}
		private void IndexListsChooseShortListDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString());
			hlpevent.Handled = true;
		}

		private void LoadIndexes()
		{
			bool bCheck = false;
			
			try
			{
				System.Collections.IDictionaryEnumerator en = m_htIndexDetails.GetEnumerator();
				UtilityLib.IndexDetails IndexDets = null;

				while (en.MoveNext())
				{
					bCheck = false;

					IndexDets = ((UtilityLib.IndexDetails)en.Value);
					
					// An entry starts checked only when its IncludeInShortList flag is set.
					if ((IndexDets != null) && (IndexDets.IncludeInShortList))
					{
						bCheck = true;
					}

					// the displayname is the unqualified UtilityLib.IndexDetails key
					AllIndexesCheckListBox.Items.Add(IndexDets.DisplayName, bCheck);
				}

			}
			catch
			{

			}
		}

		// cannot iterate through hashtable when using enumerator, because
		// the collection cannot be modified
		// instead, use the checkedlistbox collection to update the flag in the hashtable
		private void UpdateHashtable()
		{
			try
			{
				System.Collections.IDictionaryEnumerator en = m_htIndexDetails.GetEnumerator();
				UtilityLib.IndexDetails IndexDets = null;

				// reset index
				int index = 0;

				// iterate through hashtable, resetting flag in hashtable
				// using .FindStringExact to get index from listbox
				while (en.MoveNext())
				{
					IndexDets = ((UtilityLib.IndexDetails)en.Value);
					
					if (IndexDets != null)
					{
						
						// find item checkedlistbox
						// (UserLabel may not be unique and hence can't be used to find the item)
						index = AllIndexesCheckListBox.FindStringExact(IndexDets.DisplayName);

						if (index >= 0)
						{
							// set hashtable flag
							IndexDets.IncludeInShortList = AllIndexesCheckListBox.GetItemChecked(index);
						}
						else
						{
							// An entry with no matching list item is taken out of the short list.
							IndexDets.IncludeInShortList = false;
						}

					}
		
				}
			}
			catch
			{

			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// IDOK has DialogResult.OK, so the form closes after this handler returns. The flags
			// are written back only on this path.
			UpdateHashtable();
		}

	}

}
