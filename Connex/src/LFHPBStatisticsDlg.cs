/*
 * A modal dialog shows how many records of one local file fall under each workflow, source and
 * action status, and turns the statuses the user ticks into an OR-joined search. The constructor
 * only stores what the caller passes: two status arrays, a total count, a file name and a
 * read-only flag. Load later writes each count into the text of its checkbox and sets up the title
 * and buttons. All 26 checkboxes share one CheckedChanged handler, which recounts every box and
 * enables OK only while at least one is ticked. Check All and Clear All reach that same handler
 * because they set Checked. Clicking OK runs BuildQuery, which fills the index, term and operator
 * arrays exposed by the three read-only properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Resources;
using System.Reflection;
using DataLib;
using UtilityLib;
using MacroEventLib;
using LabelEditorLib;
using ConnexionUISchema;

namespace Connex {
	/// <summary>
	/// This dialog shows per-status record counts for one local file. It turns the ticked statuses
	/// into three parallel lists (index, term, operator) that the caller reads after OK. A new
	/// status checkbox must be added to the designer wiring, DisableAllCheckboxes, CheckAllBoxes,
	/// both halves of BuildQuery and ActionCheckbox_CheckedChanged.
	/// </summary>
	internal class LFHPBStatisticsDlg : System.Windows.Forms.Form {

		/// <summary>
		/// Culture passed to every GetString call in Load. The window title and the read-only
		/// button caption are therefore looked up in the application's culture, which the
		/// constructor copies in.
		/// </summary>
		private static System.Globalization.CultureInfo m_ci;
		/// <summary>
		/// Built over the Connex.DialogStrings resources of this assembly. It is created in Load,
		/// so it is null until the first instance of the dialog has loaded.
		/// </summary>
		private static ResourceManager m_DialogResourceMgr;
		private AppDesktop  m_App = null;
		/// <summary>
		/// Set once by the constructor and read only in Load. There, true disables every checkbox
		/// and hides the three editing buttons.
		/// </summary>
		private bool m_bReadOnly = false;

		/// <summary>
		/// IndexList, TermList and OperatorList are parallel. Entry i of the first two forms one
		/// term, and OperatorList[i] joins term i to term i + 1.
		/// </summary>
		private string [] m_IndexList = null;
		/// <summary>
		/// Null before OK is clicked. After OK it holds one status text per ticked box, in
		/// BuildQuery's fill order.
		/// </summary>
		private string [] m_TermList = null;
		/// <summary>
		/// After an OK with exactly one ticked box this is a zero-length array, not null. A caller
		/// must check Length as well as null.
		/// </summary>
		private string [] m_OperatorList = null;
		/// <summary>
		/// Read only for the title. An empty name adds nothing, so the title is then just the
		/// resource prefix.
		/// </summary>
		private string m_sFileName = "";
		private int m_nRecordCount = 0;
		/// <summary>
		/// Entries are processed in array order. If two entries share a category and status, the
		/// later count overwrites the text the earlier one wrote.
		/// </summary>
		private byStatusSingle[] m_arrayByStatusSingle;
		/// <summary>
		/// Processed in order like the single array. A second entry for the same action replaces
		/// all four texts of that action's row.
		/// </summary>
		private DataLib.Db.byStatusDouble[] m_byStatusDouble;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label ActionStatusLabel1;
		private System.Windows.Forms.Label CompletedLabel1;
		private System.Windows.Forms.Label FailedLabel1;
		private System.Windows.Forms.Label WorkflowStatusLabel;
		private System.Windows.Forms.Label ActionValidateLabel;
		private System.Windows.Forms.Label ActionLabelLabel;
		private System.Windows.Forms.Label ActionExportLabel;
		private System.Windows.Forms.CheckBox ActionExportFailed;
		private System.Windows.Forms.CheckBox ActionExportCompleted;
		private System.Windows.Forms.CheckBox ActionLabelFailed;
		private System.Windows.Forms.CheckBox ActionLabelCompleted;
		private System.Windows.Forms.CheckBox ActionValidateFailed;
		private System.Windows.Forms.CheckBox ActionValidateCompleted;
		private System.Windows.Forms.Label WorkflowInProcessLabel;
		private System.Windows.Forms.Label WorkflowInReviewLabel;
		private System.Windows.Forms.Label WorkflowNewLabel;
		private System.Windows.Forms.Label WorkflowCompletedLabel;
		private System.Windows.Forms.CheckBox WorkflowNew;
		private System.Windows.Forms.CheckBox WorkflowInReview;
		private System.Windows.Forms.CheckBox WorkflowInProcess;
		private System.Windows.Forms.CheckBox WorkflowCompleted;
		private System.Windows.Forms.Label SourceStatusLabel;
		private System.Windows.Forms.Label SourceDerivedLabel;
		private System.Windows.Forms.Label SourceWorkformLabel;
		private System.Windows.Forms.Panel WorkflowPanel;
		private System.Windows.Forms.Panel ActionPanel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.Button ClearAllButton;
		private System.Windows.Forms.CheckBox SourceDerived;
		private System.Windows.Forms.CheckBox SourceWorkform;
		private System.Windows.Forms.CheckBox ActionReplaceCompleted;
		private System.Windows.Forms.Label ActionReplaceLabel;
		private System.Windows.Forms.CheckBox ActionReplaceFailed;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label TotalRecordsLabel;
		private System.Windows.Forms.Label TotalRecordsCount;
		private System.Windows.Forms.CheckBox ActionReplaceReady;
		private System.Windows.Forms.CheckBox ActionExportReady;
		private System.Windows.Forms.Label ReadyLabel1;
		private System.Windows.Forms.CheckBox ActionLabelReady;
		private System.Windows.Forms.CheckBox ActionReplaceNotSet;
		private System.Windows.Forms.CheckBox ActionExportNotSet;
		private System.Windows.Forms.Label NotSetLabel1;
		private System.Windows.Forms.CheckBox ActionLabelNotSet;
		private System.Windows.Forms.CheckBox ActionValidateNotSet;
		private System.Windows.Forms.CheckBox ActionAddNotSet;
		private System.Windows.Forms.CheckBox ActionAddFailed;
		private System.Windows.Forms.CheckBox ActionAddCompleted;
		private System.Windows.Forms.Label ActionAddLabel;
		private System.Windows.Forms.CheckBox ActionAddReady;
		private System.Windows.Forms.Label SourceVELTARIXLabel;
		private System.Windows.Forms.CheckBox SourceVELTARIX;
		/// <summary>
		/// Nothing in InitializeComponent assigns this container, so the null check in Dispose is
		/// what keeps disposal from touching it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stores the caller's data only. No count, title or button state is applied until Load
		/// runs when the form is first shown.
		/// </summary>
		public LFHPBStatisticsDlg(AppDesktop parentForm, 
								  string sFileName, 
								  bool bReadOnly, 
								  byStatusSingle [] arrayByStatusSingle,
		                          DataLib.Db.byStatusDouble[] myByStatusDouble,
		                          int nRecordCount) {
			// The controls must exist before Load or any handler uses them. The constructor itself
			// reads no control.
			InitializeComponent();
			m_App = parentForm;
			m_sFileName = sFileName;
			m_bReadOnly = bReadOnly;
			// Both status arrays are kept as given and are read only once, in Load. Either may be
			// null.
			m_arrayByStatusSingle = arrayByStatusSingle;
			m_byStatusDouble = myByStatusDouble;
			m_nRecordCount = nRecordCount;
			// m_ci is static, so every new instance overwrites it for all instances with the
			// application's current culture.
			m_ci = (System.Globalization.CultureInfo)AppDesktop.m_ci;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only the component container is released here. The base Form disposal handles the
			// child controls added in InitializeComponent.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFHPBStatisticsDlg));
			this.ActionStatusLabel1 = new System.Windows.Forms.Label();
			this.CompletedLabel1 = new System.Windows.Forms.Label();
			this.FailedLabel1 = new System.Windows.Forms.Label();
			this.ActionValidateLabel = new System.Windows.Forms.Label();
			this.ActionLabelLabel = new System.Windows.Forms.Label();
			this.ActionExportLabel = new System.Windows.Forms.Label();
			this.ActionExportFailed = new System.Windows.Forms.CheckBox();
			this.ActionExportCompleted = new System.Windows.Forms.CheckBox();
			this.ActionLabelFailed = new System.Windows.Forms.CheckBox();
			this.ActionLabelCompleted = new System.Windows.Forms.CheckBox();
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
			this.SourceDerived = new System.Windows.Forms.CheckBox();
			this.SourceWorkform = new System.Windows.Forms.CheckBox();
			this.SourceDerivedLabel = new System.Windows.Forms.Label();
			this.SourceWorkformLabel = new System.Windows.Forms.Label();
			this.WorkflowPanel = new System.Windows.Forms.Panel();
			this.ActionPanel = new System.Windows.Forms.Panel();
			this.ActionAddNotSet = new System.Windows.Forms.CheckBox();
			this.ActionAddFailed = new System.Windows.Forms.CheckBox();
			this.ActionAddCompleted = new System.Windows.Forms.CheckBox();
			this.ActionAddLabel = new System.Windows.Forms.Label();
			this.ActionAddReady = new System.Windows.Forms.CheckBox();
			this.ActionReplaceNotSet = new System.Windows.Forms.CheckBox();
			this.ActionExportNotSet = new System.Windows.Forms.CheckBox();
			this.NotSetLabel1 = new System.Windows.Forms.Label();
			this.ActionLabelNotSet = new System.Windows.Forms.CheckBox();
			this.ActionValidateNotSet = new System.Windows.Forms.CheckBox();
			this.ActionReplaceReady = new System.Windows.Forms.CheckBox();
			this.ActionExportReady = new System.Windows.Forms.CheckBox();
			this.ReadyLabel1 = new System.Windows.Forms.Label();
			this.ActionLabelReady = new System.Windows.Forms.CheckBox();
			this.ActionReplaceFailed = new System.Windows.Forms.CheckBox();
			this.ActionReplaceCompleted = new System.Windows.Forms.CheckBox();
			this.ActionReplaceLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SourceVELTARIXLabel = new System.Windows.Forms.Label();
			this.SourceVELTARIX = new System.Windows.Forms.CheckBox();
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
			// ActionValidateLabel
			// 
			this.ActionValidateLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateLabel, "ActionValidateLabel");
			this.ActionValidateLabel.Font = null;
			this.ActionValidateLabel.Name = "ActionValidateLabel";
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
			this.ActionExportFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportCompleted
			// 
			this.ActionExportCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionExportCompleted, "ActionExportCompleted");
			this.ActionExportCompleted.BackgroundImage = null;
			this.ActionExportCompleted.Font = null;
			this.ActionExportCompleted.Name = "ActionExportCompleted";
			this.ActionExportCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelFailed
			// 
			this.ActionLabelFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelFailed, "ActionLabelFailed");
			this.ActionLabelFailed.BackgroundImage = null;
			this.ActionLabelFailed.Font = null;
			this.ActionLabelFailed.Name = "ActionLabelFailed";
			this.ActionLabelFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionLabelCompleted
			// 
			this.ActionLabelCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelCompleted, "ActionLabelCompleted");
			this.ActionLabelCompleted.BackgroundImage = null;
			this.ActionLabelCompleted.Font = null;
			this.ActionLabelCompleted.Name = "ActionLabelCompleted";
			this.ActionLabelCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateFailed
			// 
			this.ActionValidateFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateFailed, "ActionValidateFailed");
			this.ActionValidateFailed.BackgroundImage = null;
			this.ActionValidateFailed.Font = null;
			this.ActionValidateFailed.Name = "ActionValidateFailed";
			this.ActionValidateFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateCompleted
			// 
			this.ActionValidateCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateCompleted, "ActionValidateCompleted");
			this.ActionValidateCompleted.BackgroundImage = null;
			this.ActionValidateCompleted.Font = null;
			this.ActionValidateCompleted.Name = "ActionValidateCompleted";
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
			this.SourceWorkform.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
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
			this.ActionPanel.Controls.Add(this.ActionAddNotSet);
			this.ActionPanel.Controls.Add(this.ActionAddFailed);
			this.ActionPanel.Controls.Add(this.ActionAddCompleted);
			this.ActionPanel.Controls.Add(this.ActionAddLabel);
			this.ActionPanel.Controls.Add(this.ActionAddReady);
			this.ActionPanel.Controls.Add(this.ActionReplaceNotSet);
			this.ActionPanel.Controls.Add(this.ActionExportCompleted);
			this.ActionPanel.Controls.Add(this.ActionExportLabel);
			this.ActionPanel.Controls.Add(this.ActionExportNotSet);
			this.ActionPanel.Controls.Add(this.NotSetLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelNotSet);
			this.ActionPanel.Controls.Add(this.ActionValidateNotSet);
			this.ActionPanel.Controls.Add(this.ActionReplaceReady);
			this.ActionPanel.Controls.Add(this.ActionExportReady);
			this.ActionPanel.Controls.Add(this.ReadyLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelReady);
			this.ActionPanel.Controls.Add(this.ActionReplaceFailed);
			this.ActionPanel.Controls.Add(this.ActionReplaceCompleted);
			this.ActionPanel.Controls.Add(this.ActionReplaceLabel);
			this.ActionPanel.Controls.Add(this.CompletedLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelLabel);
			this.ActionPanel.Controls.Add(this.ActionExportFailed);
			this.ActionPanel.Controls.Add(this.ActionValidateLabel);
			this.ActionPanel.Controls.Add(this.ActionStatusLabel1);
			this.ActionPanel.Controls.Add(this.FailedLabel1);
			this.ActionPanel.Controls.Add(this.ActionLabelFailed);
			this.ActionPanel.Controls.Add(this.ActionLabelCompleted);
			this.ActionPanel.Controls.Add(this.ActionValidateFailed);
			this.ActionPanel.Controls.Add(this.ActionValidateCompleted);
			this.ActionPanel.Font = null;
			this.ActionPanel.Name = "ActionPanel";
			// 
			// ActionAddNotSet
			// 
			this.ActionAddNotSet.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddNotSet, "ActionAddNotSet");
			this.ActionAddNotSet.BackgroundImage = null;
			this.ActionAddNotSet.Font = null;
			this.ActionAddNotSet.Name = "ActionAddNotSet";
			this.ActionAddNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionAddFailed
			// 
			this.ActionAddFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddFailed, "ActionAddFailed");
			this.ActionAddFailed.BackgroundImage = null;
			this.ActionAddFailed.Font = null;
			this.ActionAddFailed.Name = "ActionAddFailed";
			this.ActionAddFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionAddCompleted
			// 
			this.ActionAddCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddCompleted, "ActionAddCompleted");
			this.ActionAddCompleted.BackgroundImage = null;
			this.ActionAddCompleted.Font = null;
			this.ActionAddCompleted.Name = "ActionAddCompleted";
			this.ActionAddCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionAddLabel
			// 
			this.ActionAddLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddLabel, "ActionAddLabel");
			this.ActionAddLabel.Font = null;
			this.ActionAddLabel.Name = "ActionAddLabel";
			// 
			// ActionAddReady
			// 
			this.ActionAddReady.AccessibleDescription = null;
			resources.ApplyResources(this.ActionAddReady, "ActionAddReady");
			this.ActionAddReady.BackgroundImage = null;
			this.ActionAddReady.Font = null;
			this.ActionAddReady.Name = "ActionAddReady";
			this.ActionAddReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceNotSet
			// 
			this.ActionReplaceNotSet.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceNotSet, "ActionReplaceNotSet");
			this.ActionReplaceNotSet.BackgroundImage = null;
			this.ActionReplaceNotSet.Font = null;
			this.ActionReplaceNotSet.Name = "ActionReplaceNotSet";
			this.ActionReplaceNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportNotSet
			// 
			this.ActionExportNotSet.AccessibleDescription = null;
			resources.ApplyResources(this.ActionExportNotSet, "ActionExportNotSet");
			this.ActionExportNotSet.BackgroundImage = null;
			this.ActionExportNotSet.Font = null;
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
			this.ActionLabelNotSet.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelNotSet, "ActionLabelNotSet");
			this.ActionLabelNotSet.BackgroundImage = null;
			this.ActionLabelNotSet.Font = null;
			this.ActionLabelNotSet.Name = "ActionLabelNotSet";
			this.ActionLabelNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateNotSet
			// 
			this.ActionValidateNotSet.AccessibleDescription = null;
			resources.ApplyResources(this.ActionValidateNotSet, "ActionValidateNotSet");
			this.ActionValidateNotSet.BackgroundImage = null;
			this.ActionValidateNotSet.Font = null;
			this.ActionValidateNotSet.Name = "ActionValidateNotSet";
			this.ActionValidateNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceReady
			// 
			this.ActionReplaceReady.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceReady, "ActionReplaceReady");
			this.ActionReplaceReady.BackgroundImage = null;
			this.ActionReplaceReady.Font = null;
			this.ActionReplaceReady.Name = "ActionReplaceReady";
			this.ActionReplaceReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportReady
			// 
			this.ActionExportReady.AccessibleDescription = null;
			resources.ApplyResources(this.ActionExportReady, "ActionExportReady");
			this.ActionExportReady.BackgroundImage = null;
			this.ActionExportReady.Font = null;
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
			this.ActionLabelReady.AccessibleDescription = null;
			resources.ApplyResources(this.ActionLabelReady, "ActionLabelReady");
			this.ActionLabelReady.BackgroundImage = null;
			this.ActionLabelReady.Font = null;
			this.ActionLabelReady.Name = "ActionLabelReady";
			this.ActionLabelReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceFailed
			// 
			this.ActionReplaceFailed.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceFailed, "ActionReplaceFailed");
			this.ActionReplaceFailed.BackgroundImage = null;
			this.ActionReplaceFailed.Font = null;
			this.ActionReplaceFailed.Name = "ActionReplaceFailed";
			this.ActionReplaceFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceCompleted
			// 
			this.ActionReplaceCompleted.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceCompleted, "ActionReplaceCompleted");
			this.ActionReplaceCompleted.BackgroundImage = null;
			this.ActionReplaceCompleted.Font = null;
			this.ActionReplaceCompleted.Name = "ActionReplaceCompleted";
			this.ActionReplaceCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceLabel
			// 
			this.ActionReplaceLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ActionReplaceLabel, "ActionReplaceLabel");
			this.ActionReplaceLabel.Font = null;
			this.ActionReplaceLabel.Name = "ActionReplaceLabel";
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.SourceVELTARIXLabel);
			this.panel1.Controls.Add(this.SourceVELTARIX);
			this.panel1.Controls.Add(this.SourceDerived);
			this.panel1.Controls.Add(this.SourceDerivedLabel);
			this.panel1.Controls.Add(this.SourceStatusLabel);
			this.panel1.Controls.Add(this.SourceWorkform);
			this.panel1.Controls.Add(this.SourceWorkformLabel);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// SourceVELTARIXLabel
			// 
			this.SourceVELTARIXLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SourceVELTARIXLabel, "SourceVELTARIXLabel");
			this.SourceVELTARIXLabel.Font = null;
			this.SourceVELTARIXLabel.Name = "SourceVELTARIXLabel";
			// 
			// SourceVELTARIX
			// 
			this.SourceVELTARIX.AccessibleDescription = null;
			this.SourceVELTARIX.AccessibleName = null;
			resources.ApplyResources(this.SourceVELTARIX, "SourceVELTARIX");
			this.SourceVELTARIX.BackgroundImage = null;
			this.SourceVELTARIX.Font = null;
			this.SourceVELTARIX.Name = "SourceVELTARIX";
			this.SourceVELTARIX.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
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
			// IDCANCEL
			// 
			this.IDCANCEL.AccessibleDescription = null;
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.BackgroundImage = null;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Font = null;
			this.IDCANCEL.Name = "IDCANCEL";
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
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.IDCANCEL);
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Controls.Add(this.CheckAllButton);
			this.panel2.Controls.Add(this.ClearAllButton);
			this.panel2.Controls.Add(this.IDOK);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			// 
			// TotalRecordsLabel
			// 
			this.TotalRecordsLabel.AccessibleDescription = null;
			resources.ApplyResources(this.TotalRecordsLabel, "TotalRecordsLabel");
			this.TotalRecordsLabel.Font = null;
			this.TotalRecordsLabel.Name = "TotalRecordsLabel";
			// 
			// TotalRecordsCount
			// 
			this.TotalRecordsCount.AccessibleDescription = null;
			this.TotalRecordsCount.AccessibleName = null;
			resources.ApplyResources(this.TotalRecordsCount, "TotalRecordsCount");
			this.TotalRecordsCount.Font = null;
			this.TotalRecordsCount.Name = "TotalRecordsCount";
			// 
			// LFHPBStatisticsDlg
			// 
			this.AcceptButton = this.IDOK;
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.TotalRecordsCount);
			this.Controls.Add(this.TotalRecordsLabel);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ActionPanel);
			this.Controls.Add(this.WorkflowPanel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LFHPBStatisticsDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "LFHPBStatisticsDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
			this.Load += new System.EventHandler(this.LFHPBStatisticsDlg_Load);
			this.WorkflowPanel.ResumeLayout(false);
			this.ActionPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        
		/// <summary>
		/// Runs once, when the form is first shown. It sets the title, applies read-only mode,
		/// writes the counts and finally forces OK off.
		/// </summary>
		private void LFHPBStatisticsDlg_Load(object sender, System.EventArgs e) {
			// The resource base name is resolved inside the executing assembly, so the strings
			// must be compiled into this same assembly.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// m_DialogResourceMgr is static and is rebuilt on every load of any instance of this
			// dialog.
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);
			// The localised ShowByStatusDlgTitle text is followed directly by the file name, with
			// no separator added. If the key is missing, GetString returns null and the builder
			// starts empty.
			StringBuilder sb = new StringBuilder(m_DialogResourceMgr.GetString("ShowByStatusDlgTitle",m_ci));
			// The title shows only the file name, with the directory stripped from m_sFileName.
			sb.Append(System.IO.Path.GetFileName(m_sFileName));
			this.Text = sb.ToString();
			// The accessible name repeats the title, so assistive tools announce the same text the
			// user sees.
			this.AccessibleName = sb.ToString();
			// In read-only mode OK, Check All and Clear All are hidden, and Cancel is relabelled
			// with the "OK" string. Closing therefore always returns DialogResult.Cancel, and the
			// query lists stay null.
			if (m_bReadOnly) {
				DisableAllCheckboxes();
				this.CheckAllButton.Enabled = false;
				this.CheckAllButton.Hide();
				this.ClearAllButton.Enabled = false;
				this.ClearAllButton.Hide();
				this.IDOK.Enabled = false;
				this.IDOK.Hide();
                
				// IDCANCEL keeps DialogResult.Cancel and stays the form's CancelButton. Both the
				// relabelled button and the Esc key therefore close the dialog.
				this.IDCANCEL.Text = m_DialogResourceMgr.GetString("OK",m_ci);
			}

			// Setting checkbox Text does not raise CheckedChanged, so loading the counts leaves
			// the OK state untouched.
			LoadRecordCounts();
			// The total is shown exactly as the caller passed it. It is not summed from, or
			// checked against, the per-status counts.
			this.TotalRecordsCount.Text = m_nRecordCount.ToString();
			// This runs after the read-only block and after the counts are loaded, so OK starts
			// disabled in every mode. Only a CheckedChanged event can enable it.
			IDOK.Enabled = false; // default - need to check something to start with

		}

		/// <summary>
		/// Read-only mode only disables the checkboxes. They stay visible so the counts in their
		/// text can still be read.
		/// </summary>
		private void DisableAllCheckboxes() {
			// Must list the same 26 boxes as CheckAllBoxes and both counting passes. A box left
			// out here would stay clickable in read-only mode.
			this.ActionExportCompleted.Enabled = false;
			this.ActionExportFailed.Enabled = false;
			this.ActionExportReady.Enabled = false;
			this.ActionExportNotSet.Enabled = false;
			this.ActionLabelCompleted.Enabled = false;
			this.ActionLabelFailed.Enabled = false;
			this.ActionLabelReady.Enabled = false;
			this.ActionLabelNotSet.Enabled = false;
			this.ActionReplaceCompleted.Enabled = false;
			this.ActionReplaceFailed.Enabled = false;
			this.ActionReplaceReady.Enabled = false;
			this.ActionReplaceNotSet.Enabled = false;
			this.ActionValidateFailed.Enabled = false;
			this.ActionValidateCompleted.Enabled = false;
			this.ActionValidateNotSet.Enabled = false;
			this.ActionAddCompleted.Enabled = false;
			this.ActionAddFailed.Enabled = false;
			this.ActionAddReady.Enabled = false;
			this.ActionAddNotSet.Enabled = false;
			this.WorkflowNew.Enabled = false;
			this.WorkflowInReview.Enabled = false;
			this.WorkflowInProcess.Enabled = false;
			this.WorkflowCompleted.Enabled = false;
			this.SourceDerived.Enabled = false;
			this.SourceWorkform.Enabled = false;
			this.SourceVELTARIX.Enabled = false;
		}

		/// <summary>
		/// The single-level array is handled first, then the action array. The two never write the
		/// same checkbox, so their order does not change the result.
		/// </summary>
		private void LoadRecordCounts() {
			
			// Only the workflowstatus and sourcestatus categories are displayed; any other
			// category is skipped. A null array leaves every count label at its designer text.
			if (m_arrayByStatusSingle != null) {		
				// Workflow and source entries need a non-null statusListSingle, because the inner
				// foreach loops enumerate it directly.
				foreach (byStatusSingle x in m_arrayByStatusSingle) {
					byStatusCategoryEnum cat = x.byStatusCategoryEnum;
					switch (cat) {
						case byStatusCategoryEnum.WorkflowStatus:
						{
							foreach (byStatusSingleStatusListSingle item in x.statusListSingle) {
								LoadWorkflowCounts(item);
							}
							break;
						}
						case byStatusCategoryEnum.SourceStatus:
						{
							foreach (byStatusSingleStatusListSingle item in x.statusListSingle) {
								LoadSourceCounts(item);
							}
							break;
						}
					}
				}
			}
			// Action counts come from the separate two-level array. A null array leaves the action
			// checkboxes unlabelled by counts.
			if (m_byStatusDouble != null) { 
				foreach (DataLib.Db.byStatusDouble item in m_byStatusDouble) {
					LoadActionCounts(item);
				}
			}
		}

		/// <summary>
		/// Formats the four counts of one action once, then hands them to that action's row of
		/// checkboxes. An action value with no case below is dropped without error.
		/// </summary>
		private void LoadActionCounts( DataLib.Db.byStatusDouble item) {

			string l = "(";
			string r = ")";
			// Each count is shown as the checkbox's own text in parentheses. For example,
			// successNum 12 becomes "(12)".
			StringBuilder success = new StringBuilder(l + item.successNum.ToString() + r);
			StringBuilder failed = new StringBuilder(l + item.failedNum.ToString() + r);
			StringBuilder ready = new StringBuilder(l + item.readyNum.ToString() + r);
			StringBuilder notset = new StringBuilder(l + item.notSetNum.ToString() + r);
			// Each case writes a whole row from one entry, so a row's texts never mix counts from
			// different entries.
			switch (item.action) {
				case UtilityLib.Utility.FinalActions.Export:
				{
					ActionExportCompleted.Text = success.ToString();
					ActionExportFailed.Text = failed.ToString();
					ActionExportReady.Text = ready.ToString();
					ActionExportNotSet.Text = notset.ToString();
					break;
				}
				case UtilityLib.Utility.FinalActions.Label:
				{
					ActionLabelCompleted.Text = success.ToString();
					ActionLabelFailed.Text = failed.ToString();
					ActionLabelReady.Text = ready.ToString();
					ActionLabelNotSet.Text = notset.ToString();
					break;
				}
				case UtilityLib.Utility.FinalActions.Replace:
				{
					ActionReplaceCompleted.Text = success.ToString();
					ActionReplaceFailed.Text = failed.ToString();
					ActionReplaceReady.Text = ready.ToString();
					ActionReplaceNotSet.Text = notset.ToString();
					break;
				}
				// Validate has no ready count and no ready checkbox, so readyNum is ignored for
				// this action.
				case UtilityLib.Utility.FinalActions.Validate:
				{
					ActionValidateCompleted.Text = success.ToString();
					ActionValidateFailed.Text = failed.ToString();
					ActionValidateNotSet.Text = notset.ToString();
					break;
				}
				case UtilityLib.Utility.FinalActions.AddToAF:
				{
					ActionAddCompleted.Text = success.ToString();
					ActionAddFailed.Text = failed.ToString();
					ActionAddReady.Text = ready.ToString();
					ActionAddNotSet.Text = notset.ToString();
					break;
				}
			}
		}

		/// <summary>
		/// Writes one workflow count into the box whose status text matches the item's first list
		/// entry. For example, an item whose first entry is "New" with byStatusSingleNum 4 turns
		/// WorkflowNew's text into "(4)".
		/// </summary>
		private void LoadWorkflowCounts(byStatusSingleStatusListSingle item) {

			string l = "(";
			string r = ")";
			string value = new StringBuilder(l + item.byStatusSingleNum.ToString() + r).ToString();
			// Only the first entry of byStatusList is read, so Items must not be empty. The match
			// is exact and case-sensitive, and any other text leaves the checkbox showing its
			// designer text.
			string t = item.byStatusList.Items[0].ToString();
			switch (t) {
				case "Completed" : 
				{
					this.WorkflowCompleted.Text = value;
					break;				
				}

				case "Inprocess" : {
					WorkflowInProcess.Text = value;
					break;
				}

				case "Inreview" : {
					WorkflowInReview.Text = value;
					break;
				}

				case "New" : {
					WorkflowNew.Text = value;
					break;
				}
			}
		}

		/// <summary>
		/// Works the same way as LoadWorkflowCounts, but for the three source boxes.
		/// </summary>
		private void LoadSourceCounts(byStatusSingleStatusListSingle item) {

			string l = "(";
			string r = ")";
			string value = new StringBuilder(l + item.byStatusSingleNum.ToString() + r).ToString();

			// Same rule as for workflow. Only the first item is read, and only the exact strings
			// below update a checkbox.
			string t = item.byStatusList.Items[0].ToString();
			switch (t) {

				case "Derived" : {
					this.SourceDerived.Text = value;
					break;
				}

				case "Workform" : {
					this.SourceWorkform.Text = value;
					break;
				}

				case "VELTARIX" : {
					this.SourceVELTARIX.Text = value;
					break;
				}
			}
		}

		/// <summary>
		/// Null until OK has been clicked with at least one box ticked.
		/// </summary>
		public string[] IndexList {
			// Returns the field itself, not a copy. Arrays are reference types, so a caller that
			// edits an entry edits the dialog's list too.
			get{
				return m_IndexList;
			}
		}

		/// <summary>
		/// TermList[i] is the ToString text of a status value, and it is searched under the index
		/// named in IndexList[i].
		/// </summary>
		public string[] TermList {
			get{
				return m_TermList;
			}
		}

		/// <summary>
		/// Always one entry shorter than IndexList and TermList, and every entry is "OR".
		/// </summary>
		public string[] OperatorList {
			// Shares the array with the dialog, like the other two properties. Its length is fixed
			// when BuildQuery allocates it.
			get{
				return m_OperatorList;
			}
		}
		
		private void IDHELP_Click(object sender, System.EventArgs e) {
			// The help context key is the form's Tag, which the designer sets to the dialog's
			// name.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		/// <summary>
		/// Raised when the user presses F1 on the form. It opens the same context help as the Help
		/// button.
		/// </summary>
		private void BaseDlgTemplate_HelpRequested(object sender, HelpEventArgs hlpevent) {
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true; // needed to fully consume help request
		}

		/// <summary>
		/// Each Checked assignment that changes a value raises CheckedChanged, so the OK button's
		/// state follows Check All and Clear All.
		/// </summary>
		private void CheckAllBoxes(bool bCheck) {
			// The order of these assignments does not affect the result. Each real change reruns
			// the full recount, and a box already in the target state raises no event. The last
			// change sets OK's final state.
			ActionExportCompleted.Checked = bCheck;
			ActionExportFailed.Checked = bCheck;
			ActionExportReady.Checked = bCheck;
			ActionExportNotSet.Checked = bCheck;
			ActionLabelCompleted.Checked = bCheck;
			ActionLabelFailed.Checked = bCheck;
			ActionLabelReady.Checked = bCheck;
			ActionLabelNotSet.Checked = bCheck;
			ActionReplaceCompleted.Checked = bCheck;
			ActionReplaceFailed.Checked = bCheck;
			ActionReplaceReady.Checked = bCheck;
			ActionReplaceNotSet.Checked = bCheck;
			ActionValidateCompleted.Checked = bCheck;
			ActionValidateFailed.Checked = bCheck;
			ActionValidateNotSet.Checked = bCheck;
			ActionAddCompleted.Checked = bCheck;
			ActionAddFailed.Checked = bCheck;
			ActionAddReady.Checked = bCheck;
			ActionAddNotSet.Checked = bCheck;
			WorkflowNew.Checked = bCheck;
			WorkflowInReview.Checked = bCheck;
			WorkflowInProcess.Checked = bCheck;
			WorkflowCompleted.Checked = bCheck;
			SourceDerived.Checked = bCheck;
			SourceWorkform.Checked = bCheck;
			SourceVELTARIX.Checked = bCheck;
		}

		/// <summary>
		/// Ticks all 26 boxes. A following OK then builds 26 terms joined by 25 operators.
		/// </summary>
		private void CheckAllButton_Click(object sender, System.EventArgs e) {
			CheckAllBoxes(true);
		}

		/// <summary>
		/// Unticks everything. Through CheckedChanged, this leaves OK disabled.
		/// </summary>
		private void ClearAllButton_Click(object sender, System.EventArgs e) {
			CheckAllBoxes(false);
		}

		/// <summary>
		/// Builds the three lists in two passes. The first pass counts ticked boxes to size the
		/// arrays exactly. The second fills them, with i always pointing at the next free slot.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		private void BuildQuery() {
			
			// After the fill pass, i equals numTermsChecked only when both passes test the same
			// boxes.
			int i = 0;
			int numTermsChecked = 0;
			// first count up the number of checked boxes
			if (this.ActionExportCompleted.Checked == true) 
				numTermsChecked++;
			if (this.ActionExportFailed.Checked == true) 
				numTermsChecked++;
			if (this.ActionExportReady.Checked == true) 
				numTermsChecked++;
			if (this.ActionExportNotSet.Checked == true) 
				numTermsChecked++;
			if (this.ActionLabelCompleted.Checked == true) 
				numTermsChecked++;
			if (this.ActionLabelFailed.Checked == true) 
				numTermsChecked++;
			if (this.ActionLabelReady.Checked == true) 
				numTermsChecked++;
			if (this.ActionLabelNotSet.Checked == true) 
				numTermsChecked++;
			if (this.ActionReplaceCompleted.Checked == true) 
				numTermsChecked++;
			if (this.ActionReplaceFailed.Checked == true) 
				numTermsChecked++;
			if (this.ActionReplaceReady.Checked == true) 
				numTermsChecked++;
			if (this.ActionReplaceNotSet.Checked == true) 
				numTermsChecked++;
			if (this.ActionValidateCompleted.Checked == true) 
				numTermsChecked++;
			if (this.ActionValidateFailed.Checked == true) 
				numTermsChecked++;
			if (this.ActionValidateNotSet.Checked == true) 
				numTermsChecked++;
			if (this.ActionAddCompleted.Checked == true) 
				numTermsChecked++;
			if (this.ActionAddFailed.Checked == true) 
				numTermsChecked++;
			if (this.ActionAddReady.Checked == true) 
				numTermsChecked++;
			if (this.ActionAddNotSet.Checked == true) 
				numTermsChecked++;
			// Workflow and source boxes count exactly like action boxes. Each ticked box becomes
			// one term, whatever its panel.
			if (this.WorkflowNew.Checked == true)
				numTermsChecked++;
			if (this.WorkflowInReview.Checked == true)
				numTermsChecked++;
			if (this.WorkflowInProcess.Checked == true)
				numTermsChecked++;
			if (this.WorkflowCompleted.Checked == true)
				numTermsChecked++;
			if (this.SourceDerived.Checked == true)
				numTermsChecked++;
			if (this.SourceWorkform.Checked == true)
				numTermsChecked++;
			if (this.SourceVELTARIX.Checked == true)
				numTermsChecked++;


			// With no box ticked the three lists are left as they were, which is null unless an
			// earlier OK built them. The OK button is disabled whenever nothing is ticked, so this
			// path normally runs with at least one term.
			if (numTermsChecked > 0) {
				string myOperator = "OR";
		
				// New arrays are allocated on every build. Lists from an earlier OK on the same
				// instance are replaced, not merged.
				m_IndexList = new string[numTermsChecked]; // number of checked boxes (i.e., terms)
				m_TermList = new string[numTermsChecked]; // number of checked boxes (i.e., terms)
				// With one ticked box this is a zero-length array, and the i > 0 guards below
				// never write to it. With three ticked boxes the lists have lengths 3, 3 and 2,
				// e.g. term0 OR term1 OR term2.
				m_OperatorList = new string[numTermsChecked - 1]; // always 1 less than IndexList and TermList

				// Terms are filled in the order of these blocks, not in on-screen order, so the
				// caller's query order depends on this sequence. Each block must have a matching
				// count above, or i will overrun or underfill the arrays.
				if (this.ActionExportCompleted.Checked == true) {
					// Every action term uses the as index value, and the term itself names the
					// action and outcome. Example: with only ExportFailed and WorkflowNew ticked,
					// the first block is skipped. ExportFailed goes to slot 0 with no operator,
					// and i becomes 1. WorkflowNew then goes to slot 1, sets OperatorList[0] to
					// "OR", and i becomes 2.
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ExportCompleted).ToString();
					// An operator is written only before every term after the first, so
					// m_OperatorList[i - 1] joins term i - 1 to term i.
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionExportFailed.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ExportFailed).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionExportReady.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ExportReady).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionExportNotSet.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ExportNotSet).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionLabelCompleted.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.LabelCompleted).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionLabelFailed.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.LabelFailed).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionLabelReady.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.LabelReady).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionLabelNotSet.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.LabelNotSet).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionReplaceCompleted.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ReplaceCompleted).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionReplaceFailed.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ReplaceFailed).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionReplaceReady.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ReplaceReady).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionReplaceNotSet.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ReplaceNotSet).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				// Validate has three blocks, matching its three checkboxes. No Validate ready term
				// is ever produced.
				if (this.ActionValidateCompleted.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ValidateCompleted).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionValidateFailed.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ValidateFailed).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionValidateNotSet.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.ValidateNotSet).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				// The Add checkboxes produce the AddToAF status terms, so the checkbox names and
				// term names differ in this group.
				if (this.ActionAddCompleted.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.AddToAFCompleted).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionAddFailed.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.AddToAFFailed).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionAddReady.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.AddToAFReady).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.ActionAddNotSet.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.@as).ToString();
					m_TermList [i] = (Utility.actionStatusEnum.AddToAFNotSet).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
                // 7 = workflowStatus, 8 = actionStatus, 9 = sourceStatus, see BibLocalFile.cs
                // 1 = NEW
                // 2 = INPROCESS
                // 3 = INREVIEW
                // 4 = COMPLETED
				if (this.WorkflowNew.Checked == true) {
					// Workflow terms carry the ws index instead of as. Each term carries its own
					// index, so one list can mix action, workflow and source searches.
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ws).ToString();
					m_TermList [i] = (Utility.WorkflowStatus.eNew).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.WorkflowInReview.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ws).ToString();
					m_TermList [i] = (Utility.WorkflowStatus.eInReview).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.WorkflowInProcess.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ws).ToString();
					m_TermList [i] = (Utility.WorkflowStatus.eInProcess).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.WorkflowCompleted.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ws).ToString();
					m_TermList [i] = (Utility.WorkflowStatus.eCompleted).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				// The source terms are filled as Derived, VELTARIX, Workform. The counting above
				// uses a different order, which is harmless because only the total count sizes the
				// arrays.
				if (this.SourceDerived.Checked == true) {
					// Source terms carry the ss index.
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ss).ToString();
					m_TermList [i] = (Utility.SourceStatus.eDerived).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.SourceVELTARIX.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ss).ToString();
					m_TermList [i] = (Utility.SourceStatus.eVELTARIX).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
				if (this.SourceWorkform.Checked == true) {
					m_IndexList [i] = (BibLocalFile.m_SearchIndexList.ss).ToString();
					m_TermList [i] = (Utility.SourceStatus.eWorkform).ToString();
					if (i > 0) 
						m_OperatorList [i - 1] = myOperator;
					i++;
				}
			}
		}

		/// <summary>
		/// IDOK has DialogResult.OK, so the dialog closes after this handler runs. The lists are
		/// then ready for the caller.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e) {
			BuildQuery();
		}

		/// <summary>
		/// Shared by all 26 checkboxes. It ignores sender and recounts every box, so the same code
		/// serves a single click and the bulk changes from CheckAllBoxes.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void ActionCheckbox_CheckedChanged(object sender, System.EventArgs e) {

			// This count must cover the same checkboxes as BuildQuery. Otherwise OK could be
			// enabled while BuildQuery finds nothing ticked, or the other way round.
			int check = 0;
			if (this.ActionExportCompleted.Checked == true) 
				check++;
			if (this.ActionExportFailed.Checked == true) 
				check++;
			if (this.ActionExportReady.Checked == true) 
				check++;
			if (this.ActionExportNotSet.Checked == true) 
				check++;
			if (this.ActionLabelCompleted.Checked == true) 
				check++;
			if (this.ActionLabelFailed.Checked == true) 
				check++;
			if (this.ActionLabelReady.Checked == true) 
				check++;
			if (this.ActionLabelNotSet.Checked == true) 
				check++;
			if (this.ActionReplaceCompleted.Checked == true) 
				check++;
			if (this.ActionReplaceFailed.Checked == true) 
				check++;
			if (this.ActionReplaceReady.Checked == true) 
				check++;
			if (this.ActionReplaceNotSet.Checked == true) 
				check++;
			if (this.ActionValidateCompleted.Checked == true) 
				check++;
			if (this.ActionValidateFailed.Checked == true) 
				check++;
			if (this.ActionValidateNotSet.Checked == true) 
				check++;
			if (this.ActionAddCompleted.Checked == true) 
				check++;
			if (this.ActionAddFailed.Checked == true) 
				check++;
			if (this.ActionAddReady.Checked == true) 
				check++;
			if (this.ActionAddNotSet.Checked == true) 
				check++;
			if (this.WorkflowNew.Checked == true)
				check++;
			if (this.WorkflowInReview.Checked == true)
				check++;
			if (this.WorkflowInProcess.Checked == true)
				check++;
			if (this.WorkflowCompleted.Checked == true)
				check++;
			if (this.SourceDerived.Checked == true)
				check++;
			if (this.SourceWorkform.Checked == true)
				check++;
			if (this.SourceVELTARIX.Checked == true)
				check++;

			// OK is enabled only when at least one box is ticked. This keeps BuildQuery from being
			// run with zero terms.
			if (check == 0) 
				IDOK.Enabled = false;
			else
				IDOK.Enabled = true;
		}

	}
}
