using System;
using System.Collections;
using System.Collections.Specialized;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Session data of the signed-on user, filled from the logon response by HostSession.Logon
	/// and reset to the offline options at Logoff. SaveSettings keeps the session values in the
	/// profile (section "UserInfo"), and the constructor reads them back, so the last session's
	/// institution data and times are shown while offline.
	/// </summary>
	internal class UserInfo
	{
		private const string m_sSection = "UserInfo";
		private AppDesktop m_App = null;

		public bool LoggedOn;
		public string SessionID = "";
		public string Authorization = "";
		public string Password = "";
		public string AuthoLevel = "";
		public string LongAuthoLevel = "";
		public string LocalHoldingsLevel = "";
		public string LongLocalHoldingsLevel = "";
		public Hashtable AuthoLevels = null;
		public string InstCode = "";
		public int InstNum = -1;
		public string HoldLibCode = "";
		public string NUCSymbol = "";
		public string DefClassScheme = "";
		public string MOD = "";
		public string LogonGreeting = "";
		public StringCollection NewsCategoryList = null;
		public int InactivityTimeout = -1;
		public DateTime VELTARIXLogonTime;
		public DateTime VELTARIXLogoffTime;
		public DateTime LocalLogonTime;
		public DateTime LocalLogoffTime;
		public TimeSpan SessionDuration = TimeSpan.Zero;
		public string DefaultBibConstantDataName = "";
		public string DefaultAuthConstantDataName = "";
		public Utility.ApplyConstantDataFields ApplyBibConstantDataRule = Utility.ApplyConstantDataFields.All;
		public Utility.ApplyConstantDataFields ApplyAuthConstantDataRule = Utility.ApplyConstantDataFields.All;
		public string DefaultLocalBibConstantDataName = "";
		public string DefaultLocalAuthConstantDataName = "";
		public Utility.ApplyConstantDataFields ApplyLocalBibConstantDataRule = Utility.ApplyConstantDataFields.All;
		public Utility.ApplyConstantDataFields ApplyLocalAuthConstantDataRule = Utility.ApplyConstantDataFields.All;
		public int BibExportsReported;
		public int AuthExportsReported;
		public int ZENDATRAExportsReported;
		public bool HasDigitalArchiveAccess;
		public int MaxCCPUploadSize = -1;
		public int MaxCCPFileUploadSize = -1;
		public bool IsMCSCatInst;
		public bool IsSCIPIOProfiled;
		public bool IsZENDATRAProfiled;
		public bool IsAllowedToExport = true;

		public UserInfo(AppDesktop app)
		{
			m_App = app;
			// Offline values first; a stored earlier session replaces them below.
			if (m_App != null && m_App.m_Options != null)
			{
				InstCode = m_App.m_Options.OfflineInstitutionSymbol;
				HoldLibCode = m_App.m_Options.OfflineHoldingLibraryCode;
				NUCSymbol = m_App.m_Options.OfflineNUCSymbol;
				DefClassScheme = m_App.m_Options.OfflineClassificationScheme;
			}
			LoadSettings();
		}

		private ProfileSettings Settings
		{
			get { return AppDesktop.m_ProfileSettings; }
		}

		private void LoadSettings()
		{
			ProfileSettings ps = Settings;
			if (ps == null)
				return;
			string s = null;
			if ((s = ps.GetSetting(m_sSection, "InstCode")) != null) InstCode = s;
			ps.GetSetting(m_sSection, "InstNum", ref InstNum);
			if ((s = ps.GetSetting(m_sSection, "HoldLibCode")) != null) HoldLibCode = s;
			if ((s = ps.GetSetting(m_sSection, "NUCSymbol")) != null) NUCSymbol = s;
			if ((s = ps.GetSetting(m_sSection, "DefClassScheme")) != null) DefClassScheme = s;
			if ((s = ps.GetSetting(m_sSection, "AuthoLevel")) != null) AuthoLevel = s;
			if ((s = ps.GetSetting(m_sSection, "LongAuthoLevel")) != null) LongAuthoLevel = s;
			if ((s = ps.GetSetting(m_sSection, "LocalHoldingsLevel")) != null) LocalHoldingsLevel = s;
			if ((s = ps.GetSetting(m_sSection, "LongLocalHoldingsLevel")) != null) LongLocalHoldingsLevel = s;
			if ((s = ps.GetSetting(m_sSection, "DefaultBibConstantDataName")) != null) DefaultBibConstantDataName = s;
			if ((s = ps.GetSetting(m_sSection, "DefaultAuthConstantDataName")) != null) DefaultAuthConstantDataName = s;
			int n = (int)ApplyBibConstantDataRule;
			if (ps.GetSetting(m_sSection, "ApplyBibConstantDataRule", ref n)) ApplyBibConstantDataRule = (Utility.ApplyConstantDataFields)n;
			n = (int)ApplyAuthConstantDataRule;
			if (ps.GetSetting(m_sSection, "ApplyAuthConstantDataRule", ref n)) ApplyAuthConstantDataRule = (Utility.ApplyConstantDataFields)n;
			long ticks = 0;
			if (long.TryParse(ps.GetSetting(m_sSection, "VELTARIXLogonTime"), out ticks)) VELTARIXLogonTime = new DateTime(ticks);
			if (long.TryParse(ps.GetSetting(m_sSection, "VELTARIXLogoffTime"), out ticks)) VELTARIXLogoffTime = new DateTime(ticks);
			if (long.TryParse(ps.GetSetting(m_sSection, "LocalLogonTime"), out ticks)) LocalLogonTime = new DateTime(ticks);
			if (long.TryParse(ps.GetSetting(m_sSection, "LocalLogoffTime"), out ticks)) LocalLogoffTime = new DateTime(ticks);
			if (long.TryParse(ps.GetSetting(m_sSection, "SessionDuration"), out ticks)) SessionDuration = new TimeSpan(ticks);
		}

		/// <summary>
		/// Stores the session values in the profile and writes it. The password is not stored.
		/// </summary>
		public void SaveSettings()
		{
			ProfileSettings ps = Settings;
			if (ps == null)
				return;
			ps.StoreSettingNoWrite(m_sSection, "InstCode", InstCode ?? "");
			ps.StoreSettingNoWrite(m_sSection, "InstNum", InstNum);
			ps.StoreSettingNoWrite(m_sSection, "HoldLibCode", HoldLibCode ?? "");
			ps.StoreSettingNoWrite(m_sSection, "NUCSymbol", NUCSymbol ?? "");
			ps.StoreSettingNoWrite(m_sSection, "DefClassScheme", DefClassScheme ?? "");
			ps.StoreSettingNoWrite(m_sSection, "AuthoLevel", AuthoLevel ?? "");
			ps.StoreSettingNoWrite(m_sSection, "LongAuthoLevel", LongAuthoLevel ?? "");
			ps.StoreSettingNoWrite(m_sSection, "LocalHoldingsLevel", LocalHoldingsLevel ?? "");
			ps.StoreSettingNoWrite(m_sSection, "LongLocalHoldingsLevel", LongLocalHoldingsLevel ?? "");
			ps.StoreSettingNoWrite(m_sSection, "DefaultBibConstantDataName", DefaultBibConstantDataName ?? "");
			ps.StoreSettingNoWrite(m_sSection, "DefaultAuthConstantDataName", DefaultAuthConstantDataName ?? "");
			ps.StoreSettingNoWrite(m_sSection, "ApplyBibConstantDataRule", (int)ApplyBibConstantDataRule);
			ps.StoreSettingNoWrite(m_sSection, "ApplyAuthConstantDataRule", (int)ApplyAuthConstantDataRule);
			ps.StoreSettingNoWrite(m_sSection, "VELTARIXLogonTime", VELTARIXLogonTime.Ticks.ToString());
			ps.StoreSettingNoWrite(m_sSection, "VELTARIXLogoffTime", VELTARIXLogoffTime.Ticks.ToString());
			ps.StoreSettingNoWrite(m_sSection, "LocalLogonTime", LocalLogonTime.Ticks.ToString());
			ps.StoreSettingNoWrite(m_sSection, "LocalLogoffTime", LocalLogoffTime.Ticks.ToString());
			ps.StoreSettingNoWrite(m_sSection, "SessionDuration", SessionDuration.Ticks.ToString());
			ps.Serialize();
		}
	}
}
