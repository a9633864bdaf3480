using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DataLib;
using OptionsLib;

namespace Connex
{
	/// <summary>
	/// Helpers shared by the search dialogs: the retained-query lists of their combo boxes (kept in
	/// the dialog settings, most recent first, the way BrowseAFDlg keeps its own), the operator,
	/// format and language drop lists as [internal value, display label] tables, and the WorldCat
	/// quick-search query of the main window's toolbar.
	/// </summary>
	internal class SearchCommon
	{
		/// <summary>
		/// [MARC language code, label] rows of the long language list.
		/// </summary>
		public static string[,] LanguageLabelsLong = new string[,] {
			{"ara", "Arabic"}, {"arm", "Armenian"}, {"bul", "Bulgarian"}, {"cat", "Catalan"}, {"chi", "Chinese"},
			{"hrv", "Croatian"}, {"cze", "Czech"}, {"dan", "Danish"}, {"dut", "Dutch"}, {"eng", "English"},
			{"est", "Estonian"}, {"fin", "Finnish"}, {"fre", "French"}, {"geo", "Georgian"}, {"ger", "German"},
			{"gre", "Greek, Modern"}, {"heb", "Hebrew"}, {"hin", "Hindi"}, {"hun", "Hungarian"}, {"ice", "Icelandic"},
			{"ind", "Indonesian"}, {"gle", "Irish"}, {"ita", "Italian"}, {"jpn", "Japanese"}, {"kor", "Korean"},
			{"lat", "Latin"}, {"lav", "Latvian"}, {"lit", "Lithuanian"}, {"nor", "Norwegian"}, {"per", "Persian"},
			{"pol", "Polish"}, {"por", "Portuguese"}, {"rum", "Romanian"}, {"rus", "Russian"}, {"srp", "Serbian"},
			{"slo", "Slovak"}, {"slv", "Slovenian"}, {"spa", "Spanish"}, {"swe", "Swedish"}, {"tha", "Thai"},
			{"tur", "Turkish"}, {"ukr", "Ukrainian"}, {"urd", "Urdu"}, {"vie", "Vietnamese"}, {"wel", "Welsh"},
			{"yid", "Yiddish"}
		};

		/// <summary>
		/// Codes of the short language list (the most searched languages).
		/// </summary>
		private static string[] m_asShortLanguages = new string[] {
			"chi", "eng", "fre", "ger", "ita", "jpn", "lat", "por", "rus", "spa" };

		private const string m_sQueryKey = "SavedQuery";

		#region Retained queries
		public static void LoadListOfQueries(DialogSettings settings, ComboBox control, string sListName, int nMaxQueries)
		{
			if (settings == null || control == null)
				return;
			control.Items.Clear();
			for (int i = 0; i < nMaxQueries; i++)
			{
				string sData = "";
				if (settings.GetSetting(sListName, m_sQueryKey + i.ToString(), ref sData) && sData != null && sData != "")
					control.Items.Add(sData);
			}
		}

		public static void SerializeListOfQueries(DialogSettings settings, ComboBox control, string sListName, int nMaxQueries)
		{
			if (settings == null || control == null)
				return;
			for (int i = 0; i < nMaxQueries; i++)
			{
				if (i < control.Items.Count)
					settings.SaveSetting(sListName, m_sQueryKey + i.ToString(), control.Items[i].ToString());
				else
					settings.DeleteSetting(sListName, m_sQueryKey + i.ToString());
			}
		}

		/// <summary>
		/// Puts the query at the top of the list (moving it there if it is already listed) and drops
		/// entries past nMaxQueries. An empty query leaves the list as it is.
		/// </summary>
		public static void AddQueryToRetainList(ComboBox control, string sQuery, int nMaxQueries)
		{
			if (control == null || sQuery == null || sQuery.Trim() == "")
				return;
			int nIndex = control.Items.IndexOf(sQuery);
			if (nIndex == 0)
				return;
			if (nIndex > 0)
				control.Items.RemoveAt(nIndex);
			control.Items.Insert(0, sQuery);
			while (control.Items.Count > nMaxQueries)
				control.Items.RemoveAt(control.Items.Count - 1);
			control.SelectedIndex = 0;
		}
		#endregion

		#region Drop list tables
		/// <summary>
		/// Fills the drop list with the localized operators and the table with
		/// [operator enum name, label] rows; the first operator is selected.
		/// </summary>
		public static void LoadOperatorValues(ResourceManager resourceMgr, CultureInfo ci, ref string[,] labels, ComboBox control)
		{
			string[] asNames = Enum.GetNames(typeof(ConnexionUISchema.@operator));
			labels = new string[asNames.Length, 2];
			control.Items.Clear();
			for (int i = 0; i < asNames.Length; i++)
			{
				labels[i, 0] = asNames[i];
				labels[i, 1] = GetLabel(resourceMgr, ci, asNames[i]);
				control.Items.Add(labels[i, 1]);
			}
			if (control.Items.Count > 0)
				control.SelectedIndex = 0;
		}

		/// <summary>
		/// Fills the format drop list with [Any] and the WorldCat search formats; the table holds
		/// [format code, label] rows.
		/// </summary>
		public static void LoadFormatValues(ResourceManager resourceMgr, CultureInfo ci, ref string[,] labels, ComboBox control)
		{
			string[] asNames = Enum.GetNames(typeof(ConnexionUISchema.wcSearchFormat));
			labels = new string[asNames.Length, 2];
			control.Items.Clear();
			control.Items.Add(GetLabel(resourceMgr, ci, "[Any]"));
			for (int i = 0; i < asNames.Length; i++)
			{
				labels[i, 0] = asNames[i];
				labels[i, 1] = GetLabel(resourceMgr, ci, asNames[i]);
				control.Items.Add(labels[i, 1]);
			}
			control.SelectedIndex = 0;
		}

		public static void LoadLongLanguagesList(ResourceManager resourceMgr, CultureInfo ci, ComboBox control)
		{
			control.Items.Clear();
			control.Items.Add(GetLabel(resourceMgr, ci, "[Any]"));
			for (int i = 0; i < LanguageLabelsLong.GetLength(0); i++)
				control.Items.Add(LanguageLabelsLong[i, 1]);
			control.SelectedIndex = 0;
		}

		public static void LoadShortLanguagesList(ResourceManager resourceMgr, CultureInfo ci, ComboBox control)
		{
			control.Items.Clear();
			control.Items.Add(GetLabel(resourceMgr, ci, "[Any]"));
			for (int i = 0; i < LanguageLabelsLong.GetLength(0); i++)
			{
				if (Array.IndexOf(m_asShortLanguages, LanguageLabelsLong[i, 0]) >= 0)
					control.Items.Add(LanguageLabelsLong[i, 1]);
			}
			control.SelectedIndex = 0;
		}

		/// <summary>
		/// The internal value of a displayed operator; "" when the label is not in the table.
		/// </summary>
		public static string GetOperatorLabel(string[,] labels, string sDisplayed)
		{
			return GetSearchLabel(sDisplayed, labels);
		}

		/// <summary>
		/// The internal value ([n,0]) of the first row whose label ([n,1]) is the displayed text;
		/// "" when none is.
		/// </summary>
		public static string GetSearchLabel(string sDisplayed, string[,] labels)
		{
			if (labels == null)
				return "";
			for (int i = 0; i < labels.GetLength(0); i++)
			{
				if (labels[i, 1] == sDisplayed)
					return labels[i, 0];
			}
			return "";
		}

		private static string GetLabel(ResourceManager resourceMgr, CultureInfo ci, string sKey)
		{
			string s = null;
			try
			{
				if (resourceMgr != null)
					s = resourceMgr.GetString(sKey, ci);
			}
			catch (MissingManifestResourceException)
			{
			}
			return (s == null || s == "") ? sKey : s;
		}
		#endregion

		/// <summary>
		/// Builds the query of the WorldCat quick-search box. "sca"/"scan index:term" (an optional
		/// leading '[' is dropped) asks for a browse: bBrowse is set, sBrowseIndex gets the two
		/// index letters before the colon, and sQuery the term. Anything else is a command-line
		/// search of WorldCat.
		/// </summary>
		public static HostQuery BuildWCQuery(AppDesktop app, ref string sQuery, ref bool bBrowse, ref string sBrowseIndex)
		{
			string sText = (sQuery ?? "").Trim();
			if (sText.StartsWith("["))
				sText = sText.Substring(1).Trim();

			string sLower = sText.ToLower();
			int nColon = sText.IndexOf(':');
			if ((sLower.StartsWith("scan ") || sLower.StartsWith("sca ")) && nColon >= 2)
			{
				bBrowse = true;
				sBrowseIndex = sLower.Substring(nColon - 2, 2);
				sQuery = sText.Substring(nColon + 1).Trim();
				return null;
			}

			bBrowse = false;
			sQuery = sText;
			HostQuery hq = new HostQuery();
			hq.InitializeCommand(sText, Db.Type.onlineBibOluc);
			return hq;
		}
	}
}
