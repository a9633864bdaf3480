/*
 * Shows a modal status form like SetStatusAuthDlg, but with eight remove flags and an optional
 * ZENDATRA mode; the caller reads the choices through read-only properties after the form closes.
 * The constructor stores the initial status and three switches. The Load handler creates the
 * shared resource manager, fills the workflow list, applies the hide switches and then the
 * ZENDATRA switch, and restores the save check box. LoadWorkflowStatusValues and GetSearchLabel
 * share the WorkflowStatusValues table to convert between enum names and display text. This list
 * offers eCompleted and leaves out eComplete, and both help and the saved setting use keys of this
 * form's own.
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
  #region SetStatusDlg class

  /// <summary>
  /// Summary description for SetStatusDlg.
  /// </summary>
	internal class SetStatusDlg : System.Windows.Forms.Form {
    /// <summary>
    /// Dialog for bibliographic records, with an extra ZENDATRA mode. Callers read the results through
    /// the public properties after it closes. The save choice is stored under "SaveCheckbox",
    /// separate from SetStatusAuthDlg.
    /// </summary>
    private AppDesktop m_App;
    
    /// <summary>
    /// When true, Load hides and disables the workflow list and its label, and WorkflowStatus
    /// returns eBlankCell.
    /// </summary>
    private bool m_bHideWorkflow;
    /// <summary>
    /// When true, Load disables the remove group and its seven regular boxes without hiding them;
    /// the ZENDATRA box is not touched by that step.
    /// </summary>
    private bool m_bHideRemoveStatGroup;
    /// <summary>
    /// When true, Load disables four of the remove boxes, shows and enables the ZENDATRA box, and
    /// switches the help topic.
    /// </summary>
    private bool m_bZENDATRA;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
    private System.Windows.Forms.ComboBox WorkflowDropList;

    private static CultureInfo CI;  // to permit resource access by thread
    /// <summary>
    /// Static and shared by every instance; each Load replaces it before LoadWorkflowStatusValues
    /// reads labels from it.
    /// </summary>
    private static ResourceManager m_DialogResourceMgr;

    private System.Windows.Forms.Label WorkflowLabel;
    private System.Windows.Forms.TextBox MyStatusTextBox;
    private System.Windows.Forms.Label MyStatusLabel;
    /// <summary>
    /// One row per enum name: column 0 holds the name, and column 1 holds its display label, or
    /// null when the name is left out of the list.
    /// </summary>
    private string[,] WorkflowStatusValues;
    private System.Windows.Forms.Panel panel1;
    private string m_sInitialMyStatus = "";
    /// <summary>
    /// The constructor always overwrites this default with the caller's value.
    /// </summary>
    private UtilityLib.Utility.WorkflowStatus m_InitialWorkflowStatus = UtilityLib.Utility.WorkflowStatus.eInProcess;

    private System.Windows.Forms.CheckBox SaveRecordCheckbox;
    private System.Windows.Forms.GroupBox RemoveStatusGroupBox;
    private System.Windows.Forms.CheckBox RemoveDelHoldingsCheckBox;
    private System.Windows.Forms.CheckBox RemoveExportCheckBox;
    private System.Windows.Forms.CheckBox RemoveLabelCheckBox;
    private System.Windows.Forms.CheckBox RemoveProduceCheckBox;
    private System.Windows.Forms.CheckBox RemoveReplaceCheckBox;
    private System.Windows.Forms.CheckBox RemoveSubmitCheckBox;
    private System.Windows.Forms.CheckBox RemoveUpdtHoldingsCheckBox;
    private System.Windows.Forms.CheckBox RemoveAddToZENDATRACheckBox;
    private System.ComponentModel.Container components;

    /// <summary>
    /// Help topic. It is filled from Tag in Load and switched in ZENDATRA mode, so it is empty until the
    /// form has loaded.
    /// </summary>
    private string m_sHelpID = "";
    public SetStatusDlg(AppDesktop parent, string sMyStatus, UtilityLib.Utility.WorkflowStatus WorkflowStatus, bool bHideWorkflow, bool bHideRemoveStatGroup, bool bZENDATRA) {
      // Building the controls before the fields are stored is harmless, because only the Load
      // handler reads those fields.
      InitializeComponent();

      m_App = parent;
      m_sInitialMyStatus = sMyStatus;
      m_InitialWorkflowStatus = WorkflowStatus;

      m_bHideWorkflow = bHideWorkflow;
      m_bHideRemoveStatGroup = bHideRemoveStatGroup;
      m_bZENDATRA = bZENDATRA;
      // CI is static, so constructing any instance resets the culture that every instance uses for
      // lookups.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetStatusDlg));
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
      this.RemoveAddToZENDATRACheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveUpdtHoldingsCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveSubmitCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveReplaceCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveProduceCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveLabelCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveExportCheckBox = new System.Windows.Forms.CheckBox();
      this.RemoveDelHoldingsCheckBox = new System.Windows.Forms.CheckBox();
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
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveAddToZENDATRACheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveUpdtHoldingsCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveSubmitCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveReplaceCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveProduceCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveLabelCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveExportCheckBox);
      this.RemoveStatusGroupBox.Controls.Add(this.RemoveDelHoldingsCheckBox);
      this.RemoveStatusGroupBox.Name = "RemoveStatusGroupBox";
      this.RemoveStatusGroupBox.TabStop = false;
      // 
      // RemoveAddToZENDATRACheckBox
      // 
      resources.ApplyResources(this.RemoveAddToZENDATRACheckBox, "RemoveAddToZENDATRACheckBox");
      this.RemoveAddToZENDATRACheckBox.Name = "RemoveAddToZENDATRACheckBox";
      // 
      // RemoveUpdtHoldingsCheckBox
      // 
      resources.ApplyResources(this.RemoveUpdtHoldingsCheckBox, "RemoveUpdtHoldingsCheckBox");
      this.RemoveUpdtHoldingsCheckBox.Name = "RemoveUpdtHoldingsCheckBox";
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
      // RemoveProduceCheckBox
      // 
      resources.ApplyResources(this.RemoveProduceCheckBox, "RemoveProduceCheckBox");
      this.RemoveProduceCheckBox.Name = "RemoveProduceCheckBox";
      // 
      // RemoveLabelCheckBox
      // 
      resources.ApplyResources(this.RemoveLabelCheckBox, "RemoveLabelCheckBox");
      this.RemoveLabelCheckBox.Name = "RemoveLabelCheckBox";
      // 
      // RemoveExportCheckBox
      // 
      resources.ApplyResources(this.RemoveExportCheckBox, "RemoveExportCheckBox");
      this.RemoveExportCheckBox.Name = "RemoveExportCheckBox";
      // 
      // RemoveDelHoldingsCheckBox
      // 
      resources.ApplyResources(this.RemoveDelHoldingsCheckBox, "RemoveDelHoldingsCheckBox");
      this.RemoveDelHoldingsCheckBox.Name = "RemoveDelHoldingsCheckBox";
      // 
      // SetStatusDlg
      // 
      this.AcceptButton = this.IDOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.IDCANCEL;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.RemoveStatusGroupBox);
      this.Controls.Add(this.SaveRecordCheckbox);
      this.Controls.Add(this.MyStatusLabel);
      this.Controls.Add(this.MyStatusTextBox);
      this.Controls.Add(this.WorkflowLabel);
      this.Controls.Add(this.WorkflowDropList);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetStatusDlg";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Tag = "SetStatusDlg";
      this.Load += new System.EventHandler(this.SetStatusDlg_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SetStatusDlg_HelpRequested);
      this.panel1.ResumeLayout(false);
      this.RemoveStatusGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion

    private void SetStatusDlg_Load(object sender, System.EventArgs e) {
      // InitializeComponent sets Tag to "SetStatusDlg", so that is the topic unless ZENDATRA mode
      // replaces it further down.
      m_sHelpID = this.Tag.ToString();

      Assembly myAssembly = Assembly.GetExecutingAssembly();
      // This must come before LoadWorkflowStatusValues, which fetches every label through it.
      m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

      // The option is truncated to an int and capped at 15: a size of 18 becomes 15, while 12
      // stays 12. The drop list reuses the same Font object.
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
        RemoveDelHoldingsCheckBox.Enabled = false;
        RemoveExportCheckBox.Enabled = false;
        RemoveLabelCheckBox.Enabled = false;
        RemoveProduceCheckBox.Enabled = false;
        RemoveReplaceCheckBox.Enabled = false;
        RemoveSubmitCheckBox.Enabled = false;
        RemoveUpdtHoldingsCheckBox.Enabled = false;
      }

      // This runs after the block above, so it re-enables the ZENDATRA box even when the group is
      // disabled. A disabled GroupBox still keeps its children unusable. Export, label and replace
      // are left as they were, and the ZENDATRA box is made visible only here.
      if (m_bZENDATRA) {
        RemoveDelHoldingsCheckBox.Enabled = false;
        RemoveProduceCheckBox.Enabled = false;
        RemoveSubmitCheckBox.Enabled = false;
        RemoveUpdtHoldingsCheckBox.Enabled = false;
        RemoveAddToZENDATRACheckBox.Enabled = true;
        RemoveAddToZENDATRACheckBox.Visible = true;

        // Both help handlers read m_sHelpID, so ZENDATRA mode opens its own topic.
        m_sHelpID = "ZENDATRASetStatusDlg";
      }
      
      // bSaveChecked starts false before the lookup. The key differs from SetStatusAuthDlg, so the
      // two dialogs remember their save choice separately.
      bool bSaveChecked = false;
      m_App.m_DialogSettings.GetSetting("SetStatusDlg","SaveCheckbox", ref bSaveChecked);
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

    public bool RemoveAddToZENDATRA {
      get {
        return this.RemoveAddToZENDATRACheckBox.Checked;
      }
    }

    public bool RemoveDeleteHoldings {
      get {
        return this.RemoveDelHoldingsCheckBox.Checked;
      }
    }

    public bool RemoveExport {
      get {
        return this.RemoveExportCheckBox.Checked;
      }
    }

    public bool RemovePrintLabel {
      get {
        return this.RemoveLabelCheckBox.Checked;
      }
    }

    public bool RemoveProduce {
      get {
        return this.RemoveProduceCheckBox.Checked;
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

    public bool RemoveUpdateHoldings {
      get {
        return this.RemoveUpdtHoldingsCheckBox.Checked;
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
        // Four names get localized labels, including eCompleted. eComplete and the other named
        // cases get a null label and stay out of the list, and any name not listed here is shown
        // as its raw enum name.
        switch (arrWorkflow[i]) {
          case "eCompleted":
            sTemp = m_DialogResourceMgr.GetString("Completed", CI);
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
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
          case "eComplete":
            // do nothing
            break;
          default:
            sTemp = arrWorkflow[i];
            WorkflowStatusValues[i, 1] = sTemp;
            index = WorkflowDropList.Items.Add(sTemp);
            break;
        }
        // index changes only when this row got a label, so the null check stops a skipped name
        // from selecting the item added on an earlier row. An initial eBlankCell selects nothing
        // here.
        string sWF = m_InitialWorkflowStatus.ToString();
        if (sWF != UtilityLib.Utility.WorkflowStatus.eBlankCell.ToString()) {
          if (sWF == arrWorkflow[i] && WorkflowStatusValues[i, 1] != null) {
            WorkflowDropList.SelectedIndex = index;
            bFound = true;
          }
        }
      }

      // This is the fallback when the initial status is eBlankCell, skipped (such as eComplete) or
      // absent. FindString does a case-insensitive prefix match and returns -1 when nothing
      // matches, which clears the selection.
      if (!bFound) {
        string sEmpty = m_DialogResourceMgr.GetString("InProcess", CI);
        int nIndex = WorkflowDropList.FindString(sEmpty);
        WorkflowDropList.SelectedIndex = nIndex;
      }
    }

    /// <summary>
    /// Returns the enum value for the first row whose label equals the combo text, parsed with case
    /// ignored. Halving Table.Length gives the row count, since each row has two cells: 20 cells
    /// means 10 rows. When no row matches, such as with no selection, Enum.Parse receives an empty
    /// name and throws an ArgumentException.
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
			ClientHelp.ShowContextHelp(this, m_sHelpID);
		}

    private void SetStatusDlg_HelpRequested(object sender, HelpEventArgs hlpevent) {
      ClientHelp.ShowContextHelp(this, m_sHelpID);
      // Marking the request handled keeps F1 from also reaching the parent control.
      hlpevent.Handled = true;
    }

    private void IDOK_Click(object sender, System.EventArgs e) {
      // This runs only when OK is clicked or Enter triggers it, so Cancel or closing the window
      // keeps the previously stored choice.
      m_App.m_DialogSettings.SaveSetting("SetStatusDlg", "SaveCheckbox", SaveRecordCheckbox.Checked);
    }
    #endregion
  }
  #endregion
}
