/*
 * Posts a serialized connexionRequest to the host over HTTP and turns the XML reply back into an
 * object. The constructor serializes the request with HostUI.m_reqSerializer and builds the target
 * URI with segments from GetRequestWidgets; GetResponse then posts those bytes, gunzips the reply
 * through Decompress when needed, deserializes it with HostUI.m_respSerializer and returns its
 * Item. Web exceptions raised while sending or reading go through ProcessWebException into the
 * shared HostUI.m_ErrorWebResponse, and each failure point appends a numbered entry to the
 * HostUI.m_sHostResponseLog file. Static helpers apply the same timeout, proxy and user agent
 * settings to other requests and SOAP clients, and convert database records to and from XML bytes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Net;
using System.Threading;
using System.Web.Services;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using UtilityLib;
using ICSharpCode.SharpZipLib.GZip;
using ConnexionUISchema;

namespace DataLib
{
    /// <summary>
    /// Handles Http and Soap transactions to the host.
    /// </summary>
    public class HTTPConnect
    {
        #region Class Fields
        /// <summary>
        /// Created fresh on each attempt inside GetResponse; the logging paths read its UserAgent
        /// and RequestUri.
        /// </summary>
        private HttpWebRequest m_httpRequest;
        /// <summary>
        /// Set either by the normal GetResponse call or from a WebException by ProcessWebException;
        /// it stays open after GetResponse returns and is released only by Close.
        /// </summary>
        private HttpWebResponse m_httpResponse;
        /// <summary>
        /// Request body stream from GetRequestStream; it is closed right after the body is written
        /// but kept so the failure logs can report its state.
        /// </summary>
        private Stream m_sendStream;
        /// <summary>
        /// Response body stream; replaced by an in-memory gunzipped copy when Decompress succeeds,
        /// so the reading code does not need to know whether the reply was compressed.
        /// </summary>
        private Stream m_respStream;
        /// <summary>
        /// Filled once by the constructor and posted unchanged by GetResponse; it stays null when
        /// the constructor's preconditions fail, which GetResponse treats as an error.
        /// </summary>
        private byte[] m_bytesToSend;			// send buffer containing serialized connexionRequest
        /// <summary>
        /// Byte count of the serialized request; it is also sent as ContentLength, so it must equal
        /// the number of bytes written to m_sendStream.
        /// </summary>
        private int m_nSendLength;
        /// <summary>
        /// Null when the constructor skipped its setup; GetResponse then logs entry [1] and returns
        /// false.
        /// </summary>
        private Uri m_uri;
        /// <summary>
        /// Milliseconds of total GetResponse time above which host and client timings are logged;
        /// the constructor always overwrites this default.
        /// </summary>
        private int m_nLoggingThreshold = 15000;
        /// <summary>
        /// Enables the slow-call timing log; together with m_nLoggingThreshold it decides whether
        /// LogTimingInfo runs.
        /// </summary>
        private bool m_bLogOnlineResponseStats = true;
        /// <summary>
        /// Both the byte and the char dump loops read at most this many units per pass, so a
        /// 600-char body is logged in chunks of 256, 256 and 88.
        /// </summary>
        const int m_nBufferLen = 256;			// used when logging to dump bytes to stream
        /// <summary>
        /// Also applied by SetRequestParameters and SetServiceParameters, so all host traffic set
        /// up here shares the 100000 ms (100 s) limit.
        /// </summary>
        internal const int m_nWebRequestTimeout = 100000;		// Timeout in milliseconds; should increase for slower sites (e.g., China) so doesn't retry too quickly and cause hiccup
        /// <summary>
        /// With zero, the loop condition nTries &lt;= m_nRetryCount allows exactly one attempt: the
        /// first failure raises nTries to 1 and ends the loop.
        /// </summary>
        const int m_nRetryCount = 0;			// Retry count - was 2 < count - but can't get it to work.  Maybe because we pass this same object around?
        const bool m_bResolveUnknownElements = true;
        #endregion Class Fields

        #region Constructor
        /// <summary>
        /// Create the GET or POST object.
        /// </summary>
        /// <param name="sBaseURI"></param>
        /// <param name="sRelativeURI"></param>
        /// <param name="requestObj"></param>
        public HTTPConnect(string sBaseURI, string sRelativeURI, connexionRequest requestObj, databaseId nDatabaseId, bool bLogOnlineResponseStats, int nLogOnlineResponseStatsThreshold)
        {
            // Both logging settings are taken before any early exit, so they hold even when the
            // rest of the setup is skipped.
            m_bLogOnlineResponseStats = bLogOnlineResponseStats;
            m_nLoggingThreshold = nLogOnlineResponseStatsThreshold;
            
            // When any argument is null or empty nothing else is set up, leaving m_uri and
            // m_bytesToSend null; GetResponse checks for exactly that.
            if (requestObj != null &&
                sRelativeURI != null &&
                sRelativeURI != "" &&
                sBaseURI != null &&
                sBaseURI != "")
            {
                // Clear out the response object
                HostUI.m_ErrorWebResponse = null;

                // Add widgets to requestString
                sRelativeURI += GetRequestWidgets(requestObj, nDatabaseId);

                // Serialization is bracketed by a StartLogEvent and StopLogEvent pair that use the
                // same event name.
                UtilityLib.Utility.StartLogEvent("Serialize request");
                // The request is serialized into memory first so that its exact length is known
                // before the POST, where it becomes ContentLength.
                Stream sendStream = new MemoryStream();
                // A missing request serializer skips both serialization and URI building, so
                // GetResponse will later fail its precondition check.
                if (HostUI.m_reqSerializer != null && sendStream != null)
                {
                    // The shared serializer writes the whole connexionRequest and leaves the
                    // stream position at its end.
                    HostUI.m_reqSerializer.Serialize(sendStream, requestObj);
                    m_nSendLength = (int)sendStream.Length;
                    // An empty serialization leaves m_bytesToSend null, which GetResponse rejects
                    // up front.
                    if (m_nSendLength > 0)
                    {
                        m_bytesToSend = new byte[m_nSendLength];
                        // Rewinding is required because Serialize left the position at the end;
                        // without it Read would copy zero bytes.
                        sendStream.Seek(0, SeekOrigin.Begin);
                        sendStream.Read(m_bytesToSend, 0, m_nSendLength);
                    }

                    sendStream.Close();

                    //
                    // Make URI from the base URI and relative URI
                    //
                    Uri baseUri = new Uri(sBaseURI);
                    if (baseUri != null)
                    {
                        m_uri = new Uri(baseUri, sRelativeURI);
                    }

                }
                UtilityLib.Utility.StopLogEvent("Serialize request", "HTTPConnect");
            }
        }
        #endregion Constructor

        public void Close()
        {
            if (m_sendStream != null)
            {
                m_sendStream.Close();
                m_sendStream = null;
            }
            if (m_respStream != null)
            {
                m_respStream.Close();
                m_respStream = null;
            }
            if (m_httpResponse != null)
            {
                m_httpResponse.Close();
                m_httpResponse = null;
            }
        }

        /// <summary>
        /// Posts the bytes prepared by the constructor and returns true when a connexionResponse
        /// was deserialized. On success responseObj holds the response's Item, and responseType may
        /// be rewritten to the Item's actual type; after a WebException responseType becomes
        /// typeof(ErrorWebResponse) and the details land in HostUI.m_ErrorWebResponse. If an
        /// exception reaches the outermost handler, responseObj receives its message as a string
        /// while the method returns false. The object must be built with valid arguments first, and
        /// Close should follow.
        /// </summary>
        public bool GetResponse(ref Type responseType, out object responseObj)
        {
            bool bRet = false;
            responseObj = null;

            // Declared outside the try blocks so that the failure handlers can close the log file
            // or dump the reply reader.
            StreamReader readStream = null;
            StreamWriter streamWriter = null;

            int startTimer = 0;
            // Client-side timing entries, at most three: request setup, the host round trip, and
            // decode plus deserialize; they are logged next to the host's own timings.
            ArrayList alTimingsLocal = new ArrayList();
            // Start of the whole call in ms, compared with the end time to decide whether timings
            // get logged; for example, a start of 1000 and an end of 17000 give 16000 ms, which
            // exceeds the default 15000 threshold.
            int logTimerStart = Environment.TickCount;

            // Any missing precondition means no request can be made; the reasons are written to
            // the log as entry [1] and false is returned without any network activity.
            if (responseType == null || m_bytesToSend == null || m_uri == null)
            {
                //
                // Log this error
                //
                try
                {
                    // Each log entry is appended to the shared host response log file, headed by a
                    // bracketed number naming the failure site and a UTC timestamp.
                    streamWriter = File.AppendText(HostUI.m_sHostResponseLog);
                    streamWriter.WriteLine("\r\n[1] " + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                    if (responseType == null)
                    {
                        streamWriter.WriteLine("responseType == null");
                    }
                    if (m_uri == null)
                    {
                        streamWriter.WriteLine("m_uri == null");
                    }
                    if (m_bytesToSend == null)
                    {
                        streamWriter.WriteLine("m_bytesToSend == null");
                    }
                    else if (m_bytesToSend.Length != 0)
                    {
                        streamWriter.WriteLine("m_bytesToSend:");
                        // The request bytes are decoded with the system default code page only for
                        // logging; this does not change what is sent.
                        string sTest = System.Text.Encoding.Default.GetString(m_bytesToSend, 0, m_bytesToSend.Length);
                        streamWriter.WriteLine(sTest);
                    }
                    streamWriter.Close();
                }
                catch
                {
                    // Logging failures are swallowed so that a broken log file cannot turn a
                    // failed request into an exception.
                    if (streamWriter != null) streamWriter.Close();
                }
                return bRet;
            }

            // The outer handler catches anything thrown outside the send loop and the nested
            // handlers, including failures in GetResponse and GetResponseStream.
            try
            {
                bool bDone = false;
                int nTries = 0;
                // Loops until the request body has been sent or the attempts are used up; see
                // m_nRetryCount for how many attempts that allows.
                while (bDone == false && nTries <= m_nRetryCount)
                {
                    try
                    {
                        //
                        // See if we are supposed to pace requests using hardware module
                        //
                        if (HostUI.ThinkTime != 0)
                        {
                            // Pauses for HostUI.ThinkTime milliseconds before each attempt, which
                            // paces consecutive requests.
                            Thread.Sleep(HostUI.ThinkTime);
                        }

                        //
                        // REQUEST Begin
                        //
                        startTimer = Environment.TickCount;
                        // A fresh request is created on every attempt; the Setup Request timing
                        // starts just before this.
                        m_httpRequest = (HttpWebRequest)WebRequest.Create(m_uri);

                        if (m_httpRequest != null)
                        {
                            m_httpRequest.Method = "POST";
                            // ContentLength has to be set before GetRequestStream and has to match
                            // the m_nSendLength bytes written below.
                            m_httpRequest.ContentLength = m_nSendLength;
                            m_httpRequest.Timeout = m_nWebRequestTimeout;
                            m_httpRequest.KeepAlive = HostUI.KeepAlive;

                            //
                            // See if we need to proxy our comm
                            //
                            WebProxy theProxy = GetProxy();
                            // When GetProxy returns null, the request keeps the framework's
                            // default proxy; SetRequestParameters instead assigns the null
                            // directly.
                            if (theProxy != null)
                            {
                                m_httpRequest.Proxy = theProxy;
                            }

                            //
                            // See we said we want to compress the results
                            // Currently this is always HTTP 1.1
                            // HTTP 1.0 has no compression.
                            //
                            if (HostUI.Compress == true)
                            {
                                // Only gzip replies are unpacked by Decompress, so only gzip is asked for.
                                m_httpRequest.Headers.Set("Accept-Encoding", "gzip");
                            }

                            //
                            // Add a user agent to the header field
                            //
                            if (HostUI.UserAgent != null)
                            {
                                m_httpRequest.UserAgent = HostUI.UserAgent;
                            }
                            else
                            {
                                // Without a configured agent, the product name and the product
                                // version are joined by " Client ".
                                m_httpRequest.UserAgent = Application.ProductName + " Client " + Application.ProductVersion;
                            }

                            // Opening the request stream contacts the host, so connection failures
                            // surface here as a WebException handled in the catch below.
                            m_sendStream = m_httpRequest.GetRequestStream();

                            // Collect the Create Post/Request call time
                            int endTimer = Environment.TickCount;
                            connexionResponseTimingsElement tElem = new connexionResponseTimingsElement();
                            tElem.elementName = "Setup Request";
                            // TickCount differences give elapsed milliseconds; a start of 5000 and
                            // an end of 5120 record "120".
                            tElem.elementValue = (endTimer - startTimer).ToString();
                            alTimingsLocal.Add(tElem);

                            // The body is written only when the stream is writable; closing it
                            // completes the upload before GetResponse is called.
                            if (m_sendStream != null && m_sendStream.CanWrite == true)
                            {
                                // This log event stays open until the response stream has been
                                // obtained and checked for compression, so it spans the whole
                                // round trip.
                                UtilityLib.Utility.StartLogEvent("Send HTTP Request");
                                m_sendStream.Write(m_bytesToSend, 0, m_nSendLength);
                                m_sendStream.Close();
                            }
                        }
                        //
                        // REQUEST End
                        //
                        bDone = true;
                    }
                    catch (Exception e)
                    {
                        // The failure is counted first, so with zero retries the loop ends after
                        // this pass.
                        nTries++;
                        //
                        // WebEXception returns a HttpWebResponse object with the error information.
                        //
                        if (e.GetType() == typeof(WebException))
                        {
                            // Only an exception of exactly type WebException is handled here;
                            // ProcessWebException records it globally and switches responseType to
                            // ErrorWebResponse, which later makes the method abort instead of
                            // reading a reply. Other exception types leave responseType unchanged,
                            // so the code below still calls GetResponse on the request.
                            m_httpResponse = ProcessWebException((WebException)e, ref responseType);
                        }

                        //
                        // Log the exception
                        //
                        try
                        {
                            // Entry [2] records the send failure, any HTTP status from the error
                            // reply, the request target, and the body that was being sent.
                            streamWriter = File.AppendText(HostUI.m_sHostResponseLog);
                            streamWriter.WriteLine("\r\n[2] " + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                            streamWriter.WriteLine("Exception thrown: " + e.Message);
                            if (m_httpResponse != null)
                            {
                                streamWriter.WriteLine("\r\nHttpWebResponse.StatusCode= " + m_httpResponse.StatusCode.ToString());
                                if (m_httpResponse.StatusDescription != null)
                                {
                                    streamWriter.WriteLine("\r\nHttpWebResponse.StatusDescription= " + m_httpResponse.StatusDescription);
                                }
                            }
                            if (m_httpRequest == null)
                            {
                                streamWriter.WriteLine("m_httpRequest == null");
                            }
                            else
                            {
                                streamWriter.WriteLine("Request:");
                                streamWriter.WriteLine("m_httpRequest.UserAgent:");
                                streamWriter.WriteLine(m_httpRequest.UserAgent);
                                streamWriter.WriteLine("m_httpRequest.RequestUri.AbsoluteUri:");
                                streamWriter.WriteLine(m_httpRequest.RequestUri.AbsoluteUri);
                            }
                            if (m_sendStream == null)
                            {
                                streamWriter.WriteLine("m_sendStream == null");
                            }
                            else if (m_sendStream.CanWrite == false)
                            {
                                streamWriter.WriteLine("m_sendStream.CanWrite == false");
                            }

                            // m_bytesToSend is non-null here because the precondition check at the
                            // top returned early otherwise.
                            if (m_bytesToSend.Length != 0)
                            {
                                streamWriter.WriteLine("m_bytesToSend:");
                                string sTmp = System.Text.Encoding.Default.GetString(m_bytesToSend, 0, m_bytesToSend.Length);
                                streamWriter.WriteLine(sTmp);
                            }
                            streamWriter.Close();
                        }
                        catch
                        {
                            if (streamWriter != null) streamWriter.Close();
                        }
                    }
                }
                //
                // Send the request
                //
                if (responseType != typeof(ErrorWebResponse))
                {
                    // Reached only when no WebException switched responseType to ErrorWebResponse
                    // during sending.
                    if (m_httpRequest != null)
                    {
                        //
                        // Start RESPONSE section
                        //
                        startTimer = Environment.TickCount;
                        // This call waits for the host; an HTTP error status throws a WebException
                        // here, which goes to the outermost handler and is logged as entry [5]
                        // rather than passing through ProcessWebException.
                        m_httpResponse = (HttpWebResponse)m_httpRequest.GetResponse();
                        // Collect the HTTP GetResponse call time
                        int verifyTimerEnd = Environment.TickCount;
                        connexionResponseTimingsElement tElem = new connexionResponseTimingsElement();
                        tElem.elementName = "Request at host";
                        tElem.elementValue = (verifyTimerEnd - startTimer).ToString();
                        alTimingsLocal.Add(tElem);
                    }
                    if (m_httpResponse != null)
                    {
                        startTimer = Environment.TickCount;
                        m_respStream = m_httpResponse.GetResponseStream();
                        if (m_respStream != null)
                        {
                            //
                            // Check to see if the stream is compressed.
                            // If so, decompress it and assign it to the respStream.
                            // This will cause a extra step when reading, but reduces code to migrate.
                            //
                            MemoryStream memoryStream = null;
                            // Decompress replaces the network stream only for gzip replies; for
                            // any other encoding m_respStream stays the raw stream.
                            if (Decompress(m_respStream, ref memoryStream))
                            {
                                // The gunzipped copy is already rewound to position 0, and because
                                // it is a MemoryStream, the failure log below can also seek back
                                // and dump the reply.
                                m_respStream = (Stream)memoryStream;
                            }

                            UtilityLib.Utility.StopLogEvent("Send HTTP Request", "Host Response");

                            // The reply text is read as UTF-8 regardless of any charset the
                            // response declares.
                            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");

                            readStream = new StreamReader(m_respStream, encode);

                            UtilityLib.Utility.StartLogEvent("Deserialize");
                            // Without the shared response serializer nothing is read, and the
                            // method returns false with responseObj null.
                            if (readStream != null && HostUI.m_respSerializer != null)
                            {
                                object responseConnexionObj = null;
                                try
                                {
                                    //
                                    // Collect responses - book keeping
                                    //
                                    responseConnexionObj = HostUI.m_respSerializer.Deserialize(readStream);

                                    // The decode timing starts before GetResponseStream, so it
                                    // covers decompression as well as deserialization.
                                    int endTimer = Environment.TickCount;
                                    connexionResponseTimingsElement tElem = new connexionResponseTimingsElement();
                                    tElem.elementName = "Decode & Deserialize response";
                                    tElem.elementValue = (endTimer - startTimer).ToString();
                                    alTimingsLocal.Add(tElem);
                                }
                                catch (Exception e)
                                {
                                    //
                                    // WebException returns a HttpWebResponse object with the error information.
                                    //
                                    if (e.GetType() == typeof(WebException))
                                    {
                                        // A WebException while reading the body is recorded the
                                        // same way, so the caller sees responseType as
                                        // ErrorWebResponse, and false is returned because no
                                        // object was produced.
                                        m_httpResponse = ProcessWebException((WebException)e, ref responseType);
                                    }

                                    //
                                    // Log the exception
                                    //
                                    try
                                    {
                                        // Entry [3] logs the request and, when a body was sent,
                                        // the HTTP status, then tries to replay the reply text.
                                        streamWriter = File.AppendText(HostUI.m_sHostResponseLog);
                                        streamWriter.WriteLine("\r\n[3] " + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                                        streamWriter.WriteLine("Exception thrown: " + e.Message);
                                        streamWriter.WriteLine("Request:");
                                        streamWriter.WriteLine("m_httpRequest.UserAgent:" + m_httpRequest.UserAgent);
                                        streamWriter.WriteLine("m_httpRequest.RequestUri.AbsoluteUri:" + m_httpRequest.RequestUri.AbsoluteUri);

                                        if (m_bytesToSend.Length != 0)
                                        {
                                            string sTmp = System.Text.Encoding.Default.GetString(m_bytesToSend, 0, m_bytesToSend.Length);
                                            streamWriter.WriteLine(sTmp);

                                            streamWriter.WriteLine("Response:");
                                            if (m_httpResponse != null)
                                            {
                                                streamWriter.WriteLine("\r\nHttpWebResponse.StatusCode= " + m_httpResponse.StatusCode.ToString());
                                                if (m_httpResponse.StatusDescription != null)
                                                {
                                                    streamWriter.WriteLine("\r\nHttpWebResponse.StatusDescription= " + m_httpResponse.StatusDescription);
                                                }
                                            }
                                        }

                                        if (readStream != null)
                                        {
                                            char[] readBuff = new char[m_nBufferLen];
                                            try
                                            {
                                                // Seeking back works only when the reply was
                                                // gunzipped into a MemoryStream; a raw network
                                                // stream cannot seek, so the catch below writes the
                                                // corrupted-stream note instead.
                                                readStream.BaseStream.Seek(0, SeekOrigin.Begin);
                                                int nByte = readStream.Read(readBuff, 0, m_nBufferLen);
                                                while (nByte > 0)
                                                {
                                                    string str = new string(readBuff, 0, nByte);
                                                    streamWriter.Write(str);
                                                    nByte = readStream.Read(readBuff, 0, m_nBufferLen);
                                                }
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    streamWriter.WriteLine("readStream is corrupted. Unable to log");
                                                }
                                                catch
                                                {
                                                    // do nothing.  Outer catch will take care of closing file.
                                                }
                                            }
                                        }
                                        streamWriter.Close();
                                    }
                                    catch
                                    {
                                        if (streamWriter != null) streamWriter.Close();
                                    }
                                }

                                //
                                // Process results
                                //
                                if (responseConnexionObj != null)
                                {
                                    // The host's ResponseType enum name is prefixed with the
                                    // schema namespace so that it can be compared with the full
                                    // name of the requested type; an enum value named X becomes
                                    // "ConnexionUISchema.X", which matches a request for
                                    // typeof(ConnexionUISchema.X).
                                    string strTmp = "ConnexionUISchema." + ((connexionResponse)responseConnexionObj).ResponseType.ToString();
                                    string strTmp1 = responseType.ToString();
                                    //
                                    // Replace response object with content from host
                                    //
                                    responseObj = ((connexionResponse)responseConnexionObj).Item;
                                    // Allow for optimizations for where host might partially return data because of a transformation there...
                                    if (strTmp == strTmp1)
                                    {
                                        bRet = true;
                                    }
                                    else
                                    {
                                        // On a mismatch the call still succeeds, but responseType
                                        // is rewritten to the runtime type of the returned Item so
                                        // the caller can tell what actually came back.
                                        responseType = ((connexionResponse)responseConnexionObj).Item.GetType();
                                        bRet = true;
                                    }

                                    // Log Host timing details if elapsed time indicates a threshold has been breached and logging is enabled
                                    int logTimerEnd = Environment.TickCount;
                                    // Timings are logged only when the host sent some, logging is
                                    // enabled, and the whole call, measured from method entry,
                                    // exceeded m_nLoggingThreshold.
                                    if (((connexionResponse)responseConnexionObj).timingsElement != null
                                        && m_bLogOnlineResponseStats
                                        && ((logTimerEnd - logTimerStart) > m_nLoggingThreshold)
                                        )
                                        LogTimingInfo(((connexionResponse)responseConnexionObj).timingsElement, alTimingsLocal);

                                    // The Deserialize log event is closed only on this success
                                    // path.
                                    UtilityLib.Utility.StopLogEvent("Deserialize", "");
                                }
                            }
                            //
                            // END RESPONSE section
                            //
                        }
                    }
                    else
                    {
                        //
                        // Log this error
                        //
                        try
                        {
                            // Entry [4] covers a reply stage with no response object and repeats
                            // the send stream's state to show how far the request got.
                            streamWriter = File.AppendText(HostUI.m_sHostResponseLog);
                            streamWriter.WriteLine("\r\n[4] " + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                            if (m_sendStream == null)
                            {
                                streamWriter.WriteLine("m_sendStream == null");
                            }
                            else if (m_sendStream.CanWrite == false)
                            {
                                streamWriter.WriteLine("m_sendStream.CanWrite == false");
                            }
                            if (m_httpResponse == null)
                            {
                                streamWriter.WriteLine("m_httpResponse == null");
                            }
                            streamWriter.WriteLine("Request:");
                            streamWriter.WriteLine("m_httpRequest.UserAgent:" + m_httpRequest.UserAgent);
                            streamWriter.WriteLine("m_httpRequest.RequestUri.AbsoluteUri:" + m_httpRequest.RequestUri.AbsoluteUri);

                            if (m_bytesToSend.Length != 0)
                            {
                                streamWriter.WriteLine("m_bytesToSend:");
                                string sTmp = System.Text.Encoding.Default.GetString(m_bytesToSend, 0, m_bytesToSend.Length);
                                streamWriter.WriteLine(sTmp);
                            }
                            streamWriter.Close();
                        }
                        catch
                        {
                            if (streamWriter != null) streamWriter.Close();
                        }
                    }
                }
                else
                {
                    //
                    // Start an error condition
                    //
                    m_httpRequest.Abort();
                }
            }
            catch (Exception e)
            {
                //
                // Log this error
                //
                try
                {
                    // Entry [5] records anything not handled earlier, including HTTP error
                    // statuses thrown by GetResponse, and dumps each piece of state that exists so
                    // far.
                    streamWriter = File.AppendText(HostUI.m_sHostResponseLog);
                    streamWriter.WriteLine("\r\n[5] " + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                    streamWriter.WriteLine("Exception thrown: " + e.Message);
                    // The exception text is handed back through responseObj even though the method
                    // returns false, so callers may receive a string instead of a schema object.
                    responseObj = e.Message;
                    streamWriter.WriteLine("Request:");
                    if (m_httpRequest == null)
                    {
                        streamWriter.WriteLine("m_httpRequest == null");
                    }
                    else
                    {
                        streamWriter.WriteLine("m_httpRequest.UserAgent:" + m_httpRequest.UserAgent);
                        streamWriter.WriteLine("m_httpRequest.RequestUri.AbsoluteUri:" + m_httpRequest.RequestUri.AbsoluteUri);
                    }
                    if (m_sendStream == null)
                    {
                        streamWriter.WriteLine("m_sendStream == null");
                    }
                    else
                    {
                        streamWriter.WriteLine("m_sendStream:");
                        if (m_sendStream.Length > 0 && m_sendStream.CanRead == true)
                        {
                            // The request stream is copied to the log in chunks of m_nBufferLen
                            // bytes, decoded with the default code page.
                            byte[] readBuff = new byte[m_nBufferLen];
                            try
                            {
                                m_sendStream.Seek(0, SeekOrigin.Begin);
                                int nByte = m_sendStream.Read(readBuff, 0, m_nBufferLen);
                                while (nByte > 0)
                                {
                                    string str = System.Text.Encoding.Default.GetString(readBuff, 0, nByte);
                                    streamWriter.Write(str);
                                    nByte = m_sendStream.Read(readBuff, 0, m_nBufferLen);
                                }
                            }
                            catch
                            {
                                try
                                {
                                    streamWriter.WriteLine("m_sendStream is corrupted. Unable to log");
                                }
                                catch
                                {
                                    // do nothing.  Outer catch will take care of closing file.
                                }
                            }
                        }
                        else
                        {
                            streamWriter.WriteLine("m_sendStream.Length == 0 or .CanRead == false");
                        }
                    }
                    if (m_bytesToSend != null && m_bytesToSend.Length != 0)
                    {
                        streamWriter.WriteLine("m_bytesToSend:");
                        string sTmp = System.Text.Encoding.Default.GetString(m_bytesToSend, 0, m_bytesToSend.Length);
                        streamWriter.WriteLine(sTmp);
                    }
                    else
                    {
                        streamWriter.WriteLine("m_bytesToSend == null or Length == 0");
                    }
                    // The reply text can be dumped only when a reader was already created;
                    // readStream stays null if the failure happened before the response stream was
                    // read.
                    if (m_httpResponse == null)
                    {
                        streamWriter.WriteLine("m_httpResponse == null");
                    }
                    else if (readStream != null)
                    {
                        char[] readBuff = new char[m_nBufferLen];
                        try
                        {
                            readStream.BaseStream.Seek(0, SeekOrigin.Begin);
                            int nByte = readStream.Read(readBuff, 0, m_nBufferLen);
                            while (nByte > 0)
                            {
                                string str = new string(readBuff, 0, nByte);
                                streamWriter.Write(str);
                                nByte = readStream.Read(readBuff, 0, m_nBufferLen);
                            }
                        }
                        catch
                        {
                            try
                            {
                                streamWriter.WriteLine("readStream is corrupted. Unable to log");
                            }
                            catch
                            {
                                // do nothing.  Outer catch will take care of closing file.
                            }
                        }
                    }
                    streamWriter.Close();
                }
                catch
                {
                    if (streamWriter != null) streamWriter.Close();
                }
            }

            // False unless a connexionResponse was deserialized; both a matching and a mismatching
            // response type count as success.
            return bRet;
        }

        // Logs a client-side timing element so we can correleate Client/Host stats
        private void LogTimingInfo(connexionResponseTimingsElement[] timingsElement, ArrayList alTimingsLocal)
        {
            // Writes entry [6]: the request target, then every host-side timing pair, then the
            // client-side pairs collected in GetResponse, each as "name: value", for example
            // "Setup Request: 120".
            if (timingsElement != null && alTimingsLocal != null)
            {
                StreamWriter streamWriter = null;
                try
                {
                    streamWriter = File.AppendText(HostUI.m_sHostResponseLog);
                    streamWriter.WriteLine("\r\n[6] " + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");

                    streamWriter.WriteLine("Request:");
                    if (m_httpRequest == null)
                    {
                        streamWriter.WriteLine("m_httpRequest == null");
                    }
                    else
                    {
                        streamWriter.WriteLine("m_httpRequest.UserAgent:" + m_httpRequest.UserAgent);
                        streamWriter.WriteLine("m_httpRequest.RequestUri.AbsoluteUri:" + m_httpRequest.RequestUri.AbsoluteUri);
                    }
                    streamWriter.WriteLine("Response Timing Information.....");

                    // Log Host-side timings
                    int nElements = timingsElement.GetLength(0);
                    for (int i = 0; i < nElements; i++)
                    {
                        streamWriter.WriteLine(timingsElement[i].elementName + ": " + timingsElement[i].elementValue);
                    }
                    // Log Client-side timings
                    nElements = alTimingsLocal.Count;
                    for (int i = 0; i < nElements; i++)
                    {
                        streamWriter.WriteLine(((connexionResponseTimingsElement)alTimingsLocal[i]).elementName + ": " + ((connexionResponseTimingsElement)alTimingsLocal[i]).elementValue);
                    }
                    streamWriter.Close();
                }
                catch
                {
                    if (streamWriter != null) streamWriter.Close();
                }
            }
        }

        #region Utilities
        /// <summary>
        /// Builds the suffix appended to the relative URI: ":db=" with the database id name,
        /// ":cmd=" with the request type name, then any HostUI.DevWidgets. For an actionRequest
        /// with an Item, the action's name replaces the request type, so database oluc and action X
        /// give ":db=oluc:cmd=X".
        /// </summary>
        private string GetRequestWidgets(connexionRequest requestObj, databaseId nDatabaseId)
        {
            const string widgetName = ":db=";
            const string cmdName = ":cmd=";

            // The ":cmd=" marker is always present; with a null request the string ends right
            // after it.
            string widgets = widgetName + nDatabaseId.ToString() + cmdName;

            if (requestObj != null)
            {
                RequestType requestType = requestObj.RequestType;
                string requestTypeStr = requestType.ToString();

                if (RequestType.actionRequest == requestType && requestObj.Item != null)
                {
                    requestTypeStr = ((actionRequest)requestObj.Item).action.ToString();
                }

                widgets += requestTypeStr;
            }

            if (HostUI.DevWidgets != null && HostUI.DevWidgets.Length > 0)
            {
                // A missing leading colon is supplied, so DevWidgets values "trace" and ":trace"
                // both append ":trace".
                if (HostUI.DevWidgets.Substring(0, 1) != ":")
                {
                    widgets += ":";
                }
                widgets += HostUI.DevWidgets;
            }
            return widgets;
        }

        /// <summary>
        /// Checks GetResponse stream for compression and decompresses it.
        /// </summary>
        /// <param name="streamIn">The returned stream (possibly compressed) from the host from GetResponse call.</param>
        /// <param name="streamOut">The newly created stream holding the decompressed information.</param>
        /// <returns>True, when decompression occurred.</returns>
        private bool Decompress(Stream streamIn, ref MemoryStream streamOut)
        {
            bool bRet = false;

            // The header is read from m_httpResponse, so this must run only after the response is
            // stored there; only an exact, case-sensitive "gzip" triggers decompression, and any
            // other value or a missing header returns false and leaves streamOut untouched.
            string contentEncoding = m_httpResponse.Headers.Get("Content-Encoding");
            if (contentEncoding != null)
            {
                if (contentEncoding == "gzip")
                {
                    streamOut = new MemoryStream();

                    //Changed from using GZipStream to SharpZipLib
                    Stream s = new GZipInputStream(streamIn);

                    if (streamOut != null && streamOut.CanSeek && s != null)
                    {
                        bool bRead = true;
                        // The reply is copied in 2048-byte chunks until Read returns 0; a
                        // 5000-byte body takes passes of 2048, 2048 and 904 bytes.
                        int length = 2048;
                        byte[] buffer = new byte[length];
                        while (bRead)
                        {
                            length = s.Read(buffer, 0, buffer.Length);
                            if (length > 0)
                            {
                                streamOut.Write(buffer, 0, length);
                            }
                            else
                            {
                                bRead = false;
                            }
                        }

                        // Close the zip stream
                        s.Close();

                        // Position back at start of decompressed stream
                        streamOut.Seek(0, SeekOrigin.Begin);

                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Converts a object to a byte array from the object.
        /// </summary>
        /// <param name="nDatabaseId"></param>
        /// <param name="record"></param>
        /// <param name="baRecord"></param>
        /// <returns></returns>
        static public bool ConvertRecordToByteArray(databaseId nDatabaseId, object record, ref object baRecord)
        {
            // Returns true only when the database id maps to a serializer; the record is then
            // serialized to XML, trimmed to its real length, passed through
            // Utility.AddNewSchemaNodes, and returned as a byte[] in baRecord.
            bool bRet = false;
            XmlSerializer s = null;
            if (record != null)
            {
                // Each group of database ids shares one record type; ids such as BibReview,
                // AuthReview, AuthHistory, fennebex and news, which ConvertRecordToCDFType
                // accepts, fall to the default case here.
                switch (nDatabaseId)
                {
                    case databaseId.oluc:
                    case databaseId.MCSCat:
                    case databaseId.zendatra:
                        s = new XmlSerializer(typeof(CDFRecType));
                        break;

                    case databaseId.corc3Save:
                    case databaseId.zendatraSave:
                        s = new XmlSerializer(typeof(CDFRecType1));
                        break;

                    case databaseId.corc3constantData:
                        s = new XmlSerializer(typeof(CDFRecType2));
                        break;

                    case databaseId.CorcAuthDB:
                        s = new XmlSerializer(typeof(CDFRecType3));
                        break;

                    case databaseId.CorcAuthDBSave:
                        s = new XmlSerializer(typeof(CDFRecType4));
                        break;

                    case databaseId.corcauthconstantData:
                        s = new XmlSerializer(typeof(CDFRecType5));
                        break;

                    default:
                        // With no serializer chosen, baRecord is cleared and the method returns
                        // false.
                        baRecord = null;
                        break;

                }

                MemoryStream sendStream = new MemoryStream();
                if (s != null && sendStream != null)
                {
                    s.Serialize(sendStream, record);

                    long nSendLength = sendStream.Length;
                    byte[] bytesToSend = new byte[nSendLength];
                    // GetBuffer returns the whole internal buffer, which is usually larger than
                    // the data, so only Length bytes are copied; a 1000-byte record in a 1024-byte
                    // buffer yields a 1000-byte array.
                    Array.Copy(sendStream.GetBuffer(), 0, bytesToSend, 0, nSendLength);
                    sendStream.Close();

                    // Add the new schema nodes before returning
                    bytesToSend = UtilityLib.Utility.AddNewSchemaNodes(bytesToSend);

                    // Cast the object being sent back as a byte array
                    baRecord = bytesToSend;

                    bRet = true;

                }
            }

            return bRet;

        }

        /// <summary>
        /// Converts a object in a byte array as a specific type according to database
        /// </summary>
        /// <param name="nDatabaseId"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        internal static bool ConvertRecordToCDFType(databaseId nDatabaseId, ref object record)
        {
            // Deserializes a byte[] record in place into the record class for the given database;
            // on success record holds the typed object and true is returned.
            bool bRet = false;
            XmlSerializer s = null;

            // Anything other than a byte array is left unchanged, and false is returned.
            if (record != null && record.GetType() == typeof(byte[]))
            {
                Stream recStream = new MemoryStream((byte[])record);
                if (recStream != null && recStream.CanSeek)
                {
                    // Go to start of stream
                    recStream.Seek(0, SeekOrigin.Begin);

                    // For ids handled by both methods, the record types match
                    // ConvertRecordToByteArray, so a record converted there comes back here as the
                    // same class.
                    switch (nDatabaseId)
                    {
                        case databaseId.oluc:
                        case databaseId.MCSCat:
                        case databaseId.zendatra:
                            s = new XmlSerializer(typeof(CDFRecType));
                            break;

                        case databaseId.corc3Save:
                        case databaseId.BibReview:
                        case databaseId.zendatraSave:
                            s = new XmlSerializer(typeof(CDFRecType1));
                            break;

                        case databaseId.corc3constantData:
                            s = new XmlSerializer(typeof(CDFRecType2));
                            break;

                        case databaseId.CorcAuthDB:
                        case databaseId.fennebex:
                        case databaseId.AuthHistory:
                            s = new XmlSerializer(typeof(CDFRecType3));
                            break;

                        case databaseId.CorcAuthDBSave:
                        case databaseId.AuthReview:
                            s = new XmlSerializer(typeof(CDFRecType4));
                            break;

                        case databaseId.corcauthconstantData:
                            s = new XmlSerializer(typeof(CDFRecType5));
                            break;

                        case databaseId.news:
                            s = new XmlSerializer(typeof(NewsRecType));
                            break;

                        default:
                            // The default case nulls record, but it also leaves the serializer
                            // null, so the method simply returns false.
                            record = null;
                            break;
                    }

                    if (s != null)
                    {
                        // record is still the byte array here, because only the default case
                        // replaces it and that case leaves no serializer; Utility.InitXmlDoc
                        // receives the raw bytes before deserialization starts.
                        Utility.InitXmlDoc((byte[])record);
                        s.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
                        // Elements that the record class does not define are passed to
                        // Serializer_UnknownElement rather than stopping deserialization.
                        s.UnknownElement += new XmlElementEventHandler(Serializer_UnknownElement);

                        try
                        {
                            // On any deserialization error, record is set to null and false is
                            // returned, so the caller loses the original bytes.
                            record = (object)s.Deserialize(recStream);
                            bRet = true;
                        }
                        catch
                        {
                            // Can't do anything about it at this point so bail
                            record = null;
                        }
                    }
                }
            }

            return bRet;
        }

        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
        }

        /// <summary>
        /// Reports each element that the object being filled lacks to Utility.AddSchemaNode, keyed
        /// by that object's class name with "Type" removed; an unknown element inside a CDFRecType
        /// is reported under "CDFRec", and one inside a CDFRecType1 under "CDFRec1".
        /// </summary>
        private static void Serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            Utility.AddSchemaNode(e.ObjectBeingDeserialized.GetType().Name.Replace("Type", ""), e.Element.Name);

            string sMessage = "";

            sMessage += "" +
                      "Unknown Element:(" + sender.ToString() + ")\n" +
                      "     Element.Name:\t\t" + e.Element.Name + "\n" +
                      " Element.InnerXml:\t\t" + e.Element.InnerXml + "\n" +
                      "       LineNumber:\t\t" + e.LineNumber + "\n" +
                      "     LinePosition:\t\t" + e.LinePosition;
        }

        /// <summary>
        /// Handles a host response that produced a web exception error.
        /// </summary>
        /// <param name="webException">the exception received.</param>
        /// <param name="responseType">the object about to create and return.</param>
        /// <returns>the web response object from the exception.</returns>
        internal static System.Net.HttpWebResponse ProcessWebException(System.Net.WebException webException, ref Type responseType)
        {
            // Always replaces HostUI.m_ErrorWebResponse and sets responseType to ErrorWebResponse,
            // even for a null exception; the message and status are filled in only when available.
            // The returned response, if any, is the error reply carried by the exception.
            System.Net.HttpWebResponse webResponse = null;

            // Update global object
            HostUI.m_ErrorWebResponse = new ErrorWebResponse();

            // Global response type to capture host type
            responseType = typeof(ErrorWebResponse);

            if (webException != null)
            {
                // Response has exception information in it
                HostUI.m_ErrorWebResponse.sMessage = webException.Message;
                webResponse = (HttpWebResponse)webException.Response;
                if (webResponse != null)
                {
                    // A non-null Response carries the host's actual status, which overrides the
                    // default in ErrorWebResponse.
                    HostUI.m_ErrorWebResponse.statusCode = webResponse.StatusCode;
                }
            }

            return webResponse;
        }

        /// <summary>
        /// Handles proxy fields to WebRequests
        /// </summary>
        /// <returns>a proxy if in place otherwise returns null</returns>
        internal static System.Net.WebProxy GetProxy()
        {
            // Builds a proxy only when proxying is enabled, an address is set and the port is not
            // -1; credentials are added only when authentication is enabled and both user id and
            // password are set, and the domain is used only when it is non-empty.
            WebProxy webProxy = null;
            if (HostUI.m_bUseProxy && HostUI.m_sProxyAddress != null && HostUI.m_nProxyPort != -1)
            {
                webProxy = new WebProxy(HostUI.m_sProxyAddress, HostUI.m_nProxyPort);
                if (HostUI.m_bUseProxyAuth && HostUI.m_sProxyUserId != null && HostUI.m_sProxyPassword != null)
                {
                    // Should this domain be blank or null instead of ""??
                    // Blank should match the node...
                    if (HostUI.m_sProxyDomain != null && HostUI.m_sProxyDomain != "")
                    {
                        webProxy.Credentials = new NetworkCredential(HostUI.m_sProxyUserId, HostUI.m_sProxyPassword, HostUI.m_sProxyDomain);
                    }
                    else
                    {
                        webProxy.Credentials = new NetworkCredential(HostUI.m_sProxyUserId, HostUI.m_sProxyPassword);
                    }
                }
            }

            // Prevent any proxying from being used.
            if (HostUI.m_bDisableDefaultProxy)
            {
                // This changes the process-wide default proxy, so it affects every web request
                // made afterwards, not just the caller's.
                GlobalProxySelection.Select = GlobalProxySelection.GetEmptyWebProxy();
            }

            return webProxy;
        }

        /// <summary>
        /// Sets the shared fields for web requests.
        /// Helpful to set items before the actual request is sent.
        /// </summary>
        /// <param name="webRequest">The HTTP request object that will call the host</param>
        public static void SetRequestParameters(System.Net.HttpWebRequest webRequest)
        {
            // Gives a request made outside this class the same timeout, keep-alive, proxy and user
            // agent that GetResponse uses; unlike GetResponse, a null from GetProxy is assigned,
            // which sends the request without any proxy.
            if (webRequest != null)
            {
                webRequest.Timeout = m_nWebRequestTimeout;
                webRequest.KeepAlive = HostUI.KeepAlive;
                webRequest.Proxy = GetProxy();

                //
                // Add a user agent to the header field
                //
                if (HostUI.UserAgent != null)
                {
                    webRequest.UserAgent = HostUI.UserAgent;
                }
                else
                {
                    webRequest.UserAgent = Application.ProductName + " Client " + Application.ProductVersion;
                }

            }
        }

        /// <summary>
        /// Sets the shared fields for web service requests.
        /// Helpful to set items before the actual webMethod is called.
        /// </summary>
        /// <param name="webService">The SOAP web service object that will call the host</param>
        public static void SetServiceParameters(System.Web.Services.Protocols.SoapHttpClientProtocol webService)
        {
            if (webService != null)
            {
                // Applies the same shared settings to a SOAP client, except KeepAlive, which is
                // not set here.
                webService.Timeout = m_nWebRequestTimeout;
                webService.Proxy = GetProxy();

                //
                // Add a user agent to the header field
                //
                if (HostUI.UserAgent != null)
                {
                    webService.UserAgent = HostUI.UserAgent;
                }
                else
                {
                    webService.UserAgent = Application.ProductName + " Client " + Application.ProductVersion;
                }

            }
        }
        #endregion Utilities

        /// <summary>
        /// Error information captured from a failed host request.
        /// </summary>
        public class ErrorWebResponse
        {
            /// <summary>
            /// Message text of the WebException that produced this error.
            /// </summary>
            public string sMessage;
            /// <summary>
            /// Defaults to BadRequest so that an error without an HTTP reply, such as a timeout,
            /// still carries a status.
            /// </summary>
            public System.Net.HttpStatusCode statusCode = System.Net.HttpStatusCode.BadRequest;

            public ErrorWebResponse()
            {
            }
        }
    }
}
