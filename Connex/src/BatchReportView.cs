/*
 * Shows a batch report as an MDI child form built on a browser view, and keeps the report type and
 * local file path so other code can read them back. The constructor stores the report text and
 * parent, loads a blank page, titles the window and chooses its starting window state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataLib;
using UtilityLib;
using MacroEventLib;

namespace Connex
{
	internal class BatchReportView : UtilityLib.BrowserView
	{
		private string m_sLocalFilePath;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the enum value -1 only until the constructor overwrites it with the type passed
        /// in.
        /// </summary>
        private DataLib.Db.BatchReportType m_Type = unchecked((DataLib.Db.BatchReportType)(-1));


		internal BatchReportView(AppDesktop parent, DataLib.Db.BatchReportType type, string sLocalFilePath, string report, string sTitle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_sHTML = report;
			m_parent = parent;
			m_Type = type;
			m_sLocalFilePath = sLocalFilePath;
			
			// The report text is stored in m_sHTML rather than navigated to here.
			webMain.Navigate("about:blank");
			// For example, title "Daily" and path "C:\r.htm" give "Daily (C:\r.htm)".
			Text = sTitle + " (" + sLocalFilePath + ")";
			MdiParent = parent;
			// Opens maximized unless the parent's active child is in Normal state, so the new view
			// matches that layout; a null parent keeps it maximized.
			WindowState = FormWindowState.Maximized;
			if ( parent != null )
			{
				Form frmActive = parent.ActiveMdiChild;
				if ( frmActive != null && frmActive.WindowState == FormWindowState.Normal )
				{
					WindowState = FormWindowState.Normal;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchReportView));
			this.webMain = new UtilityLib.WebBrowser();
			this.SuspendLayout();
			// 
			// webMain
			// 
			resources.ApplyResources(this.webMain, "webMain");
			this.webMain.BackColor = System.Drawing.SystemColors.Window;
			this.webMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.webMain.bPromptUser = true;
			this.webMain.HTML = null;
			this.webMain.KillNewWindows = false;
			this.webMain.Name = "webMain";
			this.webMain.ScrollBars = true;
			this.webMain.Paint += new System.Windows.Forms.PaintEventHandler(this.webMain_Paint);
			// 
			// BatchReportView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.webMain);
			this.Name = "BatchReportView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "BatchReportView";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Read-only, and set only by the constructor.
		/// </summary>
		internal DataLib.Db.BatchReportType Type
		{
			get
			{
				return m_Type;
			}
		}

		internal string LocalFilePath
		{
			get
			{
				return m_sLocalFilePath;
			}
		}


	}
}
