/*
 * Loads batch-session results from a local database file through the ACE OLE DB provider and turns
 * them into an HTML report or a printout. The constructor fills a typed dataset with tblBatch and,
 * depending on the report type, either tblBatchSearch or tblBatchTran. It also stores a localized
 * title and an empty-report message. Display and PrintReport each wrap that dataset in an
 * XmlDataDocument and call SetParameters to append a Parameters element of criteria and labels.
 * Display then runs the XSL template and hands the HTML to BatchReportView, while PrintReport
 * passes the document and template path to PrintingDlg. The connection built by the constructor is
 * shared by the adapters and by GetSuccessSearchTermCount.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using DataLib;
using UtilityLib;

namespace Connex
{
	internal class BatchReport
	{
		private AppDesktop m_parent = null;
		/// <summary>
		/// Shared connection-string prefix without a data source. The constructor appends Data
		/// Source with the file path wrapped in single quotes.
		/// </summary>
		private const string m_sConnectInfo = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" + 
			"Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Engine Type=5;" + 
			"Provider=Microsoft.ACE.OLEDB.12.0;Jet OLEDB:System database=;" + 
			"Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;" + 
			"Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;" +
			"Jet OLEDB:Create System Database=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1;";
		/// <summary>
		/// Every Fill writes into this one typed dataset. Constraint checking is turned off in the
		/// constructor before any Fill runs.
		/// </summary>
		private Batch_Schema m_BatchSchema = new Batch_Schema();
  		private OleDbDataAdapter BatchData;
	    private OleDbCommand BatchDataSelectCommand;
		private OleDbDataAdapter BatchSearchData;
		private OleDbCommand BatchSearchSelectCommand;
		private OleDbDataAdapter BatchTranData;
		private OleDbCommand BatchTranSelectCommand;
		private OleDbConnection LocalFileConnection;
		/// <summary>
		/// Selects which detail table the constructor loads and which parameter set SetParameters
		/// writes. It stays undefined only if the caller passes undefined.
		/// </summary>
		private DataLib.Db.BatchReportType m_Type = DataLib.Db.BatchReportType.undefined;
		/// <summary>
		/// Relative path with a leading slash. It is appended directly to AppExePath to locate the
		/// XSL template.
		/// </summary>
		private const string m_sXSLFileDir = "/FileTemplates/BatchReport.xsl";
		private string m_sReportTitle = null;
		private string m_sLocalFilePath = null;
		/// <summary>
		/// Holds the type's localized "nothing to process" text after construction. Display
		/// overwrites it with the transformed HTML when the document has a root element.
		/// </summary>
		private string m_sReportHTML = null;

		/// <summary>
		/// Connection, commands and adapters are created only for a non-empty path. Otherwise the
		/// Fill calls are skipped and the dataset stays empty, but the title and message are still
		/// chosen by type. For a type with no matching case, the title and message stay null.
		/// </summary>
		public BatchReport(AppDesktop parent, DataLib.Db.BatchReportType type, string sLocalFilePath)
		{
			m_parent = parent;
			m_Type = type;
			m_sLocalFilePath = sLocalFilePath;
			// Turned off before any Fill, so loading tblBatch and only one detail table runs
			// without constraint checks.
			m_BatchSchema.EnforceConstraints = false;

			if (m_sLocalFilePath != null && m_sLocalFilePath != "")
			{
				LocalFileConnection = new OleDbConnection();
				// The path is quoted with apostrophes doubled by EscapeQuotes. For example,
				// C:\batch\it's.mdb becomes Data Source='C:\batch\it''s.mdb';.
				LocalFileConnection.ConnectionString = m_sConnectInfo + 
					"Data Source='" + EscapeQuotes(m_sLocalFilePath) + "';";
				BatchDataSelectCommand = new OleDbCommand();
				BatchDataSelectCommand.CommandText=
					"SELECT [Auth Exported], [Bib Exported], [Session Duration], [Session ID], [Start Time], Type " + 
					"FROM tblBatch";
				BatchDataSelectCommand.Connection = LocalFileConnection;
				BatchData = new OleDbDataAdapter();
				BatchData.SelectCommand = BatchDataSelectCommand;
				// Maps the adapter's default source name "Table" to tblBatch, so Fill fills the
				// typed table rather than adding a new one called "Table". Each column maps to the
				// same name.
				BatchData.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
						new System.Data.Common.DataTableMapping("Table", "tblBatch", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("Auth Exported", "Auth Exported"),
						new System.Data.Common.DataColumnMapping("Bib Exported", "Bib Exported"),
						new System.Data.Common.DataColumnMapping("Session Duration", "Session Duration"),
						new System.Data.Common.DataColumnMapping("Session ID", "Session ID"),
						new System.Data.Common.DataColumnMapping("Start Time", "Start Time"),
						new System.Data.Common.DataColumnMapping("Type", "Type")})});
				BatchSearchSelectCommand = new OleDbCommand();
				BatchSearchSelectCommand.CommandText= 
					"SELECT Error, ID, [VELTARIX Number], Result, [Search Key], Title, [Total Records] FROM tblBatchSearch";
				BatchSearchSelectCommand.Connection = LocalFileConnection;
				BatchSearchData = new OleDbDataAdapter();
				BatchSearchData.SelectCommand = BatchSearchSelectCommand;
				// Same mapping pattern, routing the search rows into the dataset's tblBatchSearch
				// table.
				BatchSearchData.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
							new System.Data.Common.DataTableMapping("Table", "tblBatchSearch", new System.Data.Common.DataColumnMapping[] {
							new System.Data.Common.DataColumnMapping("Error", "Error"),
							new System.Data.Common.DataColumnMapping("ID", "ID"),
							new System.Data.Common.DataColumnMapping("VELTARIX Number", "VELTARIX Number"),
							new System.Data.Common.DataColumnMapping("Result", "Result"),
							new System.Data.Common.DataColumnMapping("Search Key", "Search Key"),
							new System.Data.Common.DataColumnMapping("Title", "Title"),
							new System.Data.Common.DataColumnMapping("Total Records", "Total Records")})});
				BatchTranSelectCommand = new OleDbCommand();
				BatchTranSelectCommand.CommandText = 
					"SELECT [Control Number], Error, ID, [New ID], Result, Title, Transaction FROM tblBatchTran";
				BatchTranSelectCommand.Connection = LocalFileConnection;
				BatchTranData = new OleDbDataAdapter();
				BatchTranData.SelectCommand = BatchTranSelectCommand;
				// Same mapping pattern for tblBatchTran, which serves the Transaction, Export,
				// Labels and HoldingsByVELTARIXNum types.
				BatchTranData.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
							 new System.Data.Common.DataTableMapping("Table", "tblBatchTran", new System.Data.Common.DataColumnMapping[] {
							 new System.Data.Common.DataColumnMapping("Control Number", "Control Number"),
							 new System.Data.Common.DataColumnMapping("Error", "Error"),
							 new System.Data.Common.DataColumnMapping("ID", "ID"),
							 new System.Data.Common.DataColumnMapping("New ID", "New ID"),
							 new System.Data.Common.DataColumnMapping("Result", "Result"),
							 new System.Data.Common.DataColumnMapping("Title", "Title"),
							 new System.Data.Common.DataColumnMapping("Transaction", "Transaction")})});
			}

	        // The header table is loaded for every report type. An adapter's Fill opens and closes
	        // the connection itself when it is closed, so no explicit Open is needed here.
	        if (BatchData != null)
	            BatchData.Fill(m_BatchSchema);
			switch (type)
			{
				// Only the search report reads tblBatchSearch. No other case touches it.
				case DataLib.Db.BatchReportType.Search:
					if (BatchSearchData != null)
						BatchSearchData.Fill(m_BatchSchema);
					m_sReportTitle = AppDesktop.m_MessageResourceMgr.GetString("RptBatchSearchTitle", AppDesktop.m_ci);
					m_sReportHTML = AppDesktop.m_MessageResourceMgr.GetString("BatchNoSearchesToProcessMsg", AppDesktop.m_ci);
					break;
				case DataLib.Db.BatchReportType.Transaction:
					// Transaction, Export, Label and HoldingsByVELTARIXNum all load the same
					// tblBatchTran rows. They differ only in title, empty-report text and the
					// criteria sent by SetParameters.
					if (BatchTranData != null)
						BatchTranData.Fill(m_BatchSchema);
					m_sReportTitle = AppDesktop.m_MessageResourceMgr.GetString("RptBatchTranTitle", AppDesktop.m_ci);
					m_sReportHTML = AppDesktop.m_MessageResourceMgr.GetString("BatchNoTransactionsToProcessMsg", AppDesktop.m_ci);
					break;
				case DataLib.Db.BatchReportType.Export:
					if (BatchTranData != null)
						BatchTranData.Fill(m_BatchSchema);
					m_sReportTitle = AppDesktop.m_MessageResourceMgr.GetString("RptBatchExportTitle", AppDesktop.m_ci);
					m_sReportHTML = AppDesktop.m_MessageResourceMgr.GetString("BatchNoExportsToProcessMsg", AppDesktop.m_ci);
					break;
				case DataLib.Db.BatchReportType.Labels:
					if (BatchTranData != null)
						BatchTranData.Fill(m_BatchSchema);
					m_sReportTitle = AppDesktop.m_MessageResourceMgr.GetString("RptBatchLabelTitle", AppDesktop.m_ci);
					m_sReportHTML = AppDesktop.m_MessageResourceMgr.GetString("BatchNoLabelsToProcessMsg", AppDesktop.m_ci);
					break;
				case DataLib.Db.BatchReportType.HoldingsByVELTARIXNum:
					if (BatchTranData != null)
						BatchTranData.Fill(m_BatchSchema);
					m_sReportTitle = AppDesktop.m_MessageResourceMgr.GetString("RptBatchHoldingsByVELTARIXNumTitle", AppDesktop.m_ci);
					m_sReportHTML = AppDesktop.m_MessageResourceMgr.GetString("BatchNoHoldingsByVELTARIXNumToProcessMsg", AppDesktop.m_ci);
					break;
			}
		}


		/// <summary>
		/// Appends a Parameters element that the XSL template reads beside the dataset rows. It
		/// does nothing unless a local path is set and the document has a root element. Each type
		/// writes a TypeCriterion letter (S, T, E, L or H) plus its own localized labels. A common
		/// tail of title, file name, labels, font and empty-report text is added for every type.
		/// </summary>
		private void SetParameters(XmlDataDocument doc)
		{
			if (m_sLocalFilePath != null && m_sLocalFilePath != "" &&
				doc != null && doc.DocumentElement != null)
			{
				// Every parameter element is created with the root's namespace URI, so it sits in
				// the same namespace as the dataset's own elements.
				string sNamespaceURI = doc.DocumentElement.NamespaceURI;
				XmlElement parmElem = doc.CreateElement("Parameters", sNamespaceURI);
				XmlElement e = null;

				// A type with no case here, such as undefined, still gets the common tail added
				// after the switch.
				switch (m_Type)
				{
					case DataLib.Db.BatchReportType.Search:
						e = doc.CreateElement("TypeCriterion", sNamespaceURI);
						e.InnerText = "S";
						parmElem.AppendChild(e);
						// MaxSearches is written only when the parent and its options exist.
						// Otherwise the element is left out entirely.
						if (m_parent != null && m_parent.m_Options != null)
						{
							e = doc.CreateElement("MaxSearches", sNamespaceURI);
							e.InnerText = m_parent.m_Options.BatchMaxSearches.ToString();
							parmElem.AppendChild(e);
						}
						e = doc.CreateElement("SuccessSearchCount", sNamespaceURI);
						// This runs a separate query on the shared connection. It happens on each
						// Display or PrintReport call, so the count reflects the file at that
						// moment.
						e.InnerText = GetSuccessSearchTermCount().ToString();
						parmElem.AppendChild(e);
						e = doc.CreateElement("SessionIDLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSessionIDLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("DurationLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptDurationLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("BibExportsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptBibExportsLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("AuthExportsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptAuthExportsLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SearchKeyLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSearchKeyLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TotalLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTotalLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("LocalFileNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptLocalFileNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ControlNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptControlNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TitleLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTitleLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SuccessGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSuccessGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TooManyGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTooManyGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("NotProcessedGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptNotProcessedGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("NoHitsGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptNoHitsGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("MaxSearchesLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptMaxSearchesLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
					break;
					// Transaction reports carry labels for each per-record action heading as well
					// as the mismatch and validation-error groups.
					case DataLib.Db.BatchReportType.Transaction:
						e = doc.CreateElement("TypeCriterion", sNamespaceURI);
						e.InnerText = "T";
						parmElem.AppendChild(e);
						e = doc.CreateElement("SessionIDLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSessionIDLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("DurationLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptDurationLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("BibExportsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptBibExportsLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("AuthExportsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptAuthExportsLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("LocalFileNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptLocalFileNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ControlNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptControlNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TitleLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTitleLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TransactionLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTransactionLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("NewLocalFileNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptNewLocalFileNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SuccessGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSuccessTranGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("MisMatchGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptMismatchGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("NotProcessedGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptNotProcessedGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ValErrorGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptValErrorGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ValidateLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingValidate", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("UpdateHoldingsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingUpdateHoldings", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ProduceLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingProduce", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ReplaceLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingReplace", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("DeleteHoldingsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingDelHoldings", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("AddLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingAdd", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SubmitLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("ListHeadingSubmit", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ExportLabel", sNamespaceURI);
						// Enum ToString yields the member name (for example "Export"), not
						// localized text. ExportLabel and LabelLabel therefore hold the
						// FinalActions names themselves.
						e.InnerText = UtilityLib.Utility.FinalActions.Export.ToString();
						parmElem.AppendChild(e);
						e = doc.CreateElement("LabelLabel", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Label.ToString();
						parmElem.AppendChild(e);
						break;
					// Export adds a TranCriterion holding the FinalActions.Export name alongside
					// TypeCriterion "E". This is the only difference from the Labels case apart
					// from the letter.
					case DataLib.Db.BatchReportType.Export:
						e = doc.CreateElement("TranCriterion", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Export.ToString();
						parmElem.AppendChild(e);
						e = doc.CreateElement("TypeCriterion", sNamespaceURI);
						e.InnerText = "E";
						parmElem.AppendChild(e);
						e = doc.CreateElement("LocalFileNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptLocalFileNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ControlNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptControlNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TitleLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTitleLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SuccessGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSuccessTranGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("NotProcessedGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptNotProcessedGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ExportLabel", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Export.ToString();
						parmElem.AppendChild(e);
						e = doc.CreateElement("LabelLabel", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Label.ToString();
						parmElem.AppendChild(e);
						break;
					// Labels mirrors Export but uses the FinalActions.Label name and TypeCriterion
					// "L".
					case DataLib.Db.BatchReportType.Labels:
						e = doc.CreateElement("TranCriterion", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Label.ToString();
						parmElem.AppendChild(e);
						e = doc.CreateElement("TypeCriterion", sNamespaceURI);
						e.InnerText = "L";
						parmElem.AppendChild(e);
						e = doc.CreateElement("LocalFileNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptLocalFileNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ControlNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptControlNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TitleLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTitleLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SuccessGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSuccessTranGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("NotProcessedGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptNotProcessedGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ExportLabel", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Export.ToString();
						parmElem.AppendChild(e);
						e = doc.CreateElement("LabelLabel", sNamespaceURI);
						e.InnerText = UtilityLib.Utility.FinalActions.Label.ToString();
						parmElem.AppendChild(e);
						break;
					// Holdings reports omit the local file number label and the not-processed
					// group that the other transaction-based types include.
					case DataLib.Db.BatchReportType.HoldingsByVELTARIXNum:
						e = doc.CreateElement("TypeCriterion", sNamespaceURI);
						e.InnerText = "H";
						parmElem.AppendChild(e);
						e = doc.CreateElement("SessionIDLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSessionIDLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("DurationLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptDurationLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("BibExportsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptBibExportsLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("AuthExportsLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptAuthExportsLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ControlNumLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptControlNumLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TitleLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTitleLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("TransactionLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptTransactionLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorLabel", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorLabel", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("SuccessGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptSuccessTranGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						e = doc.CreateElement("ErrorGroup", sNamespaceURI);
						e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptErrorGroup", AppDesktop.m_ci);
						parmElem.AppendChild(e);
						break;
				}
				// The common tail below is appended for every type, including one that matched no
				// case.
				e = doc.CreateElement("ReportTitle", sNamespaceURI);
				e.InnerText = m_sReportTitle;
				parmElem.AppendChild(e);
				e = doc.CreateElement("LocalFileName", sNamespaceURI);
				// LocalFileName holds the full path exactly as passed to the constructor.
				e.InnerText = m_sLocalFilePath;
				parmElem.AppendChild(e);
				e = doc.CreateElement("LocalFileLabel", sNamespaceURI);
				e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptLocalFileLabel", AppDesktop.m_ci);
				parmElem.AppendChild(e);
				e = doc.CreateElement("StartTimeLabel", sNamespaceURI);
				e.InnerText = AppDesktop.m_MessageResourceMgr.GetString("RptStartTimeLabel", AppDesktop.m_ci);
				parmElem.AppendChild(e);
				e = doc.CreateElement("FontName", sNamespaceURI);
				e.InnerText = m_parent.m_Options.RecFontName;
				parmElem.AppendChild(e);
				e = doc.CreateElement("NoReport", sNamespaceURI);
				// NoReport carries m_sReportHTML, which the constructor set to the type's
				// empty-report message.
				e.InnerText = m_sReportHTML;
				parmElem.AppendChild(e);

				// Parameters becomes the last child of the root, after the dataset's table
				// elements.
				doc.DocumentElement.AppendChild(parmElem);
			}
		}


		/// <summary>
		/// Does nothing without a parent. SetParameters must run before the transform because the
		/// template reads the Parameters element.
		/// </summary>
		internal void Display()
		{
			if (m_parent != null)
			{
				XmlDataDocument doc = new XmlDataDocument(m_BatchSchema);

				// With no root element, the transform is skipped and the view receives the stored
				// empty-report message unchanged.
				if (doc != null && doc.DocumentElement != null)
				{
					SetParameters(doc);

					// The resolver is used both to load the template and during the transform,
					// with the process's default credentials.
					XmlUrlResolver resolver = new XmlUrlResolver();
					resolver.Credentials = CredentialCache.DefaultCredentials;
					XslTransform xslt = new XslTransform();

					string sXSLFileNamePath = m_parent.AppExePath + m_sXSLFileDir;
					xslt.Load(sXSLFileNamePath, resolver);

					MemoryStream writer = new MemoryStream();
					// The output goes into memory and is then decoded as UTF-8, so it comes out
					// right only if the template emits UTF-8.
					xslt.Transform(doc, null, writer, resolver);
					// MemoryStream.ToArray still returns the written bytes after Close, so closing
					// first is harmless.
					writer.Close();
					UTF8Encoding u = new UTF8Encoding();
					m_sReportHTML = u.GetString(writer.ToArray());
				}

				// The view receives either the transformed HTML or the empty-report message, along
				// with the type, path and title.
				BatchReportView form = new BatchReportView(m_parent, m_Type, m_sLocalFilePath, m_sReportHTML, m_sReportTitle);
				form.Show();
			}
		}


		internal DataLib.Db.BatchReportType Type
		{
			get
			{
				return m_Type;
			}
		}


		internal string LocalFilePath
		{
			get
			{
				return m_sLocalFilePath;
			}
		}

		
		/// <summary>
		/// Builds the same document as Display, but the XSL file path goes to PrintingDlg instead
		/// of being transformed here. Nothing is printed without a parent or a root element.
		/// </summary>
		internal void PrintReport()
		{
			if (m_parent != null)
			{
				XmlDataDocument doc = new XmlDataDocument(m_BatchSchema);

				if (doc != null && doc.DocumentElement != null)
				{
					SetParameters(doc);

					PrintingDlg dlg = new PrintingDlg();
					string sXSLFileNamePath = m_parent.AppExePath + m_sXSLFileDir;
					dlg.Print(doc, sXSLFileNamePath, false);
				}
			}
		}


		/// <summary>
		/// Doubles every apostrophe so the text can sit inside a single-quoted connection-string
		/// value. For example, a'b becomes a''b. Null or empty input returns null, not an empty
		/// string.
		/// </summary>
		internal static string EscapeQuotes(string sText)
		{
			string sTempText = null;

			if (sText != null && sText != "")
			{
				for (int i=0; i<sText.Length; i++)
				{
					// The extra apostrophe is added before the original one, producing the doubled
					// pair.
					if (sText[i] == '\'')
						sTempText += "'";
					sTempText += sText[i].ToString();
				}
			}

			return sTempText;
		}


		/// <summary>
		/// Sets the path to an empty string, so no connection, adapters or fills are created and
		/// the dataset stays empty. The title and message stay null, and SetParameters adds nothing
		/// for a report built this way.
		/// </summary>
		public BatchReport(AppDesktop parent, DataLib.Db.BatchReportType type,
			DataLib.Db.BatchReportInfo batchReportInfo, DataLib.Db.BatchTranReportInfo[] aBTRInfo)
		{
			m_parent = parent;
			m_Type = type;
			m_sLocalFilePath = "";
		}


		/// <summary>
		/// Counts distinct Search Key values among tblBatchSearch rows whose Result equals 0 by
		/// stepping through the reader. For example, rows (A,0), (A,0), (B,0) and (C,1) give 2. It
		/// returns 0 when no connection exists.
		/// </summary>
		private int GetSuccessSearchTermCount()
		{
			int i = 0;
			OleDbDataReader oleDbResultSet = null;

			if (LocalFileConnection == null)
				return i;

			try
			{
				// Unlike an adapter's Fill, ExecuteReader needs the connection opened explicitly.
				// The finally block closes it again.
				LocalFileConnection.Open();
				string strSqlCmd = "SELECT DISTINCT [Search Key] FROM tblBatchSearch WHERE [Result] = 0";
				OleDbCommand oleDbCommand = new OleDbCommand();
				oleDbCommand.Connection = LocalFileConnection;
				oleDbCommand.CommandText = strSqlCmd;
				oleDbResultSet = oleDbCommand.ExecuteReader();

				if (oleDbResultSet != null && oleDbResultSet.HasRows)
				{
					// Each Read advances one distinct key, so the loop count equals the number of
					// rows returned.
					while (oleDbResultSet.Read())
						i++;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// The reader must be closed before the connection. Closing a connection that never
				// opened raises no error, so this also runs after a failed Open.
				if (oleDbResultSet != null)
					oleDbResultSet.Close();
				LocalFileConnection.Close();
			}

			return i;
		}
	}
}
