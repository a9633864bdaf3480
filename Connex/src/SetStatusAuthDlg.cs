/*
 * Shows a modal form where the user edits the text in a status box, picks a workflow status from a
 * localized list, sets four remove flags and a save check box; the caller reads the results
 * through the read-only properties after the form closes. The constructor only stores the initial
 * values and two switches, and the Load handler does the work that depends on them: it creates the
 * resource manager, fills the workflow list from the enum and applies the switches. Load also
 * fills WorkflowStatusValues, which GetSearchLabel later uses to map the chosen display text back
 * to an enum value. The save choice is read from the dialog settings on Load and written back on
 * OK under SaveOnlineCheckbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using System.Resources;
using System.Globalization;
using System.Management;

using ListLib;
using MacroEventLib;
using OptionsLib;
using DataLib;
using UtilityLib;


namespace Connex {
  #region SetStatusAuthDlg class

  /// <summary>
  /// Summary description for SetStatusAuthDlg.
  /// </summary>
	internal class SetStatusAuthDlg : System.Windows.Forms.Form
	{
    private AppDesktop m_App;
    
    /// <summary>
    /// When true, Load hides and disables the workflow list and its label, and the WorkflowStatus
    /// property returns eBlankCell without reading the list.
    /// </summary>
    private bool m_bHideWorkflow;
    /// <summary>
    /// When true, Load disables the remove group and its four boxes; they stay visible but cannot
    /// be changed.
    /// </summary>
    private bool m_bHideRemoveStatGroup;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
    private System.Windows.Forms.ComboBox WorkflowDropList;

    private static CultureInfo CI;  // to permit resource access by thread
    /// <summary>
    /// Static, so every instance shares it and each Load replaces it; LoadWorkflowStatusValues
    /// reads from it, so it must be created first.
    /// </summary>
    private static ResourceManager m_DialogResourceMgr;

    private System.Windows.Forms.Label WorkflowLabel;
    private System.Windows.Forms.TextBox MyStatusTextBox;
    private System.Windows.Forms.Label MyStatusLabel;
    /// <summary>
    /// One row per enum name: column 0 holds the name, and column 1 holds its display text, or null
    /// for a name left out of the drop list.
    /// </summary>
    private string[,] WorkflowStatusValues;
    private System.Windows.Forms.Panel panel1;
    private string m_sInitialMyStatus = "";
    /// <summary>
    /// The constructor always overwrites this default with the caller's value.
    /// </summary>
    private UtilityLib.Utility.WorkflowStatus m_InitialWorkflowStatus = UtilityLib.Utility.WorkflowStatus.eInProcess;

    private System.Windows.Forms.GroupBox RemoveStatusGroupBox;
    private System.Windows.Forms.CheckBox RemoveSubmitCheckBox;
    private System.Windows.Forms.CheckBox RemoveReplaceCheckBox;
    private System.Windows.Forms.CheckBox RemoveAddCheckBox;
    private System.Windows.Forms.CheckBox RemoveExportCheckBox;
    private System.Windows.Forms.CheckBox SaveRecordCheckbox;
    private System.ComponentModel.Container components;

    public SetStatusAuthDlg(AppDesktop parent, string sMyStatus, UtilityLib.Utility.WorkflowStatus WorkflowStatus, bool bHideWorkflow, bool bHideRemoveStatGroup) {
      m_App = parent;
      m_sInitialMyStatus = sMyStatus;
      m_InitialWorkflowStatus = WorkflowStatus;

      m_bHideWorkflow = bHideWorkflow;
      m_bHideRemoveStatGroup = bHideRemoveStatGroup;

      InitializeComponent();
      // CI is static, so constructing any instance resets the culture that all instances use for
      // string lookups.
      CI = AppDesktop.m_ci;
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetStatusAuthDlg));      
      this.IDHELP = new System.Windows.Forms.Button();
      this.IDCANCEL = new System.Windows.Forms.Button();
      this.IDOK = new System.Windows.Forms.Button();
      this.WorkflowDropList = new System.Windows.Forms.ComboBox();
      this.WorkflowLabel = new System.Windows.Forms.Label();
      this.MyStatusTextBox = new System.Windows.Forms.TextBox();
      this.MyStatusLabel = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.SaveRecordCheckbox = new System.Windows.Forms.CheckBox();
      this.RemoveStatusGroupBox = new System.Windows.Forms.GroupBox();
      this.RemoveSubmitCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveReplaceCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveAddCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveExportCheckBox = new System.Windows.Forms.CheckBox();
      this.panel1.SuspendLayout();
      this.RemoveStatusGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // IDHELP
      // 
      resources.ApplyResources(this.IDHELP, "IDHELP");
      this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
      this.IDHELP.Name = "IDHELP";
      this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
      // 
      // IDCANCEL
      // 
      resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
      this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
      this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.IDCANCEL.Name = "IDCANCEL";
      // 
      // IDOK
      // 
      resources.ApplyResources(this.IDOK, "IDOK");
      this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
      this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.IDOK.Name = "IDOK";
      this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
      // 
      // WorkflowDropList
      // 
      this.WorkflowDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.WorkflowDropList, "WorkflowDropList");
      this.WorkflowDropList.Name = "WorkflowDropList";
      // 
      // WorkflowLabel
      // 
      resources.ApplyResources(this.WorkflowLabel, "WorkflowLabel");
      this.WorkflowLabel.Name = "WorkflowLabel";
      // 
      // MyStatusTextBox
      // 
      this.MyStatusTextBox.AllowDrop = true;
      resources.ApplyResources(this.MyStatusTextBox, "MyStatusTextBox");
      this.MyStatusTextBox.Name = "MyStatusTextBox";
      // 
      // MyStatusLabel
      // 
      resources.ApplyResources(this.MyStatusLabel, "MyStatusLabel");
      this.MyStatusLabel.Name = "MyStatusLabel";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.IDCANCEL);
      this.panel1.Controls.Add(this.IDOK);
      this.panel1.Controls.Add(this.IDHELP);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // SaveRecordCheckbox
      // 
      resources.ApplyResources(this.SaveRecordCheckbox, "SaveRecordCheckbox");
      this.SaveRecordCheckbox.Name = "SaveRecordCheckbox";
      // 
      // RemoveStatusGroupBox
      // 
      resources.ApplyResources(this.RemoveStatusGroupBox, "RemoveStatusGroupBox");
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveSubmitCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveReplaceCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveAddCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveExportCheckBox);
      this.RemoveStatusGroupBox.Name = "RemoveStatusGroupBox";
      this.RemoveStatusGroupBox.TabStop = false;
      // 
      // RemoveSubmitCheckBox
      // 
      resources.ApplyResources(this.RemoveSubmitCheckBox, "RemoveSubmitCheckBox");
      this.RemoveSubmitCheckBox.Name = "RemoveSubmitCheckBox";
      // 
      // RemoveReplaceCheckBox
      // 
      resources.ApplyResources(this.RemoveReplaceCheckBox, "RemoveReplaceCheckBox");
      this.RemoveReplaceCheckBox.Name = "RemoveReplaceCheckBox";
      // 
      // RemoveAddCheckBox
      // 
      resources.ApplyResources(this.RemoveAddCheckBox, "RemoveAddCheckBox");
      this.RemoveAddCheckBox.Name = "RemoveAddCheckBox";
      // 
      // RemoveExportCheckBox
      // 
      resources.ApplyResources(this.RemoveExportCheckBox, "RemoveExportCheckBox");
      this.RemoveExportCheckBox.Name = "RemoveExportCheckBox";
      // 
      // SetStatusAuthDlg
      // 
      this.AcceptButton = this.IDOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.IDCANCEL;
      this.Controls.Add(this.RemoveStatusGroupBox);
      this.Controls.Add(this.SaveRecordCheckbox);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.MyStatusLabel);
      this.Controls.Add(this.MyStatusTextBox);
      this.Controls.Add(this.WorkflowLabel);
      this.Controls.Add(this.WorkflowDropList);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetStatusAuthDlg";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Tag = "SetStatusAuthDlg";
      this.Load += new System.EventHandler(this.SetStatusAuthDlg_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SetStatusAuthDlg_HelpRequested);
      this.panel1.ResumeLayout(false);
      this.RemoveStatusGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion

    private void SetStatusAuthDlg_Load(object sender, System.EventArgs e) {
      Assembly myAssembly = Assembly.GetExecutingAssembly();
      // This must happen before LoadWorkflowStatusValues, which reads every localized label
      // through it.
      m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

      // The option is truncated to an int and capped at 15, so a size of 20 gives 15 while 10
      // stays 10; the drop list then shares the same Font object.
      int FontSize = (int)m_App.m_Options.RecFontSize;
      if (FontSize > 15) {
        FontSize = 15;
      }
      MyStatusTextBox.Font = new Font(m_App.m_Options.RecFontName, FontSize);
      WorkflowDropList.Font = MyStatusTextBox.Font;

      LoadWorkflowStatusValues();

      MyStatusTextBox.Text = m_sInitialMyStatus;
      if (m_bHideWorkflow) {
        this.WorkflowDropList.Visible = false;
        this.WorkflowDropList.Enabled = false;
        this.WorkflowLabel.Visible = false;
        this.WorkflowLabel.Enabled = false;
      }

      if (m_bHideRemoveStatGroup) {
        RemoveStatusGroupBox.Enabled = false;
        RemoveAddCheckBox.Enabled = false;
        RemoveExportCheckBox.Enabled = false;
        RemoveReplaceCheckBox.Enabled = false;
        RemoveSubmitCheckBox.Enabled = false;
      }

      // bSaveChecked starts false before the stored setting is looked up.
      bool bSaveChecked = false;
      m_App.m_DialogSettings.GetSetting("SetStatusAuthDlg", "SaveOnlineCheckbox", ref bSaveChecked);
      SaveRecordCheckbox.Checked = bSaveChecked;
    }

    public bool SaveRecord {
      get {
        return this.SaveRecordCheckbox.Checked;
      }
    }

    public string MyStatus {
      get {
        return this.MyStatusTextBox.Text;
      }
    }

    public UtilityLib.Utility.WorkflowStatus WorkflowStatus {
      get {
        UtilityLib.Utility.WorkflowStatus ws = UtilityLib.Utility.WorkflowStatus.eBlankCell;
        // When the list is hidden, this returns eBlankCell whatever item is selected.
        if (!m_bHideWorkflow) {
          ws = GetSearchLabel(WorkflowDropList, WorkflowStatusValues);
        }
        return ws;
      }
    }

    public bool RemoveAdd {
      get {
        return this.RemoveAddCheckBox.Checked;
      }
    }

    public bool RemoveExport {
      get {
        return this.RemoveExportCheckBox.Checked;
      }
    }

    public bool RemoveReplace {
      get {
        return this.RemoveReplaceCheckBox.Checked;
      }
    }

    public bool RemoveSubmit {
      get {
        return this.RemoveSubmitCheckBox.Checked;
      }
    }
    #region WorkflowsStatusValues

    /// <summary>
    /// Builds WorkflowStatusValues and the drop-list items in one pass over the enum names in
    /// declaration order, and selects the item that matches the initial status.
    /// </summary>
    private void LoadWorkflowStatusValues() {
      UtilityLib.Utility.WorkflowStatus eWorkflow = UtilityLib.Utility.WorkflowStatus.eInProcess;
      string sTemp = "";
      string[] arrWorkflow = Enum.GetNames(eWorkflow.GetType());
      int nLen = arrWorkflow.GetLength(0);
      int index = 0;

      bool bFound = false;
      WorkflowStatusValues = new string[nLen, 2];
      for (int i = 0; i < nLen; i++) {
        WorkflowStatusValues[i, 0] = arrWorkflow[i];
        // Four names get localized text, and eCompleted plus the other named cases are left out
        // with a null label. Any name not listed here is shown as its raw enum name.
        switch (arrWorkflow[i]) {
          case "eInProcess":
            sTemp = m_DialogResourceMgr.GetString("InProcess", CI);
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
          case "eInReview":
            sTemp = m_DialogResourceMgr.GetString("InReview", CI);
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
          case "eNew":
            sTemp = m_DialogResourceMgr.GetString("New", CI);
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
          case "eComplete":
            sTemp = m_DialogResourceMgr.GetString("Complete", CI);
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
          case "eCompleted":
            // do nothing
            break;
          case "eBlankCell":
            // do nothing
            break;
          case "eNeedsDARecord":
            // do nothing
            break;
          case "eDARecordComplete":
            // do nothing
            break;
          case "eImported":
            // do nothing
            break;
          default:
            sTemp = arrWorkflow[i];
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
        }
        // index is only reassigned when this row got a label, so the null check stops a skipped
        // name from selecting the previous row's item. An initial status of eBlankCell never
        // selects anything in this loop.
        string sWF = m_InitialWorkflowStatus.ToString();
        if (sWF != UtilityLib.Utility.WorkflowStatus.eBlankCell.ToString()) {
          if (sWF == arrWorkflow[i] && WorkflowStatusValues[i, 1] != null) {
            WorkflowDropList.SelectedIndex = index;
            bFound = true;
          }
        }
      }

      // This is the fallback when the initial status is eBlankCell, skipped or absent. FindString
      // matches the InProcess label by prefix regardless of case and returns -1 if nothing
      // matches, which leaves the list with no selection.
      if (!bFound) {
        string sEmpty = m_DialogResourceMgr.GetString("InProcess", CI);
        int nIndex = WorkflowDropList.FindString(sEmpty);
        WorkflowDropList.SelectedIndex = nIndex;
      }
    }

    /// <summary>
    /// Returns the enum value for the first row whose label equals the combo text, parsed with case
    /// ignored. Table.Length counts every cell, so halving it gives the row count: 10 rows of 2
    /// cells is 20. If no row matches, for example when nothing is selected, Enum.Parse gets an
    /// empty name and throws an ArgumentException.
    /// </summary>
    private UtilityLib.Utility.WorkflowStatus GetSearchLabel(ComboBox Control, string[,] Table) {
      string sSearchLabel = "";
      bool bFound = false;
      int nLen = Table.Length / 2;
      for (int i = 0; i < nLen && !bFound; i++) {
        if (Table[i, 1] == Control.Text) {
          sSearchLabel = Table[i, 0];
          bFound = true;
        }
      }

      return (UtilityLib.Utility.WorkflowStatus)Enum.Parse(typeof(UtilityLib.Utility.WorkflowStatus), sSearchLabel, true);
    }
    #endregion

    #region misc Event Handlers
		private void IDHELP_Click(object sender, System.EventArgs e) {
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

    private void SetStatusAuthDlg_HelpRequested(object sender, HelpEventArgs hlpevent) {
      ClientHelp.ShowContextHelp(this, this.Tag.ToString());
      // Marking the request handled keeps F1 from also reaching the parent control.
      hlpevent.Handled = true;
    }

    private void IDOK_Click(object sender, System.EventArgs e) {
      // This runs only when OK is clicked or Enter triggers it as the AcceptButton, so Cancel or
      // closing the window leaves the stored choice unchanged.
      m_App.m_DialogSettings.SaveSetting("SetStatusAuthDlg", "SaveOnlineCheckbox", SaveRecordCheckbox.Checked);
    }
    #endregion
	}
  #endregion
}
