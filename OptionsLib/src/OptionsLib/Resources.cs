using System;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace OptionsLib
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

		static Resources()
		{
			Assembly executableAssembly = Assembly.GetExecutingAssembly();
			m_MessageResourceMgr = new ResourceManager("OptionsLib.MessageStrings", executableAssembly);
			m_SystemResourceMgr = new ResourceManager("OptionsLib.SystemStrings", executableAssembly);
		}

		/// <summary>
		/// Returns null for Type.eNone and for an id missing from the chosen table.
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
