/*
 * Appends timestamped entries to two text logs under the roaming application-data folder: errors
 * in one file and macro conversion notes in another. The constructor creates both folders and
 * fixes both paths. Each call then opens its file, appends two lines and closes it again, so no
 * handle stays open between calls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;



namespace VELTARIX.Connexion.ComService
{
    ///<summary>
    /// This class handles the logging of our Oml macros and conversions
    ///</summary>
    [ComVisible(false)]
    public class Logger : ILogger
    {
        private const string _errorLogFileName = "LocalFileErrors.log";
        private const string _macroLogFileName = "MacroConversion.log";
        private string _errorLogFile = string.Empty;
        private string _macroLogFile = string.Empty;

        public Logger()
        {
            // The roaming folder is per user, so each user gets separate logs.
            var appRoaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var logDir = System.IO.Path.Combine(appRoaming, "VELTARIX", "Connex");
            var macrosDir = System.IO.Path.Combine(appRoaming, "VELTARIX", "Connex", "Macros");

            // CreateDirectory also creates the missing parent folders, so this check covers the
            // shared "VELTARIX" level too.
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }

            if (!Directory.Exists(macrosDir))
            {
                Directory.CreateDirectory(macrosDir);
            }

            _errorLogFile = System.IO.Path.Combine(logDir, _errorLogFileName);
            _macroLogFile = System.IO.Path.Combine(macrosDir, _macroLogFileName);
        }

        public void LogError(Exception ex, string methodName)
        {
            // AppendText creates the file if it is absent; an exception here is not caught and
            // reaches the caller.
            using (StreamWriter w = File.AppendText(_errorLogFile))
            {

                var s = string.Empty;
                // A null exception or an empty message yields an entry with only the method name.
                if (null != ex && !string.IsNullOrEmpty(ex.Message))
                {
                    s = ex.Message;
                }

                // Local time is converted to UTC before formatting, and ToString uses the current
                // culture's date format.
                w.WriteLine("\r\n" + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                w.WriteLine("ComService Error: " + methodName + " " + s);
            }
        }

        public void LogMacroInfo(string message)
        {
            using (StreamWriter w = File.AppendText(_macroLogFile))
            {
                w.WriteLine("\r\n" + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                w.WriteLine(message);
            }
        }
    }
}
