using System;
using System.Collections.Specialized;
using System.Web.Services;
using ConnexionUISchema;
using UtilityLib;

namespace DataLib
{
    /// <summary>
    /// This class represents the hit list of results from a Connexion find request. 
    /// </summary> 
    /// 
    public class OnlineWCGlimirRecList : HitList
    {
        //Data 
        private bool m_bIsMiniRecords = false;
        /// <summary>
        /// The position within the current group. It is copied to every page fetched with PageDown
        /// or PageUp while the list came from a group.
        /// </summary>
        private int m_nOffsetWithinGroups = 0;
        private WCMiniRecListView m_eCurrentView;

        public int OffsetWithinGroups
        {
            get { return m_nOffsetWithinGroups; }
            set { m_nOffsetWithinGroups = value; }
        }

        public bool IsMiniRecords
        { 
            get {return m_bIsMiniRecords;}
        }

        public WCMiniRecListView CurrentView
        {
            get { return m_eCurrentView; }
            set { m_eCurrentView = value; }
        }

		/////////////////////////////////////////////////////////////////
		// Constructor 
		//
		// Parameters:
		//		sSessionID = Web Connex session ID
		//		nDatabaseId       = DATABASEID
		//		lListSize         = LISTSIZE
		//		sListId           = LISTID
		//		sOriginalQuery    = ORIGINALQUERY
		//		bIsMiniRecords    = a flag to indicate if the list holds mini records
		//
		// Returns: None.
		// See also: HitList
		//////////////////////////////////////////////////////////////// 
        public OnlineWCGlimirRecList(string   sSessionID,
                                     databaseId nDatabaseId,
                                     long     lListSize,
                                     string   sListId,
                                     string   sOriginalQuery, 
                                     bool bIsMiniRecords)
		{
			// The list type identifies this as a grouped brief list for code that handles hit
			// lists in general.
			this.m_Type = ListType.onlineBibOlucGLIMIRBrief;

			this.m_sSessionID      = sSessionID;
			this.m_DatabaseId      = nDatabaseId;
            // The database type is derived from the ID once, here, so it matches m_DatabaseId from
            // the start.
            this.m_DbType = Db.GetDbType(this.m_DatabaseId);
			this.m_sId             = sListId;
			this.m_lDataSetSize    = lListSize;
			this.m_sOriginalQuery  = sOriginalQuery;
            // Mini records never count as complete. GetItem always goes to the host when this is
            // true, even for a cached entry.
            this.m_bIsMiniRecords = bIsMiniRecords;
		}

        /////////////////////////////////////////////////////////////////
        /// <summary>  
        /// Adds an item to the internal hit list data structure. 
        /// </summary>  
        /// <param name="elementIn">  
        /// An object representing the OLUC Brief record. <br/>
        /// </param>  
        /// <returns> 
        /// None. 
        /// </returns> 
        /// <remarks>
        /// This method can take the data from the OLUCBriefList object and bring it back to this generic
        /// Hit list.<br />  
        /// </remarks>  
        public override void AddItem(object elementIn)
        {
            int nManifestationCount = 1;
            UtilityLib.OLUCGlimirBriefTruncListEntry oLUCGlimirRecListEntry;
            ConnexionUISchema.OLUCBriefList relbrieflist = (ConnexionUISchema.OLUCBriefList)elementIn;

            object osXMLMiniRecord = relbrieflist.XMLMiniRecord;
            //convert to CDFRecType
            if (!HTTPConnect.ConvertRecordToCDFType(ConnexionUISchema.databaseId.oluc, ref osXMLMiniRecord))
            {
                // A failed conversion still adds an entry, but with no record. GetItem later
                // treats that entry as needing a host fetch.
                osXMLMiniRecord = null;
            }
            else if (osXMLMiniRecord != null &&
                     ((CDFRecType)osXMLMiniRecord).Admin != null &&
                     ((CDFRecType)osXMLMiniRecord).Admin.SaveFile != null &&
                     ((CDFRecType)osXMLMiniRecord).Admin.SaveFile.GlimirManifestationCount != null)
            {
                // GlimirManifestationCount is parsed without a numeric check, so a non-numeric
                // value throws here. GetItem checks with IsNumeric first. Without the field, the
                // count stays at 1, meaning a single edition.
                nManifestationCount = int.Parse(((CDFRecType)osXMLMiniRecord).Admin.SaveFile.GlimirManifestationCount);
            }

            oLUCGlimirRecListEntry = new UtilityLib.OLUCGlimirBriefTruncListEntry(GetElementData(relbrieflist.relativeRecordNumber),
                                                                                  GetElementData(relbrieflist.matchingTagpath),
                                                                                  osXMLMiniRecord,
                                                                                  m_bIsMiniRecords,
                                                                                  nManifestationCount);
            m_Data.Add(oLUCGlimirRecListEntry);
        }

        /////////////////////////////////////////////////////////////////
        /// <summary>  
        /// Obtains the next block of records. 
        /// </summary>  
        /// <param name="hitList">  
        /// (Output) The new HitList after successfully retrieving the new set of records. <br/>
        /// </param>  
        /// <param name="nHits">  
        /// (Output) The total number of hits in the list. <br/>
        /// </param> 
        /// <param name="scErrList">  
        /// (Output) An array of strings containing error messages if any. Always starts with an element 
        /// that contains either "0" for failure or "1" for success. 
        /// </param>
        /// <returns> 
        /// A ConnexionUISchema.statusCode value indicating if the operation was successful, had error 
        /// or not sure what happened.
        /// </returns> 
        /// <remarks>
        /// This hit list is from a WC Glimir query, so call the WC parent method for better performance  <br />  
        /// </remarks>  
        public override ConnexionUISchema.statusCode PageDown
                (out int         nHits, 
                 out HitList     hitList,
                 out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] arrPostings = null;

            ConnexionUISchema.statusCode theStatus = HostUI.FetchNextResultSet
                                                    (this, direction.next, out nHits, out hitList, 
                                                     out scErrList, out arrPostings);
            // A failed fetch leaves hitList null, so only a new page inherits the group settings.
            // The cast assumes FetchNextResultSet returns this same list type when the flag is
            // set.
            if (hitList != null)
            {
                hitList.m_bIsFromGroupList = m_bIsFromGroupList;
                if (m_bIsFromGroupList)
                {
                    ((OnlineWCGlimirRecList)hitList).OffsetWithinGroups = OffsetWithinGroups;
                }
            }
            
            return theStatus;
        }

        /////////////////////////////////////////////////////////////////
        /// <summary>  
        /// Obtains the previous block of records. 
        /// </summary>  
        /// <param name="hitList">  
        /// (Output) The new HitList after successfully retrieving the new set of records. <br/>
        /// </param>  
        /// <param name="nHits">  
        /// (Output) The total number of hits in the list. <br/>
        /// </param> 
        /// <param name="scErrList">  
        /// (Output) An array of strings containing error messages if any. Always starts with an element 
        /// that contains either "0" for failure or "1" for success. 
        /// </param>
        /// <returns> 
        /// A ConnexionUISchema.statusCode value indicating if the operation was successful, had error 
        /// or not sure what happened.
        /// </returns> 
        /// <remarks>
        /// This hit list is from a WC Glimir query, so call the WC parent method for better performance  <br />  
        /// </remarks> 
        public override ConnexionUISchema.statusCode PageUp
                (out int nHits, out HitList hitList,
                 out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] arrPostings = null;

            ConnexionUISchema.statusCode theStatus = HostUI.FetchNextResultSet
                                                    (this, direction.previous, out nHits, out hitList, 
                                                     out scErrList, out arrPostings);
            // Same as in PageDown: the group flag and the offset within groups are carried to the
            // previous page.
            if (hitList != null)
            {
                hitList.m_bIsFromGroupList = m_bIsFromGroupList;
                if (m_bIsFromGroupList)
                {
                    ((OnlineWCGlimirRecList)hitList).OffsetWithinGroups = OffsetWithinGroups;
                }
            }
            
            return theStatus;
        }

        /////////////////////////////////////////////////////////////////
        //
        // Invalidate record at index position
        // 
        // Parameters:
        // (i) nHitListIndex = the list view index of the record (0 base)
        //
        // Returns: None.
        // 
        public void InvalidateRecordInList(int nHitListIndex)
        {
            // The index is 0-based. Values out of range are ignored without an error.
            if (nHitListIndex >= 0 && nHitListIndex < this.m_Data.Count)
            {
                ((UtilityLib.OLUCGlimirBriefTruncListEntry)this.m_Data[nHitListIndex]).InvalidateRecord();
            }
        }

        /////////////////////////////////////////////////////////////////
        //
        // This method gets the item from the current hit list. 
        // 
        // Parameters:
        // (i) nRecOffset = the record offset (1 base)
        // (o) nHits = the number of records
        // (o) hitList = the new hit list
        // (o) record = the record
        // (o) nHoldings = the number of holdings
        // (o) bHeld = a flag to indicate if bib is on held shelf 
        // (o) bLocalHoldings = a flag to indicate if this record was exported using local holdings flag
        // (o) sDateReplaced = the date the record was replaced on the database
        // (o) sCheckSum = the physical checksum of the record
        // (o) bMasterRecordLocked = a flag to indicate if the master record is locked for edit or not
        // (o) dtMasterLockExpireDate = date of master lock expiration, DateTime.MinValue indicates the caller does not own the lock
        // (o) sEditSessionID = the edit session ID
        // (o) scErrList = the array of error msgs, if any
        // (o) bFetchedFromHost = a flag to indicate if record was fetched from host or was in the list already
        //    
        // Returns:
        // status of the operation
        /////////////////////////////////////////////////////////////////
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset,
                                  out int nHits,
                                  out HitList hitList,
                                  out object record,
                                  out int nHoldings,
                                  out bool bHeld,
                                  out bool bLocalHoldings,
                                  out string sDateReplaced,
                                  out string sCheckSum,
                                  out bool bMasterRecordLocked,
                                  out DateTime dtMasterLockExpireDate,
                                  out string sEditSessionID,
                                  out StringCollection scErrList,
                                  out bool bFetchedFromHost)
        {
            UtilityLib.Utility.StartLogEvent("OnlineWCGlimirRecList.GetItem() from WC GLIMIR Brief/Truncated List");
            ConnexionUISchema.statusCode sStatus = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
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
            string sManifestationID = null;
            int    nManifestationCount = 0;

            OLUCGlimirBriefTruncListEntry oluc_entry = null;

            ////////////////////
            //  Get the record from the list
            ////////////////////
            if (nRecOffset <= this.m_Data.Count)
            {
                oluc_entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)(this.m_Data[nRecOffset - 1]);
                record = oluc_entry.CDFRecord;
                if (record != null && ((CDFRecType)record).Admin != null && ((CDFRecType)record).Admin.SaveFile != null)
                {
                    sManifestationID = ((CDFRecType)record).Admin.SaveFile.GlimirManifestationId;
                    string sCount = ((CDFRecType)record).Admin.SaveFile.GlimirManifestationCount;
                    if (sCount != null && Utility.IsNumeric(sCount))
                    {
                        nManifestationCount = int.Parse(sCount);
                    }
                }

                ///////////////////////////////
                // Determine holdings
                // Don't if we have to fetch this record from the host to get the full record
                ///////////////////////////////
                if (record != null && oluc_entry.FetchFromHost == false && 
                    ((CDFRecType)record).Admin != null && ((CDFRecType)record).Admin.SaveFile != null && 
                    ((CDFRecType)record).Admin.ReplacedDate != null)
                {
                    nHits = 1;
                    // HoldCount is parsed without a check, so a missing or non-numeric value
                    // throws. Only ReplacedDate is tested as proof that the cached record is a
                    // full one.
                    nHoldings = int.Parse(((CDFRecType)record).Admin.SaveFile.HoldCount);
                    bHeld = ((CDFRecType)record).Admin.SaveFile.HeldFlag;
                    sDateReplaced = ((CDFRecType)record).Admin.ReplacedDate;
                    sCheckSum = ((CDFRecType)record).Admin.SaveFile.RecCheckSum;
                    sStatus = ConnexionUISchema.statusCode.SUCCESS;
                    //get Local holdings flag
                    if (((CDFRecType)record).Admin.SaveFile.LHRHeldFlag == "Y") bLocalHoldings = true;
                }
            }

            // Reached for every mini-record list, even when the cached entry looked complete. Also
            // reached when the entry could not supply holdings, because the status is still
            // UNKNOWNRESPONSESTATUS. That happens when the offset is past the loaded entries, the
            // record is null, the entry is flagged FetchFromHost, or ReplacedDate is missing.
            if (m_bIsMiniRecords || sStatus == ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS)
            {
                ////////////////////////////////
                // must fetch it from the database
                ////////////////////////////////
                ConnexionUISchema.connexionRequest request = new ConnexionUISchema.connexionRequest();
                ConnexionUISchema.componentPostings[] arrPostings = null;
                // A count of 0 (missing or non-numeric) or 1 means a single record, so it is
                // fetched directly by its relative number. A larger count means a group of
                // editions. For that case a "gm:" search on the manifestation ID is sent instead,
                // and its result comes back as a new hit list.
                if (nManifestationCount <= 1)
                {
                    UtilityLib.Utility.StartLogEvent("OnlineWCGlimirRecList.GetItem() fetching from host");
                    ConnexionUISchema.fetchRequest fetch = new ConnexionUISchema.fetchRequest();
                    fetch.databaseId = this.m_DatabaseId;
                    fetch.hitListID = this.m_sId;
                    fetch.fetchRecordTypeSpecified = true;
                    fetch.fetchRecordType = fetchRecordType.fullRecord;
                    if (oluc_entry != null)
                    {
                        // The relative record number stored with the entry is preferred. The
                        // 1-based offset is only used when the offset was beyond the loaded
                        // entries.
                        fetch.fetchNumber = oluc_entry.RelativeRecNumber;
                    }
                    else
                    {
                        fetch.fetchNumber = nRecOffset.ToString();
                    }
                    fetch.isGlimirClusters = true;
                    fetch.isGlimirClustersSpecified = true;
                    // The manifestation ID is only sent when a cached record existed. Without one,
                    // sManifestationID would be null anyway.
                    if (record != null)
                    {
                        fetch.GlimirManifestationId = sManifestationID;
                    }

                    request.RequestType = ConnexionUISchema.RequestType.fetchRequest;
                    request.useGenericResponse = true;
                    request.useGenericResponseSpecified = true;
                    request.Item = fetch;
                    request.isBatch = HostUI.BatchMode;
                    request.isBatchSpecified = true;
                    request.isList = HostUI.ListMode;
                    request.isListSpecified = true;
                }
                else
                {
                    HostQuery qry = new HostQuery();
                    qry.InitializeWCCommand("gm:" + sManifestationID);

                    ConnexionUISchema.searchRequestQuery query = new ConnexionUISchema.searchRequestQuery();
                    query.Item = qry.QueryObject;
                    ConnexionUISchema.searchRequest search = new ConnexionUISchema.searchRequest();
                    search.queryType = qry.Type;
                    search.databaseId = m_DatabaseId;
                    search.query = query;
                    
                    request.RequestType = ConnexionUISchema.RequestType.searchRequest;
                    request.useGenericResponse = true;
                    request.useGenericResponseSpecified = true;
                    request.Item = search;
                    request.isBatch = HostUI.BatchMode;
                    request.isBatchSpecified = true;
                    request.isList = HostUI.ListMode;
                    request.isListSpecified = true;
                }
                HostUI.LogTransactionRequest(request, this.m_sSessionID);
                ConnexionUISchema.searchResponse response = null;

                string sConnexionURI = HostUI.m_sConnexionURI + this.m_sSessionID;
                HTTPConnect webconnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionURI, request,
                                                         this.m_DatabaseId, 
                                                         HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
                if (webconnect != null)
                {
                    object respObj = null;
                    Type t = typeof(ConnexionUISchema.searchResponse);
                    // GetResponse may change t to the type it actually parsed. Only a
                    // searchResponse or a BadResponse is handled. Any other type leaves the status
                    // as it was, which is UNKNOWNRESPONSESTATUS unless the cache set SUCCESS.
                    if (webconnect.GetResponse(ref t, out respObj))
                    {
                        HostUI.LogTransactionResponse(respObj, t);
                        if (t == typeof(ConnexionUISchema.searchResponse))
                        {
                            response = (ConnexionUISchema.searchResponse)respObj;
                        }
                        else if (t == typeof(ConnexionUISchema.BadResponse))
                        {
                            sStatus = ConnexionUISchema.statusCode.SYSTEMERROR;
                            scErrList.Add(((ConnexionUISchema.BadResponse)respObj).diagnosticMessage);
                        }
                    }
                    if (response != null)
                    {
                        // ProcessSearchResponse replaces every output, including scErrList. Any
                        // message added above is lost, but that only happens when response is
                        // null, so the two cases do not overlap.
                        sStatus = HostUI.ProcessSearchResponse(response, this.m_sSessionID,
                               this.m_DatabaseId, false, false,
                               ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings,
                               ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref arrPostings);
                    }

                    // The server may issue a new hit list ID for a direct fetch. Later fetches
                    // against this list use m_sId, so it is replaced here.
                    if (nManifestationCount <= 1 && response != null && response.findData != null && response.findData.hitListID != null)
                    {
                        m_sId = response.findData.hitListID.ToString();
                    }
                    // Marks the returned list as coming from a group. PageDown and PageUp then
                    // copy that flag and OffsetWithinGroups onto each following page.
                    if (hitList != null) hitList.IsFromGroupList = true;
                    webconnect.Close();
                }
                // Set whenever a host request was attempted, even if it failed.
                bFetchedFromHost = true;
                UtilityLib.Utility.StopLogEvent("OnlineWCGlimirRecList.GetItem() fetching from host", "");
            }

            //Do a final check here for record
            if (record == null ||
                ((CDFRecType)record).Items == null ||
                ((CDFRecType)record).Items1 == null ||
                ((CDFRecType)record).Items1ElementName == null ||
                ((CDFRecType)record).ItemsElementName == null ||
                ((CDFRecType)record).Items.GetLength(0) == 0 ||
                ((CDFRecType)record).Items1.GetLength(0) == 0)
            {
                sStatus = ConnexionUISchema.statusCode.SYSTEMERROR;
            }

            UtilityLib.Utility.StopLogEvent("OnlineWCGlimirRecList.GetItem() from WC Glimir Brief/Truncated List", "");
            return sStatus;
        }

        /////////////////////////////////////////////////////////////////
        /// <summary>  
        /// Retrieves a specific record from the database. 
        /// </summary>  
        /// <param name="nVisualIndex">  
        /// (Input) The record index (real/visual), 0 being the first record. <br/>
        /// </param>  
        /// <param name="hitList">  
        /// (Output) The new HitList after successfully retrieving the new set of records. <br/>
        /// </param>  
        /// <param name="nHits">  
        /// (Output) The total number of hits in the list. <br/>
        /// </param> 
        /// <param name="record">  
        /// (Output) The retrieved record. <br/>
        /// </param> 
        /// <param name="nHoldings">  
        /// (Output) The total number of holdings for this record. <br/>
        /// </param> 
        /// <param name="bHeld">  
        /// (Output) If the record is on hold shelf, true, false if not. <br/>
        /// </param> 
        /// <param name="sDateReplaced">  
        /// (Output) When the record was replaced. <br/>
        /// </param> 
        /// <param name="sCheckSum">  
        /// (Output) The check sum. <br/>
        /// </param> 
        /// <param name="bMasterRecordLocked">  
        /// (Output) A flag indicating if master record is locked for edit. <br/>
        /// </param> 
        /// <param name="dtMasterLockExpireDate">  
        /// (Output) The master lock expire date. <br/>
        /// </param> 
        /// <param name="bFetchedFromHost">  
        /// (Output) A flag indicating if record was fetched from host or was in the list already. <br/>
        /// </param> 
        /// <param name="scErrList">  
        /// (Output) An array of strings containing error messages if any. Always starts with an element 
        /// that contains either "0" for failure or "1" for success. 
        /// </param>
        /// <returns> 
        /// A ConnexionUISchema.statusCode value indicating if the operation was successful, had error 
        /// or not sure what happened.
        /// </returns> 
        public ConnexionUISchema.statusCode SearchItem
                (int nVisualIndex,
                 out int nHits, 
                 out HitList hitList,
                 out object record,
                 out int nHoldings,
                 out bool bHeld,
                 out bool bLocalHoldings,
                 out string sDateReplaced,
                 out string sCheckSum,
                 out bool   bMasterRecordLocked,
                 out DateTime dtMasterLockExpireDate,
                 out string sEditSessionID,
                 out StringCollection scErrList,
                 out bool bFetchedFromHost)
        {
            UtilityLib.Utility.StartLogEvent("OnlineWCGlimirRecList.SearchItem() from WC GLIMIR Brief/Truncated List");
            ConnexionUISchema.statusCode sStatus = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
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
            string sManifestationID = null;
            int    nManifestationCount = 0;

            OLUCGlimirBriefTruncListEntry oluc_entry = null;

            ////////////////////
            //  Get the record from the list
            ////////////////////
            if (nVisualIndex < this.m_Data.Count)
            {
                oluc_entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)(this.m_Data[nVisualIndex]);
                record = oluc_entry.CDFRecord;
                if (record != null && ((CDFRecType)record).Admin != null && ((CDFRecType)record).Admin.SaveFile != null)
                {
                    sManifestationID = ((CDFRecType)record).Admin.SaveFile.GlimirManifestationId;
                    string sCount = ((CDFRecType)record).Admin.SaveFile.GlimirManifestationCount;
                    if (sCount != null && Utility.IsNumeric(sCount))
                    {
                        nManifestationCount = int.Parse(sCount);
                    }
                }
            }

            ////////////////////////////////
            // must fetch it from the database
            ////////////////////////////////
            ConnexionUISchema.connexionRequest request = new ConnexionUISchema.connexionRequest();
            ConnexionUISchema.componentPostings[] arrPostings = null;
            HostQuery qry = new HostQuery();
            // SearchItem always searches by manifestation ID and never uses cached holdings. This
            // gives the list of editions within the group rather than one record.
            qry.InitializeWCCommand("gm:" + sManifestationID);

            ConnexionUISchema.searchRequestQuery query = new ConnexionUISchema.searchRequestQuery();
            query.Item = qry.QueryObject;
            ConnexionUISchema.searchRequest search = new ConnexionUISchema.searchRequest();
            search.queryType = qry.Type;
            search.databaseId = m_DatabaseId;
            search.query = query;
                    
            request.RequestType = ConnexionUISchema.RequestType.searchRequest;
            request.useGenericResponse = true;
            request.useGenericResponseSpecified = true;
            request.Item = search;
            request.isBatch = HostUI.BatchMode;
            request.isBatchSpecified = true;
            request.isList = HostUI.ListMode;
            request.isListSpecified = true;

            HostUI.LogTransactionRequest(request, this.m_sSessionID);
            ConnexionUISchema.searchResponse response = null;

            string sConnexionURI = HostUI.m_sConnexionURI + this.m_sSessionID;
            HTTPConnect webconnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionURI, request,
                                                        this.m_DatabaseId, 
                                                        HostUI.LogOnlineResponseStats, HostUI.LogOnlineResponseStatsThreshold);
            if (webconnect != null)
            {
                object respObj = null;
                Type t = typeof(ConnexionUISchema.searchResponse);
                if (webconnect.GetResponse(ref t, out respObj))
                {
                    HostUI.LogTransactionResponse(respObj, t);
                    if (t == typeof(ConnexionUISchema.searchResponse))
                    {
                        response = (ConnexionUISchema.searchResponse)respObj;
                    }
                    else if (t == typeof(ConnexionUISchema.BadResponse))
                    {
                        sStatus = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)respObj).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    sStatus = HostUI.ProcessSearchResponse(response, this.m_sSessionID,
                            this.m_DatabaseId, false, false,
                            ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings,
                            ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref arrPostings);
                }
                // Unlike GetItem, this method does not update m_sId or mark the returned list as
                // IsFromGroupList.
                webconnect.Close();
            }
            bFetchedFromHost = true;

            UtilityLib.Utility.StopLogEvent("OnlineWCGlimirRecList.SearchItem() from WC Glimir Brief/Truncated List", "");
            return sStatus;
        }
    }
}
