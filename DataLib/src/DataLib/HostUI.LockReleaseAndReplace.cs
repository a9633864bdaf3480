/*
 * Sends record edit actions (delete holdings, lock, unlock, cancel, add or replace) to a remote
 * service over HTTP and copies the server's answer back into the caller's record state. Each
 * action method follows one path: get an edit session ID through GetEditSessionID, serialize the
 * record with HTTPConnect.ConvertRecordToByteArray, wrap the request in a connexionRequest
 * carrying the shared batch and list flags, log it, post it to m_sConnexionURI plus the session
 * ID, then read back either the expected response type or a BadResponse. CancelRequest skips the
 * session lookup and serialization. The status starts as UNKNOWNRESPONSESTATUS and is replaced
 * only by SYSTEMERROR for a BadResponse, SYSTEMUNAVAILABLE for a 503 in DeleteHoldings, or the
 * server's own statusCode. The returned record, checksum, edit session ID, holdings count and lock
 * flags overwrite the caller's values in place, so the next call sends the server's latest values.
 */
using System;
using ConnexionUISchema;
using System.Xml.Serialization;
using System.Collections.Specialized;

namespace DataLib
{
	public partial class HostUI
	{
		/// <summary>
		/// Sends a deleteHoldings action for data.record and writes the server's reply back into
		/// data. General errors and validation errors come back in separate lists. bConfirmation
		/// comes from GetErrorList.
		/// </summary>
		static public statusCode DeleteHoldings (string sSessionID, databaseId nDatabaseId, HostRecordData data, bool bDeleteLBDsSpecified, bool bDeleteLBDs, bool bDeleteLdrsSpecified, bool bDeleteLdrs, bool bDeleteIRsSpecified, bool bDeleteIRs, out bool bConfirmation, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
		{
			statusCode nStatus;
			actionRequest request = null;
			connexionRequest connRequest = null;
			object serializedRecord = null;
			string sURI;
			System.Type nType;
			object response = null;
			actionResponse recResponse = null;
			HTTPConnect connection = null;

			// The out values are set before any early return, so every exit leaves both lists
			// non-null and bConfirmation false. A null data returns UNKNOWNRESPONSESTATUS without
			// contacting the server.
			scValidationErrList = new StringCollection();
			scGeneralErrList = new StringCollection();
			bConfirmation = false;

			if (null == data)
			{
				return statusCode.UNKNOWNRESPONSESTATUS;
			}

			// GetEditSessionID may fill data.sEditSessionID by ref. Any status other than SUCCESS
			// ends the call with that status and whatever messages it added to scGeneralErrList.
			nStatus = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);
			if (statusCode.SUCCESS != nStatus)
			{
				return nStatus;
			}

			// The status is reset so that a serialization failure or a missing response reports
			// UNKNOWNRESPONSESTATUS rather than the SUCCESS left by the session lookup.
			nStatus = statusCode.UNKNOWNRESPONSESTATUS;

			// A failed conversion returns UNKNOWNRESPONSESTATUS with no text in either error list.
			if (false == HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref serializedRecord))
			{
				return nStatus;
			}

			request = new actionRequest();
			request.action = action.deleteHoldings;
			request.CDFRecs = new CDFRecs();
			request.CDFRecs.Items = new object[] {serializedRecord};
			request.checkSum = data.sCheckSum;
			request.databaseId = nDatabaseId;
			request.dateReplaced = data.sDateReplaced;
			request.editsessionid = data.sEditSessionID;
			// Each delete option is sent as a pair. The xxxSpecified property tells XmlSerializer
			// whether to write the value at all. When a Specified argument is false, its value
			// argument is ignored and the element is left out.
			if (bDeleteLBDsSpecified)
			{
				request.deleteLBDsSpecified = true;
				request.deleteLBDs = bDeleteLBDs;
			}
			if (bDeleteLdrsSpecified)
			{
				request.deleteLdrsSpecified = true;
				request.deleteLdrs = bDeleteLdrs;
			}
			if (bDeleteIRsSpecified)
			{
				request.deleteIRsSpecified = true;
				request.deleteIRs = bDeleteIRs;
			}

			// The date check flag is sent only in batch mode, as the inverse of
			// data.bCheckDateReplaced. For example, bCheckDateReplaced true sends ignoreDateCheck
			// false. Outside batch mode the element is left out and ignoreDateCheckSpecified stays
			// false, which matters for the master record test further down.
			if (true == m_bBatchMode)
			{
				request.ignoreDateCheck = !data.bCheckDateReplaced;
				request.ignoreDateCheckSpecified = true;
			}

			// The envelope asks for the generic response form. It takes isBatch and isList from
			// the shared static fields m_bBatchMode and m_bListMode, so it reflects whatever mode
			// is set when the call runs.
			connRequest = new connexionRequest();
			connRequest.RequestType = RequestType.actionRequest;
			connRequest.useGenericResponse = true;
			connRequest.useGenericResponseSpecified = true;
			connRequest.Item = request;
			connRequest.isBatch = m_bBatchMode;
			connRequest.isBatchSpecified = true;
			connRequest.isList = m_bListMode;
			connRequest.isListSpecified = true;

			// The request is logged before it is sent, so it is recorded even if the connection
			// later fails.
			LogTransactionRequest(connRequest, sSessionID);
			
			// The session ID is appended directly to m_sConnexionURI with no separator added here.
			sURI = m_sConnexionURI + sSessionID;

			connection = new HTTPConnect(m_sBaseURI, sURI, connRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (null != connection)
			{
				// nType is passed by ref. It asks for an actionResponse, and GetResponse may
				// change it to the type it actually produced, which the branches below test.
				nType = typeof (actionResponse);
				if (true == connection.GetResponse(ref nType, out response))
				{
					LogTransactionResponse(response, nType);

					// Only actionResponse and BadResponse are handled. Any other type leaves
					// recResponse null and the status at UNKNOWNRESPONSESTATUS.
					if (nType == typeof (actionResponse))
					{
						recResponse = (actionResponse) response;
					}
						// Bug 1777857: connection was not returning exception response.
					else if (nType == typeof (BadResponse))
					{
						// For a BadResponse, its diagnostic message goes into the general list.
						// recResponse stays null, so nothing in data is updated.
						nStatus = statusCode.SYSTEMERROR;
						scGeneralErrList.Add(((BadResponse) response).diagnosticMessage);
					}
				}
				else
				{
					// If HTTP server error exists, it's a server-side system issue
					if (response != null && response.ToString().Contains("503"))
					{
						// When GetResponse fails, only a response whose text contains "503"
						// becomes SYSTEMUNAVAILABLE. Any other failure keeps
						// UNKNOWNRESPONSESTATUS. Only DeleteHoldings makes this distinction in
						// this file.
						nStatus = statusCode.SYSTEMUNAVAILABLE;
					}
				}

				if (null != recResponse)
				{
					// The server's own status replaces UNKNOWNRESPONSESTATUS.
					nStatus = recResponse.statusCode;
					// The same ErrorsList is passed to both GetErrorList and
					// GetValidationErrorList, which fill the general and validation lists. With
					// true as its last argument, GetErrorList's bool result becomes bConfirmation.
					bConfirmation = GetErrorList(ref scGeneralErrList, recResponse.ErrorsList, true);
					GetValidationErrorList(ref scValidationErrList, recResponse.ErrorsList);
					if (null != recResponse.ValidationErrorsList)
					{
						// This overload also takes the database and data. It runs only when the
						// server sent a ValidationErrorsList.
						GetValidationErrorList(nDatabaseId, data, recResponse.ValidationErrorsList, ref scValidationErrList);
					}
					if (null != recResponse.actionData)
					{
						// The returned record goes to data.masterRecord only when all four tests
						// hold. The ignoreDateCheckSpecified test is true exactly in batch mode,
						// because it was set at the same point. For example, a batch call with
						// bCheckDateReplaced false that gets ORIGINALRECORDREPLACED takes the else
						// branch and overwrites data.record.
						if ((statusCode.ORIGINALRECORDREPLACED == nStatus) && (true == m_bBatchMode) && (true == request.ignoreDateCheckSpecified) && (true == data.bCheckDateReplaced))
						{
							data.masterRecord = GetRecordObjectFromCDF(recResponse.actionData.CDFRecs, recResponse.actionData.databaseId);
							data.bMasterRecReturned = true;
						}
						else
						{
							data.record = GetRecordObjectFromCDF(recResponse.actionData.CDFRecs, recResponse.actionData.databaseId);
						}
						// Checksum and edit session ID are replaced on both branches, so the next
						// request for this record uses the server's values.
						data.sCheckSum = recResponse.actionData.checkSum;
						data.sEditSessionID = recResponse.actionData.editsessionid;
						
						// Bug 1776885: cast to int and type check.
						data.nHoldings = Convert.ToInt32(recResponse.actionData.holdingsCount);
						
						// Held, local holdings and IR flags change only when the server marks them
						// specified; otherwise data keeps its previous values.
						if (true == recResponse.actionData.isHeldSpecified)
						{
							data.bHeld = recResponse.actionData.isHeld;
						}

						if (true == recResponse.actionData.hasLocalHoldingsSpecified)
						{
							data.bHasLocalHoldings = recResponse.actionData.hasLocalHoldings;
						}
						
						if (true == recResponse.actionData.hasIRsSpecified)
						{
							data.bHasIRs = recResponse.actionData.hasIRs;
						}

						// Here only corc3Save reads the master record lock, while Lock, Release
						// and ReplaceAndUpdateHoldings also accept CorcAuthDBSave and
						// zendatraSave. A corc3Save reply without MasterRecordLockedSpecified
						// falls through to recordLocked. For corc3constantData, data.bLocked is
						// never changed.
						if ((databaseId.corc3Save == nDatabaseId) && (true == recResponse.actionData.MasterRecordLockedSpecified))
						{
							data.bLocked = recResponse.actionData.MasterRecordLocked;
						}
						else
						{
							// Consultation record types to not have a master record lock
							if ((databaseId.corc3constantData != nDatabaseId) && (true == recResponse.actionData.recordLockedSpecified))
							{
								data.bLocked = recResponse.actionData.recordLocked;
							}
						}

						// These four values are copied with no Specified check, so whatever the
						// response carries replaces the previous values in data.
						data.sGlimirManifestationCount = recResponse.actionData.GlimirManifestationCount;
						data.sGlimirManifestationId = recResponse.actionData.GlimirManifestationId;
						data.sGlimirMyTotalHoldingCount = recResponse.actionData.GlimirMyTotalHoldingCount;
						data.sGlimirTotalHoldingCount = recResponse.actionData.GlimirTotalHoldingCount;
					}
				}
				// The connection is closed on every path that reached it, including failed or
				// unrecognised responses.
				connection.Close();
			}

			return nStatus;
		}

		/// <summary>
		/// Locks a record, or its master record when bMaster is true, and returns the server's
		/// current copy, checksum, edit session ID, holdings count and lock state through the ref
		/// arguments. Unlike DeleteHoldings, it takes loose arguments rather than a HostRecordData.
		/// </summary>
		static public statusCode Lock(bool bMaster, string sSessionID, databaseId nDatabaseId, long lRecordNum, ref object record, string sDateReplaced, ref string sCheckSum, ref string sEditSessionID, out Int64 lDateUsed, ref int nHoldings, ref bool bHeld, ref bool bLocalHoldings, ref bool bLocked, out bool bSaveRecordDeleted, out StringCollection scErrList)
		{
			statusCode nStatus = statusCode.UNKNOWNRESPONSESTATUS;
			actionRequest request = null;
			connexionRequest connRequest;
			object serializedRecord = null;
			string sURI;
			System.Type nType;
			object response = null;
			actionResponse recResponse = null;
			HTTPConnect connection = null;

			// nHoldings, bHeld and bLocked are cleared at entry even though they are ref. A call
			// that fails leaves them at 0 and false, while record, sCheckSum, sEditSessionID and
			// bLocalHoldings keep their input values. lDateUsed and bSaveRecordDeleted are not
			// changed after this point.
			lDateUsed = 0;
			nHoldings = 0;
			bHeld = false;
			bLocked = false;
			bSaveRecordDeleted = false;
			scErrList = new StringCollection();

			// The edit session lookup may fill sEditSessionID before the request is built, and its
			// failure status is returned unchanged.
			nStatus = GetEditSessionID(sSessionID, nDatabaseId, lRecordNum, ref sEditSessionID, ref scErrList);
			if (statusCode.SUCCESS != nStatus)
			{
				return nStatus;
			}

			nStatus = statusCode.UNKNOWNRESPONSESTATUS;

			if (false == HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref serializedRecord))
			{
				return nStatus;
			}

			request = new actionRequest();
			// bMaster selects between the lockMaster and lock actions. Nothing else in the request
			// depends on it.
			if (true == bMaster)
			{
				request.action = action.lockMaster;
			}
			else
			{
				request.action = action.@lock;
			}
			request.CDFRecs = new CDFRecs();
			request.CDFRecs.Items = new object[] {serializedRecord};
			request.checkSum = sCheckSum;
			request.databaseId = nDatabaseId;
			request.dateReplaced = sDateReplaced;
			// Unlike the delete and replace actions, this request carries no option flags, date
			// check or validation levels.
			request.editsessionid = sEditSessionID;

			connRequest = new connexionRequest();
			connRequest.RequestType = RequestType.actionRequest;
			connRequest.useGenericResponse = true;
			connRequest.useGenericResponseSpecified = true;
			connRequest.Item = request;
			connRequest.isBatch = m_bBatchMode;
			connRequest.isBatchSpecified = true;
			connRequest.isList = m_bListMode;
			connRequest.isListSpecified = true;

			LogTransactionRequest(connRequest, sSessionID);
			
			sURI = m_sConnexionURI + sSessionID;

			connection = new HTTPConnect(m_sBaseURI, sURI, connRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (null != connection)
			{
				nType = typeof(actionResponse);
				// When GetResponse fails there is no 503 check here, so the status stays
				// UNKNOWNRESPONSESTATUS.
				if (true == connection.GetResponse(ref nType, out response))
				{
					LogTransactionResponse(response, nType);
					if (nType == typeof(actionResponse))
					{
						recResponse = (actionResponse)response;
					}
						// Bug 1777857: connection was not returning exception response.
					else if (nType == typeof (BadResponse))
					{
						nStatus = statusCode.SYSTEMERROR;
						scErrList.Add(((BadResponse)response).diagnosticMessage);
					}
				}

				if (null != recResponse)
				{
					nStatus = recResponse.statusCode;
					// GetErrorList is called with false and its result is discarded. Lock has no
					// confirmation or validation list.
					GetErrorList(ref scErrList, recResponse.ErrorsList, false);

					if (null != recResponse.actionData)
					{
						// record is always replaced here, with no master record branch.
						record = GetRecordObjectFromCDF(recResponse.actionData.CDFRecs, recResponse.actionData.databaseId);
						sEditSessionID = recResponse.actionData.editsessionid;
						sCheckSum = recResponse.actionData.checkSum;
						// Bug 1776885: cast to int and type check.
						nHoldings = Convert.ToInt32(recResponse.actionData.holdingsCount);
						if (true == recResponse.actionData.isHeldSpecified)
						{
							bHeld = recResponse.actionData.isHeld;
						}

						if (true == recResponse.actionData.hasLocalHoldingsSpecified)
						{
							bLocalHoldings = recResponse.actionData.hasLocalHoldings;
						}

						// corc3Save, CorcAuthDBSave and zendatraSave use the master record lock when
						// the server reports it; otherwise the record lock is used, except for
						// corc3constantData.
						if (((databaseId.corc3Save == nDatabaseId) || (databaseId.CorcAuthDBSave == nDatabaseId) || (databaseId.zendatraSave == nDatabaseId)) && (true == recResponse.actionData.MasterRecordLockedSpecified))
						{
							bLocked = recResponse.actionData.MasterRecordLocked;
						}
						else
						{
							// Consultation record types to not have a master record lock
							if ((databaseId.corc3constantData != nDatabaseId) && (true == recResponse.actionData.recordLockedSpecified))
							{
								bLocked = recResponse.actionData.recordLocked;
							}
						}
					}
				}
				// The connection is closed whether or not a usable response arrived.
				connection.Close();
			}

			return nStatus;
		}

		/// <summary>
		/// Cancels the server-side edit session named by sEditSessionID. No record is serialized
		/// and no session lookup is made, so it needs an ID the caller already holds.
		/// </summary>
		static public statusCode CancelRequest(string sSessionID, databaseId nDatabaseId, string sEditSessionID, out StringCollection scErrList)
		{
			statusCode nStatus;
			cancelRequest request = null;
			connexionRequest connRequest = null;
			string sURI;
			System.Type nType;
			object response = null;
			cancelResponse cancelResponse = null;
			HTTPConnect connection = null;

			// 1582401 "Save Timeout" No transaction should be cancelRequest if no editSessionID
			if (sEditSessionID == null || sEditSessionID == "")
			{
				// With a null or empty edit session ID, no request is sent and SUCCESS is returned
				// with scErrList set to null rather than an empty list, so callers must check for
				// null before reading it.
				scErrList = null;
				return statusCode.SUCCESS;
			}

			nStatus = statusCode.UNKNOWNRESPONSESTATUS;
			scErrList = new StringCollection();
			request = new cancelRequest();
			request.databaseId = nDatabaseId;
			request.editsessionid = sEditSessionID;

			connRequest = new connexionRequest();
			connRequest.RequestType = RequestType.cancelRequest;
			connRequest.useGenericResponse = true;
			connRequest.useGenericResponseSpecified = true;
			connRequest.Item = request;
			connRequest.isBatch = m_bBatchMode;
			connRequest.isBatchSpecified = true;
			connRequest.isList = m_bListMode;
			connRequest.isListSpecified = true;

			LogTransactionRequest(connRequest, sSessionID);
			
			sURI = m_sConnexionURI + sSessionID;

			connection = new HTTPConnect(m_sBaseURI, sURI, connRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (null != connection)
			{
				// A cancel expects a cancelResponse, not an actionResponse. A BadResponse is still
				// handled the same way as in the other methods.
				nType = typeof(cancelResponse);
				if (true == connection.GetResponse(ref nType, out response))
				{
					LogTransactionResponse(response, nType);
					if (nType == typeof(cancelResponse))
					{
						cancelResponse = (cancelResponse)response;
					}
						// Bug 1777857: connection was not returning exception response.
					else if (nType == typeof (BadResponse))
					{
						nStatus = statusCode.SYSTEMERROR;
						scErrList.Add(((BadResponse) response).diagnosticMessage);
					}
				}

				if (null != cancelResponse)
				{
					// Only the server status and its error list are used, since a cancelResponse
					// carries no record data here.
					nStatus = cancelResponse.statusCode;
					GetErrorList(ref scErrList, cancelResponse.ErrorsList, false);
				}
				connection.Close();
			}

			return nStatus;
		}

		/// <summary>
		/// Unlocks a record, or its master record when bMaster is true, following the same steps as
		/// Lock. It adds the long-term lock pair and returns the server's copy of the record
		/// through the ref arguments.
		/// </summary>
		static public statusCode Release(
			bool bMaster,
			string sSessionID, 
			databaseId nDatabaseId, 
			long lRecordNum, 
			ref object record, 
			string sDateReplaced, 
			bool bHasLongTermLock, 
			bool bHasLongTermLockSpecified,
			ref string sCheckSum, 
			ref string sEditSessionID, 
			ref int nHoldings, 
			ref bool bHeld, 
			ref bool bLocalHoldings, 
			ref bool bLocked, 
			out bool bSaveRecordDeleted, 
			out StringCollection scErrList)
		{
			// bSaveRecordDeleted, nHoldings and bHeld are cleared at entry. bLocked is not, unlike
			// in Lock, so it keeps the caller's value unless the server reports a lock state.
			bSaveRecordDeleted = false;
			nHoldings = 0;
			bHeld = false;

			statusCode nStatus = statusCode.UNKNOWNRESPONSESTATUS;
			object serializedRecord = null;
			actionRequest request = null;
			connexionRequest connRequest = null;
			string sURI;
			System.Type nType;
			object response = null;
			actionResponse recResponse = null;
			HTTPConnect connection = null;

			scErrList = new StringCollection();

			nStatus = GetEditSessionID(sSessionID, nDatabaseId, lRecordNum, ref sEditSessionID, ref scErrList);
			if (statusCode.SUCCESS != nStatus)
			{
				return nStatus;
			}

			nStatus = statusCode.UNKNOWNRESPONSESTATUS;

			if (false == HTTPConnect.ConvertRecordToByteArray(nDatabaseId, record, ref serializedRecord))
			{
				return nStatus;
			}

			request = new actionRequest();
			if (true == bMaster)
			{
				request.action = action.unlockMaster;
			}
			else
			{
				request.action = action.unlock;
			}
			request.CDFRecs = new CDFRecs();
			request.CDFRecs.Items = new object[] {serializedRecord};
			request.checkSum = sCheckSum;
			request.databaseId = nDatabaseId;
			request.dateReplaced = sDateReplaced;
			request.editsessionid = sEditSessionID;
			// Bug 1778317: added these two properties.
			request.hasLongTermLock = bHasLongTermLock;
			// hasLongTermLock is always assigned, but XmlSerializer writes it only when
			// bHasLongTermLockSpecified is true.
			request.hasLongTermLockSpecified = bHasLongTermLockSpecified;

			connRequest = new connexionRequest();
			connRequest.RequestType = RequestType.actionRequest;
			connRequest.useGenericResponse = true;
			connRequest.useGenericResponseSpecified = true;
			connRequest.Item = request;
			connRequest.isBatch = m_bBatchMode;
			connRequest.isBatchSpecified = true;
			connRequest.isList = m_bListMode;
			connRequest.isListSpecified = true;

			LogTransactionRequest(connRequest, sSessionID);
			
			sURI = m_sConnexionURI + sSessionID;

			connection = new HTTPConnect(m_sBaseURI, sURI, connRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (null != connection)
			{
				nType = typeof(actionResponse);
				// As in Lock, a failed GetResponse leaves UNKNOWNRESPONSESTATUS with no 503 check.
				if (true == connection.GetResponse(ref nType, out response))
				{
					LogTransactionResponse(response, nType);
					if (nType == typeof(actionResponse))
					{
						recResponse = (actionResponse)response;
					}
						// Bug 1777857: connection was not returning exception response.
					else if (nType == typeof (BadResponse))
					{
						nStatus = statusCode.SYSTEMERROR;
						scErrList.Add(((BadResponse) response).diagnosticMessage);
					}
				}

				if (null != recResponse)
				{
					nStatus = recResponse.statusCode;
					GetErrorList(ref scErrList, recResponse.ErrorsList, false);
					
					if (null != recResponse.actionData)
					{
						// The server's copy of the record replaces the caller's record, along with
						// the checksum and edit session ID needed for the next action.
						record = GetRecordObjectFromCDF(recResponse.actionData.CDFRecs, recResponse.actionData.databaseId);
						sCheckSum = recResponse.actionData.checkSum;
						sEditSessionID = recResponse.actionData.editsessionid;
						// Bug 1776885: cast to int and type check.
						nHoldings = Convert.ToInt32(recResponse.actionData.holdingsCount);
						if (true == recResponse.actionData.isHeldSpecified)
						{
							bHeld = recResponse.actionData.isHeld;
						}

						if (true == recResponse.actionData.hasLocalHoldingsSpecified)
						{
							bLocalHoldings = recResponse.actionData.hasLocalHoldings;
						}

						// For the three save databases the master lock flag wins when it is
						// specified. Otherwise recordLocked is used, except for corc3constantData,
						// which leaves bLocked as it was.
						if (((databaseId.corc3Save == nDatabaseId) || (databaseId.CorcAuthDBSave == nDatabaseId) || (databaseId.zendatraSave == nDatabaseId)) && (true == recResponse.actionData.MasterRecordLockedSpecified))
						{
							bLocked = recResponse.actionData.MasterRecordLocked;
						}
						else
						{
							// Consultation record types to not have a master record lock
							if ((databaseId.corc3constantData != nDatabaseId) && (true == recResponse.actionData.recordLockedSpecified))
							{
								bLocked = recResponse.actionData.recordLocked;
							}
						}
					}
				}
				// The connection is closed on every path after it was created.
				connection.Close();
			}

			return nStatus;
		}

		/// <summary>
		/// Adds or replaces a record, optionally setting holdings and adding an IR, and sends any
		/// upload file details with it. The reply updates data in place, and the errors are split
		/// into a validation list and a general list.
		/// </summary>
		static public statusCode ReplaceAndUpdateHoldings(bool bUpdateHoldings, string sSessionID, databaseId nDatabaseId, HostRecordData data, bool bHasLongTermLock, bool bHasLongTermLockSpecified, bool bAddIR, out Int64 lDateUsed, out bool bSaveRecordDeleted, out bool bConfirmation, out StringCollection scValidationErrList, out StringCollection scGeneralErrList)
		{
			statusCode nStatus;
			actionRequest request = null;
			connexionRequest connRequest = null;
			object serializedRecord = null;
			string sURI;
			System.Type nType;
			object response = null;
			actionResponse recResponse = null;
			HTTPConnect connection = null;

			// Every out value is set before the null check, so a null data returns
			// UNKNOWNRESPONSESTATUS with empty lists and false flags. lDateUsed and
			// bSaveRecordDeleted are not changed afterwards.
			lDateUsed = 0;
			bSaveRecordDeleted = false;
			bConfirmation = false;
			scValidationErrList = new StringCollection();
			scGeneralErrList = new StringCollection();

			if (null == data)
			{
				return statusCode.UNKNOWNRESPONSESTATUS;
			}

			nStatus = GetEditSessionID(sSessionID, nDatabaseId, data.lRecordNumber, ref data.sEditSessionID, ref scGeneralErrList);
			if (statusCode.SUCCESS != nStatus)
			{
				return nStatus;
			}

			nStatus = statusCode.UNKNOWNRESPONSESTATUS;

			if (false == HTTPConnect.ConvertRecordToByteArray(nDatabaseId, data.record, ref serializedRecord))
			{
				return nStatus;
			}

			request = new actionRequest();
			// How the action is chosen: a record number of -1 always sends add, whatever the
			// flags. Otherwise bUpdateHoldings true with bAddIR true sends replaceUpdateAndAddIR,
			// bUpdateHoldings true with bAddIR false sends replaceAndSetHoldings, and
			// bUpdateHoldings false sends replace, ignoring bAddIR.
			if (-1 == data.lRecordNumber)
			{
				request.action = action.add;
			}
			else
			{
				if (true == bUpdateHoldings)
				{
					if (true == bAddIR)
					{
						request.action = action.replaceUpdateAndAddIR;
					}
					else
					{
						request.action = action.replaceAndSetHoldings;
					}
				}
				else
				{
					request.action = action.replace;
				}
			}
			request.CDFRecs = new CDFRecs();
			request.CDFRecs.Items = new object[] {serializedRecord};
			request.checkSum = data.sCheckSum;
			request.databaseId = nDatabaseId;
			request.dateReplaced = data.sDateReplaced;
			request.editsessionid = data.sEditSessionID;
			// Both validation levels and MasterRecordLocked are always marked specified.
			// data.bLocked, as left by an earlier lock or release, is therefore sent back to the
			// server on every add or replace.
			request.validationLevelSpecified = true;
			request.validationLevel = data.ValLevel;
			request.IRValidationLevelSpecified = true;
			request.IRValidationLevel = data.IRValLevel;
			request.MasterRecordLocked = data.bLocked;
			request.MasterRecordLockedSpecified = true;
			// Bug 1777857: hasLongTermLock comes from this function's parameter
			//              instead of the data object's lock attribute.
			request.hasLongTermLock = bHasLongTermLock;
			request.hasLongTermLockSpecified = bHasLongTermLockSpecified;

			// Second Generation Uplaod
			if (null != data.uploadInfo)
			{
				// Upload details are sent only for a non-empty array. TargetFileLocation comes
				// from the first entry alone, while each entry adds its own UploadedFilesData.
				if (data.uploadInfo.Length > 0)
				{
					request.UploadedFilesInfo = new UploadedFilesInfo();
					request.UploadedFilesInfo.TargetFileLocation = data.uploadInfo[0].sSIP;
					request.UploadedFilesInfo.UploadedFilesData = new UploadedFilesData[data.uploadInfo.Length];
					for (int i = 0; i < data.uploadInfo.Length; i++)
					{
						Db.UploadContentInfo Info = data.uploadInfo[i];
						request.UploadedFilesInfo.UploadedFilesData[i] = new UploadedFilesData();
						// The file size is sent as its decimal string form.
						request.UploadedFilesInfo.UploadedFilesData[i].FileSize = Info.lFileSize.ToString();
						request.UploadedFilesInfo.UploadedFilesData[i].OriginalContentPath = Info.sFilePath;
						// DateTime.Ticks counts 100-nanosecond units from the DateTime origin, so
						// dividing by 10000 gives whole milliseconds. For example, 1.5 seconds is
						// 15,000,000 ticks and becomes 1500. Integer division drops any remainder
						// below one millisecond.
						request.UploadedFilesInfo.UploadedFilesData[i].UpLoadStartTime = Info.uploadStartTime.Ticks / 10000;
						request.UploadedFilesInfo.UploadedFilesData[i].UpLoadEndTime = Info.uploadEndTime.Ticks / 10000;
					}
				}
			}


			connRequest = new connexionRequest();
			connRequest.RequestType = RequestType.actionRequest;
			connRequest.useGenericResponse = true;
			connRequest.useGenericResponseSpecified = true;
			connRequest.Item = request;
			connRequest.isBatch = m_bBatchMode;
			connRequest.isBatchSpecified = true;
			connRequest.isList = m_bListMode;
			connRequest.isListSpecified = true;

			LogTransactionRequest(connRequest, sSessionID);
			
			sURI = m_sConnexionURI + sSessionID;

			connection = new HTTPConnect(m_sBaseURI, sURI, connRequest, nDatabaseId, m_bLogOnlineResponseStats, m_nLogOnlineResponseStatsThreshold);
			if (null != connection)
			{
				nType = typeof(actionResponse);
				// As in Lock and Release, a failed GetResponse leaves UNKNOWNRESPONSESTATUS with
				// no 503 check.
				if (true == connection.GetResponse(ref nType, out response))
				{
					LogTransactionResponse(response, nType);
					if (nType == typeof(actionResponse))
					{
						recResponse = (actionResponse)response;
					}
						// Bug 1777857: connection was not returning exception response.
					else if (nType == typeof (BadResponse))
					{
						nStatus = statusCode.SYSTEMERROR;
						scGeneralErrList.Add(((BadResponse) response).diagnosticMessage);
					}
				}

				if (null != recResponse)
				{
					nStatus = recResponse.statusCode;
					// Here the validation lists are filled before GetErrorList, the reverse of
					// DeleteHoldings. In both methods the same ErrorsList feeds both calls.
					GetValidationErrorList(ref scValidationErrList, recResponse.ErrorsList);
					if (null != recResponse.ValidationErrorsList)
					{
						GetValidationErrorList(nDatabaseId, data, recResponse.ValidationErrorsList, ref scValidationErrList);
					}
					bConfirmation = GetErrorList(ref scGeneralErrList, recResponse.ErrorsList, true);
					if (null != recResponse.actionData)
					{
						// Unlike DeleteHoldings, the master record branch needs only
						// ORIGINALRECORDREPLACED and batch mode, because this request sends no
						// ignoreDateCheck and data.bCheckDateReplaced is not consulted.
						if ((statusCode.ORIGINALRECORDREPLACED == nStatus) && (true == m_bBatchMode))
						{
							data.masterRecord = GetRecordObjectFromCDF(recResponse.actionData.CDFRecs, recResponse.actionData.databaseId);
							data.bMasterRecReturned = true;
						}
						else
						{
							data.record = GetRecordObjectFromCDF(recResponse.actionData.CDFRecs, recResponse.actionData.databaseId);
						}
						data.sEditSessionID = recResponse.actionData.editsessionid;
						
						// Bug 1776885: cast to int and type check.
						data.nHoldings = Convert.ToInt32(recResponse.actionData.holdingsCount);

						// The checksum is replaced along with the edit session ID, so a follow-up
						// replace sends values the server issued rather than the stale ones.
						data.sCheckSum = recResponse.actionData.checkSum;
						if (true == recResponse.actionData.isHeldSpecified)
						{
							data.bHeld = recResponse.actionData.isHeld;
						}

						if (true == recResponse.actionData.hasLocalHoldingsSpecified)
						{
							data.bHasLocalHoldings = recResponse.actionData.hasLocalHoldings;
						}
						
						if (true == recResponse.actionData.hasIRsSpecified)
						{
							data.bHasIRs = recResponse.actionData.hasIRs;
						}

						// The master lock flag is used for corc3Save, zendatraSave and
						// CorcAuthDBSave when specified. Otherwise recordLocked is used if
						// specified, except for corc3constantData.
						if (((databaseId.corc3Save == nDatabaseId) || (databaseId.zendatraSave == nDatabaseId) || (databaseId.CorcAuthDBSave == nDatabaseId)) && (true == recResponse.actionData.MasterRecordLockedSpecified))
						{
							data.bLocked = recResponse.actionData.MasterRecordLocked;
						}
						else
						{
							// Consultation record types to not have a master record lock
							if ((databaseId.corc3constantData != nDatabaseId) && (true == recResponse.actionData.recordLockedSpecified))
							{
								data.bLocked = recResponse.actionData.recordLocked;
							}
						}

						// These four values are copied with no Specified check, so the response's
						// values, whatever they are, replace the previous ones in data.
						data.sGlimirManifestationCount = recResponse.actionData.GlimirManifestationCount;
						data.sGlimirManifestationId = recResponse.actionData.GlimirManifestationId;
						data.sGlimirMyTotalHoldingCount = recResponse.actionData.GlimirMyTotalHoldingCount;
						data.sGlimirTotalHoldingCount = recResponse.actionData.GlimirTotalHoldingCount;
					}
				}
				// The connection is closed whether or not a usable response arrived, before the
				// status is returned.
				connection.Close();
			}

			return nStatus;
		}
	}
}
