using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using UtilityLib;
using DataLib;

using OptionsLib;
using System.ComponentModel;

namespace Remoting
{
	/// <summary>
	/// Gets a list of the collections that the user has permission to access in CONTENTdm.
	/// The program obtains the list of collections by making an HTTP request
	/// to the getAuthoCollections.php script, which returns an XML response.
	/// </summary>
	class CONTENTdm : RemotingBase
    {
        /// <summary>
        /// The leading slash lets this be joined to the base URL once any trailing slash has been
        /// trimmed from that URL.
        /// </summary>
        private const string m_sMethodName = "/getAuthoCollections.php";

        /// <summary> Encryption utility </summary>
        private Encrypt m_encrypter = new Encrypt();

        /// <summary>Constructor</summary>
        public CONTENTdm(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e) : base(settings, worker, e)
        {
        }
        
		/// <summary>
		/// This is the top level method for the CONTENTdm get collection list
		/// request.
		/// The 'getAuthoCollections.php' script is used to get the list of collections.
		/// It accepts the encrypted user name and password as parameters.
		/// </summary>
		override internal void Run()
		{
			// Nothing is changed when settings, the response or the configured URL is missing, so
			// the caller's status keeps whatever value it had before.
			if (m_settings == null ||
			    m_settings.response == null ||
			    RemotingMgr.m_sCONTENTdmURL == null ||
			    RemotingMgr.m_sCONTENTdmURL == "")
            {
				return;
			}

			// Starts as SYSTEMERROR and becomes SUCCESS only when at least one Collection element
			// comes back, so a reply with no collections still reads as a failure.
			m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;

			//if URL ends with "/" then trim the "/" off the end of the URL.
			if (RemotingMgr.m_sCONTENTdmURL.EndsWith("/"))
				RemotingMgr.m_sCONTENTdmURL = RemotingMgr.m_sCONTENTdmURL.TrimEnd(new char[] {'/'});


			//form the source
			m_sSource = RemotingMgr.m_sCONTENTdmURL + m_sMethodName + 
				"?username=" + m_encrypter.enCryptStr(m_settings.sUserID) +
				"&password=" + m_encrypter.enCryptStr(m_settings.sPassword);


            //Send the CONTENTdm remoting request
            try
            {
                byte[] bytes = GetResourceBytes(m_sSource);

                if(bytes != null)
                {
                    string sXMLOutput = Encoding.UTF8.GetString(bytes);

                    // Initialize XmlDocument
                    XmlDataDocument xmldoc = new XmlDataDocument();
                    // Malformed XML throws here and ends in the catch block, which sets
                    // SYSTEMERROR and keeps the parser message as the error.
                    xmldoc.LoadXml(sXMLOutput);

                    //if the response does not have anything, create
                    //a Contentdm Response for it and initialize it.
                    if (m_settings.response.CONTENTdmResponse == null)
                    {
						m_settings.response.CONTENTdmResponse = new CONTENTdmCollections();
						
						if (m_worker != null)
							m_worker.ReportProgress(50);
                    }

					// Get CONTENTdm server URL
					XmlNodeList nList = xmldoc.GetElementsByTagName("ServerURL");
					// ServerURL is taken only when exactly one element is found; with none or
					// several, any earlier value stays.
					if (nList != null && nList.Count == 1 && nList[0] != null) 
					{
						m_settings.response.CONTENTdmResponse.sServerURL = nList[0].InnerText;
					}
					
					// Use the XmlNodeList method to get elements from the document
					nList = xmldoc.GetElementsByTagName("Collection");				
                    if (nList != null && nList.Count > 0) 
                    {
						m_settings.response.status = RemoteResponse.Status.SUCCESS;

						// One slot per Collection element, including elements with no children, so
						// an entry can be left with null alias and name.
						m_settings.response.CONTENTdmResponse.collections = new CONTENTdmCollections.Collection[nList.Count];	

						//iterate any collection nodes found.
                        for (int i = 0; i < nList.Count; i++)
						{	
							m_settings.response.CONTENTdmResponse.collections[i] = new CONTENTdmCollections.Collection();
							
							//do not add collection unless it has some child nodes								
							if (nList[i].HasChildNodes)
							{
								//traverse to the child collection Alias node.
								XmlNode node = nList[i].FirstChild;

								if (node != null)
								{
									// Alias and name are read by position, first child then its
									// next sibling, not by element name, so the server's child
									// order matters.
									m_settings.response.CONTENTdmResponse.collections[i].sAlias = node.InnerText;									
									
									//traverse similarly to the child collection Name node.
									node = node.NextSibling;
									
									if (node != null) 
									{
										m_settings.response.CONTENTdmResponse.collections[i].sName = node.InnerText;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				//log that something went wrong while getting CONTENTdm response
				if (m_settings != null && m_settings.response != null)
				{					
					m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
					m_settings.response.sError = e.Message;

					// The cancel flag is raised only when the worker has asked to cancel, so a
					// plain failure is never reported as a cancellation.
					if (m_worker != null && m_worker.CancellationPending && m_e != null)
						m_e.Cancel = true;
				}
			}
		}
    }
}
