using System;
using System.Windows.Forms;
using CatRecordLib;
using Xunit;

namespace Connex.Tests.CatRecord
{
	// View > VELTARIX Fixed Field as the main window runs it (AppDesktop.SetViewVELTARIXFixedField; needs DISPLAY).
	public class FixedViewTests : IDisposable
	{
		private readonly Form m_Host = new Form { IsMdiContainer = true, Width = 1000, Height = 700 };
		private readonly RecordManager m_Mgr;

		public FixedViewTests()
		{
			m_Host.Show();
			m_Mgr = new RecordManager(m_Host, null);
		}

		public void Dispose()
		{
			m_Mgr.CloseAllWindows(true, false);
			m_Host.Dispose();
		}

		private void SetView(CatRecordLib.CatRecord rec, CatRecordLib.CatRecord.EditorFixedFieldView v)
		{
			m_Mgr.SetFixedEditorViewTypes((int)v);
			rec.GetDataFromEditor();
			rec.SetFixedEditorMode((int)v);
			Application.DoEvents();
		}

		private static int Row(CatRecordLib.CatRecord rec, string sTag)
		{
			for (int i = 0; i < rec.editor.FieldCount; i++)
			{
				if (rec.GetEditorFieldText(i).Substring(1, 3) == sTag)
				{
					return i;
				}
			}
			return -1;
		}

		[Fact]
		public void DisplayAsVariableFieldShowsTheFixedFieldsAsLinesAndKeepsTheirEdits()
		{
			string s008 = "850101s1885    nyu           000 1 eng d";
			MarcRecord rec = (MarcRecord)m_Mgr.ConvertRecord("<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     4a 4500</a>" +
				"<c001>1001</c001><c008>" + s008 + "</c008><v245 i1=\"1\" i2=\"0\"><sa><d>Adventures</d></sa></v245></OLUCRec>", 0);
			m_Mgr.AddRecord(rec);
			SetView(rec, CatRecordLib.CatRecord.EditorFixedFieldView.VARIABLE);
			Assert.Equal("0LDR       nam a22     4a 4500", rec.GetEditorFieldText(Row(rec, "LDR")));
			Assert.Equal("0001  1001", rec.GetEditorFieldText(Row(rec, "001")));
			rec.EditorEditField(Row(rec, "008"), s008.Replace("1885", "1886"));

			SetView(rec, CatRecordLib.CatRecord.EditorFixedFieldView.FIXED_UPPER);
			Assert.Equal(-1, Row(rec, "LDR"));
			Assert.Equal("1886", rec.editor.GetFixedField("Date1"));
			Assert.Equal(new[] { "000", "001", "008", "245" }, rec.Tags());
		}

		// switching the view of an untouched record there and back leaves it unedited (closing or logging off asks nothing)
		[Fact]
		public void SwitchingTheViewLeavesAnUntouchedRecordUnmodified()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord("<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     4a 4500</a>" +
				"<c001>1001</c001><c008>850101s1885    nyu           000 1 eng d</c008><v245 i1=\"1\" i2=\"0\"><sa><d>Adventures</d></sa></v245></OLUCRec>", 0);
			m_Mgr.AddRecord(rec);
			SetView(rec, CatRecordLib.CatRecord.EditorFixedFieldView.VARIABLE);
			SetView(rec, CatRecordLib.CatRecord.EditorFixedFieldView.FIXED_UPPER);
			Assert.False(rec.IsModified());
		}
	}
}
