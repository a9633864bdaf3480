using System;
using KeymapsLib;

namespace Connex
{
	/// <summary>
	/// One user tool (Tools > User Tools 1-10): what it does (a character, a menu item, a macro or
	/// a text string) and its definition. The profile stores it as the string GetListAllString
	/// writes, "&lt;type&gt;:&lt;definition&gt;", and GetUserToolDefinitionFromString reads it
	/// back; the tooltip is stored under its own key.
	/// </summary>
	internal class UserToolDefinition
	{
		private const char m_cSeparator = ':';

		public Keymaps.Type Type = Keymaps.Type.eNone;
		public string Definition = null;
		public string ToolTip = null;
		public string InternalMenuName = null;

		public UserToolDefinition()
		{
		}

		/// <summary>
		/// nToolNumber is the 1-based tool number; it names the tool's menu item.
		/// </summary>
		public UserToolDefinition(Keymaps.Type type, string sDefinition, string sToolTip, int nToolNumber)
		{
			Type = type;
			Definition = sDefinition;
			ToolTip = sToolTip;
			InternalMenuName = "ToolsUserTools" + nToolNumber.ToString() + "Menu";
		}

		public string GetListAllString()
		{
			return Type.ToString() + m_cSeparator + (Definition ?? "");
		}

		/// <summary>
		/// The type runs up to the first separator; the definition is the rest, separators and
		/// all. A string with no known type gives a tool of type eNone.
		/// </summary>
		public static UserToolDefinition GetUserToolDefinitionFromString(string s)
		{
			UserToolDefinition utd = new UserToolDefinition();
			int nSep = s.IndexOf(m_cSeparator);
			if (nSep < 0)
			{
				utd.Definition = s;
				return utd;
			}
			Keymaps.Type type;
			if (Enum.TryParse<Keymaps.Type>(s.Substring(0, nSep), out type))
				utd.Type = type;
			utd.Definition = s.Substring(nSep + 1);
			return utd;
		}
	}
}
