/*
 * Lets the user pick a macro book (.mbk) from the macros folder under roaming application data and
 * converts its macros through MacroEventLib.MacroUpdater. Macros that convert are compiled into
 * the application through the AppDesktop passed in, and the book is recorded as updated in an XML
 * list file shown in the grid. LoadGrid reads that list on Load and after each conversion, and
 * stores the list file's path in lblMacroListLocation. UpdateMacroListFile later reads that path
 * back, so LoadGrid must run first. The grid's hidden flag column drives the check box painted in
 * each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Connex
{
    internal class MacroConverterDlg : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button BtnSelectMacroBook;
        private System.Windows.Forms.Label lblMacroListLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button IDCLOSE;
        private System.Windows.Forms.Button ConvertMacroButton;
        private System.Windows.Forms.Button IDHELP;
        private System.Windows.Forms.Label labelSelectedMacro;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox SelectedMacroText;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;

        private ImageList imageListSmall = new ImageList();
        private ImageList imageListLarge = new ImageList();
        /// <summary>
        /// Host application: supplies CompileMacro and the AppName caption for the result message;
        /// the constructor stores it without a null check.
        /// </summary>
        AppDesktop m_App;
        /// <summary>
        /// List of converted books, read from and written back to the macros folder.
        /// </summary>
        const string FileName = "MacroListFile.xml";
        public MacroConverterDlg(AppDesktop App)
        {
            m_App = App;
            InitializeComponent();
        }

        private void MacroConverterDlg_Load(object sender, EventArgs e)
        {
            LoadGrid();
            // Convert stays disabled until a book path has been chosen.
            ConvertMacroButton.Enabled = SelectedMacroText.Text != "";
        }

        private void IDHELP_Click(object sender, EventArgs e)
        {
            // The form's Tag, set to "MacroConverter" in InitializeComponent, selects the help
            // topic.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        /// <summary>
        /// Remove Right Row Selection
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing on every selection change keeps all rows unhighlighted, leaving the check
            // column as the only visible state.
            dataGridView1.ClearSelection();
        }

        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Cells[2] is the column LoadGrid hides; a value of "true" in any case ticks the
            // designer check column at index 0.
            // Mono repaints the row whenever a cell value is set, even to the same value: set the tick once, or painting never ends.
            if (dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString().ToLower() == "true" && !true.Equals(dataGridView1.Rows[e.RowIndex].Cells[0].Value))
            {
                dataGridView1.Rows[e.RowIndex].Cells[0].Value = true;
            }
        }
        /// <summary>
        /// Open the saved macro location to choose macor book.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">eventargs e</param>
        private void BtnSelectMacroBook_Click(object sender, EventArgs e)
        {
            // C:\Users\username\AppData\Roaming\VELTARIX\Connex\Macros
            string initialPath = GetConnexMacrosPath();
            openFileDialog1.Filter = "mbk files (*.mbk)|*.mbk";
            openFileDialog1.InitialDirectory = initialPath;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string path = openFileDialog1.FileName;
                SelectedMacroText.Text = path;
            }
            // Cancelling the file dialog keeps the previous path, so the button state follows
            // whatever the box already holds.
            ConvertMacroButton.Enabled = SelectedMacroText.Text != "";
        }

        /// <summary>
        /// Convert macro from .mac to .mbk format in a temp file 
        /// and update macro in their respective MBk files.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void ConvertMacroButton_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (!string.IsNullOrEmpty(SelectedMacroText.Text))
                {
                    string bookname = string.Empty;
                    // Splitting on both '\\' and the platform separator keeps the last segment:
                    // "C:\Macros\Sample.mbk" gives "Sample.mbk". GetMBKName turns that into
                    // "Sample" for compiling, while the list file records the full "Sample.mbk".
                    string[] splitString = SelectedMacroText.Text.Split('\\', System.IO.Path.DirectorySeparatorChar);
                    bookname = splitString[splitString.Length - 1];
                    MacroEventLib.MacroUpdater macroutill = new MacroEventLib.MacroUpdater();
                    List<string> convertedMacroList = new List<string>();
                    List<string> skippedMacroList = new List<string>();
                    List<string> erroredMacroList = new List<string>();
                    // UpdateMacros replaces all three lists through its out parameters, so the
                    // lists created above are discarded.
                    macroutill.UpdateMacros(SelectedMacroText.Text, out convertedMacroList, out skippedMacroList, out erroredMacroList);
                    if (convertedMacroList.Count > 0)
                    {
                        // Compiling happens only when at least one macro converted.
                        m_App.CompileMacro(GetMBKName(bookname), convertedMacroList);                        
                    }
                    // The book is marked "true" whatever the counts, even when every macro was
                    // skipped or errored.
                    UpdateMacroListFile(bookname, "true");
                    System.Windows.Forms.MessageBox.Show(UserMessage(bookname, convertedMacroList, skippedMacroList, erroredMacroList), m_App.AppName);
                    // Reloading rebinds the grid so the updated flag shows as a tick.
                    LoadGrid();
                }
            }
            catch(Exception ex)
            {
                // Any failure, including one in the list file update, is only logged, using the
                // inner exception when there is one; no message is shown and the grid is not
                // reloaded.
                DataLib.LocalFileBase.LogsError(DataLib.HostUI.LocalFileErrorLogFile, (ex.InnerException ?? ex).ToString(), "ConvertMacroButton_Click");
            }            
        }

        /// <summary>
        /// Get Converted MBK FileName
        /// </summary>
        /// <param name="bookName">bookName</param>
        /// <returns>string mbk file name</returns>
        private string GetMBKName(string bookName)
        {
            string mbkName = string.Empty;
            if (bookName.Contains("."))
            {
                // Keeps the text before the last dot: "Sample.mbk" gives "Sample" and "a.b.mbk"
                // gives "a.b". A name without a dot yields an empty string.
                mbkName = bookName.Substring(0, bookName.LastIndexOf('.'));
            }
            return mbkName;
        }

        /// <summary>
        /// Load the datagrid with macro list.
        /// </summary>
        private void LoadGrid()
        {
            // The label doubles as storage for this path, which UpdateMacroListFile reads back.
            string MacroListFilePath = System.IO.Path.Combine(GetConnexMacrosPath(), FileName);
            lblMacroListLocation.Text = MacroListFilePath;
            DataSet Ds = new DataSet();
            Ds.ReadXml(MacroListFilePath);
            // Hiding Columns[2] and widening Columns[1] assume the designer check column sits at
            // index 0, ahead of the generated columns.
            // Mono drops the generated columns when a new source is bound with AutoGenerateColumns off (.NET keeps them): make them again.
            dataGridView1.AutoGenerateColumns = true;
            // The table is picked by the name MacroFile, and the generated columns follow the
            // designer check column.
            dataGridView1.DataSource = Ds.Tables["MacroFile"];
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns[2].Visible = false;
            dataGridView1.Columns[1].Width = 400;
        }

        /// <summary>
        /// Find the Local Connex Path.
        /// </summary>
        /// <returns>string</returns>
        private string GetConnexMacrosPath()
        {
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX\\Connex\\Macros"); ;
        }
        
        /// <summary>
        /// Update MacroListFile with converted Macro.
        /// </summary>
        /// <param name="macroBookName">Macro book Name</param>
        /// <param name="value">value</param>
        public bool UpdateMacroListFile(string macroBookName, string value)
        {
            bool isFileNameAvail = false;
            // The path comes from the label that LoadGrid filled; before LoadGrid runs, the label
            // does not hold this path.
            string filePath = lblMacroListLocation.Text;
            DataSet Ds = new DataSet();
            Ds.ReadXml(filePath);
            if(Ds.Tables.Count != 0)
            {
                // The loop does not stop at a match, so duplicate rows with the same Name are all
                // set.
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    if (Ds.Tables[0].Rows[i]["Name"].ToString() == macroBookName)
                    {
                        Ds.Tables[0].Rows[i]["IsUpdated"] = value;
                        isFileNameAvail = true;
                        Ds.AcceptChanges();
                    }
                }
            }
            // A book not yet listed gets a new row with the given flag.
            if (!isFileNameAvail)
            {
                DataRow drRow = Ds.Tables[0].NewRow();
                drRow["Name"] = macroBookName;
                drRow["IsUpdated"] = value;
                Ds.Tables[0].Rows.Add(drRow);
                Ds.AcceptChanges();
            }
            // The whole data set is written back, replacing the file's contents.
            Ds.WriteXml(filePath);

            // True means an existing row was updated; false means a row was appended.
            return isFileNameAvail;
        }

        /// <summary>
        /// Get the User Messages
        /// </summary>
        /// <param name="bookName">Book Name</param>
        /// <param name="convertedMacroList">Converted Macro List</param>
        /// <param name="skippedMacroList">Skipped Macro List</param>
        /// <param name="erroredMacroList">Errored Macro List</param>
        /// <returns></returns>
        private string UserMessage(string bookName, List<string> convertedMacroList, List<string> skippedMacroList, List<string> erroredMacroList)
        {
            string message = string.Empty;
            string convertedMsgs   = string.Format(AppDesktop.m_MessageResourceMgr.GetString("MacroConvertedMessage", AppDesktop.m_ci), convertedMacroList.Count);
            string skippedMsgs     = string.Format(AppDesktop.m_MessageResourceMgr.GetString("MacroSkippedMessage", AppDesktop.m_ci), skippedMacroList.Count); ;
            string erroredMsgs     = string.Format(AppDesktop.m_MessageResourceMgr.GetString("MacroErroredMessage", AppDesktop.m_ci), erroredMacroList.Count); ;
            // Example: book "Sample.mbk" with 3 converted, 0 skipped and 1 errored yields three
            // lines: the book name, the converted message and the errored message; the skipped
            // line is left out.
            message = bookName + "\n";
            message = message + convertedMsgs + "\n";
            if (skippedMacroList.Count > 0)
            {
                message = message + skippedMsgs + "\n";
            }
            if (erroredMacroList.Count > 0)
            {
                message = message + erroredMsgs;
            }
            return message;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MacroConverterDlg));
            this.BtnSelectMacroBook = new System.Windows.Forms.Button();
            this.lblMacroListLocation = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.IDCLOSE = new System.Windows.Forms.Button();
            this.ConvertMacroButton = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.labelSelectedMacro = new System.Windows.Forms.Label();
            this.SelectedMacroText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnSelectMacroBook
            // 
            resources.ApplyResources(this.BtnSelectMacroBook, "BtnSelectMacroBook");
            this.BtnSelectMacroBook.Name = "BtnSelectMacroBook";
            this.BtnSelectMacroBook.UseVisualStyleBackColor = true;
            this.BtnSelectMacroBook.Click += new System.EventHandler(this.BtnSelectMacroBook_Click);
            // 
            // lblMacroListLocation
            // 
            resources.ApplyResources(this.lblMacroListLocation, "lblMacroListLocation");
            this.lblMacroListLocation.Name = "lblMacroListLocation";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dataGridView1.EnableHeadersVisualStyles = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView1_RowPrePaint);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // IDCLOSE
            // 
            resources.ApplyResources(this.IDCLOSE, "IDCLOSE");
            this.IDCLOSE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCLOSE.Name = "IDCLOSE";
            // 
            // ConvertMacroButton
            // 
            resources.ApplyResources(this.ConvertMacroButton, "ConvertMacroButton");
            this.ConvertMacroButton.Name = "ConvertMacroButton";
            this.ConvertMacroButton.Click += new System.EventHandler(this.ConvertMacroButton_Click);
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // labelSelectedMacro
            // 
            resources.ApplyResources(this.labelSelectedMacro, "labelSelectedMacro");
            this.labelSelectedMacro.Name = "labelSelectedMacro";
            // 
            // SelectedMacroText
            // 
            this.SelectedMacroText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.SelectedMacroText, "SelectedMacroText");
            this.SelectedMacroText.Name = "SelectedMacroText";
            this.SelectedMacroText.ReadOnly = true;
            // 
            // MacroConverterDlg
            // 
            this.AcceptButton = this.IDCLOSE;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.IDCLOSE;
            this.Controls.Add(this.SelectedMacroText);
            this.Controls.Add(this.labelSelectedMacro);
            this.Controls.Add(this.IDCLOSE);
            this.Controls.Add(this.ConvertMacroButton);
            this.Controls.Add(this.IDHELP);
            this.Controls.Add(this.BtnSelectMacroBook);
            this.Controls.Add(this.lblMacroListLocation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroConverterDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "MacroConverter";
            this.Load += new System.EventHandler(this.MacroConverterDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
