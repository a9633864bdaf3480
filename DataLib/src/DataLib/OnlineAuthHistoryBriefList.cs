/*
 * Keeps one page of online authority history hits as rows of strings, and fetches pages or full
 * records from the host. A hit can add extra rows for its see-also references. AddItem builds a
 * main row from the record number and a multi-line entry, then appends one two-string row per
 * see-also reference when ShowSeeAlsoRef is set. IsSeeAlsoRef and GetSeeAlsoRef recognise those
 * rows by the marker "SeeAlso" in their first string. PageDown and PageUp go through
 * HostUI.FetchNextResultSet. GetItem sends a full-record fetch for one record number and passes a
 * good search response to HostUI.ProcessSearchResponse.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml.Serialization;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	/// <summary>
	/// The OnlineAuthHistoryBriefList class uses an ArrayList to store Authority search results sets
	/// </summary>
	public class OnlineAuthHistoryBriefList : HitList
	{
		public OnlineAuthHistoryBriefList(string sSessionID,
			databaseId nDatabaseId, long lListSize, string sListId, bool bShowSeeRef, bool bShowSeeAlsoRef,
			string sOriginalQuery)
		{
			m_Type = HitList.ListType.onlineAuthHistoryBrief;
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
			bool bIsSeeAlsoRef = false;

			// AddItem puts a record number first in a main row, so only see-also rows carry the
			// "SeeAlso" marker in that position.
			if (((StringCollection)Data[nIdx])[0] == "SeeAlso")
			{
				bIsSeeAlsoRef = true;
			}

			return bIsSeeAlsoRef;
		}

		public override string GetSeeAlsoRef(int nIdx)
		{
			// A main hit row returns an empty string rather than its second column.
			string sSeeAlsoRef = "";

			StringCollection cData = (StringCollection)Data[nIdx];
			if (cData[0] == "SeeAlso")
			{
				sSeeAlsoRef = cData[1];
			}

			return sSeeAlsoRef;
		}

		public override void AddItem(Object elementIn)
		{
			StringCollection list = new StringCollection();
			AUTHHISTORYBriefList item = (AUTHHISTORYBriefList)elementIn;

			list.Add(GetElementData(item.relativeRecordNumber));
			// The second column joins lines with "\n": the main entry, the summary, then each see
			// reference when ShowSeeRef is set. For example, entry A, summary B and see references
			// C and D give "A\nB\nC\nD".
			System.Text.StringBuilder mainEntry = new System.Text.StringBuilder(GetElementData(item.mainEntry));

			mainEntry.Append("\n");
			// The summary is appended as it stands, without GetElementData. A null summary adds
			// nothing, which leaves the line break before it at the end.
			mainEntry.Append(item.summary);

			if (ShowSeeRef && ((item.seeReference != null) && (item.seeReference.Length > 0)))
			{
				foreach (string seeRef in item.seeReference)
				{
                    mainEntry.Append("\n");
                    mainEntry.Append(seeRef);
				}
			}

			list.Add(mainEntry.ToString());

			// The main row is added before its see-also rows, so those rows follow it in Data.
			Data.Add(list);

            // Add "See Also" reference as a separate result entry
            if (ShowSeeAlsoRef && ((item.seeAlsoReference != null) && (item.seeAlsoReference.Length > 0)))
            {
                // Each reference gets its own row, so one hit with two see-also references puts
                // three rows in Data. Data then holds more rows than the number of hits received.
                foreach (string sSeeAlsoRef in item.seeAlsoReference)
                {
                    StringCollection refList = new StringCollection();

                    refList.Add("SeeAlso");
                    refList.Add(sSeeAlsoRef);

                    Data.Add(refList);
                }
            }
		}

		public override statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;
			componentPostings[] aComponentPostings = null;
			// Component postings from the fetch are discarded.
			return HostUI.FetchNextResultSet(this, direction.next, out nHits, out hitList, out scErrList, out aComponentPostings);
		}

		public override statusCode PageUp(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;
			componentPostings[] aComponentPostings = null;
			return HostUI.FetchNextResultSet(this, direction.previous, out nHits, out hitList, out scErrList, out aComponentPostings);
		}

        /// <summary>
        /// Do not adjust hit count for status codes other than none.
        /// This is to preserve current Online count before record is modified.
        /// </summary>
        public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList,
         out Object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced,
         out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, 
		 out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
            // Unless a response arrives, the status stays UNKNOWNRESPONSESTATUS and the caller
            // receives the defaults assigned below.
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
            bFetchedFromHost = true;  // always

            componentPostings[] aComponentPostings = null;

			fetchRequest request = new fetchRequest();
			request.databaseId = m_DatabaseId;
			request.hitListID = m_sId;
			// The request names the full record type, and its Specified flag is set so that the
			// value is written with the request.
			request.fetchRecordTypeSpecified = true;
			request.fetchRecordType = fetchRecordType.fullRecord;
			// fetchNumber is the offset as decimal text, so 12 is sent as "12".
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
                // The type is passed by ref as the expected response type. GetResponse may leave a
                // different type there, and the two checks below depend on that.
                Type type = typeof(searchResponse);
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
                    // The status and all the ref outputs, including the hit count and record, come
                    // from ProcessSearchResponse.
                    eStatusCode = HostUI.ProcessSearchResponse(sR, m_sSessionID, m_DatabaseId, false, false,
                   ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, ref sDateReplaced,
                   ref sCheckSum, ref sEditSessionID, ref scErrList, ref aComponentPostings);
				}

				HTTP.Close();

			}

            return eStatusCode;
        }
	}
}
