using System;
using System.Collections.Specialized;
using ConnexionUISchema;

namespace DataLib
{
    /// <summary>
    /// Provides methods that send browse and record action requests to the Connexion host for the client UI.
    /// </summary>
    public partial class HostUI
    {
        /// <summary>
        /// Performs a browse of authority or bibliographic index data over the network.  
        /// Errors returned as a result of data validation and other status-type messages are 
        /// are returned in an out parameter.
        /// </summary><returns>A StatusCode</returns>
        public static statusCode Browse(string sSessionID, databaseId nDatabaseId, string sRootTerm,
                                         string sRootIndex, string sExpandedTerm, string sExpandedIndex, bool bDirectionSpecified, direction dir, out int nHits,
                                         out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = new StringCollection();

            statusCode nStatus = statusCode.UNKNOWNRESPONSESTATUS;
            // A null or empty session, or a null root term, returns UNKNOWNRESPONSESTATUS with
            // empty outputs. An empty root term is still sent.
            if (sSessionID == null || sSessionID == "" || sRootTerm == null)
                return nStatus;
            // Only these four databases can be browsed here. Any other id returns
            // UNKNOWNRESPONSESTATUS without contacting the host.
            if (nDatabaseId != databaseId.oluc && nDatabaseId != databaseId.CorcAuthDB &&
                nDatabaseId != databaseId.AuthHistory && nDatabaseId != databaseId.zendatra)
                return nStatus;

            bool bExpanded = false;

            // create the objects we'll be sending to the network and the objects we might expect in response
            browseRequest requestItem = new browseRequest();
            requestItem.browseIndex = new browseRequestBrowseIndex();
            requestItem.databaseId = nDatabaseId;
            requestItem.directionSpecified = bDirectionSpecified;
            if (bDirectionSpecified)
                requestItem.direction = dir;
            requestItem.numTerms = m_nBrowseNumTerms.ToString();
            requestItem.Term = sRootTerm;

            try
            {
                switch(nDatabaseId)
                {
                    case databaseId.oluc:
                        // Enum.Parse is case-insensitive here, so "ti" and "TI" select the same
                        // index. An unknown name, or a null sRootIndex, throws and is caught below
                        // as BADSCANLABEL.
                        requestItem.browseIndex.Item = (OLUCbrowseIndex)Enum.Parse(typeof(OLUCbrowseIndex), sRootIndex, true);
                        break;
                    case databaseId.CorcAuthDB:
                        requestItem.browseIndex.Item = (CORCAUTHDBbrowseIndex)Enum.Parse(typeof(CORCAUTHDBbrowseIndex), sRootIndex, true);
                        if (sExpandedTerm != null && sExpandedTerm != "")
                        {
                            requestItem.expandedTerm = sExpandedTerm;
                            // Asks the host to place the root term at row 24 of the returned page
                            // when an expanded term is sent.
                            requestItem.rootTermRow = (24).ToString();
                            // Records that an expanded term was sent, so that the response is
                            // wrapped in OnlineAuthBrowseExpandedList rather than the plain
                            // authority list.
                            bExpanded = true;
                        }
                        break;
                    case databaseId.AuthHistory:
                        requestItem.browseIndex.Item = (AUTHHISTORYbrowseIndex)Enum.Parse(typeof(AUTHHISTORYbrowseIndex), sRootIndex, true);
                        break;
                    case databaseId.zendatra:
                        requestItem.browseIndex.Item = (HPBbrowseIndex)Enum.Parse(typeof(HPBbrowseIndex), sRootIndex, true);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                // An index name that doesn't belong to the chosen database ends the call before
                // any network traffic.
                nStatus = statusCode.BADSCANLABEL;
                return nStatus;
            }

            connexionRequest CPRequest = new connexionRequest();
            CPRequest.RequestType = RequestType.browseRequest;
            CPRequest.useGenericResponse = true;
            CPRequest.useGenericResponseSpecified = true;
            CPRequest.Item = requestItem;
            CPRequest.isBatch = m_bBatchMode;
            CPRequest.isBatchSpecified = true;
            LogTransactionRequest(CPRequest, sSessionID);

            browseResponse response = null;

            // write out the transaction
            string sTransactionURL = m_sConnexionURI + sSessionID;
            // The transaction URL is the Connexion URI with the session id appended, so a session
            // id containing URL characters changes the path.
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sTransactionURL, CPRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                // now receive the response
                object response_object = null;
                Type objectType = typeof(browseResponse);
                // GetResponse rewrites objectType to the type it actually deserialized, so the
                // expected type passed in is only a hint. A BadResponse is reported as SYSTEMERROR
                // with its diagnostic text.
                if (conn.GetResponse(ref objectType, out response_object))
                {
                    LogTransactionResponse(response_object, objectType);
                    if (objectType == typeof(browseResponse))
                        response = (browseResponse)response_object;
                    else if (objectType == typeof(BadResponse))
                    {
                        nStatus = statusCode.SYSTEMERROR;
                        scErrList.Add(((BadResponse)response_object).diagnosticMessage);
                    }
                }
                // The status from a parsed response replaces the UNKNOWNRESPONSESTATUS or
                // SYSTEMERROR set above.
                if (response != null)
                {
                    // get the status
                    nStatus = response.statusCode;

                    // get the error list (if any)
                    GetErrorList(ref scErrList, response.ErrorsList, false);

                    // get the records (if we can)
                    if (response.browseTermList != null && response.browseTermList.Length > 0)
                    {
                        switch(nDatabaseId)
                        {
                            case databaseId.oluc:
                                hitList = new OnlineBrowseList(sSessionID, nDatabaseId, sRootTerm, sRootIndex);
                                break;
                            case databaseId.CorcAuthDB:
                                // The expanded list is labelled with the expanded term and index.
                                // The plain list uses the root term and index.
                                if (bExpanded)
                                    hitList = new OnlineAuthBrowseExpandedList(sSessionID, nDatabaseId, sExpandedTerm, sExpandedIndex);
                                else
                                    hitList = new OnlineAuthBrowseList(sSessionID, nDatabaseId, sRootTerm, sRootIndex);
                                break;
                            case databaseId.AuthHistory:
                                hitList = new OnlineAuthHistoryBrowseList(sSessionID, nDatabaseId, sRootTerm, sRootIndex);
                                break;
                            case databaseId.zendatra:
                                hitList = new OnlineZENDATRABrowseList(sSessionID, nDatabaseId, sRootTerm, sRootIndex);
                                break;
                            default:
                                break;
                        }
                        if (hitList != null)
                        {
                            foreach (browseResponseBrowseTermList brtl in response.browseTermList)
                                hitList.AddItem(brtl);
                            // closestMatchId arrives as a string, and Convert.ToInt32 throws
                            // FormatException if it is not numeric.
                            if (response.closestMatchId != null)
                                hitList.m_nClosestMatchId = Convert.ToInt32(response.closestMatchId);
                        }
                    }
                }
                // The connection is closed on every path that reaches here, including BadResponse
                // and an unreadable reply.
                conn.Close();
            }
            return nStatus;
        }

        /// <summary>
        /// Performs a browse of authority or bibliographic index data over the network.  
        /// Errors returned as a result of data validation and other status-type messages are 
        /// are returned in an out parameter.
        /// </summary><returns>A StatusCode</returns>
        public static statusCode BrowseExpanded(string sSessionID, databaseId nDatabaseId, string sRootTerm, 
                                                string sRootIndex, string sExpandedTerm, string sExpandedIndex, bool bDirectionSpecified, direction dir, out int nHits, 
                                                out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = new StringCollection();

            statusCode nStatus = statusCode.UNKNOWNRESPONSESTATUS;
            // Expanded browsing exists only for the CorcAuthDB authority file. Any other database
            // returns UNKNOWNRESPONSESTATUS.
            if (sSessionID == null || sSessionID == "" || sRootTerm == null || nDatabaseId != databaseId.CorcAuthDB)
                return nStatus;

            // create the objects we'll be sending to the network and the objects we might expect in response
            browseRequest requestItem = new browseRequest();
            requestItem.browseIndex = new browseRequestBrowseIndex();
            requestItem.databaseId = nDatabaseId;
            requestItem.directionSpecified = bDirectionSpecified;
            if (bDirectionSpecified)
                requestItem.direction = dir;
            requestItem.numTerms = m_nBrowseNumTerms.ToString();
            requestItem.Term = sRootTerm;
            // Unlike Browse, a bad index name is not caught here and the exception reaches the
            // caller.
            requestItem.browseIndex.Item = (CORCAUTHDBbrowseIndex)Enum.Parse(typeof(CORCAUTHDBbrowseIndex), sRootIndex, true);
            if (sExpandedTerm != null && sExpandedTerm != "")
                requestItem.expandedTerm = sExpandedTerm;

            connexionRequest CPRequest = new connexionRequest();
            CPRequest.RequestType = RequestType.browseRequest;
            CPRequest.useGenericResponse = true;
            CPRequest.useGenericResponseSpecified = true;
            CPRequest.Item = requestItem;
            CPRequest.isBatch = m_bBatchMode;
            CPRequest.isBatchSpecified = true;
            LogTransactionRequest(CPRequest, sSessionID);

            browseResponse response = null;

            // write out the transaction
            string sTransactionURL = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sTransactionURL, CPRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                // now receive the response
                object response_object = null;
                Type objectType = typeof(browseResponse);
                if (conn.GetResponse(ref objectType, out response_object))
                {
                    LogTransactionResponse(response_object, objectType);
                    if (objectType == typeof(browseResponse))
                        response = (browseResponse)response_object;
                    else if (objectType == typeof(BadResponse))
                    {
                        nStatus = statusCode.SYSTEMERROR;
                        scErrList.Add(((BadResponse)response_object).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // get the status
                    nStatus = response.statusCode;

                    // get the error list (if any)
                    GetErrorList(ref scErrList, response.ErrorsList, false);

                    // get the records (if we can)
                    if (response.browseTermList != null && response.browseTermList.Length > 0)
                    {
                        // This list is labelled with the root term and index, whereas Browse
                        // labels its expanded list with the expanded ones.
                        hitList = new OnlineAuthBrowseExpandedList(sSessionID, nDatabaseId, sRootTerm, sRootIndex);
                        if (hitList != null)
                        {
                            foreach (browseResponseBrowseTermList brtl in response.browseTermList)
                                hitList.AddItem(brtl);
                            if (response.closestMatchId != null)
                                hitList.m_nClosestMatchId = Convert.ToInt32(response.closestMatchId);
                        }
                    }
                }
                conn.Close();
            }
            return nStatus;
        }

        /// <summary>
        /// Pages through an expanded authority browse. Only CorcAuthDB is accepted, and both the
        /// expanded term and index must be present; otherwise UNKNOWNRESPONSESTATUS is returned
        /// with no request sent.
        /// </summary>
        public static statusCode PageExpanded(string sSessionID, databaseId nDatabaseId, string sExpandedTerm, string sExpandedIndex,
            direction dir, out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = new StringCollection();

            statusCode nStatus = statusCode.UNKNOWNRESPONSESTATUS;
            if (sSessionID == null || sSessionID == "" || sExpandedTerm == null || sExpandedIndex == null 
                || sExpandedIndex == "" || nDatabaseId != databaseId.CorcAuthDB)
                return nStatus;

            // create the objects we'll be sending to the network and the objects we might expect in response
            browseRequest requestItem = new browseRequest();
            requestItem.browseIndex = new browseRequestBrowseIndex();
            requestItem.databaseId = nDatabaseId;
            // Paging always sends a direction, unlike Browse, where the direction goes out only
            // when the caller marks it specified.
            requestItem.directionSpecified = true;
            requestItem.direction = dir;
            requestItem.numTerms = m_nBrowseNumTerms.ToString();
            requestItem.Term = sExpandedTerm;
            // The expanded index name is parsed case-insensitively. An unknown name throws here,
            // because this method has no catch around the parse.
            requestItem.browseIndex.Item = (CORCAUTHDBbrowseIndex)Enum.Parse(typeof(CORCAUTHDBbrowseIndex), sExpandedIndex, true);

            connexionRequest CPRequest = new connexionRequest();
            CPRequest.RequestType = RequestType.browseRequest;
            CPRequest.useGenericResponse = true;
            CPRequest.useGenericResponseSpecified = true;
            CPRequest.Item = requestItem;
            CPRequest.isBatch = m_bBatchMode;
            CPRequest.isBatchSpecified = true;
            LogTransactionRequest(CPRequest, sSessionID);

            browseResponse response = null;

            // write out the transaction
            string sTransactionURL = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sTransactionURL, CPRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                // now receive the response
                object response_object = null;
                Type objectType = typeof(browseResponse);
                if (conn.GetResponse(ref objectType, out response_object))
                {
                    LogTransactionResponse(response_object, objectType);
                    if (objectType == typeof(browseResponse))
                        response = (browseResponse)response_object;
                    else if (objectType == typeof(BadResponse))
                    {
                        nStatus = statusCode.SYSTEMERROR;
                        scErrList.Add(((BadResponse)response_object).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // get the status
                    nStatus = response.statusCode;

                    // get the error list (if any)
                    GetErrorList(ref scErrList, response.ErrorsList, false);

                    // get the records (if we can)
                    if (response.browseTermList != null && response.browseTermList.Length > 0)
                    {
                        // The list is keyed by the expanded term and index, so later pages
                        // continue from the same expanded position.
                        hitList = new OnlineAuthBrowseExpandedList(sSessionID, nDatabaseId, sExpandedTerm, sExpandedIndex);
                        if (hitList != null)
                        {
                            foreach (browseResponseBrowseTermList brtl in response.browseTermList)
                                hitList.AddItem(brtl);
                            if (response.closestMatchId != null)
                                hitList.m_nClosestMatchId = Convert.ToInt32(response.closestMatchId);
                        }
                    }
                }
                conn.Close();
            }
            return nStatus;
        }

        /// <summary>
        /// Perform a "validate" action over the network on a given record, returning data for use by a client UI.
        /// Errors returned as a result of data validation and other status-type messages are 
        /// are returned in an out parameter. If any records were returned as a result of the action,
        /// they are updated in the provided HostRecordData structure.
        /// </summary>
        /// <returns>A StatusCode</returns>
        public static statusCode Validate(string sSessionID, databaseId nDatabaseId, HostRecordData data, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
        {
            // initialize the return data
            scValidationErrList = new StringCollection();
            scGeneralErrList = new StringCollection();

            // if we failed to get data for the tagged protocol or item being passed
            // in, return UnknownResponseStatus
            if (data == null)
                return statusCode.UNKNOWNRESPONSESTATUS;

            // for local validation, use the Validator class which employs all the different dlls
            if (m_bLoggedOn == false || data.ValLevel != default(validationLevel))
                return Validator.Validate(nDatabaseId, data, out scValidationErrList, out scGeneralErrList);

            // for host validation, we will need an edit session.  Check if we already
            // have one and, if not, attempt to get one (our tagged protocol structure 
            // will be updated)
            statusCode nStatus = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);
            if (nStatus != statusCode.SUCCESS)
                return nStatus;

            // from here on in, unless otherwise specified, we will return statusCode.UnknownResponseStatus
            // if our return data methods fail and we can't record an error in scErrList
            nStatus = statusCode.UNKNOWNRESPONSESTATUS;

            // convert data.record to a byte array (CDFrecord)
            object objCDF = null;
            // A record that can't be converted into CDF bytes ends the call with
            // UNKNOWNRESPONSESTATUS and no error text.
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref objCDF) == false)
                return nStatus;

            // fill the connection tag request
            actionRequest actionrequest = new actionRequest();
            actionrequest.action = action.validate;
            CDFRecs CDFItem = new CDFRecs();
            CDFItem.Items = new object[1];
            CDFItem.Items[0] = objCDF;
            actionrequest.CDFRecs = CDFItem;
            // The checksum and replacement date from the last host response let the host detect
            // that the record changed since it was fetched.
            actionrequest.checkSum = data.sCheckSum;
            actionrequest.databaseId = nDatabaseId;
            actionrequest.dateReplaced = data.sDateReplaced;
            actionrequest.editsessionid = data.sEditSessionID;

            // encapsulate the connection tag request
            connexionRequest CPRequest = new connexionRequest();
            CPRequest.RequestType = RequestType.actionRequest;
            CPRequest.useGenericResponse = true;
            CPRequest.useGenericResponseSpecified = true;
            CPRequest.Item = actionrequest;
            CPRequest.isBatch = m_bBatchMode;
            CPRequest.isBatchSpecified = true;
            // isList is sent only on action requests; browse requests above never set it.
            CPRequest.isList = m_bListMode;
            CPRequest.isListSpecified = true;
            LogTransactionRequest(CPRequest, sSessionID);

            actionResponse response = null;

            // write out the transaction
            string sTransactionURL = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sTransactionURL, CPRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                // now receive the response
                object response_object = null;
                Type objectType = typeof(actionResponse);
                if (conn.GetResponse(ref objectType, out response_object))
                {
                    LogTransactionResponse(response_object, objectType);
                    if (objectType == typeof(actionResponse))
                        response = (actionResponse)response_object;
                    else if (objectType == typeof(BadResponse))
                    {
                        nStatus = statusCode.SYSTEMERROR;
                        scGeneralErrList.Add(((BadResponse)response_object).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // get the status
                    nStatus = response.statusCode;

                    // Validation-type entries are taken from the general ErrorsList first; the
                    // dedicated ValidationErrorsList is then appended, and it needs the record to
                    // resolve its entries.
                    GetValidationErrorList(ref scValidationErrList, response.ErrorsList);

                    // get the validation error list (if any)
                    if (response.ValidationErrorsList != null)
                        GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList, ref scValidationErrList);

                    // get errors/warnings (if any)
                    GetErrorList(ref scGeneralErrList, response.ErrorsList, true);
                    if (response.actionData != null)
                    {
                        // get the returned record occuring after validation
                        data.record = GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        data.sCheckSum = response.actionData.checkSum;
                        // The host may issue a new edit session id, and later actions on this
                        // record must send the returned one.
                        data.sEditSessionID = response.actionData.editsessionid;
                        // Convert.ToInt32 turns a null holdingsCount into 0 but throws on
                        // non-numeric text.
                        data.nHoldings = Convert.ToInt32(response.actionData.holdingsCount);
                        // Each flag is copied only when its Specified companion is set, so an
                        // omitted flag leaves the caller's previous value in place.
                        if (response.actionData.isHeldSpecified == true)
                            data.bHeld = response.actionData.isHeld;
                        if (response.actionData.hasLocalHoldingsSpecified == true)
                            data.bHasLocalHoldings = response.actionData.hasLocalHoldings;
                        if (response.actionData.hasIRsSpecified == true)
                            data.bHasIRs = response.actionData.hasIRs;
                        // For the save-file databases the lock state comes from the master
                        // record's lock. corc3constantData never updates bLocked from either
                        // field.
                        if ((nDatabaseId == databaseId.corc3Save || nDatabaseId == databaseId.CorcAuthDBSave || nDatabaseId == databaseId.zendatraSave) && response.actionData.MasterRecordLockedSpecified == true)
                            data.bLocked = response.actionData.MasterRecordLocked;
                        else if (nDatabaseId != databaseId.corc3constantData && response.actionData.recordLockedSpecified == true)
                            data.bLocked = response.actionData.recordLocked;
                        data.sGlimirManifestationCount = response.actionData.GlimirManifestationCount;
                        data.sGlimirManifestationId = response.actionData.GlimirManifestationId;
                        data.sGlimirMyTotalHoldingCount = response.actionData.GlimirMyTotalHoldingCount;
                        data.sGlimirTotalHoldingCount = response.actionData.GlimirTotalHoldingCount;
                    }
                }
                conn.Close();
            }
            return nStatus;
        }

        /// <summary>
        /// performs a network "SetHoldings" or "add" action using the provided HostRecordData structure to  
        /// contain transactional and record data. Updated data is stored back into the provided
        /// data structure where necessary.
        /// NOTE: The scGeneralErrList is a multi-function out parameter - any status or descriptive message
        /// must be contained in this collection.
        /// </summary>
        /// <returns>A StatusCode</returns>
        public static statusCode UpdateHoldings(string sSessionID, databaseId nDatabaseId, HostRecordData data, bool bAddIR, out bool bConfirmation, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
        {
            // initialize the return data
            scValidationErrList = new StringCollection();
            scGeneralErrList = new StringCollection();
            bConfirmation = false;

            // if we failed to get data for the tagged protocol or item being passed
            // in, return UnknownResponseStatus
            if (data == null)
                return statusCode.UNKNOWNRESPONSESTATUS;

            // get an edit session ID
            statusCode nStatus = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);
            if (nStatus != statusCode.SUCCESS)
                return nStatus;

            // from here on in, unless otherwise specified, we will return statusCode.UnknownResponseStatus
            // if our return data methods fail and we can't record an error in scErrList
            nStatus = statusCode.UNKNOWNRESPONSESTATUS;

            // convert data.record to a byte array (CDFrecord)
            object objCDF = null;
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref objCDF) == false)
                return nStatus;

            // fill the connection tag request
            actionRequest actionrequest = new actionRequest();
            if (bAddIR == true)
            {
                // lRecordNumber -1 marks a record not yet on the host. Only oluc can be added and
                // given an IR in one action. A new record elsewhere is still sent as
                // setHoldingsAndAddIR.
                if (data.lRecordNumber == -1 && nDatabaseId == databaseId.oluc)
                {
                    actionrequest.action = action.addAndAddIR;
                }
                else
                {
                    actionrequest.action = action.setHoldingsAndAddIR;
                }
            }
            else
            {
                // Without an IR, a new record (-1) is added and an existing one has its holdings
                // set.
                if (data.lRecordNumber == -1)
                    actionrequest.action = action.add;
                else
                    actionrequest.action = action.setHoldings;
            }

            // Outside batch mode the date check flag is never sent, so the host applies its own
            // default.
            if (m_bBatchMode == true)
            {
                // The flag is the inverse of bCheckDateReplaced. When the caller wants the
                // replacement date checked, ignoreDateCheck is false.
                actionrequest.ignoreDateCheck = !data.bCheckDateReplaced;
                actionrequest.ignoreDateCheckSpecified = true;
            }

            CDFRecs CDFItem = new CDFRecs();
            CDFItem.Items = new object[1];
            CDFItem.Items[0] = objCDF;
            actionrequest.CDFRecs = CDFItem;
            actionrequest.databaseId = nDatabaseId;
            actionrequest.dateReplaced = data.sDateReplaced;
            actionrequest.checkSum = data.sCheckSum;
            actionrequest.editsessionid = data.sEditSessionID;

            // Both validation levels are always sent, including the enum defaults.
            actionrequest.validationLevelSpecified = true;
            actionrequest.validationLevel = data.ValLevel;
            actionrequest.IRValidationLevelSpecified = true;
            actionrequest.IRValidationLevel = data.IRValLevel;

            // encapsulate the connection tag request
            connexionRequest CPRequest = new connexionRequest();
            CPRequest.RequestType = RequestType.actionRequest;
            CPRequest.useGenericResponse = true;
            CPRequest.useGenericResponseSpecified = true;
            CPRequest.Item = actionrequest;
            CPRequest.isBatch = m_bBatchMode;
            CPRequest.isBatchSpecified = true;
            CPRequest.isList = m_bListMode;
            CPRequest.isListSpecified = true;
            LogTransactionRequest(CPRequest, sSessionID);
            actionResponse response = null;

            // write out the transaction
            string sTransactionURL = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sTransactionURL, CPRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                // now receive the response
                object response_object = null;
                Type objectType = typeof(actionResponse);
                if (conn.GetResponse(ref objectType, out response_object))
                {
                    LogTransactionResponse(response_object, objectType);
                    if (objectType == typeof(actionResponse))
                        response = (actionResponse)response_object;
                    else if (objectType == typeof(BadResponse))
                    {
                        nStatus = statusCode.SYSTEMERROR;
                        scGeneralErrList.Add(((BadResponse)response_object).diagnosticMessage);
                    }
                }
                else if (response_object != null)
                {
                    if (response_object.ToString().Contains("503"))
                        nStatus = statusCode.SYSTEMUNAVAILABLE;
                }
                if (response != null)
                {
                    // get the status
                    nStatus = response.statusCode;

                    // get the validation error list (if any)
                    GetValidationErrorList(ref scValidationErrList, response.ErrorsList);
                    if (response.ValidationErrorsList != null)
                        GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList, ref scValidationErrList);

                    // get errors/warnings (if any)
                    bConfirmation = GetErrorList(ref scGeneralErrList, response.ErrorsList, true);

                    // if there is anything in the actionData section, append to the tagged data
                    // These are common to any response
                    if (response.actionData != null)
                    {
                        // In batch mode with the date check on, a "replaced" status means the host
                        // record changed. Its copy goes to masterRecord so the caller's own edits
                        // in data.record are kept.
                        if (nStatus == statusCode.ORIGINALRECORDREPLACED && m_bBatchMode == true &&
                            actionrequest.ignoreDateCheckSpecified == true && data.bCheckDateReplaced == true)
                        {
                            data.masterRecord = GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                            data.bMasterRecReturned = true;
                        }
                        else
                            data.record = GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        data.sCheckSum = response.actionData.checkSum;
                        data.sEditSessionID = response.actionData.editsessionid;
                        data.nHoldings = Convert.ToInt32(response.actionData.holdingsCount);
                        if (response.actionData.isHeldSpecified == true)
                            data.bHeld = response.actionData.isHeld;
                        if (response.actionData.hasLocalHoldingsSpecified == true)
                            data.bHasLocalHoldings = response.actionData.hasLocalHoldings;
                        if (response.actionData.hasIRsSpecified == true)
                            data.bHasIRs = response.actionData.hasIRs;
                        // Here only corc3Save reads the master-record lock; the other save
                        // databases fall through to recordLocked. Validate treats all three save
                        // databases the same way.
                        if (nDatabaseId == databaseId.corc3Save && response.actionData.MasterRecordLockedSpecified == true)
                            data.bLocked = response.actionData.MasterRecordLocked;
                        else if (nDatabaseId != databaseId.corc3constantData && response.actionData.recordLockedSpecified == true)
                            data.bLocked = response.actionData.recordLocked;
                        data.sGlimirManifestationCount = response.actionData.GlimirManifestationCount;
                        data.sGlimirManifestationId = response.actionData.GlimirManifestationId;
                        data.sGlimirMyTotalHoldingCount = response.actionData.GlimirMyTotalHoldingCount;
                        data.sGlimirTotalHoldingCount = response.actionData.GlimirTotalHoldingCount;
                    }
                }
                conn.Close();
            }
            return nStatus;
        }

        /// <summary>
        /// Formerly, "FileRecord".  Performs a network "set holdings and fetch all catalog cards" action using the 
        /// provided HostRecordData structure to contain transactional and record data. Updated data
        /// is stored back into the provided data structure where necessary.
        /// Errors returned as a result of data validation and other status-type messages are 
        /// returned in an out parameter.
        /// </summary>
        /// <returns>A StatusCode</returns>
        public static statusCode ProduceAndUpdateHoldings(string sSessionID, databaseId nDatabaseId, HostRecordData data, 
                                                           bool bAdFlag, bool bAllFlag, int nExtraCards, bool bAddIR, out bool bConfirmation, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
        {
            // initialize the return data
            scValidationErrList = new StringCollection();
            scGeneralErrList = new StringCollection();
            bConfirmation = false;

            // if we failed to get data for the tagged protocol or item being passed
            // in, return UnknownResponseStatus
            if (data == null)
                return statusCode.UNKNOWNRESPONSESTATUS;

            // get an edit session ID
            statusCode nStatus = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);
            if (nStatus != statusCode.SUCCESS)
                return nStatus;

            // from here on in, unless otherwise specified, we will return statusCode.UnknownResponseStatus
            // if our return data methods fail and we can't record an error in scErrList
            nStatus = statusCode.UNKNOWNRESPONSESTATUS;

            // convert data.record to a byte array (CDFrecord)
            object objCDF = null;
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref objCDF) == false)
                return nStatus;

            // fill the connection tag request
            actionRequest actionrequest = new actionRequest();
            if (bAddIR == true)
            {
                // A record number of -1 selects the produce-new actions, which create the record
                // on the host while producing cards.
                if (data.lRecordNumber == -1)
                {
                    actionrequest.action = action.produceNewAndAddIR;
                }
                else
                {
                    actionrequest.action = action.produceAndAddIR;
                }
            }
            else
            {
                if (data.lRecordNumber == -1)
                    actionrequest.action = action.produceNew;
                else
                    actionrequest.action = action.produce;
            }

            // only set these on if we have values for them
            if (nExtraCards != 0 || bAdFlag == true || bAllFlag == true)
            {
                actionrequest.produceOptions = new produceOptions();
                actionrequest.produceOptions.addProduce = bAdFlag;
                actionrequest.produceOptions.addProduceSpecified = true;
                actionrequest.produceOptions.allProduce = bAllFlag;
                actionrequest.produceOptions.allProduceSpecified = true;
                // extraCards is sent as its decimal string, for example 2 becomes "2". Negative
                // counts are passed through unchanged.
                actionrequest.produceOptions.extraCards = nExtraCards.ToString();
            }

            if (m_bBatchMode == true)
            {
                actionrequest.ignoreDateCheck = !data.bCheckDateReplaced;
                actionrequest.ignoreDateCheckSpecified = true;
            }

            CDFRecs CDFItem = new CDFRecs();
            CDFItem.Items = new object[1];
            CDFItem.Items[0] = objCDF;
            actionrequest.CDFRecs = CDFItem;
            actionrequest.databaseId = nDatabaseId;
            actionrequest.dateReplaced = data.sDateReplaced;
            actionrequest.checkSum = data.sCheckSum;
            actionrequest.editsessionid = data.sEditSessionID;

            actionrequest.validationLevelSpecified = true;
            actionrequest.validationLevel = data.ValLevel;
            actionrequest.IRValidationLevelSpecified = true;
            actionrequest.IRValidationLevel = data.IRValLevel;

            // encapsulate the connection tag request
            connexionRequest CPRequest = new connexionRequest();
            CPRequest.RequestType = RequestType.actionRequest;
            CPRequest.useGenericResponse = true;
            CPRequest.useGenericResponseSpecified = true;
            CPRequest.Item = actionrequest;
            CPRequest.isBatch = m_bBatchMode;
            CPRequest.isBatchSpecified = true;
            CPRequest.isList = m_bListMode;
            CPRequest.isListSpecified = true;
            LogTransactionRequest(CPRequest, sSessionID);

            actionResponse response = null;

            // write out the transaction
            string sTransactionURL = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sTransactionURL, CPRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                // now receive the response
                object response_object = null;
                Type objectType = typeof(actionResponse);
                if (conn.GetResponse(ref objectType, out response_object))
                {
                    LogTransactionResponse(response_object, objectType);
                    if (objectType == typeof(actionResponse))
                        response = (actionResponse)response_object;
                    else if (objectType == typeof(BadResponse))
                    {
                        nStatus = statusCode.SYSTEMERROR;
                        scGeneralErrList.Add(((BadResponse)response_object).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // get the status
                    nStatus = response.statusCode;

                    // get errors/(warnings) list (if any)
                    bConfirmation = GetErrorList(ref scGeneralErrList, response.ErrorsList, true);

                    // get the validation error list (if any)
                    GetValidationErrorList(ref scValidationErrList, response.ErrorsList);
                    if (response.ValidationErrorsList != null)
                        GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList, ref scValidationErrList);

                    // if there is anything in the actionData section, append to the tagged data
                    // These are common to any response
                    if (response.actionData != null)
                    {
                        // The condition matches UpdateHoldings: a replaced host record in batch
                        // mode with the date check on is stored apart from the caller's record.
                        if (nStatus == statusCode.ORIGINALRECORDREPLACED && m_bBatchMode == true &&
                            actionrequest.ignoreDateCheckSpecified == true && data.bCheckDateReplaced == true)
                        {
                            data.masterRecord = GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                            data.bMasterRecReturned = true;
                        }
                        else
                            data.record = GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        data.sCheckSum = response.actionData.checkSum;
                        data.sEditSessionID = response.actionData.editsessionid;
                        data.nHoldings = Convert.ToInt32(response.actionData.holdingsCount);
                        if (response.actionData.isHeldSpecified == true)
                            data.bHeld = response.actionData.isHeld;
                        if (response.actionData.hasLocalHoldingsSpecified == true)
                            data.bHasLocalHoldings = response.actionData.hasLocalHoldings;
                        if (response.actionData.hasIRsSpecified == true)
                            data.bHasIRs = response.actionData.hasIRs;
                        if (nDatabaseId == databaseId.corc3Save && response.actionData.MasterRecordLockedSpecified == true)
                            data.bLocked = response.actionData.MasterRecordLocked;
                        else if (nDatabaseId != databaseId.corc3constantData && response.actionData.recordLockedSpecified == true)
                            data.bLocked = response.actionData.recordLocked;
                        data.sGlimirManifestationCount = response.actionData.GlimirManifestationCount;
                        data.sGlimirManifestationId = response.actionData.GlimirManifestationId;
                        data.sGlimirMyTotalHoldingCount = response.actionData.GlimirMyTotalHoldingCount;
                        data.sGlimirTotalHoldingCount = response.actionData.GlimirTotalHoldingCount;
                    }
                }
                conn.Close();
            }
            return nStatus;
        }
    }
}
