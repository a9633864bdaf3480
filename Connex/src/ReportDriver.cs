using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Connex;

namespace ReportDriver
{
	/// <summary>
	/// Which transfer a report describes.
	/// </summary>
	internal enum Type
	{
		Import,
		Export
	}

	/// <summary>
	/// What an import or export collects for its result report: the formats used, the file or
	/// connection, the counts, an error and the records passed through the crosswalk.
	/// </summary>
	internal class InputData
	{
		public Type type = Type.Export;
		public string sBibEncoding = "";
		public string sBibStandard = "";
		public string sAuthEncoding = "";
		public string sAuthStandard = "";
		public string sFilePath = "";
		public int nBibCount = 0;
		public int nAuthCount = 0;
		public int nErrorCount = 0;
		public string sError = "";
		/// <summary>Each entry is the list of crosswalked records of one request.</summary>
		public ArrayList records = new ArrayList();
		/// <summary>Control numbers of the crosswalked records.</summary>
		public StringCollection scRecordList = new StringCollection();
	}

	/// <summary>
	/// The import/export result report: Display shows it as text in a window of the main form.
	/// </summary>
	internal class ReportDriver
	{
		private AppDesktop m_App = null;
		private InputData m_Data = null;

		public ReportDriver(AppDesktop app, InputData data)
		{
			m_App = app;
			m_Data = data;
		}

		/// <summary>
		/// The report text, one "label: value" line per item.
		/// </summary>
		public string GetReportText()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(m_Data.type == Type.Import ? "Import" : "Export").Append(" report").Append("\r\n\r\n");
			sb.Append("File: ").Append(m_Data.sFilePath).Append("\r\n");
			sb.Append("Bibliographic format: ").Append(m_Data.sBibStandard).Append(" / ").Append(m_Data.sBibEncoding).Append("\r\n");
			sb.Append("Authority format: ").Append(m_Data.sAuthStandard).Append(" / ").Append(m_Data.sAuthEncoding).Append("\r\n");
			sb.Append("Bibliographic records: ").Append(m_Data.nBibCount).Append("\r\n");
			sb.Append("Authority records: ").Append(m_Data.nAuthCount).Append("\r\n");
			sb.Append("Errors: ").Append(m_Data.nErrorCount).Append("\r\n");
			if (m_Data.sError != null && m_Data.sError != "")
				sb.Append(m_Data.sError).Append("\r\n");
			int nCrosswalked = 0;
			foreach (object o in m_Data.records)
			{
				ICollection list = o as ICollection;
				nCrosswalked += (list != null) ? list.Count : 0;
			}
			if (nCrosswalked > 0 || m_Data.scRecordList.Count > 0)
			{
				sb.Append("Crosswalked records: ").Append(nCrosswalked).Append("\r\n");
				foreach (string s in m_Data.scRecordList)
					sb.Append("  ").Append(s).Append("\r\n");
			}
			return sb.ToString();
		}

		public void Display()
		{
			Form form = new Form();
			form.Text = (m_App != null ? m_App.AppName + " - " : "") + (m_Data.type == Type.Import ? "Import" : "Export");
			form.Size = new Size(520, 360);
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowInTaskbar = false;
			TextBox text = new TextBox();
			text.Multiline = true;
			text.ReadOnly = true;
			text.ScrollBars = ScrollBars.Both;
			text.Dock = DockStyle.Fill;
			text.Text = GetReportText();
			form.Controls.Add(text);
			form.ShowDialog(m_App);
		}
	}
}
