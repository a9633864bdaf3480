/*
 * Holds one page of browse terms as rows of term text, term id and term count. It keeps no host
 * list id. Instead it remembers the query and index it was built from, and PageDown and PageUp
 * call HostUI.Browse again with them and a direction. GetItem turns a chosen term into a
 * browse-find request and sends it over HTTPConnect. It then hands any searchResponse to
 * HostUI.ProcessSearchResponse, which fills the many out values.
 */
using System;
using System.Collections.Specialized;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	public class OnlineBrowseList : HitList
	{
		public OnlineBrowseList(string sSessionID, databaseId nDatabaseId, string sQuery, string sIndex)
		{
			m_Type = DataLib.HitList.ListType.onlineBibOlucScanTitle;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sQuery = sQuery;
			m_sIndex = sIndex;
			// With no list id, paging depends entirely on m_sQuery and m_sIndex staying as the
			// constructor set them.
			m_sId = null;
		}

		public override void AddItem(object elementIn)
		{
			StringCollection scData = new StringCollection();

			browseResponseBrowseTermList browseListItem = (browseResponseBrowseTermList)elementIn;
			// Rows have a fixed order: element 0 is the term, element 1 its id and element 2 its
			// count, and anything reading rows by index relies on that order.
			scData.Add(GetElementData(browseListItem.browseTerm));
            scData.Add(GetElementData(browseListItem.browseTermId));
			scData.Add(GetElementData(browseListItem.termCount));
			Data.Add(scData);
		}

		public override statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;

			// Both paging directions pass true and the stored query and index, differing only in
			// the direction value.
			return HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, direction.next, out nHits, out hitList, out scErrList);
		}

		public override statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;

			return HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, direction.previous, out nHits, out hitList, out scErrList);
		}

		public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList,
			out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, 
			out string sCheckSum, out bool bMasterRecordLocked, 
			out DateTime dtMasterLockExpireDate, out string sEditSessionID,
			out StringCollection scErrList, out bool bFetchedFromHost)
		{
            // This overload runs the GLIMIR-aware overload with bWCSearchGLIMIR set to false.
            return GetItem(nRecOffset, false, out nHits, out hitList, out record, out nHoldings, 
                out bHeld, out bLocalHoldings, out sDateReplaced, out sCheckSum, out bMasterRecordLocked, 
                out dtMasterLockExpireDate, out sEditSessionID, out scErrList, out bFetchedFromHost);
		}

        public override statusCode GetItem(int nRecOffset, bool bWCSearchGLIMIR, out int nHits, out HitList hitList,
			out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, 
			out string sCheckSum, out bool bMasterRecordLocked, 
			out DateTime dtMasterLockExpireDate, out string sEditSessionID,
			out StringCollection scErrList, out bool bFetchedFromHost)
		{
			// The status stays UNKNOWNRESPONSESTATUS if nothing is read, becomes SYSTEMERROR on a
			// BadResponse, and otherwise comes from ProcessSearchResponse.
			statusCode sc = statusCode.UNKNOWNRESPONSESTATUS;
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
			bFetchedFromHost = true;

			componentPostings[] spi = null;

			// make find request
			browseFindRequest browseFindReq = new browseFindRequest();
			browseFindReq.databaseId = m_DatabaseId;
            // nRecOffset is sent as the browse term id, so the value given here is treated as a
            // term id rather than as a position in Data.
            browseFindReq.browseTermId = nRecOffset.ToString();

			// if we are doing a worldcat search, call it GLIMIR
			if (m_DatabaseId == ConnexionUISchema.databaseId.oluc)
			{
                // The GLIMIR flag is set and marked as specified only for the oluc database; for
                // any other database it stays out of the request and bWCSearchGLIMIR has no
                // effect.
                browseFindReq.glimirSpecified = true;
                browseFindReq.glimir = bWCSearchGLIMIR;
			}

			connexionRequest connexionReq = new connexionRequest();
			connexionReq.RequestType = RequestType.browseFindRequest;
			connexionReq.useGenericResponse = true;
			connexionReq.useGenericResponseSpecified = true;
			connexionReq.Item = browseFindReq;
			connexionReq.isBatch = HostUI.BatchMode;
			connexionReq.isBatchSpecified = true;
			connexionReq.isList = HostUI.ListMode;
			connexionReq.isListSpecified = true;

			HostUI.LogTransactionRequest(connexionReq, m_sSessionID);

			searchResponse searchResp = null;						
			String sURL = HostUI.m_sConnexionURI + m_sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sURL, connexionReq, m_DatabaseId, 
                HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object objIn = null;
                Type respTypeTemp = typeof(searchResponse);
                // respTypeTemp is passed in as the expected type and checked afterwards to tell a
                // searchResponse from a BadResponse.
                if (httpConnect.GetResponse(ref respTypeTemp, out objIn))
				{
                    HostUI.LogTransactionResponse(objIn, respTypeTemp);

                    if (respTypeTemp == typeof(searchResponse))
						searchResp = (searchResponse)objIn;
                    else if (respTypeTemp == typeof(BadResponse))
                    {
                        sc = statusCode.SYSTEMERROR;
                        scErrList.Add(((BadResponse)objIn).diagnosticMessage);
                    }
				}

                if (searchResp != null)
				{
					sc = HostUI.ProcessSearchResponse(searchResp, m_sSessionID, m_DatabaseId, false, false,
						ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings,
						ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref spi);
				}

				// The connection is closed whether or not a usable response arrived.
				httpConnect.Close();
			}

			return sc;
		}
	}
}
