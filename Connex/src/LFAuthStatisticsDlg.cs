/*
 * Shows a modal dialog with record counts for one file, broken down by workflow status and by
 * action status, and turns the boxes the user ticks into an OR search. The constructor stores the
 * counts, the file name and the read-only flag. Load builds the localized title, writes each count
 * as "(n)" into the matching checkbox text, and in read-only mode disables or hides the editing
 * controls. Every status checkbox shares one CheckedChanged handler, which enables OK only while
 * at least one box is ticked. OK runs BuildQuery before the dialog closes; it fills the IndexList,
 * TermList and OperatorList arrays that the caller reads afterwards.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Text;

namespace Connex
{
	/// <summary>
	/// Holds 24 status checkboxes: five workflow boxes and nineteen action boxes, four each for
	/// Add, Export, Replace and Submit and three for Validate. A box added or removed must be
	/// changed in step in DisableAllCheckboxes, CheckAllBoxes, both passes of BuildQuery and
	/// ActionCheckbox_CheckedChanged, or the counts and arrays stop matching.
	/// </summary>
	internal class LFAuthStatisticsDlg : System.Windows.Forms.Form {
		public enum SearchIndexList {sf,an,ti,nm,sn,cd,ms,ws,@as, ss,ft, lb, hl};
		/// <summary>
		/// Used only for the title in Load, where just the file name part is kept.
		/// </summary>
		private string m_sFileName = "";
		private static CultureInfo m_ci;
		/// <summary>
		/// Null until the first Load of any instance; each later Load replaces it with a new
		/// manager.
		/// </summary>
		static ResourceManager m_DialogResourceMgr;

		// Instance Variables
		private AppDesktop m_App;
		/// <summary>
		/// When true, Load disables every box and hides OK, Check All and Clear All, so BuildQuery
		/// cannot run and the three query arrays stay null.
		/// </summary>
		private bool m_bReadOnly;
		/// <summary>
		/// Null until BuildQuery runs with at least one box ticked. The index and term arrays are
		/// parallel: entry i of each forms one search term.
		/// </summary>
		private string[] m_IndexList;
		private string[] m_TermList;
		/// <summary>
		/// Always one entry shorter than the other two, so a single tick gives an empty array
		/// rather than null.
		/// </summary>
		private string[] m_OperatorList;
		/// <summary>
		/// Shown as plain digits in TotalRecordsCount on Load, unlike the per-status counts, which
		/// get parentheses.
		/// </summary>
		private int m_nRecordCount;
		/// <summary>
		/// Read once by LoadRecordCounts, which uses only the WorkflowStatus-category entries. Null
		/// is allowed and skipped.
		/// </summary>
		private ConnexionUISchema.byStatusSingle[] m_arrayByStatusSingle;
		/// <summary>
		/// One entry per action; LoadActionCounts picks the row of boxes from each entry's action
		/// value. Null is allowed and skipped.
		/// </summary>
		private DataLib.Db.byStatusDouble[] m_byStatusDouble;
		private System.Windows.Forms.Label WorkflowStatusLabel;
		private System.Windows.Forms.Label WorkflowInProcessLabel;
		private System.Windows.Forms.Label WorkflowInReviewLabel;
		private System.Windows.Forms.Label WorkflowNewLabel;
		private System.Windows.Forms.Label WorkflowCompletedLabel;
		private System.Windows.Forms.CheckBox WorkflowNew;
		private System.Windows.Forms.CheckBox WorkflowInReview;
		private System.Windows.Forms.CheckBox WorkflowInProcess;
		private System.Windows.Forms.CheckBox WorkflowCompleted;
		private System.Windows.Forms.Panel WorkflowPanel;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.Button ClearAllButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox WorkflowImported;
		private System.Windows.Forms.Label WorkflowImportedLabel;
		private System.Windows.Forms.Label TotalRecordsCount;
		private System.Windows.Forms.Label TotalRecordsLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label ActionStatusLabel;
		private System.Windows.Forms.Label ActionExportLabel;
		private System.Windows.Forms.Label ActionReplaceLabel;
		private System.Windows.Forms.Label ActionAddLabel;
		private System.Windows.Forms.Label ActionValidateLabel;
		private System.Windows.Forms.CheckBox ActionExportCompleted;
		private System.Windows.Forms.CheckBox ActionValidateCompleted;
		private System.Windows.Forms.CheckBox ActionAddCompleted;
		private System.Windows.Forms.CheckBox ActionReplaceCompleted;
		private System.Windows.Forms.CheckBox ActionReplaceFailed;
		private System.Windows.Forms.CheckBox ActionExportFailed;
		private System.Windows.Forms.CheckBox ActionValidateFailed;
		private System.Windows.Forms.CheckBox ActionAddFailed;
		private System.Windows.Forms.Label CompletedLabel1;
		private System.Windows.Forms.Label FailedLabel1;
		private System.Windows.Forms.Label ReadyLabel;
		private System.Windows.Forms.CheckBox ActionAddReady;
		private System.Windows.Forms.CheckBox ActionReplaceReady;
		private System.Windows.Forms.CheckBox ActionExportReady;
		private System.Windows.Forms.CheckBox ActionSubmitReady;
		private System.Windows.Forms.CheckBox ActionSubmitFailed;
		private System.Windows.Forms.Label ActionSubmitLabel;
		private System.Windows.Forms.CheckBox ActionSubmitCompleted;
		private System.Windows.Forms.Label NotSetLabel;
		private System.Windows.Forms.CheckBox ActionAddNotSet;
		private System.Windows.Forms.CheckBox ActionExportNotSet;
		private System.Windows.Forms.CheckBox ActionSubmitNotSet;
		private System.Windows.Forms.CheckBox ActionReplaceNotSet;
		private System.Windows.Forms.CheckBox ActionValidateNotSet;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first so the controls exist. The counts are only stored
		/// here and are pushed into the boxes on Load.
		/// </summary>
		public LFAuthStatisticsDlg(AppDesktop parentForm, string sFileName, bool bReadOnly, ConnexionUISchema.byStatusSingle[] arrayByStatusSingle, DataLib.Db.byStatusDouble[] myByStatusDouble, int nRecordCount) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// AppDesktop class object
			m_App = parentForm; 
			m_sFileName = sFileName;
			m_bReadOnly = bReadOnly;
			// Only the array reference is stored. LoadRecordCounts reads it during Load, so
			// changes the caller makes after Load do not appear in the box texts.
			m_arrayByStatusSingle = arrayByStatusSingle;
			m_byStatusDouble = myByStatusDouble;
			m_nRecordCount = nRecordCount;
			// m_ci is static and shared by all instances of this dialog. Each construction
			// overwrites it with the application's current culture.
			m_ci = AppDesktop.m_ci;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Child components are disposed only on an explicit Dispose, not from the finalizer
			// path. The base call runs in both cases.
			if( disposing ) {
				if( components != null )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFAuthStatisticsDlg));
			this.WorkflowStatusLabel = new System.Windows.Forms.Label();
			this.WorkflowInProcessLabel = new System.Windows.Forms.Label();
			this.WorkflowInReviewLabel = new System.Windows.Forms.Label();
			this.WorkflowNewLabel = new System.Windows.Forms.Label();
			this.WorkflowCompletedLabel = new System.Windows.Forms.Label();
			this.WorkflowNew = new System.Windows.Forms.CheckBox();
			this.WorkflowInReview = new System.Windows.Forms.CheckBox();
			this.WorkflowInProcess = new System.Windows.Forms.CheckBox();
			this.WorkflowCompleted = new System.Windows.Forms.CheckBox();
			this.WorkflowPanel = new System.Windows.Forms.Panel();
			this.WorkflowImported = new System.Windows.Forms.CheckBox();
			this.WorkflowImportedLabel = new System.Windows.Forms.Label();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.CheckAllButton = new System.Windows.Forms.Button();
			this.ClearAllButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.TotalRecordsCount = new System.Windows.Forms.Label();
			this.TotalRecordsLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ActionSubmitNotSet = new System.Windows.Forms.CheckBox();
			this.NotSetLabel = new System.Windows.Forms.Label();
			this.ActionAddNotSet = new System.Windows.Forms.CheckBox();
			this.ActionReplaceNotSet = new System.Windows.Forms.CheckBox();
			this.ActionExportNotSet = new System.Windows.Forms.CheckBox();
			this.ActionValidateNotSet = new System.Windows.Forms.CheckBox();
			this.ActionSubmitReady = new System.Windows.Forms.CheckBox();
			this.ActionSubmitFailed = new System.Windows.Forms.CheckBox();
			this.ActionSubmitLabel = new System.Windows.Forms.Label();
			this.ActionSubmitCompleted = new System.Windows.Forms.CheckBox();
			this.ReadyLabel = new System.Windows.Forms.Label();
			this.ActionAddReady = new System.Windows.Forms.CheckBox();
			this.ActionReplaceReady = new System.Windows.Forms.CheckBox();
			this.CompletedLabel1 = new System.Windows.Forms.Label();
			this.FailedLabel1 = new System.Windows.Forms.Label();
			this.ActionAddFailed = new System.Windows.Forms.CheckBox();
			this.ActionReplaceFailed = new System.Windows.Forms.CheckBox();
			this.ActionExportFailed = new System.Windows.Forms.CheckBox();
			this.ActionExportCompleted = new System.Windows.Forms.CheckBox();
			this.ActionExportLabel = new System.Windows.Forms.Label();
			this.ActionReplaceLabel = new System.Windows.Forms.Label();
			this.ActionAddLabel = new System.Windows.Forms.Label();
			this.ActionAddCompleted = new System.Windows.Forms.CheckBox();
			this.ActionReplaceCompleted = new System.Windows.Forms.CheckBox();
			this.ActionStatusLabel = new System.Windows.Forms.Label();
			this.ActionExportReady = new System.Windows.Forms.CheckBox();
			this.ActionValidateFailed = new System.Windows.Forms.CheckBox();
			this.ActionValidateCompleted = new System.Windows.Forms.CheckBox();
			this.ActionValidateLabel = new System.Windows.Forms.Label();
			this.WorkflowPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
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
			// WorkflowPanel
			// 
			resources.ApplyResources(this.WorkflowPanel, "WorkflowPanel");
			this.WorkflowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WorkflowPanel.Controls.Add(this.WorkflowImported);
			this.WorkflowPanel.Controls.Add(this.WorkflowImportedLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowInReview);
			this.WorkflowPanel.Controls.Add(this.WorkflowNew);
			this.WorkflowPanel.Controls.Add(this.WorkflowInProcessLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowStatusLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowCompletedLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowNewLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowInReviewLabel);
			this.WorkflowPanel.Controls.Add(this.WorkflowCompleted);
			this.WorkflowPanel.Controls.Add(this.WorkflowInProcess);
			this.WorkflowPanel.Name = "WorkflowPanel";
			// 
			// WorkflowImported
			// 
			resources.ApplyResources(this.WorkflowImported, "WorkflowImported");
			this.WorkflowImported.Name = "WorkflowImported";
			this.WorkflowImported.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// WorkflowImportedLabel
			// 
			resources.ApplyResources(this.WorkflowImportedLabel, "WorkflowImportedLabel");
			this.WorkflowImportedLabel.Name = "WorkflowImportedLabel";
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
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.IDOK);
			this.panel2.Controls.Add(this.IDCANCEL);
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Controls.Add(this.CheckAllButton);
			this.panel2.Controls.Add(this.ClearAllButton);
			this.panel2.Name = "panel2";
			// 
			// TotalRecordsCount
			// 
			resources.ApplyResources(this.TotalRecordsCount, "TotalRecordsCount");
			this.TotalRecordsCount.Name = "TotalRecordsCount";
			// 
			// TotalRecordsLabel
			// 
			resources.ApplyResources(this.TotalRecordsLabel, "TotalRecordsLabel");
			this.TotalRecordsLabel.Name = "TotalRecordsLabel";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.ActionSubmitNotSet);
			this.panel1.Controls.Add(this.NotSetLabel);
			this.panel1.Controls.Add(this.ActionAddNotSet);
			this.panel1.Controls.Add(this.ActionReplaceNotSet);
			this.panel1.Controls.Add(this.ActionExportNotSet);
			this.panel1.Controls.Add(this.ActionValidateNotSet);
			this.panel1.Controls.Add(this.ActionSubmitReady);
			this.panel1.Controls.Add(this.ActionSubmitFailed);
			this.panel1.Controls.Add(this.ActionSubmitLabel);
			this.panel1.Controls.Add(this.ActionSubmitCompleted);
			this.panel1.Controls.Add(this.ReadyLabel);
			this.panel1.Controls.Add(this.ActionAddReady);
			this.panel1.Controls.Add(this.ActionReplaceReady);
			this.panel1.Controls.Add(this.CompletedLabel1);
			this.panel1.Controls.Add(this.FailedLabel1);
			this.panel1.Controls.Add(this.ActionAddFailed);
			this.panel1.Controls.Add(this.ActionReplaceFailed);
			this.panel1.Controls.Add(this.ActionExportFailed);
			this.panel1.Controls.Add(this.ActionExportCompleted);
			this.panel1.Controls.Add(this.ActionExportLabel);
			this.panel1.Controls.Add(this.ActionReplaceLabel);
			this.panel1.Controls.Add(this.ActionAddLabel);
			this.panel1.Controls.Add(this.ActionAddCompleted);
			this.panel1.Controls.Add(this.ActionReplaceCompleted);
			this.panel1.Controls.Add(this.ActionStatusLabel);
			this.panel1.Controls.Add(this.ActionExportReady);
			this.panel1.Controls.Add(this.ActionValidateFailed);
			this.panel1.Controls.Add(this.ActionValidateCompleted);
			this.panel1.Controls.Add(this.ActionValidateLabel);
			this.panel1.Name = "panel1";
			// 
			// ActionSubmitNotSet
			// 
			resources.ApplyResources(this.ActionSubmitNotSet, "ActionSubmitNotSet");
			this.ActionSubmitNotSet.Name = "ActionSubmitNotSet";
			this.ActionSubmitNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// NotSetLabel
			// 
			resources.ApplyResources(this.NotSetLabel, "NotSetLabel");
			this.NotSetLabel.Name = "NotSetLabel";
			// 
			// ActionAddNotSet
			// 
			resources.ApplyResources(this.ActionAddNotSet, "ActionAddNotSet");
			this.ActionAddNotSet.Name = "ActionAddNotSet";
			this.ActionAddNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceNotSet
			// 
			resources.ApplyResources(this.ActionReplaceNotSet, "ActionReplaceNotSet");
			this.ActionReplaceNotSet.Name = "ActionReplaceNotSet";
			this.ActionReplaceNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionExportNotSet
			// 
			resources.ApplyResources(this.ActionExportNotSet, "ActionExportNotSet");
			this.ActionExportNotSet.Name = "ActionExportNotSet";
			this.ActionExportNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionValidateNotSet
			// 
			resources.ApplyResources(this.ActionValidateNotSet, "ActionValidateNotSet");
			this.ActionValidateNotSet.Name = "ActionValidateNotSet";
			this.ActionValidateNotSet.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitReady
			// 
			resources.ApplyResources(this.ActionSubmitReady, "ActionSubmitReady");
			this.ActionSubmitReady.Name = "ActionSubmitReady";
			this.ActionSubmitReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitFailed
			// 
			resources.ApplyResources(this.ActionSubmitFailed, "ActionSubmitFailed");
			this.ActionSubmitFailed.Name = "ActionSubmitFailed";
			this.ActionSubmitFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionSubmitLabel
			// 
			resources.ApplyResources(this.ActionSubmitLabel, "ActionSubmitLabel");
			this.ActionSubmitLabel.Name = "ActionSubmitLabel";
			// 
			// ActionSubmitCompleted
			// 
			resources.ApplyResources(this.ActionSubmitCompleted, "ActionSubmitCompleted");
			this.ActionSubmitCompleted.Name = "ActionSubmitCompleted";
			this.ActionSubmitCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ReadyLabel
			// 
			resources.ApplyResources(this.ReadyLabel, "ReadyLabel");
			this.ReadyLabel.Name = "ReadyLabel";
			// 
			// ActionAddReady
			// 
			resources.ApplyResources(this.ActionAddReady, "ActionAddReady");
			this.ActionAddReady.Name = "ActionAddReady";
			this.ActionAddReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceReady
			// 
			resources.ApplyResources(this.ActionReplaceReady, "ActionReplaceReady");
			this.ActionReplaceReady.Name = "ActionReplaceReady";
			this.ActionReplaceReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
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
			// ActionAddFailed
			// 
			resources.ApplyResources(this.ActionAddFailed, "ActionAddFailed");
			this.ActionAddFailed.Name = "ActionAddFailed";
			this.ActionAddFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceFailed
			// 
			resources.ApplyResources(this.ActionReplaceFailed, "ActionReplaceFailed");
			this.ActionReplaceFailed.Name = "ActionReplaceFailed";
			this.ActionReplaceFailed.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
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
			// ActionExportLabel
			// 
			resources.ApplyResources(this.ActionExportLabel, "ActionExportLabel");
			this.ActionExportLabel.Name = "ActionExportLabel";
			// 
			// ActionReplaceLabel
			// 
			resources.ApplyResources(this.ActionReplaceLabel, "ActionReplaceLabel");
			this.ActionReplaceLabel.Name = "ActionReplaceLabel";
			// 
			// ActionAddLabel
			// 
			resources.ApplyResources(this.ActionAddLabel, "ActionAddLabel");
			this.ActionAddLabel.Name = "ActionAddLabel";
			// 
			// ActionAddCompleted
			// 
			resources.ApplyResources(this.ActionAddCompleted, "ActionAddCompleted");
			this.ActionAddCompleted.Name = "ActionAddCompleted";
			this.ActionAddCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionReplaceCompleted
			// 
			resources.ApplyResources(this.ActionReplaceCompleted, "ActionReplaceCompleted");
			this.ActionReplaceCompleted.Name = "ActionReplaceCompleted";
			this.ActionReplaceCompleted.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
			// 
			// ActionStatusLabel
			// 
			resources.ApplyResources(this.ActionStatusLabel, "ActionStatusLabel");
			this.ActionStatusLabel.Name = "ActionStatusLabel";
			// 
			// ActionExportReady
			// 
			resources.ApplyResources(this.ActionExportReady, "ActionExportReady");
			this.ActionExportReady.Name = "ActionExportReady";
			this.ActionExportReady.CheckedChanged += new System.EventHandler(this.ActionCheckbox_CheckedChanged);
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
			// ActionValidateLabel
			// 
			resources.ApplyResources(this.ActionValidateLabel, "ActionValidateLabel");
			this.ActionValidateLabel.Name = "ActionValidateLabel";
			// 
			// LFAuthStatisticsDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.TotalRecordsCount);
			this.Controls.Add(this.TotalRecordsLabel);
			this.Controls.Add(this.WorkflowPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LFAuthStatisticsDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "LFAuthStatisticsDlg";
			this.Load += new System.EventHandler(this.LFAuthStatisticsDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
			this.WorkflowPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region [....Form Event Handlers....]

		// Loads the dialog
		private void LFAuthStatisticsDlg_Load(object sender, System.EventArgs e) {
			// Load the resx for the dialog.
			Assembly a = Assembly.GetExecutingAssembly();
			// The manager is static, so every Load of any instance replaces it. Strings are looked
			// up in the culture taken from AppDesktop in the constructor.
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings",a);

			// Set the dialog titles
			StringBuilder sDialogTitle = new StringBuilder(m_DialogResourceMgr.GetString("ShowByStatusDlgTitle", m_ci));
			// Only the file name, without its directory, is appended to the localized title
			// prefix.
			sDialogTitle.Append(Path.GetFileName(m_sFileName));
			// The caption and the accessible name come from the same string, so they always match.
			// For example, a full path ending in orders.mrc appends just "orders.mrc" to the
			// resource prefix.
			this.Text = sDialogTitle.ToString();
			this.AccessibleName = sDialogTitle.ToString();

			// Disable all checkboxes if only Read Only access is allowed
			if (m_bReadOnly == true) {
				// Disabling the boxes alone would not be enough, because CheckAllButton sets
				// Checked in code, which still works on disabled boxes. Hiding and disabling both
				// buttons removes that path.
				DisableAllCheckboxes();
				CheckAllButton.Enabled = false;
				CheckAllButton.Hide();
				ClearAllButton.Enabled = false;
				ClearAllButton.Hide();
				IDOK.Enabled = false;
				IDOK.Hide();
				// Cancel is the only visible way to close, so its text is swapped to the localized
				// OK. It still returns DialogResult.Cancel, which tells the caller that no query
				// was built.
				IDCANCEL.Text = m_DialogResourceMgr.GetString("OK", m_ci);
			}

			// Load record counts
			LoadRecordCounts();
			// Written after the per-status counts. The total is shown as given and is not checked
			// against the sum of the boxes.
			TotalRecordsCount.Text = m_nRecordCount.ToString();
			// OK starts disabled even in edit mode, because no box is ticked yet. The first tick
			// enables it through ActionCheckbox_CheckedChanged.
			IDOK.Enabled = false;
		}

		/// <summary>
		/// Disables the same 24 boxes that CheckAllBoxes and BuildQuery use. Labels, the total
		/// count and the buttons are left as they are.
		/// </summary>
		private void DisableAllCheckboxes() {
			WorkflowCompleted.Enabled = false;
			WorkflowImported.Enabled = false;
			WorkflowInProcess.Enabled = false;
			WorkflowInReview.Enabled = false;
			WorkflowNew.Enabled = false;

			ActionAddCompleted.Enabled = false;
			ActionAddFailed.Enabled = false;
			ActionAddReady.Enabled = false;
			ActionAddNotSet.Enabled = false;
			ActionExportCompleted.Enabled = false;
			ActionExportFailed.Enabled = false;
			ActionExportReady.Enabled = false;
			ActionExportNotSet.Enabled = false;
			ActionReplaceCompleted.Enabled = false;
			ActionReplaceFailed.Enabled = false;
			ActionReplaceReady.Enabled = false;
			ActionReplaceNotSet.Enabled = false;
			ActionValidateFailed.Enabled = false;
			ActionValidateCompleted.Enabled = false;
			ActionValidateNotSet.Enabled = false;
			ActionSubmitCompleted.Enabled = false;
			ActionSubmitFailed.Enabled = false;
			ActionSubmitReady.Enabled = false;
			ActionSubmitNotSet.Enabled = false;
		}

		/// <summary>
		/// A null array is skipped. The boxes it would fill then keep whatever text the designer
		/// resources gave them.
		/// </summary>
		private void LoadRecordCounts() {
			// Load the workflow status counts
			if (m_arrayByStatusSingle != null) {
				// Each array entry is tested separately, so several WorkflowStatus entries can all
				// feed the boxes. A later entry for the same status overwrites the earlier text.
				foreach (ConnexionUISchema.byStatusSingle item in m_arrayByStatusSingle) {
					// Only entries in the LacWFStatus category feed the workflow boxes. Entries in
					// other categories are ignored.
					if (item.byStatusCategoryEnum == ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus) {
						// Every list item goes to LoadStatusCounts, which picks the box by status
						// name.
						foreach (ConnexionUISchema.byStatusSingleStatusListSingle stat in item.statusListSingle) {
							LoadStatusCounts(stat);
						}
					}
				}
			}

			// Load the action status counts
			if (m_byStatusDouble != null) {
				// Entries are applied in array order, so when two entries share an action, the
				// later entry's numbers are the ones left showing.
				foreach (DataLib.Db.byStatusDouble item in m_byStatusDouble) {
					LoadActionCounts(item);
				}
			}
		}

		/// <summary>
		/// Writes the count as "(n)" into the checkbox's own text, so the box label is the number.
		/// For example, 12 records shows "(12)".
		/// </summary>
		private void LoadStatusCounts(ConnexionUISchema.byStatusSingleStatusListSingle item) {
			// The parentheses wrap whatever text the number's ToString gives. A zero count still
			// replaces the designer text, showing "(0)".
			string sOpenParens = "(";
			string sCloseParens = ")";

			StringBuilder sCount = new StringBuilder(sOpenParens + item.byStatusSingleNum.ToString() + sCloseParens);

			// Only the first item of the status list is read. Names other than the five listed
			// fall to default and leave the boxes unchanged.
			string sStatus = item.byStatusList.Items[0].ToString();
			// Matching in a string switch is exact and case-sensitive. "Inprocess" matches, but
			// "InProcess" or "Completed" would fall to default and leave the box text unchanged.
			switch(sStatus) {
				case "Complete":		// Workflow - Completed
					WorkflowCompleted.Text = sCount.ToString();
					break;
				case "Imported":		// Workflow - Imported
					WorkflowImported.Text = sCount.ToString();
					break;
				case "Inprocess":		// Workflow - In Process
					WorkflowInProcess.Text = sCount.ToString();
					break;
				case "Inreview":		// Workflow - In Review
					WorkflowInReview.Text = sCount.ToString();
					break;
				case "New":				// Workflow - New
					WorkflowNew.Text = sCount.ToString();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The action enum picks which row of four boxes gets the success, failed, ready and
		/// not-set counts. Any other action is ignored.
		/// </summary>
		private void LoadActionCounts(DataLib.Db.byStatusDouble item) {
			string sOpenParens = "(";
			string sCloseParens = ")";

			// Each count is wrapped the same way as in LoadStatusCounts. For example, successNum 5
			// and failedNum 0 become "(5)" and "(0)".
			StringBuilder sSuccessCount = new StringBuilder(sOpenParens + item.successNum.ToString() + sCloseParens);
			StringBuilder sFailedCount = new StringBuilder(sOpenParens + item.failedNum.ToString() + sCloseParens);
			StringBuilder sReadyCount = new StringBuilder(sOpenParens + item.readyNum.ToString() + sCloseParens);
			StringBuilder sNotSetCount = new StringBuilder(sOpenParens + item.notSetNum.ToString() + sCloseParens);

			switch (item.action) {
				// The case value alone decides which row of boxes receives the four strings. For
				// example, an AddToAF entry writes only the four Add boxes.
				case UtilityLib.Utility.FinalActions.AddToAF:		// Action - Added
					ActionAddCompleted.Text = sSuccessCount.ToString();
					ActionAddFailed.Text = sFailedCount.ToString();
					ActionAddReady.Text = sReadyCount.ToString();
					ActionAddNotSet.Text = sNotSetCount.ToString();
					break;
				case UtilityLib.Utility.FinalActions.Export:	// Action - Exported
					ActionExportCompleted.Text = sSuccessCount.ToString();
					ActionExportFailed.Text = sFailedCount.ToString();
					ActionExportReady.Text = sReadyCount.ToString();
					ActionExportNotSet.Text = sNotSetCount.ToString();
					break;
				case UtilityLib.Utility.FinalActions.Replace:	// Action - Replaced
					ActionReplaceCompleted.Text = sSuccessCount.ToString();
					ActionReplaceFailed.Text = sFailedCount.ToString();
					ActionReplaceReady.Text = sReadyCount.ToString();
					ActionReplaceNotSet.Text = sNotSetCount.ToString();
					break;
				// The Validate row has no Ready box, so readyNum is not shown for this action.
				case UtilityLib.Utility.FinalActions.Validate:	// Action - Validated
					ActionValidateCompleted.Text = sSuccessCount.ToString();
					ActionValidateFailed.Text = sFailedCount.ToString();
					ActionValidateNotSet.Text = sNotSetCount.ToString();
					break;
				case UtilityLib.Utility.FinalActions.Submit:	// Action - Submitted
					ActionSubmitCompleted.Text = sSuccessCount.ToString();
					ActionSubmitFailed.Text = sFailedCount.ToString();
					ActionSubmitReady.Text = sReadyCount.ToString();
					ActionSubmitNotSet.Text = sNotSetCount.ToString();
					break;
				default:
					break;
			}
		}

		#endregion

		#region [....Public Properties....]

		/// <summary>
		/// Returns the field itself, not a copy, so the caller shares the array the dialog built.
		/// It is null unless OK was clicked with a box ticked.
		/// </summary>
		public string[] IndexList {
			get {return m_IndexList;}
		}

		/// <summary>
		/// Same length as IndexList. TermList[i] is the value searched for in index IndexList[i].
		/// </summary>
		public string[] TermList {
			get {return m_TermList;}
		}

		/// <summary>
		/// Its length is the TermList length minus one, and every entry is "OR". With one term it
		/// is an empty array.
		/// </summary>
		public string[] OperatorList {
			get {return m_OperatorList;}
		}

		#endregion

		#region

		private void IDHELP_Click(object sender, System.EventArgs e) {
			// The form's Tag, set to the dialog name in InitializeComponent, is the help context
			// key. Changing the Tag changes which help topic opens.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		/// <summary>
		/// Handles F1 while the dialog has focus and opens the same topic as the Help button.
		/// </summary>
		private void BaseDlgTemplate_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops F1 help from also being passed on to the parent.
			hlpevent.Handled = true;   	
		}

		#endregion

		/// <summary>
		/// Each assignment raises CheckedChanged when the value actually changes. The OK button
		/// state therefore follows from the last box set.
		/// </summary>
		private void CheckAllBoxes(bool bCheck) {
			// Each assignment that changes a value fires ActionCheckbox_CheckedChanged, which
			// recounts every box, so one Check All click can trigger up to 24 full recounts.
			WorkflowCompleted.Checked = bCheck;
			WorkflowImported.Checked = bCheck;
			WorkflowInProcess.Checked = bCheck;
			WorkflowInReview.Checked = bCheck;
			WorkflowNew.Checked = bCheck;

			// The order of these lines does not change the outcome. After the last assignment
			// every box holds bCheck, so OK ends enabled for true and disabled for false.
			ActionAddCompleted.Checked = bCheck;
			ActionAddFailed.Checked = bCheck;
			ActionAddReady.Checked = bCheck;
			ActionAddNotSet.Checked = bCheck;
			ActionExportCompleted.Checked = bCheck;
			ActionExportFailed.Checked = bCheck;
			ActionExportReady.Checked = bCheck;
			ActionExportNotSet.Checked = bCheck;
			ActionReplaceCompleted.Checked = bCheck;
			ActionReplaceFailed.Checked = bCheck;
			ActionReplaceReady.Checked = bCheck;
			ActionReplaceNotSet.Checked = bCheck;
			ActionValidateCompleted.Checked = bCheck;
			ActionValidateFailed.Checked = bCheck;
			ActionValidateNotSet.Checked = bCheck;
			ActionSubmitCompleted.Checked = bCheck;
			ActionSubmitFailed.Checked = bCheck;
			ActionSubmitReady.Checked = bCheck;
			ActionSubmitNotSet.Checked = bCheck;
		}

		private void CheckAllButton_Click(object sender, System.EventArgs e) {
			// Ticks all 24 boxes, which leaves OK enabled through the CheckedChanged handler.
			CheckAllBoxes(true);
		}

		private void ClearAllButton_Click(object sender, System.EventArgs e) {
			// Clears every box. When the last ticked box is cleared, the handler disables OK.
			CheckAllBoxes(false);
		}

		/// <summary>
		/// Turns the ticked boxes into three parallel arrays for an OR search: one index and one
		/// term per ticked box, and one operator between each pair of neighbours. With three boxes
		/// ticked there are 3 indexes, 3 terms and 2 operators, all "OR".
		/// </summary>
		private void BuildQuery() {
			// nIndex is the next free slot during the fill pass and ends equal to nCount.
			int nIndex = 0;
			// The counting pass must test exactly the boxes the fill pass tests. A box counted but
			// not filled leaves a null slot at the end; a box filled but not counted writes past
			// the end of the arrays.
			int nCount = 0;

			// Count number of checkboxes that are checked
			if (WorkflowCompleted.Checked == true) {
				nCount = nCount + 1;
			}
			if (WorkflowImported.Checked == true) {
				nCount = nCount + 1;
			}
			if (WorkflowInProcess.Checked == true) {
				nCount = nCount + 1;
			}
			if (WorkflowInReview.Checked == true) {
				nCount = nCount + 1;
			}
			if (WorkflowNew.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionAddCompleted.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionAddFailed.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionAddReady.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionAddNotSet.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionExportCompleted.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionExportFailed.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionExportReady.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionExportNotSet.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionReplaceCompleted.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionReplaceFailed.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionReplaceReady.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionReplaceNotSet.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionValidateCompleted.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionValidateFailed.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionValidateNotSet.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionSubmitCompleted.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionSubmitFailed.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionSubmitReady.Checked == true) {
				nCount = nCount + 1;
			}
			if (ActionSubmitNotSet.Checked == true) {
				nCount = nCount + 1;
			}

			// Build query arrays
			if (nCount > 0) {
				// Reached only with at least one tick, so nCount-1 below is never negative. With
				// zero ticks the arrays are left as they were, which on a fresh dialog means null.
				string sOperator = "OR";
				// Sized exactly to nCount. For example, with WorkflowNew and ActionExportFailed
				// ticked, IndexList becomes ws then as, TermList holds the ToString of eNew then
				// ExportFailed, and OperatorList holds one "OR".
				m_IndexList = new string[nCount];
				m_TermList = new string[nCount];
				// An operator sits between terms, so there is one fewer operator than terms.
				// OperatorList[i] joins term i to term i + 1.
				m_OperatorList = new string[nCount-1];
				
				// The fill order fixes where each term lands. Each box writes at nIndex and then
				// advances it, so the ticked boxes pack into consecutive slots with no gaps.
				if (WorkflowCompleted.Checked == true) {
					// ToString on the enum member gives its bare name, "ws" here. The @ on @as is
					// only C# keyword escaping, so that member yields "as".
					m_IndexList[nIndex] = SearchIndexList.ws.ToString();
					// Workflow terms come from WorkflowStatus members, not from the status name
					// strings that LoadStatusCounts matches.
					m_TermList[nIndex] = UtilityLib.Utility.WorkflowStatus.eCompleted.ToString();
					// The first term written has no term before it, so it gets no operator. Every
					// later term puts "OR" in the slot before its own index.
					if (nIndex > 0) {
						// For example, the third ticked box has nIndex 2 and writes
						// OperatorList[1], the operator that joins terms 1 and 2.
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (WorkflowImported.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.ws.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.WorkflowStatus.eImported.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (WorkflowInProcess.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.ws.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.WorkflowStatus.eInProcess.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (WorkflowInReview.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.ws.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.WorkflowStatus.eInReview.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (WorkflowNew.Checked == true) {
					// WorkflowNew is the last workflow box, so after this block nIndex equals the
					// number of ticked workflow boxes, from 0 to 5.
					m_IndexList[nIndex] = SearchIndexList.ws.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.WorkflowStatus.eNew.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}

				// Every action box searches the same "as" index. The action is told apart only by
				// the term, for example EXP_FAILED versus REPL_FAILED.
				if (ActionAddCompleted.Checked == true) {
					// The row and column of the box choose the actionStatusEnum member. For
					// example, the Add row with the Completed column gives AddToAFCompleted.
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.AddToAFCompleted.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionAddFailed.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.AddToAFFailed.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionAddReady.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.AddToAFReady.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionAddNotSet.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.AddToAFNotSet.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionExportCompleted.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ExportCompleted.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionExportFailed.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ExportFailed.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionExportReady.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ExportReady.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionExportNotSet.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ExportNotSet.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionReplaceCompleted.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ReplaceCompleted.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionReplaceFailed.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ReplaceFailed.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionReplaceReady.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ReplaceReady.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionReplaceNotSet.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ReplaceNotSet.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionValidateCompleted.Checked == true) {
					// Validate has three boxes, matching the three counts it shows, so there is no
					// ValidateReady term.
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ValidateCompleted.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionValidateFailed.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ValidateFailed.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionValidateNotSet.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.ValidateNotSet.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionSubmitCompleted.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.SubmitCompleted.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionSubmitFailed.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.SubmitFailed.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionSubmitReady.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.SubmitReady.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					nIndex = nIndex + 1;
				}
				if (ActionSubmitNotSet.Checked == true) {
					m_IndexList[nIndex] = SearchIndexList.@as.ToString();
					m_TermList[nIndex] = UtilityLib.Utility.actionStatusEnum.SubmitNotSet.ToString();
					if (nIndex > 0) {
						m_OperatorList[nIndex-1] = sOperator;
					}
					// After the last box, nIndex equals nCount. Every index and term slot is
					// filled, and every operator slot from 0 to nCount-2 holds "OR".
					nIndex = nIndex + 1;
				}
			}
		}

		/// <summary>
		/// IDOK carries DialogResult.OK, so the form closes after this handler. The caller can read
		/// IndexList, TermList and OperatorList once ShowDialog returns OK.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e) {
			BuildQuery();
		}

		/// <summary>
		/// Every status box is wired to this handler, so OK is enabled exactly when at least one
		/// box is ticked. This holds for boxes changed through CheckAllBoxes too, because setting
		/// Checked raises CheckedChanged.
		/// </summary>
		private void ActionCheckbox_CheckedChanged(object sender, System.EventArgs e) {
			// Recounts every box on each event instead of adjusting by the sender's change, so OK
			// depends only on the current box states, not on which box fired.
			int count = 0;

			// Count number of checkboxes that are checked
			if (WorkflowCompleted.Checked == true) {
				count = count + 1;
			}
			if (WorkflowImported.Checked == true) {
				count = count + 1;
			}
			if (WorkflowInProcess.Checked == true) {
				count = count + 1;
			}
			if (WorkflowInReview.Checked == true) {
				count = count + 1;
			}
			if (WorkflowNew.Checked == true) {
				count = count + 1;
			}
			if (ActionAddCompleted.Checked == true) {
				count = count + 1;
			}
			if (ActionAddFailed.Checked == true) {
				count = count + 1;
			}
			if (ActionAddReady.Checked == true) {
				count = count + 1;
			}
			if (ActionAddNotSet.Checked == true) {
				count = count + 1;
			}
			if (ActionExportCompleted.Checked == true) {
				count = count + 1;
			}
			if (ActionExportFailed.Checked == true) {
				count = count + 1;
			}
			if (ActionExportReady.Checked == true) {
				count = count + 1;
			}
			if (ActionExportNotSet.Checked == true) {
				count = count + 1;
			}
			if (ActionReplaceCompleted.Checked == true) {
				count = count + 1;
			}
			if (ActionReplaceFailed.Checked == true) {
				count = count + 1;
			}
			if (ActionReplaceReady.Checked == true) {
				count = count + 1;
			}
			if (ActionReplaceNotSet.Checked == true) {
				count = count + 1;
			}
			if (ActionValidateCompleted.Checked == true) {
				count = count + 1;
			}
			if (ActionValidateFailed.Checked == true) {
				count = count + 1;
			}
			if (ActionValidateNotSet.Checked == true) {
				count = count + 1;
			}
			if (ActionSubmitCompleted.Checked == true) {
				count = count + 1;
			}
			if (ActionSubmitFailed.Checked == true) {
				count = count + 1;
			}
			if (ActionSubmitReady.Checked == true) {
				count = count + 1;
			}
			if (ActionSubmitNotSet.Checked == true) {
				count = count + 1;
			}
			// For example, ticking one box gives count 1 and enables OK; unticking it gives count
			// 0 and disables OK again.
			if (count == 0) {
				IDOK.Enabled = false;
			} else {
				IDOK.Enabled = true;
			}
		}
	}
}
