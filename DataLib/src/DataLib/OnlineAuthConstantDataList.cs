/*
 * Keeps one page of online authority constant data hits as rows of strings, and fetches pages or
 * single records from the host. The constructor stores the session, database, list id, size and
 * query in inherited HitList fields, and the paging and fetch methods read those fields later.
 * AddItem turns each brief-list element into a row appended to Data. PageDown and PageUp pass this
 * list and a direction to HostUI.FetchNextResultSet. GetItem sends a fetch request for one record
 * number to a URI built from the session id and hands a good search response to
 * HostUI.ProcessSearchResponse.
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
	/// The OnlineAuthConstantDataList class uses an ArrayList to store Authority Constant Data results sets
	/// </summary>
	public class OnlineAuthConstantDataList : HitList
	{

		public OnlineAuthConstantDataList(string sSessionID, databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
		{
			m_Type = HitList.ListType.onlineAuthConstantData;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			// m_DbType is derived from the database id field, so the assignment above must come
			// first.
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
			m_sOriginalQuery = sOriginalQuery;

		}

		/// <summary>
		/// Each row holds two strings in a fixed order: the relative record number, then the name.
		/// An element of any other type fails the cast with an InvalidCastException.
		/// </summary>
		public override void AddItem(Object elementIn)
		{
			StringCollection list = new StringCollection();
			CORCAUTHCONSTANTDATABriefList item = (CORCAUTHCONSTANTDATABriefList)elementIn;
			list.Add(GetElementData(item.relativeRecordNumber));
			list.Add(GetElementData(item.name));
			Data.Add(list);
		}

		public override statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;
			componentPostings[] aComponentPostings = null;
			// The component postings that FetchNextResultSet returns are dropped; only the hits,
			// the new list and the errors reach the caller.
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

        public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList,
        out Object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced,
        out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, 
		out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
				{
            // The status stays UNKNOWNRESPONSESTATUS unless a response comes back, so a failed
            // HTTP read returns that value with every out value at the default set below.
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
			// The host takes the record number as a decimal string, so an offset of 5 is sent as
			// "5".
			request.fetchNumber = nRecOffset.ToString();

			// Package IN UP the request
			connexionRequest cR = new connexionRequest();
			cR.RequestType = RequestType.fetchRequest;
			cR.useGenericResponse = true;
			cR.useGenericResponseSpecified = true;
			cR.Item = request;
			cR.isBatch = HostUI.BatchMode;
			// Each Specified flag marks its value as set; under the XmlSerializer pattern, a value
			// whose flag is false is left out of the written request.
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
                // The type goes in by ref as the expected response type. The branches below test
                // what it holds after GetResponse, which is how a BadResponse is told apart from a
                // search response.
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
                    // ProcessSearchResponse sets the status and fills the hit count, list, record
                    // and other outputs through their ref parameters.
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
