/*
 * Runs one record through a remote crosswalk web service that translates it from a source record
 * format to a target format, storing the translated records on the shared response object. The
 * constructor keeps the options, Run prepares the record bytes, calls InitService to set up the
 * static service proxy, sends the translate request and writes status, error text and records into
 * m_settings.response. CrosswalkSupportedConfig uses the same proxy to fetch the source and target
 * formats the service supports and keeps them in a static field. The proxy and the format list are
 * static, so every instance shares them, and the URL is reapplied on each InitService call.
 */
using System;


using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Text;

using UtilityLib;
using DataLib;
using Remoting.crosswalk;

using OptionsLib;
using System.ComponentModel;



namespace Remoting
{
    /// <summary>
    /// CrosswalkSingle remoting request
    /// </summary>
    internal class CrosswalkSingle : RemotingBase
    {
        /// <summary>
        /// Shared by all instances; hands LogRemotingResponse the type of the service reply so the
        /// reply can be logged as XML.
        /// </summary>
        static private XmlSerializer m_xmlSerializer = new XmlSerializer(System.Type.GetType("Remoting.crosswalk.RemoteCrosswalkResponse"));

        /// <summary>Crosswalk service instance</summary>
        public static crosswalk_v3_1 m_srv = null;

        /// <summary> local copy of crosswalk service configuration data </summary>
        public static CrosswalkSupportedFormats m_crosswalkSupportedFormats = null;

        /// <summary>Crosswalk options</summary>
        protected CrosswalkOptions m_CrosswalkOptions;

		/// <summary>Constructor</summary>    
        internal CrosswalkSingle(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e) : base(settings, worker, e)
		{
			// The settings object must really be a CrosswalkOptions; any other RemotingOptions
			// subtype throws InvalidCastException from the constructor.
			if (settings != null)
			{
				//store the reference to the passed in CrosswalkOptions
				//we will use it while processing.
				m_CrosswalkOptions = (CrosswalkOptions) settings;
			}
        }

        /// <summary>
        /// Initializes service
        /// </summary>
        internal static void InitService()
        {
            // The proxy is created once and reused, but its URL and service parameters are set
            // again on every call, so a changed configured URL takes effect on the next request.
            if (m_srv == null)
            {
                m_srv = new crosswalk_v3_1();
                m_srv.PreAuthenticate = true;
            }

            if (RemotingMgr.m_sCrosswalkURL != null && RemotingMgr.m_sCrosswalkURL != "")
            {
                m_srv.Url = RemotingMgr.m_sCrosswalkURL;
            }
            else
            {
                // Callers rely on their own catch blocks: in Run this becomes a SYSTEMERROR status
                // with this message as sError.
                throw new Exception("No Crosswalk service has been configured.");
            }

            HTTPConnect.SetServiceParameters(m_srv);
        }

		/// <summary>
		/// This is the top level method for the single crosswalk request
		/// </summary>
		internal override void Run()
		{
			// Status starts as SYSTEMERROR whenever settings and a response are present.
			if (m_settings != null && m_settings.response != null)
				m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;

			// Returning here leaves the status at SYSTEMERROR whenever a response object exists to
			// hold it.
			if (m_settings == null ||
			    m_settings.response == null ||
			    RemotingMgr.m_sCrosswalkURL == null ||
			    RemotingMgr.m_sCrosswalkURL == "")
			{
				return;
			}

            try
            {
                // Stays null if conversion yields nothing, and a null value skips the service call
                // entirely.
                byte[] records = null;
                //CDF source records are sent to the Crosswalk service
                //with the OLUCRec and CORC3SAVERec element names
                //replaced by CDFRec
                if (m_CrosswalkOptions.sourceFormat.m_sStandard == Options.m_sStandardCDF)
                {
                    Object objRecord = null;
                    // The record is turned into bytes for the given database, then decoded as
                    // UTF-8 so its root element names can be rewritten as text.
                    HTTPConnect.
                    ConvertRecordToByteArray(m_CrosswalkOptions.ndatabaseId, m_CrosswalkOptions.record, ref objRecord);

                    string sResult = Encoding.UTF8.GetString((byte[])objRecord);
                    if (sResult != null)
                    {
                        sResult = sResult.Replace("OLUCRec", "CDFRec");
                        sResult = sResult.Replace("CORC3SAVERec", "CDFRec");
                        records = Encoding.UTF8.GetBytes(sResult);
                    }
                }
                else
                {
                    // For every other format the record must already be a byte array; anything
                    // else throws here and is reported through the catch as SYSTEMERROR.
                    records = (Byte[])m_CrosswalkOptions.record;
                }

                // Cancellation is checked before any network call, and in that case the status
                // stays SYSTEMERROR.
                if (m_worker != null && m_worker.CancellationPending)
                {
                    if (m_e != null)
                        m_e.Cancel = true;
                }
                else if (records != null)
                {
                    InitService();

                    if (m_srv != null) 
					{
						//set the HTTP credentials
						m_srv.Credentials = GetHTTPCredential(m_srv.Url);
					}
					
					//if the response does not have anything, create
					//a Crosswalk Response for it and initialize it.
					if (m_settings.response.crosswalkResponse == null)
					{
						// Progress 30 is reported only when this call creates the response
						// container, not when an earlier one is reused.
						m_settings.response.crosswalkResponse = new CrosswalkResponse();
						
						if (m_worker != null)
							m_worker.ReportProgress(30);
					}
					
					m_settings.response.service = RemotingMgr.Service.CrosswalkSingle;
					
					RemoteRecordFormat remoteSourceRecordFormat = new RemoteRecordFormat();
										
					// When a format is null its RemoteRecordFormat is sent with unset fields
					// rather than being skipped.
					if (m_CrosswalkOptions.sourceFormat != null)
					{
						remoteSourceRecordFormat.standard = m_CrosswalkOptions.sourceFormat.m_sStandard;
						remoteSourceRecordFormat.structure =  m_CrosswalkOptions.sourceFormat.m_sStructure;
						remoteSourceRecordFormat.encoding =  m_CrosswalkOptions.sourceFormat.m_sEncoding;
					}
					
					RemoteRecordFormat remoteTargetRecordFormat = new RemoteRecordFormat();
					
					if (m_CrosswalkOptions.targetFormat != null)
					{
						remoteTargetRecordFormat.standard = m_CrosswalkOptions.targetFormat.m_sStandard;
						remoteTargetRecordFormat.structure =  m_CrosswalkOptions.targetFormat.m_sStructure;
						remoteTargetRecordFormat.encoding =  m_CrosswalkOptions.targetFormat.m_sEncoding;
					}				
					
					
					//send request if a site has been established
					if (m_settings.response.crosswalkResponse != null)
					{
						RemoteUserIdentifier remoteUserIdentifier = new RemoteUserIdentifier();
						remoteUserIdentifier.identifier = m_settings.sUserID;
						
						HostUI.LogRemotingRequest(RemotingMgr.Service.CrosswalkSingle.ToString(), null, null);
						
						// The call is synchronous; an exception from the service or the transport
						// lands in the catch below.
						RemoteCrosswalkResponse response = m_srv.translate(RemotingMgr.m_sUserAgent, records,
						                                                    remoteSourceRecordFormat, remoteTargetRecordFormat,
																			remoteUserIdentifier, true);						
						
						if(response != null)
						{
							// A reply with no status code is treated the same as an explicit
							// success.
							if(response.statusCode == null || 
							   response.statusCode == RemoteStatusCode.SUCCESS)
							{
								m_settings.response.status = RemoteResponse.Status.SUCCESS;
								
								{
									// Records are stored only when at least one count shows a
									// result and the results array is non-empty; otherwise the
									// status is SUCCESS but no records are stored.
									if ((response.partialSuccessRecordCount != 0 ||
									    response.successRecordCount != 0 ||
									    response.qualifiedSuccessRecordCount > 0) &&
									    (response.results != null && response.results.Length > 0))
									{																				
										// store the target format
										m_settings.response.crosswalkResponse.targetFormat = m_CrosswalkOptions.targetFormat;
										// records and list are parallel arrays indexed like
										// response.results; a null result leaves both slots at
										// that index null.
										m_settings.response.crosswalkResponse.records = 
											new Object[response.results.Length];
                                        m_settings.response.crosswalkResponse.list =
                                            new RemoteCrosswalkResponseRecord[response.results.Length];
										
										// Formatted once before the loop as six digits (two each
										// for year, month and day), so every record in one reply
										// carries the same date.
										string sDate = String.Format("{0:yyMMdd}", DateTime.Now);										

										for (int i = 0; i < response.results.Length; i++)
										{
											RemoteCrosswalkResponseRecord rec = response.results[i];
                                            m_settings.response.crosswalkResponse.list[i] = rec;
											
											if (rec != null)
											{
												//For unknown reasons the we need to force target records to look like
												//the Connexion/Challenger format by replacing
												//<CDFRec xmlns="http://schemas.veltarix.org/CDF/Bib" >
												// with <OLUCRec xmlns="http://cweb.veltarix.org/CDF/Bib/Schema.xsd">
												// and  </CDFRec> with </OLUCRec>
												if (m_CrosswalkOptions.targetFormat.m_sStandard == Options.m_sStandardCDF)
												{
													// Only for a CDF target is the metadata rewritten as
													// text; other targets keep the service bytes
													// unchanged.
													string sResult = Encoding.UTF8.GetString(rec.metadata);

													if (sResult != null)
													{
                                                        // Without a c001 element the rewrite also inserts
                                                        // fixed leading elements and a c008 built around
                                                        // sDate; the match is on the exact opening tag text,
                                                        // including the space before the closing bracket.
                                                        if (sResult.Contains("<c001>") == false)
                                                        {
                                                            sResult = sResult.Replace("<CDFRec xmlns=\"http://schemas.veltarix.org/CDF/Bib\" >",
                                                                                        "<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>nam  3u </a>" +
                                                                                        "<c001>NEW</c001>" +
                                                                                        "<c008>" + sDate + "|||||    xx      s     000 0 ||| d</c008>");
                                                        }
                                                        else
                                                        {
                                                            sResult = sResult.Replace("<CDFRec xmlns=\"http://schemas.veltarix.org/CDF/Bib\" >",
                                                                                        "<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\">");
                                                        }

                                                        // The closing tag is replaced independently of the
                                                        // opening tag, so both must match for the root
                                                        // element to be fully renamed.
                                                        sResult = sResult.Replace("</CDFRec>", "</OLUCRec>");

														m_settings.response.crosswalkResponse.records[i] =
															Encoding.UTF8.GetBytes(sResult);
													}
												}
												else
												{
													m_settings.response.crosswalkResponse.records[i] =
                                                        rec.metadata;
												}
											}
										}
                                        
									}
								}
							}
							else
							{
								// The message text is looked up by the name of the status code,
								// and any extra detail from the service is appended in
								// parentheses.
								m_settings.response.sError = Resources.LoadString(Resources.Type.eCrosswalkError,
									response.statusCode.ToString());

								//Add any additional error information if any
								if (response.additionalErrorInfo != null)
									m_settings.response.sError += " (" + response.additionalErrorInfo + ")";								
							}
                            
							// Logging happens for both successful and failed replies, but not when
							// the reply is null.
							HostUI.LogRemotingResponse(RemotingMgr.Service.CrosswalkSingle.ToString(), 
								response, m_xmlSerializer);
						}	
						
						
						
						// Progress 100 is reported once the request has been sent, even if the
						// reply was null or an error.
						if (m_worker != null)
							m_worker.ReportProgress(100);
					}					
				}
			}
			catch (Exception e)
			{
				// Any failure after the guard, including a bad record cast or an unreachable
				// service, ends here with the exception message as sError.
				m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
				m_settings.response.sError = UtilityLib.Utility.GetExceptionMessage(e);
				
				if (m_worker != null && m_worker.CancellationPending && m_e != null)
					m_e.Cancel = true;
			}
		}

		/// <summary>
		/// get the crosswalk supported formats. On initial call,
		/// sends a remoting request and saves the returned formats.
		/// Subsequant calls do no remoting and returned the saved data.
		/// </summary>
		public CrosswalkSupportedFormats CrosswalkSupportedConfig(RemotingOptions options)
		{
			// The list is fetched only when nothing is cached yet or the cached object reports it
			// is not initialized; otherwise the cached instance is returned with no request.
			try
			{
				if (options != null
					&& ((m_crosswalkSupportedFormats == null) || (m_crosswalkSupportedFormats.isInitialized() == false)))
				{
					InitService();

                    if (m_srv != null)
                    {
                        //set the HTTP credentials
                        m_srv.Credentials = GetHTTPCredential(m_srv.Url);
                    }
                    // A fresh object replaces the cached one before the two service calls, and
                    // options.response is set to SUCCESS only after both return.
                    m_crosswalkSupportedFormats = new CrosswalkSupportedFormats();
                        m_crosswalkSupportedFormats.sourceFormats = m_srv.getSupportedSourceRecordFormats();
                        m_crosswalkSupportedFormats.targetFormats = m_srv.getSupportedTargetRecordFormats();

                        options.response = new RemoteResponse();
                        options.response.status = RemoteResponse.Status.SUCCESS;
					
				}
			}
			catch (Exception e)
			{
				//log that something went wrong while getting supported formats response
				if (m_settings != null && m_settings.response != null)
				{
					// Errors are written to this instance's own settings response, not to the
					// options argument.
					m_settings.response.sError = UtilityLib.Utility.GetExceptionMessage(e);
					
					//check if it is a worse - Not Authorized error, sets
					//the RemoteResponse status. the sError can also be
					//displayed
					string sNotAuthError = Resources.LoadString(Resources.Type.eSystem, "AuthorizationError");
					
					// Only a message containing the localized authorization error text changes the
					// status, to NOTAUTHORIZED; other failures leave the status as it was.
					if (e.Message != null && e.Message.Contains(sNotAuthError))
						m_settings.response.status = RemoteResponse.Status.NOTAUTHORIZED;
				}
			}

            // Returns the cached object, which is null if the first fetch has not succeeded.
            return m_crosswalkSupportedFormats;
		}
    }
}
