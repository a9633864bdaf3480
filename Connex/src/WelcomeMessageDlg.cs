/*
 * Shows a read-only rich text box that the Load handler fills with a localized greeting, a line
 * naming the service mode and the message of the day. The Print button builds a PrintDocument
 * using the font and printer from the parent form's options. PrintDocument_PrintPage then prints
 * the box's lines page by page, with m_PrintLine carrying the position from one page to the next.
 * The Help button and the F1 help request both open context help keyed by the form's Tag, and
 * clicked links open in the browser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;		
			
namespace Connex
{
    /// <summary>
    /// Welcome message. Shows the logon greeting, the service mode and the message of the day.
    /// </summary>
    internal class WelcomeMessageDlg : System.Windows.Forms.Form
    {
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Button Print;

        /// <summary>
        /// Supplies the logon greeting, mode text and message of the day read at load time; set by
        /// the constructor.
        /// </summary>
        private UserInfo m_UserInfo = null;
        /// <summary>
        /// Owner form; its options give the print font and printer, and its own user info decides
        /// the Master case.
        /// </summary>
        private AppDesktop m_ParentForm = null;
        private System.Windows.Forms.RichTextBox MODTextBox;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Created in Print_Click before printing starts; PrintDocument_PrintPage relies on it
        /// being set.
        /// </summary>
        private System.Drawing.Font printFont;		
        /// <summary>
        /// Index of the next text-box line to print, kept across PrintPage calls of one job.
        /// </summary>
        private int m_PrintLine = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public WelcomeMessageDlg(AppDesktop parentForm, UserInfo userInfo)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_ParentForm = parentForm;
            m_UserInfo = userInfo;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeMessageDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.Print = new System.Windows.Forms.Button();
            this.MODTextBox = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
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
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDOK.Name = "IDOK";
            // 
            // Print
            // 
            resources.ApplyResources(this.Print, "Print");
            this.Print.Name = "Print";
            this.Print.Click += new System.EventHandler(this.Print_Click);
            // 
            // MODTextBox
            // 
            resources.ApplyResources(this.MODTextBox, "MODTextBox");
            this.MODTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.MODTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MODTextBox.Name = "MODTextBox";
            this.MODTextBox.ReadOnly = true;
            this.MODTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.MODTextBox_LinkClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.Print);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Name = "panel1";
            // 
            // WelcomeMessageDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDOK;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MODTextBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeMessageDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "WelcomeMessageDlg";
            this.Load += new System.EventHandler(this.WelcomeMessageDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WelcomeMessageDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void WelcomeMessageDlg_Load(object sender, System.EventArgs e)
        {
            MODTextBox.Text = "";
            String sHELLO = AppDesktop.m_MessageResourceMgr.GetString("Hello", AppDesktop.m_ci);
            String sWELCOME = AppDesktop.m_MessageResourceMgr.GetString("WelcomeToVELTARIXConnexion", AppDesktop.m_ci);
            String sYOUWILLBEUSING = AppDesktop.m_MessageResourceMgr.GetString("YouWillBeUsingTheServiceIn", AppDesktop.m_ci);
            String sMODE = AppDesktop.m_MessageResourceMgr.GetString("Mode", AppDesktop.m_ci);			
			
            // The trimmed greeting is written back, so the shared UserInfo object is changed too.
            m_UserInfo.LogonGreeting = m_UserInfo.LogonGreeting.Trim();
            MODTextBox.AppendText(sHELLO + m_UserInfo.LogonGreeting + "!\r\n\r\n");
            // The Master test reads the parent form's user info, while the other branch prints
            // m_UserInfo's level; Master is shown as "Quality".
            if (m_ParentForm.m_UserInfo.LongAuthoLevel == "Master")
            {
                MODTextBox.AppendText(sWELCOME + sYOUWILLBEUSING + "Quality" + sMODE + "\r\n\r\n");
            }
            else
            {
                MODTextBox.AppendText(sWELCOME + sYOUWILLBEUSING + m_UserInfo.LongAuthoLevel + sMODE + "\r\n\r\n");
            }
            String modText = m_UserInfo.MOD;
            // A line starting with '+' loses the mark and gets a blank line before it, and a
            // leading '_' is just dropped; "A\n+B\n_C" becomes "A\n\nB\nC".
            modText = modText.Replace("\n+", "\n\n");
            modText = modText.Replace("\n_", "\n");
            MODTextBox.AppendText(modText);
            // Puts the caret at the start so the box opens scrolled to the top.
            MODTextBox.SelectionStart = 0;
            MODTextBox.SelectionLength = 0;
        }

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The Tag set in InitializeComponent is the help context key.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());	
        }

        /// <summary>
        /// Print this message
        /// </summary>
        private void Print_Click(object sender, System.EventArgs e)
        {
            String defaultPrinter = "";
            try
            {
                if (m_ParentForm != null)
                {
                    // Without a parent form, Arial 10 is used and defaultPrinter stays empty.
                    printFont = new Font(m_ParentForm.m_Options.RecFontName, (float)m_ParentForm.m_Options.RecFontSize);
                    defaultPrinter = m_ParentForm.m_Options.PrintingPageDefaultPrinter;
                }
                else
                {
                    printFont = new Font("Arial", (float)10);
                }
                System.Drawing.Printing.PrintDocument m_pdPrint = new System.Drawing.Printing.PrintDocument();
                m_pdPrint.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
                // An empty name leaves the system default printer selected.
                if (defaultPrinter.Length > 0)
                {
                    m_pdPrint.PrinterSettings.PrinterName = defaultPrinter;
                }
                // Must be reset for each job, or a second print would start past the last line and
                // print nothing.
                m_PrintLine = 0;
                m_pdPrint.Print();
            }
            catch (Exception exc)
            {
                // Any failure while creating the font, choosing the printer or printing is shown
                // with the application name as caption.
                MessageBox.Show(this, exc.Message, Client.app.AppName);
            }
        }

        /// <summary>
        /// Print document
        /// </summary>
        private void PrintDocument_PrintPage(object sender,
            System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            String line = null;

            // Calculate the number of lines per page.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            String[] lines = new String[MODTextBox.Lines.Length];
            lines = MODTextBox.Lines;

            // Print each line of the message that fits on this page.
            while (count < linesPerPage && m_PrintLine < lines.Length)
            {
                // With a top margin of 100 and a font height of 16, the third line (count 2) is
                // drawn at y = 132.
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(lines[m_PrintLine], printFont, Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                count++;
                m_PrintLine++;
            }
            // With a 900-high margin area and 16-high lines, linesPerPage is 56.25, so 57 lines
            // fit before this check. More pages are asked for only when lines remain. Empty text
            // yields a single blank page.
            if (count > 0 && m_PrintLine < lines.Length)
                line = lines[m_PrintLine];

            // If more lines exist, print another page.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }

        private void MODTextBox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            // The link text is passed unchanged to the browser launcher.
            UtilityLib.LaunchAssociatedApplication.LaunchBrowser(e.LinkText);			
        }

        private void WelcomeMessageDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());	
            // Marks the request handled so it is not passed on to parent controls.
            hlpevent.Handled = true;
        }
    }
}
