/*
 * Five list types hold pages of results from an online host session: an authority-history browse
 * list, and a group list, brief list, browse list and save-file list for the ZENDATRA database.
 * Each one fills its inherited row collection through AddItem, moves between pages with
 * HostUI.Browse or HostUI.FetchNextResultSet, and loads one entry through GetItem. Every GetItem
 * follows the same steps. It wraps a search, fetch or browseFind request in a connexionRequest
 * that carries HostUI's batch and list flags, and logs it. It sends the request through
 * HTTPConnect to the session-specific URI, then tells a searchResponse apart from a BadResponse. A
 * searchResponse goes to HostUI.ProcessSearchResponse, which fills all the output parameters. The
 * session id, database id, list id, query and index are set in each constructor and read by every
 * later request.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using UtilityLib;

namespace DataLib
{
    #region OnlineAuthHistoryBrowseList

    /// <summary>
    /// Browse list over the authority-history index. Each row holds four strings: term, term id,
    /// term count and search key. Paging and GetItem read the search key at position 3, so AddItem
    /// must keep that column order.
    /// </summary>
    public class OnlineAuthHistoryBrowseList : HitList
    {
        /// <summary>
        /// Stores the session, the database and its derived db type, and the starting query and
        /// index. No list id is set, because paging and fetching here work only from the query and
        /// index.
        /// </summary>
        public OnlineAuthHistoryBrowseList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, string sQuery, string sIndex)
        {
            m_Type = ListType.onlineAuthHistoryRootScan;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sQuery = sQuery;
            m_sIndex = sIndex;
            m_sId = null;
        }

        public override void AddItem(object elementIn)
        {
            System.Collections.Specialized.StringCollection scList = new System.Collections.Specialized.StringCollection();
            // The cast requires elementIn to be a browseResponseBrowseTermList; any other type
            // throws InvalidCastException before a row is added.
            ConnexionUISchema.browseResponseBrowseTermList browseTermList = (ConnexionUISchema.browseResponseBrowseTermList)elementIn;

            scList.Add(GetElementData(browseTermList.browseTerm));
            scList.Add(GetElementData(browseTermList.browseTermId));
            scList.Add(GetElementData(browseTermList.termCount));
            scList.Add(GetElementData(browseTermList.browseTermSearchKey));

            Data.Add(scList);
        }

        /// <summary>
        /// Pages forward by taking the search key of the last row as the new start term and asking
        /// HostUI.Browse for the next direction. For example, on a 20-row page, column 3 of row 20
        /// becomes m_sQuery. If the list is empty or that row has no columns, the host is not
        /// called: the outputs stay zero or null and the status stays UNKNOWNRESPONSESTATUS.
        /// </summary>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;

            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            if (this.Count > 0)
            {
                System.Collections.Specialized.StringCollection element = (System.Collections.Specialized.StringCollection)Data[this.Count - 1];
                if (element != null)
                {
                    if (element.Count > 0)
                    {
                        // Overwrites the stored query, so later paging starts from this page
                        // boundary and not from the original query.
                        m_sQuery = element[3];
                        status = HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList);
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Mirror of PageDown. It uses the search key of the first row and the previous direction,
        /// so the host returns the terms before the current page.
        /// </summary>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;

            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            if (this.Count > 0)
            {
                System.Collections.Specialized.StringCollection element = (System.Collections.Specialized.StringCollection)Data[0];
                if (element != null)
                {
                    if (element.Count > 0)
                    {
                        m_sQuery = element[3];
                        status = HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList);
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Runs a search on the search key of the chosen row. nRecOffset is one-based: offset 1
        /// reads Data[0]. The host's searchResponse is then turned into the outputs by
        /// ProcessSearchResponse.
        /// </summary>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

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
            sEditSessionID = null;
            scErrList = new System.Collections.Specialized.StringCollection();
            bFetchedFromHost = true;

            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;
            // Column 3 is the browse search key written by AddItem.
            string sQuery = ((System.Collections.Specialized.StringCollection)Data[nRecOffset - 1])[3];

            // A row without a search key returns UNKNOWNRESPONSESTATUS with an empty error list
            // and sends no request, while bFetchedFromHost has already been set to true.
            if (sQuery == null || sQuery == "")
            {
                return status;
            }

            HostQuery hq = new HostQuery();
            // One query row of three columns: the index, the term and an empty third slot.
            // HostQuery turns it into the query object and query type that the search request
            // needs.
            string[,] saQuery = new string[1, 3];
            saQuery[0, 0] = m_sIndex;
            saQuery[0, 1] = sQuery;
            saQuery[0, 2] = null;

            hq.Initialize(saQuery, HostQuery.IndexType.eAuthHistoryBrowse, true);

            ConnexionUISchema.searchRequestQuery requestQuery = new ConnexionUISchema.searchRequestQuery();
            requestQuery.Item = hq.QueryObject;

            ConnexionUISchema.searchRequest searchRequest = new ConnexionUISchema.searchRequest();
            searchRequest.queryType = hq.Type;
            searchRequest.databaseId = m_DatabaseId;
            searchRequest.query = requestQuery;

            // The ...Specified companions are set to true so that the XML serializer writes the
            // values beside them. Without them, useGenericResponse, isBatch and isList would be
            // left out of the request.
            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.searchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = searchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;

            // The request is logged before it is sent, so it appears in the log even if the
            // connection fails.
            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);

            ConnexionUISchema.searchResponse response = null;
            // The endpoint is HostUI.m_sConnexionURI with the session id appended, so the request
            // goes to this list's own session.
            string lastConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect connexionClient = new HTTPConnect(HostUI.m_sBaseURI, lastConnexionURI, connexionRequest, m_DatabaseId,
                                                          HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
            if (connexionClient != null)
            {
                object genericResponse = null;
                // responseType goes in as the expected type and is passed by ref, because
                // GetResponse can replace it with the type actually received. The comparisons
                // below depend on that updated value.
                Type responseType = typeof(ConnexionUISchema.searchResponse);
                // If GetResponse returns false, response stays null and status stays
                // UNKNOWNRESPONSESTATUS, with no error text added.
                if (connexionClient.GetResponse(ref responseType, out genericResponse))
                {
                    HostUI.LogTransactionResponse(genericResponse, responseType);

                    if (responseType == typeof(ConnexionUISchema.searchResponse))
                    {
                        response = (ConnexionUISchema.searchResponse)genericResponse;
                    }
                    else if (responseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)genericResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // ProcessSearchResponse fills every ref output and its status is returned.
                    // Both boolean arguments are passed as false.
                    status = HostUI.ProcessSearchResponse(response, m_sSessionID, m_DatabaseId, false, false, ref nHits, ref hitList, ref record, ref nHoldings, 
                                                          ref bHeld, ref bLocalHoldings, ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref loadedComponentPostings);
                }

                // The client is closed only after the response has been fully processed.
                connexionClient.Close();
            }
            return status;
        }
    }

    #endregion  OnlineAuthHistoryBrowseList

    #region OnlineZENDATRAGroupList

    /// <summary>
    /// ZENDATRA group list. Each row is a bib format, a publication date range, a record count and
    /// a starting record. GetItem opens one group as a new brief hit list.
    /// </summary>
    public class OnlineZENDATRAGroupList : HitList
    {
        /// <summary>
        /// Keeps the host's list id and total size. GetItem sends the id with every fetch and may
        /// replace it with the id the host returns.
        /// </summary>
        public OnlineZENDATRAGroupList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
        {
            m_Type = ListType.onlineBibZENDATRAGroupList;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sId = sListId;
            m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
        }

        public override void AddItem(object elementIn)
        {
            System.Collections.Specialized.StringCollection scList = new System.Collections.Specialized.StringCollection();
            ConnexionUISchema.groupList group = (ConnexionUISchema.groupList)elementIn;

            // bibFormat is an enum, so it is turned into its name with ToString before being
            // stored as text.
            scList.Add(GetElementData(group.bibFormat.ToString()));
            scList.Add(GetElementData(group.publicationDateRange));
            scList.Add(GetElementData(group.recordCount));
            scList.Add(GetElementData(group.recordStart));

            Data.Add(scList);
        }

        /// <summary>
        /// Fetches group number nRecOffset from the stored hit list as a briefList record type. The
        /// returned hitList is the result page for that group. bFetchedFromHost is set to true at
        /// the end whatever the outcome, even when no client was created.
        /// </summary>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            bMasterRecordLocked = false;
            dtMasterLockExpireDate = DateTime.MinValue;

            nHits = 0;
            hitList = null;
            record = null;
            nHoldings = 0;
            bHeld = false;
            bLocalHoldings = false;
            bLocalHoldings = false;
            sDateReplaced = null;
            sCheckSum = null;
            sEditSessionID = null;
            scErrList = new System.Collections.Specialized.StringCollection();

            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            ConnexionUISchema.fetchRequest fetchRequest = new ConnexionUISchema.fetchRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.hitListID = m_sId;
            // The offset is sent as groupNumber, not as fetchNumber, so the host returns the
            // records of that group and not a single record.
            fetchRequest.groupNumber = nRecOffset.ToString();
            fetchRequest.fetchRecordTypeSpecified = true;
            fetchRequest.fetchRecordType = ConnexionUISchema.fetchRecordType.briefList;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = fetchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;

            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);

            ConnexionUISchema.searchResponse response = null;
            string lastConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect connexionClient = new HTTPConnect(HostUI.m_sBaseURI, lastConnexionURI, connexionRequest, m_DatabaseId,
                                                          HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
            if (connexionClient != null)
            {
                object genericResponse = null;
                Type responseType = typeof(ConnexionUISchema.searchResponse);
                if (connexionClient.GetResponse(ref responseType, out genericResponse))
                {
                    HostUI.LogTransactionResponse(genericResponse, responseType);

                    if (responseType == typeof(ConnexionUISchema.searchResponse))
                    {
                        response = (ConnexionUISchema.searchResponse)genericResponse;
                    }
                    else if (responseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        // As in the other lists, a BadResponse gives SYSTEMERROR together with the
                        // host's diagnostic text.
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)genericResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    status = HostUI.ProcessSearchResponse(response, m_sSessionID, m_DatabaseId, false, false, ref nHits, ref hitList, ref record, ref nHoldings, 
                                                          ref bHeld, ref bLocalHoldings, ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref loadedComponentPostings);
                }

                // A ZENDATRA HitList will return a hitListID in the search response. Store that and all further operations will use that HitListID.
                if (response != null && response.findData != null && response.findData.hitListID != null)
                {
                    // From here on m_sId holds the new id, so the next GetItem on this group list
                    // sends the replacement id.
                    m_sId = response.findData.hitListID.ToString();
                }

                if (hitList != null)
                {
                    // Marks the new list as coming from a group. The brief list's paging copies
                    // this flag, and OffsetWithinGroups, onto every page after it.
                    hitList.IsFromGroupList = true;
                }

                connexionClient.Close();
            }
            bFetchedFromHost = true;
            return status;
        }
    }

    #endregion OnlineZENDATRAGroupList

    #region OnlineZENDATRABriefList

    /// <summary>
    /// ZENDATRA brief list whose entries are ZENDATRABriefTruncListEntry objects. Each entry holds
    /// a relative record number, a matching tag path and a mini record converted to the CDF type.
    /// When m_bIsMiniRecords is set, GetItem always goes to the host; otherwise it can reuse a
    /// cached record.
    /// </summary>
    public class OnlineZENDATRABriefList : HitList
    {
        private bool m_bIsMiniRecords;

        /// <summary>
        /// Starts at zero. The code here only stores it and copies it onto the pages that PageDown
        /// and PageUp return, when the list came from a group.
        /// </summary>
        private int m_nOffsetWithinGroups = 0;
        public int OffsetWithinGroups
        {
            get { return m_nOffsetWithinGroups; }
            set { m_nOffsetWithinGroups = value; }
        }
        public bool IsMiniRecords
        {
            get { return m_bIsMiniRecords; }
        }
        /// <summary>
        /// Held for callers only; nothing in this class reads it.
        /// </summary>
        private WCMiniRecListView m_eCurrentView;
        public WCMiniRecListView CurrentView
        {
            get { return m_eCurrentView; }
            set { m_eCurrentView = value; }
        }
        /// <summary>
        /// Keeps the list id, the total size and the original query, as the group list does, plus
        /// the mini-record flag. That flag decides which branch GetItem takes and is passed to
        /// every entry.
        /// </summary>
        public OnlineZENDATRABriefList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery, bool bIsMiniRecords)
        {
            m_Type = ListType.onlineBibZENDATRABriefList;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sId = sListId;
            m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
            m_bIsMiniRecords = bIsMiniRecords;
        }

        /// <summary>
        /// Converts the XMLMiniRecord in place with ConvertRecordToCDFType, always using the
        /// zendatra database id. If the conversion fails, the entry gets a null record, and in
        /// non-mini mode GetItem then fetches that record from the host.
        /// </summary>
        public override void AddItem(object elementIn)
        {
            ConnexionUISchema.ZENDATRABriefList briefList = (ConnexionUISchema.ZENDATRABriefList)elementIn;
            object miniRecord = briefList.XMLMiniRecord;
            if (!HTTPConnect.ConvertRecordToCDFType(ConnexionUISchema.databaseId.zendatra, ref miniRecord))
            {
                miniRecord = null;
            }
            ZENDATRABriefTruncListEntry newListItem =
                new ZENDATRABriefTruncListEntry(GetElementData(briefList.relativeRecordNumber), GetElementData(briefList.matchingTagpath), miniRecord, m_bIsMiniRecords);

            m_Data.Add(newListItem);
        }

        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            // FetchNextResultSet gets this list itself and returns the adjacent page as a new
            // hitList.
            ConnexionUISchema.statusCode tempStat = HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList, out loadedComponentPostings);
            if (hitList != null)
            {
                // Each new page inherits the group flag and the offset within groups. The cast
                // relies on FetchNextResultSet returning an OnlineZENDATRABriefList for a group-derived
                // list.
                hitList.m_bIsFromGroupList = m_bIsFromGroupList;
                if (m_bIsFromGroupList)
                {
                    ((OnlineZENDATRABriefList)hitList).OffsetWithinGroups = OffsetWithinGroups;
                }
            }
            return tempStat;
        }

        /// <summary>
        /// Mirror of PageDown that uses the previous direction, with the same copying of the group
        /// flag and offset onto the returned page.
        /// </summary>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            ConnexionUISchema.statusCode tempStat = HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList, out loadedComponentPostings);
            if (hitList != null)
            {
                hitList.m_bIsFromGroupList = m_bIsFromGroupList;
                if (m_bIsFromGroupList)
                {
                    ((OnlineZENDATRABriefList)hitList).OffsetWithinGroups = OffsetWithinGroups;
                }
            }
            return tempStat;
        }

        /// <summary>
        /// nHitListIndex is zero-based, unlike GetItem's one-based offset. An index outside the
        /// list is ignored without an error.
        /// </summary>
        public void InvalidateRecordInList(int nHitListIndex)
        {
            if (nHitListIndex >= 0 && nHitListIndex < m_Data.Count)
            {
                // Make sure we refetch this record next time.
                ((ZENDATRABriefTruncListEntry)m_Data[nHitListIndex]).InvalidateRecord();
            }
        }

        /// <summary>
        /// Returns one record by its one-based offset. In non-mini mode, a cached record whose
        /// Admin has a ReplacedDate, on an entry not flagged FetchFromHost, is returned as SUCCESS
        /// with nHits 1 and no request. Every other case fetches the full record. A final check
        /// then rejects a missing or empty record.
        /// </summary>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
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
            scErrList = new System.Collections.Specialized.StringCollection();
            bFetchedFromHost = false;

            if (!m_bIsMiniRecords)
            {
                // Offsets past the loaded entries skip the cache and go straight to the host. For
                // example, with 10 entries, offset 12 is fetched, while offset 3 reads m_Data[2].
                if (nRecOffset <= m_Data.Count)
                {
                    ZENDATRABriefTruncListEntry briefListRecord = (ZENDATRABriefTruncListEntry)m_Data[nRecOffset - 1];
                    record = briefListRecord.CDFRecord;

                    // See if this the record has been replaced
                    // We dont want to fetch the record because we detected replacedDate
                    // So instead, we piggyback the replaced date for our hitlist so that we can check,
                    // what it is upon receipt of the record and show an error then.
                    if (record != null && !briefListRecord.FetchFromHost && ((ConnexionUISchema.CDFRecType)record).Admin != null && ((ConnexionUISchema.CDFRecType)record).Admin.ReplacedDate != null)
                    {
                        // Record is already loaded - no need ti refetch
                        nHits = 1;
                        sDateReplaced = ((ConnexionUISchema.CDFRecType)record).Admin.ReplacedDate;
                        status = ConnexionUISchema.statusCode.SUCCESS;
                    }
                }
            }

            // The host is called in mini mode, or when the cache branch did not set a status.
            if (m_bIsMiniRecords || status == ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS)
            {
                ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

                ConnexionUISchema.fetchRequest fetchRequest = new ConnexionUISchema.fetchRequest();
                fetchRequest.databaseId = m_DatabaseId;
                fetchRequest.hitListID = m_sId;
                fetchRequest.fetchRecordTypeSpecified = true;
                // fullRecord is requested here, while the group list asks for briefList, so the
                // caller gets the complete record.
                fetchRequest.fetchRecordType = ConnexionUISchema.fetchRecordType.fullRecord;
                // fetchNumber is the one-based offset itself, sent with the stored hit list id.
                fetchRequest.fetchNumber = nRecOffset.ToString();

                ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
                connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
                connexionRequest.useGenericResponse = true;
                connexionRequest.useGenericResponseSpecified = true;
                connexionRequest.Item = fetchRequest;
                connexionRequest.isBatch = HostUI.BatchMode;
                connexionRequest.isBatchSpecified = true;
                connexionRequest.isList = HostUI.ListMode;
                connexionRequest.isListSpecified = true;

                HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);

                ConnexionUISchema.searchResponse response = null;
                string lastConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
                HTTPConnect connexionClient = new HTTPConnect(HostUI.m_sBaseURI, lastConnexionURI, connexionRequest, m_DatabaseId,
                                                              HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
                if (connexionClient != null)
                {
                    object genericResponse = null;
                    Type responseType = typeof(ConnexionUISchema.searchResponse);
                    if (connexionClient.GetResponse(ref responseType, out genericResponse))
                    {
                        HostUI.LogTransactionResponse(genericResponse, responseType);

                        if (responseType == typeof(ConnexionUISchema.searchResponse))
                        {
                            response = (ConnexionUISchema.searchResponse)genericResponse;
                        }
                        else if (responseType == typeof(ConnexionUISchema.BadResponse))
                        {
                            status = ConnexionUISchema.statusCode.SYSTEMERROR;
                            scErrList.Add(((ConnexionUISchema.BadResponse)genericResponse).diagnosticMessage);
                        }
                    }
                    if (response != null)
                    {
                        status = HostUI.ProcessSearchResponse(response, m_sSessionID, m_DatabaseId, false, false, ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld,
                                                              ref bLocalHoldings, ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref loadedComponentPostings);
                    }

                    connexionClient.Close();
                }
                // Set only on the host path. A record served from the cache leaves it false.
                bFetchedFromHost = true;
            }

            // Do not allow corrupted records in the hitlist to be queued for edit etc.
            // Make sure the record is non NULL and all the elements are non-empty.
            if (record == null ||
                ((ConnexionUISchema.CDFRecType)record).Items == null ||
                ((ConnexionUISchema.CDFRecType)record).Items1 == null ||
                ((ConnexionUISchema.CDFRecType)record).Items1ElementName == null ||
                ((ConnexionUISchema.CDFRecType)record).ItemsElementName == null ||
                ((ConnexionUISchema.CDFRecType)record).Items.GetLength(0) == 0 ||
                ((ConnexionUISchema.CDFRecType)record).Items1.GetLength(0) == 0)
            {
                // Replaces any earlier status, including SUCCESS from the cache or from
                // ProcessSearchResponse. For example, a fetched record whose Items1 array has
                // length 0 is returned as SYSTEMERROR. The checks cast to CDFRecType, so a record
                // of any other type throws instead.
                status = ConnexionUISchema.statusCode.SYSTEMERROR;
            }

            return status;
        }
    }

    #endregion

    #region OnlineZENDATRABrowseList

    /// <summary>
    /// ZENDATRA browse list. Each row holds a term, a term id and a term count. Unlike the
    /// authority-history browse list, paging resends the stored query and index unchanged.
    /// </summary>
    public class OnlineZENDATRABrowseList : HitList
    {
        /// <summary>
        /// Stores the query and index that every PageDown and PageUp sends; no list id is kept.
        /// </summary>
        public OnlineZENDATRABrowseList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, string sQuery, string sIndex)
        {
            m_Type = ListType.onlineBibZENDATRAScanList;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sQuery = sQuery;
            m_sIndex = sIndex;
            m_sId = null;
        }

        public override void AddItem(object elementIn)
        {
            System.Collections.Specialized.StringCollection scList = new System.Collections.Specialized.StringCollection();
            ConnexionUISchema.browseResponseBrowseTermList browseTermList = (ConnexionUISchema.browseResponseBrowseTermList)elementIn;

            scList.Add(GetElementData(browseTermList.browseTerm));
            scList.Add(GetElementData(browseTermList.browseTermId));
            scList.Add(GetElementData(browseTermList.termCount));

            Data.Add(scList);
        }

        /// <summary>
        /// Calls HostUI.Browse with the stored query and the next direction. m_sQuery is never
        /// updated here, so each call sends the same start term.
        /// </summary>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;

            return HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList);
        }

        /// <summary>
        /// Same as PageDown, but with the previous direction.
        /// </summary>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;

            return HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList);
        }

        /// <summary>
        /// Sends a browseFindRequest whose browseTermId is the offset turned into a string. No hit
        /// list id is sent and no stored row is read. The search response is then processed like
        /// the other lists' responses.
        /// </summary>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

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
            scErrList = new System.Collections.Specialized.StringCollection();
            bFetchedFromHost = true;

            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            ConnexionUISchema.browseFindRequest fetchRequest = new ConnexionUISchema.browseFindRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.browseTermId = nRecOffset.ToString();

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.browseFindRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = fetchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;

            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);

            ConnexionUISchema.searchResponse response = null;
            string lastConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect connexionClient = new HTTPConnect(HostUI.m_sBaseURI, lastConnexionURI, connexionRequest, m_DatabaseId,
                                                          HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
            if (connexionClient != null)
            {
                object genericResponse = null;
                Type responseType = typeof(ConnexionUISchema.searchResponse);
                if (connexionClient.GetResponse(ref responseType, out genericResponse))
                {
                    HostUI.LogTransactionResponse(genericResponse, responseType);

                    if (responseType == typeof(ConnexionUISchema.searchResponse))
                    {
                        response = (ConnexionUISchema.searchResponse)genericResponse;
                    }
                    else if (responseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        // A BadResponse gives SYSTEMERROR and adds its diagnostic text; a failed
                        // GetResponse leaves UNKNOWNRESPONSESTATUS.
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)genericResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    status = HostUI.ProcessSearchResponse(response, m_sSessionID, m_DatabaseId, false, false, ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld,
                                                          ref bLocalHoldings, ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref loadedComponentPostings);
                }

                connexionClient.Close();
            }
            return status;
        }
    }

    #endregion OnlineZENDATRABrowseList

    #region OnlineZENDATRASaveFileList

    /// <summary>
    /// ZENDATRA save-file list. Every row has exactly 14 text columns: six item fields, workflow
    /// status, source status, five action-status slots and myStatus. Paging goes through
    /// FetchNextResultSet, and GetItem also reports the master-record lock state.
    /// </summary>
    public class OnlineZENDATRASaveFileList : HitList
    {
        private const int m_nActionStatusNum = 6;
        /// <summary>
        /// The number of action-status columns written for each row, whatever length the host's
        /// array has.
        /// </summary>
        private const int m_nZENDATRAActionStatusNum = 5;

        /// <summary>
        /// Keeps the list id, total size and original query; GetItem sends the list id with every
        /// fetch.
        /// </summary>
        public OnlineZENDATRASaveFileList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
        {
            m_Type = ListType.onlineBibZENDATRASaveList;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sId = sListId;
            m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
        }

        public override void AddItem(object elementIn)
        {
            System.Collections.Specialized.StringCollection scList = new System.Collections.Specialized.StringCollection();
            ConnexionUISchema.HPBSAVEBriefList item = (ConnexionUISchema.HPBSAVEBriefList)elementIn;
            scList.Add(GetElementData(item.relativeRecordNumber));
            scList.Add(GetElementData(item.slotNumber));
            scList.Add(GetElementData(item.Creator));
            scList.Add(GetElementData(item.title));
            scList.Add(GetElementData(item.modifiedDate));
            scList.Add(GetElementData(item.expirationDays));

            // An unspecified enum is written as a single space, so that later columns keep their
            // fixed positions.
            if (item.workflowStatusSpecified)
            {
                scList.Add(GetElementData(item.workflowStatus.ToString()));
            }
            else
            {
                scList.Add(" ");
            }

            if (item.sourceStatusSpecified)
            {
                scList.Add(GetElementData(item.sourceStatus.ToString()));
            }
            else
            {
                scList.Add(" ");
            }

            // Pads or cuts the action statuses to exactly five columns. An array of length 3 gives
            // 3 values and 2 spaces. Length 7 gives only the first 5. A null array gives 5 spaces.
            if (item.actionStatus != null)
            {
                int nActionStatusListSize = item.actionStatus.Length;
                if (nActionStatusListSize >= m_nZENDATRAActionStatusNum)
                {
                    for (int i = 0; i < m_nZENDATRAActionStatusNum; i++)
                    {
                        scList.Add(GetElementData(item.actionStatus[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < nActionStatusListSize; i++)
                    {
                        scList.Add(GetElementData(item.actionStatus[i]));
                    }
                    for (int i = 0; i < m_nZENDATRAActionStatusNum - nActionStatusListSize; i++)
                    {
                        scList.Add(" ");
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_nZENDATRAActionStatusNum; i++)
                {
                    scList.Add(" ");
                }
            }

            // myStatus is always the last column, at position 13, because of the padding above.
            scList.Add(GetElementData(item.myStatus));

            Data.Add(scList);
        }

        /// <summary>
        /// Delegates straight to FetchNextResultSet. Unlike the brief list, it copies no group flag
        /// or offset onto the new page.
        /// </summary>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            return HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList, out loadedComponentPostings);
        }

        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out System.Collections.Specialized.StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            return HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList, out loadedComponentPostings);
        }

        /// <summary>
        /// Fetches record nRecOffset from the stored hit list without setting a fetch record type.
        /// It then copies the master-record lock flag and lock expiry from the response.
        /// </summary>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record, out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, out System.Collections.Specialized.StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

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
            scErrList = new System.Collections.Specialized.StringCollection();
            bFetchedFromHost = true;

            ConnexionUISchema.componentPostings[] loadedComponentPostings = null;

            ConnexionUISchema.fetchRequest fetchRequest = new ConnexionUISchema.fetchRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.hitListID = m_sId;
            // The one-based offset is sent as fetchNumber together with the list id.
            fetchRequest.fetchNumber = nRecOffset.ToString();

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = fetchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;

            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);

            ConnexionUISchema.searchResponse response = null;
            string lastConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect connexionClient = new HTTPConnect(HostUI.m_sBaseURI, lastConnexionURI, connexionRequest, m_DatabaseId,
                                                          HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
            if (connexionClient != null)
            {
                object genericResponse = null;
                Type responseType = typeof(ConnexionUISchema.searchResponse);
                if (connexionClient.GetResponse(ref responseType, out genericResponse))
                {
                    HostUI.LogTransactionResponse(genericResponse, responseType);

                    if (responseType == typeof(ConnexionUISchema.searchResponse))
                    {
                        response = (ConnexionUISchema.searchResponse)genericResponse;
                    }
                    else if (responseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)genericResponse).diagnosticMessage);
                    }
                }

                if (response != null)
                {
                    status = HostUI.ProcessSearchResponse(response, m_sSessionID, m_DatabaseId, false, false, ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld,
                                                          ref bLocalHoldings, ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref loadedComponentPostings);

                    // The lock values are read from findData after processing, and only when their
                    // Specified flags are set. Otherwise they keep their defaults, false and
                    // DateTime.MinValue.
                    if (response.findData.isMasterRecordLockedSpecified)
                    {
                        bMasterRecordLocked = response.findData.isMasterRecordLocked;
                    }

                    if (response.findData.masterRecordLockExpireDateSpecified)
                    {
                        dtMasterLockExpireDate = response.findData.masterRecordLockExpireDate;
                    }
                }

                connexionClient.Close();
            }
            return status;
        }
    }

    #endregion OnlineZENDATRASaveFileList
}
