using System;
using System.IO;
using CatRecordLib;
using Connex;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.LocalJobs
{
	// Local save-file records as the Action menu, the list actions and the batch reports treat them.
	public partial class MoreLocalJobsTests
	{
		// Action > Export of rows read back from the local save file (the list export asks the states table of each row, as
		// the editor's menu does): a record from WorldCat may be exported, a saved workform only with Allow workform export
		[Fact]
		public void LocalRecords_ExportAllowedByTheStatesTable()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "Exp.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				string sWorldCat = LocalFileTests.Cdf.Replace("<c008>", "<c001>ocm00001005</c001><c008>");
				Assert.True(app.m_LocalDbUI.SaveRecord(app.m_RecordManager.ConvertRecord(sWorldCat, 0), false) > 0);
				Assert.True(app.m_LocalDbUI.SaveRecord(app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf, 0), false) > 0);

				HitList hits;
				Assert.Equal(2, app.m_LocalDbUI.m_LocalDBBib.Search(null, null, null, null, false, out hits));
				CatRecordLib.CatRecord fromWorldCat, workform;
				Assert.Equal(1, app.m_LocalDbUI.GetItem(hits, 1, false, out fromWorldCat));
				Assert.Equal(1, app.m_LocalDbUI.GetItem(hits, 2, false, out workform));
				MenuUpdateHandlers handlers = new MenuUpdateHandlers();
				handlers.appDesktop = app;
				handlers.recordManager = app.m_RecordManager;
				Assert.True(handlers.EnableAction(StatesTable.ActionLabels.eExport, fromWorldCat));
				Assert.False(handlers.EnableAction(StatesTable.ActionLabels.eExport, workform));
				app.m_Options.AllowWorkformExport = true;
				Assert.True(handlers.EnableAction(StatesTable.ActionLabels.eExport, workform));
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
		// a record of the local MCS file (MCS Cataloging > Search Local File) open in its window: Action > Delete Record and
		// Export are on, as the menu getters allow local MCS records beside the states table
		[Fact]
		public void LocalMcsRecord_DeleteAndExportOn()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf, 0);
				rec.DatabaseID = Db.Type.localBibMCS;
				app.m_RecordManager.AddRecord(rec);
				MenuUpdateHandlers handlers = new MenuUpdateHandlers();
				handlers.appDesktop = app;
				handlers.recordManager = app.m_RecordManager;
				Assert.True(handlers.GetMenuEnableState("ActionDeleteRecordMenu"));
				Assert.True(handlers.GetMenuEnableState("ActionExportMenu"));
				app.Dispose();
			});
		}
		// File > Print Labels in batch mode marks the local record Batch Ready; Process Batch's label run searches the
		// file's Label column for Ready (as BatchProcessActions.ProcessLabels asks) and finds it
		[Fact]
		public void BatchLabelPrint_MarkedRecordFoundByTheBatchSearch()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "Lbl.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf, 0);
				rec.LabelStatus = Utility.ActionsStatus.eBatchReady;
				Assert.True(app.m_LocalDbUI.SaveRecord(rec, false) > 0);

				HitList hits;
				Assert.Equal(1, app.m_LocalDbUI.m_LocalDBBib.Search(new[] { BibLocalFile.m_SearchIndexList.@as.ToString() },
					new[] { Utility.actionStatusEnum.LabelReady.ToString() }, new string[0], null, false, out hits));
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// Batch > View Reports > Export Report after an export run and a holdings run: the report lists the export run's
		// rows only (the stylesheet reads the report's criterion; it listed every session and transaction)
		[Fact]
		public void BatchExportReportListsItsOwnRows()
		{
			string sHtml = BatchReportHtml("Rpt.bib.db", Db.BatchReportType.Export,
				new Db.BatchTranReportInfo { nSavefileNum = 1, sControlNum = "1005", sTitle = "Exported title",
					Transaction = Utility.FinalActions.Export, Result = Db.BatchTranResult.SUCCESS, sError = "" },
				new Db.BatchTranReportInfo { nSavefileNum = 0, sControlNum = "1001", sTitle = "Holdings title",
					Transaction = Utility.FinalActions.UpdateHoldings, Result = Db.BatchTranResult.SUCCESS, sError = "" });
			Assert.Contains("Exported title", sHtml);
			Assert.DoesNotContain("Holdings title", sHtml);
		}

		// Batch > View Reports > Holdings By VELTARIX Number Report beside a record-action run's "nothing to report" row
		// (NotSet, written with ID 0 as the holdings rows are): the report lists its holdings rows only
		[Fact]
		public void BatchHoldingsReportListsItsOwnRows()
		{
			string sHtml = BatchReportHtml("Hold.bib.db", Db.BatchReportType.HoldingsByVELTARIXNum,
				new Db.BatchTranReportInfo { nSavefileNum = 0, sControlNum = "1001", sTitle = "Holdings title",
					Transaction = Utility.FinalActions.UpdateHoldings, Result = Db.BatchTranResult.SUCCESS, sError = "" },
				new Db.BatchTranReportInfo { sControlNum = " ", sTitle = "",
					Transaction = Utility.FinalActions.NotSet, Result = Db.BatchTranResult.ERROR, sError = "Nothing to act on" });
			Assert.Contains("Holdings title", sHtml);
			Assert.DoesNotContain("Nothing to act on", sHtml);
		}

		// The page of a batch report shown over a new local file that holds these report rows
		private string BatchReportHtml(string sFileName, Db.BatchReportType eType, params Db.BatchTranReportInfo[] rows)
		{
			string sHtml = null;
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.IsMdiContainer = true;
				string sFile = Path.Combine(m_sDir, sFileName);
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				foreach (Db.BatchTranReportInfo row in rows)
				{
					app.m_LocalDbUI.m_LocalDBBib.m_LocalFile.SaveBatchTranReportInfo(row);
				}
				app.m_LocalDbUI.CloseAllLocalDbs();

				new BatchReport(app, eType, sFile).Display();
				sHtml = (string)typeof(global::UtilityLib.BrowserView).GetField("m_sHTML",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(app.MdiChildren[0]);
				app.Dispose();
			});
			return sHtml;
		}
	}
}
