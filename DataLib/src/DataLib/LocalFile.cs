/*
 * Abstract base for local database files reached through an OLE DB connection. It creates a file
 * by copying a per-type template, turns index/term/operator arrays into one SQL query and runs it,
 * saves and deletes records inside transactions, and reads or writes the export, batch-search and
 * batch-report tables. Subclasses supply the hit-list construction, the record and index writes,
 * the per-index subquery text and the sort clause, and may override the status and info methods
 * that otherwise return SYSTEMERROR. Methods that query the database themselves first require the
 * shared connection to be open, returning BADCONNECTION otherwise; they log failures under the
 * file name and roll back any transaction they began that is still pending. GetSearchQuery sets
 * the shared m_sLikeNotLike for each term just before asking GetSearchSubquery for that term's
 * clause.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Text;

using UtilityLib;

using ConnexionUISchema;

namespace DataLib
{
	public abstract class LocalFile : LocalFileBase
	{
		/// <summary>
		/// Together with m_sFileExtension this forms the template path in Create; for example, a
		/// type whose full name is DataLib.X gives "&lt;app
		/// path&gt;/FileTemplates/DataLib.X.db.Template".
		/// </summary>
		private const string m_sTemplateDir = "/FileTemplates/";
		private const string m_sFileExtension = ".db.Template";

		/// <summary>
		/// Maximum length kept for titles and error texts written to the batch report tables;
		/// longer strings are cut to their first 255 characters before the insert.
		/// </summary>
		protected const int m_IndexFieldLen = 255;

		protected const string m_FirstVersion = "1.0";
		protected const string m_SecondVersion = "1.1";
		protected const string m_ThirdVersion = "1.2";
		protected const string m_FourthVersion = "1.3";
		protected const string m_FifthVersion = "1.4";
		protected const string m_SixthVersion = "1.5";
		protected const string m_SeventhVersion = "1.6";
		protected const string m_SevenFirstVersion = "1.7";
		protected const string m_SevenSecondVersion = "1.71";
		protected const string m_CurrentVersion = "1.72";

		protected const string m_ZENDATRAVersion1point0 = "1.0";
		protected const string m_ZENDATRAVersion1point1 = "1.1";
		protected const string m_ZENDATRACurrentVersion = "1.2";

		protected const string m_MCSVersion1point0 = "1.0";
		protected const string m_MCSCurrentVersion = "1.1";

		/// <summary>
		/// Subclass hooks: CreateHistList is used by Search, SaveRecord and SaveIndexData by Save,
		/// and GetSearchSubquery and GetSortOrder by GetSearchQuery. In Save they receive the
		/// command that already carries the open transaction, so their writes commit or roll back
		/// with it.
		/// </summary>
		protected abstract HitList CreateHistList( LocalFile file, OleDbDataReader reader );
		protected abstract void SaveRecord( OleDbCommand command, bool bNew, LocalRecord rec );
		protected abstract void SaveIndexData( OleDbCommand command, LocalRecord record );
		protected abstract string GetSearchSubquery( string sIndex, string sTerm );
		protected abstract string GetSortOrder( string sSortOrder );

		/// <summary>
		/// The virtual methods from here through SaveAllStatuses, except the three-argument
		/// SaveActionStatus, only set any outputs to null or zero and return SYSTEMERROR, so a file
		/// type that does not override them reports an error.
		/// </summary>
		public virtual Db.Status GetStatistics( out ConnexionUISchema.byStatusSingle[] bySingle, out Db.byStatusDouble[] byDouble )
		{
			bySingle = null;
			byDouble = null;
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status SetDefaultCDInfo( string sName, int nApplyOption )
		{
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status GetDefaultCDInfo( out string sName, out int nApplyOption )
		{
			sName = null;
			nApplyOption = 0;
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status GetCDRecord( string sName, out object record )
		{
			record = null;
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status SaveWorkflowStatus( int nSavefileNumber, Utility.WorkflowStatus wfStatus )
		{
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status SaveMyStatus( int nSavefileNumber, string sMyStatus )
		{
			return Db.Status.SYSTEMERROR;
		}

		/// <summary>
		/// Passes null for sInstCodesForSubmit to the virtual overload, so subclasses only need to
		/// override the four-argument form.
		/// </summary>
		public Db.Status SaveActionStatus( int nSavefileNumber, Utility.FinalActions action, Utility.ActionsStatus status )
        {
			return SaveActionStatus( nSavefileNumber, action, status, null );
        }

		public virtual Db.Status SaveActionStatus( int nSavefileNumber, Utility.FinalActions action, Utility.ActionsStatus status, string sInstCodesForSubmit )
        {
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status SetBatchAltProduceInfo( int nSaveFileNum, Db.BatchAltProduce info )
        {
			return Db.Status.SYSTEMERROR;
        }

		public virtual Db.Status GetBatchAltProduceInfo( int nSaveFileNum, out Db.BatchAltProduce info )
        {
			info = null;
			return Db.Status.SYSTEMERROR;
        }

		public virtual Db.Status SetBatchLabelsInfo( int nSaveFileNum, Db.BatchLabels info )
		{
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status GetBatchLabelsInfo( int nSaveFileNum, out Db.BatchLabels info )
		{
			info = null;
			return Db.Status.SYSTEMERROR;
		}

		public virtual Db.Status SaveAllStatuses( int nSaveFileNum, Utility.ActionsStatus[] actions, Utility.WorkflowStatus wfStatus, string sMyStatus, string sInstCodesForSubmit )
		{
			return Db.Status.SYSTEMERROR;
		}

		/// <summary>
		/// Stores the application path and file type; the static Create does not use them and takes
		/// its own paths instead.
		/// </summary>
		public LocalFile( string sAppPath, Type type ) 
		{
			m_sAppPath = sAppPath;
			m_Type = type;
		}

		public Type FileType
		{
			get
			{
				return m_Type;
			}
		}

		/// <summary>
		/// Copies the template for the given type to sPath; a null or empty path argument returns
		/// SYSTEMERROR without touching the file system.
		/// </summary>
		public static Db.Status Create( Type type, string sAppPath, string sPath )
		{
			Db.Status retVal = Db.Status.SYSTEMERROR;

			if( sAppPath != null && sAppPath != "" &&  sPath != null && sPath != "" )
			{
				// Overwrite is false, so an existing file at sPath makes File.Copy throw; nothing
				// here catches that, so the exception reaches the caller instead of a status.
				File.Copy( sAppPath + m_sTemplateDir + type.ToString() + m_sFileExtension , sPath, false );
				// Resets the copy's attributes to Normal, removing for example a read-only flag
				// carried over from the template.
				File.SetAttributes( sPath, FileAttributes.Normal );
				retVal = Db.Status.SUCCESS;
			}
			return retVal;
		}

		/// <summary>
		/// Builds SQL from the query's parallel arrays and runs it through the protected Search
		/// overload; a null query leaves SYSTEMERROR with zero hits and null outputs.
		/// </summary>
		public Db.Status Search( LocalQuery query, out int nHits, out HitList hitList, out object record )
		{
			Db.Status nStatus = Db.Status.SYSTEMERROR;
			hitList = null;
			record = null;
			nHits = 0;

			if( query != null )
			{
				// When the arrays fail validation or every term is empty, the query has no term
				// conditions, so it still runs and matches whatever the default query selects.
				string sSearchQuery = GetSearchQuery( query.IndexList, query.TermList, query.OperatorList, query.SortOrder );

				if( sSearchQuery != null && sSearchQuery != "" )
				{
					nStatus = Search( sSearchQuery, out nHits, out hitList, out record );
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Runs sQuery, has the subclass build a hit list from the reader, and maps the hit count
		/// to a status: 0 gives NOHITS, more than 1 gives SUCCESS with record left null, and
		/// exactly 1 fetches that item so record is filled as well.
		/// </summary>
		protected virtual Db.Status Search( string sQuery, out int nHits, out HitList hitList, out object record )
		{
			Db.Status nStatus = Db.Status.SYSTEMERROR;
			OleDbDataReader reader = null;
			hitList = null;
			record = null;
			nHits = 0;

			try
			{
				OleDbCommand command = new OleDbCommand();

				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					command.CommandText = sQuery;
									
					reader = command.ExecuteReader();
					// The reader is still open when passed but is closed right after, so
					// CreateHistList must take what it needs from it before returning.
					hitList = CreateHistList( this, reader );

					if( hitList != null )
					{
						nHits = (int) hitList.DataSetSize;
					}
					
					reader.Close();
					reader = null;


					// nHits is taken from DataSetSize, so a null hit list is treated as no hits.
					if( nHits > 0 )
					{
						if( nHits == 1 )
						{
							int nDummy = 0;
							bool bDummy1 = false;
							bool bDummy2 = false;
							string sDummy1 = null;
							string sDummy2 = null;
							string sDummy3 = null;
							bool bDummy3 = false;
							DateTime dateDummy = DateTime.MinValue;
							StringCollection dummySC = new StringCollection();
							bool dummy1 = false;
							// GetItem's outputs overwrite nHits, hitList and record themselves;
							// the remaining out values are discarded. Only SUCCESS and LOCKERROR
							// change the status, and any other item status leaves SYSTEMERROR.
							ConnexionUISchema.statusCode item_status = hitList.GetItem( 1, out nHits, out hitList, out record, out nDummy, out bDummy1, out bDummy2, out sDummy1, out sDummy2, out bDummy3, out dateDummy, out sDummy3, out dummySC, out dummy1 );
							if( item_status == ConnexionUISchema.statusCode.SUCCESS )
							{
								nStatus = Db.Status.SUCCESS;
							}
							else if( item_status == ConnexionUISchema.statusCode.LOCKERROR )
							{
								nStatus = Db.Status.LOCKERROR;
							}
						}
						else
						{
							nStatus = Db.Status.SUCCESS;
						}
					}
					else
					{
						nStatus = Db.Status.NOHITS;
					}
										
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}										
			}
			catch( Exception e )
			{
				// The status stays SYSTEMERROR from its initial value, while outputs may already
				// hold partial results such as a hit list.
				LogError( this.FileName, e.Message );

				if( reader != null )
				{
					reader.Close();
				}
			}


			return nStatus;
		}

		/// <summary>
		/// Inserts a new record (ID 0) or updates an existing one, together with its index data, in
		/// one transaction, and returns the saved ID in nSaveFileNum.
		/// </summary>
		public Db.Status Save( LocalRecord rec, out int nSaveFileNum )
		{
			Db.Status nStatus = Db.Status.SYSTEMERROR;
			OleDbTransaction t = null;
			bool bNew = false;
			nSaveFileNum = 0;

			try
			{
				if( rec != null )
				{
					OleDbCommand command = new OleDbCommand();

					if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
					{
						command.Connection = m_LocalDbConnection;
						t = m_LocalDbConnection.BeginTransaction();
						command.Transaction = t;
												
						// A zero ID marks a new record. It receives an ID from GetNewID only if
						// its name passes IsUniqueCDName, and that ID must not exceed
						// m_nMaxRecordID.
						if( rec.ID == 0 )
						{
							if( rec.IsUniqueCDName( command ) )
							{
								rec.ID = GetNewID( command );
								bNew = true;

								// For example, with m_nMaxRecordID at 100 and GetNewID returning
								// 101, the save is abandoned with MAXRECORDS.
								if( rec.ID > m_nMaxRecordID )
								{
									t.Rollback();
									rec.ID = 0;
									nStatus = Db.Status.MAXRECORDS;
								}
							}
							else
							{
								t.Rollback();
								nStatus = Db.Status.BADCDNAME;
							}
						}

						// This check also covers the rollback paths above. After MAXRECORDS the ID
						// is reset to 0, and after BADCDNAME it stays 0, so the committed save
						// is never reached on a rolled-back transaction.
						if( rec.ID > 0 && rec.ID <= m_nMaxRecordID )
						{
							nSaveFileNum = rec.ID;
							SaveRecord( command, bNew, rec );

							SaveIndexData( command, rec );

							// A newly created record that is being displayed is locked in the same
							// transaction, so the lock is committed or rolled back together with
							// the save.
							if( bNew && rec.Displayed )
							{
								LockRecord( command, rec.ID );
							}

							t.Commit();

							nStatus = Db.Status.SUCCESS;
						}						
					}
					else
					{
						nStatus = Db.Status.BADCONNECTION;
					}
				}
			}
			catch( Exception e )
			{
				nStatus = Db.Status.SYSTEMERROR;

				LogError( this.FileName, e.Message );

				// The rollback runs whenever a transaction was begun, including failures raised
				// inside SaveRecord, SaveIndexData or LockRecord.
				if( t != null )
				{
					t.Rollback();
				}

				// An OLE DB error whose first entry has SQLState 3022 is reported as DUPLICATEID;
				// any other exception stays SYSTEMERROR.
				OleDbException ex = e as OleDbException;

				if( ex != null && ex.Errors != null && ex.Errors.Count > 0 && ex.Errors[0].SQLState == "3022" )
				{
					nStatus = Db.Status.DUPLICATEID;
				}
			}

			return nStatus;			
		}

		/// <summary>
		/// Removes one row from tblSaveFile by ID inside a transaction. An ID of zero or below
		/// returns UNDEFINED without touching the database.
		/// </summary>
		public virtual Db.Status Delete( int nID )
		{
			Db.Status nStatus = Db.Status.UNDEFINED;
			OleDbTransaction t = null;

			try
			{
				if( nID > 0 )
				{
					OleDbCommand command = new OleDbCommand();

					if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
					{
						command.Connection = m_LocalDbConnection;
						t = m_LocalDbConnection.BeginTransaction();
						command.Transaction = t;

						command.CommandText = "DELETE FROM tblSaveFile WHERE [ID] = " + nID.ToString();
						command.ExecuteScalar();

						t.Commit();

						nStatus = Db.Status.SUCCESS;
					}
					else
					{
						nStatus = Db.Status.BADCONNECTION;
					}
				}
			}
			catch( Exception e )
			{
				nStatus = Db.Status.SYSTEMERROR;

				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Appends one row to tblExport, passing each value through EscapeQuotes before placing it
		/// between single quotes; the record output of ExecuteCommand is ignored.
		/// </summary>
		public virtual Db.Status SaveExportData( string sRecNumber, string sImportValue, string sInstCode )
        {
			object dummyRecord = null;
            string sQuery = "INSERT INTO tblExport VALUES ('" + EscapeQuotes(sRecNumber) + "','" + EscapeQuotes(sImportValue) + "','" + EscapeQuotes(sInstCode) + "')";

			return ExecuteCommand(sQuery, out dummyRecord);
		}

		/// <summary>
		/// This four-argument form returns SYSTEMERROR unless a subclass overrides it.
		/// </summary>
		public virtual Db.Status SaveExportData( string sRecNumber, string sImportValue, string sInstCode, string sRecordCharacteristics )
		{
			return Db.Status.SYSTEMERROR;
		}

		/// <summary>
		/// Reads tblExport into an N×3 string array of record number, import value and inst code,
		/// and, if asked, empties the table in the same transaction.
		/// </summary>
		public virtual Db.Status GetExportData( bool bDeleteFromDB, out string [,] asData )
		{
			Db.Status nStatus = Db.Status.SYSTEMERROR;
			OleDbTransaction t = null;
			OleDbDataReader reader = null;
			asData = null;

			try
			{
				OleDbCommand command = new OleDbCommand();

				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;

					// The row count is read first to size the array; the read loop stops at that
					// count even if the reader offers more rows.
					command.CommandText = "SELECT count(*) FROM tblExport";

					int nNumRows = (int) command.ExecuteScalar();

					command.CommandText = "SELECT [Record Number],[Import Value],[Inst Code] FROM tblExport";

					reader = command.ExecuteReader();

					int nCount = 0;

					if( reader != null && reader.HasRows )
					{
						asData = new string[nNumRows,3];

						do
						{
							// The outer do/while walks any further result sets through NextResult;
							// a null column leaves its array cell null.
							while( nCount < nNumRows && reader.Read() )
							{
								if( !reader.IsDBNull(0) )
								{
									asData[nCount,0] = reader.GetInt32(0).ToString();
								}

								if( !reader.IsDBNull(1) )
								{
									asData[nCount,1] = reader.GetString(1);
								}

								if( !reader.IsDBNull(2) )
								{
									asData[nCount++,2] = reader.GetString(2);
								}
							}
						}
						while( reader.NextResult() );
					}

					if( reader != null )
					{
						reader.Close();
						reader = null;
					}

					// SUCCESS requires the filled count to equal the count taken earlier. For
					// example, 5 counted and 5 filled succeeds, and only then, with bDeleteFromDB
					// set, is the table emptied.
					if( nCount == nNumRows )
					{
						nStatus = Db.Status.SUCCESS;

						if( nNumRows > 0 )
						{
							if( bDeleteFromDB )
							{
								command.CommandText = "DELETE FROM tblExport";
								command.ExecuteScalar();
							}
						}
					}

					// The transaction is committed on every path without an exception, even when
					// the counts differ; the status then stays SYSTEMERROR and asData holds what
					// was read.
					t.Commit();
					t = null;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if( reader != null )
				{
					reader.Close();
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Clears the Locked flag on every row of tblSaveFile in one statement, without a
		/// transaction.
		/// </summary>
		public Db.Status RepairLock()
		{
			Db.Status nStatus = Db.Status.SYSTEMERROR;

			try
			{
				OleDbCommand command = new OleDbCommand();

				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;

					command.CommandText = "UPDATE tblSaveFile SET [Locked] = False";
					command.ExecuteScalar();

					nStatus = Db.Status.SUCCESS;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );
			}

			return nStatus;
		}

		/// <summary>
		/// Replaces the stored batch search settings in one transaction: every key row is deleted,
		/// the keys in info are inserted, and then the flags and status text are written to
		/// tblCommon. A null info returns SUCCESS without any database access.
		/// </summary>
		public virtual Db.Status SetBatchSearchInfo( Db.BatchSearchInfo info )
		{
			Db.Status nStatus = Db.Status.SUCCESS;
			OleDbTransaction t = null;

			if( info == null )
			{
				return nStatus;
			}

			try
			{
				OleDbCommand command = new OleDbCommand();
				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;
					
					// Deleting before inserting makes the stored key list an exact copy of
					// info.scSearchKeys; a null collection leaves the table empty.
					command.CommandText = "DELETE FROM tblBatchSearchKeys";
					command.ExecuteScalar();

					if( info.scSearchKeys != null )
					{
						foreach(string sKey in info.scSearchKeys)
						{
							command.CommandText = "INSERT INTO tblBatchSearchKeys VALUES ('" + EscapeQuotes(sKey) + "')";

							command.ExecuteScalar();
						}
                    }

					// The booleans are written with bool.ToString, giving True or False as bare
					// SQL words, as RepairLock also uses False. The UPDATE has no WHERE, so every
					// row of tblCommon gets these values.
					command.CommandText = "UPDATE tblCommon SET [Records Download] = " + info.bOnlineRecordDownload.ToString() + 
						", [Download Submitted] = " + info.bDownloadSubmit.ToString() + 
						", [Download Non-Submit] = " + info.bDownloadNonSubmit.ToString() + 
						", [Delete Downloaded] = " + info.bDeleteDownloaded.ToString() + 
						", [My Status] = '" + EscapeQuotes(info.sMyStatus) + "'";
					command.ExecuteScalar();

					t.Commit();
					t = null;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Fills a new BatchSearchInfo from tblBatchSearchKeys and tblCommon. info is non-null on
		/// return even on failure, so a caller can receive default field values together with an
		/// error status.
		/// </summary>
		public virtual Db.Status GetBatchSearchInfo( out Db.BatchSearchInfo info )
		{
			Db.Status nStatus = Db.Status.SYSTEMERROR;
			OleDbTransaction t = null;
			OleDbDataReader reader = null;

			info = new Db.BatchSearchInfo();

			try
			{
				OleDbCommand command = new OleDbCommand();

				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;

					command.CommandText = "SELECT count(*) FROM tblBatchSearchKeys";
					int nCount = (int) command.ExecuteScalar();

					// With no key rows the key query is skipped, so scSearchKeys stays as the new
					// object's constructor left it.
					if( nCount > 0 )
					{
						if( info.scSearchKeys == null )
						{
							info.scSearchKeys = new StringCollection();
						}

						command.CommandText = "SELECT * FROM tblBatchSearchKeys";

						reader = command.ExecuteReader();

						if( reader != null && reader.HasRows )
						{
							do
							{
								while( reader.Read() )
								{
									if( !reader.IsDBNull(0) )
									{
										info.scSearchKeys.Add( reader.GetString(0) );
									}
								}
							}
							while( reader.NextResult() );
						}
						
						reader.Close();
						reader = null;
					}

					command.CommandText = "SELECT [Records Download],[Download Submitted],[Download Non-Submit],[Delete Downloaded],[My Status] FROM tblCommon";

					reader = command.ExecuteReader();

					if( reader != null && reader.HasRows )
					{
						// Every row of tblCommon is read in turn, so with several rows the last
						// one's values remain; null columns keep the defaults.
						while( reader.Read() )
						{
							if( !reader.IsDBNull(0) ) { info.bOnlineRecordDownload = reader.GetBoolean(0); }
							if( !reader.IsDBNull(1) ) { info.bDownloadSubmit = reader.GetBoolean(1); }
							if( !reader.IsDBNull(2) ) { info.bDownloadNonSubmit = reader.GetBoolean(2); }
							if( !reader.IsDBNull(3) ) { info.bDeleteDownloaded = reader.GetBoolean(3); }
							if( !reader.IsDBNull(4) ) { info.sMyStatus = reader.GetString(4); }
						}
					}
					reader.Close();
					reader = null;

					t.Commit();
					t = null;

					nStatus = Db.Status.SUCCESS;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}
			finally
			{
				if( reader != null )
				{
					reader.Close();
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Clears the stored results of one batch report type before a new run: its detail rows and
		/// its summary rows in tblBatch, matched by the one-letter type code (S, T, E, L, H) that
		/// FinishReport writes.
		/// </summary>
		public virtual Db.Status StartReport( Db.BatchReportType Type )
		{
			Db.Status nStatus = Db.Status.SUCCESS;
			OleDbTransaction t = null;

			try
			{
				OleDbCommand command = new OleDbCommand();

				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;
					
                    switch( Type )
					{
						case Db.BatchReportType.Search:
							command.CommandText = "DELETE FROM tblBatchSearch";
							command.ExecuteScalar();
							command.CommandText = "DELETE FROM tblBatch WHERE [Type] = 'S'";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.Transaction:
							// Transaction reports share tblBatchTran with export and label
							// reports, so only rows whose [Transaction] is neither Export nor
							// Label are removed here.
							command.CommandText = "DELETE FROM tblBatchTran WHERE ([Transaction] <> 'Export' AND [Transaction] <> 'Label')";
							command.ExecuteScalar();
							command.CommandText = "DELETE FROM tblBatch WHERE [Type] = 'T'";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.Export:
							command.CommandText = "DELETE FROM tblBatchTran WHERE [Transaction] = 'Export'";
							command.ExecuteScalar();
							command.CommandText = "DELETE FROM tblBatch WHERE [Type] = 'E'";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.Labels:
							command.CommandText = "DELETE FROM tblBatchTran WHERE [Transaction] = 'Label'";
							command.ExecuteScalar();
							command.CommandText = "DELETE FROM tblBatch WHERE [Type] = 'L'";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.HoldingsByVELTARIXNum:
							// For this type, the detail rows removed are those whose [ID] is 0.
							command.CommandText = "DELETE FROM tblBatchTran WHERE [ID] = 0";
							command.ExecuteScalar();
							command.CommandText = "DELETE FROM tblBatch WHERE [Type] = 'H'";
							command.ExecuteScalar();
							t.Commit();
						break;

						// An unknown type rolls back the unused transaction but still returns
						// SUCCESS.
						default:
							t.Rollback();
						break;
					}

					// t is cleared after the commit or rollback above, so the catch block cannot
					// roll back a transaction that has already finished.
					t = null;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Writes the summary row for a finished run into tblBatch under the type letter that
		/// StartReport deletes by; a null info returns SYSTEMERROR.
		/// </summary>
		public virtual Db.Status FinishReport( Db.BatchReportInfo info )
		{
			Db.Status nStatus = Db.Status.SUCCESS;
			OleDbTransaction t = null;

			if( info == null )
			{
				return Db.Status.SYSTEMERROR;
			}

			try
			{
				OleDbCommand command = new OleDbCommand();

				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;
					
					switch( info.Type )
					{
						case Db.BatchReportType.Search:
							command.CommandText = "INSERT INTO tblBatch VALUES ('S', '" + EscapeQuotes(info.sSessionID) + "','" + info.sStartTime.ToString() + "','" + info.sDuration.ToString() + "'," + info.nBibsExported.ToString() + "," + info.nAuthExported.ToString() + ")";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.Transaction:
							command.CommandText = "INSERT INTO tblBatch VALUES ('T', '" + EscapeQuotes(info.sSessionID) + "','" + info.sStartTime.ToString() + "','" + info.sDuration.ToString() + "'," + info.nBibsExported.ToString() + "," + info.nAuthExported.ToString() + ")";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.Labels:
							// Label and Export runs store only the start time; the session,
							// duration and both counts are filled with a blank or a zero.
							command.CommandText = "INSERT INTO tblBatch VALUES ('L', ' ', '" + info.sStartTime.ToString() + "',' ', 0, 0)";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.Export:
							command.CommandText = "INSERT INTO tblBatch VALUES ('E', ' ', '" + info.sStartTime.ToString() + "',' ', 0, 0)";
							command.ExecuteScalar();
							t.Commit();
						break;

						case Db.BatchReportType.HoldingsByVELTARIXNum:
							command.CommandText = "INSERT INTO tblBatch VALUES ('H', '" + EscapeQuotes(info.sSessionID) + "','" + info.sStartTime.ToString() + "','" + info.sDuration.ToString() + "'," + info.nBibsExported.ToString() + "," + info.nAuthExported.ToString() + ")";
							command.ExecuteScalar();
							t.Commit();
						break;

						// As in StartReport, an unknown type rolls back and returns SUCCESS.
						default:
							t.Rollback();
						break;
					}

					t = null;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Adds one row to tblBatchSearch for a single search key's outcome, storing info.Result as
		/// its integer value.
		/// </summary>
		public virtual Db.Status SaveBatchSearchReportInfo( Db.BatchSearchReportInfo info )
		{
			Db.Status nStatus = Db.Status.SUCCESS;
			OleDbTransaction t = null;

			if( info == null )
			{
				return Db.Status.SYSTEMERROR;
			}

			try
			{
				// The truncation writes back into info, so the caller's object sees the shortened
				// text; for example, a 300-character title keeps its first 255 characters.
				if( info.sError != null && info.sError.Length > m_IndexFieldLen )
				{
					info.sError = info.sError.Substring(0,m_IndexFieldLen);
				}

				if( info.sTitle != null && info.sTitle.Length > m_IndexFieldLen )
				{
					info.sTitle = info.sTitle.Substring(0,m_IndexFieldLen);
				}

				OleDbCommand command = new OleDbCommand();
				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;
					
					int nResult = Convert.ToInt32(info.Result);
					command.CommandText = "INSERT INTO tblBatchSearch VALUES ('" + EscapeQuotes(info.sSearchKey) + 
						"'," + nResult.ToString() + ",'" + EscapeQuotes(info.sError) + "'," + info.nTotalRecords.ToString() + 
						"," + info.nSavefileNum.ToString() + ",'" + EscapeQuotes(info.sControlNum) +  "','" + EscapeQuotes(info.sTitle) + "')";
					command.ExecuteScalar();
					t.Commit();
					t = null;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Adds one detail row to tblBatchTran for a record handled by a transaction-type run,
		/// storing info.Transaction as its ToString text.
		/// </summary>
		public virtual Db.Status SaveBatchTranReportInfo( Db.BatchTranReportInfo info )
		{
			Db.Status nStatus = Db.Status.SUCCESS;
			OleDbTransaction t = null;

			if( info == null )
			{
				return Db.Status.SYSTEMERROR;
			}

			// A null title becomes empty before truncation, so the INSERT always gets a string;
			// unlike SaveBatchSearchReportInfo, sError is not truncated here.
			if( info.sTitle == null )
			{
				info.sTitle = "";
			}
		
			if( info.sTitle.Length > m_IndexFieldLen )
			{
				info.sTitle = info.sTitle.Substring(0,m_IndexFieldLen);
			}

			try
			{
				OleDbCommand command = new OleDbCommand();
				if( m_LocalDbConnection != null && m_LocalDbConnection.State == ConnectionState.Open )
				{
					command.Connection = m_LocalDbConnection;
					t = m_LocalDbConnection.BeginTransaction();
					command.Transaction = t;
					
					int nResult = Convert.ToInt32(info.Result);
					command.CommandText = "INSERT INTO tblBatchTran VALUES (" + info.nSavefileNum.ToString() + ",'" + 
						EscapeQuotes(info.sControlNum) + "','" + EscapeQuotes(info.sTitle) + "','" + info.Transaction.ToString() + "'," + 
						nResult.ToString() + ",'" + EscapeQuotes(info.sError) + "'," + info.nNewSavefileNum.ToString() + ")";
					command.ExecuteScalar();
					t.Commit();
					t = null;
				}
				else
				{
					nStatus = Db.Status.BADCONNECTION;
				}
			}
			catch( Exception e )
			{
				LogError( this.FileName, e.Message );

				if( t != null )
				{
					t.Rollback();
					nStatus = Db.Status.SYSTEMERROR;
				}
			}

			return nStatus;
		}

		/// <summary>
		/// Builds the full search SQL: m_sDefaultQuery first, then the select clause from
		/// GetSelectClause with the joined term clauses, then GetSortOrder's text. Terms whose
		/// index or term is null or empty are skipped.
		/// </summary>
		private string GetSearchQuery( 
			string [] asIndex,
			string [] asTerm,
			string [] asOperator,
			string sSortOrder
			)
		{
			StringBuilder sQuery = new StringBuilder();
			StringBuilder sClauses = new StringBuilder();
			string sOper = null;
			string sPrefix = null;
			string sQueryClause = null;
			int nClauses = 0;

			//resetTablesList for each new query
			if (m_aTablesList != null)
			{
				// The array is kept in a field between calls, so its entries are cleared here
				// before this query's subqueries are built.
				for(int i=0; i < m_aTablesList.Length; i++)
				{
					m_aTablesList[i] = null;
				}
			}

			// The operator array must hold at least one entry per gap between terms. For example,
			// 3 indexes and 3 terms need 2 operators; a single term needs none, so its array may
			// be null.
			if( asIndex != null && asTerm != null && asIndex.Length == asTerm.Length && (asOperator == null ? asIndex.Length <= 1 : asOperator.Length >= asIndex.Length - 1) )
			{
				string sIndex = null;
				string sTerm = null;

				for( int i = 0; i < asIndex.Length; i++ )
				{
					// Reset to Like for every term and switched to NOT Like below for a NOT
					// operator, before this term's GetSearchSubquery call.
					m_sLikeNotLike = "Like";

					// The first clause gets no prefix. Later clauses take the operator at position
					// i-1, the one before this term in the arrays, even when earlier terms were
					// skipped. sOper records the first valid operator seen, and a missing or
					// unrecognised operator becomes OR. NOT is written as AND with NOT Like; for
					// example, two terms with operator [NOT] give "<first> AND <second>", with the
					// second built with NOT Like.
					if( i > 0 && nClauses > 0 )
					{
						sPrefix = GetOperatorKeyword( asOperator[i-1] );

						if( sPrefix != null && sPrefix != "" )
						{
							if( sOper == null )
							{
								sOper = sPrefix;
							}

							if( sPrefix.ToUpper() == "NOT" )
							{
								sPrefix = "AND";
								m_sLikeNotLike = "NOT Like";
							}
						}
						else
						{
							sPrefix = "OR";
						}
					}

					sIndex = asIndex[i];
					sTerm = asTerm[i];

					if( sIndex != null && sTerm != null && sIndex != "" && sTerm != "" )
					{
						nClauses++;
						sQueryClause = GetSearchSubquery( sIndex, sTerm );

						if( sQueryClause != null )
						{
							// StringBuilder.Append adds nothing for a null prefix, so the first
							// clause starts with two spaces and each later one with " OP ".
							sClauses.Append( " " );
							sClauses.Append( sPrefix );
							sClauses.Append( " " );
							sClauses.Append( sQueryClause );
						}
					}
				}
			}

			// The default query always opens the statement; with no clauses only the sort order is
			// added after it.
			sQuery.Append( m_sDefaultQuery );

			if( nClauses > 0 )
			{
				sQueryClause = GetSelectClause(sOper);

				if( sQueryClause != null && sQueryClause != "" )
				{
					sQuery.Append( sQueryClause );	

					sQueryClause = sClauses.ToString();

					// Once a first operator has been recorded, the keyword from asOperator[0] is
					// added after the select clause unless the clause text already begins with
					// sOper at offset 1, checked over three letters for AND or NOT and two for OR.
					// asOperator is non-null here because sOper can only be set from it.
					if( sQueryClause != null && sQueryClause != "" && sQueryClause.Length > 4 && sOper != null && sQueryClause.Substring(1,3) != sOper && sQueryClause.Substring(1,2) != sOper )
					{
						sQuery.Append( " " );
						sQuery.Append( GetOperatorKeyword( asOperator[0] ) );
					}
				}
				else
				{
					// Without a select clause, the term clauses follow a plain WHERE.
					sQuery.Append( " WHERE " );
				}

				if( sClauses.Length > 0 )
				{
					sQuery.Append( sClauses.ToString() );
				}
			}

			sQuery.Append( GetSortOrder( sSortOrder ) );

			return sQuery.ToString();

		}

		/// <summary>
		/// Returns the operator unchanged if it is AND, OR or NOT in any letter case, otherwise
		/// null, which the GetSearchQuery loop turns into OR between clauses.
		/// </summary>
		private static string GetOperatorKeyword( string sOperator )
		{
			if( sOperator != null )
			{
				string sUpper = sOperator.ToUpper();

				if( sUpper == "AND" || sUpper == "OR" || sUpper == "NOT" )
				{
					return sOperator;
				}
			}

			return null;
		}
	}
}
