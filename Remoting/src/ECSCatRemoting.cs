/*
 * Sends one of three cataloging requests to a remote web service and records the result on the
 * options' response. The constructor keeps the options, gives them a fresh response container and
 * strips a trailing slash from the shared service URL; Run checks the configuration, prepares the
 * static proxy through InitService, sets status to SUCCESS and then dispatches on the request
 * type. Two handlers copy the service result into the container and downgrade the status to
 * SYSTEMERROR when the reply signals failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Net;
using System.IO;

using UtilityLib;
using DataLib;
using Remoting.ECSCataloging;
using OptionsLib;

namespace Remoting
{
    internal class ECSCatRemoting : RemotingBase
    {
        static private XmlSerializer m_xmlSerializer = new XmlSerializer(System.Type.GetType("Remoting.ECSCataloging.bibRecordType"));
        public static ClientService m_srv = null;
        protected ECSCatalogingOptions m_ECSCatalogingOptions;

        /// <summary>Constructor</summary>
        internal ECSCatRemoting(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e) : base(settings, worker, e)
        {
            // The settings must be ECSCatalogingOptions with a non-null response, since a new
            // response container is attached here on each construction.
            if (settings != null)
            {
                //store the reference to the passed in ECSCatalogingOptions
                //we will use it while processing.
                m_ECSCatalogingOptions = (ECSCatalogingOptions) settings;
                m_ECSCatalogingOptions.response.ecsCatalogingResponse = new ECSCatalogingResponse();
            }

            //if the configured URL ends with a '/', remove it.
            //See WebLinks.xml element <ECSCatalogingURL>
            if (RemotingMgr.m_sECSCatalogingURL != null && RemotingMgr.m_sECSCatalogingURL.EndsWith("/"))
                RemotingMgr.m_sECSCatalogingURL = RemotingMgr.m_sECSCatalogingURL.TrimEnd(new char[] {'/'});
        }

        /// <summary>
        /// Initializes service
        /// </summary>
        internal static void InitService()
        {
            // Unlike other setups, the URL is assigned without an empty check; Run's guard is what
            // keeps an empty URL from reaching this point.
            if (m_srv == null)
            {
                m_srv = new ClientService();
                m_srv.PreAuthenticate = true;
            }

            m_srv.Url = RemotingMgr.m_sECSCatalogingURL;

            HTTPConnect.SetServiceParameters(m_srv);
        }

		/// <summary>
		/// This is the top level for WebService Session
		/// </summary>
		internal override void Run()
		{
			// Status starts as SYSTEMERROR whenever the options and a response are present.
			if (m_ECSCatalogingOptions != null && m_ECSCatalogingOptions.response != null)
				m_ECSCatalogingOptions.response.status = RemoteResponse.Status.SYSTEMERROR;

			if (m_ECSCatalogingOptions == null || m_ECSCatalogingOptions.response == null ||
				RemotingMgr.m_sECSCatalogingURL == null || RemotingMgr.m_sECSCatalogingURL == "")
			{
				// Only a missing URL shows a message box; missing options or response return
				// silently.
				if (RemotingMgr.m_sECSCatalogingURL == null || RemotingMgr.m_sECSCatalogingURL == "")
					MessageBox.Show("ECS Web Service URL is missing from WebLinks.xml file", "VELTARIX Connexion - ECS Cataloging");
				
				return;
			}
			
			//make the ECS cataloging remoting request
			try
			{
                InitService();

				if(m_srv != null)
				{
                    m_request = (HttpWebRequest)WebRequest.Create(m_srv.Url);
                    m_request.Method = "POST";
                    m_request.Headers.Add("Translate", "f");
                    m_request.ContentType = "application/x-www-form-urlencoded";

					//set the HTTP credentials
					m_srv.Credentials = GetHTTPCredential(m_srv.Url);

					// The timer interval is reused as the proxy timeout, so a long-running request
					// is not cut off by the proxy's default.
					if (m_ECSCatalogingOptions.userTimer != null)
						m_srv.Timeout = m_ECSCatalogingOptions.userTimer.Interval;

                    // Set to SUCCESS before the call; the handlers or the catch downgrade it, and
                    // an unlisted request type leaves it as SUCCESS with no call made.
                    m_ECSCatalogingOptions.response.status = RemoteResponse.Status.SUCCESS;
                    
                    bibRecordListType ecsResponse = null;
                    String ecsReturnRecordsResponse = null;
                    switch (m_ECSCatalogingOptions.eType)
					{
                        case ECSCatalogingOptions.ECSRequestType.eGetByItemIds:
                            ecsResponse = m_srv.GetItemRecords(m_ECSCatalogingOptions.saItemIds);
                            handleIngestResponse(ecsResponse);
                            break;
                        case ECSCatalogingOptions.ECSRequestType.eGetByOrderId:
                            ecsResponse = m_srv.GetOrderRecords(m_ECSCatalogingOptions.sOrderId);
                            handleIngestResponse(ecsResponse);
                            break;
                        case ECSCatalogingOptions.ECSRequestType.eReturnRecords:
                            ecsReturnRecordsResponse = m_srv.UpdateItemRecords(m_ECSCatalogingOptions.returnRecs);
                            handleReturnRecordsResponse(ecsReturnRecordsResponse);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike other requests, no cancellation flag is set here; only the exception
                // message is kept.
                m_ECSCatalogingOptions.response.status = RemoteResponse.Status.SYSTEMERROR;
                m_ECSCatalogingOptions.response.sError = e.Message;
            }
        }
        private void handleIngestResponse(bibRecordListType ecsResponse)
        {
            if (ecsResponse != null)
            {
                // Returned records are stored even when the status text reports a failure.
                m_ECSCatalogingOptions.response.ecsCatalogingResponse.ingestRecordsResponse = ecsResponse.record;
                // Record Sample "status": "1702801 - Availability Error" This message is about some central index error
                if (ecsResponse.status.ToLower() != "success" && ecsResponse.record == null)
                {
                    m_ECSCatalogingOptions.response.sError = ecsResponse.status;
                    m_ECSCatalogingOptions.response.status = RemoteResponse.Status.SYSTEMERROR;
                }
            }
            else
            {
                // A null reply becomes SYSTEMERROR with no error text set.
                m_ECSCatalogingOptions.response.status = RemoteResponse.Status.SYSTEMERROR;
            }
        }
        private void handleReturnRecordsResponse(String sEcsResponse)
        {
            m_ECSCatalogingOptions.response.ecsCatalogingResponse.returnRecordsResponse = sEcsResponse;
            // Any reply other than "success" in any case, including null, is an error, and the raw
            // reply becomes the error message.
            if (sEcsResponse == null || sEcsResponse.ToLower() != "success")
            {
                m_ECSCatalogingOptions.response.sError = sEcsResponse;
                m_ECSCatalogingOptions.response.status = RemoteResponse.Status.SYSTEMERROR;
            }
        }
    }
}
