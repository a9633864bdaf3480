/*
 * Holds HitList subclasses that turn host responses into rows of strings in Data and fetch more
 * results on demand. Each AddItem casts one response element and appends a StringCollection whose
 * positions later code reads by index. Lists with a server list id page with
 * HostUI.FetchNextResultSet and fetch one record with a fetchRequest by position. Browse lists
 * have no server id, so they page by sending a new browse anchored on the search key in their
 * first or last row, and they open a record by searching for that key. Every single-record path
 * sends its request through HTTPConnect and passes a searchResponse to
 * HostUI.ProcessSearchResponse.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Specialized;
using System.Web;
using UtilityLib;

namespace DataLib
{
    #region OnlineBibConstantDataList
    /// <summary>
    /// This class is a list of corc3 constant data results
    /// </summary>
    public class OnlineBibConstantDataList : HitList
    {
        /// <summary>
        /// Sets up a list that the server holds: m_sId is sent later as hitListID so the host can
        /// return a record by position. lListSize is the size of the whole server result set, not
        /// the number of rows added locally through AddItem.
        /// </summary>
        public OnlineBibConstantDataList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
        {
            m_Type = ListType.onlineBibConstantData;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
        }

        public override void AddItem(Object elementIn)
        {
			StringCollection fieldList = new StringCollection();
            // The cast throws InvalidCastException for any other element type, so callers must
            // pass only brief-list elements from the matching database response.
            ConnexionUISchema.CORC3CONSTANTDATABriefList fl = (ConnexionUISchema.CORC3CONSTANTDATABriefList)elementIn;
			// Each row holds three fields in a fixed order: record number at 0, title at 1, status
			// at 2. Code that reads rows by position depends on this order.
			fieldList.Add(GetElementData(fl.relativeRecordNumber));
			fieldList.Add(GetElementData(fl.title));
			fieldList.Add(GetElementData(fl.myStatus));
			Data.Add(fieldList);
        }

        /// <summary>
        /// Fetch the next set of recs
        /// </summary>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="scErrList"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            // FetchNextResultSet also returns postings, which paging here discards; the local
            // variable exists only to receive that out argument.
            ConnexionUISchema.componentPostings[] postings = null;
            // Passing this lets the helper read the list's own session, database and list id, and
            // the next page comes back as a new hitList rather than being added to this one.
            return(HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList, out postings));
        }


        /// <summary>
        /// Fetch the previous set of recs
        /// </summary>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="scErrList"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] postings = null;
            // Same call as PageDown with the direction reversed, so the host returns the page
            // before the one this list covers.
            return(HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList, out postings));
        }

        /// <summary>
        /// Get a rec thats not locally cached
        /// </summary>
        /// <param name="nRecOffset"></param>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="record"></param>
        /// <param name="nHoldings"></param>
        /// <param name="bHeld"></param>
        /// <param name="bLocalHoldings"></param>
        /// <param name="sDateReplaced"></param>
        /// <param name="sCheckSum"></param>
        /// <param name="bMasterRecordLocked"></param>
        /// <param name="dtMasterLockExpireDate"></param>
        /// <param name="sEditSessionID"></param>
        /// <param name="scErrList"></param>
        /// <param name="bFetchedFromHost"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out Object record,
			out int nHoldings,  out bool bHeld, out bool bLocalHoldings,  out string sDateReplaced, out string sCheckSum, 
			out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, 
			out StringCollection scErrList, out bool bFetchedFromHost)
        {
            // Status stays UNKNOWNRESPONSESTATUS unless a response arrives and is parsed; a failed
            // GetResponse, or a reply of neither expected type, returns this value.
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
			bMasterRecordLocked = false; 
			dtMasterLockExpireDate = DateTime.MinValue;	// This will fill in as time unknown
            nHits = 0;
            hitList = null;
			record = null;
			nHoldings = 0;
			bHeld = false;
			bLocalHoldings = false;
			sDateReplaced = null;
			sCheckSum = null;
			sEditSessionID = null;
            // A new list is made here so that a BadResponse diagnostic can be added, and
            // ProcessSearchResponse gets a non-null list by ref to add to.
            scErrList = new StringCollection();
            // True on every path here, because this method always asks the host and never reads
            // the locally cached rows.
            bFetchedFromHost = true;
			ConnexionUISchema.componentPostings[] postings = null;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            ConnexionUISchema.fetchRequest fetchRequest = new ConnexionUISchema.fetchRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.hitListID = m_sId;
            // The offset goes to the host as a decimal string, for example 7 becomes "7", and is
            // read as a position within the server list named by hitListID.
            fetchRequest.fetchNumber = nRecOffset.ToString();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
            // Under XmlSerializer, a bool member paired with a matching Specified member is
            // written only when that flag is true, so each flag set here is what makes the value
            // appear in the request.
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = fetchRequest;
            // Batch and list mode come from HostUI's static state when the request is built, so a
            // change there affects the next request sent.
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;

                
            //LOG REQUEST
            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);             

            ConnexionUISchema.searchResponse searchResponse = null;
            // The session ID is appended to the base path, so each request reaches the host
            // session this list was created under.
            string sConnexionUri = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionUri, connexionRequest, m_DatabaseId, HostUI.LogOnlineResponseStats,
                                                        HostUI.LogOnlineResponseStatsThreshold);
            if (httpConnect != null)
            {
                Object responseObj = null;
                // The expected type goes in by ref; GetResponse can replace it with the type it
                // actually deserialized, such as BadResponse, which the branches below compare
                // against.
                Type returnType = typeof(ConnexionUISchema.searchResponse);
                // When GetResponse returns false, nothing is logged, no error text is added, and
                // status keeps its initial value; the connection is still closed below.
                if (httpConnect.GetResponse(ref returnType, out responseObj))
                {
                    //LOG RESPONSE
                    HostUI.LogTransactionResponse(responseObj, returnType);
                    if (returnType == typeof(ConnexionUISchema.searchResponse))
                        searchResponse = (ConnexionUISchema.searchResponse)responseObj;
                    else if (returnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        // A BadResponse becomes SYSTEMERROR, and its diagnostic message becomes
                        // the only entry in scErrList.
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObj).diagnosticMessage);
                    }
                }
                // ProcessSearchResponse sets status and fills the out values through ref,
                // replacing the defaults assigned at the top of the method.
                if (searchResponse != null)
                {
					status = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, 
						ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, 
	     				ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref postings);
                }
                // Close runs whether or not a usable response arrived, because it sits after both
                // response checks.
                httpConnect.Close();
            }
            return (status);
        }

    }
    #endregion OnlineBibConstantDataList

    #region OnlineAuthBrowseList

    /// <summary>
    /// This class is for a list of auth browse results
	///			It is different from other browse types as you can drill downs on the results!
    /// </summary>
    public class OnlineAuthBrowseList : HitList
    {
        /// <summary>
        /// Number of terms asked for in each expanded browse request; BrowseExpanded sends it as
        /// the string "50".
        /// </summary>
        private int m_nBrowseNumTerms = 50;

        /// <summary>
        /// m_sQuery starts as the query that built this page and is overwritten each time PageUp or
        /// PageDown picks a new anchor term.
        /// </summary>
        public OnlineAuthBrowseList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, string sQuery, string sIndex)
        {
            m_Type = ListType.onlineAuthRootScan;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sQuery = sQuery;
            m_sIndex = sIndex;
			// With no server id, GetItem cannot fetch by position and runs a search on the row's
			// search key instead.
			m_sId = null;	// This is not a server list
        }

		/// <summary>
		/// Add a local hit item
		/// </summary>
		/// <param name="elementIn"></param>
        public override void AddItem(Object elementIn)
        {
            StringCollection fieldList = new StringCollection();
            // Each row holds term at 0, term id at 1, term count at 2 and search key at 3. PageUp,
            // PageDown, GetItem and BrowseExpanded all read position 3.
            ConnexionUISchema.browseResponseBrowseTermList bt = (ConnexionUISchema.browseResponseBrowseTermList)elementIn;
            fieldList.Add(GetElementData(bt.browseTerm));
            fieldList.Add(GetElementData(bt.browseTermId));
            fieldList.Add(GetElementData(bt.termCount));
			fieldList.Add(GetElementData(bt.browseTermSearchKey));
            Data.Add(fieldList);
        }

		/// <summary>
		/// Get next page of browse list
		/// </summary>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            // With an empty list, status stays UNKNOWNRESPONSESTATUS, hitList stays null and no
            // request is sent.
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            if (Count > 0)
            {
                // The next page is anchored on the last row; with 50 rows, the search key in
                // Data[49] becomes the start point of a forward browse.
                StringCollection fieldsOut = (StringCollection)Data[Count - 1];    // last element of the sub array browse strings
                if (fieldsOut != null && fieldsOut.Count > 0)
                {
					// m_sQuery is changed on this list before the browse runs, so it holds the
					// last anchor tried even if the browse fails.
					m_sQuery = fieldsOut[3];
	                // The new page comes back as a separate hitList from HostUI.Browse; this
	                // list's rows are left as they were.
	                status = HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList); 
                }
            }
            return(status);
        }


		/// <summary>
		/// Get prev page of browse list
		/// </summary>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            if (Count > 0)
            {
                // The previous page is anchored on the first row, so a backward browse starts from
                // the search key in Data[0].
                StringCollection fieldList = (StringCollection)Data[0];    // first element of the sub array browse strings
                if (fieldList != null && fieldList.Count > 0)
                {
					m_sQuery = fieldList[3];
					status = HostUI.Browse(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, true, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList); 
				}
            }
            return(status);
       }

		/// <summary>
		/// Get the rec via a search for that term on the auth root index
		/// </summary>
		/// <param name="nRecOffset"></param>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="record"></param>
		/// <param name="nHoldings"></param>
		/// <param name="bHeld"></param>
		/// <param name="bLocalHoldings"></param>
		/// <param name="sDateReplaced"></param>
		/// <param name="sCheckSum"></param>
		/// <param name="bMasterRecordLocked"></param>
		/// <param name="dtMasterLockExpireDate"></param>
		/// <param name="sEditSessionID"></param>
		/// <param name="scErrList"></param>
		/// <param name="bFetchedFromHost"></param>
		/// <returns></returns>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out Object record,
            out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum,
			out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, out string sEditSessionID, 
            out StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
			bMasterRecordLocked = false; 
			dtMasterLockExpireDate = DateTime.MinValue;	// This will fill in as time unknown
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
            scErrList = new StringCollection();
            bFetchedFromHost = true;
			ConnexionUISchema.componentPostings[] postings = null;

			// nRecOffset is 1-based here: offset 1 reads Data[0] and offset 50 reads Data[49].
			StringCollection fieldList = (StringCollection)Data[nRecOffset-1];    // This is 1 based
			string sTerm = fieldList[3];
			// A row with an empty or null search key returns UNKNOWNRESPONSESTATUS with all
			// outputs at their defaults, and nothing is sent to the host.
			if (sTerm == null || sTerm == "")
				return(status);

            // Do a search for this term
            HostQuery hostQuery = new HostQuery();
            // A single query row holds the index in column 0 and the term in column 1, with column
            // 2 left null; HostQuery turns it into the QueryObject and query type used below.
            string [,] queryFields = new string [1,3];
            queryFields[0,0] = m_sIndex;
            queryFields[0,1] = sTerm;
            queryFields[0,2] = null;
            hostQuery.Initialize(queryFields, HostQuery.IndexType.eAuthBrowse, true);
            ConnexionUISchema.searchRequestQuery searchRequestQuery = new ConnexionUISchema.searchRequestQuery();
            searchRequestQuery.Item = hostQuery.QueryObject;
            ConnexionUISchema.searchRequest searchRequest = new ConnexionUISchema.searchRequest();
            searchRequest.queryType = hostQuery.Type;
            searchRequest.databaseId = m_DatabaseId;
            searchRequest.query = searchRequestQuery;

            // This builds a searchRequest rather than a fetchRequest, because the host has no list
            // id for these rows.
            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.searchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = searchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;

            //LOG REQUEST
            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);             

            ConnexionUISchema.searchResponse searchResponse = null;
            string sConnexionUri = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionUri, connexionRequest, m_DatabaseId, HostUI.LogOnlineResponseStats,
                                                        HostUI.LogOnlineResponseStatsThreshold);
            if (httpConnect != null)
            {
                Object responseObj = null;
                Type returnType = typeof(ConnexionUISchema.searchResponse);
				
				if (httpConnect.GetResponse(ref returnType, out responseObj))
                {
                    //LOG RESPONSE
                    HostUI.LogTransactionResponse(responseObj, returnType);

					if (returnType == typeof(ConnexionUISchema.searchResponse))
                        searchResponse = (ConnexionUISchema.searchResponse)responseObj;
                    else if (returnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObj).diagnosticMessage);
                    }
                }
                if (searchResponse != null)
                {
					// The search result goes through the same ProcessSearchResponse path as
					// fetches by position, so the caller gets a record or a hit list in the same
					// output shape.
					status = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, 
						ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, 
	     				ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref postings);
                }
                httpConnect.Close();
            }
            return (status);
        }

		/// <summary>
		/// Make a browse expanded request on this term.
		/// </summary>
		/// <param name="nRecOffset"></param>
		/// <param name="sExpandedTerm"></param>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
		public override ConnexionUISchema.statusCode BrowseExpanded(int nRecOffset, string sExpandedTerm, out int nHits, out HitList hitList, out StringCollection scErrList)
		{
			// Stays UNKNOWNRESPONSESTATUS when the row has no search key or no response can be
			// used.
			ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Get the term at the offset
            nHits = 0;
            hitList = null;
            scErrList = new StringCollection();
			// Data is read at nRecOffset with no subtraction, so here an offset of 0 reads the
			// first row, while GetItem reads Data[nRecOffset-1].
			StringCollection fieldList = (StringCollection)Data[nRecOffset];
			string sTerm = fieldList[3];
			if (sTerm == null || sTerm == "")
				return(status);

			// Request the browse expanded
			ConnexionUISchema.browseRequest browseRequest = new ConnexionUISchema.browseRequest();
			browseRequest.browseIndex = new ConnexionUISchema.browseRequestBrowseIndex();
			// The database is always CorcAuthDB in the request body, while the HTTPConnect call
			// below still passes this list's m_DatabaseId.
			browseRequest.databaseId = ConnexionUISchema.databaseId.CorcAuthDB;
			string sIndex = ConvertRootToExpandedIndex(m_sIndex);
			// Enum.Parse with ignoreCase true matches the converted index name to a
			// CORCAUTHDBbrowseIndex member; an empty or unknown name throws ArgumentException
			// before any request is made.
			browseRequest.browseIndex.Item = (ConnexionUISchema.CORCAUTHDBbrowseIndex)Enum.Parse(typeof(ConnexionUISchema.CORCAUTHDBbrowseIndex), sIndex, true); 
			// With direction left unspecified, the serializer leaves it out; the request is a
			// browse at position 1 for sExpandedTerm under the root term sTerm.
			browseRequest.directionSpecified = false;
			browseRequest.expandedTerm = sExpandedTerm;
			browseRequest.numTerms = m_nBrowseNumTerms.ToString();
			browseRequest.position = "1";
			browseRequest.Term = sTerm;

            // Unlike the search and fetch requests in this file, this browse request does not set
            // the batch or list flags.
            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.browseRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = browseRequest;

            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);             

            ConnexionUISchema.browseResponse browseResponse = null;
            string sConnexionUri = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionUri, connexionRequest, m_DatabaseId, HostUI.LogOnlineResponseStats,
                                                        HostUI.LogOnlineResponseStatsThreshold);
            if (httpConnect != null)
            {
                Object responseObj = null;
                Type returnType = typeof(ConnexionUISchema.browseResponse);
				
				if (httpConnect.GetResponse(ref returnType, out responseObj))
                {
                    //LOG RESPONSE
                    HostUI.LogTransactionResponse(responseObj, returnType);

					if (returnType == typeof(ConnexionUISchema.browseResponse))
                        browseResponse = (ConnexionUISchema.browseResponse)responseObj;
                    else if (returnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObj).diagnosticMessage);
                    }
                }
                if (browseResponse != null)
                {
                    // Status comes straight from the browse response, and GetErrorList merges the
                    // response's errors into scErrList.
                    status = browseResponse.statusCode;
					HostUI.GetErrorList(ref scErrList, browseResponse.ErrorsList, false);
                    // A new list is built only when the host returns terms; a successful reply
                    // with no terms leaves hitList null.
                    if (browseResponse.browseTermList != null && browseResponse.browseTermList.Length > 0)
                     {
						// The expanded list keeps the root term as its query and the expanded
						// index name, which its GetItem later searches on.
						hitList = new OnlineAuthBrowseExpandedList(m_sSessionID, ConnexionUISchema.databaseId.CorcAuthDB, sTerm, sIndex);
						if (hitList != null)
						{
							// Each returned term goes through the new list's AddItem, so its rows
							// use the five-field expanded layout.
							foreach (ConnexionUISchema.browseResponseBrowseTermList rb in browseResponse.browseTermList)
							   hitList.AddItem(rb);
						
							// Int32.Parse sets the new list's m_nClosestMatchId; a value that is
							// not numeric throws FormatException out of this method.
							if (browseResponse.closestMatchId != null)
								hitList.m_nClosestMatchId = Int32.Parse(browseResponse.closestMatchId);							
						}
                    }
                }
                httpConnect.Close();
            }
            return (status);
		}

		/// <summary>
		/// Cvovert from a root index to an expanded index (for auth browse)
		/// </summary>
		/// <param name="sRootIndex"></param>
		/// <returns></returns>
		private string ConvertRootToExpandedIndex(string sRootIndex)
		{
			// Prefix "r" is replaced with "x" when the name has three characters, and "x" is added
			// in front when it has two. For example "rab" gives "xab" and "ab" gives "xab"; any
			// other length, or a three-character name not starting with "r", gives an empty
			// string.
			string sExpandedIndex = "";
			if (sRootIndex.Length == 3 && sRootIndex[0] == 'r')
				sExpandedIndex = "x" + sRootIndex.Substring(1,2);
			else if (sRootIndex.Length == 2)
				sExpandedIndex = "x" + sRootIndex;
			return(sExpandedIndex);
		}


	}
    #endregion OnlineAuthBrowseList

	#region OnlineAuthBrowseExpandedList
    /// <summary>
    /// This class is for a list of auth browse expanded results
    /// </summary>
    public class OnlineAuthBrowseExpandedList : HitList
    {
        /// <summary>
        /// BrowseExpanded creates this list with the root term as sQuery and the expanded index as
        /// sIndex; m_Type marks it as an expanded scan.
        /// </summary>
        public OnlineAuthBrowseExpandedList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, string sQuery, string sIndex)
        {
            m_Type = ListType.onlineAuthExpandedScan;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sQuery = sQuery;
            m_sIndex = sIndex;
			m_sId = null;	// This is not a server list
        }

		/// <summary>
		/// Add a local hit item
		/// </summary>
		/// <param name="elementIn"></param>
        public override void AddItem(Object elementIn)
        {
            StringCollection fieldList = new StringCollection();
            // Each row holds root term at 0, term at 1, term id at 2, term count at 3 and search
            // key at 4. Every field after the first sits one place later than in
            // OnlineAuthBrowseList, so paging and GetItem read position 4.
            ConnexionUISchema.browseResponseBrowseTermList bt = (ConnexionUISchema.browseResponseBrowseTermList)elementIn;
            fieldList.Add(GetElementData(bt.rootTermForExpanded));
            fieldList.Add(GetElementData(bt.browseTerm));
            fieldList.Add(GetElementData(bt.browseTermId));
            fieldList.Add(GetElementData(bt.termCount));
			fieldList.Add(GetElementData(bt.browseTermSearchKey));
            Data.Add(fieldList);
        }

		/// <summary>
		/// Get next page of browse list
		/// </summary>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            if (Count > 0)
            {
                // The forward page is anchored on the last row's search key, as in the root browse
                // list.
                StringCollection fieldsOut = (StringCollection)Data[Count - 1];    // last element of the sub array browse strings
                if (fieldsOut != null && fieldsOut.Count > 0)
                {
					m_sQuery = fieldsOut[4];
	                // Paging goes through HostUI.PageExpanded instead of Browse, and the new page
	                // is returned as a separate hitList.
	                status = HostUI.PageExpanded(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList); 
                }
            }
            return(status);
        }


		/// <summary>
		/// Get prev page of browse list
		/// </summary>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="scErrList"></param>
		/// <returns></returns>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            if (Count > 0)
            {
                StringCollection fieldList = (StringCollection)Data[0];    // first element of the sub array browse strings
                if (fieldList != null && fieldList.Count > 0)
                {
					// The backward page is anchored on the first row's search key, read from
					// position 4.
					m_sQuery = fieldList[4];
					status = HostUI.PageExpanded(m_sSessionID, m_DatabaseId, m_sQuery, m_sIndex, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList); 
				}
            }
            return(status);
       }

		/// <summary>
		/// Get the rec via a search for that term on the auth root index
		/// </summary>
		/// <param name="nRecOffset"></param>
		/// <param name="nHits"></param>
		/// <param name="hitList"></param>
		/// <param name="record"></param>
		/// <param name="nHoldings"></param>
		/// <param name="bHeld"></param>
		/// <param name="bLocalHoldings"></param>
		/// <param name="sDateReplaced"></param>
		/// <param name="sCheckSum"></param>
		/// <param name="bMasterRecordLocked"></param>
		/// <param name="dtMasterLockExpireDate"></param>
		/// <param name="sEditSessionID"></param>
		/// <param name="scErrList"></param>
		/// <param name="bFetchedFromHost"></param>
		/// <returns></returns>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out Object record,
            out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum,
			out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, 
            out string sEditSessionID, out StringCollection scErrList, out bool bFetchedFromHost)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
			bMasterRecordLocked = false; 
			dtMasterLockExpireDate = DateTime.MinValue;	// This will fill in as time unknown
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
            scErrList = new StringCollection();
            bFetchedFromHost = true;
			ConnexionUISchema.componentPostings[] postings = null;

			// nRecOffset is 1-based here too: offset 1 reads Data[0].
			StringCollection fieldList = (StringCollection)Data[nRecOffset-1];    // This is 1 based
			// A missing key returns UNKNOWNRESPONSESTATUS without any host request, as in the root
			// browse list.
			string sTerm = fieldList[4];
			if (sTerm == null || sTerm == "")
				return(status);

            // Do a search for this term
            HostQuery hostQuery = new HostQuery();
            string [,] queryFields = new string [1,3];
            // m_sIndex here holds the expanded index name set by BrowseExpanded, so the search
            // runs on that index with the auth browse query type.
            queryFields[0,0] = m_sIndex;
            queryFields[0,1] = sTerm;
            queryFields[0,2] = null;
            hostQuery.Initialize(queryFields, HostQuery.IndexType.eAuthBrowse, true);
            ConnexionUISchema.searchRequestQuery searchRequestQuery = new ConnexionUISchema.searchRequestQuery();
            searchRequestQuery.Item = hostQuery.QueryObject;
            ConnexionUISchema.searchRequest searchRequest = new ConnexionUISchema.searchRequest();
            searchRequest.queryType = hostQuery.Type;
            searchRequest.databaseId = m_DatabaseId;
            searchRequest.query = searchRequestQuery;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.searchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = searchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;


            //LOG REQUEST
            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);             

            ConnexionUISchema.searchResponse searchResponse = null;
            string sConnexionUri = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionUri, connexionRequest, m_DatabaseId, HostUI.LogOnlineResponseStats,
                                                        HostUI.LogOnlineResponseStatsThreshold);
            if (httpConnect != null)
            {
                Object responseObj = null;
                Type returnType = typeof(ConnexionUISchema.searchResponse);
                if (httpConnect.GetResponse(ref returnType, out responseObj))
                {
                    //LOG RESPONSE
                    HostUI.LogTransactionResponse(responseObj, returnType);

					if (returnType == typeof(ConnexionUISchema.searchResponse))
                        searchResponse = (ConnexionUISchema.searchResponse)responseObj;
                    else if (returnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObj).diagnosticMessage);
                    }
                }
                if (searchResponse != null)
                {
					// The search result is turned into the caller's outputs by the same
					// ProcessSearchResponse call used by the other lists.
					status = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, 
						ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, 
	     				ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref postings);
                }
                httpConnect.Close();
            }
            return (status);
        }
    }
	#endregion OnlineAuthBrowseExpandedList

    #region OnlineNewsList
    /// <summary>
    /// This class is a list of CORC news results
    /// </summary>
    public class OnlineNewsList : HitList
    {
        /// <summary>
        /// Like the constant-data list, this list is held by the server, so m_sId is used for fetch
        /// by position and for FetchNextResultSet paging.
        /// </summary>
        public OnlineNewsList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
        {
            m_Type = ListType.onlineNews;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
        }

        public override void AddItem(Object elementIn)
        {
			StringCollection fieldList = new StringCollection();
            // Each row holds record number at 0, title at 1, category at 2 and date at 3.
            ConnexionUISchema.NEWSBriefList fl = (ConnexionUISchema.NEWSBriefList)elementIn;
			fieldList.Add(GetElementData(fl.relativeRecordNumber));
			fieldList.Add(GetElementData(fl.title));
			fieldList.Add(GetElementData(fl.category));
			fieldList.Add(GetElementData(fl.date));
			Data.Add(fieldList);
        }

        /// <summary>
        /// Get a rec thats not locally cached
        /// </summary>
        /// <param name="nRecOffset"></param>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="record"></param>
        /// <param name="nHoldings"></param>
        /// <param name="bHeld"></param>
        /// <param name="bLocalHoldings"></param>
        /// <param name="sDateReplaced"></param>
        /// <param name="sCheckSum"></param>
        /// <param name="bMasterRecordLocked"></param>
        /// <param name="dtMasterLockExpireDate"></param>
        /// <param name="sEditSessionID"></param>
        /// <param name="scErrList"></param>
        /// <param name="bFetchedFromHost"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out Object record,
			out int nHoldings,  out bool bHeld, out bool bLocalHoldings,  out string sDateReplaced, out string sCheckSum, 
			out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, 
			out string sEditSessionID, out StringCollection scErrList, out bool bFetchedFromHost)
        {
            // Builds and sends the same fetch-by-position request as the constant-data list and
            // interprets the reply the same way.
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
			bMasterRecordLocked = false; 
			dtMasterLockExpireDate = DateTime.MinValue;	// This will fill in as time unknown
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
			ConnexionUISchema.componentPostings[] postings = null;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            ConnexionUISchema.fetchRequest fetchRequest = new ConnexionUISchema.fetchRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.hitListID = m_sId;
            // The 1-based record position goes to the host as text; this method does not check it
            // against the rows held locally.
            fetchRequest.fetchNumber = nRecOffset.ToString();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = fetchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;
            
                
            //LOG REQUEST
            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);             

            ConnexionUISchema.searchResponse searchResponse = null;
            string sConnexionUri = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionUri, connexionRequest, m_DatabaseId, HostUI.LogOnlineResponseStats,
                                                        HostUI.LogOnlineResponseStatsThreshold);
            if (httpConnect != null)
            {
                Object responseObj = null;
                Type returnType = typeof(ConnexionUISchema.searchResponse);
                if (httpConnect.GetResponse(ref returnType, out responseObj))
                {
                    //LOG RESPONSE
                    HostUI.LogTransactionResponse(responseObj, returnType);
                    if (returnType == typeof(ConnexionUISchema.searchResponse))
                        searchResponse = (ConnexionUISchema.searchResponse)responseObj;
                    else if (returnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        // A BadResponse sets SYSTEMERROR and adds its diagnostic text;
                        // ProcessSearchResponse is skipped because searchResponse stays null.
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObj).diagnosticMessage);
                    }
                }
                if (searchResponse != null)
                {
					status = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, 
						ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, 
	     				ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref postings);
                }
                httpConnect.Close();
            }
            return (status);
        }

        /// <summary>
        /// Fetch the next set of recs
        /// </summary>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="scErrList"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
			ConnexionUISchema.componentPostings[] postings = null;
			// Forward paging is left to HostUI.FetchNextResultSet with this list's id and session;
			// the postings array is discarded.
			return(HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList, out postings));
        }


        /// <summary>
        /// Fetch the previous set of recs
        /// </summary>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="scErrList"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
			ConnexionUISchema.componentPostings[] postings = null;
			// Backward paging uses the same helper, with the previous direction.
			return(HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList, out postings));
        }
    }
    #endregion OnlineNewsList

    #region OnlineAuthSaveFileList
    /// <summary>
    /// This class is a list of auth save file results
    /// </summary>
    public class OnlineAuthSaveFileList : HitList
    {
        /// <summary>
        /// Number of fields in action status special array
        /// </summary>
        private const int m_nActionStatusNum = 6;
        /// <summary>
        /// A server-held list of saved authority records; m_sId and lListSize describe the host's
        /// result set for paging and fetch by position.
        /// </summary>
        public OnlineAuthSaveFileList(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
        {
            m_Type = ListType.onlineAuthSave;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
			m_DbType = Db.GetDbType(m_DatabaseId);
			m_sId = sListId;
			m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
        }

        public override void AddItem(Object elementIn)
        {
			StringCollection fieldList = new StringCollection();
            // Each row holds record number at 0, main entry at 1, slot number at 2, expiration
            // days at 3 and status at 4, followed by two review columns.
            ConnexionUISchema.CORCAUTHDBSAVEBriefList fl = (ConnexionUISchema.CORCAUTHDBSAVEBriefList)elementIn;
			fieldList.Add(GetElementData(fl.relativeRecordNumber));
			fieldList.Add(GetElementData(fl.mainEntry));
			fieldList.Add(GetElementData(fl.slotNumber));
			fieldList.Add(GetElementData(fl.expirationDays));
			fieldList.Add(GetElementData(fl.status));
			// When the review status is unspecified, both review columns get a single space, so
			// every row still has seven entries and positional reads stay in range.
			if (fl.generalReviewStatusSpecified)
			{
				// ToString on the review status enum stores the member name as the column text.
				fieldList.Add(GetElementData(fl.generalReviewStatus.ToString()));
				fieldList.Add(GetElementData(fl.reviewingInstitutions));
			}
			else
			{
				fieldList.Add(" ");
				fieldList.Add(" ");
			}
			Data.Add(fieldList);
        }

        /// <summary>
        /// Fetch the next set of recs
        /// </summary>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="scErrList"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
			ConnexionUISchema.componentPostings[] postings = null;
			// Paging goes to the host by list id, the same as the other server-held lists.
			return(HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.next, out nHits, out hitList, out scErrList, out postings));
        }


        /// <summary>
        /// Fetch the previous set of recs
        /// </summary>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="scErrList"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
			ConnexionUISchema.componentPostings[] postings = null;
			return(HostUI.FetchNextResultSet(this, ConnexionUISchema.direction.previous, out nHits, out hitList, out scErrList, out postings));
        }

        /// <summary>
        /// Get a rec thats not locally cached
        /// </summary>
        /// <param name="nRecOffset"></param>
        /// <param name="nHits"></param>
        /// <param name="hitList"></param>
        /// <param name="record"></param>
        /// <param name="nHoldings"></param>
        /// <param name="bHeld"></param>
        /// <param name="bLocalHoldings"></param>
        /// <param name="sDateReplaced"></param>
        /// <param name="sCheckSum"></param>
        /// <param name="bMasterRecordLocked"></param>
        /// <param name="dtMasterLockExpireDate"></param>
        /// <param name="sEditSessionID"></param>
        /// <param name="scErrList"></param>
        /// <param name="bFetchedFromHost"></param>
        /// <returns></returns>
        public override ConnexionUISchema.statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out Object record,
            out int nHoldings, out bool bHeld, out bool bLocalHoldings, out string sDateReplaced, out string sCheckSum,
			out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, 
			out string sEditSessionID, out StringCollection scErrList, out bool bFetchedFromHost)
        {
            // Same fetch flow as the other server-held lists, plus copying of master-record lock
            // data after a successful single-record reply.
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
			bMasterRecordLocked = false; 
			dtMasterLockExpireDate = DateTime.MinValue;	// This will fill in as time unknown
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
			ConnexionUISchema.componentPostings[] postings = null;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            ConnexionUISchema.fetchRequest fetchRequest = new ConnexionUISchema.fetchRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.hitListID = m_sId;
            // The record number goes to the host as text within the list named by m_sId, for
            // example offset 3 becomes "3".
            fetchRequest.fetchNumber = nRecOffset.ToString();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = fetchRequest;
            connexionRequest.isBatch = HostUI.BatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = HostUI.ListMode;
            connexionRequest.isListSpecified = true;
            
                
            //LOG REQUEST
            HostUI.LogTransactionRequest(connexionRequest, m_sSessionID);             

            ConnexionUISchema.searchResponse searchResponse = null;
            string sConnexionUri = HostUI.m_sConnexionURI + m_sSessionID;
            HTTPConnect httpConnect = new HTTPConnect(HostUI.m_sBaseURI, sConnexionUri, connexionRequest, m_DatabaseId, HostUI.LogOnlineResponseStats,
                                                        HostUI.LogOnlineResponseStatsThreshold);
            if (httpConnect != null)
            {
                Object responseObj = null;
                Type returnType = typeof(ConnexionUISchema.searchResponse);
                if (httpConnect.GetResponse(ref returnType, out responseObj))
                {
                    //LOG RESPONSE
                    HostUI.LogTransactionResponse(responseObj, returnType);

                    if (returnType == typeof(ConnexionUISchema.searchResponse))
                        searchResponse = (ConnexionUISchema.searchResponse)responseObj;
                    else if (returnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObj).diagnosticMessage);
                    }
                }
                if (searchResponse != null)
                {
					status = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, 
						ref nHits, ref hitList, ref record, ref nHoldings, ref bHeld, ref bLocalHoldings, 
	     				ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref scErrList, ref postings);
					// Lock details are copied only on SUCCESS; otherwise the caller keeps false
					// and DateTime.MinValue from the defaults at the top.
					if (status == ConnexionUISchema.statusCode.SUCCESS)
					{
						// Do we have lock data ?
						if (nHits == 1 && record != null)
						{
							// Each lock value is copied only when its Specified flag is set, so
							// the lock flag and the expiry date can be reported independently.
							if (searchResponse.findData.isMasterRecordLockedSpecified == true)
								bMasterRecordLocked = searchResponse.findData.isMasterRecordLocked; 
							if (searchResponse.findData.masterRecordLockExpireDateSpecified == true)
								dtMasterLockExpireDate = searchResponse.findData.masterRecordLockExpireDate; 
						}
					}
                }
                // The connection is closed after the lock fields are read, so every read of the
                // response happens before Close.
                httpConnect.Close();
            }
            return (status);
        }
    }
    #endregion OnlineAuthSaveFileList
}
