/*
 * Sends a record to the validation web service and turns the service's errors into sorted,
 * readable messages. Validate converts the record to bytes, chooses a document type and option set
 * from the database ID, and calls the service. For an invalid record it maps the returned errors
 * with ConvertErrors and passes them to GenerateErrorList. GenerateErrorList loads localized
 * fragments into static fields, builds each message from a resource template whose ID comes from
 * GenerateErrorId, and fills #token# placeholders from the error's slash-separated context paths.
 * SortErrors then puts text messages ahead of field-numbered ones. All state is static and shared
 * by every call, and the message helpers depend on GenerateErrorList having loaded the fragments
 * first.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;
using ConnexionUISchema;
using UtilityLib;

using DataLib.WebReference;

namespace DataLib
{
	/// <summary>
	/// Access validation web services.
	/// </summary>
	internal class Validator
	{
		#region Private constants
		/// <summary>
		/// Passed to the request log as the service name.
		/// </summary>
		private const string m_sServiceName = "Offline Validation";
		/// <summary>
		/// Messages for this tag get the Non-Latin label, and their tag and occurrence are replaced
		/// with those of the linked field.
		/// </summary>
		private const string m_sVernacularTag = "880";
		/// <summary>
		/// Offset used in linking entries and in messages. The first three characters are a field
		/// number, and the occurrence starts at this position. For an entry "245-01" the tag is
		/// "245" and the occurrence is "01".
		/// </summary>
		private const int m_nOccurrencePos = 4;
		#endregion

		#region Private fields
		private static StringCollection m_ErrorList = new StringCollection ();
		/// <summary>
		/// Set from the database ID on each Validate call and sent to the service.
		/// </summary>
		private static DocumentType m_DocType = DocumentType.MarcBibType;
		private static XmlSerializer m_xmlSerializer = 
			new XmlSerializer (typeof (ValidationResults));
		/// <summary>
		/// Localized fragments reloaded by every GenerateErrorList call. The text-building helpers
		/// read them, so they are null until the first run.
		/// </summary>
		private static string m_sLatin = null;
		private static string m_sNonLatin = null;
		private static string m_sUnknownError = null;
		private static string m_sOr = null;
		private static string m_s008Error = null;
		private static string m_sUndef = null;
		private static string m_sBlank = null;
		private static string m_sIndicator = null;

		/// <summary>
		/// Shapes of context path that GetElementType tells apart, so GenerateSecondaryElement can
		/// format a relationship's secondary element.
		/// </summary>
		private enum FieldType
		{
			VARIABLE_FIELD = 0,
			FIXED_FIELD = 1,
			FIXED_ELEMENT = 2,
			INDICATOR = 3,
			SUBFIELD = 4,
		}
		#endregion

		#region public methods
		/// <summary>
		/// Validate using Offline Validation Service
		/// </summary>
		/// <param name="nDatabaseId">Local ID of the file</param>
		/// <param name="data">[in-out] A record data</param>
		/// <param name="scValidationErrList">[out] Return validation errors list
		/// </param>
		/// <param name="scGeneralErrList">[out] List of errors</param>
		/// <returns>A status code indicating success or failure</returns>
		internal static ConnexionUISchema.statusCode Validate (
			ConnexionUISchema.databaseId nDatabaseId,
			HostRecordData data,
			out StringCollection scValidationErrList,
			out StringCollection scGeneralErrList)
		{
			ValidationService validationService = null;
			object marcRecord = null;
			statusCode nStatus = statusCode.UNKNOWNRESPONSESTATUS;

			// Both lists are non-null on every return, even when validation is skipped or fails.
			scValidationErrList = new StringCollection ();
			scGeneralErrList = new StringCollection ();

			if (data == null)
			{
				// A null record returns UNKNOWNRESPONSESTATUS with empty lists and never reaches
				// the finally block.
				return nStatus;
			}
			
			try
			{
				// A nonzero ThinkTime delays each request by that many milliseconds.
				if (HostUI.ThinkTime != 0)
				{
					System.Threading.Thread.Sleep (HostUI.ThinkTime);
				}

				string sProtocol = Resources.LoadString (
					Resources.Type.eSystem, "AxisWebProcole");
				// The request is sent only when the configured protocol equals the AxisWebProcole
				// system string; any other setting returns UNKNOWNRESPONSESTATUS.
				if (HostUI.WebServiceProtocol == sProtocol)
				{
					validationService = new ValidationService (); 
					if (validationService != null)
					{
						// A null or empty configured URL keeps the proxy's built-in address.
						if (HostUI.ValidationUrl != null
							&& HostUI.ValidationUrl != "")
						{
							validationService.Url = HostUI.ValidationUrl;
						}

						// Set user ID, password, connection meter
						// to validation service
						HTTPConnect.SetServiceParameters (validationService);
					}

					// If the record cannot be converted to bytes, the call returns the unknown
					// status, and the finally block still clears data.record.
					if (!HTTPConnect.ConvertRecordToByteArray (nDatabaseId, 
						data.record, 
						ref marcRecord))
					{
						return nStatus;
					}

					string sOptionSet = null;
					// The database ID chooses both the document type and the option-set name. An
					// unlisted ID sets marcRecord to null, so the check below sends no request.
					switch (nDatabaseId)
					{
						case ConnexionUISchema.databaseId.zendatra:
						case ConnexionUISchema.databaseId.zendatraSave:
							m_DocType = DocumentType.MarcBibType;
							sOptionSet = "MarcZendatraClient";
							break;

						case ConnexionUISchema.databaseId.oluc:
						case ConnexionUISchema.databaseId.corc3Save:
						case ConnexionUISchema.databaseId.corc3constantData:
						case ConnexionUISchema.databaseId.MCSCat:
							m_DocType = DocumentType.MarcBibType;
							sOptionSet = "MarcBibClient";
							break;

						case ConnexionUISchema.databaseId.CorcAuthDB:
						case ConnexionUISchema.databaseId.CorcAuthDBSave:
						case ConnexionUISchema.databaseId.corcauthconstantData:
							m_DocType = DocumentType.MarcAuthType;
							// For authority databases, only SubjectAuthority media use the subject
							// option set; every other media type uses the name option set.
							if (data.type == 
								UtilityLib.Utility.RecordMediaType.SubjectAuthority)
							{
								sOptionSet = "MarcAuthSUBClient";
							}
							else
							{
								sOptionSet = "MarcAuthNAMClient";
							}
							break;
						default:
							marcRecord = null;
							break;
					}
					

					// Validate only record type is defined in validation
					// service.
					if (marcRecord != null && sOptionSet != null && 
						data.ValLevel != ConnexionUISchema.validationLevel.none) 
					{
						// Identifies the caller to the service as the product name, " Client " and
						// the product version.
						string sClientid = Application.ProductName + " Client " 
							+ Application.ProductVersion;
						
						// Validation Parameter
						ValidationLevel valLevel = ValidationLevel.Full;
						// Full is the default and also covers any level not matched below; none
						// never gets here because of the check above.
						switch (data.ValLevel)
						{
							case validationLevel.basic:
								valLevel = ValidationLevel.Basic;
								break;
							case validationLevel.full:
								valLevel = ValidationLevel.Full;
								break;
							case validationLevel.none:
							default:
								break;
						}

						// Log request
						HostUI.LogRemotingRequest (m_sServiceName, null, null);
						
						// The validation
						ValidationResults valResults = 
							validationService.validate (
							(byte[])marcRecord, // MARC record to validate						
							InputEncoding.CdfXmlEncoding, // Input encoding
							m_DocType, // Type of MARC record
							sOptionSet, // Optional options set name
							valLevel, // Level of validation ("basic" | "full")
							"NONE", // Internet sync tag "NONE" to exclude
							sClientid); // ID of calling client

							
						// Analyze the results
						if (valResults != null) 
						{
							// If record is valid
							if (valResults.valid) 
							{
								// Show a message--Validate done
								nStatus = statusCode.SUCCESS;
							}	// If record invalid
							else 
							{	
								// Show a message--Validate done
								nStatus = statusCode.VALIDATIONERRORS;

								// Generate error list
								ValidationErrorsListValidationError[]
									errorList = null;
								// If the service returns null results, the status stays
								// UNKNOWNRESPONSESTATUS. Otherwise the service's untyped errors
								// are first mapped onto the UI schema type, and that array goes to
								// GenerateErrorList, which fills scValidationErrList.
								ConvertErrors (valResults.errorList,
									out errorList);
								GenerateErrorList (errorList, nDatabaseId,
									data.scLinkingInfo,
									ref scValidationErrList);
							}
						}
					}
				}
			}
			catch (System.Net.WebException webExp)
			{
				// Only connect failures, closed connections and name-resolution failures add a
				// localized message and return SYSTEMERROR. Other web statuses go to
				// HTTPConnect.ProcessWebException and leave the unknown status. Exceptions that
				// are not WebException are not caught here; they reach the caller after the
				// finally block runs.
				if (webExp != null)
				{
					string sErrorMsg = null;
					Type ExcepType = null;
					
					switch (webExp.Status)
					{
						case System.Net.WebExceptionStatus.ConnectFailure:
						case System.Net.WebExceptionStatus.ConnectionClosed:
							// No Internet access
							sErrorMsg = Resources.LoadString(
								Resources.Type.eMessage, "InternetRequired");
							nStatus = statusCode.SYSTEMERROR;
							break;
						case System.Net.WebExceptionStatus.NameResolutionFailure:
							// Webservice is not available
							sErrorMsg = Resources.LoadString(
								Resources.Type.eMessage, "ValidationUnavailable");
							nStatus = statusCode.SYSTEMERROR;
							break;
						default:
							// Processing by HTTPConnect class
							HTTPConnect.ProcessWebException (webExp, ref ExcepType);
							break;
					}

					if (sErrorMsg != null)
					{
						scGeneralErrList.Add (sErrorMsg);
					}
				}
			}
			finally
			{
				// Release the record
				if (data != null)
				{
					// Runs on every exit after the try starts, including early returns and
					// exceptions, so the caller's data no longer holds the record after
					// validation.
					data.record = null;
				}
			}
			
			return nStatus;
		}	// Validate

		/// <summary>
		/// The method will convert the error to an array of errors which could be
		/// understood by UI.
		/// </summary>
		/// <param name="errorList">The error list</param>
		/// <param name="hostErrorList">The host error list</param>
		internal static void ConvertErrors (
			object[] errorList, 
			out ConnexionUISchema.ValidationErrorsListValidationError[] hostErrorList)
		{
			// The output stays null for a null or empty input, and GenerateErrorList then has
			// nothing to report.
			hostErrorList = null;
			if (errorList == null || errorList.Length == 0)
			{
				return;
			}

			// One output slot per input error, matched by index.
			hostErrorList = 
				new ConnexionUISchema.ValidationErrorsListValidationError[errorList.Length];
			for (int nPos = 0 ; nPos<errorList.Length ; nPos++)
			{
				hostErrorList[nPos] = 
					new ConnexionUISchema.ValidationErrorsListValidationError ();
				DataLib.WebReference.ValidationError error = 
					(DataLib.WebReference.ValidationError)errorList[nPos]; 
				// Enum values are carried over by member name, ignoring case. If a name has no
				// match in the UI enum, Enum.Parse throws; the entry keeps only the fields set
				// before that point and stays in the array.
				try
				{
					hostErrorList[nPos].context = error.context;
					hostErrorList[nPos].dataType = (ConnexionUISchema.dataType) 
						Enum.Parse (
						typeof (ConnexionUISchema.dataType), 
						error.dataType.ToString (), 
						true);
					hostErrorList[nPos].elementType = (ConnexionUISchema.elementType) 
						Enum.Parse (
						typeof (ConnexionUISchema.elementType), 
						error.elementType.ToString (), 
						true);
					hostErrorList[nPos].elementValue = error.displayElementValue;
					hostErrorList[nPos].errorType = (ConnexionUISchema.errorType) 
						Enum.Parse (
						typeof (ConnexionUISchema.errorType), 
						error.errorType.ToString (), 
						true);
					hostErrorList[nPos].fullContext = error.fullContext;
					// The position is stored as text, and GenerateErrorText later checks for the
					// string "-1".
					hostErrorList[nPos].position = error.position.ToString ();
					hostErrorList[nPos].relationshipContext = error.relationshipContext;
					hostErrorList[nPos].relationshipFullContext = error.relationshipFullContext;
					hostErrorList[nPos].relationshipValue = error.displayRelationshipValue;
				}
				catch {}	// Ignore the error
			}
		}	// ConvertErrors

		/// <summary>
		/// Get the master record which is contained in the marca tool error values
		/// </summary>
		/// <param name="errorList">[in] The error list</param>
		/// <param name="masterRecord">[out] the master record string</param>
		internal static void GetMasterRecord (
			ConnexionUISchema.ValidationErrorsListValidationError[] errorList,
			ref StringCollection masterRecord)
		{
			// Walk though the record
			if (errorList != null)
			{
				// A null collection is created; an existing collection is added to, not cleared.
				if (masterRecord == null)
				{
					masterRecord = new StringCollection ();
				}

				foreach (ConnexionUISchema.ValidationErrorsListValidationError error in errorList)
				{
					// Only Data errors contribute, each as its full context, a slash and the
					// element value. These are the same errors that GenerateErrorList leaves out.
					if (error.errorType == ConnexionUISchema.errorType.Data)
					{
						masterRecord.Add (error.fullContext + "/" + error.elementValue);
					}
				}
			}
		}	// GetMasterRecord

		/// <summary>
		/// This method will generate a user friendly error list using the error list
		/// returned by the web service
		/// </summary>
		/// <param name="errorList">The error list</param>
		/// <param name="nDatabaseId">ID of file clicked</param>
		/// <param name="scLinkingInfo">Tag occurrence & Linking number only</param>
		/// <param name="scValidationErrList">[out] The vaidation
		/// error list</param>
		internal static void GenerateErrorList (object[] errorList, 
			ConnexionUISchema.databaseId nDatabaseId,
			StringCollection scLinkingInfo,
			ref StringCollection scValidationErrList)
		{
			// A null error list or a null target collection returns with nothing added.
			if (errorList == null || scValidationErrList == null)
			{
				return;
			}

			// Reloaded on every call so the fragments follow the current UI culture.
			// GenerateErrorText and its helpers read them from these fields, so they must be set
			// before the loop below.
			m_sLatin = Resources.LoadString (
				Resources.Type.eMessage, "Latin");
			m_sNonLatin = Resources.LoadString (
				Resources.Type.eMessage, "NonLatin");
			m_sUnknownError = Resources.LoadString (
				Resources.Type.eMessage, "UnknownValidationError");
			m_sOr = Resources.LoadString (
				Resources.Type.eMessage, "Or");
			m_s008Error = Resources.LoadString (
				Resources.Type.eMessage, "Special008Error");
			m_sUndef = Resources.LoadString (
				Resources.Type.eSystem, "Undefined");
			m_sBlank = Resources.LoadString (
				Resources.Type.eMessage, "Blank");
			m_sIndicator = Resources.LoadString (
				Resources.Type.eMessage, "Indicator");


			foreach (ConnexionUISchema.ValidationErrorsListValidationError error in errorList)
			{
				// Validation process error will be included 'as is'
				if (error.errorType == ConnexionUISchema.errorType.ProcessError)
				{
					// Process errors bypass the resource templates and read as the full context, a
					// space and the value.
					scValidationErrList.Add (error.fullContext + " "
						+ error.elementValue);
				}
				else if (error.errorType != ConnexionUISchema.errorType.Data)
				{
					// Data errors produce no message here, since they carry record content rather
					// than a problem. Every other type goes through a template.
					scValidationErrList.Add (GenerateErrorText (
						error, nDatabaseId, scLinkingInfo));
				}
			}

			// sort offline validation test error messages
			SortErrors (ref scValidationErrList);
		}	// GenerateErrorList

		/// <summary>
		/// This method will generate a error id for lookup in resource file
		/// </summary>
		/// <param name="error">The error object</param>
		/// <returns>The error id</returns>
		private static string GenerateErrorId (ConnexionUISchema.ValidationErrorsListValidationError error)
		{
			// The ID is the error type name, optional markers, and then the element type name. For
			// example, a RelationshipMustHave error with both an element value and a relationship
			// value gives "RelationshipMustHaveV1V2" followed by its element type name.
			ConnexionUISchema.errorType errorType = error.errorType;
			StringBuilder errorId = new StringBuilder (errorType.ToString ());
			
			// all errors have XML message and text message.
			if (errorType == default (ConnexionUISchema.errorType))
			{
				// The enum's zero member gets a "DT" suffix directly after its name.
				errorId.Append ("DT");
			}
			
			// additional strings to display value and relationship value for 
			// some errors 
			if (errorType == errorType.RelationshipCantHave
					|| errorType == errorType.RelationshipMustHave
					|| errorType == errorType.RelationshipAnyHave
					|| errorType == errorType.NotAuthorizedToChange
					|| errorType == errorType.NotAuthorizedToChange
					|| errorType == errorType.NotAuthorizedToAdd)
			{
				// V1 marks a non-empty element value. V2 marks a non-empty relationship context
				// for RelationshipAnyHave, or a non-empty relationship value for the other types.
				// One error type can therefore map to four resource IDs.
				string sElementValue = error.elementValue;
				if (sElementValue != null && sElementValue.Length > 0)
				{
					errorId.Append ("V1");
				}
				if( errorType == ConnexionUISchema.errorType.RelationshipAnyHave )
				{
					sElementValue = error.relationshipContext;
				}
				else
				{
					sElementValue = error.relationshipValue;
				}
				if (sElementValue != null && sElementValue.Length > 0)
				{
					errorId.Append ("V2");
				}
			}

			// all errors have a element type
			errorId.Append (error.elementType.ToString ());
			return errorId.ToString ();
		}	// GenerateErrorId

		/// <summary>
		/// This method will generate error text given the error object and flags indicating
		/// it's relavant process, either import or convert.
		/// </summary>
		/// <param name="error">The error object</param>
		/// <param name="nDatabaseId">Local ID of the file other, in this
		/// case, corc3shared,hpbshared,oluc,corcauthshared,corcauthconstantdata,
		/// corc3constantdata.</param>
		/// <param name="scLinkingInfo">WARNING: Contains all
		/// field info!!!</param>
		/// <returns>The generated string</returns>
		private static string GenerateErrorText (
			ConnexionUISchema.ValidationErrorsListValidationError error,
			ConnexionUISchema.databaseId nDatabaseId,
			StringCollection scLinkingInfo)
		{
			// Returns null for a null error, and m_sUnknownError when no template exists for the
			// generated ID.
			string errorText = null;
			if (error != null)
			{
				// Find id
				string errorId = GenerateErrorId (error);
				errorText = Resources.LoadString (
					Resources.Type.eMessage, errorId);

				if (errorText != null)
				{
					// The tag is piece 1 of the context path (piece 0 is empty because the path
					// starts with "/"), and the occurrence comes from piece 1 of the full context.
					string errorTag = GenerateTag (error);
					string errorTagOccurrence = 
						GenerateTagOccurrenceNo (error);
					// 880$6 - "(Latin)" / "(Nonlatin)"
					if ((errorTag != null) && (errorTagOccurrence != null) &&
						(scLinkingInfo != null) && 
						(scLinkingInfo.Count > 0))
					{
						// When linking information exists, every tag gets a label in parentheses.
						// An 880 tag first takes the tag and occurrence of the linked field before
						// receiving the Non-Latin label, and all other tags receive the Latin
						// label.
						string LN = null;
						
						if (errorTag == m_sVernacularTag)
						{
							LN = m_sNonLatin;
							GetVernacularTag (scLinkingInfo, ref errorTag, 
								ref errorTagOccurrence);
						}
						else
						{
							LN = m_sLatin;
						}
						errorTag = errorTag + " (" + LN + ")";
					}

					string sContextElement = null;
					sContextElement = error.context;
					// A token is filled only when its source is non-empty, so a template token
					// with no data stays in the text as written.
					if (sContextElement != null && sContextElement.Length > 0)
					{
						// For contexts under 000, 006 and 008, the third piece is first replaced
						// with its display name. That step can also replace the whole template
						// with m_s008Error.
						if (sContextElement.StartsWith("/000") 
							|| sContextElement.StartsWith("/006")
							|| sContextElement.StartsWith ("/008"))
						{
							sContextElement = AddFixedElementAddressToContext (
								sContextElement, nDatabaseId, ref errorText);
						}

						// Mnemonic, indicator and subfield all read the same third path piece;
						// only the indicator form removes the letter I.
						errorText = errorText.Replace ("#mnemonic#", 
							GenerateMnemonic (sContextElement));
						// A null tag removes the #tag# token, because string.Replace treats a null
						// replacement as empty.
						errorText = errorText.Replace ("#tag#", errorTag);
						errorText = errorText.Replace ("#indicator#", 
							GenerateIndicator (sContextElement));
						errorText = errorText.Replace ("#subfield#", 
							GenerateSubfield (sContextElement));
					}

					sContextElement = error.elementValue;
					if (sContextElement != null && sContextElement != "")
					{
						errorText = errorText.Replace ("#value#", 
							GetValueForDisplay (sContextElement));
					}

					sContextElement = error.relationshipContext;
					if (sContextElement != null && sContextElement != "")
					{
						errorText = errorText.Replace ("#secondaryElement#", 
							GenerateSecondaryElement (error, nDatabaseId, 
							scLinkingInfo));
					}

					sContextElement = error.relationshipValue;
					if (sContextElement != null && sContextElement != "")
					{
						errorText = errorText.Replace ("#secondaryValue#", 
							GetValueForDisplay (sContextElement));
						errorText = errorText.Replace ("#multipleValues#", 
							GenerateMultipleValue (sContextElement));
					}
					
					sContextElement = error.fullContext;
					if (sContextElement != null && sContextElement != "")
					{
						// We need to do this first because of nested Tokens
						errorText = errorText.Replace ("#tagOccurrenceNo#", 
							errorTagOccurrence);
						// The subfield occurrence comes from the third piece of the full context.
						// Both occurrence values default to "1" when their piece has no ".".
						errorText = errorText.Replace ("#subfieldOccurrenceNo#", 
							GenerateSubfieldOccurrenceNo (error));
					}

					string sPosition = error.position;
					// "-1" means no position. Otherwise #position# is shown one-based and
					// #position008# zero-based, so 17 gives "18" and "17". A value that fails to
					// convert leaves both tokens in place.
					if (sPosition != "-1")
					{
						try
						{
							int nPosition = Convert.ToInt32 (sPosition);
							errorText = errorText.Replace ("#position#", 
								(nPosition + 1).ToString());
							errorText = errorText.Replace (
								"#position008#", 
								(nPosition).ToString());
						}
						catch {}
					}

					// An enum's ToString is never empty, so #dataType# is always filled, using the
					// localized string named after the enum member.
					sContextElement = error.dataType.ToString ();
					if (sContextElement != null && sContextElement != "")
					{
						errorText = errorText.Replace ("#dataType#", 
							GetDataTypeForDisplay (error.dataType));
					}
				}
				else
				{	// Failed to find the ID
					errorText = m_sUnknownError;
				}
			}

			return errorText;
		}	// GenerateErrorText

		/// <summary>
		/// This method will return the tag portion of the context value
		/// </summary>
		/// <param name="error">The error object</param>
		/// <returns>The generated string</returns>
		private static string GenerateTag (ConnexionUISchema.ValidationErrorsListValidationError error)
		{
			string errorTag = null;
			if (error != null)
			{
				// For a context "/245/a" this gives "245".
				errorTag = GetContextElement (error.context, 1);
			}

			return errorTag;
		}	// GenerateTag

		/// <summary>
		/// This method will return the tag occurrence portion of the full context value
		/// </summary>
		/// <param name="error">The error object</param>
		/// <returns>The generated string</returns>
		private static string GenerateTagOccurrenceNo (ConnexionUISchema.ValidationErrorsListValidationError error)
		{
			string errorTagOccurrence = null;
			if (error != null)
			{
				// For a full context "/245.2/a.1" this takes "245.2" and returns "2".
				errorTagOccurrence = GetOccurrenceFromFullContextElement (
					GetContextElement (error.fullContext, 1));
			}

			return errorTagOccurrence;
		}	// GenerateTagOccurrenceNo

		/// <summary>
		///  This method generate a displayable string for context attribute value that has multiple values
		/// </summary>
		private static string GenerateMultipleValue (string sContext)
		{
			// Turns a comma list into a readable list. For "a,b,c" the last comma becomes " or ",
			// giving "a,b or c", and the remaining commas become ", ", giving "a, b or c". A
			// leading "/" marks a slash-prefixed list: "/a,/b,/c" becomes "a, b or c". Any other
			// "/" left in the text becomes " $".
			if (sContext != null && sContext.Length > 0)
			{
				string sPattern = ",";
				int nLength = 1;
				if (sContext.StartsWith ("/"))
				{
					// remove first '/'
					sContext = sContext.Substring (1);

					// put a '/'
					sPattern = ",/";
					nLength = 2;
				}

				//replace the last comma with "or"
				int nLastPos = sContext.LastIndexOf (',');
				if( nLastPos > 0 )
				{
					sContext = sContext.Substring (0, nLastPos) + " " + m_sOr + " " 
						+ sContext.Substring (nLastPos + nLength);
				}
				else
				{
					// With no comma after the first character, the value is shown like a single
					// value, so blanks and "#s#" show as m_sBlank.
					sContext = GetValueForDisplay (sContext);
				}

				// now change all commas to ", " and '/' to " $"
				sContext = sContext.Replace (sPattern, ", ");
				sContext =  sContext.Replace ("/", " $");
			}

			return sContext;
		}	// GenerateMultipleValue

		/// <summary>
		/// This method will return the mnemonic portion of the context value
		/// </summary>
		/// <param name="sContext">The context attribute value</param>
		/// <returns>The string</returns>
		private static string GenerateMnemonic (string sContext)
		{
			return GetContextElement (sContext, 2);
		}	// GenerateMnemonic

		/// <summary>
		/// This method will return the indicator portion of the context value
		/// </summary>
		/// <param name="sContext">The context attribute value</param>
		/// <returns>The string</returns>
		private static string GenerateIndicator (string sContext)
		{
			// Removing every "I" turns a piece such as "I1" into "1".
			string sIndicator = GetContextElement (sContext, 2);
			if (sIndicator != null)
			{
				/* Replace I with Blank for UI rendering */
				sIndicator = sIndicator.Replace ("I", "");
			}
			return sIndicator;

		}	// GenerateIndicator

		/// <summary>
		/// This method will return the subfield portion of the context value
		/// </summary>
		/// <param name="sContext">The context attribute value</param>
		/// <returns>The string</returns>
		private static string GenerateSubfield (string sContext)
		{
			return GetContextElement (sContext, 2);
		}	// GenerateSubfield

		/// <summary>
		/// This method will return the secondary element portion of the context value
		/// </summary>
		/// <param name="error">The error</param>
		/// <param name="nDatabaseId">ID of the file clicked</param>
		/// <param name="scLinkingInfo">WARNING: Contains all
		/// field info!!!</param>
		/// <returns>The string</returns>
		private static string GenerateSecondaryElement (
			ConnexionUISchema.ValidationErrorsListValidationError error,
			ConnexionUISchema.databaseId nDatabaseId,
			StringCollection scLinkingInfo)
		{
			string secondaryElement = null;
			if (error != null)
			{
				// The shape of the relationship context decides the format. "/245" becomes "245",
				// "/245/I1" becomes "245", the indicator word, then "1", and "/245/a" becomes "245
				// $a". A fixed element is replaced with its display name.
				secondaryElement = error.relationshipContext;

				switch (GetElementType (secondaryElement))
				{
					case FieldType.FIXED_ELEMENT:
						secondaryElement =  
							GetFixedElementForDisplay (
							GetContextElement (secondaryElement, 2),
							nDatabaseId);
						break;
					case FieldType.VARIABLE_FIELD:
					case FieldType.FIXED_FIELD:
						secondaryElement = secondaryElement.Substring (1);
						break;

					case FieldType.INDICATOR:
						secondaryElement = secondaryElement.Substring (1).Replace (
							"/I", " " + m_sIndicator + " ");
						break;

					case FieldType.SUBFIELD:
						secondaryElement = secondaryElement.Substring (1).Replace (
							"/", " $");
						break;
				}

				// Replace '|' with '/'
				if (secondaryElement != null)
				{
					secondaryElement = secondaryElement.Replace ("|", "/");
				}

				// 880$6 - "(Latin)" / "(Nonlatin)"
				if (secondaryElement == m_sVernacularTag)
				{
					// A bare 880 secondary element is replaced through the linking information,
					// using the occurrence from the relationship's full context, and then labeled
					// Non-Latin.
					string sOccurrence = GetOccurrenceFromFullContextElement (
						GetContextElement (error.relationshipFullContext, 1));
					GetVernacularTag (scLinkingInfo, ref secondaryElement,
						ref sOccurrence);
					secondaryElement = secondaryElement + " (" + m_sNonLatin + ")";
				}

			}
			return secondaryElement;
		}	// GenerateSecondaryElement

		private static FieldType GetElementType (string sContext)
		{
			// After one leading "/" is removed: with no further slash, the path is FIXED_FIELD
			// when it starts with "00" and VARIABLE_FIELD otherwise. A tail of I1 or I2 is
			// INDICATOR, a one-character tail is SUBFIELD, and anything else, including null, is
			// FIXED_ELEMENT. For example, "/008" is a fixed field, "/245/a" a subfield and
			// "/008/Lang" a fixed element.
			FieldType fType = FieldType.FIXED_ELEMENT;
			if (sContext != null)
			{
				sContext = sContext.Trim ();
				if (sContext.StartsWith ("/"))
				{
					sContext = sContext.Substring (1);
				}

				int nPos = sContext.IndexOf ('/');
				if (nPos == -1)
				{
					if (sContext.StartsWith ("00"))
					{
						fType = FieldType.FIXED_FIELD;
					}
					else
					{
						fType = FieldType.VARIABLE_FIELD;
					}
				}

				else 
				{
					sContext = sContext.Substring (nPos+1);
					if (sContext == "I1" || sContext == "I2")
					{
						fType = FieldType.INDICATOR;
					}
					else if (sContext.Length == 1)
					{
						fType = FieldType.SUBFIELD;
					}
					else
					{
						fType = FieldType.FIXED_ELEMENT;
					}
				}
			}

			return fType;
		}	// GetElementType

		/// <summary>
		/// This method will return the subfield Occurrence portion of the full context value
		/// </summary>
		/// <param name="error">The error object</param>
		/// <returns>The string</returns>
		private static string GenerateSubfieldOccurrenceNo (ConnexionUISchema.ValidationErrorsListValidationError error)
		{
			string subfieldOccurrenceNo = null;
			if (error != null)
			{
				subfieldOccurrenceNo = GetOccurrenceFromFullContextElement (
					GetContextElement (error.fullContext, 2));
			}
			return subfieldOccurrenceNo;
		}	// GenerateSubfieldOccurrenceNo

		/// <summary>
		/// Extract the occurrence number from the full context element
		/// </summary>
		/// <param name="sFullContext">The full context element value</param>
		/// <returns>The occurrence number</returns>
		private static string GetOccurrenceFromFullContextElement (
			string sFullContext)
		{
			// Defaults to "1" for null or for text without "."; otherwise returns everything after
			// the last ".", so "650.3" gives "3". The result is not checked to be numeric.
			string sOccurrenceNo = "1";
			if (sFullContext != null)
			{
				int nPos = sFullContext.LastIndexOf ('.');
				if (nPos != -1)
				{
					sOccurrenceNo = sFullContext.Substring (nPos + 1);
				}
			}

			return sOccurrenceNo;
		}	// GetOccurrenceFromFullContextElement

		/// <summary>
		/// This method will return the sub element as specified by the context element value
		/// and the level value
		/// </summary>
		/// <param name="sContext">The context attribute value</param>
		/// <param name="nLevel">The level of the context to extract</param>
		/// <returns>The string</returns>
		private static string GetContextElement (string sContext, int nLevel)
		{
			// Splits on "/", so a leading slash leaves piece 0 empty: "/245/a" gives "245" at
			// level 1 and "a" at level 2. A level past the end returns null. A "|" inside a piece
			// stands for a literal slash and is turned back into "/" only after splitting.
			string sValue = null;
			if (sContext != null && sContext.Length > 0)
			{
				string [] subElements = sContext.Split ('/');
				if (subElements != null && nLevel < subElements.Length)
				{
					sValue = subElements[nLevel];
				}

				if (sValue != null)
				{
					// Replace '|' in display element name with '/'
					sValue = sValue.Replace ("|", "/");
				}
			}
			return sValue;
		}	// GetContextElement

		#region Methods to render display value of elements
		/// <summary>
		/// This method is being used to combine the fixed elements address along
		/// with mnemonic name in order to achieve the value required for display
		/// e.g.
		/// The fixed elements addresses will be converted to following
		/// /008/40-41 - /008/Dates, Times & Places
		///
		/// AssignByType for 
		/// 008/#1 : 00/Blank = -
		/// 008/#15 : 08/Continuing Resource Non-Textual Material = y
		/// 008/#16 : 09/Continuing Resource = Blank
		///
		/// </summary>
		/// <param name="sContext">The context element string</param>
		/// <param name="nDatabaseId">The database ID.</param>
		/// <param name="sErrorText">A output param, it is indicating
		/// that 008 is not overwritten.</param>
		/// <returns>The string</returns>
		private static string AddFixedElementAddressToContext (string sContext, 
			ConnexionUISchema.databaseId nDatabaseId, ref string sErrorText)
		{
			// Rebuilds the path without empty pieces and replaces piece 2 of the split with its
			// display name, so "/008/Lang" becomes "/008/" plus the name for "Lang". If the lookup
			// returns null, nothing is appended after the last "/". If that piece also equals the
			// Undefined string, the error text becomes m_s008Error.
			StringBuilder sbContext = new StringBuilder ();
			if (sContext != null && sContext.Length > 0)
			{
				string [] subElements = sContext.Split ('/');
				string sFixedElementName = null;
				for (int nPos = 0; nPos < subElements.Length; nPos++)
				{
					if (subElements[nPos] != "")
					{
						sbContext.Append ("/");

						// 008 fixed function in Bib/Auth
						if (nPos == 2)
						{
							sFixedElementName = GetFixedElementForDisplay (
								subElements[nPos],
								nDatabaseId);
							if (sFixedElementName == null 
								&& subElements[nPos] == m_sUndef)
							{
								sErrorText = m_s008Error;
							}
							sbContext.Append (sFixedElementName);
						}
						else
						{
							sbContext.Append (subElements[nPos]);
						}
					}
				}
			}

			return sbContext.ToString ();
		}	// AddFixedElementAddressToContext 

		/// <summary>
		/// This method will return the fixed element name for display
		/// </summary>
		/// <param name="sFixedElementName">A fixed element name</param>
		/// <param name="nDatabaseId">The database ID.</param>
		/// <returns>The display name for the fixed element</returns>
		private static string GetFixedElementForDisplay (
			string sFixedElementName, 
			ConnexionUISchema.databaseId nDatabaseId)
		{
			// Bibliographic database IDs use GetBibItem and authority IDs use GetAuthItem; any
			// other ID returns the input unchanged.
			string sDisplayName = sFixedElementName;
			switch (nDatabaseId)
			{
				case ConnexionUISchema.databaseId.oluc:
				case ConnexionUISchema.databaseId.corc3Save:
				case ConnexionUISchema.databaseId.corc3constantData:
				case ConnexionUISchema.databaseId.MCSCat:
				case ConnexionUISchema.databaseId.zendatra:
				case ConnexionUISchema.databaseId.zendatraSave:
					sDisplayName = FixedElements.GetBibItem (sFixedElementName);
					break;

				case ConnexionUISchema.databaseId.CorcAuthDB:
				case ConnexionUISchema.databaseId.CorcAuthDBSave:
				case ConnexionUISchema.databaseId.corcauthconstantData:
					sDisplayName = FixedElements.GetAuthItem (sFixedElementName);
					break;
			}

			return sDisplayName;
		}	// GetFixedElementForDisplay

		/// <summary>
		/// This method will replace tag/tag occurence value with the
		/// 880$6 latin tag/tag occurrence value.
		/// </summary>
		/// <param name="scLinkingInfo">WARNING: Contains all
		/// field info!!!</param>
		/// <param name="sTag">The displayed tag</param>
		/// <param name="sTagOccurrence">The displayed tag occurrence</param>
		private static void GetVernacularTag (
			StringCollection scLinkingInfo,
			ref string sTag,
			ref string sTagOccurrence)
		{
			if (scLinkingInfo != null && scLinkingInfo.Count > 0
				&& sTag == m_sVernacularTag && sTagOccurrence != null)
			{
				int nOccurNo = 0;
				try
				{
					// A non-numeric occurrence stays 0 and fails the range check below, so the tag
					// and occurrence are left as they were.
					nOccurNo = Convert.ToInt32 (sTagOccurrence);
				}
				catch {}
				if (nOccurNo > 0 && nOccurNo <= scLinkingInfo.Count)
				{
					// Occurrence n selects linking entry n-1. The entry must be longer than
					// m_nOccurrencePos, so "100-2" gives tag "100" and occurrence "2".
					string sLinkString = scLinkingInfo[nOccurNo-1];
					if (sLinkString != null && sLinkString.Length > m_nOccurrencePos)
					{
						sTag = sLinkString.Substring (0, m_nOccurrencePos-1);
						sTagOccurrence = sLinkString.Substring (m_nOccurrencePos);
					}
				}
			}
		}	// GetVernacularTag 
		
		/// <summary>
		/// This method will return the data type name for display
		/// </summary>
		/// <param name="type">The data type</param>
		/// <returns>The display name for the data type</returns>
		private static string GetDataTypeForDisplay (ConnexionUISchema.dataType type)
		{
			// Returns null when no message is named after the enum member.
			return Resources.LoadString (
				Resources.Type.eMessage, type.ToString ());
		}	// GetDataTypeForDisplay

		/// <summary>
		/// This method will convert tokens for display
		/// </summary>
		/// <param name="sValue">The value</param>
		/// <returns>The value after conversion</returns>
		private static string GetValueForDisplay (string sValue)
		{
			// Trims the value; text that is all spaces or exactly "#s#" is shown as m_sBlank. Null
			// and empty values are returned as given.
			if (sValue != null && sValue.Length > 0)
			{
				sValue = sValue.Trim ();
				if (sValue == "" || sValue == "#s#")
				{
					sValue = m_sBlank;
				}
			}
			return sValue;
		}	// GetValueForDisplay

		#endregion

		#region Sorting methods
		/// <summary>
		/// Sort the errors. The method will segregate the errors
		/// in two groups, one with starting letter and one with numeric
		/// starting and then sort them individually. In the end it will
		/// return the letter segregated sorting.
		/// </summary>
		/// <param name="errors">[in, out] The error list to sort</param>
		private static void SortErrors (ref StringCollection errors)
		{
			if (errors == null || errors.Count <= 1)
			{
				return;
			}

			// Separate text and variable field errors
			StringCollection textErrors = new StringCollection ();
			StringCollection varErrors = new StringCollection ();
			foreach (string sError in errors)
			{
				if (sError != null && sError.Length > 0)
				{
					// Messages whose first character sorts after "9" (letters, for example) are
					// placed first. Those starting with a digit or earlier punctuation are treated
					// as field messages. Null and empty messages are dropped.
					if (sError[0] > '9')
					{
						textErrors.Add (sError);
					}
					else
					{
						varErrors.Add (sError);
					}
				}
			}

			// Clean up errors
			errors.Clear ();

			// Sort text errors
			if (textErrors.Count > 0)
			{
				// Sort replaces textErrors with a new ordered collection through ref, and only
				// then is it copied into errors.
				Sort (ref textErrors);
				string[] txtErrorArr = new string[textErrors.Count];
				textErrors.CopyTo (txtErrorArr, 0);
				errors.AddRange (txtErrorArr);
			}
			// Sort variable field errors
			if (varErrors.Count > 0)
			{
				SortVariable (ref varErrors);
				string[] varErrorArr = new string[varErrors.Count];
				varErrors.CopyTo (varErrorArr, 0);
				errors.AddRange (varErrorArr);
			}
		}	// SortErrors
		
		/// <summary>
		/// Sort the non-variable field errors. The method will do insertion
		/// sort which is a very fast method for very small set like 
		/// validation error list.
		/// </summary>
		/// <param name="errors">[in, out] The error list to sort</param>
		private static void Sort (ref System.Collections.Specialized.StringCollection errors)
		{
			// Takes items from the front of the input until it is empty and inserts each before
			// the first sorted item it does not exceed, or after the last item. Ordering uses
			// string.CompareTo, which depends on the current culture. Null entries are dropped.
			if (errors == null || errors.Count <= 1)
			{
				return;
			}

			System.Collections.Specialized.StringCollection sortedErrors = 
				new System.Collections.Specialized.StringCollection ();
			string sError = null;

			// Insertion sort
			while (errors.Count > 0)
			{
				sError = errors[0];
				errors.RemoveAt (0);

				if (sError != null)
				{
					if (sortedErrors.Count == 0)
					{
						sortedErrors.Add (sError);
					}
					else
					{
						// Find the appropriate position for the error
						bool bAdded = false;
						// Captured before the search, so the last-item test refers to the list as
						// it was when this item's search began. bAdded stops the loop right after
						// an insert.
						int nSortLength = sortedErrors.Count;
						string sCurrErr = null;
						string sPrevErr = null;
						for (int nPos=0 ; nPos<sortedErrors.Count && !bAdded ; nPos++)
						{
							sCurrErr = sortedErrors[nPos];
							
							// First error
							if (sortedErrors.Count == 1)
							{
								if (sError.CompareTo (sCurrErr) <= 0)
								{
									sortedErrors.Insert (nPos, sError);
									bAdded = true;
								}
								else
								{
									sortedErrors.Insert (nPos + 1, sError);
									bAdded = true;
								}
							}
							// Last error
							else if (nPos == nSortLength-1
								&& sError.CompareTo (sCurrErr) > 0)
							{
								sortedErrors.Insert (nPos + 1, sError);
								bAdded = true;
							}
							// Intermediate error
							else
							{
								// sPrevErr is null at position 0, and string.CompareTo(null) is
								// positive, so the lower-bound test always passes there.
								if (sError.CompareTo (sPrevErr) > 0
									&& sError.CompareTo (sCurrErr) <= 0)
								{
									sortedErrors.Insert (nPos, sError);
									bAdded = true;
								}
							}

							sPrevErr = sCurrErr;
						}
					}
				}
			}

			// Copy back to errors
			errors = sortedErrors;
		}	// Sort

		/// <summary>
		/// Sort the variable field errors. The method will use an insertion
		/// sort to do one level sort (based on field number), and then at second level
		/// it will sort based on occurrence number. Finally the results of the
		/// sort will be instered to original list to return the sorted list.
		/// </summary>
		/// <param name="errors">[in, out] The error list to sort</param>
		private static void SortVariable (ref StringCollection errors)
		{
			if (errors == null || errors.Count <= 1)
			{
				return;
			}

			int nIndex = 0;
			// The localized Occurrence word is expected at offset 4 of a message, after a
			// three-character field number and one separator.
			string sOccurrence = Resources.LoadString (
				Resources.Type.eMessage, "Occurrence");

			// START: Level 1 sort (Insertion sort)
			StringCollection oTempErrors = 
				new StringCollection ();
			// Create trick strings starting with field number and 
			// followed by instance number and error list index 
			// number
			foreach (string sError in errors)
			{
				// Each message becomes a key made of its field number, a two-digit occurrence and
				// its original index in brackets. A message "245 <Occurrence> 3, ..." at index 5
				// gives "24503[5]". With no occurrence the key is "24500[5]", which sorts ahead of
				// numbered occurrences. Digits are collected from just after the word up to the
				// first comma.
				string sOccurNo = null;
				if (sError.Length > 3)
				{
					string sFieldName = sError.Substring (0, 3);

					// Find out the occurrence
					int nPos;
					if (sError.Length >= m_nOccurrencePos + sOccurrence.Length
						&& sError.Substring (
						m_nOccurrencePos, sOccurrence.Length) 
						== sOccurrence)
					{
						// Find the location of occurrence
						for (nPos=3+sOccurrence.Length+1;
							nPos<sError.Length && sError[nPos] != ','
							; nPos++)
						{
							if (sError[nPos] >= '0' 
								&& sError[nPos] <= '9')
							{
								sOccurNo = sOccurNo + sError[nPos].ToString ();
							}
						}
					}
					// A one-digit occurrence is padded to two digits so "2" sorts before "10";
					// longer occurrences keep their length.
					if (sOccurNo != null && sOccurNo.Length == 1)
					{
						// Add a '0' at the begining to have a uniformity
						sOccurNo = sOccurNo.PadLeft (2, '0');
					}
					else if (sOccurNo == null)
					{
						// Nothing is specified, insert '00' to make
						// sure that this will always sort first among
						// fields level occurrences
						sOccurNo = "00";
					}
					oTempErrors.Add (sFieldName  + sOccurNo + "[" 
						+ nIndex++ + "]");
				}
			}

			// Insertion sort for fields
			Sort (ref oTempErrors);
			// END: Level 1 sort

			// START: Level 3 error list assembly
			StringCollection sortedErrors = 
				new StringCollection ();
			// After sorting, the bracketed index in each key pulls the original message into
			// place. Messages are therefore ordered by field number, then by occurrence, and keys
			// that tie are ordered by their bracket text.
			int nFrom = 0;
			int nTo = 0;
			nIndex = 0;
			foreach (string sTempErr in oTempErrors)
			{
				nFrom = sTempErr.IndexOf("[");
				nTo = sTempErr.IndexOf("]");
				if (nTo > 0 && nTo > nFrom)
				{
					try
					{
						nFrom = Convert.ToInt32 (
							sTempErr.Substring(nFrom+1, nTo-nFrom-1));
						// Inserting at a running index appends in key order. A key whose index
						// fails to parse or is out of range is skipped.
						sortedErrors.Insert (nIndex++, errors[nFrom]);
					}
					catch {} // ignore the error
				}
			}

			// The ordered list replaces the caller's collection through ref.
			errors = sortedErrors;
			// END: Level 3 error list assembly
		}	// SortVariable
		#endregion

		#endregion
	}
}
