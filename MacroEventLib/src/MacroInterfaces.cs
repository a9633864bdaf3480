/*
 * Declares three small contracts around macro files: copying and converting macro files between
 * directories while collecting failures through out lists, reading and writing macro data as one
 * string, and logging errors or messages tagged with a macro path.
 */
using System;
using System.Collections.Generic;

namespace MacroEventLib
{
    public interface IMacroConverter
    {
        void ManageMacroFiles(string macroDir, string appExePath, string appConnexPath, out List<string> copyErrorList);
        List<MacroFile> CopyFiles(System.IO.DirectoryInfo sourceDir, System.IO.DirectoryInfo targetDir, out List<string> copyErrorList);
        void GenerateMacroListFile(System.IO.DirectoryInfo targetDir, List<MacroFile> macroFileList, out List<string> errorMacroFileList);
    }

    public interface IMacroDataHandler
    {
        string RetrieveMacroData();
        void WriteMacroData(string data);
    }

    public interface IMacroLogger
    {
        void LogError(string macroPath, Exception ex);
        void LogInfo(string macroPath, string message);
    }
}
