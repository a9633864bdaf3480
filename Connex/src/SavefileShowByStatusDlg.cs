/*
 * Modal WinForms filter dialog for save-file records. The constructor stores two status payloads
 * from the caller. When the form loads, it builds the localized title, and LoadRecordCounts sends
 * each status entry to a helper that writes "(n)" into the matching check box. One CheckedChanged
 * handler, shared by every check box, keeps OK enabled only while something is checked. Clicking
 * OK runs BuildQuery, which turns the checked boxes into rows of index name, value and connector;
 * the caller reads them through QueryList after ShowDialog returns. The culture and resource
 * manager are static, so all instances of the dialog share them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Resources;

using ConnexionUISchema;

using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Modal filter dialog. It shows per-status record counts for the user's institution and, on
	/// OK, turns the checked boxes into rows of QueryList.
	/// </summary>
	internal class SavefileShowByStatusDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label			ActionStatusLabel1;
		private System.Windows.Forms.Label			CompletedLabel1;
		private System.Windows.Forms.Label			FailedLabel1;
		private System.Windows.Forms.Label			WorkflowStatusLabel;
		private System.Windows.Forms.Label			ActionDeleteHoldingsLabel;
		private System.Windows.Forms.Label			ActionValidateLabel;
		private System.Windows.Forms.Label			ActionUpdateHoldingsLabel;
		private System.Windows.Forms.Label			ActionProduceLabel;
		private System.Windows.Forms.Label			ActionLabelLabel;
		private System.Windows.Forms.Label			ActionExportLabel;
		/// <summary>
		/// Action boxes come in Completed and Failed pairs, twelve in all counting
		/// ActionProduceCompleted declared further down, and each one adds its own row in
		/// BuildQuery.
		/// </summary>
		private System.Windows.Forms.CheckBox		ActionDeleteHoldingsCompleted;
		private System.Windows.Forms.CheckBox		ActionDeleteHoldingsFailed;
		private System.Windows.Forms.CheckBox		ActionExportFailed;
		private System.Windows.Forms.CheckBox		ActionExportCompleted;
		private System.Windows.Forms.CheckBox		ActionLabelFailed;
		private System.Windows.Forms.CheckBox		ActionLabelCompleted;
		private System.Windows.Forms.CheckBox		ActionProduceFailed;
		private System.Windows.Forms.CheckBox		ActionUpdateHoldingsFailed;
		private System.Windows.Forms.CheckBox		ActionUpdateHoldingsCompleted;
		private System.Windows.Forms.CheckBox		ActionValidateFailed;
		private System.Windows.Forms.CheckBox		ActionValidateCompleted;
		private System.Windows.Forms.Label			WorkflowInProcessLabel;
		private System.Windows.Forms.Label			WorkflowInReviewLabel;
		private System.Windows.Forms.Label			WorkflowNewLabel;
		private System.Windows.Forms.Label			WorkflowCompletedLabel;
		private System.Windows.Forms.CheckBox		WorkflowNew;
		private System.Windows.Forms.CheckBox		WorkflowInReview;
		private System.Windows.Forms.CheckBox		WorkflowInProcess;
		private System.Windows.Forms.CheckBox		WorkflowCompleted;
		private System.Windows.Forms.Label			SourceStatusLabel;
		private System.Windows.Forms.Label			SourceExtractedLabel;
		private System.Windows.Forms.Label			SourceImportedLabel;
		private System.Windows.Forms.Label			SourceVELTARIXLabel;
		private System.Windows.Forms.Label			SourceDerivedLabel;
		private System.Windows.Forms.Label			SourceWorkformLabel;
		private System.Windows.Forms.Panel			WorkflowPanel;
		private System.Windows.Forms.Panel			ActionPanel;
		/// <summary>
		/// panel1 holds the source-status boxes and labels, panel2 the lock box, panel3 the OK,
		/// Check All, Clear All, Cancel and Help buttons, and panel4 the review box, as
		/// InitializeComponent builds them.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label LockStatusLabel;
		private System.Windows.Forms.Label LockMasterRecordLockedLabel;
		private System.Windows.Forms.CheckBox LockMasterRecordLocked;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.CheckBox SourceVELTARIX;
		private System.Windows.Forms.CheckBox SourceImported;
		private System.Windows.Forms.CheckBox SourceExtracted;
		private System.Windows.Forms.CheckBox SourceDerived;
		private System.Windows.Forms.CheckBox SourceWorkform;
		private System.Windows.Forms.CheckBox ActionProduceCompleted;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label ReviewStatusLabel;
		private System.Windows.Forms.CheckBox ReviewSubmitted;
		private System.Windows.Forms.Label ReviewSubmittedLabel;
		/// <summary>
		/// IDOK and IDCANCEL have DialogResult set in InitializeComponent, so a click on either
		/// closes the modal dialog with no extra code.
		/// </summary>
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.Button ClearAllButton;
		private System.Windows.Forms.Button IDCANCEL;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// m_App supplies m_UserInfo.InstCode, which is read for the title and for almost every
		/// query value, so it must be non-null by the time Load and BuildQuery run.
		/// </summary>
		private AppDesktop				m_App;
		/// <summary>
		/// Rows of three strings: index name, value, and either "OR" or null. A new array is built
		/// on each BuildQuery call.
		/// </summary>
		private string[,]				m_QueryList;

		/// <summary>
		/// Reassigned from AppDesktop.m_ci by every constructor, so the most recently built dialog
		/// sets the culture for all of them.
		/// </summary>
		private static CultureInfo		m_ci;
		private static ResourceManager	m_DialogResourceMgr;

		/// <summary>
		/// Both payloads are only read, in LoadRecordCounts, to fill count text; they play no part
		/// in building the query.
		/// </summary>
		private ConnexionUISchema.byStatusSingle[]	m_arrayByStatusSingle;
		private ConnexionUISchema.byStatusDouble	m_byStatusDouble;

		/// <summary>
		/// Either status argument may be null. LoadRecordCounts then skips it, and those boxes keep
		/// their resource text.
		/// </summary>
		public SavefileShowByStatusDlg(AppDesktop parentForm, ConnexionUISchema.byStatusSingle[] arrayByStatusSingle, 
									ConnexionUISchema.byStatusDouble myByStatusDouble)
		{
			// Load fires only when the form is first shown, after the constructor returns, so the
			// status fields assigned below are ready before LoadRecordCounts reads them.
			InitializeComponent();

			m_App = parentForm;
			m_arrayByStatusSingle = arrayByStatusSingle;
			m_byStatusDouble = myByStatusDouble;

			// Copies the application's culture into the static field that Load uses to pick
			// localized strings.
			m_ci = AppDesktop.m_ci;
		}

		/// <summary>
		/// When disposing, releases the components container if one exists; base.Dispose then
		/// disposes the form and the controls in its Controls collection.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Control text and layout come from resources keyed by each control's name, so renaming a
		/// control means renaming its resource keys too. Only one check box per panel keeps
		/// TabStop, so keyboard tabbing reaches one box in each panel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavefileShowByStatusDlg));
			this.ActionStatusLabel1 = new System.Windows.Forms.Label();
			this.CompletedLabel1 = new System.Windows.Forms.Label();
			this.FailedLabel1 = new System.Windows.Forms.Label();
			this.ActionDeleteHoldingsLabel = new System.Windows.Forms.Label();
			this.ActionValidateLabel = new System.Windows.Forms.Label();
			this.ActionUpdateHoldingsLabel = new System.Windows.Forms.Label();
			this.ActionProduceLabel = new System.Windows.Forms.Label();
			this.ActionLabelLabel = new System.Windows.Forms.Label();
			this.ActionExportLabel = new System.Windows.Forms.Label();
			this.ActionDeleteHoldingsCompleted = new System.Windows.Forms.CheckBox();
			this.ActionDeleteHoldingsFailed = new System.Windows.Forms.CheckBox();
			this.ActionExportFailed = new System.Windows.Forms.CheckBox();
			this.ActionExportCompleted = new System.Windows.Forms.CheckBox();
			this.ActionLabelFailed = new System.Windows.Forms.CheckBox();
			this.ActionLabelCompleted = new System.Windows.Forms.CheckBox();
			this.ActionProduceFailed = new System.Windows.Forms.CheckBox();
			this.ActionUpdateHoldingsFailed = new System.Windows.Forms.CheckBox();
			this.ActionUpdateHoldingsCompleted = new System.Windows.Forms.CheckBox();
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
			this.SourceImported = new System.Windows.Forms.CheckBox();
			this.SourceExtracted = new System.Windows.Forms.CheckBox();
			this.SourceDerived = new System.Windows.Forms.CheckBox();
			this.SourceWorkform = new System.Windows.Forms.CheckBox();
			this.SourceExtractedLabel = new System.Windows.Forms.Label();
			this.SourceImportedLabel = new System.Windows.Forms.Label();
			this.SourceVELTARIXLabel = new System.Windows.Forms.Label();
			this.SourceDerivedLabel = new System.Windows.Forms.Label();
			this.SourceWorkformLabel = new System.Windows.Forms.Label();
			this.WorkflowPanel = new System.Windows.Forms.Panel();
			this.ActionPanel = new System.Windows.Forms.Panel();
			this.ActionProduceCompleted = new System.Windows.Forms.CheckBox();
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
			this.panel4 = new System.Windows.Forms.Panel();
			this.ReviewStatusLabel = new System.Windows.Forms.Label();
			this.ReviewSubmitted = new System.Windows.Forms.CheckBox();
			this.ReviewSubmittedLabel = new System.Windows.Forms.Label();
			this.WorkflowPanel.SuspendLayout();
			this.ActionPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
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
			// ActionDeleteHoldingsLabel
			// 
			resources.ApplyResources(this.ActionDeleteHoldingsLabel, "ActionDeleteHoldingsLabel");
			this.ActionDeleteHoldingsLabel.Name = "ActionDeleteHoldingsLabel";
			// 
			// ActionValidateLabel
			// 
			resources.ApplyResources(this.ActionValidateLabel, "ActionValidateLabel");
			this.ActionValidateLabel.Name = "ActionValidateLabel";
			// 
			// ActionUpdateHoldingsLabel
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsLabel, "ActionUpdateHoldingsLabel");
			this.ActionUpdateHoldingsLabel.Name = "ActionUpdateHoldingsLabel";
			// 
			// ActionProduceLabel
			// 
			resources.ApplyResources(this.ActionProduceLabel, "ActionProduceLabel");
			this.ActionProduceLabel.Name = "ActionProduceLabel";
			// 
			// ActionLabelLabel
			// 
			resources.ApplyResources(this.ActionLabelLabel, "ActionLabelLabel");
			this.ActionLabelLabel.Name = "ActionLabelLabel";
			// 
			// ActionExportLabel
			// 
			resources.ApplyResources(this.ActionExportLabel, "ActionExportLabel");
			this.ActionExportLabel.Name = "ActionExportLabel";
			// 
			// ActionDeleteHoldingsCompleted
			// 
			resources.ApplyResources(this.ActionDeleteHoldingsCompleted, "ActionDeleteHoldingsCompleted");
			this.ActionDeleteHoldingsCompleted.Name = "ActionDeleteHoldingsCompleted";
			this.ActionDeleteHoldingsCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionDeleteHoldingsFailed
			// 
			resources.ApplyResources(this.ActionDeleteHoldingsFailed, "ActionDeleteHoldingsFailed");
			this.ActionDeleteHoldingsFailed.Name = "ActionDeleteHoldingsFailed";
			this.ActionDeleteHoldingsFailed.TabStop = false;
			this.ActionDeleteHoldingsFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportFailed
			// 
			resources.ApplyResources(this.ActionExportFailed, "ActionExportFailed");
			this.ActionExportFailed.Name = "ActionExportFailed";
			this.ActionExportFailed.TabStop = false;
			this.ActionExportFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportCompleted
			// 
			resources.ApplyResources(this.ActionExportCompleted, "ActionExportCompleted");
			this.ActionExportCompleted.Name = "ActionExportCompleted";
			this.ActionExportCompleted.TabStop = false;
			this.ActionExportCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelFailed
			// 
			resources.ApplyResources(this.ActionLabelFailed, "ActionLabelFailed");
			this.ActionLabelFailed.Name = "ActionLabelFailed";
			this.ActionLabelFailed.TabStop = false;
			this.ActionLabelFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelCompleted
			// 
			resources.ApplyResources(this.ActionLabelCompleted, "ActionLabelCompleted");
			this.ActionLabelCompleted.Name = "ActionLabelCompleted";
			this.ActionLabelCompleted.TabStop = false;
			this.ActionLabelCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionProduceFailed
			// 
			resources.ApplyResources(this.ActionProduceFailed, "ActionProduceFailed");
			this.ActionProduceFailed.Name = "ActionProduceFailed";
			this.ActionProduceFailed.TabStop = false;
			this.ActionProduceFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionUpdateHoldingsFailed
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsFailed, "ActionUpdateHoldingsFailed");
			this.ActionUpdateHoldingsFailed.Name = "ActionUpdateHoldingsFailed";
			this.ActionUpdateHoldingsFailed.TabStop = false;
			this.ActionUpdateHoldingsFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionUpdateHoldingsCompleted
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsCompleted, "ActionUpdateHoldingsCompleted");
			this.ActionUpdateHoldingsCompleted.Name = "ActionUpdateHoldingsCompleted";
			this.ActionUpdateHoldingsCompleted.TabStop = false;
			this.ActionUpdateHoldingsCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateFailed
			// 
			resources.ApplyResources(this.ActionValidateFailed, "ActionValidateFailed");
			this.ActionValidateFailed.Name = "ActionValidateFailed";
			this.ActionValidateFailed.TabStop = false;
			this.ActionValidateFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateCompleted
			// 
			resources.ApplyResources(this.ActionValidateCompleted, "ActionValidateCompleted");
			this.ActionValidateCompleted.Name = "ActionValidateCompleted";
			this.ActionValidateCompleted.TabStop = false;
			this.ActionValidateCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowStatusLabel
			// 
			resources.ApplyResources(this.WorkflowStatusLabel, "WorkflowStatusLabel");
			this.WorkflowStatusLabel.Name = "WorkflowStatusLabel";
			// 
			// WorkflowInProcessLabel
			// 
			resources.ApplyResources(this.WorkflowInProcessLabel, "WorkflowInProcessLabel");
			this.WorkflowInProcessLabel.Name = "WorkflowInProcessLabel";
			// 
			// WorkflowInReviewLabel
			// 
			resources.ApplyResources(this.WorkflowInReviewLabel, "WorkflowInReviewLabel");
			this.WorkflowInReviewLabel.Name = "WorkflowInReviewLabel";
			// 
			// WorkflowNewLabel
			// 
			resources.ApplyResources(this.WorkflowNewLabel, "WorkflowNewLabel");
			this.WorkflowNewLabel.Name = "WorkflowNewLabel";
			// 
			// WorkflowCompletedLabel
			// 
			resources.ApplyResources(this.WorkflowCompletedLabel, "WorkflowCompletedLabel");
			this.WorkflowCompletedLabel.Name = "WorkflowCompletedLabel";
			// 
			// WorkflowNew
			// 
			resources.ApplyResources(this.WorkflowNew, "WorkflowNew");
			this.WorkflowNew.Name = "WorkflowNew";
			this.WorkflowNew.TabStop = false;
			this.WorkflowNew.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowInReview
			// 
			resources.ApplyResources(this.WorkflowInReview, "WorkflowInReview");
			this.WorkflowInReview.Name = "WorkflowInReview";
			this.WorkflowInReview.TabStop = false;
			this.WorkflowInReview.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowInProcess
			// 
			resources.ApplyResources(this.WorkflowInProcess, "WorkflowInProcess");
			this.WorkflowInProcess.Name = "WorkflowInProcess";
			this.WorkflowInProcess.TabStop = false;
			this.WorkflowInProcess.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowCompleted
			// 
			resources.ApplyResources(this.WorkflowCompleted, "WorkflowCompleted");
			this.WorkflowCompleted.Name = "WorkflowCompleted";
			this.WorkflowCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceStatusLabel
			// 
			resources.ApplyResources(this.SourceStatusLabel, "SourceStatusLabel");
			this.SourceStatusLabel.Name = "SourceStatusLabel";
			// 
			// SourceVELTARIX
			// 
			resources.ApplyResources(this.SourceVELTARIX, "SourceVELTARIX");
			this.SourceVELTARIX.Name = "SourceVELTARIX";
			this.SourceVELTARIX.TabStop = false;
			this.SourceVELTARIX.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceImported
			// 
			resources.ApplyResources(this.SourceImported, "SourceImported");
			this.SourceImported.Name = "SourceImported";
			this.SourceImported.TabStop = false;
			this.SourceImported.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceExtracted
			// 
			resources.ApplyResources(this.SourceExtracted, "SourceExtracted");
			this.SourceExtracted.Name = "SourceExtracted";
			this.SourceExtracted.TabStop = false;
			this.SourceExtracted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceDerived
			// 
			resources.ApplyResources(this.SourceDerived, "SourceDerived");
			this.SourceDerived.Name = "SourceDerived";
			this.SourceDerived.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceWorkform
			// 
			resources.ApplyResources(this.SourceWorkform, "SourceWorkform");
			this.SourceWorkform.Name = "SourceWorkform";
			this.SourceWorkform.TabStop = false;
			this.SourceWorkform.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceExtractedLabel
			// 
			resources.ApplyResources(this.SourceExtractedLabel, "SourceExtractedLabel");
			this.SourceExtractedLabel.Name = "SourceExtractedLabel";
			// 
			// SourceImportedLabel
			// 
			resources.ApplyResources(this.SourceImportedLabel, "SourceImportedLabel");
			this.SourceImportedLabel.Name = "SourceImportedLabel";
			// 
			// SourceVELTARIXLabel
			// 
			resources.ApplyResources(this.SourceVELTARIXLabel, "SourceVELTARIXLabel");
			this.SourceVELTARIXLabel.Name = "SourceVELTARIXLabel";
			// 
			// SourceDerivedLabel
			// 
			resources.ApplyResources(this.SourceDerivedLabel, "SourceDerivedLabel");
			this.SourceDerivedLabel.Name = "SourceDerivedLabel";
			// 
			// SourceWorkformLabel
			// 
			resources.ApplyResources(this.SourceWorkformLabel, "SourceWorkformLabel");
			this.SourceWorkformLabel.Name = "SourceWorkformLabel";
			// 
			// WorkflowPanel
			// 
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
			resources.ApplyResources(this.WorkflowPanel, "WorkflowPanel");
			this.WorkflowPanel.Name = "WorkflowPanel";
			// 
			// ActionPanel
			// 
			this.ActionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ActionPanel.Controls.Add(this.CompletedLabel1);
			this.ActionPanel.Controls.Add(this.ActionProduceFailed);
			this.ActionPanel.Controls.Add(this.ActionUpdateHoldingsFailed);
			this.ActionPanel.Controls.Add(this.ActionLabelLabel);
			this.ActionPanel.Controls.Add(this.ActionUpdateHoldingsCompleted);
			this.ActionPanel.Controls.Add(this.ActionDeleteHoldingsFailed);
			this.ActionPanel.Controls.Add(this.ActionExportLabel);
			this.ActionPanel.Controls.Add(this.ActionUpdateHoldingsLabel);
			this.ActionPanel.Controls.Add(this.ActionExportFailed);
			this.ActionPanel.Controls.Add(this.ActionValidateLabel);
			this.ActionPanel.Controls.Add(this.ActionStatusLabel1);
			this.ActionPanel.Controls.Add(this.FailedLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelFailed);
			this.ActionPanel.Controls.Add(this.ActionLabelCompleted);
			this.ActionPanel.Controls.Add(this.ActionDeleteHoldingsCompleted);
			this.ActionPanel.Controls.Add(this.ActionExportCompleted);
			this.ActionPanel.Controls.Add(this.ActionDeleteHoldingsLabel);
			this.ActionPanel.Controls.Add(this.ActionValidateFailed);
			this.ActionPanel.Controls.Add(this.ActionProduceCompleted);
			this.ActionPanel.Controls.Add(this.ActionValidateCompleted);
			this.ActionPanel.Controls.Add(this.ActionProduceLabel);
			resources.ApplyResources(this.ActionPanel, "ActionPanel");
			this.ActionPanel.Name = "ActionPanel";
			// 
			// ActionProduceCompleted
			// 
			resources.ApplyResources(this.ActionProduceCompleted, "ActionProduceCompleted");
			this.ActionProduceCompleted.Name = "ActionProduceCompleted";
			this.ActionProduceCompleted.TabStop = false;
			this.ActionProduceCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.SourceDerived);
			this.panel1.Controls.Add(this.SourceImportedLabel);
			this.panel1.Controls.Add(this.SourceDerivedLabel);
			this.panel1.Controls.Add(this.SourceVELTARIXLabel);
			this.panel1.Controls.Add(this.SourceStatusLabel);
			this.panel1.Controls.Add(this.SourceExtractedLabel);
			this.panel1.Controls.Add(this.SourceWorkform);
			this.panel1.Controls.Add(this.SourceImported);
			this.panel1.Controls.Add(this.SourceWorkformLabel);
			this.panel1.Controls.Add(this.SourceVELTARIX);
			this.panel1.Controls.Add(this.SourceExtracted);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// LockStatusLabel
			// 
			resources.ApplyResources(this.LockStatusLabel, "LockStatusLabel");
			this.LockStatusLabel.Name = "LockStatusLabel";
			// 
			// LockMasterRecordLockedLabel
			// 
			resources.ApplyResources(this.LockMasterRecordLockedLabel, "LockMasterRecordLockedLabel");
			this.LockMasterRecordLockedLabel.Name = "LockMasterRecordLockedLabel";
			// 
			// LockMasterRecordLocked
			// 
			resources.ApplyResources(this.LockMasterRecordLocked, "LockMasterRecordLocked");
			this.LockMasterRecordLocked.Name = "LockMasterRecordLocked";
			this.LockMasterRecordLocked.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.LockStatusLabel);
			this.panel2.Controls.Add(this.LockMasterRecordLocked);
			this.panel2.Controls.Add(this.LockMasterRecordLockedLabel);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.IDOK);
			this.panel3.Controls.Add(this.CheckAllButton);
			this.panel3.Controls.Add(this.ClearAllButton);
			this.panel3.Controls.Add(this.IDCANCEL);
			this.panel3.Controls.Add(this.IDHELP);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// CheckAllButton
			// 
			resources.ApplyResources(this.CheckAllButton, "CheckAllButton");
			this.CheckAllButton.Name = "CheckAllButton";
			this.CheckAllButton.Click += new System.EventHandler(this.CheckAllButton_Click);
			// 
			// ClearAllButton
			// 
			resources.ApplyResources(this.ClearAllButton, "ClearAllButton");
			this.ClearAllButton.Name = "ClearAllButton";
			this.ClearAllButton.Click += new System.EventHandler(this.ClearAllButton_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.ReviewStatusLabel);
			this.panel4.Controls.Add(this.ReviewSubmitted);
			this.panel4.Controls.Add(this.ReviewSubmittedLabel);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// ReviewStatusLabel
			// 
			resources.ApplyResources(this.ReviewStatusLabel, "ReviewStatusLabel");
			this.ReviewStatusLabel.Name = "ReviewStatusLabel";
			// 
			// ReviewSubmitted
			// 
			resources.ApplyResources(this.ReviewSubmitted, "ReviewSubmitted");
			this.ReviewSubmitted.Name = "ReviewSubmitted";
			this.ReviewSubmitted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ReviewSubmittedLabel
			// 
			resources.ApplyResources(this.ReviewSubmittedLabel, "ReviewSubmittedLabel");
			this.ReviewSubmittedLabel.Name = "ReviewSubmittedLabel";
			// 
			// SavefileShowByStatusDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ActionPanel);
			this.Controls.Add(this.WorkflowPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SavefileShowByStatusDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "SavefileShowByStatusDlg";
			this.Load += new System.EventHandler(this.SavefileShowByStatusDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
			this.WorkflowPanel.ResumeLayout(false);
			this.ActionPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void SavefileShowByStatusDlg_Load(object sender, System.EventArgs e)
		{
			// The resource base name is resolved against this assembly, so the DialogStrings
			// resources must be embedded here under that name for GetString to find the title.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// This field is static and rebuilt on every Load. It and m_ci are shared by all
			// instances of the dialog.
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings",myAssembly);
			
			// The title is the localized resource string with the institution code appended
			// directly, with no separator between them.
			System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(m_DialogResourceMgr.GetString("ShowByStatusDlgTitle", m_ci)); 
			// An InstCode of "ABC" after the title resource gives a window title ending directly
			// in "ABC".
			myStringBuilder.Append(m_App.m_UserInfo.InstCode);
			this.Text = myStringBuilder.ToString() ;

			// Counts are written before the form is visible, so the user first sees the boxes
			// already showing their counts.
			LoadRecordCounts();

			// OK starts disabled, and ActionCheckbox_CheckedChanged enables it once a box is
			// checked. Setting Text in LoadRecordCounts raises no CheckedChanged, so that handler
			// does not run here.
			IDOK.Enabled = false;
		}


		private void LoadRecordCounts()
		{
			string OpenParen = "(";
			string CloseParen = ")";
			if(m_arrayByStatusSingle != null)
			{
				// Counts appear as "(n)" in each check box's Text, while the status name sits in a
				// separate label. A category with no case below is skipped, so action counts come
				// only from m_byStatusDouble.
				foreach(ConnexionUISchema.byStatusSingle item in m_arrayByStatusSingle)
				{
					// Each byStatusSingle carries one category; a payload with two WorkflowStatus
					// items is handled twice, and the later entries overwrite the earlier text.
					switch(item.byStatusCategoryEnum)
					{
						case ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus:
							// Each entry pairs a status name with its count. Entries New with 3
							// and Completed with 7 set WorkflowNew to "(3)" and WorkflowCompleted
							// to "(7)".
							foreach(ConnexionUISchema.byStatusSingleStatusListSingle item1 in item.statusListSingle)
							{
								LoadWorkflowCounts(item1);
							}
							break;
						case ConnexionUISchema.byStatusCategoryEnum.LockStatus:
							foreach(ConnexionUISchema.byStatusSingleStatusListSingle item1 in item.statusListSingle)
							{
								// Each entry overwrites the text, so with several lock entries
								// only the last count is shown.
								LockMasterRecordLocked.Text = OpenParen + item1.byStatusSingleNum.ToString() + CloseParen;
							}
							break;
						case ConnexionUISchema.byStatusCategoryEnum.SourceStatus:
							foreach(ConnexionUISchema.byStatusSingleStatusListSingle item1 in item.statusListSingle)
							{
								LoadSourceCounts(item1);
							}
							break;
						case ConnexionUISchema.byStatusCategoryEnum.ReviewStatus:
							foreach(ConnexionUISchema.byStatusSingleStatusListSingle item1 in item.statusListSingle)
							{
								LoadReviewCounts(item1);
							}
							break;
					}
				}
			}
			// Only the actionStatus category is read from this object. It carries both a success
			// and a failed count for each action.
			if(m_byStatusDouble != null)
			{
				switch(m_byStatusDouble.byStatusCategoryEnum)
				{
					case ConnexionUISchema.byStatusCategoryEnum.ActionStatus:
						// Each list entry describes one action, and LoadActionCounts fills that
						// action's Completed and Failed pair together.
						foreach(ConnexionUISchema.byStatusDoubleStatusListDouble item in m_byStatusDouble.statusListDouble)
						{
							LoadActionCounts(item);
						}
						break;
				}
			}
		}

		private void LoadActionCounts(ConnexionUISchema.byStatusDoubleStatusListDouble item)
		{
			string OpenParen = "(";
			string CloseParen = ")";
			// successNum goes to the Completed box and failedNum to the Failed box of the same
			// action, so 5 and 2 display as "(5)" and "(2)".
			string myCompletedCount = new System.Text.StringBuilder(OpenParen + item.successNum.ToString() + CloseParen).ToString();
			string myFailedCount = new System.Text.StringBuilder(OpenParen + item.failedNum.ToString() + CloseParen).ToString();
			// An action value with no case below leaves both of its boxes showing their resource
			// text.
			switch(item.byStatusActionStatusEnum)
			{
				case ConnexionUISchema.byStatusActionStatusEnum.DeleteHoldings:
					ActionDeleteHoldingsCompleted.Text = myCompletedCount;
					ActionDeleteHoldingsFailed.Text = myFailedCount;
					break;
				case ConnexionUISchema.byStatusActionStatusEnum.Export:
					ActionExportCompleted.Text = myCompletedCount;
					ActionExportFailed.Text = myFailedCount;
					break;
				case ConnexionUISchema.byStatusActionStatusEnum.Label:
					ActionLabelCompleted.Text = myCompletedCount;
					ActionLabelFailed.Text = myFailedCount;
					break;
				case ConnexionUISchema.byStatusActionStatusEnum.Produce:
					ActionProduceCompleted.Text = myCompletedCount;
					ActionProduceFailed.Text = myFailedCount;
					break;
				case ConnexionUISchema.byStatusActionStatusEnum.UpdateHoldings:
					ActionUpdateHoldingsCompleted.Text = myCompletedCount;
					ActionUpdateHoldingsFailed.Text = myFailedCount;
					break;
				case ConnexionUISchema.byStatusActionStatusEnum.Validate:
					ActionValidateCompleted.Text = myCompletedCount;
					ActionValidateFailed.Text = myFailedCount;
					break;
			}
		}


		
		/// <summary>
		/// Reads the first element of byStatusList.Items without a length check, so each entry must
		/// list at least one status, or Load throws.
		/// </summary>
		private void LoadWorkflowCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			string OpenParen = "(";
			string CloseParen = ")";
			// A count of 12 gives myCount "(12)". The same format is built in each Load…Counts
			// helper.
			string myCount = new System.Text.StringBuilder(OpenParen + item.byStatusSingleNum.ToString() + CloseParen).ToString();
			// Only the first entry of byStatusList.Items decides which box gets the count.
			// Matching is exact and case-sensitive, and an unmatched name changes no box.
			string myAction = item.byStatusList.Items[0].ToString();
			// Matching is on the string form of the first item, so any change to how the schema
			// spells these names leaves the boxes without counts and raises no error.
			switch(myAction)
			{
				case "Completed":
					WorkflowCompleted.Text = myCount;
					break;
				case "Inprocess":
					WorkflowInProcess.Text = myCount;
					break;
				case "Inreview":
					WorkflowInReview.Text = myCount;
					break;
				case "New":
					WorkflowNew.Text = myCount;
					break;
			}
		}

		/// <summary>
		/// Works like LoadWorkflowCounts but for the five source boxes. The same precondition
		/// applies: the entry must list at least one status, since Items[0] is read unguarded.
		/// </summary>
		private void LoadSourceCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			string OpenParen = "(";
			string CloseParen = ")";
			string myCount = new System.Text.StringBuilder(OpenParen + item.byStatusSingleNum.ToString() + CloseParen).ToString();
			string myAction = item.byStatusList.Items[0].ToString();
			switch(myAction)
			{
				case "Derived":
					SourceDerived.Text = myCount;
					break;
				case "Extracted":
					SourceExtracted.Text = myCount;
					break;
				case "Imported":
					SourceImported.Text = myCount;
					break;
				// The string must match the source name exactly as it stands, case included, to
				// reach SourceVELTARIX.
				case "VELTARIX":
					SourceVELTARIX.Text = myCount;
					break;
				case "Workform":
					SourceWorkform.Text = myCount;
					break;
			}
		}

		private void LoadReviewCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			string OpenParen = "(";
			string CloseParen = ")";
			string myCount = new System.Text.StringBuilder(OpenParen + item.byStatusSingleNum.ToString() + CloseParen).ToString();
			// As in the other helpers, an empty Items list would throw here before the check
			// below.
			string myAction = item.byStatusList.Items[0].ToString();
			// Only "Submitted" gets a count shown; any other review status is ignored.
			if(myAction == "Submitted") ReviewSubmitted.Text = myCount;
		}


		/// <summary>
		/// m_QueryList is assigned only in BuildQuery, so this stays null when the dialog is
		/// cancelled.
		/// </summary>
		public string[,] QueryList
		{
			// Hands back the array itself, not a copy, so a caller that changes its cells changes
			// the dialog's m_QueryList too.
			get 
			{
				return this.m_QueryList;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag doubles as the help context key, so it must match the help topic
			// name.
			UtilityLib.ClientHelp.ShowContextHelp(this,this.Tag.ToString()); 	
		}

		/// <summary>
		/// Handles F1 anywhere in the dialog with the same call as the Help button, so both open
		/// the same topic.
		/// </summary>
		private void BaseDlgTemplate_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this,this.Tag.ToString()); 
			// Marks the F1 request as handled so it does not pass on to the parent form.
			hlpevent.Handled = true;
		}

		private void CheckAllButton_Click(object sender, System.EventArgs e)
		{
			// Each assignment that changes a box raises CheckedChanged, which re-evaluates OK.
			// When this method ends, OK is enabled.
			ActionDeleteHoldingsCompleted.Checked = true;
			ActionDeleteHoldingsFailed.Checked = true;
			ActionExportFailed.Checked = true;
			ActionExportCompleted.Checked = true;
			ActionLabelFailed.Checked = true;
			ActionLabelCompleted.Checked = true;
			ActionProduceFailed.Checked = true;
			ActionProduceCompleted.Checked = true;
			ActionUpdateHoldingsFailed.Checked = true;
			ActionUpdateHoldingsCompleted.Checked = true;
			ActionValidateFailed.Checked = true;
			ActionValidateCompleted.Checked = true;

			WorkflowNew.Checked = true;
			WorkflowInReview.Checked = true;
			WorkflowInProcess.Checked = true;
			WorkflowCompleted.Checked = true;

			SourceVELTARIX.Checked = true;
			SourceImported.Checked = true;
			SourceExtracted.Checked = true;
			SourceDerived.Checked = true;
			SourceWorkform.Checked = true;

			LockMasterRecordLocked.Checked = true;

			ReviewSubmitted.Checked = true;
		}

		/// <summary>
		/// Covers the same 23 boxes as CheckAllButton_Click. A box added to the dialog must also be
		/// added to both of these methods, to both lists in BuildQuery and to
		/// ActionCheckbox_CheckedChanged.
		/// </summary>
		private void ClearAllButton_Click(object sender, System.EventArgs e)
		{
			// Through the same handler, unchecking every box leaves OK disabled.
			ActionDeleteHoldingsCompleted.Checked = false;
			ActionDeleteHoldingsFailed.Checked = false;
			ActionExportFailed.Checked = false;
			ActionExportCompleted.Checked = false;
			ActionLabelFailed.Checked = false;
			ActionLabelCompleted.Checked = false;
			ActionProduceFailed.Checked = false;
			ActionProduceCompleted.Checked = false;
			ActionUpdateHoldingsFailed.Checked = false;
			ActionUpdateHoldingsCompleted.Checked = false;
			ActionValidateFailed.Checked = false;
			ActionValidateCompleted.Checked = false;

			WorkflowNew.Checked = false;
			WorkflowInReview.Checked = false;
			WorkflowInProcess.Checked = false;
			WorkflowCompleted.Checked = false;

			SourceVELTARIX.Checked = false;
			SourceImported.Checked = false;
			SourceExtracted.Checked = false;
			SourceDerived.Checked = false;
			SourceWorkform.Checked = false;

			LockMasterRecordLocked.Checked = false;

			ReviewSubmitted.Checked = false;
		}

		/// <summary>
		/// Rows are written in a fixed order: actions, workflow, source, lock, review, then
		/// institution. With ExportFailed and WorkflowNew checked and institution ABC, queryCount
		/// becomes 3. Row 0 is "as", "ABC:ExportFailed", null. Row 1 is "cs", "ABC:New", "OR". Row
		/// 2 is "id", "ABC", null.
		/// </summary>
		private void BuildQuery()
		{
			// i is the next free row. It advances only inside a checked block, so the checked rows
			// are packed with no gaps.
			int i = 0;
			// Starts at 1, not 0, to reserve the last row for the institution filter. With three
			// boxes checked the array gets four rows: rows 0 to 2 hold the statuses and row 3
			// holds the institution.
			int queryCount = 1;
			// Read once here; the same code prefixes every action, workflow and source value and
			// fills the last row.
			string institution = m_App.m_UserInfo.InstCode;

			// This counting list and the filling blocks below must test exactly the same boxes. If
			// a box is filled but not counted, the writes run past the end of the array. If a box
			// is counted but not filled, an empty row is left ahead of the institution row.
			if(ActionDeleteHoldingsCompleted.Checked) queryCount++;
			if(this.ActionDeleteHoldingsFailed.Checked) queryCount++;
			if(this.ActionExportFailed.Checked) queryCount++;
			if(this.ActionExportCompleted.Checked) queryCount++;
			if(this.ActionLabelFailed.Checked) queryCount++;
			if(this.ActionLabelCompleted.Checked) queryCount++;
			if(this.ActionProduceFailed.Checked) queryCount++;
			if(this.ActionProduceCompleted.Checked) queryCount++;
			if(this.ActionUpdateHoldingsFailed.Checked) queryCount++;
			if(this.ActionUpdateHoldingsCompleted.Checked) queryCount++;
			if(this.ActionValidateFailed.Checked) queryCount++;
			if(this.ActionValidateCompleted.Checked) queryCount++;
			if(this.WorkflowNew.Checked) queryCount++;
			if(this.WorkflowInReview.Checked) queryCount++;
			if(this.WorkflowInProcess.Checked) queryCount++;
			if(this.WorkflowCompleted.Checked) queryCount++;
			if(this.SourceVELTARIX.Checked) queryCount++;
			if(this.SourceImported.Checked) queryCount++;
			if(this.SourceExtracted.Checked) queryCount++;
			if(this.SourceDerived.Checked) queryCount++;
			if(this.SourceWorkform.Checked) queryCount++;
			if(this.LockMasterRecordLocked.Checked) queryCount++;
			if(this.ReviewSubmitted.Checked) queryCount++;

			// Connector for every status row after the first; only the institution row breaks this
			// by setting its connector to null.
			string OrClause = "OR";

			if(queryCount > 0)
			{
				// Each row holds index name, value and connector. Column 2 stays null on row 0,
				// and every later status row carries "OR".
				m_QueryList = new string[queryCount, 3];

				// Each block below follows one pattern: write the index name, write the value, add
				// "OR" unless the row is first, then advance i.
				if(ActionDeleteHoldingsCompleted.Checked) 
				{
					// The @ lets the C# keyword be used as the enum member name; ToString returns
					// "as", with no @.
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					// Values take the form "institution:status", so with institution ABC this row
					// holds "ABC:Delete HoldingsCompleted". Some statuses are written as literals
					// here and others come from enum names via ToString, which yields the member
					// name as declared.
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append("Delete HoldingsCompleted");
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionDeleteHoldingsFailed.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append("Delete HoldingsFailed");
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionExportFailed.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					// Enum ToString yields the declared member name, so this value is
					// "ABC:ExportFailed" for institution ABC. Renaming the enum member would
					// change the query text.
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.ExportFailed.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionExportCompleted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.ExportCompleted.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionLabelFailed.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.LabelFailed.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionLabelCompleted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.LabelCompleted.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionProduceFailed.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.ProduceFailed.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionProduceCompleted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.ProduceCompleted.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionUpdateHoldingsFailed.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					// The Update Holdings values keep the space, as the Delete Holdings literals
					// do, unlike the enum-based action names.
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append("Update HoldingsFailed");
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionUpdateHoldingsCompleted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append("Update HoldingsCompleted");
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionValidateFailed.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.ValidateFailed.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(ActionValidateCompleted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.@as.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(ConnexionUISchema.actionStatusEnum.ValidateCompleted.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(WorkflowNew.Checked) 
				{
					// Workflow rows switch to the cs index, so the index name in column 0 is what
					// tells the status families apart while the values share the institution
					// prefix.
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.cs.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(workflowStatus.New.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(WorkflowInReview.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.cs.ToString();
					// The query uses the hyphenated literal here. LoadWorkflowCounts matches the
					// unhyphenated "Inreview" and "Inprocess" when showing counts, so the two
					// spellings are kept separately.
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append("In-review");
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(WorkflowInProcess.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.cs.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append("In-process");
					m_QueryList[i, 1] =  myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(WorkflowCompleted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.cs.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(workflowStatus.Completed.ToString());
					m_QueryList[i, 1] =  myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.SourceVELTARIX.Checked) 
				{
					// Source rows use the ss index, and each value comes from the sourceStatus
					// enum name, for example "ABC:Imported".
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.ss.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(sourceStatus.VELTARIX.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.SourceImported.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.ss.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(sourceStatus.Imported.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.SourceExtracted.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.ss.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(sourceStatus.Extracted.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.SourceDerived.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.ss.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(sourceStatus.Derived.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.SourceWorkform.Checked) 
				{
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.ss.ToString();
					System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder(institution); myStringBuilder.Append(":"); myStringBuilder.Append(sourceStatus.Workform.ToString());
					m_QueryList[i, 1] = myStringBuilder.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.LockMasterRecordLocked.Checked) 
				{
					// The lock row uses the st index; unlike the status rows above, its value
					// carries no institution prefix.
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.st.ToString();
					// Inside this branch Checked is true, so the value is always "True", and it
					// has no institution prefix.
					m_QueryList[i, 1] = this.LockMasterRecordLocked.Checked.ToString();
					// This row takes the "OR" connector like any other when it is not the first
					// row written.
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}
				if(this.ReviewSubmitted.Checked) 
				{
					// The review row uses the rs index.
					m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.rs.ToString();
					// The review value is the bare enum name, also with no institution prefix.
					m_QueryList[i, 1] = ConnexionUISchema.generalReviewStatus.Submitted.ToString();
					if(i > 0) m_QueryList[i, 2] = OrClause;
					i++;
				}

				// Always written last, after the optional status rows, which is why queryCount
				// started at 1. Its connector is set to null rather than "OR".
				m_QueryList[i, 0] = ConnexionUISchema.CORC3SAVEIndex.id.ToString();
				// The bare institution code, with no colon or status, is the value of this last
				// row.
				m_QueryList[i, 1] = institution;
				m_QueryList[i, 2] = null;
				// When the counting list matches the filled rows, i ends equal to queryCount, for
				// example 4 after three checked boxes plus this row.
				i++;
			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// IDOK has DialogResult OK, so BuildQuery runs during the click before the dialog
			// closes. The caller reads QueryList after ShowDialog returns.
			BuildQuery();
		}

		/// <summary>
		/// Shared by all 23 check boxes, not just the action ones. It recounts every box on each
		/// change and enables OK only while at least one is checked, so OK cannot be clicked with
		/// nothing selected.
		/// </summary>
		private void ActionCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Counts rather than tests only the sender, so the result is right whichever box
			// changed and however it was changed, by click or by Check All and Clear All.
			int returnValue = 0;

			if(ActionDeleteHoldingsCompleted.Checked) returnValue++;
			if(ActionDeleteHoldingsFailed.Checked) returnValue++;
			if(ActionExportFailed.Checked) returnValue++;
			if(ActionExportCompleted.Checked) returnValue++;
			if(ActionLabelFailed.Checked) returnValue++;
			if(ActionLabelCompleted.Checked) returnValue++;
			if(ActionProduceFailed.Checked) returnValue++;
			if(ActionProduceCompleted.Checked) returnValue++;
			if(ActionUpdateHoldingsFailed.Checked) returnValue++;
			if(ActionUpdateHoldingsCompleted.Checked) returnValue++;
			if(ActionValidateFailed.Checked) returnValue++;
			if(ActionValidateCompleted.Checked) returnValue++;
			if(WorkflowNew.Checked) returnValue++;
			if(WorkflowInReview.Checked) returnValue++;
			if(WorkflowInProcess.Checked) returnValue++;
			if(WorkflowCompleted.Checked) returnValue++;
			// The lock box is tested before the source boxes here, unlike in BuildQuery; only the
			// total matters, so the order has no effect.
			if(LockMasterRecordLocked.Checked) returnValue++;
			if(SourceVELTARIX.Checked) returnValue++;
			if(SourceImported.Checked) returnValue++;
			if(SourceExtracted.Checked) returnValue++;
			if(SourceDerived.Checked) returnValue++;
			if(SourceWorkform.Checked) returnValue++;
			if(ReviewSubmitted.Checked) returnValue++;

			// Zero checked boxes disables OK. Any other count enables it, so BuildQuery always
			// sees at least one status row ahead of the institution row.
			if(returnValue == 0) IDOK.Enabled = false;
			else IDOK.Enabled = true;
		}
	}
}
