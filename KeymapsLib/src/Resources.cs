/*
 * Looks up localized strings for the current thread's UI culture in one of two resource tables
 * embedded in this assembly, chosen by a Type value.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

namespace KeymapsLib
{
	class Resources
	{
		static ResourceManager	m_SystemResourceMgr;
		static ResourceManager	m_MessageResourceMgr;

		internal enum Type
		{
			eNone,
			eSystem,
			eMessage
		};

		/// <summary>
		/// Both managers are created once, before the first call to LoadString.
		/// </summary>
		static Resources()
		{
            Assembly executableAssembly = Assembly.GetExecutingAssembly();
			m_MessageResourceMgr = new ResourceManager("KeymapsLib.MessageStrings", executableAssembly);
			m_SystemResourceMgr = new ResourceManager("KeymapsLib.SystemStrings", executableAssembly);
		}

		/// <summary>
		/// Returns null for eNone, or when the id is not in the chosen table.
		/// </summary>
		internal static string LoadString(Type type, string sId)
		{
			string	sStr = null;

			if (type == Type.eSystem)
			{
				sStr = m_SystemResourceMgr.GetString(sId, Thread.CurrentThread.CurrentUICulture);
			}
			else if (type == Type.eMessage)
			{
				sStr = m_MessageResourceMgr.GetString(sId, Thread.CurrentThread.CurrentUICulture);
			}
			return sStr;
		}

	}
}
