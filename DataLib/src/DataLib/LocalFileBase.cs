using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Data.OleDb;

namespace DataLib
{	
	/// <summary>
	/// Represents a Microsoft Access file
	/// </summary>
	public abstract class LocalFileBase
	{
		/// <summary>
		/// Values are matched by name against the [File Type] column of tblCommon when a file is
		/// opened, so renaming a member stops files of that type from opening.
		/// </summary>
		public enum Type {Unknown=-1, Bib, Auth, BibCD, AuthCD, BibMCS, BibZENDATRA, BibIR};

		// OLE Object Provider, 
		// Jet OLEDB:Database Locking Mode - 0 = pessimistic, 1 = optimistic
		// Jet OLEDB:Engine Type = 4 corresponds to .mdb files, 5 is reserved for .accdb files
		// Provider=Microsoft.Jet.OLEDB.4.0; Engine Type=5 - Microsoft.ACE.OLEDB.12.0
		// persist security info=False  Keep this false or can't close the connection
		internal string m_sDefaultQuery;
		internal OleDbConnection m_LocalDbConnection = null;
		protected string m_sAppPath = null;
		/// <summary>
		/// Upper bound for record IDs.
		/// </summary>
		protected int m_nMaxRecordID = 9999;
		/// <summary>
		/// Record XML longer than this is split across several rows of tblRecords, one row per
		/// chunk.
		/// </summary>
		protected const int m_nMaxRecordLength = 65000;
		/// <summary>
		/// This string equals the shared part of both strings built in GetConnectionString, but it
		/// is never used there, so a change here does not reach the connection.
		/// </summary>
		private const string m_sConnectInfo = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Engine Type=5;Provider=Microsoft.ACE.OLEDB.12.0;Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1;";
		protected LocalFileBase.Type m_Type = LocalFileBase.Type.Unknown;
		protected string[] m_aTablesList;
		protected string	m_sLikeNotLike;
		private string m_sVersion = null;
		private string m_sAutho = null;
		private string m_sPassword = null;
		private string m_sExportFileName = null;
		UtilityLib.Encrypt m_Encrypt = new UtilityLib.Encrypt();
		private string m_sFullFilePath = null;
		/// <summary>
		/// Only held in memory; it is neither read from nor written to tblCommon.
		/// </summary>
		private bool bPrimarySortLatin = true; //default
		#region InternalMethods
		/// <summary>
		/// Gets the version which is different from Zip Version
		/// </summary>
		/// <param name="command"></param>
		/// <param name="sVersion"></param>
		protected virtual void UpdateVersion(OleDbCommand command, string sVersion)
		{
		}
		#endregion
		#region PublicMethods
		/// <summary>
		/// Open the file. UI is responsible for UTF encoding and escaping quotes.
		/// </summary>
		/// <returns>DataLib.Status</returns>
		/// <param name="sPath"></param>
		/// <param name="bCreate"></param>
		public Db.Status Open(string sPath,bool bCreate,bool bExclusive)
		{
			// Stays FILENOTFOUND when the path is empty or no file exists after the optional
			// create.
			Db.Status nrc = Db.Status.FILENOTFOUND;
			OleDbDataReader reader = null;
			OleDbTransaction trans = null;

			try
			{
				if ((sPath!=null) && (sPath!=""))
				{
					// The file is created only when asked and only when absent, so an existing
					// file is never replaced.
					if (bCreate && (!System.IO.File.Exists(sPath)))
						LocalFile.Create(m_Type,m_sAppPath,sPath);

					if (System.IO.File.Exists(sPath))
					{
						// close any open connection
						Close();

						m_LocalDbConnection = new OleDbConnection();
						m_LocalDbConnection.ConnectionString = GetConnectionString(sPath,bExclusive);

						if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State==System.Data.ConnectionState.Closed))
						{
							try
							{
								m_LocalDbConnection.Open();
							}
							catch(Exception e)
							{
								// The status is set before rethrowing so the outer catch keeps it;
								// any later failure leaves whatever status was set last.
								if (bExclusive) 
									nrc = Db.Status.NOEXCLUSIVEMODE;
								else
									nrc = Db.Status.ACCESSDENIED;
								throw e;
							}
						}
						
						OleDbCommand command = new OleDbCommand();
						// Reading the type and the version update share one transaction, so a
						// version change made by a subclass is committed only when the type
						// matches.
						trans = m_LocalDbConnection.BeginTransaction();
						command.Connection=m_LocalDbConnection;
						command.Transaction=trans;
						command.CommandText="SELECT [File Type], [Version] FROM tblCommon";
						string sType=null;string sVersion=null;
						reader=command.ExecuteReader();
						if ((reader != null) && (reader.HasRows))
						{
							// If tblCommon holds several rows, the values from the last row win.
							while(reader.Read())
							{
								if (!reader.IsDBNull(0))
									sType = reader.GetString(0);
								if (!reader.IsDBNull(1))
									sVersion = reader.GetString(1);
							}
						}
						reader.Close();
						reader=null;
						// A missing or null [File Type] leaves sType null, so Parse throws and the
						// outer catch closes the file and logs the error.
						Type type = (Type)Enum.Parse(typeof(Type), sType,true);
						if (type == m_Type)
						{
							nrc = Db.Status.SUCCESS;
							m_sFullFilePath = sPath;
						}
						else
						{
							// A file of another type is rolled back and closed, so FileName stays
							// null and later commands return BADCONNECTION.
							trans.Rollback();
							trans=null;
							Close();
							nrc = Db.Status.INVALIDDATABASE;
						}

						if (nrc == Db.Status.SUCCESS)
							UpdateVersion(command,sVersion);

						if (trans != null)
							trans.Commit();

					}
				}
			}
			catch(Exception e)
			{
				if (reader != null) 
					reader.Close();
				if (trans!=null)
					trans.Rollback();
				Close();
				LocalFileBase.LogError(sPath,e.Message);
			}
			return nrc;
		}
		/// <summary>
		/// Close the file
		/// </summary>
		/// <returns></returns>
		public void Close()
		{
			// Only an open connection is released, so a connection left closed by a failed Open
			// keeps its object.
			if ((m_LocalDbConnection != null) && (m_LocalDbConnection.State==ConnectionState.Open)) 
			{
				m_LocalDbConnection.Close();
				m_LocalDbConnection.ConnectionString = null;
				m_LocalDbConnection=null;
				m_sFullFilePath=null;
				m_sVersion=null;
				m_sAutho=null;
				m_sPassword=null;
				m_sExportFileName=null;
			}
		}
		/// <summary>
		/// Compact the file without opening it
		/// </summary>
		/// <param name="sPath"></param>
		public static Db.Status Compact(string sPath)
		{	
			Db.Status retValue = Db.Status.COMPACTINGERROR;

			if ((sPath!=null) && (sPath!=""))
			{
				try
				{
					Microsoft.Office.Interop.Access.Dao.DBEngine dbe = new Microsoft.Office.Interop.Access.Dao.DBEngine();		
					// The ticks are appended to the path to make a temporary target name, because
					// the engine compacts into a new file rather than in place.
					string sPathAndFile = sPath + DateTime.Now.Ticks.ToString();
					// The engine takes file names, not SQL, so the path goes to it unescaped.
					dbe.CompactDatabase(sPath, sPathAndFile, System.Type.Missing, System.Type.Missing, System.Type.Missing);
					if (System.IO.File.Exists(sPathAndFile)) 
					{
						// The compacted copy overwrites the original and is then removed. SUCCESS
						// is returned even if no compacted file appears.
						System.IO.File.Copy(sPathAndFile, sPath, true);	
						System.IO.File.Delete(sPathAndFile);
					}
					retValue =Db.Status.SUCCESS;
				}
				catch (Exception e)
				{
					LocalFileBase.LogError(sPath,e.Message);
				}
			}
			return retValue;
		}
		/// <summary>
		/// Unlock big records that are not handled in UnlockRecord
		/// </summary>
		/// <param name="nIdx"></param>
		/// <returns></returns>
		public Db.Status UnlockRecord(int nIdx)
		{
			object retValue = null;
			// Runs the stored query named Unlock with the index as its parameter, on the shared
			// connection and outside any transaction.
			return ExecuteCommand("EXEC Unlock " + nIdx.ToString(),out retValue);
		}
		/// <summary>
		/// Gets the file name or null
		/// </summary>
		/// <returns></returns>
		public string FileName
		{
			get { return m_sFullFilePath; }
		}
		/// <summary>
		/// Gets the number of number of records in the currently opened local file or -1 
		/// </summary>
		/// <returns></returns>
		public int RecordCount
		{
			get 
			{
				object retValue = null;
				ExecuteCommand("SELECT count(*) FROM tblSaveFile",out retValue);
				// Returns -1 when the count fails, for example when no file is open.
				if (retValue == null)
					return -1;
				return ((int)retValue);
			}
		}
		/// <summary>
		/// Gets the version of the currently opened local file or null
		/// </summary>
		/// <returns></returns>
		public string Version
		{
			get 
			{
				// The version is cached after the first successful read until Close.
				if (m_sVersion==null)
				{
					object retValue = null;
					string sCommand="SELECT Version FROM tblCommon";
					if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
						m_sVersion = ((string)retValue);
				}
				return m_sVersion;
			}
		}
		/// <summary>
		/// Gets or sets the author of the currently opened local file or null
		/// </summary>
		/// <returns></returns>
		public virtual string Autho
		{
			get 
			{
				// An empty cached value is read again each time, so an author of "" never stays
				// cached.
				if ((m_sAutho==null) || (m_sAutho==""))
				{
					object retValue = null;
					string sCommand="SELECT Autho FROM tblCommon";
					if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
					{
						m_sAutho = ((string)retValue);
						//trim trailing and leading blanks
						if (m_sAutho != null)
							m_sAutho = m_sAutho.Trim();
					}
				}
				return m_sAutho;
			}
			set 
			{
				if (value!=null)
				{
					string sTmpAutho = value.Trim();
					// The comparison uses the trimmed value, so setting the same text with extra
					// blanks writes nothing.
					if (sTmpAutho != m_sAutho)
					{
						object retValue = null;
						// The update has no WHERE clause, so every row of tblCommon gets the
						// value.
						string sCommand="UPDATE tblCommon SET [Autho] = '" + EscapeQuotes(sTmpAutho) + "'";
						if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
							m_sAutho = sTmpAutho;
					}
				}
			}
		}
		/// <summary>
		/// Gets or sets the password of the currently opened local file or null
		/// </summary>
		/// <returns></returns>
		public virtual string Password
		{
			get 
			{
				// The cache holds the decrypted, trimmed text; tblCommon keeps only the encrypted
				// form.
				if ((m_sPassword == null) || (m_sPassword==""))
				{
					object retValue = null;
					string sCommand="SELECT Password FROM tblCommon";
					if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
					{
						string sTmpPassword = (string)retValue;
						if (sTmpPassword != null)
						{
							//decrypt the password from Common
							m_sPassword = m_Encrypt.deCryptStr(sTmpPassword);

							//trim trailing and leading blanks
							m_sPassword = m_sPassword.Trim();	
						}
					}
				}
				return m_sPassword;
			}
			set 
			{
				if (value!=null)
				{
					string sTmpPassword = value.Trim();
					// Compared in plain text, so the encryption step runs only when the value
					// really changes.
					if (sTmpPassword != m_sPassword)
					{
						//encrypt the password and save it in Common
						object retValue = null;
						string sEncryptedPassword = m_Encrypt.enCryptStr(sTmpPassword);
						string sCommand="UPDATE tblCommon SET [Password] = '" + EscapeQuotes(sEncryptedPassword) + "'";
						if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
							m_sPassword = sTmpPassword;
					}
				}
			}
		}
		/// <summary>
		/// Gets or sets the export file name of the currently opened local file or null
		/// </summary>
		/// <returns></returns>
		public virtual string ExportFileName
		{
			get 
			{
				if (m_sExportFileName==null)
				{
					object retValue = null;
					string sCommand="SELECT [Export File Name] FROM tblCommon";
					if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
						m_sExportFileName = ((string)retValue);
				}
				return m_sExportFileName;
			}
			set 
			{
				// A null value is written through EscapeQuotes, which returns null, so the stored
				// text becomes the empty quoted string.
				if (value!=m_sExportFileName)
				{
					object retValue = null;
					string sCommand="UPDATE tblCommon SET [Export File Name] = '" + EscapeQuotes(value) + "'";
					if (ExecuteCommand(sCommand,out retValue)==Db.Status.SUCCESS)
						m_sExportFileName = value;
				}
			}
		}

		public bool PrimarySortLatin
		{
			get { return bPrimarySortLatin; }
			set { bPrimarySortLatin = value; }
		}
		#endregion		
		#region Helper functions
		/// <summary>
		/// Call this inside the caller's transaction; a record that is already locked gives
		/// SYSTEMERROR and is left as it is.
		/// </summary>
		internal Db.Status LockRecord(OleDbCommand command,int nSaveFileNum)
		{
			Db.Status nrc = Db.Status.SYSTEMERROR;

			if ((command != null) && (nSaveFileNum > 0))
			{
				command.CommandText="SELECT [Locked] FROM tblSaveFile WHERE [ID] = " + nSaveFileNum.ToString();
				// Throws if the ID does not exist, because ExecuteScalar then returns null and
				// cannot be cast to bool.
				bool bAlreadyLocked=(bool)command.ExecuteScalar();	
				if (!bAlreadyLocked)
				{
					command.CommandText = "UPDATE tblSaveFile SET [Locked] = True WHERE [ID] = " + nSaveFileNum.ToString();
					command.ExecuteScalar();
					nrc = Db.Status.SUCCESS;
				}
			}
			return nrc;
		}
		/// <summary>
		/// Executes any query.
		/// </summary>
		/// <param name="sCommand"></param>
		/// <param name="retValue"></param>
		/// <returns></returns>
		internal Db.Status ExecuteCommand(string sCommand,out object retValue)
		{
			Db.Status nrc = Db.Status.SYSTEMERROR;

			retValue = null;

			try
			{
				if ((sCommand!=null) && (sCommand!=""))
				{
					OleDbCommand command = new OleDbCommand();
				
					if ((m_LocalDbConnection!=null) && (m_LocalDbConnection.State==ConnectionState.Open))
					{
						command.Connection=m_LocalDbConnection;
						// create query statement
						command.CommandText = sCommand;
						retValue=command.ExecuteScalar();
						//can be DBNull if no value is there
						if ((retValue != null) && (retValue.GetType()== typeof(System.DBNull)))
							retValue=null;
						nrc = Db.Status.SUCCESS;
					}
					else
						nrc = Db.Status.BADCONNECTION;
				}
			}
			catch(Exception e)
			{
				nrc = Db.Status.SYSTEMERROR;
				LocalFileBase.LogError(this.FileName,e.Message);
			}

			return nrc;
		}
		/// <summary>
		/// Gets the new ID for a record. Identities are reused because saved records for the same database are retrieved using ID only.
		/// </summary>
		/// <returns></returns>
		protected int GetNewID(OleDbCommand command)
		{
			int nNewID=0;

			if (command != null)
			{
				// get last id that exists
				int nMax=0;
				command.CommandText="SELECT Count(*) FROM tblSaveFile";
				int nCount=(int)command.ExecuteScalar();
				if (nCount > 0)
				{
					command.CommandText="SELECT MAX(ID) FROM tblSaveFile";
					nMax=(int)command.ExecuteScalar();
				}

				// An empty table gives 0 == 0, so the first ID is 1.
				if (nCount==nMax)
					nNewID = nCount + 1;
				else
				{
					// look for the next free ID
					bool bFound=false;
					// Stops at nMax; if no gap is found, nNewID ends equal to nMax, an ID that is
					// already used.
					while ((nNewID < nMax) && (!bFound))
					{
						nNewID++;
						command.CommandText="SELECT [ID] FROM tblSaveFile WHERE [ID] = " + nNewID.ToString();
            				
						object retValue = command.ExecuteScalar();
						if (retValue==null)
							bFound=true;
					}
				}
			}

			return nNewID;
		}
		/// <summary>
		/// Wildcards become OLE DB LIKE patterns: "*" and "?" both become "%", and "#" becomes "_".
		/// Example: "ab?c#" becomes "ab%c_".
		/// </summary>
		protected string ConvertForTrancation(string sQuery)
		{
			string sConvertedTerm = sQuery;
			int nIdx = sConvertedTerm.IndexOf("*");
			while (nIdx!=-1)
			{
				sConvertedTerm = sConvertedTerm.Substring(0,nIdx) + "%" + sConvertedTerm.Substring(nIdx +1);
				nIdx=sConvertedTerm.IndexOf("*");
			}
			nIdx = sConvertedTerm.IndexOf("?");
			while (nIdx!=-1)
			{
				sConvertedTerm = sConvertedTerm.Substring(0,nIdx) + "%" + sConvertedTerm.Substring(nIdx +1);
				nIdx=sConvertedTerm.IndexOf("?");
			}
			nIdx = sConvertedTerm.IndexOf("#");
			while (nIdx!=-1)
			{
				sConvertedTerm = sConvertedTerm.Substring(0,nIdx) + "_" + sConvertedTerm.Substring(nIdx +1);
				nIdx=sConvertedTerm.IndexOf("#");
			}
			return sConvertedTerm;
		}

		/// <summary>
		/// Creates the Keyword table query.
		/// </summary>
		/// <returns></returns>
		protected string GetKeywordTableQuery(string sTableName, string sTerm)
		{
			// Returns "" when the term or table is missing, so callers must handle an empty query.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if ((sTerm!=null) && (sTerm!="") && (sTableName!=null) && (sTableName!=""))
			{
				//escape any single quote
				sTerm = EscapeQuotes(sTerm);

				bool bGotVal = false;

				foreach (string sInWord in LocalRecord.CreateWordsArray(sTerm))
				{
					string sWord = sInWord.Trim();

					if (sWord != "")
					{
						if (bGotVal)
							sb.Append(" AND ");
						// Each word adds one subquery joined with AND, so every word must appear
						// in [index data] as a whole comma-delimited entry.
						sb.Append("ID IN (SELECT ID FROM ");
						sb.Append(sTableName);
						sb.Append(" WHERE [index data] ");
						sb.Append(this.m_sLikeNotLike);
						sb.Append(" '%,");
						sb.Append(sWord);
						sb.Append(",%')");

						bGotVal=true;
					}
				}

				if (bGotVal)
				{
					// The prefix is added only once the word list is known, because the first word
					// needs no leading AND.
					sb.Insert(0, " WHERE ");
					sb.Insert(0, sTableName);
					sb.Insert(0, "SELECT ID FROM ");
				}
				else
					sb.Append("SELECT ID FROM tblSaveFile WHERE ID IN (SELECT ID FROM tblSaveFile WHERE ID=0)");
			}

			return sb.ToString();
		}
		/// <summary>
		/// Adds a slash to the term if necessary. Input is the unmodified search term.
		/// </summary>
		/// <param name="sText"></param>
		/// <returns></returns>
		internal static string EscapeQuotes(string sText)
		{
			// Returns null, not "", for null or empty input, so string concatenations insert
			// nothing.
			string sTransText = null;
			if ((sText!=null) && (sText!=""))
			{
				for (int i=0; i<sText.Length; i++)
				{
					if (sText[i]=='\'')
					{
						// Access SQL escapes a quote by doubling it. Example: O'Brien becomes
						// O''Brien.
						sTransText += "'"; //add an extra quote for Microsoft
					}
					sTransText += sText[i];				
				}
			}
			return sTransText;
		}
		// create the connection string
		private string GetConnectionString(string sPath,bool bExclusive)
		{
			string sInfo=null;

			if (bExclusive)
				sInfo = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Engine Type=5;Provider=Microsoft.ACE.OLEDB.12.0;Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1;Mode=Share Exclusive;"; 
			else
				sInfo = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Engine Type=5;Provider=Microsoft.ACE.OLEDB.12.0;Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1;Mode=Share Deny None;"; 

			if ((sPath!=null) && (sPath!=""))
				sInfo += "Data Source='" + EscapeQuotes(sPath) + "';";				
			return (sInfo);
		}
		/// <summary>
		/// Saves an existing or a new record. This method is internal as it has to be accessed by SaveFile and SaveFileList.
		/// </summary>
		/// <param name="command"></param>
		/// <param name="bNew"></param>
		/// <param name="rec"></param>
		/// <returns></returns>
		protected void SaveRecordXML(OleDbCommand command,bool bNew,LocalRecord rec)
		{
			// Writes nothing unless the record has a positive ID and XML; call it inside the
			// caller's transaction.
			if ((command!=null) && (rec != null) && (rec.ID > 0) && (rec.RecordXML!=null))
			{
				string sWorkingRecord = rec.RecordXML;
				
				// reset sequence if existing record
				if (!bNew)
				{
					// The old chunks are deleted so that a shorter record leaves no stale tail
					// rows.
					command.CommandText="DELETE FROM tblRecords WHERE [ID] = " + rec.ID.ToString();
					command.ExecuteScalar();
				}

				// parse record, dividing in chunk of 'm_nMaxRecordLength'
				int nNoOfChunk=sWorkingRecord.Length / m_nMaxRecordLength + 1;
				int nLengthleftover=sWorkingRecord.Length % m_nMaxRecordLength;
				string sChunk=null;

				//reserve xml goes ONLY in the very first record chunk
				string sReserve = rec.ReserveXML;

				for (int i=0; i<nNoOfChunk; i++)
				{
					if (i < nNoOfChunk -1) 
						sChunk = sWorkingRecord.Substring (i * m_nMaxRecordLength, m_nMaxRecordLength);
					else if (nLengthleftover > 0) 
						sChunk = sWorkingRecord.Substring (i * m_nMaxRecordLength, nLengthleftover);
					else
						sChunk = null;
				
					if ((sChunk != null) && (sChunk!=""))
					{
						// The second value is the chunk's sequence number. The column order must
						// match tblRecords, because no column list is given.
						command.CommandText="INSERT INTO tblRecords VALUES (" + rec.ID.ToString() + "," + i.ToString() + " ,?,?)";
						command.Parameters.AddWithValue("@RecordText", sChunk);
						command.Parameters.AddWithValue("@Reserve", sReserve ?? "");
						command.ExecuteScalar();
						command.Parameters.Clear();
						// Cleared so that the reserve XML is stored in the first chunk only.
						sReserve=null;
					}
				}
			}
		}

		protected string GetSelectClause(string sOperator)
		{
			string sSelect=null;
			string sFirst=null;
			string sSecond=null;

			// Only the first two non-empty entries in m_aTablesList are used; any others are
			// ignored.
			if (m_aTablesList!=null)
			{
				for (int i=0; i<m_aTablesList.Length; i++)
				{
					if ((m_aTablesList[i]!=null) && (m_aTablesList[i]!=""))
					{
						if (sFirst == null) 
							sFirst	= m_aTablesList[i];
						else if (sSecond==null)
							sSecond=m_aTablesList[i];
					}
				}
			}
			if (sSecond!=null && sFirst!=null)
			{
				// OR unions the two ID sets, while any other operator joins both, which requires
				// the ID to be in each set.
				if (sOperator=="OR")
					sSelect += ", (" + sFirst + " UNION " + sSecond + ") AS B WHERE (A.ID = B.ID)";
				else
					sSelect += ", (" + sFirst + ") AS B, (" + sSecond + ") AS C WHERE (A.ID = B.ID) AND (A.ID = C.ID)";
			}
			else if (sFirst!=null)
				sSelect += ", (" + sFirst + ") AS B WHERE (A.ID = B.ID)";
					
			// Null when no table is listed; the text starts with ", " to follow a FROM clause
			// naming alias A.
			return sSelect;
		}

		/// <summary>
		/// Creates the query to look for terms in any keyword field. Terms are put between commas. 
		/// Asterisk are used for wildcard.
		/// </summary>
		/// <param name="sTerm"></param>
		/// <returns></returns>
		protected string GetKeywordColumnQuery(string sColumnName,string sTerm)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if ((sTerm!=null) && (sTerm!="") && (sColumnName!=null) && (sColumnName!=""))
			{
				//escape any quote
				sTerm = EscapeQuotes(sTerm);

				// The always-true first term lets every word be added with a leading And.
				sb.Append("((A.ID=A.ID)");
				foreach (string sInWord in LocalRecord.CreateWordsArray(sTerm))
				{
					string sWord = sInWord.Trim();

					if (sWord != "")
					{
						sb.Append(" And (A.[");
						sb.Append(sColumnName);
						sb.Append("] ");
						sb.Append(this.m_sLikeNotLike);
						// The word must match a whole comma-delimited entry, unlike the vernacular
						// form, which matches any substring.
						sb.Append(" '%,");
						sb.Append(sWord);
						sb.Append(",%')");
					}
				}
				sb.Append(")");
			}

			return sb.ToString();
		}
		/// <summary>
		/// Gets the query for any vernacular keyword field. Asterisk are changed into "%".
		/// </summary>
		/// <param name="sColumnName"></param>
		/// <param name="sTerm"></param>
		/// <returns></returns>
		protected string GetVernacularKeywordColumnQuery(string sColumnName,string sTerm)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if ((sTerm!=null) && (sTerm!="") && (sColumnName!=null) && (sColumnName!=""))
			{
				//escape any quote
				sTerm = EscapeQuotes(sTerm);

				sb.Append("((A.ID=A.ID)");
				foreach (string sInWord in LocalRecord.CreateWordsArray(sTerm))
				{
					string sWord = sInWord.Trim();

					if (sWord!="")
					{
						sb.Append(" And (A.[");
						sb.Append(sColumnName);
						sb.Append("] ");
						sb.Append(this.m_sLikeNotLike);
						// No commas here, so the word may match anywhere in the column, including
						// inside other words.
						sb.Append(" '%");
						sb.Append(sWord);
						sb.Append("%')");
					}
				}
				sb.Append(")");
			}

			return sb.ToString();
		}

 
		/// <summary>
		/// Gets the index value for a keyword according the RQL rules. 
		/// Could be done outside with a regular expression or in-line but we do not want consider it as a 
		/// keyword for the UI.
		/// </summary>
		/// <param name="sValue"></param>
		/// <returns></returns>
		protected string GetKeywordIndex(string sValue)
		{
			string sIndexValue=null;

			if ((sValue!=null) && (sValue!=""))
			{
				//Register Loan adds a comma before and after a keyword. The UI should not parse a word as a keyword so the index is parsed manually.
				sIndexValue=",";
				foreach (string sInWord in LocalRecord.CreateWordsArray(sValue))
				{
					string sWord = sInWord.Trim();
					if (sWord!="")
					{
						sIndexValue +=  sWord + ",";
					}
				}
			}
			// Example: "a b" gives ",a,b,". Null or empty input gives null; input of blanks only
			// gives ",".
			return sIndexValue;
		}

	
		protected string RemoveSpaces(string sQuery)
		{
			char charSpace = ' ';
			string sRet=null;
			string sOriginal = sQuery;
			// Throws on null input; input of only spaces returns null, not "".
			for (int i=0; i<sOriginal.Length; i++)
			{
				char charAt = sOriginal[i];
				if (charAt != charSpace)
					sRet += charAt.ToString();
			}
			return sRet;
		}
		#endregion
		#region Log routine, to be modified for each host program
		/// <summary>
		/// Logs the error based on user setting
		/// </summary>
		/// <param name="sError"></param>
		internal static void LogError(string sPath,string sError)
		{
			// Nothing is written unless the host turns logging on. Any I/O exception here reaches
			// the caller, including from inside the catch blocks.
			if (HostUI.LogLocalFileErrors)
			{
				StreamWriter sWriteFile = File.AppendText(HostUI.LocalFileErrorLogFile);
				sWriteFile.WriteLine("\r\n" + System.DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
				sWriteFile.WriteLine(sPath);
				sWriteFile.WriteLine(sError);
				sWriteFile.Close();
			}
		}
		
		/// <summary>
		/// Logs the error based on user setting
		/// </summary>
		/// <param name="sError"></param>
		public static void LogsError(string sPath,string sError, string EventName)
		{
			if (HostUI.LogLocalFileErrors)
			{
				StreamWriter sWriteFile = File.AppendText(HostUI.LocalFileErrorLogFile);
				sWriteFile.WriteLine("\r\n" + System.DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
				sWriteFile.WriteLine(sPath);
				// Written without a newline, so the event name and the error share one line.
				sWriteFile.Write(EventName);
				sWriteFile.WriteLine(sError);
				sWriteFile.Close();
			}
		}
		#endregion
	}
}
