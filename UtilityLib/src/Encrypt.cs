/*
 * Scrambles strings reversibly by reversing them, rotating letters by 13 and digits by 5, and then
 * adding a marker prefix, +-+ by default. Because of the prefix, encrypting an already marked
 * string returns it unchanged, and so does decrypting an unmarked one.
 */
namespace UtilityLib
{
  using System;

	/// <summary>
	/// encryption for client.  Just putting cloak on things which really dont have security.
	/// </summary>
	public class Encrypt
	{
		/// <summary>
		/// The first 13 letters of each case are repeated at the end, so coding[ix+13] stays in
		/// range. IndexOf returns the first occurrence, so A (index 0) becomes N and N (13) becomes
		/// A.
		/// </summary>
		private string coding    = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"+
			"ABCDEFGHIJKLMabcdefghijklmnopqrstuvwxyz"+
			"abcdefghijklm";

		/// <summary>
		/// Same scheme for digits with an offset of 10: 1 becomes 6 and 6 becomes 1.
		/// </summary>
		private string codnum    = "012345678956789" +
			"01234";

		private string defaulteyecatcher = "+-+";
		private int nDefEyeCatcherLen = 3;

		public Encrypt()
		{

		}

		public string EyeCatcher
		{
			get
			{
				return defaulteyecatcher;
			}
			set
			{
				defaulteyecatcher = value;
			}
		}

		private string reVerseStr(string which)
		{
			string sRetVal="";
			// reverse
			for (int n = which.Length-1; n>-1; n--)
			{
				sRetVal += (which[n]).ToString();
			}
			return sRetVal;
		}

		private string rot13PlusStr(string which)
		{

			string sRetVal="";
			for (int n = 0; n < which.Length; n++)
			{
				char ch = which[n];
				int  ix = coding.IndexOf(ch);
				if (ix > -1)
				{
					ch = coding[ix+13];
				}
				else
				{
					ix = codnum.IndexOf(ch);
					if (ix > -1)
					{
						ch = codnum[ix+10];
					}
				}
				sRetVal += ch.ToString();
			}
			return sRetVal;
		}

		public string enCryptStr(string which)
		{
			string sRetVal	  = which;
			string myIndexer  = defaulteyecatcher;

			if (sRetVal == "")
				return sRetVal;

			if (sRetVal == null)
				return sRetVal;

			// already encrypted ?
			if (sRetVal.Length > nDefEyeCatcherLen)
			{
				if (sRetVal.Substring(0, nDefEyeCatcherLen)
					== myIndexer)
					return sRetVal;
			}

			// Example: Ab1 reversed is 1bA, rotated is 6oN, and is returned as +-+6oN.
			sRetVal  = reVerseStr(sRetVal);
			sRetVal  = rot13PlusStr(sRetVal);
			sRetVal  = myIndexer + sRetVal;
			return sRetVal;
		}

		public string deCryptStr(string which)
		{
			string sRetVal    = which;
			string myIndexer  = defaulteyecatcher;

			if (sRetVal == "")
				return sRetVal;

			if (sRetVal == null)
				return sRetVal;
		
			// not encrypted ?
			// or to small for a known encryption
			if (sRetVal.Length < nDefEyeCatcherLen)
				return sRetVal;
			if (sRetVal.Substring(0,nDefEyeCatcherLen) != myIndexer)
				return sRetVal;

			// get past start index
			sRetVal  = sRetVal.Substring(nDefEyeCatcherLen,
				sRetVal.Length - nDefEyeCatcherLen);

			// Both steps undo themselves and commute, so the same order as enCryptStr restores the
			// text: +-+6oN gives Ab1.
			sRetVal  = reVerseStr(sRetVal);
			sRetVal  = rot13PlusStr(sRetVal);
			return sRetVal;
		}
	}
}
