/*
 * Looks up localized strings in one of two resource sets embedded in the executing assembly,
 * choosing the set from a Type value and using the calling thread's UI culture. The static
 * constructor creates both managers once, before the first lookup, so callers only use LoadString.
 */
using System;
using System.Text;

namespace UtilityLib
{
    class Resources
    {
        /// <summary>
        /// Selects which resource set LoadString reads; eNone matches neither branch.
        /// </summary>
        internal enum Type
        {
            eNone,
            eSystem,
            eMessage
        };

        private static System.Resources.ResourceManager m_SystemResourceMgr;
        private static System.Resources.ResourceManager m_MessageResourceMgr;

        static Resources()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

            // Use the following for Embedded resource files.
            m_MessageResourceMgr = new System.Resources.ResourceManager("UtilityLib.MessageStrings", assembly);
            m_SystemResourceMgr = new System.Resources.ResourceManager("UtilityLib.SystemStrings", assembly);
        }

        internal static string LoadString(Resources.Type type, string sId)
        {
            string sValue = null;
            // The culture is read on every call, so each thread gets its own current UI culture.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // Any type other than eSystem or eMessage skips the lookup and returns null;
            // ResourceManager also returns null for a missing key.
            if (type == Resources.Type.eSystem)
            {
                sValue = m_SystemResourceMgr.GetString(sId, culture);
            }
            else if (type == Resources.Type.eMessage)
            {
                sValue = m_MessageResourceMgr.GetString(sId, culture);
            }

            return sValue;
        }

    }

}
