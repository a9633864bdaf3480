using System;
using System.Collections.Specialized;

namespace UtilityLib
{
	/// <summary>
	/// Summary description for MyStringCollection.
	/// </summary>
	public class MyStringCollection : System.Collections.Specialized.StringCollection
	{
		public MyStringCollection()
		{
		}

		/// <summary>
		/// Compares with ToLower, which is culture-sensitive; a null argument throws, and the
		/// search stops at the first match.
		/// </summary>
		public bool ContainsNoCase(string sLookFor)
		{
			bool bRet = false;
			string sCurr = "";
			for (int i = 0; i < Count && bRet == false; i ++)
			{
				sCurr = this[i];
				if (sLookFor.ToLower() == sCurr.ToLower())
				{
					bRet = true;
				}
			}
			return (bRet);
		}

		/// <summary>
		/// Returns the first case-insensitive match, or -1 when there is none or the list is empty.
		/// </summary>
		public int IndexOfNoCase(string sLookFor)
		{
			int nRet = -1;
			string sCurr = "";
			for (int i = 0; i < Count && nRet == -1; i ++)
			{
				sCurr = this[i];
				if (sLookFor.ToLower() == sCurr.ToLower())
				{
					nRet = i;
				}
			}
			return (nRet);
		}


		/// <summary>
		/// Removes only the first match; further duplicates differing by case stay.
		/// </summary>
		public void RemoveNoCase(string sRemove)
		{
			int nAt = IndexOfNoCase(sRemove);
			if (nAt > -1)
			{
				RemoveAt(nAt);
			}
		}
	}
}
