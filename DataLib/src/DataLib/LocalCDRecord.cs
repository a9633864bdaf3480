/*
 * Stores and looks up named records in the local tblSaveFile table, and tracks which of them is
 * the default held in tblCommon, for two record kinds that differ only in their type tags and
 * hit-list class. LocalCDFile runs the SQL: it saves rows with their keyword index columns, builds
 * search subqueries, reads and writes the default name and apply option, and refuses to delete the
 * row named as default. Searches return a reader that the Bib or Auth subclass turns into the
 * matching LocalCDFileList, which builds one LocalCDRecord and one display row per result row. The
 * default name is cached in m_sDefCDName, which the Set, Get and Delete methods all read or fill,
 * so it holds only what those calls last saw.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace DataLib
{
	public abstract class LocalCDFile : LocalFile
	{
		/// <summary>
		/// Cached default name; while it is null, Delete loads it from tblCommon before comparing.
		/// </summary>
		protected string m_sDefCDName = null;
		/// <summary>
		/// Cached apply option, filled by SetDefaultCDInfo and GetDefaultCDInfo.
		/// </summary>
		protected int m_nApplyOption = 0;

		/// <summary>
		/// GetSearchSubquery accepts each of these labels as well as the matching short enum name
		/// below.
		/// </summary>
		internal static string[] m_DisplayIndexList = {"Save File Number", "Name", "My Status"};
		/// <summary>
		/// Short index names accepted by GetSearchSubquery alongside the labels: sf pairs with Save
		/// File Number, nm with Name, ms with My Status.
		/// </summary>
		public enum m_SearchIndexList
		{
			sf,
			nm,
			ms
		}

		public LocalCDFile(String sAppPath, LocalFileBase.Type type)
			:base(sAppPath, type)
		{
			// GetARecord reads the columns by position, so this order (ID, Name, My Status,
			// Format) must stay fixed; other queries append WHERE and ORDER BY clauses to it.
			m_sDefaultQuery = "SELECT DISTINCT A.[ID], A.[Name], A.[My Status], A.[Format] " +
				"FROM tblSaveFile AS A";
		}

		/// <summary>
		/// Writes the default name and apply option to every row of tblCommon, and updates the
		/// cache only after the command runs without throwing. A null or empty name returns
		/// SYSTEMERROR with nothing written, a closed connection returns BADCONNECTION, and an
		/// exception is logged and leaves SYSTEMERROR.
		/// </summary>
		public override Db.Status SetDefaultCDInfo(string sName, int nApplyOption)
		{
			Db.Status status = Db.Status.SYSTEMERROR;
			if (sName == null || sName == "")
				return status;

			try
			{
                OleDbCommand command = new OleDbCommand();
                if (m_LocalDbConnection != null && m_LocalDbConnection.State == System.Data.ConnectionState.Open)
                {
                    command.Connection = m_LocalDbConnection;
                    command.CommandText = "UPDATE tblCommon SET [Default CD] = ?, " +
                        "[Default Apply Option] = " + nApplyOption.ToString();
                    // OleDb binds the ? marker by position, so this value fills it regardless of
                    // the @DefaultCD label.
                    command.Parameters.AddWithValue("@DefaultCD", sName);
                    command.ExecuteScalar();
                    status = Db.Status.SUCCESS;
                    m_sDefCDName = sName;
                    m_nApplyOption = nApplyOption;
                }
                else
                    status = Db.Status.BADCONNECTION;
            }
			catch(Exception exc)
			{
				LogError(FileName, exc.Message);
			}
			return status;
		}

		/// <summary>
		/// Reads the default name and apply option from tblCommon. Each row overwrites the outputs,
		/// so if there are several rows the last non-null values win. A null column leaves its
		/// output at null or 0 and its cache field unchanged, and an empty table still returns
		/// SUCCESS.
		/// </summary>
		public override Db.Status GetDefaultCDInfo(out string sName, out int nApplyOption)
		{
			Db.Status status = Db.Status.SYSTEMERROR;
			OleDbDataReader reader = null;
			sName = null;
			nApplyOption = 0;

			try
			{
                OleDbCommand command = new OleDbCommand();
                if (m_LocalDbConnection != null && m_LocalDbConnection.State == System.Data.ConnectionState.Open)
                {
                    command.Connection = m_LocalDbConnection;
                    command.CommandText = "SELECT [Default CD], [Default Apply Option] FROM tblCommon";
                    reader = command.ExecuteReader();
                    if (reader != null)
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(0))
                                {
                                    sName = reader.GetString(0);
                                    m_sDefCDName = sName;
                                }
                                if (!reader.IsDBNull(1))
                                {
                                    nApplyOption = reader.GetInt32(1);
                                    m_nApplyOption = nApplyOption;
                                }
                            }
                        }
                        reader.Close();
                        reader = null;
                    }
                    status = Db.Status.SUCCESS;
                }	// close if connection is open
                else
                    status = Db.Status.BADCONNECTION;
            }
			catch(Exception exc)
			{
				// The reader is closed here because the try block may throw before reaching its
				// own Close.
				LogError(FileName, exc.Message);
				if (reader != null)
					reader.Close();
			}
			return status;
		}

		/// <summary>
		/// Looks up a record by exact name through Search, discarding the hit count and list and
		/// returning only the record. A null or empty name returns SYSTEMERROR without a query.
		/// </summary>
		public override Db.Status GetCDRecord(string sName, out Object record)
		{
			Db.Status status = Db.Status.SYSTEMERROR;
			record = null;
			if (sName != null && sName != "")
			{
				string sSQLQuery = m_sDefaultQuery + 
					" WHERE [Name] = '" + LocalFileBase.EscapeQuotes(sName) + "'";
				int nTotalRec = 0;
				HitList list = null;
				status = Search(sSQLQuery, out nTotalRec, out	list, out record);
			}
			return status;
		}

		/// <summary>
		/// The batch, export and report operations below always return SYSTEMERROR for this file
		/// kind, and any out parameter is set to null.
		/// </summary>
		public override Db.Status SaveExportData(string sRecNumber, string sImportValue, 
			string sInstCode)
		{
			return Db.Status.SYSTEMERROR;
		}

		public override Db.Status GetExportData(bool bDeleteFromDB, out string[,] asData)
		{
			Db.Status status = Db.Status.SYSTEMERROR;
			asData = null;
			return status;
		}

		public override Db.Status SetBatchSearchInfo(Db.BatchSearchInfo info)
		{
			return Db.Status.SYSTEMERROR;
		}

		public override Db.Status GetBatchSearchInfo(out Db.BatchSearchInfo info)
		{
			info = null;
			return Db.Status.SYSTEMERROR;
		}

		public override Db.Status StartReport(Db.BatchReportType Type)
		{
			return Db.Status.SYSTEMERROR;
		}

		public override Db.Status FinishReport(Db.BatchReportInfo info)
		{
			return Db.Status.SYSTEMERROR;
		}

		public override Db.Status SaveBatchSearchReportInfo(Db.BatchSearchReportInfo info)
		{
			return Db.Status.SYSTEMERROR;
		}

		public override Db.Status SaveBatchTranReportInfo(Db.BatchTranReportInfo info)
		{
			return Db.Status.SYSTEMERROR;
		}  

		/// <summary>
		/// Deletes the row with the given ID inside a transaction, unless its name equals the
		/// default name. An ID of zero or below returns UNDEFINED without touching the database.
		/// Example: if the default is X and row 7 is named X, Delete(7) rolls back and returns
		/// CANNOTDELETEDEFAULTCD.
		/// </summary>
		public override Db.Status Delete(int nID)
		{
			Db.Status status = Db.Status.UNDEFINED;
			OleDbTransaction transaction = null;

			try
			{
				if (nID > 0)
				{
					OleDbCommand command = new OleDbCommand();
					if (m_LocalDbConnection != null && m_LocalDbConnection.State == System.Data.ConnectionState.Open)
					{
						command.Connection = m_LocalDbConnection;
						transaction = m_LocalDbConnection.BeginTransaction();
						command.Transaction = transaction;

						// Get the Name field of the Record to be Deleted.
						command.CommandText = "SELECT [Name] FROM tblSaveFile WHERE [ID] = " + nID.ToString();
						// The name is read under the same transaction that later commits or rolls
						// back the delete.
						string sName = (string)command.ExecuteScalar();

						if (m_sDefCDName == null)
						{
							command.CommandText = "SELECT [Default CD] FROM tblCommon";
							Object oDefCDName = command.ExecuteScalar();
							// The cache is filled only when the stored value is a string; if it is
							// DBNull, the cache stays null and the comparison below runs against
							// null.
							if (oDefCDName.GetType() == typeof(String))
								m_sDefCDName = (string)oDefCDName;
						}

						// Only authorize the deletion of a record which name is different
						// than the one specified as the Default CD.
						if (sName != m_sDefCDName)
						{
							// Delete the Record.
							command.CommandText = "DELETE FROM tblSaveFile WHERE [ID] = " + nID.ToString();
							command.ExecuteScalar();

							// Commit the Transaction.
							transaction.Commit();
							status = Db.Status.SUCCESS;
						}
						else
						{
							transaction.Rollback();
							status = Db.Status.CANNOTDELETEDEFAULTCD;
						}
					}	// close if connection is open
					else
						status = Db.Status.BADCONNECTION;
				}
			}
			catch(Exception exc)
			{
				// Any exception after BeginTransaction rolls the transaction back and reports
				// SYSTEMERROR.
				status = Db.Status.SYSTEMERROR;
				LogError(FileName, exc.Message);
				if (transaction != null)
					transaction.Rollback();
			}
			return status;
		}

		/// <summary>
		/// Writes one record as an insert or as an update keyed by ID, then passes the same command
		/// to SaveRecordXML. A null command, a null record or an ID of zero or below writes
		/// nothing. The caller supplies the command with its connection already set.
		/// </summary>
		protected override void SaveRecord(OleDbCommand command, bool bNew, LocalRecord rec)
		{
			if (command != null && rec != null && rec.ID > 0)
			{
				// The cast requires a LocalCDRecord; any other LocalRecord throws
				// InvalidCastException.
				LocalCDRecord record = (LocalCDRecord)rec;
				string sName = LocalFileBase.EscapeQuotes(record.Name);
				string sMyStatus = LocalFileBase.EscapeQuotes(record.MyStatus);

				// Generate the Name Key Index Data.
				string sNameKeyIndexData = GetKeywordIndex(sName);

				// Generate the My Status Key Index Data.
				string sMyStatusKeyIndexData = GetKeywordIndex(sMyStatus);

				// Both branches write the same columns, and the keyword index values come from the
				// already escaped Name and My Status text.
				if (bNew)
				{
                    command.CommandText = "INSERT INTO tblSaveFile ([ID], [Name], [My Status], [Format], " +
                        "[Name Index Data], [My Status Index Data]) " +
                        "VALUES (" + record.ID.ToString() + ",'" + sName + "','" + sMyStatus + "',";
                    command.CommandText += "'" + LocalFileBase.EscapeQuotes(record.m_sFormat) + "','" + 
                        sNameKeyIndexData + "','" + sMyStatusKeyIndexData + "')";
                    command.ExecuteScalar();
				}
				else
				{
                    command.CommandText = "UPDATE tblSaveFile SET [Name] = '" + sName + "', " +
                        "[My Status] = '" + sMyStatus + "', [Format] = '" + LocalFileBase.EscapeQuotes(record.m_sFormat) + "', ";
                    command.CommandText += "[Name Index Data] = '" + sNameKeyIndexData + "', ";
                    command.CommandText += "[My Status Index Data] = '" + sMyStatusKeyIndexData + "' ";
                    command.CommandText += "WHERE [ID] = " + record.ID.ToString();
                    command.ExecuteScalar();

				}

				// The XML is saved after the row, on the same command, for both inserts and
				// updates.
				SaveRecordXML(command, bNew, record);
			}
		}

		/// <summary>
		/// SaveRecord already writes the index data as columns, so this override stores nothing
		/// more.
		/// </summary>
		protected override void SaveIndexData(OleDbCommand command, LocalRecord record)
		{
		}

		/// <summary>
		/// Builds the WHERE fragment for one index and term, and returns null for an unknown index
		/// or empty input. Example: index sf with term 42 gives (A.ID = 42), while a non-numeric
		/// term gives (1 = 0), which matches no row instead of failing the query.
		/// </summary>
		protected override string GetSearchSubquery(string sIndex, string sTerm)
		{
			string sSQLSubquery = null;
			if (sIndex != null && sIndex != "" && sTerm != null && sTerm != "")
			{
				// The term is converted before the numeric parse, so the ID case parses the
				// converted text.
				sTerm = ConvertForTrancation(sTerm);

				switch(sIndex)
				{
					case "Save File Number" :
					case "sf" :
					{
						int nSearchID;
						if (int.TryParse(sTerm, out nSearchID))
							sSQLSubquery = "(A.ID = " + nSearchID.ToString() + ")";
						else
							sSQLSubquery = "(1 = 0)";
						break;
					}
					case "Name" :
					case "nm" : sSQLSubquery = GetKeywordColumnQuery("Name Index Data", sTerm); break;
					case "My Status" :
					case "ms" : sSQLSubquery = GetKeywordColumnQuery("My Status Index Data", sTerm); break;
				}
			}
			return sSQLSubquery;
		}

		/// <summary>
		/// The requested order is ignored, and results are always sorted by name.
		/// </summary>
		protected override string GetSortOrder(string sSortOrder)
		{
			return " ORDER BY A.Name";
		}
	}

	public class BibCDLocalFile : LocalCDFile
	{
		/// <summary>
		/// A positive limit replaces the inherited m_nMaxRecordID; zero or less keeps the base
		/// value.
		/// </summary>
		public BibCDLocalFile(string sAppPath, int nLocalFileMaxRecordID) : 
			base(sAppPath, LocalFileBase.Type.BibCD)
		{
			if (nLocalFileMaxRecordID > 0)
				m_nMaxRecordID = nLocalFileMaxRecordID;
		}

		protected override HitList CreateHistList(LocalFile file, OleDbDataReader reader)
		{
			// Search results are wrapped in the Bib list so that its rows carry the Bib type tags.
			return new BibCDLocalFileList(this, reader);
		}
	}

	public class AuthCDLocalFile : LocalCDFile
	{
		/// <summary>
		/// A positive limit replaces the inherited m_nMaxRecordID; zero or less keeps the base
		/// value.
		/// </summary>
		public AuthCDLocalFile(string sAppPath, int nLocalFileMaxRecordID) : 
			base(sAppPath, LocalFileBase.Type.AuthCD)
		{
			if (nLocalFileMaxRecordID > 0)
				m_nMaxRecordID = nLocalFileMaxRecordID;
		}

		protected override HitList CreateHistList(LocalFile file, OleDbDataReader reader)
		{
			return new AuthCDLocalFileList(this, reader);
		}
	}

	public abstract class LocalCDFileList : LocalFileList
	{
		/// <summary>
		/// Reads every row of every result set into records. The reader is advanced here but not
		/// closed, so it must be freshly executed and its owner closes it.
		/// </summary>
		public LocalCDFileList(OleDbDataReader reader)
		{
			if (reader != null)
			{
				if (reader.HasRows)
				{
					do
					{
						while (reader.Read())
						{
							LocalCDRecord record = (LocalCDRecord)GetARecord(reader);
							AddItem(record);
						}
					}
					while (reader.NextResult());
				}
			}
		}

		/// <summary>
		/// Adds a display row of name and status to Data, then passes the record itself on to the
		/// base class.
		/// </summary>
		public override void AddItem(object elementIn)
		{
			System.Collections.Specialized.StringCollection item = 
				new System.Collections.Specialized.StringCollection();

			LocalCDRecord record = (LocalCDRecord)elementIn;
			item.Add(GetElementData(record.Name));
			item.Add(GetElementData(record.MyStatus));
			this.Data.Add(item);

			base.AddItem(record);
		}

		protected override LocalRecord GetARecord(OleDbDataReader reader)
		{
			LocalCDRecord record = null;
			if (reader != null && reader.HasRows)
			{
				// Column 0 is the ID and must not be null, because GetInt32 throws on a null.
				record = new LocalCDRecord(reader.GetInt32(0));
				if (!reader.IsDBNull(1))
					record.Name = reader.GetString(1);
				if (!reader.IsDBNull(2))
					record.MyStatus = reader.GetString(2);
				if (!reader.IsDBNull(3))
					record.m_sFormat = reader.GetString(3);
			}
			return record;
		}
	}

	public class BibCDLocalFileList : LocalCDFileList
	{
		public BibCDLocalFileList(LocalCDFile file, OleDbDataReader reader) : base(reader)
		{
			m_DbType = Db.Type.localBibCD;
			m_Type = HitList.ListType.localBibConstantData;
			m_LocalFile = file;
		}
	}

	public class AuthCDLocalFileList : LocalCDFileList
	{
		public AuthCDLocalFileList(LocalCDFile file, OleDbDataReader reader) : base(reader)
		{
			m_DbType = Db.Type.localAuthCD;
			m_Type = HitList.ListType.localAuthConstantData;
            m_LocalFile = file;
		}
	}

	public class LocalCDRecord : LocalRecord
	{
		private string m_sName;
		public string m_sFormat;

		public LocalCDRecord(int nID) : base(nID)
		{}

		/// <summary>
		/// Sets only the number and the XML; Name and m_sFormat stay unset.
		/// </summary>
		public LocalCDRecord(int nLocalFileNum, string sRecordXML)
		{
			this.ID = nLocalFileNum;
			this.RecordXML = sRecordXML;
		}

		public string Name
		{
			get
			{
				return m_sName;
			}
			set
			{
				// A null value is ignored and the old name is kept. Longer names are cut to 255
				// characters, so a 300-character value keeps its first 255.
				if (value != null)
				{
					int nLength = Math.Min(value.Length, 255);
					m_sName = value.Substring(0, nLength);
				}
			}
		}

		internal override void CreateIndexes(OleDbCommand command)
		{
		}

		/// <summary>
		/// Returns true only when no row has this name, and counts a null name as the empty string.
		/// The parameter is removed in finally so that the caller's command carries no stray
		/// parameter afterwards, even if the query throws.
		/// </summary>
		internal override bool IsUniqueCDName(OleDbCommand command)
		{
			bool bUniqueCDName = false;
			command.CommandText =
				"SELECT count(*) FROM tblSaveFile WHERE [Name] = ?";
			OleDbParameter nameParam = command.Parameters.AddWithValue("@Name", this.Name ?? "");
			try
			{
				int nCount = (int)command.ExecuteScalar();
				if (nCount == 0)
					bUniqueCDName = true;
			}
			finally
			{
				command.Parameters.Remove(nameParam);
			}
			return bUniqueCDName;
		}
	}
}
