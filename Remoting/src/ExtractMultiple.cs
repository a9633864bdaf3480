using System;
using System.IO;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;

using UtilityLib;
using Remoting.WebReference;
using DataLib;

using OptionsLib;
using System.Collections.Generic;
using System.ComponentModel;


namespace Remoting
{
    /// <summary>
    /// ExtractMultiple remoting service
    /// </summary>
	internal class ExtractMultiple : RemotingBase
	{		
        private string[] m_scLinks;

        private ProgressUserState m_progressState = new ProgressUserState();
        
		/// <summary>Constructor</summary>
		internal ExtractMultiple(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e) : base(settings, worker, e)
		{

			if (settings != null)
			{
				m_scLinks = settings.scLinks;

				if (m_scLinks != null)
					m_progressState.nTotalLinksNum = m_scLinks.Length;
			}
		}

		/// <summary>
		/// This is the top level for multiple extraction requests
		/// </summary>
		internal override void Run()
		{
			// Status starts as SYSTEMERROR whenever there is a response to hold it; m_scLinks is used
			// unchecked, so null links throw here.
			if (m_settings != null && m_settings.response != null)
				m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;				

			if (m_settings != null && m_settings.response != null &&
				m_scLinks.Length > 0)
			{				
				//reset to 0, because there can be multiple rounds of multi extract
				//on a single Extraction Options
				m_settings.nLinkID = 0;

				//create a place to keep the responses only when
				//we are going to send the first remote request
				m_settings.response.extractionResponse = new ExtractionResponse();

				// Create a link to our proxy object we created above and
				// pass in the number of links to extract
				m_settings.response.extractionResponse.webResponse =
				    new RemoteMetadataResponse[m_scLinks.Length] ;

				//create a place to save the raw redirected and original URLs
				//so we can use it while generating the catalog
				m_settings.response.extractionResponse.asRedirectURL = 
					new string[m_scLinks.Length] ;

				//create a place to save the raw redirected and original URLs
				//so we can use it while generating the catalog
				m_settings.response.extractionResponse.asOriginalURL = 
					new string[m_scLinks.Length] ;

				int   nProgress     = 0;
				bool  bErrors       = false;
				bool  bSuccess      = false;
				bool  bUserCanceled = false;

				//extract each link separately
				for (int i=0; i<m_scLinks.Length && !bUserCanceled; i++)
				{
					string sSource = m_scLinks[i];
					
					// ExtractSingle reads its source from the shared settings, so this has to be
					// set before each child is built.
					m_settings.sSource = sSource;
					m_settings.response.extractionResponse.asOriginalURL[i] = sSource;
					
					//create a new ExtractSingle object for each file we need to handle
					ExtractSingle es = new ExtractSingle(m_settings, m_worker, m_e);
					
					es.Run();

					
					// Each child overwrites the shared status, so it is read right after every run
					// to count successes and failures.
					if (m_settings.response.status != RemoteResponse.Status.SUCCESS)
					{
						//atleast one errors
						bErrors = true;
					}
					else
					{
					    //indicate atleast one success
						bSuccess = true;	
					}
					
					if (m_worker != null)
					{
						//check to see if the user has uested to cancel the op
						if (m_e != null && m_worker.CancellationPending)
						{
							m_e.Cancel     = true;
						    bUserCanceled  = true;
						}					
							
						//report link level progress
						m_progressState.sMessage = sSource;

                        // nLinkID moves forward only inside the worker block; without a worker
                        // every link writes into slot 0.
                        m_progressState.nCurrentLinkNum = ++m_settings.nLinkID;

                        m_worker.ReportProgress(nProgress++, m_progressState);
					}
				} //completed all links


                // All succeeded leaves SUCCESS, a mix gives PARTIALRESPONSE, and all failed leaves
                // the last child's failure status.
                if (bSuccess)
                {
                    // return PartialSuccess if a-single-file-failed-to-extract-but-others-succeeded
                    if (bErrors)
                    {
                        m_settings.response.status = RemoteResponse.Status.PARTIALRESPONSE;
                    }
                }
			}
		}

		/// <summary>
		/// Returns the links to extract based on the URL passed into the constructor 
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.IO.Path.GetExtension(System.String)")]
		internal string[] ObtainLinks()
		{
			string[] links = null;
			
			// Sources of four characters or fewer are skipped and null is returned.
			if (m_sSource != null && m_sSource.Length > 4)
			{
				//get file content
				string content = null;
				
				if (Utility.IsHtmlFile(m_sSource) || Utility.IsURL(m_sSource))
				{
					//get server response
					byte[] bytes = GetResourceBytes(m_sSource);

					if(bytes != null)
					{
						content = Encoding.UTF8.GetString(bytes);
					}
				}

				if (content != null)
				{
					//save the top level source
					string sHomePage = RemotingMgr.TopSource;
					
					//peel off any file component in order to recursively access
					//all the links on this homepage
					if (Utility.IsHtmlFile(sHomePage))
					{
						int nLastOccurence = sHomePage.LastIndexOf('/');
						if (nLastOccurence > 0)
						{
							sHomePage = sHomePage.Substring(0, nLastOccurence);
						}
					}

					// obtains repeated code blocks without duplicate values using string collection
					StringCollection scLinks1 = ObtainLinksHelper(sHomePage, content, "<a[^>]+href=\"([^\"]+)\"");
					StringCollection scLinks2 = ObtainLinksHelper(sHomePage, content, "<a[^>]+href='([^']+)'");
					// The plus one reserves slot 0 for the top source, so the count is always at
					// least 1 and the check below always holds.
					int nTotalLinks = scLinks1.Count + scLinks2.Count + 1; // plus one for the RemotingMgr.TopSource

					if (nTotalLinks > 0)
					{
						links = new string[nTotalLinks];				
						links[0] = RemotingMgr.TopSource;				
						
						int nStart = 1;
						
						if (scLinks1.Count > 0)
						{
							// The two pattern lists are removed of duplicates separately, so a
							// link written once with double quotes and once with single quotes
							// shows up twice.
							scLinks1.CopyTo(links, nStart);
							nStart += scLinks1.Count;
						}

						if (scLinks2.Count > 0)
						{
							scLinks2.CopyTo(links, nStart);
						}

					}					
				}
			}

			return links;
		}
		
		/// <summary>
		/// Obtains resursive links contained in homepage
		/// </summary>
		private StringCollection ObtainLinksHelper(string sHomePage, string sHTTPSource, string sPattern)
		{
			StringCollection links = new StringCollection();

			if (sHTTPSource != null && sHTTPSource != "" && sPattern != null && sPattern != "")
			{				
				//1. use regex to extract repeated block of code that contains link "<a href ..../>"
				Regex repeated = new Regex(sPattern, RegexOptions.IgnoreCase);
				MatchCollection mc = repeated.Matches(sHTTPSource);

				int nIndex       = 0;
				string sSubsetLink = null;
				string sFileType   = null;

				foreach (Match m in mc)
				{
					try
					{
						//2. further extract single link in the repeated block
						{
							if (m != null)
							{
								//need to TRIM the character '>' otherwise <A HREF= "xxx > does not work.
								sSubsetLink = m.Value.Substring(0, m.Value.Length - 1);

								if (sSubsetLink != null && sSubsetLink.Length > 0)
								{
									//find start of something like 'href="http://'
									nIndex = sSubsetLink.IndexOf("href=",
										StringComparison.OrdinalIgnoreCase);

									//the string ' href' does not exist, our pattern needs to be changed
									//this should not happen for extraction
									if (nIndex > 0)
									{
										//now chop off unnecessary characters such as
										// 'href = "http://'
										sSubsetLink = sSubsetLink.Substring(nIndex + 5 + 1);
                                        
                                        // Mail links, in-page anchors and a bare root link are
                                        // never extracted.
                                        if (sSubsetLink.StartsWith("mailto") || sSubsetLink.StartsWith("#") || sSubsetLink == "/")
                                        {
                                            sSubsetLink = null;
                                        }

                                        if (sSubsetLink != null)
                                        {
                                            // need to compose absolute URL path in case a relative path is found in the web page
                                            if (sSubsetLink.StartsWith("http") == false)
                                            {
                                                //get rid of beginning '/' if any
                                                if (sSubsetLink.StartsWith("/"))
                                                {
                                                    sSubsetLink = sSubsetLink.Substring(1);
                                                }

                                                sSubsetLink = sHomePage + "/" + sSubsetLink;
                                            }

                                            if (!links.Contains(sSubsetLink))
                                            {
                                                // PATCH - get rid of the dangling RETURN LINEFEED chars
                                                if (sSubsetLink.EndsWith(Utility.m_sCRLF))
                                                {
                                                    sSubsetLink = sSubsetLink.Substring(0, sSubsetLink.Length - 2);
                                                }

                                                sFileType = Path.GetExtension(sSubsetLink);
                                                // Path.GetExtension includes the dot, so a length of
                                                // 3 means a two-letter extension such as ".js";
                                                // those links are dropped.
                                                if (sFileType != null && sFileType.Length == 3)
                                                {
                                                    sSubsetLink = null;
                                                }
                                                else
                                                    if (sFileType.Length == 4)  // need an additional check for proper file type
                                                    {
                                                        // Three-letter extensions such as ".pdf" are kept
                                                        // only when the extraction service supports them.
                                                        if (!IsProperFileType(sFileType))
                                                            sSubsetLink = null;
                                                    }

                                                if (sSubsetLink != null)
                                                    links.Add(sSubsetLink);
                                            }
                                        }
									}
								}
							}
						}
					}
					catch
					{
					}
				} // end outter for each loop
			}

			return links;
		}
	}
}
