/*
 * Sends session, import, support and record-action requests to a web service, and holds the static
 * settings those calls read. Each request method builds a typed request and wraps it in a
 * connexionRequest stamped with the shared batch mode flag, plus the list mode flag for the export
 * and record actions. It logs the request and posts it through HTTPConnect to m_sConnexionURI plus
 * the session id, then logs and unpacks the reply. A reply is either the expected response type,
 * whose statusCode and ErrorsList are returned, or a BadResponse, which yields SYSTEMERROR and its
 * diagnostic message. The record actions first refresh the edit session id, then serialize the
 * record, and then copy returned data back into the caller's HostRecordData.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.IO.Compression;
using UtilityLib;

namespace DataLib
{
    public partial class HostUI
    {
        /// <summary>
        /// Posts export statistics built from three two-dimensional string tables and returns the
        /// service status, with each error text in scErrMsg. Status begins as SUCCESS, so when
        /// InitExportBilling returns null no request is sent and SUCCESS is returned with an empty
        /// list.
        /// </summary>
        public static ConnexionUISchema.statusCode ReportLocalExports(string sSessionID, string[,] asBibData, string[,] asAuthData, string[,] asZENDATRAData, out System.Collections.Specialized.StringCollection scErrMsg)
        {
            #region Declarations
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.SUCCESS;
            // The list is created before any work, so callers always receive a non-null
            // collection, even when nothing is sent.
            scErrMsg = new System.Collections.Specialized.StringCollection();
            #endregion

            // InitExportBilling turns the three tables into the request body; a null result is
            // treated as nothing to send, not as an error.
            ConnexionUISchema.setExportStatRequest request = HostUI.InitExportBilling(asBibData, asAuthData, asZENDATRAData);
            if (request != null)
            {
                // From here status is reset, so a failed transport call (GetResponse returning
                // false) comes back as UNKNOWNRESPONSESTATUS rather than the SUCCESS assumed
                // above.
                status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

                //create and populate request
                ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
                // useGenericResponse and isBatch are paired with their Specified flags set true,
                // so both values are marked as given even when they are false.
                conRequest.RequestType = ConnexionUISchema.RequestType.setExportStatRequest;
                conRequest.useGenericResponse = true;
                conRequest.useGenericResponseSpecified = true;
                conRequest.Item = request;
                // isBatch and isList copy the static mode flags at the moment the request is
                // built, so changing BatchMode or ListMode later does not affect a request already
                // sent.
                conRequest.isBatch = m_bBatchMode;
                conRequest.isBatchSpecified = true;
                conRequest.isList = m_bListMode;
                conRequest.isListSpecified = true;

                // The request is logged before it is sent, so the log holds it even when the
                // connection or the response handling fails.
                HostUI.LogTransactionRequest(conRequest, sSessionID);

                // The response stays null unless the decoded reply is of the expected type, which
                // is what the check after the receive block tests.
                ConnexionUISchema.setExportStatResponse response = null;
                //complete web service url with targeted database & session id
                string sUri = m_sConnexionURI + sSessionID;
                //Connect to web service
                HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, ConnexionUISchema.databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
                if (connect != null)
                {
                    object oResponse = null;
                    Type oResponseType = typeof(ConnexionUISchema.setExportStatResponse);
                    // oResponseType is passed by ref with the expected type going in. On return it
                    // names the type actually decoded, which is why the branches below compare it
                    // against both the expected type and BadResponse.
                    bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                    if (bResponse == true)
                    {
                        // Only a received response is logged; when GetResponse returns false
                        // nothing is logged and status stays at UNKNOWNRESPONSESTATUS.
                        HostUI.LogTransactionResponse(oResponse, oResponseType);

                        // A decoded type that is neither setExportStatResponse nor BadResponse
                        // leaves response null and status unchanged, so the caller sees
                        // UNKNOWNRESPONSESTATUS with no message.
                        if (oResponseType == typeof(ConnexionUISchema.setExportStatResponse))
                            response = (ConnexionUISchema.setExportStatResponse)oResponse;
                        else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                        {
                            status = ConnexionUISchema.statusCode.SYSTEMERROR;
                            // The diagnostic text is the only detail kept from a BadResponse, and
                            // it becomes the single entry in scErrMsg.
                            scErrMsg.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                        }
                    }
                    if (response != null)
                    {
                        // The service's own status overrides the local one, and GetErrorList
                        // appends the texts from ErrorsList to the list the caller receives.
                        status = response.statusCode;
                        HostUI.GetErrorList(ref scErrMsg, response.ErrorsList, true);
                    }
                    // Close runs on every path that got a connection object, whether or not a
                    // response was decoded.
                    connect.Close();
                }
            }

            return status;
        }

        /// <summary>
        /// Sends a refreshSessionRequest naming the session and returns the service's status, with
        /// any error texts in scErrList.
        /// </summary>
        public static ConnexionUISchema.statusCode ResetSessionTimer(string sSessionID, out System.Collections.Specialized.StringCollection scErrList)
        {
            #region Declarations
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            scErrList = new System.Collections.Specialized.StringCollection();
            #endregion

            ConnexionUISchema.refreshSessionRequest request = new ConnexionUISchema.refreshSessionRequest();
            // The session id travels twice: inside the request body here, and appended to the
            // service URI below.
            request.ssessionid = sSessionID;

            //create and populate request
            ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
            conRequest.RequestType = ConnexionUISchema.RequestType.refreshSessionRequest;
            conRequest.useGenericResponse = true;
            conRequest.useGenericResponseSpecified = true;
            conRequest.Item = request;
            conRequest.isBatch = m_bBatchMode;
            // isList is not set on this request, so isList and its Specified flag keep their
            // defaults, unlike the export and record-action requests, which always send it.
            conRequest.isBatchSpecified = true;

            HostUI.LogTransactionRequest(conRequest, sSessionID);

            ConnexionUISchema.refreshSessionResponse response = null;
            //complete web service url with targeted database & session id
            string sUri = m_sConnexionURI + sSessionID;
            //Connect to web service
            HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, ConnexionUISchema.databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (connect != null)
            {
                object oResponse = null;
                // The expected type goes in through the ref argument; only refreshSessionResponse
                // or BadResponse coming back changes the status.
                Type oResponseType = typeof(ConnexionUISchema.refreshSessionResponse);
                bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                if (bResponse == true)
                {
                    HostUI.LogTransactionResponse(oResponse, oResponseType);

                    // The same three outcomes apply as in the other calls: a typed response, a
                    // BadResponse giving SYSTEMERROR, or anything else leaving
                    // UNKNOWNRESPONSESTATUS.
                    if (oResponseType == typeof(ConnexionUISchema.refreshSessionResponse))
                        response = (ConnexionUISchema.refreshSessionResponse)oResponse;
                    else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // The session status reported by the service replaces UNKNOWNRESPONSESTATUS
                    // only when a typed response arrived.
                    status = response.statusCode;
                    HostUI.GetErrorList(ref scErrList, response.ErrorsList, true);
                }
                connect.Close();
            }

            return status;
        }

        /// <summary>
        /// Uploads a local file's bytes so the service can import authority and bibliographic
        /// records, and reports how many of each the service counted. nAuthNum and nBibNum stay 0
        /// unless a typed response arrives.
        /// </summary>
        public static ConnexionUISchema.statusCode ImportAFile(string sSessionID, string sFileName, bool bApplyAuthCD,
            bool bApplyBibCD, string sMyStatus, out int nAuthNum, out int nBibNum, out StringCollection scErrList)
        {
            #region Declarations
            scErrList = new System.Collections.Specialized.StringCollection();
            nAuthNum = 0;
            nBibNum = 0;
            #endregion

            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            //populate request
            ConnexionUISchema.importRecordsRequest request = new ConnexionUISchema.importRecordsRequest();
            // Both record kinds are always requested for import; no parameter limits the import to
            // one kind.
            request.importAuthSpecified = true;
            request.importAuth = true;
            request.importBibSpecified = true;
            request.importBib = true;
            // A leading "@" is stripped before the name is used both in the request and as the
            // path opened below; for example "@C:\in.dat" becomes "C:\in.dat". An empty name makes
            // Substring(0, 1) throw ArgumentOutOfRangeException before any request is built.
            string sValue = sFileName.Substring(0, 1);
            if (sValue == "@")
                sFileName = sFileName.Substring(1);
            request.fileName = sFileName;
            // A false option leaves its Specified flag false, so the option is marked as not given
            // rather than sent as an explicit false.
            if (bApplyAuthCD == true)
            {
                request.applyAuthCDSpecified = true;
                request.applyAuthCD = bApplyAuthCD;
            }
            if (bApplyBibCD == true)
            {
                request.applyBibCDSpecified = true;
                request.applyBibCD = bApplyBibCD;
            }

            //add file content to request
            System.IO.FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            // Opening the stream throws if the file cannot be opened, and nothing here catches it,
            // so the exception reaches the caller before anything is logged or sent.
            // FileShare.ReadWrite lets the file be opened even while another process has it open
            // for writing.
            if (fs != null)
            {
                try
                {
                    // The whole file is read into one array sized by its length, and that array
                    // becomes the request's importFile payload.
                    long nLen = fs.Length;
                    byte[] fileBytes = new byte[nLen];
                    fs.Read(fileBytes, 0, (int)nLen);
                    request.importFile = fileBytes;
                }
                finally
                {
                    // The finally block closes the stream even when reading throws.
                    fs.Close();
                }
            }
            
            //create and populate request
            ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
            conRequest.RequestType = ConnexionUISchema.RequestType.importRecordsRequest;
            conRequest.useGenericResponse = true;
            conRequest.useGenericResponseSpecified = true;
            conRequest.Item = request;
            conRequest.isBatch = m_bBatchMode;
            conRequest.isBatchSpecified = true;

            // The logged request carries the full file content in importFile.
            HostUI.LogTransactionRequest(conRequest, sSessionID);

            ConnexionUISchema.importRecordsResponse response = null;
            //complete web service url with targeted database & session id
            string sUri = m_sConnexionURI + sSessionID;
            //Connect to web service
            ConnexionUISchema.databaseId nDatabaseId = ConnexionUISchema.databaseId.oluc;
            HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (connect != null)
            {
                object oResponse = null;
                Type oResponseType = typeof(ConnexionUISchema.importRecordsResponse);
                bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                if (bResponse == true)
                {
                    HostUI.LogTransactionResponse(oResponse, oResponseType);

                    // A BadResponse here still leaves both counts at 0, since they are only read
                    // from a typed response.
                    if (oResponseType == typeof(ConnexionUISchema.importRecordsResponse))
                        response = (ConnexionUISchema.importRecordsResponse)oResponse;
                    else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    status = response.statusCode;
                    // Unlike the other calls in this file, the third argument to GetErrorList is
                    // false here.
                    HostUI.GetErrorList(ref scErrList, response.ErrorsList, false);
                    // Convert.ToInt32 throws if a returned count cannot be represented as an
                    // Int32.
                    nAuthNum = System.Convert.ToInt32(response.authRecordCount);
                    nBibNum = System.Convert.ToInt32(response.bibRecordCount);
                }
                // The connection is closed after the counts are read, on both the success and the
                // failure paths that reach this block.
                connect.Close();
            }
            return status;
        }

        /// <summary>
        /// A static flag copied into isBatch of every request built after it is set.
        /// SubmitForReview also reads it to decide whether to send the date-check override and
        /// whether to keep a returned master record.
        /// </summary>
        public static bool BatchMode
        { 
            get { return m_bBatchMode; }
            set 
            { 
                m_bBatchMode = value;
            }
        }

        /// <summary>
        /// A static value, so one setting is shared by every caller of HostUI in the process.
        /// </summary>
        public static string BatchURLGeneral
        {
            get { return m_sBatchURLGeneral; }
            set
            {
                m_sBatchURLGeneral = value;
            }
        }

        public static string URLGeneral
        {
            get { return m_sURLGeneral; }
            set
            {
                m_sURLGeneral = value;
            }
        }

        /// <summary>
        /// A static flag copied into isList by ReportLocalExports, ReportError, AddToAuthorityFile
        /// and SubmitForReview; the session, import and support requests do not send it.
        /// </summary>
        public static bool ListMode
        {
            get { return m_bListMode; }
            set
            {
                m_bListMode = value;
            }
        }

        public static string HostResponseLog
        {
            get { return HostUI.m_sHostResponseLog; }
            set { HostUI.m_sHostResponseLog = value; }
        }

        public static string LocalFileErrorLogFile
        {
            get { return HostUI.m_sLocalFileErrorLogFile; }
            set
            {
                HostUI.m_sLocalFileErrorLogFile = value;
            }
        }

        public static bool Compress
        {
            get { return m_bCompress; }
            set
            {
                m_bCompress = value;
            }
        }
        
        public static bool KeepAlive
        {
            get { return m_bKeepAlive; }
            set
            {
                m_bKeepAlive = value;
            }
        }

        public static string UserAgent
        { 
            get { return m_sUserAgent; }
            set
            {
                m_sUserAgent = value;
            }
        }

        public static string DevWidgets
        { 
            get { return m_sDevWidgets; }
            set
            {
                m_sDevWidgets = value;
            }
        }

        public static string WebServiceProtocol
        { 
            get { return m_sWebServiceProtocol; }
            set
            {
                m_sWebServiceProtocol = value;
            }
        }

        public static int ThinkTime
        { 
            get { return m_nThinkTime; }
            set
            {
                m_nThinkTime = value;
            }
        }

        public static bool LogLocalFileErrors
        {
            get { return HostUI.m_bLogLocalFileErrors; }
            set
            {
                HostUI.m_bLogLocalFileErrors = value;
            }
        }

        /// <summary>
        /// Passed, together with the threshold below, into every HTTPConnect this file constructs,
        /// so a change applies from the next call made.
        /// </summary>
        public static bool LogOnlineResponseStats
        {
            get { return HostUI.m_bLogOnlineResponseStats; }
            set
            {
                HostUI.m_bLogOnlineResponseStats = value;
            }
        }

        /// <summary>
        /// Passed as the last HTTPConnect constructor argument alongside LogOnlineResponseStats on
        /// each request in this file.
        /// </summary>
        public static int LogOnlineResponseStatsThreshold
        {
            get { return HostUI.m_nLogOnlineResponseStatsThreshold; }
            set
            {
                HostUI.m_nLogOnlineResponseStatsThreshold = value;
            }
        }

        public static bool LogOnlineTransactions
        {
            get { return HostUI.m_bLogOnlineTransactions; }
            set
            {
                HostUI.m_bLogOnlineTransactions = value;
            }
        }

        #region Proxy Information Methods
        /// <summary>
        /// Stores the proxy settings in static fields without validating them. Only the domain is
        /// trimmed, and a null domain stays null; for example " dom " is stored as "dom".
        /// </summary>
        public static void SetProxyInfo(bool bUseProxy, string sAddress, int nPort,
            bool bUseAuth, string sUserId, string sPassword, string sDomain, bool bDisableDefaultProxy)
        {
            m_bUseProxy = bUseProxy;
            m_sProxyAddress = sAddress;
            m_nProxyPort = nPort;
            m_bUseProxyAuth = bUseAuth;
            m_sProxyUserId = sUserId;
            m_sProxyPassword = sPassword;
            m_sProxyDomain = sDomain;
            if (m_sProxyDomain != null)
                m_sProxyDomain = m_sProxyDomain.Trim();
            m_bDisableDefaultProxy = bDisableDefaultProxy;
        }
        #endregion

        /// <summary>
        /// Exposes the static m_ErrorWebResponse with no setter, so callers can read it but not
        /// replace it.
        /// </summary>
        public static HTTPConnect.ErrorWebResponse ErrorWebResponse
        {
            get { return HostUI.m_ErrorWebResponse; }
        }

        /// <summary>
        /// Sends a support message. A purpose other than "suggestion" or "problem" leaves
        /// request.purpose at its default value. Any recipient other than "freetext" is sent to
        /// veltarix.
        /// </summary>
        public static ConnexionUISchema.statusCode ContactVELTARIX(string sSessionID, string sMessage, string sUserEmail, string sUserName,
            string sUserPhone, bool bCopyMe, string sAnyEmail, bool bPhoneMe, string sPurpose, string sRecipient, out System.Collections.Specialized.StringCollection scErrList)
        {
            // Status starts as UNKNOWNRESPONSESTATUS and changes only when a typed response or a
            // BadResponse arrives.
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            scErrList = new System.Collections.Specialized.StringCollection();

            ConnexionUISchema.contactSupportRequest request = new ConnexionUISchema.contactSupportRequest();
            request.comment = sMessage;
            request.contactEmail = sUserEmail;
            request.contactName = sUserName;
            request.contactPhone = sUserPhone;
            request.copyMe = bCopyMe;
            // networkContactSpecified is always false here, so no network-contact value is marked
            // as given.
            request.networkContactSpecified = false;
            request.emails = sAnyEmail;
            request.okayToPhone = bPhoneMe;
            // The match is exact and case-sensitive, so "Problem" or a null purpose matches
            // neither case.
            switch (sPurpose)
            {
                case "suggestion":
                    request.purpose = ConnexionUISchema.purpose.suggestion;
                    break;
                case "problem":
                    request.purpose = ConnexionUISchema.purpose.problem;
                    break;
            }
            // This comparison is case-sensitive too: "FreeText" falls to the last branch and is
            // sent as veltarix.
            if (sRecipient == "veltarix")
                request.recipient = ConnexionUISchema.recipient.veltarix;
            else if (sRecipient == "freetext")
                request.recipient = ConnexionUISchema.recipient.freetext;
            else
                request.recipient = ConnexionUISchema.recipient.veltarix;

            //create and populate request
            ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
            // The support message goes out as its own request type but uses the same envelope,
            // batch flag and oluc database as the other calls.
            conRequest.RequestType = ConnexionUISchema.RequestType.contactSupportRequest;
            conRequest.useGenericResponse = true;
            conRequest.useGenericResponseSpecified = true;
            conRequest.Item = request;
            conRequest.isBatch = m_bBatchMode;
            conRequest.isBatchSpecified = true;

            HostUI.LogTransactionRequest(conRequest, sSessionID);

            ConnexionUISchema.contactSupportResponse response = null;
            //complete web service url with targeted database & session id
            string sUri = m_sConnexionURI + sSessionID;
            //Connect to web service
            HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, ConnexionUISchema.databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (connect != null)
            {
                object oResponse = null;
                Type oResponseType = typeof(ConnexionUISchema.contactSupportResponse);
                bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                if (bResponse == true)
                {
                    HostUI.LogTransactionResponse(oResponse, oResponseType);

                    if (oResponseType == typeof(ConnexionUISchema.contactSupportResponse))
                        response = (ConnexionUISchema.contactSupportResponse)oResponse;
                    else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // Any error texts in the reply are appended after the status is taken from it.
                    status = response.statusCode;
                    HostUI.GetErrorList(ref scErrList, response.ErrorsList, true);
                }
                connect.Close();
            }

            return status;
        }

        /// <summary>
        /// Sends a reportError action for one record with the reporter's details, then refreshes
        /// the caller's HostRecordData from any record the service returns. Validation messages and
        /// general messages are returned in separate lists, both created before the null check, so
        /// neither is ever null.
        /// </summary>
        public static ConnexionUISchema.statusCode ReportError(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, HostRecordData data, bool bHasLongTermLock, bool bHasLongTermLockSpecified,
            string sVELTARIXSymbol, string sUserName, string sUserEmail, bool bCopyMe, string sMessage, out System.Collections.Specialized.StringCollection scValidationErrList, out System.Collections.Specialized.StringCollection scGeneralErrList)
        {
            #region Initializations
            scValidationErrList = new System.Collections.Specialized.StringCollection();
            scGeneralErrList = new System.Collections.Specialized.StringCollection();
            if (data == null)
            {
                // A null record returns UNKNOWNRESPONSESTATUS with both lists empty and nothing
                // sent.
                ConnexionUISchema.statusCode st = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS; return st;
            }
            #endregion

            // GetEditSessionID writes the edit session id into data by ref and adds its errors to
            // the general list. Any status other than SUCCESS is returned as is, before the record
            // is serialized.
            ConnexionUISchema.statusCode status = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber,
                ref data.sEditSessionID, ref scGeneralErrList);
            if (status != ConnexionUISchema.statusCode.SUCCESS)
                return status;
            
            // The reset means a failed record conversion, which returns just below, reports
            // UNKNOWNRESPONSESTATUS rather than the SUCCESS just obtained.
            status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            //Create veltarix record object for request
            object veltarixRecord = null;
            // ConvertRecordToByteArray fills veltarixRecord from data.record for the given
            // database; on false the method returns without contacting the service.
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref veltarixRecord) == false)
                return status;

            //populate request
            ConnexionUISchema.actionRequest request = new ConnexionUISchema.actionRequest();
            request.action = ConnexionUISchema.action.reportError;
            ConnexionUISchema.CDFRecs cdfRecs = new ConnexionUISchema.CDFRecs();
            // CDFRecs always carries exactly this one record.
            cdfRecs.Items = new object[1];
            cdfRecs.Items[0] = veltarixRecord;
            request.CDFRecs = cdfRecs;
            // The checksum, replacement date and edit session id all come from data, so data must
            // hold the values last returned by the service for this record.
            request.checkSum = data.sCheckSum;
            request.databaseId = nDatabaseId;
            request.dateReplaced = data.sDateReplaced;
            request.editsessionid = data.sEditSessionID;
            request.hasLongTermLock = bHasLongTermLock;
            request.hasLongTermLockSpecified = bHasLongTermLockSpecified;
            // reportErrorOptions carries the reporter's identity, institution symbol and message,
            // with copyUser taken from bCopyMe.
            request.reportErrorOptions = new ConnexionUISchema.reportErrorOptions();
            request.reportErrorOptions.copyUser = bCopyMe;
            request.reportErrorOptions.email = sUserEmail;
            request.reportErrorOptions.errorDescription = sMessage;
            request.reportErrorOptions.instSym = sVELTARIXSymbol;
            request.reportErrorOptions.userName = sUserName;

            //create and populate request
            ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
            // Record actions share the actionRequest type; the action field set above is what
            // makes this one a reportError.
            conRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
            conRequest.useGenericResponse = true;
            conRequest.useGenericResponseSpecified = true;
            conRequest.Item = request;
            conRequest.isBatch = m_bBatchMode;
            conRequest.isBatchSpecified = true;
            conRequest.isList = m_bListMode;
            conRequest.isListSpecified = true;

            HostUI.LogTransactionRequest(conRequest, sSessionID);

            ConnexionUISchema.actionResponse response = null;
            //complete web service url with targeted database & session id
            string sUri = m_sConnexionURI + sSessionID;
            //Connect to web service
            HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (connect != null)
            {
                object oResponse = null;
                Type oResponseType = typeof(ConnexionUISchema.actionResponse);
                bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                if (bResponse == true)
                {
                    HostUI.LogTransactionResponse(oResponse, oResponseType);

                    if (oResponseType == typeof(ConnexionUISchema.actionResponse))
                        response = (ConnexionUISchema.actionResponse)oResponse;
                    else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scGeneralErrList.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    status = response.statusCode;
                    // ErrorsList is passed both to GetValidationErrorList here and to GetErrorList
                    // below; the structured ValidationErrorsList adds to the same validation list
                    // only when present.
                    HostUI.GetValidationErrorList(ref scValidationErrList, response.ErrorsList);
                    if (response.ValidationErrorsList != null)
                    {
                        HostUI.GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList, ref scValidationErrList);
                    }
                    HostUI.GetErrorList(ref scGeneralErrList, response.ErrorsList, true);
                    // When actionData is present, the record, checksum, edit session id and
                    // holdings count are always replaced. The three boolean flags change only when
                    // their Specified flag is set, so an unspecified flag keeps the caller's
                    // earlier value.
                    if (response.actionData != null)
                    {
                        //Get the merged record
                        data.record = HostUI.GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        data.sCheckSum = response.actionData.checkSum;
                        data.sEditSessionID = response.actionData.editsessionid;
                        data.nHoldings = System.Convert.ToInt32(response.actionData.holdingsCount);
                        if (response.actionData.hasLocalHoldingsSpecified == true)
                            data.bHasLocalHoldings = response.actionData.hasLocalHoldings;
                        if (response.actionData.hasIRsSpecified == true)
                            data.bHasIRs = response.actionData.hasIRs;
                        if (response.actionData.isHeldSpecified == true)
                            data.bHeld = response.actionData.isHeld;
                        // For the three Save databases the lock comes from MasterRecordLocked when
                        // that is specified. Otherwise recordLocked is used, except for
                        // corc3constantData, where bLocked is never changed. For example,
                        // corc3Save without MasterRecordLockedSpecified falls to the else branch
                        // and takes recordLocked if that is specified.
                        if (((nDatabaseId == ConnexionUISchema.databaseId.corc3Save) ||
                            (nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDBSave) || (nDatabaseId == ConnexionUISchema.databaseId.zendatraSave)) &&
                            (response.actionData.MasterRecordLockedSpecified == true))
                        {
                            //this will be Save and constant fix; retrieve is defaulted to true
                            data.bLocked = response.actionData.MasterRecordLocked;
                        }
                        else
                        {
                            if ((nDatabaseId != ConnexionUISchema.databaseId.corc3constantData) && (response.actionData.recordLockedSpecified == true))
                                data.bLocked = response.actionData.recordLocked;
                        }
                        // The four Glimir values are copied as returned, including null, without
                        // any Specified check.
                        data.sGlimirManifestationCount = response.actionData.GlimirManifestationCount;
                        data.sGlimirManifestationId = response.actionData.GlimirManifestationId;
                        data.sGlimirMyTotalHoldingCount = response.actionData.GlimirMyTotalHoldingCount;
                        data.sGlimirTotalHoldingCount = response.actionData.GlimirTotalHoldingCount;
                    }
                }
                connect.Close();
            }
            return status;
        }

        /// <summary>
        /// Sends an add action for one record and returns the status. bConfirmation is the return
        /// value of GetErrorList on the response's ErrorsList, and it stays false when no typed
        /// response arrives.
        /// </summary>
        public static ConnexionUISchema.statusCode AddToAuthorityFile(string sSessionID, 
            ConnexionUISchema.databaseId nDatabaseId, HostRecordData data, out bool bConfirmation, out System.Collections.Specialized.StringCollection scValidationErrList, out System.Collections.Specialized.StringCollection scGeneralErrList)
        {
            #region Initializations
            scValidationErrList = new System.Collections.Specialized.StringCollection();
            scGeneralErrList = new System.Collections.Specialized.StringCollection();
            bConfirmation = false;
            if (data == null)
            {
                ConnexionUISchema.statusCode st = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS; return st;
            }
            #endregion

            // An add still needs a current edit session id; a non-SUCCESS status here ends the
            // call before the record is serialized.
            ConnexionUISchema.statusCode status = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber,
                ref data.sEditSessionID, ref scGeneralErrList);
            if (status != ConnexionUISchema.statusCode.SUCCESS)
                return status;

            status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            //Create veltarix record object for request
            object veltarixRecord = null;
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref veltarixRecord) == false)
                return status;

            //populate request
            ConnexionUISchema.actionRequest request = new ConnexionUISchema.actionRequest();
            // dateReplaced is sent as an empty string rather than data.sDateReplaced, and no
            // long-term-lock values are set on this request.
            request.action = ConnexionUISchema.action.add;
            ConnexionUISchema.CDFRecs cdfRecs = new ConnexionUISchema.CDFRecs();
            cdfRecs.Items = new object[1];
            cdfRecs.Items[0] = veltarixRecord;
            request.CDFRecs = cdfRecs;
            request.databaseId = nDatabaseId;
            request.dateReplaced = "";
            request.checkSum = data.sCheckSum;
            request.editsessionid = data.sEditSessionID;

            //create and populate request
            ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
            // Batch and list flags are sent exactly as for the other record actions.
            conRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
            conRequest.useGenericResponse = true;
            conRequest.useGenericResponseSpecified = true;
            conRequest.Item = request;
            conRequest.isBatch = m_bBatchMode;
            conRequest.isBatchSpecified = true;
            conRequest.isList = m_bListMode;
            conRequest.isListSpecified = true;

            HostUI.LogTransactionRequest(conRequest, sSessionID);

            ConnexionUISchema.actionResponse response = null;
            //complete web service url with targeted database & session id
            string sUri = m_sConnexionURI + sSessionID;
            //Connect to web service
            HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (connect != null)
            {
                object oResponse = null;
                Type oResponseType = typeof(ConnexionUISchema.actionResponse);
                bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                if (bResponse == true)
                {
                    HostUI.LogTransactionResponse(oResponse, oResponseType);

                    if (oResponseType == typeof(ConnexionUISchema.actionResponse))
                        response = (ConnexionUISchema.actionResponse)oResponse;
                    else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scGeneralErrList.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    status = response.statusCode;
                    // Here GetErrorList runs before GetValidationErrorList, and its boolean result
                    // is kept as the confirmation flag handed back to the caller.
                    bConfirmation = HostUI.GetErrorList(ref scGeneralErrList, response.ErrorsList, true);
                    HostUI.GetValidationErrorList(ref scValidationErrList, response.ErrorsList);
                    if (response.ValidationErrorsList != null)
                    {
                        HostUI.GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList, ref scValidationErrList);
                    }
                    // Only the record, checksum and edit session id are refreshed after an add;
                    // the holdings, lock and Glimir fields in data are left as they were.
                    if (response.actionData != null)
                    {
                        //Get the merged record
                        data.record = HostUI.GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        data.sCheckSum = response.actionData.checkSum;
                        data.sEditSessionID = response.actionData.editsessionid;
                    }
                }
                connect.Close();
            }
            return status;
        }

        /// <summary>
        /// Sends a submitForReview action for one record, attaching workflow and status options
        /// that depend on the database, and copies returned data back into HostRecordData.
        /// lSaveFileNum is -1 unless the record held in data afterwards carries a save-file slot.
        /// </summary>
        public static ConnexionUISchema.statusCode SubmitForReview(string sSessionID, ConnexionUISchema.databaseId nDatabaseId,
            HostRecordData data, bool bHasLongTermLock, bool bHasLongTermLockSpecified,
            UtilityLib.Utility.WorkflowStatus nWorkflowStatus, string sMyStatus, UtilityLib.Utility.SourceStatus eSource,
            string sInstCodes,
            out long lSaveFileNum, out bool bConfirmation, out System.Collections.Specialized.StringCollection scValidationErrList, out System.Collections.Specialized.StringCollection scGeneralErrList)
        {
            #region Initializations
            // All outputs are set before the null check, so every return path leaves them defined.
            lSaveFileNum = -1;
            scValidationErrList = new System.Collections.Specialized.StringCollection();
            scGeneralErrList = new System.Collections.Specialized.StringCollection();
            bConfirmation = false;
            if (data == null)
            {
                ConnexionUISchema.statusCode st = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS; return st;
            }
            #endregion

            ConnexionUISchema.statusCode status = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber,
                ref data.sEditSessionID, ref scGeneralErrList);
            if (status != ConnexionUISchema.statusCode.SUCCESS)
                return status;

            status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            //Create veltarix record object for request
            object veltarixRecord = null;
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref veltarixRecord) == false)
                return status;

            //populate request
            ConnexionUISchema.actionRequest request = new ConnexionUISchema.actionRequest();
            // The record goes in the same single-item CDFRecs layout as the other actions, with
            // the caller's date, checksum and edit session id.
            request.action = ConnexionUISchema.action.submitForReview;
            ConnexionUISchema.CDFRecs cdfRecs = new ConnexionUISchema.CDFRecs();
            cdfRecs.Items = new object[1];
            cdfRecs.Items[0] = veltarixRecord;
            request.CDFRecs = cdfRecs;
            request.databaseId = nDatabaseId;
            request.dateReplaced = data.sDateReplaced;
            request.checkSum = data.sCheckSum;
            request.editsessionid = data.sEditSessionID;
            request.hasLongTermLock = bHasLongTermLock;
            // hasLongTermLock is marked as given only when the caller passes
            // bHasLongTermLockSpecified true.
            request.hasLongTermLockSpecified = bHasLongTermLockSpecified;
            //this is mandatory according to the XSD
            request.submitForReviewOptions = new ConnexionUISchema.submitForReviewOptions();
            // instList is always set, even when sInstCodes is null or empty.
            request.submitForReviewOptions.instList = sInstCodes;
            // The date-check override is sent only in batch mode. It is the inverse of
            // bCheckDateReplaced, so a record that wants its replacement date checked sends
            // ignoreDateCheck false.
            if (m_bBatchMode == true)
            {
                request.ignoreDateCheck = !data.bCheckDateReplaced;
                request.ignoreDateCheckSpecified = true;
            }
            // Databases other than the four listed get no updateSaveOptions at all.
            switch (nDatabaseId)
            {
                case ConnexionUISchema.databaseId.oluc:
                case ConnexionUISchema.databaseId.corc3Save:
                    ////These 3 items are not mandatory according to the XSD
                    if ((nWorkflowStatus != UtilityLib.Utility.WorkflowStatus.eBlankCell) || (sMyStatus != null))
                    {
                        request.updateSaveOptions = new ConnexionUISchema.updateSaveOptions();
                        // The derived flag is only ever set to true; a source that is not derived
                        // leaves isDerivedRecordSpecified false.
                        if (eSource == UtilityLib.Utility.SourceStatus.eDerived)
                        {
                            request.updateSaveOptions.isDerivedRecord = true;
                            request.updateSaveOptions.isDerivedRecordSpecified = true;
                        }
                        if (nWorkflowStatus != UtilityLib.Utility.WorkflowStatus.eBlankCell)
                        {
                            request.updateSaveOptions.workflowStatusSpecified = true;
                            // Three values map directly; any other non-blank workflow status is
                            // sent as Inprocess.
                            switch (nWorkflowStatus)
                            {
                                case Utility.WorkflowStatus.eCompleted:
                                    request.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Completed;
                                    break;
                                case Utility.WorkflowStatus.eInReview:
                                    request.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Inreview;
                                    break;
                                case Utility.WorkflowStatus.eNew:
                                    request.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.New;
                                    break;
                                default:
                                    request.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Inprocess;
                                    break;
                            }
                        }
                        //Set it to null if empty
                        if (sMyStatus != null)
                        {
                            // Trimming before the empty check means a status of only spaces is
                            // treated the same as no status.
                            sMyStatus = sMyStatus.Trim();
                            if (sMyStatus == "")
                                sMyStatus = null;
                        }
                        if (sMyStatus != null)
                            request.updateSaveOptions.myStatus = sMyStatus;
                    }
                    break;
                case ConnexionUISchema.databaseId.CorcAuthDB:
                case ConnexionUISchema.databaseId.CorcAuthDBSave:
                    //Set the Workflow status for Authority record otherwise it does not save it properly
                    if (nWorkflowStatus != UtilityLib.Utility.WorkflowStatus.eBlankCell)
                    {
                        // For authority databases the mapping is done by GetWorkflowSchemaValue,
                        // and eSource and sMyStatus are not used.
                        request.updateSaveOptions = new ConnexionUISchema.updateSaveOptions();
                        request.updateSaveOptions.workflowStatusSpecified = true;
                        request.updateSaveOptions.workflowStatus = GetWorkflowSchemaValue(nWorkflowStatus);
                    }
                    break;
            }

            //create and populate request
            ConnexionUISchema.connexionRequest conRequest = new ConnexionUISchema.connexionRequest();
            conRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
            conRequest.useGenericResponse = true;
            conRequest.useGenericResponseSpecified = true;
            conRequest.Item = request;
            conRequest.isBatch = m_bBatchMode;
            conRequest.isBatchSpecified = true;
            conRequest.isList = m_bListMode;
            conRequest.isListSpecified = true;

            HostUI.LogTransactionRequest(conRequest, sSessionID);

            ConnexionUISchema.actionResponse response = null;
            //complete web service url with targeted database & session id
            string sUri = m_sConnexionURI + sSessionID;
            //Connect to web service
            HTTPConnect connect = new HTTPConnect(m_sBaseURI, sUri, conRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (connect != null)
            {
                object oResponse = null;
                Type oResponseType = typeof(ConnexionUISchema.actionResponse);
                bool bResponse = connect.GetResponse(ref oResponseType, out oResponse);
                if (bResponse == true)
                {
                    HostUI.LogTransactionResponse(oResponse, oResponseType);

                    if (oResponseType == typeof(ConnexionUISchema.actionResponse))
                        response = (ConnexionUISchema.actionResponse)oResponse;
                    else if (oResponseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scGeneralErrList.Add(((ConnexionUISchema.BadResponse)oResponse).diagnosticMessage);
                    }
                }
                if (response != null)
                {
                    // The service status replaces the local one before any error lists are filled
                    // or record data is copied.
                    status = response.statusCode;
                    HostUI.GetValidationErrorList(ref scValidationErrList, response.ErrorsList);
                    if (response.ValidationErrorsList != null)
                    {
                        HostUI.GetValidationErrorList(nDatabaseId, data, response.ValidationErrorsList, ref scValidationErrList);
                    }
                    HostUI.GetErrorList(ref scGeneralErrList, response.ErrorsList, true);
                    if (response.actionData != null)
                    {
                        // The master copy is kept only when the service reports
                        // ORIGINALRECORDREPLACED for a batch request whose date check was on, that
                        // is, with ignoreDateCheck false. Then data.record keeps the caller's
                        // record, and bMasterRecReturned, set true here and not cleared in this
                        // method, marks that masterRecord holds the service's copy. In every other
                        // case the returned record replaces data.record.
                        if ((status == ConnexionUISchema.statusCode.ORIGINALRECORDREPLACED) &&
                            (m_bBatchMode == true) && (request.ignoreDateCheckSpecified == true) &&
                            (data.bCheckDateReplaced == true))
                        {
                            data.masterRecord = HostUI.GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                            data.bMasterRecReturned = true;
                        }
                        else
                        {
                            //We are doing the interactive failed request for overwrite
                            data.record = HostUI.GetRecordObjectFromCDF(response.actionData.CDFRecs, response.actionData.databaseId);
                        }
                        // Edit session id, holdings count and checksum are replaced in both
                        // branches above, while the boolean flags follow their Specified flags.
                        data.sEditSessionID = response.actionData.editsessionid;
                        data.nHoldings = System.Convert.ToInt32(response.actionData.holdingsCount);
                        data.sCheckSum = response.actionData.checkSum;
                        if (response.actionData.isHeldSpecified == true)
                            data.bHeld = response.actionData.isHeld;
                        if (response.actionData.hasLocalHoldingsSpecified == true)
                            data.bHasLocalHoldings = response.actionData.hasLocalHoldings;
                        if (response.actionData.hasIRsSpecified == true)
                            data.bHasIRs = response.actionData.hasIRs;
                        // The lock rule is the same as in ReportError: Save databases use
                        // MasterRecordLocked when specified, and corc3constantData never changes
                        // bLocked.
                        if (((nDatabaseId == ConnexionUISchema.databaseId.corc3Save) ||
                            (nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDBSave) || (nDatabaseId == ConnexionUISchema.databaseId.zendatraSave)) &&
                            (response.actionData.MasterRecordLockedSpecified == true))
                        {
                            //this will be Save and constant fix; retrieve is defaulted to true
                            data.bLocked = response.actionData.MasterRecordLocked;
                        }
                        else
                        {
                            if ((nDatabaseId != ConnexionUISchema.databaseId.corc3constantData) && (response.actionData.recordLockedSpecified == true))
                                data.bLocked = response.actionData.recordLocked;
                        }

                        nDatabaseId = response.actionData.databaseId;
                        //Get save file number
                        if ((data.record != null) && (data.record.GetType() == typeof(ConnexionUISchema.CDFRecType1)))
                        {
                            ConnexionUISchema.CDFRecType1 rec = (ConnexionUISchema.CDFRecType1)data.record;
                            if ((rec.Admin != null) && (rec.Admin.SaveFile != null))
                            {
                                string sValue = rec.Admin.SaveFile.Slot;
                                // Convert.ToInt32 returns 0 for a null Slot and throws
                                // FormatException for text that is not a whole number; the Int32
                                // result widens to the long output. For example, Slot "12" gives
                                // lSaveFileNum 12.
                                lSaveFileNum = System.Convert.ToInt32(sValue);
                            }
                        }
                        else if ((data.record != null) && (data.record.GetType() == typeof(ConnexionUISchema.CDFRecType4)))
                        {
                            // This is the same slot lookup as for CDFRecType1, since both record
                            // types expose Admin.SaveFile.Slot.
                            ConnexionUISchema.CDFRecType4 rec = (ConnexionUISchema.CDFRecType4)data.record;
                            if ((rec.Admin != null) && (rec.Admin.SaveFile != null))
                            {
                                string sValue = rec.Admin.SaveFile.Slot;
                                lSaveFileNum = System.Convert.ToInt32(sValue);
                            }
                        }

                        // The Glimir values are copied unconditionally, so a reply without them
                        // overwrites the caller's earlier values with whatever the response holds.
                        data.sGlimirManifestationCount = response.actionData.GlimirManifestationCount;
                        data.sGlimirManifestationId = response.actionData.GlimirManifestationId;
                        data.sGlimirMyTotalHoldingCount = response.actionData.GlimirMyTotalHoldingCount;
                        data.sGlimirTotalHoldingCount = response.actionData.GlimirTotalHoldingCount;
                    }
                }
                // The connection is closed only after all returned data has been copied into data.
                connect.Close();
            }
            return status;
        }
        
    }
}
