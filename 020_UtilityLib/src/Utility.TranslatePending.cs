// TEMPORARY (020 helper): stands in for Utility.Translate.cs while Translate.cs waits for 003_ORGveltarix to build,
// so that other parts can compile against these members. Removed as soon as Translate.cs is in the build.
namespace UtilityLib
{
	public partial class Utility
	{
		public static string GetScripts(string sText, bool bBreakOnDiacritic) { throw new System.NotSupportedException("Translate waits for 003_ORGveltarix"); }
		public static int[] ValidateUnicodeString(string sText) { throw new System.NotSupportedException("Translate waits for 003_ORGveltarix"); }
		public static string GetTranslationErrorMsg() { throw new System.NotSupportedException("Translate waits for 003_ORGveltarix"); }
		public static void ResetTransLationError() { }
		public static void TranslatorDispose() { }
	}
}
