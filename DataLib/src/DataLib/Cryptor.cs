/*
 * Exposes static Encrypt and Decrypt calls over one shared Encrypt instance made in the static
 * constructor. Null or empty input, or a missing instance, returns null without calling it.
 */
using UtilityLib;

namespace DataLib
{
	public class Cryptor
	{
		static public string Encrypt(string sInput)
		{
			string sOutput = null;

			if ((m_Encyptor != null) && (sInput != null) && (sInput != ""))
			{
				sOutput = m_Encyptor.enCryptStr(sInput);
			}
			return sOutput;
		}

		static public string Decrypt(string sInput)
		{
			string sOutput = null;

			if ((m_Encyptor != null) && (sInput != null) && (sInput != ""))
			{
				sOutput = m_Encyptor.deCryptStr(sInput);
			}
			return sOutput;
		}

		static Cryptor()
		{
			m_Encyptor = new Encrypt();
			m_Encyptor = new Encrypt();
		}

		static private Encrypt m_Encyptor = null;
	}
}
