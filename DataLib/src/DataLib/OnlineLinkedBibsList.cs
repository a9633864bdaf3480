/*
 * Keeps a list of brief records, each converted to a CDF record when added, and answers GetItem
 * and GetCDFRec from memory without a host call. It also carries merge state: the record numbers
 * in VELTARIXNums, the current view, and canceled and completed flags. CancelMerge builds and
 * sends the only request in this class. That request unlocks the records named in VELTARIXNums and
 * sets MergeCanceled from the reply, so VELTARIXNums has to be assigned before CancelMerge is
 * called.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	public class OnlineLinkedBibsList : HitList
	{
		public bool MergeCanceled
		{
			get { return m_bMergeCanceled; }
			set { m_bMergeCanceled = value; }
		}

		public bool MergeCompleted
		{
			get { return m_bMergeCompleted; }
			set { m_bMergeCompleted = value; }
		}

		// array of VELTARIXNums corresponding to list of linked bibs
		public string[] VELTARIXNums
		{
			get { return m_saVELTARIXNums; }
			set { m_saVELTARIXNums = value; }
		}

		public HitList.WCMiniRecListView CurrentView
		{
			get { return m_eCurrentView; }
			set { m_eCurrentView = value; }
		}

		/// <summary>
		/// Apart from CancelMerge setting m_bMergeCanceled, these fields change only through the
		/// public properties above.
		/// </summary>
		private bool m_bMergeCanceled;
		private bool m_bMergeCompleted;
		private string[] m_saVELTARIXNums;
		private HitList.WCMiniRecListView m_eCurrentView;

		/// <summary>
		/// Unlike the fetched lists, no list id or original query is stored.
		/// </summary>
		public OnlineLinkedBibsList(string sSessionID, databaseId nDatabaseId, long lListSize)
		{
			m_Type = ListType.onlineLinkedBibs;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_lDataSetSize = lListSize;
		}

		public override void AddItem(object elementIn)
		{
			OLUCBriefList listItem = (OLUCBriefList)elementIn;
			
			// Now add the item - the parent for this list is an OLUCSearchResult instance, and the child type is OLUCBriefTruncListEntry.
			object briefRecObj = listItem.XMLMiniRecord;
			// A failed conversion still adds an entry, with a null record; GetItem then returns
			// UNKNOWNRESPONSESTATUS for it.
			if (!HTTPConnect.ConvertRecordToCDFType(databaseId.oluc, ref briefRecObj))
				briefRecObj = null;
			OLUCBriefTruncListEntry oLUCBriefTruncListEntry = new OLUCBriefTruncListEntry(GetElementData(listItem.relativeRecordNumber), 
				GetElementData(listItem.matchingTagpath), 
				briefRecObj, 
				false);
			m_Data.Add(oLUCBriefTruncListEntry);
		}

		public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList,
			out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, 
			out string sDateReplaced,
			out string sCheckSum, out bool bMasterRecordLocked, 
			out DateTime dtMasterLockExpireDate, out string sEditSessionID,
			out StringCollection scErrList, out bool bFetchedFromHost)
		{
			Utility.StartLogEvent("OnlineLinkedBibsList.GetItem()");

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
			bFetchedFromHost = false;

			// retrieve the record from the list
			OLUCBriefTruncListEntry oLUCBriefTruncListEntry = (OLUCBriefTruncListEntry)m_Data[nRecOffset - 1];
			record = oLUCBriefTruncListEntry.CDFRecord;
			
			// if we got a record, set some other info
			if (record != null)
			{
				nHits = 1;
				// HoldCount should be a numeric string; null or non-numeric text leaves nHoldings
				// at zero.
				if (((CDFRecType)record).Admin != null)
				{
					if (((CDFRecType)record).Admin.SaveFile != null)
					{
						Int32.TryParse(((CDFRecType)record).Admin.SaveFile.HoldCount, out nHoldings);
						bHeld = ((CDFRecType)record).Admin.SaveFile.HeldFlag;
						sCheckSum = ((CDFRecType)record).Admin.SaveFile.RecCheckSum;
					}
					sDateReplaced = ((CDFRecType)record).Admin.ReplacedDate;
				}
				sc = statusCode.SUCCESS;
			}

			Utility.StopLogEvent("OnlineLinkedBibsList.GetItem()", "");
			return sc;
		}

		public void GetCDFRec(int nOffset, out object cdfRec)
		{
			cdfRec = null;

			// The offset is zero-based. An offset equal to or past Count, an empty slot or a null
			// record all leave cdfRec null.
			if (nOffset < m_Data.Count && m_Data[nOffset] != null && ((OLUCBriefTruncListEntry)m_Data[nOffset]).CDFRecord != null)
                cdfRec = (CDFRecType)((OLUCBriefTruncListEntry)m_Data[nOffset]).CDFRecord;
		}

		/// <summary>
		/// Asks the host to unlock every record in VELTARIXNums. MergeCanceled is set only when the
		/// host reports status zero; the status is returned either way.
		/// </summary>
		public statusCode CancelMerge(out StringCollection scErrList)
		{
			Utility.StartLogEvent("OnlineLinkedBibsList.CancelMerge()");

			statusCode sc = statusCode.UNKNOWNRESPONSESTATUS;
			scErrList = new StringCollection();
			
			unlockRecordsRequest unlockRecordsReq = new unlockRecordsRequest();
			unlockRecordsReq.databaseId = m_DatabaseId;
			unlockRecordsReq.databaseIdSpecified = true;
			// The whole VELTARIXNums array goes out in a single request.
			unlockRecordsReq.recordNumber = m_saVELTARIXNums;

			connexionRequest connexionReq = new connexionRequest();
			connexionReq.RequestType = RequestType.unlockRecordsRequest;
			connexionReq.useGenericResponse = true;
			connexionReq.useGenericResponseSpecified = true;
			connexionReq.Item = unlockRecordsReq;

			HostUI.LogTransactionRequest(connexionReq, m_sSessionID);

			unlockRecordsResponse unlockRecordsResp = null;
			String sURL = HostUI.m_sConnexionURI + m_sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sURL, connexionReq, m_DatabaseId, 
				HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object objIn = null;
                Type respTypeTemp = typeof(unlockRecordsResponse);
                if (httpConnect.GetResponse(ref respTypeTemp, out objIn))
				{
                    HostUI.LogTransactionResponse(objIn, respTypeTemp);

                    if (respTypeTemp == typeof(unlockRecordsResponse))
						unlockRecordsResp = (unlockRecordsResponse)objIn;
                    else if (respTypeTemp == typeof(BadResponse))
                    {
                        sc = statusCode.SYSTEMERROR;
                        scErrList.Add(((BadResponse)objIn).diagnosticMessage);
                    }
				}

                if (unlockRecordsResp != null)
				{
					// Once an unlock response arrives, its status code is returned as is and
					// replaces any earlier value.
					sc = unlockRecordsResp.statusCode;
                    if(sc == 0)
						m_bMergeCanceled = true;
					
					// populate the error list
					HostUI.GetErrorList(ref scErrList, unlockRecordsResp.ErrorsList, false);
				}
				// The connection is closed whether or not a usable response arrived.
				httpConnect.Close();
			}

			Utility.StopLogEvent("OnlineLinkedBibsList.CancelMerge()", "");
			return sc;

		}


	}


}
