namespace UtilityLib
{
	/// <summary>
	/// Tag checks for the field-help links: which tags have a help page, and which tag
	/// ranges share one page.
	/// </summary>
	public class TagFieldHelp
	{
		public TagFieldHelp()
		{
		}

		private static bool IsTag(string sTag)
		{
			return (sTag != null && sTag.Length == 3 && Utility.IsNumeric(sTag));
		}

		/// <summary>
		/// A bibliographic variable field tag (001-999).
		/// </summary>
		public bool IsValidBibTag(string sTag)
		{
			return IsTag(sTag) && sTag != "000";
		}

		/// <summary>
		/// An authority tag (001-899; 9xx are local).
		/// </summary>
		public bool IsValidAuthTag(string sTag)
		{
			return IsTag(sTag) && sTag != "000" && sTag[0] != '9';
		}

		/// <summary>
		/// Holdings data tags 841-878 (other than 850, 852 and 856) share the "84x" page.
		/// </summary>
		public void Get8xx(ref string sTag)
		{
			if (IsTag(sTag))
			{
				int nTag = System.Convert.ToInt32(sTag);
				if (nTag >= 841 && nTag <= 878 && nTag != 850 && nTag != 852 && nTag != 856)
				{
					sTag = "84x";
				}
			}
		}

		/// <summary>
		/// Local 9xx tags share the "9xx" page.
		/// </summary>
		public void Get9xx(ref string sTag)
		{
			if (IsTag(sTag) && sTag[0] == '9')
			{
				sTag = "9xx";
			}
		}
	}
}
