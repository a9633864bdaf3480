using System;
using System.IO;
using System.Collections.Specialized;
using System.Threading;
using System.Xml.Serialization;


using UtilityLib;
using DataLib;
using Remoting.WebReference;

using OptionsLib;
using System.ComponentModel;

namespace Remoting
{
	/// <summary>
	/// ExtractSingle remoting service
	/// </summary>
	internal class ExtractSingle : RemotingBase
	{
        static private XmlSerializer m_xmlSerializer = new XmlSerializer(System.Type.GetType("Remoting.WebReference.RemoteMetadataResponse"));

        /// <summary>Metadata extractor service</summary>
		public static RemoteMetadataExtractorService m_srv = null;

        /// <summary> resource types supported by extraction service configuration data </summary>
        public static RemoteSupportedResourceType[] m_ExtractionFileTypes = null;

		/// <summary> local copy of supported resource types file extensions for 
		/// quick lookup</summary>
		public static StringCollection m_scExtractionFileTypes = null;
		
		/// <summary>Constructor</summary>
		internal ExtractSingle(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e) : base(settings, worker, e)
		{
		}


        /// <summary>
        /// Initializes service
        /// </summary>
        internal static void InitService()
        {
            if (m_srv == null)
            {
                m_srv = new RemoteMetadataExtractorService();
                m_srv.PreAuthenticate = true;
            }

            m_srv.Url = RemotingMgr.m_sExtractURL;

            HTTPConnect.SetServiceParameters(m_srv);
        }

		/// <summary>
		/// This is the top level for single extraction request
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "DataLib.Resources.LoadString(DataLib.Resources.Type,System.String)")]
		internal override void Run()
		{
			// Status starts as SYSTEMERROR whenever there is a response to hold it.
			if (m_settings != null && m_settings.response != null)
				m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
				
			if (m_settings == null ||
			    m_settings.response == null ||
				m_sSource == null ||
			    RemotingMgr.m_sExtractURL == null ||
			    RemotingMgr.m_sExtractURL == "")
			{
				return;
			}

            try
            {
                // Cleared before fetching; GetResourceBytes may set it together with
                // m_sRedirectURL, which is saved on success.
                m_bIsRedirected = false;

                string sResourceType = Path.GetExtension(m_sSource);
                byte[] source = GetResourceBytes(m_sSource);

                if (m_worker != null && m_worker.CancellationPending)
                {
                    if (m_e != null)
                        m_e.Cancel = true;
                }
                else if (source != null)
                {
                    //initialize remoting service
                    InitService();

                    if (m_srv != null)
                    {
                        //set the HTTP credentials
                        m_srv.Credentials = GetHTTPCredential(m_srv.Url);

                        //avoid the remoting layer from
                        //timing out and cancelling the request
                        if (m_settings != null && m_settings.userTimer != null)
                            m_srv.Timeout = m_settings.userTimer.Interval;
                    }

                    //if the response does not have anything, create
                    //a model and initialize one for it.
                    if (m_settings.response.extractionResponse == null)
                    {
                        //must reset this to 0 otherwise
                        //multiple clicks-n-remote will get messed-up
                        m_settings.nLinkID = 0;

                        //create a place to keep the responses only when
                        //we are going to send the first remote request
                        m_settings.response.extractionResponse =
                            new ExtractionResponse();

                        // Create a link to our RemoteMetadataResponse object we created above and
                        // pass in the number of links to extract
                        m_settings.response.extractionResponse.webResponse =
                            new RemoteMetadataResponse[1];

                        //create a place to save the raw redirected and original URLs
                        //so we can use it while generating the catalog
                        m_settings.response.extractionResponse.asRedirectURL =
                            new string[1];

                        //create a place to save the raw redirected and original URLs
                        //so we can use it while generating the catalog
                        m_settings.response.extractionResponse.asOriginalURL =
                            new string[1];
                        m_settings.response.extractionResponse.asOriginalURL[0] = m_sSource;

                        // Progress is reported only for stand-alone runs, so it does not disturb
                        // the per-link progress reported by ExtractMultiple.
                        if (m_worker != null && m_settings.service == RemotingMgr.Service.ExtractSingle)
                            m_worker.ReportProgress(30);
                    }

                    //ensure that the response (even though it has been created)
                    //is not null
                    if (m_settings.response.extractionResponse != null &&
                        m_settings.response.extractionResponse.webResponse != null &&
                        m_settings.response.extractionResponse.webResponse.Length > m_settings.nLinkID)
                    {
                        RemoteMetadataResponse webResponse = null;

                        //Validate the resource type; if invalid resource type, map the resource
                        //type to .html because all resources get redirected to the .html extraction applet
                        if (IsProperFileType(sResourceType) == false)
                            sResourceType = ".html";

                        // chop off the '.' before sending the parameters to the service
                        sResourceType = sResourceType.Substring(1);

                        HostUI.LogRemotingRequest(RemotingMgr.Service.ExtractSingle.ToString(), null, null);

                        // The cast assumes the settings object is ExtractionOptions; any other
                        // options type throws InvalidCastException, which is caught below.
                        switch (((ExtractionOptions)m_settings).extractionServiceType)
                        {
                            case ExtractionOptions.ExtractionServiceTypes.ExtractAndCreate:
                                webResponse = m_srv.extractAndCreate(source, sResourceType, false,
                                                                         ((ExtractionOptions)m_settings).categories,
                                                                         RemotingMgr.m_sUserAgent, m_sSource);
                                break;
                            case ExtractionOptions.ExtractionServiceTypes.Create:
                                webResponse = m_srv.create(source, sResourceType, false,
                                                                         ((ExtractionOptions)m_settings).categories,
                                                                         RemotingMgr.m_sUserAgent, m_sSource);
                                break;
                            case ExtractionOptions.ExtractionServiceTypes.Extract:
                                webResponse = m_srv.extract(source, sResourceType, false,
                                                                         ((ExtractionOptions)m_settings).categories,
                                                                         RemotingMgr.m_sUserAgent, m_sSource);
                                break;
                        }


                        if (webResponse != null)
                        {
                            if (webResponse.errorCode == null ||
                                webResponse.errorCode == RemoteErrorCode.SUCCESS)
                            {
                                m_settings.response.status = RemoteResponse.Status.SUCCESS;

                                // Results are written only on success, so slots for failed links
                                // stay null.
                                m_settings.response.extractionResponse.webResponse[m_settings.nLinkID] = webResponse;
                                m_settings.response.extractionResponse.asRedirectURL[m_settings.nLinkID] = m_sRedirectURL;
                                    
                            }
                            else
                            {
                                m_settings.response.sError = Resources.LoadString(Resources.Type.eExtractError,
                                    webResponse.errorCode.ToString());
                            }

                            HostUI.LogRemotingResponse(RemotingMgr.Service.ExtractSingle.ToString(), webResponse, m_xmlSerializer);
                        }		
						
                        if (m_worker != null && m_settings.service == RemotingMgr.Service.ExtractSingle)
                            m_worker.ReportProgress(100);
                    }
                }
            }
            catch (Exception e)
            {
                m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
                m_settings.response.sError = UtilityLib.Utility.GetExceptionMessage(e);

                if (m_worker != null && m_worker.CancellationPending && m_e != null)
                    m_e.Cancel = true;                
            }
        }

		/// <summary>
		/// get the supported resource type extensions. On initial call,
		/// sends a remoting request and saves the returned formats.
		/// Subsequant calls do no remoting and returned the saved data.
		/// Converts remote supported resource types file extensions into
		/// a string collection for quick lookup
		/// </summary>
        public RemoteSupportedResourceType[] SupportedResourceTypes(RemotingOptions options)
		{
			try
			{
				// Fetched once per process; later calls return the cached array, and a failed
				// fetch leaves it null so the next call tries again.
				if ((m_ExtractionFileTypes == null) && options != null)
				{
					// A new response is created only when a fetch is made; a call served from the
					// cache leaves options.response as it was.
					options.response = new RemoteResponse();
					
					InitService();

                    if (m_srv != null)
                    {
                        //set the HTTP credentials
                        m_srv.Credentials = GetHTTPCredential(m_srv.Url);
                    }

					m_ExtractionFileTypes = m_srv.getSupportedResourceTypes();
					
					if (m_ExtractionFileTypes != null)
					{					
						options.response.status = RemoteResponse.Status.SUCCESS;

						//fill in the file extension into the
						//string collection for quick lookup
						m_scExtractionFileTypes = new StringCollection();
						
						foreach (RemoteSupportedResourceType resType in m_ExtractionFileTypes)
						{
							// Extensions are collected as the service returns them; the later
							// lookup compares against these strings.
							foreach (String sFileExt in resType.fileExtensions)
								m_scExtractionFileTypes.Add(sFileExt);
						}
					}
				}				
			}
			catch (Exception e)
			{
				//log that something went wrong while getting supported formats response
				if (m_settings != null && m_settings.response != null)
				{					
					// Errors go to m_settings rather than to the options passed in, just as in the
					// crosswalk formats lookup.
					m_settings.response.sError = UtilityLib.Utility.GetExceptionMessage(e);
					
					//check if it is a worse - Not Authorized error, sets
					//the RemoteResponse status. the sError can also be
					//displayed
					string sNotAuthError = Resources.LoadString(Resources.Type.eSystem, "AuthorizationError");
					
					if (e.Message != null && e.Message.Contains(sNotAuthError))
						m_settings.response.status = RemoteResponse.Status.NOTAUTHORIZED;
				}
			}

            return m_ExtractionFileTypes;
        }
    }
}
