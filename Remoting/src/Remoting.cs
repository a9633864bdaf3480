using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.Net;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Text;

using UtilityLib;
using OptionsLib;
using DataLib;
using Remoting.WebReference;
using Remoting.crosswalk;
using Remoting.ECSCataloging;

namespace Remoting
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://digitalarchive.veltarix.org/namespaces/fileinfo/", IsNullable=false)]

	public class UploadedFilesData {	
		private string originalContentPathField;		
		private string fileNameField;		
		private string qualifiedFileNameField;		
		private string fileSizeField;		
		private byte[] mD5HashValueField;		
		public string OriginalContentPath {
			get {
				return this.originalContentPathField;
			}
			set {
				this.originalContentPathField = value;
			}
		}
		
		public string FileName {
			get {
				return this.fileNameField;
			}
			set {
				this.fileNameField = value;
			}
		}
		
		public string QualifiedFileName {
			get {
				return this.qualifiedFileNameField;
			}
			set {
				this.qualifiedFileNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string FileSize {
			get {
				return this.fileSizeField;
			}
			set {
				this.fileSizeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] MD5HashValue {
			get {
				return this.mD5HashValueField;
			}
			set {
				this.mD5HashValueField = value;
			}
		}
	}

    #region Class RemoteRequestCompleteEventArgs declaration
    public class RemoteRequestCompleteEventArgs : EventArgs
    {
        #region Data objects
        internal RemoteResponse response;
        #endregion

        #region Event handlers
        /// <summary>
        /// Constructor
        /// </summary>
        public RemoteRequestCompleteEventArgs()
        {
        }

        /// <summary>
        /// response property
        /// </summary>
        public RemoteResponse Response
        {
            get {return response;}         
        }
        #endregion
    }
    #endregion

    #region Class RemoteResponse declaration
    public class RemoteResponse
    {
        #region Data objects
        public enum Status
        {
            UNDEFINED = -1,
            SUCCESS,
            SYSTEMERROR,
            PARTIALRESPONSE,
            CANCELED,
            FILENOTFOUND,
            FILESIZESTOOBIG,
            TOTALFILESIZESTOOBIG,
            ERRORREADINGFILE,
            SITENOTACCESSABLE,
            LOCKERROR,
            LOCALFILEERROR,
            NOTAUTHORIZED,          
            SERVICEDOWN,
            CONTENTDMCOLNOTFOUND,
            NOHITS
        }

        public RemotingMgr.Service service;
        public Status status = Status.UNDEFINED;
        public string sError;
        public ExtractionResponse extractionResponse;
        public UploadResponse uploadResponse;
        public CrosswalkResponse crosswalkResponse;
        public CONTENTdmCollections CONTENTdmResponse;
        public ECSCatalogingResponse ecsCatalogingResponse;
        #endregion

    }
    #endregion

    #region Class ExtractionResponse declaration
    public class ExtractionResponse
    {
        #region Data objects
        public RemoteMetadataResponse[] webResponse;
        public string[] asOriginalURL;
        public string[] asRedirectURL;
        #endregion

    }
    #endregion

    #region Class UploadResponse declaration
    public class UploadResponse
    {
        #region Data objects
        public string sMenuAction;
        public object actionObj;
        public int nTimeoutMinutes;
        public ArrayList uploadErrors = new ArrayList();
        #endregion

    }
    #endregion

    #region Class ProgressUserState declaration
    /// <summary>
    /// Defines the ProgressUserState class declaration.
    /// </summary>
    internal class ProgressUserState
    {
        #region Data objects
        internal string sMessage;
        internal int nTotalLinksNum;
        internal int nCurrentLinkNum;
        #endregion
    }
    #endregion

    #region Class CrosswalkSupportedFormats definition
    public class CrosswalkSupportedFormats
    {
        #region Data Objects
        public RemoteRecordFormat[] sourceFormats;
        public RemoteRecordFormat[] targetFormats = new RemoteRecordFormat[1];
        #endregion

        #region Public methods
        public bool isInitialized()
        {
            return (sourceFormats != null && targetFormats != null);
        }
        #endregion
    }
    #endregion

    #region Class CrosswalkResponse declaration
    public class CrosswalkResponse
    {
        #region Data objects
        public OptionsLib.Options.OutputFormat targetFormat;
        public object[] records;
        public RemoteCrosswalkResponseRecord [] list;
        #endregion
    }
    #endregion

    #region Class CONTENTdmCollections declaration
    public class CONTENTdmCollections
    {
        // inner class
        public class Collection
        {
            public string sAlias;
            public string sName;
        }
        #region Data objects
        public string sServerURL;
        public Collection[] collections;
        #endregion
    }
    #endregion

    #region Class ECSCatalogingResponse Declaration
    public class ECSCatalogingResponse
    {
        public bibRecordType[] ingestRecordsResponse;
        public string returnRecordsResponse;
    }
    #endregion

    /// <summary>
    /// An abstract class providing base functionality for remoting commands.
    /// </summary>
    internal abstract class RemotingBase
    {
        #region Data objects
        protected CredentialCache m_credential;
        protected BackgroundWorker m_worker;
        protected DoWorkEventArgs m_e;
        protected HttpWebRequest m_request;
        protected RemotingOptions m_settings;
        protected string m_sSource;
        protected bool m_bIsRedirected = false;
        protected string m_sRedirectURL;
        internal const int m_nKbSizeConst = 1024;
        #endregion

        #region Public methods
        /// <summary>
        /// Defines the Run method declaration.
        /// </summary>
        internal abstract void Run();

        /// <summary>
        /// Defines the constructor.
        /// </summary>
        internal RemotingBase(RemotingOptions settings,
            BackgroundWorker worker, DoWorkEventArgs e)
        {
            m_settings = settings;
            m_worker = worker;
            m_e = e;

            if (settings != null)
            {
                m_sSource = settings.sSource;
                if (m_sSource != null)
                    m_sSource = m_sSource.Trim(); 
            }
        }

        /// <summary>
        /// Defines the Abort method declaration.
        /// </summary>
        internal void Abort()
        {
            if (m_request != null)
            {
                m_request.Abort();
                m_request = null;
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Given a remote URL or a local file path, retrieves the content,
        /// and returns an array of bytes (so we can operate on the content
        /// stream).
        /// </summary>
        protected byte[] GetResourceBytes(string sResource)
        {
            if (sResource == null || sResource == "" || m_settings == null)
                return null;

            Cursor.Current = Cursors.WaitCursor;

            byte[] bytes = null;

            if (Utility.IsURL(m_sSource))
            {
                bytes = GetRemoteBytes(sResource);

                // if response to the remote source was a redirect
                // and the settings say we should ignore the redirect
                // we ignore the response (set the bytes to null)
                if (bytes != null && m_bIsRedirected && m_settings.redirectChoice
                    == RemotingOptions.RedirectChoice.Ignore)
                {
                    bytes = null;

                    // allow the response status to be reflected in the statistics tab
                    if (m_settings.response != null)
                        m_settings.response.status = RemoteResponse.Status.SITENOTACCESSABLE;
                }
            }
            else
            {
                bytes = GetFileBytes(sResource);
            }
            Cursor.Current = Cursors.Default;

            return bytes;
        }

        /// <summary>
        /// Downloads content from a remote resource.
        /// </summary>
        private byte[] GetRemoteBytes(string sURL)
        {
            byte[] bytes = null;
            m_sRedirectURL = null;

            if (sURL == null || sURL == "" || m_settings == null)
                return bytes;

            if (m_worker != null && m_worker.CancellationPending)
            {
                if (m_e != null)
                    m_e.Cancel = true;

                return bytes;
            }

            HttpWebResponse response = null;
            BinaryReader reader = null;

            try
            {
                // remove trailing "/"
                if (sURL.EndsWith("/"))
                {
                    sURL = sURL.Substring(0, sURL.Length - 1);
                }

                m_request = (HttpWebRequest)WebRequest.Create(sURL);
                HTTPConnect.SetRequestParameters(m_request);

                if (m_settings.redirectChoice == RemotingOptions.RedirectChoice.Follow)
                    m_request.AllowAutoRedirect = true;
                else
                    m_request.AllowAutoRedirect = false;

                response = (HttpWebResponse)m_request.GetResponse();

                int statusCode = (int)response.StatusCode;
                if (statusCode >= 300 && statusCode <= 399)
                    m_bIsRedirected = true;

                if (response.ResponseUri != null)
                    m_sRedirectURL = response.ResponseUri.OriginalString;

                reader = new BinaryReader(response.GetResponseStream());

                ArrayList byteArray = new ArrayList();
                int nRead;
                int nBytesRead;
                nRead = 0;
                int nLength = 0;

                do
                {
                    byte[] rawBytes = reader.ReadBytes(1000);
                    nRead = rawBytes.Length;
                    nLength += nRead;
                    byteArray.Add(rawBytes);

                } while (nRead == 1000);

                bytes = new Byte[nLength];

                nBytesRead = 0;
                foreach (byte[] b in byteArray)
                {
                    System.Array.Copy((Array)b, 0, (Array)bytes, nBytesRead, b.Length);
                    nBytesRead = nBytesRead + b.Length;
                }
            }
            catch (WebException we)
            {
                if (we.Status == WebExceptionStatus.RequestCanceled)
                    m_settings.response.status = RemoteResponse.Status.CANCELED;
                else
                {
                    m_settings.response.status = RemoteResponse.Status.SITENOTACCESSABLE;
                    throw (we);
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (response != null)
                    response.Close();
            }

            return bytes;
        }

        /// <summary>
        /// Loads contents of a local file.
        /// </summary>
        private byte[] GetFileBytes(string sFilePath)
        {
            byte[] bytes = null;
            FileStream fs = null;
            string sError = null;

            if (m_settings == null || m_settings.response == null || sFilePath == null
                || sFilePath.Length == 0)
                return null;

            try
            {
                if (System.IO.File.Exists(sFilePath))
                {
                    using (fs = System.IO.File.Open(sFilePath, FileMode.Open,
                        FileAccess.Read, FileShare.None))
                    {
                        // 0 length file
                        if (fs != null && fs.Length > 0)
                        {
                            // check for files of excessive size
                            if (Convert.ToInt32(fs.Length / m_nKbSizeConst)
                                > m_settings.nMaxFileSize)
                            {
                                m_settings.response.status
                                    = RemoteResponse.Status.FILESIZESTOOBIG;

                                sError
                                    = Resources.LoadString(Resources.Type.eMessage,
                                        m_settings.response.status.ToString());
                                // load string resource which tells how big a file may be
                                // and index 0 will be replaced with the specified size argument
                                m_settings.response.sError = System.String.Format(sError,
                                    (m_settings.nMaxFileSize / m_nKbSizeConst));
                            }
                            // ok, file is not too big; load it
                            else
                            {
                                bytes = new byte[fs.Length];
                                fs.Read(bytes, 0, bytes.Length);
                            }
                        }
                    }
                }
                else
                    m_settings.response.status = RemoteResponse.Status.FILENOTFOUND;
            }
            catch (System.Exception ex)
            {
                m_settings.response.status = RemoteResponse.Status.ERRORREADINGFILE;
                m_settings.response.sError = ex.Message;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return bytes;
        }

        /// <summary>
        /// Defines the IsProperFileType method declaration.
        /// </summary>
        protected bool IsProperFileType(string sType)
        {
            bool bProper = false;

            StringCollection scExtractionFileTypes = ExtractSingle.m_scExtractionFileTypes;

            if (scExtractionFileTypes != null && sType != null && sType.Length > 1)
            {
                if (sType.StartsWith("."))
                    sType = sType.Substring(1).ToUpper();

                for (int n = 0; (n < scExtractionFileTypes.Count) && !bProper; n++)
                {
                    if (scExtractionFileTypes[n].ToUpper() == sType)
                        bProper = true;
                }
            }

            return bProper;
        }

        /// <summary>
        /// Create a CredentialCache and add a NetworkCredential to it.
        /// </summary>
        protected CredentialCache GetHTTPCredential(string sURI)
        {
            if (m_credential == null && m_settings != null && sURI != null
                && sURI != "" && m_settings.sUserID != null && m_settings.sUserID != ""
                && m_settings.sPassword != null && m_settings.sPassword != "")
            {
                m_credential = new CredentialCache();
                m_credential.Add(new System.Uri(sURI), "Basic",
                        new NetworkCredential(m_settings.sUserID, m_settings.sPassword));
            }

            return m_credential;
        }
        #endregion
    }

    #region RemotingOptions class declaration
    /// <summary>
    /// Defines the Options.
    /// </summary>
    public class RemotingOptions
    {
        #region Data objects
        public RemoteResponse response;
        public bool bSilent = false;
        public string sSource;
        public System.Windows.Forms.Timer userTimer;
        public int nMaxFileSize;
        public enum RedirectChoice {Follow, Ignore}
        public RedirectChoice redirectChoice = RedirectChoice.Follow;
        public string sUserID;
        public string sPassword;
        public RemotingMgr.Service service;
        internal string[] scLinks;
        internal int nLinkID = 0; // current position in string array

        public RemoteResponse.Status Status
        {
            get
            {
                RemoteResponse.Status Status = RemoteResponse.Status.UNDEFINED;

                if (response != null)
                    Status = response.status;

                return Status;
            }
        }
        #endregion
    }
    #endregion

    #region class ExtractionOptions declaration
    /// <summary>
    /// Defines the ExtractionOptions.
    /// </summary>
    public class ExtractionOptions : RemotingOptions
    {
        #region Data objects
        public enum ExtractionServiceTypes {Create, Extract, ExtractAndCreate};
        public ExtractionServiceTypes extractionServiceType =
            ExtractionServiceTypes.ExtractAndCreate;
        public int nMaxLinks = 100;
        public int nStartLink;
        public RemoteCategory[] categories = new RemoteCategory[1];
        #endregion
    }
    #endregion

    #region UploadOptions class declaration
    /// <summary>
    /// Defines the UploadOptions.
    /// </summary>
    public class UploadOptions : RemotingOptions
    {
        #region Data objects
        public string sMenuAction;
        public int nMaxUploadSize;
        public string sInstSymbol;
        public string sVELTARIXNumber;
        public string sRecordTitle;
        public DataLib.Db.UploadContentInfo[] filesInfo;
        public int nTimeoutMinutes;
        public StringCollection scRecordsToProcess;
        public StringCollection scFilesToProcess;
        public object actionObj;
        internal bool bBatch = false;
        #endregion
    }
    #endregion

    #region CrosswalkOptions class declaration
    /// <summary>
    /// Defines the CrosswalkOptions.
    /// </summary>
    public class CrosswalkOptions : RemotingOptions
    {
        #region Data objects
        public object record;
        public ConnexionUISchema.databaseId ndatabaseId;
        public OptionsLib.Options.OutputFormat sourceFormat;
        public OptionsLib.Options.OutputFormat targetFormat;
        #endregion
    }
    #endregion

    #region ECSCatalogingOptions class declaration
    /// <summary>
    /// Defines the class ECSCataloging.
    /// </summary>
    public class ECSCatalogingOptions : RemotingOptions
    {
        // constants
        public enum ECSRequestType { eGetByOrderId, eGetByItemIds, eReturnRecords };

        #region Data objects
        public ECSRequestType eType;
        public string sInstSymbol;
        public string sOrderId;
        public string[] saItemIds;
        public bibRecordListType returnRecs;
        #endregion
    }

    #endregion

    #region Resource class
    internal class Resources
	{
		#region Data objects
		private static System.Resources.ResourceManager m_SystemResourceMgr;
		private static System.Resources.ResourceManager m_MessageResourceMgr;
		private static System.Resources.ResourceManager m_ExtractErrorResourceMgr;
		private static System.Resources.ResourceManager m_CrosswalkErrorResourceMgr;

		/// <summary>
		/// Defines the type.
		/// </summary>
		internal enum Type
		{
			eNone = 0,
			eSystem,
			eMessage,
			eExtractError,
			eCrosswalkError
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Defines the constructor.
		/// </summary>
        static Resources() 
		{
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// System.Resources.ResourceManager(string baseName, Assembly assembly)
			m_MessageResourceMgr = new System.Resources.ResourceManager("Remoting.MessageStrings", myAssembly);
			m_SystemResourceMgr = new System.Resources.ResourceManager("Remoting.SystemStrings", myAssembly);
			// Texts for the extraction service's RemoteErrorCode and the crosswalk service's
			// RemoteStatusCode, keyed by the code's name.
			m_ExtractErrorResourceMgr = new System.Resources.ResourceManager("Remoting.ExtractErrorStrings", myAssembly);
			m_CrosswalkErrorResourceMgr = new System.Resources.ResourceManager("Remoting.CrosswalkErrorStrings", myAssembly);
		}
		#endregion
		
		#region Internal methods
		/// <summary>
		/// Defines the LoadString method.
		/// </summary>
		internal static string LoadString(Type type, string sId)
		{
			string sString = null;
			if(type == Type.eSystem)
			{
				sString = m_SystemResourceMgr.GetString(sId, System.Threading.Thread.CurrentThread.CurrentUICulture);
			}
			else if(type == Type.eMessage)
			{
				sString = m_MessageResourceMgr.GetString(sId, System.Threading.Thread.CurrentThread.CurrentUICulture);
			}
			else if(type == Type.eExtractError)
			{
				sString = m_ExtractErrorResourceMgr.GetString(sId, System.Threading.Thread.CurrentThread.CurrentUICulture);
			}
			else if(type == Type.eCrosswalkError)
			{
				sString = m_CrosswalkErrorResourceMgr.GetString(sId, System.Threading.Thread.CurrentThread.CurrentUICulture);
			}

			return sString;
		}
		#endregion
	}
	#endregion

	/// <summary>
    /// An extension of the UploadContentLF class.
    /// </summary>
    internal class UploadContentBatch : UploadContentLF
    {
		#region Constructors
		internal UploadContentBatch(RemotingOptions settings,
		                          BackgroundWorker worker, DoWorkEventArgs e) : 
		                           base(settings, worker, e){}
		#endregion

		#region Internal methods
		/// <summary>
		/// Defines the Run method.
		/// </summary>
		internal override void Run()
		{
            m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;

            // verify that we have files to process
            if (m_UploadOptions != null && m_UploadOptions.scFilesToProcess != null &&
				m_UploadOptions.scFilesToProcess.Count > 0)
            {
                // break out if the operation is canceled
                bool bAbort = false;
                string sLocalUploadMessage =
                    Resources.LoadString(Resources.Type.eMessage, "LocalFile");

                for (int nBatchUpload = 0;
                    nBatchUpload < m_UploadOptions.scFilesToProcess.Count && !bAbort;
                    nBatchUpload++)
                {
                    string sFileToUpload = m_UploadOptions.scFilesToProcess[nBatchUpload];
                    if (sFileToUpload != null && sFileToUpload != "")
                    {
                        // enforce the file path is set
                        m_UploadOptions.sSource = sFileToUpload;
                        m_UploadOptions.scRecordsToProcess = null;
                        UploadContentLF ulc = new UploadContentLF (
                            m_UploadOptions, m_worker, m_e);
                        // start where we left off
                        ulc.m_nCurrentPercent = m_nCurrentPercent;
                        ulc.Run();
						
						m_nCurrentPercent = ulc.m_nCurrentPercent;
                        if (m_worker != null)
                        {
                            if (m_e != null && m_worker.CancellationPending)
                            {
                                m_e.Cancel = true;
                                bAbort = true;
                            }
                            m_progressState.sMessage = sLocalUploadMessage + " " +
                                sFileToUpload;
                            m_worker.ReportProgress(0, m_progressState);
                        }
                    }
                }

                if (m_worker != null && m_UploadOptions.service
                    == RemotingMgr.Service.UploadBatch)
                {
                    m_worker.ReportProgress(100);
                }
            }
        }
        #endregion
    }
 }
