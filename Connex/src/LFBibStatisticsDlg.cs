/*
 * Shows a dialog with record counts by status for one local bibliographic file and, when it is not
 * read-only, turns the statuses the user ticks into search lists. The caller passes in two count
 * arrays and a total. On Load, LoadRecordCounts sends workflow and source entries through a switch
 * on the status name and action entries through a switch on the action, and each count becomes the
 * text of the matching check box. Every status box shares one handler, which recounts the ticked
 * boxes to enable or disable OK. Clicking OK runs BuildQuery, which fills the three parallel lists
 * before the dialog closes. DisableAllCheckboxes, CheckAllBoxes, BuildQuery and the shared handler
 * each list the same 40 boxes by hand, so these lists must be kept in step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using DataLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Shows per-status record counts for a local bibliographic file. Unless read-only, it lets the
	/// user tick statuses, which OK turns into an OR search exposed through IndexList, TermList and
	/// OperatorList.
	/// </summary>
	internal class LFBibStatisticsDlg : System.Windows.Forms.Form
	{
		//Culture
		private static CultureInfo m_ci;

		//Resource manager
		private static ResourceManager m_DialogResourceMgr;

		//Other data members
		private AppDesktop m_App;
		/// <summary>
		/// Set once in the constructor and read only in Load, which uses it to decide whether to
		/// lock the dialog.
		/// </summary>
		private bool m_bReadOnly;
		/// <summary>
		/// Only its file name part is used, appended to the title in Load. If it stays at the empty
		/// default, nothing is appended.
		/// </summary>
		private string m_sFileName = "";
		/// <summary>
		/// Filled only by BuildQuery. All three stay null if the dialog is cancelled or read-only.
		/// </summary>
		private string[] m_IndexList;
		private string[] m_TermList;
		private string[] m_OperatorList;
		/// <summary>
		/// Written to TotalRecordsCount during Load and used nowhere else.
		/// </summary>
		private int m_nRecordCount;
		/// <summary>
		/// Holds the Workflow and Source counts. Each item has a category and a list of named
		/// status entries, each with its own number.
		/// </summary>
		private ConnexionUISchema.byStatusSingle[] m_arrayByStatusSingle;
		/// <summary>
		/// Holds the action counts, one item per action with success, failed, ready and not-set
		/// numbers. LoadRecordCounts passes each item to LoadActionCounts.
		/// </summary>
		private Db.byStatusDouble[] m_byStatusDouble;

		//Controls
		private System.Windows.Forms.Label ActionStatusLabel1;
		private System.Windows.Forms.Label CompletedLabel1;
		private System.Windows.Forms.Label FailedLabel1;
		private System.Windows.Forms.Label WorkflowStatusLabel;
		private System.Windows.Forms.Label ActionDeleteHoldingsLabel;
		private System.Windows.Forms.Label ActionValidateLabel;
		private System.Windows.Forms.Label ActionUpdateHoldingsLabel;
		private System.Windows.Forms.Label ActionProduceLabel;
		private System.Windows.Forms.Label ActionLabelLabel;
		private System.Windows.Forms.Label ActionExportLabel;
		/// <summary>
		/// The action boxes form a grid, with one row per action and columns Completed, Failed,
		/// Ready and NotSet. Load replaces each box's text with its count in parentheses.
		/// </summary>
		private System.Windows.Forms.CheckBox ActionDeleteHoldingsCompleted;
		private System.Windows.Forms.CheckBox ActionDeleteHoldingsFailed;
		private System.Windows.Forms.CheckBox ActionExportFailed;
		private System.Windows.Forms.CheckBox ActionExportCompleted;
		private System.Windows.Forms.CheckBox ActionLabelFailed;
		private System.Windows.Forms.CheckBox ActionLabelCompleted;
		private System.Windows.Forms.CheckBox ActionProduceFailed;
		private System.Windows.Forms.CheckBox ActionUpdateHoldingsFailed;
		private System.Windows.Forms.CheckBox ActionUpdateHoldingsCompleted;
		private System.Windows.Forms.CheckBox ActionValidateFailed;
		private System.Windows.Forms.CheckBox ActionValidateCompleted;
		private System.Windows.Forms.Label WorkflowInProcessLabel;
		private System.Windows.Forms.Label WorkflowInReviewLabel;
		private System.Windows.Forms.Label WorkflowNewLabel;
		private System.Windows.Forms.Label WorkflowCompletedLabel;
		/// <summary>
		/// Workflow boxes are filled from items whose category is WorkflowStatus. In BuildQuery
		/// each box maps to one Utility.WorkflowStatus term.
		/// </summary>
		private System.Windows.Forms.CheckBox WorkflowNew;
		private System.Windows.Forms.CheckBox WorkflowInReview;
		private System.Windows.Forms.CheckBox WorkflowInProcess;
		private System.Windows.Forms.CheckBox WorkflowCompleted;
		private System.Windows.Forms.Label SourceStatusLabel;
		private System.Windows.Forms.Label SourceExtractedLabel;
		private System.Windows.Forms.Label SourceImportedLabel;
		private System.Windows.Forms.Label SourceVELTARIXLabel;
		private System.Windows.Forms.Label SourceDerivedLabel;
		private System.Windows.Forms.Label SourceWorkformLabel;
		/// <summary>
		/// WorkflowPanel, ActionPanel and panel1 are drawn with a single border. panel1 holds the
		/// Source boxes and their labels.
		/// </summary>
		private System.Windows.Forms.Panel WorkflowPanel;
		private System.Windows.Forms.Panel ActionPanel;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// IDOK has DialogResult OK and is the form's AcceptButton. IDCANCEL has DialogResult
		/// Cancel and is the CancelButton, so clicking either one closes the dialog.
		/// </summary>
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.Button ClearAllButton;
		/// <summary>
		/// Source boxes are filled from items whose category is SourceStatus.
		/// </summary>
		private System.Windows.Forms.CheckBox SourceVELTARIX;
		private System.Windows.Forms.CheckBox SourceImported;
		private System.Windows.Forms.CheckBox SourceExtracted;
		private System.Windows.Forms.CheckBox SourceDerived;
		private System.Windows.Forms.CheckBox SourceWorkform;
		private System.Windows.Forms.CheckBox ActionProduceCompleted;
		private System.Windows.Forms.CheckBox ActionReplaceCompleted;
		private System.Windows.Forms.Label ActionReplaceLabel;
		private System.Windows.Forms.CheckBox ActionReplaceFailed;
		/// <summary>
		/// Holds all five buttons and has no border.
		/// </summary>
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label TotalRecordsLabel;
		/// <summary>
		/// Its text is replaced with the total during Load.
		/// </summary>
		private System.Windows.Forms.Label TotalRecordsCount;
		/// <summary>
		/// Ready column. Validate has no box in it, so the action grid has 31 boxes instead of the
		/// 32 that eight rows of four would give.
		/// </summary>
		private System.Windows.Forms.CheckBox ActionReplaceReady;
		private System.Windows.Forms.CheckBox ActionProduceReady;
		private System.Windows.Forms.CheckBox ActionUpdateHoldingsReady;
		private System.Windows.Forms.CheckBox ActionDeleteHoldingsReady;
		private System.Windows.Forms.CheckBox ActionExportReady;
		private System.Windows.Forms.Label ReadyLabel1;
		private System.Windows.Forms.CheckBox ActionLabelReady;
		private System.Windows.Forms.CheckBox ActionSubmitReady;
		private System.Windows.Forms.CheckBox ActionSubmitFailed;
		private System.Windows.Forms.CheckBox ActionSubmitCompleted;
		private System.Windows.Forms.Label ActionSubmitLabel;
		/// <summary>
		/// NotSet column, with one box for each of the eight actions.
		/// </summary>
		private System.Windows.Forms.CheckBox ActionReplaceNotSet;
		private System.Windows.Forms.CheckBox ActionProduceNotSet;
		private System.Windows.Forms.CheckBox ActionUpdateHoldingsNotSet;
		private System.Windows.Forms.CheckBox ActionDeleteHoldingsNotSet;
		private System.Windows.Forms.CheckBox ActionExportNotSet;
		private System.Windows.Forms.Label NotSetLabel1;
		private System.Windows.Forms.CheckBox ActionLabelNotSet;
		private System.Windows.Forms.CheckBox ActionValidateNotSet;
		private System.Windows.Forms.CheckBox ActionSubmitNotSet;

		// Required designer variable.
		private System.ComponentModel.Container components;

		#region Constructor
		/// <summary>
		/// bReadOnly hides Check All, Clear All and OK, leaving only the counts. nRecordCount is
		/// only displayed as the total and is not checked against the per-status counts.
		/// </summary>
		public LFBibStatisticsDlg(AppDesktop parentForm, string sFileName, bool bReadOnly, ConnexionUISchema.byStatusSingle[] arrayByStatusSingle, Db.byStatusDouble[] myByStatusDouble, int nRecordCount)
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Set application
			m_App = parentForm;

			//Set file path
			m_sFileName = sFileName;

			// The arrays are kept as references and are only read, in LoadRecordCounts.
			m_bReadOnly = bReadOnly;
			m_arrayByStatusSingle = arrayByStatusSingle;
			m_byStatusDouble = myByStatusDouble;
			m_nRecordCount = nRecordCount;

			//Get the culture
			m_ci = AppDesktop.m_ci;
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here. The base Form handles the controls.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class runs in both the disposing and the finalizer path.
			base.Dispose( disposing );
		}	
		#endregion

		#region Designer generated code
		/// <summary>
		/// Creates every control and applies its position, size and starting text from the form's
		/// resource file, keyed by control name. It also wires the events: all 40 status boxes go
		/// to ActionCheckbox_CheckedChanged, the three clickable buttons other than Cancel go to
		/// their click handlers, and Load and HelpRequested go to handlers on the form. Layout is
		/// suspended while controls are added, so it is worked out once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFBibStatisticsDlg));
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
			this.ActionReplaceNotSet = new System.Windows.Forms.CheckBox();
			this.ActionProduceNotSet = new System.Windows.Forms.CheckBox();
			this.ActionUpdateHoldingsNotSet = new System.Windows.Forms.CheckBox();
			this.ActionDeleteHoldingsNotSet = new System.Windows.Forms.CheckBox();
			this.ActionExportNotSet = new System.Windows.Forms.CheckBox();
			this.NotSetLabel1 = new System.Windows.Forms.Label();
			this.ActionLabelNotSet = new System.Windows.Forms.CheckBox();
			this.ActionValidateNotSet = new System.Windows.Forms.CheckBox();
			this.ActionSubmitNotSet = new System.Windows.Forms.CheckBox();
			this.ActionReplaceReady = new System.Windows.Forms.CheckBox();
			this.ActionProduceReady = new System.Windows.Forms.CheckBox();
			this.ActionUpdateHoldingsReady = new System.Windows.Forms.CheckBox();
			this.ActionDeleteHoldingsReady = new System.Windows.Forms.CheckBox();
			this.ActionExportReady = new System.Windows.Forms.CheckBox();
			this.ReadyLabel1 = new System.Windows.Forms.Label();
			this.ActionLabelReady = new System.Windows.Forms.CheckBox();
			this.ActionReplaceFailed = new System.Windows.Forms.CheckBox();
			this.ActionReplaceCompleted = new System.Windows.Forms.CheckBox();
			this.ActionReplaceLabel = new System.Windows.Forms.Label();
			this.ActionProduceCompleted = new System.Windows.Forms.CheckBox();
			this.ActionSubmitFailed = new System.Windows.Forms.CheckBox();
			this.ActionSubmitCompleted = new System.Windows.Forms.CheckBox();
			this.ActionSubmitLabel = new System.Windows.Forms.Label();
			this.ActionSubmitReady = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.CheckAllButton = new System.Windows.Forms.Button();
			this.ClearAllButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.TotalRecordsLabel = new System.Windows.Forms.Label();
			this.TotalRecordsCount = new System.Windows.Forms.Label();
			this.WorkflowPanel.SuspendLayout();
			this.ActionPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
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
			this.ActionDeleteHoldingsFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportFailed
			// 
			resources.ApplyResources(this.ActionExportFailed, "ActionExportFailed");
			this.ActionExportFailed.Name = "ActionExportFailed";
			this.ActionExportFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportCompleted
			// 
			resources.ApplyResources(this.ActionExportCompleted, "ActionExportCompleted");
			this.ActionExportCompleted.Name = "ActionExportCompleted";
			this.ActionExportCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelFailed
			// 
			resources.ApplyResources(this.ActionLabelFailed, "ActionLabelFailed");
			this.ActionLabelFailed.Name = "ActionLabelFailed";
			this.ActionLabelFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelCompleted
			// 
			resources.ApplyResources(this.ActionLabelCompleted, "ActionLabelCompleted");
			this.ActionLabelCompleted.Name = "ActionLabelCompleted";
			this.ActionLabelCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionProduceFailed
			// 
			resources.ApplyResources(this.ActionProduceFailed, "ActionProduceFailed");
			this.ActionProduceFailed.Name = "ActionProduceFailed";
			this.ActionProduceFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionUpdateHoldingsFailed
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsFailed, "ActionUpdateHoldingsFailed");
			this.ActionUpdateHoldingsFailed.Name = "ActionUpdateHoldingsFailed";
			this.ActionUpdateHoldingsFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionUpdateHoldingsCompleted
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsCompleted, "ActionUpdateHoldingsCompleted");
			this.ActionUpdateHoldingsCompleted.Name = "ActionUpdateHoldingsCompleted";
			this.ActionUpdateHoldingsCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateFailed
			// 
			resources.ApplyResources(this.ActionValidateFailed, "ActionValidateFailed");
			this.ActionValidateFailed.Name = "ActionValidateFailed";
			this.ActionValidateFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateCompleted
			// 
			resources.ApplyResources(this.ActionValidateCompleted, "ActionValidateCompleted");
			this.ActionValidateCompleted.Name = "ActionValidateCompleted";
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
			this.WorkflowNew.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowInReview
			// 
			resources.ApplyResources(this.WorkflowInReview, "WorkflowInReview");
			this.WorkflowInReview.Name = "WorkflowInReview";
			this.WorkflowInReview.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowInProcess
			// 
			resources.ApplyResources(this.WorkflowInProcess, "WorkflowInProcess");
			this.WorkflowInProcess.Name = "WorkflowInProcess";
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
			this.SourceVELTARIX.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceImported
			// 
			resources.ApplyResources(this.SourceImported, "SourceImported");
			this.SourceImported.Name = "SourceImported";
			this.SourceImported.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// SourceExtracted
			// 
			resources.ApplyResources(this.SourceExtracted, "SourceExtracted");
			this.SourceExtracted.Name = "SourceExtracted";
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
			this.ActionPanel.Controls.Add(this.ActionReplaceNotSet);
			this.ActionPanel.Controls.Add(this.ActionProduceNotSet);
			this.ActionPanel.Controls.Add(this.ActionUpdateHoldingsNotSet);
			this.ActionPanel.Controls.Add(this.ActionDeleteHoldingsNotSet);
			this.ActionPanel.Controls.Add(this.ActionExportNotSet);
			this.ActionPanel.Controls.Add(this.NotSetLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelNotSet);
			this.ActionPanel.Controls.Add(this.ActionValidateNotSet);
			this.ActionPanel.Controls.Add(this.ActionSubmitNotSet);
			this.ActionPanel.Controls.Add(this.ActionReplaceReady);
			this.ActionPanel.Controls.Add(this.ActionProduceReady);
			this.ActionPanel.Controls.Add(this.ActionUpdateHoldingsReady);
			this.ActionPanel.Controls.Add(this.ActionDeleteHoldingsReady);
			this.ActionPanel.Controls.Add(this.ActionExportReady);
			this.ActionPanel.Controls.Add(this.ReadyLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelReady);
			this.ActionPanel.Controls.Add(this.ActionReplaceFailed);
			this.ActionPanel.Controls.Add(this.ActionReplaceCompleted);
			this.ActionPanel.Controls.Add(this.ActionReplaceLabel);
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
			this.ActionPanel.Controls.Add(this.ActionSubmitFailed);
			this.ActionPanel.Controls.Add(this.ActionSubmitCompleted);
			this.ActionPanel.Controls.Add(this.ActionSubmitLabel);
			this.ActionPanel.Controls.Add(this.ActionSubmitReady);
			resources.ApplyResources(this.ActionPanel, "ActionPanel");
			this.ActionPanel.Name = "ActionPanel";
			// 
			// ActionReplaceNotSet
			// 
			resources.ApplyResources(this.ActionReplaceNotSet, "ActionReplaceNotSet");
			this.ActionReplaceNotSet.Name = "ActionReplaceNotSet";
			this.ActionReplaceNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionProduceNotSet
			// 
			resources.ApplyResources(this.ActionProduceNotSet, "ActionProduceNotSet");
			this.ActionProduceNotSet.Name = "ActionProduceNotSet";
			this.ActionProduceNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionUpdateHoldingsNotSet
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsNotSet, "ActionUpdateHoldingsNotSet");
			this.ActionUpdateHoldingsNotSet.Name = "ActionUpdateHoldingsNotSet";
			this.ActionUpdateHoldingsNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionDeleteHoldingsNotSet
			// 
			resources.ApplyResources(this.ActionDeleteHoldingsNotSet, "ActionDeleteHoldingsNotSet");
			this.ActionDeleteHoldingsNotSet.Name = "ActionDeleteHoldingsNotSet";
			this.ActionDeleteHoldingsNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportNotSet
			// 
			resources.ApplyResources(this.ActionExportNotSet, "ActionExportNotSet");
			this.ActionExportNotSet.Name = "ActionExportNotSet";
			this.ActionExportNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// NotSetLabel1
			// 
			resources.ApplyResources(this.NotSetLabel1, "NotSetLabel1");
			this.NotSetLabel1.Name = "NotSetLabel1";
			// 
			// ActionLabelNotSet
			// 
			resources.ApplyResources(this.ActionLabelNotSet, "ActionLabelNotSet");
			this.ActionLabelNotSet.Name = "ActionLabelNotSet";
			this.ActionLabelNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateNotSet
			// 
			resources.ApplyResources(this.ActionValidateNotSet, "ActionValidateNotSet");
			this.ActionValidateNotSet.Name = "ActionValidateNotSet";
			this.ActionValidateNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitNotSet
			// 
			resources.ApplyResources(this.ActionSubmitNotSet, "ActionSubmitNotSet");
			this.ActionSubmitNotSet.Name = "ActionSubmitNotSet";
			this.ActionSubmitNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceReady
			// 
			resources.ApplyResources(this.ActionReplaceReady, "ActionReplaceReady");
			this.ActionReplaceReady.Name = "ActionReplaceReady";
			this.ActionReplaceReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionProduceReady
			// 
			resources.ApplyResources(this.ActionProduceReady, "ActionProduceReady");
			this.ActionProduceReady.Name = "ActionProduceReady";
			this.ActionProduceReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionUpdateHoldingsReady
			// 
			resources.ApplyResources(this.ActionUpdateHoldingsReady, "ActionUpdateHoldingsReady");
			this.ActionUpdateHoldingsReady.Name = "ActionUpdateHoldingsReady";
			this.ActionUpdateHoldingsReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionDeleteHoldingsReady
			// 
			resources.ApplyResources(this.ActionDeleteHoldingsReady, "ActionDeleteHoldingsReady");
			this.ActionDeleteHoldingsReady.Name = "ActionDeleteHoldingsReady";
			this.ActionDeleteHoldingsReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportReady
			// 
			resources.ApplyResources(this.ActionExportReady, "ActionExportReady");
			this.ActionExportReady.Name = "ActionExportReady";
			this.ActionExportReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ReadyLabel1
			// 
			resources.ApplyResources(this.ReadyLabel1, "ReadyLabel1");
			this.ReadyLabel1.Name = "ReadyLabel1";
			// 
			// ActionLabelReady
			// 
			resources.ApplyResources(this.ActionLabelReady, "ActionLabelReady");
			this.ActionLabelReady.Name = "ActionLabelReady";
			this.ActionLabelReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceFailed
			// 
			resources.ApplyResources(this.ActionReplaceFailed, "ActionReplaceFailed");
			this.ActionReplaceFailed.Name = "ActionReplaceFailed";
			this.ActionReplaceFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceCompleted
			// 
			resources.ApplyResources(this.ActionReplaceCompleted, "ActionReplaceCompleted");
			this.ActionReplaceCompleted.Name = "ActionReplaceCompleted";
			this.ActionReplaceCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceLabel
			// 
			resources.ApplyResources(this.ActionReplaceLabel, "ActionReplaceLabel");
			this.ActionReplaceLabel.Name = "ActionReplaceLabel";
			// 
			// ActionProduceCompleted
			// 
			resources.ApplyResources(this.ActionProduceCompleted, "ActionProduceCompleted");
			this.ActionProduceCompleted.Name = "ActionProduceCompleted";
			this.ActionProduceCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitFailed
			// 
			resources.ApplyResources(this.ActionSubmitFailed, "ActionSubmitFailed");
			this.ActionSubmitFailed.Name = "ActionSubmitFailed";
			this.ActionSubmitFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitCompleted
			// 
			resources.ApplyResources(this.ActionSubmitCompleted, "ActionSubmitCompleted");
			this.ActionSubmitCompleted.Name = "ActionSubmitCompleted";
			this.ActionSubmitCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitLabel
			// 
			resources.ApplyResources(this.ActionSubmitLabel, "ActionSubmitLabel");
			this.ActionSubmitLabel.Name = "ActionSubmitLabel";
			// 
			// ActionSubmitReady
			// 
			resources.ApplyResources(this.ActionSubmitReady, "ActionSubmitReady");
			this.ActionSubmitReady.Name = "ActionSubmitReady";
			this.ActionSubmitReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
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
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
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
			// panel2
			// 
			this.panel2.Controls.Add(this.IDCANCEL);
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Controls.Add(this.CheckAllButton);
			this.panel2.Controls.Add(this.ClearAllButton);
			this.panel2.Controls.Add(this.IDOK);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// TotalRecordsLabel
			// 
			resources.ApplyResources(this.TotalRecordsLabel, "TotalRecordsLabel");
			this.TotalRecordsLabel.Name = "TotalRecordsLabel";
			// 
			// TotalRecordsCount
			// 
			resources.ApplyResources(this.TotalRecordsCount, "TotalRecordsCount");
			this.TotalRecordsCount.Name = "TotalRecordsCount";
			// 
			// LFBibStatisticsDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.TotalRecordsCount);
			this.Controls.Add(this.TotalRecordsLabel);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ActionPanel);
			this.Controls.Add(this.WorkflowPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LFBibStatisticsDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "LFBibStatisticsDlg";
			this.Load += new System.EventHandler(this.LFBibStatisticsDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
			this.WorkflowPanel.ResumeLayout(false);
			this.ActionPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Runs when the form is first shown, before the user can tick anything. The resource
		/// manager must be created before any GetString call below, because the field is static and
		/// is only assigned here.
		/// </summary>
		private void LFBibStatisticsDlg_Load(object sender, EventArgs e)
		{
			Assembly thisAssembly;
			StringBuilder sbTitle;

			// The dialog strings are looked up in this assembly, under the base name
			// Connex.DialogStrings.
			thisAssembly = Assembly.GetExecutingAssembly();

			//Set resource managers
			m_DialogResourceMgr = new ResourceManager ("Connex.DialogStrings", thisAssembly);

			//Form title
			sbTitle = new StringBuilder(m_DialogResourceMgr.GetString("ShowByStatusDlgTitle", m_ci));
			// Only the file name is appended to the title, without its folder.
			sbTitle.Append(System.IO.Path.GetFileName(m_sFileName));
			this.Text = sbTitle.ToString();
			// AccessibleName gets the same text as the title, so assistive tools also report which
			// file the counts belong to.
			this.AccessibleName = sbTitle.ToString();


			// Buttons are hidden as well as disabled, so they take no space and cannot be reached
			// by keyboard.
			if (m_bReadOnly)
			{
				//Disable
				DisableAllCheckboxes();

				//Hide
				CheckAllButton.Enabled = false;
				// Each button is both disabled and hidden, so it cannot be clicked or reached by
				// Tab.
				CheckAllButton.Hide();

				ClearAllButton.Enabled = false;
				ClearAllButton.Hide();

				// With OK hidden, the relabelled Cancel button closes the dialog. Its DialogResult
				// stays Cancel and BuildQuery never runs, so the three query lists stay null in
				// read-only mode.
				IDOK.Enabled = false;
				IDOK.Hide();

				//Change text
				IDCANCEL.Text = m_DialogResourceMgr.GetString("OK", m_ci);
			}
			

			//Load record counts
			LoadRecordCounts();
			// Written as a bare number, without the parentheses used for the per-status counts.
			TotalRecordsCount.Text = m_nRecordCount.ToString();
			// Disabled even when not read-only. No box is ticked at load, and LoadRecordCounts
			// only sets Text, which does not raise CheckedChanged, so the handler never runs to
			// set the right state.
			IDOK.Enabled = false;
		}

		/// <summary>
		/// In read-only mode the boxes stay visible with their counts but cannot be ticked.
		/// Validate has no Ready box, so it has three entries instead of four.
		/// </summary>
		private void DisableAllCheckboxes()
		{
			ActionDeleteHoldingsCompleted.Enabled = false;
			ActionDeleteHoldingsFailed.Enabled = false;
			ActionDeleteHoldingsReady.Enabled = false;
			ActionDeleteHoldingsNotSet.Enabled = false;
			
			ActionExportCompleted.Enabled = false;
			ActionExportFailed.Enabled = false;
			ActionExportReady.Enabled = false;
			ActionExportNotSet.Enabled = false;
			
			ActionLabelCompleted.Enabled = false;
			ActionLabelFailed.Enabled = false;
			ActionLabelReady.Enabled = false;
			ActionLabelNotSet.Enabled = false;
			
			ActionProduceCompleted.Enabled = false;
			ActionProduceFailed.Enabled = false;
			ActionProduceReady.Enabled = false;
			ActionProduceNotSet.Enabled = false;
			
			ActionReplaceCompleted.Enabled = false;
			ActionReplaceFailed.Enabled = false;
			ActionReplaceReady.Enabled = false;
			ActionReplaceNotSet.Enabled = false;
			
			ActionUpdateHoldingsCompleted.Enabled = false;
			ActionUpdateHoldingsFailed.Enabled = false;
			ActionUpdateHoldingsReady.Enabled = false;
			ActionUpdateHoldingsNotSet.Enabled = false;
			
			ActionValidateFailed.Enabled = false;
			ActionValidateCompleted.Enabled = false;
			ActionValidateNotSet.Enabled = false;
			
			ActionSubmitCompleted.Enabled = false;
			ActionSubmitFailed.Enabled = false;
			ActionSubmitReady.Enabled = false;
			ActionSubmitNotSet.Enabled = false;

			// The Workflow and Source boxes are disabled too, so in read-only mode the user cannot
			// tick any of the 40 boxes.
			WorkflowNew.Enabled = false;
			WorkflowInReview.Enabled = false;
			WorkflowInProcess.Enabled = false;
			WorkflowCompleted.Enabled = false;

			SourceVELTARIX.Enabled = false; 
			SourceImported.Enabled = false;
			SourceExtracted.Enabled = false;
			SourceDerived.Enabled = false;
			SourceWorkform.Enabled = false;
		}

		/// <summary>
		/// Called once from Load. It only changes box text, never Checked, so every box is still
		/// unticked when it returns.
		/// </summary>
		private void LoadRecordCounts()
		{
			// Either array may be null. The matching boxes then keep the text from the designer
			// resources.
			if (m_arrayByStatusSingle != null)
			{
				// Only the Workflow and Source categories are shown. Items of any other category
				// are skipped.
				foreach (ConnexionUISchema.byStatusSingle item in m_arrayByStatusSingle)
				{
					//Workflow or Source
					switch (item.byStatusCategoryEnum)
					{
						// One WorkflowStatus item carries a list of status entries, each with its
						// own count, so each entry is handed on separately.
						case ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus:
							foreach(ConnexionUISchema.byStatusSingleStatusListSingle status in item.statusListSingle)
							{
								LoadWorkflowCounts(status);
							}
							break;
							
						// Source entries take the same path as workflow entries but update the
						// five Source boxes.
						case ConnexionUISchema.byStatusCategoryEnum.SourceStatus:
							foreach(ConnexionUISchema.byStatusSingleStatusListSingle status in item.statusListSingle)
							{
								LoadSourceCounts(status);
							}
							break;
					}
				}
			}

			// Each action item fills the four boxes of one row: completed, failed, ready and not
			// set.
			if (m_byStatusDouble != null)
			{
				foreach(Db.byStatusDouble item in m_byStatusDouble)
				{
					LoadActionCounts(item);
				}
			}
		}

		/// <summary>
		/// Builds the four count strings first and then picks the row by item.action. The numbers
		/// are formatted with their default ToString. For example, failedNum 0 gives "(0)", so a
		/// zero still replaces the designer text.
		/// </summary>
		private void LoadActionCounts(Db.byStatusDouble item)
		{
			//Format count values for each of the fields
			string sFirst = "(";
			string sLast = ")";
			// Each count appears as the check box text in parentheses; for example, a successNum
			// of 5 shows as "(5)".
			StringBuilder sbCompleted = new StringBuilder(sFirst + item.successNum.ToString() + sLast);
			StringBuilder sbFailed = new StringBuilder(sFirst + item.failedNum.ToString() + sLast);
			StringBuilder sbReady = new StringBuilder(sFirst + item.readyNum.ToString() + sLast);
			StringBuilder sbNotSet = new StringBuilder(sFirst + item.notSetNum.ToString() + sLast);

			// Actions with no case here leave their boxes untouched. If two items carry the same
			// action, the later item's counts overwrite the earlier ones.
			switch (item.action)
			{
				// Each case writes all four columns of its row together, so one row's counts
				// always come from a single item.
				case Utility.FinalActions.DeleteHoldings:
					ActionDeleteHoldingsCompleted.Text = sbCompleted.ToString();
					ActionDeleteHoldingsFailed.Text = sbFailed.ToString();
					ActionDeleteHoldingsReady.Text = sbReady.ToString();
					ActionDeleteHoldingsNotSet.Text = sbNotSet.ToString();
					break;

				case Utility.FinalActions.Export:
					ActionExportCompleted.Text = sbCompleted.ToString();
					ActionExportFailed.Text = sbFailed.ToString();
					ActionExportReady.Text = sbReady.ToString();
					ActionExportNotSet.Text = sbNotSet.ToString();
					break;

				case Utility.FinalActions.Label:
					ActionLabelCompleted.Text = sbCompleted.ToString();
					ActionLabelFailed.Text = sbFailed.ToString();
					ActionLabelReady.Text = sbReady.ToString();
					ActionLabelNotSet.Text = sbNotSet.ToString();
					break;
				
				case Utility.FinalActions.Produce:
					ActionProduceCompleted.Text = sbCompleted.ToString();
					ActionProduceFailed.Text = sbFailed.ToString();
					ActionProduceReady.Text = sbReady.ToString();
					ActionProduceNotSet.Text = sbNotSet.ToString();
					break;

				case Utility.FinalActions.Replace:
					ActionReplaceCompleted.Text = sbCompleted.ToString();
					ActionReplaceFailed.Text = sbFailed.ToString();
					ActionReplaceReady.Text = sbReady.ToString();
					ActionReplaceNotSet.Text = sbNotSet.ToString();
					break;
					
				case Utility.FinalActions.UpdateHoldings:
					ActionUpdateHoldingsCompleted.Text = sbCompleted.ToString();
					ActionUpdateHoldingsFailed.Text = sbFailed.ToString();
					ActionUpdateHoldingsReady.Text = sbReady.ToString();
					ActionUpdateHoldingsNotSet.Text = sbNotSet.ToString();
					break;
					
				case Utility.FinalActions.Validate:
					ActionValidateCompleted.Text = sbCompleted.ToString();
					ActionValidateFailed.Text = sbFailed.ToString();
					// Validate has no Ready box, so readyNum is not shown for it.
					ActionValidateNotSet.Text = sbNotSet.ToString();
					break;

				// Submit fills all four columns, like every row except Validate.
				case Utility.FinalActions.Submit:
					ActionSubmitCompleted.Text = sbCompleted.ToString();
					ActionSubmitFailed.Text = sbFailed.ToString();
					ActionSubmitReady.Text = sbReady.ToString();
					ActionSubmitNotSet.Text = sbNotSet.ToString();
					break;
			}
		}

		/// <summary>
		/// Handles one workflow status entry. It formats the count and writes it to the box named
		/// by the entry's first status value, so any further values in that list are ignored.
		/// </summary>
		private void LoadWorkflowCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			//Format count values for each of the fields
			string sFirst = "(";
			string sLast = ")";
			// A byStatusSingleNum of 12 shows as "(12)" beside the box.
			string sWorkflowValue = new StringBuilder(sFirst + item.byStatusSingleNum.ToString() + sLast).ToString();

			//Set the workflow value
			string sWorkflow = ((object[])item.byStatusList.Items)[0].ToString();
			// The first status name must match case-sensitively. "Inprocess" and "Inreview" are
			// spelled the same as the Utility.WorkflowStatus names used in BuildQuery. Any other
			// value leaves the box text unchanged. Items must be an object[] with at least one
			// element, or the cast or index above throws.
			switch (sWorkflow)
			{
				// This is the workflow Completed box, separate from the Completed column of the
				// action grid.
				case "Completed":
					WorkflowCompleted.Text = sWorkflowValue;
					break;

				case "Inprocess":
					WorkflowInProcess.Text = sWorkflowValue;
					break;
				
				case "Inreview":
					WorkflowInReview.Text = sWorkflowValue;
					break;

				case "New":
					WorkflowNew.Text = sWorkflowValue;
					break;
			}
		}

		/// <summary>
		/// Follows the same steps as LoadWorkflowCounts, but for source status entries across five
		/// boxes.
		/// </summary>
		private void LoadSourceCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			//Format count values for each of the fields
			string sFirst = "(";
			string sLast = ")";
			// For example, a byStatusSingleNum of 0 becomes "(0)".
			string sSourceValue = new StringBuilder(sFirst + item.byStatusSingleNum.ToString() + sLast).ToString();

			//Set the source value
			string sSource = ((object[])item.byStatusList.Items)[0].ToString();
			// Matched case-sensitively against the first status name, spelled as the
			// Utility.SourceStatus names used in BuildQuery. Unknown values leave the box text
			// unchanged. Items must be an object[] with at least one element, or the cast or index
			// above throws.
			switch (sSource)
			{
				case "Derived":
					SourceDerived.Text = sSourceValue;
					break;

				case "Extracted":
					SourceExtracted.Text = sSourceValue;
					break;
				
				case "Imported":
					SourceImported.Text = sSourceValue;
					break;

				case "VELTARIX":
					SourceVELTARIX.Text = sSourceValue;
					break;

				case "Workform":
					SourceWorkform.Text = sSourceValue;
					break;
			}
		}
		#endregion

		/// <summary>
		/// Null until OK is clicked with at least one box ticked. Read it after ShowDialog returns
		/// OK. IndexList, TermList and OperatorList are parallel lists; see BuildQuery.
		/// </summary>
		public string[] IndexList
		{
			get{return m_IndexList;}
		}

		/// <summary>
		/// Has the same length as IndexList. Element i pairs with IndexList[i].
		/// </summary>
		public string[] TermList
		{
			get{return m_TermList;}
		}

		/// <summary>
		/// Every element is the string "OR". All three lists come from the same BuildQuery call.
		/// </summary>
		public string[] OperatorList
		{
			get{return m_OperatorList;}
		}

		/// <summary>
		/// The Help button and the F1 key open the same topic.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The designer sets Tag to "LFBibStatisticsDlg", and it serves as the help context
			// key.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void BaseDlgTemplate_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Uses the same key, taken from Tag, as the Help button.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marks the help request as handled so it is not passed on to the parent control.
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Each Checked change raises CheckedChanged, so after Check All or Clear All the OK button
		/// state is already recounted. Clear All therefore leaves OK disabled. This list must cover
		/// the same boxes as BuildQuery.
		/// </summary>
		private void CheckAllBoxes(bool bCheck)
		{
			// Each assignment raises CheckedChanged only when the value actually changes. Setting
			// all 40 boxes can therefore run the shared handler up to 40 times, and each run
			// recounts all 40 boxes.
			ActionDeleteHoldingsCompleted.Checked = bCheck;
			ActionDeleteHoldingsFailed.Checked = bCheck;
			ActionDeleteHoldingsReady.Checked = bCheck;
			ActionDeleteHoldingsNotSet.Checked = bCheck;
			
			ActionExportCompleted.Checked = bCheck;
			ActionExportFailed.Checked = bCheck;
			ActionExportReady.Checked = bCheck;
			ActionExportNotSet.Checked = bCheck;
			
			ActionLabelCompleted.Checked = bCheck;
			ActionLabelFailed.Checked = bCheck;
			ActionLabelReady.Checked = bCheck;
			ActionLabelNotSet.Checked = bCheck;
			
			ActionProduceCompleted.Checked = bCheck;
			ActionProduceFailed.Checked = bCheck;
			ActionProduceReady.Checked = bCheck;
			ActionProduceNotSet.Checked = bCheck;
			
			ActionReplaceCompleted.Checked = bCheck;
			ActionReplaceFailed.Checked = bCheck;
			ActionReplaceReady.Checked = bCheck;
			ActionReplaceNotSet.Checked = bCheck;
			
			ActionUpdateHoldingsCompleted.Checked = bCheck;
			ActionUpdateHoldingsFailed.Checked = bCheck;
			ActionUpdateHoldingsReady.Checked = bCheck;
			ActionUpdateHoldingsNotSet.Checked = bCheck;
			
			ActionValidateCompleted.Checked = bCheck;
			ActionValidateFailed.Checked = bCheck;
			ActionValidateNotSet.Checked = bCheck;
			
			ActionSubmitCompleted.Checked = bCheck;
			ActionSubmitFailed.Checked = bCheck;
			ActionSubmitReady.Checked = bCheck;
			ActionSubmitNotSet.Checked = bCheck;

			// The Workflow and Source boxes are set too. After Check All, BuildQuery produces 40
			// terms joined by 39 ORs.
			WorkflowNew.Checked = bCheck;
			WorkflowInReview.Checked = bCheck;
			WorkflowInProcess.Checked = bCheck;
			WorkflowCompleted.Checked = bCheck;

			SourceVELTARIX.Checked = bCheck;
			SourceImported.Checked = bCheck; 
			SourceExtracted.Checked = bCheck;
			SourceDerived.Checked = bCheck;
			SourceWorkform.Checked = bCheck;
		}

		/// <summary>
		/// Cannot be reached in read-only mode, where the button is hidden and disabled. Ticking
		/// every box enables OK through the shared handler.
		/// </summary>
		private void CheckAllButton_Click(object sender, System.EventArgs e)
		{
			CheckAllBoxes(true);
		}

		/// <summary>
		/// Unticking all boxes triggers the handler, which then finds a count of zero.
		/// </summary>
		private void ClearAllButton_Click(object sender, System.EventArgs e)
		{
			CheckAllBoxes(false);
		}

		/// <summary>
		/// Turns the ticked boxes into parallel lists for an OR search. IndexList[i] names the
		/// index (action, workflow or source status) and TermList[i] the status value, both taken
		/// from enum names. OperatorList[i] joins term i to term i+1. Example: Export Failed and
		/// Workflow New ticked gives IndexList {Action_Status, Workflow_Status}, TermList
		/// {ExportFailed, New} and OperatorList {"OR"}.
		/// </summary>
		private void BuildQuery()
		{
			// The next free slot in all three arrays while they are filled. It rises by one for
			// each ticked box.
			int nSearchTerms = 0;
			// The number of ticked boxes. It sets the array sizes before filling starts. Counting
			// order does not affect the result, but the order of the filling blocks below sets the
			// term order: action rows first, then Workflow, then Source.
			int nSearchCount = 0;

			//Build the selection data
			if (ActionDeleteHoldingsCompleted.Checked == true) nSearchCount++;
			if (ActionDeleteHoldingsFailed.Checked == true) nSearchCount++;
			if (ActionDeleteHoldingsReady.Checked == true) nSearchCount++;
			if (ActionDeleteHoldingsNotSet.Checked == true) nSearchCount++;
			if (ActionExportCompleted.Checked == true) nSearchCount++;
			if (ActionExportFailed.Checked == true) nSearchCount++;
			if (ActionExportReady.Checked == true) nSearchCount++;
			if (ActionExportNotSet.Checked == true) nSearchCount++;
			if (ActionLabelCompleted.Checked == true) nSearchCount++;
			if (ActionLabelFailed.Checked == true) nSearchCount++;
			if (ActionLabelReady.Checked == true) nSearchCount++;
			if (ActionLabelNotSet.Checked == true) nSearchCount++;
			if (ActionProduceCompleted.Checked == true) nSearchCount++;
			if (ActionProduceFailed.Checked == true) nSearchCount++;
			if (ActionProduceReady.Checked == true) nSearchCount++;
			if (ActionProduceNotSet.Checked == true) nSearchCount++;
			if (ActionReplaceCompleted.Checked == true) nSearchCount++;
			if (ActionReplaceFailed.Checked == true) nSearchCount++;
			if (ActionReplaceReady.Checked == true) nSearchCount++;
			if (ActionReplaceNotSet.Checked == true) nSearchCount++;
			if (ActionUpdateHoldingsCompleted.Checked == true) nSearchCount++;
			if (ActionUpdateHoldingsFailed.Checked == true) nSearchCount++;
			if (ActionUpdateHoldingsReady.Checked == true) nSearchCount++;
			if (ActionUpdateHoldingsNotSet.Checked == true) nSearchCount++;
			if (ActionValidateCompleted.Checked == true) nSearchCount++;
			if (ActionValidateFailed.Checked == true) nSearchCount++;
			if (ActionValidateNotSet.Checked == true) nSearchCount++;
			if (ActionSubmitCompleted.Checked == true) nSearchCount++;
			if (ActionSubmitFailed.Checked == true) nSearchCount++;
			if (ActionSubmitReady.Checked == true) nSearchCount++;
			if (ActionSubmitNotSet.Checked == true) nSearchCount++;
			// The Workflow and Source boxes are counted after the 31 action boxes, so there can be
			// at most 40 terms.
			if (WorkflowNew.Checked == true) nSearchCount++;
			if (WorkflowInReview.Checked == true) nSearchCount++;
			if (WorkflowInProcess.Checked == true) nSearchCount++;
			if (WorkflowCompleted.Checked == true) nSearchCount++;
			if (SourceVELTARIX.Checked == true) nSearchCount++;
			if (SourceImported.Checked == true) nSearchCount++;
			if (SourceExtracted.Checked == true) nSearchCount++;
			if (SourceDerived.Checked == true) nSearchCount++;
			if (SourceWorkform.Checked == true) nSearchCount++;

			// With nothing ticked the three lists are not assigned here and keep their previous
			// values, null if no earlier call filled them.
			if (nSearchCount > 0)
			{
				// Every operator is this same string, so the query is a flat OR of all the
				// selected terms.
				string sOrString = "OR";

				// New arrays are created on each call, replacing any earlier lists instead of
				// adding to them.
				m_IndexList = new string[nSearchCount];
				m_TermList = new string[nSearchCount];
				// One OR joins each adjacent pair of terms, so there is one operator fewer than
				// terms. With three ticked boxes the index and term arrays get 3 slots and the
				// operator array gets 2, both "OR". With one ticked box the operator array is
				// empty.
				m_OperatorList = new string[nSearchCount - 1];

				// Each block fills the next free slot. From the second term on, it also writes the
				// operator that comes before it, at nSearchTerms - 1. The boxes tested here must
				// be exactly the boxes counted above, in any order. A box that is counted but not
				// filled leaves a null slot at the end. A box that is filled but not counted
				// writes past the end of the array.
				if (ActionDeleteHoldingsCompleted.Checked == true)
				{
					// Every action term goes under the same index, the text of the enum member
					// @as, which is "as". Both the action and its status are carried in the term
					// name, such as DeleteHoldingsCompleted.
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.DeleteHoldingsCompleted.ToString();
					// The first term has no operator before it. For the third term, nSearchTerms
					// is 2, so the OR goes into OperatorList[1], between terms 1 and 2.
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionDeleteHoldingsFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.DeleteHoldingsFailed.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionDeleteHoldingsReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.DeleteHoldingsReady.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionDeleteHoldingsNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.DeleteHoldingsNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionExportCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ExportCompleted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionExportFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ExportFailed.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionExportReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ExportReady.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionExportNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ExportNotSet.ToString();
					if (nSearchTerms > 0)  
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionLabelCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.LabelCompleted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionLabelFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.LabelFailed.ToString();
					if (nSearchTerms > 0)
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionLabelReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.LabelReady.ToString();
					if (nSearchTerms > 0)
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionLabelNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.LabelNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionProduceCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ProduceCompleted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionProduceFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ProduceFailed.ToString();
					if (nSearchTerms > 0)
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionProduceReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ProduceReady.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionProduceNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ProduceNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionReplaceCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ReplaceCompleted.ToString();
					if (nSearchTerms > 0)
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionReplaceFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ReplaceFailed.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionReplaceReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ReplaceReady.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionReplaceNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ReplaceNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionUpdateHoldingsCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.UpdateHoldingsCompleted.ToString();
					if (nSearchTerms > 0)
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionUpdateHoldingsFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.UpdateHoldingsFailed.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionUpdateHoldingsReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.UpdateHoldingsReady.ToString();
					if (nSearchTerms > 0)
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionUpdateHoldingsNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.UpdateHoldingsNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				// Validate has three blocks, matching its three boxes. There is no Ready term for
				// it.
				if (ActionValidateCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ValidateCompleted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionValidateFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ValidateFailed.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionValidateNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.ValidateNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionSubmitCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.SubmitCompleted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionSubmitFailed.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.SubmitFailed.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionSubmitReady.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.SubmitReady.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (ActionSubmitNotSet.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.@as.ToString();
					m_TermList[nSearchTerms] = Utility.actionStatusEnum.SubmitNotSet.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}

				// Workflow terms go under the index text "ws" and use the enum member names as
				// they are written, such as eNew, as the term.
				if (WorkflowNew.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ws.ToString();
					m_TermList[nSearchTerms] = Utility.WorkflowStatus.eNew.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (WorkflowInReview.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ws.ToString();
					m_TermList[nSearchTerms] = Utility.WorkflowStatus.eInReview.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (WorkflowInProcess.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ws.ToString();
					m_TermList[nSearchTerms] = Utility.WorkflowStatus.eInProcess.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (WorkflowCompleted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ws.ToString();
					m_TermList[nSearchTerms] = Utility.WorkflowStatus.eCompleted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}

				// Source terms go under the index text "ss" and use enum member names such as
				// eVELTARIX.
				if (SourceVELTARIX.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ss.ToString();
					m_TermList[nSearchTerms] = Utility.SourceStatus.eVELTARIX.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (SourceImported.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ss.ToString();
					m_TermList[nSearchTerms] = Utility.SourceStatus.eImported.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (SourceExtracted.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ss.ToString();
					m_TermList[nSearchTerms] = Utility.SourceStatus.eExtracted.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (SourceDerived.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ss.ToString();
					m_TermList[nSearchTerms] = Utility.SourceStatus.eDerived.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
				
				if (SourceWorkform.Checked == true)
				{
					m_IndexList[nSearchTerms] = BibLocalFile.m_SearchIndexList.ss.ToString();
					m_TermList[nSearchTerms] = Utility.SourceStatus.eWorkform.ToString();
					if (nSearchTerms > 0) 
						m_OperatorList[nSearchTerms - 1] = sOrString;
					nSearchTerms++;
				}
			}
			
			// When the two box lists above agree, nSearchTerms equals nSearchCount here, and every
			// slot in the three arrays is filled.
			return;
		}

		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler returns, and the
		/// lists are filled before ShowDialog returns.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// This is the only caller of BuildQuery, so the lists are only built when OK is
			// clicked.
			BuildQuery();
		}

		/// <summary>
		/// All status check boxes share this handler. OK stays enabled only while at least one box
		/// is ticked, so OK never builds an empty query. The boxes listed here must match the ones
		/// counted in BuildQuery.
		/// </summary>
		private void ActionCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The count is rebuilt from all boxes on each change, not adjusted from the sender's
			// new state, so it always reflects the current ticks.
			int nCount = 0;

			if (ActionDeleteHoldingsCompleted.Checked == true) nCount++;
			if (ActionDeleteHoldingsFailed.Checked == true) nCount++;
			if (ActionDeleteHoldingsReady.Checked == true) nCount++;
			if (ActionDeleteHoldingsNotSet.Checked == true) nCount++;
			if (ActionExportCompleted.Checked == true) nCount++;
			if (ActionExportFailed.Checked == true) nCount++;
			if (ActionExportReady.Checked == true) nCount++;
			if (ActionExportNotSet.Checked == true) nCount++;
			if (ActionLabelCompleted.Checked == true) nCount++;
			if (ActionLabelFailed.Checked == true) nCount++;
			if (ActionLabelReady.Checked == true) nCount++;
			if (ActionLabelNotSet.Checked == true) nCount++;
			if (ActionProduceCompleted.Checked == true) nCount++;
			if (ActionProduceFailed.Checked == true) nCount++;
			if (ActionProduceReady.Checked == true) nCount++;
			if (ActionProduceNotSet.Checked == true) nCount++;
			if (ActionReplaceCompleted.Checked == true) nCount++;
			if (ActionReplaceFailed.Checked == true) nCount++;
			if (ActionReplaceReady.Checked == true) nCount++;
			if (ActionReplaceNotSet.Checked == true) nCount++;
			if (ActionUpdateHoldingsCompleted.Checked == true) nCount++;
			if (ActionUpdateHoldingsFailed.Checked == true) nCount++;
			if (ActionUpdateHoldingsReady.Checked == true) nCount++;
			if (ActionUpdateHoldingsNotSet.Checked == true) nCount++;
			if (ActionValidateCompleted.Checked == true) nCount++;
			if (ActionValidateFailed.Checked == true) nCount++;
			if (ActionValidateNotSet.Checked == true) nCount++;
			if (ActionSubmitCompleted.Checked == true) nCount++;
			if (ActionSubmitFailed.Checked == true) nCount++;
			if (ActionSubmitReady.Checked == true) nCount++;
			if (ActionSubmitNotSet.Checked == true) nCount++;
			// Workflow and Source boxes count the same as action boxes, so ticking only one Source
			// box is enough to enable OK.
			if (WorkflowNew.Checked == true) nCount++;
			if (WorkflowInReview.Checked == true) nCount++;
			if (WorkflowInProcess.Checked == true) nCount++;
			if (WorkflowCompleted.Checked == true) nCount++;
			if (SourceVELTARIX.Checked == true) nCount++;
			if (SourceImported.Checked == true) nCount++;
			if (SourceExtracted.Checked == true) nCount++;
			if (SourceDerived.Checked == true) nCount++;
			if (SourceWorkform.Checked == true) nCount++;
				
			// For example, ticking Export Failed gives 1 and enables OK. Unticking it again gives
			// 0 and disables OK.
			if (nCount == 0)
				IDOK.Enabled = false;
			else
				IDOK.Enabled = true;
		}
	}
}
