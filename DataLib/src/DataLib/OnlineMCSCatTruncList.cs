/*
 * Keeps one page of MCS catalogue hits as entries, each pairing a record number with a mini record
 * converted to the CDF record type, so a record can often be returned without another host call.
 * AddItem converts each mini record and stores the entry in m_Data, storing null when the
 * conversion fails. GetItem takes a one-based offset and returns the cached record when its
 * administrative fields are present and the entry is not marked for a host fetch. Otherwise it
 * sends a full-record fetch and passes a good search response to HostUI.ProcessSearchResponse.
 * InvalidateRecordInList marks an entry by zero-based index, and paging goes through
 * HostUI.FetchNextResultSet.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	public class OnlineMCSCatTruncList : HitList
	{
		/// <summary>
		/// This view setting starts as truncated, and callers read and set it through CurrentView.
		/// </summary>
		private WCMiniRecListView m_eCurrentView = WCMiniRecListView.eTruncated;
        public WCMiniRecListView CurrentView { get { return m_eCurrentView; } set { m_eCurrentView = value; } }

		public OnlineMCSCatTruncList(string sSessionID, databaseId nDatabaseId, long lListSize, string sListId,
			string sOriginalQuery)
		{

			m_Type = HitList.ListType.onlineBibMCSTrunc;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
			m_sOriginalQuery = sOriginalQuery;
		}

		/// <summary>
		/// add a truncated item
		/// </summary>
		/// <param name="elementIn"></param>
		public override void AddItem(Object elementIn)
		{
			MCSCATBriefList item = (MCSCATBriefList)elementIn;

			// THe XMLElement is actually an XML node element
			// the node contains all the data for the minirec
			Object record = item.XMLMiniRecord;
			// ConvertRecordToCDFType replaces the record by ref. When it returns false, the entry
			// stores null, which later sends GetItem to the host.
			if (!HTTPConnect.ConvertRecordToCDFType(databaseId.MCSCat, ref record))
			{
				record = null;
			}
			
			MCSCatTruncListEntry Truncated = new MCSCatTruncListEntry(GetElementData(item.relativeRecordNumber), record);

			// Entries go into m_Data in the order they are added, and GetItem relies on that when
			// it reads index offset minus one.
			m_Data.Add(Truncated);
		}

		/// <summary>
		/// get a page down
		/// </summary>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
		public override statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;
			componentPostings[] aComponentPostings = null;
			// The component postings are discarded.
			return HostUI.FetchNextResultSet(this, direction.next, out nHits, out hitList, out scErrList, out aComponentPostings);
		}

		/// <summary>
		/// Get a page up
		/// </summary>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
		public override statusCode PageUp(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;
			componentPostings[] aComponentPostings = null;
			return HostUI.FetchNextResultSet(this, direction.previous, out nHits, out hitList, out scErrList, out aComponentPostings);
		}

		public void InvalidateRecordInList(int nHitListIndex)
		{
			// This index is zero-based, unlike GetItem's one-based offset, and an index outside
			// m_Data is ignored.
			if (nHitListIndex >= 0 && nHitListIndex < m_Data.Count)
			{
				((MCSCatTruncListEntry)m_Data[nHitListIndex]).InvalidateRecord();
			}
		}

        /// <summary>
        /// Do not adjust hit count for status codes other than none.
        /// This is to preserve current Online count before record is modified.
        /// </summary>
        /// <remarks>The truncated list does not contain all the information required for a MCS record
        /// When there is no selected cdf record then record = null - load it up
        /// </remarks>
        public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList,
         out Object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, 
        out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID,
		out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
			statusCode eStatusCode = statusCode.UNKNOWNRESPONSESTATUS;
			
			bMasterRecordLocked = false;
			dtMasterLockExpireDate = DateTime.MinValue;

			nHits = 0;
            hitList = null;
            record = null;
            nHoldings = 0;
            bHeld = false;
            bLocalHoldings = false;
            sDateReplaced = null;
			sCheckSum = null;
			sEditSessionID = null;
			scErrList = new StringCollection();
            // This starts false and becomes true only when the host path below runs, whatever that
            // path's result.
            bFetchedFromHost = false;

			//the below should be considered mandatory.
			if ((nRecOffset >= 1) && (nRecOffset <= m_Data.Count))
			{
				MCSCatTruncListEntry pMCSTLE = (MCSCatTruncListEntry)m_Data[nRecOffset-1];
				// record keeps this cached value even when the checks below fail, and is then
				// passed by ref into ProcessSearchResponse.
				record = pMCSTLE.CDFRecord;
                // The cached record is used only when it exists, is not flagged for a host fetch,
                // and has Admin, SaveFile and ReplacedDate, because the assignments below read
                // them.
                if ((record != null) && (!pMCSTLE.FetchFromHost) &&
                    (((CDFRecType)record).Admin != null) && (((CDFRecType)record).Admin.SaveFile != null) &&
                    (((CDFRecType)record).Admin.ReplacedDate != null))
				{
                    nHits = 1;
					// Int32.Parse throws when HoldCount is null or not a whole number.
					nHoldings = Int32.Parse(((CDFRecType)record).Admin.SaveFile.HoldCount);
                    bHeld = ((CDFRecType)record).Admin.SaveFile.HeldFlag;
                    sDateReplaced = ((CDFRecType)record).Admin.ReplacedDate;
                    sCheckSum = ((CDFRecType)record).Admin.SaveFile.RecCheckSum;
                    eStatusCode = statusCode.SUCCESS;
                    // Local holdings are reported only for the exact flag "Y".
                    if (((CDFRecType)record).Admin.SaveFile.LHRHeldFlag == "Y")
                    {
                        bLocalHoldings = true;
                    }
				}
            }

			// A status that is still unknown means the cache could not answer, so the full record
			// is requested from the host.
			if (eStatusCode == statusCode.UNKNOWNRESPONSESTATUS)
			{
				componentPostings[] aComponentPostings = null;

				fetchRequest request = new fetchRequest();
				request.databaseId = m_DatabaseId;
				request.hitListID = m_sId;
				request.fetchRecordTypeSpecified = true;
				request.fetchRecordType = fetchRecordType.fullRecord;
				// The one-based offset is sent as decimal text, so offset 4 becomes "4".
				request.fetchNumber = nRecOffset.ToString();

				// Package IN UP the request
				connexionRequest cR = new connexionRequest();
				cR.RequestType = RequestType.fetchRequest;
				cR.useGenericResponse = true;
				cR.useGenericResponseSpecified = true;
				cR.Item = request;
				cR.isBatch = HostUI.BatchMode;
				cR.isBatchSpecified = true;
				cR.isList = HostUI.ListMode;
				cR.isListSpecified = true;

				HostUI.LogTransactionRequest(cR, m_sSessionID);


				searchResponse sR = null;

				string sURI = HostUI.m_sConnexionURI + m_sSessionID;
				HTTPConnect HTTP = new HTTPConnect(HostUI.m_sBaseURI, sURI, cR, m_DatabaseId,
					HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
				if (HTTP != null)
				{
                    Object oTemp = null;
                    Type type = typeof(searchResponse);
                    // The type passed by ref may come back as BadResponse instead of
                    // searchResponse, and the branches below check which one arrived.
                    if (HTTP.GetResponse(ref type, out oTemp))
                    {
						HostUI.LogTransactionResponse(oTemp, type);
						if (type == typeof(searchResponse))
                        {
                            sR = (searchResponse)oTemp;
                        }
                        else if (type == typeof(BadResponse))
                        {
                            // Handle bad response error.
                            eStatusCode = statusCode.SYSTEMERROR;
                            scErrList.Add(((BadResponse)oTemp).diagnosticMessage);
                        }
                    }

                    if (sR != null) //if there is a good response record, clean it up, then load it up
					{
                        // ProcessSearchResponse sets the status and overwrites the ref outputs,
                        // including the record carried in from the cache.
                        eStatusCode = HostUI.ProcessSearchResponse(sR, m_sSessionID, m_DatabaseId, false, false, 
                            ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, 
                            ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, 
                            ref aComponentPostings);
					}
				
					HTTP.Close();
				}

                // This is set even when the request or the response failed, because the host was
                // tried.
                bFetchedFromHost = true;
			}

			return eStatusCode;
        }

	}
}
