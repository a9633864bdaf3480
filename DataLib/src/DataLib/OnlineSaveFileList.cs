/*
 * Holds save-file brief entries as fixed-width rows of strings and fetches full records, with
 * their master-record lock state, from the host. AddItem flattens each entry into eighteen
 * columns, writing a single space wherever a value is absent, so every row has the same layout and
 * columns can be read by position. Paging goes through HostUI.FetchNextResultSet. GetItem sends a
 * fetch request for the list id and offset and passes the reply to HostUI.ProcessSearchResponse.
 * It then copies the lock flag and expiry date from the same reply.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	public class OnlineSaveFileList : HitList
	{
		public OnlineSaveFileList(string sSessionID, databaseId nDatabaseId, long lListSize,
			string sListId, string sOriginalQuery)
		{
			m_Type = ListType.onlineBibCatSave;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
			m_sOriginalQuery = sOriginalQuery;
		}

		/// <summary>
		/// The number of action-status columns each row gets, regardless of how many the host
		/// sends.
		/// </summary>
		private const int m_nActionStatusNum = 6;

		public override void AddItem(object elementIn)
		{
			StringCollection scData = new StringCollection();

			CORC3SAVEBriefList corc3Brief = (CORC3SAVEBriefList)elementIn;

			// Columns 0 to 6 hold relativeRecordNumber, title, Creator, slotNumber, modifiedBy,
			// modifiedDate and expirationDays; workflowStatus and sourceStatus follow in columns 7
			// and 8.
			scData.Add(GetElementData(corc3Brief.relativeRecordNumber));
			scData.Add(GetElementData(corc3Brief.title));
			scData.Add(GetElementData(corc3Brief.Creator));
			scData.Add(GetElementData(corc3Brief.slotNumber));
			scData.Add(GetElementData(corc3Brief.modifiedBy));
			scData.Add(GetElementData(corc3Brief.modifiedDate));
			scData.Add(GetElementData(corc3Brief.expirationDays));

			// An unspecified enum becomes a single space rather than the enum's default name, so a
			// missing status is not shown as a real value.
			if (corc3Brief.workflowStatusSpecified)
				scData.Add(GetElementData(corc3Brief.workflowStatus.ToString()));
			else
				scData.Add(" ");

			if (corc3Brief.sourceStatusSpecified)
				scData.Add(GetElementData(corc3Brief.sourceStatus.ToString()));
			else
				scData.Add(" ");

			if (corc3Brief.actionStatus != null)
			{
				// make sure we pad out the actionStatus array so we always have a valid set of array elements
				// even if the server doesn't give us all 6, this is a b/w compatibility that may not be needed
				// in the future when everything is on 4.2
				int nActionStatusNum = corc3Brief.actionStatus.Length;
				// With 4 statuses the row gets those 4 followed by 2 spaces; with 8 only the first
				// 6 are kept; with a null array all 6 are spaces. Columns 9 to 14 are filled in
				// every case.
				if (nActionStatusNum >= m_nActionStatusNum)
				{
					for (int i=0; i < m_nActionStatusNum; i++)
					{
						scData.Add(GetElementData(corc3Brief.actionStatus[i]));
					}
				}
				else
				{
					for (int i=0; i < nActionStatusNum; i++)
					{
						scData.Add(GetElementData(corc3Brief.actionStatus[i]));
					}
					for (int i=0; i < (m_nActionStatusNum - nActionStatusNum); i++)
					{
						scData.Add(" ");
					}
				}
			}
			else
			{
				for (int i=0; i < m_nActionStatusNum; i++)
				{
					scData.Add(" ");
				}
			}

			// myStatus lands in column 15, and the review status and reviewingInstitutions in 16
			// and 17.
			scData.Add(GetElementData(corc3Brief.myStatus));
			// Both review columns are blanked together when the review status is unspecified, even
			// if institutions were sent.
			if (corc3Brief.generalReviewStatusSpecified)
			{
				scData.Add(GetElementData(corc3Brief.generalReviewStatus.ToString()));
				scData.Add(GetElementData(corc3Brief.reviewingInstitutions));
			}
			else
			{
				scData.Add(" ");
				scData.Add(" ");
			}

			Data.Add(scData);
		}

		public override statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
		{
			nHits = 0;
			hitList = null;
			scErrList = null;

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
			out string sDateReplaced,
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
			// Set before the request is sent, so it is true even when the fetch fails.
			bFetchedFromHost = true;

			componentPostings[] spi = null;

			// make fetch request
			fetchRequest fetchReq = new fetchRequest();

			// Only the database, list id and offset are set here; unlike the authority list's
			// fetch, no fetchRecordType is specified.
			fetchReq.databaseId = m_DatabaseId;
			fetchReq.hitListID = m_sId;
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
                // respTypeTemp is passed in as the expected type and checked afterwards to tell a
                // searchResponse from a BadResponse.
                Type respTypeTemp = (Type)typeof(searchResponse);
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

                    // The lock values are read only when a searchResponse arrived and the host
                    // marks them as specified; otherwise the caller sees false and
                    // DateTime.MinValue.
                    if (searchResp.findData.isMasterRecordLockedSpecified)
						bMasterRecordLocked = searchResp.findData.isMasterRecordLocked;
					
					if (searchResp.findData.masterRecordLockExpireDateSpecified)
						dtMasterLockExpireDate = searchResp.findData.masterRecordLockExpireDate;
				}

				// The connection is closed whether or not a usable response arrived.
				httpConnect.Close();
			}

			return sc;
		}
	}
}
