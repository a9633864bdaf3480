// Stand-in for Microsoft.Samples.AppUpdater (the old "Application Updater" sample component, not
// served as a package). Only the members Connex calls: the AppUpdater component with its three
// events, the list of component files, DownloadComponentFiles, UpdateCompleteEventArgs and the two
// pre-download forms. There is no update server here: CheckForUpdates finds no update, so no event
// is raised and nothing is downloaded.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Samples.AppUpdater
{
	public class UpdateCompleteEventArgs : EventArgs
	{
		public bool UpdateSucceeded;
		public Exception ErrorMessage;
		public string NewVersion;
	}

	public class AppUpdater : Component
	{
		public delegate void UpdateDetectedEventHandler(object sender, EventArgs e);
		public delegate void UpdateCompleteEventHandler(object sender, UpdateCompleteEventArgs e);
		public delegate void FilesUpdateDetectedEventHandler(object sender, EventArgs e);

		public event UpdateDetectedEventHandler OnUpdateDetected;
		public event UpdateCompleteEventHandler OnUpdateComplete;
		public event FilesUpdateDetectedEventHandler OnFilesUpdateDetected;

		private StringCollection m_FilesToDownload = new StringCollection();

		public AppUpdater()
		{
		}

		public AppUpdater(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Component files an update check found (none here).</summary>
		public StringCollection FilesToDownload
		{
			get { return m_FilesToDownload; }
		}

		/// <summary>
		/// Asks the update server for a newer version. No server exists here, so no update is found
		/// and no event is raised; the result is false.
		/// </summary>
		public bool CheckForUpdates()
		{
			m_FilesToDownload.Clear();
			return false;
		}

		/// <summary>
		/// Downloads the files in FilesToDownload; with none listed, the download completes at once.
		/// </summary>
		public void DownloadComponentFiles()
		{
			if (m_FilesToDownload.Count > 0 && OnUpdateComplete != null)
			{
				UpdateCompleteEventArgs e = new UpdateCompleteEventArgs();
				e.UpdateSucceeded = false;
				e.ErrorMessage = new InvalidOperationException("No update server is available.");
				OnUpdateComplete(this, e);
			}
		}

		// The events are raised only when an update is found, which never happens here.
		protected void RaiseUpdateDetected() { if (OnUpdateDetected != null) OnUpdateDetected(this, EventArgs.Empty); }
		protected void RaiseFilesUpdateDetected() { if (OnFilesUpdateDetected != null) OnFilesUpdateDetected(this, EventArgs.Empty); }
	}

	/// <summary>Asks whether to download a new client version (Yes/No).</summary>
	public class AppUpdaterPreDownloadForm : Form
	{
		public AppUpdaterPreDownloadForm()
		{
			InitForm(this, "A new version of the application is available. Download it now?");
		}

		internal static void InitForm(Form form, string sText)
		{
			form.Text = "Update Available";
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ClientSize = new Size(380, 200);
			Label label = new Label();
			label.Text = sText;
			label.SetBounds(12, 12, 356, 130);
			form.Controls.Add(label);
			Button yes = new Button();
			yes.Text = "&Yes";
			yes.DialogResult = DialogResult.Yes;
			yes.SetBounds(200, 160, 80, 26);
			form.Controls.Add(yes);
			Button no = new Button();
			no.Text = "&No";
			no.DialogResult = DialogResult.No;
			no.SetBounds(288, 160, 80, 26);
			form.Controls.Add(no);
			form.AcceptButton = yes;
			form.CancelButton = no;
		}
	}

	/// <summary>Lists the component files an update would download and asks whether to go on.</summary>
	public class AppFileUpdaterPreDownloadForm : Form
	{
		public AppFileUpdaterPreDownloadForm(StringCollection files)
		{
			string sText = "Updated files are available:\r\n";
			if (files != null)
				foreach (string s in files)
					sText += "  " + s + "\r\n";
			AppUpdaterPreDownloadForm.InitForm(this, sText + "Download them now?");
		}
	}
}
