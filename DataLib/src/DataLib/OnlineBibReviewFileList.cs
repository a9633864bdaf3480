/*
 * Keeps one page of the online bibliographic review file as six-column rows of strings, and
 * fetches pages or single records from the host. The constructor stores the session, database,
 * list id, size and query in inherited fields that later host calls read. AddItem appends one row
 * per brief-list element. PageDown and PageUp pass this list and a direction to
 * HostUI.FetchNextResultSet. GetItem sends a fetch request for one record number to a
 * session-specific URI and passes a good search response to HostUI.ProcessSearchResponse.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	/// <summary>
	/// The OnlineBibReviewFileList class uses an ArrayList to store the Online Bib review File result set
	/// </summary>
	public class OnlineBibReviewFileList : HitList
	{
		public OnlineBibReviewFileList(string sSessionID, databaseId nDatabaseId, long lListSize, string sListId,
			string sOriginalQuery)
		{
			m_Type = HitList.ListType.onlineBibReview;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			// Deriving the database type reads m_DatabaseId, so that field has to be set first.
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
			m_sOriginalQuery = sOriginalQuery;
		}

		public override void AddItem(Object elementIn)
		{
			StringCollection list = new StringCollection();
			// An element that is not a BIBREVIEWBriefList throws an InvalidCastException here.
			BIBREVIEWBriefList item = (BIBREVIEWBriefList)elementIn;

			// Columns are fixed in this order: record number, slot number, title, expiration days,
			// owning institution, reviewing institutions. Readers that index into a row rely on
			// it.
			list.Add(GetElementData(item.relativeRecordNumber));
			list.Add(GetElementData(item.slotNumber));
			list.Add(GetElementData(item.title));

			list.Add(GetElementData(item.expirationDays));
			list.Add(GetElementData(item.owningInstitution));
			list.Add(GetElementData(item.reviewingInstitutions));

			Data.Add(list);
		}

		public override statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;
			componentPostings[] aComponentPostings = null;
			// The returned component postings are not used.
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
            // Without a readable response, this status and the defaults below are what the caller
            // gets.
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

			// We only have one record Type so can't specify
			fetchRequest request = new fetchRequest();
			request.databaseId = m_DatabaseId;
			request.hitListID = m_sId;
			// The record number goes out as decimal text, so 7 becomes "7".
			request.fetchNumber = nRecOffset.ToString();

			// Package IN UP the request
			connexionRequest cR = new connexionRequest();
			cR.RequestType = RequestType.fetchRequest;
			cR.useGenericResponse = true;
			// The Specified flags mark the generic-response choice and the HostUI batch and list
			// modes as set, so they are written with the request.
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
                // The expected type goes in by ref. GetResponse can swap in the type it actually
                // read, which the branches below test.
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
                        // On a BadResponse the status becomes SYSTEMERROR, and its diagnostic
                        // message is the only entry in the error list.
                        scErrList.Add(((BadResponse)oTemp).diagnosticMessage);
                    }
                }

                if (sR != null) //if there is a good response record, clean it up, then load it up
				{
                    // The final status and every ref output come from ProcessSearchResponse.
                    eStatusCode = HostUI.ProcessSearchResponse(sR, m_sSessionID, m_DatabaseId, false, false,
                    ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, ref sDateReplaced,
                    ref sCheckSum, ref sEditSessionID, ref scErrList, ref aComponentPostings);
				}

				// The connection is closed after the response is handled, whichever branch ran.
				HTTP.Close();

			}

            return eStatusCode;
		}
	}
}
