namespace Connex
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;
	using System.Collections.Specialized;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Resources;
	using System.Text.RegularExpressions;

	using DataLib;
	using UtilityLib;
	using CatRecordLib;
	using TemplateEditor;
	using ListLib;
	using KeymapsLib;
	using LabelEditorLib;

    using ALAPickCtrlLib;

    using LABELEDITORLib;

	/// <summary>
	/// A client implementation that can be accessed through COM Interop.
	/// </summary>
	public class Client
	{
        //Control x87 floating point error handling:
        [DllImport("msvcr100.dll", EntryPoint = "_controlfp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _controlfp_msvcr(int n, int mask);
        // The C runtime call exists only on Windows; elsewhere the managed runtime already masks
        // floating-point exceptions, so the control word is left as it is.
        public static int _controlfp(int n, int mask)
        {
            return (Environment.OSVersion.Platform == PlatformID.Win32NT) ? _controlfp_msvcr(n, mask) : 0;
        }
        const int _RC_NEAR = 0x00000000; /* Round mode = Round-to-nearest (default) */
        const int _PC_53 = 0x00010000;   /* Precision = 53 bits, DREAL type */
        const int _EM_INVALID = 0x00000010;   /* Invalid */
        const int _EM_ZERODIVIDE = 0x00000008;   /* Zero divide */
        const int _EM_OVERFLOW = 0x00000004;   /* Overflow */
        const int _EM_UNDERFLOW = 0x00000002;   /* Underflow */
        const int _EM_INEXACT = 0x00000001;   /* Inexact (precision) */
        const int _EM_DENORMAL = 0x00080000; /* Enable Denormal exceptions */
        /// <summary>
        /// The sum is 0x9001F: 0x10000 selects 53-bit precision, 0x80000 plus the five low bits
        /// 0x1F set every listed exception bit, and round-to-nearest adds 0. The UI-thread methods
        /// pass this value with mask 0xfffff. That mask covers all of these bits and the rounding
        /// bits between them, so each call sets precision, rounding and every listed exception bit
        /// together instead of changing only some of them.
        /// </summary>
        const int _CW_DEFAULT = _RC_NEAR +
            _PC_53 +
            _EM_DENORMAL +
            _EM_UNDERFLOW +
            _EM_OVERFLOW +
            _EM_ZERODIVIDE +
            _EM_INVALID +
            _EM_INEXACT;

        //Running object table registration:
        [DllImport("Ole32.Dll")]
        public static extern int CreateBindCtx(int reserved, out IBindCtx bindCtx);
        /// <summary>
        /// RegisterActiveObject publishes an object in the running object table under a class ID
        /// and returns a cookie. CreateBindCtx is used only by Dispose, to reach the same table and
        /// revoke that cookie.
        /// </summary>
        [DllImport("oleaut32.dll")]
        public static extern int RegisterActiveObject([MarshalAs(UnmanagedType.IUnknown)] object punk, ref Guid rclsid, uint dwFlags, out int pdwRegister);

		/// <summary>
		/// Prefixed to every field string that the unit-editing methods hand to the editor's
		/// InsertField and SetFieldText, ahead of the tag-first data. Reading goes the other way:
		/// the getters skip the first m_nFieldTagLen - 1 characters of each stored field.
		/// </summary>
		const string m_sFieldEditInd = "1";
		/// <summary>
		/// Length of a field tag such as "245". The editor's field strings hold two leading
		/// characters before the tag, so the code reads a tag with Substring(m_nFieldTagLen - 1,
		/// m_nFieldTagLen), the characters at indexes 2 to 4, and field data from index 2 onward.
		/// </summary>
		const int m_nFieldTagLen = 3;
		/// <summary>
		/// One-based cursor columns reported by the CursorColumn getter. The tag takes columns 1 to
		/// 3, the first indicator column 4 and the second column 5, and data starts at column 6. A
		/// cursor at data offset 2 therefore reports 6 + 2 = 8.
		/// </summary>
		const int m_nInd1Column = 4;
		const int m_nInd2Column = 5;
		const int m_nFieldColumn = 6;
		const int m_nInd1Position = 3;
		const int m_nInd2Position = 5;
		const int m_nFieldPosition = 7;

		/// <summary>
		/// Shared by every Client instance: the first constructor sets m_bInit and creates app, and
		/// later constructors reuse it. Every public wrapper reads app.InvokeRequired first, so a
		/// Client must be constructed before any member is called; with app still null that read
		/// throws.
		/// </summary>
		internal static bool m_bInit = false;
		internal static AppDesktop app = null;
        /// <summary>
        /// Static result slots for the thread hop. When a wrapper re-enters itself through
        /// app.Invoke, the inner call stores its result here on the UI thread. Invoke blocks until
        /// that call finishes, so the outer call then returns the same field. m_sOutParam1 does the
        /// same for a string out parameter, because the value an invoked call writes to its out
        /// argument lands in Invoke's object array, not in the caller's variable.
        /// </summary>
        private static bool m_bReturnVal = false;
        private static short m_shReturnVal = 0;
        private static int m_nReturnVal = 0;
        private static string m_sReturnVal = "";
        private static string m_sOutParam1 = "";
		/// <summary>
		/// Running-object-table cookie returned by RegisterActiveObject. A value of 0 means nothing
		/// is registered, and Dispose checks for that before revoking.
		/// </summary>
		static int m_dwRegister = 0;

        /// <summary>
        /// These delegate types exist only to hand a member back to app.Invoke, so each signature
        /// must match the member it wraps exactly. Several, such as DoReturnBoolDelegate,
        /// DoDelegate and DoStringDelegate, are shared by many members of the same shape. A new
        /// public member needs either a matching delegate here or one of the shared ones.
        /// </summary>
        private delegate void DoSuspendUpdateDelegate(bool bSuspend);

        private delegate void PauseResumeRecordingDelegate(short pause);
        private delegate void RecordingStartedDelegate();

        private delegate void SendKeysDelegate(string sKeys, bool bWait);
        private delegate bool DoLogonDelegate(string sAuthorization, string sPassword, string sLevel);
        /// <summary>
        /// Delegates with out parameters still work through Invoke, because arguments travel in an
        /// object array. The value the re-entered call writes there is never copied back to the
        /// outer caller's variable, which is why the wrappers return such values through
        /// m_sOutParam1.
        /// </summary>
        private delegate bool DoSearchLocalSystemDelegate(string sLocalRecordNumber, out string sErrorMessage);
        private delegate void DoLogoffDelegate();
        private delegate int DoSearchDelegate(string sDatabase, string sSearchTermData);
        private delegate bool DoBrowseDelegate(string sDatabase, string sIndex, string sBrowseTermData);
        private delegate bool DoBrowseExpandedDelegate(int nRecOffset, string sRootTerm, string sRootIndex, string sExpandedTerm);
        private delegate bool DoSetMyStatusDelegate(string sStatus);
        private delegate bool DoSetWorkflowDelegate(string sStatus);
        private delegate bool DoIsHeldByDelegate(string sSymbol, out string sState);
        private delegate string DoHoldingsDelegate();
        private delegate short DoValidateDelegate(out string sErrorList);
        private delegate bool DoReturnBoolDelegate();
        private delegate bool DoAltProduceAndUpdateHoldingsDelegate(bool bAdProduce, bool bAllProduce, short shExtraCards);
        private delegate bool DoIntDelegate(int nNum);
        private delegate int DoSaveOnlineDelegate();
        private delegate int SaveToLocalFileDelegate(bool bAuthUnlock, bool bDelete);
        private delegate bool DoGetListDataDelegate(out string sListData);
        private delegate bool DoGetListCellDataDelegate(int nRow, string sColumnName, out string sCellData);
        private delegate bool DoAddFieldLineDelegate(short shLineNum, string sFieldData);
        private delegate bool DoAddFieldDelegate(short shFieldInst, string sFieldData);
        private delegate bool DoDeleteFieldLineDelegate(short shLineNum);
        private delegate bool DoDeleteFieldDelegate(string sFieldTag, short shFieldInst);
        private delegate bool DoSetFieldLineDelegate(short shLineNum, string sFieldData);
        private delegate bool DoSetFieldDelegate(short shFieldInst, string sFieldData);
        private delegate bool DoGetFieldLineDelegate(short shLineNum, out string sData);
        private delegate bool DoGetFieldLineUnicodeDelegate(short shLineNum, out string sData);
        private delegate bool DoGetFieldDelegate(string sFieldTag, short shFieldInst, out string sData);
        private delegate bool DoGetFieldUnicodeDelegate(string sFieldTag, short shFieldInst, out string sData);
        private delegate bool DoGetFixedFieldDelegate(string sFieldName, out string sData);
        private delegate bool DoSetFixedFieldDelegate(string sFieldName, string sFieldData);
        private delegate bool DoGetSelectedTextDelegate(out string sText);
        private delegate bool DoSetSelectedTextDelegate(string sTextData);
        private delegate int DoGetFixedFieldPositionDelegate();
        private delegate void DoSetFixedFieldPositionDelegate(int nPos);
        private delegate void DoCloseRecordDelegate(bool bSaveRecord);
        private delegate int GetCursorColumnDelegate();
        private delegate void SetCursorColumnDelegate(int nPos);
        private delegate int GetCursorRowDelegate();
        private delegate void SetCursorRowDelegate(int nPos);
        private delegate int GetCursorPositionDelegate();
        private delegate void SetCursorPositionDelegate(int nPos);
        private delegate bool GetInsertModeDelegate();
        private delegate void SetInsertModeDelegate(bool bInsert);
        private delegate void CancelChangesDelegate();
        private delegate int SearchListDelegate(string sSearchTermData, string sColumnName, bool bExactMatch);
        private delegate void ListDelegate();
        private delegate bool DoStringAndBoolDelegate(string sText, bool bFlag);
        private delegate bool ReplaceTextDelegate(string sOldTextData, string sNewTextData, bool bMatchCase);
        private delegate int ReplaceTextAllDelegate(string sOldTextData, string sNewTextData, bool bMatchCase);
        private delegate bool PrintLabelsDelegate(string sHoldingCode, int nCopies, string sConstant1, string sNumbers1, string sConstant2, string sNumbers2);
        private delegate bool PrintLabelExDelegate(string sHoldingCode, string sSpine, string sCallNumber1, string sAuthor1, string sTitle1,
                                                    string sCallNumber2, string sAuthor2, string sTitle2, int nCopies,
                                                    string sConstant1, string sNumbers1, string sConstant2, string sNumbers2);
        private delegate bool StartLabelBatchDelegate();
        private delegate void EndLabelBatchDelegate();
        private delegate bool GetLabelTextHoldingDelegate(string sHoldingCode, out string sText);
        private delegate bool GetLabelTextDelegate(out string sText);
        private delegate bool QueryRecordStatusDelegate(string sStatusTerm, out string sReturnValue);
        private delegate short ItemTypeDelegate();
        private delegate bool SetTopWindowDelegate(int nWindowId);
        private delegate bool GetWindowTitleDelegate(int nWindowId, out string sTitle);
        private delegate int WindowCountDelegate();
        private delegate bool IsOnlineDelegate();
        private delegate bool DoStringDelegate(string sText);
        private delegate bool DoOpenWorkformDelegate(string sType, string sDb);
        private delegate void DoTabKeyDelegate(bool bForward);
        private delegate void DoCopyDelegate(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn);
        private delegate void DoDelegate();
        private delegate void DoCutDelegate(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn);
        private delegate bool DoApplyListCDDelegate(int nListIdx, int nOption);
        private delegate bool DoApplyNameCDDelegate(string sName, int nOption);
        private delegate int DoCreateLocalFileDelegate(string sPath);
        private delegate bool DoGetClassNumberDelegate(int nType, out string classNumber);
        private delegate void DoSetCursorFixedFieldDelegate(string sFieldName);
        private delegate bool DoDeriveNewRecordDelegate(bool bFixedFields);
        private delegate bool AssignMacroToKeyDelegate(string sKeyName, string sMacroName, bool bOverwrite);
        private delegate bool DoVELTARIXLinkBibsDelegate(string sVELTARIXNums);
        private delegate int DoECSIngestRecordsDelegate(string sVELTARIXSymbol, string sOrderId, string sItemIds);
        private delegate int DoECSReturnRecordsDelegate();
        private delegate bool DoInsertFromCitedRecordDelegate();


        //Create the application once and register this client in the running object table
        public Client()
        {
            // Only the first construction creates the application and registers it. m_bInit is set
            // before AppDesktop is built, so later constructions skip this block even if building
            // the application throws.
            if (m_bInit == false)
            {
                m_bInit = true;
                app = new AppDesktop();
                if (app != null)
                {
                    // The class ID is derived from the Client type itself, so the registration
                    // uses the same ID for this type each time. A lookup by that ID finds the
                    // running instance registered here.
                    Guid clsid = Marshal.GenerateGuidForType(typeof(Client));
                    // The registration cookie is kept in a static field so that Dispose can revoke
                    // it. A zero cookie means nothing was registered.
                    // No running object table exists outside Windows: the client stays unregistered.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        RegisterActiveObject(this, ref clsid, 0, out m_dwRegister);
                }
            }
        }

        public void SuspendUpdate(bool bSuspend)
        {
            // This is the marshaling pattern the public members below follow. Off the UI thread,
            // the member wraps itself in a delegate and calls app.Invoke, which runs it again on
            // the UI thread. There InvokeRequired is false and the ...MainThread method does the
            // work.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                SuspendUpdateMainThread(bSuspend);
            }
            else
            {
                //Call through main thread
                DoSuspendUpdateDelegate method =
                    new DoSuspendUpdateDelegate(SuspendUpdate);
                // Invoke blocks until the re-entered call returns, so window updates are already
                // suspended or resumed when this method returns to its caller.
                app.Invoke(method, new object[] { bSuspend });
            }
        }
        private void SuspendUpdateMainThread(bool bSuspend)
        {
            // Resets the floating-point control word to _CW_DEFAULT before touching the
            // application, as every UI-thread method here does. Code reached through COM then runs
            // with the same precision, rounding and exception bits, whatever earlier native code
            // on this thread left set.
            _controlfp(_CW_DEFAULT, 0xfffff);

            // Exceptions are swallowed here as in the other void UI-thread methods, so a failed
            // suspend or resume produces no result and no error for the caller.
            try
            {
                if (app != null)
                {
                    // bSuspend is passed straight through: true suspends window updates and false
                    // resumes them.
                    app.SuspendWindowUpdates(bSuspend);
                }
            }

            catch (Exception exp)
            {
            }
        }



        //Inherited from OLIB
        public void SendKeys(string sKeys, int nWait)
        {
            // nWait is an integer flag for COM callers. Any non-zero value means wait, so 1 and -1
            // both select SendWait.
            bool bWait = false;
            if (nWait != 0)
            {
                bWait = true;
            }
            DoSendKeys(sKeys, bWait);
        }
        private void DoSendKeys(string sKeys, bool bWait)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                SendKeysMainThread(sKeys, bWait);
            }
            else
            {
                //Call through main thread
                SendKeysDelegate method =
                    new SendKeysDelegate(DoSendKeys);
                app.Invoke(method, new object[] { sKeys, bWait });
            }
        }
        private void SendKeysMainThread(string sKeys, bool bWait)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
			try
			{
				// Brings the application forward first, because SendKeys delivers keystrokes to
				// whichever window is active.
				app.Activate();

                // SendWait returns only after the keystrokes have been processed; Send queues them
                // and returns at once, so work that depends on the keys' effect needs the waiting
                // form.
                if (bWait == true)
                {
                    System.Windows.Forms.SendKeys.SendWait(sKeys);
                }
                else
                {
                    System.Windows.Forms.SendKeys.Send(sKeys);
                }
            
			}

			catch (Exception exp)
			{
			}
        }


        //Inherited from OLIB
        public bool Logon(string sAuthorization, string sPassword, string sLevel)
        {
            // On the direct path LogonMainThread's result is stored in m_bReturnVal. On the Invoke
            // path the re-entered Logon stores it there on the UI thread, and the same field is
            // returned below in both cases.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = LogonMainThread(sAuthorization, sPassword, sLevel);                
            }
            else
            {
                //Call through main thread
                DoLogonDelegate method =
                    new DoLogonDelegate(Logon);
                app.Invoke(method, new object[] { sAuthorization, sPassword, sLevel });
            }
            return m_bReturnVal;
        }
        private bool LogonMainThread(string sAuthorization, string sPassword, string sLevel)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

			bool bLogon = false;
			try
			{				
				string sLogonLevel = sLevel;

				// Logging on needs an existing host session object; without one the method returns
				// false without trying.
				if(app != null  &&  app.m_HostSession != null)
				{
					// sPassword is expected in the form that deCryptStr decodes. The decoded text
					// exists only as the argument to app.Logon and is not stored by this class.
					bLogon = app.Logon(sAuthorization, new UtilityLib.Encrypt().deCryptStr(sPassword), sLogonLevel, false);
				}
			}

			catch (Exception exp)
			{
			}
			return bLogon;
		}

        //Not part of OLIB
        public bool SearchLocalSystem(string sLocalRecordNumber, out string sErrorMessage)
        {
            // Assigned first because the Invoke path places sErrorMessage in the argument array,
            // and an out parameter must be assigned before it is read.
            sErrorMessage = "";
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SearchLocalSystemMainThread(sLocalRecordNumber, out sErrorMessage);
                // Stored so that an outer call which reached this one through Invoke can pick the
                // message up from m_sOutParam1 once Invoke returns.
                m_sOutParam1 = sErrorMessage;
            }
            else
            {
                //Call through main thread
                DoSearchLocalSystemDelegate method = new DoSearchLocalSystemDelegate(SearchLocalSystem);
                // The out value of the UI-thread call comes back through m_sOutParam1, as in IsHeldBy.
                app.Invoke(method, new object[] { sLocalRecordNumber, sErrorMessage });
                sErrorMessage = m_sOutParam1;
            }
            return m_bReturnVal;
        }
        private bool SearchLocalSystemMainThread(string sLocalRecordNumber, out string sErrorMessage)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            sErrorMessage = "";
            bool bSearch = false;
            try
            {
                if (app != null)
                {
                    // Z3950BatchRecordSearch reports success with 0. Any other value leaves
                    // bSearch false, while sErrorMessage keeps whatever text the search set.
                    if(app.Z3950BatchRecordSearch(sLocalRecordNumber, out sErrorMessage) == 0)
                    {
                        bSearch = true;
                    }
                }
            }

            catch (Exception exp)
            {
            }

            return bSearch;
        }

        //Inherited from OLIB
        public void Logoff()
        {
            // Logoff is void, so neither path touches a static result field; the Invoke path only
            // waits for the UI thread to finish.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                LogoffMainThread();
            }
            else
            {
                //Call through main thread
                DoLogoffDelegate method =
                    new DoLogoffDelegate(Logoff);
                app.Invoke(method, new object[] { });
            }
        }
        private void LogoffMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

			try
			{
				if(app != null)
				{
					// The outcome of app.Logoff is not observed and any exception is swallowed, so
					// the caller cannot tell from this call whether the session ended; IsOnline
					// reports the session state.
					app.Logoff(false);
				}
			}

			catch (Exception exp)
			{
			}
        }

        //Inherited from OLIB
        public int Search(string sDatabase, string sSearchTermData)
        {
            // Returns the hit count as an int. On the Invoke path the re-entered Search stores the
            // count in m_nReturnVal on the UI thread, and the outer call returns that field.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = SearchMainThread(sDatabase, sSearchTermData);
            }
            else
            {
                //Call through main thread
                DoSearchDelegate method =
                    new DoSearchDelegate(Search);
                app.Invoke(method, new object[] { sDatabase, sSearchTermData });
            }
            return m_nReturnVal;
        }
        private int SearchMainThread(string sDatabase, string sSearchTermData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            int nNumHits = 0;
			try
			{
				// Search terms arrive in the ALA font encoding and are converted once. Both the
				// host queries and the local query below use the converted sTermCat.
				string sTermCat = Utility.AlaFontToUnicode(sSearchTermData);

				// User info and the local database UI must exist even for host searches, because
				// the switch reads local database objects and InitializeFromCommandLine needs the
				// institution code.
				if(app != null  &&  app.m_UserInfo != null  &&  app.m_LocalDbUI != null)
				{
					HostQuery hq = null;
					LocalDB lDB = null;
					// -1 matches none of the cases below, so an unrecognised database code leaves
					// both hq and lDB null and the method returns 0 hits.
					Db.Type dbType = (Db.Type)(-1);
					
					// Codes are lower-cased first, so "WC" and "wc" both select onlineBibOluc.
					sDatabase = sDatabase.ToLower();
					switch(sDatabase)
					{
						// bl, bc, al, ac and ml pick a local database object, and the search runs
						// locally. wc, bs, bd, af, as, ad, br, ar and mc create a HostQuery, and
						// the search is sent to the host session.
						case "wc":
							dbType = Db.Type.onlineBibOluc;
							hq = new HostQuery();
							// wc and mc initialize their query here from the term. Every other
							// host code gets its query built further down from the command-line
							// form of the term.
							hq.InitializeWCCommand(sTermCat);
							break;

						case "bs":
							dbType = Db.Type.onlineBibSave;
							hq = new HostQuery();
							break;

						case "bd":
							dbType = Db.Type.onlineBibCD;
							hq = new HostQuery();
							break;

						case "bl":
							dbType = Db.Type.localBib;
							lDB = app.m_LocalDbUI.m_LocalDBBib;
							break;

						case "bc":
							dbType = Db.Type.localBibCD;
							lDB = app.m_LocalDbUI.m_LocalDBBibCD;
							break;

						case "af":
							dbType = Db.Type.onlineAuth;
							hq = new HostQuery();
							break;

						case "as":
							dbType = Db.Type.onlineAuthSave;
							hq = new HostQuery();
							break;

						case "ad":
							dbType = Db.Type.onlineAuthCD;
							hq = new HostQuery();
							break;

						case "al":
							dbType = Db.Type.localAuth;
							lDB = app.m_LocalDbUI.m_LocalDBAuth;
							break;

						case "ac":
							dbType = Db.Type.localAuthCD;
							lDB = app.m_LocalDbUI.m_LocalDBAuthCD;
							break;

						case "br":
							dbType = Db.Type.onlineBibReview;
							hq = new HostQuery();
							break;

						case "ar":
							dbType = Db.Type.onlineAuthReview;
							hq = new HostQuery();
							break;

						case "mc":
							dbType = Db.Type.onlineMCSCat;
							hq = new HostQuery();
							hq.InitializeCommand(sTermCat, dbType);
							break;

						case "ml":
							dbType = Db.Type.localBibMCS;
							lDB = app.m_LocalDbUI.m_LocalDBBibMCS;
							break;
					}
                    // A host code with no session object returns 0 hits rather than searching
                    // locally, because lDB stays null for every host code.
                    if (hq != null  &&  app.m_HostSession != null)
                    {
                        if ((dbType == Db.Type.onlineBibOluc)  ||  (dbType == Db.Type.undefined)
                            ||  (dbType == Db.Type.onlineMCSCat)  ||  (dbType == Db.Type.undefined))
                        {
                        }
                        else
                        {
                            // Database types other than onlineBibOluc and onlineMCSCat have their
                            // query built here from the term, with the user's institution code
                            // added.
                            hq.InitializeFromCommandLine(sTermCat, dbType, app.m_UserInfo.InstCode);
                        }
                        if(hq != null)
                        {
                            // The local Db.Type is translated into the host's database id before
                            // searching. The session's hit count is cast to int for the caller.
                            ConnexionUISchema.databaseId host_db_type = Db.GetHostDbType(dbType);
                            nNumHits = (int)app.m_HostSession.Search(host_db_type, hq, false);
                        }
                    }
                    else if (lDB != null)
                    {
                        // Local searches build a LocalQuery from the same converted term and run
                        // it against the local database object chosen in the switch.
                        LocalQuery lq = new LocalQuery();
                        lq.InitializeFromCommandLine(sTermCat, dbType);
                        nNumHits = lDB.Search(lq, false, true);
                    }
				}
                //Must pump messages since we can no longer handle ugly <form> messages:
                Application.DoEvents();
			}

			catch (Exception exp)
			{
			}

            return nNumHits;
        }

        //Inherited from OLIB
        public bool Browse(string sDatabase, string sIndex, string sBrowseTermData)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = BrowseMainThread(sDatabase, sIndex, sBrowseTermData);                
            }
            else
            {
                //Call through main thread
                DoBrowseDelegate method =
                    new DoBrowseDelegate(Browse);
                app.Invoke(method, new object[] { sDatabase, sIndex, sBrowseTermData });
            }
            return m_bReturnVal;
        }
        private bool BrowseMainThread(string sDatabase, string sIndex, string sBrowseTermData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bBrowse = false;
			try
			{
				// The browse term is converted from the ALA font encoding; sIndex is used as given
				// unless the authority case rewrites it.
				string sTermAuth = Utility.AlaFontToUnicode(sBrowseTermData);

                if (app != null && app.m_HostSession != null)
                {
                    // oluc is the default host database. Only "af" switches to the authority
                    // database and rewrites sIndex through ConvertBrowseIndex; "hp" and any
                    // unknown code browse oluc with sIndex unchanged.
                    ConnexionUISchema.databaseId eHostDb = ConnexionUISchema.databaseId.oluc;
					switch(sDatabase.ToLower())
					{
						case "af":
							eHostDb = ConnexionUISchema.databaseId.CorcAuthDB;
							sIndex = CommandLineParser.ConvertBrowseIndex(sIndex, true);
							break;

						case "hp":
							eHostDb = ConnexionUISchema.databaseId.oluc;
							break;

						default:
							eHostDb = ConnexionUISchema.databaseId.oluc;
							break;
					}
                    // Returns the session's own success flag for the browse.
                    bBrowse = app.m_HostSession.Browse(eHostDb, sTermAuth, sIndex, false);
                }
            }

			catch (Exception exp)
			{
			}

            return bBrowse;
        }

        //Inherited from OLIB
        public bool BrowseAuthorityExpanded(int nRecOffset, string sRootIndex, string sRootTerm, string sExpandedTerm)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = BrowseAuthorityExpandedMainThread(nRecOffset, sRootIndex, sRootTerm, sExpandedTerm);
            }
            else
            {
                //Call through main thread
                DoBrowseExpandedDelegate method =
                    new DoBrowseExpandedDelegate(BrowseAuthorityExpanded);
                app.Invoke(method, new object[] { nRecOffset, sRootIndex, sRootTerm, sExpandedTerm });
            }
            return m_bReturnVal;
        }
        private bool BrowseAuthorityExpandedMainThread(int nRecOffset, string sRootIndex, string sRootTerm, string sExpandedTerm)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bBrowseAuthorityExpanded = false;
			try
			{
				// Both terms are converted to Unicode, while the index goes through
				// ConvertBrowseIndex in the root-browse case below instead.
				sRootTerm = Utility.AlaFontToUnicode(sRootTerm);
				sExpandedTerm = Utility.AlaFontToUnicode(sExpandedTerm);
				if(app != null  &&  app.m_HostSession != null  &&  app.m_ListManager != null)
				{
					// Offset 0 starts a new root browse and needs both a term and an index. A
					// positive offset expands an item of the current browse list. A negative
					// offset matches neither branch and returns false.
					if(nRecOffset == 0  &&  sRootTerm != null  &&  sRootTerm != "" 
						&&  sRootIndex != null  &&  sRootIndex != "")
					{
						// Only the root-browse branch converts the index; the expand branch does
						// not use sRootIndex at all.
						sRootIndex = CommandLineParser.ConvertBrowseIndex(sRootIndex, true);
                        bBrowseAuthorityExpanded = app.m_HostSession.BrowseAuthority(ConnexionUISchema.databaseId.CorcAuthDB, 
                            sRootTerm, sRootIndex, sExpandedTerm, null, false);
					}
					else if(nRecOffset > 0)
					{
						ListLib.ListBase listActive = GetActiveList();
						if(listActive != null  &&  listActive.ListType == 17)		//Browse names list
						{
							HitList hitList = app.m_ListManager.GetActiveHitList();
							// nRecOffset is one-based for callers and the hit list is zero-based,
							// so offset 3 expands hit-list item 2.
							bBrowseAuthorityExpanded = app.m_HostSession.BrowseAuthorityExpanded(hitList, nRecOffset-1, sExpandedTerm, false);
						}
					}

				}
			}

			catch (Exception exp)
			{
			}

            return bBrowseAuthorityExpanded;
        }

        //Inherited from OLIB
        public bool SetMyStatus(string sStatus)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetMyStatusMainThread(sStatus);                
            }
            else
            {
                //Call through main thread
                DoSetMyStatusDelegate method =
                    new DoSetMyStatusDelegate(SetMyStatus);
                app.Invoke(method, new object[] { sStatus });
            }
            return m_bReturnVal;
        }
        private bool SetMyStatusMainThread(string sStatus)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSetMyStatus = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null  &&  app.m_HostSession != null
					&&  sStatus != null  &&  sStatus != "")
				{
					// A status longer than 40 characters is cut to its first 40, so a 55-character
					// string keeps the characters at indexes 0 to 39.
					if(sStatus.Length > 40)
					{
						sStatus = sStatus.Substring(0, 40);
					}

					// A record open in the editor takes precedence: only that record is updated,
					// and the list row at its HitListIndex is refreshed. Without an open record
					// the selected rows of the active list are updated instead.
					CatRecordLib.CatRecord rec = GetActiveRecord();
					if(rec != null)
					{
						bSetMyStatus = app.SetMyStatus(sStatus, rec, true);
						app.m_ListManager.SetMyStatus(sStatus, rec.HitListIndex, true);
					}
					else
					{
						int [] nIndexs = null;
                        DataLib.HitList hlSel = null;
						// GetListSelectedIndexs supplies the selected row indexes together with
						// the hit list they belong to. All rows come from that one list, so the
						// online or local choice is made once, before the loop.
						if(app.m_ListManager.GetListSelectedIndexs(out nIndexs, out hlSel)  &&  nIndexs != null  &&  hlSel != null)
						{
                            int nStartRec = 0, nEndRec = 0;
                            bool bOnline = hlSel.IsOnlineList();

                            int nRet = 0;
                            // nIndexs.GetLength(0) is the number of selected rows. Each row is
                            // fetched, given the status, shown in the list and then written back
                            // in turn.
                            for(int i=0; i < nIndexs.GetLength(0); i++)
                            {
                                if(bOnline == true)
                                {
                                    // Online rows need the start and end record numbers from the
                                    // list manager before the host session can fetch the full
                                    // record.
                                    app.m_ListManager.GetListItemInfo(nIndexs[i], out nStartRec, out nEndRec);
                                    nRet = (int)app.m_HostSession.GetItem(hlSel, nIndexs[i], nStartRec, nEndRec, false, false, out rec);
                                }
                                else
                                {
                                    nRet = app.m_LocalDbUI.GetItem(hlSel, nIndexs[i], false, out rec);
                                }
                                // Rows that fail to load are skipped. bSetMyStatus ends up holding
                                // the result for the last row that loaded, not a combined result
                                // for all rows.
                                if (nRet == (int)ConnexionUISchema.statusCode.SUCCESS  &&  rec != null)
                                {
                                    bSetMyStatus = app.SetMyStatus(sStatus, rec, false);

                                    app.m_ListManager.SetMyStatus(sStatus, nIndexs[i], true);
                                    // Each record is written back the way it was fetched: online
                                    // records through the host session's SaveOnline, and local
                                    // ones through SaveRecord followed by UnlockRecord.
                                    if(bOnline == true)
                                    {
                                        app.m_HostSession.SaveOnline(rec, false, false);
                                    }
                                    else
                                    {
                                        app.m_LocalDbUI.SaveRecord(rec, false);
                                        app.m_LocalDbUI.UnlockRecord(rec);
                                    }
                                }
							}

						}
					}
				}
			}

			catch (Exception exp)
			{
			}

            return bSetMyStatus;
        }

        //Inherited from OLIB
        public bool SetWorkflowStatus(string sStatus)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetWorkflowMainThread(sStatus);                
            }
            else
            {
                //Call through main thread
                DoSetWorkflowDelegate method =
                    new DoSetWorkflowDelegate(SetWorkflowStatus);
                app.Invoke(method, new object[] { sStatus });
            }
            return m_bReturnVal;
        }
        private bool SetWorkflowMainThread(string sStatus)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSetWorkflow = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null  &&  app.m_HostSession != null
					&&  sStatus != null  &&  sStatus != "")
				{
					// Matching is case-insensitive. "complete" and "completed" both map to
					// eCompleted; any other text leaves eStatus at eBlankCell, so nothing is
					// changed and false is returned.
					sStatus = sStatus.ToLower();
					Utility.WorkflowStatus eStatus = Utility.WorkflowStatus.eBlankCell;
					switch(sStatus)
					{
						case "complete":
						case "completed":
							eStatus = Utility.WorkflowStatus.eCompleted;
							break;

						case "in process":
							eStatus = Utility.WorkflowStatus.eInProcess;
							break;

						case "in review":
							eStatus = Utility.WorkflowStatus.eInReview;
							break;

						case "new":
							eStatus = Utility.WorkflowStatus.eNew;
							break;

						default:
							sStatus = null;
							break;
					}

					// An unrecognised status never reaches either the record or the list.
					if(eStatus != Utility.WorkflowStatus.eBlankCell)
					{
						CatRecordLib.CatRecord rec = GetActiveRecord();
						if(rec != null)
						{
							// Authority records always receive eNeedsDARecord, whatever status
							// text was passed. QueryRecordStatus reports that value back as
							// "Complete".
							if(rec.IsAuthRecord() == true)
							{
								eStatus = Utility.WorkflowStatus.eNeedsDARecord;
							}
							bSetWorkflow = app.SetWorkflowStatus(eStatus, rec, true);
							app.m_ListManager.UpdateWorkflowstatus(eStatus, rec.HitListIndex, true);
						}
						else
						{
                            int[] nIndexs = null;
                            DataLib.HitList hlSel = null;
                            if (app.m_ListManager.GetListSelectedIndexs(out nIndexs, out hlSel) && nIndexs != null && hlSel != null)
                            {
                                // Rows from an onlineLinkedBibs list are likewise set to
                                // eNeedsDARecord instead of the requested status.
                                if (hlSel.Type == DataLib.HitList.ListType.onlineLinkedBibs
                                    || hlSel.Type == DataLib.HitList.ListType.onlineLinkedBibs)
                                {
                                    eStatus = Utility.WorkflowStatus.eNeedsDARecord;
                                }
                                int nStartRec = 0, nEndRec = 0;
                                bool bOnline = hlSel.IsOnlineList();

                                int nRet = 0;
                                // Same fetch, update and write-back loop as SetMyStatusMainThread,
                                // with the list updated through UpdateWorkflowstatus. bSetWorkflow
                                // reflects the last row that loaded.
                                for (int i = 0; i < nIndexs.GetLength(0); i++)
                                {
                                    if (bOnline == true)
                                    {
                                        app.m_ListManager.GetListItemInfo(nIndexs[i], out nStartRec, out nEndRec);
                                        nRet = (int)app.m_HostSession.GetItem(hlSel, nIndexs[i], nStartRec, nEndRec, false, false, out rec);
                                    }
                                    else
                                    {
                                        nRet = app.m_LocalDbUI.GetItem(hlSel, nIndexs[i], false, out rec);
                                    }
                                    if (nRet == (int)ConnexionUISchema.statusCode.SUCCESS && rec != null)
                                    {
                                        bSetWorkflow = app.SetWorkflowStatus(eStatus, rec, false);

                                        app.m_ListManager.UpdateWorkflowstatus(eStatus, nIndexs[i], true);
                                        if (bOnline == true)
                                        {
                                            app.m_HostSession.SaveOnline(rec, false, false);
                                        }
                                        else
                                        {
                                            app.m_LocalDbUI.SaveRecord(rec, false);
                                            app.m_LocalDbUI.UnlockRecord(rec);
                                        }
                                    }
                                }
                            }
						}
					}
				}
			}

			catch (Exception exp)
			{
			}

            return bSetWorkflow;
        }

        //Inherited from OLIB
        public bool IsHeldBy(string sSymbol, out string sState)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = IsHeldByMainThread(sSymbol, out sState);
                m_sOutParam1 = sState;
            }
            else
            {
                // Assigned before Invoke because the variable is placed in the argument array. The
                // real value comes back through m_sOutParam1 at the end.
                sState = "";

                //Call through main thread
                DoIsHeldByDelegate method =
                    new DoIsHeldByDelegate(IsHeldBy);
                app.Invoke(method, new object[] { sSymbol, sState });
            }
            // Runs on both paths. After the direct call it re-reads the value just stored; after
            // Invoke it picks up what the UI-thread call stored.
            sState = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool IsHeldByMainThread(string sSymbol, out string sState)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bHeldBy = false;
            sState = "";
			try
			{
				if(app != null  &&  app.m_HostSession != null)
				{
					string sErrStr = null;
					bool bInstActive = false;
					bool bNoMasterFound = false;
					int nCat = 0;
					ConnexionUISchema.displayHoldingsResponseHoldingsInfo[] holdsInfo = null;
					// Fetches all holdings of the session's current record. The error string,
					// cataloger count and other flags returned alongside are not used here.
					bHeldBy = app.m_HostSession.GetHoldingsInfo(ConnexionUISchema.holdingsType.allHoldings, false, out sErrStr,
						out nCat, out bInstActive, out bNoMasterFound, out holdsInfo);
					if(bHeldBy == true  &&  holdsInfo != null)
					{
						// The fetch succeeded, so from here on true means the symbol was found and
						// the flag is reset first; a failed fetch keeps false.
						bHeldBy = false;
						foreach(ConnexionUISchema.displayHoldingsResponseHoldingsInfo info in holdsInfo)
						{
							if(info.institutionInfo != null)
							{
								foreach(ConnexionUISchema.displayHoldingsResponseHoldingsInfoInstitutionInfo inst in info.institutionInfo)
								{
									// Symbols are compared case-insensitively, so "abc" matches
									// "ABC". The break leaves only the inner loop, so if a later
									// holdings group also lists the symbol, its stateCode replaces
									// the one already stored.
									if(inst.instCode.ToLower() == sSymbol.ToLower())
									{
										bHeldBy = true;
										sState = info.stateCode;
										break;
									}
								}
							}
						}

					}
				}
			}

			catch (Exception exp)
			{
			}
			
			return bHeldBy;
		}

        //Inherited from OLIB
        public string Holdings()
        {
            // HoldingsMainThread is a property, so the direct path reads it. The Invoke path
            // re-enters Holdings, which stores the string in m_sReturnVal for the outer call to
            // return.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_sReturnVal = HoldingsMainThread;
            }
            else
            {
                //Call through main thread
                DoHoldingsDelegate method =
                    new DoHoldingsDelegate(Holdings);
                app.Invoke(method, new object[] { });
            }
            return m_sReturnVal;
        }
        /// <summary>
        /// Returns the institution codes of every holding joined by commas, so codes AAA and BBB
        /// give "AAA,BBB". It returns null rather than an empty string when the fetch fails, finds
        /// nothing or throws.
        /// </summary>
        private string HoldingsMainThread
        {
            get
            {
                _controlfp(_CW_DEFAULT, 0xfffff);

                string sHoldings = null;
                try
                {
                    if (app != null && app.m_HostSession != null)
                    {
                        string errStr = null;
                        bool bActiveInsts = false;
                        bool bNoMasterFnd = false;
                        int nHOCNumCatalogers = 0;
                        ConnexionUISchema.displayHoldingsResponseHoldingsInfo[] holdInfo = null;
                        if (app.m_HostSession.GetHoldingsInfo(ConnexionUISchema.holdingsType.allHoldings, false,
                                    out errStr, out nHOCNumCatalogers, out bActiveInsts, out bNoMasterFnd, out holdInfo) == true
                            && holdInfo != null)
                        {
                            foreach (ConnexionUISchema.displayHoldingsResponseHoldingsInfo info in holdInfo)
                            {
                                if (info.institutionInfo != null)
                                {
                                    foreach (ConnexionUISchema.displayHoldingsResponseHoldingsInfoInstitutionInfo inst in info.institutionInfo)
                                    {
                                        // The first code is appended to a null string, which C#
                                        // concatenation treats as empty; only later codes get a
                                        // leading comma.
                                        if (sHoldings != null)
                                        {
                                            sHoldings += ",";
                                        }
                                        sHoldings += inst.instCode;
                                    }
                                }
                            }

                        }
                    }
                }

                catch (Exception exp)
                {
                }

                return sHoldings;
            }
        }

        //Inherited from OLIB
        public short Validate(out string sErrorList)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_shReturnVal = ValidateMainThread(out sErrorList);
                m_sOutParam1 = sErrorList;
            }
            else
            {
                // Assigned before Invoke because the variable goes into the argument array. The
                // list itself comes back through m_sOutParam1.
                sErrorList = "";

                //Call through main thread
                DoValidateDelegate method =
                    new DoValidateDelegate(Validate);
                app.Invoke(method, new object[] { sErrorList });
            }
            sErrorList = m_sOutParam1;
            return m_shReturnVal;
        }
        private short ValidateMainThread(out string sErrorList)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            short shValidateStatus = 0;
            sErrorList = "";
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					StringCollection errCollection = null;
                    // A status above 0 is treated as having errors to report; 0 leaves sErrorList
                    // empty.
                    shValidateStatus = app.m_FinalActions.Validate(false, out errCollection);
					if(shValidateStatus > 0)
					{
						foreach(string err in errCollection)
						{
							// Errors are joined with "|" and the trailing separator is dropped, so
							// errors "a" and "b" give "a|b|" and then "a|b". With an empty
							// collection, Substring(0, -1) throws and the catch below reports that
							// exception instead.
							sErrorList = sErrorList + err + "|";
						}

						sErrorList = sErrorList.Substring(0, sErrorList.Length-1);	//Strip off last "|"
					}
				}

			}

			catch (Exception exp)
			{
                // Any exception becomes status 1 with its message as the error list, so a failure
                // inside this method always shows as a non-zero status with text.
                sErrorList = exp.Message;
                shValidateStatus = 1; //app error
            }

            return shValidateStatus;
		}

        //Inherited from OLIB
        public bool UpdateHoldings()
        {
            // UpdateHoldings and the final-action members after it, through ControlHeadingsAll,
            // share one shape. A DoReturnBoolDelegate hop leads to a UI-thread method that calls a
            // single m_FinalActions method and returns false when that object is missing or the
            // call throws.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = UpdateHoldingsMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(UpdateHoldings);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool UpdateHoldingsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bUpdateHoldings = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bUpdateHoldings = app.m_FinalActions.UpdateHoldings(false, false);
				}

			}

			catch (Exception exp)
			{
			}
            return bUpdateHoldings;
		}

        //Inherited from OLIB
        public bool ProduceAndUpdateHoldings()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ProduceAndUpdateHoldingsMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ProduceAndUpdateHoldings);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ProduceAndUpdateHoldingsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bProduceandUpdate = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bProduceandUpdate = app.m_FinalActions.ProduceAndUpdateHoldings(false, false);
				}

			}

			catch (Exception exp)
			{
			}

            return bProduceandUpdate;
        }

        //Inherited from OLIB
        public bool AltProduceAndUpdateHoldings(bool bAdProduce, bool bAllProduce, short shExtraCards)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = AltProduceAndUpdateHoldingsMainThread(bAdProduce, bAllProduce, shExtraCards);                
            }
            else
            {
                //Call through main thread
                DoAltProduceAndUpdateHoldingsDelegate method =
                    new DoAltProduceAndUpdateHoldingsDelegate(AltProduceAndUpdateHoldings);
                app.Invoke(method, new object[] { bAdProduce, bAllProduce, shExtraCards });
            }
            return m_bReturnVal;
        }
        private bool AltProduceAndUpdateHoldingsMainThread(bool bAdProduce, bool bAllProduce, short shExtraCards)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bAltProduceandUpdate = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					// bAdProduce, bAllProduce and shExtraCards are forwarded unchecked; the two
					// trailing false arguments are fixed for calls from this class.
					bAltProduceandUpdate = app.m_FinalActions.AltProduceAndUpdateHoldings(bAdProduce, bAllProduce, shExtraCards, false, false);
				}

			}

			catch (Exception exp)
			{
			}
            return bAltProduceandUpdate;
        }

        //Inherited from OLIB
        public bool DeleteHoldings()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DeleteHoldingsMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(DeleteHoldings);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool DeleteHoldingsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bDeleteHoldings = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bDeleteHoldings = app.m_FinalActions.DeleteHoldings(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bDeleteHoldings;
		}

        //Inherited from OLIB
        public bool Lock()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = LockMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(Lock);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool LockMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bLock = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bLock = app.m_FinalActions.Lock(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bLock;
		}

        //Inherited from OLIB
        public bool ReleaseRecordLock()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ReleaseRecordLockMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ReleaseRecordLock);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ReleaseRecordLockMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bRelease = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bRelease = app.m_FinalActions.Release(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bRelease;
        }

        //Inherited from OLIB
        public bool ReplaceRecord()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ReplaceRecordMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ReplaceRecord);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ReplaceRecordMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bReplace = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bReplace = app.m_FinalActions.Replace(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bReplace;
        }

        //Inherited from OLIB
        public bool ReplaceAndUpdateHoldings()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ReplaceAndUpdateHoldingsMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ReplaceAndUpdateHoldings);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ReplaceAndUpdateHoldingsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bReplaceUpdate = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bReplaceUpdate = app.m_FinalActions.ReplaceAndUpdateHoldings(false, false);
				}

			}

			catch (Exception exp)
			{
			}
            return bReplaceUpdate;
        }

        //Inherited from OLIB
        public int SaveOnline()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = SaveOnlineMainThread();                
            }
            else
            {
                //Call through main thread
                DoSaveOnlineDelegate method =
                    new DoSaveOnlineDelegate(SaveOnline);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private int SaveOnlineMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            // -1 means no save was attempted or the save threw. Any other value is the status from
            // m_FinalActions.SaveOnline, cast to int.
            int shSaveOnlineStatus = -1;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					// Every save from this entry point applies all constant data fields
					// (Utility.ApplyConstantDataFields.All).
					shSaveOnlineStatus = (int)app.m_FinalActions.SaveOnline(false, Utility.ApplyConstantDataFields.All, true, false);
				}

			}

			catch (Exception exp)
			{
			}

            return shSaveOnlineStatus;
        }

        //Inherited from OLIB
        public int SaveToLocalFile(bool bAuthUnlock, bool bDelete)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = SaveToLocalFileMainThread(bAuthUnlock, bDelete);                
            }
            else
            {
                //Call through main thread
                SaveToLocalFileDelegate method =
                    new SaveToLocalFileDelegate(SaveToLocalFile);
                app.Invoke(method, new object[] { bAuthUnlock, bDelete });
            }
            return m_nReturnVal;
        }
        private int SaveToLocalFileMainThread(bool bAuthUnlock, bool bDelete)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            // -1 is returned when there is no final-actions object or the save throws; otherwise
            // the file status from SaveToLocalFile is passed back unchanged.
            int nSaveToLocalStatus = -1;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					// bAuthUnlock and bDelete come straight from the caller, while the first and
					// last arguments are fixed at false. CloseRecordMainThread calls the same
					// method with true as its first argument.
					nSaveToLocalStatus = app.m_FinalActions.SaveToLocalFile(false, bAuthUnlock, bDelete, false);
				}

			}

			catch (Exception exp)
			{
			}

			return nSaveToLocalStatus;
		}

        //Inherited from OLIB
        public bool DeleteRecord()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DeleteRecordMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(DeleteRecord);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool DeleteRecordMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bDeleteStatus = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bDeleteStatus = app.m_FinalActions.DeleteRecord(false);
				}

			}

			catch (Exception exp)
			{
			}

			return bDeleteStatus;
		}

        //Inherited from OLIB
        public bool Export()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ExportMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(Export);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ExportMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bExportStatus = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					// Uses the LocalExport overload without a path. ExportAppendMainThread calls
					// the overload that takes the caller's file path.
					bExportStatus = app.m_FinalActions.LocalExport(false);
				}

			}

			catch (Exception exp)
			{
			}
			
			return bExportStatus;
		}

        //Inherited from OLIB
        public bool ControlHeadingsAll()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ControlHeadingsAllMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ControlHeadingsAll);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ControlHeadingsAllMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bControlHeadingsAll = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bControlHeadingsAll = app.m_FinalActions.ControlAllHeadings(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bControlHeadingsAll;
		}



		//
		//- new analogs for Unit Editing -
		//
		//Add field to record (right after line given)
		public bool AddFieldLine(short shLineNum, string sFieldData)
		{
            // The unit-editing members from here on act on the record that
            // app.m_RecordManager.GetActiveRecord() returns, and do nothing when that record or
            // its editor is missing.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = AddFieldLineMainThread(shLineNum, sFieldData);                
            }
            else
            {
                //Call through main thread
                DoAddFieldLineDelegate method =
                    new DoAddFieldLineDelegate(AddFieldLine);
                app.Invoke(method, new object[] { shLineNum, sFieldData });
            }
            return m_bReturnVal;
        }
        private bool AddFieldLineMainThread(short shLineNum, string sFieldData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bFieldAdd = false;
            try
            {
				// The data is converted before the checks, so a null conversion result is rejected
				// like missing input. shLineNum must be at least 1.
				string sDataUnicode = Utility.AlaFontToUnicode(sFieldData);
                if(app != null  &&  app.m_RecordManager != null  &&  shLineNum > 0  &&  sDataUnicode != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if(rec != null  &&  rec.editor != null)
                    {
						// Caller line numbers are one-based and editor rows zero-based, so
						// shLineNum 3 inserts at row 2. The m_sFieldEditInd prefix goes in front
						// of the tag-first data.
						rec.editor.InsertField(shLineNum-1, true, m_sFieldEditInd + sDataUnicode, false);
						// Moves the cursor to the new line's first column. These assignments go
						// through the public CursorRow and CursorColumn properties, which run
						// directly because this code is already on the UI thread.
						CursorRow = shLineNum;
						CursorColumn = 1;
                        bFieldAdd = true;
					}
				}

			}

			catch (Exception exp)
			{
			}

            return bFieldAdd;
		}

		//Add field to record (at end of previous fields with same tag)
		public bool AddField(short shFieldInst, string sFieldData)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = AddFieldMainThread(shFieldInst, sFieldData);                
            }
            else
            {
                //Call through main thread
                DoAddFieldDelegate method =
                    new DoAddFieldDelegate(AddField);
                app.Invoke(method, new object[] { shFieldInst, sFieldData });
            }
            return m_bReturnVal;
        }
        private bool AddFieldMainThread(short shFieldInst, string sFieldData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bFieldAdd = false;
            try
            {
				string sDataUnicode = Utility.AlaFontToUnicode(sFieldData);
                // The data must hold more than a tag: "650" alone is rejected while "650 0"
                // passes. shFieldInst is one-based, and 0 or less is rejected.
                if(app != null  &&  app.m_RecordManager != null  &&  shFieldInst > 0  
					&&  sDataUnicode != null  &&  sDataUnicode.Length > m_nFieldTagLen)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if(rec != null  &&  rec.editor != null)
                    {
						// The instance is passed zero-based. Only the cursor column is reset here;
						// the row is left wherever the editor put it.
						rec.editor.InsertField(m_sFieldEditInd + sDataUnicode, shFieldInst-1, false);
						CursorColumn = 1;
                        bFieldAdd = true;
					}
				}

			}

			catch (Exception exp)
			{
			}

			return bFieldAdd;
		}

		//Delete field by line number
		public bool DeleteFieldLine(short shLineNum)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DeleteFieldLineMainThread(shLineNum);                
            }
            else
            {
                //Call through main thread
                DoDeleteFieldLineDelegate method =
                    new DoDeleteFieldLineDelegate(DeleteFieldLine);
                app.Invoke(method, new object[] { shLineNum });
            }
            return m_bReturnVal;
        }
        private bool DeleteFieldLineMainThread(short shLineNum)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bFieldDeleted = false;
            try
            {
                if(shLineNum > 0  &&  app != null  &&  app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if(rec != null  &&  rec.editor != null)
                    {
						bFieldDeleted = rec.editor.DeleteField(shLineNum-1, true);
						if(bFieldDeleted == true)
						{
							int nLineNum = shLineNum;
							if(nLineNum < 1)
							{
								nLineNum = 1;
							}
							if(nLineNum > rec.editor.FieldCount)
							{
								nLineNum = rec.editor.FieldCount;
							}

							CursorRow = nLineNum;
							CursorColumn = 1;
						}
					}
				}
			}

			catch (Exception exp)
			{
			}

			return bFieldDeleted;
		}

		//Delete field by tag & instances
		public bool DeleteField(string sFieldTag, short shFieldInst)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DeleteFieldMainThread(sFieldTag, shFieldInst);                
            }
            else
            {
                //Call through main thread
                DoDeleteFieldDelegate method =
                    new DoDeleteFieldDelegate(DeleteField);
                app.Invoke(method, new object[] { sFieldTag, shFieldInst });
            }
            return m_bReturnVal;
        }
        private bool DeleteFieldMainThread(string sFieldTag, short shFieldInst)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bFieldDeleteStatus = false;
            try
            {
                // The tag must be exactly three characters and is compared literally; unlike
                // GetField, no pattern is accepted here.
                if(app != null  &&  app.m_RecordManager != null  &&  sFieldTag != null
                    &&  sFieldTag.Length == m_nFieldTagLen  &&  shFieldInst > 0)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if(rec != null  &&  rec.editor != null)
                    {
						// The code treats each entry's index in GetVarFields as its zero-based
						// editor row, both for DeleteField(i) and for the cursor row i + 1
						// afterwards.
						StringCollection varColl = rec.editor.GetVarFields();
						if(varColl != null)
						{
							int nInstCount = 0;
                            bool bFoundField = false;
							for(int i=0;  i < varColl.Count  &&  bFoundField == false;  i++)
							{
								// Counts fields whose tag equals sFieldTag. With tag "650" and
								// instance 2, the second 650 field is deleted and the loop stops;
								// if fewer instances exist, nothing is deleted and false is
								// returned.
								if(varColl[i].Substring(m_nFieldTagLen-1, m_nFieldTagLen) == sFieldTag)
								{
									nInstCount++;
									if(nInstCount == shFieldInst)
									{
										bFieldDeleteStatus = rec.editor.DeleteField(i, true);
                                        bFoundField = true;
                                        if (bFieldDeleteStatus == true)
                                        {
                                            CursorColumn = 1;
                                            // The cursor goes to the one-based line number the
                                            // deleted field had.
                                            CursorRow = i+1;
                                        }
                                    }
                                }
							}

						}
					}
				}
			}

			catch (Exception exp)
			{
			}

            return bFieldDeleteStatus;
		}

		//Set field data (by line number)
		public bool SetFieldLine(short shLineNum, string sFieldData)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetFieldLineMainThread(shLineNum, sFieldData);                
            }
            else
            {
                //Call through main thread
                DoSetFieldLineDelegate method =
                    new DoSetFieldLineDelegate(SetFieldLine);
                app.Invoke(method, new object[] { shLineNum, sFieldData });
            }
            return m_bReturnVal;
        }
        private bool SetFieldLineMainThread(short shLineNum, string sFieldData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSetDataStatus = false;
			try
			{
				// Despite its name, sDataAla holds the Unicode form returned by AlaFontToUnicode.
				// The data must be longer than the three-character tag.
				string sDataAla = Utility.AlaFontToUnicode(sFieldData);
				if(app != null  &&  app.m_RecordManager != null  &&  shLineNum > 0 
					&&  sDataAla != null  &&  sDataAla.Length > m_nFieldTagLen)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null  &&  shLineNum > 0)
					{
						rec.editor.DeleteField(shLineNum-1, true);
						rec.editor.InsertField(shLineNum-1, true, m_sFieldEditInd + sDataAla, false);
						CursorRow = shLineNum;
						CursorColumn = 1;
						bSetDataStatus = true;
					}
					
				}

			}

			catch (Exception exp)
			{
			}

			return bSetDataStatus;
		}

		//Set field data (by tag instance)
		public bool SetField(short shFieldInst, string sFieldData)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetFieldMainThread(shFieldInst, sFieldData);                
            }
            else
            {
                //Call through main thread
                DoSetFieldDelegate method =
                    new DoSetFieldDelegate(SetField);
                app.Invoke(method, new object[] { shFieldInst, sFieldData });
            }
            return m_bReturnVal;
        }
        private bool SetFieldMainThread(short shFieldInst, string sFieldData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSetDataStatus = false;
			try
			{
				string sDataUnicode = Utility.AlaFontToUnicode(sFieldData);

				if(app != null  &&  app.m_RecordManager != null  &&  shFieldInst > 0  
					&&  sDataUnicode != null  &&  sDataUnicode.Length > m_nFieldTagLen)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						string sTag = sDataUnicode.Substring(0, m_nFieldTagLen);
						// Replaces the text of the shFieldInst-th field, zero-based after the
						// subtraction, through SetFieldText, with the same m_sFieldEditInd prefix
						// used when inserting.
						rec.editor.SetFieldText(m_sFieldEditInd + sDataUnicode, shFieldInst-1, false);
						CursorColumn = 1;
						bSetDataStatus = true;
					}
				}

			}

			catch (Exception exp)
			{
			}

			return bSetDataStatus;
		}

		//Get field data by line number
		public bool GetFieldLine(short shLineNum, out string sData)
		{
            // GetFieldLine and GetFieldLineUnicode share GetFieldLineMainThread and differ only in
            // the flag. false here returns the VernacularExist message for a field with vernacular
            // script; true in the Unicode version returns that field NCR-encoded.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFieldLineMainThread(shLineNum, false, out sData);
                m_sOutParam1 = sData;
            }
            else
            {
                // Assigned before Invoke because the variable is placed in the argument array; the
                // data returns through m_sOutParam1.
                sData = "";

                //Call through main thread
                DoGetFieldLineDelegate method =
                    new DoGetFieldLineDelegate(GetFieldLine);
                app.Invoke(method, new object[] { shLineNum, sData });
            }
            sData = m_sOutParam1;
            return m_bReturnVal;
        }
        //Get field data by line number (vernacular will be returned in Unicode NCR)
        //  - USE THIS VERSION when writing OLIB CS, VBS, or VC++ applications!! -
        public bool GetFieldLineUnicode(short shLineNum, out string sData)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFieldLineMainThread(shLineNum, true, out sData);
                m_sOutParam1 = sData;
            }
            else
            {
                sData = "";

                //Call through main thread
                DoGetFieldLineUnicodeDelegate method =
                    new DoGetFieldLineUnicodeDelegate(GetFieldLineUnicode);
                app.Invoke(method, new object[] { shLineNum, sData });
            }
            sData = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetFieldLineMainThread(short shLineNum, bool bGetSciptNCRs, out string sData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            sData = "";
            bool bGetDataStatus = false;
			try
			{
				if(app != null  &&  app.m_RecordManager != null  &&  sData != null)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					// Line numbers start at 1; 0 or below returns false with sData empty.
					if(shLineNum > 0  &&  rec != null  &&  rec.editor != null)
					{
						StringCollection fields = rec.editor.GetVarFields();
						int nIndex = 0;
						if(fields != null)
						{
							foreach(string field in fields)
							{
								if(nIndex++ == shLineNum-1  &&  field.Length > 1)
								{
									sData = field.Substring(m_nFieldTagLen - 1);		//Strips off leading markers, but leaves rest (including NCRs)
									//Remove control link from data
									sData = RemoveControlLink(sData);
									// Control links are removed before the script check, so the
									// filter judges only the visible data. The ALA conversion runs
									// last, on the already filtered text.
									sData = FilterVernacular(sData, bGetSciptNCRs);
									// This path calls UnicodeToALAFont with false, while
									// GetFieldMainThread uses its single-argument form.
									sData = Utility.UnicodeToALAFont(sData, false);    //False: Do not preserve NCRs

									bGetDataStatus = true;
									break;
								}
							}
						}
					}
				}

			}

			catch (Exception exp)
			{
			}

			return bGetDataStatus;
		}

		//Get field data by tag instance
        //**** WARNING ****   Now also handles regexs!
		public bool GetField(string sFieldTag, short shFieldInst, out string sData)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFieldMainThread(sFieldTag, shFieldInst, false, out sData);
                m_sOutParam1 = sData;
            }
            else
            {
                sData = "";

                //Call through main thread
                DoGetFieldDelegate method =
                    new DoGetFieldDelegate(GetField);
                app.Invoke(method, new object[] { sFieldTag, shFieldInst, sData });
            }
            sData = m_sOutParam1;
            return m_bReturnVal;
        }
        //Get field data by tag instance (vernacular will be returned in Unicode NCR)
        //**** WARNING ****   Now also handles regexs!
        //  - USE THIS VERSION when writing OLIB CS, VBS, or VC++ applications!! -
        public bool GetFieldUnicode(string sFieldTag, short shFieldInst, out string sData)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFieldMainThread(sFieldTag, shFieldInst, true, out sData);
                m_sOutParam1 = sData;
            }
            else
            {
                sData = "";

                //Call through main thread
                DoGetFieldUnicodeDelegate method =
                    new DoGetFieldUnicodeDelegate(GetFieldUnicode);
                app.Invoke(method, new object[] { sFieldTag, shFieldInst, sData });
            }
            sData = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetFieldMainThread(string sFieldTag, short shFieldInst, bool bGetSciptNCRs, out string sData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetDataStatus = false;
            sData = "";
			try
			{
				// The pattern must be at least three characters long, so shorter patterns are
				// rejected before any Regex is built. The instance must be 1 or more.
				if(app != null  &&  app.m_RecordManager != null  &&  sData != null 
					&&  sFieldTag != null  &&  sFieldTag.Length >= m_nFieldTagLen  &&  shFieldInst > 0)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						StringCollection fields = rec.editor.GetVarFields();
						int nInstCount = 0;
						if(fields != null  &&  sFieldTag.Length >= m_nFieldTagLen)
						{
                            // sFieldTag is a regular expression tested against each
                            // three-character tag. "6.." matches 600 and 650 alike, and instances
                            // are counted across every tag the pattern matches. An invalid pattern
                            // throws on construction, which the catch turns into false.
                            Regex regexer = new Regex(sFieldTag);
							foreach(string field in fields)
							{
                                string sRecordTag = field.Substring(m_nFieldTagLen-1, m_nFieldTagLen);
                                if (regexer.IsMatch(sRecordTag) == true)
                                {
                                    // The instance comparison uses the count before it is
                                    // incremented, so instance 1 is the first matching field. Only
                                    // fields longer than three characters are returned.
                                    if (nInstCount++ == shFieldInst - 1 && field.Length > m_nFieldTagLen)
                                    {
                                        sData = field.Substring(m_nFieldTagLen - 1);		//Strips off leading markers, but leaves rest (including NCRs)

                                        //Remove control link from data
                                        sData = RemoveControlLink(sData);
                                        sData = FilterVernacular(sData, bGetSciptNCRs);
                                        sData = Utility.UnicodeToALAFont(sData);

                                        bGetDataStatus = true;
                                        break;
                                    }
                                }
							}
						}
					}
				}

			}

			catch (Exception exp)
			{
			}

            return bGetDataStatus;
		}

		//Get data from fixed field by name
		public bool GetFixedField(string sFieldName, out string sData)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFixedFieldMainThread(sFieldName, out sData);
                m_sOutParam1 = sData;
            }
            else
            {
                sData = "";

                //Call through main thread
                DoGetFixedFieldDelegate method =
                    new DoGetFixedFieldDelegate(GetFixedField);
                app.Invoke(method, new object[] { sFieldName, sData });
            }
            sData = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetFixedFieldMainThread(string sFieldName, out string sData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetDataStatus = false;
            sData = "";
			try
			{
				if(app != null  &&  app.m_RecordManager != null  &&  sFieldName != null  &&  sFieldName != ""
					&&  sData != null)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						sFieldName = sFieldName.Trim();
						// Reads by the trimmed name. A null value from the editor survives the
						// conversion check below as false, leaving sData null rather than empty.
						sData = rec.editor.GetFixedField(sFieldName);
						sData = Utility.UnicodeToALAFont(sData);
						if(sData != null)
						{
							sData = sData.Trim();		//Strips off any trailing spaces (For ex:  Lang 'eng '  --> 'eng')
							bGetDataStatus = true;
						}

					}
				}
			}

			catch (Exception exp)
			{
			}

			return bGetDataStatus;
		}


		//Set data to fixed field by name
		public bool SetFixedField(string sFieldName, string sFieldData)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetFixedFieldMainThread(sFieldName, sFieldData);                
            }
            else
            {
                //Call through main thread
                DoSetFixedFieldDelegate method =
                    new DoSetFixedFieldDelegate(SetFixedField);
                app.Invoke(method, new object[] { sFieldName, sFieldData });
            }
            return m_bReturnVal;
        }
        private bool SetFixedFieldMainThread(string sFieldName, string sFieldData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSetDataStatus = false;
			try
			{
				string sDataUnicode = Utility.AlaFontToUnicode(sFieldData);
				// Empty data is rejected after conversion, so a fixed field cannot be set to an
				// empty string through this call. Name and value are both trimmed before the
				// editor sees them.
				if(app != null  &&  app.m_RecordManager != null  &&  sFieldName != null  &&  sFieldName != ""
					&&  sDataUnicode != null  &&  sDataUnicode != "")
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						sFieldName = sFieldName.Trim();		//Strip off surrounding spaces, if any
						sDataUnicode = sDataUnicode.Trim();
						bSetDataStatus = rec.editor.SetFixedField(sFieldName, sDataUnicode);
					}

				}				
			}

			catch (Exception exp)
			{
			}

            return bSetDataStatus;
        }

        //Get selected text for OLIB Client
        public bool GetSelectedText(out string sText)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetSelectedTextMainThread(out sText);
                m_sOutParam1 = sText;
            }
            else
            {
                sText = "";

                //Call through main thread
                DoGetSelectedTextDelegate method =
                    new DoGetSelectedTextDelegate(GetSelectedText);
                app.Invoke(method, new object[] { sText });
            }
            sText = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetSelectedTextMainThread(out string sText)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetTextStatus = false;
            sText = "";
            try
            {
                if (app != null && app.m_RecordManager != null && sText != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        sText = rec.editor.GetSelectedText();
                        // An empty selection returns false with sText empty. Selected text is
                        // filtered without NCRs before the ALA conversion, so vernacular text
                        // comes back as the VernacularExist message.
                        if (sText.Length > 0)
                        {
                            sText = FilterVernacular(sText, false);
                            sText = Utility.UnicodeToALAFont(sText);
                            bGetTextStatus = true;
                        }
                    }
                }
            }

            catch (Exception exp)
            {
            }

            return bGetTextStatus;
        }

        //Set selected text for OLIB Client
        public bool SetSelectedText(string sTextData)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetSelectedTextMainThread(sTextData);                
            }
            else
            {
                //Call through main thread
                DoSetSelectedTextDelegate method =
                    new DoSetSelectedTextDelegate(SetSelectedText);
                app.Invoke(method, new object[] { sTextData });
            }
            return m_bReturnVal;
        }
        private bool SetSelectedTextMainThread(string sTextData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSetTextStatus = false;
            try
            {
                string sDataUnicode = Utility.AlaFontToUnicode(sTextData);
                if (app != null && app.m_RecordManager != null 
                    && sDataUnicode != null && sDataUnicode != "" )
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        // Replaces the editor's current selection with the converted text, and the
                        // editor's result becomes the return value. Empty input is rejected.
                        bSetTextStatus = rec.editor.ReplaceSelected(sDataUnicode);
                    }
                }
            }

            catch (Exception exp)
            {
            }

            return bSetTextStatus;
        }

        //Get/Set fixed field position
        public int FixedFieldPosition
        {
            // Public codes are 0 for hidden, 1 for end of record and 2 for beginning of record.
            // The application's state stores the same positions as 2, 0 and 1, so the getter and
            // setter translate in opposite directions.
            get
            {
                m_nReturnVal = DoGetFixedFieldPosition();
                return m_nReturnVal;                
            }
            set
            {
                DoSetFixedFieldPosition(value);                
            }
        }
        private int DoGetFixedFieldPosition()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = FixedFieldPositionMainThread;                
            }
            else
            {
                //Call through main thread
                DoGetFixedFieldPositionDelegate method =
                    new DoGetFixedFieldPositionDelegate(DoGetFixedFieldPosition);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private void DoSetFixedFieldPosition(int nPos)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                FixedFieldPositionMainThread = nPos;
            }
            else
            {
                //Call through main thread
                DoSetFixedFieldPositionDelegate method =
                    new DoSetFixedFieldPositionDelegate(DoSetFixedFieldPosition);
                app.Invoke(method, new object[] { nPos });
            }
        }
        private int FixedFieldPositionMainThread
        {
            get
            {
                _controlfp(_CW_DEFAULT, 0xfffff);

                // -1 is returned when the stored state is outside 0 to 2 or no record manager
                // exists.
                int nFFPos = -1;
		        try
		        {
			        if(app != null  &&  app.m_RecordManager != null)
			        {
                        switch(app.m_nViewVELTARIXFixedFieldState)
				        {
					        case 0:	//Fixed fields shown at end of record
						        nFFPos = 1;
						        break;

					        case 1: //Fixed fields shown at beginning of record
						        nFFPos = 2;
						        break;

					        case 2: //Fixed fields are hidden
						        nFFPos = 0;
						        break;
				        }
                    }
		        }

		        catch(Exception exp)
		        {
		        }
		        return nFFPos;
		    }

            set
            {
                _controlfp(_CW_DEFAULT, 0xfffff);

                try
                {
                    if (app != null && app.m_RecordManager != null)
                    {
                        // A value outside 0 to 2 leaves nState at -1 and nothing changes. Setting
                        // 2 stores state 1, and reading it back returns 2 again.
                        int nState = -1;
                        switch (value)
                        {
                            case 0:
                                nState = 2;            //Hidden
                                break;

                            case 1:
                                nState = 0;            //End of record
                                break;

                            case 2:
                                nState = 1;            //Beginning of record
                                break;
                        }
                        //0 = shows fixed fields at end of record
                        //1 = shows fixed fields at start of record
                        //2 = Hide fixed fields

                        if (nState != -1)
                        {
                            CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecordFromEditor();
                            if (rec != null)
                            {
                                // The application-wide state changes only when a record is open in
                                // the editor, and that record is redisplayed in the new mode. With
                                // no open record the setting is silently dropped.
                                app.m_nViewVELTARIXFixedFieldState = nState;
                                rec.SetFixedEditorMode(nState);
                                rec.Display();
                            }
                        }

                    }
                }

                catch (Exception exp)
                {
                }
            }
        }

        //Reformat (i.e. Decode NCRs)
        public bool Reformat()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ReformatMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(Reformat);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool ReformatMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bReformatStatus = false;
			try
			{
				if(app != null)
				{
					bReformatStatus = app.Reformat();
				}
			}

			catch (Exception exp)
			{
			}

            return bReformatStatus;
        }

        //Close active record
        public void CloseRecord(bool bSaveRecord)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                CloseRecordMainThread(bSaveRecord);                
            }
            else
            {
                //Call through main thread
                DoCloseRecordDelegate method =
                    new DoCloseRecordDelegate(CloseRecord);
                app.Invoke(method, new object[] { bSaveRecord });
            }
        }
        private void CloseRecordMainThread(bool bSaveRecord)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

			try
			{
				if(app != null  &&  app.m_RecordManager != null)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecordFromEditor();
					if(rec != null)
					{
						// Saving goes through SaveToLocalFile with true as its first argument,
						// unlike the false that SaveToLocalFileMainThread passes.
						if(bSaveRecord == true)
						{
							app.m_FinalActions.SaveToLocalFile(true, false, false, false);
						}
						// Messages are turned off around the removal and then set back to true,
						// not to whatever value they had before.
						app.m_RecordManager.DisplayMessages = false;
						app.m_RecordManager.RemoveRecord(rec);		//NOTE: Removes record from EDITOR
						app.m_RecordManager.DisplayMessages = true;
					}
				}

			}

			catch (Exception exp)
			{
			}
		}

		//Get/Set cursor column position
		public int CursorColumn
		{
			get
			{
                // The getter caches its result in m_nReturnVal like the method wrappers;
                // DoGetCursorColumn handles the thread hop.
                m_nReturnVal = DoGetCursorColumn();
                return m_nReturnVal;				
			}
			set
			{
                DoSetCursorColumn(value);		
			}
        }
        private int DoGetCursorColumn()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = CursorColumnMainThread;                
            }
            else
            {
                //Call through main thread
                GetCursorColumnDelegate method =
                    new GetCursorColumnDelegate(DoGetCursorColumn);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private void DoSetCursorColumn(int nPos)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                CursorColumnMainThread = nPos;                
            }
            else
            {
                //Call through main thread
                SetCursorColumnDelegate method =
                    new SetCursorColumnDelegate(DoSetCursorColumn);
                app.Invoke(method, new object[] { nPos });
            }
        }
        private int CursorColumnMainThread
		{
			get
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                // 0 is returned when no record is open or no field is active, which no valid
                // column ever equals.
                int nCursorColumn = 0;
				try
				{
					if(app != null  &&  app.m_RecordManager != null)
					{
						CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
						if(rec != null  &&  rec.editor != null)
						{
							int nFindLineNum = 0;	//Find in record
							int nColumnPos = 0;
							int nInd1Index = 0;
							// GetActiveField yields the row, the part of the field holding the
							// cursor (0 tag, 1 and 2 indicators, 3 data) and an offset within that
							// part. The getter turns these into one-based columns, so data offset
							// 3 gives 6 + 3 = 9.
							if(rec.editor.GetActiveField(out nFindLineNum, out nColumnPos, out nInd1Index) == true)
							{
								switch(nColumnPos)
								{
									case 0:	//Tag
										nCursorColumn = nInd1Index + 1;
										break;

									case 1:	//Ind1
										nCursorColumn = m_nInd1Column;
										break;

									case 2:	//Ind2
										nCursorColumn = m_nInd2Column;
										break;

                                    case 3: //Field data
										nCursorColumn = m_nFieldColumn + nInd1Index;          
										break;
								}
							}
						}
					}
				}

				catch (Exception exp)
				{
				}

				return nCursorColumn;
			}
			set
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                try
				{
					if(app != null  &&  app.m_RecordManager != null)
					{
						CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
						if(rec != null  &&  rec.editor != null)
						{
							// Zero and negative columns are ignored. The row stays the current
							// editor row; only the column part and offset change.
							if(value > 0)	//Must be positive number
							{
								int nFindLineNum = rec.editor.GetActiveRow();
								int nNewColumnPos = value;

								nNewColumnPos--;	//Must subtract 1 to get back to zero-based character count
								if(nNewColumnPos <= 2)	//FIELD TAG ("245", "  ", XX (XX = instance))
								{
									// Columns 1 to 3 land in the tag at offsets 0 to 2.
									rec.editor.SetActiveItem(TemplateEditor.RecordEditor.MarcColumn.Tag, nFindLineNum, nNewColumnPos, false);
								}
								else if(nNewColumnPos == 3)	//Ind1
								{
									rec.editor.SetActiveItem(TemplateEditor.RecordEditor.MarcColumn.Ind1, nFindLineNum, 0, false);
								}
								else if(nNewColumnPos == 4)	//Ind2
								{
									rec.editor.SetActiveItem(TemplateEditor.RecordEditor.MarcColumn.Ind2, nFindLineNum, 0, false);
								}
								else if(nNewColumnPos >= 5)	//Field data
								{
									// Columns 6 and up address data. Column 9 becomes zero-based 8
									// and data offset 8 - 5 = 3, the inverse of the getter's 6 +
									// 3.
									rec.editor.SetActiveItem(TemplateEditor.RecordEditor.MarcColumn.Field, nFindLineNum, nNewColumnPos-5, false);
								}
							}
						}
					}
				}

				catch(Exception exp)
				{
				}
			}
		}

		//Get/Set cursor row position
		public int CursorRow
		{
			get
			{
                m_nReturnVal = DoGetCursorRow();
                return m_nReturnVal;				
			}
			set
			{
                DoSetCursorRow(value);				
			}
        }
        private int DoGetCursorRow()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = CursorRowMainThread;                
            }
            else
            {
                //Call through main thread
                GetCursorRowDelegate method =
                    new GetCursorRowDelegate(DoGetCursorRow);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private void DoSetCursorRow(int nPos)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                CursorRowMainThread = nPos;                
            }
            else
            {
                //Call through main thread
                SetCursorRowDelegate method =
                    new SetCursorRowDelegate(DoSetCursorRow);
                app.Invoke(method, new object[] { nPos });
            }
        }
        private int CursorRowMainThread
		{
			get
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                // -1 is returned when no record is open; otherwise the zero-based editor row plus
                // 1.
                int nCursorRow = -1;
				try
				{
					if(app != null  &&  app.m_RecordManager != null)
					{
						CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
						if(rec != null  &&  rec.editor != null)
						{
							nCursorRow = rec.editor.GetActiveRow();
							nCursorRow++;	//Cursor row positions start at 1!
						}
					}

				}

				catch (Exception exp)
				{
				}

				return nCursorRow;
			}

			set
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                try
				{ 
					if(app != null  &&  app.m_RecordManager != null)
					{
						CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
						if(rec != null  &&  rec.editor != null  &&  value > 0)
						{
							// Rows past the end are clamped to the last field: with 10 fields, row
							// 15 becomes 10 and then editor row 9. Zero and negative rows are
							// ignored.
							int nLineNum = value;
							if(nLineNum > rec.editor.FieldCount)
							{
								nLineNum = rec.editor.FieldCount;
							}
							nLineNum--;		//Editor rows start at 0!

							int nCurrLine = 0;
							int nColumnPos = 0;
							int nInd1Pos = 0;
							// The current column part and offset are read so that only the row
							// changes; nInd1Pos is reused as the offset within the same part on
							// the new row.
							rec.editor.GetActiveField(out nCurrLine, out nColumnPos, out nInd1Pos);

							TemplateEditor.RecordEditor.MarcColumn eColumn = TemplateEditor.RecordEditor.MarcColumn.Tag;
							switch(nColumnPos)
							{
								case 0:
									eColumn = TemplateEditor.RecordEditor.MarcColumn.Tag;
									break;
								case 1:
									eColumn = TemplateEditor.RecordEditor.MarcColumn.Ind1;
									break;
								case 2:
									eColumn = TemplateEditor.RecordEditor.MarcColumn.Ind2;
									break;
								case 3:
									eColumn = TemplateEditor.RecordEditor.MarcColumn.Field;
									break;
							}
							rec.editor.SetActiveItem(eColumn, nLineNum, nInd1Pos, false);
						}
					}
				}

				catch (Exception exp)
				{
				}
			}
        }

        //Get/Set cursor Absolute Position
        public int CursorPosition
        {
            get
            {
                m_nReturnVal = DoGetCursorPosition();
                return m_nReturnVal;
            }
            set
            {
                DoSetCursorPosition(value);
            }
        }
        private int DoGetCursorPosition()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = CursorPositionMainThread;                
            }
            else
            {
                //Call through main thread
                GetCursorPositionDelegate method =
                    new GetCursorPositionDelegate(DoGetCursorPosition);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private void DoSetCursorPosition(int nPos)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                CursorPositionMainThread = nPos;                
            }
            else
            {
                //Call through main thread
                SetCursorPositionDelegate method =
                    new SetCursorPositionDelegate(DoSetCursorPosition);
                app.Invoke(method, new object[] { nPos });
            }
        }
        private int CursorPositionMainThread
        {
            get
            {
                _controlfp(_CW_DEFAULT, 0xfffff);

                // 0 is returned when no record is open or no field is active.
                int nCursorPosition = 0;
                try
                {
                    if (app != null && app.m_RecordManager != null)
                    {
                        CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                        if (rec != null && rec.editor != null)
                        {
                            int nFindLineNum = 0;   //Find in record
                            int nColumnPos = 0;
                            int nInd1Index = 0;
                            if (rec.editor.GetActiveField(out nFindLineNum, out nColumnPos, out nInd1Index) == true)
                            {
                                // Positions count characters along the line: tag characters from
                                // 1, the first indicator after 3, the second after 5 and data
                                // after 7, each plus the offset. Data offset 0 reports 8 and tag
                                // offset 2 reports 3.
                                switch (nColumnPos)
                                {
                                    case 0: //Tag
										nCursorPosition = nInd1Index + 1;
										break;

                                    case 1: //Ind1
										nCursorPosition = 3 + nInd1Index + 1;
										break;

                                    case 2: //Ind2
										nCursorPosition = 5 + nInd1Index + 1;
										break;

                                    case 3: //Field data
										nCursorPosition = 7 + nInd1Index + 1;
										break;
                                }
                            }
                        }
                    }
                }

                catch (Exception exp)
                {
                }

                return nCursorPosition;
            }
            set
            {
                _controlfp(_CW_DEFAULT, 0xfffff);

                try
                {
                    if (app != null && app.m_RecordManager != null)
                    {
                        CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                        if (rec != null && rec.editor != null)
                        {
                            if (value > 0)  //Must be positive number
                            {
                                int nFindLineNum = rec.editor.GetActiveRow();
                                int nNewColumnPos = value;

                                nNewColumnPos--;    //Must subtract 1 to get back to zero-based character count

                                // The setter passes the zero-based position straight to SetCursor
                                // on the active row, without splitting it into parts as the
                                // CursorColumn setter does, so value 8 becomes SetCursor(row, 7).
                                rec.editor.SetCursor(nFindLineNum, nNewColumnPos);
                            }
                        }
                    }
                }

                catch (Exception exp)
                {
                }
            }
        }



        //Get/Set edit mode to/from INSERT
        public bool InsertMode
		{
			get
			{
                m_bReturnVal = DoGetInsertMode();
                return m_bReturnVal;				
			}
			set
			{
                DoSetInsertMode(value);                
			}
        }
        private bool DoGetInsertMode()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = InsertModeMainThread;                
            }
            else
            {
                //Call through main thread
                GetInsertModeDelegate method =
                    new GetInsertModeDelegate(DoGetInsertMode);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private void DoSetInsertMode(bool bInsert)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                InsertModeMainThread = bInsert;                
            }
            else
            {
                //Call through main thread
                SetInsertModeDelegate method =
                    new SetInsertModeDelegate(DoSetInsertMode);
                app.Invoke(method, new object[] { bInsert });
            }
        }
        private bool InsertModeMainThread
		{
			get
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                bool bInsertMode = false;
				try
				{
					// The getter reads the status bar's insert indicator, but only while a record
					// is open; otherwise it reports false.
					if(app != null  &&  app.m_RecordManager != null  &&  app.m_RecordManager.GetActiveRecord() != null)
					{
						bInsertMode = app.AppStatusBar.GetInsertMode();
					}

				}

				catch (Exception exp)
				{
				}

				return bInsertMode;
			}
			set
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                try
				{
					if(app != null  &&  app.m_RecordManager != null)
					{
						CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
						if(rec != null  &&  rec.editor != null)
						{
							// The setter changes the editor's mode directly rather than the status
							// bar, and does nothing when no record is open.
							rec.editor.SetInsertMode(value);
						}
					}

				}

				catch (Exception exp)
				{
				}
			}

		}

        //Cancel record editing changes, and restore original
        public void CancelChanges()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                CancelChangesMainThread();                
            }
            else
            {
                //Call through main thread
                CancelChangesDelegate method =
                    new CancelChangesDelegate(CancelChanges);
                app.Invoke(method, new object[] { });
            }
        }
        private void CancelChangesMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

			try
			{
				if(app != null)
				{
					app.CancelChanges();
				}

			}

			catch (Exception exp)
			{
			}


        }

        //Search list for specific item
        public int SearchList(string sSearchTermData, string sColumnName, bool bExactMatch)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = SearchListMainThread(sSearchTermData, sColumnName, bExactMatch);                
            }
            else
            {
                //Call through main thread
                SearchListDelegate method =
                    new SearchListDelegate(SearchList);
                app.Invoke(method, new object[] { sSearchTermData, sColumnName, bExactMatch });
            }
            return m_nReturnVal;
        }
        private int SearchListMainThread(string sSearchTermData, string sColumnName, bool bExactMatch)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            // This UI-thread method has no try, so an exception from the list search is raised to
            // the caller, through Invoke on the marshaled path.
            string sTermCat = Utility.AlaFontToUnicode(sSearchTermData);
            // 0 is returned when no list is active; otherwise the active list's SearchList result
            // is passed back after the list is refreshed.
            int nItemIndex = 0;
            ListLib.ListBase listActive = (ListLib.ListBase)GetActiveList();
            if(listActive != null)
            {
                nItemIndex = listActive.SearchList(sTermCat, sColumnName, bExactMatch);
				listActive.Refresh();
			}

			return nItemIndex;
		}

        //Get current chunk (max=100) of records backward in list
        //Exposed for AddOn macro called from OML
        //A "chunk" is a collection of 100 record items that may reside in an HM list.
        //When a large amount of records are in a list, only chunks of 100 are kept in memory
        //or on the list for performance reasons.
        public bool GetPrevious100Records()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetPrevious100RecordsMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetPrevious100Records);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetPrevious100RecordsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool nStatus = false;
			try
			{
				if(app != null)
				{
					nStatus = app.GetPrevious100Records(false);
				}
			}

			catch(Exception exp)
			{
			}
			return nStatus;
        }

        //Get current chunk (max=100) of records forward in list
        //Exposed for AddOn macro called from OML
        //A "chunk" is a collection of 100 record items that may reside in an HM list.
        //When a large amount of records are in a list, only chunks of 100 are kept in memory
        //or on the list for performance reasons.
        public bool GetNext100Records()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetNext100RecordsMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetNext100Records);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetNext100RecordsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null)
				{
					bStatus = app.GetNext100Records(false);
				}
			}

			catch(Exception exp)
			{
			}
			return bStatus;
		}

		//Get FIRST record item available in given list
        //Exposed for AddOn macro called from OML
		public bool GetFirstItem()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFirstItemMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetFirstItem);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetFirstItemMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetItem = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					// Dialogs are turned off while stepping through the list and the earlier
					// setting is restored afterwards, so a script walking many items is not
					// interrupted by message boxes. The same save-and-restore appears in the other
					// item navigators.
					bool bOldDisplayMessages = app.m_RecordManager.DisplayMessages;
					app.m_RecordManager.DisplayMessages = false;
					bGetItem = app.m_ListManager.GetFirstItem();
					app.m_RecordManager.DisplayMessages = bOldDisplayMessages;
				}
			}

			catch (Exception exp)
			{
			}

			return bGetItem;
		}

		//Get NEXT record item available in given list
        //Exposed for AddOn macro called from OML
		public bool GetNextItem()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetNextItemMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetNextItem);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetNextItemMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetItem = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					bool bOldDisplayMessages = app.m_RecordManager.DisplayMessages;
					app.m_RecordManager.DisplayMessages = false;
					bGetItem = app.m_ListManager.GetNextItem();
					app.m_RecordManager.DisplayMessages = bOldDisplayMessages;
				}

			}

			catch (Exception exp)
			{
			}

			return bGetItem;
		}

		//Get PREVIOUS one record item available in given list
        //Exposed for AddOn macro called from OML
		public bool GetPrevItem()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetPrevItemMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetPrevItem);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetPrevItemMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetItem = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					bool bOldDisplayMessages = app.m_RecordManager.DisplayMessages;
					app.m_RecordManager.DisplayMessages = false;
					bGetItem = app.m_ListManager.GetPrevItem();
					app.m_RecordManager.DisplayMessages = bOldDisplayMessages;
				}

			}

			catch (Exception exp)
			{
			}

			return bGetItem;
		}

		//Get FIRST record item available in given list that is SELECTED
        //Exposed for AddOn macro called from OML
		public bool GetFirstSelectedItem()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetFirstSelectedItemMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetFirstSelectedItem);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetFirstSelectedItemMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bFirstSelectedItem = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					bool bOldDisplayMessages = app.m_RecordManager.DisplayMessages;
					app.m_RecordManager.DisplayMessages = false;
					bFirstSelectedItem = app.m_ListManager.GetFirstSelectedItem();
					app.m_RecordManager.DisplayMessages = bOldDisplayMessages;
				}

			}

			catch (Exception exp)
			{
			}
			return bFirstSelectedItem;
		}

		//Get NEXT record item available in given list that is SELECTED (even across 100 record boundaries)
        //Exposed for AddOn macro called from OML
		public bool GetNextSelectedItem()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetNextSelectedItemMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(GetNextSelectedItem);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool GetNextSelectedItemMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bNextSelectedItem = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					bool bOldDisplayMessages = app.m_RecordManager.DisplayMessages;
					app.m_RecordManager.DisplayMessages = false;
					bNextSelectedItem = app.m_ListManager.GetNextSelectedItem();
					app.m_RecordManager.DisplayMessages = bOldDisplayMessages;
				}

			}

			catch (Exception exp)
			{
			}

			return bNextSelectedItem;
		}

        //Close current list currently active
        public void CloseList()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                CloseListMainThread();                
            }
            else
            {
                //Call through main thread
                ListDelegate method =
                    new ListDelegate(CloseList);
                app.Invoke(method, new object[] { });
            }
        }
        private void CloseListMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					app.m_ListManager.CloseActiveListGroup();
				}

			}

			catch (Exception exp)
			{
			}
		}

        //Go to Next 15 records in current list
        public void ListPageDown()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                ListPageDownMainThread();                
            }
            else
            {
                //Call through main thread
                ListDelegate method =
                    new ListDelegate(ListPageDown);
                app.Invoke(method, new object[] { });
            }
        }
        private void ListPageDownMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					app.m_ListManager.PageDown();
				}

			}

			catch (Exception exp)
			{
			}
		}

        //Go to previous 15 records in current list
        public void ListPageUp()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                ListPageUpMainThread();                
            }
            else
            {
                //Call through main thread
                ListDelegate method =
                    new ListDelegate(ListPageUp);
                app.Invoke(method, new object[] { });
            }
        }
        private void ListPageUpMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					app.m_ListManager.PageUp();
				}

			}

			catch (Exception exp)
			{
			}
		}

        //Find specific text in active worksheet (a la AFS)
        public bool FindText(string sTextData, bool bMatchCase)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = FindTextMainThread(sTextData, bMatchCase);                
            }
            else
            {
                //Call through main thread
                DoStringAndBoolDelegate method =
                    new DoStringAndBoolDelegate(FindText);
                app.Invoke(method, new object[] { sTextData, bMatchCase });
            }
            return m_bReturnVal;
        }
        private bool FindTextMainThread(string sTextData, bool bMatchCase)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bTextFound = false;
			try
			{
				string sTextUnicode = Utility.AlaFontToUnicode(sTextData);

				if(app != null  &&  app.m_RecordManager != null  &&  sTextUnicode != null  &&  sTextUnicode != "")
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						// RichTextBoxFinds.None gives a case-insensitive search; bMatchCase true
						// switches to MatchCase.
						RichTextBoxFinds rtb = RichTextBoxFinds.None;
						if(bMatchCase == true)
						{
							rtb = RichTextBoxFinds.MatchCase;
						}
						bTextFound = rec.editor.FindNextText(sTextUnicode, rtb);
					}
				}
			}

			catch (Exception exp)
			{
			}

			return bTextFound;
		}

        //Full text replace in active worksheet (a la AFS)
        public bool ReplaceText(string sOldTextData, string sNewTextData, bool bMatchCase)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ReplaceTextMainThread(sOldTextData, sNewTextData, bMatchCase);                
            }
            else
            {
                //Call through main thread
                ReplaceTextDelegate method =
                    new ReplaceTextDelegate(ReplaceText);
                app.Invoke(method, new object[] { sOldTextData, sNewTextData, bMatchCase });
            }
            return m_bReturnVal;
        }
        private bool ReplaceTextMainThread(string sOldTextData, string sNewTextData, bool bMatchCase)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bTextReplaced = false;
			try
			{
				string sOldTextUnicode = Utility.AlaFontToUnicode(sOldTextData);
				string sNewTextUnicode = Utility.AlaFontToUnicode(sNewTextData);

				// Both texts must be non-empty here, so ReplaceText cannot be used to delete text.
				// FindReplaceNextText below accepts an empty replacement.
				if(app != null  &&  app.m_RecordManager != null  &&  sOldTextUnicode != null  &&  sOldTextUnicode != "" 
					&&  sNewTextUnicode != null  &&  sNewTextUnicode != "")
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						RichTextBoxFinds rtf = RichTextBoxFinds.None;
						if(bMatchCase == true)
						{
							rtf = RichTextBoxFinds.MatchCase;
						}
						bTextReplaced = rec.editor.FindReplaceNoNext(sOldTextUnicode, rtf, sNewTextUnicode);
					}
				}

			}

			catch (Exception exp)
			{
			}

			return bTextReplaced;
		}

        //Find/replace specific text in active worksheet (a la AFS) AND go to that record if FOUND 1st time only
        public bool FindReplaceNextText(string sOldTextData, string sNewTextData, bool bMatchCase)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = FindReplaceNextTextMainThread(sOldTextData, sNewTextData, bMatchCase);                
            }
            else
            {
                //Call through main thread
                ReplaceTextDelegate method =
                    new ReplaceTextDelegate(FindReplaceNextText);
                app.Invoke(method, new object[] { sOldTextData, sNewTextData, bMatchCase });
            }
            return m_bReturnVal;
        }
        private bool FindReplaceNextTextMainThread(string sOldTextData, string sNewTextData, bool bMatchCase)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bTextFound = false;
			try
			{
				string sOldTextUnicode = Utility.AlaFontToUnicode(sOldTextData);
				string sNewTextUnicode = Utility.AlaFontToUnicode(sNewTextData);

				// Only the old text must be non-empty. An empty replacement is allowed here, so
				// this call can delete the found text.
				if(app != null  &&  app.m_RecordManager != null  &&  sOldTextUnicode != null  &&  sOldTextUnicode != "" 
					&&  sNewTextUnicode != null)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						RichTextBoxFinds rtf = RichTextBoxFinds.None;
						if(bMatchCase == true)
						{
							rtf = RichTextBoxFinds.MatchCase;
						}
						bTextFound = rec.editor.FindReplace(sOldTextUnicode, rtf, sNewTextUnicode);
					}
				}

			}

			catch (Exception exp)
			{
			}
			return bTextFound;
		}
        //Full text replace ALL occurrances in active worksheet (a la AFS)
        public int ReplaceTextAll(string sOldTextData, string sNewTextData, bool bMatchCase)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = ReplaceTextAllMainThread(sOldTextData, sNewTextData, bMatchCase);                
            }
            else
            {
                //Call through main thread
                ReplaceTextAllDelegate method =
                    new ReplaceTextAllDelegate(ReplaceTextAll);
                app.Invoke(method, new object[] { sOldTextData, sNewTextData, bMatchCase });
            }
            return m_nReturnVal;
        }
        private int ReplaceTextAllMainThread(string sOldTextData, string sNewTextData, bool bMatchCase)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            int nTextsFoundReplaced = 0;
			try
			{
				string sOldTextUnicode = Utility.AlaFontToUnicode(sOldTextData);
				string sNewTextUnicode = Utility.AlaFontToUnicode(sNewTextData);

				if(app != null  &&  app.m_RecordManager != null  &&  sOldTextUnicode != null  &&  sOldTextUnicode != "" 
					&&  sNewTextUnicode != null  &&  sNewTextUnicode != "")
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						RichTextBoxFinds rtf = RichTextBoxFinds.None;
						if(bMatchCase == true)
						{
							rtf = RichTextBoxFinds.MatchCase;
						}
						// Returns the number of replacements reported by the editor; 0 when the
						// inputs are empty, no record is open or the call throws.
						nTextsFoundReplaced = rec.editor.FindReplaceAll(sOldTextUnicode, sNewTextUnicode, rtf);
					}
				}

			}

			catch (Exception exp)
			{
			}

			return nTextsFoundReplaced;
		}

        //Print Label
        public bool PrintLabel(string sHoldingCode, int nCopies, string sConstant1, string sNumbers1, string sConstant2, string sNumbers2)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = PrintLabelMainThread(sHoldingCode, nCopies, sConstant1, sNumbers1, sConstant2, sNumbers2);                
            }
            else
            {
                //Call through main thread
                PrintLabelsDelegate method =
                    new PrintLabelsDelegate(PrintLabel);
                app.Invoke(method, new object[] { sHoldingCode, nCopies, sConstant1, sNumbers1, sConstant2, sNumbers2 });
            }
            return m_bReturnVal;
        }
        private bool PrintLabelMainThread(string sHoldingCode, int nCopies, string sConstant1, string sNumbers1, string sConstant2, string sNumbers2)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bPrintLabelStatus = false;
			try
			{
				if(app != null)
				{
					bPrintLabelStatus = app.PrintLabels(sHoldingCode, nCopies, sConstant1, sNumbers1, sConstant2, sNumbers2);
				}
			}

			catch (Exception exp)
			{
			}

			return bPrintLabelStatus;
		}

        //Print Label - EXTENDED
        public bool PrintLabelEx(string sHoldingCode, string sSpine, string sCallNumber1, string sAuthor1, string sTitle1,
            string sCallNumber2, string sAuthor2, string sTitle2, int nCopies, 
            string sConstant1, string sNumbers1, string sConstant2, string sNumbers2)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = PrintLabelExMainThread(sHoldingCode, sSpine, sCallNumber1, sAuthor1, sTitle1,
                    sCallNumber2, sAuthor2, sTitle2, nCopies, sConstant1, sNumbers1, sConstant2, sNumbers2);                
            }
            else
            {
                //Call through main thread
                PrintLabelExDelegate method =
                    new PrintLabelExDelegate(PrintLabelEx);
                app.Invoke(method, new object[] { sHoldingCode, sSpine, sCallNumber1, sAuthor1, sTitle1,
                    sCallNumber2, sAuthor2, sTitle2, nCopies, sConstant1, sNumbers1, sConstant2, sNumbers2 });
            }
            return m_bReturnVal;
        }
        private bool PrintLabelExMainThread(string sHoldingCode, string sSpine, string sCallNumber1, string sAuthor1Ala, string sTitle1Ala, 
            string sCallNumber2, string sAuthor2Ala, string sTitle2Ala, int nCopies, 
            string sConstant1, string sNumbers1, string sConstant2, string sNumbers2)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bPrintLabelStatus = false;
			try
			{
				if(app != null)
				{
					// Only authors and titles are converted from ALA to Unicode. The holding code,
					// spine, call numbers, constants and numbers are passed on unchanged.
					string sAuthor1Unicode = Utility.AlaToUnicode(sAuthor1Ala, true);
					string sAuthor2Unicode = Utility.AlaToUnicode(sAuthor2Ala, true);
					string sTitle1Unicode = Utility.AlaToUnicode(sTitle1Ala, true);
					string sTitle2Unicode = Utility.AlaToUnicode(sTitle2Ala, true);

					bPrintLabelStatus = app.PrintLabel(sHoldingCode, sSpine, sCallNumber1, sAuthor1Unicode, sTitle1Unicode,
						sCallNumber2, sAuthor2Unicode, sTitle2Unicode, nCopies, sConstant1, sNumbers1, sConstant2, sNumbers2);
				}
			}

			catch (Exception exp)
			{
			}

			return bPrintLabelStatus;
		}

        //Start Label Batch
        public bool StartLabelBatch()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = StartLabelBatchMainThread();                
            }
            else
            {
                //Call through main thread
                StartLabelBatchDelegate method =
                    new StartLabelBatchDelegate(StartLabelBatch);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool StartLabelBatchMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStartLabelBatch = false;
			try
			{
				if(app != null)
				{
					// Pairs with EndLabelBatch below; the flag reports whether the application
					// started the batch.
					bStartLabelBatch = app.StartLabelBatch();
				}

			}

			catch (Exception exp)
			{
			}
            return bStartLabelBatch;
        }

        //End Label Batch
        public void EndLabelBatch()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                EndLabelBatchMainThread();                
            }
            else
            {
                //Call through main thread
                EndLabelBatchDelegate method =
                    new EndLabelBatchDelegate(EndLabelBatch);
                app.Invoke(method, new object[] { });
            }
        }
        private void EndLabelBatchMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

			try
			{
				if(app != null)
				{
					app.EndLabelBatch();
				}

			}

			catch (Exception exp)
			{
			}

		}

        //Get generated spine label text - FORMATTED
        public bool GetLabelSpine(string sHoldingCode, out string sSpine)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetLabelSpineMainThread(sHoldingCode, out sSpine);
                m_sOutParam1 = sSpine;
            }
            else
            {
                sSpine = "";

                //Call through main thread
                GetLabelTextHoldingDelegate method =
                    new GetLabelTextHoldingDelegate(GetLabelSpine);
                app.Invoke(method, new object[] { sHoldingCode, sSpine });
            }
            sSpine = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetLabelSpineMainThread(string sHoldingCode, out string sSpine)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetLabelSpineTextStatus = false;
            sSpine = "";
			try
			{
				if(app != null)
				{
					// false asks for the formatted spine, and GetLabelSpineUnformattedMainThread
					// passes true. The spine is then filtered without NCRs.
					bGetLabelSpineTextStatus = app.GetLabelSpine(sHoldingCode, out sSpine, false);
					sSpine = FilterVernacular(sSpine, false);
				}
			}

			catch (Exception exp)
			{
			}
			return bGetLabelSpineTextStatus;
		}

        //Get generated spine label text - UNFORMATTED
        public bool GetLabelSpineUnformatted(string sHoldingCode, out string sSpine)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetLabelSpineUnformattedMainThread(sHoldingCode, out sSpine);
                m_sOutParam1 = sSpine;
            }
            else
            {
                sSpine = "";
                //Call through main thread
                GetLabelTextHoldingDelegate method =
                    new GetLabelTextHoldingDelegate(GetLabelSpineUnformatted);
                app.Invoke(method, new object[] { sHoldingCode, sSpine });
            }
            sSpine = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetLabelSpineUnformattedMainThread(string sHoldingCode, out string sSpine)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
        
            bool bGetLabelSpineTextStatus = false;
            sSpine = "";
			try
			{
				if(app != null)
				{
					bGetLabelSpineTextStatus = app.GetLabelSpine(sHoldingCode, out sSpine, true);
					sSpine = FilterVernacular(sSpine, false);
				}
			}

			catch (Exception exp)
			{
			}
			return bGetLabelSpineTextStatus;
		}

        //Get generated call number label text
        public bool GetLabelCallNumber(string sHoldingCode, out string sCall)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetLabelCallMainThread(sHoldingCode, out sCall);
                m_sOutParam1 = sCall;
            }
            else
            {
                sCall = "";

                //Call through main thread
                GetLabelTextHoldingDelegate method =
                    new GetLabelTextHoldingDelegate(GetLabelCallNumber);
                app.Invoke(method, new object[] { sHoldingCode, sCall });
            }
            sCall = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetLabelCallMainThread(string sHoldingCode, out string sCall)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bGetLabelCallTextStatus = false;
			sCall = "";
			try
			{
				if(app != null)
				{
					// Unlike the spine, author and title, the call number is returned without the
					// vernacular filter.
					bGetLabelCallTextStatus = app.GetLabelCallNumber(sHoldingCode, out sCall);
				}
			}

			catch (Exception exp)
			{
			}

			return bGetLabelCallTextStatus;
		}

        //Get generated author label text
        public bool GetLabelAuthor(out string sAuthor)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetLabelAuthorMainThread(out sAuthor);
                m_sOutParam1 = sAuthor;
            }
            else
            {
                sAuthor = "";

                //Call through main thread
                GetLabelTextDelegate method =
                    new GetLabelTextDelegate(GetLabelAuthor);
                app.Invoke(method, new object[] { sAuthor });
            }
            sAuthor = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetLabelAuthorMainThread(out string sAuthor)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetLabelAuthorTextStatus = false;
            sAuthor = "";
			try
			{
				if(app != null)
				{
					bGetLabelAuthorTextStatus = app.GetLabelAuthor(out sAuthor);
					// Filtered without NCRs, so an author with vernacular script comes back as the
					// VernacularExist message.
					sAuthor = FilterVernacular(sAuthor, false);
				}
			}

			catch (Exception exp)
			{
			}

			return bGetLabelAuthorTextStatus;
		}

        //Get generated title label text
        public bool GetLabelTitle(out string sTitle)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetLabelTitleMainThread(out sTitle);
                m_sOutParam1 = sTitle;
            }
            else
            {
                sTitle = "";
                //Call through main thread
                GetLabelTextDelegate method =
                    new GetLabelTextDelegate(GetLabelTitle);
                app.Invoke(method, new object[] { sTitle });
            }
            sTitle = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetLabelTitleMainThread(out string sTitle)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bGetLabelTitleTextStatus = false;
			sTitle = "";
			try
			{
				if(app != null)
				{
					bGetLabelTitleTextStatus = app.GetLabelTitle(out sTitle);
					sTitle = FilterVernacular(sTitle, false);
				}
			}

			catch (Exception exp)
			{
			}

			return bGetLabelTitleTextStatus;
		}

        //Print active record menu selection
        public bool Print()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = PrintMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(Print);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool PrintMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bPrintStatus = false;
			try
			{
				if(app != null)
				{
					// True only means PrintFile returned without throwing; the outcome of printing
					// is not examined.
					app.PrintFile(false);
					bPrintStatus = true;
				}
			}

			catch (Exception exp)
			{
			}

			return bPrintStatus;
		}

        //Print active list menu selection
        public bool PrintList()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = PrintListMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(PrintList);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool PrintListMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bPrintListStatus = false;
			try
			{
				if(app != null)
				{
					app.PrintList(false);
					bPrintListStatus = true;
				}
			}

			catch (Exception exp)
			{
			}

			return bPrintListStatus;
		}

        //Print OML Macro
        public bool PrintMacro(string sMacroName)
        {
            // Runs on the calling thread: unlike most members, PrintMacro and RunMacro do not
            // check app.InvokeRequired before reaching the application.
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bPrintStatus = false;
			try
			{
				if(app != null  &&  app.m_Oml != null  &&  app.m_Options != null)
				{
					string sDefaultPrinter = app.m_Options.PrintingPageDefaultPrinter;
                    // Macros are printed in Courier New on the printer named as default in the
                    // options.
                    string sFont = "Courier New";
					app.m_Oml.PrintMacro(sMacroName, sDefaultPrinter, sFont);
					bPrintStatus = true;
				}
			}

			catch (Exception exp)
			{
			}

            return bPrintStatus;
        }

        //Run an OML Macro
        public bool RunMacro(string sMacroName)
        {
            // Same direct, unmarshaled call as PrintMacro. True means RunMacro returned without
            // throwing.
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bMacroStatus = false;
			try
			{
				if(app != null  &&  app.m_Oml != null)
				{
					app.m_Oml.RunMacro(sMacroName, 0);
					bMacroStatus = true;
				}
			}

			catch (Exception exp)
			{
			}

            return bMacroStatus;
        }

        //Assign given OML Macro to given Key
        public bool AssignMacroToKey(string sKeyName, string sMacroName, bool bOverwrite)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = AssignMacroToKeyMainThread(sKeyName, sMacroName, bOverwrite);                
            }
            else
            {
                //Call through main thread
                AssignMacroToKeyDelegate method =
                    new AssignMacroToKeyDelegate(AssignMacroToKey);
                app.Invoke(method, new object[] { sKeyName, sMacroName, bOverwrite });
            }
            return m_bReturnVal;
        }
        private bool AssignMacroToKeyMainThread(string sKeyName, string sMacroName, bool bOverwrite)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bAssignStatus = false;
			try
			{
				if(sKeyName != null  &&  sKeyName != ""
					&&  app != null  &&  app.m_Keymaps != null  &&  app.m_Keymaps.DefKeymap != null)
				{
					// With overwrite set, an existing binding is removed first, and with an empty
					// macro name the call only removes it, which clears the key. Without
					// overwrite, the macro is bound only when the key is not yet defined, so an
					// already bound key returns false.
					if(bOverwrite == true)
					{
						if(app.m_Keymaps.DefKeymap.KeyExist(sKeyName) == true)
						{
							bAssignStatus = app.m_Keymaps.DefKeymap.RemoveKey(sKeyName);
						}

                        if (sMacroName != null && sMacroName != "")
                        {
                            bAssignStatus = app.m_Keymaps.DefKeymap.AssignKey(sKeyName,
                                KeymapsLib.Keymaps.m_sMacro, sMacroName);
                        }
					}

					else if(sMacroName != null  &&  sMacroName != "")
					{
						if(app.m_Keymaps.DefKeymap.KeyExist(sKeyName) == false)
						{
							bAssignStatus = app.m_Keymaps.DefKeymap.AssignKey(sKeyName, 
								KeymapsLib.Keymaps.m_sMacro, sMacroName);
						}
					}

					// The keymap is saved only after a successful remove or assign.
					if(bAssignStatus == true)
					{
						app.m_Keymaps.DefKeymap.SaveKeyDefinition();
					}
				}
			}

			catch (Exception exp)
			{
			}
			return bAssignStatus;
		}

        //Get Status of: ACTION / WORKFLOW
        public bool QueryRecordStatus(string sStatusTerm, out string sReturnValue)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = QueryRecordStatusMainThread(sStatusTerm, out sReturnValue);
                m_sOutParam1 = sReturnValue;
            }
            else
            {
                sReturnValue = "";

                //Call through main thread
                QueryRecordStatusDelegate method =
                    new QueryRecordStatusDelegate(QueryRecordStatus);
                app.Invoke(method, new object[] { sStatusTerm, sReturnValue });
            }
            sReturnValue = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool QueryRecordStatusMainThread(string sStatusTerm, out string sReturnValue)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bReturnValStatus = false;
			// null doubles as "no answer". A term that no case handles, MASTER on a record that is
			// not bibliographic, or a WORKFLOW value outside the listed cases leaves it null, and
			// the method returns false.
			sReturnValue = null;
			try
			{
				if(sStatusTerm != null  &&  sStatusTerm != "")
				{
					// Status words come from the localized message resources, so the VAL, UPD and
					// similar answers follow the current culture. "-" stands for any other action
					// state.
					string sDone = AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", AppDesktop.m_ci);
					string sError = AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", AppDesktop.m_ci);
					string sReady = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);
					string sUnknown = "-";

					CatRecordLib.CatRecord rec = GetActiveRecord();
					if(rec != null)
					{
						// Terms are upper-cased, so "val" and "VAL" are equivalent. No record in
						// the editor returns false before any term is examined.
						sStatusTerm = sStatusTerm.ToUpper();
						switch(sStatusTerm)
						{
							case "MASTER":						//BIB/MUSIC ONLY - function N/A for AUTH records
								// MASTER is only answered for bibliographic records, via the cast
								// to BibRecord.
								if(rec.IsBibRecord() == true)
								{
									sReturnValue = ((CatRecordLib.BibRecord)rec).GetTruncListMCSMasterStatus();
								}
								break;

							case "NUM":							//CONTROL NUMBER OF RECORD
								sReturnValue = rec.GetVELTARIXNumber().ToString();
								break;

							case "SAVE":						//RECORD LAST LOCALLY SAVED TO FILE #
								sReturnValue = rec.SavefileNumber.ToString();
								break;

							case "VAL":							//VALIDATION PANE
								switch(rec.ValidateStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "UPD":							//UPDATE HOLDINGS PANE
								switch(rec.UpdateHoldingsStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "PRD":							//PRODUCE CARDS PANE
								switch(rec.ProduceStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "ADD":							//ADD TO AUTH FILE PANE
								switch(rec.AddToAFStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "SUB":							//SUBMIT FOR REVIEW PANE
								switch(rec.SubmitStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "DELH":						//DELETE RECORD HOLDINGS PANE
								switch(rec.DeleteHoldingsStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "XPO":							//LOCAL EXPORT PANE
								switch(rec.ExportStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "LBL":							//PRINT SPINE LABEL PANE
								switch(rec.LabelStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "LOCK":						//LOCK RECORD PANE
								if(rec.Locked == true)
								{
									sReturnValue = "Y";
								}
								else
								{
									sReturnValue = "N";
								}
								break;

							case "SOURCE":						//RECORD SOURCE
								switch(rec.SourceStatus)
								{
									case Utility.SourceStatus.eDerived:
										sReturnValue = "Derived";
										break;

									case Utility.SourceStatus.eExtracted:
										sReturnValue = "Extracted";
										break;

									case Utility.SourceStatus.eImported:
										sReturnValue = "Imported";
										break;

									case Utility.SourceStatus.eWorkform:
										sReturnValue = "Workform";
										break;

									case Utility.SourceStatus.eVELTARIX:
										sReturnValue = "VELTARIX";
										break;

									// Any source not listed is reported as "VELTARIX", the same
									// text as eVELTARIX.
									default:
										sReturnValue = "VELTARIX";
										break;
								}
								break;

							case "EDIT":						//IS RECORD MODIFIED?
								if(rec.IsModified() == true)
								{
									sReturnValue = "Y";
								}
								else
								{
									sReturnValue = "N";
								}
								break;

							case "HELD":						//DO WE HOLD RECORD?
								if(rec.Held == true)
								{
									sReturnValue = "Y";
								}
								else
								{
									sReturnValue = "N";
								}
								break;

							case "WORKFLOW":							//WORFLOW STATUS
								switch(rec.WorkflowStatus)
								{
									case Utility.WorkflowStatus.eCompleted:
										sReturnValue = "Completed";
										break;

									case Utility.WorkflowStatus.eInReview:
										sReturnValue = "In Review";
										break;

									case Utility.WorkflowStatus.eNew:
										sReturnValue = "New";
										break;

									case Utility.WorkflowStatus.eInProcess:
										sReturnValue = "In Process";
										break;

									// eNeedsDARecord, which SetWorkflowStatus stores for authority
									// records and linked-bib rows, reads back as "Complete";
									// eCompleted reads back as "Completed".
									case Utility.WorkflowStatus.eNeedsDARecord:
										sReturnValue = "Complete";
										break;
								}
								break;

							case "MYSTATUS":					//MY STATUS
								sReturnValue = rec.MyStatus;
								break;

							case "TOTAL":						//TOTAL # OF HOLDINGS
								sReturnValue = rec.HoldingsCount.ToString();
								break;

							case "RPL":						//REPLACE PANE
								switch(rec.ReplaceStatus)
								{
									case Utility.ActionsStatus.eComplete:
										sReturnValue = sDone;
										break;

									case Utility.ActionsStatus.eFailed:
										sReturnValue = sError;
										break;

									case Utility.ActionsStatus.eReady:
										sReturnValue = sReady;
										break;

									default:
										sReturnValue = sUnknown;
										break;
								}
								break;

							case "ADDHPB":					//IS THIS A NEW OR UPDATED HELP PAGE?
                                // ADDHPB always answers "-" with true.
                                sReturnValue = sUnknown;
								break;
						}

						if(sReturnValue != null)
						{
							bReturnValStatus = true;
						}
					}
				}
			}

			catch (Exception exp)
			{
			}

			return bReturnValStatus;
		}

        //Gets item type value for given record
        public short ItemType
        {
            get
            {
                m_shReturnVal = DoItemType();
                return m_shReturnVal;                
            }
        }
        private short DoItemType()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_shReturnVal = ItemTypeMainThread;                
            }
            else
            {
                //Call through main thread
                ItemTypeDelegate method =
                    new ItemTypeDelegate(DoItemType);
                app.Invoke(method, new object[] { });
            }
            return m_shReturnVal;
        }
        private short ItemTypeMainThread
		{		
			get
			{
                _controlfp(_CW_DEFAULT, 0xfffff);

                // -1 is returned when no child window is active, the active window has another
                // type, or its database or list type is not mapped below.
                short shItemType = -1;
				try
				{
					if(app != null)
					{
						Form frm = app.ActiveMdiChild;
						if(frm != null)
						{
							// The comparison is on the exact type, so a subclass of RecordEditor
							// or of the list types is not matched.
							if(frm.GetType() == typeof(TemplateEditor.RecordEditor))
							{
								// GetActiveRecord(true) is the only call that asks to keep empty
								// fields; here only the record's DatabaseID is read.
								switch(this.GetActiveRecord(true).DatabaseID)
								{
									case Db.Type.onlineBibOluc:
										shItemType = 0;
										break;

									// Select/master/help-page databases do not exist in this program (Db.Type has none), so their item types are not reported.
									// case Db.Type.BibSelect:
									// 	shItemType = 1;
									// 	break;

									// case Db.Type.BibMaster:
									// 	shItemType = 2;
									// 	break;

									case Db.Type.onlineAuth:
										shItemType = 3;
										break;

									// case Db.Type.AuthSelect:
									// 	shItemType = 4;
									// 	break;

									// case Db.Type.AuthMaster:
									// 	shItemType = 14;
									// 	break;

									case Db.Type.localBib:
										shItemType = 17;
										break;

									case Db.Type.localAuth:
										shItemType = 18;
										break;

									case Db.Type.localBibCD:
										shItemType = 19;
										break;

									case Db.Type.localAuthCD:
										shItemType = 20;
										break;

									// case Db.Type.HelpPages:
									// 	shItemType = 26;
									// 	break;

									// case Db.Type.MicroCatSelect:
									// 	shItemType = 31;
									// 	break;

									// case Db.Type.HelpPagesLocal:
									// 	shItemType = 33;
									// 	break;

									case Db.Type.onlineMCSCat:
										shItemType = 90;
										break;

									case Db.Type.localBibMCS:
										shItemType = 92;
										break;
								}
							}

							else if(frm.GetType() == typeof(ListLib.ListBase) 
								|| frm.GetType() == typeof(ListLib.CatListCD) 
								|| frm.GetType() == typeof(ListLib.AuthListRootBrowse)
								)
							{
								ListBase listActive = GetActiveList();
								if(listActive != null)
								{
									// Maps the list's ListType to the item type reported to
									// callers. For types 8, 36 and 40, a TruncListType of -1 picks
									// the first code and any other value the second.
									switch(listActive.ListType)
									{
										case 7:
											shItemType = 5;
											break;

										case 8:
											if(listActive.TruncListType == -1)
											{
												shItemType = 6;
											}
											else
											{
												shItemType = 25;
											}
											break;

										case 10:
											shItemType = 7;
											break;

										case 2:
											shItemType = 8;
											break;

										case 9:
											shItemType = 9;
											break;

										case 16:
											shItemType = 10;
											break;

										case 17:
											shItemType = 11;
											break;

										case 19:
											shItemType = 12;
											break;

										case 24:
											shItemType = 13;
											break;

										case 3:
											shItemType = 15;
											break;

										case 18:
											shItemType = 16;
											break;

										case 0:
											shItemType = 21;
											break;

										case 1:
											shItemType = 22;
											break;

										case 4:
											shItemType = 23;
											break;

										case 5:
											shItemType = 24;
											break;

										case 35:
											shItemType = 27;
											break;

										case 36:
											if(listActive.TruncListType == -1)
											{
												shItemType = 28;
											}
											else
											{
												shItemType = 29;
											}
											break;

										case 37:
											shItemType = 30;
											break;

										case 38:
											shItemType = 32;
											break;

										case 39:
											shItemType = 34;
											break;

										case 40:
											if(listActive.TruncListType == -1)
											{
												shItemType = 40;
											}
											else
											{
												shItemType = 41;
											}
											break;

										case 30:
											shItemType = 91;
											break;

										case 31:
											shItemType = 93;
											break;
                                    }
								}
							}
						}
					}
				}

				catch(Exception exp)
				{
				}

				return shItemType;
			}
        }

        //Set AFS Active list indirectly by name
        public bool SetTopWindow(int nWindowId)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SetTopWindowMainThread(nWindowId);                
            }
            else
            {
                //Call through main thread
                SetTopWindowDelegate method =
                    new SetTopWindowDelegate(SetTopWindow);
                app.Invoke(method, new object[] { nWindowId });
            }
            return m_bReturnVal;
        }
        private bool SetTopWindowMainThread(int nWindowId)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bSetTopWindowStatus = false;
            try
            {
                // nWindowId is a zero-based index into app.MdiChildren; ids outside 0 to Length -
                // 1 return false.
                if (app != null && app.MdiChildren != null 
                    && nWindowId >= 0 && nWindowId < app.MdiChildren.Length)
                {
                    Form frm = app.MdiChildren[nWindowId];
                    if (frm != null)
                    {
                        frm.Activate();
                        bSetTopWindowStatus = true;
                    }
                }

            }

            catch (Exception exp)
            {
            }

            return bSetTopWindowStatus;
        }

        //Get AFS Window Title indirectly by name
        public bool GetWindowTitle(int nWindowId, out string sTitle)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = GetWindowTitleMainThread(nWindowId, out sTitle);
                m_sOutParam1 = sTitle;
            }
            else
            {
                sTitle = "";

                //Call through main thread
                GetWindowTitleDelegate method =
                    new GetWindowTitleDelegate(GetWindowTitle);
                app.Invoke(method, new object[] { nWindowId, sTitle });
            }
            sTitle = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool GetWindowTitleMainThread(int nWindowId, out string sTitle)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bTitleStatus = false;
			sTitle = "";
			try
			{
				if(app != null  &&  app.MdiChildren != null)
				{
					// -1 selects the active child window instead of an index. Titles are filtered
					// without NCRs, so a title the filter flags comes back as the VernacularExist
					// message.
					if(nWindowId == -1)
					{
						Form frm = app.ActiveMdiChild;
						if(frm != null)
						{
							sTitle = frm.Text;
							sTitle = FilterVernacular(sTitle, false);
							bTitleStatus = true;
						}
					}
					else if(nWindowId < app.MdiChildren.Length)
					{
						Form frm = app.MdiChildren[nWindowId];
						if(frm != null)
						{
							sTitle = frm.Text;
							sTitle = FilterVernacular(sTitle, false);
							bTitleStatus = true;
						}
					}
				}

			}

			catch (Exception exp)
			{
			}

			return bTitleStatus;
		}

        //Get count of current AF windows opened
        public int WindowCount
        {
            get
            {
                m_nReturnVal = DoWindowCount();
                return m_nReturnVal;                
            }
        }
        private int DoWindowCount()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = WindowCountMainThread;                
            }
            else
            {
                //Call through main thread
                WindowCountDelegate method =
                    new WindowCountDelegate(DoWindowCount);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private int WindowCountMainThread
		{
			get
			{
                _controlfp(_CW_DEFAULT, 0xfffff);
                
				int nWindowCount = 0;
				try
				{
					if(app != null  &&  app.MdiChildren != null)
					{
						nWindowCount = app.MdiChildren.Length;
					}

				}

				catch (Exception exp)
				{
				}

				return nWindowCount;
			}
		}

        //Ask if OLIB or UI (Logged on or off)
        public bool IsOnline
        {
            get
            {
                m_bReturnVal = DoIsOnline();
                return m_bReturnVal;                
            }
        }
        private bool DoIsOnline()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = IsOnlineMainThread;                
            }
            else
            {
                //Call through main thread
                IsOnlineDelegate method =
                    new IsOnlineDelegate(DoIsOnline);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool IsOnlineMainThread
		{
			get
			{
                _controlfp(_CW_DEFAULT, 0xfffff);
                
				bool bIsOnlineStatus = false;
				try
				{
					if(app != null  &&  app.m_HostSession != null)
					{
						// True while the host session reports a logon; false when no session
						// object exists.
						bIsOnlineStatus = app.m_HostSession.LoggedOn;
					}

				}

				catch (Exception exp)
				{
				}
                // Writes the result to standard output on every query.
                System.Console.WriteLine("IsOnline=" + bIsOnlineStatus.ToString());
                return bIsOnlineStatus;
			}
			set
			{
                // The setter only resets the control word and changes nothing else.
                _controlfp(_CW_DEFAULT, 0xfffff);
            }
        }

        //Add a new record from the list of workforms (AF or WC only)
        public bool OpenWorkform(string sType)
        {
            if (app.InvokeRequired == false)
            {
                // On the UI thread, bibliographic codes are sent to the WC database and authority
                // codes to AF. The Invoke path re-enters this method and reaches the same switch.
                // Codes outside both groups open nothing.
                switch(sType)
                {
                    //WORKFORM TYPES
                    //	- available for Bib
                    case "bks":				//Bib - Books
                    case "ser":				//Bib - Serials
                    case "cnr":				//Bib - Integrating resources
                    case "vis":				//Bib - Visual materials
                    case "map":				//Bib - Maps
                    case "rec":				//Bib - Recordings (sound)
                    case "sco":				//Bib - Scores
                    case "com":				//Bib - Computer files
                    case "mix":				//Bib - Mixed Materials
                        m_bReturnVal = OpenWorkformMainThread(sType, "WC");
                        break;

                    //	- available for Auth
                    case "abl":				//Auth - Blank authority record
                    case "acn":				//Auth - Conference authority record
                    case "acr":				//Auth - Corporate authority record
                    case "afa":				//Auth - Family authority record
                    case "age":				//Auth - Geographic authority record
                    case "ant":				//Auth - Name-title authority record
                    case "apn":				//Auth - Personal authority record
                    case "asr":				//Auth - Series authority record
                    case "aut":				//Auth - Uniform authority record
                        m_bReturnVal = OpenWorkformMainThread(sType, "AF");
                        break;
                }
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(OpenWorkform);
                app.Invoke(method, new object[] { sType });
            }
            return m_bReturnVal;
        }

        //New version - accept 2 params (including database)
        public bool OpenWorkformForDatabase(string sType, string sDatabase)
        {
            // Unlike OpenWorkform, any type and database pair is forwarded. OpenWorkformMainThread
            // ignores databases other than WC and AF, and the two Do...Workform methods ignore
            // unknown types.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = OpenWorkformMainThread(sType, sDatabase);                
            }
            else
            {
                //Call through main thread
                DoOpenWorkformDelegate method =
                    new DoOpenWorkformDelegate(OpenWorkformForDatabase);
                app.Invoke(method, new object[] { sType, sDatabase });
            }
            return m_bReturnVal;
        }

        //BIB Workforms
        private bool DoBibWorkform(string sType)
        {
            // false is returned when sType matches no case.
            bool bStatus = false;
            // RDAUseWorkformsBib chooses between the files ending in RDA.xml and the others. Both
            // branches map the same codes to the same media types, and ser and cnr share the
            // serials workform.
            if(app.m_Options.RDAUseWorkformsBib == true)
            {
                switch(sType)
                {
                    //WORKFORM TYPES
                    //	- available for Bib
                    case "bks":				//Bib - Books
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Books, "WorkformBksRDA.xml", Db.Type.onlineBibOluc);
                        break;

                    case "ser":				//Bib - Serials
                    case "cnr":				//Bib - Integrating Resources
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Serials, "WorkformSerialsRDA.xml", Db.Type.onlineBibOluc);
                        break;
                        
                    case "vis":				//Bib - Visual materials
                        bStatus = app.AddWorkform(Utility.RecordMediaType.VisualMaterials, "WorkformVisualMaterialsRDA.xml", Db.Type.onlineBibOluc);
                        break;

                    case "map":				//Bib - Maps
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Maps, "WorkformMapsRDA.xml", Db.Type.onlineBibOluc);
                        break;

                    case "rec":				//Bib - Recordings (sound)
                        bStatus = app.AddWorkform(Utility.RecordMediaType.SoundRecordings, "WorkformSoundRecordingsRDA.xml", Db.Type.onlineBibOluc);
                        break;

                    case "sco":				//Bib - Scores
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Scores, "WorkformScoresRDA.xml", Db.Type.onlineBibOluc);
                        break;

                    case "com":				//Bib - Computer files
                        bStatus = app.AddWorkform(Utility.RecordMediaType.ComputerFiles, "WorkformComputerFilesRDA.xml", Db.Type.onlineBibOluc);
                        break;

                    case "mix":				//Bib - Mixed Materials
                        bStatus = app.AddWorkform(Utility.RecordMediaType.MixedMaterials, "WorkformMixedMaterialsRDA.xml", Db.Type.onlineBibOluc);
                        break;
                }
            }
            else
            {
                switch(sType)
                {
                    //WORKFORM TYPES
                    //	- available for Bib
                    case "bks":				//Bib - Books
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Books, "WorkformBks.xml", Db.Type.onlineBibOluc);
                        break;

                    case "ser":				//Bib - Serials
                    case "cnr":				//Bib - Integrating Resources
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Serials, "WorkformSerials.xml", Db.Type.onlineBibOluc);
                        break;
                        
                    case "vis":				//Bib - Visual materials
                        bStatus = app.AddWorkform(Utility.RecordMediaType.VisualMaterials, "WorkformVisualMaterials.xml", Db.Type.onlineBibOluc);
                        break;

                    case "map":				//Bib - Maps
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Maps, "WorkformMaps.xml", Db.Type.onlineBibOluc);
                        break;

                    case "rec":				//Bib - Recordings (sound)
                        bStatus = app.AddWorkform(Utility.RecordMediaType.SoundRecordings, "WorkformSoundRecordings.xml", Db.Type.onlineBibOluc);
                        break;

                    case "sco":				//Bib - Scores
                        bStatus = app.AddWorkform(Utility.RecordMediaType.Scores, "WorkformScores.xml", Db.Type.onlineBibOluc);
                        break;

                    case "com":				//Bib - Computer files
                        bStatus = app.AddWorkform(Utility.RecordMediaType.ComputerFiles, "WorkformComputerFiles.xml", Db.Type.onlineBibOluc);
                        break;

                    case "mix":				//Bib - Mixed Materials
                        bStatus = app.AddWorkform(Utility.RecordMediaType.MixedMaterials, "WorkformMixedMaterials.xml", Db.Type.onlineBibOluc);
                        break;
                }
            }
            return bStatus;
        }

        //AUTH Workforms
        private bool DoAuthWorkform(string sType)
        {
            bool bStatus = false;
            // Every authority code creates a NameAuthority workform in onlineAuth; only the file
            // differs, chosen by RDAUseWorkformsAuth.
            if(app.m_Options.RDAUseWorkformsAuth == true)
            {
                switch(sType)
                {
                    //WORKFORM TYPES
                    //	- available for Auth
                    case "abl":				//Auth - Blank authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameBlankRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "acn":				//Auth - Conference authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameConferenceRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "acr":				//Auth - Corporate authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameCorporateRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "afa":				//Auth - Family authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameFamilyRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "age":				//Auth - Geographic authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameGeographicsRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "ant":				//Auth - Name-title authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameNameTitleRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "apn":				//Auth - Personal authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNamePersonalRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "asr":				//Auth - Series authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameSeriesRDA.xml", Db.Type.onlineAuth);
                        break;

                    case "aut":				//Auth - Uniform authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameUniformTitleRDA.xml", Db.Type.onlineAuth);
                        break;
                }
            }
            else
            {
                switch(sType)
                {
                    //WORKFORM TYPES
                    //	- available for Auth
                    case "abl":				//Auth - Blank authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameBlank.xml", Db.Type.onlineAuth);
                        break;

                    case "acn":				//Auth - Conference authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameConference.xml", Db.Type.onlineAuth);
                        break;

                    case "acr":				//Auth - Corporate authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameCorporate.xml", Db.Type.onlineAuth);
                        break;

                    case "afa":				//Auth - Family authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameFamily.xml", Db.Type.onlineAuth);
                        break;

                    case "age":				//Auth - Geographic authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameGeographics.xml", Db.Type.onlineAuth);
                        break;

                    case "ant":				//Auth - Name-title authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameNameTitle.xml", Db.Type.onlineAuth);
                        break;

                    case "apn":				//Auth - Personal authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNamePersonal.xml", Db.Type.onlineAuth);
                        break;

                    case "asr":				//Auth - Series authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameSeries.xml", Db.Type.onlineAuth);
                        break;

                    case "aut":				//Auth - Uniform authority record
                        bStatus = app.AddWorkform(Utility.RecordMediaType.NameAuthority, "WorkformNameUniformTitle.xml", Db.Type.onlineAuth);
                        break;
                }
            }
            return bStatus;
        }

        private bool OpenWorkformMainThread(string sType, string sDatabase)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bNewStatus = false;
            try
            {
                if(app != null)
                {
                    // The database is upper-cased first, so "wc" and "WC" both reach the
                    // bibliographic workforms.
                    switch(sDatabase.ToUpper())
                    {
                        case "WC":								//Bib database
                            bNewStatus = DoBibWorkform(sType);	//Bib only
                            break;

                        case "AF":								//Auth database
                            bNewStatus = DoAuthWorkform(sType);	//Auth only
                            break;
                    }
                }
            }

            catch(Exception exp)
            {
            }

            return bNewStatus;
        }

        //Get the "Active List" in the Active View (top tab)
		private ListBase GetActiveList()
		{
			// null is returned when there is no list manager or no active list; every caller
			// checks for null before using the result.
			ListBase listActive = null;

			if(app != null  &&  app.m_ListManager != null)
			{
				listActive = app.m_ListManager.GetActiveList();
			}
			return listActive;
		}

        //Get the "Active Record" in the EDITOR (middle of Worksheet View)
        private CatRecord GetActiveRecord()
        {
            return GetActiveRecord(false);
        }
        /// <summary>
        /// Returns the record shown in the editor, or null. The parameterless overload passes
        /// false.
        /// </summary>
        private CatRecord GetActiveRecord(bool bKeepEmptyFields)
        {
			CatRecord rec = null;
			if(app != null  &&  app.m_RecordManager != null)
			{
				rec = app.m_RecordManager.GetActiveRecordFromEditor(bKeepEmptyFields);
			}
			return rec;
		}

        //
        //Editor control:

        public void Copy(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn)
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoCopyMainThread(nStartRow, nStartColumn, nEndRow, nEndColumn);
            }
            else
            {
                //Call through main thread
                DoCopyDelegate method =
                    new DoCopyDelegate(Copy);
                app.Invoke(method, new object[] { nStartRow, nStartColumn, nEndRow, nEndColumn });
            }
        }
        private void DoCopyMainThread(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    // The given range becomes the editor's selection, and ClipboardCopy then acts
                    // on that selection. Rows start at 0.
                    if (rec != null && rec.editor != null)
                    {
                        //Copy the text between these points
                        rec.editor.SetSelectedText(
                            nStartRow,		//Row starting point, first row is 0
                            nStartColumn,	//Column starting point
                            nEndRow,		//Row ending point
                            nEndColumn		//Column ending point
                            );
                        //Copy this to windows clipboard:
                        rec.editor.ClipboardCopy();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void Cut(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn)
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoCutMainThread(nStartRow, nStartColumn, nEndRow, nEndColumn);
            }
            else
            {
                //Call through main thread
                DoCutDelegate method =
                    new DoCutDelegate(Cut);
                app.Invoke(method, new object[] { nStartRow, nStartColumn, nEndRow, nEndColumn });
            }
        }
        private void DoCutMainThread(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    // ClipboardCut takes the range itself, so no separate selection step is needed
                    // as in Copy.
                    if (rec != null && rec.editor != null)
                    {
                        //Copy the text between these points, and then DELETE the text!
                        rec.editor.ClipboardCut(
                            nStartRow,		//Row starting point, first row is 0
                            nStartColumn,	//Column starting point
                            nEndRow,		//Row ending point
                            nEndColumn		//Column ending point
                            );
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void Paste()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoPasteMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(Paste);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoPasteMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Get characters from Windows CLIPBOARD and place in current cursor position
                        rec.editor.ClipboardPaste();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        /// <summary>
        /// CopySelected copies whatever is already selected; Copy sets its own range first.
        /// </summary>
        public void CopySelected()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoCopySelectedMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(CopySelected);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoCopySelectedMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Copy SELECTED (highlighted) text to clipboard
                        //Copy this to windows clipboard:
                        rec.editor.ClipboardCopy();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// CutSelected cuts the current selection; Cut takes an explicit range instead.
        /// </summary>
        public void CutSelected()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoCutSelectedMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(CutSelected);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoCutSelectedMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Copy SELECTED (highlighted) text to clipboard, and then DELETE the text!
                        rec.editor.ClipboardCut();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void EndCell()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoEndCellMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(EndCell);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoEndCellMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Move to last char in current field being edited
                        rec.editor.MoveToCellEnd();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void HomeCell()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoHomeCellMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(HomeCell);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoHomeCellMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Move to first char in current field being edited
                        rec.editor.MoveToCellHome();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void EndRecord()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoEndRecordMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(EndRecord);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoEndRecordMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Move to end of record
                        rec.editor.MoveToEnd();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void HomeRecord()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoHomeRecordMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(HomeRecord);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoHomeRecordMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        //Move to start of record
                        rec.editor.MoveToHome();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void KeyUp()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoKeyUpMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(KeyUp);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoKeyUpMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        // KeyUp, KeyDown, KeyRight and KeyLeft each forward to the matching
                        // Navigate call on the open record's editor, and do nothing when no record
                        // is open.
                        rec.editor.NavigateUp();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void KeyDown()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoKeyDownMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(KeyDown);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoKeyDownMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.NavigateDown();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void KeyRight()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoKeyRightMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(KeyRight);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoKeyRightMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.NavigateRight();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void KeyLeft()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoKeyLeftMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(KeyLeft);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoKeyLeftMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.NavigateLeft();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void TabKey(bool bForward)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoTabKeyMainThread(bForward);
            }
            else
            {
                //Call through main thread
                DoTabKeyDelegate method =
                    new DoTabKeyDelegate(TabKey);
                app.Invoke(method, new object[] { bForward });
            }
        }
        private void DoTabKeyMainThread(bool bForward)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        // bForward is passed straight to the editor's TabKey; false steps
                        // backwards.
                        rec.editor.TabKey(bForward);
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void NextSubfield()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoNextSubfieldMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(NextSubfield);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoNextSubfieldMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        // NextSubfield and PrevSubfield both call NextSubField, with false for
                        // next and true for previous.
                        rec.editor.NextSubField(false);
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void PrevSubfield()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoPrevSubfieldMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(PrevSubfield);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoPrevSubfieldMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.NextSubField(true);
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void MoveFieldUp()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoMoveFieldUpMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(MoveFieldUp);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoMoveFieldUpMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.MoveFieldUp();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void MoveFieldDown()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoMoveFieldDownMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(MoveFieldDown);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoMoveFieldDownMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.MoveFieldDown();
                    }
                }
            }

            catch (Exception exp)
            {
            }

        }

        public void CopyField()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoCopyFieldMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(CopyField);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoCopyFieldMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.ClipboardCopyField();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void DeleteCurrentField()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoDeleteCurrentFieldMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(DeleteCurrentField);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoDeleteCurrentFieldMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        // DeleteCurrentField, DeleteCurrentWord and DeleteToEndOfCell each forward
                        // to the editor method of the same name; none of them reports success.
                        rec.editor.DeleteCurrentField();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void DeleteCurrentWord()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoDeleteCurrentWordMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(DeleteCurrentWord);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoDeleteCurrentWordMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.DeleteCurrentWord();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void DeleteToEndOfCell()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoDeleteToEndOfCellMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(DeleteToEndOfCell);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoDeleteToEndOfCellMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.DeleteToEndOfCell();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void SetCursorFixedField(string sFieldName)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                SetCursorFixedFieldMainThread(sFieldName);                
            }
            else
            {
                //Call through main thread
                DoSetCursorFixedFieldDelegate method =
                    new DoSetCursorFixedFieldDelegate(SetCursorFixedField);
                app.Invoke(method, new object[] { sFieldName });
            }
        }
        private void SetCursorFixedFieldMainThread(string sFieldName)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
				if(app != null  &&  app.m_RecordManager != null 
					&&  sFieldName != null  &&  sFieldName != "")
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						sFieldName = sFieldName.Trim();		//Strip off surrounding spaces, if any
						rec.editor.SetCursorFixedField(sFieldName);
					}
				}
			}

			catch (Exception exp)
			{
			}
            return;
        }

        //Copy Control Number (i.e. LCCN number of record (if Bib from online))
        public void CopyControlNumber()
        {
            m_bReturnVal = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoCopyControlNumberMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(CopyControlNumber);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoCopyControlNumberMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.CopyControlNumber();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

		//Uncontrol heading
		public bool UncontrolHeading()
		{
            // UncontrolHeading returns a result for the current heading; UncontrolAll below
            // returns nothing.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoUncontrolMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(UncontrolHeading);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
		}

		//Uncontrol all headings in record
		public void UncontrolAll()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                DoUncontrolAllMainThread();                
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(UncontrolAll);
                app.Invoke(method, new object[] { });
            }
        }

        private bool DoUncontrolMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bStatus = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bStatus = app.m_FinalActions.Uncontrol(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bStatus;
        }

        private void DoUncontrolAllMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_FinalActions != null)
                {
                    app.m_FinalActions.UncontrolAll(false);
                }

            }

            catch (Exception exp)
            {
            }
        }


        /// <summary>
        /// DeleteKey and Backspace forward single-key edits to the open record's editor.
        /// </summary>
        public void DeleteKey()
        {
            //Call directly since on main thread
            if (app.InvokeRequired == false)
            {
                DoDeleteKeyMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(DeleteKey);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoDeleteKeyMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.DeleteKey();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public void Backspace()
        {
            //Call directly since on main thread
            if (app.InvokeRequired == false)
            {
                DoBackspaceMainThread();
            }
            else
            {
                //Call through main thread
                DoDelegate method =
                    new DoDelegate(Backspace);
                app.Invoke(method, new object[] { });
            }
        }
        private void DoBackspaceMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            try
            {
                if (app != null && app.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
                    if (rec != null && rec.editor != null)
                    {
                        rec.editor.Backspace();
                    }
                }
            }

            catch (Exception exp)
            {
            }
        }

        public bool InsertText(string sText)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoInsertTextMainThread(sText);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(InsertText);
                app.Invoke(method, new object[] { sText });
            }
            return m_bReturnVal;            
        }
        private bool DoInsertTextMainThread(string sText)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null  &&  app.m_RecordManager != null)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						// The text is converted only after the record check and inserted at the
						// editor's cursor. No empty-text check is made.
						string sTextUnicode = Utility.AlaFontToUnicode(sText);
						bStatus = rec.editor.InsertText(sTextUnicode);
					}
				}
			}

			catch (Exception exp)
			{
			}

            return bStatus;
		}

        public bool ChangeRecordType(int nNewType)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoChangeRecordTypeMainThread(nNewType);                
            }
            else
            {
                //Call through main thread
                DoIntDelegate method =
                    new DoIntDelegate(ChangeRecordType);
                app.Invoke(method, new object[] { nNewType });
            }
            return m_bReturnVal;
        }
        private bool DoChangeRecordTypeMainThread(int nNewType)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null  &&  app.m_RecordManager != null)
				{
					CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
					if(rec != null  &&  rec.editor != null)
					{
						// Only types 0 to 7 are accepted. bStatus is set before the editor call,
						// so true means the type was in range and the change did not throw.
						if(nNewType >= 0  &&  nNewType <= 7)
						{
							bStatus = true;
							rec.editor.ChangeRecordType(nNewType);
						}
					}
				}
			}

			catch (Exception exp)
			{
			}
            return bStatus;
        }

        public bool ApplyOnlineDefaultCD()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoApplyOnlineDefaultCDMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ApplyOnlineDefaultCD);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool DoApplyOnlineDefaultCDMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null)
				{
					// Messages are turned off for the apply and set back to true afterwards, as in
					// the other constant-data methods.
					AppDisplayMessages = false;
					// The first argument picks online (true) or local (false) constant data;
					// DoApplyLocalDefaultCDMainThread passes false.
					bStatus = app.ApplyDefaultCD(true, false);
					AppDisplayMessages = true;
				}
			}

			catch
			{
			}

            return bStatus;
        }

        public bool ApplyOnlineCDFromList(int nListIdx, int nOption)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoApplyListCDMainThread(nListIdx, nOption);                
            }
            else
            {
                //Call through main thread
                DoApplyListCDDelegate method =
                    new DoApplyListCDDelegate(ApplyOnlineCDFromList);
                app.Invoke(method, new object[] { nListIdx, nOption });
            }
            return m_bReturnVal;
        }
        private bool DoApplyListCDMainThread(int nListIdx, int nOption)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null  &&  app.m_ListManager != null)
				{
					bStatus = app.m_ListManager.ApplyOnlineCDFromList(nListIdx, nOption, false);
				}
			}

			catch
			{
			}

            return bStatus;
        }

        public bool ApplyOnlineCDByName(string sCDName, int nOption)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoApplyOnlineCDByName(sCDName, nOption);                
            }
            else
            {
                //Call through main thread
                DoApplyNameCDDelegate method =
                    new DoApplyNameCDDelegate(ApplyOnlineCDByName);
                app.Invoke(method, new object[] { sCDName, nOption });
            }
            return m_bReturnVal;
        }
        private bool DoApplyOnlineCDByName(string sCDName, int nOption)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null)
				{
					AppDisplayMessages = false;
					// true selects online constant data by name; DoApplyLocalCDByName passes false
					// for the local set.
					bStatus = app.ApplyCDByName(sCDName, nOption, true, false);
					AppDisplayMessages = true;
				}

			}

			catch
			{
			}

            return bStatus;
        }

        public bool ApplyLocalDefaultCD()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoApplyLocalDefaultCDMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(ApplyLocalDefaultCD);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool DoApplyLocalDefaultCDMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null)
				{
					AppDisplayMessages = false;
					bStatus = app.ApplyDefaultCD(false, false);
					AppDisplayMessages = true;
				}

			}

			catch
			{
			}

            return bStatus;
        }

        public bool ApplyCDFromList(int nListIdx, int nOption)
        {
            // Runs the same UI-thread method as ApplyOnlineCDFromList, so both end in
            // m_ListManager.ApplyOnlineCDFromList.
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoApplyListCDMainThread(nListIdx, nOption);                
            }
            else
            {
                //Call through main thread
                DoApplyListCDDelegate method =
                    new DoApplyListCDDelegate(ApplyCDFromList);
                app.Invoke(method, new object[] { nListIdx, nOption});
            }
            return m_bReturnVal;
        }

        public bool ApplyLocalCDByName(string sCDName, int nOption)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoApplyLocalCDByName(sCDName, nOption);                
            }
            else
            {
                //Call through main thread
                DoApplyNameCDDelegate method =
                    new DoApplyNameCDDelegate(ApplyLocalCDByName);
                app.Invoke(method, new object[] { sCDName, nOption });
            }
            return m_bReturnVal;
        }
        private bool DoApplyLocalCDByName(string sCDName, int nOption)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
			try
			{
				if(app != null)
				{
					AppDisplayMessages = false;
					bStatus = app.ApplyCDByName(sCDName, nOption, false, false);
					AppDisplayMessages = true;
				}

			}

			catch (Exception exp)
			{
			}

            return bStatus;
        }

        public bool GetListItem(int nListIdx)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoGetListItemMainThread(nListIdx);                
            }
            else
            {
                //Call through main thread
                DoIntDelegate method =
                    new DoIntDelegate(GetListItem);
                app.Invoke(method, new object[] { nListIdx });
            }
            return m_bReturnVal;
        }
        private bool DoGetListItemMainThread(int nListIdx)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetListItem = false;
			try
			{
				if(app != null)
				{
					// Dialogs are turned off while the item at nListIdx is opened, and the earlier
					// setting is restored afterwards.
					bool bOldDisplayMessages = app.m_RecordManager.DisplayMessages;
					app.m_RecordManager.DisplayMessages = false;
					bGetListItem = app.m_ListManager.GetItem(nListIdx);
					app.m_RecordManager.DisplayMessages = bOldDisplayMessages;
				}

			}

			catch (Exception exp)
			{
			}
            return bGetListItem;
        }

        public bool DeriveNewRecord(bool bFixedFields)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoDeriveNewRecordMainThread(bFixedFields);                
            }
            else
            {
                //Call through main thread
                DoDeriveNewRecordDelegate method =
                    new DoDeriveNewRecordDelegate(DeriveNewRecord);
                app.Invoke(method, new object[] { bFixedFields });
            }
            return m_bReturnVal;
        }
        private bool DoDeriveNewRecordMainThread(bool bFixedFields)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bDerived = false;
            try
            {
                if (app != null)
                {
                    bDerived = app.DeriveNewRecord(bFixedFields, false);
                }
            }

            catch (Exception exp)
            {
            }

            return bDerived;
        }


        //Create a new local file given fullpath if file already exists, return error
        //	0:  Success
        //	1:  File already exists
        //	2:  Already in JD and cannot save (ie. it's READ ONLY)
        //	3:  Not a valid LOCAL file specified
        //	4:  Failure - unknown reason
		public int CreateLocalFile(string sPath)
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = CreateLocalFileMainThread(sPath);                
            }
            else
            {
                //Call through main thread
                DoCreateLocalFileDelegate method =
                    new DoCreateLocalFileDelegate(CreateLocalFile);
                app.Invoke(method, new object[] { sPath });
            }
            return m_nReturnVal;
        }
        private int CreateLocalFileMainThread(string sPath)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);
            
            // Starts at 4, so any path that sets nothing below, including an exception, reports
            // the unknown failure.
            int nCreateFileStatus = 4;			//Failure - unknown reason
			try
			{
				if(app != null  &&  app.m_LocalDbUI != null  &&  sPath != null  &&  sPath != "")
				{
					string sFileType = null;
					// The type is the text between the first and second dots of the file name,
					// lower-cased: "Cat.Bib" and "cat.bib.old" both give "bib". A name without a
					// dot is taken whole, so "catbib" matches no case and yields 3.
					string sFileName = System.IO.Path.GetFileName(sPath);
					int nDotPos = sFileName.IndexOf(".");
					if(sFileName.Length > nDotPos+1)
					{
						sFileType = sFileName.Substring(nDotPos+1).ToLower();
						nDotPos = sFileType.IndexOf(".");
						if(nDotPos != -1)
						{
							sFileType = sFileType.Substring(0, nDotPos);
						}
					}

					LocalFileBase.Type eType = (LocalFileBase.Type)(-1);
					LocalDB lDB = null;
					// A null sFileType, from a path with no file name, also falls to default and
					// yields 3.
					switch(sFileType)
					{
						case "bib":
							eType = LocalFileBase.Type.Bib;
							lDB = app.m_LocalDbUI.m_LocalDBBib;
							break;

						case "auth":
							eType = LocalFileBase.Type.Auth;
							lDB = app.m_LocalDbUI.m_LocalDBAuth;
							break;

						case "bibcd":
							eType = LocalFileBase.Type.BibCD;
							lDB = app.m_LocalDbUI.m_LocalDBBibCD;
							break;

						case "authcd":
							eType = LocalFileBase.Type.AuthCD;
							lDB = app.m_LocalDbUI.m_LocalDBAuthCD;
							break;

						case "bibmcs":
							// bibmcs counts only when MSCatMenuEnable is set; otherwise eType
							// stays -1 and the status stays 4.
							if(app.m_Options.MSCatMenuEnable == true)
							{
							    eType = LocalFileBase.Type.BibMCS;
							    lDB = app.m_LocalDbUI.m_LocalDBBibMCS;
                            }
							break;

						default:
							nCreateFileStatus = 3;			//Not a valid LOCAL file specified
							break;
					}

					// A new file reports 0 and an existing one 1, but either is then opened. The
					// status changes to 2 when the file's attributes are ReadOnly or the switch to
					// it is refused.
					if(lDB != null  &&  app.m_LocalFileManager != null  &&  eType != (LocalFileBase.Type)(-1))
					{
						//Create local file
						if(File.Exists(sPath) == false)
						{
							if(DataLib.LocalFile.Create(eType, app.AppExePath, sPath) == Db.Status.SUCCESS)
							{
								nCreateFileStatus = 0;		//Success
							}
						}
						else
						{
							nCreateFileStatus = 1;			//File already exists
						}

						//If file exists, want to open it:
						if(File.Exists(sPath) == true)
						{
							if(File.GetAttributes(sPath) == FileAttributes.ReadOnly)
							{
								nCreateFileStatus = 2;		//Already in JD and cannot save (ie. it's READ ONLY)
							}
							else
							{
								//Open as STARTUP (default) file:
								if(lDB.SwitchFiles(sPath, false) == true)
								{
									// A successful open makes the file the default for its type
									// and records its folder with the local file manager.
									switch(eType)
									{
										case LocalFileBase.Type.Bib:
											app.m_LocalFileManager.DefaultBibFile = sPath;
											break;

										case LocalFileBase.Type.BibCD:
											app.m_LocalFileManager.DefaultBibCDFile = sPath;
											break;

										case LocalFileBase.Type.Auth:
											app.m_LocalFileManager.DefaultAuthFile = sPath;
											break;

										case LocalFileBase.Type.AuthCD:
											app.m_LocalFileManager.DefaultAuthCDFile = sPath;
											break;

										case LocalFileBase.Type.BibMCS:
											app.m_LocalFileManager.DefaultBibMCSFile = sPath;
											break;
									}
									app.m_LocalFileManager.AddPath(System.IO.Path.GetDirectoryName(sPath), eType);
								}
								else
								{
									nCreateFileStatus = 2;	//Already in JD and cannot save (ie. it's READ ONLY)
								}
							}
						}
					}
				}
			}

			catch(Exception exp)
			{
			}

			return nCreateFileStatus;
		}

        //Add to authority file from client
        public bool AddToAuthorityFile()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = AddToAuthorityFileMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(AddToAuthorityFile);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool AddToAuthorityFileMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bAdded = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bAdded = app.m_FinalActions.AddToAuthorityFile(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bAdded;
		}

        //Handle Submit for Review from client
        public bool SubmitForReview(string sInstCodes)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = SubmitForReviewMainThread(sInstCodes);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(SubmitForReview);
                app.Invoke(method, new object[] { sInstCodes });
            }
            return m_bReturnVal;
        }
        private bool SubmitForReviewMainThread(string sInstCodes)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bSubmit = false;
            try
            {
                if (app != null && app.m_FinalActions != null)
                {
                    bSubmit = app.m_FinalActions.SubmitForReview(sInstCodes, false);
                }
            }

            catch
            {
            }
            return bSubmit;
        }

		//Recall Submitted record from client
		public bool RecallSubmitted()
		{
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = RecallSubmittedMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(RecallSubmitted);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool RecallSubmittedMainThread()
		{
		    _controlfp(_CW_DEFAULT, 0xfffff);
            
            bool bRecallSubmitted = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bRecallSubmitted = app.m_FinalActions.RecallSubmitted(false);
				}

			}

			catch (Exception exp)
			{
			}

			return bRecallSubmitted;
		}

        /// <summary>
        /// Removes each tab-delimited span together with both tabs, so "ab\tLINK\tcd" becomes
        /// "abcd". A lone tab with no partner is left in place: "ab\tcd" is returned unchanged.
        /// </summary>
        private string RemoveControlLink(string sFieldData)
        {
            string sData = sFieldData;

            //Strip out any control link delimiters (i.e. TAB chars) and the link between them
            int nTabPos = sData.IndexOf('\t');
            int nTabPos2 = 0;
            // The loop restarts from the first remaining tab after each removal, and ends once no
            // tab or no closing tab is found.
            while (nTabPos != -1 && nTabPos2 != -1)
            {
                nTabPos2 = sData.IndexOf('\t', nTabPos + 1);
                if (nTabPos2 > nTabPos)
                {
                    sData = sData.Substring(0, nTabPos)
                        + sData.Substring(nTabPos2 + 1);
                }
                nTabPos = sData.IndexOf('\t');
            }
            return sData;
        }

        //Suppress all dialog messages or restore
        private bool AppDisplayMessages
        {
            // Write-only: it forwards to the record manager's DisplayMessages when one exists.
            // Callers that need the earlier value read m_RecordManager directly, as the list
            // navigators do.
            set
            {
                if (app != null && app.m_RecordManager != null)
                {
                    app.m_RecordManager.DisplayMessages = value;
                }
            }
        }

        //Filter & replace vernacular with "Vernacular precluded..."
        private string FilterVernacular(string sData, bool bGetSciptNCRs)
        {
            string sFilteredData = sData;

            // Text for which GetScripts returns anything other than "(B" is treated as holding
            // vernacular script. With bGetSciptNCRs true the whole string is NCR-encoded;
            // otherwise the whole string, not just the vernacular part, is replaced by the
            // localized VernacularExist message.
            if (Utility.GetScripts(sData, true) != "(B")
            {
                if (bGetSciptNCRs == true)
                {
                    sFilteredData = Utility.EncodeNCRs(sData);
                }
                else
                {
                    sFilteredData = AppDesktop.m_SystemResourceMgr.GetString("VernacularExist", AppDesktop.m_ci);
                }
            }
            return sFilteredData;
        }

        //Load AF Profile from client
        public bool LoadProfile(string sName)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoLoadProfileMainThread(sName);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(LoadProfile);
                app.Invoke(method, new object[] { sName });
            }
            return m_bReturnVal;
        }
        private bool DoLoadProfileMainThread(string sName)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
            try
            {
                if (app != null && sName != null && sName != "")
                {
                    // True means SwitchProfiles returned without throwing; an empty or null name
                    // returns false.
                    app.SwitchProfiles(sName);
                    bStatus = true;
                }
            }

            catch (Exception exp)
            {
            }
            return bStatus;
        }

        //Delete SAF master record
        public bool VELTARIXDeleteMaster()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = VELTARIXDeleteMasterMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(VELTARIXDeleteMaster);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool VELTARIXDeleteMasterMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bDeleteStatus = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bDeleteStatus = app.m_FinalActions.VELTARIXDeleteMaster(false);
				}
			}

			catch (Exception exp)
			{
			}
            return bDeleteStatus;
        }

        //Link given set of bibs passed as ";" separated sVELTARIXNums string
        //Array order is:  Latest record, master (subsequent) records 1..n
        public bool VELTARIXLinkBibs(string sVELTARIXNums)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = VELTARIXLinkBibsMainThread(sVELTARIXNums);                
            }
            else
            {
                //Call through main thread
                DoVELTARIXLinkBibsDelegate method =
                    new DoVELTARIXLinkBibsDelegate(VELTARIXLinkBibs);
                app.Invoke(method, new object[] { sVELTARIXNums });
            }
            return m_bReturnVal;
        }
        private bool VELTARIXLinkBibsMainThread(string sVELTARIXNums)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bLinkStatus = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					// The numbers are split on ';' with empty entries kept, so "1;2;;3" gives four
					// entries, one of them empty. They are passed in the order given.
					string [] sNums = sVELTARIXNums.Split(';');
					bLinkStatus = app.m_FinalActions.VELTARIXLinkBibs(sNums, false);
				}
			}

			catch (Exception exp)
			{
			}
            return bLinkStatus;
        }

        //Cancel Link Bibs job
        public bool VELTARIXCancelMerge()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = VELTARIXCancelMergeMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(VELTARIXCancelMerge);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool VELTARIXCancelMergeMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bCancel = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bCancel = app.m_FinalActions.VELTARIXCancelMerge(false);
				}
			}

			catch (Exception exp)
			{
			}

            return bCancel;
        }

        //Merge bibs that are linked (aka Master Record Service)
        public bool VELTARIXMerge()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = VELTARIXMergeMainThread();                
            }
            else
            {
                //Call through main thread
                DoReturnBoolDelegate method =
                    new DoReturnBoolDelegate(VELTARIXMerge);
                app.Invoke(method, new object[] { });
            }
            return m_bReturnVal;
        }
        private bool VELTARIXMergeMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bMerge = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					bMerge = app.m_FinalActions.VELTARIXMergeRecords(false);
				}

			}

			catch (Exception exp)
			{
			}

            return bMerge;
        }

        //Export append given file, filepath
        public bool ExportAppend(string sFilePath)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = ExportAppendMainThread(sFilePath);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(ExportAppend);
                app.Invoke(method, new object[] { sFilePath });
            }
            return m_bReturnVal;
        }
        private bool ExportAppendMainThread(string sFilePath)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bExportAppend = false;
			try
			{
				if(app != null  &&  app.m_FinalActions != null)
				{
					// Passes the caller's path and true to LocalExport's path-taking overload.
					bExportAppend = app.m_FinalActions.LocalExport(sFilePath, true, false);
				}
			}

			catch (Exception exp)
			{
			}

            return bExportAppend;
        }

        //Return true if line (i.e. heading) is CONTROLLED
        public bool IsHeadingControlled(int nLineNum)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = IsHeadingControlledMainThread(nLineNum);                
            }
            else
            {
                //Call through main thread
                DoIntDelegate method =
                    new DoIntDelegate(IsHeadingControlled);
                app.Invoke(method, new object[] { nLineNum });
            }
            return m_bReturnVal;
        }
        private bool IsHeadingControlledMainThread(int nLineNum)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bIsControlled = false;
			try
			{
				if(nLineNum > 0  &&  app != null  &&  app.m_RecordManager != null)
				{
					CatRecord rec = GetActiveRecord();
					if(rec != null)
					{
						// The cursor is moved to the line first, because IsActiveFieldControled
						// tests the field under the cursor; the cursor stays on that line
						// afterwards.
						CursorRow = nLineNum;
						if(rec.IsActiveFieldControled() == true)
						{
							bIsControlled = true;
						}
					}
				}
			}

			catch (Exception exp)
			{
			}

            return bIsControlled;
        }

        //Copy record to another local file from OLIB given fullpath
        public bool CopyRecord(string sFileTo)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = CopyMoveRecordMainThread(true, sFileTo);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(CopyRecord);
                app.Invoke(method, new object[] { sFileTo });
            }
            return m_bReturnVal;
        }

        //Move record to another local file from OLIB given fullpath
        public bool MoveRecord(string sFileTo)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = CopyMoveRecordMainThread(false, sFileTo);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(MoveRecord);
                app.Invoke(method, new object[] { sFileTo });
            }
            return m_bReturnVal;
        }
        private bool CopyMoveRecordMainThread(bool bCopy, string sFileTo)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bCopyMoveStatus = false;
			try
			{
				if(app != null  &&  app.m_LocalDbUI != null)
				{
					// bCopy true copies and false moves, into the local file at sFileTo.
					bCopyMoveStatus = app.m_LocalDbUI.CopyMoveRecords(bCopy, sFileTo, false);
				}

			}

			catch (Exception exp)
			{
			}

			return bCopyMoveStatus;
		}

        //Add to Auth database from client; (1 parameter:  Database (WC => bib AF => auth)
        public bool AddToOnlineDatabase(string sDatabase)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = AddToOnlineDatabaseMainThread(sDatabase);                
            }
            else
            {
                //Call through main thread
                DoStringDelegate method =
                    new DoStringDelegate(AddToOnlineDatabase);
                app.Invoke(method, new object[] { sDatabase });
            }
            return m_bReturnVal;
        }
        private bool AddToOnlineDatabaseMainThread(string sDatabase)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bAddToAuth = false;
			try
			{
				// Only "AF", in any case, does anything: it calls the public AddToAuthorityFile,
				// which runs directly since this is already the UI thread. Any other database
				// returns false.
				if(app != null  &&  app.m_FinalActions != null  &&  sDatabase.ToUpper() == "AF")
				{
					bAddToAuth = AddToAuthorityFile();
				}

			}

			catch (Exception exp)
			{
			}
            return bAddToAuth;
        }

        public bool DeriveNewZENDATRARecord(bool bFixedFields)
        {
            // Returns false on every call without touching the application or changing thread.
            return false;
        }
        private bool DoDeriveNewZENDATRARecordMainThread(bool bFixedFields)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            return false;
        }

        //Get cell data (given row number, column name)
        public bool GetListCellData(int nRow, string sColumnName, out string sCellData)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoGetListCellDataMainThread(nRow, sColumnName, false, out sCellData);
                m_sOutParam1 = sCellData;
            }
            else
            {
                sCellData = "";

                //Call through main thread
                DoGetListCellDataDelegate method =
                    new DoGetListCellDataDelegate(GetListCellData);
                app.Invoke(method, new object[] { nRow, sColumnName, sCellData });
            }
            sCellData = m_sOutParam1;
            return m_bReturnVal;
        }

        //Get cell data (given row number, column name) - vernacular will be returned in NCR/Unicode
        //  - USE THIS VERSION when writing OLIB CS, VBS, or VC++ applications!! -
        public bool GetListCellDataUnicode(int nRow, string sColumnName, out string sCellData)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoGetListCellDataMainThread(nRow, sColumnName, true, out sCellData);
                m_sOutParam1 = sCellData;
            }
            else
            {
                sCellData = "";

                //Call through main thread
                DoGetListCellDataDelegate method =
                    new DoGetListCellDataDelegate(GetListCellDataUnicode);
                app.Invoke(method, new object[] { nRow, sColumnName, sCellData });
            }
            sCellData = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool DoGetListCellDataMainThread(int nRow, string sColumnName, bool bGetSciptNCRs, out string sCellData)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bGetDataStatus = false;
			sCellData = "";
			try
			{
				ListLib.ListBase listActive = GetActiveList();
				if(listActive != null)
				{
					// Rows are one-based for callers, so row 1 reads list row 0. A missing cell
					// returns false, and the list is refreshed either way.
					sCellData = listActive.GetCellText(sColumnName, nRow-1);
					if(sCellData != null)
					{
						sCellData = FilterVernacular(sCellData, bGetSciptNCRs);
						sCellData = Utility.UnicodeToALAFont(sCellData);   
						bGetDataStatus = true;
					}
					listActive.Refresh();
				}
			}

			catch (Exception exp)
			{
			}
			return bGetDataStatus;
		}

        //ECS ingest records:
        public int ECSIngestRecords(string sVELTARIXSymbol, string sOrderId, string sItemIds)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = DoECSIngestRecordsMainThread(sVELTARIXSymbol, sOrderId, sItemIds);                
            }
            else
            {
                //Call through main thread
                DoECSIngestRecordsDelegate method =
                    new DoECSIngestRecordsDelegate(ECSIngestRecords);
                app.Invoke(method, new object[] { sVELTARIXSymbol, sOrderId, sItemIds });
            }
            return m_nReturnVal;
        }
        private int DoECSIngestRecordsMainThread(string sVELTARIXSymbol, string sOrderId, string sItemIds)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            int nStatus = -1;
			try
			{
				if(app != null)
				{
					string [] sIds = null;
					if(sItemIds != null  &&  sItemIds.Length > 0)
					{
						// Item ids are split on commas and trimmed, so " 12, 34 " gives "12" and
						// "34". A null or empty string passes a null array.
						sIds = sItemIds.Split(',');
                        for (int i = 0; i < sIds.Length; i++)
                        {
                            sIds[i] = sIds[i].Trim();
                        }
					}
					// -1 is returned when there is no application or ingestion throws; otherwise
					// the application's status is passed through.
					nStatus = app.ECSIngestBibRecords(sVELTARIXSymbol, sOrderId, sIds, false);
				}
			}

			catch (Exception exp)
			{
			}
			return nStatus;
		}

        //ECS return records:
        public int ECSReturnRecords()
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_nReturnVal = DoECSReturnRecordsMainThread();                
            }
            else
            {
                //Call through main thread
                DoECSReturnRecordsDelegate method =
                    new DoECSReturnRecordsDelegate(ECSReturnRecords);
                app.Invoke(method, new object[] { });
            }
            return m_nReturnVal;
        }
        private int DoECSReturnRecordsMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            int nStatus = -1;
			try
			{
				if(app != null)
				{
					nStatus = app.ECSReturnBibRecords(false);
				}
			}

			catch (Exception exp)
			{
			}
			return nStatus;
		}

        public bool InsertFromCitedRecord()
        {
            // Unlike the other wrappers, this one keeps its result in a local variable, so no
            // static field is involved.
            bool bStatus = false;
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                bStatus = DoInsertFromCitedRecordMainThread();                
            }
            else
            {
                //Call through main thread
                DoInsertFromCitedRecordDelegate method =
                    new DoInsertFromCitedRecordDelegate(InsertFromCitedRecord);
                // The re-entered call's result is taken from Invoke's return value.
                bStatus = (bool)app.Invoke(method, new object[] { });
            }
            // Both paths return the result of the UI-thread call.
            return bStatus;
        }
        private bool DoInsertFromCitedRecordMainThread()
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
            try
            {
                if (app != null)
                {
                    bStatus = app.InsertFromCitedRecord(false);
                }
            }

            catch (Exception exp)
            {
            }
            return bStatus;
        }

        //Get Class number from 050, 060, 082, 083 fields (given type, which is an index from the radio buttons under the 
        //		Search for message:  choose 050/060, 082, or 083 (index = 0, 1, 2 respectively)
        public bool GetClassNumber(int nType, out string sClassNumber)
        {
            if (app.InvokeRequired == false)
            {
                //Call directly since on main thread
                m_bReturnVal = DoGetClassNumberMainThread(nType, out sClassNumber);
                m_sOutParam1 = sClassNumber;                
            }
            else
            {
                sClassNumber = "";

                //Call through main thread
                DoGetClassNumberDelegate method =
                    new DoGetClassNumberDelegate(GetClassNumber);
                app.Invoke(method, new object[] { nType, sClassNumber });
            }
            sClassNumber = m_sOutParam1;
            return m_bReturnVal;
        }
        private bool DoGetClassNumberMainThread(int nType, out string sClassNumber)
        {
            _controlfp(_CW_DEFAULT, 0xfffff);

            bool bStatus = false;
            sClassNumber = "";
            try
            {
                if (app != null)
                {
                    // nType is forwarded unchecked, so values outside 0 to 2 go to the application
                    // as given.
                    bStatus = app.GetClassNumber(nType, false, out sClassNumber);
                }
            }

            catch (Exception exp)
            {
            }

            return bStatus;
        }

		//Remove running instance from the running object table
        public static void Dispose()
        {
            // Reaches the running object table through a new bind context and revokes the cookie
            // the constructor saved. Resetting it to 0 makes later calls do nothing. Being static,
            // it removes the process's registration whichever caller runs it.
            if (m_dwRegister != 0)
            {
                IBindCtx bindctx;
                CreateBindCtx(0, out bindctx);
                IRunningObjectTable rot;
                bindctx.GetRunningObjectTable(out rot);
                rot.Revoke(m_dwRegister);
                m_dwRegister = 0;
            }
        }
	}
}
