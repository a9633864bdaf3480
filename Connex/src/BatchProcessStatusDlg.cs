/*
 * Shows the progress of a batch run. The constructor keeps the main application window and the
 * batch object. On load, the read-only text box gets a localized start message, or a built-in
 * fallback, and the dialog centres over the main window. Callers then append lines with AddStatus,
 * show or hide the record-counter labels, and set the counts with UpdateXofX. The Cancel button
 * only sets the batch's abort flag and stops nothing by itself. The mouse handlers switch between
 * arrow and wait cursors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Summary description for BatchProcessStatusDlg.
	/// </summary>
	internal class BatchProcessStatusDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;		// handle to the main application
		private BatchProcess m_batchMain;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label DownloadingLabel;
		private System.Windows.Forms.Label CurRecLabel;
		private System.Windows.Forms.Label OfLabel;
		private System.Windows.Forms.Label TotalLabel;
		private System.Windows.Forms.Button IDCANCEL;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="app">reference to the AppDesktop object</param>
		public BatchProcessStatusDlg(AppDesktop app, BatchProcess batchMain)
		{
			InitializeComponent();
			//
			// save a handle to the main application
			//
			m_App = app;
			m_batchMain = batchMain;
		}

		#region Windows Form Designer generated code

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


		#endregion

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchProcessStatusDlg));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.DownloadingLabel = new System.Windows.Forms.Label();
			this.CurRecLabel = new System.Windows.Forms.Label();
			this.OfLabel = new System.Windows.Forms.Label();
			this.TotalLabel = new System.Windows.Forms.Label();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.TabStop = false;
			// 
			// DownloadingLabel
			// 
			resources.ApplyResources(this.DownloadingLabel, "DownloadingLabel");
			this.DownloadingLabel.Name = "DownloadingLabel";
			// 
			// CurRecLabel
			// 
			resources.ApplyResources(this.CurRecLabel, "CurRecLabel");
			this.CurRecLabel.Name = "CurRecLabel";
			// 
			// OfLabel
			// 
			resources.ApplyResources(this.OfLabel, "OfLabel");
			this.OfLabel.Name = "OfLabel";
			// 
			// TotalLabel
			// 
			resources.ApplyResources(this.TotalLabel, "TotalLabel");
			this.TotalLabel.Name = "TotalLabel";
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Name = "IDCANCEL";
			this.IDCANCEL.MouseLeave += new System.EventHandler(this.IDCANCEL_MouseLeave);
			this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
			this.IDCANCEL.MouseEnter += new System.EventHandler(this.IDCANCEL_MouseEnter);
			this.IDCANCEL.MouseHover += new System.EventHandler(this.IDCANCEL_MouseHover);
			// 
			// BatchProcessStatusDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.IDCANCEL);
			this.Controls.Add(this.TotalLabel);
			this.Controls.Add(this.OfLabel);
			this.Controls.Add(this.CurRecLabel);
			this.Controls.Add(this.DownloadingLabel);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BatchProcessStatusDlg";
			this.ShowInTaskbar = false;
			this.Tag = "BatchProcessStatusDlg";
			this.MouseEnter += new System.EventHandler(this.IDCANCEL_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.IDCANCEL_MouseLeave);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BatchProcessStatusDlg_HelpRequested);
			this.MouseHover += new System.EventHandler(this.IDCANCEL_MouseHover);
			this.Load += new System.EventHandler(this.BatchProcessStatusDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Dialog Load - load the dynamic and static values
		/// </summary>
		/// <param name="sender">standard atom</param>
		/// <param name="e">standard atom</param>
		private void BatchProcessStatusDlg_Load(object sender, System.EventArgs e)
		{

			//
			// Set the font
			//
			textBox1.Font = new System.Drawing.Font(m_App.m_Options.RecFontName, 8);
			
			//
			// load some status text
			//
			string sStart = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessStatusLabel", AppDesktop.m_ci);
			// A missing resource and an empty resource both fall back to the fixed English text.
			if ( sStart == null || sStart == "")
			{
				sStart = "Batch is in process....";
			}
			textBox1.AppendText(sStart);

			//
			// Set the window position
			//
			this.Owner = m_App;
			// Owner is assigned first so that CenterToParent centres over the main application
			// window.
			this.CenterToParent();
		}

		/// <summary>
		/// This function adds the incoming string with a leading CRLF
		/// </summary>
		/// <param name="sAddString"></param>
		public void AddStatus(string sAddString)
		{
			// The line break goes before the text, so each status starts on a new line below the
			// start message and the box never ends with a blank line.
			textBox1.AppendText("\r\n");
			textBox1.AppendText(sAddString);
		
		}

		public void EnableLabels(bool bEnable)
		{
			CurRecLabel.Visible = bEnable;
			TotalLabel.Visible = bEnable;
			DownloadingLabel.Visible = bEnable;
			OfLabel.Visible = bEnable;
			// DoEvents runs pending window messages while the caller is still working, so the
			// labels repaint and a Cancel click can be handled.
			System.Windows.Forms.Application.DoEvents();
			m_App.Refresh();
		
		}

		public void UpdateXofX(long lCurr, long lTotal)
		{
			// For example, UpdateXofX(3, 10) sets the labels to "3" and "10"; the text between
			// them comes from resources.
			CurRecLabel.Text = lCurr.ToString();
			TotalLabel.Text = lTotal.ToString();
			System.Windows.Forms.Application.DoEvents();
			m_App.Refresh();
		
		}

		public void SetDownloadLabel(string sLabel)
		{
			// No DoEvents here, so the new text shows at the next message pump, such as the next
			// UpdateXofX.
			DownloadingLabel.Text = sLabel;
		
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());

		}	// IDHELP_Click

		/// <summary>
		/// Launch the help file
		/// </summary>
		/// <param name="sender">standard atom</param>
		/// <param name="hlpevent">Standard atom</param>
		private void BatchProcessStatusDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		private void IDCANCEL_Click(object sender, System.EventArgs e)
		{
			// Only raises the flag, and the dialog stays open.
			m_batchMain.AbortBatch = true;
		}

		private void IDCANCEL_MouseEnter(object sender, System.EventArgs e)
		{
			// The arrow cursor shows over the form or the button; leaving either one brings back
			// the wait cursor.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
		}

		private void IDCANCEL_MouseLeave(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		}

		private void IDCANCEL_MouseHover(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
		}

	}	// BatchProcessStatusDlg
}
