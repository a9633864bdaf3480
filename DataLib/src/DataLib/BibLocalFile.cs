/*
 * Keeps bibliographic records and their per-record workflow data in a local OLE DB database, using
 * the connection m_LocalDbConnection inherited from LocalFile. The status setters, batch option
 * getters and setters, and the upload and export methods each build SQL text and run it on that
 * connection, often inside a local transaction. They report the outcome as a Db.Status instead of
 * throwing, and log exceptions through LocalFileBase.LogError. Searching is split in two:
 * GetSearchSubquery either returns a WHERE fragment over tblSaveFile alias A or stores a
 * keyword-table query in m_aTablesList, and GetSortOrder supplies the ORDER BY. SaveRecord and
 * SaveIndexData work on a command prepared by their caller, and UpdateVersion carries an older
 * schema forward step by step. Every method that opens its own command expects the connection to
 * be open already and returns BADCONNECTION otherwise.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Web.Services.Protocols;


using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	/// <summary>
	/// Bib-specific local file: the base is constructed with LocalFileBase.Type.Bib, and this class
	/// supplies the tblSaveFile columns, keyword indexes, search fragments, sort orders and schema
	/// upgrades for that type.
	/// </summary>
	public class BibLocalFile : LocalFile
	{
#region member var
		/// <summary>
		/// Keyword index tables passed to GetKeywordTableQuery by GetSearchSubquery. SaveIndexData
		/// clears these same tables by literal name, so a renamed table must be changed in both
		/// places.
		/// </summary>
		internal const string m_sTitleTable = "tblTitleIndex";
		internal const string m_sNameTable = "tblNameIndex";
		internal const string m_sCtrlNumTable = "tblCtrlNumIndex";
		internal const string m_sHoldCodeTable = "tblHoldCodeIndex";
		internal const string m_sStandardNumTable = "tblStandardNumIndex";

		// the order must be matched with the order of m_DisplayIndexList!!!
		internal enum BibIndexes {SaveFile = 0, Title, Name, CtrlNum, HoldCode, StandardNum, Count}

				// the order must be matched with the order of GetSearchSubquery()!!!
				// CAUTION: This should be in the public area.
		public enum m_SearchIndexList {sf = 0, an, ti, nm, sn, cd, ms, ws, @as, ss, ft, lb, hl, dt};
		/// <summary>
		/// Display labels that GetSearchSubquery accepts as index names alongside the two-letter
		/// codes. Its case labels must spell each entry exactly as written here, or that label
		/// stops matching.
		/// </summary>
		static internal string[] m_DisplayIndexList = new String[] {
				"Save File Number", "VELTARIX Control Number", "Title", "Name", "Standard Number", "Holding Library Code", "My Status", "Workflow Status", 
				"Action Status", "Source Status", "Format", "Library", "Held"
				};
#endregion

		/// <summary>
		/// m_sDefaultQuery is the base SELECT over tblSaveFile as alias A. The subqueries and ORDER
		/// BY clauses built in this class refer to that alias, so the alias must not change.
		/// </summary>
		public BibLocalFile(String sAppPath, Int32 nLocalFileMaxRecordID) : base(sAppPath, LocalFileBase.Type.Bib)
		{
			//NOTES: If additional columns are added to tblSaveFile and need to be querried, modify the queries below.
			m_sDefaultQuery = "SELECT DISTINCT A.[ID], A.[Control Number], A.[Title], A.[Name], A.[Title Other Lang], A.[Name Other Lang], "
				+ "A.[Date/Time Added], A.[Held], A.[Holdings Count], A.[Holding Library Code], A.[Format], A.[Library], A.[Workflow Status], "
				+ "A.[Source Status], A.[Delete Holdings], A.[Export], A.[Label], A.[Produce], A.[Update Holdings], A.[Validate], A.[Submit], "
				+ "A.[My Status], A.[Language], A.[Import Value], A.[Submit InstCode], A.[Replace], A.[Inst Symbol], A.[Record Date], "
				+ "A.[Call Number], A.[Held Locally], A.[Has IRs], A.[Total IR Count], A.[Library IR Count], A.[Date/Time Resaved], "
				+ "A.[CatL], A.[Held in GLIMIR Cluster], A.[Holdings in GLIMIR Cluster], A.[GLIMIR Cluster Count], A.[GLIMIR ManifestationID] "
				+ "FROM tblSaveFile AS A";
			// One slot per BibIndexes member before Count, six in all. GetSearchSubquery checks
			// this exact length before it writes into the Title, Name, CtrlNum, HoldCode or
			// StandardNum slot.
			m_aTablesList = new String[(Int32)BibIndexes.Count];
			// Only a positive value overrides m_nMaxRecordID; zero or a negative value keeps
			// whatever the base constructor set.
			if(nLocalFileMaxRecordID > 0)
				m_nMaxRecordID = nLocalFileMaxRecordID;
		}



#region Save Status
		// All these functions returns Db.Status

		public override Db.Status SaveAllStatuses(Int32 nSaveFileNum, Utility.ActionsStatus[] actionStatuses, Utility.WorkflowStatus wfStatus,
			String sMyStatus, String sInstCodesForSubmit)
		{
			// Writes all eight action statuses, the workflow status, My Status with its keyword
			// form and the submit institution codes to one tblSaveFile row in a single UPDATE.
			// Status starts as SYSTEMERROR, so a zero ID, a null array, an array of the wrong
			// length or a thrown exception all return that value.
			Db.Status status = Db.Status.SYSTEMERROR;

			// CAUTION: this must accommodate the change of FinalActions enumeration
			if(nSaveFileNum == 0 || actionStatuses == null) return status;

			// Next line is in case this is called with null
			if(sMyStatus == null) sMyStatus = "";
			// Null text becomes empty, so an empty value is written rather than the call failing
			// part way.
			if(sInstCodesForSubmit == null) sInstCodesForSubmit = "";

			System.Data.OleDb.OleDbCommand command;
			try
			{
				// CAUTION: this must accommodate the addition or changes of FinalActions enumeration - there are 2 generic ones and 
				// 8 specific ones
				if(actionStatuses.Length == (Int32)Utility.FinalActions.Count - 2)	// see above note
				{
					// Only once there is no duplication in the my status list.
					String sMyStatusKeyword = GetKeywordIndex(sMyStatus);
					command = new System.Data.OleDb.OleDbCommand();
					if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
					{
						command.Connection = m_LocalDbConnection;
						// Array positions are fixed: 0 Validate, 1 Update Holdings, 2 Produce, 3
						// Label, 4 Export, 5 Replace, 6 Delete Holdings, 7 Submit. Callers must
						// fill the array in this order, and each value is written as its enum
						// name.
						command.CommandText =
							"UPDATE tblSaveFile SET [Validate] = '" + 
							actionStatuses[0].ToString() 
							+ "', [Update Holdings] = '" + 
							actionStatuses[1].ToString()
							+ "', [Produce] = '" + 
							actionStatuses[2].ToString()
							+ "', [Label] = '" + 
							actionStatuses[3].ToString() 
							+ "', [Export] = '" + 
							actionStatuses[4].ToString() 
							+ "', [Replace] = '" + 
							actionStatuses[5].ToString()
							+ "', [Delete Holdings] = '" + 
							actionStatuses[6].ToString() 
							+ "', [Submit] = '" + 
							actionStatuses[7].ToString()
							+ "', [Workflow Status] = '" + 
							wfStatus.ToString()
							+ "', [My Status] = '" + 
							EscapeQuotes(sMyStatus) 
							+ "', [My Status Index Data] = '" + 
							sMyStatusKeyword
							+ "', [Submit InstCode] = '" + 
							EscapeQuotes(sInstCodesForSubmit)
							+ "' WHERE [ID] = " + nSaveFileNum.ToString();
						// SUCCESS means the statement ran. An ID that has no row updates nothing
						// and still returns SUCCESS.
						command.ExecuteScalar();
						status = Db.Status.SUCCESS;
					}
					else
						status = Db.Status.BADCONNECTION;
				}		
			}
			catch(Exception exc)
			{
				// Only the exception message is logged, and status stays SYSTEMERROR.
				LocalFileBase.LogError(FileName, exc.Message);
			}

			return status;

		}


		/// <summary>
		/// Updates the single column that belongs to one FinalActions value. An ID of zero or less,
		/// or the Count sentinel, returns SYSTEMERROR at once.
		/// </summary>
		public override Db.Status SaveActionStatus(Int32 nSavefileNumber, Utility.FinalActions action, Utility.ActionsStatus actionStatus, String sInstCodesForSubmit)
		{
			Db.Status status = Db.Status.SYSTEMERROR;
			String sColumn; 
			String sInstCodes;

			if(nSavefileNumber <= 0 || action == Utility.FinalActions.Count)
				return status;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					sColumn = null;
					sInstCodes = null;
					switch(action)
					{
						case Utility.FinalActions.DeleteHoldings:
							sColumn = "[Delete Holdings]";
							break;
						case Utility.FinalActions.Export:
							sColumn = "[Export]";
							break;
						case Utility.FinalActions.Label:
							sColumn = "[Label]";
							break;
						case Utility.FinalActions.Produce:
							sColumn = "[Produce]";
							break;
						case Utility.FinalActions.Replace:
							sColumn = "[Replace]";
							break;
						case Utility.FinalActions.Submit:
							sColumn = "[Submit]";
							// For Submit set to eReady with codes supplied, a second assignment is
							// spliced in. The fragment closes the status quote and opens [Submit
							// InstCode], and the shared trailing quote closes it. For example,
							// eReady with codes X gives SET [Submit] = 'eReady', [Submit InstCode]
							// = 'X' WHERE ... Otherwise sInstCodes stays null, which concatenates
							// as empty text.
							if(actionStatus == Utility.ActionsStatus.eReady && sInstCodesForSubmit != null)
								sInstCodes += "', [Submit InstCode] = '" + EscapeQuotes(sInstCodesForSubmit); 
							break;
						case Utility.FinalActions.UpdateHoldings:
							sColumn = "[Update Holdings]";
							break;
						case Utility.FinalActions.Validate:
							sColumn = "[Validate]";
							break;
						// An action with no case here leaves sColumn null, so no SQL runs and
						// ACTIONNOTSUPPORTED is returned.
						default:
							status = Db.Status.ACTIONNOTSUPPORTED;
							break;
					}

					if(sColumn != null)
					{
						command.CommandText = 
							"UPDATE tblSaveFile SET " + 
							sColumn + 
							" = '" + 
							actionStatus.ToString() + sInstCodes + "' WHERE [ID] = " + nSavefileNumber.ToString();
						command.ExecuteScalar();
						status = Db.Status.SUCCESS;
					}
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
			}

			return status;
		}

		/// <summary>
		/// Sets only [Workflow Status] for one positive ID, to the enum name such as eCompleted.
		/// Search terms for the ws index are normalised to match that stored form.
		/// </summary>
		public override Db.Status SaveWorkflowStatus(Int32 nSavefileNumber, Utility.WorkflowStatus wfStatus)
		{
			Db.Status status = Db.Status.SYSTEMERROR;

			if(nSavefileNumber <= 0)
				return status;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					String sColumn = "[Workflow Status]";
					command.CommandText = "UPDATE tblSaveFile SET " + sColumn + " = '" + wfStatus.ToString() + "' WHERE [ID] = " + nSavefileNumber.ToString();
					command.ExecuteScalar();
					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
			}

			return status;
		}

		/// <summary>
		/// Writes My Status and its keyword form to [My Status Index Data], the column that the ms
		/// search index matches. Here the ID check sits inside the try, and it gives the same
		/// SYSTEMERROR result.
		/// </summary>
		public override Db.Status SaveMyStatus(Int32 nSavefileNumber, String sMyStatus)
		{
			Db.Status status = Db.Status.SYSTEMERROR;

			try
			{
				if(nSavefileNumber <= 0)
					return status;

				// Next line is in case this is called with null
				if(sMyStatus == null) sMyStatus = "";

				// The keyword form is built from the raw text, before quotes are escaped.
				String sMyStatusKeyword = GetKeywordIndex(sMyStatus);
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					command.CommandText = 
						"UPDATE tblSaveFile SET [My Status] = '" 
						+ EscapeQuotes(sMyStatus) 
						+ "', [My Status Index Data] = '" 
						+ sMyStatusKeyword
						+ "' WHERE [ID] = " + nSavefileNumber.ToString();
					command.ExecuteScalar();
					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
			}

			return status;
		}
#endregion

		// For Statistics
		public override Db.Status GetStatistics(out byStatusSingle[] bySingle, out Db.byStatusDouble[] byDouble)
		{
			// Builds the statistics tree. bySingle[0] holds the workflow status counts,
			// bySingle[1] the source status counts, and byDouble four counts per action. Each
			// count comes from a stored query run through ExecuteCommand, which hands back the
			// scalar through its out parameter. Every loop stops at the first failed call and
			// later groups are skipped, so the arrays can be partly filled when a non-success
			// status returns.
			Db.Status				statusDB = Db.Status.SUCCESS;
			// SavefileNumber or HoldListSearchNum
			Object					SaveFileNum;
			String					sSql;
			bySingle = null;
			byDouble = null;

			try
			{
				Int32			nSf;
				Int32			i;
				// Each row pairs the label shown to the user with the stored value passed to the
				// query, for example {"Completed", eCompleted}.
				String[,]		sSearchArrayWC = {{"Completed", Utility.WorkflowStatus.eCompleted.ToString()}, {"Inprocess", Utility.WorkflowStatus.eInProcess.ToString()}, 
					{"Inreview", Utility.WorkflowStatus.eInReview.ToString()}, {"New", Utility.WorkflowStatus.eNew.ToString()}};
				// Pathfinder and URLinPathfinder are passed as literal text rather than as enum
				// names.
				String[,]		sSearchArraySS = {{"Derived", Utility.SourceStatus.eDerived.ToString()}, {"Extracted", Utility.SourceStatus.eExtracted.ToString()}, 
					{"Imported", Utility.SourceStatus.eImported.ToString()}, {"VELTARIX", Utility.SourceStatus.eVELTARIX.ToString()}, 
					{"Pathfinder", "Pathfinder"}, {"URLinPathfinder", "URLinPathfinder"}, {"Workform", Utility.SourceStatus.eWorkform.ToString()}};


				ConnexionUISchema.byStatusSingle	wfStatus;
				ConnexionUISchema.byStatusSingle	srcStatus;

				// Single
				bySingle = new ConnexionUISchema.byStatusSingle[2];
				bySingle[0] = new ConnexionUISchema.byStatusSingle();
				bySingle[1] = new ConnexionUISchema.byStatusSingle();

				// wfStatus and srcStatus are references to the array elements, so filling them
				// fills bySingle.
				wfStatus = bySingle[0];
				srcStatus = bySingle[1];

				// Nested Select statement
				sSql = "EXEC CountWorkflow '";
				wfStatus.byStatusCategoryEnum = byStatusCategoryEnum.WorkflowStatus;
				// GetUpperBound(0) + 1 is the row count of a two-column array: 4 workflow rows
				// here and 7 source rows below.
				wfStatus.statusListSingle = new byStatusSingleStatusListSingle[sSearchArrayWC.GetUpperBound(0) + 1];

				for(nSf = 0; nSf < sSearchArrayWC.GetUpperBound(0) + 1 && statusDB == Db.Status.SUCCESS; nSf++)
				{
					wfStatus.statusListSingle[nSf] = new byStatusSingleStatusListSingle();
					wfStatus.statusListSingle[nSf].byStatusList = new byStatusList();
					wfStatus.statusListSingle[nSf].byStatusList.Items = new String[1];
					wfStatus.statusListSingle[nSf].byStatusList.Items[0] = sSearchArrayWC[nSf, 0];

					SaveFileNum = null;
					// For the fourth row this builds EXEC CountWorkflow 'eNew'.
					String sValue = sSql + sSearchArrayWC[nSf, 1] + "'";
					// This fills up SaveFileNum
					statusDB = ExecuteCommand(sValue, out SaveFileNum);
					if(statusDB == Db.Status.SUCCESS)
					{
						// Convert.ToString turns a null scalar into an empty string, so no
						// exception is thrown here.
						wfStatus.statusListSingle[nSf].byStatusSingleNum = Convert.ToString(SaveFileNum);
					}
				}

				if(statusDB == Db.Status.SUCCESS)
				{
					String sValue = "EXEC CountSource '";
					srcStatus.byStatusCategoryEnum = byStatusCategoryEnum.SourceStatus;
					srcStatus.statusListSingle = new byStatusSingleStatusListSingle[sSearchArraySS.GetUpperBound(0) + 1];
					for(nSf = 0; nSf <  sSearchArraySS.GetUpperBound(0) + 1 && statusDB == Db.Status.SUCCESS; nSf++)
					{
						srcStatus.statusListSingle[nSf] = new byStatusSingleStatusListSingle();
						srcStatus.statusListSingle[nSf].byStatusList = new byStatusList();
						srcStatus.statusListSingle[nSf].byStatusList.Items = new String[1];
						srcStatus.statusListSingle[nSf].byStatusList.Items[0] = sSearchArraySS[nSf, 0];
						SaveFileNum = null;
						sSql = sValue + sSearchArraySS[nSf, 1] + "'";
						// This fills up SaveFileNum
						statusDB = ExecuteCommand(sSql, out SaveFileNum);
						if(statusDB == Db.Status.SUCCESS)
						{
							srcStatus.statusListSingle[nSf].byStatusSingleNum = Convert.ToString(SaveFileNum);
						}
					}
				}

				if(statusDB == Db.Status.SUCCESS)
				{
					// Double
					// Length must be the third byte value of Utility.Substatuses MINUS 2 because we have 2 generic FinalActions
					String[] sCountArray = 
						{ "EXEC CountDelHold '", "EXEC CountExport '", "EXEC CountLabel '", "EXEC CountProduce '", "EXEC CountReplace '", 
							"EXEC CountSubmit '", "EXEC CountUpdHold '", "EXEC CountValidate '"};
					// aActions[n] is the action counted by sCountArray[n], so the two arrays must
					// keep the same length and order.
					Utility.FinalActions[] aActions = 
						{ Utility.FinalActions.DeleteHoldings, Utility.FinalActions.Export, Utility.FinalActions.Label, 
							Utility.FinalActions.Produce, Utility.FinalActions.Replace, Utility.FinalActions.Submit,
							Utility.FinalActions.UpdateHoldings, Utility.FinalActions.Validate
						};
					i = sCountArray.Length;
					byDouble = new Db.byStatusDouble[i];
					for(nSf = 0; nSf < i && statusDB == Db.Status.SUCCESS; nSf++)
					{
						byDouble[nSf] = new Db.byStatusDouble();
						byDouble[nSf].action = aActions[nSf];
						byDouble[nSf].successLabel = "Completed";
						byDouble[nSf].failedLabel = "Failed";
						byDouble[nSf].readyLabel = "Ready";
						byDouble[nSf].notSetLabel = "NotSet";

						SaveFileNum = null;
						// Each action's query runs four times, once per ActionsStatus value, for
						// example EXEC CountExport 'eComplete', then 'eFailed', 'eReady' and
						// 'eBlank'.
						sSql = sCountArray[nSf] + Utility.ActionsStatus.eComplete.ToString() + "'";
						// This fills up SaveFileNum
						statusDB = ExecuteCommand(sSql, out SaveFileNum);
						if(statusDB == Db.Status.SUCCESS)
						{
							// The scalar is unboxed directly to Int32, so the stored query must
							// return an integer. Any other result throws and ends in the catch as
							// SYSTEMERROR.
							byDouble[nSf].successNum = (Int32)SaveFileNum;
						}

						SaveFileNum = null;
						sSql = sCountArray[nSf] + Utility.ActionsStatus.eFailed.ToString() + "'";
						// This fills up SaveFileNum
						statusDB = ExecuteCommand(sSql, out SaveFileNum);
						if(statusDB == Db.Status.SUCCESS)
						{
							byDouble[nSf].failedNum = (Int32)SaveFileNum;
						}


						SaveFileNum = null;
						sSql = sCountArray[nSf] + Utility.ActionsStatus.eReady.ToString() + "'";
						// This fills up SaveFileNum
						statusDB = ExecuteCommand(sSql, out SaveFileNum);
						if(statusDB == Db.Status.SUCCESS)
						{
							byDouble[nSf].readyNum = (Int32)SaveFileNum;
						}

						SaveFileNum = null;
						sSql = sCountArray[nSf] + Utility.ActionsStatus.eBlank.ToString() + "'";
						// This fills up SaveFileNum
						statusDB = ExecuteCommand(sSql, out SaveFileNum);
						if(statusDB == Db.Status.SUCCESS)
						{
							byDouble[nSf].notSetNum = (Int32)SaveFileNum;
						}
					}
				}
			}
			catch(Exception exc)
			{
				// An exception replaces whatever status the loops had reached.
				statusDB = Db.Status.SYSTEMERROR;
				LocalFileBase.LogError(FileName, exc.Message);
			}

			return statusDB;
		}



		#region Other operations on SaveFile

		// BatchAltProduce

		public override Db.Status SetBatchAltProduceInfo(Int32 nSaveFileNum, Db.BatchAltProduce info)
		{
			// Upserts the produce options for one record into tblBatchOptions, which holds the
			// label options under the same [ID]. The count and the following UPDATE or INSERT run
			// in one transaction, so both see the same row state. Any exception rolls that
			// transaction back and returns SYSTEMERROR.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;

			if(nSaveFileNum == 0 || info == null) return status;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "SELECT Count(*) FROM tblBatchOptions WHERE [ID] = " + nSaveFileNum.ToString();
					// A count above zero means a row exists; the UPDATE then leaves the label
					// columns untouched, while an INSERT leaves them null.
					Int32 nCount = (Int32)command.ExecuteScalar();
					if(nCount > 0)
					{
						// Boolean.ToString gives True or False, which go into the SQL unquoted.
						command.CommandText = "UPDATE tblBatchOptions SET [Extra Cards] = " + 
							info.nExtraCards.ToString() + ", [All Produce] = "+ 
							info.bAllProduce.ToString() + ", [Ad Produce] = " +
							info.bAdProduce.ToString() + 
							" WHERE [ID] = " + nSaveFileNum.ToString();
					}
					else
					{
						command.CommandText = 
							"INSERT INTO tblBatchOptions ([ID], [Extra Cards], [All Produce], [Ad Produce]) " + 
							"VALUES (" + nSaveFileNum.ToString() + "," + 
							info.nExtraCards.ToString() + "," + 
							info.bAllProduce.ToString() + "," + 
							info.bAdProduce.ToString() + ")";
					}

					command.ExecuteScalar();
					transaction.Commit();
					// Cleared after the commit so the catch cannot roll back a transaction that is
					// already committed.
					transaction = null;

					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					status = Db.Status.SYSTEMERROR;
				}
			}

			return status;
		}

		public override Db.Status GetBatchAltProduceInfo(Int32 nSaveFileNum, out Db.BatchAltProduce info)
		{
			// info is always a fresh object, so a record with no matching row still returns
			// SUCCESS with default values. Null columns keep the defaults, and if several rows
			// share the ID the last one read wins.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;
			System.Data.OleDb.OleDbDataReader dataReader = null;
			info = new Db.BatchAltProduce();

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "SELECT [Extra Cards],[All Produce],[Ad Produce] " + 
						"FROM tblBatchOptions WHERE [ID] = " + nSaveFileNum.ToString();
					dataReader = command.ExecuteReader();
					if(dataReader != null && dataReader.HasRows)
					{
						while(dataReader.Read())
						{
							if(!dataReader.IsDBNull(0))
								info.nExtraCards = dataReader.GetInt32(0);
							if(!dataReader.IsDBNull(1))
								info.bAllProduce = dataReader.GetBoolean(1);
							if(!dataReader.IsDBNull(2))
								info.bAdProduce = dataReader.GetBoolean(2);
						}
					}
					// Closed and cleared here, before the commit, so the finally block closes the
					// reader only on the error path.
					dataReader.Close();
					dataReader = null;
					transaction.Commit();
					transaction = null;

					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					status = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
			}

			return status;
		}

		// BatchLabels

		public override Db.Status SetBatchLabelsInfo(Int32 nSaveFileNum, Db.BatchLabels info)
		{
			// Upserts the label options for one record into the tblBatchOptions row it shares with
			// the produce options. Null strings are written as empty text, so reading them back
			// gives empty strings, not null.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;

			if(nSaveFileNum == 0 || info == null) return status;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "SELECT Count(*) FROM tblBatchOptions WHERE [ID] = " + nSaveFileNum.ToString();
					Int32 nCount = (Int32)command.ExecuteScalar();
					if(nCount > 0)
					{
						command.CommandText = "UPDATE tblBatchOptions SET [Copies] = " + 
							info.nCopies.ToString() + ", [Constant1] = '"+ 
							EscapeQuotes(info.sConstant1 ?? "") + "', [Numbers1] = '" + 
							EscapeQuotes(info.sNumbers1 ?? "") + "', [Constant2] = '" +
							EscapeQuotes(info.sConstant2 ?? "") + "', [Numbers2] = '" + 
							EscapeQuotes(info.sNumbers2 ?? "") + "', [Spine] = '" +
							EscapeQuotes(info.sSpine ?? "") + "', [CallNumber1] = '" + 
							EscapeQuotes(info.sCallNumber1 ?? "") + "', [Author1] = '" + 
							EscapeQuotes(info.sAuthor1 ?? "") + "', [Title1] = '" + 
							EscapeQuotes(info.sTitle1 ?? "") + "', [Author2] = '" +
							EscapeQuotes(info.sAuthor2 ?? "") + "' WHERE [ID] = " + nSaveFileNum.ToString();
					}
					else
					{
						command.CommandText = 
							"INSERT INTO tblBatchOptions ([ID], [Copies], [Constant1], [Numbers1]," +
							"[Constant2],[Numbers2],[Spine],[CallNumber1],[Author1],[Title1],[Author2]) " + 
							"VALUES (" + nSaveFileNum.ToString() + "," + 
							info.nCopies.ToString() + ",'" + 
							EscapeQuotes(info.sConstant1 ?? "") + "','" + 
							EscapeQuotes(info.sNumbers1 ?? "") + "','" + 
							EscapeQuotes(info.sConstant2 ?? "") + "','" + 
							EscapeQuotes(info.sNumbers2 ?? "") + "','" + 
							EscapeQuotes(info.sSpine ?? "") + "','" + 
							EscapeQuotes(info.sCallNumber1 ?? "") + "','" + 
							EscapeQuotes(info.sAuthor1 ?? "") + "','" + 
							EscapeQuotes(info.sTitle1 ?? "") + "','" + 
							EscapeQuotes(info.sAuthor2 ?? "") + "')";
					}

					command.ExecuteScalar();
					transaction.Commit();
					transaction = null;

					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					status = Db.Status.SYSTEMERROR;
				}
			}

			return status;
		}

		public override Db.Status GetBatchLabelsInfo(Int32 nSaveFileNum, out Db.BatchLabels info)
		{
			// Follows the GetBatchAltProduceInfo pattern: defaults when there is no row, null
			// columns left unset, and the last row read wins.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;
			System.Data.OleDb.OleDbDataReader dataReader = null;
			info = new Db.BatchLabels();

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "SELECT [Copies],[Constant1],[Numbers1],[Constant2],[Numbers2],[Spine],[CallNumber1],[Author1],[Title1],[Author2] " + 
						"FROM tblBatchOptions WHERE [ID] = " + nSaveFileNum.ToString();
					dataReader = command.ExecuteReader();
					if(dataReader != null && dataReader.HasRows)
					{
						while(dataReader.Read())
						{
							if(!dataReader.IsDBNull(0))
								info.nCopies = dataReader.GetInt32(0);
							if(!dataReader.IsDBNull(1))
								info.sConstant1 = dataReader.GetString(1);
							if(!dataReader.IsDBNull(2))
								info.sNumbers1 = dataReader.GetString(2);
							if(!dataReader.IsDBNull(3))
								info.sConstant2 = dataReader.GetString(3);
							if(!dataReader.IsDBNull(4))
								info.sNumbers2 = dataReader.GetString(4);
							if(!dataReader.IsDBNull(5))
								info.sSpine = dataReader.GetString(5);
							if(!dataReader.IsDBNull(6))
								info.sCallNumber1 = dataReader.GetString(6);
							if(!dataReader.IsDBNull(7))
								info.sAuthor1 = dataReader.GetString(7);
							if(!dataReader.IsDBNull(8))
								info.sTitle1 = dataReader.GetString(8);
							if(!dataReader.IsDBNull(9))
								info.sAuthor2 = dataReader.GetString(9);
						}
					}
					dataReader.Close();
					dataReader = null;
					transaction.Commit();
					transaction = null;

					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					status = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
			}

			return status;
		}
		// This must return ID of each record in SaveFile
		// CAUTION: This is only for ID option
		public Db.Status SaveUploadContentInfo(Int32 nSaveFileNum, Db.UploadContentInfo[] info)
		{
			// Replaces the upload rows of one record inside a single transaction: all rows with
			// this ID are deleted, then each usable entry is inserted, so a failure restores the
			// old rows. Entries that are null or have no file path are skipped. If every entry is
			// skipped, the record ends with no upload rows and the call still succeeds.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;

			if(nSaveFileNum == 0 || info == null || info.Length == 0) return status;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "DELETE FROM tblUploadContent WHERE [ID] = " + nSaveFileNum.ToString();
					command.ExecuteScalar();
					for(Int32 i = 0; i < info.Length; i++)
					{
						if(info[i] == null || info[i].sFilePath == null || info[i].sFilePath == "")
							continue;
						else
						{
							// The MD5 bytes are stored as text packed by MD5BytesToString; a null
							// hash is stored as empty text.
							String sMD5String = "";
							if(info[i].MD5 != null)
								sMD5String = MD5BytesToString(info[i].MD5);
							// The INSERT has no column list, so values must follow the table's
							// column order. That order is ID, File Path, File Size, Alias, SIP,
							// MD5, the start and end times, then the three collection columns
							// added by UpdateTo1Point4.
							command.CommandText = "INSERT INTO tblUploadContent VALUES (" + 
								nSaveFileNum.ToString() + ",'" +
								EscapeQuotes(info[i].sFilePath) + "'," +
								info[i].lFileSize.ToString() + ",'" +
								EscapeQuotes(info[i].sUploadFileAlias) + "','" +
								EscapeQuotes(info[i].sSIP) + "','" +
								EscapeQuotes(sMD5String) + "','" +
								info[i].uploadStartTime.ToString() + "','" +
								info[i].uploadEndTime.ToString() + "','" +
								EscapeQuotes(info[i].sCollection) + "','" +
								EscapeQuotes(info[i].sCollectionAlias) + "','" +
								EscapeQuotes(info[i].sCollectionServer) +
								"')";
							command.ExecuteScalar();
						}
					}
					transaction.Commit();
					transaction = null;

					status = Db.Status.SUCCESS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					status = Db.Status.SYSTEMERROR;
				}
			}

			return status;
		}

		public Db.Status GetUploadContentInfo(Int32 nSaveFileNum, out Db.UploadContentInfo[] info)
		{
			// Reads the upload rows of one record into an array sized by a prior count. Zero rows
			// returns NOHITS and leaves info null. Reading stops at that count, and if fewer rows
			// arrive, the trailing entries stay null.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;
			System.Data.OleDb.OleDbDataReader dataReader = null;
			info = null;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "SELECT Count(*) FROM tblUploadContent WHERE [ID] = " + nSaveFileNum.ToString();
					Int32 i = (Int32)command.ExecuteScalar();
					if(i > 0)
					{
						info = new Db.UploadContentInfo[i];
						command.CommandText = "SELECT [File Path],[File Size],[Alias],[SIP],[MD5], " +
							"[Upload Start Time],[Upload End Time],[Collection], " +
							"[Collection Alias],[Collection Server] " +
							"FROM tblUploadContent WHERE [ID] = " + nSaveFileNum.ToString();
						dataReader = command.ExecuteReader();
						if(dataReader != null && dataReader.HasRows)
						{
							Int32 j = 0;
							while(dataReader.Read() && j < i)
							{
								info[j] = new Db.UploadContentInfo();
								if(!dataReader.IsDBNull(0))
									info[j].sFilePath = dataReader.GetString(0);
								if(!dataReader.IsDBNull(1))
									info[j].lFileSize = dataReader.GetInt32(1);
								if(!dataReader.IsDBNull(2))
									info[j].sUploadFileAlias = dataReader.GetString(2);
								if(!dataReader.IsDBNull(3))
									info[j].sSIP = dataReader.GetString(3);
								if(!dataReader.IsDBNull(4))
								{
									// Non-empty MD5 text is unpacked back to bytes; empty text
									// leaves MD5 null.
									String sMD5String = dataReader.GetString(4);
									if(sMD5String != null && sMD5String != "")
										info[j].MD5 = MD5StringToBytes(sMD5String);
								}
								if(!dataReader.IsDBNull(5))
									info[j].uploadStartTime = dataReader.GetDateTime(5);
								if(!dataReader.IsDBNull(6))
									info[j].uploadEndTime = dataReader.GetDateTime(6);
								if(!dataReader.IsDBNull(7))
									info[j].sCollection = dataReader.GetString(7);
								if(!dataReader.IsDBNull(8))
									info[j].sCollectionAlias = dataReader.GetString(8);
								if(!dataReader.IsDBNull(9))
									info[j].sCollectionServer = dataReader.GetString(9);
								j++;
							}
						}
						status = Db.Status.SUCCESS;
					}
					else
						status = Db.Status.NOHITS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					transaction = null;
					status = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
				// On the normal path the transaction is still open here and is committed. The
				// catch clears it after a rollback, so a rolled-back transaction is never
				// committed as well.
				if(transaction != null)
				{
					transaction.Commit();
					transaction = null;
				}
			}

			return status;
		}

		public Db.Status GetIDsWithAttachments(Boolean bBatchReady, out System.Collections.Specialized.StringCollection scRecordIDs)
		{
			// Returns the IDs, as strings, of records that have at least one upload row with an
			// empty [SIP]. When bBatchReady is set, the list is narrowed to records whose
			// [Replace] column equals the eReady name. NOHITS means no such upload rows exist at
			// all; after filtering, an empty list can still return SUCCESS.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;
			System.Data.OleDb.OleDbDataReader dataReader = null;
			scRecordIDs = null;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;
					command.CommandText = "SELECT COUNT(*) FROM tblUploadContent WHERE [SIP] = ''";
					Int32 nCount = (Int32)command.ExecuteScalar();
					if(nCount > 0)
					{
						scRecordIDs = new System.Collections.Specialized.StringCollection();
						// DISTINCT collapses a record that has several pending uploads into a
						// single ID.
						command.CommandText = "SELECT DISTINCT [ID] FROM tblUploadContent WHERE [SIP] = ''";
						dataReader = command.ExecuteReader();
						if(dataReader != null && dataReader.HasRows)
						{
							while(dataReader.Read())
							{
								if(!dataReader.IsDBNull(0))
									scRecordIDs.Add(dataReader.GetInt32(0).ToString());
							}
							// Closed here because the lookups below reuse the same command and
							// connection.
							dataReader.Close();
							dataReader = null;
						}
						if(bBatchReady)
						{
							System.Collections.Specialized.StringCollection scNewRecordIDs = new System.Collections.Specialized.StringCollection();
							foreach(String sID in scRecordIDs)
							{
								command.CommandText = "SELECT [Replace] FROM tblSaveFile WHERE [ID] = " + sID;
								// One lookup per ID. The ID is kept only when its Replace text
								// equals eReady.
								String sReplaceStatus = (String)command.ExecuteScalar();
								if(sReplaceStatus == Utility.ActionsStatus.eReady.ToString())
									scNewRecordIDs.Add(sID);
							}
							scRecordIDs = scNewRecordIDs;
						}
						status = Db.Status.SUCCESS;
					}
					else
						status = Db.Status.NOHITS;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					transaction = null;
					status = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
				if(transaction != null)
				{
					transaction.Commit();
					transaction = null;
				}
			}

			return status;
		}

		#endregion

		/// <summary>
		/// Supplies the Bib-specific hit list, built over the reader of search results.
		/// </summary>
		protected override HitList CreateHistList(LocalFile file, System.Data.OleDb.OleDbDataReader reader)
		{
			return new BibLocalFileList(this, reader);
		}

		// This function must NOT be public because we want to allow search ONLY
		// via a defined public function.
		protected override Db.Status Search(String sQuery, out Int32 nHits, out HitList hitList, out Object record)
		{
			// After the base search, a single hit also gets its upload rows loaded into
			// m_UploadInfo. The result of that load does not change the returned status, so a
			// record with no uploads still returns SUCCESS with m_UploadInfo null.
			hitList = null;
			record = null;
			nHits = 0;

			Db.Status status = base.Search(sQuery, out nHits, out hitList, out record);
			if(status == Db.Status.SUCCESS && nHits == 1 && (record != null))
			{
				BibLocalRecord reco = (BibLocalRecord)record;
				GetUploadContentInfo(reco.ID, out reco.m_UploadInfo);
			}
			return status;
		}

		/// <summary>
		/// Inserts or updates the tblSaveFile row of a record with a positive ID, then saves its
		/// XML and replaces its upload rows. All of this runs through the caller's command and
		/// whatever transaction that command carries. Nothing runs for a null command, a null
		/// record or an ID of zero or less.
		/// </summary>
		protected override void SaveRecord(System.Data.OleDb.OleDbCommand command, Boolean bNew, LocalRecord rec)
		{
			if(command != null && rec != null && rec.ID > 0)
			{
				BibLocalRecord bibRec = (BibLocalRecord)rec;
				// These are only for escaping the single quotes
				String sName = EscapeQuotes(bibRec.Name);
				String sTitle = EscapeQuotes(bibRec.Title);
				String sNameOLang = EscapeQuotes(bibRec.NameVernacular);
				String sTitleOLang = EscapeQuotes(bibRec.TitleVernacular);
				String sMStatus = EscapeQuotes(bibRec.MyStatus);
				String sCallNumber = EscapeQuotes(bibRec.m_sCallNumber);

				// The keyword form of My Status is computed from the already escaped text.
				String sMyStatusKeyword = GetKeywordIndex(sMStatus);

				if(bNew == true)
				{
					// The column list and the VALUES must stay aligned one to one. Booleans and
					// numbers go in unquoted, and Date/Time Added is stamped with local time.
					command.CommandText = 
						"INSERT INTO tblSaveFile " + 
						"([ID], [Control Number], [Title], [Title Other Lang], [Name], [Name Other Lang], [Date/Time Added], " + 
						"[Held], [Holdings Count], [Holding Library Code], [Format], [Library], [Workflow Status], " + 
						"[Source Status],[Delete Holdings], [Export], [Label], [Produce], [Update Holdings], " +
						"[Validate], [My Status], [Language], [Import Value], [Replace], [Submit], [My Status Index Data], " +
						"[Submit InstCode], [Inst Symbol], [Record Date], [Call Number], [Held Locally], [Has IRs], " +
						"[Total IR Count], [Library IR Count], [CatL], [Held in GLIMIR Cluster], [Holdings in GLIMIR Cluster], [GLIMIR Cluster Count], [GLIMIR ManifestationID]) " + 
						"VALUES (" + 
						bibRec.ID.ToString() + ",'" + 
						bibRec.m_sControlNum + "','" + 
						sTitle + "','" +
						sTitleOLang + "','" +
						sName + "','" +
						sNameOLang + "','" + 
						DateTime.Now.ToString() + "'," + 
						bibRec.m_bHeld.ToString() + "," + 
						bibRec.m_nHoldCount.ToString() + ",'" + 
						bibRec.m_sHoldLibCode + "','" + 
						bibRec.m_sFormat + "','" +
						bibRec.m_sLibrary + "','" + 
						bibRec.m_sWorkflowStatus + "','" + 
						bibRec.m_sSourceStatus + "','" + 
						bibRec.m_sDeleteHoldStatus + "','" + 
						bibRec.m_sExportStatus + "','" + 
						bibRec.m_sLabelStatus + "','" + 
						bibRec.m_sProduceStatus + "','" + 
						bibRec.m_sUpdateHoldStatus + "','" +
						bibRec.m_sValidateStatus + "','" + 
						sMStatus + "','" + 
						bibRec.Language + "','" +
						bibRec.m_sImportValue + "','" + 
						bibRec.m_sReplaceStatus + "','" + 
						bibRec.m_sSubmitStatus + "','" + 
						sMyStatusKeyword + "','" + 
						bibRec.SubmitInstCodes + "','" + 
						bibRec.m_sInstSymbol + "','" + 
						bibRec.m_sRecordDate + "','" +
						sCallNumber + "'," + 
						bibRec.m_bHeldLocally.ToString() + "," +
						bibRec.m_bHasIRs.ToString() + "," +
						bibRec.m_nTotalIRCount.ToString() + "," +
						bibRec.m_nLibIRCount.ToString() + ",'" +
						bibRec.m_sCatL + "'," +
						bibRec.m_nHeldInCluster + "," +
						bibRec.m_nHoldingsInCluster + "," +
						bibRec.m_nClusterCount + ",'" +
						bibRec.m_sGlimirManifestationId + "')";
					command.ExecuteScalar();
				}
				else
				{
					// An update never changes Date/Time Added, Language or Import Value. Instead
					// it stamps Date/Time Resaved with UTC time.
					command.CommandText = 
						"UPDATE tblSaveFile SET [Title] = '" + sTitle + 
						"', [Name] = '" + sName + 
						"', [Title Other Lang] = '" + sTitleOLang + 
						"', [Name Other Lang] = '" + sNameOLang + 
						"', [Control Number] = '" + bibRec.m_sControlNum + 
						"', [Held] = " + bibRec.m_bHeld.ToString() +
						", [Holdings Count] = " + bibRec.m_nHoldCount.ToString() +
						", [Holding Library Code] = '" + bibRec.m_sHoldLibCode + 
						"', [Format] = '" + bibRec.m_sFormat + 
						"', [Library] = '" + bibRec.m_sLibrary + 
						"', [Workflow Status] = '" + bibRec.m_sWorkflowStatus + 
						"', [Source Status] = '" + bibRec.m_sSourceStatus + 
						"', [Delete Holdings] = '" + bibRec.m_sDeleteHoldStatus + 
						"', [Export] = '" + bibRec.m_sExportStatus + 
						"', [Label] = '" + bibRec.m_sLabelStatus + 
						"', [Produce] = '" + bibRec.m_sProduceStatus + 
						"', [Replace] = '" + bibRec.m_sReplaceStatus + 
						"', [Submit] = '" + bibRec.m_sSubmitStatus + 
						"', [Update Holdings] = '" + bibRec.m_sUpdateHoldStatus + 
						"', [Validate] = '" + bibRec.m_sValidateStatus + 
						"', [My Status] = '" + sMStatus + 
						"', [My Status Index Data] = '" + sMyStatusKeyword +  
						"', [Inst Symbol] = '" + bibRec.m_sInstSymbol + 
						"', [Submit InstCode] = '" + bibRec.SubmitInstCodes +
						"', [Record Date] = '" + bibRec.m_sRecordDate + 
						"', [Call Number] = '" + sCallNumber + 
						"', [Held Locally] = " + bibRec.m_bHeldLocally.ToString() +
						", [Has IRs] = " + bibRec.m_bHasIRs.ToString() +
						", [Total IR Count] = " + bibRec.m_nTotalIRCount.ToString() +
						", [Library IR Count] = " + bibRec.m_nLibIRCount.ToString() +
						", [Date/Time Resaved] = '" + DateTime.Now.ToUniversalTime().ToString() +
						"', [CatL] = '" + bibRec.m_sCatL +
						"', [Held in GLIMIR Cluster] = " + bibRec.m_nHeldInCluster +
						", [Holdings in GLIMIR Cluster] = " + bibRec.m_nHoldingsInCluster +
						", [GLIMIR Cluster Count] = " + bibRec.m_nClusterCount +
						", [GLIMIR ManifestationID] = '" + bibRec.m_sGlimirManifestationId +
						"' WHERE [ID] = " + bibRec.ID.ToString();
					command.ExecuteScalar();
				}

				// we don't save MyStatus to tblSaveFileHistory because the user will save new one anyway...

				SaveRecordXML(command, bNew, bibRec);
				// Runs after the row write because tblUploadContent rows reference
				// tblSaveFile(ID).
				SaveUploadContentInfo(command, bibRec);
			}
		}

		// Index	related
		protected override void SaveIndexData(System.Data.OleDb.OleDbCommand command, LocalRecord record)
		{
			// Removes the record's entries from all five keyword index tables, then CreateIndexes
			// writes them again. Index rows therefore always reflect the current record, new or
			// not.
			if(command != null && record != null)
			{
				// we don't need if bNew = true. inefficiency.
				command.CommandText = "DELETE FROM tblTitleIndex WHERE [ID] = " + record.ID.ToString();
				command.ExecuteScalar();
				command.CommandText = "DELETE FROM tblNameIndex WHERE [ID] = " + record.ID.ToString();
				command.ExecuteScalar();
				command.CommandText = "DELETE FROM tblCtrlNumIndex WHERE [ID] = " + record.ID.ToString();
				command.ExecuteScalar();
				command.CommandText = "DELETE FROM tblHoldCodeIndex WHERE [ID] = " + record.ID.ToString();
				command.ExecuteScalar();
				command.CommandText = "DELETE FROM tblStandardNumIndex WHERE [ID] = " + record.ID.ToString();
				command.ExecuteScalar();
				record.CreateIndexes(command);
			}
		}

		protected override String GetSearchSubquery(String sIndex, String sTerm)
		{
			// Returns a WHERE fragment over alias A, or null in three cases: the index or term is
			// empty, the index is unknown, or the index is served by a keyword table. In that last
			// case the query goes into that index's m_aTablesList slot instead, and a later call
			// for the same index overwrites it.
			String sSubquery = null;
			if(sIndex != null && sIndex != "" && sTerm != null && sTerm != "" && m_aTablesList != null && m_aTablesList.Length == (Int32)BibIndexes.Count)
			{
				// Every case below sees the term only after ConvertForTrancation has converted it.
				sTerm = ConvertForTrancation(sTerm);

				switch(sIndex)
				{
					case "Save File Number":
					case "sf":
						Int32 nID;
						// A term that is not a whole integer gives no subquery rather than an
						// error; for example, " 42 " becomes (A.ID = 42).
						if(Int32.TryParse(sTerm.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out nID))
							sSubquery = "(A.ID = " + nID.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
						break;

					case "Title":
					case "ti":
						// Only when GetScripts returns the text "(B" does the term go to the
						// keyword table. Any other result searches the other-language column
						// instead.
						if(Utility.GetScripts(sTerm, true) == "(B")
							m_aTablesList[(Int32)BibIndexes.Title] = GetKeywordTableQuery(m_sTitleTable, sTerm);
						else
							sSubquery = GetVernacularKeywordColumnQuery("Title Other Lang", sTerm);
						break;

					case "Name":
					case "nm":
						if(Utility.GetScripts(sTerm, true) == "(B")
							m_aTablesList[(Int32)BibIndexes.Name] = GetKeywordTableQuery(m_sNameTable, sTerm);
						else
							sSubquery = GetVernacularKeywordColumnQuery("Name Other Lang", sTerm);
						break;

					case "VELTARIX Control Number":
					case "an":
						// The control number, holding code and standard number indexes always use
						// their keyword tables and return null here.
						m_aTablesList[(Int32)BibIndexes.CtrlNum] = GetKeywordTableQuery(m_sCtrlNumTable, sTerm);
						break;

					case "Holding Library Code":
					case "cd":
						m_aTablesList[(Int32)BibIndexes.HoldCode] = GetKeywordTableQuery(m_sHoldCodeTable, sTerm);
						break;

					case "Standard Number":
					case "sn":
						m_aTablesList[(Int32)BibIndexes.StandardNum] = GetKeywordTableQuery(m_sStandardNumTable, sTerm);
						break;

					case "My Status":
					case "ms":
						// Matches the keyword form stored by SaveMyStatus, SaveAllStatuses and
						// SaveRecord.
						sSubquery = GetKeywordColumnQuery("My Status Index Data", sTerm);
						break;

					case "Workflow Status":
					case "ws":
						// Stored values are enum names, so a term that does not start with a
						// lower-case e gets one added: "New" becomes "eNew". m_sLikeNotLike
						// supplies the comparison operator.
						if(sTerm.Substring(0, 1) != "e")
							sTerm = "e" + sTerm;
						sTerm = RemoveSpaces(sTerm);
						sSubquery = "(A.[Workflow Status] " + m_sLikeNotLike + " '" + EscapeQuotes(sTerm) + "')";
						break;

					case "Action Status":
					case "as":
						// Check the value and then construct query actionStatus = A.deleteholdings : print and run
						sSubquery = GetActionStatusQuery(sTerm);
						break;

					case "Source Status":
					case "ss":
						if(sTerm.ToLower() == "extracted")	// Extracted doesn't start with "extracted"
							sTerm = "eExtracted";
						else if(sTerm.Substring(0, 1) != "e")
							sTerm = "e" + sTerm;
						sTerm = RemoveSpaces(sTerm);
						sSubquery = "(A.[Source Status] " + m_sLikeNotLike + " '" + EscapeQuotes(sTerm) + "')";
						break;

					case "Format":
					case "ft":
						sTerm = RemoveSpaces(sTerm);
						sSubquery = "(A.Format = '" + EscapeQuotes(sTerm) + "')";
						break;

					case "Library":
					case "lb":
						sSubquery = "(A.Library = '" + EscapeQuotes(sTerm) + "')";
						break;

					case "Held":
					case "hl":
						// The term goes in unquoted, so only an optional minus followed by letters
						// or digits is accepted; anything else gives no subquery.
						if(IsPlainToken(sTerm.Trim()))
							sSubquery = "(A.[Held] = " + sTerm.Trim() + ")";
						break;

					case "Date":
					case "dt":
						sSubquery = "(A.[Record Date] = '"+ EscapeQuotes(sTerm) +"')";
						break;
				}

				// The caller must set the boolean value left over from the parse to the field m_bOROperator of this class
			}

			return sSubquery;
		}
		/// <summary>
		/// True for a non-empty string made of letters or digits after an optional leading minus.
		/// For example, "-1" and "True" pass, while "-" and "1 OR" fail.
		/// </summary>
		private static Boolean IsPlainToken(String sValue)
		{
			if(sValue == null || sValue == "")
				return false;
			Int32 nStart = (sValue[0] == '-') ? 1 : 0;
			if(nStart >= sValue.Length)
				return false;
			for(Int32 n = nStart; n < sValue.Length; n++)
			{
				if(!Char.IsLetterOrDigit(sValue[n]))
					return false;
			}
			return true;
		}

		// Maps each byte pair to one UTF-16 code unit (little-endian) without validation
		private static String MD5BytesToString(Byte[] abMD5)
		{
			// Capacity is half the byte count, rounded up. An odd final byte gets a zero high
			// byte, so {0x12, 0x34, 0x56} gives two chars, 0x3412 and 0x0056.
			System.Text.StringBuilder sb = new System.Text.StringBuilder((abMD5.Length + 1) / 2);
			for(Int32 n = 0; n < abMD5.Length; n += 2)
				sb.Append((Char)(abMD5[n] | ((n + 1 < abMD5.Length ? abMD5[n + 1] : 0) << 8)));
			return sb.ToString();
		}

		// Inverse of MD5BytesToString
		internal static Byte[] MD5StringToBytes(String sMD5)
		{
			// Each char yields its low byte, then its high byte, so the result is always twice the
			// string length. The three bytes above therefore come back as four, with a trailing
			// zero.
			Byte[] ab = new Byte[sMD5.Length * 2];
			for(Int32 n = 0; n < sMD5.Length; n++)
			{
				ab[2 * n] = (Byte)(sMD5[n] & 0xFF);
				ab[2 * n + 1] = (Byte)(sMD5[n] >> 8);
			}
			return ab;
		}

		internal virtual String GetActionStatusQuery(String sInput)
		{
			// Parses terms such as "Export Completed": the term is lower-cased and its spaces
			// removed ("exportcompleted"), the status suffix is found, and the text before it is
			// taken as the column. Here nStart = 15 - 9 = 6 and sColumn = "export", giving
			// (A.[Export] <operator> 'eComplete'). Returns null when no suffix matches, nothing
			// comes before the suffix, or the prefix is not one of the eight column names.
			String sActionStatusQuery = null;

			if(sInput != null && sInput != "")
			{
				Int32	nStart = -1;

				sInput = RemoveSpaces(sInput.ToLower());
				String sStatus = null;
				if(sInput.EndsWith("completed"))
				{
					nStart = sInput.Length - "completed".Length;
					// "completed" maps to Complete, matching the eComplete enum name, and "notset"
					// below maps to blank.
					sStatus = "Complete";
				}

				// The nStart < 0 check ensures that only the first matching suffix is used.
				if(nStart < 0 && sInput.EndsWith("failed"))
				{
					sStatus = "failed";
					nStart = sInput.Length - "failed".Length;
				}

				if(nStart < 0 && sInput.EndsWith("ready"))
				{
					sStatus = "ready";
					nStart = sInput.Length - "ready".Length;
				}

				if(nStart < 0 && sInput.EndsWith("notset"))
				{
					sStatus = "blank";
					nStart = sInput.Length - "notset".Length;
				}

				// This is very rare if sInput is only "Completed"
				if(nStart > 0 && sInput.Length > (nStart + 1))
				{
					String sColumn = sInput.Substring(0, nStart);
					switch(sColumn)
					{
						case "deleteholdings":
							sActionStatusQuery = "(A.[Delete Holdings] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "export":
							sActionStatusQuery = "(A.[Export] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "label":
							sActionStatusQuery = "(A.[Label] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "produce":
							sActionStatusQuery = "(A.[Produce] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "replace":
							sActionStatusQuery = "(A.[Replace] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "updateholdings":
							sActionStatusQuery = "(A.[Update Holdings] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "validate":
							sActionStatusQuery = "(A.[Validate] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						case "submit":
							sActionStatusQuery = "(A.[Submit] " + m_sLikeNotLike + " 'e" + sStatus + "')";
							break;
						default:
							break;
					}
				}		
			}

			return sActionStatusQuery;
		}

		protected override String GetSortOrder(String sSortOrder)
		{
			// Defaults to save file number order, and unknown or empty keys keep that default.
			// Keys are compared in lower case.
			String	sOrderBy = " ORDER BY A.ID";

			if(sSortOrder != null && sSortOrder != "")
			{
				switch(sSortOrder.ToLower())
				{
					case "save file number":
					case "sfnumber":
						break;
					case "title":
						// PrimarySortLatin chooses between the Latin columns and the
						// other-language columns for title and name sorts.
						if(PrimarySortLatin)
							sOrderBy = " ORDER BY A.Title";
						else
							sOrderBy = " ORDER BY A.[Title Other Lang]";
						break;
					case "name":
						if(PrimarySortLatin)
							sOrderBy = " ORDER BY A.Name, A.Title";
						else
							sOrderBy = " ORDER BY A.[Name Other Lang], A.[Title Other Lang]";
						break;
					case "date/time added":
					case "datetimeadded":
					case "date":
						sOrderBy = " ORDER BY A.[Date/Time Added]";
						break;
					case "veltarix control number":
					case "control number":
					case "controlnumber":
					case "veltarix#":
						sOrderBy = " ORDER BY A.[Control Number]";
						break;
					case "call number":
					case "callnumber":
					case "call#":
						sOrderBy = " ORDER BY A.[Call Number]";
						break;
				}
			}
		
			return sOrderBy;
		}


		private void SaveUploadContentInfo(System.Data.OleDb.OleDbCommand command, BibLocalRecord rec)
		{
			// Does the same delete-then-insert of upload rows as the public overload, but on the
			// caller's command, so it joins SaveRecord's transaction. A null or empty m_UploadInfo
			// leaves the record with no upload rows.
			if(command != null && rec != null)
			{
				command.CommandText = "DELETE FROM tblUploadContent WHERE [ID] = " + rec.ID.ToString();
				command.ExecuteScalar();
				if(rec.m_UploadInfo != null && rec.m_UploadInfo.Length > 0)
				{
					for(Int32 i = 0; i < rec.m_UploadInfo.Length; i++)
					{
						if(rec.m_UploadInfo[i] == null || rec.m_UploadInfo[i].sFilePath == null || rec.m_UploadInfo[i].sFilePath == "")
							continue;
						else
						{
							String sMD5String = "";
							if(rec.m_UploadInfo[i].MD5 != null)
								sMD5String = MD5BytesToString(rec.m_UploadInfo[i].MD5);
							command.CommandText = "INSERT INTO tblUploadContent VALUES (" + 
								rec.ID.ToString() + ",'" +
								EscapeQuotes(rec.m_UploadInfo[i].sFilePath) + "'," +
								rec.m_UploadInfo[i].lFileSize.ToString() + ",'" +
								EscapeQuotes(rec.m_UploadInfo[i].sUploadFileAlias) + "','" +
								EscapeQuotes(rec.m_UploadInfo[i].sSIP) + "','" +
								EscapeQuotes(sMD5String) + "','" +
								rec.m_UploadInfo[i].uploadStartTime.ToString() + "','" +
								rec.m_UploadInfo[i].uploadEndTime.ToString() + "','" +
								EscapeQuotes(rec.m_UploadInfo[i].sCollection) + "','" +
								EscapeQuotes(rec.m_UploadInfo[i].sCollectionAlias) + "','" +
								EscapeQuotes(rec.m_UploadInfo[i].sCollectionServer) + 
								"')";
							command.ExecuteScalar();
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends one row to tblExport in column order; null arguments are stored as empty text.
		/// </summary>
		public override Db.Status SaveExportData(String sRecNumber, String sImportValue, String sInstCode, String sRecordCharacteristics)
		{
			Object objExec = null;
			String sCmd = "INSERT INTO tblExport VALUES ('" + EscapeQuotes(sRecNumber ?? "") + "','" + EscapeQuotes(sImportValue ?? "") + "','" + EscapeQuotes(sInstCode ?? "") + "','" + EscapeQuotes(sRecordCharacteristics ?? "") + "')";
			return ExecuteCommand(sCmd, out objExec);
		}

		/// <summary> Retrieves a 4 value export data for debug</summary>
		/// <param name="bDeleteFromDB">
		///			A flag which specifies whether automatically delete the data once retrieved if successful 
		/// </param>
		/// <param name="asData">
		///			a String[n, 4] where n is the number of retrieved records. the 1st value in asData[x, y] contains record number, 
		///			the 2nd value contains importvalue, the 3rd inst code and the 4th record characteristics.
		/// </param>
		public override Db.Status GetExportData(Boolean bDeleteFromDB, out String[,] asData)
		{
			// Counts the tblExport rows, then reads every row into asData[n, 4], walking all
			// result sets of the reader. SUCCESS requires the number of rows read to equal that
			// count. Only then, and only when bDeleteFromDB is set and rows exist, is the table
			// emptied, within the same transaction as the read.
			Db.Status status = Db.Status.SYSTEMERROR;
			System.Data.OleDb.OleDbTransaction transaction = null;
			System.Data.OleDb.OleDbDataReader dataReader = null;
			asData = null;

			try
			{
				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand();
				if(m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					// Start a local transaction
					transaction = m_LocalDbConnection.BeginTransaction();
					// Assign transaction object for a pending local transaction
					command.Transaction = transaction;

					command.CommandText = "SELECT count(*) FROM tblExport";
					Int32 nTotalCount = (Int32)command.ExecuteScalar();

					command.CommandText = "SELECT [Record Number],[Import Value],[Inst Code],[Record Characteristics] FROM tblExport";
					dataReader = command.ExecuteReader();
					Int32 i = 0;

					if(dataReader != null && dataReader.HasRows)
					{
						// Allocated only when rows exist. An empty table leaves asData null yet
						// still returns SUCCESS, because 0 equals 0.
						asData = new String[nTotalCount, 4];
						do
						{
							// The i < nTotalCount check keeps writes inside the array if more rows
							// arrive than were counted.
							while((i < nTotalCount) && dataReader.Read())
							{
								if(!dataReader.IsDBNull(0))
									asData[i, 0] = dataReader.GetString(0);
								if(!dataReader.IsDBNull(1))
									asData[i, 1] = dataReader.GetString(1);
								if(!dataReader.IsDBNull(2))
									asData[i, 2] = dataReader.GetString(2);
								// A null characteristics column becomes empty text, while the
								// first three columns stay null when empty.
								if(!dataReader.IsDBNull(3))
									asData[i, 3] = dataReader.GetString(3);
								else
									asData[i, 3] = "";
								i++;
							}
						}while(dataReader.NextResult());
					}

					if(dataReader != null)
					{
						dataReader.Close();
						dataReader = null;
					}

					// If the count and the rows read differ, status stays SYSTEMERROR and nothing
					// is deleted, but the transaction is still committed.
					if(i == nTotalCount)
					{
						status = Db.Status.SUCCESS;
						if(nTotalCount > 0)
						{
							if(bDeleteFromDB == true)
							{
								command.CommandText = "DELETE FROM tblExport";
								command.ExecuteScalar();
							}
						}
					}

					transaction.Commit();
					transaction = null;
				}
				else
					status = Db.Status.BADCONNECTION;
			}
			catch(Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if(transaction != null)
				{
					transaction.Rollback();
					status = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if(dataReader != null)
					dataReader.Close();
			}

			return status;
		}

		protected override void UpdateVersion(System.Data.OleDb.OleDbCommand command, String sVersion)
		{
			// Upgrades an older schema by running, in order, every step after the stored version.
			// For example, version 1.2 runs the third-version step, then 1.4 through 1.72. Nothing
			// runs when the version is empty, unknown or already m_CurrentVersion. Each case lists
			// all later steps because C# switch cases do not fall through.
			if(command != null && sVersion != null && sVersion != "" && sVersion != m_CurrentVersion)
			{
				switch(sVersion)
				{
					case "1.0":
						// Version 1.0 lacks [Record Date], so it is added before the shared chain
						// of steps.
						command.CommandText = "ALTER TABLE tblSaveFile ADD [Record Date] VARCHAR(20) NULL";
						command.ExecuteScalar();
						UpdateToSecondVersion(command);
						UpdateToThirdVersion(command);
						UpdateTo1Point4(command);
						UpdateTo1Point5(command);
						UpdateTo1Point6(command);
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case "1.1":
						UpdateToSecondVersion(command);
						UpdateToThirdVersion(command);
						UpdateTo1Point4(command);
						UpdateTo1Point5(command);
						UpdateTo1Point6(command);
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case "1.2":
						UpdateToThirdVersion(command);
						UpdateTo1Point4(command);
						UpdateTo1Point5(command);
						UpdateTo1Point6(command);
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case m_FourthVersion:
						UpdateTo1Point4(command);
						UpdateTo1Point5(command);
						UpdateTo1Point6(command);
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case m_FifthVersion:
						UpdateTo1Point5(command);
						UpdateTo1Point6(command);
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case m_SixthVersion:
						UpdateTo1Point6(command);
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case m_SeventhVersion:
						UpdateTo1Point7(command);
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case m_SevenFirstVersion:
						UpdateTo1Point71(command);
						UpdateTo1Point72(command);
						break;
					case m_SevenSecondVersion:
						UpdateTo1Point72(command);
						break;
				}
			}
		}
		private void UpdateToSecondVersion(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// Adds [Call Number], which SaveRecord writes and GetSortOrder can sort on.
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Call Number] VARCHAR(100) NULL";
				command.ExecuteScalar();
			}
		}
		private void UpdateToThirdVersion(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// There is some versions created 
				Boolean bTableExists = false;
				// Probes for tblUploadContent: a SELECT that throws means the table is absent.
				// Only then are the table and [Held Locally] created, so files that already have
				// the table are left as they are.
				try
				{
					command.CommandText = "SELECT COUNT(*) FROM tblUploadContent";
					command.ExecuteScalar();
					bTableExists = true;
				}
				catch{}
				if(!bTableExists)
				{
					// ON DELETE CASCADE removes a record's upload rows when its tblSaveFile row is
					// deleted.
					command.CommandText = "CREATE TABLE tblUploadContent ([ID] int REFERENCES tblSaveFile(ID) ON DELETE CASCADE, [File Path] memo, " +
						"[File Size] int, [Alias] varchar(255), [SIP] varchar(255), [MD5] varchar(255), [Upload Start Time] datetime, [Upload End Time] datetime)";
					command.ExecuteScalar();
					command.CommandText = "ALTER TABLE tblSaveFile ADD [Held Locally] YESNO NULL";
					command.ExecuteScalar();
				}
			}
		}
		private void UpdateTo1Point4(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// Adds the IR count columns, the three collection columns of tblUploadContent and
				// the characteristics column of tblExport, then writes the version string to
				// tblCommon.
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Has IRs] YESNO NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Total IR Count] int NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Library IR Count] int NULL";
				command.ExecuteScalar();
				// 2.1.2.10 uploadcollectionfilter addition
				command.CommandText = "ALTER TABLE tblUploadContent ADD [Collection] varchar(255) NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblUploadContent ADD [Collection Alias] varchar(255) NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblUploadContent ADD [Collection Server] varchar(255) NULL";
				command.ExecuteScalar();
				// 2.1.2.11 record characteristics addition
				command.CommandText = "ALTER TABLE tblExport ADD [Record Characteristics] varchar(255) NULL";
				command.ExecuteScalar();
				// 2.1.2.17 ClientOnly fixes
				command.CommandText = "UPDATE tblCommon SET [Version] = '1.72'";
				command.ExecuteScalar();
			}
		}
		private void UpdateTo1Point5(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// Adds [Date/Time Resaved], which SaveRecord stamps on every update and the
				// default query selects.
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Date/Time Resaved] DateTime NULL";
				command.ExecuteScalar();
				command.CommandText = "UPDATE tblCommon SET [Version] = '1.72'";
				command.ExecuteScalar();
			}
		}
		private void UpdateTo1Point6(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				command.CommandText = "ALTER TABLE tblSaveFile ADD [CatL] varchar(255) NULL";
				command.ExecuteScalar();
			}
		}
		private void UpdateTo1Point7(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// Adds the three cluster columns that the default query selects and SaveRecord
				// writes.
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Held in GLIMIR Cluster] YESNO NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblSaveFile ADD [Holdings in GLIMIR Cluster] int NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblSaveFile ADD [GLIMIR Cluster Count] int NULL";
				command.ExecuteScalar();
			}
		}
		private void UpdateTo1Point71(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// Changes [Record Number] in tblExport to varchar(255), the type GetExportData
				// reads with GetString.
				command.CommandText = "ALTER TABLE tblExport ALTER [Record Number] varchar(255) NULL";
				command.ExecuteScalar();
			}
		}
		private void UpdateTo1Point72(System.Data.OleDb.OleDbCommand command)
		{
			if(command != null)
			{
				// Changes the held-in-cluster column from YESNO to int, matching the unquoted
				// value SaveRecord writes. It then adds the manifestation ID column and records
				// the version in tblCommon.
				command.CommandText = "ALTER TABLE tblSavefile ALTER [Held in GLIMIR Cluster] int NULL";
				command.ExecuteScalar();
				command.CommandText = "ALTER TABLE tblSavefile ADD [GLIMIR ManifestationID] varchar(255) NULL";
				command.ExecuteScalar();
				command.CommandText = "UPDATE tblCommon SET [Version] = '1.72'";
				command.ExecuteScalar();
			}
		}
	}
}
