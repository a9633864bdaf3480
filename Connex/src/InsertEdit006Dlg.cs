using System;
using System.Drawing;
using System.Windows.Forms;
using CatRecordLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Edit > Guided Entry > Insert/Edit 006: the 006 field (additional material characteristics)
	/// of one form of material. Position 00 is the form-of-material code of fieldType; positions
	/// 01-17 are typed in a fixed-width box under a position ruler. GetDialogData gives the 18
	/// characters of the field.
	/// </summary>
	internal class InsertEdit006Dlg : System.Windows.Forms.Form
	{
		private const int DATA_LENGTH = 17;
		public AppDesktop appDesktop;
		public Utility.RecordMediaType fieldType = Utility.RecordMediaType.Books;
		public bool bOKClicked;
		private bool m_bInsert = true;
		private string m_sTypeCode = "a";
		private Label TypeLabel;
		private Label RulerLabel;
		private TextBox DataTextBox;

		public InsertEdit006Dlg()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Insert 006");
			this.Name = "InsertEdit006Dlg";
			int y = 12;
			TypeLabel = DlgLayout.AddLabel(this, "", DlgLayout.LabelX, y, 400);
			y += 26;
			Font fixedFont = new Font(FontFamily.GenericMonospace, 10F);
			RulerLabel = DlgLayout.AddLabel(this, "", DlgLayout.ControlX + 2, y, DlgLayout.ControlWidth);
			RulerLabel.Font = fixedFont;
			BuildRuler();
			y += 20;
			DataTextBox = DlgLayout.AddRow(this, "Positions 01-17:", DlgLayout.Text(""), ref y);
			DataTextBox.Font = fixedFont;
			DataTextBox.MaxLength = DATA_LENGTH;
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void BuildRuler()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 1; i <= DATA_LENGTH; i++)
				sb.Append((i % 10).ToString());
			RulerLabel.Text = sb.ToString();
		}

		public void Set006DialogType(bool bInsert)
		{
			m_bInsert = bInsert;
		}

		/// <summary>The form-of-material code of fieldType (006/00) and the dialog's title.</summary>
		public void Initialize006Variables()
		{
			switch (fieldType)
			{
				case Utility.RecordMediaType.ComputerFiles: m_sTypeCode = "m"; break;
				case Utility.RecordMediaType.Maps: m_sTypeCode = "e"; break;
				case Utility.RecordMediaType.MixedMaterials: m_sTypeCode = "p"; break;
				case Utility.RecordMediaType.Scores: m_sTypeCode = "c"; break;
				case Utility.RecordMediaType.Serials: m_sTypeCode = "s"; break;
				case Utility.RecordMediaType.SoundRecordings: m_sTypeCode = "j"; break;
				case Utility.RecordMediaType.VisualMaterials: m_sTypeCode = "g"; break;
				default: m_sTypeCode = "a"; break;
			}
			this.Text = (m_bInsert ? "Insert 006" : "Edit 006") + " - " + fieldType.ToString();
			TypeLabel.Text = "Form of material (006/00): " + m_sTypeCode;
			DataTextBox.Text = new string(' ', DATA_LENGTH);
		}

		/// <summary>Fills the box from the editor's active 006 field (tag and indicators dropped).</summary>
		public void Prepare006EditDlg()
		{
			if (appDesktop == null || appDesktop.m_RecordManager == null)
				return;
			CatRecord rec = appDesktop.m_RecordManager.GetActiveRecord();
			if (rec == null)
				return;
			string sText = rec.GetEditorFieldText(rec.GetEditorActiveIndex());
			if (sText == null)
				return;
			int nTag = sText.IndexOf("006");
			string sData = (nTag >= 0 && nTag <= 1 && sText.Length >= nTag + 5) ? sText.Substring(nTag + 5) : sText;
			if (sData.Length > 0)
			{
				m_sTypeCode = sData.Substring(0, 1);
				TypeLabel.Text = "Form of material (006/00): " + m_sTypeCode;
				// the dialog's title names the form of material of the field's own code
				switch (m_sTypeCode)
				{
					case "m": fieldType = Utility.RecordMediaType.ComputerFiles; break;
					case "e": case "f": fieldType = Utility.RecordMediaType.Maps; break;
					case "p": fieldType = Utility.RecordMediaType.MixedMaterials; break;
					case "c": case "d": fieldType = Utility.RecordMediaType.Scores; break;
					case "s": fieldType = Utility.RecordMediaType.Serials; break;
					case "i": case "j": fieldType = Utility.RecordMediaType.SoundRecordings; break;
					case "g": case "k": case "o": case "r": fieldType = Utility.RecordMediaType.VisualMaterials; break;
					default: fieldType = Utility.RecordMediaType.Books; break;
				}
				this.Text = (m_bInsert ? "Insert 006" : "Edit 006") + " - " + fieldType.ToString();
				sData = sData.Substring(1);
			}
			DataTextBox.Text = sData.Length > DATA_LENGTH ? sData.Substring(0, DATA_LENGTH) : sData;
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			bOKClicked = true;
			DialogResult = DialogResult.OK;
		}

		/// <summary>The 18 characters of the field: the code and positions 01-17, blank-filled.</summary>
		public string GetDialogData()
		{
			return m_sTypeCode + DataTextBox.Text.PadRight(DATA_LENGTH).Substring(0, DATA_LENGTH);
		}
	}
}
