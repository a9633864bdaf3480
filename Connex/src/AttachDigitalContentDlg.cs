using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using DataLib;
using Remoting;

namespace Connex
{
	/// <summary>
	/// Attach digital content to a record: the files to upload and the CONTENTdm collection they
	/// go to. OK gives the list as UploadInfo (an empty list removes the attachments).
	/// </summary>
	internal class AttachDigitalContentDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private CONTENTdmCollections m_Collections;
		private long m_lRecordNumber;
		private Db.UploadContentInfo[] m_UploadInfo;
		private ListView FilesListView;
		private Button AddButton;
		private Button RemoveButton;
		private ComboBox CollectionComboBox;

		public AttachDigitalContentDlg(AppDesktop app, Db.UploadContentInfo[] uploadInfo, CONTENTdmCollections collections, long lRecordNumber)
		{
			m_App = app;
			m_UploadInfo = uploadInfo;
			m_Collections = collections;
			m_lRecordNumber = lRecordNumber;
			InitializeComponent();
			if (m_Collections != null && m_Collections.collections != null)
			{
				foreach (CONTENTdmCollections.Collection c in m_Collections.collections)
					CollectionComboBox.Items.Add(c.sName);
				if (CollectionComboBox.Items.Count > 0)
					CollectionComboBox.SelectedIndex = 0;
			}
			if (m_UploadInfo != null)
			{
				foreach (Db.UploadContentInfo info in m_UploadInfo)
				{
					AddItem(info);
					if (info.sCollection != null && CollectionComboBox.Items.Contains(info.sCollection))
						CollectionComboBox.SelectedItem = info.sCollection;
				}
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Attach Digital Content");
			this.Name = "AttachDigitalContentDlg";
			int y = 12;
			CollectionComboBox = DlgLayout.AddRow(this, "Collection:", DlgLayout.DropList(), ref y);
			FilesListView = new ListView();
			FilesListView.View = View.Details;
			FilesListView.FullRowSelect = true;
			FilesListView.Columns.Add("File", 330);
			FilesListView.Columns.Add("Size", 110);
			DlgLayout.AddWide(this, FilesListView, ref y, 160);
			AddButton = new Button();
			AddButton.Text = "Add...";
			AddButton.Size = new System.Drawing.Size(75, 23);
			AddButton.Location = new System.Drawing.Point(DlgLayout.LabelX, y);
			RemoveButton = new Button();
			RemoveButton.Text = "Remove";
			RemoveButton.Size = new System.Drawing.Size(75, 23);
			RemoveButton.Location = new System.Drawing.Point(DlgLayout.LabelX + 85, y);
			this.Controls.Add(AddButton);
			this.Controls.Add(RemoveButton);
			AddButton.Click += new EventHandler(AddButton_Click);
			RemoveButton.Click += new EventHandler(RemoveButton_Click);
			y += 30;
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void AddItem(Db.UploadContentInfo info)
		{
			ListViewItem lvi = new ListViewItem(info.sFilePath);
			lvi.SubItems.Add(info.lFileSize.ToString());
			lvi.Tag = info;
			FilesListView.Items.Add(lvi);
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = true;
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			foreach (string sFile in dlg.FileNames)
			{
				FileInfo fi = new FileInfo(sFile);
				// The profile's size limit for one file (-1: none).
				if (m_App != null && m_App.m_UserInfo != null && m_App.m_UserInfo.MaxCCPFileUploadSize > 0 &&
					fi.Length > m_App.m_UserInfo.MaxCCPFileUploadSize)
				{
					MessageBox.Show(this, fi.Name + ": " + fi.Length.ToString() + " > " + m_App.m_UserInfo.MaxCCPFileUploadSize.ToString(), this.Text);
					continue;
				}
				Db.UploadContentInfo info = new Db.UploadContentInfo();
				info.sFilePath = fi.FullName;
				info.lFileSize = fi.Length;
				info.sUploadFileAlias = m_lRecordNumber.ToString() + "_" + fi.Name;
				AddItem(info);
			}
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvi in FilesListView.SelectedItems)
				FilesListView.Items.Remove(lvi);
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			ArrayList list = new ArrayList();
			int nCollection = CollectionComboBox.SelectedIndex;
			foreach (ListViewItem lvi in FilesListView.Items)
			{
				Db.UploadContentInfo info = (Db.UploadContentInfo)lvi.Tag;
				if (nCollection >= 0)
				{
					info.sCollection = m_Collections.collections[nCollection].sName;
					info.sCollectionAlias = m_Collections.collections[nCollection].sAlias;
					info.sCollectionServer = m_Collections.sServerURL;
				}
				list.Add(info);
			}
			m_UploadInfo = (Db.UploadContentInfo[])list.ToArray(typeof(Db.UploadContentInfo));
			DialogResult = DialogResult.OK;
		}

		public Db.UploadContentInfo[] UploadInfo { get { return m_UploadInfo; } }
	}
}
