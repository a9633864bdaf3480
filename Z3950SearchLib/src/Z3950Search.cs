/*
 * Wraps a native Z39.50 client library in a WinForms class that connects to a server, runs
 * single-term searches and returns the first matching record as text. Both connect methods first
 * register the search attribute through SetUseAttribute, which fixes the field name that prefixes
 * every query, and then open the session through ConnectZ. Searches build name=value queries, call
 * SearchZ and fetch record 1 with RetrieveRecord. A successful connect and each search attempt
 * stamp the last-activity time, and a one-second WinForms timer compares that stamp with the idle
 * limit, calls Disconnect once the limit is reached and sets TimedOut.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;

namespace Z3950SearchLib
{
	/// <summary>
	/// The native calls take no session handle, so this instance tracks the connection only through
	/// m_bConnected. Connect, BatchConnect, Disconnect and the idle tick update it, and the
	/// Connected setter can also overwrite it.
	/// </summary>
	public class Z3950Search
	{
		/// <summary>
		/// Outcome of the interactive Search: Hits when a record matched, NoHits when the server
		/// returned zero matches, Cancel when the dialog was closed or no connection existed, Abort
		/// when the user chose to disconnect, and Unknown for any other dialog result.
		/// </summary>
		public enum Z3950SearchResult
		{
			Unknown = -1,
			Hits = 0,
			NoHits = 1,
			Cancel = 2,
			Abort = 3
		}


		// Resource Manager instance for the Message Strings
		ResourceManager m_MessageResourceMgr;

		/// <summary>
		/// Qualifier file name passed to SetBibUseFile before each attribute registration; it is
		/// set once in InitZ3950Search.
		/// </summary>
		string m_sBibUseFile;
        bool m_bConnected;
        /// <summary>
        /// Record buffer size in characters; each retrieval allocates one more than this. Connect
        /// and BatchConnect overwrite it from sMaxRecSize, and Disconnect sets it to 0.
        /// </summary>
        int m_nMaxRecSize = 65536;
		/// <summary>
		/// Search history handed to SearchDlg and replaced with the dialog's list whenever a query
		/// is accepted.
		/// </summary>
		string m_sSavedSearches = "";
		/// <summary>
		/// Holds the Environment.TickCount of the last activity in seconds, not an elapsed count;
		/// the idle tick subtracts it from the current time.
		/// </summary>
		decimal m_dSecondsIdle;
		/// <summary>
		/// Idle limit in minutes, multiplied by 60 in the tick; Connect replaces it and
		/// BatchConnect leaves it unchanged.
		/// </summary>
		decimal m_nIdleTimeoutLimit = 20;
        /// <summary>
        /// Set by the idle tick after an automatic disconnect. Nothing in this class clears it, so
        /// the caller resets it through TimedOut.
        /// </summary>
        bool m_bTimedOut;

        /// <summary>
        /// Default used when the message size text is null or empty; the next constant fills in an
        /// empty record size.
        /// </summary>
        private const string MAXIMUM_REC_SIZE = "105000";
        private const string PERFERED_REC_SIZE = "105000";

        /// <summary>
        /// Space-free field name placed before every query. It stays null until a connect registers
        /// an attribute, and while it is null neither search method builds a query.
        /// </summary>
        string m_sZUseName;

        /// <summary>
        /// Ticks every second once InitTimer has created and enabled it; Disconnect stops it and
        /// drops the reference, and Connect recreates it.
        /// </summary>
        System.Windows.Forms.Timer m_IdleConnectionTimer;

		/// <summary>
		/// The entry points use CharSet.Unicode, so strings are marshalled as UTF-16; the
		/// StringBuilder arguments are output buffers whose capacity limits what the library can
		/// write.
		/// </summary>
		[DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern bool SetBibUseFile(string sFileName);

		[DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern bool SetBibUseAttrib(string sName, string sAttrib);

        /// <summary>
        /// Both connect methods treat a return of 0 as success; any text left in szErrorMessage is
        /// passed back to the caller.
        /// </summary>
        [DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 ConnectZ(
                [In, Out] StringBuilder szErrorMessage,
                string sHostAddress,
                string sIdAuthentication,
                int nMessageSize,
                int nMaxRecSize,
                Int16 shConnectionRetries,
                string sPortNumber
                );

        /// <summary>
        /// The library writes nHits, and the callers test it before they look at the return code.
        /// </summary>
        [DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SearchZ(
                [In, Out] StringBuilder szErrorMessage,
                string sDataBase,
                string sQuery,
                ref int nHits
                );

        [DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 DisconnectZ();

        [DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetNextBriefEntry(
            [In, Out] StringBuilder sAuthor,
            [In, Out] StringBuilder sTitle,
            [In, Out] StringBuilder sVernTitle,
            [In, Out] StringBuilder sPublisher);

        /// <summary>
        /// Callers ask only for position 1 and accept the text only when the return value is 1.
        /// </summary>
        [DllImport("ZDLL2.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 RetrieveRecord(
            [In, Out] StringBuilder szRecord,
            Int32 nRecNumber);


        public Z3950Search()
		{
			InitZ3950Search();
		}

		/// <summary>
		/// Seeds the search history so SearchDlg opens with earlier queries.
		/// </summary>
		public Z3950Search(string sPreviousSearches)
		{
			m_sSavedSearches = sPreviousSearches;
			InitZ3950Search();
		}

        public bool Connected
        {
            get { return m_bConnected; }
            set { m_bConnected = value; }
        }

        public bool TimedOut
        {
            get { return m_bTimedOut; }
            set { m_bTimedOut = value; }
        }

        public string SavedSearches
		{
			get { return m_sSavedSearches; }
			set { m_sSavedSearches = value; }
		}

		/// <summary>
		/// Returns -1 without calling the library when not connected, otherwise DisconnectZ's code.
		/// Either way the state is reset and the timer discarded, so the next Connect builds a new
		/// one.
		/// </summary>
		public int Disconnect()
		{
			Int32 nResult = -1;
			if (m_bConnected)
			{
				nResult = DisconnectZ();
			}
			m_bConnected = false;
			m_nMaxRecSize = 0;
			m_dSecondsIdle = 0;
			if (null != m_IdleConnectionTimer)
			{
				m_IdleConnectionTimer.Stop();
			}
			m_IdleConnectionTimer = null;
			return nResult;
		}

		//batch connect
		public bool BatchConnect(
            string sHostAddress,
            string sUser,
            string sPasswd,
            string sPort,
            string sMessageSize,
            string sMaxRecSize,
            string sConnectionRetries,
			string ZUseName,
			string ZUseAttribute,
			string ZUseStructure,
			string ZUseTruncation,
			string ZUseRelation,
            ref string sErrorMessage
			)
		{
            // Unlike Connect, this shows no password dialog and starts no timer. Host, port, user
            // and password must all be non-null; an empty user and password still pass and give
            // the credential "/".
            m_bConnected = false;
            sErrorMessage = null;

            // Null or empty size and retry texts fall back to defaults. Non-empty text reaches
            // Int32.Parse and Int16.Parse below, which throw on non-numeric values.
            if ((null == sMessageSize) || (0 >= sMessageSize.Length))
            {
                sMessageSize = MAXIMUM_REC_SIZE;
            }
            if ((null == sMaxRecSize) || (0 >= sMaxRecSize.Length))
            {
                sMaxRecSize = PERFERED_REC_SIZE;
            }
            if ((null == sConnectionRetries) || (0 >= sConnectionRetries.Length))
            {
                sConnectionRetries = "0";
            }

            if ((null != sHostAddress) && (null != sPort)
                && (null != sUser) && (null != sPasswd))
            {
                string sUserPasswd = sUser + "/" + sPasswd;

                // If registration fails, no connection is attempted and false is returned with
                // sErrorMessage still null.
                if (SetUseAttribute(ZUseName, ZUseAttribute,
                    ZUseStructure, ZUseTruncation, ZUseRelation))
                {
                    StringBuilder szErrorString = new StringBuilder(9999);
                    int nMsgSize = Int32.Parse(sMessageSize);
                    m_nMaxRecSize = Int32.Parse(sMaxRecSize);
                    Int16 shRetries = Int16.Parse(sConnectionRetries);
                    Cursor.Current = Cursors.WaitCursor;

                    Int32 nConnectResult = ConnectZ(szErrorString, sHostAddress, sUserPasswd,
                        nMsgSize, m_nMaxRecSize, shRetries, sPort);

                    Cursor.Current = Cursors.Default;

                    if (0 == nConnectResult)
                    {
                        m_bConnected = true;
                        // Seconds since system start; for example, a TickCount of 125000 stores
                        // 125.
                        m_dSecondsIdle = (decimal)(System.Environment.TickCount) / 1000;
                    }

                    // Error text is returned even after a successful connect, if the library wrote
                    // any.
                    if ((null != szErrorString) && (0 < szErrorString.Length))
                    {
                        sErrorMessage = szErrorString.ToString();
                    }
                    szErrorString = null;
                }
			}
            return m_bConnected;
        }

        // batch search
        public int BatchSearch(
            string sDataBase,
            string sRecNumber,
            ref string sRecord,
            ref int nHits,
            ref string sErrorMessage)
		{
            // -1 means no search ran, or it ran without hits and SearchZ returned nonzero. 0 means
            // a hit, with the text in sRecord if retrieval returned 1. 1 means no hits and SearchZ
            // returned 0.
            int nResult = -1;
            sRecord = null;
			string sQuery = null;

			// For example, use name LocalID and record number 123 give the query LocalID=123; an
			// empty record number leaves sQuery null, so nothing is searched.
			if ((null != m_sZUseName) && (0 < m_sZUseName.Length) && (null != sRecNumber) && (0 < sRecNumber.Length))
			{
				sQuery = m_sZUseName + "=" + sRecNumber;
			}

			if (m_bConnected && (null != sDataBase) && (null != sQuery))
            {
                // Marks activity so the idle countdown restarts from this search.
                m_dSecondsIdle = (decimal)(System.Environment.TickCount) / 1000;

                StringBuilder szErrorString = new StringBuilder(9999);
                Int32 nSearchResult = SearchZ(szErrorString, sDataBase, sQuery, ref nHits);
                // sErrorMessage is overwritten only when the library supplied text; unlike the
                // connect methods, this method does not clear it first.
                if ((null != szErrorString) && (0 < szErrorString.Length))
                {
                    sErrorMessage = szErrorString.ToString();
                }
                szErrorString = null;

                // Any positive hit count counts as success, whatever SearchZ returned.
                if (1 <= nHits)
                {
                    nResult = 0;
                    StringBuilder szRecord = new StringBuilder(m_nMaxRecSize + 1);
                    Int32 nEntries = RetrieveRecord(szRecord, 1);
                    if ((1 == nEntries) && (null != szRecord))
                    {
                        sRecord = szRecord.ToString();
                    }
                    szRecord = null;
                }
                else if (0 == nSearchResult)
                {
                    nResult = 1;
                }
            }
			return nResult;
        }

		public Z3950SearchResult Search(string sDataBase, Form parent,
            ref string sRecord, ref int nHits,
 			ref string sErrorMessage)
		{
			sRecord = null;
			// Cancel is returned unchanged when the loop never runs, which happens when nHits is
			// already 1 or more on entry.
			Z3950SearchResult nResult = Z3950SearchResult.Cancel;
			string sQuery = null;
			string sRecLocalID = "";
			DialogResult nSearchResult = DialogResult.OK;
			// GetQuery returns Cancel when not connected, so a dropped connection ends the loop.
			// Abort (Cancel and Disconnect) leaves it at once, so the caller gets Abort.
			while ((DialogResult.Cancel != nSearchResult) && (1 > nHits))
			{
                nSearchResult = GetQuery(parent, ref sRecLocalID);	//get a query
				if (DialogResult.OK == nSearchResult)
				{
					// A query that contains a space is rejected with a message, and the loop asks
					// again.
					if (ValidQuery(sRecLocalID))
					{
						if ((null != m_sZUseName) && (0 < m_sZUseName.Length) && (null != sRecLocalID) && (0 < sRecLocalID.Length))
						{
							sQuery = m_sZUseName + "=" + sRecLocalID;
						}

						// Without a registered use name, sQuery stays null and the loop simply
						// shows the dialog again.
						if (m_bConnected && (null != sDataBase) && (null != sQuery))
                        {
                            m_dSecondsIdle = (decimal)(System.Environment.TickCount) / 1000;

                            Cursor.Current = Cursors.WaitCursor;
                            //call the search function
                            StringBuilder szSearchErrorString = new StringBuilder(9999);
                            Int32 nSearchZResult = SearchZ(szSearchErrorString, sDataBase, sQuery, ref nHits);
                            if ((null != szSearchErrorString) && (0 < szSearchErrorString.Length))
                            {
                                sErrorMessage = szSearchErrorString.ToString();
                            }
                            szSearchErrorString = null;

                            if (1 <= nHits)
                            {
                                nResult = Z3950SearchResult.Hits;

                                StringBuilder szRecord = new StringBuilder(m_nMaxRecSize + 1);
                                Int32 nEntries = RetrieveRecord(szRecord, 1);
                                if ((1 == nEntries) && (null != szRecord))
                                {
                                    sRecord = szRecord.ToString();
                                }
                                szRecord = null;
                            }
                            else if (0 == nSearchZResult)
                            {
                                // NoHits is reported only when SearchZ itself returned 0; a
                                // nonzero return with no hits leaves nResult as it was, and the
                                // dialog reopens.
                                nResult = Z3950SearchResult.NoHits;
                                string sNoHits = m_MessageResourceMgr.GetString("NoHits", Thread.CurrentThread.CurrentUICulture);
                                if ((null != sNoHits) && (0 < sNoHits.Length))
                                {
                                    MessageBox.Show(sNoHits);
                                }
                            }
                            Cursor.Current = Cursors.Default;
                        }
                    }
					else
					{
						string sSearchError = m_MessageResourceMgr.GetString("NoSpacesAllowed", Thread.CurrentThread.CurrentUICulture);
                        if ((null != sSearchError) && (0 < sSearchError.Length))
						{
							MessageBox.Show(sSearchError);
						}
						// Setting OK and zero hits keeps the loop running after the message.
						nSearchResult = DialogResult.OK;
						nHits = 0;
					}
				}
				else if (DialogResult.Cancel == nSearchResult)
				{
					// Ends the loop through the while condition.
					nResult = Z3950SearchResult.Cancel;
				}
				else if (DialogResult.Abort == nSearchResult)
				{
					// The break is needed because Abort is not Cancel, so the while condition
					// alone would reopen the dialog; GetQuery has already disconnected.
					nResult = Z3950SearchResult.Abort;
					break;
				}
				else
				{
					nResult = Z3950SearchResult.Unknown;
				}
			}
			return nResult;
		}

		/// <summary>
		/// Null, or any text containing a space, fails; an empty string passes.
		/// </summary>
		private bool ValidQuery(string sQuery)
		{
			bool bValid = false;
			if ((null != sQuery) && !sQuery.Contains(" "))
			{
				bValid = true;
			}
			return bValid;
		}

		//interactive connect

        public bool Connect(
            Form parent,
            string sHostAddress,
            string sUser,
            string sPasswd,
            string sPort,
            string sMessageSize,
            string sMaxRecSize,
            string sConnectionRetries,
            string ZUseName,
            string ZUseAttribute,
            string ZUseStructure,
            string ZUseTruncation,
            string ZUseRelation,
			int nIdleTimeoutLimit,
            ref string sErrorMessage
            )
        {
            m_bConnected = false;
            bool bNoPass = false;
            sErrorMessage = null;
            // Stored in minutes; a limit of 0 lets the first tick after connecting disconnect.
            m_nIdleTimeoutLimit = nIdleTimeoutLimit;

            if ((null == sMessageSize) || (0 >= sMessageSize.Length))
            {
                sMessageSize = MAXIMUM_REC_SIZE;
            }
            if ((null == sMaxRecSize) || (0 >= sMaxRecSize.Length))
            {
                sMaxRecSize = PERFERED_REC_SIZE;
            }
            if ((null == sConnectionRetries) || (0 >= sConnectionRetries.Length))
            {
                sConnectionRetries = "0";
            }

			// The credential is the user alone, user/password or /password, depending on which
			// parts are non-empty; for example, user u1 and password pw give u1/pw.
			string sUserPasswd = "";
			if ((null != sUser) && (0 < sUser.Length))
			{
				sUserPasswd = sUser;
			}
			if ((null != sPasswd) && (0 < sPasswd.Length))
			{
				sUserPasswd += ("/" + sPasswd);
			}

            if ((null != sHostAddress) && (null != sPort))
            {
                // A missing user or password opens the password dialog prefilled with sUser;
                // cancelling it skips the connect and returns false.
                if ((null == sPasswd) || (0 >= sPasswd.Length) || (null == sUser) || (0 >= sUser.Length))
                {
                    PasswordEntryDlg passwd = new PasswordEntryDlg(sUser);
                    DialogResult nResult = passwd.ShowDialog(parent);
                    if (DialogResult.OK == nResult)
                    {
                        sPasswd = passwd.Password;
                        sUser = passwd.User;
						if ((null != sUser) && (0 < sUser.Length))
						{
							sUserPasswd = sUser;
						}
						if ((null != sPasswd) && (0 < sPasswd.Length))
						{
							sUserPasswd += ("/" + sPasswd);
						}
                    }
                    else
                    {
                        bNoPass = true;
                    }
                    passwd = null;
                }

                if ((false == bNoPass)
					&& SetUseAttribute(ZUseName, ZUseAttribute,
						ZUseStructure, ZUseTruncation, ZUseRelation))
                {
                    StringBuilder szErrorString = new StringBuilder(9999);
                    int nMsgSize = Int32.Parse(sMessageSize);
                    m_nMaxRecSize = Int32.Parse(sMaxRecSize);
                    Int16 shRetries = Int16.Parse(sConnectionRetries);
                    Cursor.Current = Cursors.WaitCursor;

                    Int32 nConnectResult = ConnectZ(szErrorString, sHostAddress, sUserPasswd,
                        nMsgSize, m_nMaxRecSize, shRetries, sPort);

                    Cursor.Current = Cursors.Default;

                    if (0 == nConnectResult)
                    {
                        m_bConnected = true;
                        // Disconnect sets the timer to null, so a reconnect needs a new timer
                        // before Start.
                        if (null == m_IdleConnectionTimer)
                        {
                            InitTimer();
                        }
                        m_IdleConnectionTimer.Start();
                        m_dSecondsIdle = (decimal)(System.Environment.TickCount)/1000;
                    }
                    else if ((null != szErrorString) && (0 < szErrorString.Length))
                    {
                        // Unlike BatchConnect, error text is kept here only when the connect
                        // failed.
                        sErrorMessage = szErrorString.ToString();
                    }
                    szErrorString = null;
                }
            }
            return m_bConnected;
        }

        private void InitZ3950Search()
        {
			// The MessageStrings resources supply the NoHits and NoSpacesAllowed texts that Search
			// shows.
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			m_MessageResourceMgr = new ResourceManager("Z3950SearchLib.MessageStrings", a);

			m_sBibUseFile = "DefaultBib.ccl";

			m_dSecondsIdle = 0;
			// The timer ticks from construction on, but ticks do nothing until m_bConnected is
			// true.
			InitTimer();
        }

        private void InitTimer()
        {
            m_IdleConnectionTimer = new System.Windows.Forms.Timer();
            m_IdleConnectionTimer.Enabled = true;
            m_IdleConnectionTimer.Interval = 1000;
            m_IdleConnectionTimer.Tick += new EventHandler(m_IdleConnectionTick);
        }

		/// <summary>
		/// Shows the query dialog only when connected; otherwise it returns Cancel at once, which
		/// ends Search's loop. OK copies back the history and the local record ID, and Abort
		/// disconnects before returning.
		/// </summary>
		private DialogResult GetQuery(Form parent, ref string sQuery)
		{
			sQuery = null;
			DialogResult nResult = DialogResult.Cancel;
			if (m_bConnected)
			{
				SearchDlg search = new SearchDlg(m_sSavedSearches);
				nResult = search.ShowDialog(parent);
				if (DialogResult.OK == nResult)
				{
					m_sSavedSearches = search.SavedSearches;
					sQuery = search.LocalRecordID;
				}
				else if (DialogResult.Abort == nResult)
				{
					Disconnect();
				}
				search = null;
			}
			return nResult;
		}

		private bool SetUseAttribute(
			string ZUseName,
			string ZUseAttribute,
			string ZUseStructure,
			string ZUseTruncation,
			string ZUseRelation
			)
		{
			// this function sets up the only search attribute for the first query
			bool bSetBibAttrib = false;

			if ((null != ZUseName) && (0 < ZUseName.Length))
			{
				// Spaces are removed for the query prefix, while SetBibUseAttrib receives the name
				// unchanged; for example, Local ID yields queries such as LocalID=value.
				m_sZUseName = ZUseName.Replace(" ", "");

				// Each non-empty part adds a space-led key, so attribute 1 and truncation 2 give "
				// u=1 t=2"; empty parts are left out.
				string sZUseSet = "";

				if ((null != ZUseAttribute) && (0 < ZUseAttribute.Length))
				{
					sZUseSet = " u=" + ZUseAttribute;
				}
				if ((null != ZUseStructure) && (0 < ZUseStructure.Length))
				{
					sZUseSet = sZUseSet + " s=" + ZUseStructure;
				}
				if ((null != ZUseTruncation) && (0 < ZUseTruncation.Length))
				{
					sZUseSet = sZUseSet + " t=" + ZUseTruncation;
				}
				if ((null != ZUseRelation) && (0 < ZUseRelation.Length))
				{
					sZUseSet = sZUseSet + " r=" + ZUseRelation;
				}

				// The qualifier file is loaded first; the use attribute is added to its set.
				Z3950Search.SetBibUseFile(m_sBibUseFile);
				// Only this call's result decides success; the return of SetBibUseFile is ignored.
				bSetBibAttrib = Z3950Search.SetBibUseAttrib(ZUseName, sZUseSet);
			}
			return bSetBibAttrib;
		}

        /// <summary>
        /// Example: last activity at 125 seconds and a tick at TickCount 1325000 give 1325 - 125 =
        /// 1200 idle seconds, which reaches the default limit of 20 × 60 = 1200, so the session is
        /// dropped.
        /// </summary>
        private void m_IdleConnectionTick(object sender, EventArgs e)
        {
            if ((null != sender) && m_bConnected)
            {
                decimal dIdleSeconds = ((decimal)(System.Environment.TickCount) / 1000) - m_dSecondsIdle;

                decimal dIdleLimit = (decimal)m_nIdleTimeoutLimit * 60;

                if (dIdleLimit <= dIdleSeconds)
                {
                    Disconnect();
					// Cleared after Disconnect, and TimedOut tells the caller why the session
					// ended.
					m_dSecondsIdle = 0;
                    m_bTimedOut = true;
                }
            }
        }
    }
}
