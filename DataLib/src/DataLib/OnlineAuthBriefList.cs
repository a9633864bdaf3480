/*
 * Holds an authority brief list as rows of strings and fetches full records for it from the host.
 * AddItem turns each incoming brief entry into one main row. When see-also display is on, it also
 * adds one extra row per see-also reference, which IsSeeAlsoRef and GetSeeAlsoRef recognise by
 * their "SeeAlso" marker. Paging is handed to HostUI.FetchNextResultSet along with this list.
 * GetItem sends its own fetch request, keyed by the list id and record offset, and hands the reply
 * to HostUI.ProcessSearchResponse.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using System.Text;
using System.Xml.Serialization;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	public class OnlineAuthBriefList : HitList
	{
		/// <summary>
		/// The list id and size come from the search that produced the list; the two flags decide,
		/// at AddItem time, whether see and see-also references are folded into the rows.
		/// </summary>
		public OnlineAuthBriefList(string sSessionID, databaseId nDatabaseId, long lListSize, string sListId, 
			bool bShowSeeRef, bool bShowSeeAlsoRef, string sOriginalQuery)
		{
			m_Type = ListType.onlineAuthBrief;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
			m_bShowSeeRef = bShowSeeRef;
			m_bShowSeeAlsoRef = bShowSeeAlsoRef;
			m_sOriginalQuery = sOriginalQuery;
		}

		public override bool IsSeeAlsoRef(int nIdx)
		{
			bool bRet = false;

			// A row's first element is either the record number of a main row or the literal
			// "SeeAlso" for a reference row, so the first element alone tells them apart.
			if (((StringCollection)Data[nIdx])[0] == "SeeAlso")
				bRet = true;

			return bRet;
		}

		public override string GetSeeAlsoRef(int nIdx)
		{
			string sRef = "";
			StringCollection sc = (StringCollection)Data[nIdx];
			// For a main row this returns an empty string rather than the text held in element 1.
			if (sc[0] == "SeeAlso")
				sRef = sc[1];

			return sRef;
		}

		public override void AddItem(object elementIn)
		{
			StringCollection scData = new StringCollection();

			CORCAUTHDBBriefList corcListItem = (CORCAUTHDBBriefList)elementIn;
			scData.Add(GetElementData(corcListItem.relativeRecordNumber));
			
			// See references are appended to the main entry text one per line: main entry "A" with
			// references "B" and "C" gives "A\nB\nC".
			StringBuilder sbMainEntry = new StringBuilder(GetElementData(corcListItem.mainEntry));
			if (ShowSeeRef && (corcListItem.seeReference != null && corcListItem.seeReference.Length > 0))
			{
				foreach (String strSeeRef in corcListItem.seeReference)
				{
					sbMainEntry.Append("\n");
					sbMainEntry.Append(strSeeRef);
				}
			}
			scData.Add(sbMainEntry.ToString());

			// The main row goes in before its see-also rows so each reference row follows the
			// entry it belongs to; once any see-also row is added, positions in Data no longer
			// match one brief entry per index.
			Data.Add(scData);

			// If we have to collect any seeAlso references, create additional entries for those in the list.
			if (ShowSeeAlsoRef && (corcListItem.seeAlsoReference != null && corcListItem.seeAlsoReference.Length > 0))
			{
				foreach (String strSeeAlso in corcListItem.seeAlsoReference)
				{
					StringCollection scSeeAlso = new StringCollection();
					scSeeAlso.Add("SeeAlso");
					scSeeAlso.Add(strSeeAlso);
					Data.Add(scSeeAlso);
				}
			}
		}

		public override statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;

			// The postings output of FetchNextResultSet is not used by this list.
			componentPostings[] spi = null;

			return HostUI.FetchNextResultSet(this, direction.next, out nHits, out hitList, out scErrList, out spi);
		}

		public override statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;

			componentPostings[] spi = null;

			return HostUI.FetchNextResultSet(this, direction.previous, out nHits, out hitList, out scErrList, out spi);
		}


		public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList,
			out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, 
			out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, 
			out DateTime dtMasterLockExpireDate, out string sEditSessionID,
			out StringCollection scErrList, out bool bFetchedFromHost)
		{
			// The status stays UNKNOWNRESPONSESTATUS when no response is read, becomes SYSTEMERROR
			// on a BadResponse, and otherwise is whatever ProcessSearchResponse returns.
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
			// Set before the request is sent, so it is true even when the fetch fails.
			bFetchedFromHost = true;

			componentPostings[] spi = null;
			// make fetch request
			fetchRequest fetchReq = new fetchRequest();
			fetchReq.databaseId = m_DatabaseId;
			fetchReq.hitListID = m_sId;
			fetchReq.fetchRecordTypeSpecified = true;
			// A full record is asked for, and the caller's offset is sent unchanged as text, so
			// nRecOffset is never used to index Data here.
			fetchReq.fetchRecordType = fetchRecordType.fullRecord;
			fetchReq.fetchNumber = nRecOffset.ToString();
			
			connexionRequest connexionReq = new connexionRequest();
			connexionReq.RequestType = RequestType.fetchRequest;
			connexionReq.useGenericResponse = true;
			connexionReq.useGenericResponseSpecified = true;
			connexionReq.Item = fetchReq;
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
                // respTypeTemp goes in as the expected type and is passed by ref, which is why it
                // is compared against searchResponse and BadResponse afterwards.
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
