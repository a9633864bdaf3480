/*
 * Runs one remote upload or extraction service behind a progress dialog, on a BackgroundWorker
 * that receives the shared options object. Load fills the checklist and starts the worker at once
 * for uploads and single extraction; multiple extraction waits for the user to check links and
 * press Start. DoWork builds the RemotingBase subclass for the service and runs it off the UI
 * thread, ProgressChanged moves the bar, label and selected link, and RunWorkerCompleted fires the
 * manager's callback and closes the form. RemotingMgr.m_dlg marks this dialog as the running one
 * and is cleared on completion and in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UtilityLib;

namespace Remoting
{
	internal class ProgressDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses the branch taken in Load, StartButton_Click, DoWork and RunWorkerCompleted.
		/// </summary>
		private RemotingMgr.Service m_Service = RemotingMgr.Service.ExtractSingle;
		private string m_sSource = null;
		/// <summary>
		/// Links prepared by RemotingMgr.StartService before the dialog is built; Load copies them
		/// into the checklist.
		/// </summary>
		private string[] m_scLinks = null;
		/// <summary>
		/// Created on the worker thread in DoWork and read on the UI thread after cancellation, so
		/// it can be aborted and dropped.
		/// </summary>
		private RemotingBase m_RemotingBase = null;
		private RemotingOptions m_settings = null;
		/// <summary>
		/// CancelButton serves as both Cancel and Close; IDCANCEL_Click compares its text with this
		/// caption to choose, so the two captions must differ.
		/// </summary>
		private string m_sCancelCaption = null;
		private string m_sCloseCaption = null;
		/// <summary>
		/// Set only by RunSilent; when true the progress and completion handlers leave the controls
		/// untouched.
		/// </summary>
		private bool m_bSilent = false;
		/// <summary>
		/// Number of upload entries that are not local-file header lines, shown as the count of
		/// files found.
		/// </summary>
		private int m_nLinksNum = 0;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar UploadProgressBar;
		private System.Windows.Forms.Label FileNameLabel;
		private System.Windows.Forms.CheckedListBox LinksCheckedListBox;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Button SelectAllButton;
		protected System.Windows.Forms.Button ClearAllButton;
		protected System.Windows.Forms.Button StartButton;
		protected System.Windows.Forms.Button CancelButton;
		private BackgroundWorker m_backgroundWorker = new BackgroundWorker();

		/// <summary>
		/// Cleared while ProgressChanged moves the selection, so
		/// LinksCheckedListBox_SelectedIndexChanged does not take that move as a user choice and
		/// toggle Start mid-run.
		/// </summary>
		private bool m_bManualSelection = true;

		#region Constructor
		/// <summary>
		/// With null settings the form still builds, but Load stops after setting its defaults and
		/// no worker is started.
		/// </summary>
		internal ProgressDlg(RemotingMgr.Service service, RemotingOptions settings)
		{
			InitializeComponent();

			// The worker handlers must be attached before RunSilent, Load or Start can call
			// RunWorkerAsync.
			InitializeBackgoundWorker();

			m_sCancelCaption = Resources.LoadString(Resources.Type.eMessage, "CancelCaption");
			m_sCloseCaption = Resources.LoadString(Resources.Type.eMessage, "CloseCaption");

			m_settings = settings;
			m_Service = service;

			if (settings != null)
			{
				m_sSource = settings.sSource;
				m_scLinks = settings.scLinks;
			}
		}
		#endregion Constructor

		#region Internal methods
		/// <summary>
		/// Starts the worker without showing the form, so UploadDlg_Load never runs and the
		/// checklist stays empty; completion still fires the callback and closes the form.
		/// </summary>
		internal void RunSilent()
		{
			m_bSilent = true;
			m_backgroundWorker.RunWorkerAsync(m_settings);
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending on the worker, so the running service has to
		/// poll it to stop; Close does not wait for the worker.
		/// </summary>
		internal void Abort()
		{
			m_backgroundWorker.CancelAsync();
			Close();
		}
		#endregion Internal methods

		#region Properties
		internal RemotingOptions Options
		{
			get
			{
				return m_settings;
			}
		}
		#endregion Properties
		#region Private methods

		private void InitializeBackgoundWorker()
		{
			// ReportProgress and CancelAsync throw InvalidOperationException when these flags are
			// false.
			m_backgroundWorker.WorkerReportsProgress = true;
			m_backgroundWorker.WorkerSupportsCancellation = true;

			m_backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
			m_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
			m_backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
		}

		/// <summary>
		/// Sets the caption, label and buttons for the service, then starts the worker right away
		/// for every service except multiple extraction, which waits for StartButton.
		/// </summary>
		private void UploadDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
				FileNameLabel.Text = RemotingMgr.TopSource;
				UploadProgressBar.Minimum = 0;
				UploadProgressBar.Maximum = 100;
				UploadProgressBar.Value = 0;
				// The button reads Close until a run begins, so a click before that closes the
				// form.
				CancelButton.Text = m_sCloseCaption;
				StartButton.Enabled = false;
				if (m_settings == null) return;

				// When the manager shows the dialog modally, the minimise box is removed.
				if (!RemotingMgr.m_bRunAsynchronous)
					MinimizeBox = false;

				switch (m_Service)
				{
					case RemotingMgr.Service.UploadRecord:
					case RemotingMgr.Service.UploadLocalList:
					case RemotingMgr.Service.UploadBatch:
						this.Text = Resources.LoadString(Resources.Type.eMessage, "UploadContent") + " - " + RemotingMgr.TopSource;

						UploadOptions uploadSettings = (UploadOptions)m_settings;
						string sLocalFile, sFilesFound;

						if (m_scLinks != null && m_scLinks.Length > 0) // if we have already list of files to process
						{
							sLocalFile = Resources.LoadString(Resources.Type.eMessage, "LocalFile");
							m_nLinksNum = 0;
							// Entries starting with the LocalFile caption are header lines that
							// UploadBatch inserts before each file's links; they are listed but
							// not counted. E.g. {"LocalFile a.htm", x, y} gives m_nLinksNum 2.
							foreach (string sLink in m_scLinks)// put all links in list control
							{
								if (!sLink.StartsWith(sLocalFile))
									m_nLinksNum++;

								LinksCheckedListBox.Items.Add(sLink);
							}

							// select all links for processing
							for (int i = 0; i < LinksCheckedListBox.Items.Count; i++)
								LinksCheckedListBox.SetItemChecked(i, true);

							sFilesFound= Resources.LoadString(Resources.Type.eMessage, "FilesFound");
							FileNameLabel.Text = m_nLinksNum.ToString() + " " + sFilesFound;
							// SelectionMode None marks the list read-only; ProgressChanged,
							// RunWorkerCompleted and SelectedIndexChanged test it to tell this
							// list from the selectable extraction list.
							LinksCheckedListBox.SelectionMode = SelectionMode.None; 
						}

						StartButton.Visible = false;
						SelectAllButton.Visible=false;
						ClearAllButton.Visible=false;
						CancelButton.Text = m_sCancelCaption;

						// A value of 1 shows that the run has begun before the first progress
						// report arrives.
						UploadProgressBar.Value = 1;
						// DoWork receives m_settings as e.Argument.
						m_backgroundWorker.RunWorkerAsync(m_settings);
						break;
					case RemotingMgr.Service.ExtractSingle:
						this.Text = Resources.LoadString(Resources.Type.eMessage, "MetadataExtraction");

						// put the link in list control
						LinksCheckedListBox.Items.Add(RemotingMgr.TopSource);
						LinksCheckedListBox.SetItemChecked(0, true);

						StartButton.Visible = false;
						SelectAllButton.Visible = false;
						ClearAllButton.Visible = false;
						CancelButton.Text = m_sCancelCaption;
						UploadProgressBar.Value = 1;
						m_backgroundWorker.RunWorkerAsync(m_settings);
						break;
					case RemotingMgr.Service.ExtractMultiple:
						this.Text = Resources.LoadString(Resources.Type.eMessage, "MetadataExtraction");

						if (m_scLinks != null && m_scLinks.Length > 0)// if we have already list of links
						{
							ExtractionOptions extractionSettings=(ExtractionOptions)m_settings;
							// nStartLink must lie between 1 and the number of links; 0 or a value
							// past the end takes the NoLinksInRange branch and nothing can start.
							if (extractionSettings.nStartLink > 0 && extractionSettings.nStartLink <= m_scLinks.Length)
							{
								// put first link in list control to be processed by ExtractSingle
								LinksCheckedListBox.Items.Add(m_scLinks[0]);

								// put other links in list control  
								int nEnd = Math.Min(m_scLinks.Length, extractionSettings.nMaxLinks + extractionSettings.nStartLink);
								// Link 0 is always listed first, then indexes nStartLink up to
								// nEnd. E.g. 10 links, nStartLink 3, nMaxLinks 4: nEnd = min(10,
								// 7) = 7, so indexes 3 to 6 follow link 0, five items in all, and
								// indexes 1 and 2 are skipped.
								for (int i = extractionSettings.nStartLink; i < nEnd; i++)// put all links in list control
								{
									string sLink = m_scLinks[i];
									LinksCheckedListBox.Items.Add(sLink);
								}
							
								// Items are added unchecked and Start stays disabled; it is
								// enabled by Select All or by SelectedIndexChanged once an item is
								// checked.
								sFilesFound = Resources.LoadString(Resources.Type.eMessage, "LinksFound");
								// The label shows the total number of links found, not the number
								// listed.
								FileNameLabel.Text = RemotingMgr.TopSource + " - " + m_scLinks.Length + " " + sFilesFound;
							}
							else
							{
								sFilesFound = Resources.LoadString(Resources.Type.eMessage, "NoLinksInRange");
								FileNameLabel.Text = sFilesFound + " (link " + extractionSettings.nStartLink.ToString() + " through " + extractionSettings.nMaxLinks.ToString()+")";
								StartButton.Enabled = false;
								// Nothing can run, so the button reverts to Close.
								CancelButton.Text = m_sCloseCaption;
								CancelButton.Enabled = true;
							}
						}
						else
						{
							sFilesFound = Resources.LoadString(Resources.Type.eMessage, "NoLinksInResource");
							FileNameLabel.Text = RemotingMgr.TopSource + " - " + sFilesFound;
							StartButton.Enabled = false;
							CancelButton.Text = m_sCloseCaption;
							CancelButton.Enabled = true;
						}

						break;
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, RemotingMgr.m_sAppName, null);
			}
		}

		/// <summary>
		/// For multiple extraction this replaces the options' link list with the checked items, in
		/// list order, before the worker starts; the other services only reset the label.
		/// </summary>
		private void StartButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The caption changes to Cancel before the worker starts, so a click from here on
				// cancels instead of closing.
				CancelButton.Text = m_sCancelCaption;
				CancelButton.Enabled = true;
				UploadProgressBar.Value = 1;
			
				string sLinks = null;
				switch (m_Service)
				{
					case RemotingMgr.Service.UploadRecord:
					case RemotingMgr.Service.UploadLocalList:
					case RemotingMgr.Service.UploadBatch:
						sLinks = Resources.LoadString(Resources.Type.eMessage, "FilesFound");
						FileNameLabel.Text = m_nLinksNum.ToString() + " " + sLinks;
						break;
					case RemotingMgr.Service.ExtractSingle:
						FileNameLabel.Text = RemotingMgr.TopSource;
						break;
					case RemotingMgr.Service.ExtractMultiple:
						if (LinksCheckedListBox.CheckedItems.Count > 0)// if we have selected files to process
						{
							// scLinks is overwritten on the shared options object, so the worker
							// sees only the checked links and Options returns them afterwards.
							m_settings.scLinks = new string[LinksCheckedListBox.CheckedItems.Count];

							// Selecting the first checked item puts the highlight where processing
							// begins.
							LinksCheckedListBox.SelectedIndex = LinksCheckedListBox.CheckedIndices[0];
							LinksCheckedListBox.CheckedItems.CopyTo(m_settings.scLinks, 0);
							
							sLinks = Resources.LoadString(Resources.Type.eMessage, "LinksFound");
							FileNameLabel.Text = RemotingMgr.TopSource + " - " + m_settings.scLinks.Length + " " + sLinks;
						}
						break;
				}

				// RunWorkerAsync throws InvalidOperationException while the worker is busy;
				// disabling Start right after keeps a second click from reaching it during the
				// run.
				m_backgroundWorker.RunWorkerAsync(m_settings);

				StartButton.Enabled = false;
				SelectAllButton.Enabled = false;
				ClearAllButton.Enabled = false;
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, RemotingMgr.m_sAppName, null);
			}
		}

		/// <summary>
		/// During a run this only requests cancellation and keeps the form open; RunWorkerCompleted
		/// then shows the canceled state and brings Start back.
		/// </summary>
		private void IDCANCEL_Click(object sender, System.EventArgs e)
		{
			if (CancelButton.Text == m_sCancelCaption)// for threaded mode, change this text before background thread is involved
			{
				m_backgroundWorker.CancelAsync();
				FileNameLabel.Text = Resources.LoadString(Resources.Type.eMessage, "CancelWasDetected"); // need this here, RunWorkerCompleted is not called sometimes
			}
			else
				Close();
		}
		#endregion Private methods
		#region Delegate DoWorker, ProgressChanged, Completed

		// ----------------Delegate DoWorker-------------------------------
		// Launch service process
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// The worker and e are handed to the service object, which runs on this thread.
				BackgroundWorker worker = sender as BackgroundWorker;

				// A service value with no case here leaves m_RemotingBase unchanged.
				switch (m_Service)
				{
					case RemotingMgr.Service.UploadRecord:
						// Extraction services cast the argument to ExtractionOptions; an options
						// object of the wrong type throws InvalidCastException, which the catch
						// below reports.
						m_RemotingBase = new UploadContentSingle((RemotingOptions)e.Argument, worker, e);
						break;
					case RemotingMgr.Service.UploadLocalList:
						m_RemotingBase = new UploadContentLF((RemotingOptions)e.Argument, worker, e);
						break;
					case RemotingMgr.Service.UploadBatch:
						m_RemotingBase = new UploadContentBatch((RemotingOptions)e.Argument, worker, e);
						break;
					case RemotingMgr.Service.ExtractSingle:
						m_RemotingBase = new ExtractSingle((ExtractionOptions)e.Argument, worker, e);
						break;
					case RemotingMgr.Service.ExtractMultiple:
						m_RemotingBase = new ExtractMultiple((ExtractionOptions)e.Argument, worker, e);
						break;
				}

				if (m_RemotingBase != null)
				{
					// The user timer is started just before the service runs, not when the dialog
					// opens.
					if (m_settings != null && m_settings.userTimer != null)
						m_settings.userTimer.Start();

					m_RemotingBase.Run();
				}
			}
			catch (Exception ex)
			{
				// Shown with no owner form because this runs off the UI thread; since the
				// exception is swallowed here, RunWorkerCompleted sees e.Error as null.
				Utility.DisplayExceptionMsg(ex, null, RemotingMgr.m_sAppName, null);
			}
		}

		// Signal completion (or cancellation) to parent process
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Controls are re-enabled and the button reads Close in either outcome; on success
				// the form is closed below anyway.
				if (!m_bSilent)
				{
					SelectAllButton.Enabled = true;
					ClearAllButton.Enabled = true;
					StartButton.Enabled = true;
					CancelButton.Enabled = true;
					CancelButton.Text = m_sCloseCaption;
				}

				//verify cancellation after End
				if (e.Cancelled)
				{
					// e.Cancelled mirrors the Cancel flag on the DoWorkEventArgs handed to the
					// service.
					if (m_RemotingBase != null)
					{
						// The aborted service is dropped, so a restart from Start builds a new one
						// in DoWork.
						m_RemotingBase.Abort();
						m_RemotingBase = null;
					}

					if (!m_bSilent)
					{
						// Start was hidden in Load for uploads and single extraction; showing it
						// again lets the user rerun after a cancel.
						StartButton.Visible = true;
						FileNameLabel.Text = Resources.LoadString(Resources.Type.eMessage, "CANCELED");
						UploadProgressBar.Value = 0;
						// Setting SelectedIndex on a list whose SelectionMode is None throws
						// ArgumentException, hence the guard.
						if (LinksCheckedListBox.SelectionMode != SelectionMode.None && LinksCheckedListBox.CheckedIndices.Count > 0)
							LinksCheckedListBox.SelectedIndex = LinksCheckedListBox.CheckedIndices[0];
					}
				}
				else
				{
					// Without settings or a registered callback, no event is raised and the form
					// just closes.
					if (m_settings != null && RemotingMgr.m_FireRemoteRequestCompleteEvent != null)
					{
						RemoteRequestCompleteEventArgs response = new RemoteRequestCompleteEventArgs ();
						// This is the RemoteResponse that StartService attached to the options, so
						// the callback gets that same object.
						response.response = m_settings.response;
						switch (m_Service)
						{
							case RemotingMgr.Service.UploadRecord:
							case RemotingMgr.Service.UploadLocalList:
							case RemotingMgr.Service.UploadBatch:
								UploadOptions uploadSettings = (UploadOptions)m_settings;
								if (response.response != null)
								{
									if (response.response.uploadResponse == null)
										response.response.uploadResponse = new UploadResponse ();

									// The caller's menu action, action object and timeout are
									// copied back so the callback receiver gets them with the
									// result.
									response.response.uploadResponse.sMenuAction = uploadSettings.sMenuAction;
									response.response.uploadResponse.actionObj = uploadSettings.actionObj;
									response.response.uploadResponse.nTimeoutMinutes = uploadSettings.nTimeoutMinutes;
								}
								break;
							case RemotingMgr.Service.ExtractSingle:
							case RemotingMgr.Service.ExtractMultiple:
								if (response.response != null && response.response.extractionResponse != null && response.response.extractionResponse.webResponse!=null)
								{
									string sRedirectURL = response.response.extractionResponse.asRedirectURL[0];
									if (sRedirectURL != null)
									{
										string sOriginalURL = response.response.extractionResponse.asOriginalURL[0];
									}
								}
								break;
						}

						if (e.Cancelled)
							response.response.status = RemoteResponse.Status.CANCELED;

						// A worker exception message takes precedence; otherwise an empty sError
						// is filled from the message resource keyed by the status name, e.g.
						// status SERVICEDOWN looks up the SERVICEDOWN string.
						if (response.response != null && e.Error != null)
							response.response.sError = e.Error.Message;
						else if (response.response != null && (response.response.sError == null || response.response.sError == ""))
							response.response.sError = Resources.LoadString(Resources.Type.eMessage, response.response.status.ToString());

						// Raised on the UI thread with this dialog as sender.
						RemotingMgr.m_FireRemoteRequestCompleteEvent(this, response);
					}

					// CLose silent or threaded
					Close();
					// The run is over: a silent run never returns through ShowDialog, where the
					// modal path clears the running dialog, so without this every later request
					// would be refused as "another service running".
					RemotingMgr.m_dlg = null;
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, RemotingMgr.m_sAppName, null);
			}
		}

		// Update progress bar or label text w/ current status
		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				// Silent runs ignore progress reports entirely.
				if (!m_bSilent && e != null)
				{
					// Values of 0 or above 100 are skipped because setting Value outside
					// Minimum..Maximum throws ArgumentOutOfRangeException.
					if (e.ProgressPercentage > 0 && e.ProgressPercentage <= 100)
						UploadProgressBar.Value = e.ProgressPercentage;

					if (e.UserState != null)
					{
						// UserState must be a ProgressUserState; anything else throws
						// InvalidCastException and is reported by the catch.
						ProgressUserState userStatus = (ProgressUserState)e.UserState;

						// When link counts are present they override the percentage: link 3 of 8
						// sets the bar to 3*100/8 = 37 by integer division.
						if (userStatus.nTotalLinksNum > 0)
						{
							if (LinksCheckedListBox.SelectionMode != SelectionMode.None)// custom services
							{
								// compute also percentage of progress bar for multiple links
								UploadProgressBar.Value = userStatus.nCurrentLinkNum * 100 / userStatus.nTotalLinksNum;
								FileNameLabel.Text = "Processing link " + userStatus.nCurrentLinkNum.ToString() + " out of " + userStatus.nTotalLinksNum.ToString() + " -- " + userStatus.sMessage;

								// update link selection too
								if (userStatus.nCurrentLinkNum <= LinksCheckedListBox.CheckedIndices.Count)
								{
									m_bManualSelection = false;
									// nCurrentLinkNum is 1-based and counts checked items: with
									// checked indices {0, 2, 5}, link 2 selects list index 2.
									LinksCheckedListBox.SelectedIndex = LinksCheckedListBox.CheckedIndices[userStatus.nCurrentLinkNum-1];
									m_bManualSelection = true;
								}
							}
							else // external services
								FileNameLabel.Text = userStatus.sMessage;
						}
						else if (userStatus.sMessage != null && userStatus.sMessage != "")
							FileNameLabel.Text = userStatus.sMessage;

					}
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, RemotingMgr.m_sAppName, null);
			}
		}
		#endregion Delegate

		#region CheckedListBox methods

		/// <summary>
		/// With everything checked a run is possible, so Start is enabled and the bar reset from
		/// any earlier run.
		/// </summary>
		private void SelectAllButton_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < LinksCheckedListBox.Items.Count; i++)
				LinksCheckedListBox.SetItemChecked(i, true);

			StartButton.Enabled = true;
			UploadProgressBar.Value = 0;
		}

		private void ClearAllButton_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < LinksCheckedListBox.Items.Count; i++)
				LinksCheckedListBox.SetItemChecked(i, false);

			StartButton.Enabled = false;
			UploadProgressBar.Value = 0;
		}

		/// <summary>
		/// Keeps Start in step with the checks, enabled only while at least one item is checked;
		/// read-only lists and selection moves made by ProgressChanged are ignored.
		/// </summary>
		private void LinksCheckedListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bManualSelection && LinksCheckedListBox.SelectionMode != SelectionMode.None)// multiple links(service custom)
			{
				if (LinksCheckedListBox.CheckedItems.Count > 0)
					StartButton.Enabled = true;
				else
					StartButton.Enabled = false;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clearing RemotingMgr.m_dlg here lets the manager accept a new request once this form is
		/// disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			RemotingMgr.m_dlg = null;
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout, text and sizes come from the form's resource file through ApplyResources; the
		/// handlers wired here are Load, the four button clicks and the list's
		/// SelectedIndexChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDlg));
			this.UploadProgressBar = new System.Windows.Forms.ProgressBar();
			this.FileNameLabel = new System.Windows.Forms.Label();
			this.LinksCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SelectAllButton = new System.Windows.Forms.Button();
			this.ClearAllButton = new System.Windows.Forms.Button();
			this.StartButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// UploadProgressBar
			// 
			resources.ApplyResources(this.UploadProgressBar, "UploadProgressBar");
			this.UploadProgressBar.Name = "UploadProgressBar";
			// 
			// FileNameLabel
			// 
			resources.ApplyResources(this.FileNameLabel, "FileNameLabel");
			this.FileNameLabel.Name = "FileNameLabel";
			// 
			// LinksCheckedListBox
			// 
			resources.ApplyResources(this.LinksCheckedListBox, "LinksCheckedListBox");
			this.LinksCheckedListBox.CheckOnClick = true;
			this.LinksCheckedListBox.Name = "LinksCheckedListBox";
			this.LinksCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.LinksCheckedListBox_SelectedIndexChanged);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.SelectAllButton);
			this.panel1.Controls.Add(this.ClearAllButton);
			this.panel1.Controls.Add(this.StartButton);
			this.panel1.Controls.Add(this.CancelButton);
			this.panel1.Name = "panel1";
			// 
			// SelectAllButton
			// 
			resources.ApplyResources(this.SelectAllButton, "SelectAllButton");
			this.SelectAllButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.SelectAllButton.Name = "SelectAllButton";
			this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
			// 
			// ClearAllButton
			// 
			resources.ApplyResources(this.ClearAllButton, "ClearAllButton");
			this.ClearAllButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.ClearAllButton.Name = "ClearAllButton";
			this.ClearAllButton.Click += new System.EventHandler(this.ClearAllButton_Click);
			// 
			// StartButton
			// 
			resources.ApplyResources(this.StartButton, "StartButton");
			this.StartButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.StartButton.Name = "StartButton";
			this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
			// 
			// CancelButton
			// 
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.CancelButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Click += new System.EventHandler(this.IDCANCEL_Click);
			// 
			// ProgressDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.LinksCheckedListBox);
			this.Controls.Add(this.FileNameLabel);
			this.Controls.Add(this.UploadProgressBar);
			this.MaximizeBox = false;
			this.Name = "ProgressDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.UploadDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
