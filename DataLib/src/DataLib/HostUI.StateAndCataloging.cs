/*
 * Static settings and a set of static methods that send requests to the host and return the
 * results through out parameters. Each method checks its inputs, fills in a schema request object
 * and wraps it in a connexionRequest. It logs that request, then sends it through HTTPConnect to
 * m_sBaseURI plus m_sConnexionURI with the session id appended. It reads back either the expected
 * response type or a BadResponse, copies status, data and error messages to the caller, and closes
 * the connection. The static fields (batch and list mode, base URI, response-stats logging
 * switches) are shared by every call, so they must be set before any request is made.
 * AddToZENDATRA also needs GetEditSessionID to succeed before it builds its add request.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
    public partial class HostUI
    {
        /// <summary>
        /// One shared encrypter instance for the whole class, created when the class is first used.
        /// </summary>
        private static Encrypt encrypter = new Encrypt();
        private static bool m_bLoggedOn = false;
        /// <summary>
        /// Copied into connexionRequest.isBatch by SearchUserInfo, BatchHoldings,
        /// SearchActiveLockInfo and AddToZENDATRA, so changing it affects every later request those
        /// methods send.
        /// </summary>
        private static bool m_bBatchMode = false;
        private static string m_sBatchURLGeneral = "";
        private static string m_sURLGeneral = "";
        /// <summary>
        /// Copied into connexionRequest.isList by SearchActiveLockInfo and AddToZENDATRA only.
        /// </summary>
        private static bool m_bListMode = false;

        /// <summary>
        /// Internal rather than private so other parts of the assembly can use this log file name.
        /// </summary>
        internal static string m_sHostResponseLog = "HostResponse.log";
        private static string m_sLocalFileErrorLogFile = "LocalFileErrors.log";

        private static bool m_bLogLocalFileErrors = true;
        /// <summary>
        /// Passed to each HTTPConnect in this file together with the threshold below.
        /// </summary>
        private static bool m_bLogOnlineResponseStats = true;
        /// <summary>
        /// Handed unchanged to HTTPConnect as the response-stats threshold; nothing in this file
        /// reads or converts it.
        /// </summary>
        private static int m_nLogOnlineResponseStatsThreshold = 15000;
        private static bool m_bLogOnlineTransactions = false;
        private static string m_sAppPath = null;
        private static string m_sValidationUrl = null;
        private static bool m_bCompress = false;
        private static bool m_bKeepAlive = false;
        private static string m_sUserAgent = null;
        private static string m_sDevWidgets = null;
        private static string m_sWebServiceProtocol = null;
        private static int m_nThinkTime = 0;

        /// <summary>
        /// The fields from here to the serializers are internal, so code elsewhere in the assembly
        /// can read or set them.
        /// </summary>
        internal static HTTPConnect.ErrorWebResponse m_ErrorWebResponse = null;
        internal static bool m_bUseProxy = false;
        internal static string m_sProxyAddress = null;
        internal static int m_nProxyPort = -1;
        internal static bool m_bUseProxyAuth = false;
        internal static string m_sProxyUserId = null;
        internal static string m_sProxyPassword = null;
        internal static string m_sProxyDomain = null;
        internal static bool m_bDisableDefaultProxy = false;

        /// <summary>
        /// Base address given to every HTTPConnect; it must be set before any request method runs.
        /// </summary>
        internal static string m_sBaseURI = null;
        internal static string m_sGroupListID = null;
        internal static string m_sAppName = null;
        internal static string m_sGeneralError = null;
        /// <summary>
        /// Relative request path that always ends in the session id, e.g. session "abc" gives
        /// "WebZ/ClientRequestHandler?sessionid=abc".
        /// </summary>
        internal static string m_sConnexionURI = "WebZ/ClientRequestHandler?sessionid=";
        internal static XmlSerializer m_reqSerializer = null;
        internal static XmlSerializer m_respSerializer = null;

        #region Titles methods

        /// <summary>
        /// Search user information
        /// </summary>
        /// <param name="sSessionID">connex user session id</param>
        /// <param name="sQuery">query to be parsed, e.g. a user name</param>
        /// <param name="sIndex">index type</param>
        /// <param name="sSortOrder">sort order for the result list (an ascending or descending</param>
        /// <param name="lHits">Number of Entries getting from host</param>
        /// <param name="userInfoList">Users Information</param>
        /// <param name="scErrList">A reference to a Collection of error messages from the operation</param>
        /// <returns>status code SYSTEMERROR on a bad response, otherwise UNKNOWNRESPONSESTATUS</returns>
        public static statusCode SearchUserInfo(string sSessionID, string sQuery, 
            string sIndex, string sSortOrder, out long lHits, out UserInfo[] userInfoList, 
            out StringCollection scErrList)
        {
            // All out parameters are assigned first, so the early return below still hands back an
            // empty error list, zero hits and a null list.
            scErrList = new StringCollection();
            lHits = 0;
            userInfoList = null;

            // message variables
            searchUserInfoResponse resp = null;
            // The response handling below only ever moves this to SYSTEMERROR; a normal search
            // response does not change it.
            statusCode retCode = statusCode.UNKNOWNRESPONSESTATUS;

            databaseId db;
            // If any of the four strings is null or empty, no request is sent.
            if (sSessionID == null || sSessionID == "" || sQuery == null || sQuery == "" || sIndex == null || sIndex == "" || sSortOrder == null || sSortOrder == "")
            {
                return retCode;
            }

            #region Plain title MARC search
            searchUserInfoRequest searchRequest = new searchUserInfoRequest();
            // The user search always goes to the oluc database id.
            db = databaseId.oluc;
            searchRequest.searchTerm = sQuery;
            searchRequest.Index = sIndex;
            searchRequest.Order = sSortOrder;

            connexionRequest r = new connexionRequest();
            r.RequestType = RequestType.searchUserInfoRequest;
            // Each method here sets useGenericResponse and its Specified flag together;
            // XmlSerializer writes the value only when the Specified flag is true.
            r.useGenericResponse = true;
            r.useGenericResponseSpecified = true;
            r.Item = searchRequest;
            r.isBatch = m_bBatchMode;
            r.isBatchSpecified = true;
            // The outgoing request is logged before the connection is made, so it appears in the
            // log even if the host never answers.
            LogTransactionRequest(r, sSessionID);

            // The session id is appended as the last query value of the request path.
            string sConnexionURI = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sConnexionURI, r, db, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            // Starts a timing event that StopLogEvent closes after the connection is done. The two
            // names must match for the event to pair up.
            Utility.StartLogEvent("SearchUserInfo");
            if (conn != null)
            {
                object obj = null;
                System.Type t = typeof(searchUserInfoResponse);

                // GetResponse gets the expected type through t and may change t to the type it
                // actually parsed. That is why t is compared again below and not assumed.
                if (conn.GetResponse(ref t, out obj))
                {
                    LogTransactionResponse(obj, t);
                    // A response of any other type, or a false return from GetResponse, leaves
                    // resp null and retCode unchanged.
                    if (t == typeof(searchUserInfoResponse))
                    {
                        resp = (searchUserInfoResponse)obj;
                    }
                    else if (t == typeof(BadResponse))
                    {
                        retCode = statusCode.SYSTEMERROR;
                        BadResponse badr = (BadResponse)obj;
                        // Only the host's diagnostic text from the bad response is passed back to
                        // the caller.
                        scErrList.Add(badr.diagnosticMessage);
                    }
                }
                if (resp != null)
                {
                    // The list comes straight from the response and may be null. lHits stays 0 in
                    // that case.
                    userInfoList = resp.UserInfo;
                    if (resp.UserInfo != null)
                    {
                        lHits = resp.UserInfo.Length;
                    }
                }
                // The connection is closed whether or not a usable response came back.
                conn.Close();
            }
            Utility.StopLogEvent("SearchUserInfo", "HostUI");

            return retCode;
            #endregion
        }
        #endregion

        #region Cataloging routines
        #region GetCitedRecordData


        /// <summary>
        /// Takes note of any $6 occurrences in the MARC field data during the parsing/conversion
        /// </summary>
        /// <param name="sSessionID">The session ID</param>
        /// <param name="sFieldTag">The MARC field tag</param>
        /// <param name="sIndicators">The MARC indicators</param>
        /// <param name="sRecordNum">the MARC record number</param>
        /// <param name="sCatLang">The MARC language tag</param>
        /// <param name="sFieldData">The MARC field data</param>
        /// <param name="scErrList">A reference to a Collection of error messages from the operation</param>
        /// <returns>status code.OK on successful result, otherwise UNKNOWNRESPONSESTATUS</returns>
        public static statusCode GetCitedRecordData(string sSessionID,
            ref string sFieldTag, ref string sIndicators, string sRecordNum, string sCatLang,
            out string sFieldData,
            out StringCollection scErrList)
        {
            // No input is checked here. Null arguments are copied into the request as they are.
            scErrList = new StringCollection();
            sFieldData = null;

            statusCode retCode = statusCode.UNKNOWNRESPONSESTATUS;

            insertCitedRecordRequest citedRecord = new insertCitedRecordRequest();
            // sFieldTag and sIndicators are ref parameters: their values go out in the request and
            // may be replaced by values from the response.
            citedRecord.fieldTag = sFieldTag;
            citedRecord.indicators = sIndicators;
            citedRecord.recordNum = sRecordNum;
            citedRecord.srcCatLang = sCatLang;

            connexionRequest r = new connexionRequest();
            r.RequestType = RequestType.insertCitedRecordRequest;
            r.useGenericResponse = true;
            r.useGenericResponseSpecified = true;
            r.Item = citedRecord;
            // Unlike the other requests in this file, this one sets no isBatch or isList flag and
            // starts no timing event.
            LogTransactionRequest(r, sSessionID);

            insertCitedRecordResponse response = null;

            string sConnexionURI = m_sConnexionURI + sSessionID;
            // The cited-record request is always sent against the oluc database id.
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sConnexionURI, r, databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                object obj = null;
                System.Type t = typeof(insertCitedRecordResponse);

                if (conn.GetResponse(ref t, out obj))
                {
                    LogTransactionResponse(obj, t);
                    if (t == typeof(insertCitedRecordResponse))
                    {
                        response = (insertCitedRecordResponse)obj;
                    }
                    else if (t == typeof(BadResponse))
                    {
                        retCode = statusCode.SYSTEMERROR;
                        BadResponse badr = (BadResponse)obj;
                        scErrList.Add(badr.diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // The status comes from the host response. Host errors are then added to the
                    // same list that may already hold nothing.
                    retCode = response.statusCode;

                    // Copies the response's ErrorsList into scErrList; the false argument is
                    // passed in the same place where AddToZENDATRA passes true.
                    GetErrorList(ref scErrList, response.ErrorsList, false);

                    // now get the appropriate data and return it to the caller
                    sFieldData = response.fieldData;

                    // The caller's tag is replaced only when the host returned one; otherwise the
                    // tag sent in is kept.
                    if (response.fieldTag != null)
                    {
                        sFieldTag = response.fieldTag;
                    }
                    // Indicators are rebuilt only when both parts are present. If either is null,
                    // the caller's original sIndicators is kept.
                    if (response.fieldInd1 != null && response.fieldInd2 != null)
                    {
                        // Trim the string (we must keep the string size in tact)
                        if (response.fieldInd1.Length == 0)
                            sIndicators = " ";
                        else
                            sIndicators = response.fieldInd1;
                        // Each empty indicator becomes a single space, so an empty first and "0"
                        // second indicator give " 0", and two empty ones give two spaces.
                        if (response.fieldInd2.Length == 0)
                            sIndicators = sIndicators + " ";
                        else
                            sIndicators = sIndicators + response.fieldInd2;
                    }

                }
                conn.Close();
            }
            return retCode;
        }
        #endregion

        #region BatchHoldings
        /// <summary>
        /// Getting  batch holdings for multiple records
        /// </summary>
        /// <param name="sSessionID">The session ID</param>
        /// <param name="saRecordNumbers">User-provided list of record numbers</param>
        /// <param name="eAction">Produce, set, delete</param>
        /// <param name="bDeleteLBDs">should local bibliographic records be deleted</param>
        /// <param name="bDeleteLDRs">should LDRs (local library resident records) be deleted</param>
        /// <param name="bDeleteIRs">should "inventory records" be deleted</param>
        /// <param name="bSetIfAlreadyHeld">Should holdings be set even if VELTARIX-held</param>
        /// <param name="batchHoldingsResp">The batch holdings response containing the resulting holdings counts</param>
        /// <param name="scErrList">A reference to a Collection of error messages from the operation</param>
        /// <returns>status code.OK on successful result, otherwise UNKNOWNRESPONSESTATUS</returns>
        public static statusCode BatchHoldings(string sSessionID, string[] saRecordNumbers, 
            Utility.FinalActions eAction, bool bDeleteLBDs, bool bDeleteLDRs, bool bDeleteIRs, 
            bool bSetIfAlreadyHeld, 
            out batchHoldings[] batchHoldingsResp,
            out StringCollection scErrList)
        {
            // Out parameters are set before validation, so a rejected call returns a null holdings
            // array and an empty error list.
            scErrList = new StringCollection();
            batchHoldingsResp = null;
            statusCode retcode = statusCode.UNKNOWNRESPONSESTATUS;
            databaseId nDatabaseId = databaseId.oluc;
            
            // Only the three holdings actions are accepted. Any other FinalActions value returns
            // UNKNOWNRESPONSESTATUS with nothing sent, so the switch below always matches one
            // case.
            if (eAction != Utility.FinalActions.DeleteHoldings && eAction != Utility.FinalActions.Produce && eAction != Utility.FinalActions.UpdateHoldings)
            {
                return retcode;
            }

            // A null or empty session id, or a null or zero-length record-number array, also ends
            // the call before any request is built.
            if (sSessionID == null || sSessionID == "" || saRecordNumbers == null || saRecordNumbers.GetLength(0) == 0 )
            {
                return retcode;
            }
            
            batchHoldingsRequest request = new batchHoldingsRequest();
            // Maps the caller's action onto the schema's action value: UpdateHoldings sends
            // setHoldings, Produce sends produce, DeleteHoldings sends deleteHoldings.
            switch (eAction)
            {
                case Utility.FinalActions.UpdateHoldings:
                    request.action = ConnexionUISchema.action.setHoldings;
                    break;
                case Utility.FinalActions.Produce:
                    request.action = ConnexionUISchema.action.produce;
                    break;
                case Utility.FinalActions.DeleteHoldings:
                    request.action = ConnexionUISchema.action.deleteHoldings;
                    break;
            }
            
            // Holdings requests always use the oluc database, both in the request body and for the
            // connection.
            request.databaseId = nDatabaseId;

            // Each boolean is paired with a Specified flag set to true so XmlSerializer includes
            // it in the request.
            request.deleteLBDs = bDeleteLBDs;
            request.deleteLBDsSpecified = true;
            request.deleteLdrs = bDeleteLDRs;
            request.deleteLdrsSpecified = true;
            request.deleteIRs = false; // Should never need to delete IRs through the connex UI.  Only DXBATCH should be doing this
            // With its Specified flag false, the deleteIRs element is left out of the serialized
            // request altogether, whatever value the caller passes in bDeleteIRs.
            request.deleteIRsSpecified = false;

            request.recordNumbers = saRecordNumbers;
            // setIfAlreadyHeld has no Specified flag here and is sent as passed.
            request.setIfAlreadyHeld = bSetIfAlreadyHeld;
            
            connexionRequest r = new connexionRequest();
            r.RequestType = RequestType.batchHoldingsRequest;
            r.useGenericResponse = true;
            r.useGenericResponseSpecified = true;
            r.Item = request;
            r.isBatch = m_bBatchMode;
            r.isBatchSpecified = true;
            LogTransactionRequest(r, sSessionID);

            batchHoldingsResponse response = null;
            string sConnexionURI = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sConnexionURI, r, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            // This event name includes a space, and the StopLogEvent call below uses the same text
            // so the two match.
            Utility.StartLogEvent("Batch Holdings");
            if (conn != null)
            {
                object obj = null;
                System.Type t = typeof(batchHoldingsResponse);
                                
                if (conn.GetResponse(ref t, out obj))
                {
                    LogTransactionResponse(obj, t);
                    if (t == typeof(batchHoldingsResponse))
                    {
                        response = (batchHoldingsResponse)obj;
                    }
                    else if (t == typeof(BadResponse))
                    {
                        retcode = statusCode.SYSTEMERROR;
                        BadResponse badr = (BadResponse)obj;
                        scErrList.Add(badr.diagnosticMessage);
                    }
                }
                
                if (response != null)
                {	
                    // On a normal response the host status is returned as is. The holdings array
                    // may be null if the host sent none.
                    retcode = response.statusCode;
                    batchHoldingsResp = response.batchHoldings;

                }
                conn.Close();
            }
            Utility.StopLogEvent("Batch Holdings","HostUI");
            return retcode;
        }
        #endregion

        #region SearchActiveLocksInfo
        /// <summary>
        /// Method to search active locks
        /// </summary>
        /// <param name="sSessionID">The session ID</param>
        /// <param name="nDatabaseId">Database ID</param>
        /// <param name="sQuery">The user-provided string</param>
        /// <param name="eIndex">The index type (barcode, name, timestamp, recordnumber, ...)</param>
        /// <param name="lHits">Returns the number of hits</param>
        /// <param name="activeLockInfoList">List of active locks (activeLocksRequest.LocksInfo)</param>
        /// <param name="scErrList">A reference to a Collection of error messages from the operation</param>
        /// <returns>status code.OK on successful result, otherwise UNKNOWNRESPONSESTATUS</returns>
        public static statusCode SearchActiveLockInfo(string sSessionID, databaseId nDatabaseId, string sQuery, alIndex eIndex,
            out long lHits, out LocksInfo[] activeLockInfoList, out StringCollection scErrList)
        {
            scErrList = new StringCollection();
            lHits = 0;
            activeLockInfoList = null;
            
            statusCode retCode = statusCode.UNKNOWNRESPONSESTATUS;
            // Only the session id is checked. A null or empty query is still sent to the host.
            if (sSessionID == null || sSessionID == "")
            {
                return retCode;
            }
            activeLocksRequest activeLocksReq = new activeLocksRequest();
            // The caller's database id is used both in the request body and for the connection.
            activeLocksReq.databaseId = nDatabaseId;
            activeLocksReq.searchTerm = sQuery;
            activeLocksReq.alIndex = eIndex;
            connexionRequest r = new connexionRequest();
            r.RequestType = RequestType.activeLocksRequest;
            r.useGenericResponse = true;
            r.useGenericResponseSpecified = true;
            r.Item = activeLocksReq;
            r.isBatch = m_bBatchMode;
            r.isBatchSpecified = true;
            // This search carries both the batch and list mode flags from the shared static
            // fields.
            r.isList = m_bListMode;
            r.isListSpecified = true;

            LogTransactionRequest(r, sSessionID);

            activeLocksResponse response = null;

            string sConnexionURI = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sConnexionURI, r, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            Utility.StartLogEvent("SearchActiveLockInfo");
            if (conn != null)
            {
                object obj = null;
                System.Type t = typeof(activeLocksResponse);

                if (conn.GetResponse(ref t, out obj))
                {
                    LogTransactionResponse(obj, t);
                    if (t == typeof(activeLocksResponse))
                    {
                        response = (activeLocksResponse)obj;
                    }
                    else if (t == typeof(BadResponse))
                    {
                        retCode = statusCode.SYSTEMERROR;
                        BadResponse badr = (BadResponse)obj;
                        scErrList.Add(badr.diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    retCode = response.statusCode;
                    // The lock list is passed back as the host sent it; lHits is its length, or 0
                    // when the list is null.
                    activeLockInfoList = response.LocksInfo;
                    if(response.LocksInfo != null)
                    {
                        lHits = response.LocksInfo.Length;
                    }
                }
                conn.Close();
            }
            Utility.StopLogEvent("SearchActiveLockInfo", "HostUI");

            return retCode;
        }
        #endregion

        #region VELTARIXUnlockRecords
        /// <summary>
        /// Method to unlock active locks.
        /// </summary>
        /// <param name="sSessionID">The session ID</param>
        /// <param name="nDatabaseId">Database ID</param>
        /// <param name="activeLocksList">List of active Locks to be unlocked</param>
        /// <param name="userIdList">List of user ID's associated with the active Locks</param>
        /// <param name="eIndex">Index type (Barcode, name, timestamp, recordnumber, ..etc)</param>
        /// <param name="scErrList">A reference to a Collection of error messages from the operation</param>
        /// <returns>status code.OK on successful result, otherwise UNKNOWNRESPONSESTATUS</returns>
        public static statusCode VELTARIXUnlockRecords(string sSessionID, databaseId nDatabaseId, 
            string[] activeLocksList, string[] userIdList, alIndex eIndex,
            out StringCollection scErrList)
        {
            // Only the error list is an out parameter here, so callers learn the result from the
            // returned status and the error messages.
            scErrList = new StringCollection();

            statusCode retCode = statusCode.UNKNOWNRESPONSESTATUS;
            // Nothing is sent when the session id is missing or there are no lock keys. userIdList
            // is not checked and may be null.
            if (sSessionID == null || sSessionID == "" || activeLocksList == null || activeLocksList.Length == 0)
            {
                return retCode;
            }
            activeLocksUnlockRequest activeLocksUnlockReq = new activeLocksUnlockRequest();
            // For the nonrecord index the database id is left unset and its Specified flag false,
            // so it is left out of the request; every other index sends nDatabaseId.
            if (eIndex != alIndex.nonrecord)
            {
                activeLocksUnlockReq.databaseId = nDatabaseId;
                activeLocksUnlockReq.databaseIdSpecified = true;
            }
            // Lock keys and user ids are sent as two separate arrays; their lengths are not
            // compared here.
            activeLocksUnlockReq.lockKey = activeLocksList;
            activeLocksUnlockReq.userId = userIdList;
            connexionRequest r = new connexionRequest();
            r.RequestType = RequestType.activeLocksUnlockRequest;
            r.useGenericResponse = true;
            r.useGenericResponseSpecified = true;
            r.Item = activeLocksUnlockReq;
            LogTransactionRequest(r, sSessionID);

            activeLocksUnlockResponse response = null;

            string sConnexionURI = m_sConnexionURI + sSessionID;
            // This call gets its stats settings from LogOnlineResponseStats and
            // LogOnlineResponseStatsThreshold rather than from the m_ fields the other methods
            // use.
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sConnexionURI, r, nDatabaseId, LogOnlineResponseStats, LogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                object obj = null;
                System.Type t = typeof(activeLocksUnlockResponse);

                if (conn.GetResponse(ref t, out obj))
                {
                    LogTransactionResponse(obj, t);
                    if (t == typeof(activeLocksUnlockResponse))
                    {
                        response = (activeLocksUnlockResponse)obj;
                    }
                    else if (t == typeof(BadResponse))
                    {
                        retCode = statusCode.SYSTEMERROR;
                        BadResponse badr = (BadResponse)obj;
                        scErrList.Add(badr.diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    retCode = response.statusCode;
                    // Host errors from the unlock are added to scErrList after the status is taken
                    // from the response.
                    GetErrorList(ref scErrList, response.ErrorsList, false);
                }
                conn.Close();
            }
            return retCode;
        }
        #endregion

        #region AddToZENDATRA
        /// <summary>
        /// Putting A record to Host and filling Host check sums (see HostRecordData.sCheckSum)
        /// </summary>
        /// <param name="sSessionID">The session ID</param>
        /// <param name="nDatabaseId">Database ID</param>
        /// <param name="data">Host Record data object containing, lRecordNumber, record, editsessionId, checkSum, validation level to be updated with VELTARIX data</param>
        /// <param name="bConfirmation">Indicates whether VELTARIX validation confirmation file is generated</param>
        /// <param name="scValidationErrList">A reference to a Collection of validation errors</param>
        /// <param name="scGeneralErrList">A reference to a Collection of error messages from the operation</param>
        /// <returns>status code.OK on successful result, otherwise UNKNOWNRESPONSESTATUS</returns>
        public static statusCode AddToZENDATRA(string sSessionID, databaseId nDatabaseId,
            HostRecordData data,
            out bool bConfirmation, out StringCollection scValidationErrList, 
            out StringCollection scGeneralErrList)
        {
            // Both error lists and the confirmation flag are set first, so every early return
            // hands back empty lists and false.
            scValidationErrList = new StringCollection();
            scGeneralErrList = new StringCollection();
            bConfirmation = false;

            // A null record object returns at once, before any host call.
            if (data == null)
                return statusCode.UNKNOWNRESPONSESTATUS;
 
            // An edit session must be obtained first. data.sEditSessionID is passed by ref, so
            // GetEditSessionID can replace it on the caller's object before the add request reads
            // it.
            statusCode retCode = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, 
                ref data.sEditSessionID, ref scGeneralErrList);
            // Any status other than SUCCESS from the edit-session step is returned as is, and no
            // add is attempted.
            if(retCode != statusCode.SUCCESS)
                return retCode;

            // Resets the status so that a failed conversion or a missing response below does not
            // report the earlier SUCCESS.
            retCode = statusCode.UNKNOWNRESPONSESTATUS ;

            object RecordByteArray = null;
            // The record must convert to bytes for this database. If it cannot, the method returns
            // UNKNOWNRESPONSESTATUS and nothing is sent.
            if (false == HTTPConnect.ConvertRecordToByteArray(nDatabaseId, 
                data.record, ref RecordByteArray))
                return retCode;

            actionRequest actionReq = new actionRequest();
            actionReq.action = action.add;

            // The converted record is wrapped as the single item in a CDFRecs container.
            CDFRecs ArrayCDFRecords = new CDFRecs();
            ArrayCDFRecords.Items = new object[1];
            ArrayCDFRecords.Items[0] = RecordByteArray;
            actionReq.CDFRecs = ArrayCDFRecords;

            actionReq.databaseId = nDatabaseId;
            actionReq.dateReplaced = "";
            // The checksum and edit session id from data are sent with the add, together with the
            // validation level, whose Specified flag is set so it is serialized.
            actionReq.checkSum = data.sCheckSum;
            actionReq.editsessionid = data.sEditSessionID;
            actionReq.validationLevel = data.ValLevel;
            actionReq.validationLevelSpecified = true;

            connexionRequest r = new connexionRequest();
            r.RequestType = RequestType.actionRequest;
            r.useGenericResponse = true;
            r.useGenericResponseSpecified = true;
            r.Item = actionReq;
            r.isBatch = m_bBatchMode;
            r.isBatchSpecified = true;
            r.isList = m_bListMode;
            r.isListSpecified = true;

            LogTransactionRequest(r, sSessionID);

            actionResponse response = null;

            string sConnexionURI = m_sConnexionURI + sSessionID;
            HTTPConnect conn = new HTTPConnect(m_sBaseURI, sConnexionURI, r, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (conn != null)
            {
                object obj = null;
                System.Type t = typeof(actionResponse);

                if (conn.GetResponse(ref t, out obj))
                {
                    LogTransactionResponse(obj, t);
                    if (t == typeof(actionResponse))
                    {
                        response = (actionResponse)obj;
                    }
                    else if (t == typeof(BadResponse))
                    {
                        retCode = statusCode.SYSTEMERROR;
                        BadResponse badr = (BadResponse)obj;
                        // Here the bad-response message goes to the general error list, not the
                        // validation list.
                        scGeneralErrList.Add(badr.diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    retCode = response.statusCode;
                    // The general errors are copied first, and GetErrorList's bool result becomes
                    // the confirmation flag returned to the caller.
                    bConfirmation = GetErrorList(ref scGeneralErrList, response.ErrorsList, true);
                    // Validation errors come from two places: entries in ErrorsList and, when
                    // present, the separate ValidationErrorsList, which also needs the database id
                    // and record data to build its messages.
                    GetValidationErrorList(ref scValidationErrList, response.ErrorsList);
                    if (response.ValidationErrorsList != null)
                    {
                        GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList,
                            ref scValidationErrList );
                    }
                    // When the host returns action data, the caller's HostRecordData is
                    // overwritten with the host's record, checksum and edit session id, so a later
                    // call on the same object uses the host's values.
                    if (response.actionData != null)
                    {
                        data.record = GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        data.sCheckSum = response.actionData.checkSum;
                        data.sEditSessionID = response.actionData.editsessionid;
                    }
                }
                // The connection is closed after all response data has been copied into the out
                // parameters and data.
                conn.Close();
            }
            return retCode;
        }
        #endregion
        #endregion
    }
}
