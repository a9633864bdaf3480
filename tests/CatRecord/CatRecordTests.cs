using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CatRecordLib;
using DataLib;
using LabelEditorLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.CatRecord
{
	// Records and their editor windows as the main window uses them through RecordManager (needs DISPLAY).
	public partial class CatRecordTests : IDisposable
	{
		private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
		private static readonly string F008 = "950101s1950    nyu" + new string(' ', 11) + "000 0 eng d";

		// A bibliographic record as the host sends it (CDF XML).
		private static readonly string Cdf =
			"<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     Ia 4500</a>" +
			"<c001>ocm12345678</c001><c007>cr un</c007><c008>" + F008 + "</c008>" +
			"<v020 i1=\" \" i2=\" \"><sa><d>0123456789</d></sa></v020>" +
			"<v050 i1=\" \" i2=\"4\"><sa><d>PS3545</d></sa><sb><d>.E6 1950</d></sb></v050>" +
			"<v100 i1=\"1\" i2=\" \"><sa><d>Smith, John,</d></sa><sd><d>1900-1980.</d></sd></v100>" +
			"<v245 i1=\"1\" i2=\"0\"><sa><d>\u00c9tudes of the sea /</d></sa><sc><d>John Smith.</d></sc></v245>" +
			"<v650 i1=\" \" i2=\"0\"><sa><d>Sea stories.</d></sa></v650>" +
			"<v949 i1=\" \" i2=\" \"><sa><d>local</d></sa></v949></OLUCRec>";

		private readonly Form m_Host = new Form { IsMdiContainer = true, Width = 1000, Height = 700 };
		private readonly RecordManager m_Mgr;
		private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "catrecord-" + Guid.NewGuid().ToString("N") + ".txt");

		public CatRecordTests()
		{
			m_Host.Show();
			m_Mgr = new RecordManager(m_Host, null);
			m_Mgr.InstSymbol = "XYZ";
			m_Mgr.HoldingLibrary = "XYZA";
			m_Mgr.AppExePath = Dir;
		}

		public void Dispose()
		{
			m_Mgr.CloseAllWindows(true, false);
			m_Host.Dispose();
			File.Delete(m_sFile);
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
		public void CreatesAWorkformFilledThroughTheEditorAndGivesItsCdfXmlBack()
		{
			Assert.True(m_Mgr.AddWorkform(Utility.RecordMediaType.Books, Path.Combine(Dir, "WorkformBks.xml"), Db.Type.onlineBibOluc));
			CatRecordLib.CatRecord rec = m_Mgr.GetActiveRecord();
			Assert.True(rec.IsWorkform());
			rec.EditorEditField(Row(rec, "245"), "Tales of the sea / \u01c2c John Smith.");
			rec.editor.SetActiveItem(global::TemplateEditor.RecordEditor.MarcColumn.Field, Row(rec, "245"), 0, false);
			rec.EditorInsertNewField(true, "2500  A note.");
			Assert.True(rec.editor.SetFixedField("Lang", "fre"));
			Application.DoEvents();

			CatRecordLib.CatRecord back = m_Mgr.GetActiveRecordFromEditor();
			back.CreateXMLNodes();
			string sXml = back.OuterXml;
			Assert.Contains("<v040 i1=\" \" i2=\" \"><sa><d>XYZ</d></sa><sb><d>eng</d></sb><sc><d>XYZ</d></sc></v040>", sXml);
			Assert.Contains("<v049 i1=\" \" i2=\" \"><sa><d>XYZA</d></sa></v049>", sXml);
			Assert.Contains("<v245 i1=\"1\" i2=\"0\"><sa><d>Tales of the sea /</d></sa><sc><d>John Smith.</d></sc></v245><v500 i1=\" \" i2=\" \"><sa><d>A note.</d></sa></v500>", sXml);
			Assert.Contains("<c008>" + DateTime.Now.ToString("yyMMdd") + "s        xx ", sXml);
			Assert.Contains(" fre d</c008>", sXml);
			// the workform's fields left empty are not kept
			Assert.DoesNotContain("<v020", sXml);
		}

		[Fact]
		public void ConvertsARecordToMarc21AndParsesTheSameFieldsBack()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, (int)ConnexionUISchema.databaseId.oluc);
			byte[] data = m_Mgr.GetExportData(rec);
			Assert.Equal(data.Length, int.Parse(Encoding.ASCII.GetString(data, 0, 5)));
			Assert.Equal(0x1D, data[data.Length - 1]);
			Assert.Contains("cr un\u001e", Encoding.UTF8.GetString(data));

			CatRecordLib.CatRecord back = m_Mgr.CreateImportRecord(data, "imported");
			Assert.True(back.IsBibRecord());
			Assert.Equal("\u00c9tudes of the sea /", ((VarField)((MarcRecord)back).GetFirstField("245")).GetSubfield('a').Data);
			Assert.Equal(12345678, back.GetVELTARIXNumber());
			Assert.Equal(data, m_Mgr.GetExportData(back));
		}

		[Fact]
		public void ExportLeavesOutTheExcludedTags()
		{
			m_Mgr.BibExcludedExportFields = "9XX, 020";
			string s = Encoding.UTF8.GetString(m_Mgr.GetExportData(m_Mgr.ConvertRecord(Cdf, 0)));
			Assert.DoesNotContain("local", s);
			Assert.DoesNotContain("0123456789", s);
			Assert.Contains("Sea stories.", s);
		}

		[Fact]
		public void ImportsMarc8WithTheDiacriticAfterItsLetter()
		{
			Connex.Tests.UtilityLib.AlaCharsFile.Ensure();
			// Leader/09 blank: MARC-8, where the combining acute (E2) comes before the E; ESC ( N to basic Cyrillic and back.
			byte[] field = Encoding.ASCII.GetBytes("10\u001fa").Concat(new byte[] { 0xE2, (byte)'E', (byte)'t' })
				.Concat(Encoding.ASCII.GetBytes(" \u001b(NlEW.\u001b(B")).Concat(new byte[] { 0x1E, 0x1D }).ToArray();
			string sHead = "00000nam  2200037   4500" + "245" + (field.Length - 1).ToString("0000") + "00000";
			byte[] data = Encoding.ASCII.GetBytes(sHead).Concat(new byte[] { 0x1E }).Concat(field).ToArray();
			CatRecordLib.CatRecord rec = m_Mgr.CreateLocalImportRecord(data, "");
			Assert.IsType<BibSFLocalRecord>(rec);
			Assert.Equal("\u00c9t \u041b\u0435\u0432.", ((BibSFLocalRecord)rec).m_sLFTitle);
		}

		[Fact]
		public void LoadsTheRecordOfAHostResponseIntoAnEditorWindow()
		{
			object schema = new XmlSerializer(typeof(ConnexionUISchema.CDFRecType)).Deserialize(new StringReader(Cdf));
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(schema, (int)ConnexionUISchema.databaseId.oluc);
			m_Mgr.AddRecord(rec);
			Application.DoEvents();

			Assert.Same(m_Host, rec.editor.MdiParent);
			Assert.Same(rec, m_Mgr.GetActiveRecord(rec.editor));
			Assert.True(rec.IsOnline());
			Assert.Equal("12345678", rec.GetControlNumber());
			Assert.Equal("024510\u00c9tudes of the sea / \u01c2c John Smith.", rec.GetEditorFieldText(Row(rec, "245")));
			Assert.Equal("eng", rec.editor.GetFixedField("Lang"));
		}

		[Fact]
		public void DerivesANewRecordAndAppliesConstantData()
		{
			CatRecordLib.CatRecord src = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(src);
			m_Mgr.DeriveRecordFields = "1XX,245,650";
			Assert.True(m_Mgr.DeriveNewRecord(src, true));
			BibRecord derived = (BibRecord)m_Mgr.GetActiveRecord();
			Assert.NotSame(src, derived);
			Assert.Equal(new[] { "000", "008", "007", "040", "100", "245", "650" }, derived.Tags());
			Assert.Equal(0, derived.GetVELTARIXNumber());

			BibCDRecord cd = m_Mgr.CreateBibCDRecord(Utility.RecordMediaType.Books);
			((Field008Bib)cd.GetFirstField("008")).Country = "fr ";
			cd.AddField(new VarField("500", "Gift of the author.", ' ', ' ', false));
			cd.AddField(new VarField("245", "Another title", '0', '0', false));
			Assert.True(m_Mgr.ApplyBibCD(derived, cd, Utility.ApplyConstantDataFields.All));
			Assert.Equal("fr ", ((Field008Bib)derived.GetFirstField("008")).Country);
			Assert.Equal("Gift of the author.", ((VarField)derived.GetFirstField("500")).GetSubfield('a').Data);
			// 245 is not repeatable: the record keeps its own
			Assert.Single(derived.GetFields("245"));
		}

		// Edit > Derive > New World Cat Record: the new window, filled before it loads, draws the controlled heading as a link
		[Fact]
		public void ADerivedRecordDrawsItsControlledHeadingAsALink()
		{
			CatRecordLib.CatRecord src = m_Mgr.ConvertRecord(Cdf.Replace("<d>Smith, John,</d>", "<d>Smith, John,</d><Authority><Link>n79021164</Link></Authority>"), 0);
			m_Mgr.AddRecord(src);
			m_Mgr.DeriveRecordFields = "1XX,245";
			Assert.True(m_Mgr.DeriveNewRecord(src, true));
			CatRecordLib.CatRecord derived = m_Mgr.GetActiveRecord();
			RichTextBox box = (RichTextBox)derived.editor.GetVarControl(global::TemplateEditor.RecordEditor.MarcColumn.Field, Row(derived, "100"));
			box.Select(1, 1);
			Assert.Equal(new LinkLabel().LinkColor, box.SelectionColor);
		}

		// Edit > Guided Entry > Insert 541: the line inserted leaves the window edited, which its Close prompt reads
		[Fact]
		public void AGuidedEntryLineInsertedLeavesTheWindowEdited()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(rec);
			rec.EditorInsertNewField(true, "1541  Gift of the author.");
			Assert.True(rec.editor.Modified);
		}

		// Edit > Validate of a row typed "LIN": it goes out in the host record (as the schema's unknown elements do) and the
		// record the answer puts back in the window still holds it
		[Fact]
		public void ARowWithANonMarcTagOutlastsTheValidationAnswer()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(rec);
			rec.EditorInsertNewField(true, "2LIN  Line note");
			HostRecordData data = null;
			m_Mgr.GetSchemaRecord(rec, ref data);
			CatRecordLib.CatRecord back = m_Mgr.ReplaceActiveRecord(data, rec, 0);
			Assert.Equal("0LIN  Line note", back.GetEditorFieldText(Row(back, "LIN")));
		}

		// File > Import Records of MARCXML after that Validate: the crosswalked new record (its leader positions 05-09 and 17-19
		// only, as CrosswalkSingle gives it) is read at those positions, gets the holding library's 049 and not the LIN row
		[Fact]
		public void ACrosswalkedRecordAfterAValidationIsImportedAsItsOwn()
		{
			ARowWithANonMarcTagOutlastsTheValidationAnswer();
			object cdf = new XmlSerializer(typeof(ConnexionUISchema.CDFRecType)).Deserialize(new StringReader("<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\">"
				+ "<a>nam  3u </a><c001>NEW</c001><v245 i1=\"1\" i2=\"0\"><sa><d>Lakes /</d></sa></v245></OLUCRec>"));
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(cdf, 0);
			rec.Fill049Field();
			rec.CreateXMLNodes();
			Assert.Contains("<a>     nam         3u ", rec.OuterXml);
			Assert.Contains("<v049 i1=\" \" i2=\" \"><sa><d>XYZA</d></sa></v049>", rec.OuterXml);
			Assert.DoesNotContain("LIN", rec.OuterXml);
		}

		// Edit > Reformat (any step that reads the editor back) keeps the leading blanks of an 010's data
		[Fact]
		public void LeadingBlanksOfSubfieldDataOutlastTheEditor()
		{
			m_Mgr.AddRecord(m_Mgr.ConvertRecord(Cdf.Replace("<v020", "<v010 i1=\" \" i2=\" \"><sa><d>   11224466</d></sa></v010><v020"), 0));
			CatRecordLib.CatRecord back = m_Mgr.GetActiveRecordFromEditor();
			back.CreateXMLNodes();
			Assert.Contains("<v010 i1=\" \" i2=\" \"><sa><d>   11224466</d></sa></v010>", back.OuterXml);
			Assert.Contains("<sa><d>Smith, John,</d></sa><sd><d>1900-1980.</d></sd>", back.OuterXml);
		}

		// Edit > Validate of a local copy of an online save-file record: the copy still carries the save file's status block,
		// but a local record keeps its file row's workflow and My Status
		[Fact]
		public void ALocalCopyKeepsItsStatusesThroughTheValidationAnswer()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf.Replace("OLUCRec", "CORC3SAVERec").Replace("/Bib/", "/BibSave/").Replace("</v949>",
				"</v949><Admin><CORCInfo><StatusData><LocalData><Status>Inprocess</Status></LocalData></StatusData></CORCInfo></Admin>"), (int)Db.Type.localBib);
			m_Mgr.AddRecord(rec);
			rec.WorkflowStatus = Utility.WorkflowStatus.eCompleted;
			rec.MyStatus = "done one";
			HostRecordData data = null;
			m_Mgr.GetSchemaRecord(rec, ref data);
			CatRecordLib.CatRecord back = m_Mgr.ReplaceActiveRecord(data, rec, (int)Db.Type.localBib);
			Assert.Equal(Utility.WorkflowStatus.eCompleted, back.WorkflowStatus);
			Assert.Equal("done one", back.MyStatus);
		}

		// Edit > Linking Fields > Link Fields on two 245s: the record holds the pair as MARC 21 does (880 and $6 linkage),
		// its export too, and the record opened again shows the two rows linked
		[Fact]
		public void LinkedFieldsKeepTheirLinkThroughTheRecord()
		{
			CatRecordLib.CatRecord rec = LinkedPairOf245();
			CatRecordLib.CatRecord back = m_Mgr.GetActiveRecordFromEditor();
			back.CreateXMLNodes();
			string sXml = back.OuterXml;
			Assert.Contains("<v245 i1=\"1\" i2=\"0\"><s6><d>880-01</d></s6><sa><d>Kitab.</d></sa></v245>", sXml);
			Assert.Contains("<v880 i1=\"1\" i2=\"0\"><s6><d>245-01</d></s6><sa><d>\u00c9tudes of the sea /</d></sa>", sXml);
			Assert.Contains("\u001f6245-01\u001fa", Encoding.UTF8.GetString(m_Mgr.GetExportData(back)));

			m_Mgr.CloseAllWindows(true, false);
			CatRecordLib.CatRecord again = m_Mgr.ConvertRecord(sXml, 0);
			m_Mgr.AddRecord(again);
			int nRow = Row(again, "245");
			Assert.Equal("024510Kitab.", again.GetEditorFieldText(nRow + 1));
			Assert.Equal(1, again.editor.GetLinkingNumber(nRow));
			Assert.Equal(1, again.editor.GetLinkingNumber(nRow + 1));
		}

		// #1001 with a second 245, the two linked by Edit > Linking Fields > Link Fields
		CatRecordLib.CatRecord LinkedPairOf245()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf.Replace("<v650", "<v245 i1=\"1\" i2=\"0\"><sa><d>Kitab.</d></sa></v245><v650"), 0);
			m_Mgr.AddRecord(rec);
			rec.editor.SetActiveItem(global::TemplateEditor.RecordEditor.MarcColumn.Field, Row(rec, "245"), 0, false);
			Assert.True(rec.editor.LinkFields());
			return rec;
		}

		// Link Fields, then View > VELTARIX Fixed Field > Display As Variable Field: the rows filled again where the pair stood (the 020)
		// keep no link number, so no field outside the pair is read back as an 880
		[Fact]
		public void RowsFilledAgainWhereAPairStoodAreNotLinked()
		{
			CatRecordLib.CatRecord rec = LinkedPairOf245();
			rec.SetFixedEditorMode((int)CatRecordLib.CatRecord.EditorFixedFieldView.VARIABLE);
			rec.GetDataFromEditor();
			Assert.Single(((MarcRecord)rec).GetFields("020"));
			Assert.Single(((MarcRecord)rec).GetFields("880"));
		}

		// one row of a pair emptied (here the upper one, the 880), then Validate or a save: the row left is a 245 of its own
		[Fact]
		public void ARowLeftAloneFromAPairIsAPlainField()
		{
			CatRecordLib.CatRecord rec = LinkedPairOf245();
			rec.EditorEditField(Row(rec, "245"), "");
			rec.GetDataFromEditor();
			rec.CreateXMLNodes();
			Assert.Contains("<v245 i1=\"1\" i2=\"0\"><sa><d>Kitab.</d></sa></v245>", rec.OuterXml);
			Assert.DoesNotContain("880", rec.OuterXml);
		}

		// a pair whose lower row is a controlled heading (Transliterate, then Control Headings > Single on the 100) keeps its link
		[Fact]
		public void APairWithAControlledHeadingKeepsItsLink()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf.Replace("<sa><d>Smith, John,</d>", "<s6><d>880-01</d></s6><sa><d>Smith, John,</d><Authority><Link>n79021164</Link></Authority>")
				.Replace("</OLUCRec>", "<v880 i1=\"1\" i2=\" \"><s6><d>100-01</d></s6><sa><d>\u0633\u0645\u064a\u062b</d></sa></v880></OLUCRec>"), 0);
			m_Mgr.AddRecord(rec);
			rec.GetDataFromEditor();
			rec.CreateXMLNodes();
			Assert.Contains("<v100 i1=\"1\" i2=\" \"><s6><d>880-01</d></s6>", rec.OuterXml);
			Assert.Contains("<v880 i1=\"1\" i2=\" \"><s6><d>100-01</d></s6>", rec.OuterXml);
		}

		// Action > Export from the local list of a record moved there from the online save file (Save Record To Local File): the
		// local copy keeps the save file's root, and goes to the host (Export's validation) as the local records do ("There was an
		// error generating the XML document.")
		[Fact]
		public void ALocalCopyOfASaveFileRecordGoesOutAsALocalRecord()
		{
			CatRecordLib.CatRecord rec = m_Mgr.CreateBibRecordFromXMLData(Db.Type.localBib, "<CORC3SAVERec xmlns=\"http://cweb.veltarix.org/CDF/BibSave/Schema.xsd\">"
				+ "<a>     nam a22     4a 4500</a><c001>1002</c001><v245 i1=\"1\" i2=\"4\"><sa><d>The adventures of Tom Sawyer /</d></sa></v245>"
				+ "<Admin><SaveFile><Slot>1</Slot></SaveFile></Admin></CORC3SAVERec>", "Books");
			object data = null;
			Assert.True(HTTPConnect.ConvertRecordToByteArray(Db.GetHostDbType(rec.DatabaseID), m_Mgr.GetSchemaObjectFromCatRecord(rec, false), ref data));
			Assert.Contains("Tom Sawyer", Encoding.UTF8.GetString((byte[])data));
		}

		[Fact]
		public void ConstantDataOfOnePartLeavesTheOtherAlone()
		{
			BibRecord rec = (BibRecord)m_Mgr.ConvertRecord(Cdf, 0);
			BibCDRecord cd = m_Mgr.CreateBibCDRecord(Utility.RecordMediaType.Books);
			((Field008Bib)cd.GetFirstField("008")).Country = "fr ";
			cd.AddField(new VarField("500", "Gift.", ' ', ' ', false));
			Assert.True(m_Mgr.ApplyBibCD(rec, cd, Utility.ApplyConstantDataFields.Dormant));
			Assert.Equal("nyu", ((Field008Bib)rec.GetFirstField("008")).Country);
			// applied again: the same field is not added twice
			Assert.False(m_Mgr.ApplyBibCD(rec, cd, Utility.ApplyConstantDataFields.Dormant));
			Assert.Single(rec.GetFields("500"));
		}

		// Edit > Constant Data > Apply of constant data with linked pairs: a pair goes in or stays out whole (the record has a 245),
		// numbered apart from the record's own pair
		[Fact]
		public void ConstantDataAppliesALinkedPairWhole()
		{
			BibRecord rec = (BibRecord)m_Mgr.ConvertRecord(Cdf.Replace("<v245 i1=\"1\" i2=\"0\">", "<v245 i1=\"1\" i2=\"0\"><s6><d>880-01</d></s6>")
				.Replace("<v949", "<v880 i1=\"1\" i2=\"0\"><s6><d>245-01</d></s6><sa><d>Kitab.</d></sa></v880><v949"), 0);
			BibCDRecord cd = m_Mgr.CreateBibCDRecord(Utility.RecordMediaType.Books);
			foreach (string s in new[] { "500\u01c26 880-01 \u01c2a Gift.", "245\u01c26 880-02 \u01c2a Title.", "880\u01c26 500-01 \u01c2a Hadiya.", "880\u01c26 245-02 \u01c2a Kitab." })
			{
				cd.AddField(new VarField(s.Substring(0, 3), s.Substring(3), ' ', ' ', false));
			}
			Assert.True(m_Mgr.ApplyBibCD(rec, cd, Utility.ApplyConstantDataFields.Dormant));
			Assert.Equal(new[] { "245-01", "500-02" }, rec.GetFields("880").Select(f => ((VarField)f).GetSubfield('6').Data));
			Assert.Equal("880-02", ((VarField)rec.GetFirstField("500")).GetSubfield('6').Data);
		}

		// File > Print of a record with a linked pair prints it as the window shows it: the pair's two rows in the field's place, no $6
		[Fact]
		public void PrintsALinkedPairAsTheWindowShowsIt()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf.Replace("<v245 i1=\"1\" i2=\"0\">", "<v245 i1=\"1\" i2=\"0\"><s6><d>880-01</d></s6>")
				.Replace("<v949", "<v880 i1=\"1\" i2=\"0\"><s6><d>245-01</d></s6><sa><d>Kitab.</d></sa></v880><v949"), 0);
			m_Mgr.AddRecord(rec);
			rec.PrintRecordToFile(m_sFile, "", false, false, "");
			Assert.Contains("100 1  Smith, John, \u01c2d 1900-1980.\r\n245 10 Kitab.\r\n245 10 \u00c9tudes of the sea / \u01c2c John Smith.\r\n650", File.ReadAllText(m_sFile));
		}

		// The lists' main entry of a record with a 100 pair: the heading and its 880 without their $6 linkage
		[Fact]
		public void AListEntryLeavesOutTheLinkage()
		{
			BibRecord rec = (BibRecord)m_Mgr.ConvertRecord(Cdf.Replace("<v100 i1=\"1\" i2=\" \">", "<v100 i1=\"1\" i2=\" \"><s6><d>880-01</d></s6>")
				.Replace("<v949", "<v880 i1=\"1\" i2=\" \"><s6><d>100-01</d></s6><sa><d>Smit, Dzhon.</d></sa></v880><v949"), 0);
			string sVern = null;
			Assert.Equal("Smith, John, 1900-1980. ", rec.GetBriefListMainEntry(ref sVern));
			Assert.Equal("Smit, Dzhon. ", sVern);
		}

		[Fact]
		public void PrintsTheLabelOfARecordToAFile()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, 0);
			using (LabelEditView v = new LabelEditView(true))
			{
				v.PrintToFile = true;
				v.PrintFile = m_sFile;
				v.PromptForOptions = false;
				v.LabelFormat = Utility.LabelPrintFormat.SLB;
				v.PrintForm = Utility.LabelPrintForm.Sheet;
				Assert.True(rec.PrintLabel(v, "MAIN", "", "c.1", "", 1, null, "245"));
			}
			string sText = File.ReadAllText(m_sFile);
			Assert.Contains("PS3545", sText);
			Assert.Contains(".E6", sText);
			Assert.Contains("Smith, John", sText);
			Assert.Contains("MAIN c.1", sText);
		}

		[Fact]
		public void PrintsNoLabelForARecordWithoutCallNumber()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf.Replace("v050", "v051"), 0);
			using (LabelEditView v = new LabelEditView(true))
			{
				v.PrintToFile = true;
				v.PrintFile = m_sFile;
				Assert.False(rec.PrintLabel(v, "", "", "", "", 1, null, "245"));
			}
			Assert.False(File.Exists(m_sFile));
		}
	}

	internal static class RecordFields
	{
		// Tags of the record's fields in order.
		public static string[] Tags(this MarcRecord rec)
		{
			XmlDocument doc = new XmlDocument();
			rec.CreateXMLNodes();
			doc.LoadXml(rec.OuterXml);
			return doc.DocumentElement.ChildNodes.OfType<XmlElement>().Select(e => e.LocalName == "a" ? "000" : e.LocalName.Substring(1)).ToArray();
		}
	}
}
