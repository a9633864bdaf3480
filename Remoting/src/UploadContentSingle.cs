/*
 * Uploads one record's attachment files to a WebDAV server whose root is RemotingMgr.m_sUploadURL.
 * Run first asks Db.WasUploaded whether the set is done, then reuses the returned SIP name or
 * makes a new GUID. VerifyFiles records each file's size and MD5 before the folders "bucket" and
 * "bucket/<SIP>" are created with MKCOL. Each file without a SIP is then PUT under a name made
 * unique by PROPFIND probes, and an XML manifest of all files is PUT into the same folder. The
 * HTTP helpers share m_request, check the background worker's cancellation flag before sending,
 * and record failures in m_settings.response; Run's finally deletes the SIP folder when the status
 * isn't success. m_nTopPercent is each file's share of the progress bar, and UploadFile and
 * UploadBytes advance m_nCurrentPercent.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Collections.Specialized;

using DataLib;
using static DataLib.Db;

using UtilityLib;



namespace Remoting
{
    #region UploadContentSingle Class

    // Upload files to a agreed to records that known in advance.
    class UploadContentSingle : RemotingBase
    {
        #region  Members
        // Define upload back ground worker percentage step for each upload file
        // Example: 100 full, TOP_PERCENT = 20, consider each minor 20

        internal int m_nCurrentPercent = 0;

        /// <summary>
        /// Same object as the settings passed to the constructor, cast to its upload-specific type.
        /// </summary>
        protected UploadOptions m_UploadOptions = null;
        /// <summary>
        /// Reused for every progress report that carries a message.
        /// </summary>
        protected ProgressUserState m_progressState = new ProgressUserState();

        /// <summary>
        /// Name of the XML manifest uploaded next to the files in the SIP folder.
        /// </summary>
        private const string m_sFilesInfoFile = "FileInfoXMLContainer.xml";
        /// <summary>
        /// Percent points one file may add to the progress bar; the constructor shrinks it when
        /// several links are queued.
        /// </summary>
        private int m_nTopPercent = 100;
        /// <summary>
        /// Same array as the options' filesInfo, so the sizes, hashes, aliases and SIPs written
        /// here are visible to the caller.
        /// </summary>
        private UploadContentInfo[] m_FilesInfo = null;
        private MD5 m_MD5 = new MD5CryptoServiceProvider();
        /// <summary>
        /// Name of this upload's folder under "bucket": either the last segment of a previous SIP
        /// or a new GUID.
        /// </summary>
        private string m_sSIP = null;
		private string m_sInstSymbol = null;
		private string m_sVELTARIXNumber = null;
        /// <summary>
        /// The collection fields come from the first file info; Run refuses to start without the
        /// server and alias.
        /// </summary>
        private string m_sServerURL = null;
		private string m_sCollectionAlias = null;
		private string m_sCollectionName = null;

        #endregion


        #region  Constructors

        internal UploadContentSingle(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e): base(settings, worker, e)
        {

			if (settings!=null)
            {
                // The settings must be UploadOptions; any other type makes this cast throw.
                m_UploadOptions = (UploadOptions)settings;
                m_FilesInfo = m_UploadOptions.filesInfo;
				m_sInstSymbol = m_UploadOptions.sInstSymbol;
				m_sVELTARIXNumber = m_UploadOptions.sVELTARIXNumber;
				if ((m_FilesInfo != null) && (m_FilesInfo.Length > 0))
				{
					m_sServerURL = m_FilesInfo[0].sCollectionServer;
					m_sCollectionAlias = m_FilesInfo[0].sCollectionAlias;
					m_sCollectionName = m_FilesInfo[0].sCollection;
				}

                if ((settings.scLinks != null) && (settings.scLinks.Length > 0))
                {
                    // Splits 100 percent among the links plus one. Four links give 100 / 5 = 20
                    // points per file, while 100 or more links give 1.
                    if (settings.scLinks.Length < m_nTopPercent)
                        m_nTopPercent /= (settings.scLinks.Length + 1);
                    else
                        m_nTopPercent = 1;
                }
			}

			// Appends a trailing slash to the shared static upload URL so that names like
			// "bucket/x" can be concatenated directly; the change affects every instance.
			if ((RemotingMgr.m_sUploadURL != null) && !(RemotingMgr.m_sUploadURL.EndsWith("/")))
			    RemotingMgr.m_sUploadURL += "/";
        }

        #endregion

		
        #region  Methods
        // Uploading
        internal override void Run()
        {
            // Without a response or an upload URL the method returns silently, leaving the status
            // untouched.
            if ((m_settings == null) || (m_settings.response == null) || (RemotingMgr.m_sUploadURL == null) || (RemotingMgr.m_sUploadURL == ""))
                return;
				
			// The collection server and alias were taken from the first file info in the
			// constructor.
			if ((m_sServerURL == null) || (m_sServerURL == "") || (m_sCollectionAlias == null) || (m_sCollectionAlias == ""))
            {
                m_settings.response.status = RemoteResponse.Status.CONTENTDMCOLNOTFOUND;
                return;
            }

            // Pessimistic default. Only the manifest step below sets SUCCESS, and the finally
            // removes the SIP folder whenever the status stays otherwise.
            m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
			
			// With a missing record symbol, control number or file list, nothing is sent and the
			// status stays SYSTEMERROR.
			if ((m_UploadOptions != null) && (m_FilesInfo != null) && (m_FilesInfo.Length > 0) && (m_sInstSymbol != null) && (m_sInstSymbol != "") && (m_sVELTARIXNumber != null) && (m_sVELTARIXNumber != ""))
            {
                bool bSuccess = false;

				string sDirName = "bucket";
                try
                {
                    // Verify ("bucket" directory exists and obtain MD5 values and Files size)
                    if (Db.WasUploaded(m_FilesInfo, out m_sSIP))
                    {
                        bSuccess = false;
                    }
                    else
                    {
                        if (m_sSIP != null)
                        {
                            // Keeps only the last path segment of a stored SIP, so "bucket/abc"
                            // becomes "abc"; a string whose only slash is at index 0 is kept
                            // whole.
                            int nPos = m_sSIP.LastIndexOf('/');
                            if (nPos > 0)
                            {
                                m_sSIP = m_sSIP.Substring(nPos + 1);
                            }
                        }
                        else
                        {
                            // New uploads get a GUID as their folder name.
                            m_sSIP = Guid.NewGuid().ToString();                           
                        }

                        // Files are checked locally before any folder exists. sDirName switches to
                        // "bucket/<SIP>" only after "bucket" exists, and the finally uses this to
                        // decide whether there is a SIP folder to delete.
                        if (VerifyFiles() && CreateDataFolder(sDirName))
                        {
                            sDirName += "/" + m_sSIP;
                            bSuccess = CreateDataFolder(sDirName);
                        }                        
                    }
					
					// A cancellation requested during setup stops the file loop before its first
					// file.
					if (m_e != null)
					{
						if (m_worker.CancellationPending)
						{
							m_e.Cancel = true;
							bSuccess = false;
						}
					}

					// The loop stops at the first file that fails or is cancelled, leaving later
					// entries untouched.
					for (int i = 0; (i < m_FilesInfo.Length) && (bSuccess != false); i++)
                    {
						UploadContentInfo info = m_FilesInfo[i];
						if (info != null)
						{
							// Entries that already carry a SIP were uploaded earlier and are
							// skipped, but they still appear in the manifest.
							if ((info.sSIP == null) || (info.sSIP == ""))
							{
								DateTime uploadStartTime = DateTime.Now.ToUniversalTime();
								string sFileName = Path.GetFileName(info.sFilePath);
								
								// Prepend a number to the file name if the file already exists
								int i2 = 0;
								string sTrial = sFileName;
								// Each probe is a PROPFIND. If "scan.tif" exists, the names
								// "scan1.tif", "scan2.tif" and so on are tried until one is free.
								while (ItemExists(sDirName + "/" + sTrial))
								{
									i2++;
									string sNameWithoutExtension = Path.GetFileNameWithoutExtension(sFileName);
									string sExtension = Path.GetExtension(sFileName);
									sTrial = sNameWithoutExtension + i2.ToString() + sExtension;
								}
							
								if (i2 > 0)
									sFileName = sTrial;
								
								// On success the entry records its server file name, its SIP
								// folder path and its UTC start and end times, in the array shared
								// with the caller.
								bSuccess = UploadFile(info.sFilePath, sDirName + "/" + sFileName);
								if (bSuccess)
								{
									info.sUploadFileAlias = sFileName;
									info.sSIP = sDirName;
									info.uploadStartTime = uploadStartTime;
									info.uploadEndTime = DateTime.Now.ToUniversalTime();
								}
								
								if (m_e != null)
								{
									if (m_worker.CancellationPending)
									{
										m_e.Cancel = true;
										bSuccess = false;
									}
								}
							}
						}
					}

                    if (bSuccess)
                    {
						if (m_worker != null)
						{
						    string sMessage = Resources.LoadString(Resources.Type.eMessage, "UploadingSystemInfo");
                            m_progressState.sMessage = sMessage + m_sVELTARIXNumber;
							m_worker.ReportProgress(0, m_progressState);
						}
					
						// The manifest lists every file entry, with the size and MD5 from
						// VerifyFiles and the alias from the upload.
						UploadedFilesInfo uploadInfo = new UploadedFilesInfo();
						uploadInfo.UploadedDate = DateTime.Today.ToShortDateString();
						uploadInfo.TargetFileLocation = sDirName;
						uploadInfo.VELTARIXSymbol = m_sInstSymbol;
						uploadInfo.VELTARIXRecord = m_sVELTARIXNumber;
						uploadInfo.VELTARIXRecordTitle = m_UploadOptions.sRecordTitle;
						uploadInfo.ServerURL = m_FilesInfo[0].sCollectionServer;
					    uploadInfo.CollectionAlias = m_FilesInfo[0].sCollectionAlias;
					    uploadInfo.CollectionName = m_FilesInfo[0].sCollection;
						uploadInfo.UploadedFilesData = new UploadedFilesData[m_FilesInfo.Length];
						
						for (int i = 0; i < m_FilesInfo.Length; i++)
						{
							uploadInfo.UploadedFilesData[i] = new UploadedFilesData();
							uploadInfo.UploadedFilesData[i].OriginalContentPath = m_FilesInfo[i].sFilePath;
							uploadInfo.UploadedFilesData[i].FileName = m_FilesInfo[i].sUploadFileAlias;
							uploadInfo.UploadedFilesData[i].FileSize = m_FilesInfo[i].lFileSize.ToString();
							uploadInfo.UploadedFilesData[i].MD5HashValue = m_FilesInfo[i].MD5;
						}
						

						// GetBuffer returns the whole backing array, which can be longer than the
						// data, so only Length bytes are copied.
						MemoryStream memStream = new MemoryStream();
						XmlSerializer serializer = new XmlSerializer(typeof(UploadedFilesInfo));
						serializer.Serialize(memStream, uploadInfo);
						
						long lLength = memStream.Length;
						if (lLength > 0)
						{
							byte[] bytes = new byte[lLength];
							Array.Copy(memStream.GetBuffer(), bytes, lLength);
							UploadBytes(bytes, sDirName + "/" + m_sFilesInfoFile);
						}
						
						m_settings.response.status = RemoteResponse.Status.SUCCESS;
                    }
										
					// The final 100 percent is reported here only for the single-record service;
					// UploadContentLF reports its own for the local list.
					if ((m_worker != null) && (m_UploadOptions.service == RemotingMgr.Service.UploadRecord))
					    m_worker.ReportProgress(100);
                }
                finally
                {
                    // On any failure the whole SIP folder is deleted; while sDirName is still
                    // "bucket" the SIP folder was never reached and the shared root stays.
                    if ((m_settings.response.status != RemoteResponse.Status.SUCCESS) && (sDirName != "bucket"))
                        DeleteDataFolder(sDirName);
                }
            }
        }

        /// <summary>
        /// Opens each file with exclusive read access and stores its length and MD5 hash in the
        /// shared file info. Returns false if a file is missing or reading throws. Null or empty
        /// paths and zero-length files are skipped without failing, and zero-length files get no
        /// size or hash.
        /// </summary>
        private bool VerifyFiles()
        {
            bool bSuccess = false;

            FileStream fileStream = null;
            try
            {
                if ((m_UploadOptions != null) && (m_FilesInfo != null) && (m_FilesInfo.Length > 0) && (m_UploadOptions.response != null))
                {
                    bool bContinue = true;
                    long lTotalLength = 0;

                    for (int i = 0; (i < m_FilesInfo.Length) && (bContinue != false); i++)
                    {
                        string sFilePath = m_FilesInfo[i].sFilePath;

                        if ((sFilePath != null) && (sFilePath.Length > 0))
                        {
                            if (File.Exists(sFilePath))
                            {
                                using (fileStream = File.Open(sFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                                {
                                    if ((fileStream != null) && (fileStream.Length > 0))
                                    {
                                        if (bContinue)
                                        {
                                            m_FilesInfo[i].lFileSize = fileStream.Length;
                                            m_FilesInfo[i].MD5 = m_MD5.ComputeHash(fileStream);
                                            lTotalLength += fileStream.Length;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The missing path is appended to the resource message, and the
                                // loop stops at this first missing file.
                                m_UploadOptions.response.status = RemoteResponse.Status.FILENOTFOUND;
                                m_UploadOptions.response.sError = Resources.LoadString(Resources.Type.eMessage, m_UploadOptions.response.status.ToString()) + " (" + sFilePath + ")";
                                bContinue = false;
                            }
                        }
                    }

                    if (bContinue)
                    {
                        bSuccess = true;
                    }
                }
            }
            catch (Exception exc)
            {
                if ((m_UploadOptions != null) && (m_UploadOptions.response != null))
                {
                    // I/O errors, such as a file held open by another process, are reported here.
                    m_UploadOptions.response.status = RemoteResponse.Status.ERRORREADINGFILE;
                    m_UploadOptions.response.sError = exc.Message;
                }
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }

            return bSuccess;
        }

        /// <summary>
        /// PUTs an in-memory buffer to the upload URL plus sFileName, with a known Content-Length
        /// and no timeout (-1), advancing the progress bar once per slice.
        /// </summary>
        private bool UploadBytes(byte[] bytes, string sFileName)
        {
            bool bSuccess = false;
			
			if ((bytes == null) || (bytes.Length == 0) || (sFileName == null) || (sFileName == "") || (RemotingMgr.m_sUploadURL == null) || (RemotingMgr.m_sUploadURL == ""))
			    return bSuccess;

            if ((m_worker != null) && (m_worker.CancellationPending))
            {
				if (m_e != null)
					m_e.Cancel = true;
			}
			else
			{
				WebResponse response = null;
				Stream requestStream = null;
				string sDestURI = RemotingMgr.m_sUploadURL + sFileName;
				bool bCancel = false;
				
				try
				{
					m_request = (HttpWebRequest)HttpWebRequest.Create(sDestURI);
					m_request.Method = "PUT";
					m_request.Headers.Add("Translate", "f");

					m_request.Credentials = GetHTTPCredential(sDestURI);
					HTTPConnect.SetRequestParameters(m_request);

					m_request.Timeout = -1;
					m_request.PreAuthenticate = true;
					m_request.ContentLength = bytes.Length;
					
					requestStream = m_request.GetRequestStream();

					if (m_worker != null)
					{
						if ((m_e != null) && (m_worker.CancellationPending))
						{
						    m_e.Cancel = true;
							bCancel = true;
						}
					}

					// The buffer is written in m_nTopPercent equal slices, one progress point
					// each, followed by the remainder. For 1050 bytes and 20 points, 20 slices of
					// 52 bytes end at 1040, then 1050 % 20 = 10 bytes are written at 988 + 52 =
					// 1040.
					int nBytesStep = bytes.Length / m_nTopPercent;
					int nOffSet = 0;
					for (int i = 0; (i < m_nTopPercent) && (!bCancel); i++)
					{
						nOffSet = i * nBytesStep;
						requestStream.Write(bytes, nOffSet, nBytesStep);
					
						// Update background worker with the new percentage complete if needed
						if (m_worker != null)
						{
							if ((m_e != null) && (m_worker.CancellationPending))
							{
								m_e.Cancel = true;
								bCancel = true;
							}
					
							// Update member var
							m_nCurrentPercent++;
									
							m_worker.ReportProgress(m_nCurrentPercent);
						}
					}
				
					if (!bCancel)
					{
					    int nBytesLeft = bytes.Length % m_nTopPercent;
					    if (nBytesLeft > 0)
					        requestStream.Write(bytes, nOffSet + nBytesStep, nBytesLeft);
						
					    // The response is requested only when nothing was cancelled, so a cancel
					    // leaves the request unfinished and the method returns false.
					    response = m_request.GetResponse();
					    bSuccess = true;
					}
				}
				catch (WebException exc)
				{
					if ((m_settings != null) && (m_settings.response != null))
					{
						m_settings.response.sError = exc.Message;
									
						if (exc.Status != WebExceptionStatus.RequestCanceled)
							m_settings.response.status = RemoteResponse.Status.SITENOTACCESSABLE;
						else
							m_settings.response.status = RemoteResponse.Status.CANCELED;
					}
				}
				finally
				{
					if (response != null)
					{
						response.Close();
						if (requestStream != null)
							requestStream.Close();
					}
				}
			}
			
			return bSuccess;
        }

        /// <summary>
        /// Creates one collection with MKCOL; an existing folder, found by a PROPFIND first, counts
        /// as success. Web errors set the error text and SITENOTACCESSABLE or CANCELED. MKCOL needs
        /// the parent to exist, so Run creates "bucket" before "bucket/&lt;SIP&gt;".
        /// </summary>
        private bool CreateDataFolder(string sFolderName)
        {
            bool bSuccess = false;
			if ((sFolderName == null) || (sFolderName == "") || (RemotingMgr.m_sUploadURL == null) || (RemotingMgr.m_sUploadURL == ""))
			    return bSuccess;

		    if (ItemExists(sFolderName))
			{
			    bSuccess = true;
				return bSuccess;
			}

            if ((m_worker != null) && (m_worker.CancellationPending))
            {
				if (m_e != null)
					m_e.Cancel = true;
			}
			else
			{
				WebResponse response = null;
				string sDestURI = RemotingMgr.m_sUploadURL + sFolderName;
				try
				{
					m_request = (HttpWebRequest)HttpWebRequest.Create(sDestURI);
					m_request.Method = "MKCOL";
					m_request.PreAuthenticate = true;
					
					m_request.Credentials = GetHTTPCredential(sDestURI);
					HTTPConnect.SetRequestParameters(m_request);
					
					response = m_request.GetResponse();
					bSuccess = true;
				}
				catch (WebException exc)
				{
					if ((m_settings != null) && (m_settings.response != null))
					{
						m_settings.response.sError = exc.Message;
									
						if (exc.Status != WebExceptionStatus.RequestCanceled)
							m_settings.response.status = RemoteResponse.Status.SITENOTACCESSABLE;
						else
							m_settings.response.status = RemoteResponse.Status.CANCELED;
					}
				}
				finally
				{
					if (response != null)
						response.Close();
				}
			}
			
			return bSuccess;
        }

        /// <summary>
        /// Removes a folder with DELETE; a folder that doesn't exist counts as done. Only a
        /// cancelled request changes the status, so any other failure keeps the status that led Run
        /// to clean up.
        /// </summary>
        private bool DeleteDataFolder(string sFolderName)
        {
            bool bSuccess = false;
            if ((sFolderName == null) || (sFolderName == "") || (RemotingMgr.m_sUploadURL == null) || (RemotingMgr.m_sUploadURL == ""))
                return bSuccess;
				
			if (!ItemExists(sFolderName))
            {
                bSuccess = true;
                return bSuccess;
            }

            if ((m_worker != null) && (m_worker.CancellationPending))
            {
				if (m_e != null)
					m_e.Cancel = true;
			}
			else
			{
				WebResponse response = null;
				string sDestURI = RemotingMgr.m_sUploadURL + sFolderName;
				try
				{
					m_request = (HttpWebRequest)HttpWebRequest.Create(sDestURI);
					m_request.Method = "DELETE";
					m_request.PreAuthenticate = true;
					m_request.Credentials = GetHTTPCredential(sDestURI);
					
					HTTPConnect.SetRequestParameters(m_request);
					
					response = m_request.GetResponse();
					bSuccess = true;
				}
				catch (WebException exc)
				{
					if ((m_settings != null) && (m_settings.response != null))
					{
						if (exc.Status == WebExceptionStatus.RequestCanceled)
							m_settings.response.status = RemoteResponse.Status.CANCELED;
					}
				}
				finally
				{
					if (response != null)
						response.Close();
				}
			}
			
			return bSuccess;
        }

        /// <summary>
        /// Probes an item with a Depth 0 PROPFIND that asks for all properties; any response with a
        /// body stream means the item exists. A WebException, which HttpWebRequest raises for error
        /// statuses such as 404, yields false, and only a cancelled request changes the response
        /// status.
        /// </summary>
        private bool ItemExists(string sItemName)
        {
            bool bSuccess = false;
            if ((sItemName == null) || (sItemName == "") || (RemotingMgr.m_sUploadURL == null) || (RemotingMgr.m_sUploadURL == ""))
                return bSuccess;

            if ((m_worker != null) && (m_worker.CancellationPending))
            {
				if (m_e != null)
					m_e.Cancel = true;
			}
			else
			{
				WebResponse response = null;
				Stream responseStream = null;
				string sDestURI = RemotingMgr.m_sUploadURL + sItemName;
				try
				{
					string sXml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><D:propfind xmlns:D=\"DAV:\"><D:allprop/></D:propfind>";

					m_request = (HttpWebRequest)HttpWebRequest.Create(sDestURI);
					m_request.Credentials = GetHTTPCredential(sDestURI);
					m_request.Method = "PROPFIND";
					m_request.PreAuthenticate = true;
					m_request.Headers.Add("Depth", "0");
					
					HTTPConnect.SetRequestParameters(m_request);

					byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sXml);
					m_request.ContentLength = bytes.Length;
					Stream Stream = m_request.GetRequestStream();
					Stream.Write(bytes, 0, bytes.Length);
					Stream.Close();
					m_request.ContentType = "text/xml";
					
					response = m_request.GetResponse();
					responseStream = response.GetResponseStream();
					
					if (responseStream != null)
						bSuccess = true;
				}
				catch (WebException exc)
				{
					if ((m_settings != null) && (m_settings.response != null))
					{
						if (exc.Status == WebExceptionStatus.RequestCanceled)
							m_settings.response.status = RemoteResponse.Status.CANCELED;
					}
				}
				finally
				{
					if (response != null)
						response.Close();
						
					if (responseStream != null)
						responseStream.Close();
				}
			}
			
			return bSuccess;
        }

        // Method to get all links
        internal string[] ObtainLinks(UploadContentInfo[] uploadInfo)
        {
            string[] retArray = null;
            StringCollection scLinks = new StringCollection();
            if ((uploadInfo != null) && (uploadInfo.Length > 0))
            {
                foreach (UploadContentInfo info in uploadInfo)
                {
                    if (info != null)
                    {
                        if ((info.sFilePath != null) && (info.sFilePath != ""))
                        {
                            if ((info.sSIP == null) || (info.sSIP == ""))
                                scLinks.Add(info.sFilePath);
                        }
                    }
                }

                int nLinksCount = scLinks.Count;
                if (nLinksCount > 0)
                {
                    retArray = new string[nLinksCount];
                    scLinks.CopyTo(retArray, 0);
                }
            }

            return retArray;
        }

        /// <summary>
        /// Streams one local file with PUT in 65534-byte packets, opening it exclusively. Returns
        /// false for a missing or empty file, a cancel or an error.
        /// </summary>
        private bool UploadFile(string sSourceFileName, string sDestFileName)
        {
            bool bSuccess = false;
			
			if ((sSourceFileName == null) || (sSourceFileName == "") || (sDestFileName == null) || (sDestFileName == "") || (RemotingMgr.m_sUploadURL == null) || (RemotingMgr.m_sUploadURL == "") || (!File.Exists(sSourceFileName)))
			    return bSuccess;

            if ((m_worker != null) && (m_worker.CancellationPending))
            {
				if (m_e != null)
					m_e.Cancel = true;
			}
			else
			{	
				WebResponse response = null;
				Stream requestStream = null;
				string sDestURI = RemotingMgr.m_sUploadURL + sDestFileName;
				bool bCancel = false;
				FileStream fileStream = null;

				try
				{
					using (fileStream = File.Open(sSourceFileName, FileMode.Open, FileAccess.Read, FileShare.None))
					{
						if ((fileStream != null) && (fileStream.Length > 0))
						{
							m_request = (HttpWebRequest)HttpWebRequest.Create(sDestURI);
							m_request.Method = "PUT";
							
							m_request.Headers.Add("Translate", "f");
							m_request.ContentType = "application/x-www-form-urlencoded";
							
							m_request.Credentials = GetHTTPCredential(sDestURI);
							HTTPConnect.SetRequestParameters(m_request);
							
							m_request.Timeout = -1;
							m_request.PreAuthenticate = true;
							
							// Files larger than one packet are sent chunked; smaller ones declare
							// their exact length.
							if (fileStream.Length > 65534)
							    m_request.SendChunked = true;
							else
								m_request.ContentLength = fileStream.Length;
							
							requestStream = m_request.GetRequestStream();

							// Define upload back ground worker percentage step for each upload file
							// Example: 100 full, TOP_PERCENT = 20, consider each minor 20
							int nPercentStep = 0;
							int nStepFactor = 1;
							int nBytesRead = 0;
							
							// Divide the file size by 65534 to see how many packets we will need to send
							int nSteps = (int)fileStream.Length / 65534 + 1;

							// Divide our desired % resolusion by the number of packets we will be sending
							// Example: 100 full, TOP_PERCENT = 5, equals a step resolution of 1.xx steps
							int nStepBy = m_nTopPercent / nSteps + 1 ;
							
							// nStepBy collapses to 1 when there are more packets than percent
							// points, and then one point is added every nStepFactor packets. For
							// 10,485,760 bytes and 20 points: nSteps = 160 + 1 = 161, nStepBy = 20
							// / 161 + 1 = 1, and nStepFactor = 161 / 20 = 8.
							if (nStepBy == 1)
								nStepFactor = nSteps / m_nTopPercent;

							// Send each packet (65534 bytes)
							byte[] bytes = new byte[65534];
							int byteCount = 0;
							while ((nBytesRead = fileStream.Read(bytes, 0, 65534)) > 0 && !bCancel)
                            {
								requestStream.Write(bytes, 0, nBytesRead);
								requestStream.Flush();

								// Update background worker with the new percentage complete if needed
								if (m_worker != null)
								{
									if ((m_e != null) && (m_worker.CancellationPending))
									{
										m_e.Cancel = true;
										bCancel = true;
									}

									// byteCount counts packets, not bytes. nPercentStep limits
									// this file's progress to about m_nTopPercent, though the last
									// step of nStepBy can pass it, as 0, 11, 22 does for 20
									// points.
									if ((nPercentStep < m_nTopPercent) && (byteCount >= nStepFactor))
									{
										byteCount = 0;
										nPercentStep += nStepBy;
										m_nCurrentPercent += nStepBy;
										m_worker.ReportProgress(m_nCurrentPercent);
									}
								}
								byteCount++;
							}
						
							// Close the stream if uploaded succeefully
							if (!bCancel)
							{
								// Closing the request stream finishes the body before the response
								// is read; setting it to null keeps the finally from closing it
								// again.
								requestStream.Close();
								requestStream = null;
								response = (HttpWebResponse)m_request.GetResponse();
								bSuccess = true;
							}
						}
                    }
                }
				catch (WebException exc)
                {
                    if ((m_settings != null) && (m_settings.response != null))
                    {
                        m_settings.response.sError = exc.Message;
                        if (exc.Status != WebExceptionStatus.RequestCanceled)
						    m_settings.response.status = RemoteResponse.Status.SITENOTACCESSABLE;
						else
							m_settings.response.status = RemoteResponse.Status.CANCELED;
                    }
                }
                catch (Exception exc)
		        {
				    // Non-web errors, such as a file that can't be opened for exclusive reading,
				    // are reported as ERRORREADINGFILE.
				    m_settings.response.status = RemoteResponse.Status.ERRORREADINGFILE;
				    m_settings.response.sError = exc.Message;
		        }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                        if (requestStream != null)
                            requestStream.Close();
                    }
					if (fileStream != null)
						fileStream.Close();
                }
			}
			
            return bSuccess;
        }

        #endregion
    }
    #endregion
}
