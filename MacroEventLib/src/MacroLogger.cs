using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MacroEventLib
{
    /// <summary>
    /// This class handle to log file.
    /// </summary>
    public class MacroLogger : IMacroLogger
    {
        private string _LogFile = string.Empty;
        private const string _errorLogFileName = "MacroConversion.log";
        private bool IsMacroLogInfoON;
        private const string _macroLogSetting = "MacroLogSetting.xml";
        private string _connexPath = string.Empty;
        public MacroLogger()
        {
            // The log lives under the per-user roaming application data folder, so each user gets
            // a separate log.
            var connexDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var macroLogPath = Path.Combine(connexDataPath, "VELTARIX", "Connex", "Macros");
            _connexPath = Path.Combine(connexDataPath, "VELTARIX", "Connex");
            // The folder is created up front so File.AppendText never fails for a missing
            // directory.
            if (!Directory.Exists(macroLogPath))
            {
                Directory.CreateDirectory(macroLogPath);
            }
            // The setting is read once per logger; changes to the settings file take effect only
            // for loggers created afterwards.
            IsMacroLogInfoON = IsMacroLogON();
            _LogFile = Path.Combine(macroLogPath, _errorLogFileName);
        }
        /// <summary>
        /// write exception to file
        /// </summary>
        /// <param name="ex">excepton</param>
        /// <param name="macroPath">macro path</param>
        public void LogError(string macroPath, Exception ex)
        {
            using (StreamWriter writer = File.AppendText(_LogFile))
            {

                // Use the exception text; if it is empty, the inner exception will be taken.
                var exception = ex != null ? ex.ToString() : null;
                // ex.ToString() already contains the inner exception, so the fallback only matters
                // when ex is null, and then it yields null too.
                if (string.IsNullOrEmpty(exception))
                {
                    exception = ex?.InnerException?.ToString();
                }

                // Timestamps are written in UTC using the current culture's date format.
                writer.WriteLine("\r\n" + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time)");
                writer.WriteLine(macroPath);
                writer.WriteLine(exception);

            }
        }

        /// <summary>
        /// Logs the information to macroconversion file.
        /// </summary>
        /// <param name="macroPath">path of the macro</param>
        /// <param name="message">Information about update macro status.</param>
        public void LogInfo(string macroPath, string message)
        {
            if (IsMacroLogInfoON == true)
            {
                using (StreamWriter writer = File.AppendText(_LogFile))
                {
                    // An empty message writes nothing even when a path is given. The message is
                    // written without a line break, so the path follows on the same line.
                    if (!string.IsNullOrEmpty(message))
                    {
                        writer.WriteLine("\r\n" + DateTime.Now.ToUniversalTime().ToString() + " (Universal Time LogInfo)");
                        writer.Write(message);
                        if (!string.IsNullOrEmpty(macroPath))
                        {
                            writer.WriteLine(macroPath);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// IsMacroLogON() has the utility to verify the status of MacroLogInfo from MacroLogSetting.xml
        /// This method should enable MacroLogger.LogInfo() to write the Info messages to MacroConversion.log file
        /// </summary>
        /// <returns>bool</returns>
        private bool IsMacroLogON()
        {
            var streamFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var info = Path.Combine(_connexPath, _macroLogSetting);
            // A missing settings file leaves info logging off.
            if (!File.Exists(info))
            {
                return false;
            }
            XDocument myfile = XDocument.Load(info);
            var element = (from x in myfile.Descendants()
                           where x.Name == "MacroLogInfo" && !x.HasElements
                           select x);
            string LoggerXMLValue = string.Empty;
            // If several leaf MacroLogInfo elements exist, the last one decides.
            foreach (XElement xe in element)
            {
                LoggerXMLValue = xe.Value;
            }
            // Only the exact text "1" turns info logging on; anything else, including " 1", leaves
            // it off.
            if (LoggerXMLValue == "1")
            {
                return true;
            }
            return false;
        }
    }
}
