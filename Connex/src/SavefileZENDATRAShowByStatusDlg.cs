/*
 * A modal status dialog shows record counts for each status category of a save file, lets the user
 * tick statuses, and turns the ticked ones into a query. The constructor stores the main
 * application window and two schema inputs. Load sets a localized title ending in the institution
 * code, writes each count into its checkbox caption as "(n)", and starts with OK disabled. All
 * eighteen status checkboxes share one CheckedChanged handler that enables OK while any box is
 * ticked. Clicking OK runs BuildQuery, and the caller reads the result through QueryList once
 * ShowDialog returns. GetCountChecked both sizes that result and drives OK, so it and BuildQuery
 * must cover the same boxes.
 */
namespace Connex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Reflection;

    /// <summary>
    /// Modal dialog that shows per-status record counts for the save file. When OK is clicked, it
    /// turns the ticked statuses into an OR query limited to the user's institution.
    /// </summary>
    internal class SavefileZENDATRAShowByStatusDlg : Form
	{
        // ***************************************************
        // **** Variables declarations
        // ***************************************************
        AppDesktop m_App;
        /// <summary>
        /// Rows of [field, value, operator], built by BuildQuery and exposed through QueryList.
        /// </summary>
        string[,] m_QueryList;

        /// <summary>
        /// This field is static, so every instance shares it. Each constructor call overwrites it
        /// with AppDesktop.m_ci.
        /// </summary>
        private static System.Globalization.CultureInfo m_ci;
        /// <summary>
        /// Static like m_ci, so every instance shares it. Each Load replaces it with a new manager
        /// for the "Connex.DialogStrings" resources.
        /// </summary>
        private static ResourceManager m_DialogResourceMgr;

        // The XML configuration of byStatus layout
        ConnexionUISchema.byStatusSingle[] m_arrayByStatusSingle;
        /// <summary>
        /// Holds the action counts, which come in success/failed pairs. The single-value categories
        /// are held in m_arrayByStatusSingle.
        /// </summary>
        ConnexionUISchema.byStatusDouble m_byStatusDouble;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Column headers of the action panel. Their text comes only from the form resources and is
        /// never changed in code.
        /// </summary>
        private System.Windows.Forms.Label ActionStatusLabel1;
        private System.Windows.Forms.Label CompletedLabel1;
        private System.Windows.Forms.Label FailedLabel1;
        private System.Windows.Forms.Label WorkflowStatusLabel;
        private System.Windows.Forms.Label ActionValidateLabel;
        private System.Windows.Forms.Label ActionReplaceLabel;
        private System.Windows.Forms.Label ActionAddLabel;
        private System.Windows.Forms.Label ActionLabelLabel;
        private System.Windows.Forms.Label ActionExportLabel;
        /// <summary>
        /// The ten action checkboxes come in Completed/Failed pairs, one pair per action row.
        /// LoadActionCounts replaces their captions with counts, and BuildQuery turns each into one
        /// action-status row.
        /// </summary>
        private System.Windows.Forms.CheckBox ActionExportFailed;
        private System.Windows.Forms.CheckBox ActionExportCompleted;
        private System.Windows.Forms.CheckBox ActionLabelFailed;
        private System.Windows.Forms.CheckBox ActionLabelCompleted;
        private System.Windows.Forms.CheckBox ActionAddFailed;
        private System.Windows.Forms.CheckBox ActionReplaceFailed;
        private System.Windows.Forms.CheckBox ActionReplaceCompleted;
        private System.Windows.Forms.CheckBox ActionValidateFailed;
        private System.Windows.Forms.CheckBox ActionValidateCompleted;
        /// <summary>
        /// Captions beside the four workflow checkboxes. They keep their resource text, while the
        /// checkboxes next to them show the counts.
        /// </summary>
        private System.Windows.Forms.Label WorkflowInProcessLabel;
        private System.Windows.Forms.Label WorkflowInReviewLabel;
        private System.Windows.Forms.Label WorkflowNewLabel;
        private System.Windows.Forms.Label WorkflowCompletedLabel;
        /// <summary>
        /// The four workflow checkboxes. Their captions are keyed by the unhyphenated count names,
        /// and their query values are written to the "cs" field.
        /// </summary>
        private System.Windows.Forms.CheckBox WorkflowNew;
        private System.Windows.Forms.CheckBox WorkflowInReview;
        private System.Windows.Forms.CheckBox WorkflowInProcess;
        private System.Windows.Forms.CheckBox WorkflowCompleted;
        private System.Windows.Forms.Label SourceStatusLabel;
        private System.Windows.Forms.Label SourceVELTARIXLabel;
        private System.Windows.Forms.Label SourceDerivedLabel;
        private System.Windows.Forms.Label SourceWorkformLabel;
        /// <summary>
        /// The designer places the workflow controls in this panel, the action controls in
        /// ActionPanel, the source controls in panel1, the lock controls in panel2 and the buttons
        /// in panel3.
        /// </summary>
        private System.Windows.Forms.Panel WorkflowPanel;
        private System.Windows.Forms.Panel ActionPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LockStatusLabel;
        private System.Windows.Forms.Label LockMasterRecordLockedLabel;
        /// <summary>
        /// The only lock checkbox. Its query row matches "True" and is the only row without an
        /// institution prefix.
        /// </summary>
        private System.Windows.Forms.CheckBox LockMasterRecordLocked;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Help button. It and the form's HelpRequested event open the same context help, keyed by
        /// the form's Tag.
        /// </summary>
        private System.Windows.Forms.Button      IDHELP;
        /// <summary>
        /// The three source checkboxes. Their query values go to the "ss" field.
        /// </summary>
        private System.Windows.Forms.CheckBox SourceVELTARIX;
        private System.Windows.Forms.CheckBox SourceDerived;
        private System.Windows.Forms.CheckBox SourceWorkform;
        private System.Windows.Forms.CheckBox ActionAddCompleted;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The designer sets DialogResult.OK on this button and makes it the form's AcceptButton.
        /// Clicking it closes the dialog once IDOK_Click has built the query.
        /// </summary>
        private System.Windows.Forms.Button      IDOK;
        /// <summary>
        /// Check All and Clear All both go through CheckAllCheckboxes and differ only in the value
        /// they pass.
        /// </summary>
        private System.Windows.Forms.Button      CheckAllButton;
        private System.Windows.Forms.Button      ClearAllButton;
        /// <summary>
        /// The form's CancelButton, with DialogResult.Cancel. Closing this way never runs
        /// BuildQuery, so QueryList is not refreshed.
        /// </summary>
        private System.Windows.Forms.Button      IDCANCEL;

        /// <summary>
        /// The two schema arguments may be null; the matching captions then keep their designer
        /// text. The caller must supply a parentForm whose m_UserInfo has the institution code,
        /// because both the title and the query use it.
        /// </summary>
        public SavefileZENDATRAShowByStatusDlg(AppDesktop parentForm,
                                         ConnexionUISchema.byStatusSingle[] arrayByStatusSingle,
                                         ConnexionUISchema.byStatusDouble myByStatusDouble)
        {
            // Creates every control and applies the resource layout. None of the later assignments
            // touch controls, so the counts are written in Load rather than here.
            InitializeComponent();
            m_App = parentForm;
            m_arrayByStatusSingle = arrayByStatusSingle;
            m_byStatusDouble = myByStatusDouble;
            // The culture is later used for the title lookup in Load. Because the field is static,
            // opening another instance of this dialog changes it for all instances.
            m_ci = AppDesktop.m_ci;
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed parts are released only when Dispose is called explicitly, not from a
            // finalizer.
            if ( disposing )
            {
                // InitializeComponent never assigns components, so this check finds null and
                // nothing is disposed here.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base Form disposes the child controls and panels added in InitializeComponent.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connex.SavefileZENDATRAShowByStatusDlg));
			this.ActionStatusLabel1 = new System.Windows.Forms.Label();
			this.CompletedLabel1 = new System.Windows.Forms.Label();
			this.FailedLabel1 = new System.Windows.Forms.Label();
			this.ActionValidateLabel = new System.Windows.Forms.Label();
			this.ActionReplaceLabel = new System.Windows.Forms.Label();
			this.ActionAddLabel = new System.Windows.Forms.Label();
			this.ActionLabelLabel = new System.Windows.Forms.Label();
			this.ActionExportLabel = new System.Windows.Forms.Label();
			this.ActionExportFailed = new System.Windows.Forms.CheckBox();
			this.ActionExportCompleted = new System.Windows.Forms.CheckBox();
			this.ActionLabelFailed = new System.Windows.Forms.CheckBox();
			this.ActionLabelCompleted = new System.Windows.Forms.CheckBox();
			this.ActionAddFailed = new System.Windows.Forms.CheckBox();
			this.ActionReplaceFailed = new System.Windows.Forms.CheckBox();
			this.ActionReplaceCompleted = new System.Windows.Forms.CheckBox();
			this.ActionValidateFailed = new System.Windows.Forms.CheckBox();
			this.ActionValidateCompleted = new System.Windows.Forms.CheckBox();
			this.WorkflowStatusLabel = new System.Windows.Forms.Label();
			this.WorkflowInProcessLabel = new System.Windows.Forms.Label();
			this.WorkflowInReviewLabel = new System.Windows.Forms.Label();
			this.WorkflowNewLabel = new System.Windows.Forms.Label();
			this.WorkflowCompletedLabel = new System.Windows.Forms.Label();
			this.WorkflowNew = new System.Windows.Forms.CheckBox();
			this.WorkflowInReview = new System.Windows.Forms.CheckBox();
			this.WorkflowInProcess = new System.Windows.Forms.CheckBox();
			this.WorkflowCompleted = new System.Windows.Forms.CheckBox();
			this.SourceStatusLabel = new System.Windows.Forms.Label();
			this.SourceVELTARIX = new System.Windows.Forms.CheckBox();
			this.SourceDerived = new System.Windows.Forms.CheckBox();
			this.SourceWorkform = new System.Windows.Forms.CheckBox();
			this.SourceVELTARIXLabel = new System.Windows.Forms.Label();
			this.SourceDerivedLabel = new System.Windows.Forms.Label();
			this.SourceWorkformLabel = new System.Windows.Forms.Label();
			this.WorkflowPanel = new System.Windows.Forms.Panel();
			this.ActionPanel = new System.Windows.Forms.Panel();
			this.ActionAddCompleted = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.LockStatusLabel = new System.Windows.Forms.Label();
			this.LockMasterRecordLockedLabel = new System.Windows.Forms.Label();
			this.LockMasterRecordLocked = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.IDHELP = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.IDOK = new System.Windows.Forms.Button();
			this.CheckAllButton = new System.Windows.Forms.Button();
			this.ClearAllButton = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.WorkflowPanel.SuspendLayout();
			this.ActionPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// ActionStatusLabel1
			// 
			resources.ApplyResources(this.ActionStatusLabel1, "ActionStatusLabel1");
			this.ActionStatusLabel1.Name = "ActionStatusLabel1";
			// 
			// CompletedLabel1
			// 
			resources.ApplyResources(this.CompletedLabel1, "CompletedLabel1");
			this.CompletedLabel1.Name = "CompletedLabel1";
			// 
			// FailedLabel1
			// 
			resources.ApplyResources(this.FailedLabel1, "FailedLabel1");
			this.FailedLabel1.Name = "FailedLabel1";
			// 
			// ActionValidateLabel
			// 
			this.ActionValidateLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateLabel, "ActionValidateLabel");
			this.ActionValidateLabel.Font = null;
			this.ActionValidateLabel.Name = "ActionValidateLabel";
			// 
			// ActionReplaceLabel
			// 
			this.ActionReplaceLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceLabel, "ActionReplaceLabel");
			this.ActionReplaceLabel.Font = null;
			this.ActionReplaceLabel.Name = "ActionReplaceLabel";
			// 
			// ActionAddLabel
			// 
			this.ActionAddLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddLabel, "ActionAddLabel");
			this.ActionAddLabel.Font = null;
			this.ActionAddLabel.Name = "ActionAddLabel";
			// 
			// ActionLabelLabel
			// 
			this.ActionLabelLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelLabel, "ActionLabelLabel");
			this.ActionLabelLabel.Font = null;
			this.ActionLabelLabel.Name = "ActionLabelLabel";
			// 
			// ActionExportLabel
			// 
			this.ActionExportLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionExportLabel, "ActionExportLabel");
			this.ActionExportLabel.Font = null;
			this.ActionExportLabel.Name = "ActionExportLabel";
			// 
			// ActionExportFailed
			// 
			this.ActionExportFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionExportFailed, "ActionExportFailed");
			this.ActionExportFailed.BackgroundImage = null;
			this.ActionExportFailed.Font = null;
			this.ActionExportFailed.Name = "ActionExportFailed";
			this.ActionExportFailed.TabStop = false;
			this.ActionExportFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportCompleted
			// 
			this.ActionExportCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionExportCompleted, "ActionExportCompleted");
			this.ActionExportCompleted.BackgroundImage = null;
			this.ActionExportCompleted.Font = null;
			this.ActionExportCompleted.Name = "ActionExportCompleted";
			this.ActionExportCompleted.TabStop = false;
			this.ActionExportCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelFailed
			// 
			this.ActionLabelFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelFailed, "ActionLabelFailed");
			this.ActionLabelFailed.BackgroundImage = null;
			this.ActionLabelFailed.Font = null;
			this.ActionLabelFailed.Name = "ActionLabelFailed";
			this.ActionLabelFailed.TabStop = false;
			this.ActionLabelFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelCompleted
			// 
			this.ActionLabelCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelCompleted, "ActionLabelCompleted");
			this.ActionLabelCompleted.BackgroundImage = null;
			this.ActionLabelCompleted.Font = null;
			this.ActionLabelCompleted.Name = "ActionLabelCompleted";
			this.ActionLabelCompleted.TabStop = false;
			this.ActionLabelCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionAddFailed
			// 
			this.ActionAddFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddFailed, "ActionAddFailed");
			this.ActionAddFailed.BackgroundImage = null;
			this.ActionAddFailed.Font = null;
			this.ActionAddFailed.Name = "ActionAddFailed";
			this.ActionAddFailed.TabStop = false;
			this.ActionAddFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceFailed
			// 
			this.ActionReplaceFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceFailed, "ActionReplaceFailed");
			this.ActionReplaceFailed.BackgroundImage = null;
			this.ActionReplaceFailed.Font = null;
			this.ActionReplaceFailed.Name = "ActionReplaceFailed";
			this.ActionReplaceFailed.TabStop = false;
			this.ActionReplaceFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceCompleted
			// 
			this.ActionReplaceCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceCompleted, "ActionReplaceCompleted");
			this.ActionReplaceCompleted.BackgroundImage = null;
			this.ActionReplaceCompleted.Font = null;
			this.ActionReplaceCompleted.Name = "ActionReplaceCompleted";
			this.ActionReplaceCompleted.TabStop = false;
			this.ActionReplaceCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateFailed
			// 
			this.ActionValidateFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateFailed, "ActionValidateFailed");
			this.ActionValidateFailed.BackgroundImage = null;
			this.ActionValidateFailed.Font = null;
			this.ActionValidateFailed.Name = "ActionValidateFailed";
			this.ActionValidateFailed.TabStop = false;
			this.ActionValidateFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateCompleted
			// 
			this.ActionValidateCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateCompleted, "ActionValidateCompleted");
			this.ActionValidateCompleted.BackgroundImage = null;
			this.ActionValidateCompleted.Font = null;
			this.ActionValidateCompleted.Name = "ActionValidateCompleted";
			this.ActionValidateCompleted.TabStop = false;
			this.ActionValidateCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowStatusLabel
			// 
			this.WorkflowStatusLabel.AccessibleDescription = null;
			resources.ApplyResources(this.WorkflowStatusLabel, "WorkflowStatusLabel");
			this.WorkflowStatusLabel.Name = "WorkflowStatusLabel";
			// 
			// WorkflowInProcessLabel
			// 
			this.WorkflowInProcessLabel.AccessibleDescription = null;
			resources.ApplyResources(this.WorkflowInProcessLabel, "WorkflowInProcessLabel");
			this.WorkflowInProcessLabel.Font = null;
			this.WorkflowInProcessLabel.Name = "WorkflowInProcessLabel";
			// 
			// WorkflowInReviewLabel
			// 
			this.WorkflowInReviewLabel.AccessibleDescription = null;
			resources.ApplyResources(this.WorkflowInReviewLabel, "WorkflowInReviewLabel");
			this.WorkflowInReviewLabel.Font = null;
			this.WorkflowInReviewLabel.Name = "WorkflowInReviewLabel";
			// 
			// WorkflowNewLabel
			// 
			this.WorkflowNewLabel.AccessibleDescription = null;
			resources.ApplyResources(this.WorkflowNewLabel, "WorkflowNewLabel");
			this.WorkflowNewLabel.Font = null;
			this.WorkflowNewLabel.Name = "WorkflowNewLabel";
			// 
			// WorkflowCompletedLabel
			// 
			this.WorkflowCompletedLabel.AccessibleDescription = null;
			resources.ApplyResources(this.WorkflowCompletedLabel, "WorkflowCompletedLabel");
			this.WorkflowCompletedLabel.Font = null;
			this.WorkflowCompletedLabel.Name = "WorkflowCompletedLabel";
			// 
			// WorkflowNew
			// 
			this.WorkflowNew.AccessibleDescription = null;
			this.WorkflowNew.AccessibleName = null;
			resources.ApplyResources(this.WorkflowNew, "WorkflowNew");
			this.WorkflowNew.BackgroundImage = null;
			this.WorkflowNew.Font = null;
			this.WorkflowNew.Name = "WorkflowNew";
			this.WorkflowNew.TabStop = false;
			this.WorkflowNew.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowInReview
			// 
			this.WorkflowInReview.AccessibleDescription = null;
			this.WorkflowInReview.AccessibleName = null;
			resources.ApplyResources(this.WorkflowInReview, "WorkflowInReview");
			this.WorkflowInReview.BackgroundImage = null;
			this.WorkflowInReview.Font = null;
			this.WorkflowInReview.Name = "WorkflowInReview";
			this.WorkflowInReview.TabStop = false;
			this.WorkflowInReview.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowInProcess
			// 
			this.WorkflowInProcess.AccessibleDescription = null;
			this.WorkflowInProcess.AccessibleName = null;
			resources.ApplyResources(this.WorkflowInProcess, "WorkflowInProcess");
			this.WorkflowInProcess.BackgroundImage = null;
			this.WorkflowInProcess.Font = null;
			this.WorkflowInProcess.Name = "WorkflowInProcess";
			this.WorkflowInProcess.TabStop = false;
			this.WorkflowInProcess.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowCompleted
			// 
			this.WorkflowCompleted.AccessibleDescription = null;
			this.WorkflowCompleted.AccessibleName = null;
			resources.ApplyResources(this.WorkflowCompleted, "WorkflowCompleted");
			this.WorkflowCompleted.BackgroundImage = null;
			this.WorkflowCompleted.Font = null;
			this.WorkflowCompleted.Name = "WorkflowCompleted";
			this.WorkflowCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceStatusLabel
			// 
			this.SourceStatusLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SourceStatusLabel, "SourceStatusLabel");
			this.SourceStatusLabel.Name = "SourceStatusLabel";
			// 
			// SourceVELTARIX
			// 
			this.SourceVELTARIX.AccessibleDescription = null;
			this.SourceVELTARIX.AccessibleName = null;
			resources.ApplyResources(this.SourceVELTARIX, "SourceVELTARIX");
			this.SourceVELTARIX.BackgroundImage = null;
			this.SourceVELTARIX.Font = null;
			this.SourceVELTARIX.Name = "SourceVELTARIX";
			this.SourceVELTARIX.TabStop = false;
			this.SourceVELTARIX.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceDerived
			// 
			this.SourceDerived.AccessibleDescription = null;
			this.SourceDerived.AccessibleName = null;
			resources.ApplyResources(this.SourceDerived, "SourceDerived");
			this.SourceDerived.BackgroundImage = null;
			this.SourceDerived.Font = null;
			this.SourceDerived.Name = "SourceDerived";
			this.SourceDerived.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceWorkform
			// 
			this.SourceWorkform.AccessibleDescription = null;
			this.SourceWorkform.AccessibleName = null;
			resources.ApplyResources(this.SourceWorkform, "SourceWorkform");
			this.SourceWorkform.BackgroundImage = null;
			this.SourceWorkform.Font = null;
			this.SourceWorkform.Name = "SourceWorkform";
			this.SourceWorkform.TabStop = false;
			this.SourceWorkform.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceVELTARIXLabel
			// 
			this.SourceVELTARIXLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SourceVELTARIXLabel, "SourceVELTARIXLabel");
			this.SourceVELTARIXLabel.Font = null;
			this.SourceVELTARIXLabel.Name = "SourceVELTARIXLabel";
			// 
			// SourceDerivedLabel
			// 
			this.SourceDerivedLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SourceDerivedLabel, "SourceDerivedLabel");
			this.SourceDerivedLabel.Font = null;
			this.SourceDerivedLabel.Name = "SourceDerivedLabel";
			// 
			// SourceWorkformLabel
			// 
			this.SourceWorkformLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SourceWorkformLabel, "SourceWorkformLabel");
			this.SourceWorkformLabel.Font = null;
			this.SourceWorkformLabel.Name = "SourceWorkformLabel";
			// 
			// WorkflowPanel
			// 
			this.WorkflowPanel.AccessibleDescription = null;
			this.WorkflowPanel.AccessibleName = null;
			resources.ApplyResources(this.WorkflowPanel, "WorkflowPanel");
			this.WorkflowPanel.BackgroundImage = null;
			this.WorkflowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WorkflowPanel.Controls.Add(this.WorkflowInReview);
			this.WorkflowPanel.Controls.Add(this.WorkflowNew);
			this.WorkflowPanel.Controls.Add(this.WorkflowInProcessLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowStatusLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowCompletedLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowNewLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowInReviewLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowCompleted);
			this.WorkflowPanel.Controls.Add(this.WorkflowInProcess);
			this.WorkflowPanel.Font = null;
			this.WorkflowPanel.Name = "WorkflowPanel";
			// 
			// ActionPanel
			// 
			this.ActionPanel.AccessibleDescription = null;
			this.ActionPanel.AccessibleName = null;
			resources.ApplyResources(this.ActionPanel, "ActionPanel");
			this.ActionPanel.BackgroundImage = null;
			this.ActionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ActionPanel.Controls.Add(this.CompletedLabel1);
			this.ActionPanel.Controls.Add(this.ActionAddFailed);
			this.ActionPanel.Controls.Add(this.ActionReplaceFailed);
			this.ActionPanel.Controls.Add(this.ActionLabelLabel);
			this.ActionPanel.Controls.Add(this.ActionReplaceCompleted);
			this.ActionPanel.Controls.Add(this.ActionExportLabel);
			this.ActionPanel.Controls.Add(this.ActionReplaceLabel);
			this.ActionPanel.Controls.Add(this.ActionExportFailed);
			this.ActionPanel.Controls.Add(this.ActionValidateLabel);
			this.ActionPanel.Controls.Add(this.ActionStatusLabel1);
			this.ActionPanel.Controls.Add(this.FailedLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelFailed);
			this.ActionPanel.Controls.Add(this.ActionLabelCompleted);
			this.ActionPanel.Controls.Add(this.ActionExportCompleted);
			this.ActionPanel.Controls.Add(this.ActionValidateFailed);
			this.ActionPanel.Controls.Add(this.ActionAddCompleted);
			this.ActionPanel.Controls.Add(this.ActionValidateCompleted);
			this.ActionPanel.Controls.Add(this.ActionAddLabel);
			this.ActionPanel.Font = null;
			this.ActionPanel.Name = "ActionPanel";
			// 
			// ActionAddCompleted
			// 
			this.ActionAddCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddCompleted, "ActionAddCompleted");
			this.ActionAddCompleted.BackgroundImage = null;
			this.ActionAddCompleted.Font = null;
			this.ActionAddCompleted.Name = "ActionAddCompleted";
			this.ActionAddCompleted.TabStop = false;
			this.ActionAddCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.SourceDerived);
			this.panel1.Controls.Add(this.SourceDerivedLabel);
			this.panel1.Controls.Add(this.SourceVELTARIXLabel);
			this.panel1.Controls.Add(this.SourceStatusLabel);
			this.panel1.Controls.Add(this.SourceWorkform);
			this.panel1.Controls.Add(this.SourceWorkformLabel);
			this.panel1.Controls.Add(this.SourceVELTARIX);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// LockStatusLabel
			// 
			this.LockStatusLabel.AccessibleDescription = null;
			resources.ApplyResources(this.LockStatusLabel, "LockStatusLabel");
			this.LockStatusLabel.Name = "LockStatusLabel";
			// 
			// LockMasterRecordLockedLabel
			// 
			this.LockMasterRecordLockedLabel.AccessibleDescription = null;
			resources.ApplyResources(this.LockMasterRecordLockedLabel, "LockMasterRecordLockedLabel");
			this.LockMasterRecordLockedLabel.Font = null;
			this.LockMasterRecordLockedLabel.Name = "LockMasterRecordLockedLabel";
			// 
			// LockMasterRecordLocked
			// 
			this.LockMasterRecordLocked.AccessibleDescription = null;
			this.LockMasterRecordLocked.AccessibleName = null;
			resources.ApplyResources(this.LockMasterRecordLocked, "LockMasterRecordLocked");
			this.LockMasterRecordLocked.BackgroundImage = null;
			this.LockMasterRecordLocked.Font = null;
			this.LockMasterRecordLocked.Name = "LockMasterRecordLocked";
			this.LockMasterRecordLocked.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.LockStatusLabel);
			this.panel2.Controls.Add(this.LockMasterRecordLocked);
			this.panel2.Controls.Add(this.LockMasterRecordLockedLabel);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			// 
			// IDHELP
			// 
			this.IDHELP.AccessibleDescription = null;
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.BackgroundImage = null;
			this.IDHELP.Font = null;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = null;
			this.panel3.AccessibleName = null;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackgroundImage = null;
			this.panel3.Controls.Add(this.IDOK);
			this.panel3.Controls.Add(this.CheckAllButton);
			this.panel3.Controls.Add(this.ClearAllButton);
			this.panel3.Controls.Add(this.IDCANCEL);
			this.panel3.Controls.Add(this.IDHELP);
			this.panel3.Font = null;
			this.panel3.Name = "panel3";
			// 
			// IDOK
			// 
			this.IDOK.AccessibleDescription = null;
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.BackgroundImage = null;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Font = null;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// CheckAllButton
			// 
			this.CheckAllButton.AccessibleDescription = null;
			resources.ApplyResources(this.CheckAllButton, "CheckAllButton");
			this.CheckAllButton.BackgroundImage = null;
			this.CheckAllButton.Font = null;
			this.CheckAllButton.Name = "CheckAllButton";
			this.CheckAllButton.Click += new System.EventHandler(this.CheckAllButton_Click);
			// 
			// ClearAllButton
			// 
			this.ClearAllButton.AccessibleDescription = null;
			resources.ApplyResources(this.ClearAllButton, "ClearAllButton");
			this.ClearAllButton.BackgroundImage = null;
			this.ClearAllButton.Font = null;
			this.ClearAllButton.Name = "ClearAllButton";
			this.ClearAllButton.Click += new System.EventHandler(this.ClearAllButton_Click);
			// 
			// IDCANCEL
			// 
			this.IDCANCEL.AccessibleDescription = null;
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.BackgroundImage = null;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Font = null;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// SavefileZENDATRAShowByStatusDlg
			// 
			this.AcceptButton = this.IDOK;
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ActionPanel);
			this.Controls.Add(this.WorkflowPanel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SavefileZENDATRAShowByStatusDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "SavefileZENDATRAShowByStatusDlg";
			this.Load += new System.EventHandler(this.SavefileZENDATRAShowByStatusDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
			this.WorkflowPanel.ResumeLayout(false);
			this.ActionPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The resource manager is created here rather than in the constructor, so the title lookup
        /// has to stay in Load or come after this line.
        /// </summary>
        private void SavefileZENDATRAShowByStatusDlg_Load(object sender, EventArgs e)
        {
            // The executing assembly is the one that holds this class, so the base name
            // "Connex.DialogStrings" is looked up in its resources.
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

            // The title is the localized resource string followed directly by the institution
            // code. It relies on m_ci having been set in the constructor.
            StringBuilder newTitle = new StringBuilder(m_DialogResourceMgr.GetString("ShowByStatusDlgTitle",
                                                                                        m_ci));
            newTitle.Append(m_App.m_UserInfo.InstCode);
            this.Text = newTitle.ToString();

            // Captions are filled before the dialog is first shown. The boxes all start unchecked
            // at this point, so OK can safely be disabled next.
            LoadRecordCounts();
            // OK starts disabled because no boxes are checked yet. From then on
            // ActionCheckbox_CheckedChanged keeps its state in step with the boxes.
            IDOK.Enabled = false;
        }

        /// <summary>
        /// Puts the counts into the checkbox captions as "(n)". Single-count categories (workflow,
        /// source, lock) are read from m_arrayByStatusSingle. Action counts come only from
        /// m_byStatusDouble, because each action has both a success and a failed number. A null
        /// input leaves the matching captions as set in the designer.
        /// </summary>
        private void LoadRecordCounts()
        {
            // Counts are shown in parentheses, so a count of 5 becomes "(5)". Each Load* helper
            // builds the same form on its own.
            string prefix = "(";
            string postfix = ")";
            if(m_arrayByStatusSingle != null)
            {
                // Entries are handled in array order. If two entries set the same caption, the
                // later one wins.
                foreach(ConnexionUISchema.byStatusSingle item in m_arrayByStatusSingle)
                {
                    // There is no default branch, so an entry whose category is not listed below
                    // is skipped.
                    switch(item.byStatusCategoryEnum)
                    {
                        // Action counts are taken from the paired list further down, so a
                        // single-count action entry is ignored.
                        case ConnexionUISchema.byStatusCategoryEnum.ActionStatus:
                            break;

                        case ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus:
                            // statusListSingle is enumerated directly, so it must not be null for
                            // a workflow, lock or source entry.
                            foreach(ConnexionUISchema.byStatusSingleStatusListSingle singleItem in item.statusListSingle)
                            {
                                LoadWorkflowCounts(singleItem);
                            }
                            break;

                        case ConnexionUISchema.byStatusCategoryEnum.LockStatus:
                            foreach(ConnexionUISchema.byStatusSingleStatusListSingle singleItem in item.statusListSingle)
                            {
                                // There is only one lock checkbox. If several lock entries arrive,
                                // the last one's count wins.
                                LockMasterRecordLocked.Text = prefix + singleItem.byStatusSingleNum.ToString() + postfix;
                            }
                            break;

                        case ConnexionUISchema.byStatusCategoryEnum.SourceStatus:
                            foreach(ConnexionUISchema.byStatusSingleStatusListSingle singleItem in item.statusListSingle)
                            {
                                LoadSourceCounts(singleItem);
                            }
                            break;
                    }
                }
            }

            // Only the action category is read from the paired list. Any other category here is
            // ignored.
            if(m_byStatusDouble != null)
            {
                // m_byStatusDouble is a single object rather than an array, so only one category's
                // paired list is read per dialog.
                switch(m_byStatusDouble.byStatusCategoryEnum)
                {
                    case ConnexionUISchema.byStatusCategoryEnum.ActionStatus:
                        // Each entry sets one Completed/Failed pair. A later entry for the same
                        // action overwrites an earlier one.
                        foreach(ConnexionUISchema.byStatusDoubleStatusListDouble doubleItem in m_byStatusDouble.statusListDouble)
                        {
                            LoadActionCounts(doubleItem);
                        }
                        break;

                    // These cases do nothing. Counts for these categories can only come through
                    // m_arrayByStatusSingle.
                    case ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus:
                        break;

                    case ConnexionUISchema.byStatusCategoryEnum.LockStatus:
                        break;

                    case ConnexionUISchema.byStatusCategoryEnum.SourceStatus:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets both captions of one action row. Completed shows successNum and Failed shows
        /// failedNum, so a count of 12 appears as "(12)". An action value not listed below leaves
        /// its captions unchanged.
        /// </summary>
        private void LoadActionCounts(ConnexionUISchema.byStatusDoubleStatusListDouble item)
        {
            string prefix = "(";
            string postfix = ")";
            // For example, successNum 7 and failedNum 2 give "(7)" for the Completed box and "(2)"
            // for the Failed box.
            StringBuilder successCount = new StringBuilder(prefix + item.successNum.ToString() + postfix);

            StringBuilder failedCount = new StringBuilder(prefix + item.failedNum.ToString() + postfix);

            // The row is chosen by the action enum value. The two captions of a pair are always
            // set together.
            switch(item.byStatusActionStatusEnum)
            {
                case ConnexionUISchema.byStatusActionStatusEnum.Validate:
                    ActionValidateCompleted.Text = successCount.ToString();
                    ActionValidateFailed.Text = failedCount.ToString();
                    break;

                case ConnexionUISchema.byStatusActionStatusEnum.Label:
                    ActionLabelCompleted.Text = successCount.ToString();
                    ActionLabelFailed.Text = failedCount.ToString();
                    break;

                case ConnexionUISchema.byStatusActionStatusEnum.Export:
                    ActionExportCompleted.Text = successCount.ToString();
                    ActionExportFailed.Text = failedCount.ToString();
                    break;

                case ConnexionUISchema.byStatusActionStatusEnum.Add:
                    ActionAddCompleted.Text = successCount.ToString();
                    ActionAddFailed.Text = failedCount.ToString();
                    break;

                case ConnexionUISchema.byStatusActionStatusEnum.Replace:
                    ActionReplaceCompleted.Text = successCount.ToString();
                    ActionReplaceFailed.Text = failedCount.ToString();
                    break;
            }
        }

        /// <summary>
        /// Sets the caption of one workflow checkbox to "(n)". The checkbox is chosen by the status
        /// name held in the entry.
        /// </summary>
        private void LoadWorkflowCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
        {
            string prefix = "(";
            string postfix = ")";
            // For example, a byStatusSingleNum of 3 gives "(3)".
            StringBuilder count = new StringBuilder(prefix + item.byStatusSingleNum.ToString() + postfix);

            // The status name is taken from the first element of byStatusList.Items, which must be
            // an object array with at least one element. If it is not, the cast or the indexing
            // throws, and the dialog's Load fails.
            switch(((Object[])item.byStatusList.Items)[0].ToString())
            {
                case "Completed":
                    WorkflowCompleted.Text = count.ToString();
                    break;

                // Count keys are spelled without a hyphen, unlike the "In-process" and "In-review"
                // values used in the query. An unrecognised key leaves the caption unchanged.
                case "Inprocess":
                    WorkflowInProcess.Text = count.ToString();
                    break;

                case "Inreview":
                    WorkflowInReview.Text = count.ToString();
                    break;

                case "New":
                    WorkflowNew.Text = count.ToString();
                    break;
            }
        }

        /// <summary>
        /// Sets the caption of one source checkbox to "(n)". The checkbox is chosen by the status
        /// name held in the entry.
        /// </summary>
        private void LoadSourceCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
        {
            string prefix = "(";
            string postfix = ")";
            StringBuilder count = new StringBuilder(prefix + item.byStatusSingleNum.ToString() + postfix);

            // Same rule as the workflow counts: the name comes from the first element of Items,
            // and an unrecognised name leaves the caption unchanged.
            switch(((Object[])item.byStatusList.Items)[0].ToString())
            {
                case "Derived":
                    SourceDerived.Text = count.ToString();
                    break;

                // The name must match exactly and in the same case, because a C# switch on a
                // string is an ordinal comparison.
                case "VELTARIX":
                    SourceVELTARIX.Text = count.ToString();
                    break;

                case "Workform":
                    SourceWorkform.Text = count.ToString();
                    break;
            }
        }

        /// <summary>
        /// Stays null until OK is clicked. IDOK_Click fills it before the dialog closes, so callers
        /// should read it only after ShowDialog returns OK. Each call to BuildQuery replaces the
        /// array rather than adding to it.
        /// </summary>
        public String[,] QueryList
        {
            // Returns the array itself, not a copy, so changes made by the caller also show up
            // through this property.
            get{ return m_QueryList; }
        }


        #region Button Event Handlers

        /// <summary>
        /// Uses the same help key as the F1 path below, so both open the same help topic.
        /// </summary>
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // ***************************************************
            // **** HTML Context sensitive help
            // ***************************************************
            UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString());
        }

        /// <summary>
        /// The form's Tag holds the form name and is used as the help context key. Marking the
        /// request handled stops it from being passed on to the parent.
        /// </summary>
        private void BaseDlgTemplate_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Tag is set to the form's name in InitializeComponent, so Tag.ToString() here never
            // sees null.
            UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString());
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Each assignment raises CheckedChanged, so OK becomes enabled or disabled without any
        /// extra step here.
        /// </summary>
        private void CheckAllCheckboxes(bool bChecked)
        {
            // A WinForms CheckBox raises CheckedChanged only when the value really changes, so
            // boxes already in the target state raise nothing.
            ActionExportFailed.Checked = bChecked;
            ActionExportCompleted.Checked = bChecked;
            ActionLabelFailed.Checked = bChecked;
            ActionLabelCompleted.Checked = bChecked;
            ActionAddFailed.Checked = bChecked;
            ActionAddCompleted.Checked = bChecked;
            ActionReplaceFailed.Checked = bChecked;
            ActionReplaceCompleted.Checked = bChecked;
            ActionValidateFailed.Checked = bChecked;
            ActionValidateCompleted.Checked = bChecked;
            WorkflowNew.Checked = bChecked;
            WorkflowInReview.Checked = bChecked;
            WorkflowInProcess.Checked = bChecked;
            WorkflowCompleted.Checked = bChecked;
            SourceVELTARIX.Checked = bChecked;
            SourceDerived.Checked = bChecked;
            SourceWorkform.Checked = bChecked;
            // The lock box is set last. OK already becomes enabled after the first box is checked,
            // or disabled after the last one is cleared.
            LockMasterRecordLocked.Checked = bChecked;

        }

        /// <summary>
        /// Checks all eighteen boxes, which makes OK enabled and lets BuildQuery produce nineteen
        /// rows.
        /// </summary>
        private void CheckAllButton_Click(object sender, System.EventArgs e)
        {
            CheckAllCheckboxes(true);
        }

        /// <summary>
        /// Clears every box, which disables OK through the shared CheckedChanged handler.
        /// </summary>
        private void ClearAllButton_Click(object sender, System.EventArgs e)
        {
            CheckAllCheckboxes(false);
        }

        /// <summary>
        /// Fills m_QueryList with one row per checked status plus a final row for the institution
        /// code. Columns are [0] index field name, [1] value to match, [2] the operator joining
        /// this row to the one before it. With Export Failed and Workflow New checked, the result
        /// is three rows: action status with no operator, workflow with "OR", then the identifier
        /// row with a null operator.
        /// </summary>
        private void BuildQuery()
        {
            // index is the next free row. After each row is written it moves on by one, so it also
            // counts the rows written so far.
            int index = 0;
            // The institution code is used twice: as the prefix of each status value and as the
            // whole value of the final row.
            string databaseCode = m_App.m_UserInfo.InstCode;
            // The +1 reserves the closing identifier row. Every checked box below writes exactly
            // one row, so this count must stay in step with the if-blocks that follow. A box that
            // is checked but not counted makes index run past the array bounds.
            int queryCount = GetCountChecked() + 1;

            // queryCount is at least 1, so this block always runs. With nothing checked, the list
            // holds only the identifier row.
            if(queryCount > 0)
            {
                // The same operator joins every row. No checked status ever produces AND.
                string operatorValue = "OR";
                // A new array on each call. Column 2 starts as null, and the if-blocks below fill
                // it only for rows after the first.
                m_QueryList = new string[queryCount, 3];

                // Rows come out in the order of these if-blocks, not in the order the boxes were
                // clicked. All ten action rows use the "as" field.
                if(ActionExportFailed.Checked)
                {
                    // The @ is needed because "as" is a C# keyword. ToString gives the member
                    // name.
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    // Status values are scoped to the institution as "<InstCode>:<status>". For
                    // example, an InstCode of XYZ with the Pending status gives "XYZ:Pending".
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Pending");
                    m_QueryList[index, 1] = statusValue.ToString();

                    // Only rows after the first carry an operator. The first row's column 2 stays
                    // null because there is no earlier row to join to.
                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;
                }

                // Export Completed writes the value "Completed" to the action field.
                if(ActionExportCompleted.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Completed");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // Label Failed writes "Failed" and Label Completed writes "Accepted".
                if(ActionLabelFailed.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Failed");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(ActionLabelCompleted.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Accepted");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // Add Failed writes "Imported" and Add Completed writes "Added".
                if(ActionAddFailed.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Imported");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(ActionAddCompleted.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Added");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // Replace Failed writes "Replaced" and Replace Completed writes "Updated".
                if(ActionReplaceFailed.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Replaced");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(ActionReplaceCompleted.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Updated");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // Validate Failed writes "Not_Validated" and Validate Completed writes
                // "Validated".
                if(ActionValidateFailed.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Not_Validated");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(ActionValidateCompleted.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.@as.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append("Validated");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // The workflow rows use the "cs" field.
                if(WorkflowNew.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.cs.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    // Append writes the text form of the schema value after the colon, giving a
                    // value such as "<InstCode>:New".
                    statusValue.Append(ConnexionUISchema.workflowStatus.New);
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(WorkflowInReview.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.cs.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    // A hyphenated value like this cannot come from an enum member name, so the
                    // text is written out here. The count keys read in LoadWorkflowCounts use the
                    // unhyphenated "Inreview" and "Inprocess".
                    statusValue.Append("In-review");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(WorkflowInProcess.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.cs.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    // Written as a literal for the same reason as "In-review" above.
                    statusValue.Append("In-process");
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(WorkflowCompleted.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.cs.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append(ConnexionUISchema.workflowStatus.Completed);
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // The source rows use the "ss" field and append the schema value's text, the same
                // way as the workflow rows.
                if(SourceVELTARIX.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.ss.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append(ConnexionUISchema.sourceStatus.VELTARIX);
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(SourceDerived.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.ss.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append(ConnexionUISchema.sourceStatus.Derived);
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                if(SourceWorkform.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.ss.ToString();
                    StringBuilder statusValue = new StringBuilder(databaseCode);
                    statusValue.Append(":");
                    statusValue.Append(ConnexionUISchema.sourceStatus.Workform);
                    m_QueryList[index, 1] = statusValue.ToString();

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // The lock row uses the "st" field.
                if(LockMasterRecordLocked.Checked)
                {
                    m_QueryList[index, 0] = ConnexionUISchema.HPBSAVEIndex.st.ToString();
                    // The lock row matches the literal "True" and, unlike the status rows, has no
                    // institution prefix.
                    m_QueryList[index, 1] = "True";

                    if(index > 0)
                    {
                        m_QueryList[index, 2] = operatorValue;
                    }

                    index++;                
                }

                // This is the index for the InstCode (database name)
                m_QueryList[index,0] = ConnexionUISchema.HPBSAVEIndex.id.ToString();
                // This row always comes last and holds only the bare institution code. Every
                // status row before it is joined with "OR".
                m_QueryList[index,1] = databaseCode;
                // Set explicitly so the identifier row never carries an operator.
                m_QueryList[index,2] = null;

                // After this step index equals queryCount, which shows the array was filled
                // exactly. index is not read again.
                index++;
            }
        }

        /// <summary>
        /// Builds the query while the form is still open. ShowDialog returns only after this
        /// handler has finished, so QueryList is ready when the caller reads it.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            BuildQuery();        
        }

        /// <summary>
        /// Counts the checked status boxes. It is used both to size the query array and to enable
        /// OK, so any checkbox added to BuildQuery must also be counted here. The order of the
        /// checks does not matter, only the total.
        /// </summary>
        private int GetCountChecked()
        {
            // The result ranges from 0 to 18, one for each status checkbox. BuildQuery adds one to
            // this for the identifier row.
            int count = 0;

            if(ActionExportFailed.Checked)
                count++;
            if(ActionExportCompleted.Checked)
                count++;
            if(ActionLabelFailed.Checked)
                count++;
            if(ActionLabelCompleted.Checked)
                count++;
            if(ActionAddFailed.Checked)
                count++;
            if(ActionAddCompleted.Checked)
                count++;
            if(ActionReplaceFailed.Checked)
                count++;
            if(ActionReplaceCompleted.Checked)
                count++;
            if(ActionValidateFailed.Checked)
                count++;
            if(ActionValidateCompleted.Checked)
                count++;
            if(WorkflowNew.Checked)
                count++;
            if(WorkflowInReview.Checked)
                count++;
            if(WorkflowInProcess.Checked)
                count++;
            if(WorkflowCompleted.Checked)
                count++;
            // The lock box is counted here, between workflow and source, but in BuildQuery it
            // comes last. This is fine because only the total matters.
            if(LockMasterRecordLocked.Checked)
                count++;
            if(SourceVELTARIX.Checked)
                count++;
            if(SourceDerived.Checked)
                count++;
            if(SourceWorkform.Checked)
                count++;

            return count;
        }

        #endregion

        /// <summary>
        /// Shared CheckedChanged handler for every status checkbox. OK stays enabled only while at
        /// least one status is checked, which keeps BuildQuery from running with only the
        /// identifier row.
        /// </summary>
        private void ActionCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs for every change, including each box set by Check All or Clear All. Each run
            // re-counts all boxes instead of keeping a running total.
            if(GetCountChecked() > 0)
            {
                IDOK.Enabled = true;
            }
            else
            {
                IDOK.Enabled = false;
            }
        }
	}
}
