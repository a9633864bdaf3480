/*
 * Shows the error messages from a transfer in a read-only text box and can print them across
 * pages. The constructor only stores the list and the desktop reference, and the box is filled
 * when the form loads, using the record font from the desktop's options. Printing takes the box's
 * lines, and PrintDocument then raises the page handler once per page. That handler uses the
 * shared page counter to pick the next slice of lines until none remain.
 */
namespace Connex
{
    using System;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Contains the error list messages from an inbound transfer.
    /// </summary>
    internal class ErrorMessageDlg : Form
    {
        private Font m_printFont;

        private AppDesktop m_ParentForm;

        private int m_nPrintPageCount;

        private string[] m_printLinesCollection;

        private StringCollection m_scErrorList;

        private System.Windows.Forms.RichTextBox MessagesTextBox;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Button IDCANCEL;

        private System.Windows.Forms.Button Print;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentForm">Reference to the Desktop object.</param>
        /// <param name="scErrorList">The string collection containing the error messages.</param>
        internal ErrorMessageDlg(AppDesktop parentForm, StringCollection scErrorList)
        {
            InitializeComponent();
            // The MDI parent comes from Client.app rather than the parentForm argument, which is
            // kept for its options.
            this.MdiParent = Client.app;
            m_ParentForm = parentForm;
            m_scErrorList = scErrorList;
        }
        #region Windows Form Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorMessageDlg));
            this.MessagesTextBox = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Print = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            //MessagesTextBox
            //
            resources.ApplyResources(this.MessagesTextBox, "MessagesTextBox");
            this.MessagesTextBox.BackColor   = SystemColors.Control;
            this.MessagesTextBox.Name        = "MessagesTextBox";
            this.MessagesTextBox.ReadOnly    = true;
            //
            //panel1
            //
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.Print);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Name = "panel1";
            //
            //Print
            //
            resources.ApplyResources(this.Print, "Print");
            this.Print.DialogResult = DialogResult.Cancel;
            this.Print.Name         = "Print";
            this.Print.Click       += new EventHandler(this.Print_Click);
            //
            //IDCANCEL
            //
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.DialogResult = DialogResult.Cancel;
            this.IDCANCEL.Name         = "IDCANCEL";
            this.IDCANCEL.Click       += new EventHandler(this.IDCANCEL_Click);
            //
            //ErrorMessageDlg
            //
            this.AcceptButton = this.IDCANCEL;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MessagesTextBox);
            this.Name            = "ErrorMessageDlg";
            this.ShowIcon        = false;
            this.ShowInTaskbar   = false;
            this.SizeGripStyle   = SizeGripStyle.Show;
            this.Tag             = "ErrorMessageDlg";
            this.Load           += new EventHandler(this.ErrorMessageDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void IDCANCEL_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ErrorMessageDlg_Load(object sender, System.EventArgs e)
        {
            MessagesTextBox.Font = new Font(m_ParentForm.m_Options.RecFontName, (float)m_ParentForm.m_Options.RecFontSize);
            MessagesTextBox.Text = "";

            // Each error string becomes one line, and a null list leaves the box empty.
            if (null != m_scErrorList)
            {
                foreach (string sError in m_scErrorList)
                {
                    MessagesTextBox.AppendText(sError + "\r\n");
                }
            }
        }

        /// <summary>
        /// PreparePrinting
        /// </summary>
        /// <param name="sender">Print button</param>
        /// <param name="e">EventArgs</param>
        private void Print_Click(object sender, System.EventArgs e)
        {
            string sDefaultPrinter = "";
            // The counter is reset so every print run starts at the first line, and the page
            // handler advances it.
            m_nPrintPageCount = 0;

            try
            {
                // The page handler indexes this array, so it holds the lines as they were when
                // Print was clicked.
                m_printLinesCollection = new string[MessagesTextBox.Lines.Length];
                m_printLinesCollection = MessagesTextBox.Lines;

                if (m_ParentForm != null)
                {
                    m_printFont = new Font(m_ParentForm.m_Options.RecFontName, (float)m_ParentForm.m_Options.RecFontSize);
                    sDefaultPrinter = m_ParentForm.m_Options.PrintingPageDefaultPrinter;
                }
                else
                {
                    m_printFont = new Font("Arial", 10);
                }

                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);

                // An empty name leaves the PrintDocument on the system default printer.
                if (sDefaultPrinter != "")
                {
                    pd.PrinterSettings.PrinterName = sDefaultPrinter;
                }

                pd.Print();
            }
            catch (Exception exc)
            {
                // Any failure, from font creation to the print call, is shown in a message box
                // instead of propagating.
                MessageBox.Show(this, exc.Message, Client.app.AppName);
            }
        }

        /// <summary>
        /// PrintDocument_PrintPage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float x = 0;
            float y = 0;
            int nCountPageLines = 0;
            int nCountLine = 0;
            float linesPerPage = 0;

            x = ev.MarginBounds.Left;
            y = ev.MarginBounds.Top;

            // Lines per page is the margin height divided by the font's line height on this
            // printer's Graphics, and the cast below drops any partial line. For example, a
            // 900-unit margin with an 18-unit font gives 50 lines.
            linesPerPage = ev.MarginBounds.Height / m_printFont.GetHeight(ev.Graphics);

            nCountPageLines = (int)linesPerPage;

            // The loop stops at the page limit or the array's end, and the absolute index is page
            // number times lines per page plus the line within the page.
            for (nCountLine = 0;    (nCountLine < nCountPageLines) &&
                                    ((m_nPrintPageCount * nCountPageLines + nCountLine) < m_printLinesCollection.Length);
                                    nCountLine++)
            {
                float yPos = y + (nCountLine * m_printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(m_printLinesCollection[m_nPrintPageCount * nCountPageLines + nCountLine], m_printFont, Brushes.Black, x, yPos, new StringFormat());
            }

            if ((m_nPrintPageCount * nCountPageLines + nCountLine) < m_printLinesCollection.Length)
            {
                m_nPrintPageCount++;
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
            }
        }
    }
}
