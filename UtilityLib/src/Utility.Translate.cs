namespace UtilityLib
{
	/// <summary>
	/// The members of Utility that go through the MARC-8/Unicode translator. One translator is
	/// shared; its tables are read from ApplicationPathName when first needed.
	/// </summary>
	public partial class Utility
	{
		private static Translate m_Translator = null;

		private static Translate Translator
		{
			get
			{
				if (m_Translator == null)
				{
					m_Translator = new Translate(ApplicationPathName);
				}
				return m_Translator;
			}
		}

		/// <summary>
		/// The MARC-8 script code of the text ("(B" for basic Latin).
		/// </summary>
		public static string GetScripts(string sText, bool bBreakOnDiacritic)
		{
			return Translator.GetScript(sText, bBreakOnDiacritic);
		}

		/// <summary>
		/// True when any of the space-separated script codes is written right to left.
		/// </summary>
		public static bool DisplayRightToLeft(string sScriptCodes)
		{
			bool bRTL = false;
			if (sScriptCodes != null)
			{
				foreach (string sCode in sScriptCodes.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
				{
					if (Translator.isRTLScriptCode(sCode))
					{
						bRTL = true;
					}
				}
			}
			return bRTL;
		}

		/// <summary>
		/// Positions of the characters that have no MARC-8 equivalent.
		/// </summary>
		public static int[] ValidateUnicodeString(string sText)
		{
			return Translator.ValidateUnicodeString(sText);
		}

		public static string GetTranslationErrorMsg()
		{
			return Translator.GetTranslationErrorMsg();
		}

		public static void ResetTransLationError()
		{
			Translator.ResetError();
		}

		/// <summary>
		/// Frees the loaded tables; the next conversion loads them again.
		/// </summary>
		public static void TranslatorDispose()
		{
			if (m_Translator != null)
			{
				m_Translator.Dispose();
			}
		}
	}
}
