using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Options > Label Printing > Auto Stamps: per holding library code, up to three lines printed
	/// on the label, whether the stamp is the default and whether it goes above the call number.
	/// OK stores the table through Options.StoreAutoStamps.
	/// </summary>
	internal class OptionsDefineAutoStampsDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private Hashtable m_htStamps = new Hashtable();
		private Utility.StampInfo m_Current;
		private ListBox CodesListBox;
		private TextBox CodeTextBox;
		private Button AddButton;
		private Button RemoveButton;
		private TextBox Line1TextBox;
		private TextBox Line2TextBox;
		private TextBox Line3TextBox;
		private CheckBox UseAsDefaultCheckBox;
		private CheckBox PlaceAboveCallNumCheckBox;

		public OptionsDefineAutoStampsDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			// Work on copies: Cancel leaves the stored stamps as they were.
			if (m_App != null && m_App.m_Options != null && m_App.m_Options.AutoStamps != null)
			{
				foreach (DictionaryEntry entry in m_App.m_Options.AutoStamps)
				{
					Utility.StampInfo src = (Utility.StampInfo)entry.Value;
					Utility.StampInfo copy = new Utility.StampInfo();
					copy.sHoldLibCode = src.sHoldLibCode;
					copy.sLine1 = src.sLine1;
					copy.sLine2 = src.sLine2;
					copy.sLine3 = src.sLine3;
					copy.bUseAsDefault = src.bUseAsDefault;
					copy.bPlaceAboveCallNum = src.bPlaceAboveCallNum;
					m_htStamps[copy.sHoldLibCode] = copy;
				}
			}
			FillList();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Auto Stamps");
			this.Name = "OptionsDefineAutoStampsDlg";
			int y = 12;
			CodeTextBox = DlgLayout.AddRow(this, "Holding library code:", DlgLayout.Text(""), ref y);
			CodeTextBox.Width = 120;
			AddButton = new Button();
			AddButton.Text = "Add";
			AddButton.Size = new Size(75, 23);
			AddButton.Location = new Point(DlgLayout.ControlX + 130, CodeTextBox.Top - 1);
			RemoveButton = new Button();
			RemoveButton.Text = "Remove";
			RemoveButton.Size = new Size(75, 23);
			RemoveButton.Location = new Point(DlgLayout.ControlX + 215, CodeTextBox.Top - 1);
			this.Controls.Add(AddButton);
			this.Controls.Add(RemoveButton);
			CodesListBox = new ListBox();
			DlgLayout.AddWide(this, CodesListBox, ref y, 90);
			Line1TextBox = DlgLayout.AddRow(this, "Line 1:", DlgLayout.Text(""), ref y);
			Line2TextBox = DlgLayout.AddRow(this, "Line 2:", DlgLayout.Text(""), ref y);
			Line3TextBox = DlgLayout.AddRow(this, "Line 3:", DlgLayout.Text(""), ref y);
			UseAsDefaultCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Use as default stamp", false), ref y, 22);
			PlaceAboveCallNumCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Place above the call number", false), ref y, 22);
			AddButton.Click += new EventHandler(AddButton_Click);
			RemoveButton.Click += new EventHandler(RemoveButton_Click);
			CodesListBox.SelectedIndexChanged += new EventHandler(CodesListBox_SelectedIndexChanged);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void FillList()
		{
			ArrayList codes = new ArrayList(m_htStamps.Keys);
			codes.Sort();
			CodesListBox.Items.Clear();
			foreach (string s in codes)
				CodesListBox.Items.Add(s);
			if (CodesListBox.Items.Count > 0)
				CodesListBox.SelectedIndex = 0;
			else
				Show(null);
		}

		private void Show(Utility.StampInfo stamp)
		{
			m_Current = stamp;
			Line1TextBox.Text = stamp == null ? "" : stamp.sLine1;
			Line2TextBox.Text = stamp == null ? "" : stamp.sLine2;
			Line3TextBox.Text = stamp == null ? "" : stamp.sLine3;
			UseAsDefaultCheckBox.Checked = stamp != null && stamp.bUseAsDefault;
			PlaceAboveCallNumCheckBox.Checked = stamp != null && stamp.bPlaceAboveCallNum;
			Line1TextBox.Enabled = Line2TextBox.Enabled = Line3TextBox.Enabled = stamp != null;
			UseAsDefaultCheckBox.Enabled = PlaceAboveCallNumCheckBox.Enabled = stamp != null;
		}

		/// <summary>Keeps the edits of the stamp on show before another is chosen or OK.</summary>
		private void KeepCurrent()
		{
			if (m_Current == null)
				return;
			m_Current.sLine1 = Line1TextBox.Text;
			m_Current.sLine2 = Line2TextBox.Text;
			m_Current.sLine3 = Line3TextBox.Text;
			m_Current.bPlaceAboveCallNum = PlaceAboveCallNumCheckBox.Checked;
			if (UseAsDefaultCheckBox.Checked && !m_Current.bUseAsDefault)
			{
				// Only one stamp is the default.
				foreach (Utility.StampInfo stamp in m_htStamps.Values)
					stamp.bUseAsDefault = false;
			}
			m_Current.bUseAsDefault = UseAsDefaultCheckBox.Checked;
		}

		private void CodesListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			KeepCurrent();
			string sCode = CodesListBox.SelectedItem as string;
			Show(sCode == null ? null : (Utility.StampInfo)m_htStamps[sCode]);
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			string sCode = CodeTextBox.Text.Trim().ToUpper();
			if (sCode == "")
				return;
			KeepCurrent();
			if (!m_htStamps.ContainsKey(sCode))
			{
				Utility.StampInfo stamp = new Utility.StampInfo();
				stamp.sHoldLibCode = sCode;
				m_htStamps[sCode] = stamp;
			}
			m_Current = null;
			FillList();
			CodesListBox.SelectedItem = sCode;
			CodeTextBox.Text = "";
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			string sCode = CodesListBox.SelectedItem as string;
			if (sCode == null)
				return;
			m_htStamps.Remove(sCode);
			m_Current = null;
			FillList();
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			KeepCurrent();
			if (m_App != null && m_App.m_Options != null)
			{
				m_App.m_Options.ClearAllAutoStamps();
				m_App.m_Options.StoreAutoStamps(m_htStamps);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
