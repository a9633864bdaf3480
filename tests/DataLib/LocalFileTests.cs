using System;
using System.IO;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.DataLibTests
{
	// DataLib: local save files (templates copied, Jet SQL run by the SQLite stand-in stubs/jet).
	public class LocalFileTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "dl" + Guid.NewGuid().ToString("N"));
		readonly string m_sAppPath = AppDomain.CurrentDomain.BaseDirectory;

		public LocalFileTests() { Directory.CreateDirectory(m_sDir); }
		public void Dispose() { Directory.Delete(m_sDir, true); }

		static BibLocalRecord Bib(string title, string xml)
		{
			BibLocalRecord rec = new BibLocalRecord(0, xml);
			rec.Title = title;
			rec.m_sTitleWordList = title;
			rec.ControlNumber = "12345";
			rec.m_sWorkflowStatus = Utility.WorkflowStatus.eInProcess.ToString();
			rec.m_sValidateStatus = Utility.ActionsStatus.eReady.ToString();
			return rec;
		}

		static LocalQuery Query(string sCommand, Db.Type type)
		{
			LocalQuery query = new LocalQuery();
			query.InitializeFromCommandLine(sCommand, type);
			return query;
		}

		[Fact]
		public void BibFile_SaveSearchReadDelete()
		{
			string sPath = Path.Combine(m_sDir, "bib.db");
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, true, false));
			// a record longer than one 65000-character chunk comes back whole
			string sXml = "<cdfrec>" + new string('x', 70000) + "</cdfrec>";
			int n1, n2;
			Assert.Equal(Db.Status.SUCCESS, file.Save(Bib("History of Ohio", sXml), out n1));
			Assert.Equal(Db.Status.SUCCESS, file.Save(Bib("Birds of Ohio", "<cdfrec>2</cdfrec>"), out n2));
			Assert.Equal(2, file.RecordCount);

			int nHits; HitList list; object record;
			Assert.Equal(Db.Status.SUCCESS, file.Search(Query("ti:ohio", Db.Type.localBib), out nHits, out list, out record));
			Assert.Equal(2, nHits);
			Assert.Equal(Db.Status.SUCCESS, file.Search(Query("ti:history and ws:inprocess", Db.Type.localBib), out nHits, out list, out record));
			BibLocalRecord found = Assert.IsType<BibLocalRecord>(record);
			Assert.Equal(n1, found.ID);
			Assert.Equal(sXml, found.RecordXML);
			Assert.Equal("History of Ohio", found.Title);

			Assert.Equal(Db.Status.SUCCESS, file.Delete(n1));
			Assert.Equal(Db.Status.NOHITS, file.Search(Query("ti:history", Db.Type.localBib), out nHits, out list, out record));
			file.Close();
		}

		// a title word list longer than one index row: the word that starts the second row is found too
		[Fact]
		public void BibFile_LongTitleWordListIndexesEveryWord()
		{
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(Path.Combine(m_sDir, "long.db"), true, false));
			BibLocalRecord rec = Bib("Birds", "<cdfrec>1</cdfrec>");
			string[] asWords = new string[40];
			for (int i = 0; i < asWords.Length; i++)
				asWords[i] = "bird" + (i + 1).ToString("00");
			rec.m_sTitleWordList = string.Join(" ", asWords);
			int nID;
			Assert.Equal(Db.Status.SUCCESS, file.Save(rec, out nID));

			int nHits; HitList list; object record;
			Assert.Equal(Db.Status.SUCCESS, file.Search(Query("ti:bird36 bird37 bird40", Db.Type.localBib), out nHits, out list, out record));
			file.Close();
		}

		// a one-term query with no operator list is searched, and its command line is built
		[Fact]
		public void BibFile_OneTermWithoutOperatorsIsSearched()
		{
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(Path.Combine(m_sDir, "one.db"), true, false));
			int nID;
			Assert.Equal(Db.Status.SUCCESS, file.Save(Bib("Birds of Ohio", "<cdfrec>1</cdfrec>"), out nID));

			LocalQuery query = new LocalQuery();
			query.Initialize(new[] { "ti" }, new[] { "ohio" }, null, null);
			int nHits; HitList list; object record;
			Assert.Equal(Db.Status.SUCCESS, file.Search(query, out nHits, out list, out record));
			Assert.Equal(1, nHits);
			Assert.Equal("ti:ohio ", query.CommandLine);
			file.Close();
		}

		[Fact]
		public void AuthFile_SaveSearchReadDelete()
		{
			string sPath = Path.Combine(m_sDir, "auth.db");
			AuthLocalFile file = new AuthLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, true, false));
			AuthLocalRecord rec = new AuthLocalRecord(0, "<cdfrec>auth</cdfrec>");
			rec.Heading = "Twain, Mark";
			rec.m_sHeadingWordList = "Twain Mark";
			rec.m_sWorkflowStatus = Utility.WorkflowStatus.eNew.ToString();
			int nID;
			Assert.Equal(Db.Status.SUCCESS, file.Save(rec, out nID));

			int nHits; HitList list; object record;
			Assert.Equal(Db.Status.SUCCESS, file.Search(Query("he:twain", Db.Type.localAuth), out nHits, out list, out record));
			Assert.Equal("<cdfrec>auth</cdfrec>", Assert.IsType<AuthLocalRecord>(record).RecordXML);
			Assert.Equal(Db.Status.SUCCESS, file.Delete(nID));
			Assert.Equal(0, file.RecordCount);
			file.Close();
		}

		[Fact]
		public void ConstantDataFile_SaveSearchDefaultDelete()
		{
			string sPath = Path.Combine(m_sDir, "cd.db");
			BibCDLocalFile file = new BibCDLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, true, false));
			LocalCDRecord rec = new LocalCDRecord(0, "<cdfrec>cd</cdfrec>");
			rec.Name = "Ebooks default";
			int nID;
			Assert.Equal(Db.Status.SUCCESS, file.Save(rec, out nID));
			Assert.Equal(Db.Status.SUCCESS, file.SetDefaultCDInfo("Ebooks default", 2));
			object record;
			Assert.Equal(Db.Status.SUCCESS, file.GetCDRecord("Ebooks default", out record));
			Assert.Equal("<cdfrec>cd</cdfrec>", Assert.IsType<LocalCDRecord>(record).RecordXML);

			// a second constant data record of the same name is refused
			LocalCDRecord twin = new LocalCDRecord(0, "<cdfrec>cd2</cdfrec>");
			twin.Name = "Ebooks default";
			int nTwin;
			Assert.Equal(Db.Status.BADCDNAME, file.Save(twin, out nTwin));
			// the default constant data record cannot be deleted
			Assert.Equal(Db.Status.CANNOTDELETEDEFAULTCD, file.Delete(nID));
			file.Close();
		}

		[Fact]
		public void Compact_KeepsRecords()
		{
			string sPath = Path.Combine(m_sDir, "compact.db");
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, true, false));
			int nID;
			for (int i = 0; i < 20; i++)
				file.Save(Bib("Title " + i, "<cdfrec>" + new string('y', 20000) + "</cdfrec>"), out nID);
			for (int i = 1; i < 20; i++)
				file.Delete(i);
			file.Close();
			long lBefore = new FileInfo(sPath).Length;

			Assert.Equal(Db.Status.SUCCESS, LocalFileBase.Compact(sPath));
			Assert.True(new FileInfo(sPath).Length < lBefore);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, false, false));
			Assert.Equal(1, file.RecordCount);
			file.Close();
		}

		// a doubled apostrophe that falls on the chunk boundary is saved and read back whole
		[Fact]
		public void BibFile_ApostropheAtChunkBoundaryIsSaved()
		{
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(Path.Combine(m_sDir, "quote.db"), true, false));
			string sXml = "<cdfrec>" + new string('x', 64990) + "O'Brien</cdfrec>";
			int nID;
			Assert.Equal(Db.Status.SUCCESS, file.Save(Bib("Irish tales", sXml), out nID));
			int nHits; HitList list; object record;
			Assert.Equal(Db.Status.SUCCESS, file.Search(Query("ti:irish", Db.Type.localBib), out nHits, out list, out record));
			Assert.Equal(sXml, Assert.IsType<BibLocalRecord>(record).RecordXML);
			file.Close();
		}

		[Fact]
		public void Compact_PathWithApostrophe()
		{
			string sPath = Path.Combine(m_sDir, "o'brien.db");
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, true, false));
			int nID;
			file.Save(Bib("Birds", "<cdfrec>1</cdfrec>"), out nID);
			file.Close();

			Assert.Equal(Db.Status.SUCCESS, LocalFileBase.Compact(sPath));
			Assert.Equal(new[] { sPath }, Directory.GetFiles(m_sDir));
		}

		// the list row's title and name columns are read through the list's own column indexes
		[Fact]
		public void ZENDATRAList_TitleAndNameColumns()
		{
			BibZENDATRALocalFile file = new BibZENDATRALocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(Path.Combine(m_sDir, "zen.db"), true, false));
			for (int i = 0; i < 2; i++)
			{
				BibZENDATRALocalRecord rec = new BibZENDATRALocalRecord(0, "<cdfrec>1</cdfrec>");
				rec.Title = rec.m_sTitleWordList = "Birds of Ohio";
				rec.Name = "Audubon";
				rec.m_sWorkflowStatus = Utility.WorkflowStatus.eInProcess.ToString();
				int nID;
				Assert.Equal(Db.Status.SUCCESS, file.Save(rec, out nID));
			}
			int nHits; HitList list; object record;
			Assert.Equal(Db.Status.SUCCESS, file.Search(Query("ti:ohio", Db.Type.localBibZENDATRA), out nHits, out list, out record));
			System.Collections.Specialized.StringCollection row = (System.Collections.Specialized.StringCollection)list.Data[0];
			Assert.Contains("Birds of Ohio", row[(int)BibZENDATRALocalFileList.ListDataItems.eTitle]);
			Assert.Contains("Audubon", row[(int)BibZENDATRALocalFileList.ListDataItems.eName]);
			file.Close();
		}

		[Fact]
		public void Statistics_CountByStatus()
		{
			string sPath = Path.Combine(m_sDir, "stat.db");
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.SUCCESS, file.Open(sPath, true, false));
			int n1, n2;
			file.Save(Bib("One", "<cdfrec>1</cdfrec>"), out n1);
			file.Save(Bib("Two", "<cdfrec>2</cdfrec>"), out n2);
			Assert.Equal(Db.Status.SUCCESS, file.SaveWorkflowStatus(n2, Utility.WorkflowStatus.eCompleted));
			Assert.Equal(Db.Status.SUCCESS, file.SaveActionStatus(n2, Utility.FinalActions.Validate, Utility.ActionsStatus.eFailed));

			ConnexionUISchema.byStatusSingle[] bySingle;
			Db.byStatusDouble[] byDouble;
			Assert.Equal(Db.Status.SUCCESS, file.GetStatistics(out bySingle, out byDouble));
			ConnexionUISchema.byStatusSingle workflow = bySingle[0];
			Assert.Equal("1", workflow.statusListSingle[0].byStatusSingleNum);	// Completed
			Assert.Equal("1", workflow.statusListSingle[1].byStatusSingleNum);	// Inprocess
			Db.byStatusDouble validate = Array.Find(byDouble, d => d.action == Utility.FinalActions.Validate);
			Assert.Equal(1, validate.failedNum);
			Assert.Equal(1, validate.readyNum);
			file.Close();
		}

		[Fact]
		public void Open_FileOfAnotherTypeIsRefused()
		{
			string sPath = Path.Combine(m_sDir, "auth2.db");
			LocalFile.Create(LocalFileBase.Type.Auth, m_sAppPath, sPath);
			BibLocalFile file = new BibLocalFile(m_sAppPath, 0);
			Assert.Equal(Db.Status.INVALIDDATABASE, file.Open(sPath, false, false));
			Assert.Null(file.FileName);
		}
	}
}
