using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using UtilityLib;
using System.Xml.Serialization;


namespace DataLib
{
    public partial class HostUI
    {
        // Client/Server Interaction
        // Client INTERACTION Seq. Diagram: referential_integrity_tool rev 1.0
        // Client INTERACTION Seq. Diagram: searching rev 1.0
        // Logon Activity Diagram 04/27/2011
        // Logoff Activity Diagram 04/27/2011
        // Search Activity Diagram 04/27/2011


        // Class that handles/formats all communication between client UI and all pieces of host


        // Login related data
        private const int m_nInactivityTimeout = 40;    // give client time to log back on
        private const int m_nBrowseNumTerms = 50;
        internal const int m_nSearchNextCount = 100;
        internal const int CCP_TOTAL_UPLOAD_MAX = (500 * 1024);
        internal const int CCP_FILE_UPLOAD_MAX = 50000;	// default CCP upload file size limit
        internal const string m_sBibType = "CDFRecType";
        internal const string m_sSaveFileType = "CDFRecType1";
        internal const string m_sConstDataType = "CDFRecType2";
        internal const string m_sAuthType = "CDFRecType3";

        public static string AppPath
        {
            get { return m_sAppPath; }
            set { m_sAppPath = value; }
        }
        public static string ValidationUrl
        {
            get { return m_sValidationUrl; }
            set { m_sValidationUrl = value; }
        }

        private static string GetBaseURI(string sBaseURI)
        {
            // alter the value of the baseURI if we are running in batch mode

            string ret = sBaseURI;

            // The substitution happens only when batch mode is on, the URI given is exactly the
            // general URL, and a non-empty batch URL has been set; any other URI is returned
            // unchanged.
            if (m_bBatchMode && sBaseURI == m_sURLGeneral && m_sBatchURLGeneral != null && m_sBatchURLGeneral != "") {
                ret = m_sBatchURLGeneral;
            }

            return ret;
        }

        // Precreate serializers while we pop up the logon UI to decrease perceived time
        public static void PreloadLogon(string sBaseURI)
        {
            // The request built here is never sent; only the serializer construction below
            // matters.
            ConnexionUISchema.logonRequest oRequest;
            oRequest = new ConnexionUISchema.logonRequest();

            ConnexionUISchema.connexionRequest oConnexionRequest = new ConnexionUISchema.connexionRequest();
            oConnexionRequest.RequestType = ConnexionUISchema.RequestType.logonRequest;
            oConnexionRequest.useGenericResponse = true;
            oConnexionRequest.useGenericResponseSpecified = true;
            oConnexionRequest.Item = oRequest;

            // MSXML is slow to start because of adding ADSO view of MSXML to GAC
            // Alleviate this by doing the XmlSerializer preload here

            m_reqSerializer = new XmlSerializer(typeof(ConnexionUISchema.connexionRequest));
            // These static serializers are the ones Logon reuses; building them early moves the
            // serializer startup cost off the logon call.
            m_respSerializer = new XmlSerializer(typeof(ConnexionUISchema.connexionResponse));
        }

        // output parameters:
        //   bOverflowSession: true if OLUC said this session was an "overflow" session - allows OLUC to
        //                          create more WC1 sessions to handle more traffic (client can be slowed down)
        //   bLocalHoldingsAuthoLevel: first search is "Local" if this is true; blank/null means no Local Holdings server exists 

        public static ConnexionUISchema.statusCode Logon(
            string sBaseURI,                        // URL for initial logon call (note batch mode may change URL)
            string sAuthorization,                  // userid
            ref string sAuthoLevel,                // authorization level requested
            string sPassword,                       // password
            string sClientVersion,                  // Windows - get via File.GetLastWriteTime ( this.GetType().Module.FullyQualifiedName );
            string sOSVersion,                      // Windows - get via Environment.OSVersion.ToString();  
                                                    //   batch version is constructed:  Windows Vista/Windows Server 2003/(big number)5.2.3790.0 for S-Server 3, 5.2.3790.0 for Batch Server 3
            string[,] asExportBibData,              // data used for billing - [i,0] = record VELTARIX number (numeric string); [i,1] = told to import (bool_ptr: -1/0=yes/no); [i,2] = exporting System.Institution symb/fak;  [i,3] record char string 
            string[,] asExportAuthData,             // data used for billing - [i,0] = record Control number ($nM8 valueor $1 value for new records); [i,1] = told to import (bool_ptr: -1/0=yes/no); [i,2] = exporting System.Institution symb/fak;  
            string[,] asExportZENDATRAData,             // data used for billing - [i,0] = record VELTARIX number; [i,1] = importOK int is always 1,  exportInstSymb is source#; [i,2] = importOK; [i,3] is NULL
            string sUILang,
            out string sInstCode,                   // authorized institution symbol
            out int nInstNum,                       // the institution number (needed only for cataloging)
            out string sHoldLibCode,                // HoldLibraryCode
            out string sNUCSymbol,                  // NUCSymbol
            out string sDefClassScheme,             // default classification
            out string sMOD,                        // current OLUC log on message
            out string sBibCDName,                 //  Bib config upload decript name
            out ConnexionUISchema.CDRule cdRule,    // CD rule  D-18348
            out string sLogonGreeting,              // logon message specific to this user and authorization
            out int nInactivityTimeout,             // number of seconds before we *should* get timeout response from OLUC
            out Hashtable htAuthoLevels,            // available authorization levels
            out DateTime dtLocalLogonTime,
            out DateTime dtVELTARIXLogonTime,
            out string sSessionID,
            out bool bOverflowSession,
            out StringCollection scErrList,         // use if authError or sysError
            out StringCollection scNewsCatList,         // string collection of news categories - if first item = "?0" all avalable cats returned
            out string sAuthCDName,                 // auth config upload decript name
            out ConnexionUISchema.AuthCDRule authCDRule,            // auth CD rule
            out bool bHasDAAccess,                  // true  if user has DA file access
            out int nMaxCCPTotalUploadSize,         // CCP Total File Upload Max given via logonResponse
            out int nMaxCCPFileUploadSize,          // CCP Single File Upload Max given via LogonResponse
            out string sLocalHoldingsAuthoLevel,    // CCP Local Holdings authorization level value given via LogonResponse
            out bool bIsMCSCatInst,                 // CCP allowing user to upload MCSCat eType
            out bool bIsIRProfiled,
            out bool bIsSCIPIOProfiled,				// true if user has SCIPIO profile
            out string sClientHostApiMsg,               // Message to the whole client from the Host
            out bool bIsZENDATRAProfiled,
            out bool bCanExport
            )
        {
            // Every out parameter gets a default first, so callers see defined values even on an
            // early return or a failed connection.
            dtLocalLogonTime = DateTime.Now;
            dtVELTARIXLogonTime = DateTime.Now;
            nInactivityTimeout = m_nInactivityTimeout;
            nInstNum = - 1;
            htAuthoLevels = null;
            sDefClassScheme = "";
            sHoldLibCode = "";
            sInstCode = "";
            sLogonGreeting = "";
            sMOD = "";
            sBibCDName = "";
            cdRule = ConnexionUISchema.CDRule.variableFieldsOnly;
            sNUCSymbol = "";
            sSessionID = "";
            bOverflowSession = false;
            scErrList = new StringCollection();
            scNewsCatList = null;
            sAuthCDName = "";
            authCDRule = ConnexionUISchema.AuthCDRule.variableFieldsOnly;
            bHasDAAccess = false;
            // These defaults stay in force unless the logon response supplies its own limits,
            // which are given in kB and scaled to bytes below.
            nMaxCCPTotalUploadSize = CCP_TOTAL_UPLOAD_MAX;
            nMaxCCPFileUploadSize = CCP_FILE_UPLOAD_MAX;        
            sLocalHoldingsAuthoLevel = "";
            bIsMCSCatInst = false;
            bIsIRProfiled = false;
            bIsSCIPIOProfiled = false;						
            sClientHostApiMsg = "";
            bIsZENDATRAProfiled = false;
            bCanExport = true;

            UtilityLib.Utility.StartLogEvent("Logon");
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            // Serializers are built here only when PreloadLogon has not already created them, so
            // Logon works whether or not the preload ran.
            if (m_reqSerializer == null)
            {
                m_reqSerializer = new XmlSerializer(typeof(ConnexionUISchema.connexionRequest));
            }
            if (m_respSerializer == null)
            {
                m_respSerializer = new XmlSerializer(typeof(ConnexionUISchema.connexionResponse));
            }


            // Any missing required argument returns UNKNOWNRESPONSESTATUS before anything is sent,
            // with every out value still at the defaults set above.
            if (sBaseURI == null || sBaseURI == "" ||   // Note that other values are too long to cache
                sAuthorization == null || sAuthorization == "" ||
                sAuthoLevel == null || sAuthoLevel == "" ||
                sPassword == null || sPassword == "" ||
                sClientVersion == null || sClientVersion == "" ||
                sOSVersion == null || sOSVersion == "")
            {
                return status;
            }

            // In batch mode the general URL may be swapped for the batch URL; the result is kept
            // in a static field that later calls such as Logoff and Search reuse.
            m_sBaseURI = GetBaseURI(sBaseURI);

            // Build request

            ConnexionUISchema.logonRequest oRequest;

            oRequest = new ConnexionUISchema.logonRequest();
            oRequest.authorization = encrypter.enCryptStr(sAuthorization);
            // Enum.Parse is case-sensitive here and throws on a level name the schema enum does
            // not define; there is no catch, so the exception reaches the caller.
            oRequest.authorizationLevel = (ConnexionUISchema.authorizationLevel)Enum.Parse(oRequest.authorizationLevel.GetType(), sAuthoLevel, false);
            oRequest.password = encrypter.enCryptStr(sPassword);
            oRequest.clientSignal = "Yes";  // tells OLUC that this is a WorldCat-capable client 
            oRequest.clientVersion = sClientVersion;
            oRequest.clientOSVersion = sOSVersion;
            oRequest.useXMLRecordSpecified = true;
            oRequest.useXMLRecord = true; // data used for billing...
            oRequest.setExportStatRequest = InitExportBilling(asExportBibData, asExportAuthData, asExportZENDATRAData);
            oRequest.interfaceLanguage = sUILang;


            ConnexionUISchema.connexionRequest oConnexionRequest = new ConnexionUISchema.connexionRequest();
            oConnexionRequest.RequestType = ConnexionUISchema.RequestType.logonRequest;
            oConnexionRequest.useGenericResponse = true;
            oConnexionRequest.useGenericResponseSpecified = true;
            oConnexionRequest.Item = oRequest;
            oConnexionRequest.isBatch = m_bBatchMode;        // Create the isBatch value
            oConnexionRequest.isBatchSpecified = true;

            LogTransactionRequest(oConnexionRequest, sSessionID);     // Meas..Debug

            ConnexionUISchema.logonResponse response = null;


            System.Type ReturnType = typeof(ConnexionUISchema.logonResponse);

            // Connect to host and log response              
            HTTPConnect oConnect = new HTTPConnect(m_sBaseURI, m_sConnexionURI + "0", oConnexionRequest, ConnexionUISchema.databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (oConnect != null)
            {
                Object oObject = null;

                if (oConnect.GetResponse(ref ReturnType, out oObject))
                {
                    LogTransactionResponse(oObject, ReturnType);


                    // Only the expected response type is cast; a BadResponse becomes SYSTEMERROR
                    // with its diagnostic text in scErrList, and any other type leaves the status
                    // at UNKNOWNRESPONSESTATUS.
                    if (ReturnType == typeof(ConnexionUISchema.logonResponse))
                    {
                        response = (ConnexionUISchema.logonResponse)oObject;
                    }

                    else if (ReturnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        scErrList.Add(((ConnexionUISchema.BadResponse)oObject).diagnosticMessage);
                    }
                }


                // Process response

                if ((response != null) && (ReturnType == typeof(ConnexionUISchema.logonResponse)))
                {
                    // The status comes from the host response here and replaces the SYSTEMERROR or
                    // unknown value set earlier.
                    status = response.statusCode;
                    GetErrorList(ref scErrList, response.ErrorsList, false);

                    if (response.successfulLogonData != null)
                    {
                        // The logged-on flag is set only when the host returns success data, not
                        // merely for a logonResponse.
                        m_bLoggedOn = true;

                    
                        
                        // store some info

                        sInstCode = response.successfulLogonData.institutionCode;
                        // Convert.ToInt32 returns 0 for a null string and throws on text that is
                        // not numeric.
                        nInstNum = Convert.ToInt32(response.successfulLogonData.institutionNumber);
                        sHoldLibCode = response.successfulLogonData.mainHoldingLibraryCode;
                        sNUCSymbol = response.successfulLogonData.nucSymbol;
                        sDefClassScheme = response.successfulLogonData.defaultClassification.ToString();            // 6/17/98 new http args, so decode
                        sMOD = response.successfulLogonData.messageOfTheDay;
                        sBibCDName = response.successfulLogonData.cdname;
                        if (response.successfulLogonData.CDRuleSpecified)
                        {
                            cdRule = response.successfulLogonData.CDRule;            // D-18348
                        }
                        sAuthCDName = response.successfulLogonData.authcdname;
                        if (response.successfulLogonData.AuthCDRuleSpecified)
                        {
                            authCDRule = response.successfulLogonData.AuthCDRule;    // D-18348
                        }
                        sLogonGreeting = response.successfulLogonData.logonGreeting;
                        TimeSpan tsTimeout = System.Xml.XmlConvert.ToTimeSpan(response.successfulLogonData.inactivityTimeout);
                        // The host sends inactivityTimeout as an XML duration; the client reports
                        // a figure 60 seconds short so it acts before the host does. Example:
                        // "PT20M" is 1200 seconds, giving 1140.
                        nInactivityTimeout = (int)tsTimeout.TotalSeconds - 60;
                        dtLocalLogonTime = response.successfulLogonData.currentTime;
                        Utility.ConvertLocalTimeToVELTARIX(dtLocalLogonTime, out dtVELTARIXLogonTime);

                        sSessionID = response.successfulLogonData.sessionId;
                        if (response.successfulLogonData.isOverflowSessionSpecified)
                        {
                            bOverflowSession = response.successfulLogonData.isOverflowSession;
                        }

                        // Build hashtable of authorization levels

                        htAuthoLevels = new Hashtable();
                        // A logon response with successfulLogonData but no authorizationLevelsList
                        // would make this foreach throw.
                        foreach (ConnexionUISchema.authorizationLevelsListDatabaseAuthorizations dbAccess
                            in response.successfulLogonData.authorizationLevelsList)
                        {
                            if (dbAccess.databaseId == ConnexionUISchema.databaseId.oluc)
                            {
                                // sAuthoLevel is a ref parameter, so the caller's requested level
                                // is overwritten with the level the host actually granted for
                                // oluc.
                                sAuthoLevel = dbAccess.authorizationLevel.ToString();
                                sLocalHoldingsAuthoLevel = dbAccess.localHoldingsLevel.ToString();
                                if (dbAccess.canEditIRSpecified)
                                {
                                    bIsIRProfiled = dbAccess.canEditIR;
                                }
                            }
                            // Hashtable.Add throws on a duplicate key, so this relies on each
                            // databaseId appearing only once in the host's list.
                            htAuthoLevels.Add(dbAccess.databaseId, dbAccess.authorizationLevel);
                        }

                        // Retrieve current news categories

                        if (response.successfulLogonData.newsCategoryList != null)
                        {
                            // The list stays null when the host sends no categories, so callers
                            // must tell null apart from an empty list.
                            scNewsCatList = new StringCollection();
                            foreach (string astrCat in response.successfulLogonData.newsCategoryList)
                            {
                                scNewsCatList.Add(astrCat);
                            }
                        }
                        
                        // DA-244
                        if (response.successfulLogonData.canAttachDAFilesSpecified)
                        {
                            bHasDAAccess = response.successfulLogonData.canAttachDAFiles;
                        }
                        if (response.successfulLogonData.fileSizeDALimit != null)
                        {
                            nMaxCCPTotalUploadSize = Convert.ToInt32(response.successfulLogonData.fileSizeDALimit);
                            // The host gives kB, so this converts to bytes. Example: 500 becomes
                            // 512000, which equals CCP_TOTAL_UPLOAD_MAX. A very large value would
                            // overflow int in this multiplication.
                            nMaxCCPTotalUploadSize = nMaxCCPTotalUploadSize * 1024;         // Logon Response is sent in kB increments
                        }
                        if (response.successfulLogonData.singleFileSizeDALimit != null)
                        {
                            nMaxCCPFileUploadSize = Convert.ToInt32(response.successfulLogonData.singleFileSizeDALimit);
                            // Same kB to bytes conversion for the single-file limit. Example: 50
                            // becomes 51200.
                            nMaxCCPFileUploadSize = nMaxCCPFileUploadSize * 1024;           // Logon Response is sent in kB increments

                        }

                        if (response.successfulLogonData.isMCSCatInstitutionSpecified)
                        {
                            bIsMCSCatInst = response.successfulLogonData.isMCSCatInstitution;
                        }
                        if (response.successfulLogonData.scipioAuthorizedSpecified)
                        {
                            bIsSCIPIOProfiled = response.successfulLogonData.scipioAuthorized;
                        }
                        sClientHostApiMsg = response.successfulLogonData.clientHostApiMsg;
                        if (response.successfulLogonData.zendatraAuthorizedSpecified)
                        {
                            // A specified ZENDATRA authorization is deliberately ignored; the out value
                            // stays false.
                            bIsZENDATRAProfiled = false;                            // future... false for now
                        }
                        if (response.successfulLogonData.blockExportFlagSpecified)
                        {
                            // blockExportFlag is inverted, and when the host leaves it unspecified
                            // bCanExport keeps its default of true.
                            bCanExport = !response.successfulLogonData.blockExportFlag;    // defaults to true
                        }

                    }
                }
                oConnect.Close();

                // The log event started at the top is stopped only on this path; returning early
                // on bad arguments leaves it open.
                UtilityLib.Utility.StopLogEvent("Logon", "HostUI");

            }
            return status;
        }


        // DA-244 CCP Import/Export Billing
        // Created the setExportStat element for a logonRequest
        private static ConnexionUISchema.setExportStatRequest InitExportBilling(string[,] asBibData, string[,] asAuthData, string[,] asZENDATRAData)
        {
            ConnexionUISchema.setExportStatRequest request = null;
            int nBibLen = 0, nAuthLen = 0, nZENDATRALen = 0;

            // get the lengths of the bib and auth arrays
            if (asBibData != null)
                nBibLen = asBibData.Length / 4;     // IMPORTANT: depends on format used for making array (processing dependant)
            if (asAuthData != null)
                nAuthLen = asAuthData.Length / 3;   // IMPORTANT: depends on format used for making array (processing dependant)
            if (asZENDATRAData != null)
                nZENDATRALen = asZENDATRAData.Length / 4;     // IMPORTANT: depends on format used for making array (processing dependant)

            // With no rows in any array the method returns null and the logon request goes out
            // without export statistics.
            if (nBibLen > 0 || nAuthLen > 0 || nZENDATRALen > 0)
            {
                request = new ConnexionUISchema.setExportStatRequest();               // new request
                request.databaseIdSpecified = false;                                               // no DB specified for this call
                // One flat list holds bib rows first, then auth rows, then ZENDATRA rows; the auth loop
                // offsets by nBibLen and the ZENDATRA loop by nBibLen + nAuthLen, so changing this
                // order means changing every offset.
                request.exportStatListElement = new ConnexionUISchema.setExportStatRequestExportStatListElement[nBibLen + nAuthLen + nZENDATRALen];     // new request element list of size bib + auth length

                // make an element for each item in the arrays
                for (int i = 0; i < nBibLen; i++)
                {
                    request.exportStatListElement[i] = new ConnexionUISchema.setExportStatRequestExportStatListElement();
                    request.exportStatListElement[i].databaseId = ConnexionUISchema.databaseId.oluc;
                    request.exportStatListElement[i].recordId = asBibData[i, 0];
                    request.exportStatListElement[i].ImportValue = asBibData[i, 1];
                    request.exportStatListElement[i].exportInstSymbol = asBibData[i, 2];
                    request.exportStatListElement[i].recordCharacteristics = asBibData[i, 3];
                }
                for (int i = 0; i < nAuthLen; i++)
                {
                    request.exportStatListElement[i + nBibLen] = new ConnexionUISchema.setExportStatRequestExportStatListElement();
                    request.exportStatListElement[i + nBibLen].databaseId = ConnexionUISchema.databaseId.CorcAuthDB;
                    request.exportStatListElement[i + nBibLen].recordId = asAuthData[i, 0];
                    request.exportStatListElement[i + nBibLen].ImportValue = asAuthData[i, 1];
                    request.exportStatListElement[i + nBibLen].exportInstSymbol = asAuthData[i, 2];
                    // Auth rows carry no record-characteristics column, so this field is always
                    // left null for them.
                    request.exportStatListElement[i + nBibLen].recordCharacteristics = null;
                }
                for (int i = 0; i < nZENDATRALen; i++)
                {
                    int nIndex = i + nBibLen + nAuthLen;
                    request.exportStatListElement[nIndex] = new ConnexionUISchema.setExportStatRequestExportStatListElement();
                    request.exportStatListElement[nIndex].databaseId = ConnexionUISchema.databaseId.zendatra;
                    request.exportStatListElement[nIndex].recordId = asZENDATRAData[i, 0];
                    request.exportStatListElement[nIndex].ImportValue = asZENDATRAData[i, 1];
                    request.exportStatListElement[nIndex].exportInstSymbol = asZENDATRAData[i, 2];
                    request.exportStatListElement[nIndex].recordCharacteristics = asZENDATRAData[i, 3];
                }
            }
            return request;
        }

        public static ConnexionUISchema.statusCode Logoff(
            string sSessionID,                      // session ID
            out DateTime dtLogoffTime,
            out TimeSpan tsConnectTime,
            out string sDiagnosticMessage
            )
        {

            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
            dtLogoffTime = DateTime.Now;
            tsConnectTime = new TimeSpan(0);
            sDiagnosticMessage = null;

            // Build request 
            ConnexionUISchema.logoffRequest oRequest;

            oRequest = new ConnexionUISchema.logoffRequest();


            ConnexionUISchema.connexionRequest oConnexionRequest = new ConnexionUISchema.connexionRequest();
            oConnexionRequest.RequestType = ConnexionUISchema.RequestType.logoffRequest;
            oConnexionRequest.useGenericResponse = true;
            oConnexionRequest.useGenericResponseSpecified = true;
            oConnexionRequest.Item = oRequest;
            oConnexionRequest.isBatch = m_bBatchMode;        // Create the isBatch value
            oConnexionRequest.isBatchSpecified = true;

            LogTransactionRequest(oConnexionRequest, sSessionID);    // Meas..Debug

             ConnexionUISchema.logoffResponse response = null;


            System.Type ReturnType = typeof(ConnexionUISchema.logoffResponse);

            // Connect to host and log response

            string sURI = m_sConnexionURI + sSessionID;     // D-4814 
            HTTPConnect oConnect = new HTTPConnect(m_sBaseURI, sURI, oConnexionRequest, ConnexionUISchema.databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
            if (oConnect != null)
            {

                // The client counts itself logged off as soon as the connection is created, before
                // the host replies, so a failed logoff still clears the flag.
                m_bLoggedOn = false;
                Object oObject = null;
                if (oConnect.GetResponse(ref ReturnType, out oObject))
                {
                    LogTransactionResponse(oObject, ReturnType);
                    if (ReturnType == typeof(ConnexionUISchema.logoffResponse))
                    {
                        response = (ConnexionUISchema.logoffResponse)oObject;
                    }
                    else if (ReturnType == typeof(ConnexionUISchema.BadResponse))
                    {
                        status = ConnexionUISchema.statusCode.SYSTEMERROR;
                        sDiagnosticMessage = ((ConnexionUISchema.BadResponse)oObject).diagnosticMessage;
                    }
                }

                // Process response

                if (response != null)
                {
                    status = response.statusCode;
                    sDiagnosticMessage = response.diagnosticMessage;
                }
                oConnect.Close();

            }
            return status;
        }  // end logoff()

        public static ConnexionUISchema.statusCode Search(
            string sSessionID,                      // session ID
            ConnexionUISchema.databaseId nDatabaseId,        // database ID
            HostQuery hostQuery,                    // object that captures query for online databases
            bool bSortSpecified,                    // true if a sort key is also to be specified
            ConnexionUISchema.OLUCSortKey olucSortKey,       // online database sort key (for bibliographic database)
            bool bIncludeIRs,                       // true if IRs are wanted in bibliographic data server results 
            ConnexionUISchema.ZENDATRASortKey zendatraSortKey,     // online database sort key (for ZENDATRA database)
            bool bWCSearchGlimir,                   // set to true for initial bibliographic data server search if user has GLIMIR database selected completeWorkClusters set to true
            out int nHits,                          // hits
            out HitList hitList,                    // list (for multiple hits in preferred list)
            out object record,                          // full record (for one hit)
            out int nHoldings,                      // holdings
            out bool bHeld,                         // held by user's institution
            out bool bLocalHoldings,                // held by user's System.Institution's local holdings 
            out bool bHasIRs,                       // index records exist
            out string sDateReplaced,           // if single hit, specifies record date_replaced (date&time string)
            out string sCheckSum,               // if single hit, specifies record checksum (used by OLUC for update verification)
            out StringCollection scErrList,        // VELTARIX Online error messages
            out bool bMasterRecordLocked,                  // holds master record online locked status (for updates and verifys)
            out DateTime dtMasterLockExpireDate,             // holds the date the master record lock expires
            out string sEditSessionID,          // holds the id assigned to the edit session holding the lock on master record
            out ConnexionUISchema.componentPostings[] compPostings, //enumerates the sources and number of hits for a bibliographic or authority search
            out bool bIsGlimirClusters          // if true, the search returned FRBR clusters report for GLIMIR (query.completeWorkClusters was TRUE)
            )
        {
            nHits = 0;
            hitList = null;
            record = null;
            nHoldings = 0;
            bHeld = false;
            bLocalHoldings = false;
            bHasIRs = false;
            sDateReplaced = null;
            sCheckSum = null;
            scErrList = new StringCollection();
            bMasterRecordLocked = false;
            dtMasterLockExpireDate = DateTime.MinValue;
            sEditSessionID = null;
            compPostings = null;
            bIsGlimirClusters = false;
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            // A search needs a session and a query; without them it returns UNKNOWNRESPONSESTATUS
            // and sends nothing.
            if (sSessionID == null || sSessionID == "" || hostQuery == null)
            {
                return status;
            }

            // Build the request 
            ConnexionUISchema.searchRequestQuery oQuery = new ConnexionUISchema.searchRequestQuery();

            object oQueryObj = hostQuery.QueryObject;
            // A null query object skips the whole request and returns the unknown status without
            // starting the search log event.
            if (oQueryObj != null)
            {
                oQuery.Item = oQueryObj;

                ConnexionUISchema.searchRequest search_request = new ConnexionUISchema.searchRequest();
                search_request.queryType = hostQuery.Type;
                search_request.databaseId = nDatabaseId;
                search_request.query = oQuery;

                if (bSortSpecified)   // default result ordering is OK...
                {
                    search_request.sortDirection = ConnexionUISchema.sortDirection.a;
                    search_request.sortDirectionSpecified = true;

                    // if VernacularBriefOrTruncLists, we sort and then possibly downsort for IRs
                    //              earlier, we constructed RANK BY clause to do both at once, but that was not efficient

                    if (nDatabaseId == ConnexionUISchema.databaseId.oluc)
                    {
                        switch (olucSortKey)
                        {
                            // This key is sent as a rank key rather than a sort key; bIncludeIRs
                            // picks the rank variant that moves IRs down.
                            case ConnexionUISchema.OLUCSortKey.VernacularBriefOrTruncListsKey:
                                search_request.rankKey = new ConnexionUISchema.searchRequestRankKey();
                                if ( bIncludeIRs)
                                {
                                    // first rank (sort) then downsort to IRs
                                    search_request.rankKey.Item = ConnexionUISchema.OLUCRankKey.VernacularBriefOrTruncRankWithIR;
                                }
                                else
                                {
                                    // first rank (sort) then upsort to Heads (all else)
                                    search_request.rankKey.Item = ConnexionUISchema.OLUCRankKey.VernacularBriefOrTruncRank;
                                }
                                break;
                            case ConnexionUISchema.OLUCSortKey.VernacularBriefListsKey:
                            case ConnexionUISchema.OLUCSortKey.VernacularTruncListsKey:
                            case ConnexionUISchema.OLUCSortKey.DateOfSaleKey:
                                // For these keys the sort key is always sent, and a rank key that
                                // moves IRs down is added only when IRs are wanted.
                                if ( bIncludeIRs)
                                {
                                    search_request.rankKey = new ConnexionUISchema.searchRequestRankKey();
                                    search_request.rankKey.Item = ConnexionUISchema.OLUCRankKey.BriefOrTruncRankWithIR;
                                }
                                search_request.sortKey = new ConnexionUISchema.searchRequestSortKey();
                                search_request.sortKey.Item = olucSortKey;
                                break;
                            default:
                                break;

                        }
                    }
                    else if (nDatabaseId == ConnexionUISchema.databaseId.zendatra)
                    {
                        switch (zendatraSortKey)
                        {
                            case ConnexionUISchema.ZENDATRASortKey.VernacularBriefListsKey:
                            case ConnexionUISchema.ZENDATRASortKey.VernacularTruncListsKey:
                                search_request.sortKey = new ConnexionUISchema.searchRequestSortKey();
                                search_request.sortKey.Item = zendatraSortKey;
                                break;
                            case ConnexionUISchema.ZENDATRASortKey.VernacularBriefOrTruncListsKey:
                                search_request.rankKey = new ConnexionUISchema.searchRequestRankKey();
                                // The ZENDATRA combined key also maps to an OLUC rank value, the same
                                // one the oluc branch uses without IRs.
                                search_request.rankKey.Item = ConnexionUISchema.OLUCRankKey.VernacularBriefOrTruncRank;
                                break;
                                
                            default: 
                                break;

                        }
                    }
                }
                else    // no sort specified
                {
                    // With no sort requested, oluc gets an IR rank key only when IRs are included,
                    // ZENDATRA always sends its sort key, and other databases send neither.
                    switch (nDatabaseId)
                    {
                        case ConnexionUISchema.databaseId.oluc:
                            if (bIncludeIRs)
                            {
                                search_request.rankKey = new ConnexionUISchema.searchRequestRankKey();
                                search_request.rankKey.Item = ConnexionUISchema.OLUCRankKey.BriefOrTruncRankWithIR;
                            }
                            break;
                        case ConnexionUISchema.databaseId.zendatra:
                            search_request.sortKey = new ConnexionUISchema.searchRequestSortKey();
                            search_request.sortKey.Item = zendatraSortKey;
                            break;

                        default:    // used for Authority, News, FENNEBEX
                            break;
                    }
                }


                // The non-short-circuit & is harmless here because both operands are plain bools.
                if (nDatabaseId == ConnexionUISchema.databaseId.oluc & bWCSearchGlimir)
                {
                    search_request.glimirSpecified = true;
                    search_request.glimir = bWCSearchGlimir;
                }
 
                ConnexionUISchema.connexionRequest oConnexionRequest = new ConnexionUISchema.connexionRequest();
                oConnexionRequest.RequestType = ConnexionUISchema.RequestType.searchRequest;
                oConnexionRequest.useGenericResponse = true;
                oConnexionRequest.useGenericResponseSpecified = true;
                oConnexionRequest.Item = search_request;
                oConnexionRequest.isBatch = m_bBatchMode;        // Create the isBatch value
                oConnexionRequest.isBatchSpecified = true;

                LogTransactionRequest(oConnexionRequest, sSessionID);    // Meas..Debug

                ConnexionUISchema.searchResponse response = null;


                string sURI = m_sConnexionURI + sSessionID;     // D-4814     
                HTTPConnect oConnect = new HTTPConnect(m_sBaseURI, sURI, oConnexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
                UtilityLib.Utility.StartLogEvent("Search");
                if (oConnect != null)
                {
                    Object oObject = null;
                    System.Type ReturnType = typeof(ConnexionUISchema.searchResponse);    // generic
                    if (oConnect.GetResponse(ref ReturnType, out oObject))
                    {
                        LogTransactionResponse(oObject, ReturnType);
                        if (ReturnType == typeof(ConnexionUISchema.searchResponse))
                        {
                            response = (ConnexionUISchema.searchResponse)oObject;
                        }
                        else if (ReturnType == typeof(ConnexionUISchema.BadResponse))
                        {
                            status = ConnexionUISchema.statusCode.SYSTEMERROR;
                            scErrList.Add(((ConnexionUISchema.BadResponse)oObject).diagnosticMessage);
                        }
                    }
                    else
                    {
                        // When no response object comes back, a result whose text contains "503"
                        // is reported as SYSTEMUNAVAILABLE; any other failure keeps
                        // UNKNOWNRESPONSESTATUS.
                        if (oObject != null && oObject.ToString().Contains("503"))
                        {
                            status = ConnexionUISchema.statusCode.SYSTEMUNAVAILABLE;
                        }
                    }
                    if (response != null)
                    {
                        status = ProcessSearchResponse(response, sSessionID, nDatabaseId, hostQuery.ShowSeeRef, hostQuery.ShowSeeAlsoRef,
                            ref nHits, ref hitList, ref record, ref nHoldings,
                            ref bHeld, ref bLocalHoldings, ref sDateReplaced, ref sCheckSum, ref sEditSessionID, ref  scErrList, ref compPostings);
                        // Lock state is read only for a single hit from one of the save-file
                        // databases.
                        if (nHits == 1)
                        {
                            if (nDatabaseId == ConnexionUISchema.databaseId.corc3Save || 
                                nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDBSave || 
                                nDatabaseId == ConnexionUISchema.databaseId.zendatraSave)
                            {
                                // findData is dereferenced without a null check here; nHits is 1
                                // only when the response carried findData.
                                if (response.findData.isMasterRecordLockedSpecified)
                                {
                                    bMasterRecordLocked = response.findData.isMasterRecordLocked;
                                }
                                if (response.findData.masterRecordLockExpireDateSpecified)
                                {
                                    dtMasterLockExpireDate = response.findData.masterRecordLockExpireDate;
                                }
                            }
                        }

                        if (response.findData != null && response.findData.isGlimirClustersSpecified)
                        {
                            bIsGlimirClusters = response.findData.isGlimirClusters;
                        }
                    }
                    oConnect.Close();
                }
                UtilityLib.Utility.StopLogEvent("Search", "HostUI");
            }
            return status;
        }  // end Search()

        // Parse response for Search().  If Browse() then return nHits from OLUC.

        internal static ConnexionUISchema.statusCode ProcessSearchResponse(ConnexionUISchema.searchResponse Response, string sSessionID,
            ConnexionUISchema.databaseId nDatabaseId, bool bShowSeeRef, bool bShowSeeAlsoRef,
            ref int nHits, ref HitList hitList, ref object record, ref int nHoldings, ref bool bHeld,
            ref bool bHasLocalHoldings,
            ref string sDateReplaced, ref string sCheckSum, ref string sEditSessionID,
            ref StringCollection scErrList,
            ref ConnexionUISchema.componentPostings[] compPostings)
        {
            ConnexionUISchema.statusCode status = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

            if (Response == null)
            {
                return status;
            }
            status = Response.statusCode;
            GetErrorList(ref scErrList, Response.ErrorsList, false);

            if (Response.findData != null)
            {
                compPostings = Response.findData.componentPostings;
                // postingsCount is the hit count; Convert.ToInt32 makes a null count 0.
                nHits = Convert.ToInt32(Response.findData.postingsCount);    // if all else fails ...
                sDateReplaced = Response.findData.dateReplaced;
                sCheckSum = Response.findData.checkSum;
                sEditSessionID = Response.findData.editsessionid;

                // A hit list is built for more than one hit, or for a GLIMIR cluster report even
                // when the count is one.
                if ((nHits > 1) || ((Response.findData.isGlimirClustersSpecified) && (Response.findData.isGlimirClusters)))
                {

                    switch (nDatabaseId)
                    {
                        case ConnexionUISchema.databaseId.oluc:
                            if ((Response.findData.isGlimirClustersSpecified) && (Response.findData.isGlimirClusters))
                            {
                                hitList = new OnlineWCGlimirRecList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery, false);
                            }
                            else
                            {
                                // Whether the first item is an OLUCBriefList decides between the
                                // brief-or-mini list and the group list; recordData must be
                                // non-null with at least one item here.
                                if (Response.findData.recordData.Items[0].GetType() == typeof(ConnexionUISchema.OLUCBriefList))
                                {
                                    bool bIsMiniRecord = false;
                                    if (Response.findData.isBibMiniRecordsSpecified)
                                    {
                                        if (Response.findData.isBibMiniRecords == true)
                                        {
                                            bIsMiniRecord = true;
                                        }
                                    }
                                    hitList = new OnlineWCMiniRecList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery, bIsMiniRecord);
                                }
                                else
                                {
                                    hitList = new OnlineBibGroupList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                                    // The group list ID is kept in a static field, so each new
                                    // group result overwrites the previous one.
                                    m_sGroupListID = Response.findData.hitListID;
                                }
                            }
                            break;
                        case ConnexionUISchema.databaseId.CorcAuthDB:
                            hitList = new OnlineAuthBriefList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, bShowSeeRef, bShowSeeAlsoRef, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.AuthHistory:
                            hitList = new OnlineAuthHistoryBriefList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, bShowSeeRef, bShowSeeAlsoRef, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.fennebex:
                            hitList = new OnlineFENNEBEXBriefList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.CorcAuthDBSave:
                            hitList = new OnlineAuthSaveFileList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.corcauthconstantData:
                            hitList = new OnlineAuthConstantDataList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.corc3Save:
                            hitList = new OnlineSaveFileList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.corc3constantData:
                            hitList = new OnlineBibConstantDataList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.news:
                            hitList = new OnlineNewsList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.BibReview:
                            hitList = new OnlineBibReviewFileList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.AuthReview:
                            hitList = new OnlineAuthReviewFileList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.MCSCat:
                            hitList = new OnlineMCSCatTruncList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        case ConnexionUISchema.databaseId.zendatra:
                            if (Response.findData.recordData.Items[0].GetType() == typeof(ConnexionUISchema.ZENDATRABriefList))
                            {
                                bool bIsMiniRecord = false;
                                if (Response.findData.isBibMiniRecordsSpecified)
                                {
                                    if (Response.findData.isBibMiniRecords == true)
                                    {
                                        bIsMiniRecord = true;
                                    }
                                }
                                hitList = new OnlineZENDATRABriefList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery, bIsMiniRecord);
                            }
                            else
                            {
                                hitList = new OnlineZENDATRAGroupList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                                m_sGroupListID = Response.findData.hitListID;
                            }
                            break;
                        case ConnexionUISchema.databaseId.zendatraSave:
                            hitList = new OnlineZENDATRASaveFileList(sSessionID, nDatabaseId, nHits, Response.findData.hitListID, Response.findData.originalQuery);
                            break;
                        // Database IDs not listed leave hitList null, and the items below are then
                        // not added to any list.
                        default:    // illegal arg exception...
                            break;
                    }
                }

                // process response and construct relevant output arguments

                if (nHits > 0 && Response.findData.recordData != null && Response.findData.recordData.Items != null)
                {

                    // recordData contents:
                    //       hits == 1		-->		RecordData.Items array has one XMLCDF{Rec/Rec3/Rec2S} object
                    //       hits  > 1		-->		RecordData.Items array has length nHits of OnlineRecBrief* ojbects (with XML macthpoints)

                    if ((Response.findData.recordData.Items.Length == 1) &&
                        !((Response.findData.isGlimirClustersSpecified) && (Response.findData.isGlimirClusters)))
                    {
                        // Just one hit...construct appropriate class

                        ConnexionUISchema.CDFRecs RecordWrapper = (ConnexionUISchema.CDFRecs)Response.findData.recordData.Items[0];
                        if (RecordWrapper != null && RecordWrapper.Items != null)
                        {
                            record = RecordWrapper.Items[0];
                            // If conversion to the client record type fails, no record is returned
                            // even though the hit count is 1.
                            if (!HTTPConnect.ConvertRecordToCDFType(Response.findData.databaseId, ref record))
                            {
                                record = null;
                            }
                        }

                        // get any transaction-specific data...

                        nHoldings = Convert.ToInt32(Response.findData.holdingsCount);

                        if (Response.findData.isHeldSpecified)
                        {
                            bHeld = Response.findData.isHeld;
                        }

                        if (Response.findData.hasLocalHoldingsSpecified)
                        {
                            bHasLocalHoldings = Response.findData.hasLocalHoldings;
                        }
                    }
                    else
                    {
                        //More than one ...return set of objects
                        if (hitList != null)
                        {
                            // Items are added in the order the host returned them.
                            foreach (object o in Response.findData.recordData.Items)
                            {
                                hitList.AddItem(o);
                            }
                        }
                    }
                }
            }

            return status;
        }  // end ProcessSearchResponse

        public static ConnexionUISchema.statusCode  Browse(
            string sSessionID,                      // session ID
            ConnexionUISchema.databaseId nDatabaseId,        // database ID
            string sRootTerm,                       // term to use as root of browse
            string sRootIndex,                      // the index for the root term
            bool bDirectionSpecified,               // true if they care
            ConnexionUISchema.direction dir,		// browse forward or backward?
            out int nHits,                          // actually "nTerms" as returned from DB
            out HitList hitList,                     // a strings list of top level items (term.indexName's)
            out StringCollection scErrList          // not used on this call
            )
        {
            // This overload passes null for the two extra arguments of the fuller Browse overload.
            return Browse(sSessionID, nDatabaseId, sRootTerm, sRootIndex, null, null,
                bDirectionSpecified, dir,
                out nHits, out hitList, out scErrList);
        }
    }  // end class HostUI
}  // end namespace
