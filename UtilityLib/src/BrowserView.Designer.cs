namespace UtilityLib
{
	/// <summary>
	///   Display HTML in a browser view with optional printing.
	/// </summary>
	public class BrowserView : System.Windows.Forms.Form
	{
		protected string m_sHTML;
		protected WebBrowser webMain;
		protected System.Windows.Forms.Form m_parent;
		protected bool m_bReportWritten;
		private System.ComponentModel.Container components;

		/// <summary>Define instance.</summary>
		public BrowserView( )
		{
		}

		/// <summary>Define instance.</summary>
		public BrowserView( System.Windows.Forms.Form parent, string sHTML, string sTitle )
		{
			InitializeComponent();
			m_sHTML = sHTML;
			m_parent = parent;
			webMain.Navigate( "about:blank" );
			Text = sTitle;
			MdiParent = parent;
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			if ( parent != null ) {
				System.Windows.Forms.Form f = parent.ActiveMdiChild;
				if ( f != null ) {
					if ( f.WindowState == System.Windows.Forms.FormWindowState.Normal )
						WindowState = System.Windows.Forms.FormWindowState.Normal;
				}
			}
		}

		/// <summary>Clean up any resources being used</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BrowserView ) );
			this.webMain = new UtilityLib.WebBrowser();
			this.SuspendLayout();
			resources.ApplyResources( this.webMain, "webMain" );
			this.webMain.BackColor = System.Drawing.SystemColors.Window;
			this.webMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.webMain.bPromptUser = true;
			this.webMain.HTML = null;
			this.webMain.KillNewWindows = false;
			this.webMain.Name = "webMain";
			this.webMain.ScrollBars = true;
			this.webMain.Paint += new System.Windows.Forms.PaintEventHandler( this.webMain_Paint );
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.webMain );
			this.Name = "BrowserView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "BrowserView";
			this.ResumeLayout( false );
		}
#endregion

		public void PrintReport( )
		{
			webMain.PrintPage();
		}

		public void ClipboardCopy()
		{
			if (webMain != null)
				webMain.ClipboardCopy();
		}

		/// <summary>
		/// We can't just wait until after the Show because the HTML parser won't have had
		/// time to create the actual Window objects yet. The next best thing is just to put
		/// the HTML into the control the first time the framework needs to update the screens.
		/// </summary>
		protected void webMain_Paint(object sender,
		  System.Windows.Forms.PaintEventArgs e)
		{
			if ( webMain != null && m_sHTML != null && m_bReportWritten == false )
			{
				System.Windows.Forms.Application.DoEvents( );
				System.Windows.Forms.HtmlDocument doc = webMain.Document;
				if ( doc != null ) {
					doc.Write( m_sHTML );
					m_bReportWritten = true;
				} else {
					// No browser engine (no Document): the view renders the HTML itself.
					webMain.HTML = m_sHTML;
					m_bReportWritten = true;
				}
			}
		}
	} // BrowserView
} // UtilityLib
