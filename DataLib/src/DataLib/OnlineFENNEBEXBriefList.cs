/*
 * Keeps a FENNEBEX brief list whose entries already hold records converted at AddItem time, so
 * GetItem answers from memory without contacting the host. Paging still goes through
 * HostUI.FetchNextResultSet, which receives this list and a direction.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
	public class OnlineFENNEBEXBriefList : HitList
	{
		public OnlineFENNEBEXBriefList(string sSessionID, databaseId nDatabaseId, long lListSize, 
			string sListId, string sOriginalQuery)
		{
			m_Type = ListType.onlineFENNEBEXBrief;
			m_sSessionID = sSessionID;
			m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
			m_sOriginalQuery = sOriginalQuery;
		}

		public override void AddItem(object elementIn)
		{
            FENNEBEXBriefList listItem = (FENNEBEXBriefList)elementIn;

            // Now add the item - the parent for this list is an FENNEBEXSearchResult instance, and the child type is FENNEBEXBriefListEntry.
            object briefRecObj = listItem.XMLMiniRecord;
            // If the mini record cannot be converted, the entry is still added with a null record,
            // which GetItem later reports as a miss rather than as a system error.
            if (!HTTPConnect.ConvertRecordToCDFType(databaseId.fennebex, ref briefRecObj))
                briefRecObj = null;
            FENNEBEXBriefListEntry FENNEBEXBriefListEntry = new FENNEBEXBriefListEntry(GetElementData(listItem.relativeRecordNumber),
                briefRecObj);
            m_Data.Add(FENNEBEXBriefListEntry);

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
			Utility.StartLogEvent("FENNEBEXBriefList.GetItem()");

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
			// Nothing is requested from the host in this method, so this stays false.
			bFetchedFromHost = false;

			// retrieve the record from the list
			FENNEBEXBriefListEntry FENNEBEXBriefListEntry = (FENNEBEXBriefListEntry)m_Data[nRecOffset - 1];
			record = FENNEBEXBriefListEntry.CDFRecord;
			
			// if we got a record, set some other info
			if (record != null)
			{
				nHits = 1;
				sc = statusCode.SUCCESS;
			}

			Utility.StopLogEvent("FENNEBEXBriefList.GetItem()", "");
			return sc;
		}

	}
}
