using System;
using System.Collections.Specialized;

using System.Xml.Serialization;
using System.IO;

using UtilityLib;
using ConnexionUISchema;

namespace DataLib
{
  public partial class HostUI
  {
    /// <summary>
    /// This method would be called from the front end when the user selects
    /// to submit a record for recall review. The caller must pass in the
    /// ID string for the session in which the recall is being submitted,
    /// a database identifier from the connexionSchema enumeration, and
    /// a hostRecordData object whose record data has been updated to
    /// reflect the recall changes. The method builds up the appropriate
    /// XML ACTION request and submits it to the host. If the record was
    /// submitted successfully, the method returns a status code to that
    /// effect, along with updated record data (present record version, 
    /// holdings count, and hold status) in the hostRecordData object
    /// and any line item specific messages from the host are returned in
    /// the validationErrList string collection. Otherwise, the method returns
    /// an error code and leaves the record and holdings data unchanged and
    /// returns an error message in the generalErrList string collection.
    /// </summary>
    public static statusCode RecallSubmitted(string sSessionID, databaseId nDatabaseId, HostRecordData data, out bool bConfirmation, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
    {
      // The out collections are created first so every return path hands the caller non-null
      // lists.
      scValidationErrList = new StringCollection();
      scGeneralErrList = new StringCollection();
      bConfirmation = false;

      // Checked before the edit session so no lock is requested for a missing record.
      if (data == null)
      {
        return statusCode.UNKNOWNRESPONSESTATUS;
      }

      // First step is to establish a valid and open edit session with the
      // host in order to lock the requested record.
      statusCode nResponseCode = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);

      if (nResponseCode != statusCode.SUCCESS)
      {
        // Edit session failure, could not lock the record
        return nResponseCode;
      }

      // Once we have a valid edit session, build up the remainder of the ACTION request and submit it.
      nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;

      // The Connexion Server expects record data to be sent to it over
      // the wire as UTF-8 encoded NVT ASCII blobs. Hence the need to
      // create a base-64 binary array for holding the converted record.
      object CDFRec = null;

      // A failed conversion returns before anything is sent, but the edit session opened above
      // stays open and data.sEditSessionID keeps the new ID.
      if (!HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref CDFRec))
      {
        return nResponseCode;
      }

      actionRequest reqActionRequest = new actionRequest();
      reqActionRequest.action = action.recallReview;

      CDFRecs reqCDFRecs = new CDFRecs();
      reqCDFRecs.Items = new object[1];
      reqCDFRecs.Items[0] = CDFRec;

      reqActionRequest.CDFRecs = reqCDFRecs;
      reqActionRequest.databaseId = nDatabaseId;
      reqActionRequest.dateReplaced = data.sDateReplaced;
      reqActionRequest.checkSum = data.sCheckSum;
      reqActionRequest.editsessionid = data.sEditSessionID;

      connexionRequest request = new connexionRequest();
      request.RequestType = RequestType.actionRequest;
      request.useGenericResponse = true;
      request.useGenericResponseSpecified = true;
      request.Item = reqActionRequest;
      request.isBatch = m_bBatchMode;
      request.isBatchSpecified = true;
      request.isList = m_bListMode;
      request.isListSpecified = true;

      // If logging, log the request first.
      LogTransactionRequest(request, sSessionID);

      actionResponse resActionResponse = null;

      // The session ID is appended directly to the base connexion path, so an empty or null ID
      // yields the bare path; only VELTARIXLinkBibs rejects those up front.
      string sConnexionURI = m_sConnexionURI + sSessionID;

      HTTPConnect connect = new HTTPConnect(m_sBaseURI, sConnexionURI, request, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);

      if (connect != null)
      {
        object response = null;

        // provide a type variable and reset it to the actual response type.
        System.Type responseType = typeof(actionResponse);

        // When GetResponse fails, nothing is logged and the status stays UNKNOWNRESPONSESTATUS
        // with no message added.
        if (connect.GetResponse(ref responseType, out response) == true)
        {
          // If logging, log the response result.
          LogTransactionResponse(response, responseType);
          if (responseType == typeof(actionResponse))
          {
            resActionResponse = (actionResponse)response;
          }
          else if (responseType == typeof(BadResponse))
          {
            nResponseCode = statusCode.SYSTEMERROR;
            // could not even parse the response. Something is really wrong. Get BadResponse object to report.
            scGeneralErrList.Add(((BadResponse)response).diagnosticMessage);
          }
        }

        if (resActionResponse != null)
        {
          nResponseCode = resActionResponse.statusCode;
          // Check for validation errors
          GetValidationErrorList(ref scValidationErrList, resActionResponse.ErrorsList);

          // Check for confirmation or validation errors
          if (resActionResponse.ValidationErrorsList != null)
          {
            GetValidationErrorList(nDatabaseId, data, resActionResponse.ValidationErrorsList, ref scValidationErrList);
          }

          GetErrorList(ref scGeneralErrList, resActionResponse.ErrorsList, true);

          if (resActionResponse.actionData != null)
          {
            // The returned record replaces the caller's record in place, so the caller sees the
            // host's version even when the status code is not SUCCESS.
            data.record = GetRecordObjectFromCDF(resActionResponse.actionData.CDFRecs, resActionResponse.actionData.databaseId);
            data.sEditSessionID = resActionResponse.actionData.editsessionid;
            // Convert.ToInt32 throws if holdingsCount is not numeric; a null string converts to 0.
            data.nHoldings = Convert.ToInt32(resActionResponse.actionData.holdingsCount);
            data.sCheckSum = resActionResponse.actionData.checkSum;
            if (resActionResponse.actionData.isHeldSpecified == true)
              data.bHeld = resActionResponse.actionData.isHeld;
            if (resActionResponse.actionData.hasLocalHoldingsSpecified == true)
              data.bHasLocalHoldings = resActionResponse.actionData.hasLocalHoldings;
            if (resActionResponse.actionData.hasIRsSpecified == true)
              data.bHasIRs = resActionResponse.actionData.hasIRs;
            // Save-file databases report the master record's lock, other databases report the
            // record's own lock, and constant data never updates the lock flag.
            if (((nDatabaseId == databaseId.corc3Save) || (nDatabaseId == databaseId.CorcAuthDBSave) || (nDatabaseId == databaseId.zendatraSave))
              && resActionResponse.actionData.MasterRecordLockedSpecified == true)
              data.bLocked = resActionResponse.actionData.MasterRecordLocked;
            else if (nDatabaseId != databaseId.corc3constantData && resActionResponse.actionData.recordLockedSpecified == true)
              data.bLocked = resActionResponse.actionData.recordLocked;

            // Reassigning the parameter only affects this method's local copy; the caller's
            // database id is unchanged.
            nDatabaseId = resActionResponse.actionData.databaseId;

            data.sGlimirManifestationCount = resActionResponse.actionData.GlimirManifestationCount;
            data.sGlimirManifestationId = resActionResponse.actionData.GlimirManifestationId;
            data.sGlimirMyTotalHoldingCount = resActionResponse.actionData.GlimirMyTotalHoldingCount;
            data.sGlimirTotalHoldingCount = resActionResponse.actionData.GlimirTotalHoldingCount;
          }
        }
      }
      // This should be explicitly called now in the case of multi-item transactions,
      // so that it is not called here (because some of those queries use the same request ID)
      // and again subsequently.
      connect.Close();

      return nResponseCode;
    }

    /// <summary>
    /// This method would be called from the front end when the user selects
    /// to lock a record for an extended period of time. The caller must pass 
    /// in the ID string for the session in which the transaction is being
    /// submitted, a database identifier from the connexionSchema enumeration, 
    /// and the record number of the record to lock. The method builds up the 
    /// appropriate XML LockRecords request and submits it to the host. If the record was
    /// submitted successfully, the method returns a status code to that
    /// effect, the edit sesison ID and an expiration date and time for the lock.
    /// Otherwise, the method returns
    /// an error code and leaves the lock unchanged and returns an error message 
    /// in the generalErrList string collection.
    /// </summary>
    public static statusCode RequestLongTermLock(string sSessionID, databaseId nDatabaseId, long lRecordNumber, ref string sEditSessionID, ref bool bLocked, ref DateTime dtLockExpireDate, out StringCollection scGeneralErrList)
    {
      scGeneralErrList = new StringCollection();

      // First step is to establish a valid and open edit session with the
      // host in order to lock the requested record.
      statusCode nResponseCode = GetEditSessionID(sSessionID, nDatabaseId, lRecordNumber, ref sEditSessionID, ref scGeneralErrList);

      if (nResponseCode != statusCode.SUCCESS)
      {
        // Edit session failure, could not lock the record
        return nResponseCode;
      }

      // Once we have a valid edit session, build up the remainder of the ACTION request and submit it.
      nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;

      // create a switchToLongTermLock request
      switchToLongTermLockRequest SwitchLockReq = new switchToLongTermLockRequest();
      SwitchLockReq.databaseId = nDatabaseId;
      SwitchLockReq.databaseIdSpecified = true;
      // The host takes the record id as a decimal string, so 12345 is sent as "12345".
      SwitchLockReq.recordId = lRecordNumber.ToString();

      connexionRequest request = new connexionRequest();
      request.RequestType = RequestType.switchToLongTermLockRequest;
      request.useGenericResponse = true;
      request.useGenericResponseSpecified = true;
      request.Item = SwitchLockReq;
      request.isBatch = m_bBatchMode;
      request.isBatchSpecified = true;
      request.isList = m_bListMode;
      request.isListSpecified = true;

      // If logging, log the request first.
      LogTransactionRequest(request, sSessionID);

      switchToLongTermLockResponse resLongTermLockResp = null;

      string sConnexionURI = m_sConnexionURI + sSessionID;

      // The connection is made against oluc regardless of nDatabaseId; the requested database
      // travels only inside the request body.
      HTTPConnect connect = new HTTPConnect(m_sBaseURI, sConnexionURI, request, databaseId.oluc, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);

      if (connect != null)
      {
        object response = null;

        // provide a type variable and reset it to the actual response type.
        System.Type responseType = typeof(switchToLongTermLockResponse);

        if (connect.GetResponse(ref responseType, out response) == true)
        {
          // If logging, log the response result.
          LogTransactionResponse(response, responseType);
          if (responseType == typeof(switchToLongTermLockResponse))
          {
            resLongTermLockResp = (switchToLongTermLockResponse)response;
          }
          else if (responseType == typeof(BadResponse))
          {
            nResponseCode = statusCode.SYSTEMERROR;
            // could not even parse the response. Something is really wrong. Get BadResponse object to report.
            scGeneralErrList.Add(((BadResponse)response).diagnosticMessage);
          }
        }

        if (resLongTermLockResp != null)
        {
          nResponseCode = resLongTermLockResp.statusCode;
          // The caller's expiry date is overwritten only when a typed response arrives; on failure
          // it keeps its incoming value.
          dtLockExpireDate = resLongTermLockResp.expireDate;
          GetErrorList(ref scGeneralErrList, resLongTermLockResp.ErrorsList, true);
        }
      }
      // This should be explicitly called now in the case of multi-item transactions,
      // so that it is not called here (because some of those queries use the same request ID)
      // and again subsequently.
      connect.Close();

      return nResponseCode;
    }

    /// <summary>
    /// This method would be called from the front end when the user selects
    /// to link to a bib record.  The caller must pass in the
    /// ID string for the session in which the transaction is being
    /// submitted, the database identifier from the connexionSchema enumeration, 
    /// and the VELTARIX number(s) of the record(s) to obtain.  
    /// The method builds up the appropriate lockRecordsRequest XML request
    /// and submits it to the database specified.  The software at the server end 
    /// must check first in the appropriate database and if the record was not
    /// found there it may continue searching in another database depending on which
    /// database value the calling program requested.  
    /// If the record was submitted successfully, the method returns a record as a
    /// HitList with one item.  The HitList must be created by this method because
    /// the method needs to know the number of the database where the record is located
    /// which cannot be determined outside the back-end
    /// </summary>
    public static statusCode VELTARIXLinkBibs(string sSessionID, databaseId nDatabaseId, string[] saVELTARIXNums, out HitList hitList, out StringCollection scErrList)
    {
      statusCode nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;
      // Set up for null return.
      hitList = null;
      scErrList = new StringCollection();

      // Without a session there is no URI to post to, so the call returns UNKNOWNRESPONSESTATUS
      // with hitList null and an empty error list.
      if (sSessionID == null || sSessionID == "")
      {
        return nResponseCode;
      }

      lockRecordsRequest reqLockRecords = new lockRecordsRequest();
      reqLockRecords.databaseId = nDatabaseId;
      reqLockRecords.databaseIdSpecified = true;
      reqLockRecords.recordNumber = saVELTARIXNums;

      connexionRequest request = new connexionRequest();
      request.RequestType = RequestType.lockRecordsRequest;
      request.useGenericResponse = true;
      request.useGenericResponseSpecified = true;
      request.Item = reqLockRecords;
      request.isBatch = m_bBatchMode;
      request.isBatchSpecified = true;
      request.isList = m_bListMode;
      request.isListSpecified = true;

      // If logging, log the request first.
      LogTransactionRequest(request, sSessionID);

      lockRecordsResponse resLockRecords = null;

      string sConnexionURI = m_sConnexionURI + sSessionID;

      HTTPConnect connect = new HTTPConnect(m_sBaseURI, sConnexionURI, request, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);

      // Timing starts after the request is built and logged, so it measures the round trip and
      // response processing only.
      Utility.StartLogEvent("HostUI.VELTARIXLinkBibs");

      if (connect != null)
      {
        object response = null;

        // provide a type variable and reset it to the actual response type.
        System.Type responseType = typeof(lockRecordsResponse);

        if (connect.GetResponse(ref responseType, out response) == true)
        {
          // If logging, log the response result.
          LogTransactionResponse(response, responseType);
          if (responseType == typeof(lockRecordsResponse))
          {
            resLockRecords = (lockRecordsResponse)response;
          }
          else if (responseType == typeof(BadResponse))
          {
            nResponseCode = statusCode.SYSTEMERROR;
            // could not even parse the response. Something is really wrong. Get BadResponse object to report.
            scErrList.Add(((BadResponse)response).diagnosticMessage);
          }
        }

        if (resLockRecords != null)
        {
          nResponseCode = ProcessLinkResponse(resLockRecords, sSessionID, nDatabaseId, ref hitList, ref scErrList);
          // The cast holds because ProcessLinkResponse only ever creates an OnlineLinkedBibsList.
          if (hitList != null)
            ((OnlineLinkedBibsList)hitList).VELTARIXNums = saVELTARIXNums;
        }
      }
      // This should be explicitly called now in the case of multi-item transactions,
      // so that it is not called here (because some of those queries use the same request ID)
      // and again subsequently.
      connect.Close();

      Utility.StopLogEvent("HostUI.VELTARIXLinkBibs", "");
      return nResponseCode;
    }

    /// <summary>
    /// Builds an OnlineLinkedBibsList from a lockRecords response; hitList stays as passed in when
    /// the response carries no CDFRecs block.
    /// </summary>
    internal static statusCode ProcessLinkResponse(lockRecordsResponse Response, string sSessionID, databaseId nDatabaseId, ref HitList hitList, ref StringCollection scErrList)
    {
      statusCode nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;

      if (Response == null)
      {
        // no linked records.
        return nResponseCode;
      }

      nResponseCode = Response.statusCode;

      GetErrorList(ref scErrList, Response.ErrorsList, false);

      if ((Response.findData != null)
        && (Response.findData.recordData != null)
        && (Response.findData.recordData.Items != null))
      {

        // The back-end program returns all of the results as items in a CDFRecs array.
        // As long as the array is non-null, it will contain 1 more 'item' than the
        // number of linked records returned.  So, if the 'item' at the beginning of
        // the array is of type 'recordCount,' then there are no linked records.
        // There may be multiple items in the CDFRecs array in some cases -- 
        // the first item is a baseRecord. The others are linked records.
        // If the programming determines that none of the records in CDFRecs are 
        // linked records, and no baserecord is present, all items in the 
        // CDFRecs are cited records that are part of a merge control heading.

        CDFRecs reqCDFRecs = null;

        // get the array of records returned by the host, if any.
        if (Response.findData.recordData.Items[0].GetType() == typeof(CDFRecs))
        {
          reqCDFRecs = (CDFRecs)Response.findData.recordData.Items[0];
          // Capacity equals the number of returned items, e.g. three CDF items give a list sized
          // 3.
          hitList = new OnlineLinkedBibsList(sSessionID, nDatabaseId, reqCDFRecs.Items.Length);
        }

        if (hitList != null
          && reqCDFRecs != null
          && reqCDFRecs.Items != null)
        {
          // We got an array of records back.  Load the retained record into 
          // a hit list item and add it to the base record. Then, load all
          // linked records into hit list items and add them to the hit list.
          // Do all this at once.
          for (int nIndex = 0; nIndex < reqCDFRecs.Items.Length; nIndex++)
          {
            // The records do not exist locally at all. Dummy up the necessary
            // data fields. 
            OLUCBriefList miniRecord = new OLUCBriefList();
            miniRecord.isPlaceHolderRecord = false;
            miniRecord.matchingTagpath = null;
            // Relative numbers are 1-based, so the first item is "1" and the third is "3".
            miniRecord.relativeRecordNumber = (nIndex + 1).ToString();
            // Each item is expected to be a raw byte array; any other item type makes this cast
            // throw.
            miniRecord.XMLMiniRecord = (byte[])reqCDFRecs.Items[nIndex];
            hitList.AddItem(miniRecord);
          }
        }
      }

      return nResponseCode;
    }

    /// <summary>
    /// This method is similar to linkBibs in that it gets a bib record from the host. The caller passes 
    /// an array of record objects to be merged, with the first one being the retained record.
    /// </summary>
    public static statusCode MergeRecords(string sSessionID, databaseId nDatabaseId, object[] aMergeRecords, out object retainedRecord, out int nHoldings, out bool bHeld, out string sDateReplaced, out string sCheckSum, out bool bMasterRecordLocked, out string sEditSessionID, out StringCollection scErrList)
    {
      UtilityLib.Utility.StartLogEvent("HostUI.MergeRecords()");
      statusCode nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;

      bMasterRecordLocked = false;
      retainedRecord = null;
      nHoldings = 0;
      bHeld = false;
      sDateReplaced = null;
      sCheckSum = null;
      // ProcessMergeResponse also sets this to null, so the caller never receives an edit session
      // from a merge.
      sEditSessionID = null; // always null.
      scErrList = new StringCollection();

      // fetch the record from the host.
      UtilityLib.Utility.StartLogEvent("OnlineLinkedBibsList.GetItem() fetching from host");

      // Create the merge request
      mergeRecordsRequest reqMergeRecords = new mergeRecordsRequest();
      reqMergeRecords.databaseId = nDatabaseId;

      reqMergeRecords.CDFRecs = new CDFRecs();
      // Item order follows aMergeRecords, so the retained record stays at index 0 as the host
      // expects.
      reqMergeRecords.CDFRecs.Items = new object[aMergeRecords.GetLength(0)];

      // An empty array never enters the loop, so the status stays UNKNOWNRESPONSESTATUS and no
      // request is sent.
      for (int nIndex = 0; nIndex < aMergeRecords.GetLength(0); nIndex++)
      {
        object CDFRec = null;
        if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, aMergeRecords[nIndex], ref CDFRec) == true)
        {
          reqMergeRecords.CDFRecs.Items[nIndex] = CDFRec;
          // The status stays SUCCESS only while every record converts; the first failure stops
          // the loop and no request is sent.
          nResponseCode = statusCode.SUCCESS;
        }
        else
        {
          nResponseCode = statusCode.SYSTEMERROR;
          break;
        }
      }

      if (nResponseCode == statusCode.SUCCESS)
      {
        // Reset so that a missing or unusable response is reported as unknown rather than as the
        // conversion's SUCCESS.
        nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;

        connexionRequest request = new connexionRequest();
        request.RequestType = RequestType.mergeRecordsRequest;
        request.useGenericResponse = true;
        request.useGenericResponseSpecified = true;
        request.Item = reqMergeRecords;
        request.isBatch = m_bBatchMode;
        request.isBatchSpecified = true;
        request.isList = m_bListMode;
        request.isListSpecified = true;

        // If logging, log the request first.
        LogTransactionRequest(request, sSessionID);

        mergeRecordsResponse resMergeRecords = null;

        string sConnexionURI = m_sConnexionURI + sSessionID;

        HTTPConnect connect = new HTTPConnect(m_sBaseURI, sConnexionURI, request, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);

        if (connect != null)
        {
          object response = null;

          // provide a type variable and reset it to the actual response type.
          Type responseType = typeof(mergeRecordsResponse);

          if (connect.GetResponse(ref responseType, out response) == true)
          {
            // If logging, log the response result.
            LogTransactionResponse(response, responseType);
            if (responseType == typeof(mergeRecordsResponse))
            {
              resMergeRecords = (mergeRecordsResponse)response;
            }
            else if (responseType == typeof(BadResponse))
            {
              nResponseCode = statusCode.SYSTEMERROR;
              // could not even parse the response. Something is really wrong. Get BadResponse object to report.
              scErrList.Add(((BadResponse)response).diagnosticMessage);
            }
          }

          if (resMergeRecords != null)
          {
            nResponseCode = ProcessMergeResponse(resMergeRecords, sSessionID, nDatabaseId, ref retainedRecord, ref nHoldings, ref bHeld, ref sDateReplaced, ref sEditSessionID, ref scErrList);
          }
        }
        // This should be explicitly called now in the case of multi-item transactions,
        // so that it is not called here (because some of those queries use the same request ID)
        // and again subsequently.
        connect.Close();
      }

      UtilityLib.Utility.StopLogEvent("HostUI.MergeRecords()", "");
      return nResponseCode;
    }

    internal static statusCode ProcessMergeResponse(mergeRecordsResponse Response, string sSessionID, databaseId nDatabaseId, ref object record, ref int nHoldings, ref bool bHeld, ref string sDateReplaced, ref string sEditSessionID, ref StringCollection scErrList)
    {
      statusCode nResponseCode = statusCode.UNKNOWNRESPONSESTATUS;

      if (Response == null)
      {
        return nResponseCode;
      }

      nResponseCode = Response.statusCode;
      // Cleared even when the host reports an error, matching the null set in MergeRecords.
      sEditSessionID = null;

      GetErrorList(ref scErrList, Response.ErrorsList, false);

      if ((Response.mergeData != null))
      {
        if (Response.mergeData.CDFRecs != null)
        {
          // The cast below assumes the merge result always converts to a CDFRecType.
          record = GetRecordObjectFromCDF(Response.mergeData.CDFRecs, Response.mergeData.databaseId);

          // This value cannot change
          nHoldings = Convert.ToInt32(((CDFRecType)record).Admin.SaveFile.HoldCount);

          // Without the Specified flag the held value is not meaningful, so bHeld keeps its prior
          // value.
          if (((CDFRecType)record).Admin.SaveFile.HeldFlagSpecified)
            bHeld = ((CDFRecType)record).Admin.SaveFile.HeldFlag;

          sDateReplaced = ((CDFRecType)record).Admin.ReplacedDate;
        }
      }

      return nResponseCode;
    }

    #region Request and Response logging

    /// <summary>
    /// Logs a copy of the supplied request to the log file log\\host_responses.txt.
    /// </summary>
    public static void LogTransactionRequest(connexionRequest request, string sSessionID)
    {
      if (m_bLogOnlineTransactions == false)
      {
        return;
      }

      // m_reqSerializer is shared across all requests; if it was never built, request logging is
      // skipped silently.
      if (request == null || m_reqSerializer == null)
      {
        return;
      }

      StreamWriter logfile = null;
      try
      {
        // AppendText creates the file if absent and keeps earlier entries, so the log grows across
        // sessions.
        logfile = File.AppendText(m_sHostResponseLog);
        logfile.WriteLine("\r\n[11 (Request) - start] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");
        logfile.WriteLine("Session ID: " + sSessionID);
        // The serializer writes through the same StreamWriter, keeping request XML between its
        // start and end markers.
        m_reqSerializer.Serialize(logfile, request);
        logfile.WriteLine("\r\n[11 (Request) - end] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");
        logfile.Close();
      }
      catch
      {
        if (logfile != null)
        {
          logfile.Close();
        }
      }
      return;
    }

    /// <summary>
    /// Logs a copy of the supplied response to the log file log\\host_responses.txt.
    /// </summary>
    public static void LogTransactionResponse(object response, Type responseType)
    {
      if (m_bLogOnlineTransactions == false)
      {
        return;
      }

      if (response == null)
      {
        return;
      }

      StreamWriter logfile = null;
      try
      {
        // Each response type gets its own XmlSerializer because the serializer is bound to one
        // type at construction.
        logfile = File.AppendText(m_sHostResponseLog);
        logfile.WriteLine("\r\n[12 (Response) - start] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");

        if (responseType == typeof(actionResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(actionResponse));
          serializer.Serialize(logfile, (actionResponse)response);
        }
        else if (responseType == typeof(AuthControlSingleHeadingResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(AuthControlSingleHeadingResponse));
          serializer.Serialize(logfile, (AuthControlSingleHeadingResponse)response);
        }
        else if (responseType == typeof(browseResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(browseResponse));
          serializer.Serialize(logfile, (browseResponse)response);
        }
        else if (responseType == typeof(byStatusResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(byStatusResponse));
          serializer.Serialize(logfile, (byStatusResponse)response);
        }
        else if (responseType == typeof(cancelResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(cancelResponse));
          serializer.Serialize(logfile, (cancelResponse)response);
        }
        else if (responseType == typeof(constantDataResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(constantDataResponse));
          serializer.Serialize(logfile, (constantDataResponse)response);
        }
        else if (responseType == typeof(contactSupportResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(contactSupportResponse));
          serializer.Serialize(logfile, (contactSupportResponse)response);
        }
        else if (responseType == typeof(displayHoldingsResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(displayHoldingsResponse));
          serializer.Serialize(logfile, (displayHoldingsResponse)response);
        }
        else if (responseType == typeof(logoffResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(logoffResponse));
          serializer.Serialize(logfile, (logoffResponse)response);
        }
        else if (responseType == typeof(logonResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(logonResponse));
          serializer.Serialize(logfile, (logonResponse)response);
        }
        else if (responseType == typeof(newRecordESIResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(newRecordESIResponse));
          serializer.Serialize(logfile, (newRecordESIResponse)response);
        }
        else if (responseType == typeof(searchResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(searchResponse));
          serializer.Serialize(logfile, (searchResponse)response);
        }
        else if (responseType == typeof(BadResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(BadResponse));
          serializer.Serialize(logfile, (BadResponse)response);
        }
        else if (responseType == typeof(setExportStatResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(setExportStatResponse));
          serializer.Serialize(logfile, (setExportStatResponse)response);
        }
        else if (responseType == typeof(importRecordsResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(importRecordsResponse));
          serializer.Serialize(logfile, (importRecordsResponse)response);
        }
        else if (responseType == typeof(refreshSessionResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(refreshSessionResponse));
          serializer.Serialize(logfile, (refreshSessionResponse)response);
        }

        // LockRecords batch
        else if (responseType == typeof(switchToLongTermLockResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(switchToLongTermLockResponse));
          serializer.Serialize(logfile, (switchToLongTermLockResponse)response);
        }
        else if (responseType == typeof(lockRecordsResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(lockRecordsResponse));
          serializer.Serialize(logfile, (lockRecordsResponse)response);
        }
        else if (responseType == typeof(unlockRecordsResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(unlockRecordsResponse));
          serializer.Serialize(logfile, (unlockRecordsResponse)response);
        }
        else if (responseType == typeof(mergeRecordsResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(mergeRecordsResponse));
          serializer.Serialize(logfile, (mergeRecordsResponse)response);
        }
        else if (responseType == typeof(searchUserInfoResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(searchUserInfoResponse));
          serializer.Serialize(logfile, (searchUserInfoResponse)response);
        }
        else if (responseType == typeof(batchHoldingsResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(batchHoldingsResponse));
          serializer.Serialize(logfile, (batchHoldingsResponse)response);
        }
        else if (responseType == typeof(activeLocksResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(activeLocksResponse));
          serializer.Serialize(logfile, (activeLocksResponse)response);
        }
        else if (responseType == typeof(activeLocksUnlockResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(activeLocksUnlockResponse));
          serializer.Serialize(logfile, (activeLocksUnlockResponse)response);
        }
        else if (responseType == typeof(insertCitedRecordResponse))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(insertCitedRecordResponse));
          serializer.Serialize(logfile, (insertCitedRecordResponse)response);
        }
        else
        {
          // Types not listed here still get start and end markers, so unlisted responses are
          // visible in the log without their body.
          logfile.WriteLine("Unknown responseType");
        }
        logfile.WriteLine("\r\n[12 - (Response) end] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");
        logfile.Close();
      }
      catch
      {
        if (logfile != null)
        {
          logfile.Close();
        }
      }
      return;
    }

    /// <summary>
    /// Logs a copy of the supplied request to the log file log\\host_responses.txt.
    /// This is a remoting piping request.
    /// </summary>
    public static void LogRemotingRequest(string sService, object request, XmlSerializer serializer)
    {
      if (m_bLogOnlineTransactions == false)
      {
        return;
      }

      StreamWriter logfile = null;
      try
      {
        logfile = File.AppendText(m_sHostResponseLog);
        logfile.WriteLine("\r\n[REMOTING Request for " + sService + " service - start] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");

        // if the serializer is null, use the HTTPConnectClass method to
        // serialize/deserialize the request/response.
        if (request != null && serializer != null)
        {
          serializer.Serialize(logfile, request);
          logfile.WriteLine("\r\n");
        }
        else
        {
          logfile.WriteLine(sService + " service - SOAP request was sent");
        }
        logfile.WriteLine("[REMOTING Request for " + sService + " service - end] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");
        logfile.Close();
      }
      catch (Exception)
      {
        if (logfile != null)
        {
          logfile.Close();
        }
      }
      return;
    }

    /// <summary>
    /// Logs a copy of the supplied response to the log file log\\host_responses.txt.
    /// This is a remoting piping response.
    /// </summary>
    public static void LogRemotingResponse(string sService, object response, XmlSerializer serializer)
    {
      if (m_bLogOnlineTransactions == false)
      {
        return;
      }

      // Unlike the request, a response with no serializer writes nothing at all, not even markers.
      if (response == null || serializer == null)
      {
        return;
      }

      StreamWriter logfile = null;
      try
      {
        logfile = File.AppendText(m_sHostResponseLog);
        logfile.WriteLine("\r\n[REMOTING Response for " + sService + " service - start] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");

        serializer.Serialize(logfile, response);

        logfile.WriteLine("\r\n[REMOTING Response for " + sService + " service - end] " + DateTime.Now.ToUniversalTime() + " (Universal Time)");

        logfile.Close();
      }
      catch (Exception)
      {
        if (logfile != null)
        {
          logfile.Close();
        }
      }
      return;
    }

    #endregion
  }
}
