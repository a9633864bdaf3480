/*
 * Shows an About dialog that gathers details about the running executable, the runtime and the
 * machine, and lists the modules loaded into the process. On load, the General tab's read-only
 * boxes are filled from assembly metadata, environment values, one registry key, the screen bounds
 * and WMI queries. The module list is filled later, when its tab first becomes visible or when the
 * user prints or saves. Print and save both call LoadProcesses and then GetPrintStrings, which
 * rebuilds one shared string collection from the boxes' current text and the list rows. The page
 * handler walks that collection page by page with a shared page index, while saving writes one
 * file line per entry.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using TemplateEditor;
using System.Reflection;
using Microsoft.Win32;



namespace Connex
{
    /// <summary>
    /// Summary description for AboutBoxDlg.
    /// </summary>
    internal class AboutBoxDlg : System.Windows.Forms.Form  
    {
        /// <summary>
        /// Holds the General and Loaded Modules pages; the second page's VisibleChanged handler is
        /// what first fills the module list.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage LoadedModulesTab;
        private System.Windows.Forms.TabPage GeneralTab;
        private System.Windows.Forms.Label executableLabel;
        private System.Windows.Forms.Label settingsPathLabel;

        private System.Windows.Forms.Label systemPathLabel;
        private System.Windows.Forms.Label memoryLabel;
        private System.Windows.Forms.Label diskLabel;
        private System.Windows.Forms.Label resolutionLabel;
        private System.Windows.Forms.Label operatingSystemLabel;
        private System.Windows.Forms.Label createdLabel;
        private System.Windows.Forms.Label crlVersionLabel;
        private System.Windows.Forms.Label crlPathLabel;

        /// <summary>
        /// Five columns in the order Type, Module, productName, Version, Path; rows come only from
        /// LoadProcesses, and a column click re-sorts them.
        /// </summary>
        private System.Windows.Forms.ListView LoadedModulesView;
        private System.Windows.Forms.ColumnHeader Module;
        private System.Windows.Forms.ColumnHeader Version;
        private System.Windows.Forms.ColumnHeader Path;
        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Button Print;
        private System.Windows.Forms.Button IDHELP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ColumnHeader productName;
        private System.Windows.Forms.Label cpuLabel;
        private System.Windows.Forms.ColumnHeader Type;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Read only by the load handler; a null value leaves the settings path box empty, so its
        /// report line ends right after the separator.
        /// </summary>
        private string m_sUserData;

        /// <summary>
        /// Supplies the print font and printer name, and the caption of the save error message;
        /// Print_Click checks it for null.
        /// </summary>
        private AppDesktop m_parentForm;
        /// <summary>
        /// Zero-based index of the page being printed.
        /// </summary>
        private int m_nPrintPageCount;
        /// <summary>
        /// Holds the report lines. GetPrintStrings rebuilds it, and both the page handler and the
        /// file writer read it.
        /// </summary>
        System.Collections.Specialized.StringCollection m_printModulesCollection = new System.Collections.Specialized.StringCollection();

        /// <summary>
        /// Created anew on each Print click, before pd.Print, because PrintDocument_PrintPage
        /// derives its line height and lines per page from it.
        /// </summary>
        private System.Drawing.Font m_printFont;

        private System.Windows.Forms.Label fileSizeLabel;
        private System.Windows.Forms.Button PrintToFile;
        private System.Windows.Forms.TextBox applicationInformationTextBox;
        private System.Windows.Forms.TextBox companyNameTextBox;
        private System.Windows.Forms.TextBox tradeMark1TextBox;
        private System.Windows.Forms.TextBox BRILETORCopyrightTextBox;
        private System.Windows.Forms.TextBox executablePathTextBox;
        private System.Windows.Forms.TextBox crlVersionTextBox;
        private System.Windows.Forms.TextBox settingsPathTextBox;
        private System.Windows.Forms.TextBox systemPathTextBox;
        private System.Windows.Forms.TextBox operatingSystemTextBox;
        private System.Windows.Forms.TextBox crlPathTextBox;
        private System.Windows.Forms.TextBox resolutionTextBox;
        private System.Windows.Forms.TextBox cpuTextBox;
        private System.Windows.Forms.TextBox diskTextBox;
        private System.Windows.Forms.TextBox memoryTextBox;
        private System.Windows.Forms.TextBox createdTextBox;
        private System.Windows.Forms.TextBox fileSizeTextBox;
        private System.Windows.Forms.TextBox mdacVersionTextBox;
        private Label mdacVersionlabel;

        /// <summary>
        /// Gets or sets the UserData property.
        /// </summary>
        public string UserData
        {
            // Copied into the settings path field only when the dialog loads, so set it before
            // showing the dialog.
            set
            {
                m_sUserData = value;
            }
        }

        /// <summary>
        /// parentForm may be null; printing then falls back to Arial 10 and the default printer.
        /// </summary>
        internal AboutBoxDlg(AppDesktop parentForm)
        {
            m_parentForm = parentForm;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBoxDlg));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.GeneralTab = new System.Windows.Forms.TabPage();
            this.mdacVersionTextBox = new System.Windows.Forms.TextBox();
            this.mdacVersionlabel = new System.Windows.Forms.Label();
            this.fileSizeTextBox = new System.Windows.Forms.TextBox();
            this.resolutionTextBox = new System.Windows.Forms.TextBox();
            this.cpuTextBox = new System.Windows.Forms.TextBox();
            this.diskTextBox = new System.Windows.Forms.TextBox();
            this.memoryTextBox = new System.Windows.Forms.TextBox();
            this.createdTextBox = new System.Windows.Forms.TextBox();
            this.crlPathTextBox = new System.Windows.Forms.TextBox();
            this.crlVersionTextBox = new System.Windows.Forms.TextBox();
            this.settingsPathTextBox = new System.Windows.Forms.TextBox();
            this.systemPathTextBox = new System.Windows.Forms.TextBox();
            this.operatingSystemTextBox = new System.Windows.Forms.TextBox();
            this.executablePathTextBox = new System.Windows.Forms.TextBox();
            this.BRILETORCopyrightTextBox = new System.Windows.Forms.TextBox();
            this.tradeMark1TextBox = new System.Windows.Forms.TextBox();
            this.companyNameTextBox = new System.Windows.Forms.TextBox();
            this.applicationInformationTextBox = new System.Windows.Forms.TextBox();
            this.fileSizeLabel = new System.Windows.Forms.Label();
            this.cpuLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.crlPathLabel = new System.Windows.Forms.Label();
            this.crlVersionLabel = new System.Windows.Forms.Label();
            this.memoryLabel = new System.Windows.Forms.Label();
            this.diskLabel = new System.Windows.Forms.Label();
            this.resolutionLabel = new System.Windows.Forms.Label();
            this.operatingSystemLabel = new System.Windows.Forms.Label();
            this.createdLabel = new System.Windows.Forms.Label();
            this.executableLabel = new System.Windows.Forms.Label();
            this.settingsPathLabel = new System.Windows.Forms.Label();
            this.systemPathLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LoadedModulesTab = new System.Windows.Forms.TabPage();
            this.LoadedModulesView = new System.Windows.Forms.ListView();
            this.Type = new System.Windows.Forms.ColumnHeader();
            this.Module = new System.Windows.Forms.ColumnHeader();
            this.productName = new System.Windows.Forms.ColumnHeader();
            this.Version = new System.Windows.Forms.ColumnHeader();
            this.Path = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PrintToFile = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.Print = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            this.LoadedModulesTab.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.GeneralTab);
            this.tabControl1.Controls.Add(this.LoadedModulesTab);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // GeneralTab
            // 
            resources.ApplyResources(this.GeneralTab, "GeneralTab");
            this.GeneralTab.Controls.Add(this.mdacVersionTextBox);
            this.GeneralTab.Controls.Add(this.mdacVersionlabel);
            this.GeneralTab.Controls.Add(this.fileSizeTextBox);
            this.GeneralTab.Controls.Add(this.resolutionTextBox);
            this.GeneralTab.Controls.Add(this.cpuTextBox);
            this.GeneralTab.Controls.Add(this.diskTextBox);
            this.GeneralTab.Controls.Add(this.memoryTextBox);
            this.GeneralTab.Controls.Add(this.createdTextBox);
            this.GeneralTab.Controls.Add(this.crlPathTextBox);
            this.GeneralTab.Controls.Add(this.crlVersionTextBox);
            this.GeneralTab.Controls.Add(this.settingsPathTextBox);
            this.GeneralTab.Controls.Add(this.systemPathTextBox);
            this.GeneralTab.Controls.Add(this.operatingSystemTextBox);
            this.GeneralTab.Controls.Add(this.executablePathTextBox);
            this.GeneralTab.Controls.Add(this.BRILETORCopyrightTextBox);
            this.GeneralTab.Controls.Add(this.tradeMark1TextBox);
            this.GeneralTab.Controls.Add(this.companyNameTextBox);
            this.GeneralTab.Controls.Add(this.applicationInformationTextBox);
            this.GeneralTab.Controls.Add(this.fileSizeLabel);
            this.GeneralTab.Controls.Add(this.cpuLabel);
            this.GeneralTab.Controls.Add(this.groupBox1);
            this.GeneralTab.Controls.Add(this.crlPathLabel);
            this.GeneralTab.Controls.Add(this.crlVersionLabel);
            this.GeneralTab.Controls.Add(this.memoryLabel);
            this.GeneralTab.Controls.Add(this.diskLabel);
            this.GeneralTab.Controls.Add(this.resolutionLabel);
            this.GeneralTab.Controls.Add(this.operatingSystemLabel);
            this.GeneralTab.Controls.Add(this.createdLabel);
            this.GeneralTab.Controls.Add(this.executableLabel);
            this.GeneralTab.Controls.Add(this.settingsPathLabel);
            this.GeneralTab.Controls.Add(this.systemPathLabel);
            this.GeneralTab.Controls.Add(this.groupBox3);
            this.GeneralTab.Name = "GeneralTab";
            // 
            // mdacVersionTextBox
            // 
            resources.ApplyResources(this.mdacVersionTextBox, "mdacVersionTextBox");
            this.mdacVersionTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.mdacVersionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mdacVersionTextBox.Name = "mdacVersionTextBox";
            this.mdacVersionTextBox.ReadOnly = true;
            // 
            // mdacVersionlabel
            // 
            resources.ApplyResources(this.mdacVersionlabel, "mdacVersionlabel");
            this.mdacVersionlabel.Name = "mdacVersionlabel";
            // 
            // fileSizeTextBox
            // 
            resources.ApplyResources(this.fileSizeTextBox, "fileSizeTextBox");
            this.fileSizeTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.fileSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileSizeTextBox.Name = "fileSizeTextBox";
            this.fileSizeTextBox.ReadOnly = true;
            // 
            // resolutionTextBox
            // 
            resources.ApplyResources(this.resolutionTextBox, "resolutionTextBox");
            this.resolutionTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.resolutionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.resolutionTextBox.Name = "resolutionTextBox";
            this.resolutionTextBox.ReadOnly = true;
            // 
            // cpuTextBox
            // 
            resources.ApplyResources(this.cpuTextBox, "cpuTextBox");
            this.cpuTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.cpuTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cpuTextBox.Name = "cpuTextBox";
            this.cpuTextBox.ReadOnly = true;
            // 
            // diskTextBox
            // 
            resources.ApplyResources(this.diskTextBox, "diskTextBox");
            this.diskTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.diskTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.diskTextBox.Name = "diskTextBox";
            this.diskTextBox.ReadOnly = true;
            // 
            // memoryTextBox
            // 
            resources.ApplyResources(this.memoryTextBox, "memoryTextBox");
            this.memoryTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.memoryTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.memoryTextBox.Name = "memoryTextBox";
            this.memoryTextBox.ReadOnly = true;
            // 
            // createdTextBox
            // 
            resources.ApplyResources(this.createdTextBox, "createdTextBox");
            this.createdTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.createdTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.createdTextBox.Name = "createdTextBox";
            this.createdTextBox.ReadOnly = true;
            // 
            // crlPathTextBox
            // 
            resources.ApplyResources(this.crlPathTextBox, "crlPathTextBox");
            this.crlPathTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.crlPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.crlPathTextBox.Name = "crlPathTextBox";
            this.crlPathTextBox.ReadOnly = true;
            // 
            // crlVersionTextBox
            // 
            resources.ApplyResources(this.crlVersionTextBox, "crlVersionTextBox");
            this.crlVersionTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.crlVersionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.crlVersionTextBox.Name = "crlVersionTextBox";
            this.crlVersionTextBox.ReadOnly = true;
            // 
            // settingsPathTextBox
            // 
            resources.ApplyResources(this.settingsPathTextBox, "settingsPathTextBox");
            this.settingsPathTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.settingsPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.settingsPathTextBox.Name = "settingsPathTextBox";
            this.settingsPathTextBox.ReadOnly = true;
            // 
            // systemPathTextBox
            // 
            resources.ApplyResources(this.systemPathTextBox, "systemPathTextBox");
            this.systemPathTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.systemPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.systemPathTextBox.Name = "systemPathTextBox";
            this.systemPathTextBox.ReadOnly = true;
            // 
            // operatingSystemTextBox
            // 
            resources.ApplyResources(this.operatingSystemTextBox, "operatingSystemTextBox");
            this.operatingSystemTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.operatingSystemTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.operatingSystemTextBox.Name = "operatingSystemTextBox";
            this.operatingSystemTextBox.ReadOnly = true;
            // 
            // executablePathTextBox
            // 
            resources.ApplyResources(this.executablePathTextBox, "executablePathTextBox");
            this.executablePathTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.executablePathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.executablePathTextBox.Name = "executablePathTextBox";
            this.executablePathTextBox.ReadOnly = true;
            // 
            // BRILETORCopyrightTextBox
            // 
            resources.ApplyResources(this.BRILETORCopyrightTextBox, "BRILETORCopyrightTextBox");
            this.BRILETORCopyrightTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.BRILETORCopyrightTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BRILETORCopyrightTextBox.Name = "BRILETORCopyrightTextBox";
            this.BRILETORCopyrightTextBox.ReadOnly = true;
            // 
            // tradeMark1TextBox
            // 
            resources.ApplyResources(this.tradeMark1TextBox, "tradeMark1TextBox");
            this.tradeMark1TextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.tradeMark1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tradeMark1TextBox.Name = "tradeMark1TextBox";
            this.tradeMark1TextBox.ReadOnly = true;
            // 
            // companyNameTextBox
            // 
            resources.ApplyResources(this.companyNameTextBox, "companyNameTextBox");
            this.companyNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.companyNameTextBox.Name = "companyNameTextBox";
            this.companyNameTextBox.ReadOnly = true;
            // 
            // applicationInformationTextBox
            // 
            resources.ApplyResources(this.applicationInformationTextBox, "applicationInformationTextBox");
            this.applicationInformationTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.applicationInformationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.applicationInformationTextBox.Name = "applicationInformationTextBox";
            this.applicationInformationTextBox.ReadOnly = true;
            // 
            // fileSizeLabel
            // 
            resources.ApplyResources(this.fileSizeLabel, "fileSizeLabel");
            this.fileSizeLabel.Name = "fileSizeLabel";
            // 
            // cpuLabel
            // 
            resources.ApplyResources(this.cpuLabel, "cpuLabel");
            this.cpuLabel.Name = "cpuLabel";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // crlPathLabel
            // 
            resources.ApplyResources(this.crlPathLabel, "crlPathLabel");
            this.crlPathLabel.Name = "crlPathLabel";
            // 
            // crlVersionLabel
            // 
            resources.ApplyResources(this.crlVersionLabel, "crlVersionLabel");
            this.crlVersionLabel.Name = "crlVersionLabel";
            // 
            // memoryLabel
            // 
            resources.ApplyResources(this.memoryLabel, "memoryLabel");
            this.memoryLabel.Name = "memoryLabel";
            // 
            // diskLabel
            // 
            resources.ApplyResources(this.diskLabel, "diskLabel");
            this.diskLabel.Name = "diskLabel";
            // 
            // resolutionLabel
            // 
            resources.ApplyResources(this.resolutionLabel, "resolutionLabel");
            this.resolutionLabel.Name = "resolutionLabel";
            // 
            // operatingSystemLabel
            // 
            resources.ApplyResources(this.operatingSystemLabel, "operatingSystemLabel");
            this.operatingSystemLabel.Name = "operatingSystemLabel";
            // 
            // createdLabel
            // 
            resources.ApplyResources(this.createdLabel, "createdLabel");
            this.createdLabel.Name = "createdLabel";
            // 
            // executableLabel
            // 
            resources.ApplyResources(this.executableLabel, "executableLabel");
            this.executableLabel.Name = "executableLabel";
            // 
            // settingsPathLabel
            // 
            resources.ApplyResources(this.settingsPathLabel, "settingsPathLabel");
            this.settingsPathLabel.Name = "settingsPathLabel";
            // 
            // systemPathLabel
            // 
            resources.ApplyResources(this.systemPathLabel, "systemPathLabel");
            this.systemPathLabel.Name = "systemPathLabel";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // LoadedModulesTab
            // 
            resources.ApplyResources(this.LoadedModulesTab, "LoadedModulesTab");
            this.LoadedModulesTab.Controls.Add(this.LoadedModulesView);
            this.LoadedModulesTab.Name = "LoadedModulesTab";
            this.LoadedModulesTab.VisibleChanged += new System.EventHandler(this.LoadedModulesTab_VisibleChanged);
            // 
            // LoadedModulesView
            // 
            resources.ApplyResources(this.LoadedModulesView, "LoadedModulesView");
            this.LoadedModulesView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Type,
            this.Module,
            this.productName,
            this.Version,
            this.Path});
            this.LoadedModulesView.FullRowSelect = true;
            this.LoadedModulesView.GridLines = true;
            this.LoadedModulesView.Name = "LoadedModulesView";
            this.LoadedModulesView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.LoadedModulesView.Tag = "";
            this.LoadedModulesView.UseCompatibleStateImageBehavior = false;
            this.LoadedModulesView.View = System.Windows.Forms.View.Details;
            this.LoadedModulesView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.LoadedModulesView_ColumnClick);
            // 
            // Type
            // 
            resources.ApplyResources(this.Type, "Type");
            // 
            // Module
            // 
            resources.ApplyResources(this.Module, "Module");
            // 
            // productName
            // 
            resources.ApplyResources(this.productName, "productName");
            // 
            // Version
            // 
            resources.ApplyResources(this.Version, "Version");
            // 
            // Path
            // 
            resources.ApplyResources(this.Path, "Path");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.PrintToFile);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.Print);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Name = "panel1";
            // 
            // PrintToFile
            // 
            resources.ApplyResources(this.PrintToFile, "PrintToFile");
            this.PrintToFile.Name = "PrintToFile";
            this.PrintToFile.Click += new System.EventHandler(this.PrintToFile_Click);
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            this.IDCANCEL.Click += new System.EventHandler(this.AboutBoxDlg_Load);
            // 
            // Print
            // 
            resources.ApplyResources(this.Print, "Print");
            this.Print.Name = "Print";
            this.Print.Click += new System.EventHandler(this.Print_Click);
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // AboutBoxDlg
            // 
            this.AcceptButton = this.IDCANCEL;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "AboutBoxDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AboutBoxDlg_HelpRequested);
            this.Load += new System.EventHandler(this.AboutBoxDlg_Load);
            this.tabControl1.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.GeneralTab.PerformLayout();
            this.LoadedModulesTab.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns the executing assembly's file name without folder or ".exe", for example
        /// "C:\Apps\Connex.exe" gives "Connex"; only a lowercase ".exe" is removed.
        /// </summary>
        private string GetExeName()
        {
            // Location is the full path of the assembly file, for example "C:\Apps\Connex.exe".
            string exeName = Assembly.GetExecutingAssembly().Location;
            // Uses the platform's separator; with no separator found, the whole string is kept as
            // the name.
            int slash = exeName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (slash != -1)
            {
                exeName = exeName.Substring(slash + 1);
            }
            string ext = ".exe";
            // Finds the last ".exe" anywhere in the name, not only at its end: "Connex.exe" gives
            // index 6, and Remove deletes those 4 characters.
            slash = exeName.LastIndexOf(ext);
            if (slash != -1)
            {
                exeName = exeName.Remove(slash, ext.Length);
            }
            return exeName;
        }

        private void LoadProcesses()
        {
            // The list is filled only once; later calls from the tab, Print or Save to file reuse
            // the existing rows.
            if (LoadedModulesView.Items.Count == 0)
            {
                // Creating these objects loads their libraries into the process, so they appear in
                // the module list built below.
                // COM classes exist only on Windows; elsewhere the list shows the process's own modules.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                _ = new ALAPickCtrlLib.ALAPickCtrlClass();
                _ = new LABELEDITORLib.LabelSL4Class();
                _ = new LABELPRINTERLib.LabelPrinterClass();
                }
                // The process name has no extension, which is why GetExeName strips it.
                Process[] processFrontEnd = Process.GetProcessesByName(GetExeName());

                // When no process matches, the array is empty and nothing is added, so the list
                // stays empty and the next call runs the whole load again.
                if (processFrontEnd.Length != 0)
                {
                    int dotIndex = -1;
                    // Modules lists every executable image and library mapped into that process,
                    // including those pulled in by the objects created above.
                    ProcessModuleCollection moduleCollection = processFrontEnd[0].Modules;
                    for (int i = 0; i < moduleCollection.Count; ++i)
                    {
                        string type = null;
                        // The type is the upper-cased extension, for example "kernel32.dll" gives
                        // "DLL"; a name with no dot leaves the type null.
                        dotIndex = moduleCollection[i].ModuleName.LastIndexOf('.');
                        if (dotIndex != -1 && dotIndex < moduleCollection[i].ModuleName.Length)
                        {
                            type = moduleCollection[i].ModuleName.Substring(dotIndex + 1).ToUpper();
                        }
                        // Sub-item order must match the columns Type, Module, productName,
                        // Version, Path, because GetPrintStrings reads sub-items 1 to 4 by
                        // position.
                        ListViewItem lItem = new ListViewItem(new string[]
                            {
                                type,
                                moduleCollection[i].ModuleName,
                                moduleCollection[i].FileVersionInfo.FileDescription,
                                moduleCollection[i].FileVersionInfo.FileVersion,
                                moduleCollection[i].FileName
                            }
                        );
                        // With the designer's Descending order and the comparer set at load, each
                        // added row is placed by that comparer rather than appended in load order.
                        LoadedModulesView.Items.Add(lItem);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the General tab. An exception stops at the failing step, shows its message, and
        /// leaves the remaining fields empty.
        /// </summary>
        private void AboutBoxDlg_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor is put back only at the end of the try block, after every field
                // has been filled.
                this.Cursor = Cursors.WaitCursor;

                Assembly asm = Assembly.GetExecutingAssembly();

                applicationInformationTextBox.Text = Application.ProductName + " " + Application.ProductVersion;
                FileVersionInfo fv = FileVersionInfo.GetVersionInfo(asm.Location);
                applicationInformationTextBox.Text += "   " + fv.LegalCopyright;
                tradeMark1TextBox.Text = fv.LegalTrademarks;
                companyNameTextBox.Text = Application.CompanyName;
                executablePathTextBox.Text = asm.Location;
                systemPathTextBox.Text = Environment.SystemDirectory;
                settingsPathTextBox.Text = m_sUserData;
                crlVersionTextBox.Text = RuntimeEnvironment.GetSystemVersion();
                crlPathTextBox.Text = RuntimeEnvironment.GetRuntimeDirectory();
                // Opened read-only; a missing key returns null, which leaves the version box
                // empty.
                RegistryKey dwKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\DataAccess");
                if (dwKey != null)
                {
                    var obj = dwKey.GetValue("FullInstallVer", "0.0.0.0");
                    if (obj != null)
                        mdacVersionTextBox.Text = obj.ToString();
                    dwKey.Close();
                }

                // Uses the bounds of the screen that contains this dialog, not always the primary
                // screen.
                Rectangle r = Screen.GetBounds(this);
                // For example a 1920 by 1080 screen shows "1920 x 1080".
                resolutionTextBox.Text = r.Width.ToString() + " x " + r.Height.ToString();

                // The disk figure is for the drive that holds the executable, taken from the first
                // character of its path.
                // WMI (System.Management) answers only on Windows: elsewhere the disk, CPU and RAM
                // boxes stay empty.
                bool bWmi = Environment.OSVersion.Platform == PlatformID.Win32NT;
                if (bWmi)
                {
                // "C:\Apps\Connex.exe" gives "C", so the WMI path built below is
                // win32_logicaldisk.deviceid="C:".
                string driveLetter = executablePathTextBox.Text.Substring(0, 1);
                ManagementObject mgmObj = new ManagementObject("win32_logicaldisk.deviceid=\"" + driveLetter + ":\"");
                if (mgmObj != null)
                    mgmObj.Get();
                // Megabytes here are decimal: 52,428,800,000 free bytes / 1,000,000 shows as
                // "52,429". A value below 0.5 formats as an empty number with this pattern.
                double free = Convert.ToDouble(mgmObj["freespace"].ToString()) / 1000000;
                diskTextBox.Text = free.ToString("###,###,###,###") + " MB bytes free";
                }

                // Reads the size and write time of the executable file itself.
                FileInfo fi = new FileInfo(executablePathTextBox.Text);
                // Integer division by 1000: 1,234,567 bytes gives "1,234 KB"; a file under 1000
                // bytes gives 0, which this pattern shows as an empty number.
                fileSizeTextBox.Text = (fi.Length / 1000).ToString("###,###,###,###") + " KB";
                // The Created box shows the file's last write time in local time, formatted by the
                // current culture.
                createdTextBox.Text = fi.LastWriteTime.ToString();

                operatingSystemTextBox.Text = Environment.OSVersion.VersionString;

                if (bWmi)
                {
                // The WQL query asks only for the two properties read in the loop.
                ManagementObjectSearcher mgmObjSearcher = new ManagementObjectSearcher("select Name, Caption from Win32_Processor");
                if (mgmObjSearcher != null)
                {
                    // With several processor entries, the last one that has both Name and Caption
                    // sets the text.
                    foreach (ManagementObject queryObj in mgmObjSearcher.Get())
                    {
                        var cpu = queryObj["Name"];
                        var type = queryObj["Caption"];

                        if (cpu != null && type != null)
                            cpuTextBox.Text = cpu.ToString() + " - " + type.ToString();

                    }
                }
                // Removes leading blanks from the reported processor name.
                cpuTextBox.Text = cpuTextBox.Text.TrimStart();

                mgmObjSearcher = new ManagementObjectSearcher("select TotalPhysicalMemory from Win32_ComputerSystem");
                if (mgmObjSearcher != null)
                {
                    foreach (ManagementObject queryObj in mgmObjSearcher.Get())
                    {
                        var tm = queryObj["TotalPhysicalMemory"];
                        if (tm != null)
                        {
                            // Decimal megabytes again: 17,179,869,184 bytes / 1,000,000 =
                            // 17,179.87, shown as "17,180 MB of RAM"; each returned entry
                            // overwrites the text.
                            double memory = Convert.ToDouble(tm.ToString()) / 1000000;
                            memoryTextBox.Text = memory.ToString("###,###,###,###") + " MB of RAM";
                        }

                    }
                }
                }

                // Installs the comparer that later module rows are placed by; a column click
                // replaces it.
                LoadedModulesView.ListViewItemSorter = new UtilityLib.ListViewItemComparer();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(this, exc.Message, this.Name);
            }
        }

        private void LoadedModulesView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Each column click reverses the order. The designer starts at Descending, so the
            // first click sorts Ascending.
            if (LoadedModulesView.Sorting == SortOrder.Ascending)
            {
                LoadedModulesView.Sorting = SortOrder.Descending;
            }
            else
            {
                LoadedModulesView.Sorting = SortOrder.Ascending;
            }

            // Replaces the comparer installed at load with one for the clicked column before
            // re-sorting.
            LoadedModulesView.ListViewItemSorter = new UtilityLib.ListViewItemComparer(e.Column);
            // Sort reorders the existing rows at once, using the new comparer and the order just
            // chosen.
            LoadedModulesView.Sort();
        }

        private void AboutBoxDlg_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // The form's Tag, "AboutBoxDlg" from the designer, is the help context key for both F1
            // and the Help button.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops it from passing on to the parent control.
            hlpevent.Handled = true;
        }

        private void IDHELP_Click(System.Object sender, System.EventArgs e)
        {
            // Same help key as F1, so the button and the key open the same topic.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        /// <summary>
        /// This also fires when the tab is hidden; only becoming visible triggers loading.
        /// </summary>
        private void LoadedModulesTab_VisibleChanged(System.Object sender, System.EventArgs e)
        {
            // Visible is true only when the page is shown; the null check guards against an event
            // raised before the view exists.
            if (((TabPage)sender).Visible == true && LoadedModulesView != null)
            {
                // Loading can be slow because it creates COM objects and reads version data from
                // every module file.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                LoadProcesses();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the report from the text the controls show at that moment, so fields that
        /// stayed empty after a failed load still give a line with nothing after the separator.
        /// </summary>
        private void GetPrintStrings()
        {
            // Loads the string collection that is eventually used by the printing routines.
            if (m_printModulesCollection != null)
            {
                // Cleared first so that printing or saving again does not append a second copy of
                // the report.
                m_printModulesCollection.Clear();
                // Heading text comes from AppDesktop's shared resource manager in its culture
                // m_ci; the same pair supplies the module heading and the save confirmation.
                m_printModulesCollection.Add(AppDesktop.m_MessageResourceMgr.GetString("AboutBoxHeader", AppDesktop.m_ci));
                // A "\r\n" entry prints as a blank line and, in the file, adds an empty line.
                m_printModulesCollection.Add("\r\n");
                m_printModulesCollection.Add(applicationInformationTextBox.Text);
                m_printModulesCollection.Add(companyNameTextBox.Text);
                m_printModulesCollection.Add("\r\n");
                // Each detail line has the form "label  -  value", for example "Executable  -
                // C:\Apps\Connex.exe".
                m_printModulesCollection.Add(executableLabel.Text + "  -  " + executablePathTextBox.Text);
                m_printModulesCollection.Add(operatingSystemLabel.Text + "  -  " + operatingSystemTextBox.Text);
                m_printModulesCollection.Add("\r\n");
                m_printModulesCollection.Add(systemPathLabel.Text + "  -  " + systemPathTextBox.Text);
                m_printModulesCollection.Add(settingsPathLabel.Text + "  -  " + settingsPathTextBox.Text);
                m_printModulesCollection.Add(crlVersionLabel.Text + "  -  " + crlVersionTextBox.Text);
                m_printModulesCollection.Add(crlPathLabel.Text + "  -  " + crlPathTextBox.Text);
                m_printModulesCollection.Add(mdacVersionlabel.Text + "  -  " + mdacVersionTextBox.Text);
                m_printModulesCollection.Add("\r\n");
                m_printModulesCollection.Add(createdLabel.Text + "  -  " + createdTextBox.Text);
                m_printModulesCollection.Add(fileSizeLabel.Text + "  -  " + fileSizeTextBox.Text);
                m_printModulesCollection.Add("\r\n");
                m_printModulesCollection.Add(memoryLabel.Text + "  -  " + memoryTextBox.Text);
                m_printModulesCollection.Add(diskLabel.Text + "  -  " + diskTextBox.Text);
                m_printModulesCollection.Add(cpuLabel.Text + "  -  " + cpuTextBox.Text);
                m_printModulesCollection.Add(resolutionLabel.Text + "  -  " + resolutionTextBox.Text);
                m_printModulesCollection.Add("\r\n");

                // Two blank entries in a row give a wider gap before the module section than
                // between the detail groups.
                m_printModulesCollection.Add("\r\n");
                m_printModulesCollection.Add(AppDesktop.m_MessageResourceMgr.GetString("AboutBoxLoadedModules", AppDesktop.m_ci));
                m_printModulesCollection.Add("\r\n");
                // Each module becomes four lines: description, name and version, full path, then a
                // blank line.
                foreach (ListViewItem ItemRecord in LoadedModulesView.Items)
                {
                    if (ItemRecord != null)
                    {
                        // Sub-item 2 is the description, 1 the module name, 3 the version and 4
                        // the path; the type column is not printed.
                        m_printModulesCollection.Add(ItemRecord.SubItems[2].Text);
                        m_printModulesCollection.Add(ItemRecord.SubItems[1].Text + " - " + ItemRecord.SubItems[3].Text);
                        m_printModulesCollection.Add(ItemRecord.SubItems[4].Text);
                        m_printModulesCollection.Add("\r\n");
                    }
                }
            }
        }

        private void Print_Click(System.Object sender, System.EventArgs e)
        {
            // Loads the modules here as well, so the report includes them even if the Loaded
            // Modules tab was never opened.
            LoadProcesses();
            GetPrintStrings();

            // An empty name leaves the PrintDocument on the system default printer.
            string sPrinterName = "";
            // Resets the page index that PrintDocument_PrintPage uses to find its first line;
            // without this a second print would start partway through the report.
            m_nPrintPageCount = 0;


            try
            {
                if (m_parentForm != null)
                {
                    // With a parent form, the report uses the record font and the default page
                    // printer from its options; otherwise it uses Arial 10 and the system default
                    // printer.
                    m_printFont = new Font(m_parentForm.m_Options.RecFontName, ((float)m_parentForm.m_Options.RecFontSize));
                    // The option may be null or empty; the check before assignment then keeps the
                    // default printer.
                    sPrinterName = m_parentForm.m_Options.PrintingPageDefaultPrinter;
                }
                else
                {
                    m_printFont = new Font("Arial", (float)10);
                }

                // Print raises PrintPage once per page until the handler sets HasMorePages to
                // false.
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

                pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);

                // May need to change this if we ever change to a PDF viewer.
                if ((sPrinterName != null) && (sPrinterName.Length > 0))
                {
                    // A name that matches no installed printer makes Print throw, and the catch
                    // below shows the message.
                    pd.PrinterSettings.PrinterName = sPrinterName;
                }
                pd.Print();
            }
            catch (System.Exception ex)
            {
                // Font or printer errors end here, and nothing is printed.
                MessageBox.Show(this, ex.Message, Client.app.AppName);
            }
        }

        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {

            int printSize = 0;
            float y = 0F;
            int counter = 0;
            // Lines are drawn from the top-left corner of the page's margin rectangle.
            float left = ev.MarginBounds.Left;
            float top = ev.MarginBounds.Top;

            // Lines per page is the margin height divided by the font's line height, truncated;
            // for example 900 / 16.5 gives 54 lines.
            printSize = (int)(ev.MarginBounds.Height / m_printFont.GetHeight(ev.Graphics));
            // The loop stops at page capacity or at the end of the collection: with 100 entries
            // and 54 lines per page, page 0 draws entries 0 to 53 and page 1 draws 54 to 99 with
            // counter ending at 46.
            for (counter = 0; (counter < printSize) && (m_nPrintPageCount * printSize + counter < m_printModulesCollection.Count); ++counter)
            {
                // Each line sits one font height below the previous, measured with this page's
                // Graphics.
                y = top + counter * m_printFont.GetHeight(ev.Graphics);
                // Line i of page p is entry p * printSize + i, so m_nPrintPageCount must start at
                // 0 for each print job.
                ev.Graphics.DrawString(m_printModulesCollection[m_nPrintPageCount * printSize + counter], m_printFont, System.Drawing.Brushes.Black, left, y, new System.Drawing.StringFormat());
            }
            // The page index advances only when entries remain, which tells the print system to
            // request another page.
            if (m_nPrintPageCount * printSize + counter < m_printModulesCollection.Count)
            {
                // After page 0 in the example, 0 * 54 + 54 = 54 is below 100, so the index becomes
                // 1 and a second page is requested.
                ++m_nPrintPageCount;
                ev.HasMorePages = true;
            }
            else
            {
                // After page 1, 1 * 54 + 46 = 100 is not below 100, so the job ends with the index
                // left at 1 until the next Print click resets it.
                ev.HasMorePages = false;
            }
        }

        private void PrintToFile_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Fills the module list here too, so the saved report includes modules even if
                // their tab was never opened.
                LoadProcesses();
                GetPrintStrings();
                // The report is always written to systeminfo.txt in the profile folder, replacing
                // any earlier copy.
                string sFileToPrint = System.IO.Path.Combine(AppDesktop.AppCurrentProfilePath, "systeminfo.txt");

                // FileMode.Create makes a new file or truncates an existing one.
                FileStream fsOutput = new FileStream(sFileToPrint, FileMode.Create, FileAccess.ReadWrite);
                // A StreamWriter built on a stream this way writes UTF-8 text.
                StreamWriter tw = new StreamWriter(fsOutput);
                // FileMode.Create has already emptied the file, so the end is offset 0 and the
                // file holds only this report.
                tw.BaseStream.Seek(0, SeekOrigin.End);
                for (int i = 0; i < m_printModulesCollection.Count; ++i)
                {
                    // Every entry gets a CRLF ending, so lines end with CRLF on any platform.
                    tw.Write(m_printModulesCollection[i] + "\r\n");
                }
                // Closing the writer flushes its buffer and closes the underlying stream, so
                // closing fsOutput afterwards has no further effect.
                tw.Close();
                fsOutput.Close();
                StringBuilder sPrintConfirmation = new StringBuilder();
                // The resource text is followed directly by the path; no separator is added here,
                // so any spacing must be in the resource string.
                sPrintConfirmation.Append(AppDesktop.m_MessageResourceMgr.GetString("AboutBoxPrintConfirmation", AppDesktop.m_ci));
                sPrintConfirmation.Append(sFileToPrint);
                System.Windows.Forms.MessageBox.Show(this, sPrintConfirmation.ToString(), Client.app.AppName);
            }
            catch (System.Exception ex)
            {
                // Uses the parent form's AppName as the caption, unlike Print_Click, which uses
                // Client.app.AppName.
                MessageBox.Show(this, ex.Message, m_parentForm.AppName);
            }
        }
    }
}
