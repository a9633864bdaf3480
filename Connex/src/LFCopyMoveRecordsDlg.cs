/*
 * Lets the user pick one local file as the target for copying or moving records, or for copying
 * batch search keys. The constructor stores the file type and the mode flags. Load sets the font,
 * window title and help topic, then LoadFileNames fills the list from the local file manager's
 * collection for that type and preselects a file. On OK, or a double-click on the list,
 * SaveSettings stores the selection under a key built from the mode and the type; the caller then
 * reads FileSelected. The local file manager button lets the user edit files and then reloads the
 * list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;
using System.Resources;
using System.Globalization;
using DataLib;

namespace Connex
{
	internal class LFCopyMoveRecordsDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		/// <summary>
		/// Chooses which file list, which default file and which settings key are used.
		/// </summary>
		private DataLib.LocalFileBase.Type m_eType;
		private bool m_bCopy;
		/// <summary>
		/// Takes precedence over m_bCopy for the title, the help topic and the settings key.
		/// </summary>
		private bool m_bBatchKeys;
		/// <summary>
		/// Set in Load from the mode; both help handlers pass it to ClientHelp.
		/// </summary>
		private string m_sHelpID = "";
		/// <summary>
		/// Replaced by the local file manager's collection in LoadFileNames; keeps its previous
		/// value if m_eType matches none of the switch cases.
		/// </summary>
		private System.Collections.Specialized.StringCollection m_Files = new System.Collections.Specialized.StringCollection();

		/// <summary>
		/// Static, so shared by every instance of this dialog; used to look up the title strings.
		/// </summary>
		private static CultureInfo CI;
		/// <summary>
		/// Static and recreated on every Load from the assembly's Connex.DialogStrings resources.
		/// </summary>
		private static ResourceManager m_DialogResourceMgr;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListBox FilesListBox;
		protected System.Windows.Forms.Button LocalFileManagerButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LFCopyMoveRecordsDlg(AppDesktop app, bool bCopy, DataLib.LocalFileBase.Type eType, bool bBatchKeys)
		{
			InitializeComponent();
			m_App = app;
			m_bCopy = bCopy;
			m_eType = eType;
			m_bBatchKeys = bBatchKeys;
			CI = AppDesktop.m_ci;
		}

		/// <summary>
		/// Sets the batch-keys flag to false and does not assign the shared CI.
		/// </summary>
		public LFCopyMoveRecordsDlg(AppDesktop app, bool bCopy, DataLib.LocalFileBase.Type eType)
		{
			InitializeComponent();
			m_App = app;
			m_bCopy = bCopy;
			m_eType = eType;
			m_bBatchKeys = false;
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFCopyMoveRecordsDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.FilesListBox = new System.Windows.Forms.ListBox();
			this.LocalFileManagerButton = new System.Windows.Forms.Button();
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
			// FilesListBox
			// 
			resources.ApplyResources(this.FilesListBox, "FilesListBox");
			this.FilesListBox.Name = "FilesListBox";
			this.FilesListBox.DoubleClick += new System.EventHandler(this.IDOK_Click);
			// 
			// LocalFileManagerButton
			// 
			resources.ApplyResources(this.LocalFileManagerButton, "LocalFileManagerButton");
			this.LocalFileManagerButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.LocalFileManagerButton.Name = "LocalFileManagerButton";
			this.LocalFileManagerButton.Click += new System.EventHandler(this.LocalFileManagerButton_Click);
			// 
			// LFCopyMoveRecordsDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.FilesListBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.LocalFileManagerButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LFCopyMoveRecordsDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "LFCopyMoveRecordsDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LFCopyMoveRecordsDlg_HelpRequested);
			this.Load += new System.EventHandler(this.LFCopyMoveRecordsDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void LFCopyMoveRecordsDlg_Load(object sender, System.EventArgs e)
		{
			// Caps the list font at 15 points, so a record font size of 20 is shown at 15.
			int ptSize = (int)m_App.m_Options.RecFontSize;
			if (ptSize > (int)15)
			{
				ptSize = (int)15;
			}
			FilesListBox.Font = new Font(m_App.m_Options.RecFontName, (float)ptSize);
			System.Reflection.Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			// path for those items located in the Connex namespace
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings",thisExe);
			// A title string is applied only when the resource returns a non-empty value;
			// otherwise the designer's title remains.
			if (this.m_bBatchKeys)
			{
				string sTemp = m_DialogResourceMgr.GetString("LFCopyMoveDlgCopyBatchKeysTitle",CI);
				if (sTemp != null && sTemp != "")
				{
					this.Text = sTemp;
				}
				// ZENDATRA batch-key copying has its own help topic; other types share
				// CopyBatchSearchKeysDlg.
				if (m_eType == LocalFileBase.Type.BibZENDATRA)
				{
					m_sHelpID = "ZENDATRACopyBatchSearchKeysDlg";
				}
				else
				{
					m_sHelpID = "CopyBatchSearchKeysDlg";
				}
			}
			else if (m_bCopy)
			{
				string sTemp = m_DialogResourceMgr.GetString("LFCopyMoveDlgCopyTitle",CI);
				if (sTemp != null && sTemp != "")
				{
					this.Text = sTemp;
				}
				// Copy mode uses the form's Tag as its help topic.
				m_sHelpID = this.Tag.ToString();
			}

			LoadFileNames();
		}

		public string FileSelected
		{
			get
			{
				// Null when nothing is selected, for example when the list is empty.
				return (string)FilesListBox.SelectedItem;
			}
		}

		private void LoadFileNames()
		{
			// Cleared first, so reloading after the local file manager does not duplicate entries.
			FilesListBox.Items.Clear();
			string sFileToSelect = "";
			string sDefault = "";
			switch(m_eType)
			{
				case DataLib.LocalFileBase.Type.Bib:
					m_Files = m_App.m_LocalFileManager.BibFiles;
					sFileToSelect = LoadLastFileChoice();
					sDefault = m_App.m_LocalFileManager.DefaultBibFile;
					break;
				case DataLib.LocalFileBase.Type.Auth:
					m_Files = m_App.m_LocalFileManager.AuthFiles;
					sFileToSelect = LoadLastFileChoice();
					sDefault = m_App.m_LocalFileManager.DefaultAuthFile;
					break;
				case DataLib.LocalFileBase.Type.BibCD:
					m_Files = m_App.m_LocalFileManager.BibCDFiles;
					sFileToSelect = LoadLastFileChoice();
					sDefault = m_App.m_LocalFileManager.DefaultBibCDFile;
					break;
				case DataLib.LocalFileBase.Type.AuthCD:
					m_Files = m_App.m_LocalFileManager.AuthCDFiles;
					sFileToSelect = LoadLastFileChoice();
					sDefault = m_App.m_LocalFileManager.DefaultAuthCDFile;
					break;
				case DataLib.LocalFileBase.Type.BibMCS:
					m_Files = m_App.m_LocalFileManager.BibMCSFiles;
					sFileToSelect = LoadLastFileChoice();
					sDefault = m_App.m_LocalFileManager.DefaultBibMCSFile;
					break;
				case DataLib.LocalFileBase.Type.BibZENDATRA:
					m_Files = m_App.m_LocalFileManager.BibZENDATRAFiles;
					sFileToSelect = LoadLastFileChoice();
					sDefault = m_App.m_LocalFileManager.DefaultBibZENDATRAFile;
					break;
			}
			// Entries keep the manager's order, since this list box is not sorted.
			for (int i=0; i<m_Files.Count; i++)
			{
				FilesListBox.Items.Add(m_Files[i]);
			}
			// Selection precedence is the last saved choice, then the default file, then the first
			// item; when a saved choice exists but is not found, index 0 is used and the default
			// is not tried.
			if (FilesListBox.Items.Count > 0)
			{
				int sel = 0;
				if (sFileToSelect != "")
				{
					// FindString matches the first item that starts with the text, ignoring case,
					// so a saved "Books" also matches "BooksOld" if that comes first.
					sel = FilesListBox.FindString(sFileToSelect,-1);
				}
				else if (sDefault != "")
				{
					sel = FilesListBox.FindString(sDefault,-1);
				}
				if (sel < 0)
				{
					sel = 0;
				}
				FilesListBox.SelectedIndex = sel;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, m_sHelpID);
		}

		private void LFCopyMoveRecordsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this,m_sHelpID);
			hlpevent.Handled = true;
		}

		private void LocalFileManagerButton_Click(object sender, System.EventArgs e)
		{
			m_App.LaunchLocalFileManager(this);
			// Reloads after the manager closes so added or removed files appear; the selection is
			// recomputed from saved settings, not from the user's earlier click.
			LoadFileNames();
		}

		/// <summary>
		/// Reads the last file chosen under a key made of the mode (BatchKeys, CopyRecords or
		/// MoveRecords) plus the file type; the CD types have no batch-keys key, so for them in
		/// batch mode it returns "".
		/// </summary>
		private string LoadLastFileChoice()
		{
			string sLastFileChosen = "";
			switch (m_eType)
			{
				case DataLib.LocalFileBase.Type.Bib:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "BatchKeysBib", ref sLastFileChosen);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "CopyRecordsBib", ref sLastFileChosen);
					}
					else
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "MoveRecordsBib", ref sLastFileChosen);
					}
					break;
				case DataLib.LocalFileBase.Type.Auth:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "BatchKeysAuth", ref sLastFileChosen);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "CopyRecordsAuth", ref sLastFileChosen);
					}
					else
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "MoveRecordsAuth", ref sLastFileChosen);
					}
					break;
				case DataLib.LocalFileBase.Type.BibCD:
					if (!m_bBatchKeys)
					{
						if (m_bCopy)
						{
							m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "CopyRecordsBibCD", ref sLastFileChosen);
						}
						else
						{
							m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "MoveRecordsBibCD", ref sLastFileChosen);
						}
					}
					break;
				case DataLib.LocalFileBase.Type.AuthCD:
					if (!m_bBatchKeys)
					{
						if (m_bCopy)
						{
							m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "CopyRecordsAuthCD", ref sLastFileChosen);
						}
						else
						{
							m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "MoveRecordsAuthCD", ref sLastFileChosen);
						}
					}
					break;
				case DataLib.LocalFileBase.Type.BibMCS:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "BatchKeysBibMCS", ref sLastFileChosen);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "CopyRecordsBibMCS", ref sLastFileChosen);
					}
					else
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "MoveRecordsBibMCS", ref sLastFileChosen);
					}
					break;
				case DataLib.LocalFileBase.Type.BibZENDATRA:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "BatchKeysBibZENDATRA", ref sLastFileChosen);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "CopyRecordsBibZENDATRA", ref sLastFileChosen);
					}
					else
					{
						m_App.m_DialogSettings.GetSetting("LFCopyMoveDlg", "MoveRecordsBibZENDATRA", ref sLastFileChosen);
					}
					break;
			}
			return sLastFileChosen;
		}

		/// <summary>
		/// Mirrors the keys read by LoadLastFileChoice and stores the selected item; the CD types
		/// in batch mode store nothing.
		/// </summary>
		private void SaveSettings()
		{
			switch (m_eType)
			{
				case DataLib.LocalFileBase.Type.Bib:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "BatchKeysBib", (string)FilesListBox.SelectedItem);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "CopyRecordsBib", (string)FilesListBox.SelectedItem);
					}
					else
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "MoveRecordsBib", (string)FilesListBox.SelectedItem);
					}
					break;
				case DataLib.LocalFileBase.Type.Auth:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "BatchKeysAuth", (string)FilesListBox.SelectedItem);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "CopyRecordsAuth", (string)FilesListBox.SelectedItem);
					}
					else
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "MoveRecordsAuth", (string)FilesListBox.SelectedItem);
					}
					break;
				case DataLib.LocalFileBase.Type.BibCD:
					if (!m_bBatchKeys)
					{
						if (m_bCopy)
						{
							m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "CopyRecordsBibCD", (string)FilesListBox.SelectedItem);
						}
						else
						{
							m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "MoveRecordsBibCD", (string)FilesListBox.SelectedItem);
						}
					}
					break;
				case DataLib.LocalFileBase.Type.AuthCD:
					if (!m_bBatchKeys)
					{
						if (m_bCopy)
						{
							m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "CopyRecordsAuthCD", (string)FilesListBox.SelectedItem);
						}
						else
						{
							m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "MoveRecordsAuthCD", (string)FilesListBox.SelectedItem);
						}
					}
					break;
				case DataLib.LocalFileBase.Type.BibMCS:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "BatchKeysBibMCS", (string)FilesListBox.SelectedItem);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "CopyRecordsBibMCS", (string)FilesListBox.SelectedItem);
					}
					else
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "MoveRecordsBibMCS", (string)FilesListBox.SelectedItem);
					}
					break;
				case DataLib.LocalFileBase.Type.BibZENDATRA:
					if (m_bBatchKeys)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "BatchKeysBibZENDATRA", (string)FilesListBox.SelectedItem);
					}
					else if (m_bCopy)
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "CopyRecordsBibZENDATRA", (string)FilesListBox.SelectedItem);
					}
					else
					{
						m_App.m_DialogSettings.SaveSetting("LFCopyMoveDlg", "MoveRecordsBibZENDATRA", (string)FilesListBox.SelectedItem);
					}
					break;
			}
		}

		/// <summary>
		/// Also handles a double-click on the list; that path only saves the choice, since the
		/// dialog result comes from the IDOK button itself.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}
	}
}
