/*
 * Lets the user edit a list of folder paths and returns it through Paths. Load fills a sorted list
 * box from the collection and restores the last folder chosen. Add opens a folder browser and adds
 * the folder unless it is already listed, ignoring case. Delete removes the selected folder, but
 * never the default path. OK clears the collection the caller passed in, or a new one when none
 * was given, and refills it from the list box; Cancel leaves it untouched and does not save the
 * last folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;
using System.Resources;
using System.Data;

namespace Connex
{
	internal class LFConfigurePathsDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		/// <summary>
		/// Null when the constructor received null; IDOK_Click creates it in that case.
		/// </summary>
		private MyStringCollection m_Paths;
		private string m_sDefaultPath = "";
		/// <summary>
		/// Read from dialog settings in Load and saved only on OK; null or empty makes the folder
		/// browser start at m_sDefaultPath.
		/// </summary>
		private string m_sLastFolderChosen;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListBox PathsListBox;
		protected System.Windows.Forms.Button AddButton;
		protected System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LFConfigurePathsDlg(AppDesktop app, MyStringCollection Paths, string sDefaultPath)
		{
			InitializeComponent();
			m_App = app;
			m_sDefaultPath = sDefaultPath;
			if (Paths != null)
			{
				m_Paths = Paths;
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFConfigurePathsDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.AddButton = new System.Windows.Forms.Button();
			this.PathsListBox = new System.Windows.Forms.ListBox();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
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
			this.panel1.Controls.Add(this.DeleteButton);
			this.panel1.Controls.Add(this.AddButton);
			this.panel1.Name = "panel1";
			// 
			// DeleteButton
			// 
			resources.ApplyResources(this.DeleteButton, "DeleteButton");
			this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// AddButton
			// 
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.AddButton.Name = "AddButton";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// PathsListBox
			// 
			resources.ApplyResources(this.PathsListBox, "PathsListBox");
			this.PathsListBox.Name = "PathsListBox";
			this.PathsListBox.Sorted = true;
			this.PathsListBox.SelectedIndexChanged += new System.EventHandler(this.PathsListBox_SelectedIndexChanged);
			// 
			// LFConfigurePathsDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.PathsListBox);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LFConfigurePathsDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "LFConfigurePathsDlg";
			this.Load += new System.EventHandler(this.LFConfigurePathsDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LFConfigurePathsDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void LFConfigurePathsDlg_Load(object sender, System.EventArgs e)
		{
			// Caps the list font at 15 points, so a record font size of 18 is shown at 15.
			int ptSize = (int)m_App.m_Options.RecFontSize;
			if (ptSize > (int)15)
			{
				ptSize = (int)15;
			}
			PathsListBox.Font = new Font(m_App.m_Options.RecFontName, (float)ptSize);
			m_App.m_DialogSettings.GetSetting("LFConfigurePathsDlg","LastFolderChosen",ref m_sLastFolderChosen);
			if (m_Paths != null)
			{
				if (m_Paths.Count > 0)
				{
					for (int i=0; i<m_Paths.Count; i++)
					{
						PathsListBox.Items.Add(m_Paths[i]);
					}
					// Because the list box is sorted, index 0 is the alphabetically first path,
					// not necessarily m_Paths[0]; selecting it raises SelectedIndexChanged, which
					// enables Delete.
					PathsListBox.SelectedIndex = 0;
				}
			}
		}

		public MyStringCollection Paths
		{
			get
			{
				return m_Paths;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void LFConfigurePathsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this,this.Tag.ToString());
			hlpevent.Handled = true;
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			if (m_sLastFolderChosen == null || m_sLastFolderChosen == "")
			{
				folderBrowserDialog.SelectedPath = m_sDefaultPath;
			}
			else 
			{
				folderBrowserDialog.SelectedPath = m_sLastFolderChosen;
			}
			DialogResult userchoice = folderBrowserDialog.ShowDialog(this);
			if (userchoice == DialogResult.OK)
			{
				string sPath = folderBrowserDialog.SelectedPath;
				string sPath2 = "";
				bool bAlreadyExists = false;
				// Stops at the first match; both sides are lowercased, so "C:\Data" and "c:\data"
				// count as the same folder.
				for (int i=0; i<this.PathsListBox.Items.Count && bAlreadyExists == false; i++)
				{
					sPath2 = (string)PathsListBox.Items[i];
					if (sPath.ToLower() == sPath2.ToLower())
					{
						bAlreadyExists = true;
					}
				}
				if (!bAlreadyExists)
				{
					PathsListBox.Items.Add(sPath);
				}
				// Updated even when the folder was already listed, so the next browse starts
				// there.
				m_sLastFolderChosen = sPath;
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			int selIndex = PathsListBox.SelectedIndex;
			if (selIndex > -1)
			{
				// This check is exact and case-sensitive, unlike the duplicate check in
				// AddButton_Click.
				if ((string)PathsListBox.SelectedItem == m_sDefaultPath)
				{
					string sTemp = AppDesktop.m_MessageResourceMgr.GetString("LFCantDeleteDefaultPath",AppDesktop.m_ci);
					MessageBox.Show(this,sTemp,Client.app.AppName);
					return;
				}
				PathsListBox.Items.RemoveAt(selIndex);
				int newCount = PathsListBox.Items.Count;
				// Keeps a selection after removal: with 3 items, deleting index 2 leaves 2 and
				// selects index 1; deleting the only item leaves nothing selected.
				if (selIndex < newCount)
				{
					PathsListBox.SelectedIndex = selIndex;
				}
				else if (newCount > 0)
				{
					PathsListBox.SelectedIndex = newCount - 1;
				}
			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			int count = PathsListBox.Items.Count;
			if (m_Paths == null)
			{
				m_Paths = new MyStringCollection();
			}
			// Rebuilt from the list box's sorted order, so the caller gets the paths
			// alphabetically, not in their original order.
			m_Paths.Clear();
			for (int i=0; i<count; i++)
			{
				m_Paths.Add(PathsListBox.Items[i].ToString());
			}
			m_App.m_DialogSettings.SaveSetting("LFConfigurePathsDlg","LastFolderChosen",m_sLastFolderChosen);
		}

		private void PathsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Delete is usable only while a path is selected.
			if (PathsListBox.SelectedIndex > -1)
			{
				DeleteButton.Enabled = true;
			}
			else 
			{
				DeleteButton.Enabled = false;
			}
		}
	}
}
