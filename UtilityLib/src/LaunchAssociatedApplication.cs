/*
 * Opens web pages, Notepad and a COM service process, using static state that callers set first.
 * WebLinksPath loads a ProfileSettings whose "UsefulLinks" entries supply the URLs for the
 * menu-driven methods. AccessMethod may insert a prefix before a host name, and TemporaryFilePath
 * sets where the probe file goes. Every web launch ends in LaunchBrowser, which finds the program
 * associated with .htm files by writing and then deleting a small temp page, and starts that
 * program with the URL. Failures caught in try blocks are shown through
 * Utility.DisplayExceptionMsg, but only when the application title resource loads.
 */
using System;

using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading;

namespace UtilityLib
{
    /// <summary>
    /// This class facilitates launching a Windows application
    /// given it's file name
    /// </summary>
    public class LaunchAssociatedApplication
    {

        /// <summary>
        /// This Property gets or sets the Profile file path
        /// </summary>
        public static string AppCurrentProfilePath
        {
            get { return m_sAppCurrentProfilePath; }
            set { m_sAppCurrentProfilePath = value; }
        }

        /// <summary>
        /// This Property gets or sets the Connex client plugin path
        /// </summary>
        public static string AppConnexPath
        {
            get { return m_sAppConnexPath; }
            set { m_sAppConnexPath = value; }
        }

        /// <summary>
        /// This Property sets the OAI Access method
        /// </summary>
        public static AccessMethods AccessMethod
        {
            // Write-only; until it is set, the field keeps its default of eNormal, so URLs are
            // launched unchanged.
            set { m_accessMethod = value; }
        }

        /// <summary>
        /// This Property sets the location in which to write the temp.htm file
        /// </summary>
        public static string TemporaryFilePath
        {
            // Write-only; while it stays null, the temp page is written by bare name, which
            // resolves against the process's current directory.
            set { m_sTemporaryFilePath = value; }
        }

        /// <summary>
        /// This Property gets or sets the list of Web Links file
        /// </summary>
        public static string WebLinksPath
        {
            get { return m_sWebLinksPath; }
            set
            {
                // Every assignment, even of the same path, disposes the previous ProfileSettings
                // before a new one is loaded from the value.
                m_sWebLinksPath = value;
                if (m_ProfileSettings != null)
                {
                    m_ProfileSettings.Dispose();
                }
                m_ProfileSettings = new ProfileSettings(value);
            }
        }

        /// <summary>
        /// This function launches a URL via the registered URL associated handler
        /// </summary>
        /// <param name="sURLName">string</param>
        public static void LaunchBrowserByName(string sURLName)
        {
            // Until WebLinksPath has been set there are no settings, so the call does nothing. A
            // name with no entry, or with an empty entry, is also ignored silently.
            if (m_ProfileSettings != null)
            {
                string sURL = m_ProfileSettings.GetSetting("UsefulLinks", sURLName);

                if (sURL != null && sURL.Length > 0)
                {
                    LaunchBrowser(sURL);
                }
            }
            return;
        } // LaunchBrowserByName

        /// <summary>
        /// This function launches a file as a Notepad file
        /// </summary>
        /// <param name="sPath">string</param>
        public static void LaunchNotepad(string sPath)
        {
            try
            {
                System.Diagnostics.Process.Start("Notepad.exe", sPath);
            }
            catch (System.Exception ex)
            {
                // The error is shown only if the title string loads; otherwise the exception is
                // swallowed.
                string sTitle = Resources.LoadString(Resources.Type.eMessage, "msgAppName");
                if (sTitle != null)
                {
                    Utility.DisplayExceptionMsg(ex, null, sTitle, ex.Message);
                }
            }
        } // LaunchNotepad

        /// <summary>
        /// This function launches a URL via the registered URL associated handler
        /// </summary>
        /// <param name="sURL">string</param>
        public static void LaunchBrowser(string sURL)
        {
            // -1 is what IndexOf returns when the text is absent, so a URL without the host text
            // keeps its original form.
            int nPos = -1; // obviously -1 is an invalid index so it can serve double duty as a boolean
            string sNewURL = sURL;

            // An empty URL launches nothing and shows nothing.
            if (sURL.Length > 0)
            {
                nPos = sURL.IndexOf("veltarix.org");
                if (nPos > -1 && m_accessMethod != AccessMethods.eNormal)
                {
                    string sAccessMethod = m_accessMethod.ToString();
                    if (sAccessMethod.Length > 0)
                    {
                        // Enum names carry a leading e, which is removed before the rest is
                        // lower-cased, so eAltip becomes "altip".
                        sAccessMethod = sAccessMethod.Substring(1);
                        sAccessMethod = sAccessMethod.ToLower();
                    }
                    // Inserts the prefix and a dot just before the first occurrence of the host
                    // text. For example, if that text starts at index 7, the result is the first 7
                    // characters, then "altip.", then the rest of the URL.
                    sNewURL = sURL.Substring(0, nPos) + sAccessMethod + "." + sURL.Substring(nPos);
                }

                try
                {
                    string path = "";
                    string sTempFileName = "temp.htm";
                    if (m_sTemporaryFilePath != null)
                    {
                        sTempFileName = Path.Combine(m_sTemporaryFilePath, sTempFileName);
                    }
                    FileInfo fi = new FileInfo(sTempFileName);
                    StreamWriter sr = fi.CreateText();
                    // The page exists only so its extension can be looked up; its content is a
                    // minimal empty HTML document.
                    sr.WriteLine("<html><head><title>Temp Page</title></head><body></body></html>");
                    sr.Close();
                    // FindAssociatedApplication receives the probe page's path and returns the
                    // handling program in path. The page is deleted right after, before the
                    // browser starts.
                    Utility.FindAssociatedApplication(sTempFileName, out path);
                    File.Delete(sTempFileName);

                    // The object initializer replaces the FileName passed to the constructor, so
                    // the process started is the associated program, with the possibly prefixed
                    // URL as its argument.
                    System.Diagnostics.Process.Start(new ProcessStartInfo(sNewURL)
                    {
                        FileName = path,
                        Arguments = sNewURL
                    });
                }
                catch (System.Exception ex)
                {
                    string sTitle = Resources.LoadString(Resources.Type.eMessage, "msgAppName");
                    if (sTitle != null)
                    {
                        Utility.DisplayExceptionMsg(ex, null, sTitle, ex.Message);
                    }
                }
            }
        } // LaunchBrowser

        /// <summary>
        /// Accepts an authenticated local holdings page URL and modifies it by appending query
        /// string parameters for authentication and then attempts to launch the result URL.
        /// 
        /// LocalHoldingsURI comes from the [Encore] section of the AppCurrentProfile.INI file
        /// the AppCurrentProfilePath is supplied by the caller.
        /// </summary>
        /// <param name="sLocalHoldingsURI">string</param>
        /// <param name="sAccessPage">string</param>
        /// <param name="sAutho">string</param>
        /// <param name="sPassword">string</param>
        /// <param name="sRecordNo">string</param>
        public static void LaunchLocalHoldings(string sLocalHoldingsURI, string sAccessPage, string sAutho, string sPassword, string sRecordNo)
        {

            // Any null among the first four arguments makes the call a silent no-op.
            if (sLocalHoldingsURI != null && sAccessPage != null && sAutho != null && sPassword != null)
            {
                try
                {
                    // EyeCatcher is set to "---" before encrypting here; LaunchWebDewey does not
                    // set it.
                    Encrypt Crypt = new Encrypt();
                    Crypt.EyeCatcher = "---";

                    sAutho = Crypt.enCryptStr(sAutho);
                    sPassword = Crypt.enCryptStr(sPassword);
                    // The format fills {0} with the access page, {1} and {2} with the encrypted
                    // values and {3} with sRecordNo. sRecordNo is not null-checked and formats as
                    // empty text when null. A placeholder beyond {3} throws FormatException, which
                    // the catch reports.
                    string sBrowserURL = String.Format(sLocalHoldingsURI, sAccessPage, sAutho, sPassword, sRecordNo);
                    if (sBrowserURL != null)
                    {
                        LaunchBrowser(sBrowserURL);
                    }
                }
                catch (System.Exception ex)
                {
                    string sTitle = Resources.LoadString(Resources.Type.eMessage, "msgAppName");
                    if (sTitle != null)
                    {
                        Utility.DisplayExceptionMsg(ex, null, sTitle, ex.Message);
                    }
                }
            }
        } // LaunchLocalHoldings

        /// <summary>
        /// Fills the supplied Dewey URL format with the access page and the
        /// encrypted authorization and password, then attempts to launch the result URL.
        /// </summary>
        /// <param name="sDeweyURI">string</param>
        /// <param name="sAccessPage">string</param>
        /// <param name="sAutho">string</param>
        /// <param name="sPassword">string</param>
        public static void LaunchWebDewey(string sDeweyURI, string sAccessPage, string sAutho, string sPassword)
        {
            string sBrowserURL = null;
            if (sAccessPage != null && sDeweyURI != null && sAutho != null && sPassword != null)
            {
                try
                {
                    Encrypt Crypt = new Encrypt();

                    sAutho = Crypt.enCryptStr(sAutho);
                    sPassword = Crypt.enCryptStr(sPassword);
                    sBrowserURL = String.Format(sDeweyURI, sAccessPage, sAutho, sPassword);
                    if (sBrowserURL != null)
                    {
                        LaunchBrowser(sBrowserURL);
                    }
                }
                catch (System.Exception ex)
                {
                    // The message carries the URL so a bad format can be traced. If the failure
                    // happens before formatting finishes, sBrowserURL is still null and the text
                    // reads "(URL=)".
                    string sIdMsg1 = ex.Message + " (URL=" + sBrowserURL + ")";
                    string sTitle = Resources.LoadString(Resources.Type.eMessage, "msgAppName");
                    if (sTitle != null)
                    {
                        Utility.DisplayExceptionMsg(ex, null, sTitle, sIdMsg1);
                    }
                }
            }
        }   // LaunchWebDewey


        public static void LaunchConnexionStatistics(string sAutho, string sPassword)
        {
            if (m_ProfileSettings != null)
            {
                string sURL = m_ProfileSettings.GetSetting("UsefulLinks", "HelpUsefulWebLinksConnexionStatisticsMenu");

                if (sURL != null && sURL.Length > 0)
                {
                    Encrypt crypt = new Encrypt();
                    sAutho = crypt.enCryptStr(sAutho);
                    // An encrypted value that starts with "+-+" has those three characters
                    // replaced by "---"; values of three characters or fewer are left as they are.
                    if (sAutho != null && sAutho.Length > 3)
                    {
                        if (sAutho.Substring(0, 3) == "+-+")
                        {
                            sAutho = "---" + sAutho.Substring(3);
                        }
                    }
                    sPassword = crypt.enCryptStr(sPassword);
                    if (sPassword != null && sPassword.Length > 3)
                    {
                        if (sPassword.Substring(0, 3) == "+-+")
                        {
                            sPassword = "---" + sPassword.Substring(3);
                        }
                    }
                    // Appends the username and password parameters to the configured URL, which
                    // then opens through LaunchBrowser with the same host prefix rule.
                    sURL += "?username=" + sAutho + "&password=" + sPassword;

                    LaunchBrowser(sURL);
                }
            }
            return;
        } // LaunchConnexionStatistics


        public static void LaunchProductServices(string sAutho, string sPassword)
        {
            if (m_ProfileSettings != null)
            {
                string sURL = m_ProfileSettings.GetSetting("UsefulLinks", "HelpUsefulWebLinksProductServicesMenu");

                if (sURL != null && sURL.Length > 0)
                {
                    Encrypt crypt = new Encrypt();
                    sAutho = crypt.enCryptStr(sAutho);
                    if (sAutho != null && sAutho.Length > 3)
                    {
                        if (sAutho.Substring(0, 3) == "+-+")
                        {
                            sAutho = "---" + sAutho.Substring(3);
                        }
                    }
                    sPassword = crypt.enCryptStr(sPassword);
                    if (sPassword != null && sPassword.Length > 3)
                    {
                        if (sPassword.Substring(0, 3) == "+-+")
                        {
                            sPassword = "---" + sPassword.Substring(3);
                        }
                    }
                    // Same steps as LaunchConnexionStatistics, except the values go in v1 and v2,
                    // followed by a fixed action parameter.
                    sURL += "?v1=" + sAutho + "&v2=" + sPassword + "&action=html_frame_rf";

                    LaunchBrowser(sURL);
                }
            }
            return;
        } // LaunchProductServices


        public static void LaunchFindInALibrary(string sVELTARIXNumber)
        {
            if (m_ProfileSettings != null)
            {
                string sURL = m_ProfileSettings.GetSetting("UsefulLinks", "FindInALibraryMenu");

                if (sURL != null && sURL.Length > 0)
                {
                    // The number is appended with no separator, so the configured URL must end
                    // where the number belongs.
                    sURL += sVELTARIXNumber;

                    LaunchBrowser(sURL);
                }
            }
            return;
        } // LaunchFindInALibrary


        /// <summary>
        /// This function launches the Connexion COM service in preparation for copy cat.
        /// </summary>
        /// <returns>Process</returns>
        public static Process LaunchConnexComService()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Looks up the executable path registered for the named COM class. An empty path or a
            // missing file means nothing starts and null is returned.
            string comServicePath = Utility.GetCOMAppPath("VELTARIX.Connexion.ComService.OmlCom");
            Process comServiceProcess = null;
            if (!string.IsNullOrEmpty(comServicePath) && File.Exists(comServicePath))
            {
                startInfo.WorkingDirectory = Path.GetDirectoryName(comServicePath);
                startInfo.FileName = Path.GetFileName(comServicePath);
                // Administrators get the runas verb, which asks the shell to start the process
                // elevated.
                if (IsAdministrator())
                {
                    startInfo.Verb = "runas";
                }
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                comServiceProcess = Process.Start(startInfo);
                // Blocks the calling thread for one second so the service has time to start before
                // the caller uses it. The caller receives the Process object and owns it.
                Thread.Sleep(1000);
            }
            return comServiceProcess;
        }

        public static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // True only when the current Windows identity is in the built-in Administrators role.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private static string m_sAppConnexPath;
        private static string m_sAppCurrentProfilePath;
        private static string m_sWebLinksPath;
        private static ProfileSettings m_ProfileSettings;
        private static AccessMethods m_accessMethod;
        private static string m_sTemporaryFilePath;

        public enum AccessMethods
        {
            /// <summary>
            /// Zero is the default of m_accessMethod and means no prefix. The other names become
            /// prefixes once the leading e is removed; for example, eUK gives "uk".
            /// </summary>
            eNormal = 0,
            eAltip,
            eDedip,
            eGlobal,
            eUK
        }
    }
}
