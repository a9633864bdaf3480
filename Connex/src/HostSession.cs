using System;
using System.Windows.Forms;
using System.Net;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using DataLib;
using CatRecordLib;
using MacroEventLib;
using ListLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Interface to Host
	/// </summary>
	internal class HostSession
	{
		/// <summary>
		/// The owning desktop form; methods reach its options, user info, record manager, list
		/// manager and local database UI through it, and most of them return early when it is null.
		/// </summary>
		private AppDesktop m_parentForm;
		/// <summary>
		/// Client version string, captured once at construction and sent unchanged with each
		/// HostUI.Logon call.
		/// </summary>
		private string m_sClientVersion;
		private string m_sOSVersion;
		/// <summary>
		/// Localized generic error text; GroupErrorMessages returns it when the host sends no
		/// messages, so every error box has some text.
		/// </summary>
		private string m_sGeneralError;
		private string m_sUnknownError;
		/// <summary>
		/// The four delete-holdings flags are passed to HostUI.DeleteHoldings. Batch callers set
		/// them from their arguments, and a Yes answer to the confirm prompt sets all four true for
		/// one retry; DeleteHoldings clears them again before it returns.
		/// </summary>
		private bool m_bDeleteLBDsSpecified;
		private bool m_bDeleteLBDs;
		private bool m_bDeleteLdrsSpecified;
		private bool m_bDeleteLdrs;
		/// <summary>
		/// Non-modal window listing validation messages. Each record action closes the one kept
		/// here before calling the host and may open a new one on failure, so at most one is held
		/// at a time.
		/// </summary>
		private ErrorMessageDlg m_ErrorMessageDlg;

		/// <summary>
		/// Stores the parent form and version strings, loads the two error texts for the current
		/// culture, then pushes connection settings into HostUI. AppDesktop.m_MessageResourceMgr
		/// and AppDesktop.m_ci must already be set, since the constructor reads them before
		/// anything else.
		/// </summary>
		public HostSession(AppDesktop parentForm, string sClientVersion, string sOSVersion)
		{
			this.m_parentForm = parentForm;
			this.m_sClientVersion = sClientVersion;
			this.m_sOSVersion = sOSVersion;

			// Create a resource manager for retrieving application resources.
			m_sGeneralError = AppDesktop.m_MessageResourceMgr.GetString ("GenericError", AppDesktop.m_ci);
			m_sUnknownError = AppDesktop.m_MessageResourceMgr.GetString ("UnknownError", AppDesktop.m_ci);
			// Pass some web connection info to DataLib module
			SetConnectionInfo();
		}

		// Set connection info in DataLib HostUI
		internal void SetConnectionInfo()
		{
			// Copies the options into static HostUI settings, which then apply to every later host
			// call from any instance. Without a form or options nothing is copied and HostUI keeps
			// whatever it held before.
			if ( m_parentForm != null && m_parentForm.m_Options != null )
			{
				HostUI.Compress = m_parentForm.m_Options.Compress;
				HostUI.KeepAlive = m_parentForm.m_Options.KeepAlive;
				HostUI.UserAgent = m_parentForm.m_Options.UserAgent;
				HostUI.LogLocalFileErrors = m_parentForm.m_Options.LogLocalFileErrors;
				HostUI.LogOnlineResponseStats = m_parentForm.m_Options.LogOnlineStats;
				HostUI.LogOnlineResponseStatsThreshold = m_parentForm.m_Options.LogOnlineStatsThreshold;
				HostUI.LogOnlineTransactions = m_parentForm.m_Options.LogOnlineTransactions;
				HostUI.ValidationUrl = m_parentForm.m_Options.AccessPageValidationURL;
				HostUI.DevWidgets = m_parentForm.m_Options.AccessPageDevWidgets;
				HostUI.WebServiceProtocol = m_parentForm.m_Options.WebServiceProtocol;
				HostUI.ThinkTime = m_parentForm.m_Options.ThinkTime;

				// Proxy settings go through one SetProxyInfo call as a group of eight values from
				// the access page options, rather than as separate properties.
				HostUI.SetProxyInfo(m_parentForm.m_Options.AccessPageProxy,
									m_parentForm.m_Options.AccessPageProxyAddress,
									m_parentForm.m_Options.AccessPageProxyPort,
									m_parentForm.m_Options.AccessPageProxyAuth,
									m_parentForm.m_Options.AccessPageProxyUserId,
									m_parentForm.m_Options.AccessPageProxyPassword,
									m_parentForm.m_Options.AccessPageProxyDomain,
									m_parentForm.m_Options.AccessPageProxyDisableDefault);

				HostUI.URLGeneral = m_parentForm.m_Options.URLGeneral;
				HostUI.BatchURLGeneral = m_parentForm.m_Options.BatchURLGeneral;
			}
		}

		/// <summary>
		/// True only when the form has user info whose LoggedOn flag is set; missing user info
		/// counts as logged off. It reads m_parentForm.m_UserInfo directly, so the form must be set
		/// when this is read.
		/// </summary>
		public bool LoggedOn
		{
			get{ bool bLoggedOn = false;
				if ( m_parentForm.m_UserInfo != null )
					bLoggedOn = m_parentForm.m_UserInfo.LoggedOn;

				return bLoggedOn;}
		}

		/// <summary>
		/// Passes the options' access page URL to HostUI.PreloadLogon; nothing is sent when the
		/// form or its options are missing.
		/// </summary>
		public void PreloadLogon()
		{
			if ( m_parentForm != null )
			{
				if ( m_parentForm.m_Options != null )
				{
					HostUI.PreloadLogon( m_parentForm.m_Options.AccessPageAccessURL );
				}
			}
		}

		// Logon to host
		public bool Logon(string sAutho, string sPassword, ref string sAuthoLevel, bool bDisplayMessages)
		{
			// The result is true only when the host accepts the logon and, with messages on, the
			// user does not cancel an overflow session.
			bool bReturn = false;

			// Holders for the HostUI.Logon out values; each is copied into user info only when the
			// status is SUCCESS.
			string sInstCode = "", sHoldLibCode = "", sNUCSymbol = "", sClassScheme = "", sMOD = "",
				   sDefaultBibConstantDataName = "", sDefaultAuthConstantDataName = "";

			int nInstNum = -1;

			DateTime logonTimeLocal; logonTimeLocal = DateTime.Now;
			// Both logon times are overwritten by HostUI.Logon; the local one is later used by
			// Logoff to measure the session length.
			DateTime logonTimeVELTARIX; logonTimeVELTARIX = DateTime.Now;

			Hashtable ahAuthoLevels = null;
			string sLogonGreeting = "";
			ConnexionUISchema.CDRule eDefaultBibRule = ConnexionUISchema.CDRule.wholeRecord;
			int nTimeoutMinutes = -1;
			string sSessionID = "";
			ConnexionUISchema.AuthCDRule eDefaultAuthRule = ConnexionUISchema.AuthCDRule.wholeRecord;
			bool bOverflowSession = false;
			bool bHasDigArchAccess = false;
			int nMaxCCPUploadSize = -1;
			int nMaxCCPFileUploadSize = -1;
			string sHoldingsAuthoLevel = "";
			bool bIsMCSCatInst = false;
			bool bClusteringAvailableForEdit = false;
			StringCollection scErrList = null;
			StringCollection scNewsCategoryList = null;
			bool bSCIPIOProfiled = false;
			bool bIsZENDATRAProfiled = false;
			bool bCanReport = true;
			// Host validation mode; only the values disableSCIPIO and disableClassify change the
			// options below.
			string sHostValidationMode = null;

			// An existing session counts as success without contacting the host, so a second call
			// neither refreshes the session nor rereads its settings.
			if ( this.LoggedOn )
				return true;
			// No form means nothing to log onto; false is returned before menus are touched.
			if ( this.m_parentForm == null )
				return bReturn;

			try
			{
				// A null or empty authorization or password makes both come from the default pair
				// in options, replacing even the value that was supplied; the search key output is
				// discarded.
				if ( sAutho == null || sAutho == "" || sPassword == null || sPassword == "" )
				{	// Use defaults from options file
					if ( m_parentForm.m_Options != null )
					{
						string sSearchKey = null;
						m_parentForm.m_Options.GetDefaultAuthorization( out sSearchKey, out sAutho, out sPassword);
					}
				}
				// An empty authorization level reuses the one already in user info, so a re-logon
				// keeps the level of the previous session.
				if ( sAuthoLevel == null || sAuthoLevel == "" )
				{	// Use existing value
					if ( m_parentForm.m_UserInfo != null )
						sAuthoLevel = m_parentForm.m_UserInfo.AuthoLevel;
				}

				// Menus stay disabled for the whole call and are re-enabled in the finally block,
				// even when HostUI throws.
				m_parentForm.DisableAllMenuItems();

				// Macro ...
				if ( m_parentForm.m_Oml != null && m_parentForm.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn )
				{
					// While a macro is recording, the logon is written to it with the password
					// encrypted as the profile keeps passwords; Client.Logon decrypts it on replay.
					MacroCookie cookie = new MacroCookie("Logon", null);
					cookie.AddParameter( sAutho, MacroCookie.Type.String );
					cookie.AddParameter( new UtilityLib.Encrypt().enCryptStr( sPassword ), MacroCookie.Type.String );
					cookie.AddParameter( sAuthoLevel, MacroCookie.Type.String );
					MacroEventArgs mea = new MacroEventArgs(cookie);
					m_parentForm.m_MacroEvent(this, mea);
				}

				// The three export arrays are sent as null here; local exports are read and
				// reported separately after a successful logon.
				string[,] asBibData = null; string[,] asAuthData = null; string[,] asZENDATRAData = null;
				// A single call returns every session attribute through out parameters:
				// institution data, constant data defaults, greeting, timeout, authorization
				// levels, times, session ID, limits and capability flags. The authorization level
				// goes by ref and can come back changed, which is why it is copied into user info
				// from the same variable.
				ConnexionUISchema.statusCode result =
			    HostUI.Logon( m_parentForm.m_Options.AccessPageAccessURL, sAutho, ref sAuthoLevel, sPassword,
							  m_sClientVersion, m_sOSVersion, asBibData, asAuthData, asZENDATRAData,
							  AppDesktop.m_ci.Name, out sInstCode, out nInstNum, out sHoldLibCode,
						      out sNUCSymbol, out sClassScheme, out sMOD, out sDefaultBibConstantDataName,
						      out eDefaultBibRule, out sLogonGreeting, out nTimeoutMinutes,
							  out ahAuthoLevels, out logonTimeLocal, out logonTimeVELTARIX, out sSessionID,
							  out bOverflowSession, out scErrList, out scNewsCategoryList, out sDefaultAuthConstantDataName,
							  out eDefaultAuthRule, out bHasDigArchAccess,
							  out nMaxCCPUploadSize, out nMaxCCPFileUploadSize, out sHoldingsAuthoLevel,
							  out bIsMCSCatInst, out bClusteringAvailableForEdit, out bSCIPIOProfiled,
							  out sHostValidationMode, out bIsZENDATRAProfiled, out bCanReport );
				switch ( result )
				{
					// On success, user info is created if needed, filled from the out values,
					// saved, and only then are dialogs shown; options flags for validation mode
					// are also set here.
					case ConnexionUISchema.statusCode.SUCCESS:

						if ( m_parentForm.m_UserInfo == null )
							m_parentForm.m_UserInfo = new UserInfo( m_parentForm );

						m_parentForm.m_UserInfo.LoggedOn = true;
						m_parentForm.m_UserInfo.Authorization = sAutho;
						m_parentForm.m_UserInfo.Password = sPassword;
						m_parentForm.m_UserInfo.AuthoLevel = sAuthoLevel;
						// Long forms of both the authorization level and the local holdings level
						// come from Utility.GetLongAuthoLevel.
						m_parentForm.m_UserInfo.LongAuthoLevel = Utility.GetLongAuthoLevel ( sAuthoLevel );
						m_parentForm.m_UserInfo.LocalHoldingsLevel = sHoldingsAuthoLevel;
						m_parentForm.m_UserInfo.LongLocalHoldingsLevel = Utility.GetLongAuthoLevel ( sHoldingsAuthoLevel );
						m_parentForm.m_UserInfo.InstCode = sInstCode;
						m_parentForm.m_UserInfo.InstNum = nInstNum;
						m_parentForm.m_UserInfo.HoldLibCode = sHoldLibCode;
						m_parentForm.m_UserInfo.NUCSymbol = sNUCSymbol;
						m_parentForm.m_UserInfo.DefClassScheme = sClassScheme;
						m_parentForm.m_UserInfo.MOD = sMOD;
						m_parentForm.m_UserInfo.DefaultBibConstantDataName = sDefaultBibConstantDataName;
						m_parentForm.m_UserInfo.DefaultAuthConstantDataName = sDefaultAuthConstantDataName;
						// Export counters restart at zero on each logon; they rise only when the
						// local export report further down succeeds.
						m_parentForm.m_UserInfo.BibExportsReported = 0;
						m_parentForm.m_UserInfo.AuthExportsReported = 0;
						m_parentForm.m_UserInfo.ZENDATRAExportsReported = 0;
					
						// Maps the host's default bib constant data rule to the client enum:
						// fixedFieldsOnly becomes Active, variableFieldsOnly becomes Dormant, and
						// wholeRecord or any unknown value becomes All. The save and set-default
						// methods apply the reverse mapping when sending a rule to the host.
						switch ( eDefaultBibRule )
						{
							case ConnexionUISchema.CDRule.fixedFieldsOnly:
								m_parentForm.m_UserInfo.ApplyBibConstantDataRule = UtilityLib.Utility.ApplyConstantDataFields.Active;
								break;
							case ConnexionUISchema.CDRule.wholeRecord:
							default:
								m_parentForm.m_UserInfo.ApplyBibConstantDataRule = UtilityLib.Utility.ApplyConstantDataFields.All;
								break;
							case ConnexionUISchema.CDRule.variableFieldsOnly:
								m_parentForm.m_UserInfo.ApplyBibConstantDataRule = UtilityLib.Utility.ApplyConstantDataFields.Dormant;
								break;
						}
						// Same mapping for the default authority constant data rule, using the
						// AuthCDRule enum.
						switch ( eDefaultAuthRule )
						{
							case ConnexionUISchema.AuthCDRule.fixedFieldsOnly:
								m_parentForm.m_UserInfo.ApplyAuthConstantDataRule = UtilityLib.Utility.ApplyConstantDataFields.Active;
								break;
							case ConnexionUISchema.AuthCDRule.wholeRecord:
							default:
								m_parentForm.m_UserInfo.ApplyAuthConstantDataRule = UtilityLib.Utility.ApplyConstantDataFields.All;
								break;
							case ConnexionUISchema.AuthCDRule.variableFieldsOnly:
								m_parentForm.m_UserInfo.ApplyAuthConstantDataRule = UtilityLib.Utility.ApplyConstantDataFields.Dormant;
								break;
						}

						m_parentForm.m_UserInfo.LogonGreeting = sLogonGreeting;
						// Inactivity timeout in minutes as sent by the host; it starts at -1 and
						// keeps that value only if the host sends it.
						m_parentForm.m_UserInfo.InactivityTimeout = nTimeoutMinutes;
						m_parentForm.m_UserInfo.AuthoLevels = ahAuthoLevels;
						// Logoff times are seeded with the logon times; Logoff replaces them with
						// the host's logoff time.
						m_parentForm.m_UserInfo.VELTARIXLogonTime = logonTimeVELTARIX;
						m_parentForm.m_UserInfo.VELTARIXLogoffTime = logonTimeVELTARIX;
						m_parentForm.m_UserInfo.LocalLogonTime = logonTimeLocal;
						m_parentForm.m_UserInfo.LocalLogoffTime = logonTimeLocal;
						m_parentForm.m_UserInfo.SessionID = sSessionID;
						m_parentForm.m_UserInfo.NewsCategoryList = scNewsCategoryList;
						m_parentForm.m_UserInfo.HasDigitalArchiveAccess = bHasDigArchAccess;
						m_parentForm.m_UserInfo.MaxCCPUploadSize = nMaxCCPUploadSize;
						m_parentForm.m_UserInfo.MaxCCPFileUploadSize = nMaxCCPFileUploadSize;
						m_parentForm.m_UserInfo.IsMCSCatInst = bIsMCSCatInst;
						m_parentForm.m_UserInfo.IsSCIPIOProfiled = bSCIPIOProfiled;
						m_parentForm.m_UserInfo.IsZENDATRAProfiled = false;
						m_parentForm.m_UserInfo.IsAllowedToExport = bCanReport;

						// User info is saved before any dialog appears, so the stored settings
						// reflect the new session even if the user cancels an overflow session
						// afterwards.
						m_parentForm.m_UserInfo.SaveSettings();

						// The mode is a single string, so at most one of DisableSCIPIO and
						// DisableClassify ends up true; any other value, including null, clears
						// both. Example: disableClassify clears DisableSCIPIO and sets
						// DisableClassify.
						if ( sHostValidationMode == "disableSCIPIO" )
							m_parentForm.m_Options.DisableSCIPIO = true;
						else
							m_parentForm.m_Options.DisableSCIPIO = false;
						if ( sHostValidationMode == "disableClassify" )
							m_parentForm.m_Options.DisableClassify = true;
						else
							m_parentForm.m_Options.DisableClassify = false;

						// With messages off the logon counts as successful even for an overflow
						// session; with them on, an overflow session asks OK or Cancel, with
						// Cancel as the default button.
						if ( bDisplayMessages )
						{
							if ( bOverflowSession )
							{
								string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("OverflowSession", AppDesktop.m_ci);
								DialogResult decision =
										MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, this.m_parentForm.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2 );
								// Cancel shows a second message and logs off at once, leaving the
								// result false.
								if ( decision == DialogResult.Cancel )
								{
									sMsg = AppDesktop.m_MessageResourceMgr.GetString ("OverflowSessionTwo", AppDesktop.m_ci);
									MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, this.m_parentForm.AppName, MessageBoxButtons.OK);
									Logoff(bDisplayMessages);
								}
								else
								{
									// Only a logon that the user keeps shows the welcome dialog;
									// it is modal, so the steps below wait for it to close.
									DisplayWelcomeMessage();
									bReturn = true;
								}
							}
							else
							{
								DisplayWelcomeMessage();
								bReturn = true;
							}
						}
						else
							bReturn = true;

						// The record manager is initialized on every successful logon status,
						// whatever the overflow answer was.
						m_parentForm.InitRecordManager();

						// Local export data is read and reported to the host under the new session
						// ID; a failed report does not undo the logon, it only shows the host's
						// errors when messages are on.
						if ( m_parentForm.m_LocalDbUI != null )
						{
							// Report any local exports to host
							m_parentForm.m_LocalDbUI.GetExportData( out asBibData, out asAuthData, out asZENDATRAData, bDisplayMessages);
							result =
							HostUI.ReportLocalExports( m_parentForm.m_UserInfo.SessionID, asBibData, asAuthData, asZENDATRAData, out scErrList );
							if ( result == ConnexionUISchema.statusCode.SUCCESS )
							{
								// GetLength(0) is the row count of each export array. Example: a
								// 3-row bib array, a null authority array and a 1-row zendatra
								// array give counts 3, 0 and 1.
								if ( asBibData != null )
									m_parentForm.m_UserInfo.BibExportsReported = asBibData.GetLength(0);
								if ( asAuthData != null )
									m_parentForm.m_UserInfo.AuthExportsReported = asAuthData.GetLength(0);
								if ( asZENDATRAData != null )
									m_parentForm.m_UserInfo.ZENDATRAExportsReported = asZENDATRAData.GetLength(0);
								if ( bDisplayMessages )
									DisplayExportReport( asBibData, asAuthData, asZENDATRAData);
							}
							else if ( bDisplayMessages )
								DisplayErrorMessage( scErrList );
						}
						break;
					// A bad authorization level shows a fixed resource text; the host's error list
					// is not used for this status.
					case ConnexionUISchema.statusCode.INVALIDAUTHORIZATIONLEVEL:
					{
						if ( bDisplayMessages )
						{
							// Display error
							string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("InvalidAuthoError", AppDesktop.m_ci);
							MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, Client.app.AppName);
						}
						break;
					}
					// ProcessWebErrors can show dialogs and log off even when messages are off,
					// depending on the HTTP status it finds.
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					// Any other status shows the grouped host errors, or the generic text when the
					// host sent none.
					default:
					{
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
					}
				}
			}
			finally
			{
				// Runs on every path out of the try block, including early failures inside
				// HostUI.Logon.
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Logoff from host
		public void Logoff(bool bDisplayMessages)
		{
			// Nothing to do when not logged on; the host is not called and no macro is recorded.
			if (!this.LoggedOn)
				return;

			// Checked after LoggedOn, which itself reads the form, so this guard matters only if
			// the form is cleared between the two reads.
			if ( m_parentForm == null)
				return;

			try
			{
				m_parentForm.DisableAllMenuItems();
				// The wait cursor set here is restored to the default in the finally block.
				Cursor.Current = Cursors.WaitCursor;

				// While a macro records, a Logoff cookie with no parameters is sent so replay logs
				// off at the same point.
				if ( m_parentForm.m_Oml != null )
				{
					if ( m_parentForm.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn )
					{
						// Macro ...
						MacroCookie cookie = new MacroCookie("Logoff", null);
						MacroEventArgs mea = new MacroEventArgs(cookie);
						m_parentForm.m_MacroEvent(this, mea);
					}
				}

				// Open records are cleared from the record manager before the host call;
				// InitRecordManager in the finally block sets the manager up again.
				if (m_parentForm.m_RecordManager != null)
				{ 
					m_parentForm.m_RecordManager.ClearRecordsESI();
				}

				// Logoff
				DateTime logoffTimeVELTARIX;
				TimeSpan sessionDuration;
				string sReturnMsg;

				// Uses the session ID from user info, which exists whenever LoggedOn is true; the
				// host returns its logoff time, a duration and a return message.
				ConnexionUISchema.statusCode result =
					HostUI.Logoff( this.m_parentForm.m_UserInfo.SessionID,
							       out logoffTimeVELTARIX, out sessionDuration, out sReturnMsg);

				// Local state switches to logged off whether or not the host call succeeded, so
				// the client treats itself as offline either way.
				if ( this.m_parentForm.m_UserInfo != null )
				{
					this.m_parentForm.m_UserInfo.LoggedOn = false;
					// The stored logoff time is the host's value; the local one is that same value
					// passed through ToLocalTime.
					this.m_parentForm.m_UserInfo.VELTARIXLogoffTime = logoffTimeVELTARIX;
					this.m_parentForm.m_UserInfo.LocalLogoffTime = logoffTimeVELTARIX.ToLocalTime();
					// Session duration is measured on the local clock from the stored local logon
					// time to now; the host's sessionDuration output is not used.
					this.m_parentForm.m_UserInfo.SessionDuration = DateTime.Now.Subtract(this.m_parentForm.m_UserInfo.LocalLogonTime);
					// Institution code, holding library, classification scheme and NUC symbol
					// revert to the offline values from options, then user info is saved.
					this.m_parentForm.m_UserInfo.InstCode = this.m_parentForm.m_Options.OfflineInstitutionSymbol;
					this.m_parentForm.m_UserInfo.HoldLibCode = this.m_parentForm.m_Options.OfflineHoldingLibraryCode;
					this.m_parentForm.m_UserInfo.DefClassScheme = this.m_parentForm.m_Options.OfflineClassificationScheme;
					this.m_parentForm.m_UserInfo.NUCSymbol = this.m_parentForm.m_Options.OfflineNUCSymbol;
					this.m_parentForm.m_UserInfo.SaveSettings();
				}
				// A failed logoff shows only the host's return message, and only when it is not
				// empty and messages are on.
				if ( result != ConnexionUISchema.statusCode.SUCCESS )
				{
					if ( bDisplayMessages )
					{
						if ( sReturnMsg != null && sReturnMsg != "" )
						{
							// Display error
							string sMsg = sReturnMsg;
							MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, Client.app.AppName);
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
				// InitRecordManager runs in the finally block, so a record manager is set up again
				// after logoff even if the host call threw.
				m_parentForm.InitRecordManager();
				Cursor.Current = Cursors.Default;
            }
		}

		/// <summary>
		/// Shows the welcome dialog modally over the parent form with the current user info.
		/// </summary>
		public void DisplayWelcomeMessage()
		{
			WelcomeMessageDlg welcomeDlg = new WelcomeMessageDlg(this.m_parentForm, this.m_parentForm.m_UserInfo);
			welcomeDlg.ShowDialog((IWin32Window)this.m_parentForm);
		}

		// Search one of the databases
		public long Search(ConnexionUISchema.databaseId nDatabaseId, HostQuery hostQuery, 
			               bool bDisplayMessages)
		{
			// Shortest form: opens the result, uses the wait cursor default, no lock and the
			// form's GLIMIR setting; the record output is discarded.
			CatRecord catRecord = null;
			return Search(nDatabaseId, hostQuery, true, bDisplayMessages, out catRecord);
		}

		// Search one of the databases
		public long Search(ConnexionUISchema.databaseId nDatabaseId, HostQuery hostQuery,
						   bool bOpenItem, bool bDisplayMessages, out CatRecord catRecord)
		{
			// Defaults: wait cursor true, record lock false.
			return Search(nDatabaseId, hostQuery, bOpenItem, bDisplayMessages, true, false, out catRecord);
		}

		// Search one of the databases
		public long Search(ConnexionUISchema.databaseId nDatabaseId, HostQuery hostQuery,
						   bool bOpenItem, bool bDisplayMessages, bool bUseWaitCursor, bool bLockRecord,
						   out CatRecord catRecord)
		{
			// A fresh hit list and error list are passed by ref; both are discarded after the
			// call.
			HitList hitList = null;
			StringCollection scErrList = null;

			return Search(nDatabaseId, hostQuery, bOpenItem, bDisplayMessages, bUseWaitCursor, 
						  bLockRecord, out catRecord, ref hitList, ref scErrList,
						  this.m_parentForm.m_bWCSearchGLIMIR);
		}

		// Search one of the databases
		public long Search(ConnexionUISchema.databaseId nDatabaseId, HostQuery hostQuery,
			               bool bOpenItem, bool bDisplayMessages, bool bUseWaitCursor, bool bLockRecord,
						   out CatRecord catRecord, ref HitList hitList, ref StringCollection scErrList)
		{
			// Same as the full overload with the GLIMIR flag read from the parent form.
			return Search(nDatabaseId, hostQuery, bOpenItem, bDisplayMessages, bUseWaitCursor, bLockRecord,
				out catRecord, ref hitList, ref scErrList, this.m_parentForm.m_bWCSearchGLIMIR);
		}

		// Search one of the databases
		public long Search(ConnexionUISchema.databaseId nDatabaseId, HostQuery hostQuery,
						   bool bOpenItem, bool bDisplayMessages, bool bUseWaitCursor, bool bLockRecord,
						   out CatRecord catRecord, ref HitList hitList, ref StringCollection scErrList, 
						   bool bGlimir)
		{
			// Result variables filled by HostUI.Search; nHits decides whether a record or a list
			// is opened.
			int nHits = 1;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			bool bLockFlag = false;
			bool bLocked = false;
			bool bMultiRecSelection = false;
			DateTime dtLockExpire = DateTime.MinValue;
			// The return value: the hit count when a record or list was produced, otherwise 0.
			long lReturn = 0;
			string sErrorDescription = null;
			string sCheckSum = null;
			string sEditSessionID = null;
			ConnexionUISchema.componentPostings[] componentPostings = null;
			// Outputs are cleared first so an early return leaves them null; hitList is then
			// replaced by the host call.
			catRecord = null;
			scErrList = null;

			// Logged off or formless returns 0 before menus are touched or a macro is recorded.
			if ( !this.LoggedOn || m_parentForm == null )
				return 0;

			// Command-line queries are treated as truncated lists; for them the list manager's old
			// lists are left open when a single record comes back.
			bool bTruncatedList = false;
			if ( hostQuery.Type == ConnexionUISchema.queryType.commandLine )
				bTruncatedList = true;

			try
			{
				// Menus stay disabled during the call; the finally block re-enables them.
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_Oml != null )
				{
					if ( m_parentForm.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn )
					{
						// Macro ...
						MacroCookie cookie = new MacroCookie("Search", null);
						// AssembleSearchMacroCookie adds a database code and the query's command
						// line; it never clears the cookie, so the event fires even for a database
						// it has no code for, with no parameters.
						AssembleSearchMacroCookie( ref cookie, nDatabaseId, hostQuery );
						if ( cookie != null )
						{
							MacroEventArgs mea = new MacroEventArgs(cookie);
							m_parentForm.m_MacroEvent(this, mea);
						}
					}
				}

				// Sort selection: only oluc and zendatra set bSortSpecified, while both sort keys
				// are sent to the host for every database.
				bool bSortSpecified = false;
				ConnexionUISchema.OLUCSortKey eOLUCSortKey = ConnexionUISchema.OLUCSortKey.VernacularBriefOrTruncListsKey;
				ConnexionUISchema.ZENDATRASortKey eZENDATRASortKey = ConnexionUISchema.ZENDATRASortKey.VernacularBriefOrTruncListsKey;
				// Example for oluc: with the SCIPIO-only flag off, Latin primary sort off and a
				// truncated list choice, bSortSpecified is true and the key is TruncListsKey.
				if ( nDatabaseId == ConnexionUISchema.databaseId.oluc )
				{
					// The SCIPIO-only search flag takes priority over every other setting and
					// forces DateOfSaleKey.
					if ( m_parentForm.m_bWCSearchSCIPIOOnly )
					{
						bSortSpecified = true;
						eOLUCSortKey = ConnexionUISchema.OLUCSortKey.DateOfSaleKey;
					}
					else if( m_parentForm.m_Options.PrimarySortLatin )
					{
						// With Latin primary sort the default key stays and bSortSpecified stays
						// false, so no sort is requested.
						eOLUCSortKey = ConnexionUISchema.OLUCSortKey.VernacularBriefOrTruncListsKey;
					}
					else
					{
						// Otherwise the key follows the chosen results list type; a full-record
						// choice or any unknown value sorts by Score.
						bSortSpecified = true;
						switch ( m_parentForm.m_eWCSearchResultsListChoice )
						{
							case AppDesktop.WCSearchResultListType.eBriefList:
								eOLUCSortKey = ConnexionUISchema.OLUCSortKey.BriefListsKey;
								break;
							case AppDesktop.WCSearchResultListType.eTruncatedList:
								eOLUCSortKey = ConnexionUISchema.OLUCSortKey.TruncListsKey;
								break;
							case AppDesktop.WCSearchResultListType.eFullRecord:
							default:
								eOLUCSortKey = ConnexionUISchema.OLUCSortKey.Score;
								break;
						}
					}
				}
				else if ( nDatabaseId == ConnexionUISchema.databaseId.zendatra )
				{
					// ZENDATRA uses its own list-type choice but follows the same Latin-sort rule.
					// Other databases never send a sort.
					if ( !m_parentForm.m_Options.PrimarySortLatin )
					{
						// Same rule for zendatra, using its own list-type choice and its own sort
						// key enum.
						bSortSpecified = true;
						switch ( m_parentForm.m_eZENDATRASearchResultsListChoice )
						{
							case AppDesktop.WCSearchResultListType.eBriefList:
								eZENDATRASortKey = ConnexionUISchema.ZENDATRASortKey.BriefListsKey;
								break;
							case AppDesktop.WCSearchResultListType.eTruncatedList:
								eZENDATRASortKey = ConnexionUISchema.ZENDATRASortKey.TruncListsKey;
								break;
							case AppDesktop.WCSearchResultListType.eFullRecord:
							default:
								eZENDATRASortKey = ConnexionUISchema.ZENDATRASortKey.Score;
								break;
						}
					}
				}
				// Sends the include-IR-indexes flag from the form and the GLIMIR flag; the host
				// returns the hit count, a hit list or a single record, holdings, lock state and
				// expiry, check sum, edit session ID, component postings and a multi-record
				// selection flag.
				ConnexionUISchema.statusCode result =
							HostUI.Search(m_parentForm.m_UserInfo.SessionID, nDatabaseId, hostQuery,
										  bSortSpecified,
										  eOLUCSortKey,
										  this.m_parentForm.m_bWCSearchIncludeIRIndexes,
										  eZENDATRASortKey,
										  bGlimir, 
										  out nHits, out hitList, out oRecord, out nHoldings, out bHeld,
										  out bLocalHoldings, out bLockFlag, out sErrorDescription,
										  out sCheckSum, out scErrList, out bLocked,
										  out dtLockExpire, out sEditSessionID, out componentPostings,
										  out bMultiRecSelection);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:

						// Exactly one hit with a record object opens a record; more hits, or the
						// multi-record selection flag, open a list instead. A success with neither
						// returns 0 and shows nothing.
						if ( nHits == 1 && oRecord != null )
						{
							// Old lists are closed only for queries that are not command lines and
							// only when a list manager exists.
							if (m_parentForm.m_ListManager != null && !bTruncatedList)
										m_parentForm.m_ListManager.CloseOldWorldCatLists( oRecord, nDatabaseId );

							// InitRecordManager runs first; if the manager is still null the
							// record is dropped and 0 is returned.
							m_parentForm.InitRecordManager();
							if ( m_parentForm.m_RecordManager != null )
							{
								// lReturn is set before conversion and is not reset if conversion
								// yields null.
								lReturn = nHits;
								// The host database id is passed to ConvertRecord as an int.
								catRecord = m_parentForm.m_RecordManager.ConvertRecord(oRecord, (int)nDatabaseId );
								if ( catRecord != null )
								{
									catRecord.EditSessionId = sEditSessionID;
									// Holdings counts are not applied to save-file or ZENDATRA records.
									if (catRecord.DatabaseID != Db.Type.onlineBibSave && !catRecord.IsZENDATRARecord())
									{
										// Holdings count and held flag are not applied to online
										// save-file or zendatra records.
										catRecord.HoldingsCount = nHoldings;
										catRecord.Held = bHeld;
									}
									catRecord.CheckSum = sCheckSum;
									// Save-file records take the host's lock flag, and a lock
									// found there is also marked long-term.
									if ( nDatabaseId == ConnexionUISchema.databaseId.corc3Save ||
										 nDatabaseId == ConnexionUISchema.databaseId.zendatraSave )
									{
										catRecord.Locked = bLocked;
										if ( catRecord.Locked )
											catRecord.LongTermLock = true;
									}
									// Authority save-file records also get the master lock expiry, but
									// only when the host sent a real date (not MinValue).
									if ( nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDBSave )
									{
										catRecord.Locked = bLocked;
										if ( catRecord.Locked )
											catRecord.LongTermLock = true;
										if ( dtLockExpire != DateTime.MinValue )
											catRecord.MasterLockExpirationDate = dtLockExpire;
									}
									// The default My Status from options is applied only to oluc
									// and zendatra results here and to authority results below,
									// each only when its check box option is on.
									if ( nDatabaseId == ConnexionUISchema.databaseId.oluc ||
										 nDatabaseId == ConnexionUISchema.databaseId.zendatra )
									{
										if ( m_parentForm.m_Options.DefaultBibMyStatusChecked == true )
											catRecord.MyStatus = m_parentForm.m_Options.DefaultBibMyStatus;
									}
									if ( nDatabaseId == ConnexionUISchema.databaseId.CorcAuthDB )
									{
										if ( m_parentForm.m_Options.DefaultAuthMyStatusChecked == true )
											catRecord.MyStatus = m_parentForm.m_Options.DefaultAuthMyStatus;
									}
									// Review, MCSCat and zendatra results are given an explicit
									// client database type here.
									if ( (ConnexionUISchema.databaseId)nDatabaseId == ConnexionUISchema.databaseId.BibReview )
										catRecord.DatabaseID = DataLib.Db.Type.onlineBibReview;
									if ( (ConnexionUISchema.databaseId)nDatabaseId == ConnexionUISchema.databaseId.AuthReview )
										catRecord.DatabaseID = DataLib.Db.Type.onlineAuthReview;
									if ( (ConnexionUISchema.databaseId)nDatabaseId == ConnexionUISchema.databaseId.MCSCat )
										catRecord.DatabaseID = DataLib.Db.Type.onlineMCSCat;
									if ( (ConnexionUISchema.databaseId)nDatabaseId == ConnexionUISchema.databaseId.zendatra )
										catRecord.DatabaseID = DataLib.Db.Type.onlineBibZENDATRA;

									// Only with bOpenItem is the record added to the record
									// manager through DisplayRecord; otherwise it is only returned
									// through catRecord.
									if ( bOpenItem )
										DisplayRecord( catRecord, bDisplayMessages );
								}
								else
								{
									// A null conversion turns the status into
									// UNKNOWNRESPONSESTATUS. The no-record text is appended to
									// scErrList and shown only when messages are on; with them off
									// the caller receives the host's list unchanged.
									result = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
									if ( bDisplayMessages )
									{
										string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("SystemErrorMsgNoRecord", AppDesktop.m_ci);
										if ( scErrList == null ) scErrList = new StringCollection();
										scErrList.Add( sMsg );
										DisplayErrorMessage(scErrList);
									}
								}
							}
						}
						else if ( ( nHits > 1 || bMultiRecSelection ) && hitList != null && hitList.Data != null)
						{
							// Without bOpenItem the list is returned through hitList but not
							// opened.
							if ( bOpenItem )
								m_parentForm.m_ListManager.OpenList(hitList, this, bDisplayMessages);
							lReturn = nHits;
						}
						break;
					// Unavailable and system errors both go through ProcessWebErrors, whose
					// returned text is appended to scErrList, created if needed, for the caller.
					case ConnexionUISchema.statusCode.SYSTEMUNAVAILABLE:
					case ConnexionUISchema.statusCode.SYSTEMERROR:
					{
						string sMsg = ProcessWebErrors(bDisplayMessages);
						if ( scErrList == null ) scErrList = new StringCollection();
						scErrList.Add( sMsg );
						break;
					}
					// Other statuses show component postings when the host sent them, otherwise
					// the grouped error list; with messages off nothing is shown and the caller
					// reads scErrList.
					default:
					{
						if ( bDisplayMessages )
						{
							if ( componentPostings != null )
								DisplayComponentPostings( scErrList, componentPostings );
							else
								DisplayErrorMessage( scErrList );
						}
						break;
					}
				}
			}
			finally
			{
				// Resets the form cursor to default only when bUseWaitCursor is true; this method
				// does not set the wait cursor itself.
				if ( bUseWaitCursor )
					m_parentForm.Cursor = Cursors.Default;
				m_parentForm.EnableMenuItems();
			}

			return lReturn;
		}

		// Display postings counts to the user if results count is zero.
		private void DisplayComponentPostings(StringCollection scErrList, ConnexionUISchema.componentPostings[] compPostings)
		{
			// Builds one message: grouped host errors, a blank line, the postings header, a blank
			// line, then one line per term with its count in parentheses. Example: terms cat with
			// 12 and dog with 0 give "cat  (12)" and "dog  (0)", each ending in CRLF.
			string sError = GroupErrorMessages ( scErrList );
			StringBuilder sbPostings = new StringBuilder();
			foreach ( ConnexionUISchema.componentPostings cP in compPostings )
			{
				string sPosting = cP.term + "  (" + cP.postingsCount + ")\r\n";
				sbPostings.Append ( sPosting );
			}
			string sHeader = AppDesktop.m_MessageResourceMgr.GetString ("CompPostingsHeader", AppDesktop.m_ci);
			string sCIP = sError + "\r\n" + "\r\n" + sHeader + "\r\n" + "\r\n" + sbPostings.ToString();

			MessageBox.Show( (IWin32Window)this.m_parentForm, sCIP, this.m_parentForm.AppName );
		}
		/// <summary>
		/// Appends two string parameters to a Search cookie: a two-letter code for the database and
		/// the query's command line. Databases not listed, or a null cookie or query, add nothing,
		/// and the cookie reference is left unchanged.
		/// </summary>
		private void AssembleSearchMacroCookie(ref MacroCookie cookie,
			ConnexionUISchema.databaseId nDatabaseId,
			HostQuery hostQuery)
		{
			string sCookieType = null;

			if ( cookie != null && hostQuery != null )
			{
				switch ( nDatabaseId )
				{
					case ConnexionUISchema.databaseId.oluc:
						sCookieType = "WC";
						break;
					case ConnexionUISchema.databaseId.corc3Save:
						sCookieType = "BS";
						break;
					case ConnexionUISchema.databaseId.corc3constantData:
						sCookieType = "BD";
						break;
					case ConnexionUISchema.databaseId.CorcAuthDB:
						sCookieType = "AF";
						break;
					case ConnexionUISchema.databaseId.CorcAuthDBSave:
						sCookieType = "AS";
						break;
					case ConnexionUISchema.databaseId.corcauthconstantData:
						sCookieType = "AD";
						break;
					case ConnexionUISchema.databaseId.BibReview:
						sCookieType = "BR";
						break;
					case ConnexionUISchema.databaseId.AuthReview:
						sCookieType = "AR";
						break;
					case ConnexionUISchema.databaseId.MCSCat:
						sCookieType = "MC";
						break;
					case ConnexionUISchema.databaseId.zendatra:
						sCookieType = "HP";
						break;
					case ConnexionUISchema.databaseId.zendatraSave:
						sCookieType = "HO";
						break;
				}
			}
			// Now add params
			if ( sCookieType != null && cookie != null && hostQuery != null )
			{
				cookie.AddParameter( sCookieType, MacroCookie.Type.String );
				cookie.AddParameter( hostQuery.CommandLine, MacroCookie.Type.String );
			}
		}

		// Get an item from a list. Constructed list
		public long GetItem(HitList list, int nRecOffset, int nStatusDisplayRecNumber, int nListCount, bool bDisplayMessages)
		{
			// Opens the fetched item; the record output is discarded.
			CatRecord catRecord = null;
			return GetItem(list, nRecOffset, nStatusDisplayRecNumber, nListCount, true, bDisplayMessages, out catRecord);
		}
		// Get an item from a list
		public long GetItem(HitList list, int nRecOffset, int nStatusDisplayRecNumber, int nListCount, 
			                bool bOpenItem, bool bDisplayMessages, out CatRecord catRecord)
		{
			// The new-list output is discarded.
			HitList hitList = null;
			return GetItem( list, nRecOffset, nStatusDisplayRecNumber, nListCount, 
						    bOpenItem, bDisplayMessages, out catRecord, ref hitList );
		}

		// Get an item from a list
		public long GetItem(HitList list, int nRecOffset, int nStatusDisplayRecNumber, int nListCount, 
			                bool bOpenItem, bool bDisplayMessages, out CatRecord catRecord, ref HitList listNew)
		{
			// The return value: the new list's count, 1 for a single record, otherwise 0.
			long lReturn = 0;
			int nRandHitNum;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			string sMasterVELTARIXNum = null;
			string sCheckSum = null;
			string sEditSessionID = null;
			string sErrorDescription = null;
			bool bLocked = false;
			DateTime dtLockExpire = DateTime.MinValue;
			StringCollection scErrList = null;
			catRecord = null;

			// Logged off or formless returns 0 before menus are touched.
			if ( !this.LoggedOn || m_parentForm == null)
				return 0;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// Make sure they are not trying to fetch more than 1500 items
				// from a single list entry
				ConnexionUISchema.statusCode result = ConnexionUISchema.statusCode.SUCCESS;
				// Group lists hold a count as text at index 2 of each entry, and nRecOffset is
				// one-based, so entry n is read from Data[n-1]. Example: nRecOffset 3 reads
				// Data[2][2]; a count of 1600 exceeds 1500 and sets NOTFOUND with no host call.
				if ( list.Type == HitList.ListType.onlineBibOlucGroup )
				{
					string sCount = ((StringCollection)list.Data[nRecOffset - 1])[2];
					// A count that fails to parse is ignored and the fetch goes ahead.
					try
					{
						if ( Int32.Parse(sCount) > 1500 )
							result = ConnexionUISchema.statusCode.NOTFOUND;
					}
					catch
					{
					}
				}
				if ( result == ConnexionUISchema.statusCode.SUCCESS )
				{
					// Fetch record from host
					bool bCallGLIMIRQueries = true;
					// The hit list fetches the item itself and may return a new list or a single
					// record; the inactivity counter is reset only when it reports that GLIMIR
					// queries ran.
					result = list.GetItem( nRecOffset, m_parentForm.m_bWCSearchGLIMIR, out nRandHitNum, out listNew,
											out oRecord, out nHoldings, out bHeld,
											out bLocalHoldings, out sMasterVELTARIXNum, out sCheckSum,
											out bLocked, out dtLockExpire, out sEditSessionID, out scErrList,
											out bCallGLIMIRQueries);
					// Reset Inactivity timer
					if ( bCallGLIMIRQueries )
						AppDesktop.m_nInactivityTimerTicks = 0;
				}
			
				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
					
						// A returned list takes priority over a record; it is opened only with
						// bOpenItem, and its count is returned either way.
						if ( listNew != null )
						{
							if ( bOpenItem )
							{
								m_parentForm.m_ListManager.OpenList(listNew, this, bDisplayMessages);
							}
							lReturn = listNew.Count;
						}
						else if ( oRecord != null )
						{
							// InitRecordManager runs first; with no manager afterwards, nothing is
							// converted and 0 is returned.
							m_parentForm.InitRecordManager();
							if ( m_parentForm.m_RecordManager != null )
							{
								lReturn = 1;
								// The database id for conversion comes from the list's database
								// type, not from the item.
								int nDbID = (int)DataLib.Db.GetHostDbType( list.DatabaseType );
								catRecord = m_parentForm.m_RecordManager.ConvertRecord( oRecord, nDbID );
								if ( catRecord != null )
								{
									// Holdings count and held flag are skipped for save-file
									// records; local holdings, check sum and edit session are
									// copied for every record.
									if ( !catRecord.IsSavefileRecord() )
									{
										catRecord.HoldingsCount = nHoldings;
										catRecord.Held = bHeld;
									}
									catRecord.LocalHoldingsIndicator = bLocalHoldings;
									catRecord.CheckSum = sCheckSum;
									catRecord.EditSessionId = sEditSessionID;
									// For save-file lists, the long-term lock simply mirrors
									// bLocked. For the authority save file it is set only when locked.
									if ( list.DatabaseType == Db.Type.onlineBibSave ||
										 list.DatabaseType == Db.Type.onlineBibZENDATRASave )
									{
										catRecord.Locked = bLocked;
										catRecord.LongTermLock = bLocked;
									}
									// Authority save-file records get lock fields only when
									// locked, and the expiry only when the host sent a real date.
									if ( list.DatabaseType == Db.Type.onlineAuthSave )
									{
										if ( bLocked )
										{
											catRecord.Locked = true;
											catRecord.LongTermLock = true;
											if ( dtLockExpire != DateTime.MinValue )
												catRecord.MasterLockExpirationDate = dtLockExpire;
										}
									}
									// Review, MCSCat and zendatra lists set the matching client
									// database type on the record.
									if ( (Db.Type)list.DatabaseType == Db.Type.onlineBibReview )
										catRecord.DatabaseID = Db.Type.onlineBibReview;
									if ( (Db.Type)list.DatabaseType == Db.Type.onlineAuthReview )
										catRecord.DatabaseID = Db.Type.onlineAuthReview;
									if ( (Db.Type)list.DatabaseType == Db.Type.onlineMCSCat )
										catRecord.DatabaseID = Db.Type.onlineMCSCat;
									if ( (Db.Type)list.DatabaseType == Db.Type.onlineBibZENDATRA )
										catRecord.DatabaseID = Db.Type.onlineBibZENDATRA;

									// Child lists of this list type are closed before the record's
									// list position is stored.
									m_parentForm.m_ListManager.CloseOldChildLists( list.Type );

									// HitListType and HitListIndex store the source list type and
									// the one-based offset within it.
									catRecord.HitListType = (int)list.Type;
									catRecord.HitListIndex = nRecOffset;
									// ListIndex comes from GetXofXIndex when opened, else it is
									// the raw offset; ListTotal is the full data set size for
									// paging lists, else the count passed in. Example: offset 3,
									// not opened, on a 2-item non-paging list with status number 2
									// gives 3, which exceeds 2, so ListIndex becomes 2.
									if ( bOpenItem )
										catRecord.ListIndex = m_parentForm.m_ListManager.GetXofXIndex(nStatusDisplayRecNumber, list.Type);
									else
										catRecord.ListIndex = nRecOffset;
									if ( m_parentForm.m_ListManager.IsPagingType( list.Type ) )
										catRecord.ListTotal = (int)list.DataSetSize;
									else
										catRecord.ListTotal = nListCount;
									if ( catRecord.ListIndex > catRecord.ListTotal)
										catRecord.ListIndex = nStatusDisplayRecNumber;
									// Default My Status applies to oluc and zendatra bib records
									// and below to online authority records, each only when its
									// option box is checked.
									if ( catRecord.DatabaseID == Db.Type.onlineBibOluc ||
										 catRecord.DatabaseID == Db.Type.onlineBibZENDATRA )
									{
										if ( m_parentForm.m_Options.DefaultBibMyStatusChecked == true )
											catRecord.MyStatus = m_parentForm.m_Options.DefaultBibMyStatus;
									}
									if ( catRecord.DatabaseID == Db.Type.onlineAuth )
									{
										if ( m_parentForm.m_Options.DefaultAuthMyStatusChecked == true )
											catRecord.MyStatus = m_parentForm.m_Options.DefaultAuthMyStatus;
									}
									// Records taken from the linked-bibs list are pinned and
									// locked on the client.
									if ( catRecord.HitListType == (int)HitList.ListType.onlineLinkedBibs )
									{
										catRecord.Pinned = true;
										catRecord.Locked = true;
									}

									if ( bOpenItem )
										DisplayRecord( catRecord, bDisplayMessages );
								}
								else
								{
									// A failed conversion builds its own error list, replacing
									// anything the host sent.
									result = ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS;
									sErrorDescription = AppDesktop.m_MessageResourceMgr.GetString ("SystemErrorMsgNoRecord", AppDesktop.m_ci);
									scErrList = new StringCollection();
									scErrList.Add ( sErrorDescription );
									if ( bDisplayMessages )
										DisplayErrorMessage( scErrList );
								}
							}
						}
						break;
					// NOTFOUND covers both the group-size limit above and a NOTFOUND from the
					// fetch itself; both show the too-many-hits text.
					case ConnexionUISchema.statusCode.NOTFOUND:
						sErrorDescription = AppDesktop.m_MessageResourceMgr.GetString ("BrowseFetchTooManyHits", AppDesktop.m_ci);
						scErrList = new StringCollection();
						scErrList.Add ( sErrorDescription );
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
					case ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS:
						// An unknown status without host messages gets the no-record text so the
						// error box has content.
						if ( scErrList == null || scErrList.Count == 0 )
						{
							scErrList = new StringCollection();
							sErrorDescription = AppDesktop.m_MessageResourceMgr.GetString ("SystemErrorMsgNoRecord", AppDesktop.m_ci);
							scErrList.Add ( sErrorDescription );
						}
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
					// ProcessWebErrors decides the dialogs itself and may log off.
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return lReturn;
		}

		/// <summary>
		/// Same flow as GetItem, but for GLIMIR record lists fetched by visual index through
		/// list.SearchItem. There is no group-size check, holdings are copied for every record, and
		/// no lock, review type, authority My Status or pinning is set.
		/// </summary>
		public long SearchItem(OnlineWCGlimirRecList list, int nVisualIndex, int nStatusDisplayRecNumber,
							   int nListCount, bool bOpenItem, bool bDisplayMessages,
							   out CatRecord catRecord, ref HitList listNew)
		{
			long lReturn = 0;
			int nRandHitNum;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			string sMasterVELTARIXNum = null;
			string sCheckSum = null;
			string sEditSessionID = null;
			string sErrorDescription = null;
			bool bLocked = false;
			DateTime dtLockExpire = DateTime.MinValue;
			StringCollection scErrList = null;
			bool bGlimirQueryMade = true;
			catRecord = null;

			if ( !this.LoggedOn || m_parentForm == null)
				return 0;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// Fetch record from host
				ConnexionUISchema.statusCode result =
							list.SearchItem( nVisualIndex, out nRandHitNum, out listNew,
										    out oRecord, out nHoldings, out bHeld,
											out bLocalHoldings, out sMasterVELTARIXNum, out sCheckSum,
											out bLocked, out dtLockExpire, out sEditSessionID, out scErrList,
											out bGlimirQueryMade);
				// Reset Inactivity timer
				if ( bGlimirQueryMade )
					AppDesktop.m_nInactivityTimerTicks = 0;
			
				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
					
						// A returned list takes priority over a record and its count is returned.
						if ( listNew != null )
						{
							if ( bOpenItem )
							{
								m_parentForm.m_ListManager.OpenList(listNew, this, bDisplayMessages);
							}
							lReturn = listNew.Count;
						}
						else if ( oRecord != null )
						{
							m_parentForm.InitRecordManager();
							if ( m_parentForm.m_RecordManager != null )
							{
								// lReturn is set to 1 before conversion; a null conversion leaves
								// it at 1 with no message shown.
								lReturn = 1;
								int nDbID = (int)DataLib.Db.GetHostDbType( list.DatabaseType );
								catRecord = m_parentForm.m_RecordManager.ConvertRecord( oRecord, nDbID );
								if ( catRecord != null )
								{
									catRecord.HoldingsCount = nHoldings;
									catRecord.Held = bHeld;
									catRecord.LocalHoldingsIndicator = bLocalHoldings;
									catRecord.CheckSum = sCheckSum;
									catRecord.EditSessionId = sEditSessionID;

									// Child lists of this list type are closed before the record's
									// list position is stored.
									m_parentForm.m_ListManager.CloseOldChildLists( list.Type );

									catRecord.HitListType = (int)list.Type;
									catRecord.HitListIndex = nVisualIndex;
									// Same ListIndex and ListTotal rules as GetItem, using the
									// visual index as the offset.
									if ( bOpenItem )
										catRecord.ListIndex = m_parentForm.m_ListManager.GetXofXIndex(nStatusDisplayRecNumber, list.Type);
									else
										catRecord.ListIndex = nVisualIndex;
									if ( m_parentForm.m_ListManager.IsPagingType( list.Type ) )
										catRecord.ListTotal = (int)list.DataSetSize;
									else
										catRecord.ListTotal = nListCount;
									if ( catRecord.ListIndex > catRecord.ListTotal)
										catRecord.ListIndex = nStatusDisplayRecNumber;
									// Default My Status applies only to oluc and zendatra bib
									// records, and only when the option box is checked.
									if ( catRecord.DatabaseID == Db.Type.onlineBibOluc ||
										 catRecord.DatabaseID == Db.Type.onlineBibZENDATRA )
									{
										if ( m_parentForm.m_Options.DefaultBibMyStatusChecked == true )
											catRecord.MyStatus = m_parentForm.m_Options.DefaultBibMyStatus;
									}
									if ( bOpenItem )
										DisplayRecord( catRecord, bDisplayMessages );
								}
							}
						}
						break;
					// NOTFOUND from the list's search shows the too-many-hits text.
					case ConnexionUISchema.statusCode.NOTFOUND:
						sErrorDescription = AppDesktop.m_MessageResourceMgr.GetString ("BrowseFetchTooManyHits", AppDesktop.m_ci);
						scErrList = new StringCollection();
						scErrList.Add ( sErrorDescription );
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
					case ConnexionUISchema.statusCode.UNKNOWNRESPONSESTATUS:
						// An unknown status without host messages gets the no-record text.
						if ( scErrList == null || scErrList.Count == 0 )
						{
							scErrList = new StringCollection();
							sErrorDescription = AppDesktop.m_MessageResourceMgr.GetString ("SystemErrorMsgNoRecord", AppDesktop.m_ci);
							scErrList.Add ( sErrorDescription );
						}
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return lReturn;
		}

		// Browse for a string in an index
		public bool Browse(ConnexionUISchema.databaseId nDatabaseId, string sQuery, string sIndex,
			               bool bDisplayMessages)
		{
			// Outputs of HostUI.Browse; only the hit list and error list are used.
			int nOutHitNum = 0;
			HitList hitList = null;
			StringCollection scErrList = null;
			bool bReturn = false;

			// Logged off or formless returns false before menus are touched.
			if ( !this.LoggedOn || m_parentForm == null)
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// Macro ...
				if ( m_parentForm.m_Oml != null )
				{
					// While a macro records, AssembleBrowseMacroCookie fills the cookie or sets it
					// to null for databases it has no code for, in which case no event is sent.
					if ( m_parentForm.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn )
					{
						MacroCookie cookie = new MacroCookie("Browse", null);
						AssembleBrowseMacroCookie( ref cookie, nDatabaseId, sQuery, sIndex );
						if ( cookie != null )
						{
							MacroEventArgs mea = new MacroEventArgs(cookie);
							m_parentForm.m_MacroEvent(this, mea);
						}
					}
				}

				// Browses from the query term in the given index with the false flag and the next
				// direction fixed.
				ConnexionUISchema.statusCode result =
					HostUI.Browse(m_parentForm.m_UserInfo.SessionID, nDatabaseId,
					sQuery, sIndex, false, ConnexionUISchema.direction.next,
					out nOutHitNum, out hitList, out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
						// Only scan lists are opened: title scan, authority root scan, authority
						// history root scan and the zendatra scan list. Any other list type, or an
						// empty list, returns false with no message.
						if ( hitList != null && hitList.Count > 0 )
						{
							if ( hitList.Type == HitList.ListType.onlineBibOlucScanTitle ||
								 hitList.Type == HitList.ListType.onlineAuthRootScan ||
								 hitList.Type == HitList.ListType.onlineAuthHistoryRootScan ||
								 hitList.Type == HitList.ListType.onlineBibZENDATRAScanList )
							{
								m_parentForm.m_ListManager.OpenList(hitList, this, bDisplayMessages);
								bReturn = true;
							}
						}
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					// A bad scan label appends its own resource text to the host's list before it
					// is shown.
					case ConnexionUISchema.statusCode.BADSCANLABEL:
						string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("BADSCANLABEL_Msg", AppDesktop.m_ci);
						if ( scErrList == null ) scErrList = new StringCollection();
						scErrList.Add( sMsg );
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
					// Other statuses show the grouped host errors when messages are on.
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		// Browse for a string in an index
		public bool BrowseAuthority (
							ConnexionUISchema.databaseId nDatabaseId,
							string sRootTerm, string sRootIndex,
							string sExpandedTerm, string sExpandedIndex,
							bool bDisplayMessages)
		{
			// True only when a root or expanded scan list with entries is opened.
			bool bReturn = false;

			// Only CorcAuthDB is accepted; any other database returns false before menus are
			// touched.
			if ( !this.LoggedOn || m_parentForm == null
				 || nDatabaseId != ConnexionUISchema.databaseId.CorcAuthDB )
				return false;

			try
			{
				int nOutHitNum = 0;
				HitList hitList = null;
				StringCollection scErrList = null;

				// Without an expanded index one is built from the root index: a three-character
				// index starting with r has the r replaced by x, anything else gets x in front.
				// Example: rab becomes xab and ab becomes xab; a null root index gives just x.
				if ( (sExpandedIndex == "" || sExpandedIndex == null) )
				{
					if ( (sRootIndex != null && sRootIndex.Length == 3) && (sRootIndex.Substring(0,1) == "r") )
						sExpandedIndex = "x" + sRootIndex.Substring(1);
					else
						sExpandedIndex = "x" + sRootIndex;
				}

				m_parentForm.DisableAllMenuItems();

				// Macro ...
				if ( m_parentForm.m_Oml != null )
				{
					if ( m_parentForm.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn )
					{
						MacroCookie cookie = null;
						// The cookie holds the root term and index only; the non-expanded branch
						// ignores the -1 offset and the expanded term.
						AssembleBrowseAuthMacroCookie(ref cookie, -1, sRootTerm, sRootIndex,
							sExpandedTerm, false);
						if ( cookie != null )
						{
							MacroEventArgs mea = new MacroEventArgs(cookie);
							m_parentForm.m_MacroEvent(this, mea);
						}
					}
				}

				// This overload of HostUI.Browse takes both the root and the expanded term and
				// index.
				ConnexionUISchema.statusCode result =
					HostUI.Browse(m_parentForm.m_UserInfo.SessionID, nDatabaseId,
					  sRootTerm, sRootIndex, sExpandedTerm, sExpandedIndex,
					  false, ConnexionUISchema.direction.next,
					out nOutHitNum, out hitList, out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
						if ( hitList != null && hitList.Count > 0 )
						{
							// Either root scan or expanded scan lists are opened; other list types
							// return false.
							if ( hitList.Type == HitList.ListType.onlineAuthRootScan ||
								 hitList.Type == HitList.ListType.onlineAuthExpandedScan )
							{
								m_parentForm.m_ListManager.OpenList(hitList, this, bDisplayMessages);
								bReturn = true;
							}
						}
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		/// <summary>
		/// Expands one entry of an authority root scan list through rootList.BrowseExpanded and
		/// opens the result only when it is an expanded scan list. A null list or an offset below
		/// zero returns false before any host call.
		/// </summary>
		public bool BrowseAuthorityExpanded (DataLib.HitList rootList, int nRecOffset,
				string sExpandedTerm, bool bDisplayMessages)
		{
			bool bReturn = false;

			if ( !this.LoggedOn || m_parentForm == null || rootList == null || nRecOffset < 0)
				return false;

			try
			{
				int nOutHitNum = 0;
				HitList hitList = null;
				StringCollection scErrList = null;

				m_parentForm.DisableAllMenuItems();

				// Macro ...
				if ( m_parentForm.m_Oml != null )
				{
					if ( m_parentForm.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn )
					{
						MacroCookie cookie = null;
						// Root term and index are empty, so the cookie carries the offset plus
						// one, two empty strings and the expanded term.
						AssembleBrowseAuthMacroCookie(ref cookie, nRecOffset, "", "", sExpandedTerm, true);
						if ( cookie != null )
						{
							MacroEventArgs mea = new MacroEventArgs(cookie);
							m_parentForm.m_MacroEvent(this, mea);
						}
					}
				}

				// The root list builds the request from its own entry at nRecOffset.
				ConnexionUISchema.statusCode result = rootList.BrowseExpanded( nRecOffset, sExpandedTerm,
								out nOutHitNum, out hitList, out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
						if ( hitList != null && hitList.Count > 0 )
						{
							// Only an expanded scan list with entries is opened and returns true.
							if ( hitList.Type == HitList.ListType.onlineAuthExpandedScan )
							{
								m_parentForm.m_ListManager.OpenList(hitList, this, bDisplayMessages);
								bReturn = true;
							}
						}
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		/// <summary>
		/// Adds a database code, the index and the query to a Browse cookie. A database other than
		/// oluc, CorcAuthDB or zendatra sets the caller's cookie to null through ref, so no macro
		/// event is raised; an empty query adds nothing and leaves the cookie as it was.
		/// </summary>
		private void AssembleBrowseMacroCookie (ref MacroCookie cookie,
			ConnexionUISchema.databaseId nDatabaseId,
			string sQuery, string sIndex)
		{
			if ( cookie != null && sQuery != null && sQuery != "")
			{
				switch ( nDatabaseId )
				{
					case ConnexionUISchema.databaseId.oluc:
						cookie.AddParameter("WC", MacroCookie.Type.String );
						break;
					case ConnexionUISchema.databaseId.CorcAuthDB:
						cookie.AddParameter("AF", MacroCookie.Type.String );
						// Authority index names pass through CommandLineParser.ConvertBrowseIndex
						// before being recorded; only the local copy changes, the host call uses
						// the caller's index.
						sIndex = CommandLineParser.ConvertBrowseIndex(sIndex, false);
						break;
					case ConnexionUISchema.databaseId.zendatra:
						cookie.AddParameter("HP", MacroCookie.Type.String );
						break;
					default:
						cookie = null;
						break;
				}
			}

			if ( cookie != null && sQuery != null && sQuery != "")
			{
				// A missing index is recorded as the text ti.
				if ( sIndex != null && sIndex != "" )
					cookie.AddParameter( sIndex, MacroCookie.Type.String );
				else
					cookie.AddParameter( "ti", MacroCookie.Type.String );
				cookie.AddParameter( sQuery, MacroCookie.Type.String );
			}
		}
		/// <summary>
		/// Creates the cookie rather than filling one: a BrowseAuthorityExpanded cookie with
		/// offset, index, root term and expanded term, or a Browse cookie marked AF with index and
		/// root term. With bExpanded false and an empty root term the cookie stays as passed in.
		/// </summary>
		private void AssembleBrowseAuthMacroCookie (ref MacroCookie cookie,
			int nRecOffset, string sRootTerm, string sRootIndex,
			string sExpandedTerm, bool bExpanded)
		{
			if ( bExpanded )
			{
				cookie = new MacroCookie ( "BrowseAuthorityExpanded", null );
				if ( sRootIndex != null && sRootIndex != "")
					sRootIndex = CommandLineParser.ConvertBrowseIndex(sRootIndex, false);
				// The offset is stored as one more than passed: 4 is recorded as 5.
				nRecOffset += 1;
				cookie.AddParameter( nRecOffset.ToString(), MacroCookie.Type.Number );
				cookie.AddParameter( sRootIndex, MacroCookie.Type.String );
				cookie.AddParameter( sRootTerm, MacroCookie.Type.String );
				cookie.AddParameter( sExpandedTerm, MacroCookie.Type.String );
			}
			else if (sRootTerm != null && sRootTerm != "")
			{
				cookie = new MacroCookie("Browse", null);
				// The root index is converted before being stored; an empty root term has already
				// skipped this branch.
				sRootIndex = CommandLineParser.ConvertBrowseIndex(sRootIndex, false);
				cookie.AddParameter( "AF", MacroCookie.Type.String );
				cookie.AddParameter( sRootIndex, MacroCookie.Type.String );
				cookie.AddParameter( sRootTerm, MacroCookie.Type.String );
			}
		}

		// Move up or down in browse list
		public bool BrowseNext(HitList list, bool bPageUp, bool bDisplayMessages)
		{
			// Opens the new page; the new list output is discarded.
			bool bOpenItem = true;
			HitList hitList = null;

			return BrowseNext( list, bPageUp, bDisplayMessages, bOpenItem, ref hitList );
		}
		// Move up or down in browse list
		public bool BrowseNext(HitList list, bool bPageUp, bool bDisplayMessages, bool bOpenItem,
			                   ref HitList newHitList)
		{
			// A missing list, form or session returns false with no host call.
			if ( !this.LoggedOn || list == null || m_parentForm == null )
				return false;

			int nOutHitNum = 0;
			StringCollection scErrList = null;
			bool bReturn = false;
			ConnexionUISchema.statusCode result;
			// Cleared first so a failed page leaves it null.
			newHitList = null;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// Paging is done by the list itself; the new page comes back as a separate list.
				if ( bPageUp )
					result = list.PageUp(out nOutHitNum, out newHitList, out scErrList);
				else	// pageDown
					result = list.PageDown(out nOutHitNum, out newHitList, out scErrList);

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
						// Only the listed list types are reopened in place; for other types, or
						// with bOpenItem off, the new page is just returned through newHitList.
						if ( newHitList != null && newHitList.Count > 0 && bOpenItem )
						{
							if (newHitList.Type == HitList.ListType.onlineBibOlucGroup ||
								newHitList.Type == HitList.ListType.onlineBibConstantData ||
								newHitList.Type == HitList.ListType.onlineBibOlucBrief ||
								newHitList.Type == HitList.ListType.onlineBibOlucScanTitle ||
								newHitList.Type == HitList.ListType.onlineAuthRootScan ||
								newHitList.Type == HitList.ListType.onlineAuthExpandedScan ||
								newHitList.Type == HitList.ListType.onlineBibCatSave ||
								newHitList.Type == HitList.ListType.onlineAuthHistoryRootScan ||
								newHitList.Type == HitList.ListType.onlineBibZENDATRABriefList ||
								newHitList.Type == HitList.ListType.onlineAuthConstantData ||
								newHitList.Type == HitList.ListType.onlineAuthSave ||
								newHitList.Type == HitList.ListType.onlineBibOlucGLIMIRBrief ||
								newHitList.Type == HitList.ListType.onlineAuthBrief ||
								newHitList.Type == HitList.ListType.onlineAuthHistoryBrief ||
								newHitList.Type == HitList.ListType.onlineNews ||
								newHitList.Type == HitList.ListType.onlineFENNEBEXBrief ||
								newHitList.Type == HitList.ListType.onlineBibMCSTrunc)
							{
								// ReopenList is given the page direction along with the new list.
								m_parentForm.m_ListManager.ReopenList( newHitList, bPageUp );
							}
						}
						// Success returns true even when the new page is empty or not reopened.
						bReturn = true;
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Validate the record displayed in the record editor 
		public short Validate(ref CatRecord catRecord, bool bDisplayMessages, 
			                  out StringCollection scValidationErrList)
		{
			// Validates at the full level.
			return Validate( ConnexionUISchema.validationLevel.full, ref catRecord, 
				             bDisplayMessages, out scValidationErrList);
		}
        /// <summary>
        /// Sets the four GLIMIR cluster fields on the record to an empty manifestation id and zero
        /// counts.
        /// </summary>
        internal void SetGlimirHoldingsInfo(CatRecord catRecord, HostRecordData data)
        {
            catRecord.GlimirManifestationId = "";
            catRecord.GlimirClusterCount = 0;
            catRecord.GlimirHeldInCluster = 0;
            catRecord.GlimirHoldingsInCluster = 0;
        }
        /// <summary>
        /// Validate the record displayed in the record editor
        /// </summary>
        /// <returns>-1 general failure; zero validated, no warnings; >0 warnings.</returns>
        public short Validate (ConnexionUISchema.validationLevel valLevel, ref CatRecord catRecord,
							   bool bDisplayMessages, 
							   out StringCollection scValidationErrList)
		{
			// -1 stays the result for a general failure, such as no record manager, no record, no
			// schema data or a system error.
			short nReturn = -1;
			HostRecordData data = new HostRecordData();
			scValidationErrList = null;
			StringCollection scErrList = null;

			// A null form, or level none, returns 0, the no-warnings value, before the logon state
			// is checked.
			if ( m_parentForm == null || valLevel == ConnexionUISchema.validationLevel.none )
				return 0;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null && catRecord != null )
				{
					// When logged off the record is reformatted before its schema record is built.
					if ( !this.LoggedOn )
					{
						catRecord.Reformat();
					}
					// Script codes for non-MARC data are turned on only while the schema record is
					// built, then off again so later conversions are not affected.
					m_parentForm.m_RecordManager.IncludeScriptCodeForNonMarc = true;
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
					m_parentForm.m_RecordManager.IncludeScriptCodeForNonMarc = false;

					if ( data != null && data.record != null )
					{
						// Any error window from an earlier action is closed before the host call.
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						// The chosen level travels inside the record data, not as a separate
						// argument.
						data.ValLevel = valLevel;
						ConnexionUISchema.statusCode result =
							HostUI.Validate(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
							data, out scValidationErrList, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

                        System.Console.WriteLine("Host response:" + result.ToString());

                        switch ( result )
						{
							// Success returns 0 and replaces the record with the host's copy, then
							// copies status, edit session, holdings, lock, check sum and modified
							// flag from the returned data.
							case ConnexionUISchema.statusCode.SUCCESS:
								nReturn = 0;
								// ReplaceActiveRecord can hand back null; the fields are then left
								// unset, and 0 is still returned.
								catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								if ( catRecord != null )
								{
									catRecord.ValidateStatus = Utility.ActionsStatus.eComplete;
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.HoldingsCount = data.nHoldings;
									catRecord.Held = data.bHeld;
									catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
                                    catRecord.Modified = data.bModified;
                                    SetGlimirHoldingsInfo(catRecord, data);
                                }
								break;
							// A system error keeps -1 and adds the ProcessWebErrors text, if any,
							// to the validation list for the caller.
							case ConnexionUISchema.statusCode.SYSTEMERROR:
							{
								string sMsg = ProcessWebErrors(bDisplayMessages);
								if ( sMsg != null )
								{
									if ( scValidationErrList == null ) scValidationErrList = new StringCollection();
									scValidationErrList.Add( sMsg );
								}
								break;
							}
							// Any other status marks validation failed and returns the number of
							// validation messages; an empty list gets one generic message.
							// Example: 3 messages return 3; an empty list returns 1 after the
							// SystemErrorNoMessages text is added; a null list keeps -1.
							default:
								catRecord.ValidateStatus = Utility.ActionsStatus.eFailed;
								if ( scValidationErrList != null )
								{
									nReturn = (short)scValidationErrList.Count;
									if ( nReturn == 0 )
									{
										string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("SystemErrorNoMessages", AppDesktop.m_ci);
										if ( sMsg != null )
										{
											scValidationErrList.Add( sMsg );
											nReturn = 1;
										}
									}
								}
								// The host's edit session ID is kept even though validation
								// failed.
								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								if ( bDisplayMessages )
								{
									// With messages on and warnings present, the host's copy
									// replaces the record and the messages open in a non-modal
									// child window kept in m_ErrorMessageDlg.
									if ( nReturn > 0 )
									{
										catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
										if ( catRecord != null )
										{
											catRecord.HoldingsCount = data.nHoldings;
											catRecord.Held = data.bHeld;
											catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
											catRecord.Locked = data.bLocked;
											catRecord.Modified = data.bModified;
                                            SetGlimirHoldingsInfo(catRecord, data);
                                        }
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									// Host error messages shown here make the result -1,
									// overriding the warning count.
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
										nReturn = -1;
									}
								}
								// Host errors are appended to the validation list, created if
								// needed, so callers get both kinds in one list whether or not
								// anything was shown.
								if ( scErrList != null )
								{
									if ( scValidationErrList == null ) scValidationErrList = new StringCollection();
									foreach ( string sErr in scErrList )
									{
										scValidationErrList.Add( sErr );
									}
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return nReturn;
		}

		// Update the holdings with the data changed in record editor
		public bool UpdateHoldings(ref CatRecord catRecord, bool bAddIR,
								   out string sMessage,
								   out StringCollection scValidationErrList)
		{
			// Messages off; the message text comes back through sMessage.
			sMessage = "";
			return UpdateHoldings( ref catRecord, false, bAddIR, out sMessage, out scValidationErrList);
		}
		// Update the holdings with the data changed in record editor
		public bool UpdateHoldings(ref CatRecord catRecord, bool bDisplayMessages, bool bAddIR,
								   out StringCollection scValidationErrList)
		{
			// Messages chosen by the caller; the message text is discarded.
			string sMessage = "";
			return UpdateHoldings( ref catRecord, bDisplayMessages, bAddIR, out sMessage,
				                   out scValidationErrList);
		}
		// Update the holdings with the data changed in record editor
		public bool UpdateHoldings(ref CatRecord catRecord, bool bDisplayMessages, bool bAddIR,
								   out string sMessage, out StringCollection scValidationErrList)
		{
			bool bCheckDateReplaced = true;	// Tell host to care about possible addrep after cat date
			// The master record outputs are discarded in this overload.
			CatRecord masterRecordReturned = null;
			bool bMasterRecReturned = false;

			return UpdateHoldings( ref catRecord, bDisplayMessages, bAddIR, out sMessage,
				out scValidationErrList, bCheckDateReplaced, out masterRecordReturned, out bMasterRecReturned);
		}
		// Update the holdings with the data changed in record editor
		public bool UpdateHoldings(ref CatRecord catRecord, bool bDisplayMessages, bool bAddIR,
								   out string sMessage, out StringCollection scValidationErrList, 
								   bool bCheckDateReplaced, out CatRecord masterRecordReturned, out bool bMasterRecReturned)
		{
			// True only on SUCCESS.
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			scValidationErrList = null;
			StringCollection scErrList = null;
			sMessage = "";
			masterRecordReturned = null;
			bMasterRecReturned = false;

			// Options are required because the validation levels are read from them.
			if ( !this.LoggedOn || m_parentForm == null || m_parentForm.m_Options == null ) 
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						// Any error window from an earlier action is closed before the host call.
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						// A record that is a save-file record, a workform and online is removed
						// from the save-file list after a successful update.
						bool bSaveAfterSuccess = catRecord.IsSavefileRecord();
						bool bWorkform = catRecord.IsWorkform();
						bool bOnline = catRecord.IsOnline();
						bool bRemoveSaveFile = false;
						if (bSaveAfterSuccess && bWorkform && bOnline)
							bRemoveSaveFile = true;

						bool bMultiRecSelection = false;
						// Validation levels for the record and for its IR come from the
						// set-holdings options and travel inside the record data.
						data.bCheckDateReplaced = bCheckDateReplaced;
						data.ValLevel = m_parentForm.m_Options.ValLevelSetHoldings;
						data.IRValLevel = m_parentForm.m_Options.ValLevelIRSetHoldings;
						ConnexionUISchema.statusCode result =
							HostUI.UpdateHoldings(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
												  data, bAddIR, out bMultiRecSelection, 
												  out scValidationErrList, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;
	
						switch ( result )
						{
							// Success: returned record data replaces the record, otherwise the
							// editor's modified markers are cleared; then holdings, lock and check
							// sum are copied, update is marked complete and delete and produce are
							// reset.
							case ConnexionUISchema.statusCode.SUCCESS:
								if ( data.record != null )
								{
									if ( bRemoveSaveFile )
									{
										// Remove the record from the save file list it is selected on
										int nSaveFileIndex = catRecord.SavefileNumber;
										// DeleteSelectedSaveFile removes the save-file entry
										// currently selected in the list manager.
										m_parentForm.m_ListManager.DeleteSelectedSaveFile();
									}
									// Replace record because host modified it on return
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								}
								else
									catRecord.SetEditorModifiedIndicatorsOff();
	
								// Marking update complete blanks the delete and produce statuses
								// so only the latest holdings action shows as done.
								catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eComplete;
								catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank;
								catRecord.ProduceStatus = Utility.ActionsStatus.eBlank;
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(catRecord, data);
                                catRecord.EditSessionId = data.sEditSessionID;
								catRecord.Locked = data.bLocked;
								catRecord.CheckSum = data.sCheckSum;
								// FinalActionPerformed marks that a final action reached the host
								// for this record.
								catRecord.FinalActionPerformed = true;
								bReturn = true;
								// Display MultiRecSelection error if there is one
								if ( bDisplayMessages && bMultiRecSelection )
									DisplayErrorMessage( scErrList );
								break;
							// Unavailable or system error marks the update failed, blanks the
							// other statuses and returns the ProcessWebErrors text in sMessage;
							// the record itself is left as it was.
							case ConnexionUISchema.statusCode.SYSTEMUNAVAILABLE:
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eFailed;
								catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank;
								catRecord.ProduceStatus = Utility.ActionsStatus.eBlank;
								catRecord.ValidateStatus = Utility.ActionsStatus.eBlank;
								catRecord.FinalActionPerformed = false;
								sMessage = ProcessWebErrors(bDisplayMessages);
								break;
							default:
								// MASTERRECORDNOTMODIFIED with a master record attached builds a
								// separate CatRecord from it for the caller, with the same
								// holdings values; the edited record is still handled below.
								if ( result == ConnexionUISchema.statusCode.MASTERRECORDNOTMODIFIED && data.bMasterRecReturned && data.masterRecord != null )
								{
									masterRecordReturned = m_parentForm.m_RecordManager.CreateRecord( data.masterRecord, (int)catRecord.DatabaseID );
									masterRecordReturned.HoldingsCount = data.nHoldings;
									masterRecordReturned.Held = data.bHeld;
									masterRecordReturned.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                    SetGlimirHoldingsInfo(masterRecordReturned, data);
                                    bMasterRecReturned = true;
								}
								// Other failures still take any record the host returned, with
								// update failed and the other statuses blanked.
								if ( data.record != null )
								{
									// Replace record because host modified it and/or returned it on the error
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
									catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eFailed;
									catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank;
									catRecord.ProduceStatus = Utility.ActionsStatus.eBlank;
									catRecord.ValidateStatus = Utility.ActionsStatus.eBlank;
									catRecord.HoldingsCount = data.nHoldings;
									catRecord.Held = data.bHeld;
									catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
									catRecord.Modified = data.bModified;
									catRecord.FinalActionPerformed = false;
                                    SetGlimirHoldingsInfo(catRecord, data);
                                }

								// The host's edit session ID is kept even when no record came
								// back.
								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								// With messages on, validation messages go to the error window and
								// host errors to a message box; with them off only host errors are
								// grouped into sMessage, and validation messages stay in
								// scValidationErrList.
								if ( bDisplayMessages )
								{
									if ( scValidationErrList != null && scValidationErrList.Count > 0 )
									{
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
									}
								}
								else
								{
									sMessage = GroupErrorMessages( scErrList );
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Produce (add and set) a holdings using cat record displayed in record editor
		public bool ProduceAndUpdateHoldings(ref CatRecord catRecord,
								             bool bAdFlag, bool bAllFlag, int nExtraCards, bool bAddIR,
										     out string sMessage,
								             out StringCollection scValidationErrList)
		{
			// Messages off; the message text comes back through sMessage.
			sMessage = "";
			return ProduceAndUpdateHoldings( ref catRecord, bAdFlag, bAllFlag, nExtraCards, false, bAddIR,
				out sMessage, out scValidationErrList);
		}
		// Produce (add and set) a holdings using cat record displayed in record editor
		public bool ProduceAndUpdateHoldings(ref CatRecord catRecord, 
											 bool bAdFlag, bool bAllFlag, int nExtraCards,
											 bool bDisplayMessages, bool bAddIR,
											 out StringCollection scValidationErrList)
		{
			// Messages chosen by the caller; the message text is discarded.
			string sMessage = "";
			return ProduceAndUpdateHoldings( ref catRecord, bAdFlag, bAllFlag, nExtraCards, 
											 bDisplayMessages, bAddIR, out sMessage, out scValidationErrList);
		}
		// Produce (add and set) a holdings using cat record displayed in record editor
		public bool ProduceAndUpdateHoldings(ref CatRecord catRecord, 
											 bool bAdFlag, bool bAllFlag, int nExtraCards,
											 bool bDisplayMessages, bool bAddIR,
											 out string sMessage,
								             out StringCollection scValidationErrList)
		{
			bool bCheckDateReplaced = true;	// Tell host to care about possible addrep after cat date
			CatRecord masterRecordReturned = null;
			bool bMasterRecReturned = false;

			// The master record outputs are discarded in this overload.
			return ProduceAndUpdateHoldings(ref catRecord, bAdFlag, bAllFlag, nExtraCards, bDisplayMessages,
				out sMessage, out scValidationErrList, bCheckDateReplaced, bAddIR,
				out masterRecordReturned, out bMasterRecReturned);
		}
		// Produce (add and set) a holdings using cat record displayed in record editor
		public bool ProduceAndUpdateHoldings(ref CatRecord catRecord, 
											 bool bAdFlag, bool bAllFlag, int nExtraCards,
											 bool bDisplayMessages, 
											 out string sMessage,
								             out StringCollection scValidationErrList, 
											 bool bCheckDateReplaced, bool bAddIR,
											 out CatRecord masterRecordReturned,
											 out bool bMasterRecReturned)
		{
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			bool bRemoveSaveFile = false;
			bool bMultiRecSelection = false;
			scValidationErrList = null;
			StringCollection scErrList = null;
			sMessage = "";
			masterRecordReturned = null;
			bMasterRecReturned = false;

			// Options are required for the validation levels.
			if ( !this.LoggedOn || m_parentForm == null || m_parentForm.m_Options == null ) 
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						// Same save-file removal rule as UpdateHoldings: a save-file workform that
						// is online is removed from the list after success.
						bool bSaveAfterSuccess = catRecord.IsSavefileRecord();
						bool bWorkform = catRecord.IsWorkform();
						bool bOnline = catRecord.IsOnline();
						bRemoveSaveFile = false;
						if (bSaveAfterSuccess && bWorkform && bOnline)
							bRemoveSaveFile = true;

						// Validation levels come from the set-holdings options, as in
						// UpdateHoldings.
						data.bCheckDateReplaced = bCheckDateReplaced;
						data.ValLevel = m_parentForm.m_Options.ValLevelSetHoldings;
						data.IRValLevel = m_parentForm.m_Options.ValLevelIRSetHoldings;

						// bAdFlag, bAllFlag and nExtraCards go to the host unchanged along with
						// the record data.
						ConnexionUISchema.statusCode result =
							HostUI.ProduceAndUpdateHoldings(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
							data, bAdFlag, bAllFlag, nExtraCards, bAddIR, out bMultiRecSelection,
							out scValidationErrList, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;
	
						switch ( result )
						{
							// Success replaces the record when the host returned one; without
							// returned data the editor's modified markers are left as they were.
							case ConnexionUISchema.statusCode.SUCCESS:
								if ( data.record != null )
								{
									if ( bRemoveSaveFile )
										m_parentForm.m_ListManager.DeleteSelectedSaveFile();

									// Replace record because host modified it on return
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								}
								
								// Produce is marked complete; the other action statuses are not
								// changed here.
								catRecord.ProduceStatus = Utility.ActionsStatus.eComplete;
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.CheckSum = data.sCheckSum;
								catRecord.Locked = data.bLocked;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(catRecord, data);
                                catRecord.FinalActionPerformed = true;
								bReturn = true;
								// Display MultiRecSelection error if there is one
								if ( bDisplayMessages && bMultiRecSelection )
									DisplayErrorMessage( scErrList );
								break;
							// Only SYSTEMERROR goes to ProcessWebErrors here; SYSTEMUNAVAILABLE
							// falls into the general failure branch below.
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								sMessage = ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
									catRecord.FinalActionPerformed = false;
								break;
							default:
								// MASTERRECORDNOTMODIFIED with a master record builds a separate
								// CatRecord for the caller, as in UpdateHoldings.
								if ( result == ConnexionUISchema.statusCode.MASTERRECORDNOTMODIFIED && data.bMasterRecReturned && data.masterRecord != null )
								{
									masterRecordReturned = m_parentForm.m_RecordManager.CreateRecord( data.masterRecord, (int)catRecord.DatabaseID );
									masterRecordReturned.HoldingsCount = data.nHoldings;
									masterRecordReturned.Held = data.bHeld;
									masterRecordReturned.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                    SetGlimirHoldingsInfo(masterRecordReturned, data);
                                    bMasterRecReturned = true;
								}
								if ( data.record != null )
								{
									// Replace record because host modified it and/or returned it on the error
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
									catRecord.HoldingsCount = data.nHoldings;
									catRecord.Held = data.bHeld;
									catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
									catRecord.Modified = data.bModified;
									catRecord.FinalActionPerformed = false;
                                    SetGlimirHoldingsInfo(catRecord, data);
                                }

								// Produce is marked failed and the other holdings statuses blanked
								// whether or not a record came back.
								catRecord.ProduceStatus = Utility.ActionsStatus.eFailed;
								catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank;
								catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank;
								catRecord.ValidateStatus = Utility.ActionsStatus.eBlank;

								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								// With messages on, validation messages go to the error window and
								// host errors to a message box; with them off only host errors are
								// grouped into sMessage.
								if ( bDisplayMessages )
								{
									if ( scValidationErrList != null && scValidationErrList.Count > 0 )
									{
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
									}
								}
								else
								{
									sMessage = GroupErrorMessages( scErrList );
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Delete holdings from the designated db and control number.
		public bool DeleteHoldings(ref CatRecord catRecord, bool bDisplayMessages,
			                       out StringCollection scValidationErrList)
		{
			// The message text is discarded.
			string sMessage = "";
			return DeleteHoldings( ref catRecord, bDisplayMessages, out sMessage,
				                   out scValidationErrList );
		}
		// Delete holdings from the designated db and control number.
		public bool DeleteHoldings(ref CatRecord catRecord, bool bDisplayMessages,
			                       out string sMessage,
								   out StringCollection scValidationErrList)
		{
			bool bCheckDateReplaced = true;	// Tell host to care about possible addrep after cat date
			CatRecord masterRecordReturned = null;
			bool bMasterRecReturned = false;

			// Non-batch call with all batch arguments false, so the instance delete flags are sent
			// as they currently stand.
			return DeleteHoldings(ref catRecord, bDisplayMessages, out sMessage,
								  out scValidationErrList, bCheckDateReplaced, out masterRecordReturned,
								  out bMasterRecReturned, false, false, false, false);
		}
		// Delete holdings from the designated db and control number.
		public bool DeleteHoldings(ref CatRecord catRecord, bool bDisplayMessages,
			                       out string sMessage,
								   out StringCollection scValidationErrList,
								   bool bCheckDateReplaced, out CatRecord masterRecordReturned,
								   out bool bMasterRecReturned, bool bBatchProcessing,
								   bool bBatchDeleteLBDs, bool bBatchDeleteLDRs,
								   bool bBatchDeleteIRs)
		{
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			scValidationErrList = null;
			StringCollection scErrList = null;
			sMessage = "";
			masterRecordReturned = null;
			bMasterRecReturned = false;

			// A record manager is required because the schema record is built from it.
			if ( !this.LoggedOn || m_parentForm == null || m_parentForm.m_RecordManager == null) 
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();
		
				m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
				if ( data != null && data.record != null )
				{
					// Any error window from an earlier action is closed before the host call.
					if ( this.m_ErrorMessageDlg != null )
					{
						this.m_ErrorMessageDlg.Close();
						this.m_ErrorMessageDlg = null;
					}

					bool bMultiRecSelection = false;

					// In batch mode both Specified flags become true and the delete choices come
					// from the arguments.
					if ( bBatchProcessing )
					{
						m_bDeleteLBDsSpecified = bBatchProcessing;
						m_bDeleteLBDs = bBatchDeleteLBDs;
						m_bDeleteLdrsSpecified = bBatchProcessing;
						m_bDeleteLdrs = bBatchDeleteLDRs;
					}

					data.bCheckDateReplaced = bCheckDateReplaced;
					// The instance flags supply the LBD and LDR choices; both IR flags are sent as
					// false.
					ConnexionUISchema.statusCode result =
							HostUI.DeleteHoldings(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
												  data, m_bDeleteLBDsSpecified, m_bDeleteLBDs,
												  m_bDeleteLdrsSpecified, m_bDeleteLdrs,
												  false, false,	// bDeleteIRsSpecified, bDeleteIRs
												  out bMultiRecSelection, out scValidationErrList, out scErrList);
					// Reset Inactivity timer
					AppDesktop.m_nInactivityTimerTicks = 0;
	
					switch ( result )
					{
						// Success replaces the record with any returned copy, then marks delete
						// complete and blanks update and produce.
						case ConnexionUISchema.statusCode.SUCCESS:
                            if ( data.record != null )
							{
								// Replace record because host modified it on return
								catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
							}
							
							catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eComplete;
							catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank;
							catRecord.ProduceStatus = Utility.ActionsStatus.eBlank;
							catRecord.HoldingsCount = data.nHoldings;
							catRecord.Held = data.bHeld;
							catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
							catRecord.EditSessionId = data.sEditSessionID;
							catRecord.Locked = data.bLocked;
							catRecord.CheckSum = data.sCheckSum;
							catRecord.Modified = data.bModified;
							catRecord.FinalActionPerformed = true;
                            SetGlimirHoldingsInfo(catRecord, data);
                            bReturn = true;
							// Display MultiRecSelection error if there is one
							if ( bDisplayMessages && bMultiRecSelection )
								DisplayErrorMessage( scErrList );

							break;
						// These statuses mean linked data still exists. Delete is marked failed
						// and GetDelHoldsConfirmMsg picks the text; outside batch mode, with
						// messages on, a Yes or No prompt asks, with No as the default.
						case ConnexionUISchema.statusCode.LDRSEXIST:
						case ConnexionUISchema.statusCode.LHRSANDIRSEXIST:
						case ConnexionUISchema.statusCode.IRSEXIST:
						case ConnexionUISchema.statusCode.LBDSEXIST:
						case ConnexionUISchema.statusCode.IRSANDLBDSEXIST:
						case ConnexionUISchema.statusCode.LHRSANDLBDSEXIST:
						case ConnexionUISchema.statusCode.IRSANDLHRSANDLBDSEXIST:
							catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eFailed;
							if ( data.sEditSessionID != null )
								catRecord.EditSessionId = data.sEditSessionID;
							sMessage = GetDelHoldsConfirmMsg( result, bBatchProcessing );
							if ( !bBatchProcessing && bDisplayMessages )
							{
								DialogResult decision =
									MessageBox.Show( (IWin32Window)this.m_parentForm, sMessage, this.m_parentForm.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2 );

								// Yes sets all four flags true and retries through the short
								// overload, which sends them because it passes batch mode off; the
								// retry's result becomes the return value.
								if ( decision == DialogResult.Yes )
								{
									m_bDeleteLBDsSpecified = true;
									m_bDeleteLBDs = true;
									m_bDeleteLdrsSpecified = true;
									m_bDeleteLdrs = true;
                                    // The retry replaces catRecord through ref and shows its own
                                    // dialogs if it fails again; it clears the flags at its end as
                                    // well.
                                    bReturn = DeleteHoldings(ref catRecord, bDisplayMessages, out scValidationErrList);
									m_bDeleteLBDsSpecified = false;
									m_bDeleteLBDs = false;
									m_bDeleteLdrsSpecified = false;
									m_bDeleteLdrs = false;
								}
							}
							break;
						// Unavailable and system errors return the ProcessWebErrors text in
						// sMessage without changing the record's statuses.
						case ConnexionUISchema.statusCode.SYSTEMUNAVAILABLE:
						case ConnexionUISchema.statusCode.SYSTEMERROR:
							sMessage = ProcessWebErrors(bDisplayMessages);
							break;
						default:
							// MASTERRECORDNOTMODIFIED with a master record builds a separate
							// CatRecord for the caller with the same holdings values.
							if ( result == ConnexionUISchema.statusCode.MASTERRECORDNOTMODIFIED && data.bMasterRecReturned && data.masterRecord != null )
							{
								masterRecordReturned = m_parentForm.m_RecordManager.CreateRecord( data.masterRecord, (int)catRecord.DatabaseID );
								masterRecordReturned.HoldingsCount = data.nHoldings;
								masterRecordReturned.Held = data.bHeld;
								masterRecordReturned.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(masterRecordReturned, data);
                                bMasterRecReturned = true;
							}
							if ( data.record != null )
							{
								// Replace record because host modified it and/or returned it on the error
								catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(catRecord, data);
                            }

							// Delete is marked failed and update, produce and validate blanked,
							// whether or not a record came back.
							catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eFailed;
							catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank;
							catRecord.ProduceStatus = Utility.ActionsStatus.eBlank;
							catRecord.ValidateStatus = Utility.ActionsStatus.eBlank;

							if ( data.sEditSessionID != null )
								catRecord.EditSessionId = data.sEditSessionID;
							// With messages on, validation messages go to the error window and
							// host errors to a message box; with them off only host errors are
							// grouped into sMessage.
							if ( bDisplayMessages )
							{
								if ( scValidationErrList != null && scValidationErrList.Count > 0 )
								{
									this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
									this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
									this.m_ErrorMessageDlg.Show();
								}
								if ( scErrList != null && scErrList.Count > 0 )
								{
									DisplayErrorMessage( scErrList );
								}
							}
							else
							{
								sMessage = GroupErrorMessages( scErrList );
							}
							break;
					}
				}
				// Flags are cleared after each call that reaches the host, so a choice made for
				// one record does not carry into the next.
				m_bDeleteLBDsSpecified = false;
				m_bDeleteLBDs = false;
				m_bDeleteLdrsSpecified = false;
				m_bDeleteLdrs = false;
			}
			finally
			{
                m_parentForm.EnableMenuItems();
            }

			return bReturn;
		}
		/// <summary>
		/// Picks the confirm text resource for a delete-holdings status, each with a Batch variant.
		/// LDRSEXIST, IRSEXIST and any status not listed, including LHRSANDIRSEXIST, use the
		/// DeleteLDRs text; LBDSEXIST and IRSANDLBDSEXIST use DeleteLBDs; LHRSANDLBDSEXIST and
		/// IRSANDLHRSANDLBDSEXIST use DeleteLHRsAndLBDs. Example: IRSANDLBDSEXIST in batch mode
		/// gives the DeleteLBDsBatch text.
		/// </summary>
		public string GetDelHoldsConfirmMsg ( ConnexionUISchema.statusCode eStatus, bool bBatchProcessing )
		{
			string sMsg = "";

			switch ( eStatus )
			{
				case ConnexionUISchema.statusCode.LDRSEXIST:
				case ConnexionUISchema.statusCode.IRSEXIST:
				default:
					if ( bBatchProcessing )
						sMsg = AppDesktop.m_MessageResourceMgr.GetString ("DeleteLDRsBatch", AppDesktop.m_ci);
					else
						sMsg = AppDesktop.m_MessageResourceMgr.GetString ("DeleteLDRs", AppDesktop.m_ci);
					break;
				case ConnexionUISchema.statusCode.LBDSEXIST:
				case ConnexionUISchema.statusCode.IRSANDLBDSEXIST:
					if ( bBatchProcessing )
						sMsg = AppDesktop.m_MessageResourceMgr.GetString ("DeleteLBDsBatch", AppDesktop.m_ci);
					else
						sMsg = AppDesktop.m_MessageResourceMgr.GetString ("DeleteLBDs", AppDesktop.m_ci);
					break;
				case ConnexionUISchema.statusCode.LHRSANDLBDSEXIST:
				case ConnexionUISchema.statusCode.IRSANDLHRSANDLBDSEXIST:
					if ( bBatchProcessing )
						sMsg = AppDesktop.m_MessageResourceMgr.GetString ("DeleteLHRsAndLBDsBatch", AppDesktop.m_ci);
					else
						sMsg = AppDesktop.m_MessageResourceMgr.GetString ("DeleteLHRsAndLBDs", AppDesktop.m_ci);
					break;
			}

			return sMsg;
		}

		// Lock the record displayed in the record editor.
		public bool LockMaster (ref CatRecord catRecord, bool bDisplayMessages)
		{
			bool bReturn = false;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			long lMaxRecords = 0;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			bool bMultiRecSelection = false;
			StringCollection scErrList = null;
			object oRecord = null;
			// Starts true; only a No answer to one of the prompts below turns it off.
			bool bDoLock = true;
			bool bLocked = false;
			long lVELTARIXNumber = -1;

			if ( !this.LoggedOn)
				return false;
			if ( m_parentForm == null )
				return bReturn;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					// The active schema record is sent to the host and can come back replaced
					// through ref.
					oRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord();
					// A record already locked is not sent again and the method returns false.
					if ( oRecord != null && catRecord != null && !catRecord.Locked )
					{
						// With messages on, a modified, imported or locally saved authority record
						// asks before locking, with No as the default, because a successful lock
						// can replace the record with the host's copy. Otherwise, bib save-file,
						// review and zendatra save-file records get their own prompt.
						if ( bDisplayMessages && 
							 ( catRecord.IsModified() || catRecord.ImportValue != null || (catRecord.IsAuthRecord() && catRecord.IsSavedLocally() ) ) )
						{
							string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("LockMessage", AppDesktop.m_ci);
							DialogResult decision =
								MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, this.m_parentForm.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2 );

							if ( decision == DialogResult.No )
								bDoLock = false;
						}
						else if ( bDisplayMessages && 
							 ( catRecord.DatabaseID == Db.Type.onlineBibSave ||
							   catRecord.DatabaseID == Db.Type.onlineBibReview ||
							   catRecord.DatabaseID == Db.Type.onlineBibZENDATRASave ) )
						{
							string sMsg = AppDesktop.m_MessageResourceMgr.GetString ("LockMessageForOnlineSavefile", AppDesktop.m_ci);
							DialogResult decision =
								MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, this.m_parentForm.AppName, MessageBoxButtons.YesNo);

							if ( decision == DialogResult.No )
								bDoLock = false;
						}
						if ( bDoLock )
						{
							// The record's current number, replace date, check sum, edit session,
							// holdings and lock go to the host by ref and are read back after the
							// call.
							lVELTARIXNumber = catRecord.GetVELTARIXNumber();
							sReplaceDate = catRecord.GetReplaceDate();
							sCheckSum = catRecord.CheckSum;
							sEditSessionID = catRecord.EditSessionId;
							nHoldings = catRecord.HoldingsCount;
							bHeld = catRecord.Held;
							bLocalHoldings = catRecord.LocalHoldingsIndicator;
							bLocked = catRecord.Locked;
							ConnexionUISchema.statusCode result =
								HostUI.Lock(true, m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
								lVELTARIXNumber, ref oRecord, sReplaceDate,  ref sCheckSum,
												ref sEditSessionID, out lMaxRecords, ref nHoldings,
												ref bHeld, ref bLocalHoldings, ref bLocked,
												out bMultiRecSelection, out scErrList);
							// Reset Inactivity timer
							AppDesktop.m_nInactivityTimerTicks = 0;
	
							switch ( result )
							{
								case ConnexionUISchema.statusCode.SUCCESS:
									// A locked ZENDATRA save-file record becomes an ZENDATRA search record,
									// so later actions go to the database itself.
									if ( catRecord.DatabaseID == Db.Type.onlineBibZENDATRASave )
										catRecord.DatabaseID = Db.Type.onlineBibZENDATRA;
									// A record object returned by the host replaces the active
									// record before the returned values are applied.
									if ( oRecord != null )
										catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( oRecord, catRecord, (int)catRecord.DatabaseID );

									// The lock set here is short-term; Locked then ends up as the
									// host's bLocked value.
									catRecord.Locked = true;
									catRecord.LongTermLock = false;

									catRecord.EditSessionId = sEditSessionID;
									catRecord.HoldingsCount = nHoldings;
									catRecord.Held = bHeld;
									catRecord.LocalHoldingsIndicator = bLocalHoldings;
									catRecord.Locked = bLocked;
									catRecord.CheckSum = sCheckSum;
									// After a successful lock a call number field is added and the
									// editor fields are rebuilt with true.
									catRecord.AddCallNumberField();
									catRecord.ResetEditorFields(true);	// force getting cn
									// A locally saved authority record is marked modified after
									// locking.
									if ( catRecord.IsAuthRecord() && catRecord.IsSavedLocally() )
										catRecord.Modified = true;
									bReturn = true;
									break;
								case ConnexionUISchema.statusCode.SYSTEMERROR:
									ProcessWebErrors(bDisplayMessages);
									break;
								// On failure only the edit session ID is kept, and errors are
								// shown when messages are on.
								default:
									if ( sEditSessionID != null )
										catRecord.EditSessionId = sEditSessionID;

									if ( bDisplayMessages )
										DisplayErrorMessage( scErrList );
									break;
							}
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Unlock the record displayed in the record editor.
		public bool Release(CatRecord catRecord, bool bDisplayMessages)
		{
			bool bReturn = false;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			bool bMultiRecSelection = false;
			StringCollection scErrList = null;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			bool bLocked = false;
			bool bLongTermLock = false;
			bool bProxyOp = false;
			long lVELTARIXNumber = -1;

			// Needs a record manager to build the schema record for the given record.
			if ( !this.LoggedOn || m_parentForm == null || m_parentForm.m_RecordManager == null ) 
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// The schema record is built for the record passed in, not for the active one as
				// in LockMaster.
				oRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord(catRecord);
				if ( oRecord != null && catRecord != null )
				{
					lVELTARIXNumber = catRecord.GetVELTARIXNumber();
					sReplaceDate = catRecord.GetReplaceDate();
					sCheckSum = catRecord.CheckSum;
					bLocked = catRecord.Locked;
					sEditSessionID = catRecord.EditSessionId;
					nHoldings = catRecord.HoldingsCount;
					bHeld = catRecord.Held;
					bLocalHoldings = catRecord.LocalHoldingsIndicator;
					// A locked, locally saved authority record sends its long-term lock flag and
					// is marked as a proxy operation; other records send both false.
					if ( catRecord.IsAuthRecord() && catRecord.IsSavedLocally() && catRecord.Locked )
					{
						bLongTermLock = catRecord.LongTermLock;
						bProxyOp = true;
					}
					ConnexionUISchema.statusCode result =
						HostUI.Release(true, m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
											 lVELTARIXNumber, ref oRecord, sReplaceDate, bLongTermLock, bProxyOp,
											 ref sCheckSum, ref sEditSessionID, ref nHoldings, ref bHeld,
											 ref bLocalHoldings, ref bLocked, out bMultiRecSelection, out scErrList);
					// Reset Inactivity timer
					AppDesktop.m_nInactivityTimerTicks = 0;

					switch ( result )
					{
						// Success clears the modified markers and the long-term lock, copies the
						// host's state and sets FinalActionPerformed.
						case ConnexionUISchema.statusCode.SUCCESS:
							catRecord.SetEditorModifiedIndicatorsOff();
							catRecord.HoldingsCount = nHoldings;
							catRecord.Held = bHeld;
							catRecord.LocalHoldingsIndicator = bLocalHoldings;
							catRecord.Locked = bLocked;
							catRecord.LongTermLock = false;
							catRecord.EditSessionId = sEditSessionID;
							catRecord.CheckSum = sCheckSum;
							catRecord.FinalActionPerformed = true;
							bReturn = true;
							break;
						case ConnexionUISchema.statusCode.SYSTEMERROR:
							ProcessWebErrors(bDisplayMessages);
							break;
						default:
							// On failure only the edit session ID is kept, and errors are shown
							// when messages are on.
							if ( sEditSessionID != null )
								catRecord.EditSessionId = sEditSessionID;
							if ( bDisplayMessages )
								DisplayErrorMessage( scErrList );
							break;
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		
		// Replace the record displayed in the record editor and update holdings if specified
		public bool ReplaceAndUpdateHoldings(ref CatRecord catRecord, bool bUpdateHoldings, bool bAddIR,
			 out string sMessage,
			 out StringCollection scValidationErrList)
		{
			sMessage = "";
			CatRecord masterRecordReturned = null;
			bool bMasterRecReturned = false;
			// Messages off; the master record outputs are discarded.
			return ReplaceAndUpdateHoldings( ref catRecord, bUpdateHoldings, false, bAddIR,
				out sMessage, out scValidationErrList, out masterRecordReturned, out bMasterRecReturned);
		}
		// Replace the record displayed in the record editor and update holdings if specified
		public bool ReplaceAndUpdateHoldings(ref CatRecord catRecord, bool bUpdateHoldings, bool bAddIR,
											 out string sMessage,
			 out StringCollection scValidationErrList,
			 out CatRecord masterRecordReturned, out bool bMasterRecReturned)
		{
			sMessage = "";
			// Messages off; the master record outputs are passed back to the caller.
			return ReplaceAndUpdateHoldings( ref catRecord, bUpdateHoldings, false, bAddIR,
				out sMessage, out scValidationErrList,  out masterRecordReturned, out bMasterRecReturned);
		}
		// Replace the record displayed in the record editor and update holdings if specified
		public bool ReplaceAndUpdateHoldings(ref CatRecord catRecord, bool bUpdateHoldings, bool bDisplayMessages, bool bAddIR,
			 out StringCollection scValidationErrList)
		{
			string sMessage = "";
			CatRecord masterRecordReturned = null;
			bool bMasterRecReturned = false;
			// Messages chosen by the caller; the message text and master record are discarded.
			return ReplaceAndUpdateHoldings( ref catRecord, bUpdateHoldings, bDisplayMessages, bAddIR,
				out sMessage, out scValidationErrList, out masterRecordReturned, out bMasterRecReturned);
		}
		// Replace the record displayed in the record editor and update holdings if specified
		public bool ReplaceAndUpdateHoldings(ref CatRecord catRecord, bool bUpdateHoldings, bool bDisplayMessages, bool bAddIR,
											 out string sMessage,
			 out StringCollection scValidationErrList,
			 out CatRecord masterRecordReturned, out bool bMasterRecReturned)
		{
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			long lMaxRecords = 0;
			bool bLongTermLock = false;
			bool bLocked = false;
			bool bReplaceFlag = false;
			bool bMultiRecSelection = false;
			scValidationErrList = null;
			StringCollection scErrList = null;
			sMessage = "";
			masterRecordReturned = null;
			bMasterRecReturned = false;

			// Options are required for the validation levels.
			if ( !this.LoggedOn || m_parentForm == null || m_parentForm.m_Options == null ) 
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );

					// Make sure this record has not been uploaded before allowing it to be replaced
					if( data != null && data.uploadInfo != null && data.uploadInfo.Length != 0 )
					{
						// A record carrying upload info is blocked unless the upload check returns
						// true with a composite key and the user has digital archive access.
						string sCompositeKey = null;
						bool bUpl = DataLib.Db.WasUploaded( data.uploadInfo, out sCompositeKey);
						if( !bUpl || sCompositeKey == null || !m_parentForm.m_UserInfo.HasDigitalArchiveAccess)
						{
							// Setting data to null skips the host call below. Replace, and update
							// holdings if requested, are marked failed, and the message says
							// whether archive access or the upload is missing.
							data = null;
							catRecord.ReplaceStatus = Utility.ActionsStatus.eFailed;
							if ( bUpdateHoldings )
								catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eFailed;
							scErrList = new StringCollection();
							if( !m_parentForm.m_UserInfo.HasDigitalArchiveAccess)
							{
								scErrList.Add( AppDesktop.m_MessageResourceMgr.GetString ("NotDAAuthorized", AppDesktop.m_ci) ); // No upload
							}
							else
							{
								scErrList.Add( AppDesktop.m_MessageResourceMgr.GetString ("FilesNotUploadedError", AppDesktop.m_ci) ); // No upload
							}
							if ( bDisplayMessages )
							{
								if ( scErrList != null && scErrList.Count > 0 )
								{
									DisplayErrorMessage( scErrList );
								}
							}
							else
							{
								sMessage = GroupErrorMessages( scErrList );
							}
						}
					}
					if ( data != null && data.record != null )
					{
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						// A locked, locally saved authority record sends its long-term lock flag
						// and a true lock flag; other records send both false.
						if ( catRecord.IsAuthRecord() && catRecord.IsSavedLocally() && catRecord.Locked )
						{
							bLongTermLock = catRecord.LongTermLock;
							bLocked = true;
						}
						// ZENDATRA records use their own validation level and send no IR level.
						if ( catRecord.IsZENDATRARecord() )
							data.ValLevel = m_parentForm.m_Options.ZENDATRAValLevelAddRep;
						else
						{
							// Non-zendatra records use the set-holdings levels for the record and
							// for IR.
							data.ValLevel = m_parentForm.m_Options.ValLevelSetHoldings;
							data.IRValLevel = m_parentForm.m_Options.ValLevelIRSetHoldings;
						}
						
						// bUpdateHoldings tells the host whether to update holdings along with the
						// replace.
						ConnexionUISchema.statusCode result = HostUI.ReplaceAndUpdateHoldings
											( bUpdateHoldings, 
											  m_parentForm.m_UserInfo.SessionID, 
											  Db.GetHostDbType(catRecord.DatabaseID),
											  data, bLongTermLock, bLocked, bAddIR, out lMaxRecords, out bReplaceFlag,
											  out bMultiRecSelection,
											  out scValidationErrList, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							// REPLACEADDED counts as success. A zendatra save-file record becomes
							// a zendatra record, and any returned record replaces the current one
							// after its upload info is cleared.
							case ConnexionUISchema.statusCode.SUCCESS:
							case ConnexionUISchema.statusCode.REPLACEADDED:
								if ( catRecord.DatabaseID == Db.Type.onlineBibZENDATRASave )
									catRecord.DatabaseID = Db.Type.onlineBibZENDATRA;
								if ( data.record != null )
								{
									data.uploadInfo = null;
									// Replace record because host modified it on return
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								}

								// Update holdings is complete when it was requested; otherwise a
								// bib record has it blanked and any other record keeps its status.
								catRecord.SetEditorModifiedIndicatorsOff();
								catRecord.ReplaceStatus = Utility.ActionsStatus.eComplete;
								if ( bUpdateHoldings )
									catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eComplete;
								else if ( catRecord.IsBibRecord() )
									catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank;
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(catRecord, data);
                                catRecord.Locked = data.bLocked;
								catRecord.CheckSum = data.sCheckSum;
                                // FinalActionPerformed is set false after a successful replace.
                                catRecord.FinalActionPerformed = false;
								// A backup is taken of the record as it stands after the host's
								// changes are applied.
								catRecord.Backup();
								bReturn = true;
								// Display MultiRecSelection error if there is one
								if ( bDisplayMessages && bMultiRecSelection )
									DisplayErrorMessage( scErrList );
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								sMessage = ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
									catRecord.FinalActionPerformed = false;
								break;
							default:
								// MASTERRECORDNOTMODIFIED with a master record builds a separate
								// CatRecord for the caller.
								if ( result == ConnexionUISchema.statusCode.MASTERRECORDNOTMODIFIED && data.bMasterRecReturned && data.masterRecord != null )
								{
									masterRecordReturned = m_parentForm.m_RecordManager.CreateRecord( data.masterRecord, (int)catRecord.DatabaseID );
									masterRecordReturned.HoldingsCount = data.nHoldings;
									masterRecordReturned.Held = data.bHeld;
									masterRecordReturned.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                    SetGlimirHoldingsInfo(masterRecordReturned, data);
                                    bMasterRecReturned = true;
								}
								if ( data.record != null )
								{
									// ORIGINALRECORDMERGED clears upload info before the returned
									// record is taken in.
									if ( result == ConnexionUISchema.statusCode.ORIGINALRECORDMERGED )
										data.uploadInfo = null;
									// Replace record because host modified it on return
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
									catRecord.HoldingsCount = data.nHoldings;
									catRecord.Held = data.bHeld;
									catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
									catRecord.Modified = data.bModified;
                                    catRecord.FinalActionPerformed = false;
                                    SetGlimirHoldingsInfo(catRecord, data);
                                }

								catRecord.ValidateStatus = Utility.ActionsStatus.eBlank;
								// ORIGINALRECORDREPLACED and LINKFAILED still count the replace as
								// complete, and LINKFAILED also completes a requested holdings
								// update; any other status marks them failed.
								if ( result == ConnexionUISchema.statusCode.ORIGINALRECORDREPLACED ||
									 result == ConnexionUISchema.statusCode.LINKFAILED )
								{
									catRecord.ReplaceStatus = Utility.ActionsStatus.eComplete;
								}
								else
									catRecord.ReplaceStatus = Utility.ActionsStatus.eFailed;

								if ( bUpdateHoldings )
								{
									if ( result == ConnexionUISchema.statusCode.LINKFAILED )
									{
										catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eComplete;
									}
									else
										catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eFailed;
								}

								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								// With messages on, validation messages go to the error window and
								// host errors to a message box; with them off only host errors are
								// grouped into sMessage.
								if ( bDisplayMessages )
								{
									if ( scValidationErrList != null && scValidationErrList.Count > 0 )
									{
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
									}
								}
								else
								{
									sMessage = GroupErrorMessages( scErrList );
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		
		// Save the record displayed in the record editor.
		public long SaveOnline(CatRecord catRecord, bool bDisplayMessages)
		{
			// Uses the wait cursor by default.
			return SaveOnline(catRecord, bDisplayMessages, true);
		}
		/// <summary>
		/// Saves the record to the online save file. The return is the number the host sends back,
		/// and -1 when logged off or when no record object could be built.
		/// </summary>
		public long SaveOnline(CatRecord catRecord, bool bDisplayMessages, bool bUseWaitCursor)
		{
			long lLockedOn = 0;
			long lReturn = -1;
			long lVELTARIXNumber = -1;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			bool bLocked = false;
			StringCollection scErrList = null;
			object oRecord = null;
			int nHoldings = 0;
			bool bLocalHoldings = false;
			bool bHeld = false;
			bool bIsWorkform = false;
			bool bLongTermLock = false;
			bool bProxyOp = false;

			if ( !this.LoggedOn || m_parentForm == null ) 
				return -1;

			try
			{
				m_parentForm.DisableAllMenuItems();
				if ( bUseWaitCursor )
					Cursor.Current = Cursors.WaitCursor;

				if ( m_parentForm.m_RecordManager != null )
				{
					// Builds the schema object from the given record with the false flag; a null
					// result skips the host call.
					oRecord = m_parentForm.m_RecordManager.GetSchemaObjectFromCatRecord(catRecord, false);
					if ( oRecord != null && catRecord != null )
					{
						lVELTARIXNumber = catRecord.GetVELTARIXNumber();
						sEditSessionID = catRecord.EditSessionId;
						bHeld = catRecord.Held;
						bLocalHoldings = catRecord.LocalHoldingsIndicator;
						bIsWorkform = catRecord.IsWorkform();
						bLocked = catRecord.Locked;
						sReplaceDate = catRecord.GetReplaceDate();
						sCheckSum = catRecord.CheckSum;
						// The host database type goes by ref and can be changed by the host; when
						// a save number comes back the record's type is set from it.
						ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
						// A locked, locally saved authority record sends its long-term lock flag
						// and is marked as a proxy operation.
						if ( catRecord.IsAuthRecord() && catRecord.IsSavedLocally() && catRecord.Locked )
						{
							bLongTermLock = catRecord.LongTermLock;
							bProxyOp = true;
						}
						// Sends source, workflow and My Status and the import value; the
						// constant-data default is off with the wholeRecord rule for a normal
						// save.
						ConnexionUISchema.statusCode result =
							HostUI.SaveOnline(m_parentForm.m_UserInfo.SessionID,
											  ref nDbType, lVELTARIXNumber, ref oRecord,
											  sReplaceDate, bLongTermLock, bProxyOp, ref sCheckSum,
											  ref sEditSessionID, ref lLockedOn, ref nHoldings, 
											  ref bHeld, ref bLocalHoldings, ref bLocked, bIsWorkform,
											  catRecord.SourceStatus, catRecord.WorkflowStatus,
											  catRecord.MyStatus, catRecord.ImportValue, false,
											  ConnexionUISchema.CDRule.wholeRecord,
											  out lReturn, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								catRecord.EditSessionId = sEditSessionID;
								catRecord.HoldingsCount = nHoldings;
								catRecord.Held = bHeld;
								catRecord.LocalHoldingsIndicator = bLocalHoldings;
								catRecord.Locked = bLocked;
								catRecord.CheckSum = sCheckSum;
								catRecord.FinalActionPerformed = true;
								// A save number of -1 leaves the database type unchanged and shows
								// no message.
								if ( lReturn != -1 )
								{
									// No message for a new import; only oluc, authority and
									// zendatra saves have one, made of the resource text with the
									// number appended. Example: number 42 on oluc shows the
									// SaveFileMessage text followed by 42.
									if ( bDisplayMessages && !catRecord.NewImport )// show messages
									{
										string sMsg = null;
										switch ( Db.GetHostDbType(catRecord.DatabaseID) )
										{
											case ConnexionUISchema.databaseId.oluc:
												sMsg = AppDesktop.m_MessageResourceMgr.GetString ("SaveFileMessage", AppDesktop.m_ci);
												sMsg =  sMsg + lReturn.ToString();
												break;
											case ConnexionUISchema.databaseId.CorcAuthDB:
												sMsg = AppDesktop.m_MessageResourceMgr.GetString ("SaveFileAuthMessage", AppDesktop.m_ci);
												sMsg =  sMsg + lReturn.ToString();
												break;
											case ConnexionUISchema.databaseId.zendatra:
												sMsg = AppDesktop.m_MessageResourceMgr.GetString ("SaveFileZENDATRAMessage", AppDesktop.m_ci);
												sMsg =  sMsg + lReturn.ToString();
												break;
										}
										if ( sMsg != null )
											MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, Client.app.AppName);
									}
									catRecord.DatabaseID = DataLib.Db.GetDbType(nDbType);
								}
								break;
							// A system error marks no final action and keeps the host's last
							// values in lReturn.
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
									catRecord.FinalActionPerformed = false;
								break;
							default:
								if ( sEditSessionID != null )
									catRecord.EditSessionId = sEditSessionID;
								if ( bDisplayMessages )
									DisplayErrorMessage( scErrList );
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
				if ( bUseWaitCursor )
					Cursor.Current = Cursors.Default;
			}

			return lReturn;
		}

		// Save the Bib CD Record displayed in the record editor.
		public bool SaveOnlineBibCDRecord(bool bSetAsDefaultCD, 
			UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply,
			bool bCloseRecord, bool bDisplayMessages, CatRecord catRecord)
		{
			bool bReturn = false;
			long lLockedOn = 0;
			long lReturn = -1;
			long lVELTARIXNumber = -1;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			bool bLocked = false;
			StringCollection scErrList = null;
			object oRecord = null;
			int nHoldings = 0;
			bool bLocalHoldings = false;
			bool bHeld = false;
			bool bCatLiteRecord = false;
			ConnexionUISchema.CDRule eMakeDefault = ConnexionUISchema.CDRule.wholeRecord;

			// Only constant data records are accepted; catRecord is read here, so it must not be
			// null.
			if ( m_parentForm == null || !this.LoggedOn || !catRecord.IsConstantDataRecord() ) 
				return false;
			try
			{
				m_parentForm.DisableAllMenuItems();
				Cursor.Current = Cursors.WaitCursor;

				if ( m_parentForm.m_RecordManager != null )
				{
					bool bDoSave = true;
					// An unnamed record, with messages on, prompts for a name, the default flag
					// and My Status. Choosing default opens a second prompt for which fields to
					// apply, mapped to the host rule. Cancelling either prompt skips the save and
					// returns false.
					if ( bDisplayMessages && ((BibCDRecord)catRecord).CDName == "" )
					{
						ConstantDataPromptForNameDlg dlg = new ConstantDataPromptForNameDlg(m_parentForm,
							bSetAsDefaultCD, catRecord.MyStatus.ToString());
						if ( dlg.ShowDialog(m_parentForm) == DialogResult.OK )
						{
							bSetAsDefaultCD = dlg.SetAsDefault;
							((BibCDRecord)catRecord).CDName = dlg.CDName;
							catRecord.MyStatus = dlg.MyStatus;
							if ( bSetAsDefaultCD )
							{
								// Get fields to apply
								ConstantDataPromptForApplyFields applyDlg = new ConstantDataPromptForApplyFields(m_parentForm);
								if ( applyDlg.ShowDialog(m_parentForm) == DialogResult.OK )
								{
									eFieldsToApply = applyDlg.FieldsToApply;
									// Active maps to fixedFieldsOnly, Dormant to
									// variableFieldsOnly, and All or any other value to
									// wholeRecord.
									switch ( eFieldsToApply )
									{
										case Utility.ApplyConstantDataFields.Active :
											eMakeDefault = ConnexionUISchema.CDRule.fixedFieldsOnly;
											break;
										case Utility.ApplyConstantDataFields.All :
										default: 
											eMakeDefault = ConnexionUISchema.CDRule.wholeRecord;
											break;
										case Utility.ApplyConstantDataFields.Dormant :
											eMakeDefault = ConnexionUISchema.CDRule.variableFieldsOnly;
											break;
									}
								}
								else
									bDoSave = false;
							}
						}
						else
							bDoSave = false;
					}

					if ( bDoSave )
					{
						oRecord = m_parentForm.m_RecordManager.GetSchemaObjectFromCatRecord(catRecord, false);
						if ( oRecord != null && catRecord != null )
						{
							lVELTARIXNumber = catRecord.GetVELTARIXNumber();
							sEditSessionID = catRecord.EditSessionId;
							bHeld = catRecord.Held;
							bLocalHoldings = catRecord.LocalHoldingsIndicator;
							bLocked = catRecord.Locked;
							sReplaceDate = catRecord.GetReplaceDate();
							sCheckSum = catRecord.CheckSum;
							ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
							// A record that is not online is sent with the bCatLiteRecord flag
							// set.
							bCatLiteRecord = !catRecord.IsOnline();
							// Same HostUI.SaveOnline as a normal save, but with no long-term lock
							// or proxy operation and with the default flag and rule from the
							// prompts.
							ConnexionUISchema.statusCode result =
								HostUI.SaveOnline(m_parentForm.m_UserInfo.SessionID,
								ref nDbType, lVELTARIXNumber, ref oRecord,
								sReplaceDate, false, false, ref sCheckSum,
								ref sEditSessionID, ref lLockedOn, ref nHoldings, 
								ref bHeld, ref bLocalHoldings, ref bLocked, bCatLiteRecord,
								catRecord.SourceStatus, catRecord.WorkflowStatus,
								catRecord.MyStatus, catRecord.ImportValue, bSetAsDefaultCD,
								eMakeDefault, out lReturn, out scErrList);
							// Reset Inactivity timer
							AppDesktop.m_nInactivityTimerTicks = 0;

							switch ( result )
							{
								case ConnexionUISchema.statusCode.SUCCESS:
									bReturn = true;
									catRecord.EditSessionId = sEditSessionID;
									catRecord.HoldingsCount = nHoldings;
									catRecord.Held = bHeld;
									catRecord.LocalHoldingsIndicator = bLocalHoldings;
									catRecord.Locked = bLocked;
									catRecord.CheckSum = sCheckSum;
									catRecord.FinalActionPerformed = true;
									// Making it the default updates the user info name and rule
									// and the open constant data list's default name, when that
									// list exists.
									if ( bSetAsDefaultCD )
									{
										m_parentForm.m_UserInfo.DefaultBibConstantDataName = 
											((BibCDRecord)catRecord).CDName;
										m_parentForm.m_UserInfo.ApplyBibConstantDataRule = eFieldsToApply;
										CatListCD listCD = 
											(CatListCD)m_parentForm.m_ListManager.GetList(HitList.ListType.onlineBibConstantData);
										if ( listCD != null )
											listCD.DefaultCDName = ((BibCDRecord)catRecord).CDName;
									}
									lReturn = 0;	// will not be locked
									// Closing removes the record from the record manager after a
									// successful save.
									if ( bCloseRecord )
										m_parentForm.m_RecordManager.RemoveRecord(catRecord);
									break;
								case ConnexionUISchema.statusCode.SYSTEMERROR:
									ProcessWebErrors(bDisplayMessages);
									break;
								default:
									// ALREADYEXISTS clears the name, so a later save with messages
									// on prompts for a new one; both branches keep the edit
									// session and show errors when messages are on.
									if ( result == ConnexionUISchema.statusCode.ALREADYEXISTS )
									{
										((BibCDRecord)catRecord).CDName = "";
										if ( sEditSessionID != null )
											catRecord.EditSessionId = sEditSessionID;
										if ( bDisplayMessages )
											DisplayErrorMessage( scErrList );
									}
									else
									{
										if ( sEditSessionID != null )
											catRecord.EditSessionId = sEditSessionID;
										if ( bDisplayMessages )
											DisplayErrorMessage( scErrList );
									}
									break;
							}
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
				Cursor.Current = Cursors.Default;
			}

			return bReturn;
		}
		// Save the Auth CD Record displayed in the record editor.
		public bool SaveOnlineAuthCDRecord (bool bSetAsDefaultCD, 
			UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply,
			bool bCloseRecord, bool bDisplayMessages, CatRecord catRecord)
		{
			bool bReturn = false;
			long lLockedOn = 0;
			long lReturn = -1;
			long lVELTARIXNumber = -1;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			bool bLocked = false;
			StringCollection scErrList = null;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bCatLiteRecord = false;
			ConnexionUISchema.AuthCDRule eMakeDefault = ConnexionUISchema.AuthCDRule.wholeRecord;

			// Only authority constant data records are accepted; catRecord must not be null.
			if ( m_parentForm == null || !this.LoggedOn 
				|| !catRecord.IsConstantDataRecord() || !catRecord.IsAuthRecord() ) 
				return false;
			try
			{
				m_parentForm.DisableAllMenuItems();
				Cursor.Current = Cursors.WaitCursor;

				if ( m_parentForm.m_RecordManager != null )
				{
					bool bDoSave = true;
					if ( bDisplayMessages && ((AuthCDRecord)catRecord).CDName == "" )
					{
						// Unlike the bib version, the My Status chosen in the dialog is not copied
						// back to the record.
						ConstantDataPromptForNameDlg dlg = new ConstantDataPromptForNameDlg(
							m_parentForm, bSetAsDefaultCD, catRecord.MyStatus.ToString(), true);
						if ( dlg.ShowDialog(m_parentForm) == DialogResult.OK )
						{
							bSetAsDefaultCD = dlg.SetAsDefault;
							((AuthCDRecord)catRecord).CDName = dlg.CDName;
							if ( bSetAsDefaultCD )
							{
								// Get fields to apply
								ConstantDataPromptForApplyFields applyDlg = new ConstantDataPromptForApplyFields(m_parentForm);
								if ( applyDlg.ShowDialog(m_parentForm) == DialogResult.OK )
								{
									eFieldsToApply = applyDlg.FieldsToApply;
									// Active maps to fixedFieldsOnly, Dormant to
									// variableFieldsOnly, and All or any other value to
									// wholeRecord.
									switch ( eFieldsToApply )
									{
										case Utility.ApplyConstantDataFields.Active :
											eMakeDefault = ConnexionUISchema.AuthCDRule.fixedFieldsOnly;
											break;
										case Utility.ApplyConstantDataFields.All :
										default: 
											eMakeDefault = ConnexionUISchema.AuthCDRule.wholeRecord;
											break;
										case Utility.ApplyConstantDataFields.Dormant :
											eMakeDefault = ConnexionUISchema.AuthCDRule.variableFieldsOnly;
											break;
									}
								}
								else
									bDoSave = false;
							}
						}
						else
							bDoSave = false;
					}

					if ( bDoSave )
					{
						oRecord = m_parentForm.m_RecordManager.GetSchemaObjectFromCatRecord(catRecord, false);
						if ( oRecord != null && catRecord != null )
						{
							lVELTARIXNumber = catRecord.GetVELTARIXNumber();
							sEditSessionID = catRecord.EditSessionId;
							bLocked = catRecord.Locked;
							sReplaceDate = catRecord.GetReplaceDate();
							sCheckSum = catRecord.CheckSum;
							ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
							// A record that is not online is sent with the bCatLiteRecord flag
							// set.
							bCatLiteRecord = !catRecord.IsOnline();
							// HostUI.SaveOnlineAuthCD takes no local holdings flag or import
							// value; on success only edit session, lock and check sum are copied.
							ConnexionUISchema.statusCode result =
								HostUI.SaveOnlineAuthCD(m_parentForm.m_UserInfo.SessionID,
									ref nDbType, lVELTARIXNumber, ref oRecord,
									sReplaceDate, ref sCheckSum,
									ref sEditSessionID, ref lLockedOn, ref nHoldings, 
									ref bHeld, ref bLocked, bCatLiteRecord,
									catRecord.SourceStatus, catRecord.WorkflowStatus,
									catRecord.MyStatus, bSetAsDefaultCD, eMakeDefault,
									out lReturn, out scErrList);
							// Reset Inactivity timer
							AppDesktop.m_nInactivityTimerTicks = 0;

							switch ( result )
							{
								case ConnexionUISchema.statusCode.SUCCESS:
									bReturn = true;
									catRecord.EditSessionId = sEditSessionID;
									catRecord.Locked = bLocked;
									catRecord.CheckSum = sCheckSum;
									catRecord.FinalActionPerformed = true;
									// Making it the default updates the user info name and rule
									// and the open authority constant data list's default name.
									if ( bSetAsDefaultCD )
									{
										m_parentForm.m_UserInfo.DefaultAuthConstantDataName = 
											((AuthCDRecord)catRecord).CDName;
										m_parentForm.m_UserInfo.ApplyAuthConstantDataRule = eFieldsToApply;
										CatListCD listCD = 
											(CatListCD)m_parentForm.m_ListManager.GetList(HitList.ListType.onlineAuthConstantData);
										if ( listCD != null )
											listCD.DefaultCDName = ((AuthCDRecord)catRecord).CDName;
									}
									lReturn = 0;	// will not be locked
									if ( bCloseRecord )
										m_parentForm.m_RecordManager.RemoveRecord(catRecord);
									break;
								case ConnexionUISchema.statusCode.SYSTEMERROR:
									ProcessWebErrors(bDisplayMessages);
									break;
								default:
									// ALREADYEXISTS clears the name, so a later save with messages
									// on prompts for a new one.
									if ( result == ConnexionUISchema.statusCode.ALREADYEXISTS )
									{
										((AuthCDRecord)catRecord).CDName = "";
										if ( sEditSessionID != null )
											catRecord.EditSessionId = sEditSessionID;
										if ( bDisplayMessages )
											DisplayErrorMessage( scErrList );
									}
									else
									{
										if ( sEditSessionID != null )
											catRecord.EditSessionId = sEditSessionID;
										if ( bDisplayMessages )
											DisplayErrorMessage( scErrList );
									}
									break;
							}
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
				Cursor.Current = Cursors.Default;
			}

			return bReturn;
		}

		// Delete the record displayed in the record editor.  Also remove
		// associated holdings and locks.  Also make sure not to lock it.
		public bool Delete(CatRecord catRecord, bool bDisplayMessages)
		{
			// Releases the master lock by default.
			return Delete ( catRecord, bDisplayMessages, true);
		}
		/// <summary>
		/// Deletes the record on the host and returns true for SUCCESS or LASTIRDELETED. The
		/// record's holdings, lock, check sum and edit session are updated from the host's values
		/// in both cases.
		/// </summary>
		public bool Delete(CatRecord catRecord, bool bDisplayMessages, bool bReleaseMasterLock)
		{
			bool bReturn = false;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			bool bMultiRecSelection = false;
			StringCollection scErrList = null;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			bool bLocked = false;
			long lVELTARIXNumber = -1;

			if ( !this.LoggedOn)
				return false;
			if ( m_parentForm == null )
				return bReturn;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					// The schema record is built for the record passed in; a null result skips the
					// host call.
					oRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord(catRecord);
					if ( oRecord != null && catRecord != null )
					{
						lVELTARIXNumber = catRecord.GetVELTARIXNumber();
						sReplaceDate = catRecord.GetReplaceDate();
						sCheckSum = catRecord.CheckSum;
						sEditSessionID = catRecord.EditSessionId;
						nHoldings = catRecord.HoldingsCount;
						bHeld = catRecord.Held;
						bLocalHoldings = catRecord.LocalHoldingsIndicator;
						bLocked = catRecord.Locked;
						// bReleaseMasterLock is sent along with the record's current state, which
						// comes back by ref.
						ConnexionUISchema.statusCode result =
							HostUI.Delete(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
							lVELTARIXNumber, bReleaseMasterLock, ref oRecord, sReplaceDate, ref sCheckSum,
							ref sEditSessionID, ref nHoldings, ref bHeld,
							ref bLocalHoldings, ref bLocked, out bMultiRecSelection,
							out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								catRecord.HoldingsCount = nHoldings;
								catRecord.Held = bHeld;
								catRecord.LocalHoldingsIndicator = bLocalHoldings;
								catRecord.Locked = bLocked;
								catRecord.CheckSum = sCheckSum;
								catRecord.EditSessionId = sEditSessionID;
								catRecord.FinalActionPerformed = true;
								bReturn = true;
								break;
							// LASTIRDELETED is a success that also, with messages on, asks whether
							// to delete holdings for the master record through
							// HostUI.BatchHoldings, with No as the default.
							case ConnexionUISchema.statusCode.LASTIRDELETED:
								catRecord.HoldingsCount = nHoldings;
								catRecord.Held = bHeld;
								catRecord.LocalHoldingsIndicator = bLocalHoldings;
								catRecord.Locked = bLocked;
								catRecord.CheckSum = sCheckSum;
								catRecord.EditSessionId = sEditSessionID;
								catRecord.FinalActionPerformed = true;
								bReturn = true;
								if ( bDisplayMessages)
								{
									// The prompt text is formatted with the record's master
									// number.
									string sMsg = String.Format( AppDesktop.m_MessageResourceMgr.GetString ("DeletedLastIRPrompt", AppDesktop.m_ci)
											, catRecord.MasterVELTARIXNumber);
									DialogResult decision = MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, m_parentForm.AppName,
											MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
									if ( decision == DialogResult.Yes)
									{
                                        string[] asMasterRecs = { catRecord.MasterVELTARIXNumber };
										ConnexionUISchema.batchHoldings[] batchHoldingsResults = null;
										// The batch call passes the LBD flags as true and the LDR
										// flags as false; its outcome only shows errors and does
										// not change the return value.
										result = HostUI.BatchHoldings(m_parentForm.m_UserInfo.SessionID, 
											asMasterRecs, Utility.FinalActions.DeleteHoldings,
											true, true,		// bAddLBD, bDeleteLBDs
											false, false,	// bAddLDR, bDeleteLDRs
											out batchHoldingsResults, out scErrList);
										if ( result != ConnexionUISchema.statusCode.SUCCESS && scErrList != null && scErrList.Count > 0 )
											DisplayErrorMessage( scErrList );
									}
								}
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								break;
							// On failure only the edit session ID is kept, and errors are shown
							// when messages are on.
							default:
								if ( sEditSessionID != null )
									catRecord.EditSessionId = sEditSessionID;
								if ( bDisplayMessages )
									DisplayErrorMessage( scErrList );
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Get the By Status report (cat stats)
		public bool ShowByStatus(ConnexionUISchema.databaseId nDatabaseId,
			                     bool bDisplayMessages,
								 out ConnexionUISchema.byStatusSingle[] bySingle,
								 out ConnexionUISchema.byStatusDouble byDouble)
		{
			bool bReturn = false;
			StringCollection scErrList = null;
			bySingle = null;
			byDouble = null;

			if ( !this.LoggedOn)
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// The report arrays come straight from the host; this method only maps the status
				// to true or false and shows errors.
				ConnexionUISchema.statusCode result =
						HostUI.ShowByStatus(m_parentForm.m_UserInfo.SessionID, nDatabaseId,
						out bySingle, out byDouble, out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
						bReturn = true;
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Export the record displayed in the record editor.
		public bool Export(bool bDisplayMessages, out byte[] MarcRecord)
		{
			// True only on success with MARC bytes returned.
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			MarcRecord = null;
			StringCollection scErrList = null;
			StringCollection scErrorMessages = null;

			if ( !this.LoggedOn)
				return false;
			if ( m_parentForm == null )
				return bReturn;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					// Exports the active record in the record manager.
					CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						ConnexionUISchema.statusCode result =
							HostUI.Export(m_parentForm.m_UserInfo.SessionID,
							Db.GetHostDbType(catRecord.DatabaseID), data, out MarcRecord,
							out scErrList, out scErrorMessages);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						// Success marks export complete, clears the modified markers and copies
						// the host's state from the record data.
						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								catRecord.ExportStatus = Utility.ActionsStatus.eComplete;
								catRecord.SetEditorModifiedIndicatorsOff();
								catRecord.CheckSum = data.sCheckSum;
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(catRecord, data);
                                catRecord.Locked = data.bLocked;
								catRecord.FinalActionPerformed = true;
								if ( MarcRecord != null )
									bReturn = true;
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								break;
							default:
								// On failure export is marked failed and the host's edit session
								// is kept.
								catRecord.ExportStatus = Utility.ActionsStatus.eFailed ;
								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								// scErrList holds the messages shown in the error window, and
								// scErrorMessages holds host errors for the message box.
								if ( bDisplayMessages )
								{
									if ( scErrList != null && scErrList.Count > 0 )
									{
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									if ( scErrorMessages != null && scErrorMessages.Count > 0 )
									{
										DisplayErrorMessage( scErrorMessages );
									}
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Clear the edit session id from the database (cancel request)
		public bool ClearEditSessionID(bool bDisplayMessages)
		{
			// True whenever the form exists, whether or not a cancel was sent.
			bool bReturn = true;
			StringCollection scErrList = null;

			if ( m_parentForm == null ) 
				return false;
	
			if ( m_parentForm.m_RecordManager != null )
			{
				CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
				// Only an active record with an edit session that is not a workform, or is a
				// save-file record, sends a cancel; the local ID is cleared after the call
				// whatever the host answered.
				if ( catRecord != null && catRecord.EditSessionId != null &&
					 ( !catRecord.IsWorkform() || catRecord.IsSavefileRecord() ) )
				{
					ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
					try
					{
						m_parentForm.DisableAllMenuItems();
						Cursor.Current = Cursors.WaitCursor;
						HostUI.CancelRequest(m_parentForm.m_UserInfo.SessionID,
											 nDbType, catRecord.EditSessionId, out scErrList);
						catRecord.EditSessionId = null;
						bReturn = true;
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;
					}
					finally
					{
						Cursor.Current = Cursors.Default;
						m_parentForm.EnableMenuItems();
					}
				}
			}
			return bReturn;
		}
		// Clear the edit session id from the database (cancel request)
		public bool ClearEditSessionID(bool bDisplayMessages, CatRecord catRecord)
		{
			bool bReturn = true;
			StringCollection scErrList = null;

			if ( m_parentForm == null ) 
				return false;
	
			if ( m_parentForm.m_RecordManager != null && catRecord != null )
			{
				// Workforms send no cancel unless they are save-file records.
				if ( !catRecord.IsWorkform() || catRecord.IsSavefileRecord() )
				{
					if ( catRecord.EditSessionId != null && catRecord.EditSessionId != "" )
					{
						ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
						try
						{
							m_parentForm.DisableAllMenuItems();
							HostUI.CancelRequest(m_parentForm.m_UserInfo.SessionID,
								nDbType, catRecord.EditSessionId, out scErrList);
							// The local ID is cleared whatever the host answered.
							catRecord.EditSessionId = null;
							bReturn = true;
							// Reset Inactivity timer
							AppDesktop.m_nInactivityTimerTicks = 0;
						}
						finally
						{
							m_parentForm.EnableMenuItems();
						}
					}
				}
			}
			return bReturn;
		}

		// Control all subfields of the heading in the record editor
		public bool ControlAllHeadings (bool bDisplayMessages) 
		{
			bool bReturn = false;
			string sEditSessionID = null;
			string sReplaceDate = null;
			string sCheckSum = null;
			StringCollection scErrList = null;
			object oRecord = null;
			int nHoldings = 0;
			bool bHeld = false;
			bool bLocalHoldings = false;
			bool bLocked = false;
			bool bMultiRecSelection = false;
			long lVELTARIXNumber = -1;

			try
			{
				// The logged-on and form checks sit inside the try block, so the finally block
				// also runs on these returns.
				if ( !this.LoggedOn)
					return false;
				if ( m_parentForm == null ) 
					return bReturn;
				m_parentForm.DisableAllMenuItems();
	
				if ( m_parentForm.m_RecordManager != null )
				{
					CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
					oRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord();
					if ( oRecord != null && catRecord != null )
					{
						lVELTARIXNumber = catRecord.GetVELTARIXNumber();
						sReplaceDate = catRecord.GetReplaceDate();
						sCheckSum = catRecord.CheckSum;
						sEditSessionID = catRecord.EditSessionId;
						nHoldings = catRecord.HoldingsCount;
						bHeld = catRecord.Held;
						bLocalHoldings = catRecord.LocalHoldingsIndicator;
						bLocked = catRecord.Locked;
						// Sends the active record for control of all headings; the record's state
						// goes by ref and comes back updated.
						ConnexionUISchema.statusCode result =
							HostUI.ControlAllHeading(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
												     lVELTARIXNumber, ref oRecord, sReplaceDate, ref sCheckSum,
													 ref sEditSessionID, ref nHoldings, ref bHeld,
													 ref bLocalHoldings, ref bLocked,
													 out bMultiRecSelection, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								// A returned record replaces the active one through the
								// two-argument ReplaceActiveRecord and is marked modified.
								if ( oRecord != null )
								{
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( oRecord, (int)catRecord.DatabaseID );
									catRecord.Modified = true;
								}
								catRecord.CheckSum = sCheckSum;
								catRecord.EditSessionId = sEditSessionID;
								catRecord.HoldingsCount = nHoldings;
								catRecord.Held = bHeld;
								catRecord.LocalHoldingsIndicator = bLocalHoldings;
								catRecord.Locked = bLocked;
								// A call number field is added and the editor fields are rebuilt
								// after control.
								catRecord.AddCallNumberField();
								catRecord.ResetEditorFields(true);
								bReturn = true;
								// Display MultiRecSelection error if there is one
								if ( bDisplayMessages && bMultiRecSelection )
									DisplayErrorMessage( scErrList );
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								break;
							default:
								if ( sEditSessionID != null )
									catRecord.EditSessionId = sEditSessionID;
								if ( bDisplayMessages )
									DisplayErrorMessage( scErrList );
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		
		// Control the heading in the record editor
		public bool ControlHeading (bool bDisplayMessages, 
				ref ConnexionUISchema.AuthControlRecType controlRecType,
				out ConnexionUISchema.AuthControlRowType[] controlRowType, 
				out string sBaseURL, out string sURL,
				out bool bExactMatch, out bool bUnqualifiedName )
		{
			bool bReturn = false;
			StringCollection scErrList = null;
			bUnqualifiedName = false;
			bExactMatch = false;
			controlRowType = null;
			sBaseURL = null;
			sURL = null;

			try
			{
				if ( !this.LoggedOn)
					return false;
				if ( m_parentForm == null ) 
					return bReturn;
				m_parentForm.DisableAllMenuItems();
	
				if ( m_parentForm.m_RecordManager != null )
				{
					CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
					if ( catRecord != null )
					{
						// Returns the control rows, URLs and match flags to the caller;
						// controlRecType goes both ways.
						ConnexionUISchema.statusCode result =
							HostUI.ControlSingleHeading(m_parentForm.m_UserInfo.SessionID,
							Db.GetHostDbType(catRecord.DatabaseID), ref controlRecType, out controlRowType,
							out sBaseURL, out sURL, out bExactMatch, out bUnqualifiedName,
							out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						if ( result == ConnexionUISchema.statusCode.SUCCESS )
						{
							// Don't display URL's
							bReturn = true;
						}
						else if ( result == ConnexionUISchema.statusCode.SYSTEMERROR )
							ProcessWebErrors(bDisplayMessages);
						else if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		
		// Finalize a controlled heading
		public bool FinalizeHeading (bool bDisplayMessages, 
				ref ConnexionUISchema.AuthControlRecType controlRecType,
				ref ConnexionUISchema.AuthControlFinalizeType controlFinalizeType )
		{
			bool bReturn = false;
			StringCollection scErrList = null;

			try
			{
				if ( !this.LoggedOn)
					return false;
				if ( m_parentForm == null ) 
					return bReturn;
				m_parentForm.DisableAllMenuItems();
	
				if ( m_parentForm.m_RecordManager != null )
				{
					CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
					if ( catRecord != null )
					{
						// Both the record type and the finalize type go by ref and may be changed
						// by the host.
						ConnexionUISchema.statusCode result =
							HostUI.FinalizeControlledHeading(m_parentForm.m_UserInfo.SessionID,
							Db.GetHostDbType(catRecord.DatabaseID), ref controlRecType, ref controlFinalizeType,
							out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						if ( result == ConnexionUISchema.statusCode.SUCCESS )
						{
							bReturn = true;
						}
						else if ( result == ConnexionUISchema.statusCode.SYSTEMERROR )
							ProcessWebErrors(bDisplayMessages);
						else if ( bDisplayMessages )
							DisplayErrorMessage( scErrList );
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		
		// Display error message from host
		private void DisplayErrorMessage(StringCollection scErrList)
		{
			// Shows the grouped text, so a null or empty list shows the generic error.
			string sMsg = GroupErrorMessages( scErrList );
			if ( sMsg != null )
				MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, Client.app.AppName);
		}

		// Group error messages from host in 1 string
		private string GroupErrorMessages( StringCollection scErrList )
		{
			// Joins messages with CRLF between them and none after the last. Example: A and B give
			// A, CRLF, B; a null or empty list gives the generic error text.
			string sMsg = null;
			if ( scErrList != null && scErrList.Count > 0 )
			{
				StringBuilder sbMsg = new StringBuilder();
				bool bStart = true;
				foreach ( string sErr in scErrList )
				{
					if ( !bStart )
						sbMsg.Append("\r\n");
					sbMsg.Append( sErr );
					bStart = false;
				}
				sMsg = sbMsg.ToString();
			}
			else
				sMsg = this.m_sGeneralError;

			return sMsg;
		}

		/// <summary>
		/// Fetches holdings details for the active record's number and puts its brief list title
		/// and a &lt;br&gt; separator in front of the returned bib text. Example: title X and bib
		/// text Y give X&lt;br&gt;Y.
		/// </summary>
		public bool GetHoldingsInfo( ConnexionUISchema.holdingsType type, bool bDisplayMessages, out string sBibText,
					out int nHoldings, out bool bHeld, out bool bLocalHoldings,
					out ConnexionUISchema.displayHoldingsResponseHoldingsInfo[] holdingsInfo)
		{
			bool bReturn = false;
			long lVELTARIXNumber = 0;
			StringCollection scErrList = null;
			sBibText = null;
			bHeld = false;
			bLocalHoldings = false;
			nHoldings = 0;
			holdingsInfo = null;
			if ( !this.LoggedOn)
				return false;
			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
					if ( catRecord != null )
					{
						lVELTARIXNumber = catRecord.GetVELTARIXNumber();
						ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
						ConnexionUISchema.statusCode result =
							HostUI.GetHoldingsInfo(m_parentForm.m_UserInfo.SessionID, nDbType, type,
								lVELTARIXNumber, out sBibText, out nHoldings, out bHeld,
								out holdingsInfo, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								// The title step casts the active record to BibRecord, so that
								// record must be a bib record; an empty title leaves the bib text
								// as the host sent it.
								string sBriefInfo = "";
								((BibRecord)catRecord).GetBriefListTitle( ref sBriefInfo );
								if ( sBriefInfo != "" )
									sBibText = sBriefInfo + "<br>" + sBibText;
								bReturn = true;
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								break;
							default:
								if ( bDisplayMessages )
									DisplayErrorMessage( scErrList );
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		/// <summary>
		/// Makes the active bib constant data record the user's default on the host, mapping the
		/// fields choice to the host rule, then updates user info and the open constant data list.
		/// </summary>
		public bool SetAsDefaultBibCDRecord(UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply, bool bDisplayMessages)
		{
			bool bReturn = false;
			string sReplaceDate = null;
			string sCheckSum = null;
			string sEditSessionID = null;
			StringCollection scErrList = null;
			object oBibCDRecord = null;
			ConnexionUISchema.CDRule eMakeDefault = ConnexionUISchema.CDRule.wholeRecord;

			if ( !this.LoggedOn ) 
				return false;
			if ( m_parentForm == null )
				return bReturn;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					// Active maps to fixedFieldsOnly, Dormant to variableFieldsOnly, and All or
					// any other value to wholeRecord.
					switch ( eFieldsToApply )
					{
						case Utility.ApplyConstantDataFields.Active :
							eMakeDefault = ConnexionUISchema.CDRule.fixedFieldsOnly;
							break;
						case Utility.ApplyConstantDataFields.All :
						default: 
							eMakeDefault = ConnexionUISchema.CDRule.wholeRecord;
							break;
						case Utility.ApplyConstantDataFields.Dormant :
							eMakeDefault = ConnexionUISchema.CDRule.variableFieldsOnly;
							break;
					}

					// The active record is cast to BibCDRecord, so it must be one.
					BibCDRecord catBibCDRecord = (BibCDRecord)m_parentForm.m_RecordManager.GetActiveRecord();
					oBibCDRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord();
					if ( oBibCDRecord != null && catBibCDRecord != null )
					{
						sReplaceDate = catBibCDRecord.GetReplaceDate();
						sCheckSum = catBibCDRecord.CheckSum;
						sEditSessionID = catBibCDRecord.EditSessionId;
						// Sends the record, its My Status as text, the replace date and the rule;
						// check sum and edit session come back by ref.
						ConnexionUISchema.statusCode result =
							HostUI.SetDefaultBibCDName(m_parentForm.m_UserInfo.SessionID,
							Db.GetHostDbType(catBibCDRecord.DatabaseID), oBibCDRecord,
							catBibCDRecord.MyStatus.ToString(), sReplaceDate, ref sCheckSum, 
							ref sEditSessionID, eMakeDefault, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								// Success zeroes the holdings count and held flag on the constant
								// data record.
								catBibCDRecord.HoldingsCount = 0;
								catBibCDRecord.Held = false;
								catBibCDRecord.EditSessionId = sEditSessionID;
								catBibCDRecord.CheckSum = sCheckSum;
								bReturn = true;
								m_parentForm.m_UserInfo.DefaultBibConstantDataName = 
									catBibCDRecord.CDName;
								m_parentForm.m_UserInfo.ApplyBibConstantDataRule = eFieldsToApply;
								CatListCD listCD =
									(CatListCD)m_parentForm.m_ListManager.GetList(HitList.ListType.onlineBibConstantData);
								if ( listCD != null )
									listCD.DefaultCDName = catBibCDRecord.CDName;
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								break;
							default:
								if ( sEditSessionID != null )
									catBibCDRecord.EditSessionId = sEditSessionID;
								if ( bDisplayMessages )
									DisplayErrorMessage( scErrList );
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		/// <summary>
		/// Same as the bib version, but only the edit session ID goes both ways and no My Status or
		/// check sum is sent.
		/// </summary>
		public bool SetAsDefaultAuthCDRecord(UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply, bool bDisplayMessages)
		{
			bool bReturn = false;
			string sReplaceDate = null;
			string sCheckSum = null;
			string sEditSessionID = null;
			StringCollection scErrList = null;
			object oAuthCDRecord = null;
			ConnexionUISchema.AuthCDRule eMakeDefault = ConnexionUISchema.AuthCDRule.wholeRecord;

			if ( !this.LoggedOn ) 
				return false;
			if ( m_parentForm == null )
				return bReturn;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					// Active maps to fixedFieldsOnly, Dormant to variableFieldsOnly, and All or
					// any other value to wholeRecord.
					switch ( eFieldsToApply )
					{
						case Utility.ApplyConstantDataFields.Active :
							eMakeDefault = ConnexionUISchema.AuthCDRule.fixedFieldsOnly;
							break;
						case Utility.ApplyConstantDataFields.All :
						default: 
							eMakeDefault = ConnexionUISchema.AuthCDRule.wholeRecord;
							break;
						case Utility.ApplyConstantDataFields.Dormant :
							eMakeDefault = ConnexionUISchema.AuthCDRule.variableFieldsOnly;
							break;
					}

					// The active record is cast to AuthCDRecord, so it must be one.
					AuthCDRecord catAuthCDRecord = 
						(AuthCDRecord)m_parentForm.m_RecordManager.GetActiveRecord();
					oAuthCDRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord();
					if ( oAuthCDRecord != null && catAuthCDRecord != null )
					{
						sReplaceDate = catAuthCDRecord.GetReplaceDate();
						sCheckSum = catAuthCDRecord.CheckSum;
						sEditSessionID = catAuthCDRecord.EditSessionId;
						ConnexionUISchema.statusCode result =
							HostUI.SetDefaultAuthCDName(m_parentForm.m_UserInfo.SessionID,
							Db.GetHostDbType(catAuthCDRecord.DatabaseID), oAuthCDRecord,
							ref sEditSessionID,
							eMakeDefault, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								catAuthCDRecord.EditSessionId = sEditSessionID;
								bReturn = true;
								m_parentForm.m_UserInfo.DefaultAuthConstantDataName = 
									catAuthCDRecord.CDName;
								m_parentForm.m_UserInfo.ApplyAuthConstantDataRule = eFieldsToApply;
								CatListCD listCD = 
									(CatListCD)m_parentForm.m_ListManager.GetList(HitList.ListType.onlineAuthConstantData);
								if ( listCD != null )
									listCD.DefaultCDName = catAuthCDRecord.CDName;
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								break;
							default:
								if ( sEditSessionID != null )
									catAuthCDRecord.EditSessionId = sEditSessionID;
								if ( bDisplayMessages )
									DisplayErrorMessage( scErrList );
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Display a record ...
		private bool DisplayRecord(CatRecord catRecord, bool bDisplayMessages)
		{
			// Adds the record to the record manager after initializing it; the return value stays
			// false on every path.
			bool bReturn = false;
			if ( catRecord == null || m_parentForm == null )
				return false;

			m_parentForm.InitRecordManager();
			if ( m_parentForm.m_RecordManager != null )
			{
				m_parentForm.m_RecordManager.AddRecord( catRecord );
			}

			return bReturn;
		}

		// general VELTARIX Report
		public void ReportExportBilling(CatRecord rec, bool bDisplayMessages)
		{
			StringCollection scErrList = null;

			if ( !this.LoggedOn || m_parentForm == null )
				return;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_UserInfo != null && rec != null )
				{
					// Sends the record number as text with its import value and institution
					// symbol; only failures are shown.
					ConnexionUISchema.statusCode result =
						DataLib.HostUI.ReportExportBilling( m_parentForm.m_UserInfo.SessionID,
						DataLib.Db.GetHostDbType(rec.DatabaseID),
						rec.GetVELTARIXNumber().ToString(), rec.ImportValue, rec.InstSymbol, out scErrList);
					if ( result != ConnexionUISchema.statusCode.SUCCESS )
					{
						if ( bDisplayMessages )
							DisplayErrorMessage ( scErrList );
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}
		}

		/// <summary>
		/// Reports local export data the same way Logon does after a successful logon, but without
		/// storing the counts in user info.
		/// </summary>
		public void ReportLocalExports(bool bDisplayMessages)
		{
			StringCollection scErrList = null;

			if ( !this.LoggedOn || m_parentForm == null )
				return;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_UserInfo != null )
				{
					string[,] asBibData = null;
					string[,] asAuthData = null;
					string[,] asZENDATRAData = null;
					// With no local database UI, null arrays are reported.
					if ( m_parentForm.m_LocalDbUI != null )
					{
						m_parentForm.m_LocalDbUI.GetExportData( out asBibData, out asAuthData, out asZENDATRAData, bDisplayMessages);
					}

					ConnexionUISchema.statusCode result =
						DataLib.HostUI.ReportLocalExports( m_parentForm.m_UserInfo.SessionID,
						asBibData, asAuthData, asZENDATRAData, out scErrList);
					if ( result == ConnexionUISchema.statusCode.SUCCESS )
					{
						if ( bDisplayMessages )
							DisplayExportReport( asBibData, asAuthData, asZENDATRAData );
					}
					else
					{
						if ( bDisplayMessages )
							DisplayErrorMessage ( scErrList );
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}
		}
		/// <summary>
		/// Shows one message only when some count is above zero: the ExportBillingMsg header, then
		/// a line per non-zero kind with the count in front of its text. Example: 2 bib and 0
		/// authority exports add only the line starting with 2.
		/// </summary>
		private void DisplayExportReport (string[,] asBibData, string[,] asAuthData, string[,] asZENDATRAData)
		{
			int nExports = 0;
			int nAuthExports = 0;
			int nZENDATRAExports = 0;
			if ( asBibData != null )
				nExports = asBibData.GetLength(0);
			if ( asAuthData != null )
				nAuthExports = asAuthData.GetLength(0);
			if ( asZENDATRAData != null )
				nZENDATRAExports = asZENDATRAData.GetLength(0);
			if ( nExports > 0 || nAuthExports > 0 || nZENDATRAExports > 0 )
			{
				string sMsg = null;
				string sOut = AppDesktop.m_MessageResourceMgr.GetString ("ExportBillingMsg", AppDesktop.m_ci)
							   + "\r\n";
				if ( nExports > 0 )
				{
					sMsg = AppDesktop.m_MessageResourceMgr.GetString ("ExportBillingBibMsg", AppDesktop.m_ci);
					sOut += "\r\n" + nExports.ToString () + sMsg;
				}
				if ( nAuthExports > 0 )
				{
					sMsg = AppDesktop.m_MessageResourceMgr.GetString ("ExportBillingAuthMsg", AppDesktop.m_ci);
					sOut += "\r\n" + nAuthExports.ToString () + sMsg;
				}
				if ( nZENDATRAExports > 0 )
				{
					sMsg = AppDesktop.m_MessageResourceMgr.GetString ("ExportBillingZENDATRAMsg", AppDesktop.m_ci);
					sOut += "\r\n" + nZENDATRAExports.ToString () + sMsg;
				}
				MessageBox.Show( (IWin32Window)this.m_parentForm, sOut, Client.app.AppName);
			}
		}
		/// <summary>
		/// Resets the host session timer; errors are shown whatever the caller wants because the
		/// flag passed on is true. It reads the session ID directly from user info.
		/// </summary>
		public bool ResetSessionTimeout()
		{
			StringCollection scErrList = null;
			bool bReset = false;

			ConnexionUISchema.statusCode result = DataLib.HostUI.ResetSessionTimer
				(m_parentForm.m_UserInfo.SessionID, out scErrList);

			switch ( result )
			{
				case ConnexionUISchema.statusCode.SUCCESS:
					bReset = true;
					break;
				case ConnexionUISchema.statusCode.SYSTEMERROR:
					ProcessWebErrors(true);
					break;
				default:
					DisplayErrorMessage( scErrList );
					break;
			}
			return bReset;
		}
	
		// Import a file
		public bool ImportAFile(string sFileName, bool bApplyAuthCD, 
			bool bApplyBibCD, string sMyStatus, bool bDisplayMessages)
		{
			bool bReturn = false;
			int nNumAuthRecs = 0;
			int nNumBibRecs = 0;
			StringCollection scErrList = null;

			if ( !this.LoggedOn)
				return false;
			if ( m_parentForm == null )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// The host imports the file, applying the constant data flags and My Status, and
				// returns how many authority and bib records it took.
				ConnexionUISchema.statusCode result =
					DataLib.HostUI.ImportAFile( m_parentForm.m_UserInfo.SessionID,
						sFileName, bApplyAuthCD, bApplyBibCD, sMyStatus, 
						out nNumAuthRecs, out nNumBibRecs, out scErrList);
				// The form cursor is reset right after the host call.
				m_parentForm.Cursor = Cursors.Default;
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				if ( result == ConnexionUISchema.statusCode.SUCCESS )
				{
					if ( bDisplayMessages )
					{
						string sBib = AppDesktop.m_MessageResourceMgr.GetString ("BibImported", AppDesktop.m_ci);
						string sAuth = AppDesktop.m_MessageResourceMgr.GetString ("AuthImported", AppDesktop.m_ci);
						// The message shows the authority count line first, then the bib count
						// line.
						MessageBox.Show( (IWin32Window)this.m_parentForm,
							sAuth + " " + nNumAuthRecs.ToString() + "\r\n" + sBib + " "  + nNumBibRecs.ToString(),
							Client.app.AppName);
					}
					bReturn = true;
				}
				else
				{
					if ( bDisplayMessages )
						DisplayErrorMessage( scErrList );
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Contact VELTARIX
		public bool ContactVELTARIX(ContactVELTARIXDlg ContactDlg, bool bDisplayMessages)
		{
			bool bReturn = false;
			StringCollection scErrList = null;

			if ( !this.LoggedOn || ContactDlg == null || m_parentForm == null )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// Passes the dialog's fields to the host unchanged.
				ConnexionUISchema.statusCode result =
					DataLib.HostUI.ContactVELTARIX( m_parentForm.m_UserInfo.SessionID,
					ContactDlg.Message, ContactDlg.ContactEmail, ContactDlg.ContactName,
					ContactDlg.ContactPhone, ContactDlg.CopyMe, ContactDlg.AnyEmail,
					ContactDlg.PhoneMe, ContactDlg.TypeOfMessage, ContactDlg.Recipient,
					out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				if ( result == ConnexionUISchema.statusCode.SUCCESS )
				{
					bReturn = true;
				}
				else
				{
					if ( bDisplayMessages )
						DisplayErrorMessage( scErrList );
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Report an Error
		public bool ReportError(ReportErrorDlg ReportDlg, bool bDisplayMessages)
		{
			bool bReturn = false;
			// Counts validation messages on failure; the return value is bReturn, not this count.
			short nErrors = -1;
			HostRecordData data = new HostRecordData();
			StringCollection scValidationErrList = null;
			StringCollection scErrList = null;
			bool bLongTermLock = false;
			bool bLocked = false;

			if ( !this.LoggedOn || m_parentForm == null )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					CatRecordLib.CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						// A locked, locally saved authority record sends its long-term lock flag
						// and a true lock flag.
						if ( catRecord.IsAuthRecord() && catRecord.IsSavedLocally() && catRecord.Locked )
						{
							bLongTermLock = catRecord.LongTermLock;
							bLocked = true;
						}
						// The report dialog's symbol, name, email, copy flag and message go along
						// with the record data.
						ConnexionUISchema.statusCode result =
							HostUI.ReportError( m_parentForm.m_UserInfo.SessionID,
							Db.GetHostDbType(catRecord.DatabaseID), 
							data, bLongTermLock, bLocked,
							ReportDlg.VELTARIXSymbol, ReportDlg.UserName, ReportDlg.UserEmail, 
							ReportDlg.CopyMe, ReportDlg.Message, out scValidationErrList, 
							out scErrList );
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								nErrors = 0;
								// Success replaces the record through the two-argument
								// ReplaceActiveRecord with the raw returned record.
								if ( data.record != null )
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data.record, (int)catRecord.DatabaseID );
								catRecord.ReportErrorStatus = Utility.ActionsStatus.eComplete;
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
								catRecord.Locked = data.bLocked;
								catRecord.CheckSum = data.sCheckSum;
								catRecord.Modified = data.bModified;
                                catRecord.FinalActionPerformed = true;
                                SetGlimirHoldingsInfo(catRecord, data);
                                bReturn = true;
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
									catRecord.FinalActionPerformed = false;
								break;
							default:
								catRecord.ReportErrorStatus = Utility.ActionsStatus.eFailed;
								if ( scValidationErrList != null )
									nErrors = (short)scValidationErrList.Count;
								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								if ( bDisplayMessages )
								{
									// With messages on and validation messages present, the
									// returned record replaces the current one and the messages
									// open in the error window.
									if ( nErrors > 0 )
									{
										if ( data.record != null )
										{
											catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data.record, (int)catRecord.DatabaseID );
											catRecord.HoldingsCount = data.nHoldings;
											catRecord.Held = data.bHeld;
											catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                            SetGlimirHoldingsInfo(catRecord, data);
											catRecord.Locked = data.bLocked;
											catRecord.Modified = data.bModified;
											catRecord.FinalActionPerformed = false;
                                        }
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									// Host errors are shown in a message box as well.
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
										nErrors = -1;
									}
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		// Add the record displayed in the record editor to the Authority File
		public bool AddToAuthorityFile(ref CatRecord catRecord, 
			 out string sMessage,
			 out StringCollection scValidationErrList)
		{
			// Messages off; the message text comes back through sMessage.
			sMessage = "";
			return AddToAuthorityFile( ref catRecord, false, out sMessage,
				out scValidationErrList);
		}
		// Add the record displayed in the record editor to the Authority File
		public bool AddToAuthorityFile(ref CatRecord catRecord, bool bDisplayMessages,
			 out StringCollection scValidationErrList)
		{
			// Messages chosen by the caller; the message text is discarded.
			string sMessage = "";
			return AddToAuthorityFile( ref catRecord, bDisplayMessages, out sMessage,
				out scValidationErrList);
		}
		// Add the record displayed in the record editor to the Authority File
		public bool AddToAuthorityFile(ref CatRecord catRecord, bool bDisplayMessages,
			out string sMessage, out StringCollection scValidationErrList)
		{
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			StringCollection scErrList = null;
			sMessage = "";
			scValidationErrList = null;

			// Only authority workforms are accepted; catRecord must not be null.
			if ( m_parentForm == null || !this.LoggedOn
				|| (!catRecord.IsAuthRecord()) || (!catRecord.IsWorkform()) )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						bool bMultiRecSelection = false;
						ConnexionUISchema.statusCode result =
							HostUI.AddToAuthorityFile(m_parentForm.m_UserInfo.SessionID, 
							Db.GetHostDbType(catRecord.DatabaseID), data,
							out bMultiRecSelection, out scValidationErrList, out scErrList );
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							// Success marks add-to-authority-file complete and blanks submit.
							case ConnexionUISchema.statusCode.SUCCESS:
								if ( data.record != null )
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								catRecord.AddToAFStatus = Utility.ActionsStatus.eComplete;
								catRecord.SubmitStatus = Utility.ActionsStatus.eBlank;
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.CheckSum = data.sCheckSum;
								catRecord.Locked = data.bLocked;
								catRecord.FinalActionPerformed = true;
								bReturn = true;
								// Display MultiRecSelection error if there is one
								if ( bDisplayMessages && bMultiRecSelection )
									DisplayErrorMessage( scErrList );
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								sMessage = ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
									catRecord.FinalActionPerformed = false;
								break;
							default:
								// Failure statuses are set only when the host returned a record.
								if ( data.record != null )
								{
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
									catRecord.Modified = data.bModified;
									catRecord.FinalActionPerformed = false;

									catRecord.AddToAFStatus = Utility.ActionsStatus.eFailed ;
									catRecord.SubmitStatus = Utility.ActionsStatus.eBlank ;
									catRecord.ValidateStatus = Utility.ActionsStatus.eBlank ;
								}

								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								// With messages on, host errors go to a message box; with them off
								// they are grouped into sMessage.
								if ( bDisplayMessages )
								{
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
									}
								}
								else
								{
									sMessage = GroupErrorMessages( scErrList );
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Submit a savefile record to specific institutions for review
		public long SubmitForReview(CatRecord catRecord, string sInstCodes, out string sMessage,
			out StringCollection scValidationErrList)
		{
			// Takes the record by value and passes a local copy by ref, so a replaced record is
			// not seen by the caller.
			sMessage = "";
			return SubmitForReview(ref catRecord, sInstCodes, false, out sMessage,
				out scValidationErrList);
		}
		// Submit a savefile record to specific institutions for review
		public long SubmitForReview(ref CatRecord catRecord, string sInstCodes, bool bDisplayMessages,
			out StringCollection scValidationErrList)
		{
			// Messages chosen by the caller; the message text is discarded.
			string sMessage = "";
			return SubmitForReview(ref catRecord, sInstCodes, bDisplayMessages, out sMessage,
				out scValidationErrList);
		}
		// Submit a savefile record to specific institutions for review
		public long SubmitForReview(ref CatRecord catRecord, string sInstCodes, bool bDisplayMessages,
			out string sMessage, out StringCollection scValidationErrList)
		{
			bool bCheckDateReplaced = true;	// Tell host to care about possible addrep after cat date
			CatRecord masterRecordReturned = null;
			bool bMasterRecReturned = false;

			// The master record outputs are discarded in this overload.
			return SubmitForReview(ref catRecord, sInstCodes, bDisplayMessages, out sMessage, 
				out scValidationErrList, bCheckDateReplaced, out masterRecordReturned, 
				out bMasterRecReturned);
		}
		// Submit a savefile record to specific institutions for review
		public long SubmitForReview(ref CatRecord catRecord, string sInstCodes, bool bDisplayMessages,
			out string sMessage, out StringCollection scValidationErrList, 
			bool bCheckDateReplaced, out CatRecord masterRecordReturned,
			out bool bMasterRecReturned)
		{
			long lReturn = -1;
			HostRecordData data = new HostRecordData();
			scValidationErrList = null;
			StringCollection scErrList = null;
			bool bLongTermLock = false;
			bool bLocked = false;
			sMessage = "";
			masterRecordReturned = null;
			bMasterRecReturned = false;

			// Empty institution codes return -1 with no host call.
			if ( !this.LoggedOn || m_parentForm == null 
				 || sInstCodes == null || sInstCodes == "")
				return -1;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						if ( this.m_ErrorMessageDlg != null )
						{
							this.m_ErrorMessageDlg.Close();
							this.m_ErrorMessageDlg = null;
						}

						bool bSaveAfterSuccess = catRecord.IsSavefileRecord();
						bool bWorkform = catRecord.IsWorkform();
						bool bMultiRecSelection = false;
						data.bCheckDateReplaced = bCheckDateReplaced;
						// A locked, locally saved authority record sends its long-term lock flag
						// and a true lock flag.
						if ( catRecord.IsAuthRecord() && catRecord.IsSavedLocally() && catRecord.Locked )
						{
							bLongTermLock = catRecord.LongTermLock;
							bLocked = true;
						}
						// Sends workflow, My Status and source status with the codes; the host
						// returns a save number in lReturn.
						ConnexionUISchema.statusCode result =
								HostUI.SubmitForReview(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
								data, bLongTermLock, bLocked, catRecord.WorkflowStatus, catRecord.MyStatus,
								catRecord.SourceStatus, sInstCodes, out lReturn,
								out bMultiRecSelection, out scValidationErrList, out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								if ( bDisplayMessages )
								{
									// Display MultiRecSelection error if there is one
									if ( bMultiRecSelection )
										DisplayErrorMessage( scErrList );
								}
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.HoldingsCount = data.nHoldings;
								catRecord.Held = data.bHeld;
								catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                SetGlimirHoldingsInfo(catRecord, data);
                                catRecord.Locked = data.bLocked;
								catRecord.CheckSum = data.sCheckSum;
								catRecord.FinalActionPerformed = true;
								if ( lReturn != -1 )	// -1 means returning held records
								{
									if ( bDisplayMessages ) // show messages
									{
										sMessage = null;
										// Only oluc and authority have a message; other databases
										// show nothing.
										switch ( Db.GetHostDbType(catRecord.DatabaseID) )
										{
											case ConnexionUISchema.databaseId.oluc:
												sMessage = AppDesktop.m_MessageResourceMgr.GetString ("SaveFileMessage", AppDesktop.m_ci);
												sMessage =  sMessage + lReturn.ToString();
												break;
											case ConnexionUISchema.databaseId.CorcAuthDB:
												sMessage = AppDesktop.m_MessageResourceMgr.GetString ("SaveFileAuthMessage", AppDesktop.m_ci);
												sMessage =  sMessage + lReturn.ToString();
												break;
											default:
												break;
										}
										if ( sMessage != null )
											MessageBox.Show( (IWin32Window)this.m_parentForm, sMessage, Client.app.AppName);
									}
								}
								// Authority records blank add-to-authority-file; bib records blank
								// produce, delete and update holdings and copy holdings values
								// again.
								catRecord.SubmitStatus = Utility.ActionsStatus.eComplete ;
								if ( catRecord.IsAuthRecord() )
									catRecord.AddToAFStatus = Utility.ActionsStatus.eBlank ;
								else
								{
									catRecord.ProduceStatus = Utility.ActionsStatus.eBlank ;
									catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank ;
									catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank ;
									catRecord.HoldingsCount = data.nHoldings;
									catRecord.Held = data.bHeld;
									catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                    SetGlimirHoldingsInfo(catRecord, data);
                                }
								break;
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								sMessage = ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
									catRecord.FinalActionPerformed = false;
								break;
							default:
								// MASTERRECORDNOTMODIFIED with a master record builds a separate
								// CatRecord for the caller.
								if ( result == ConnexionUISchema.statusCode.MASTERRECORDNOTMODIFIED && data.bMasterRecReturned && data.masterRecord != null )
								{
									masterRecordReturned = m_parentForm.m_RecordManager.CreateRecord( data.masterRecord, (int)catRecord.DatabaseID );
									masterRecordReturned.HoldingsCount = data.nHoldings;
									masterRecordReturned.Held = data.bHeld;
									masterRecordReturned.LocalHoldingsIndicator = data.bHasLocalHoldings;
                                    SetGlimirHoldingsInfo(masterRecordReturned, data);
                                    bMasterRecReturned = true;
								}
								if ( data.record != null )
								{
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data.record, (int)catRecord.DatabaseID );
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
									catRecord.Modified = data.bModified;
									catRecord.FinalActionPerformed = false;
								}

								// Submit is marked failed and validate blanked whether or not a
								// record came back.
								catRecord.SubmitStatus = Utility.ActionsStatus.eFailed ;
								catRecord.ValidateStatus = Utility.ActionsStatus.eBlank ;
								if ( catRecord.IsAuthRecord() )
									catRecord.AddToAFStatus = Utility.ActionsStatus.eBlank ;
								else
								{
									catRecord.ProduceStatus = Utility.ActionsStatus.eBlank ;
									catRecord.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank ;
									catRecord.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank ;
								}

								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								// With messages on, validation messages go to the error window and
								// host errors to a message box; with them off only host errors are
								// grouped into sMessage.
								if ( bDisplayMessages )
								{
									if ( scValidationErrList != null && scValidationErrList.Count > 0 )
									{
										this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
										this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
										this.m_ErrorMessageDlg.Show();
									}
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
									}
								}
								else
								{
									sMessage = GroupErrorMessages( scErrList );
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return lReturn;
		}

		// Recall a savefile record from all institutions for review
		public bool RecallSubmitted (CatRecord catRecord, bool bDisplayMessages)
		{
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			StringCollection scValidationErrList = null;
			StringCollection scErrList = null;

			// A null record returns false before any host call.
			if ( !this.LoggedOn || m_parentForm == null
				|| m_parentForm.m_RecordManager == null  || catRecord == null)
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
				if ( data != null && data.record != null )
				{
					if ( this.m_ErrorMessageDlg != null )
					{
						this.m_ErrorMessageDlg.Close();
						this.m_ErrorMessageDlg = null;
					}

					bool bSaveAfterSuccess = catRecord.IsSavefileRecord();
					bool bWorkform = catRecord.IsWorkform();
					bool bMultiRecSelection = false;

					// Recall goes out with the record data; the host returns the record and its
					// state inside data.
					ConnexionUISchema.statusCode result =
						HostUI.RecallSubmitted(m_parentForm.m_UserInfo.SessionID, Db.GetHostDbType(catRecord.DatabaseID),
						data, out bMultiRecSelection, out scValidationErrList, out scErrList);
					// Reset Inactivity timer
					AppDesktop.m_nInactivityTimerTicks = 0;

					switch ( result )
					{
						case ConnexionUISchema.statusCode.SUCCESS:
							bReturn = true;
							if ( bDisplayMessages )
							{
								// Display MultiRecSelection error if there is one
								if ( bMultiRecSelection )
									DisplayErrorMessage( scErrList );
							}
							if ( data.record != null )
								catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data.record, (int)catRecord.DatabaseID );
							catRecord.EditSessionId = data.sEditSessionID;
							catRecord.HoldingsCount = data.nHoldings;
							catRecord.Held = data.bHeld;
							catRecord.LocalHoldingsIndicator = data.bHasLocalHoldings;
                            SetGlimirHoldingsInfo(catRecord, data);
                            catRecord.Locked = data.bLocked;
							catRecord.CheckSum = data.sCheckSum;
							catRecord.FinalActionPerformed = true;
							// Recall clears review status and the list of submitted institutions.
							catRecord.ReviewStatus = 0;
							catRecord.SubmittedInsts = "";
							break;
						case ConnexionUISchema.statusCode.SYSTEMERROR:
							ProcessWebErrors(bDisplayMessages);
							if ( catRecord != null )
								catRecord.FinalActionPerformed = false;
							break;
						default:
							// On failure the edit session is kept and any returned record replaces
							// the current one.
							if ( data.sEditSessionID != null )
								catRecord.EditSessionId = data.sEditSessionID;
							if ( data.record != null )
							{
								catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data.record, (int)catRecord.DatabaseID );
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.Locked = data.bLocked;
								catRecord.CheckSum = data.sCheckSum;
								catRecord.Modified = data.bModified;
								catRecord.FinalActionPerformed = false;
							}
							if ( bDisplayMessages )
							{
								if ( scValidationErrList != null && scValidationErrList.Count > 0 )
								{
									this.m_ErrorMessageDlg = new ErrorMessageDlg( this.m_parentForm, scValidationErrList );
									this.m_ErrorMessageDlg.MdiParent = this.m_parentForm;
									this.m_ErrorMessageDlg.Show();
								}
								if ( scErrList != null && scErrList.Count > 0 )
								{
									DisplayErrorMessage( scErrList );
								}
							}
							break;
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Request a long term lock
		public bool RequestLongTermLock(CatRecord catRecord, bool bDisplayMessages)
		{
			bool bReturn = false;
			StringCollection scErrList = null;

			// catRecord is read without its own check, so it must not be null.
			if ( !this.LoggedOn || m_parentForm == null || m_parentForm.m_RecordManager == null )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();
			
				ConnexionUISchema.databaseId nDbType = Db.GetHostDbType(catRecord.DatabaseID);
				long lVELTARIXNumber = catRecord.GetVELTARIXNumber();
				string sEditSessionID = catRecord.EditSessionId;
				bool bLocked = catRecord.Locked;
				// The expiry starts as the default DateTime and is filled by the host through ref.
				DateTime oExpirationDate = new DateTime();
				ConnexionUISchema.statusCode result =
					HostUI.RequestLongTermLock(m_parentForm.m_UserInfo.SessionID,
							nDbType, lVELTARIXNumber, ref sEditSessionID, ref bLocked,
							ref oExpirationDate, out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					// Success stores the expiry and marks the lock long-term.
					case ConnexionUISchema.statusCode.SUCCESS:
						catRecord.EditSessionId = sEditSessionID;
						catRecord.Locked = bLocked;
						catRecord.MasterLockExpirationDate = oExpirationDate;
						catRecord.LongTermLock = true;
						bReturn = true;
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						// On failure the host's lock flag and edit session are still copied.
						catRecord.Locked = bLocked;
						if ( sEditSessionID != null )
							catRecord.EditSessionId = sEditSessionID;
						if ( bDisplayMessages && scErrList != null && scErrList.Count > 0 )
							DisplayErrorMessage( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Display error message from host
		private string ProcessWebErrors(bool bDisplayMessages)
		{
			// Returns the host's message text, or a resource text when one replaces it.
			string sMsg2Caller = null;
			// Display any WebServise or host message
			DataLib.HTTPConnect.ErrorWebResponse errMsg = DataLib.HostUI.ErrorWebResponse;
			if ( errMsg != null )
			{
				sMsg2Caller = errMsg.sMessage;
				HttpStatusCode result = errMsg.statusCode;
				switch ( result )
				{
					// These five statuses are shown even with messages off. If logged on and a
					// record is open, Yes saves it to a local file and No closes it, then the
					// session is logged off. Example: ServiceUnavailable with a record open and
					// the answer No closes the record, logs off and returns the SystemUnavailable
					// text.
					case HttpStatusCode.Forbidden:
					case HttpStatusCode.MethodNotAllowed:
					case HttpStatusCode.RequestTimeout:
					case HttpStatusCode.InternalServerError:
					case HttpStatusCode.ServiceUnavailable:
						// Web service down. Offline mode
						MessageBox.Show( (IWin32Window)this.m_parentForm, errMsg.sMessage, Client.app.AppName);
						// If there is a recrd, close it with save prompt
						if ( LoggedOn )
						{
							CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecordFromEditor();
							if ( catRecord != null )
							{
								sMsg2Caller = AppDesktop.m_MessageResourceMgr.GetString ( "SystemUnavailable", AppDesktop.m_ci);
								DialogResult decision =
									MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg2Caller, m_parentForm.AppName,
													MessageBoxButtons.YesNo );
								// Offline mode
								if ( decision == DialogResult.Yes )
								{
									m_parentForm.m_FinalActions.SaveToLocalFile(true, false, false, true);
								}
								else
									m_parentForm.m_RecordManager.RemoveRecord( catRecord );
							}
							Logoff(false);
						}
						break;
					// Proxy statuses show two boxes, the host text and a resource text, even with
					// messages off, and return the resource text.
					case HttpStatusCode.UseProxy:
						MessageBox.Show( (IWin32Window)this.m_parentForm, errMsg.sMessage, Client.app.AppName);
						sMsg2Caller = AppDesktop.m_MessageResourceMgr.GetString ( "UseProxy", AppDesktop.m_ci);
						MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg2Caller, Client.app.AppName);
						break;
					case HttpStatusCode.ProxyAuthenticationRequired:
						MessageBox.Show( (IWin32Window)this.m_parentForm, errMsg.sMessage, Client.app.AppName);
						sMsg2Caller = AppDesktop.m_MessageResourceMgr.GetString ( "ProxyAuthenticationRequired", AppDesktop.m_ci);
						MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg2Caller, Client.app.AppName);
						break;
					// Other statuses show the host text only when messages are on.
					default:
						if ( bDisplayMessages )
							MessageBox.Show( (IWin32Window)this.m_parentForm, errMsg.sMessage, Client.app.AppName);
						break;
				}
			}
			else 
			{	// No web error. Using threads. cannot tell error, assume lost
				// connection to host
				sMsg2Caller = AppDesktop.m_MessageResourceMgr.GetString ( "MayHaveLostOnlineConnection", AppDesktop.m_ci);
				// With no error response, the lost-connection text is returned and shown only when
				// messages are on.
				if ( bDisplayMessages )
					MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg2Caller, Client.app.AppName);
			}

			return sMsg2Caller;
		}

		public bool VELTARIXLinkBibs(string[] saVELTARIXNums, bool bDisplayMessages)
		{
			bool bReturn = false;
			StringCollection scErrList = null;
			DataLib.HitList listNew = null;

			// A null or empty number array returns false with no host call.
			if ( !this.LoggedOn || m_parentForm == null || saVELTARIXNums == null || saVELTARIXNums.Length == 0 )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// All online record windows are closed, with false, before the link request.
				m_parentForm.m_RecordManager.CloseAllOnlineWindows(false);

				// Links are always requested against oluc.
				ConnexionUISchema.statusCode result =
					DataLib.HostUI.VELTARIXLinkBibs( m_parentForm.m_UserInfo.SessionID,
						ConnexionUISchema.databaseId.oluc, saVELTARIXNums, out listNew,
						out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					case ConnexionUISchema.statusCode.SUCCESS:
							// A list with data is opened and makes the result true.
							if ( listNew != null && listNew.Data != null )
							{
								m_parentForm.m_ListManager.OpenList(listNew, this, bDisplayMessages);
								bReturn = true;
							}
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
						{
							if ( scErrList != null && scErrList.Count > 0 )
								DisplayErrorMessage( scErrList );
						}
						else
							GroupErrorMessages( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		public bool VELTARIXCancelMerge(HitList hitList, bool bDisplayMessages)
		{
			bool bReturn = false;
			StringCollection scErrList = null;

			if ( !this.LoggedOn || m_parentForm == null || hitList == null )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				// hitList must be an OnlineLinkedBibsList for this cast.
				ConnexionUISchema.statusCode result =
					((OnlineLinkedBibsList)hitList).CancelMerge( out scErrList);
				// Reset Inactivity timer
				AppDesktop.m_nInactivityTimerTicks = 0;

				switch ( result )
				{
					// Success marks the merge canceled, closes linked-bib lists and closes records
					// locked for merge.
					case ConnexionUISchema.statusCode.SUCCESS:
						((OnlineLinkedBibsList)hitList).MergeCanceled = true;
						m_parentForm.m_ListManager.CloseLists(HitList.ListType.onlineLinkedBibs);
						m_parentForm.m_RecordManager.CloseLockedForMergeRecords(false);
						bReturn = true;
						break;
					case ConnexionUISchema.statusCode.SYSTEMERROR:
						ProcessWebErrors(bDisplayMessages);
						break;
					default:
						if ( bDisplayMessages )
						{
							if ( scErrList != null && scErrList.Count > 0 )
								DisplayErrorMessage( scErrList );
						}
						else
							GroupErrorMessages( scErrList );
						break;
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		public bool VELTARIXMergeRecords(HitList hitList, bool bDisplayMessages, 
			out CatRecord catRecord)
		{
			bool bReturn = false;
			StringCollection scErrList = null;
			catRecord = null;
            object oRecord = null;

            // Only linked-bib lists are accepted.
            if ( !this.LoggedOn || m_parentForm == null || hitList == null ||
				 hitList.Type != HitList.ListType.onlineLinkedBibs)
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				object[] aoMergeRecords = null;
				BuildArrayOfMergeRecords ( (OnlineLinkedBibsList)hitList, out aoMergeRecords );

				// A null array means some record could not be obtained; the merge is not sent.
				if ( aoMergeRecords != null )
				{
					int nHoldings = 0;
					bool bHeld = false;
					bool bLocalHoldings = false;
					bool bLocked = false;
					string sMasterVELTARIXNum = null;
					string sCheckSum = null;
					string sEditSessionID = null;

					// Merges the schema records on oluc; the merged record and its holdings, check
					// sum, lock and edit session come back.
					ConnexionUISchema.statusCode result =
						DataLib.HostUI.MergeRecords( m_parentForm.m_UserInfo.SessionID,
										ConnexionUISchema.databaseId.oluc,
										aoMergeRecords, out oRecord,
										out nHoldings, out bHeld,
										out sMasterVELTARIXNum, out sCheckSum, out bLocked, out sEditSessionID,
										out scErrList);
					// Reset Inactivity timer
					AppDesktop.m_nInactivityTimerTicks = 0;

					switch ( result )
					{
						// On success lists and locked records are closed first, then the merged
						// record is converted with database id 0 and added to the record manager.
						case ConnexionUISchema.statusCode.SUCCESS:
							((OnlineLinkedBibsList)hitList).MergeCompleted = true;
							m_parentForm.m_ListManager.CloseLists(HitList.ListType.onlineLinkedBibs);
							m_parentForm.m_RecordManager.CloseLockedForMergeRecords(false);
							bReturn = true;
							m_parentForm.InitRecordManager();
							if ( m_parentForm.m_RecordManager != null && oRecord != null )
							{
								catRecord = m_parentForm.m_RecordManager.ConvertRecord( oRecord, 0 );
								if ( catRecord != null )
								{
									catRecord.EditSessionId = sEditSessionID;
									catRecord.HoldingsCount = nHoldings;
									catRecord.Held = bHeld;
									catRecord.LocalHoldingsIndicator = bLocalHoldings;
									catRecord.CheckSum = sCheckSum;
									// The default My Status is applied only when its option box is
									// checked.
									if ( m_parentForm.m_Options.DefaultBibMyStatusChecked == true )
										catRecord.MyStatus = m_parentForm.m_Options.DefaultBibMyStatus;
									m_parentForm.m_RecordManager.AddRecord( catRecord );
								}
							}
							break;
						case ConnexionUISchema.statusCode.SYSTEMERROR:
							ProcessWebErrors(bDisplayMessages);
							break;
						default:
							if ( bDisplayMessages )
							{
								if ( scErrList != null && scErrList.Count > 0 )
								{
									DisplayErrorMessage( scErrList );
								}
							}
							else
								GroupErrorMessages(scErrList);
							break;
					}
				}
				else
				{
					// A failed build shows an error box whether or not messages are on.
					string sMsg = AppDesktop.m_MessageResourceMgr.GetString ( "VELTARIXMergeListBuildError", AppDesktop.m_ci);
					MessageBox.Show( (IWin32Window)this.m_parentForm, sMsg, m_parentForm.AppName,
									MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}
		/// <summary>
		/// Builds one schema record per linked number, in list order, taking an open linked record
		/// first and otherwise fetching the item with GetItem without display. The array is built
		/// only when the number count equals the list count and becomes null if any slot is empty.
		/// </summary>
		private void BuildArrayOfMergeRecords ( OnlineLinkedBibsList hitList, out object[] aMergeRecords )
		{
			object oRecord = null;
			aMergeRecords = null;
			if ( hitList != null && ((HitList)hitList).Type == HitList.ListType.onlineLinkedBibs &&
				 hitList.VELTARIXNums.GetLength(0) == ((HitList)hitList).Count )
			{
				aMergeRecords = new object[hitList.VELTARIXNums.GetLength(0)];
				string sTempVELTARIXNum = null;
				for ( int nR = 0; nR < hitList.VELTARIXNums.GetLength(0); nR++ )
				{
					sTempVELTARIXNum = hitList.VELTARIXNums[nR];
					CatRecord catRecord =
						m_parentForm.m_RecordManager.GetLinkedBibRecordByVELTARIXNum( sTempVELTARIXNum );
					if ( catRecord == null )
					{
						// GetItem gets nR+1 for both the offset and the status number and the
						// numbers' length as the total. Example: nR 0 fetches offset 1.
						GetItem( (HitList)hitList, nR +1, nR+1, hitList.VELTARIXNums.Length, false, false, out catRecord);
					}
					if ( catRecord != null )
					{
						oRecord = m_parentForm.m_RecordManager.GetActiveSchemaRecord(catRecord);
						if ( oRecord != null )
							aMergeRecords.SetValue( oRecord, nR );
					}
				}
				// The loop condition re-checks the array, so it stops after the first null slot
				// clears it. Example: 3 numbers with the second fetch failing leave slot 1 null
				// and the output null.
				for ( int nR = 0; aMergeRecords != null && nR < aMergeRecords.GetLength(0); nR++ )
				{
					if ( aMergeRecords[nR] == null )
						aMergeRecords = null;
				}
			}
		}

		/// <summary>
		/// Search user info. based on criteria
		/// </summary>
		public long SearchUserInformation(string sQuery, string sIndex, 
			string sSortOrder, out ConnexionUISchema.UserInfo[] userInfoList)
		{
			long lReturn = 0;
			userInfoList = null;
			StringCollection scErrList = null;

			// Returns lReturn from the host; no message is shown for any status.
			HostUI.SearchUserInfo(m_parentForm.m_UserInfo.SessionID,
				sQuery, sIndex, sSortOrder, out lReturn, out userInfoList, out scErrList);

			return lReturn;
		}
		public long SearchActiveLockInfo(ConnexionUISchema.databaseId dbID,
				string sQuery, 	ConnexionUISchema.alIndex eIndex,
				out ConnexionUISchema.LocksInfo[] activeLocksInfoList)
		{
			long lReturn = 0;
			activeLocksInfoList = null;
			StringCollection scErrList = null;

			ConnexionUISchema.statusCode result =
				HostUI.SearchActiveLockInfo(m_parentForm.m_UserInfo.SessionID,
					dbID, sQuery, eIndex, out lReturn, out activeLocksInfoList, out scErrList);
			// Errors are shown only when the host sent a list.
			if ( result != ConnexionUISchema.statusCode.SUCCESS )
			{
				if ( scErrList != null )
					DisplayErrorMessage( scErrList );
			}

			return lReturn;
		}
		public bool VELTARIXUnlockRecords(ConnexionUISchema.databaseId nDatabaseId,
				string[] activeLocksList, string[] userList, ConnexionUISchema.alIndex eIndex)
		{
			bool bReturn = true;
			StringCollection scErrList = new StringCollection();

			ConnexionUISchema.statusCode result =
				HostUI.VELTARIXUnlockRecords( m_parentForm.m_UserInfo.SessionID, nDatabaseId,
					activeLocksList, userList, eIndex, out scErrList );
			// Errors are shown and false returned only when the host sent a list; a failure
			// without one still returns true.
			if ( result != ConnexionUISchema.statusCode.SUCCESS && scErrList != null )
			{
				DisplayErrorMessage( scErrList );
				bReturn = false;
			}

			return bReturn;
		}

		// Insert the editor After data into the record editor in response
		// to AF command
		public bool InsertCitedRecordData(bool bDisplayMessages)
		{
			bool bReturn = false;
			CatRecord record = null;
			string sEditorAfterData = null;
			string sCatL = null;
			string sSC = null;
			string sSF = null;
			string sSFVal = null;
			string sAF = null;
			StringCollection scErrList = null;

			// User info is required here because the session ID is read from it.
			if ( !this.LoggedOn || m_parentForm == null 
				|| m_parentForm.m_RecordManager == null
				|| m_parentForm.m_UserInfo == null )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				record = m_parentForm.m_RecordManager.GetActiveRecord();
				if ( record != null )
				{
					// The active field's data is split by fixed positions: one character, three,
					// two, then the rest. Example: xabcdeValue gives x, abc, de and Value; 5 or
					// fewer characters leave the parts null and exactly 6 gives an empty value, so
					// nothing is sent.
					sEditorAfterData = record.GetEditorActiveFieldData();
					sCatL = record.GetCatL();

					if ( sEditorAfterData.Length > 5 )
					{
						sAF = sEditorAfterData.Substring(0,1);
						sSC = sEditorAfterData.Substring(1,3);
						sSF = sEditorAfterData.Substring(4,2);
						sSFVal = sEditorAfterData.Substring(6);
					}
					if ( sSC != null && sSF != null && sSFVal != null
						 && sSC != "" && sSF != "" && sSFVal != "" )
					{
						// sSC and sSF go by ref and may come back changed; the GetCatL value is
						// sent with them.
						ConnexionUISchema.statusCode result =
							HostUI.GetCitedRecordData(m_parentForm.m_UserInfo.SessionID,
							ref sSC, ref sSF, sSFVal, sCatL, out sEditorAfterData,
							out scErrList);
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						if ( result == ConnexionUISchema.statusCode.SUCCESS )
						{
							if ( sEditorAfterData != null && sEditorAfterData != "" )
							{
								// A reply longer than 3 that starts with the subfield delimiter
								// and a has its first three characters dropped.
								if ( sEditorAfterData.Length > 3 &&
									sEditorAfterData[0] == ALAChars.SubfieldDelimiter &&
									sEditorAfterData[1] == 'a' )
									sEditorAfterData = sEditorAfterData.Substring(3);
								// The field is rebuilt from sAF, sSC and sSF, as possibly changed
								// by the host, followed by the reply.
								record.SetEditorActiveFieldData( sAF + sSC + sSF + sEditorAfterData );
								bReturn = true;
							}
						}
						else
						{
							if ( bDisplayMessages )
							{
								if ( scErrList != null && scErrList.Count > 0 )
									DisplayErrorMessage( scErrList );
							}
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

		// Add the record displayed in the record editor to the ZENDATRA
		public bool AddToZENDATRA(ref CatRecord catRecord, bool bDisplayMessages, 
			out string sMessage, out StringCollection scValidationErrList)
		{
			bool bReturn = false;
			HostRecordData data = new HostRecordData();
			StringCollection scErrList = null;
			sMessage = "";
			scValidationErrList = null;

			// Only bib workforms are accepted; catRecord must not be null.
			if ( m_parentForm == null || !this.LoggedOn
				|| (!catRecord.IsBibRecord()) || (!catRecord.IsWorkform()) )
				return false;

			try
			{
				m_parentForm.DisableAllMenuItems();

				if ( m_parentForm.m_RecordManager != null )
				{
					m_parentForm.m_RecordManager.GetSchemaRecord( catRecord, ref data );
						
					if ( data != null && data.record != null )
					{
						bool bMultiRecSelection = false;
						// Uses the zendatra validation level for add and replace.
						data.ValLevel = m_parentForm.m_Options.ZENDATRAValLevelAddRep;
						ConnexionUISchema.statusCode result =
							HostUI.AddToZENDATRA(m_parentForm.m_UserInfo.SessionID, 
							Db.GetHostDbType(catRecord.DatabaseID), data,
							out bMultiRecSelection, out scValidationErrList, out scErrList );
						// Reset Inactivity timer
						AppDesktop.m_nInactivityTimerTicks = 0;

						switch ( result )
						{
							case ConnexionUISchema.statusCode.SUCCESS:
								// A zendatra record not saved locally becomes an online zendatra
								// record before any returned record replaces it.
								if ( catRecord.IsZENDATRARecord() && !catRecord.IsSavedLocally() )
									catRecord.DatabaseID = Db.Type.onlineBibZENDATRA;
								if ( data.record != null )
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
								catRecord.AddToZENDATRAStatus = Utility.ActionsStatus.eComplete;
								catRecord.EditSessionId = data.sEditSessionID;
								catRecord.CheckSum = data.sCheckSum;
								catRecord.Locked = data.bLocked;
								catRecord.FinalActionPerformed = true;
								bReturn = true;
								// Display MultiRecSelection error if there is one
								if ( bDisplayMessages && bMultiRecSelection )
									DisplayErrorMessage( scErrList );
								break;
							// A system error also marks the add failed.
							case ConnexionUISchema.statusCode.SYSTEMERROR:
								sMessage = ProcessWebErrors(bDisplayMessages);
								if ( catRecord != null )
								{
									catRecord.FinalActionPerformed = false;
									catRecord.AddToZENDATRAStatus = Utility.ActionsStatus.eFailed ;
								}
								break;
							default:
								// Failure statuses are set only when the host returned a record.
								if ( data.record != null )
								{
									catRecord = m_parentForm.m_RecordManager.ReplaceActiveRecord( data, catRecord, (int)catRecord.DatabaseID );
									catRecord.EditSessionId = data.sEditSessionID;
									catRecord.Locked = data.bLocked;
									catRecord.CheckSum = data.sCheckSum;
									catRecord.Modified = data.bModified;
									catRecord.FinalActionPerformed = false;

									catRecord.AddToZENDATRAStatus = Utility.ActionsStatus.eFailed ;
									catRecord.ValidateStatus = Utility.ActionsStatus.eBlank ;
								}

								if ( data.sEditSessionID != null )
									catRecord.EditSessionId = data.sEditSessionID;
								if ( bDisplayMessages )
								{
									if ( scErrList != null && scErrList.Count > 0 )
									{
										DisplayErrorMessage( scErrList );
									}
								}
								else
								{
									sMessage = GroupErrorMessages( scErrList );
								}
								break;
						}
					}
				}
			}
			finally
			{
				m_parentForm.EnableMenuItems();
			}

			return bReturn;
		}

        // Issue a ZGMR command
        public long GetAllGlimirClusterRecs(bool bDisplayMessages)
        {
            // The returned value is 0 on every path; results are shown through Search.
            if (!this.LoggedOn || m_parentForm == null
                || m_parentForm.m_RecordManager == null) return 0;

            int nReturn = 0;
            try
            {
                m_parentForm.DisableAllMenuItems();
                m_parentForm.Cursor = Cursors.WaitCursor;

                string sManIdLocal = null;
                // If record in editor use it's ID
                CatRecord catRecord = m_parentForm.m_RecordManager.GetActiveRecord();
                if (catRecord == null && m_parentForm.m_ListManager != null)
                {   // if not, make sure one item is selected on frame list and use it's ID
                    int[] ranSelectedItems = null;
                    HitList list = null;
                    // With no record in the editor, a single selected list item is fetched
                    // instead; more or fewer selections leave no record.
                    m_parentForm.m_ListManager.GetListSelectedIndexs(out ranSelectedItems, out list);
                    if (list != null && ranSelectedItems != null && ranSelectedItems.Length == 1)
                    {   // Single selection
                        int nCurrentRecordNumber = 0, nStatusDisplayRecNumber = 0;
                        m_parentForm.m_ListManager.GetListItemInfo(ranSelectedItems[0],
                                              out nCurrentRecordNumber, out nStatusDisplayRecNumber);
                        bool bNeedsUnlock = false;
                        if (list.IsOnlineList())
                        {
                            // Online lists fetch the item without opening it; local lists read it
                            // from the local database, and a positive result makes it be unlocked
                            // once read.
                            m_parentForm.m_HostSession.GetItem(list, ranSelectedItems[0],
                                      nCurrentRecordNumber, nStatusDisplayRecNumber, false, false, out catRecord);
                        }
                        else
                        {
                            if (m_parentForm.m_LocalDbUI.GetItem(list, ranSelectedItems[0],
                                    false, out catRecord) > 0)
                                bNeedsUnlock = true;
                        }
                        if (catRecord != null)
                        {
                            if (bNeedsUnlock) m_parentForm.m_LocalDbUI.UnlockRecord(catRecord);
                        }
                    }
                }
                // Only a bib record that is neither a workform nor constant data supplies a
                // manifestation id.
                if (catRecord != null && catRecord.IsBibRecord()
                    && !catRecord.IsWorkform() && !catRecord.IsConstantDataRecord())
                {
                    sManIdLocal = ((BibRecord)catRecord).GlimirManifestationId;
                }

                // If there is a selected record and it's a glimir or linked to a WC one,
                //  fetch it's ID and issue ZGMR query
                if (sManIdLocal != null && sManIdLocal.Length > 0)
                {
                    // A command query made of gm: plus the id is built for oluc and run through
                    // the full Search overload with open, messages and wait cursor on, no lock and
                    // the GLIMIR flag false.
                    DataLib.HostQuery hostQuery = new DataLib.HostQuery();
                    string sCommand = "gm:" + sManIdLocal;
                    hostQuery.InitializeCommand(sCommand, Db.Type.onlineBibOluc);

                    CatRecord newCatRecord = null;
                    HitList hitList = null;
                    StringCollection scErrList = null;
                    bool bIsMulti = false;

                    Search(ConnexionUISchema.databaseId.oluc, hostQuery,
                       true, true, true, false, out newCatRecord, ref hitList,
                       ref scErrList, bIsMulti);
                }
                else if (bDisplayMessages)
                {
                    string sMsg = AppDesktop.m_MessageResourceMgr.GetString("GlimirNoManifestationID", AppDesktop.m_ci);
                    MessageBox.Show((IWin32Window)m_parentForm, sMsg, m_parentForm.AppName, MessageBoxButtons.OK);
                }
            }
            catch (Exception exErr)
            {
                // Exceptions here are caught and shown instead of passing to the caller.
                UtilityLib.Utility.DisplayExceptionMsg(exErr, (Form)m_parentForm,
                    m_parentForm.AppName, null);
            }
            finally
            {
                // Cursor and menus are restored on every path, including after an exception.
                m_parentForm.Cursor = Cursors.Default;
                m_parentForm.EnableMenuItems();
            }

            return nReturn;
        }

    }
}
