/*
 * Sends single requests to a remote Connexion service over HTTP and turns each reply into status
 * codes, output values and error strings. Each public request method builds a typed request and
 * wraps it in a connexionRequest envelope that carries the shared batch and list mode flags. It
 * logs the envelope, posts it through HTTPConnect to the connexion URI with the session ID
 * appended, and logs whatever comes back. The reply is read either as the expected response type
 * or as a BadResponse, and GetErrorList flattens the host's error arrays into a StringCollection.
 * The two default constant-data setters first obtain an edit session through GetEditSessionID, and
 * FetchNextResultSet hands its reply to ProcessSearchResponse to build the next page of a hit
 * list.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using UtilityLib;

namespace DataLib
{
    public partial class HostUI
    {
        //=================
        public static ConnexionUISchema.statusCode ShowByStatus(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, out ConnexionUISchema.byStatusSingle[] bySingle, out ConnexionUISchema.byStatusDouble byDouble, out StringCollection scErrList)
        {
            // Every out value is set before any network work, so callers get a non-null error list
            // and null arrays even when no reply arrives.
            scErrList = new StringCollection();
            bySingle = null;
            byDouble = null;
            // This stays the result if GetResponse fails or returns a type that is neither the
            // expected response nor a BadResponse.
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            // Only the database ID goes into the by-status request; the envelope below carries
            // everything else.
            ConnexionUISchema.byStatusRequest request = new ConnexionUISchema.byStatusRequest();
            request.databaseId = nDatabaseId;

            // The envelope names the request kind through RequestType and carries the request
            // object in Item. Each optional flag is set together with its ...Specified partner so
            // the value is marked as present in the request.
            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.byStatusRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            // Batch mode comes from shared static state, so every request built in this class
            // reflects the mode in force at the moment it is built.
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            // The request is logged before it is sent, so a failed connection still leaves the
            // outgoing request in the log.
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.byStatusResponse byStatusResponse = null;
            // The per-session endpoint is the connexion URI with the session ID appended directly,
            // with no separator added here.
            string sURL = m_sConnexionURI + sSessionID;
            // Besides the endpoint and request, the connection is given the database ID and the
            // settings that decide whether response timings are logged and above what threshold.
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                // The type is passed by reference: GetResponse receives the type the caller
                // expects and replaces it with the type it actually built, which the checks below
                // compare.
                Type tResponseType = typeof(ConnexionUISchema.byStatusResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    // Every reply that GetResponse returns is logged, whether it is the expected
                    // type or a BadResponse.
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.byStatusResponse))
                        byStatusResponse = (ConnexionUISchema.byStatusResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        // A BadResponse carries no status code of its own, so SYSTEMERROR is used
                        // and its diagnostic text becomes the only error message.
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                // Outputs are copied only from a reply of the expected type; after a BadResponse
                // they keep their null defaults.
                if (byStatusResponse != null)
                {
                    // The host's status code replaces the UNKNOWNRESPONSESTATUS default, whatever
                    // that status is.
                    nRetVal = byStatusResponse.statusCode;
                    bySingle = byStatusResponse.byStatusSingle;
                    byDouble = byStatusResponse.byStatusDouble;
                }

                // The connection is closed after the reply has been read, on both the
                // expected-reply and BadResponse paths.
                conActiveConnection.Close();
            }

            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode GetHoldingsInfo(string sSessionID, ConnexionUISchema.databaseId nDatabaseId,
            ConnexionUISchema.holdingsType type, long lRecordNum, out string bibText, out int nHoldings, out bool bHeld,
            out ConnexionUISchema.displayHoldingsResponseHoldingsInfo[] holdingsInfo, out StringCollection scErrList)
        {
            // Outputs start as null, zero and false, which is what the caller sees if no usable
            // reply arrives.
            scErrList = new StringCollection();
            bibText = null;
            bHeld = false;
            nHoldings = 0;
            holdingsInfo = null;
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            // Requests for MCSCat are sent as oluc. The request object has no database field, so
            // this substituted ID only affects the HTTPConnect constructed below.
            if (nDatabaseId == ConnexionUISchema.databaseId.MCSCat)
                nDatabaseId = ConnexionUISchema.databaseId.oluc;
            ConnexionUISchema.displayHoldingsRequest request = new ConnexionUISchema.displayHoldingsRequest();
            request.holdingsType = type;
            // The record number travels as its decimal text, so 12345 becomes "12345".
            request.recordNum = lRecordNum.ToString();

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.displayHoldingsRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            // Unlike ShowByStatus, this envelope also carries the shared list mode flag.
            connexionRequest.isList = m_bListMode;
            connexionRequest.isListSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.displayHoldingsResponse displayHoldingsResponse = null;
            string sURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.displayHoldingsResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.displayHoldingsResponse))
                        displayHoldingsResponse = (ConnexionUISchema.displayHoldingsResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (displayHoldingsResponse != null)
                {
                    // The host status is kept even when the error list below is non-empty.
                    nRetVal = displayHoldingsResponse.statusCode;
                    // Use the error list as a parameter here since it is possible
                    // to get errors such as holdings information not being available
                    // but a bib view being retrieved. In such cases, do not treat
                    // these as failures.
                    GetErrorList(ref scErrList, displayHoldingsResponse.ErrorsList, false);
                    // Bib text, the held flag and the holdings array are copied as the host sent
                    // them and may be null.
                    bibText = displayHoldingsResponse.bibText;
                    bHeld = displayHoldingsResponse.recordHeld;
                    // Convert.ToInt32 turns a null count into 0; a count it cannot parse as a
                    // number raises an exception out of this method.
                    nHoldings = Convert.ToInt32(displayHoldingsResponse.holdingsCount);
                    holdingsInfo = displayHoldingsResponse.holdingsInfo;
                }
                conActiveConnection.Close();
            }

            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode GetDefaultCDName(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, out string defaultCdName,
                                                                    out ConnexionUISchema.CDRule rule, out StringCollection scErrList)
        {
            scErrList = new StringCollection();
            defaultCdName = null;
            // The rule defaults to variableFieldsOnly and is replaced only when the reply marks
            // its CDRule as specified.
            rule = ConnexionUISchema.CDRule.variableFieldsOnly;
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            ConnexionUISchema.constantDataRequest request = new ConnexionUISchema.constantDataRequest();
            request.databaseId = nDatabaseId;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.constantDataRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = m_bListMode;
            connexionRequest.isListSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.constantDataResponse constantDataResponse = null;
            string sURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.constantDataResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.constantDataResponse))
                        constantDataResponse = (ConnexionUISchema.constantDataResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (constantDataResponse != null)
                {
                    nRetVal = constantDataResponse.statusCode;
                    // Passing false keeps field-level errors too, each tagged with its field and
                    // occurrence.
                    GetErrorList(ref scErrList, constantDataResponse.ErrorsList, false);

                    // Without this check an unset rule in the reply would overwrite the default
                    // with the enum's first value.
                    if (constantDataResponse.CDRuleSpecified)
                        rule = constantDataResponse.CDRule;

                    // The default name is copied as is and may be null when the host has no
                    // default set.
                    defaultCdName = constantDataResponse.cdname;
                }
                conActiveConnection.Close();
            }

            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode SetDefaultBibCDName(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, object record,
            string sMyStatus, string sDateReplaced, ref string sCheckSum, ref string sEditSessionID, ConnexionUISchema.CDRule rule, out StringCollection scErrList)
        {
            // Created first because GetEditSessionID below may add messages to it by reference.
            scErrList = new StringCollection();

            // An edit session is obtained before anything is sent. sEditSessionID is passed by
            // reference and may be filled here, and any status other than SUCCESS is returned at
            // once along with the errors collected so far.
            ConnexionUISchema.statusCode nRetVal = GetEditSessionID(sSessionID, nDatabaseId, -1, ref sEditSessionID, ref scErrList);
            if (nRetVal != ConnexionUISchema.statusCode.SUCCESS)
                return nRetVal;

            // The status is reset so that a failed conversion or a missing reply is reported as
            // UNKNOWNRESPONSESTATUS rather than as the earlier SUCCESS.
            nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            object cdRec = null;
            // The caller's record object is turned into the form the request carries; if
            // conversion fails the method returns without adding a message of its own.
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref cdRec) == false)
                return nRetVal;

            // setAsDefaultCD asks the host to store this constant-data record and mark it as the
            // default.
            ConnexionUISchema.actionRequest request = new ConnexionUISchema.actionRequest();
            request.action = ConnexionUISchema.action.setAsDefaultCD;

            // The CDFRecs wrapper holds exactly one item, the converted record.
            ConnexionUISchema.CDFRecs recs = new ConnexionUISchema.CDFRecs();
            recs.Items = new object[1];
            recs.Items[0] = cdRec;
            request.CDFRecs = recs;
            request.databaseId = nDatabaseId;
            // The checksum and replacement date supplied by the caller go with the request; the
            // reply's checksum is written back into sCheckSum so the next call can send it.
            request.checkSum = sCheckSum;
            request.dateReplaced = sDateReplaced;
            request.editsessionid = sEditSessionID;

            // Only the bibliographic rule is marked as specified, so the authority rule in these
            // options is not treated as present.
            ConnexionUISchema.updateCDOptions updateCDOptions = new ConnexionUISchema.updateCDOptions();
            updateCDOptions.myStatus = sMyStatus;
            updateCDOptions.setAsDefaultCD = true;
            updateCDOptions.setAsDefaultCDSpecified = true;
            updateCDOptions.CDRule = rule;
            updateCDOptions.CDRuleSpecified = true;
            updateCDOptions.AuthCDRuleSpecified = false;

            request.updateCDOptions = updateCDOptions;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.actionResponse actionResponse = null;
            string sURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.actionResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.actionResponse))
                        actionResponse = (ConnexionUISchema.actionResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (actionResponse != null)
                {
                    // The host status becomes the result and all of its errors, general and
                    // field-level, are appended after any from GetEditSessionID.
                    nRetVal = actionResponse.statusCode;
                    GetErrorList(ref scErrList, actionResponse.ErrorsList, false);
                    // When the reply has no actionData, the caller's edit session ID and checksum
                    // are left unchanged.
                    if (actionResponse.actionData != null)
                    {
                        // save off the editsessionid
                        sEditSessionID = actionResponse.actionData.editsessionid;

                        // Save the checksum returned in actionData
                        sCheckSum = actionResponse.actionData.checkSum;
                    }
                }

                conActiveConnection.Close();
            }
            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode SetDefaultAuthCDName(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, object record,
                    ref string sEditSessionID, ConnexionUISchema.AuthCDRule rule, out StringCollection scErrList)
        {
            // Created first because GetEditSessionID below may add messages to it by reference.
            scErrList = new StringCollection();

            // As in the bibliographic setter, an edit session must exist before the action is
            // sent, and a failure there ends the call with that status.
            ConnexionUISchema.statusCode nRetVal = GetEditSessionID(sSessionID, nDatabaseId, -1, ref sEditSessionID, ref scErrList);
            if (nRetVal != ConnexionUISchema.statusCode.SUCCESS)
                return nRetVal;

            // Reset so that a conversion failure or missing reply is not reported as the earlier
            // SUCCESS.
            nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            object cdRec = null;
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref cdRec) == false)
                return nRetVal;

            // The same setAsDefaultCD action as the bibliographic setter, but no checksum or
            // replacement date is sent.
            ConnexionUISchema.actionRequest request = new ConnexionUISchema.actionRequest();
            request.action = ConnexionUISchema.action.setAsDefaultCD;

            ConnexionUISchema.CDFRecs recs = new ConnexionUISchema.CDFRecs();
            recs.Items = new object[1];
            recs.Items[0] = cdRec;
            request.CDFRecs = recs;
            request.databaseId = nDatabaseId;
            request.editsessionid = sEditSessionID;

            // The mirror image of the bibliographic options: CDRuleSpecified is false and only the
            // authority rule is marked as specified.
            ConnexionUISchema.updateCDOptions updateCDOptions = new ConnexionUISchema.updateCDOptions();
            updateCDOptions.myStatus = "";
            updateCDOptions.setAsDefaultCD = true;
            updateCDOptions.setAsDefaultCDSpecified = true;
            updateCDOptions.CDRuleSpecified = false;
            updateCDOptions.AuthCDRule = rule;
            updateCDOptions.AuthCDRuleSpecified = true;

            request.updateCDOptions = updateCDOptions;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.actionResponse actionResponse = null;
            string sURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.actionResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.actionResponse))
                        actionResponse = (ConnexionUISchema.actionResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (actionResponse != null)
                {
                    // The host status becomes the result, and all host errors are added with their
                    // field details.
                    nRetVal = actionResponse.statusCode;
                    GetErrorList(ref scErrList, actionResponse.ErrorsList, false);
                    // Only the edit session ID is written back; this variant takes no checksum.
                    if (actionResponse.actionData != null)
                        sEditSessionID = actionResponse.actionData.editsessionid;
                }

                conActiveConnection.Close();
            }
            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode FetchNextResultSet(HitList hitList, ConnexionUISchema.direction dir, out int nHits, out HitList hitListNew,
                                                                        out StringCollection scErrList, out ConnexionUISchema.componentPostings[] compPostings)
        {
            // This stays the result when the hit list is null, when no valid start position can be
            // computed, or when no usable reply arrives.
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            // Initialize outputs
            nHits = 0;
            hitListNew = null;
            scErrList = new StringCollection();
            compPostings = null;

            // A null hit list returns at once with no request sent and an empty error list.
            if (hitList == null)
            {
                return nRetVal;
            }

            // These locals exist only to receive ProcessSearchResponse's by-reference outputs;
            // their values are not passed back to the caller.
            object oResultData = null;
            string hitListId = null;
            int nResultCount = 0;
            bool bCheckAll = false;
            bool bPreferDefault = false;
            string sLastCommand = null;
            string sListTitle = null;
            // -1 means "no fetch". It stays -1 when the list has no data or when the computed
            // start falls outside the result set, and then nothing is sent.
            long lStartRange = -1;

            // Paging is worked out from the entries already held: the last entry when moving
            // forward, the first entry when moving back.
            if ((hitList.Data != null) && (hitList.Data.Count > 0))
            {
                long lNewStartRange = 0;
                if (dir == ConnexionUISchema.direction.next)
                {
                    switch (hitList.Type)
                    {
                        case HitList.ListType.onlineBibOlucBrief:
                            // Forward start is the last entry's relative number plus one, checked
                            // against the set size after removing the offset within groups.
                            // Example: last number 50, offset 3, size 60 gives a start of 51, and
                            // 51 - 3 = 48 < 60, so 51 is used.
                            lNewStartRange = Convert.ToInt32(((UtilityLib.OLUCBriefTruncListEntry)hitList.Data[hitList.Data.Count - 1]).RelativeRecNumber) + 1;
                            if (lNewStartRange - ((OnlineWCMiniRecList)hitList).OffsetWithinGroups < hitList.DataSetSize)
                            {
                                lStartRange = lNewStartRange;
                            }
                            break;

                        case HitList.ListType.onlineBibZENDATRABriefList:
                            // Same rule as the OLUC brief list, using this list type's own entry
                            // class and group offset.
                            lNewStartRange = Convert.ToInt32(((UtilityLib.ZENDATRABriefTruncListEntry)hitList.Data[hitList.Data.Count - 1]).RelativeRecNumber) + 1;
                            if (lNewStartRange - ((OnlineZENDATRABriefList)hitList).OffsetWithinGroups < hitList.DataSetSize)
                            {
                                lStartRange = lNewStartRange;
                            }
                            break;

                        case HitList.ListType.onlineBibOlucGLIMIRBrief:
                            // GLIMIR lists are checked against the set size with no group offset;
                            // last number 59 with size 60 gives 60, which is not below 60, so no
                            // fetch.
                            lNewStartRange = Convert.ToInt32(((UtilityLib.OLUCGlimirBriefTruncListEntry)hitList.Data[hitList.Data.Count - 1]).RelativeRecNumber) + 1;
                            if (lNewStartRange < hitList.DataSetSize)
                            {
                                lStartRange = lNewStartRange;
                            }
                            break;

                        case HitList.ListType.onlineFENNEBEXBrief:
                            // For these two list types the start is taken as last number plus one
                            // with no check against the set size.
                            lStartRange = Convert.ToInt32(((UtilityLib.FENNEBEXBriefListEntry)hitList.Data[hitList.Data.Count - 1]).RelativeRecNumber) + 1;
                            break;

                        case HitList.ListType.onlineBibMCSTrunc:
                            lStartRange = Convert.ToInt32(((UtilityLib.MCSCatTruncListEntry)hitList.Data[hitList.Data.Count - 1]).RelativeRecNumber) + 1;
                            break;

                        case HitList.ListType.onlineAuthBrief:
                        case HitList.ListType.onlineAuthHistoryBrief:
                            {
                                // Authority lists are scanned backwards from the end for the last
                                // row whose first string is a number and not "SeeAlso", so
                                // trailing reference rows do not set the position.
                                int i = hitList.Data.Count - 1;
                                bool bFoundFirst = false;
                                // The loop stops at the first qualifying row; if none qualifies,
                                // lStartRange stays -1 and nothing is fetched.
                                while (!bFoundFirst && i >= 0)
                                {
                                    StringCollection recEntry = (StringCollection)hitList.Data[i];
                                    if ((recEntry != null) && (recEntry[0] != "SeeAlso") && (Utility.IsNumeric(recEntry[0])))
                                    {
                                        bFoundFirst = true;
                                        // Example: last numbered row "120" with a set size of 200
                                        // gives a start of 121.
                                        lNewStartRange = Convert.ToInt32(recEntry[0]) + 1;
                                        if (lNewStartRange < hitList.DataSetSize)
                                        {
                                            lStartRange = lNewStartRange;
                                        }
                                    }
                                    i--;
                                }
                            }
                            break;

                        default:
                            // Other list types hold StringCollection rows whose first string is
                            // the record number; a null last row leaves the start at -1.
                            StringCollection temp = (StringCollection)hitList.Data[hitList.Data.Count - 1];
                            if (temp != null)
                            {
                                lNewStartRange = Convert.ToInt32(temp[0]) + 1;
                                if (lNewStartRange < hitList.DataSetSize)
                                {
                                    lStartRange = lNewStartRange;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Moving back starts one page before the first entry held: its number minus
                    // the page size m_nSearchNextCount. Authority lists have no case here and fall
                    // to the default, which reads the first row without skipping reference rows.
                    switch (hitList.Type)
                    {
                        case HitList.ListType.onlineBibOlucBrief:
                            // Example: a first relative number of 41 with a page size of 20 gives
                            // 21.
                            lNewStartRange = Convert.ToInt32(((UtilityLib.OLUCBriefTruncListEntry)hitList.Data[0]).RelativeRecNumber) - m_nSearchNextCount;
                            break;

                        case HitList.ListType.onlineBibZENDATRABriefList:
                            lNewStartRange = Convert.ToInt32(((UtilityLib.ZENDATRABriefTruncListEntry)hitList.Data[0]).RelativeRecNumber) - m_nSearchNextCount;
                            break;

                        case HitList.ListType.onlineBibOlucGLIMIRBrief:
                            lNewStartRange = Convert.ToInt32(((UtilityLib.OLUCGlimirBriefTruncListEntry)hitList.Data[0]).RelativeRecNumber) - m_nSearchNextCount;
                            break;

                        case HitList.ListType.onlineFENNEBEXBrief:
                            lNewStartRange = Convert.ToInt32(((UtilityLib.FENNEBEXBriefListEntry)hitList.Data[0]).RelativeRecNumber) - m_nSearchNextCount;
                            break;

                        case HitList.ListType.onlineBibMCSTrunc:
                            lNewStartRange = Convert.ToInt32(((UtilityLib.MCSCatTruncListEntry)hitList.Data[0]).RelativeRecNumber) - m_nSearchNextCount;
                            break;

                        default:
                            StringCollection temp = (StringCollection)hitList.Data[0];
                            if (temp != null)
                            {
                                // A null first row leaves the new start at 0, which the check
                                // below rejects.
                                lNewStartRange = Convert.ToInt32(temp[0]) - m_nSearchNextCount;
                            }
                            break;
                    }
                    // Only a positive start is accepted. With a first number of 11 and a page size
                    // of 20 the result is -9, so no fetch is made rather than clamping to the
                    // beginning.
                    if (lNewStartRange > 0)
                    {
                        lStartRange = lNewStartRange;
                    }
                }
            }

            // Use the values of lStartRange, dir, m_nSearchNextCount, and hitList to create
            // a new request that will fetch the next set of records in the requested direction
            if (lStartRange != -1)
            {
                // The fetch targets the hit list's own database and list ID and asks for a brief
                // page of m_nSearchNextCount records starting at lStartRange, both sent as text.
                ConnexionUISchema.fetchRequest request = new ConnexionUISchema.fetchRequest();
                request.databaseId = hitList.m_DatabaseId;
                request.hitListID = hitList.m_sId;
                request.ConnexionResultsFormatSpecified = true;
                request.ConnexionResultsFormat = ConnexionUISchema.ConnexionResultsFormat.brief;
                request.fetchRecordCount = m_nSearchNextCount.ToString();
                request.fetchNumber = lStartRange.ToString();
                // GLIMIR lists also ask the host for cluster results so the new page keeps the
                // same shape.
                if (hitList.Type == HitList.ListType.onlineBibOlucGLIMIRBrief)
                {
                    request.isGlimirClusters = true;
                    request.isGlimirClustersSpecified = true;
                }

                ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
                connexionRequest.RequestType = ConnexionUISchema.RequestType.fetchRequest;
                connexionRequest.useGenericResponse = true;
                connexionRequest.useGenericResponseSpecified = true;
                connexionRequest.Item = request;
                connexionRequest.isBatch = m_bBatchMode;
                connexionRequest.isBatchSpecified = true;
                // The session comes from the hit list, not from a parameter, so the fetch runs in
                // the session that produced the list.
                LogTransactionRequest(connexionRequest, hitList.m_sSessionID);

                ConnexionUISchema.searchResponse searchResponse = null;
                string sURL = m_sConnexionURI + hitList.m_sSessionID;
                HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, hitList.m_DatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
                if (conActiveConnection != null)
                {
                    object oResp = null;
                    // A fetch is answered with a searchResponse, the same type a search returns.
                    Type tResponseType = typeof(ConnexionUISchema.searchResponse);
                    if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                    {
                        LogTransactionResponse(oResp, tResponseType);
                        if (tResponseType == typeof(ConnexionUISchema.searchResponse))
                            searchResponse = (ConnexionUISchema.searchResponse)oResp;
                        else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                        {
                            nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                            scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                        }
                    }

                    // ProcessSearchResponse builds the new hit list, hit count, errors and
                    // component postings, and its status replaces the default. The original hit
                    // list is not changed here.
                    if (searchResponse != null)
                        nRetVal = ProcessSearchResponse(searchResponse, hitList.m_sSessionID, hitList.m_DatabaseId, hitList.ShowSeeRef,
                            hitList.ShowSeeAlsoRef, ref nHits, ref hitListNew, ref oResultData, ref nResultCount, ref bCheckAll,
                            ref bPreferDefault, ref sLastCommand, ref sListTitle, ref hitListId, ref scErrList, ref compPostings);

                    conActiveConnection.Close();
                }
            }

            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode ControlSingleHeading(string sSessionID, ConnexionUISchema.databaseId nDatabaseId,
                    ref ConnexionUISchema.AuthControlRecType controlRecType, out ConnexionUISchema.AuthControlRowType[] controlRowType, out string sBaseURL,
                    out string sURL, out bool bExactMatch, out bool bUnqualifiedName, out StringCollection scErrList)
        {
            // Match flags start false and become true only when the reply both marks them as
            // specified and sets them.
            scErrList = new StringCollection();

            bUnqualifiedName = false;
            bExactMatch = false;

            controlRowType = null;
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            // The base URL output is always the shared base URI; only sURL depends on the reply
            // and stays null without one.
            sBaseURL = m_sBaseURI;
            sURL = null;

            ConnexionUISchema.AuthControlSingleHeadingRequest request = new ConnexionUISchema.AuthControlSingleHeadingRequest();
            // controlRecType is passed by reference: it is sent as the heading to control and
            // replaced by the host's version when a reply arrives.
            request.AuthControlRecType = controlRecType;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.AuthControlSingleHeadingRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = m_bListMode;
            connexionRequest.isListSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.AuthControlSingleHeadingResponse AuthControlSingleHeadingResponse = null;
            string sMyURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sMyURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.AuthControlSingleHeadingResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.AuthControlSingleHeadingResponse))
                        AuthControlSingleHeadingResponse = (ConnexionUISchema.AuthControlSingleHeadingResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (AuthControlSingleHeadingResponse != null)
                {
                    nRetVal = AuthControlSingleHeadingResponse.statusCode;
                    GetErrorList(ref scErrList, AuthControlSingleHeadingResponse.ErrorsList, false);

                    // The returned record type overwrites the caller's copy, and the row array
                    // lists the candidate authority rows from the reply.
                    controlRecType = AuthControlSingleHeadingResponse.AuthControlRecType;
                    controlRowType = AuthControlSingleHeadingResponse.AuthControlRowType;
                    sURL = AuthControlSingleHeadingResponse.url; // optional
                    // Each flag is read only when its ...Specified partner is set; otherwise it
                    // stays false.
                    if (AuthControlSingleHeadingResponse.isExactMatchSpecified)
                        bExactMatch = AuthControlSingleHeadingResponse.isExactMatch;
                    if (AuthControlSingleHeadingResponse.isUnqualifiedNameSpecified)
                        bUnqualifiedName = AuthControlSingleHeadingResponse.isUnqualifiedName;
                }

                conActiveConnection.Close();
            }

            return nRetVal;
        }

        //=================
        public static ConnexionUISchema.statusCode FinalizeControlledHeading(string sSessionID, ConnexionUISchema.databaseId nDatabaseId,
                        ref ConnexionUISchema.AuthControlRecType controlRecType, ref ConnexionUISchema.AuthControlFinalizeType controlFinalizeType,
                        out StringCollection scErrList)
        {
            // Created before any work, so the caller always gets a list even when nothing is sent
            // back.
            scErrList = new StringCollection();
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            // The same request kind as ControlSingleHeading, but with the finalize data added;
            // both by-reference values are replaced from the reply.
            ConnexionUISchema.AuthControlSingleHeadingRequest request = new ConnexionUISchema.AuthControlSingleHeadingRequest();
            request.AuthControlRecType = controlRecType;
            request.AuthControlFinalizeType = controlFinalizeType;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.AuthControlSingleHeadingRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = m_bListMode;
            connexionRequest.isListSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.AuthControlSingleHeadingResponse AuthControlSingleHeadingResponse = null;
            string sURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.AuthControlSingleHeadingResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.AuthControlSingleHeadingResponse))
                        AuthControlSingleHeadingResponse = (ConnexionUISchema.AuthControlSingleHeadingResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (AuthControlSingleHeadingResponse != null)
                {
                    nRetVal = AuthControlSingleHeadingResponse.statusCode;
                    GetErrorList(ref scErrList, AuthControlSingleHeadingResponse.ErrorsList, false);

                    // On a BadResponse or missing reply both by-reference values keep what the
                    // caller passed in.
                    controlRecType = AuthControlSingleHeadingResponse.AuthControlRecType;
                    controlFinalizeType = AuthControlSingleHeadingResponse.AuthControlFinalizeType;
                }

                conActiveConnection.Close();
            }

            return nRetVal;
        }

        //=================
        private static object GetRecordObjectFromCDF(ConnexionUISchema.CDFRecs CDFItem, ConnexionUISchema.databaseId nDatabaseId)
        {
            // Returns the first record in a CDFRecs wrapper as an object of its schema type, or
            // null. Known record types are chosen by the runtime type's short name, byte arrays
            // are converted through HTTPConnect.ConvertRecordToCDFType, and anything else yields
            // null.
            object oRecord = null;
            if (CDFItem == null)
                return oRecord;

            // Only the first item is looked at; any further items are ignored.
            if (CDFItem.Items.Length > 0)
            {
                object oItem = CDFItem.Items[0];
                if (oItem != null)
                {
                    Type tResponseType = oItem.GetType();
                    if (tResponseType != null)
                    {
                        // Type.Name is the short name without namespace, and C# case labels must
                        // be constants, so the four record type names are constant strings
                        // compared exactly.
                        switch (tResponseType.Name)
                        {
                            case m_sBibType:
                                oRecord = (ConnexionUISchema.CDFRecType)oItem;
                                break;
                            case m_sSaveFileType:
                                oRecord = (ConnexionUISchema.CDFRecType1)oItem;
                                break;
                            case m_sConstDataType:
                                oRecord = (ConnexionUISchema.CDFRecType2)oItem;
                                break;
                            case m_sAuthType:
                                oRecord = (ConnexionUISchema.CDFRecType3)oItem;
                                break;
                            // "Byte[]" is the Type.Name of a byte array, so raw bytes are turned
                            // into a record object for this database; if conversion fails the
                            // result stays null.
                            case "Byte[]":
                                if (HTTPConnect.ConvertRecordToCDFType(nDatabaseId, ref oItem) == true)
                                    oRecord = oItem;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return oRecord;
        }

        //=================
        private static void GetValidationErrorList(ConnexionUISchema.databaseId nDatabaseId, HostRecordData data,
            ConnexionUISchema.ValidationErrorsListValidationError[] hostErrorList, ref StringCollection scValidationErrList)
        {
            // A null host error list leaves both the message list and the record data untouched.
            if (hostErrorList != null)
            {
                // The validation error array is passed as object[] through array covariance.
                object[] detailsettings = hostErrorList;
                // Messages are built using the record's linking info, then the master record
                // chunks are filled into data by reference from the same error list.
                Validator.GenerateErrorList(detailsettings, nDatabaseId, data.scLinkingInfo, ref scValidationErrList);
                Validator.GetMasterRecord(hostErrorList, ref data.scMasterRecordChunks);
            }
        }
        //=================
        private static void GetValidationErrorList(ref StringCollection scErrList, ConnexionUISchema.ErrorsListError[] hostErrors)
        {
            // Does nothing when either the message list or the host error array is null.
            if ((scErrList == null) || (hostErrors == null))
            {
                return;
            }

            // Only field-level errors, those with a non-null fieldTag, are added; general errors
            // are skipped, the opposite of GetErrorList with bGeneralOnly set.
            foreach (ConnexionUISchema.ErrorsListError err in hostErrors)
            {
                if (err.fieldTag != null)
                {
                    string errFieldStr = err.errorText;
                    // Example: text "Invalid code", tag "008", occurrence 1 gives "Invalid code
                    // (field 008, occurrence 1)". A tag of "Fixed" adds the text alone.
                    if (err.fieldTag != "Fixed")
                        errFieldStr = errFieldStr + " (field " + err.fieldTag + ", occurrence " + err.fieldOccurenceNum + ")";
                    scErrList.Add(errFieldStr);
                }
            }
        }
        //=================
        /// <summary>
        /// Add all the error messages in the hostErrors array to the scErrList parameter. Return true
        /// if a client confirmation was encountered.
        /// </summary>
        /// <param name="bGeneralOnly">If true, only add general errors to the list (defined as elements
        /// where the fieldTag attribute is null.) If false, add all error messages to the list.</param>
        public static bool GetErrorList(ref StringCollection scErrList, ConnexionUISchema.ErrorsListError[] hostErrors, bool bGeneralOnly)
        {
            // The result stays false, and nothing is added, when either the message list or the
            // host error array is null.
            bool bClientConfirmReq = false;

            if ((scErrList == null) || (hostErrors == null))
            {
                return bClientConfirmReq;
            }

            // Messages are appended in the order the host sent them, after anything already in the
            // list.
            foreach (ConnexionUISchema.ErrorsListError err in hostErrors)
            {
                if (err.fieldTag == null)
                    scErrList.Add(err.errorText);
                else if (bGeneralOnly == false)
                {
                    string errFieldStr = err.errorText;
                    // Example: text "Invalid indicator", tag "245", occurrence 2 gives "Invalid
                    // indicator (field 245, occurrence 2)"; a tag of "Fixed" keeps the bare text.
                    if (err.fieldTag != "Fixed")
                        errFieldStr = errFieldStr + " (field " + err.fieldTag + ", occurrence " + err.fieldOccurenceNum + ")";
                    scErrList.Add(errFieldStr);
                }

                // The confirmation check runs for every error, so a field-level confirmation sets
                // the result even when bGeneralOnly kept its message out of the list.
                if (err.errorMsgType == ConnexionUISchema.errorMsgType.clientconfirmation)
                    bClientConfirmReq = true;
            }

            return bClientConfirmReq;
        }

        //=================
        public static ConnexionUISchema.statusCode ReportExportBilling(string sSessionID, ConnexionUISchema.databaseId nDatabaseId,
                    string sRecordId, string sImportValue, string sInstSymbol, out StringCollection scErrMsg)
        {
            // Stays UNKNOWNRESPONSESTATUS unless a BadResponse or a setExportStatResponse arrives.
            ConnexionUISchema.statusCode nRetVal = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            scErrMsg = new StringCollection();

            ConnexionUISchema.setExportStatRequest request = new ConnexionUISchema.setExportStatRequest();
            // This request marks its database ID as specified, unlike the other requests in this
            // class.
            request.databaseIdSpecified = true;
            request.databaseId = nDatabaseId;
            // Record ID, import value and institution symbol are passed through as given, with no
            // checks here.
            request.recordId = sRecordId;
            request.ImportValue = sImportValue;
            request.exportInstSymbol = sInstSymbol;

            ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
            connexionRequest.RequestType = ConnexionUISchema.RequestType.setExportStatRequest;
            connexionRequest.useGenericResponse = true;
            connexionRequest.useGenericResponseSpecified = true;
            connexionRequest.Item = request;
            connexionRequest.isBatch = m_bBatchMode;
            connexionRequest.isBatchSpecified = true;
            connexionRequest.isList = m_bListMode;
            connexionRequest.isListSpecified = true;
            LogTransactionRequest(connexionRequest, sSessionID);

            ConnexionUISchema.setExportStatResponse setExportStatResponse = null;
            string sURL = m_sConnexionURI + sSessionID;
            HTTPConnect conActiveConnection = new HTTPConnect(m_sBaseURI, sURL, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conActiveConnection != null)
            {
                object oResp = null;
                Type tResponseType = typeof(ConnexionUISchema.setExportStatResponse);
                if (conActiveConnection.GetResponse(ref tResponseType, out oResp))
                {
                    LogTransactionResponse(oResp, tResponseType);
                    if (tResponseType == typeof(ConnexionUISchema.setExportStatResponse))
                        setExportStatResponse = (ConnexionUISchema.setExportStatResponse)oResp;
                    else if (tResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        nRetVal = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrMsg.Add(((ConnexionUISchema.BadResponse)oResp).diagnosticMessage);
                    }
                }

                if (setExportStatResponse != null)
                {
                    nRetVal = setExportStatResponse.statusCode;
                    // Passing true keeps only general errors; field-level errors from the host are
                    // dropped from the returned messages.
                    GetErrorList(ref scErrMsg, setExportStatResponse.ErrorsList, true);
                }

                conActiveConnection.Close();
            }

            return nRetVal;
        }
    }
}
