/*
 * Builds and sends save, delete, export and control-all requests for a single record to the
 * Connexion service over HTTP, then copies the reply back into the caller's ref and out
 * parameters. Each action method first makes sure an edit session ID exists, through
 * GetEditSessionID or GetWorkformEditSessionID, because that ID goes into the request. The record
 * is converted with HTTPConnect.ConvertRecordToByteArray and placed as the only item of CDFRecs.
 * That goes inside a connexionRequest that carries the shared m_bBatchMode and m_bListMode flags
 * and is logged on the way out and on the way back. A typed reply supplies the returned status, a
 * BadResponse becomes SYSTEMERROR, and no usable reply leaves UNKNOWNRESPONSESTATUS.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using UtilityLib;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

namespace DataLib
{
    public partial class HostUI
    {
		#region Request Processing
		/// <summary>
		/// Saves one record with a save action and returns the service status. On a reply it
		/// refreshes the record, edit session ID, checksum, holdings count, held, local-holdings
		/// and lock flags. It may change nDatabaseId to the ID the reply reports, and it sets
		/// lSaveFileNum from the returned record's SaveFile slot. lRecordNum is used only for the
		/// edit session lookup.
		/// </summary>
		static public ConnexionUISchema.statusCode SaveOnline (string sSessionID, ref ConnexionUISchema.databaseId nDatabaseId, long lRecordNum, 
			ref object record, string sDateReplaced, bool bHasLongTermLock, bool bHasLongTermLockSpecified, ref string sCheckSum, ref string sEditSessionID, ref long lDateUsed, 
			ref int nHoldings, ref bool bHeld, ref bool bLocalHoldings, ref bool bLocked, bool bFromNewCommand, Utility.SourceStatus eSource, 
			Utility.WorkflowStatus nWorkflowStatus, string sMyStatus, string sImportValue, bool bSetAsDefaultCD, ConnexionUISchema.CDRule cdFieldsToApply, out long lSaveFileNum, out StringCollection scErrList)
		{
			// These outputs are reset before any early return. A caller therefore sees
			// lSaveFileNum -1, zero holdings, not held and a fresh error list when the session
			// lookup or record conversion fails.
			lSaveFileNum = -1;
			nHoldings = 0;
			bHeld = false;
			scErrList = new StringCollection();

			// Check edit session ID
			ConnexionUISchema.statusCode nStatusCode = ConnexionUISchema.statusCode.SUCCESS;
            // For constant data started from a new command, a fresh workform edit session is
            // always requested, even when sEditSessionID already holds a value. Every other case
            // goes through GetEditSessionID, which keeps an existing ID.
            if(nDatabaseId == ConnexionUISchema.databaseId.corc3constantData && bFromNewCommand==true)
            {
                nStatusCode = GetWorkformEditSessionID(sSessionID, nDatabaseId, ref sEditSessionID, ref scErrList);
            }
            else
            {
                nStatusCode = GetEditSessionID(sSessionID, nDatabaseId, lRecordNum, ref sEditSessionID, ref scErrList);
            }

			// A failed lookup returns its own status, with its messages already in scErrList, and
			// no save request is sent.
			if (nStatusCode != ConnexionUISchema.statusCode.SUCCESS)
				return nStatusCode;

			// From here on the status stays UNKNOWNRESPONSESTATUS unless a reply arrives, so a
			// failed conversion or a missing reply returns that value.
			nStatusCode = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Build request structures
			ConnexionUISchema.actionRequest actionRequest = new ConnexionUISchema.actionRequest();
			actionRequest.action = ConnexionUISchema.action.save;

			object oCDF = null;
            // If the record can't be converted, the method returns UNKNOWNRESPONSESTATUS, and
            // scErrList holds only what the session step added.
            if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref oCDF) == false)
				return nStatusCode;

			// The request carries exactly one record, as the single entry of CDFRecs.Items.
			ConnexionUISchema.CDFRecs CDFRecs = new ConnexionUISchema.CDFRecs();
			CDFRecs.Items = new object[1];
			CDFRecs.Items[0] = oCDF;

			actionRequest.CDFRecs = CDFRecs;
			actionRequest.checkSum = sCheckSum;
			actionRequest.databaseId = nDatabaseId;
			actionRequest.dateReplaced = sDateReplaced;
			actionRequest.editsessionid = sEditSessionID;
			actionRequest.hasLongTermLock = bHasLongTermLock;
			actionRequest.hasLongTermLockSpecified = bHasLongTermLockSpecified;
			// hasLocalHoldings is always marked specified, so the caller's current bLocalHoldings
			// goes out on every save. hasLongTermLock, by contrast, is specified only as the
			// caller says.
			actionRequest.hasLocalHoldings = bLocalHoldings;
			actionRequest.hasLocalHoldingsSpecified = true;

           

            // Only the listed database IDs add save or constant-data options; any other ID sends
            // the bare request built above.
            switch (nDatabaseId)
			{
				case ConnexionUISchema.databaseId.oluc:
				case ConnexionUISchema.databaseId.corc3Save:
                    // Options are created only when a workflow status, my-status or import value
                    // is given. The test runs before trimming, so a my-status of "   " with
                    // nothing else still creates an options object that ends up carrying none of
                    // them.
                    if (nWorkflowStatus != Utility.WorkflowStatus.eBlankCell || sMyStatus != null || sImportValue != null)
					{
						actionRequest.updateSaveOptions = new ConnexionUISchema.updateSaveOptions();

						// The derived flag lives inside this block. A derived record with a blank
						// workflow cell and no my-status or import value is therefore saved
						// without it.
						if (eSource == Utility.SourceStatus.eDerived)
						{
							actionRequest.updateSaveOptions.isDerivedRecord = true;
							actionRequest.updateSaveOptions.isDerivedRecordSpecified = true;
						}

						if (nWorkflowStatus != Utility.WorkflowStatus.eBlankCell)
						{
							actionRequest.updateSaveOptions.workflowStatusSpecified = true;
							// This inline mapping knows only Completed, InReview and New. Every
							// other non-blank state, including eInProcess and the states
							// GetWorkflowSchemaValue maps separately, is sent as Inprocess.
							switch (nWorkflowStatus)
							{
								case Utility.WorkflowStatus.eCompleted:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Completed;
									break;
								case Utility.WorkflowStatus.eInReview:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Inreview;
									break;
								case Utility.WorkflowStatus.eNew:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.New;
									break;
								default:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Inprocess;
									break;
							}
						}

						// A my-status that trims to empty is dropped: " draft " is sent as
						// "draft", and "   " is not sent at all.
						if (sMyStatus != null)
						{
							sMyStatus = sMyStatus.Trim();
							if (sMyStatus == "")
								sMyStatus = null;
						}

						if (sMyStatus != null)
							actionRequest.updateSaveOptions.myStatus = sMyStatus;

						if (sImportValue != null)
							actionRequest.updateSaveOptions.importValue = sImportValue;
					}
					break;

                // Constant-data saves use updateCDOptions instead of updateSaveOptions and send no
                // workflow status, derived flag or import value.
                case ConnexionUISchema.databaseId.corc3constantData:
					if ((bSetAsDefaultCD == true) || (sMyStatus != null))
					{
						actionRequest.updateCDOptions = new ConnexionUISchema.updateCDOptions();

						// Unlike the save branches, the trimmed value is sent even when it becomes
						// empty, so "   " goes out as an empty string.
						if (sMyStatus != null)
						{
							sMyStatus = sMyStatus.Trim();
							actionRequest.updateCDOptions.myStatus = sMyStatus;
						}

						// The CD rule travels only with the set-as-default flag; without it,
						// cdFieldsToApply is not sent.
						if(bSetAsDefaultCD)
						{
							actionRequest.updateCDOptions.setAsDefaultCDSpecified = true;
							actionRequest.updateCDOptions.setAsDefaultCD = true;
							actionRequest.updateCDOptions.CDRule = cdFieldsToApply; 
							actionRequest.updateCDOptions.CDRuleSpecified = true;
						}
					}

					break;

				case ConnexionUISchema.databaseId.CorcAuthDB:
				case ConnexionUISchema.databaseId.CorcAuthDBSave:
                    // These databases take no my-status or derived flag. Their workflow value goes
                    // through GetWorkflowSchemaValue, which also covers the DA, imported and
                    // complete states.
                    if (nWorkflowStatus != Utility.WorkflowStatus.eBlankCell || sImportValue != null)
					{
						actionRequest.updateSaveOptions = new ConnexionUISchema.updateSaveOptions();

						if (nWorkflowStatus != Utility.WorkflowStatus.eBlankCell)
						{
							actionRequest.updateSaveOptions.workflowStatusSpecified = true;
							actionRequest.updateSaveOptions.workflowStatus = GetWorkflowSchemaValue(nWorkflowStatus); 
						}

						if (sImportValue != null)
							actionRequest.updateSaveOptions.importValue = sImportValue;
					}

					break;

				// The zendatra pair builds the same options as the oluc/corc3Save case.
				case ConnexionUISchema.databaseId.zendatra:
				case ConnexionUISchema.databaseId.zendatraSave:
					if (nWorkflowStatus != Utility.WorkflowStatus.eBlankCell || sMyStatus != null || sImportValue != null)
					{
						actionRequest.updateSaveOptions = new ConnexionUISchema.updateSaveOptions();

						if (eSource == Utility.SourceStatus.eDerived)
						{
							actionRequest.updateSaveOptions.isDerivedRecord = true;
							actionRequest.updateSaveOptions.isDerivedRecordSpecified = true;
						}

						if (nWorkflowStatus != Utility.WorkflowStatus.eBlankCell)
						{
							actionRequest.updateSaveOptions.workflowStatusSpecified = true;
							switch (nWorkflowStatus)
							{
								case Utility.WorkflowStatus.eCompleted:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Completed;
									break;
								case Utility.WorkflowStatus.eInReview:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Inreview;
									break;
								case Utility.WorkflowStatus.eNew:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.New;
									break;
								default:
									actionRequest.updateSaveOptions.workflowStatus = ConnexionUISchema.workflowStatus.Inprocess;
									break;
							}
						}

						if (sMyStatus != null)
						{
							sMyStatus = sMyStatus.Trim();
							if (sMyStatus == "")
								sMyStatus = null;
						}

						if (sMyStatus != null)
							actionRequest.updateSaveOptions.myStatus = sMyStatus;

						if (sImportValue != null)
							actionRequest.updateSaveOptions.importValue = sImportValue;
					}
					break;
			}

			// The envelope asks for the generic response and copies the shared batch and list
			// flags, marking each as specified so both are always sent.
			ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
			connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
			connexionRequest.useGenericResponse = true;
			connexionRequest.useGenericResponseSpecified = true;
			connexionRequest.Item = actionRequest;
			connexionRequest.isBatch = m_bBatchMode;
			connexionRequest.isBatchSpecified = true;
			connexionRequest.isList = m_bListMode;
			connexionRequest.isListSpecified = true;

			// The request is logged before it is sent, so it appears in the log even when no reply
			// comes back.
			LogTransactionRequest(connexionRequest, sSessionID);

			ConnexionUISchema.actionResponse actionResponse = null;
			// The session ID is appended straight onto the configured Connexion URI to form the
			// request address.
			string sURI = m_sConnexionURI + sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(m_sBaseURI, sURI, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object oResponse = null;
				System.Type nResponseType = typeof(ConnexionUISchema.actionResponse);
				// The expected type is passed in, and GetResponse reports through nResponseType
				// which type it actually parsed. A false return leaves actionResponse null and the
				// status UNKNOWNRESPONSESTATUS.
				if (httpConnect.GetResponse(ref nResponseType, out oResponse) == true)
				{
					LogTransactionResponse(oResponse, nResponseType);
					// Only an actionResponse is processed further. A BadResponse becomes
					// SYSTEMERROR with its diagnostic message added, and any other parsed type is
					// logged but otherwise ignored.
					if (nResponseType == typeof(ConnexionUISchema.actionResponse))
						actionResponse = (ConnexionUISchema.actionResponse) oResponse;
					else if (nResponseType == typeof(ConnexionUISchema.BadResponse))
					{
						nStatusCode = ConnexionUISchema.statusCode.SYSTEMERROR;
						scErrList.Add(((ConnexionUISchema.BadResponse) oResponse).diagnosticMessage);
					}
				}

				if (actionResponse != null)
				{
					// The server's status replaces the local one, and the reply's errors are
					// appended after any messages from the session step.
					nStatusCode = actionResponse.statusCode;
					GetErrorList(ref scErrList, actionResponse.ErrorsList, false);
					if (actionResponse.actionData != null)
					{
						// The caller's record is replaced by the one decoded from the reply,
						// together with its edit session ID, checksum and holdings count. Held and
						// local-holdings flags change only when the reply marks them specified.
						record = GetRecordObjectFromCDF(actionResponse.actionData.CDFRecs, actionResponse.actionData.databaseId);
						sEditSessionID = actionResponse.actionData.editsessionid;
						nHoldings = Convert.ToInt32(actionResponse.actionData.holdingsCount);
						sCheckSum = actionResponse.actionData.checkSum;
						if (actionResponse.actionData.isHeldSpecified == true)
							bHeld = actionResponse.actionData.isHeld;
						if (actionResponse.actionData.hasLocalHoldingsSpecified == true)
							bLocalHoldings = actionResponse.actionData.hasLocalHoldings;

						// These databases return a locked flag 
						if (((nDatabaseId == ConnexionUISchema.databaseId.corc3Save) || (nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDBSave)
							|| (nDatabaseId == ConnexionUISchema.databaseId.zendatraSave)) && (actionResponse.actionData.MasterRecordLockedSpecified == true))
						{ 
							// For the three save databases a reported master lock is used. When it
							// is not reported, the else branch runs, and for these IDs it can
							// still fall back to recordLocked.
							bLocked = actionResponse.actionData.MasterRecordLocked;
						}
						else
						{
							// They return a "recordLocked" value, but it just comes back the same as what we sent
							// ...so we don't use it
							if((nDatabaseId != ConnexionUISchema.databaseId.corc3constantData) && (actionResponse.actionData.recordLockedSpecified == true))
								bLocked = actionResponse.actionData.recordLocked;
						}

						// On a new record the response may come back with a different database ID (for example, if 
						// the record is derived. Update the record database ID to reflect what actually came back.
						nDatabaseId = actionResponse.actionData.databaseId;

						// Get the new save file number
						if ((record != null) && (record.GetType() == typeof(ConnexionUISchema.CDFRecType1)))
						{
							// Only CDFRecType1 and CDFRecType4 records yield a save file number,
							// read from Admin.SaveFile.Slot; a slot of "12" gives 12. Any other
							// record type, or a missing Admin or SaveFile, leaves lSaveFileNum at
							// -1.
							ConnexionUISchema.CDFRecType1 type1Record = (ConnexionUISchema.CDFRecType1) record;
							if ((type1Record.Admin != null) && (type1Record.Admin.SaveFile != null))
							{
								string sLastSaveFileNum = type1Record.Admin.SaveFile.Slot;
								lSaveFileNum = Convert.ToInt32(sLastSaveFileNum);
							}
						}
						else if ((record != null) && (record.GetType() == typeof(ConnexionUISchema.CDFRecType4)))
						{
							ConnexionUISchema.CDFRecType4 type4Record = (ConnexionUISchema.CDFRecType4) record;
							if ((type4Record.Admin != null) && (type4Record.Admin.SaveFile != null))
							{
								string sLastSaveFileNum = type4Record.Admin.SaveFile.Slot;
								lSaveFileNum = Convert.ToInt32(sLastSaveFileNum);
							}
						}
					}
				}
				
				// The connection is closed whether or not a usable reply was parsed.
				httpConnect.Close();
			}

			// The value is the server status, SYSTEMERROR for a BadResponse, or
			// UNKNOWNRESPONSESTATUS when nothing usable came back.
			return nStatusCode;
		}

		/// <summary>
        /// GetWorkflowSchemaValue
		/// </summary>
		static private ConnexionUISchema.workflowStatus GetWorkflowSchemaValue(Utility.WorkflowStatus nWorkflowStatus)
		{
			// Maps every named workflow state to its schema value. eBlankCell and any unlisted
			// state fall to Inprocess, although the only caller here passes non-blank states.
			ConnexionUISchema.workflowStatus ret;

			switch (nWorkflowStatus)
			{
				case Utility.WorkflowStatus.eNew:
					ret=ConnexionUISchema.workflowStatus.New;
					break;
				case Utility.WorkflowStatus.eInProcess:
					ret = ConnexionUISchema.workflowStatus.Inprocess;
					break;
				case Utility.WorkflowStatus.eInReview:
					ret = ConnexionUISchema.workflowStatus.Inreview;
					break;
				case Utility.WorkflowStatus.eCompleted:
					ret = ConnexionUISchema.workflowStatus.Completed;
					break;
				case Utility.WorkflowStatus.eNeedsDARecord:
					ret = ConnexionUISchema.workflowStatus.NeedsDArecord;
					break;
				case Utility.WorkflowStatus.eDARecordComplete:
					ret = ConnexionUISchema.workflowStatus.DArecordcomplete;
					break;
				case Utility.WorkflowStatus.eImported:
					ret = ConnexionUISchema.workflowStatus.Imported;
					break;
				case Utility.WorkflowStatus.eComplete:
					ret = ConnexionUISchema.workflowStatus.Complete;
					break;
			
				default:
					ret = ConnexionUISchema.workflowStatus.Inprocess;
					break;
			}

			return ret;
		}

		/// <summary>
		/// Saves an authority record with optional constant-data defaults. From a new command it
		/// always asks for a workform session, whatever the database ID, and set-as-default is the
		/// only option it can send. The reply updates just the record, edit session ID and database
		/// ID; holdings, held and save file keep their reset values, and checksum and lock keep
		/// what the caller passed.
		/// </summary>
		static public ConnexionUISchema.statusCode SaveOnlineAuthCD (string sSessionID, ref ConnexionUISchema.databaseId nDatabaseId, long lRecordNum, 
			ref object record, string sDateReplaced, ref string sCheckSum, ref string sEditSessionID, ref long lDateUsed, ref int nHoldings,
			ref bool bHeld, ref bool bLocked, bool bFromNewCommand, Utility.SourceStatus eSource, Utility.WorkflowStatus nWorkflowStatus, string sMyStatus, 
			bool bSetAsDefaultCD, ConnexionUISchema.AuthCDRule cdFieldsToApply, out long lSaveFileNum, out StringCollection scErrList)
		{
			lSaveFileNum = -1;
			nHoldings = 0;
			bHeld = false;
			scErrList = new StringCollection();

			// Check edit session ID
			ConnexionUISchema.statusCode nStatusCode = ConnexionUISchema.statusCode.SUCCESS;

            // Any call from a new command gets a fresh workform session, which replaces an
            // existing sEditSessionID.
            if (bFromNewCommand)
            {
                nStatusCode = GetWorkformEditSessionID(sSessionID, nDatabaseId, ref sEditSessionID, ref scErrList);                
            }
            else
            {
                nStatusCode = GetEditSessionID(sSessionID, nDatabaseId, lRecordNum, ref sEditSessionID, ref scErrList);                
            }

			if (nStatusCode != ConnexionUISchema.statusCode.SUCCESS)
			{
				return nStatusCode;
			}

			// As in SaveOnline, this is the status returned when conversion fails or no reply is
			// parsed.
			nStatusCode = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Build request structures
			object oCDF = null;
			// Here conversion happens before the request object is built. A failure returns with
			// nothing sent.
			if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref oCDF) == false)
			{
				
				return nStatusCode;
			}

			ConnexionUISchema.actionRequest actionRequest = new ConnexionUISchema.actionRequest();
			actionRequest.action = ConnexionUISchema.action.save;

			ConnexionUISchema.CDFRecs CDFRecs = new ConnexionUISchema.CDFRecs();
			CDFRecs.Items = new object[1];
			CDFRecs.Items[0] = oCDF;

			actionRequest.CDFRecs = CDFRecs;
			actionRequest.checkSum = sCheckSum;
			actionRequest.databaseId = nDatabaseId;
			actionRequest.dateReplaced = sDateReplaced;
			actionRequest.editsessionid = sEditSessionID;

			// Without the default flag no updateCDOptions is sent, so cdFieldsToApply matters only
			// when bSetAsDefaultCD is true.
			if (bSetAsDefaultCD)
			{
				actionRequest.updateCDOptions = new ConnexionUISchema.updateCDOptions();

				actionRequest.updateCDOptions.setAsDefaultCDSpecified = true;
				actionRequest.updateCDOptions.setAsDefaultCD = true;
				actionRequest.updateCDOptions.AuthCDRuleSpecified = true;
				actionRequest.updateCDOptions.AuthCDRule = cdFieldsToApply; 
			}

			ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
			connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
			connexionRequest.useGenericResponse = true;
			connexionRequest.useGenericResponseSpecified = true;
			connexionRequest.Item = actionRequest;
			connexionRequest.isBatch = m_bBatchMode;
			connexionRequest.isBatchSpecified = true;
			connexionRequest.isList = m_bListMode;
			connexionRequest.isListSpecified = true;

			LogTransactionRequest(connexionRequest, sSessionID);

			ConnexionUISchema.actionResponse actionResponse = null;
			string sURI = m_sConnexionURI + sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(m_sBaseURI, sURI, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object oResponse = null;
				System.Type nResponseType = typeof(ConnexionUISchema.actionResponse);
				if (httpConnect.GetResponse(ref nResponseType, out oResponse) == true)
				{
					LogTransactionResponse(oResponse, nResponseType);
					if (nResponseType == typeof(ConnexionUISchema.actionResponse))
						actionResponse = (ConnexionUISchema.actionResponse) oResponse;
					else if (nResponseType == typeof(ConnexionUISchema.BadResponse))
					{
						nStatusCode = ConnexionUISchema.statusCode.SYSTEMERROR;
						scErrList.Add(((ConnexionUISchema.BadResponse) oResponse).diagnosticMessage);
					}
				}

				if (actionResponse != null)
				{
					// The server status and error list override the local values, but only the
					// record, edit session ID and database ID are read from actionData.
					nStatusCode = actionResponse.statusCode;
					GetErrorList(ref scErrList, actionResponse.ErrorsList, false);
					if (actionResponse.actionData != null)
					{
						record = GetRecordObjectFromCDF(actionResponse.actionData.CDFRecs, actionResponse.actionData.databaseId);
						sEditSessionID = actionResponse.actionData.editsessionid;

						// On a new record the response may come back with a different database ID (for example, if 
						// the record is derived. Update the record database ID to reflect what actually came back.
						nDatabaseId = actionResponse.actionData.databaseId;
					}
				}
				
				// Closed on every path that reached the request.
				httpConnect.Close();
			}

			return nStatusCode;
		}

		/// <summary>
		/// Sends a delete action for the record and returns the service status. The record,
		/// checksum, edit session, holdings count, held, local-holdings and lock outputs are
		/// updated from the reply.
		/// </summary>
		static public ConnexionUISchema.statusCode Delete(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, 
			long lRecordNum, bool bReleaseMasterLock, ref object record, string sDateReplaced, ref string sCheckSum, ref string sEditSessionID,
			ref int nHoldings, ref bool bHeld, ref bool bLocalHoldings, ref bool bLocked, out bool bSaveRecordDeleted, out StringCollection scErrList)
		{   
			bSaveRecordDeleted = false;
			scErrList = new StringCollection();

			// Check edit session ID
			ConnexionUISchema.statusCode nStatusCode = GetEditSessionID(sSessionID, nDatabaseId, lRecordNum, ref sEditSessionID, ref scErrList);
			// Delete never asks for a workform session directly. An existing record, with
			// lRecordNum other than -1, proceeds even when sEditSessionID is still null.
			if (nStatusCode != ConnexionUISchema.statusCode.SUCCESS)
				return nStatusCode;

			nStatusCode = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Build request structures
			object oCDF = null;
			if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref oCDF) == false)
				return nStatusCode;

			ConnexionUISchema.actionRequest actionRequest = new ConnexionUISchema.actionRequest();
			actionRequest.action = ConnexionUISchema.action.delete;

			ConnexionUISchema.CDFRecs CDFRecs = new ConnexionUISchema.CDFRecs();
			CDFRecs.Items = new object[1];
			CDFRecs.Items[0] = oCDF;

			actionRequest.CDFRecs = CDFRecs;
			actionRequest.checkSum = sCheckSum;
			actionRequest.databaseId = nDatabaseId;
			actionRequest.dateReplaced = sDateReplaced;
			actionRequest.editsessionid = sEditSessionID;

			// Only a false value is sent, marked specified. When bReleaseMasterLock is true the
			// field stays unspecified, and the request carries no release setting.
			if (bReleaseMasterLock == false)
			{
				actionRequest.releaseMasterLock = bReleaseMasterLock;
				actionRequest.releaseMasterLockSpecified = true;
			}

			ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
			connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
			connexionRequest.useGenericResponse = true;
			connexionRequest.useGenericResponseSpecified = true;
			connexionRequest.Item = actionRequest;
			connexionRequest.isBatch = m_bBatchMode;
			connexionRequest.isBatchSpecified = true;
			connexionRequest.isList = m_bListMode;
			connexionRequest.isListSpecified = true;
		
			LogTransactionRequest(connexionRequest, sSessionID);

			ConnexionUISchema.actionResponse actionResponse = null;
			string sURI = m_sConnexionURI + sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(m_sBaseURI, sURI, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object oResponse = null;
				System.Type nResponseType = typeof(ConnexionUISchema.actionResponse);
				if (httpConnect.GetResponse(ref nResponseType, out oResponse) == true)
				{
					LogTransactionResponse(oResponse, nResponseType);
					if (nResponseType == typeof(ConnexionUISchema.actionResponse))
						actionResponse = (ConnexionUISchema.actionResponse) oResponse;
					else if (nResponseType == typeof(ConnexionUISchema.BadResponse))
					{
						nStatusCode = ConnexionUISchema.statusCode.SYSTEMERROR;
						scErrList.Add(((ConnexionUISchema.BadResponse) oResponse).diagnosticMessage);
					}
				}

				if (actionResponse != null)
				{
					// Server status and errors replace the local status; lock and holdings outputs
					// keep their incoming values when actionData is absent.
					nStatusCode = actionResponse.statusCode;
					GetErrorList(ref scErrList, actionResponse.ErrorsList, false);

					if (actionResponse.actionData != null)
					{
						record = GetRecordObjectFromCDF(actionResponse.actionData.CDFRecs, actionResponse.actionData.databaseId);
						sCheckSum = actionResponse.actionData.checkSum;
						sEditSessionID = actionResponse.actionData.editsessionid;

						nHoldings = Convert.ToInt32(actionResponse.actionData.holdingsCount);
						if (actionResponse.actionData.isHeldSpecified == true)
							bHeld = actionResponse.actionData.isHeld;
						if (actionResponse.actionData.hasLocalHoldingsSpecified == true)
							bLocalHoldings = actionResponse.actionData.hasLocalHoldings;

						// These databases return a locked flag 
						switch (nDatabaseId)
						{
							// For the three save databases a reported master lock wins, and
							// recordLocked is the fallback. For any other ID except constant data,
							// only recordLocked is read.
							case ConnexionUISchema.databaseId.corc3Save:
							case ConnexionUISchema.databaseId.CorcAuthDBSave:
							case ConnexionUISchema.databaseId.zendatraSave:
                                if (actionResponse.actionData.MasterRecordLockedSpecified == true)
									bLocked = actionResponse.actionData.MasterRecordLocked;
								else if (actionResponse.actionData.recordLockedSpecified == true)
									bLocked = actionResponse.actionData.recordLocked;
								break;

							default:
								// They return a "recordLocked" value, but it just comes back the same as what we sent
								// ...so we don't use it
								if ((nDatabaseId != ConnexionUISchema.databaseId.corc3constantData) 
									&& (actionResponse.actionData.recordLockedSpecified == true))
									bLocked = actionResponse.actionData.recordLocked;
								break;
						}
					}
				}
				
				httpConnect.Close();
			}
			return nStatusCode;
		}

		/// <summary>
		/// Sends an export action and returns the exported record bytes in MarcRecord. Unlike the
		/// other actions, it reads and updates record state through the HostRecordData object and
		/// splits messages into a general list and a validation list.
		/// </summary>
		static public ConnexionUISchema.statusCode Export(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, 
			HostRecordData data, out byte[] MarcRecord, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
		{   
			MarcRecord = null;
			scValidationErrList = new StringCollection();
			scGeneralErrList = new StringCollection();

			// A null data object returns UNKNOWNRESPONSESTATUS with empty lists and no request.
			if (data == null)
				return ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Check edit session ID
			ConnexionUISchema.statusCode nStatusCode = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);
			// data.sEditSessionID can be passed by ref because it is a field. A session obtained
			// by the lookup is therefore stored straight into data.
			if (nStatusCode != ConnexionUISchema.statusCode.SUCCESS)
				return nStatusCode;

			nStatusCode = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Build request structures
			object oCDF = null;
			if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref oCDF) == false)
				return nStatusCode;

			ConnexionUISchema.actionRequest actionRequest = new ConnexionUISchema.actionRequest();
			actionRequest.action = ConnexionUISchema.action.export;

			ConnexionUISchema.CDFRecs CDFRecs = new ConnexionUISchema.CDFRecs();
			CDFRecs.Items = new object[1];
			CDFRecs.Items[0] = oCDF;

			actionRequest.CDFRecs = CDFRecs;
			actionRequest.checkSum = data.sCheckSum;
			actionRequest.databaseId = nDatabaseId;
			actionRequest.dateReplaced = data.sDateReplaced;
			actionRequest.editsessionid = data.sEditSessionID;

			ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
			connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
			connexionRequest.useGenericResponse = true;
			connexionRequest.useGenericResponseSpecified = true;
			connexionRequest.Item = actionRequest;
			connexionRequest.isBatch = m_bBatchMode;
			connexionRequest.isBatchSpecified = true;
			connexionRequest.isList = m_bListMode;
			connexionRequest.isListSpecified = true;
		
			LogTransactionRequest(connexionRequest, sSessionID);

			ConnexionUISchema.actionResponse actionResponse = null;
			string sURI = m_sConnexionURI + sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(m_sBaseURI, sURI, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object oResponse = null;
				System.Type nResponseType = typeof(ConnexionUISchema.actionResponse);
				if (httpConnect.GetResponse(ref nResponseType, out oResponse) == true)
				{
					LogTransactionResponse(oResponse, nResponseType);
					if (nResponseType == typeof(ConnexionUISchema.actionResponse))
						actionResponse = (ConnexionUISchema.actionResponse) oResponse;
					else if (nResponseType == typeof(ConnexionUISchema.BadResponse))
					{
						nStatusCode = ConnexionUISchema.statusCode.SYSTEMERROR;
						scGeneralErrList.Add(((ConnexionUISchema.BadResponse) oResponse).diagnosticMessage);
					}
				}

				if (actionResponse != null)
				{
					nStatusCode = actionResponse.statusCode;
					// The same ErrorsList feeds both lists, the general one with the flag true. A
					// separate ValidationErrorsList, when present, is also added to the validation
					// list using the database ID and the record data.
					GetErrorList(ref scGeneralErrList, actionResponse.ErrorsList, true);
					GetValidationErrorList(ref scValidationErrList, actionResponse.ErrorsList);
					
					if(actionResponse.ValidationErrorsList != null)
						GetValidationErrorList(nDatabaseId, data, actionResponse.ValidationErrorsList, ref scValidationErrList);

					if (actionResponse.actionData != null)
					{
						// MarcRecord stays null when the reply has no actionData.
						MarcRecord = actionResponse.actionData.ExportRecord;
						data.sEditSessionID = actionResponse.actionData.editsessionid;
						data.sCheckSum = actionResponse.actionData.checkSum;

						data.nHoldings = Convert.ToInt32(actionResponse.actionData.holdingsCount);
						// The Glimir count and ID values are copied only when the held flag is
						// marked specified; otherwise data keeps its earlier values.
						if (actionResponse.actionData.isHeldSpecified == true)
						{
							data.bHeld = actionResponse.actionData.isHeld;
							data.sGlimirManifestationCount = actionResponse.actionData.GlimirManifestationCount;
							data.sGlimirManifestationId = actionResponse.actionData.GlimirManifestationId;
							data.sGlimirMyTotalHoldingCount = actionResponse.actionData.GlimirMyTotalHoldingCount;
							data.sGlimirTotalHoldingCount = actionResponse.actionData.GlimirTotalHoldingCount;
						}
						if (actionResponse.actionData.hasLocalHoldingsSpecified == true)
							data.bHasLocalHoldings = actionResponse.actionData.hasLocalHoldings;
						// The IR flag is read only by export, and only when marked specified.
						if (actionResponse.actionData.hasIRsSpecified == true)
							data.bHasIRs = actionResponse.actionData.hasIRs;

						// These databases return a locked flag 
						switch (nDatabaseId)
						{
							case ConnexionUISchema.databaseId.corc3Save:
							case ConnexionUISchema.databaseId.CorcAuthDBSave:
							case ConnexionUISchema.databaseId.zendatraSave:

                                // Same lock rule as Delete: master lock first, recordLocked as
                                // fallback for the three save databases.
                                if (actionResponse.actionData.MasterRecordLockedSpecified == true)
									data.bLocked = actionResponse.actionData.MasterRecordLocked;
								else if (actionResponse.actionData.recordLockedSpecified == true)
									data.bLocked = actionResponse.actionData.recordLocked;
								break;

							default:
								// They return a "recordLocked" value, but it just comes back the same as what we sent
								// ...so we don't use it
								if ((nDatabaseId != ConnexionUISchema.databaseId.corc3constantData) 
									&& (actionResponse.actionData.recordLockedSpecified == true))
									data.bLocked = actionResponse.actionData.recordLocked;
								break;
						}
					}
				}
				
				httpConnect.Close();
			}

			return nStatusCode;
		}

		/// <summary>
		/// Sends a control-all action for the record's headings. bConfirmationMsg takes the return
		/// value of GetErrorList. The status is then forced to SYSTEMERROR when any listed message
		/// is an error or carries number 5921.
		/// </summary>
		static public ConnexionUISchema.statusCode ControlAllHeading(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, 
			long lRecordNum, ref object record, string sDateReplaced, ref string sCheckSum, ref string sEditSessionID,
			ref int nHoldings, ref bool bHeld, ref bool bLocalHoldings, ref bool bLocked, out bool bConfirmationMsg, out StringCollection scErrList)
		{
			bConfirmationMsg = false;
			scErrList = new StringCollection();

			// Check edit session ID
			ConnexionUISchema.statusCode nStatusCode = GetEditSessionID(sSessionID, nDatabaseId, lRecordNum, ref sEditSessionID, ref scErrList);
			if (nStatusCode != ConnexionUISchema.statusCode.SUCCESS)
				return nStatusCode;

			nStatusCode = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Build request structures
			object oCDF = null;
			if (HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref oCDF) == false)
				return nStatusCode;

			ConnexionUISchema.actionRequest actionRequest = new ConnexionUISchema.actionRequest();
			actionRequest.action = ConnexionUISchema.action.controlAll;

			ConnexionUISchema.CDFRecs CDFRecs = new ConnexionUISchema.CDFRecs();
			CDFRecs.Items = new object[1];
			CDFRecs.Items[0] = oCDF;

			actionRequest.CDFRecs = CDFRecs;
			actionRequest.checkSum = sCheckSum;
			actionRequest.databaseId = nDatabaseId;
			actionRequest.dateReplaced = sDateReplaced;
			actionRequest.editsessionid = sEditSessionID;

			ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
			connexionRequest.RequestType = ConnexionUISchema.RequestType.actionRequest;
			connexionRequest.useGenericResponse = true;
			connexionRequest.useGenericResponseSpecified = true;
			connexionRequest.Item = actionRequest;
			connexionRequest.isBatch = m_bBatchMode;
			connexionRequest.isBatchSpecified = true;
			connexionRequest.isList = m_bListMode;
			connexionRequest.isListSpecified = true;
		
			LogTransactionRequest(connexionRequest, sSessionID);

			ConnexionUISchema.actionResponse actionResponse = null;
			string sURI = m_sConnexionURI + sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(m_sBaseURI, sURI, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object oResponse = null;
				System.Type nResponseType = typeof(ConnexionUISchema.actionResponse);
				if (httpConnect.GetResponse(ref nResponseType, out oResponse) == true)
				{
					LogTransactionResponse(oResponse, nResponseType);
					if (nResponseType == typeof(ConnexionUISchema.actionResponse))
						actionResponse = (ConnexionUISchema.actionResponse) oResponse;
					else if (nResponseType == typeof(ConnexionUISchema.BadResponse))
					{
						nStatusCode = ConnexionUISchema.statusCode.SYSTEMERROR;
						scErrList.Add(((ConnexionUISchema.BadResponse) oResponse).diagnosticMessage);
					}
				}

				if (actionResponse != null)
				{
					nStatusCode = actionResponse.statusCode;
					bConfirmationMsg = GetErrorList(ref scErrList, actionResponse.ErrorsList, false);

					// We treat a userMsg 5921 as an error since control can't proceed to UNION
					if (actionResponse.ErrorsList != null)
					{
						// The loop does not stop at the first match. One qualifying entry is
						// enough to replace even a SUCCESS status from the server, and the record
						// data below is still copied.
						foreach (ConnexionUISchema.ErrorsListError err in actionResponse.ErrorsList)
						{
							if ((err.errorMsgType == ConnexionUISchema.errorMsgType.error) || (err.errorNumber == "5921"))
								nStatusCode = ConnexionUISchema.statusCode.SYSTEMERROR;
						}
					}

					if (actionResponse.actionData != null)
					{
						record = GetRecordObjectFromCDF(actionResponse.actionData.CDFRecs, actionResponse.actionData.databaseId);
						sEditSessionID = actionResponse.actionData.editsessionid;
						sCheckSum = actionResponse.actionData.checkSum;

						nHoldings = Convert.ToInt32(actionResponse.actionData.holdingsCount);
						if (actionResponse.actionData.isHeldSpecified == true)
							bHeld = actionResponse.actionData.isHeld;
						if (actionResponse.actionData.hasLocalHoldingsSpecified == true)
							bLocalHoldings = actionResponse.actionData.hasLocalHoldings;

						// These databases return a locked flag 
						if (((nDatabaseId == ConnexionUISchema.databaseId.corc3Save) || (nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDBSave))
							&& (actionResponse.actionData.MasterRecordLockedSpecified == true))
						{ 
							// Here only corc3Save and CorcAuthDBSave use the master lock, so
							// zendatraSave takes the recordLocked branch instead.
							bLocked = actionResponse.actionData.MasterRecordLocked;
						}
						else
						{
							// They return a "recordLocked" value, but it just comes back the same as what we sent
							// ...so we don't use it
							if((nDatabaseId != ConnexionUISchema.databaseId.corc3constantData) && (actionResponse.actionData.recordLockedSpecified == true))
								bLocked = actionResponse.actionData.recordLocked;
						}
					}
				}
				
				httpConnect.Close();
			}

			return nStatusCode;
		}

		/// <summary>
		/// Decides whether an action needs a new edit session first. For example, lRecordNum 42 in
		/// oluc with a null ID returns SUCCESS and leaves the ID null. lRecordNum -1 in CorcAuthDB
		/// sends a workform request.
		/// </summary>
		static public ConnexionUISchema.statusCode GetEditSessionID(string sSessionID, ConnexionUISchema.databaseId nDatabaseId, long lRecordNum, 
			ref string sEditSessionID, ref StringCollection scErrList)
		{
			ConnexionUISchema.statusCode ret = ConnexionUISchema.statusCode.SUCCESS;

			// If we have an edit session already, there's nothing to do
			if (sEditSessionID != null)
				return ret;

			// Without a record number, request an edit session for a new record.
			if (lRecordNum == -1)
			{
				// Only these two database IDs trigger the request. A new record in any other
				// database returns SUCCESS with no session ID.
				if ((nDatabaseId == ConnexionUISchema.databaseId.oluc) || (nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDB))
				{
					ret = GetWorkformEditSessionID(sSessionID, nDatabaseId, ref sEditSessionID, ref scErrList);
				}
			}
			return ret;
		}

        /// <summary>
        /// Requests a new-record edit session with a request carrying only the database ID. The
        /// returned editsessionid is stored in sEditSessionID, overwriting whatever it held.
        /// </summary>
        static private ConnexionUISchema.statusCode GetWorkformEditSessionID(string sSessionID, ConnexionUISchema.databaseId nDatabaseId,
			ref string sEditSessionID, ref StringCollection scErrList)
		{
			// The status starts as UNKNOWNRESPONSESTATUS, so a call with no parsed reply reports
			// that rather than SUCCESS, and the calling action stops before sending.
			ConnexionUISchema.statusCode ret = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;

			// Build request structures
			ConnexionUISchema.newRecordESIRequest newRecordESIRequest = new ConnexionUISchema.newRecordESIRequest();
			newRecordESIRequest.databaseId = nDatabaseId;

			ConnexionUISchema.connexionRequest connexionRequest = new ConnexionUISchema.connexionRequest();
			connexionRequest.RequestType = ConnexionUISchema.RequestType.newRecordESIRequest;
			connexionRequest.useGenericResponse = true;
			connexionRequest.useGenericResponseSpecified = true;
			connexionRequest.Item = newRecordESIRequest;
			connexionRequest.isBatch = m_bBatchMode;
			connexionRequest.isBatchSpecified = true;
			connexionRequest.isList = m_bListMode;
			connexionRequest.isListSpecified = true;
		
			LogTransactionRequest(connexionRequest, sSessionID);

			ConnexionUISchema.newRecordESIResponse newRecordESIResponse = null;
			string sURI = m_sConnexionURI + sSessionID;
			HTTPConnect httpConnect = new HTTPConnect(m_sBaseURI, sURI, connexionRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (httpConnect != null)
			{
				object oResponse = null;
				// The expected reply here is a newRecordESIResponse; a BadResponse is handled the
				// same way as in the action methods.
				System.Type nResponseType = typeof(ConnexionUISchema.newRecordESIResponse);
				if (httpConnect.GetResponse(ref nResponseType, out oResponse) == true)
				{
					LogTransactionResponse(oResponse, nResponseType);
					if (nResponseType == typeof(ConnexionUISchema.newRecordESIResponse))
						newRecordESIResponse = (ConnexionUISchema.newRecordESIResponse) oResponse;
					else if (nResponseType == typeof(ConnexionUISchema.BadResponse))
					{
						ret = ConnexionUISchema.statusCode.SYSTEMERROR;
						scErrList.Add(((ConnexionUISchema.BadResponse) oResponse).diagnosticMessage);
					}
				}

				if (newRecordESIResponse != null)
				{
					// The server status and errors are taken, and the edit session ID is copied
					// even when that status is not SUCCESS.
					ret = newRecordESIResponse.statusCode;
					GetErrorList(ref scErrList, newRecordESIResponse.ErrorsList, false);
					sEditSessionID = newRecordESIResponse.editsessionid;
				}
				
				// The connection is closed whether or not a session was obtained.
				httpConnect.Close();
			}

			return ret;
		}
		#endregion // Request Processing
	}
}
