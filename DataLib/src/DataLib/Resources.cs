/*
 * Loads localized strings from two resource sets embedded in this assembly, one holding system
 * strings and one holding user messages, and looks them up under the current thread's UI culture.
 * The static constructor creates both managers once, naming each set from this class's namespace
 * plus MessageStrings or SystemStrings.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace DataLib
{
	internal class Resources
	{
		/// <summary>
		/// Get strings from the resource file
		/// </summary>
		internal enum Type
		{
			eNone	= 0,
			eSystem	= 1,
			eMessage	= 2,
		};
		
		private static ResourceManager m_SystemResourceMgr = null;
		private static ResourceManager m_MessageResourceMgr = null;
		
		static Resources ()
		{
			Assembly currentAssembly = Assembly.GetExecutingAssembly ();
			Resources.m_MessageResourceMgr = new ResourceManager (
				typeof(Resources).Namespace + ".MessageStrings", 
				currentAssembly);
			Resources.m_SystemResourceMgr = new ResourceManager (
				typeof(Resources).Namespace + ".SystemStrings", 
				currentAssembly);
		}

		/// <summary>
		/// eNone returns null. A key missing from the chosen set also returns null, and Validator
		/// shows such a message as an unknown error.
		/// </summary>
		internal static String LoadString (Resources.Type type, string sId)
		{
			String sString = null;

			CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
			if (type == Resources.Type.eSystem) 
			{
				sString = m_SystemResourceMgr.GetString (sId, cultureInfo);
			} 
			else if (type == Resources.Type.eMessage) 
			{
				sString = m_MessageResourceMgr.GetString (sId, cultureInfo);
			}

			return sString;
		}
	}
}
