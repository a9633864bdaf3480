/*
 * A modal dialog for choosing record statuses. It shows how many records each status has, taken
 * from the byStatusSingle array passed to the constructor, and turns the checked statuses into a
 * query table. On load it sets the title from a resource string plus the user's InstCode, fills in
 * the counts and disables OK. Each checkbox change re-enables OK only while at least one box is
 * checked. Clicking OK runs BuildQuery before the button's DialogResult.OK closes the form, so
 * callers should read QueryList after ShowDialog returns OK; before that it is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Resources;
using System.Globalization;

namespace Connex
{
	internal class SavefileAuthShowByStatusDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App = null;
		/// <summary>
		/// Query table built by BuildQuery, with one row per condition and three columns: search
		/// index, search value, and an AND/OR connector that is null on the first row.
		/// </summary>
		private string[,] m_QueryList;
		/// <summary>
		/// Static, so every instance shares it; the constructor overwrites it from AppDesktop.m_ci
		/// each time the dialog is created.
		/// </summary>
		private static System.Globalization.CultureInfo m_ci;
		private static System.Resources.ResourceManager m_DialogResourceMgr;

		/// <summary>
		/// Per-category count lists read by LoadRecordCounts; may be null, in which case the
		/// checkbox texts keep their designer resource values.
		/// </summary>
		private ConnexionUISchema.byStatusSingle[] m_arrayByStatusSingle;
		private ConnexionUISchema.byStatusDouble m_byStatusDouble;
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
		private System.Windows.Forms.Label WorkflowImportedLabel;
		private System.Windows.Forms.CheckBox WorkflowImported;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label ReviewStatusLabel;
		private System.Windows.Forms.Label ReviewSubmittedLabel;
		private System.Windows.Forms.CheckBox ReviewSubmitted;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The designer controls must exist before the fields are assigned, because the Load
		/// handler later writes counts into those checkboxes.
		/// </summary>
		public SavefileAuthShowByStatusDlg(AppDesktop parentForm, 
			ConnexionUISchema.byStatusSingle[] arrayByStatusSingle, 
			ConnexionUISchema.byStatusDouble myByStatusDouble)
		{
			InitializeComponent();
			m_App = parentForm;
			m_arrayByStatusSingle = arrayByStatusSingle;
			m_byStatusDouble = myByStatusDouble;
			m_ci = AppDesktop.m_ci;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavefileAuthShowByStatusDlg));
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.ReviewSubmitted = new System.Windows.Forms.CheckBox();
			this.ReviewSubmittedLabel = new System.Windows.Forms.Label();
			this.ReviewStatusLabel = new System.Windows.Forms.Label();
			this.WorkflowPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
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
			resources.ApplyResources(this.WorkflowPanel, "WorkflowPanel");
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
			// panel1
			// 
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.IDOK);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.CheckAllButton);
			this.panel2.Controls.Add(this.ClearAllButton);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.ReviewSubmitted);
			this.panel3.Controls.Add(this.ReviewSubmittedLabel);
			this.panel3.Controls.Add(this.ReviewStatusLabel);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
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
			// ReviewStatusLabel
			// 
			resources.ApplyResources(this.ReviewStatusLabel, "ReviewStatusLabel");
			this.ReviewStatusLabel.Name = "ReviewStatusLabel";
			// 
			// SavefileAuthShowByStatusDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.WorkflowPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SavefileAuthShowByStatusDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "SavefileAuthShowByStatusDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
			this.Load += new System.EventHandler(this.SavefileAuthShowByStatusDlg_Load);
			this.WorkflowPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void SavefileAuthShowByStatusDlg_Load(object sender, System.EventArgs e)
		{
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);
			System.Text.StringBuilder winTitle = new System.Text.StringBuilder();
			// The resource title is followed directly by the institution code, with no separator
			// added here.
			winTitle.Append(m_DialogResourceMgr.GetString("ShowByStatusDlgTitle", m_ci));
			winTitle.Append(m_App.m_UserInfo.InstCode);
			this.Text = winTitle.ToString();
			// Counts are written before OK is disabled; a later checkbox change re-enables OK.
			LoadRecordCounts();
			// WorkWith list box is not loaded until Search and Sort is called, so workwith count will be set there
			IDOK.Enabled = false;
		}
		/// <summary>
		/// Walks each category entry and sends each status item to the matching loader; categories
		/// other than WorkflowStatus and ReviewStatus are skipped.
		/// </summary>
		private void LoadRecordCounts()
		{
			if (m_arrayByStatusSingle != null)
			{
				for (int i=0; i<m_arrayByStatusSingle.Length; i++)
				{
					// Each category's statusListSingle is indexed without a null check, so it must
					// be non-null for the two handled categories.
					switch (m_arrayByStatusSingle[i].byStatusCategoryEnum)
					{
						case ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus:
							for (int j=0; j<m_arrayByStatusSingle[i].statusListSingle.Length; j++)
							{
								LoadStatusCounts(m_arrayByStatusSingle[i].statusListSingle[j]);
							};
							break;
						case ConnexionUISchema.byStatusCategoryEnum.ReviewStatus:
							for (int j=0; j<m_arrayByStatusSingle[i].statusListSingle.Length; j++)
							{
								LoadReviewCounts(m_arrayByStatusSingle[i].statusListSingle[j]);
							};
							break;
					}
				}
			}
		}
		/// <summary>
		/// Replaces a workflow checkbox's text with the count in parentheses, so a count of 12
		/// shows as "(12)".
		/// </summary>
		private void LoadStatusCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			string lParen = "(";
			string rParen = ")";
			System.Text.StringBuilder recordCount = new System.Text.StringBuilder(lParen + item.byStatusSingleNum.ToString() + rParen);
			// Only the first entry of Items decides the target checkbox; values that match none of
			// these five strings change nothing.
			switch (item.byStatusList.Items[0].ToString())
			{
				case "New":
					WorkflowNew.Text = recordCount.ToString();
					break;
				case "Inprocess":
					WorkflowInProcess.Text = recordCount.ToString();
					break;
				case "Inreview":
					WorkflowInReview.Text = recordCount.ToString();
					break;
				case "Complete":
					WorkflowCompleted.Text = recordCount.ToString();
					break;
				case "Imported":
					WorkflowImported.Text = recordCount.ToString();
					break;
			}
		}
		/// <summary>
		/// Same "(n)" formatting as LoadStatusCounts, but only the "Submitted" review status has a
		/// checkbox.
		/// </summary>
		private void LoadReviewCounts(ConnexionUISchema.byStatusSingleStatusListSingle item)
		{
			string lParen = "(";
			string rParen = ")";
			System.Text.StringBuilder recordCount = new System.Text.StringBuilder(lParen + item.byStatusSingleNum.ToString() + rParen);

			if (item.byStatusList.Items[0].ToString() == "Submitted")
			{
				ReviewSubmitted.Text = recordCount.ToString();
			}
		}

		/// <summary>
		/// Populated only when OK is clicked; stays null if the dialog was cancelled.
		/// </summary>
		public string[,] QueryList
		{
			get{return m_QueryList;}
		}
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		/// <summary>
		/// The form Tag doubles as the help context key for both the F1 path and the Help button;
		/// marking the event handled stops it from reaching the parent.
		/// </summary>
		private void BaseDlgTemplate_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());		
			hlpevent.Handled = true;
		}
		/// <summary>
		/// Each assignment that changes a box raises CheckedChanged, which re-evaluates whether OK
		/// is enabled. Assigning a value a box already has raises nothing.
		/// </summary>
		private void CheckAllButton_Click(object sender, System.EventArgs e)
		{
			WorkflowCompleted.Checked = true;
			WorkflowImported.Checked = true;
			WorkflowInProcess.Checked = true;
			WorkflowInReview.Checked = true;
			WorkflowNew.Checked = true;
			ReviewSubmitted.Checked = true;
		}

		private void ClearAllButton_Click(object sender, System.EventArgs e)
		{
			WorkflowCompleted.Checked = false;
			WorkflowImported.Checked = false;
			WorkflowInProcess.Checked = false;
			WorkflowInReview.Checked = false;
			WorkflowNew.Checked = false;
			ReviewSubmitted.Checked = false;
		}
		/// <summary>
		/// Rows are filled in a fixed order: Completed, Imported, InProcess, InReview, New,
		/// Submitted, then a closing institution-code row. Example: with New and Submitted checked,
		/// i becomes 3, row 0 is (cs, "INST:New", null), row 1 is (rs, "Submitted", "OR") and row 2
		/// is (is, INST, null).
		/// </summary>
		private void BuildQuery()
		{
			int j = 0;
			// Starts at 1 to reserve the final institution-code row, so the array size is the
			// number of checked boxes plus one.
			int i = 1;
			string instCode = m_App.m_UserInfo.InstCode;

			if (WorkflowCompleted.Checked)
			{
				i = i + 1;
			}
			if (WorkflowImported.Checked)
			{
				i = i + 1;
			}
			if (WorkflowInProcess.Checked)
			{
				i = i + 1;
			}
			if (WorkflowInReview.Checked)
			{
				i = i + 1;
			}
			if (WorkflowNew.Checked)
			{
				i = i + 1;
			}
			if (ReviewSubmitted.Checked)
			{
				i = i + 1;
			}

			if (i > 0)
			{
				//Create the rows = different types of checkbox + always the category and verifystatus workwiths
				// Create the columns = index, value, andOR
				string pvAndOr = "OR";
				// New string array cells default to null, which is why the first condition's
				// connector column is left empty.
				m_QueryList = new string[i,3];
				if (WorkflowCompleted.Checked)
				{
					m_QueryList[j,0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.cs.ToString();
					StringBuilder pvInstCodeQuery = new StringBuilder(instCode);
					pvInstCodeQuery.Append(":");
					pvInstCodeQuery.Append(ConnexionUISchema.workflowStatus.Complete);
					m_QueryList[j,1] = pvInstCodeQuery.ToString();
					// j counts rows written so far, so only rows after the first receive the OR
					// connector.
					if (j>0)
					{
						//All the queries other than the first one have to have an ORAND column value
						m_QueryList[j,2] = pvAndOr;
					}
					j = j + 1;
				}
				if (WorkflowImported.Checked)
				{
					m_QueryList[j,0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.cs.ToString();
					StringBuilder pvInstCodeQuery = new StringBuilder(instCode);
					pvInstCodeQuery.Append(":");
					pvInstCodeQuery.Append(ConnexionUISchema.workflowStatus.Imported);
					m_QueryList[j,1] = pvInstCodeQuery.ToString();
					if (j>0)
					{
						//All the queries other than the first one have to have an ORAND column value
						m_QueryList[j,2] = pvAndOr;
					}
					j = j + 1;
				}
				if (WorkflowInProcess.Checked)
				{
					m_QueryList[j,0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.cs.ToString();
					StringBuilder pvInstCodeQuery = new StringBuilder(instCode);
					pvInstCodeQuery.Append(":");
					pvInstCodeQuery.Append("In-process");
					m_QueryList[j,1] = pvInstCodeQuery.ToString();
					if (j>0)
					{
						//All the queries other than the first one have to have an ORAND column value
						m_QueryList[j,2] = pvAndOr;
					}
					j = j + 1;
				}
				if (WorkflowInReview.Checked)
				{
					m_QueryList[j,0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.cs.ToString();
					StringBuilder pvInstCodeQuery = new StringBuilder(instCode);
					pvInstCodeQuery.Append(":");
					pvInstCodeQuery.Append("In-review");
					m_QueryList[j,1] = pvInstCodeQuery.ToString();
					if (j>0)
					{
						//All the queries other than the first one have to have an ORAND column value
						m_QueryList[j,2] = pvAndOr;
					}
					j = j + 1;
				}
				if (WorkflowNew.Checked)
				{
					m_QueryList[j,0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.cs.ToString();
					StringBuilder pvInstCodeQuery = new StringBuilder(instCode);
					pvInstCodeQuery.Append(":");
					pvInstCodeQuery.Append(ConnexionUISchema.workflowStatus.New);
					m_QueryList[j,1] = pvInstCodeQuery.ToString();
					if (j>0)
					{
						//All the queries other than the first one have to have an ORAND column value
						m_QueryList[j,2] = pvAndOr;
					}
					j = j + 1;
				}
				if (ReviewSubmitted.Checked)
				{
					// The review condition uses a different index family and a value with no
					// institution-code prefix, unlike the workflow rows above.
					m_QueryList[j,0] = ConnexionUISchema.CORC3SAVEIndex.rs.ToString();
					m_QueryList[j,1] = ConnexionUISchema.generalReviewStatus.Submitted.ToString();
					if (j>0)
					{
						//All the queries other than the first one have to have an ORAND column value
						m_QueryList[j,2] = pvAndOr;
					}
					j = j + 1;
				}
				// gets the category and verification status workwith queries.
				m_QueryList[j,0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.@is.ToString();
				m_QueryList[j,1] = instCode;
				// The below null is what causes the query to be irrelevant when more than one workwith key is qualified.
				m_QueryList[j,2] = null;
				j = j + 1;
			}
		}

		/// <summary>
		/// Runs before the form closes, because the button's DialogResult triggers the close after
		/// this handler returns.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			BuildQuery();
		}

		/// <summary>
		/// Shared by all six checkboxes; recounts every box rather than tracking only the sender,
		/// so the result does not depend on which box changed.
		/// </summary>
		private void ActionCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			//Check if at least one checkbox is marked
			int MarkedCheckBoxes = 0;
			if (WorkflowNew.Checked)
			{
				MarkedCheckBoxes = MarkedCheckBoxes + 1;
			}
			if (WorkflowImported.Checked)
			{
				MarkedCheckBoxes = MarkedCheckBoxes + 1;
			}
			if (WorkflowInReview.Checked)
			{
				MarkedCheckBoxes = MarkedCheckBoxes + 1;
			}
			if (WorkflowInProcess.Checked)
			{
				MarkedCheckBoxes = MarkedCheckBoxes + 1;
			}
			if (WorkflowCompleted.Checked)
			{
				MarkedCheckBoxes = MarkedCheckBoxes + 1;
			}
			if (ReviewSubmitted.Checked)
			{
				MarkedCheckBoxes = MarkedCheckBoxes + 1;
			}
			// This keeps OK disabled while nothing is checked, so a query cannot be built from an
			// empty selection.
			if (MarkedCheckBoxes == 0)
			{
				IDOK.Enabled = false;
			} 
			else
			{
				IDOK.Enabled = true;
			}
		}
	}
}
