/*
 * Abstract hit list over records saved in a local Access file; each entry in m_Records is a
 * LocalRecord whose ID keys rows in tblSaveFile and tblRecords. GetItem maps a 1-based offset to
 * that ID through GetSaveFileNumber. Then, inside one transaction on the owning LocalFile's
 * connection, it confirms the row exists, rebuilds the record text from its ordered chunks, builds
 * the record object through GetRecord and the subclass's GetARecord and GetAdditionalData, and
 * marks the row locked. Subclasses supply the row-to-record mapping, and the remaining helpers
 * turn stored workflow, status and date values into display strings.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using sys=System;
using System.Data.OleDb;
namespace DataLib
{
	/// <summary>
	/// Represents a list of LocalRecord
	/// </summary>
	public abstract class LocalFileList : HitList
	{
		#region InternalAttributes
		/// <summary>
		/// Owning file whose open connection and default query are used directly; when it is null,
		/// GetItem does no work and returns SYSTEMERROR.
		/// </summary>
		protected LocalFile m_LocalFile;
		/// <summary>
		/// Entries must be LocalRecord objects, because GetSaveFileNumber casts each one it reads
		/// to LocalRecord.
		/// </summary>
		protected ArrayList m_Records = new ArrayList();
		#endregion
		#region InternalMethods
		protected abstract LocalRecord GetARecord(OleDbDataReader reader);
		/// <summary>
		/// The default reports SYSTEMERROR; GetRecord calls this after GetARecord and ignores the
		/// returned status.
		/// </summary>
		protected virtual Db.Status GetAdditionalData(OleDbCommand command, LocalRecord rec)
		{
			return Db.Status.SYSTEMERROR;
		}
		#endregion
		#region PublicMethods
		/// <summary>
		/// Adds an item to the list
		/// </summary>
		/// <param name="elementIn"></param>
		public override  void AddItem(Object elementIn)
		{
			m_Records.Add(elementIn);
			// Keeps the inherited data set size in step with the number of entries in the list.
			m_lDataSetSize++;
		}
		/// <summary>
		/// Gets the record in the form specified.
		/// </summary>
		/// <param name="nRecOffset"></param>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="record"></param>
		/// <param name="nHoldings"></param>
		/// <param name="bHeld"></param>
		/// <param name="bLocalHoldings"></param>
		/// <param name="sDateReplaced"></param>
		/// <param name="sCheckSum">Returns the number of based on the code point of every letter.</param>
		/// <param name="bMasterRecordLocked">if there is an expiration date, it is set to true during the expiration. By default it is set to false.</param>
		/// <param name="dtMasterLockExpireDate">Date master is/was locked until [bMasterRecordLocked] is valid</param>
		/// <param name="scErrList">Array of errors</param>
		/// <param name="bFetchedFromHost"></param>
		/// <returns></returns>
		public override	 ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out Object record, out int nHoldings,out bool bHeld,out bool bLocalHoldings,out string sDateReplaced,out string sCheckSum,
			out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, out StringCollection scErrList,out bool bFetchedFromHost)

		{ 
			ConnexionUISchema.statusCode nStatusOut =ConnexionUISchema.statusCode.SYSTEMERROR;
			
			bMasterRecordLocked = false;
			dtMasterLockExpireDate = DateTime.MinValue;
			
			nHits=0;
			hitList=this;
			record=null;
			nHoldings=0;
			bHeld=false;
			bLocalHoldings=false;
			sDateReplaced=null;
			sCheckSum=null;
			sEditSessionID=null;
			OleDbDataReader reader=null;
			OleDbTransaction trans=null;
			bFetchedFromHost = false;

			scErrList = new StringCollection();

			// nRecOffset is 1-based; zero or negative offsets leave every out value at its default
			// and return SYSTEMERROR.
			if (m_LocalFile!=null && nRecOffset > 0 )
			{
				int nSaveFileNumber=0;
				try
				{
					//gets the ID
					nSaveFileNumber = GetSaveFileNumber(nRecOffset);
					if (nSaveFileNumber > 0)
					{
						OleDbCommand command = new OleDbCommand();
						if ((m_LocalFile.m_LocalDbConnection!=null) && (m_LocalFile.m_LocalDbConnection.State==ConnectionState.Open))
						{
							trans = m_LocalFile.m_LocalDbConnection.BeginTransaction();
							command.Connection=m_LocalFile.m_LocalDbConnection;
							command.Transaction=trans;
							command.CommandText="SELECT count(*) FROM tblSaveFile WHERE [ID] = " + nSaveFileNumber.ToString();
							// A missing tblSaveFile row adds NOHITS to scErrList and rolls back,
							// while the returned status stays SYSTEMERROR.
							if ((int)command.ExecuteScalar()==0)
							{
								scErrList.Add(Db.Status.NOHITS.ToString());
								trans.Rollback();
								trans=null;
							}
							else
							{
								//get record text and reserve
								string sRecord=null;
								string sReserve=null;                                 
								// Chunks are appended in Sequence order; SaveRecordXML splits text
								// into 65000-character chunks and stores Reserve only with the
								// first, so both strings come back whole.
								command.CommandText="SELECT [Record Text], [Reserve] FROM tblRecords WHERE [ID] = " + nSaveFileNumber.ToString() + " ORDER BY [Sequence]";
								reader=command.ExecuteReader();
								if ((reader != null) && (reader.HasRows))
								{
									do
									{
										while(reader.Read())
										{
											if (!reader.IsDBNull(0)) 
												sRecord+= reader.GetString(0);
											if (!reader.IsDBNull(1)) 
												sReserve+= reader.GetString(1);
										}
									} while (reader.NextResult());
								}
								reader.Close();
								reader=null;

								//preserve the tag.
								if (sRecord != null)
								{
									// Text that does not begin with the <cdfrec> tag is passed to
									// Cryptor.Decrypt; tagged text is used as stored.
									if (sRecord.Substring(0,8) != "<cdfrec>")
										sRecord = Cryptor.Decrypt(sRecord);

									LocalRecord rec = GetRecord(command,nSaveFileNumber);
									if (rec != null)
									{
										// A row that is already locked still yields the record and
										// nHits of 1, but the status becomes LOCKERROR; in both
										// cases the transaction commits.
										if (m_LocalFile.LockRecord(command,nSaveFileNumber)!=Db.Status.SUCCESS)
											nStatusOut = ConnexionUISchema.statusCode.LOCKERROR;
										else
											nStatusOut = ConnexionUISchema.statusCode.SUCCESS;

										rec.RecordXML=sRecord;
										rec.ReserveXML=sReserve;

										record=rec;
										nHits=1;
									}
								}
								trans.Commit();
							}
						}
						else
							scErrList.Add(Db.Status.BADCONNECTION.ToString());
					}

				}
				catch(Exception e)
				{
					// Any failure is logged against the file and the transaction rolled back; the
					// returned status is whatever was set before the throw.
					LocalFile.LogError(m_LocalFile.FileName, e.Message);
					if (reader != null) 
						reader.Close();
					if (trans!=null)
						trans.Rollback();
				}
			}

			return nStatusOut;
		}
		/// <summary>
		/// Returns false
		/// </summary>
		/// <returns></returns>
		public override bool IsOnlineList()
		{
			return false;
		}
		#endregion
		#region InternalMethods
		internal int GetSaveFileNumber(int nIdx)
		{
			int nRetValue=0;
			
			// Example: with five entries, nIdx 3 returns the ID of m_Records[2], while nIdx 0 or 6
			// returns 0, which GetItem treats as no record.
			if ((m_Records!=null) && (nIdx > 0) && (nIdx <= m_Records.Count))
				nRetValue = ((LocalRecord)m_Records[nIdx-1]).ID;
			
			return nRetValue;
		}
		/// <summary>
		/// Gets a particular record in LocalDatabase. Calls a deprecating protected method.
		/// </summary>
		private LocalRecord GetRecord(OleDbCommand command,int nSaveFileNum)
		{
			LocalRecord rec=null;
			OleDbDataReader reader = null;

			try
			{
				if ((m_LocalFile!=null) && (command!=null) && (nSaveFileNum>0))
				{
					// The ID filter is appended to m_sDefaultQuery, so that query must not already
					// end in a WHERE clause.
					command.CommandText = m_LocalFile.m_sDefaultQuery + " WHERE ID = " + nSaveFileNum.ToString();
					reader=command.ExecuteReader();
					if ((reader != null) && (reader.HasRows))
					{
						// Only the first row is mapped; any error is logged and leaves rec null.
						if (reader.Read())
							rec = GetARecord(reader);							
					}
					reader.Close();
					reader=null;
					if (rec!=null)
						GetAdditionalData(command,rec);
				}
			}
			catch(Exception e)
			{
				LocalFile.LogError(m_LocalFile.FileName,e.Message);
			}
			finally
			{
				if (reader != null) 
					reader.Close();
			}
			return rec;
		}
		protected  const string m_sBlankConst = "eBlank";
		protected const string m_sBlankCellConst = "eBlankCell";
		protected const string m_sUnknownConst = "eUnknown";

		protected string ConvertWorkflowValue(string sValueIn)
		{
			string sRetValue=null;

			// Null, empty, eBlank and eBlankCell give null, as does any name that is not a
			// WorkflowStatus member, because the parse exception is swallowed.
			if ((sValueIn != null) && (sValueIn.Length > 0) && (sValueIn!=m_sBlankConst) && (sValueIn!=m_sBlankCellConst))
			{
				try
				{
					sRetValue = UtilityLib.Utility.GetStatusName((UtilityLib.Utility.WorkflowStatus)Enum.Parse(typeof(UtilityLib.Utility.WorkflowStatus), sValueIn, true));
				}
				catch
				{
				}
			}
			return sRetValue;
		}
		protected string ConvertStatusValue(string sValueIn)
		{
			string sRetValue=null;

			// Uses the same filtering as ConvertWorkflowValue, but names are parsed against
			// ActionsStatus.
			if ((sValueIn != null) && (sValueIn.Length > 0) && (sValueIn!=m_sBlankConst) && (sValueIn!=m_sBlankCellConst))
			{
				try
				{
					sRetValue = UtilityLib.Utility.GetStatusName((UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), sValueIn, true));
				}
				catch
				{
				}
			}
			return sRetValue;
		}
		protected string ConvertDateValue(DateTime sValueIn)
		{
			string sReturnValue;
			// "HH" is the 24-hour clock, so 01:00 and 13:00 format differently.
			string sFormat = "yyyyMMddHHmmss";
			// The result is always 14 digits running from year to second, so comparing the strings
			// orders them by time.
			sReturnValue = sValueIn.ToString(sFormat);
			return sReturnValue;
		}

		#endregion
	}

}
