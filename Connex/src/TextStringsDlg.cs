using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Specialized;
using Microsoft.Win32;
using UtilityLib;
using KeymapsLib;

namespace Connex
{
	/// <summary>
	/// The dialog that the client users to maintain the collection of text strings
	/// </summary>
	internal class TextStringsDlg: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button ModifyButton;
		private System.Windows.Forms.ColumnHeader DescriptionHeader;
		private System.Windows.Forms.ColumnHeader KeystrokeHeader;
		private System.Windows.Forms.ColumnHeader TextHeader;
		private System.Windows.Forms.ListView StringsListView;
		private System.Windows.Forms.Button KeymapsButton;
		private System.Windows.Forms.Button UserToolsButton;
		private System.Windows.Forms.Button PrintButton;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.Button ImportButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog;

		private System.ComponentModel.Container components = null;

		// ini file for storing the text strings
		static private ProfileSettings m_ProfileSettings = null;

		// name of section in the ini files
		static private string m_sSectionName = "TextStrings";

		// the name of the font that should be used when displaying text strings (null if none specified)
		private string m_sFontName;

		private AppDesktop m_app;

		private StringCollection m_scPrintStrings = new StringCollection();
		private int m_nPrintPageCount;
		private Font m_printFont;
		private string m_sImportPath; // last path of import file

		public TextStringsDlg(AppDesktop app, string sFontName, string sTextStringsPath)
		{
			InitializeComponent();

			m_app = app;

			m_sFontName = sFontName;

			// The profile is static, so each new dialog repoints it at sTextStringsPath for every
			// instance. GetStringValue and GetAllStrings open their own copy instead.
			m_ProfileSettings = new ProfileSettings(sTextStringsPath);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <param name="sDescription">The unique name to retrieve the text string</param>
		/// <returns>the text string for the <paramref name="sDescription"/></returns>
		static public string GetStringValue(string sDescription, string sTextStringsPath)
		{
			string sText = "";

			ProfileSettings ctrl = new ProfileSettings(sTextStringsPath);
			if (ctrl != null)
			{
				sText = ctrl.GetSetting(m_sSectionName, sDescription);
			}

			return sText;
		}

		/// <returns>A Hashtable containing all the strings by name</returns>
		static public Hashtable GetAllStrings(string sTextStringsPath)
		{
			Hashtable hashMacros = null;

			ProfileSettings ctrl = new ProfileSettings(sTextStringsPath);
			if (ctrl != null)
			{
				hashMacros = new Hashtable();
				string sValue = null;
				StringCollection sc = ctrl.AllKeysInSection(m_sSectionName);
				if (sc != null)
				{
					foreach (string sItem in sc)
					{
						// retrieve the corresponding value and add to the hashtable
						if (sItem != null && ctrl.DoesElementExist(m_sSectionName, sItem))
						{
							sValue = ctrl.GetSetting(m_sSectionName, sItem);
							if (sValue != null)
							{
								// Hashtable.Add throws ArgumentException if AllKeysInSection lists
								// a key twice.
								hashMacros.Add(sItem, sValue);
							}
						}
					}
				}
			}
			return hashMacros;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is called from within the constructor to
		/// initialize the form.
		/// WARNING: Do not modify the contents of this method with the
		/// code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextStringsDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.ImportButton = new System.Windows.Forms.Button();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.PrintButton = new System.Windows.Forms.Button();
			this.UserToolsButton = new System.Windows.Forms.Button();
			this.KeymapsButton = new System.Windows.Forms.Button();
			this.ModifyButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.AddButton = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.StringsListView = new System.Windows.Forms.ListView();
			this.DescriptionHeader = new System.Windows.Forms.ColumnHeader();
			this.TextHeader = new System.Windows.Forms.ColumnHeader();
			this.KeystrokeHeader = new System.Windows.Forms.ColumnHeader();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.ImportButton);
			this.panel1.Controls.Add(this.ApplyButton);
			this.panel1.Controls.Add(this.PrintButton);
			this.panel1.Controls.Add(this.UserToolsButton);
			this.panel1.Controls.Add(this.KeymapsButton);
			this.panel1.Controls.Add(this.ModifyButton);
			this.panel1.Controls.Add(this.DeleteButton);
			this.panel1.Controls.Add(this.AddButton);
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// ImportButton
			// 
			this.ImportButton.AccessibleDescription = null;
			resources.ApplyResources(this.ImportButton, "ImportButton");
			this.ImportButton.BackgroundImage = null;
			this.ImportButton.Font = null;
			this.ImportButton.Name = "ImportButton";
			this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
			// 
			// ApplyButton
			// 
			this.ApplyButton.AccessibleDescription = null;
			resources.ApplyResources(this.ApplyButton, "ApplyButton");
			this.ApplyButton.BackgroundImage = null;
			this.ApplyButton.Font = null;
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// PrintButton
			// 
			this.PrintButton.AccessibleDescription = null;
			resources.ApplyResources(this.PrintButton, "PrintButton");
			this.PrintButton.BackgroundImage = null;
			this.PrintButton.Font = null;
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// UserToolsButton
			// 
			this.UserToolsButton.AccessibleDescription = null;
			resources.ApplyResources(this.UserToolsButton, "UserToolsButton");
			this.UserToolsButton.BackgroundImage = null;
			this.UserToolsButton.Font = null;
			this.UserToolsButton.Name = "UserToolsButton";
			this.UserToolsButton.Click += new System.EventHandler(this.UserToolsButton_Click);
			// 
			// KeymapsButton
			// 
			this.KeymapsButton.AccessibleDescription = null;
			resources.ApplyResources(this.KeymapsButton, "KeymapsButton");
			this.KeymapsButton.BackgroundImage = null;
			this.KeymapsButton.Font = null;
			this.KeymapsButton.Name = "KeymapsButton";
			this.KeymapsButton.Click += new System.EventHandler(this.KeymapsButton_Click);
			// 
			// ModifyButton
			// 
			this.ModifyButton.AccessibleDescription = null;
			resources.ApplyResources(this.ModifyButton, "ModifyButton");
			this.ModifyButton.BackgroundImage = null;
			this.ModifyButton.Font = null;
			this.ModifyButton.Name = "ModifyButton";
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.AccessibleDescription = null;
			resources.ApplyResources(this.DeleteButton, "DeleteButton");
			this.DeleteButton.BackgroundImage = null;
			this.DeleteButton.Font = null;
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// AddButton
			// 
			this.AddButton.AccessibleDescription = null;
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.BackgroundImage = null;
			this.AddButton.Font = null;
			this.AddButton.Name = "AddButton";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// IDHELP
			// 
			this.IDHELP.AccessibleDescription = null;
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.BackgroundImage = null;
			this.IDHELP.Font = null;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TextStringsDlg_HelpRequested);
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
			// label3
			// 
			this.label3.AccessibleDescription = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// StringsListView
			// 
			this.StringsListView.AccessibleDescription = null;
			this.StringsListView.AccessibleName = null;
			resources.ApplyResources(this.StringsListView, "StringsListView");
			this.StringsListView.AutoArrange = false;
			this.StringsListView.BackgroundImage = null;
			this.StringsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.DescriptionHeader,
																								 this.TextHeader,
																								 this.KeystrokeHeader});
			this.StringsListView.FullRowSelect = true;
			this.StringsListView.HideSelection = false;
			this.StringsListView.MultiSelect = false;
			this.StringsListView.Name = "StringsListView";
			this.StringsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.StringsListView.UseCompatibleStateImageBehavior = false;
			this.StringsListView.View = System.Windows.Forms.View.Details;
			this.StringsListView.DoubleClick += new System.EventHandler(this.StringsListView_DoubleClick);
			this.StringsListView.SelectedIndexChanged += new System.EventHandler(this.StringsListView_SelectedIndexChanged);
			this.StringsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.StringsListView_ColumnClick);
			// 
			// DescriptionHeader
			// 
			resources.ApplyResources(this.DescriptionHeader, "DescriptionHeader");
			// 
			// TextHeader
			// 
			resources.ApplyResources(this.TextHeader, "TextHeader");
			// 
			// KeystrokeHeader
			// 
			resources.ApplyResources(this.KeystrokeHeader, "KeystrokeHeader");
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// TextStringsDlg
			// 
			this.AcceptButton = this.IDCANCEL;
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.StringsListView);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextStringsDlg";
			this.ShowInTaskbar = false;
			this.Tag = "TextStringsDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TextStringsDlg_HelpRequested);
			this.Load += new System.EventHandler(this.TextStringsDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The help topic key is the Tag set in InitializeComponent.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString()); // Call help
		}

		private void TextStringsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString()); // Call help
			hlpevent.Handled = true;
		}


		private void AddButton_Click(object sender, System.EventArgs e)
		{
			TextStringsAddModifyDlg dlg = new TextStringsAddModifyDlg(StringsListView, m_sFontName, false);

			// The new row has only name and text columns, so the keystroke checks in ModifyString
			// and DeleteSelectedItem find no assignments for it.
			if (dlg.ShowDialog(this) == DialogResult.OK && StringsListView.Items != null)
			{
				// Add the name, text and keymapping to the list control
				ListViewItem item = new ListViewItem(new string[] {dlg.Description, dlg.StringText});
				StringsListView.Items.Add(item);

				// Select the new item
				item.Selected = true;

				// The string is saved under the description, the same name DeleteSelectedItem uses
				// to remove the profile entry.
				m_ProfileSettings.SaveSetting(m_sSectionName,dlg.Description,dlg.StringText);
			}

			EnableButtons();
		}

		/// <summary>
		/// modifies one of the text strings
		/// </summary>
		private void ModifyString()
		{
			TextStringsAddModifyDlg dlg = new TextStringsAddModifyDlg(StringsListView, m_sFontName, true);

			ListView.SelectedListViewItemCollection selected = StringsListView.SelectedItems;
			if (selected == null || selected.Count == 0)
				return;

			ListViewItem item = selected[0];
			if (item == null)
				return;

			if (item.SubItems != null && item.SubItems.Count >= 2)
			{
				dlg.Description = item.SubItems[0].Text;
				dlg.StringText = item.SubItems[1].Text;
			}

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// remove unused keymapping
				string sKeystroke = null;
				// The old row's keys and user tools move to the new description before the row is
				// deleted. ReadInStrings joined the entries with ", ", so Split leaves leading
				// spaces.
				if (item.SubItems.Count > 2 && item.SubItems[2] != null)
				{
					sKeystroke = item.SubItems[2].Text;

					if (sKeystroke != null)
					{
						string[] sKeystrokeList = sKeystroke.Split(',');
						if (sKeystrokeList != null)
						{
							string sUserTool = AppDesktop.m_MessageResourceMgr.GetString("ToolSpace",AppDesktop.m_ci);
							for (int ii = 0; ii < sKeystrokeList.Length; ii++)
							{
								// Entries starting with the ToolSpace text are user tools; all
								// other entries are keymap keys.
								if (!sKeystrokeList[ii].Trim().StartsWith(sUserTool))
								{
									// normal keystroke
									m_app.m_Keymaps.DefKeymap.RemoveKey(sKeystrokeList[ii].Trim());
									m_app.m_Keymaps.DefKeymap.AssignKey(sKeystrokeList[ii].Trim(),"Text",dlg.Description);
									m_app.m_Keymaps.DefKeymap.SaveKeyDefinition();
								}
								else
								{
									// user tool assignment
									int nUserTool = int.Parse(sKeystrokeList[ii].Trim().Substring(sUserTool.Length)) - 1;
									m_app.UserTools[nUserTool] = new UserToolDefinition(Keymaps.Type.eText,dlg.Description,null,nUserTool + 1);
								}
							}
						}
					}
				}

				// The old profile entry is deleted before the new one is saved, so an unchanged
				// description is not lost. The row must still be selected. Passing false keeps the
				// keys just reassigned.
				DeleteSelectedItem(false);

				if (StringsListView.Items != null)
				{
					// Add the name, text and keymapping to the list control
					if (sKeystroke == null)
						sKeystroke = " ";
					ListViewItem item2 = new ListViewItem(new string[] {dlg.Description, dlg.StringText, sKeystroke });
					StringsListView.Items.Add(item2);

					// Select the new item
					item2.Selected = true;

					m_ProfileSettings.SaveSetting(m_sSectionName,dlg.Description,dlg.StringText);
				}
			}
		}

		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			this.ModifyString();
		}

		/// <summary>
		/// Only these four buttons depend on the selection. Apply checks the selection itself.
		/// </summary>
		private void EnableButtons()
		{
			// Enable/Disable the cmd buttons according to whether there is a selected item in the entry list
			ListView.SelectedListViewItemCollection items = StringsListView.SelectedItems;
			if (items == null || items.Count == 0)
			{
				ModifyButton.Enabled = false;
				DeleteButton.Enabled = false;
				KeymapsButton.Enabled = false;
				UserToolsButton.Enabled = false;
			}
			else
			{
				ModifyButton.Enabled = true;
				DeleteButton.Enabled = true;
				KeymapsButton.Enabled = true;
				UserToolsButton.Enabled = true;
			}
		}

		/// <summary>
		/// deletes the selected entry -- if found -- from the list control
		/// </summary>
		private void DeleteSelectedItem(bool bDeleteKeymapUserTool)
		{
			ListView.SelectedListViewItemCollection items = StringsListView.SelectedItems;
			if (items == null || items.Count <= 0)
				return;

			ListViewItem item = items[0];
			// The index is taken before removal, so the row that moves into this position can be
			// selected next.
			int nItemIndex = StringsListView.Items.IndexOf(item); // item index will be before we delete that item

			if (item != null)
			{
				// Delete the entry from ProfileSetting
				m_ProfileSettings.DeleteElement(m_sSectionName,item.SubItems[0].Text);

				// remove unused keymapping
				if (bDeleteKeymapUserTool)
				{
					if (item.SubItems.Count > 2 && item.SubItems[2] != null)
					{
						string sKeystroke = item.SubItems[2].Text;

						if (sKeystroke != null)
						{
							string[] sKeystrokeList = sKeystroke.Split(',');
							if (sKeystrokeList != null)
							{
								string sUserTool = AppDesktop.m_MessageResourceMgr.GetString("ToolSpace",AppDesktop.m_ci);
								for (int ii = 0; ii < sKeystrokeList.Length; ii++)
								{
									if (!sKeystrokeList[ii].Trim().StartsWith(sUserTool))
									{
										m_app.m_Keymaps.DefKeymap.RemoveKey(sKeystrokeList[ii].Trim());
									}
									else
									{
										string sUserToolIndex = sKeystrokeList[ii].Trim().Substring(sUserTool.Length);
										// Clearing the slot frees the user tool. The 1-based
										// number rule from ModifyString applies here too.
										m_app.UserTools[int.Parse(sUserToolIndex) - 1] = null;
									}
								}
							}
						}
					}
				}
				// This runs on every deletion, including the modify path where
				// bDeleteKeymapUserTool is false.
				m_app.m_Keymaps.DefKeymap.SaveKeyDefinition();
			}

			// Delete the item from the list control
			item.Remove();

			// Set the selection of the next item, previous item if deleted item was last, nothing if it is empty
			if (nItemIndex != -1 && StringsListView.Items.Count >= 1)
			{
				// Deleting index 4 of 5 rows leaves 4, so Min picks 3, the new last row. Deleting
				// index 1 selects the row that was at 2.
				nItemIndex = Math.Min(nItemIndex, StringsListView.Items.Count - 1);
				nItemIndex = Math.Max(nItemIndex, 0);
				StringsListView.Items[nItemIndex].Selected = true;
			}
			
			EnableButtons();
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// Get verification from the user
			string sMsg = AppDesktop.m_MessageResourceMgr.GetString("TextStringsConfirmDelete",AppDesktop.m_ci);
			if (MessageBox.Show(this,sMsg,Client.app.AppName,MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				DeleteSelectedItem(true);
			}

			EnableButtons();
		}

		private void StringsListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Read in all the strings from the profile settings to our setting
		/// </summary>
		private void ReadInStrings()
		{
			StringsListView.Items.Clear();

			StringCollection sKeyName = m_ProfileSettings.AllKeysInSection(m_sSectionName);
			if (sKeyName != null)
			{
				int ii = 0;
				// transfer the text strings from the profile settings to our local array
				for(ii = 0; ii<sKeyName.Count; ii++)
				{
					// The keystroke column starts as " ". Each key is appended as ", key", then
					// Substring(3) drops the leading " , ". Keys F2 and F3 give " , F2, F3", which
					// becomes "F2, F3". With no keys it stays " ", of length 1.
					string sKeystroke = " ";
					string sText = m_ProfileSettings.GetSetting(m_sSectionName, sKeyName[ii]);

					// find the mapped keyboard key(s)
					if (m_app.m_Keymaps != null)
					{
						StringCollection sc = new StringCollection();
						m_app.m_Keymaps.DefKeymap.FindMapping(Keymaps.m_sString, sKeyName[ii], ref sc);
						if (sc != null)
						{
							foreach (string sKey in sc)
							{
								sKeystroke = sKeystroke + ", " + sKey;
							}

							if (sKeystroke.Length > 3)
								sKeystroke = sKeystroke.Substring(3);
						}
					}

					// find if this string is assigned to a user tool
					string sUserTool = AppDesktop.m_MessageResourceMgr.GetString("ToolSpace",AppDesktop.m_ci); // the text that is put before the user tool number on the user tools button
					for (int ll = 0; ll < m_app.UserTools.Length; ll++)
					{
						UserToolDefinition userTool = m_app.UserTools[ll];
						if (userTool != null && sKeyName[ii] == userTool.Definition)
						{
							// Length > 1 means keys were found and a separator is needed.
							// Otherwise the tool name follows the placeholder space, which
							// ModifyString and DeleteSelectedItem remove with Trim.
							if (sKeystroke.Length > 1)
								sKeystroke = sKeystroke + ", ";
							sKeystroke = sKeystroke + sUserTool + (ll + 1);
						}
					}

					// display \n as one display line
					sText = sText.Replace("\n", @"\n");

					// Add the items to the list
					ListViewItem item = new ListViewItem(new string[] {sKeyName[ii], sText, sKeystroke});
					StringsListView.Items.Add(item);
				}

				if (StringsListView.Items.Count >= 1)
					StringsListView.Items[0].Selected = true;	// Select the first item
			}
		}

		private void TextStringsDlg_Load(object sender, System.EventArgs e)
		{
			// reset the font
			if (m_sFontName != null && StringsListView.Font != null)
				StringsListView.Font = new Font(m_sFontName, (float) StringsListView.Font.Size);

			this.ReadInStrings();

			this.EnableButtons();	// initial enable/disable the buttons

			// The sorter is set after loading, and assigning ListViewItemSorter sorts the list at
			// once.
			StringsListView.ListViewItemSorter = new ListViewItemComparer();
		}

		private void StringsListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Each header click flips the direction, even when a different column is clicked.
			if (StringsListView.Sorting == SortOrder.Ascending)
				StringsListView.Sorting = SortOrder.Descending;
			else
				StringsListView.Sorting = SortOrder.Ascending;

			StringsListView.ListViewItemSorter = new ListViewItemComparer(e.Column);

			StringsListView.Sort();
		}

		/// <summary>
		/// Allows the user to associate keystrokes with the currently selected text string
		/// </summary>
		private void KeymapsButton_Click(object sender, System.EventArgs e)
		{
			if (m_app != null)
			{
				KeymapsDlg keymapDlg = new KeymapsDlg(m_app.m_Options, m_app.m_Keymaps, m_app);
				keymapDlg.ShowDialog(this);
				// Reloading rebuilds the keystroke column and reselects the first row.
				this.ReadInStrings(); // reload, may have changed
			}

			this.EnableButtons();
		}

		/// <summary>
		/// Allows the user to assign the currently selected text string to a user tool
		/// </summary>
		private void UserToolsButton_Click(object sender, System.EventArgs e)
		{
			if (m_app != null)
			{
				UserToolsAssignDlg userToolsDlg = new UserToolsAssignDlg(m_app.m_Options, m_app.UserTools, m_app.m_Keymaps, m_app);
				userToolsDlg.ShowDialog(this);
				this.ReadInStrings(); // reload, may have changed
			}

			this.EnableButtons();
		}

		// allow modify dialog using the mouse
		private void StringsListView_DoubleClick(object sender, System.EventArgs e)
		{
			this.ModifyString();
		}

		private void PrintButton_Click(object sender, System.EventArgs e)
		{
			string szDefaultPrinter = "";
			// This is reset for each job because PrintDocument_PrintPage uses it to find the first
			// line of the page.
			m_nPrintPageCount = 0;

			try
			{
				if (m_app != null)
				{
					// Print the text strings list based on app options
					m_printFont = new Font(m_app.m_Options.RecFontName, (float)m_app.m_Options.RecFontSize);
					szDefaultPrinter = m_app.m_Options.PrintingPageDefaultPrinter;
				}
				else	// if no app use default values
				{
					m_printFont = new Font("Arial", 10);
				}

				PrintDocument printDocument = new PrintDocument();
				printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage); 

				// if the printer is defined
				if (szDefaultPrinter != null && szDefaultPrinter.Length > 0)
					printDocument.PrinterSettings.PrinterName = szDefaultPrinter;

				// The lines are built just before Print, because PrintPage reads m_scPrintStrings
				// rather than the list.
				CreatePrintStrings();

				printDocument.Print();
			}	
			catch (System.Exception exc)
			{
				MessageBox.Show(this,exc.Message,Client.app.AppName);
			}
		}


		/// <summary>
		/// Create the string collection to print based on the list box text strings
		/// </summary>
		private void CreatePrintStrings()
		{
			m_scPrintStrings.Clear();
			string sText = "";

			// Each row becomes a name line, one line per \n segment of the text, a keystroke line,
			// then a separator. Missing columns become "\r\n", so every row still yields its
			// lines.
			foreach (ListViewItem item in StringsListView.Items)
			{
				// build a string collection for printing.  Text string name and keystroke assignment are on
				// one line, the actual text string is displayed character-for-character on the next line
				if (item != null)
				{
					if (item.SubItems != null)
					{
						if (item.SubItems.Count > 0 && item.SubItems[0] != null)
							m_scPrintStrings.Add(item.SubItems[0].Text);
						else
							m_scPrintStrings.Add("\r\n");

						if (item.SubItems.Count > 1 && item.SubItems[1] != null)
						{
							// we need to break the text string on the '\n' characters to form a multi-lined text
							sText = item.SubItems[1].Text;
							int iCurrIndex = sText.IndexOf(@"\n");
							int iPrevIndex = 0;
							if (iCurrIndex != -1)
							{
								while (iCurrIndex != -1)
								{
									m_scPrintStrings.Add(sText.Substring(iPrevIndex, iCurrIndex - iPrevIndex));
									// Skip both characters of the \n marker. For "ab\ncd", "ab" is
									// added and the search resumes at 4. Nothing more is found, so
									// "cd" is added after the loop.
									iPrevIndex = iCurrIndex + 2;
									iCurrIndex = iPrevIndex;
									iCurrIndex = sText.IndexOf(@"\n", iPrevIndex);
								}
								// last section of text string after the last \n
								m_scPrintStrings.Add(sText.Substring(iPrevIndex));
							}
							else
								m_scPrintStrings.Add(item.SubItems[1].Text);
						}
						else
							m_scPrintStrings.Add("\r\n");

						if (item.SubItems.Count > 2 && item.SubItems[2] != null)
							m_scPrintStrings.Add(item.SubItems[2].Text);
						else
							m_scPrintStrings.Add("\r\n");
					}

					m_scPrintStrings.Add("-----------------------------------------------\r\n"); // seperator line
				}
			}
		}


		/// <summary>
		/// This is the handler that actually prints the report
		/// </summary>
		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs ev)
		{
			int nPageLines = 0;			// number of lines fit in one page
			float fLinesPos = 0;		// the current y pos to print the line
			int ii = 0;
			int iNumLines = m_scPrintStrings.Count; //  total number of lines to print

			// figure out the start point on x, y axis to print
			float xStart = ev.MarginBounds.Left;
			float yStart = ev.MarginBounds.Top;

			// figure out the number of lines that fit in one page
			nPageLines = (int) (ev.MarginBounds.Height / m_printFont.GetHeight(ev.Graphics));

			// Page p prints from line p*nPageLines on. 120 lines at 50 per page print as 0-49,
			// 50-99 and 100-119.
			for ( ; ii < nPageLines && m_nPrintPageCount*nPageLines + ii < m_scPrintStrings.Count; ii++)
			{
				fLinesPos = yStart + (ii * m_printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString(m_scPrintStrings[m_nPrintPageCount*nPageLines + ii], m_printFont,
					Brushes.Black, xStart, fLinesPos, new StringFormat());
			}

			// Continue to print as long as there are more lines to print
			if (m_nPrintPageCount*nPageLines + ii  < iNumLines)
			{
				m_nPrintPageCount++;
				ev.HasMorePages = true;
			}
			else
				ev.HasMorePages = false;
		}

		/// <summary>
		/// Sends the currently highlighted text string to the active record tab
		/// </summary>
		private void ApplyButton_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = StringsListView.SelectedItems;
			if (items == null || items.Count == 0)
				return;

			ListViewItem item = items[0];
			if (item == null)
				return;

			if (item.SubItems != null && item.SubItems.Count >= 2)
			{
				string sText = item.SubItems[1].Text;
				// For rows loaded by ReadInStrings, this text carries line breaks in the
				// two-character \n form.
				m_app.ApplyTextString(sText);
			}
		}

		/// <summary>
		/// Allows the user to select a file on their computer (usually an RLIN21 macro file)
		/// containing text strings.  Imports the text strings into this dialog's string collection
		/// </summary>
		private void ImportButton_Click(object sender, System.EventArgs e)
		{
			StreamReader strRdr = null;

			try
			{
				
				openFileDialog.Title = AppDesktop.m_MessageResourceMgr.GetString("ImportTextStrings",AppDesktop.m_ci);
				openFileDialog.Filter = "RLIN21 text macro files (*.ma9)|*.ma9|All files (*.*)|*.*";
				// The path is remembered per dialog instance only. On the first import it is null,
				// and the file dialog uses its own default folder.
				openFileDialog.InitialDirectory = m_sImportPath;
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					string szSrcFile = openFileDialog.FileName;
					if (szSrcFile != null && szSrcFile != "")
					{
						// Save the path
						m_sImportPath = Path.GetDirectoryName(szSrcFile);

						using(strRdr = new StreamReader(szSrcFile))
						{
							string sLine = "";
							string sDesc = null;
							string sText = null;

							while ((sLine = strRdr.ReadLine()) != null)
							{
								sLine = sLine.Trim();
								// Accepted lines look like "X*Desc=Greeting*Text=Hello". *Desc=
								// must not start the trimmed line, and *Text= must follow it. That
								// line gives description "Greeting" and text "Hello"; other lines
								// are skipped.
								int iDescIndex = sLine.IndexOf("*Desc=");
								int iTextIndex = sLine.IndexOf("*Text=");
								if (iDescIndex > 0 && iTextIndex > iDescIndex)
								{
									sDesc = sLine.Substring(iDescIndex + ("*Desc=").Length, iTextIndex - iDescIndex - ("*Desc=").Length);
									sText = sLine.Substring(iTextIndex + ("*Text=").Length);

									// replace any existing match, and add a new one
									m_ProfileSettings.SaveSetting(m_sSectionName,sDesc,sText);
								}
							}

							// Refresh the UI list again since we have new strings
							this.ReadInStrings();
						}

						// delete the import file if the user wishes
						string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportFileDelete",AppDesktop.m_ci);
						// This is asked after the using block has closed the reader, so the file
						// is not open when deleted. No is the default button.
						if (MessageBox.Show(this, sMsg, Client.app.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
							File.Delete(szSrcFile);
					}
				}
			}

			catch (System.Exception exc)
			{
				Utility.DisplayExceptionMsg(exc,this,m_app.AppName,null);
			}

			finally
			{
				if (strRdr != null)
					strRdr.Close();
			}
		}
	}
}
