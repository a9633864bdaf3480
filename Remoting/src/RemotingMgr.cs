/*
 * Lets a host form run remote upload, extraction and catalog-style services, keeping service URLs,
 * user agent, completion callback and the running ProgressDlg in static fields that the dialog and
 * service classes read. StartService prepares the options for the chosen service, fetching
 * supported types, formats or link lists first, and then shows a ProgressDlg, runs it silently, or
 * runs the service object directly on the calling thread. Only one dialog-driven run may be
 * active: m_dlg is non-null while it lasts and the dialog clears it on completion or disposal.
 * Abort cancels that run and returns its options.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using UtilityLib;
using Remoting.WebReference;

namespace Remoting
{
	/// <summary>
	/// Most state is static, so every instance shares it; constructing another RemotingMgr replaces
	/// the parent, application name, URLs and callback for all of them.
	/// </summary>
	public class RemotingMgr
	{
		internal static string m_sAppName = null;
		internal static System.Windows.Forms.Form m_Parent = null;
		/// <summary>
		/// Non-null while a dialog-driven run is active; StartService refuses new requests until it
		/// is cleared.
		/// </summary>
		internal static ProgressDlg m_dlg = null;
		internal const int m_sExtractionFileSizeLimit = 500000;

		internal static string m_sUserAgent = null;

		internal static string m_sUploadURL = null;
		internal static string m_sExtractURL = null;
		internal static string m_sCrosswalkURL = null;
		internal static string m_sCONTENTdmURL = null;
        internal static string m_sECSCatalogingURL = null;

		/// <summary>
		/// Invoked by ProgressDlg when a run completes and by StartService when a silent request is
		/// refused.
		/// </summary>
		internal static RemoteRequestCompleteEventReceiver m_FireRemoteRequestCompleteEvent = null;
		/// <summary>
		/// When true the dialog is shown modeless and m_dlg stays set; when false it is shown
		/// modally and m_dlg is cleared after ShowDialog returns.
		/// </summary>
		internal static bool m_bRunAsynchronous;

		private static string m_sTopSource = null;
		/// <summary>
		/// Kept per instance and set only by the constructor; ResetServiceDirectory leaves them as
		/// they are.
		/// </summary>
		private string m_sUserID = null;
		private string m_sPassword = null;

		#region Constructor
		/// <summary>
		/// A null directory leaves the URLs at their current static values, which may come from an
		/// earlier instance.
		/// </summary>
		public RemotingMgr(System.Windows.Forms.Form parent, string sAppName, ServicesDirectory directory, RemoteRequestCompleteEventReceiver serviceCompleteEvent)
        {
            m_Parent = parent;
            m_sAppName = sAppName;
            
			if (directory != null)
			{
                m_sUserID = directory.sUserID;
                m_sPassword = directory.sPassword;
                m_sUploadURL = directory.sUploadServiceURL;
                m_sExtractURL = directory.sExtractionServiceURL;
                m_sCONTENTdmURL = directory.sCONTENTdmServiceURL;
                m_sCrosswalkURL= directory.sCrosswalkServiceURL;
                m_sECSCatalogingURL = directory.sECSCatalogingServiceURL;
            }

			m_FireRemoteRequestCompleteEvent = serviceCompleteEvent;
			// Application.ProductName and ProductVersion come from the entry assembly's
			// attributes.
			m_sUserAgent = Application.ProductName + " Client " + Application.ProductVersion;
		}

		/// <summary>
		/// Only the service URLs change; the user ID and password set in the constructor stay as
		/// they were. A URL the directory leaves null keeps its current value (the ECS options
		/// dialog passes only the ECS URL).
		/// </summary>
		public void ResetServiceDirectory(ServicesDirectory directory)
		{
			if (directory != null)
			{
				m_sUploadURL = directory.sUploadServiceURL ?? m_sUploadURL;
				m_sExtractURL = directory.sExtractionServiceURL ?? m_sExtractURL;
				m_sCrosswalkURL = directory.sCrosswalkServiceURL ?? m_sCrosswalkURL;
				m_sCONTENTdmURL = directory.sCONTENTdmServiceURL ?? m_sCONTENTdmURL;
                m_sECSCatalogingURL = directory.sECSCatalogingServiceURL ?? m_sECSCatalogingURL;
            }
		}
		#endregion Constructor

		#region Public methods
		/// <summary>
		/// Returns true when a dialog is shown or started silently, when a synchronous service ends
		/// with SUCCESS, or when a silent request is refused and the callback fires; false on null
		/// options, failed preparation or an exception.
		/// </summary>
		public bool StartService(Service service, RemotingOptions options)
		{
			bool success = false;

			if (options == null) return success;

			try
			{
				bool bShowUploadDlg = true;

				// TopSource is updated before the running-dialog check, so it changes even when
				// the request is refused below.
				TopSource = options.sSource;

				if (m_dlg == null)
				{
					// Each accepted request gets a fresh response, which the dialog later passes
					// to the callback.
					options.response = new RemoteResponse();
					options.response.service = service;
					options.service = service;
					switch (service)
					{
						case Service.ExtractSingle:
						{
								// The supported types are stored statically on ExtractSingle; null
								// means the query failed, reported as SERVICEDOWN and no dialog.
								ExtractSingle.m_ExtractionFileTypes =
									ExtractionSupportedResourceTypes(options);
								if (ExtractSingle.m_ExtractionFileTypes == null)
								{
									bShowUploadDlg = false;
									options.response.status = RemoteResponse.Status.SERVICEDOWN;
								}
							}
							break;
						case Service.ExtractMultiple:
						{
								ExtractSingle.m_ExtractionFileTypes =
									ExtractionSupportedResourceTypes(options);
								ExtractionOptions extractionSettings = (ExtractionOptions)options;
								// Links are fetched only when nMaxLinks is positive; otherwise
								// scLinks keeps whatever the caller supplied, and null there means
								// no dialog.
								if (extractionSettings.nMaxLinks > 0)
								{
									ExtractMultiple extractLinks = new ExtractMultiple(extractionSettings, null, null);
									extractionSettings.scLinks = extractLinks.ObtainLinks();
								}
								if (ExtractSingle.m_ExtractionFileTypes == null ||
									(extractionSettings.scLinks == null)
									)
								{
									bShowUploadDlg = false;
									if (ExtractSingle.m_ExtractionFileTypes == null)
										options.response.status = RemoteResponse.Status.SERVICEDOWN;
								}
							}
							break;
						case Service.UploadRecord:
							UploadOptions uploadSettings = (UploadOptions)options;
							// A record upload needs sInstSymbol, the record number and at least
							// one entry in filesInfo; otherwise no dialog opens and the status is
							// left unchanged.
							if (uploadSettings.sInstSymbol != null &&
								uploadSettings.sVELTARIXNumber != null &&
								uploadSettings.filesInfo != null &&
								uploadSettings.filesInfo.Length > 0)
							{
								// sSource becomes a resource prefix plus the record number, but
								// TopSource was already taken from the previous sSource.
								uploadSettings.sSource = Resources.LoadString(Resources.Type.eMessage, "VELTARIXRecord") + uploadSettings.sVELTARIXNumber;
								UploadContentSingle	uploader = new UploadContentSingle(uploadSettings, null, null);
								uploadSettings.scLinks = uploader.ObtainLinks(uploadSettings.filesInfo);
								if (uploadSettings.scLinks == null)
									bShowUploadDlg = false;
							}
							else
							{
								bShowUploadDlg = false;
							}
							break;
						case Service.UploadLocalList:
							uploadSettings = (UploadOptions)options;             
							if (uploadSettings.sSource != null && uploadSettings.sSource.Length > 0)
							{
								UploadContentLF uploader = new UploadContentLF(uploadSettings, null, null);
								uploadSettings.scLinks = uploader.ObtainLinks(uploadSettings.sSource, false);
								if (uploadSettings.scLinks==null)
									bShowUploadDlg = false; 
							}
							else
							{
								bShowUploadDlg = false;
							}
						break;
						case Service.UploadBatch:
							uploadSettings = (UploadOptions)options;             
							// Batch mode needs at least one file in scFilesToProcess.
							if (uploadSettings.scFilesToProcess != null && uploadSettings.scFilesToProcess.Count > 0)
							{
								uploadSettings.bBatch = true;
								StringCollection linksCollection = new StringCollection();                   
                                UploadContentLF	uploader = new UploadContentLF(uploadSettings, null, null);
								string sLocalFile = Resources.LoadString(Resources.Type.eMessage, "LocalFile");

                                foreach ( string sFile in uploadSettings.scFilesToProcess)
								{
									// Each file with links adds a header entry (LocalFile caption,
									// space, file path) and then its links; a file whose
									// ObtainLinks returns null adds nothing. E.g. files a and b,
									// only b with links x and y, give {"LocalFile b", x, y}.
									string[] scLinks = uploader.ObtainLinks(sFile, true);
									if (scLinks != null )
									{
										linksCollection.Add(sLocalFile + " " + sFile);
										linksCollection.AddRange(scLinks);
									}
								}
                             
								int nColelctionCount = linksCollection.Count;
								if (nColelctionCount > 0)
								{
									uploadSettings.scLinks = new string[nColelctionCount];
									linksCollection.CopyTo (uploadSettings.scLinks, 0);
								}
								else
								{
									bShowUploadDlg = false;
								}
						 }
						 else
						 {
							 bShowUploadDlg = false;
						 }
						 break;
						case Service.CrosswalkSingle:
							CrosswalkSingle.m_crosswalkSupportedFormats = CrosswalkSupportedConfig(options);
							if (CrosswalkSingle.m_crosswalkSupportedFormats == null)
							{
								bShowUploadDlg = false;
								options.response.status = RemoteResponse.Status.SERVICEDOWN;
							}
							// Crosswalk never uses the dialog; it runs on the calling thread and
							// success follows options.Status.
							bShowUploadDlg = false;// run synchronously

							CrosswalkSingle crosswalk = new CrosswalkSingle(options, null, null);
							crosswalk.Run();
							if (options.Status== RemoteResponse.Status.SUCCESS)
								success = true;
							break;
					   case  Service.CONTENTdm:
							// Runs on the calling thread like crosswalk; only a SUCCESS status
							// counts as success.
							bShowUploadDlg = false;// run synchronously
							CONTENTdm cDM = new CONTENTdm(options, null, null);
							cDM.Run();
							if (options.Status== RemoteResponse.Status.SUCCESS)
								success = true;
							break;
                    #region Service.ECSCataloging
                        case Service.ECSCataloging:

                            bShowUploadDlg = false; // run synchronously
                            // The options must be ECSCatalogingOptions, or the cast throws and the
                            // catch reports it.
                            ECSCatRemoting catalog = new ECSCatRemoting((ECSCatalogingOptions)options, null, null);
                            catalog.Run();
                            if (options.Status == RemoteResponse.Status.SUCCESS)
                                success = true;
                            break;
                            #endregion Service.ECSCataloging
                           
                    }

					if (bShowUploadDlg)
					{
						m_dlg = new ProgressDlg(service, options);

						if (!options.bSilent)
						{
							if (m_bRunAsynchronous)
								m_dlg.Show(m_Parent);
							else
							{
								// ShowDialog blocks until the form closes, through the completion
								// handler or the user.
								m_dlg.ShowDialog(m_Parent);
								m_dlg = null;
							}

							success = true;
						}
						else
						{
							// RunSilent returns at once; m_dlg stays set until the completion
							// handler clears it.
							m_dlg.RunSilent();
							success = true;
						}
					}
					else
					{
						// A message box appears only for non-silent requests whose status is
						// neither SUCCESS nor UNDEFINED, e.g. SERVICEDOWN after a failed
						// extraction query.
						if (!options.bSilent && options != null && options.response != null && options.response.status != RemoteResponse.Status.SUCCESS && options.response.status != RemoteResponse.Status.UNDEFINED)
						{
							// add this in case the caller want to display remoting error message
							string sText = options.response.sError;
							if(sText==null || sText=="")
								sText = Resources.LoadString(Resources.Type.eMessage, options.response.status.ToString());

							MessageBox.Show(m_Parent, sText, m_sAppName);
						}
					}
				}
				else
				{
					//serious error, if this was silent, return service complete event
					if (!options.bSilent)
					{
						// A non-silent request made during a run restores the running dialog if
						// visible rather than starting another, and returns false.
						if (m_dlg.Visible)
							m_dlg.WindowState = FormWindowState.Normal;
					}
					else if (m_FireRemoteRequestCompleteEvent != null)
					{
						// A silent request made during a run is answered through the callback with
						// an AnotherServiceRunning error.
						RemoteRequestCompleteEventArgs response = new RemoteRequestCompleteEventArgs();
						response.response = new RemoteResponse();
						response.response.service = service;
						response.response.sError = Resources.LoadString(Resources.Type.eMessage, "AnotherServiceRunning");
						m_FireRemoteRequestCompleteEvent(this, response);
						success = true;
					}
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, m_Parent, m_sAppName, null);
			}

			return success;
		}

		/// <summary>
		/// Returns the running dialog's options, including any link list narrowed by Start, or null
		/// when nothing runs; m_dlg is cleared immediately.
		/// </summary>
		public RemotingOptions Abort()
		{
			RemotingOptions retOptions=null;
			if (m_dlg != null)
			{
				retOptions=m_dlg.Options;
				m_dlg.Abort();
				m_dlg = null;
			}
			return retOptions;
		}
		#endregion Public methods

		#region Extraction

		/// <summary>
		/// Uses a throwaway ExtractSingle with no worker; StartService treats a null result as the
		/// service being down.
		/// </summary>
		public RemoteSupportedResourceType[] ExtractionSupportedResourceTypes(RemotingOptions options)
		{
			ExtractSingle extractor = new ExtractSingle(options, null, null);
			return extractor.SupportedResourceTypes(options);
		}
        #endregion Extraction

        #region Crosswalk
        /// <summary>
        /// Uses a throwaway CrosswalkSingle with no worker; StartService treats a null result as
        /// the service being down.
        /// </summary>
        public CrosswalkSupportedFormats CrosswalkSupportedConfig (RemotingOptions options)
		{
			CrosswalkSingle crosswalk = new CrosswalkSingle(options, null, null);
			return crosswalk.CrosswalkSupportedConfig(options);
		}
		#endregion Crosswalk

		/// <summary>
		/// Null or empty values are ignored and the previous source kept. For HTML files and URLs
		/// one trailing slash is removed, so a value ending in "dir/" is stored ending in "dir".
		/// </summary>
		internal static string TopSource
		{
			set
			{
				if (value != null && value != "")
				{
					if (Utility.IsHtmlFile(value) || Utility.IsURL(value))
					{
						if (value.EndsWith("/"))
							value = value.Substring(0, value.Length - 1);
					}
					
					m_sTopSource=value;
				}
			}
			get
			{
				return m_sTopSource;
			}
		}
        #region Service
        /// <summary>
        /// ProgressDlg handles the five extraction and upload members; the last three run
        /// synchronously inside StartService.
        /// </summary>
        public enum Service
        {
            ExtractSingle,
            ExtractMultiple,
            UploadRecord,
            UploadLocalList,
            UploadBatch,
            CrosswalkSingle,
            CONTENTdm,
            ECSCataloging
        }
        #endregion Service

        #region ServicesDirectory
        /// <summary>
        /// The constructor copies every field, nulls included; ResetServiceDirectory skips null URL
        /// fields and ignores the user ID and password.
        /// </summary>
        public class ServicesDirectory
        {
            public string sUserID;
            public string sPassword;
            public string sUploadServiceURL;
            public string sExtractionServiceURL;
            public string sCrosswalkServiceURL;
            public string sCONTENTdmServiceURL;
            public string sECSCatalogingServiceURL;
        }
        #endregion ServicesDirectory
    }
}
