using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Data;

namespace MacroEventLib
{
    /// <summary>
    /// This class use to convert the macros for both Virtual/non Virtualize drive.
    /// </summary> 
    public class MacroConverter : IMacroConverter
    {
        /// <summary>
        /// Set only by the first constructor.
        /// </summary>
        private IMacroConverter @object;
        private const string  _MBK_Extension = ".mbk";
        private IMacroLogger _macroLogger;
        private const string _VELTARIX_MACRO_BOOK = "veltarix.mbk";
        private const string _DEWEY_MACRO_BOOK = "dewey.mbk";
        public MacroConverter(IMacroConverter @object)
        {
            this.@object = @object;
            _macroLogger = new MacroLogger();
        }
        public MacroConverter()
        {
            _macroLogger = new MacroLogger();
        }
        #region new implementation
        /// <summary>
        /// Read all Macro file List from one folder and try to copy at the Connex macro location
        /// </summary>
        /// <param name="macroDir">Macro directory name</param>
        /// <param name="appExePath">application exe path</param>
        /// <param name="appConnexPath">application Connex Pth</param>
        /// <param name="errorList">Macro files which are failed to by convert</param>
        public void ManageMacroFiles(string macroDir, string appExePath, string appConnexPath, out List<string> errorList)
        {
            List<MacroFile> updatedMacroFileList = new List<MacroFile>();
            errorList = new List<string>();
            List<string> copyErrorList = null;
            List<string> generateErrorList = null;
            // new connex path
            DirectoryInfo sourceDir = new DirectoryInfo(appExePath + macroDir);

            DirectoryInfo targetDir = new DirectoryInfo(appConnexPath + macroDir);
            // Books from the running install's own folder are copied first; later sources may
            // overwrite them only when their files are newer.
            if (sourceDir.Exists)
            {
                updatedMacroFileList.AddRange(CopyFiles(sourceDir, targetDir, out copyErrorList));
                errorList.AddRange(copyErrorList);
            }
            string x86ProgramFilePath = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%") + "/VELTARIX/Connexion/Program";
            string x64ProgramFilePath = Environment.ExpandEnvironmentVariables("%ProgramFiles%") + "/VELTARIX/Connexion/Program";

            // past connex path
            string pastConnexApp = (appExePath == x86ProgramFilePath) ? x64ProgramFilePath : x86ProgramFilePath;
            _macroLogger.LogInfo(appExePath, "Application Exe Path - ");
            _macroLogger.LogInfo(pastConnexApp, "Old Directory Macro path - ");
            // Source directory from where we take macro files (it would be used only on 64 bit).
            DirectoryInfo oldConnexSourceDir = new DirectoryInfo(pastConnexApp + macroDir);
            if (oldConnexSourceDir.Exists)
            {
                updatedMacroFileList.AddRange(CopyFiles(oldConnexSourceDir, targetDir, out copyErrorList));
                errorList.AddRange(copyErrorList);

            }

            // virtual store path (it would be used on both x86,x64 because if macro directory would be protected by the OS then 
            // updated macros are copy at the virtual store location only.)
            string virtualStorePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Only the x86 Program Files branch of the virtual store is searched, so books
            // redirected there by the OS are collected on both platforms.
            string path = Path.Combine(virtualStorePath, "VirtualStore", "Program Files (x86)", "VELTARIX", "Connexion", "Program", "Macros");
            DirectoryInfo virtualStoreSourceDir = new DirectoryInfo(path);
            if (virtualStoreSourceDir.Exists)
            {
                updatedMacroFileList.AddRange(CopyFiles(virtualStoreSourceDir, targetDir, out copyErrorList));
                errorList.AddRange(copyErrorList);

            }
            else
            {
                _macroLogger.LogInfo(virtualStoreSourceDir.ToString(), " virtual store path not found. ");
            }
            // One list covering all three sources goes into the list file, so a book copied twice
            // is recorded twice, with its last copy winning on disk.
            GenerateMacroListFile(targetDir, updatedMacroFileList, out generateErrorList);

            // generateErrorList is always assigned by GenerateMacroListFile, so this check only
            // guards against a null returned by that out parameter.
            if (generateErrorList != null)
            {
                errorList.AddRange(generateErrorList);
            }

        }
        /// <summary>
        /// copy the updated macro files from one location to another location only if updated one is exist.
        /// </summary>
        /// <param name="sourceDir">source location</param>
        /// <param name="targetDir">targetDir location</param>
        /// <param name="errorcopyList">error List</param>
        public List<MacroFile> CopyFiles(DirectoryInfo sourceDir, DirectoryInfo targetDir, out List<string> errorcopyList)
        {
            List<MacroFile> updatedMacroFileList = new List<MacroFile>();
            string macroLogFile = "MacroLogSetting.xml";
            // A plain substring test on the full path: any folder name containing "x86" counts,
            // and the match is case sensitive.
            bool IsSourceDirX86 = (sourceDir.FullName).Contains("x86");
            errorcopyList = new List<string>();
            if (!targetDir.Exists)
            {
                targetDir.Create();
            }
            FileInfo[] files = sourceDir.GetFiles();
            foreach (FileInfo sourcefile in files)
            {
                try
                {
                    // The log settings file is never copied, and the two books shipped with the
                    // product are skipped only when they come from an x86 path.
                    if (sourcefile.Name != macroLogFile && !IsVELTARIXMacros(IsSourceDirX86, sourcefile.Name))
                    {
                        bool IsMacroUpdated = false;

                        FileInfo targetfile = new FileInfo(Path.Combine(targetDir.FullName, sourcefile.Name));
                        if (targetfile.Exists)
                        {
                            // An existing target is replaced only by a strictly newer .mbk; equal
                            // timestamps or other extensions leave it alone.
                            if (targetfile.LastWriteTime < sourcefile.LastWriteTime && Path.GetExtension(sourcefile.Name).ToLower() == _MBK_Extension)
                            {
                                sourcefile.CopyTo(Path.Combine(targetDir.FullName, sourcefile.Name), true);
                                IsMacroUpdated = true;
                            }
                        }
                        else
                        {
                            if (Path.GetExtension(sourcefile.Name).ToLower() == _MBK_Extension)
                            {
                                // With overwrite false, a file created at the target after the
                                // Exists check throws here and lands in the error list.
                                sourcefile.CopyTo(Path.Combine(targetDir.FullName, sourcefile.Name), false);
                                IsMacroUpdated = true;
                            }
                        }
                        if (IsMacroUpdated)
                        {
                            updatedMacroFileList.Add(new MacroFile
                            {
                                Name = sourcefile.Name
                            });
                            _macroLogger.LogInfo(sourcefile.Name, " macro copied from " + sourceDir + " - ");
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A failing file is recorded and the loop goes on, so one bad book never stops
                    // the rest from copying.
                    errorcopyList.Add(sourcefile.Name);
                    _macroLogger.LogError(sourcefile.Name, ex);

                }


            }
            return updatedMacroFileList;


        }

        /// <summary>
        /// Comparison is case insensitive because both sides are lower-cased; outside x86 paths
        /// this always returns false.
        /// </summary>
        private bool IsVELTARIXMacros(bool IsSourceDirX86, string fileName)
        {
            bool retValue = false;
            if (IsSourceDirX86)
            {
                if (fileName.ToLower() == _VELTARIX_MACRO_BOOK || fileName.ToLower() == _DEWEY_MACRO_BOOK)
                {
                    retValue = true;
                }
            }
            return retValue;
        }

        /// <summary>
        /// tries to generate/updaye macro list file containing inforamtion about updated and converted macros
        /// </summary>
        /// <param name="targetDir">target dir</param>
        /// <param name="macroFileList">updated macro file list </param>
        /// <param name="errorMacroFileList">error list</param>
        public void GenerateMacroListFile(DirectoryInfo targetDir, List<MacroFile> macroFileList, out List<string> errorMacroFileList)
        {
            string file = string.Empty;
            errorMacroFileList = new List<string>();
            // Nothing to record: the list file is neither created nor touched, and the error list
            // stays empty.
            if (macroFileList.Count == 0)
            {
                return;
            }
            try
            {
                string targetMacroFilePath = Path.Combine(targetDir.FullName, "MacroListFile.xml");

                XmlSerializer xmlSerializer = null;

                // when connex installed on the machine and updated macros is not available at connex path then 
                // generate macro list file for first time.
                if (!File.Exists(targetMacroFilePath))
                {
                    // The root name "MacroFiles" must match the deserializer in
                    // ConvertMacrosFromList, or that read fails.
                    xmlSerializer = new XmlSerializer(typeof(List<MacroFile>), new XmlRootAttribute("MacroFiles"));
                    using (TextWriter writer = new StreamWriter(Path.Combine(targetDir.FullName, "MacroListFile.xml")))
                    {
                        xmlSerializer.Serialize(writer, macroFileList);
                        writer.Close();
                    }
                }
                // when connex installed on to the machine and updated macros is available at connex path then 
                // update macro list file for corresponding files.
                else
                {
                    // An existing list file is merged through a DataSet rather than rewritten, so
                    // entries for books not copied this time are kept.
                    DataSet ds = new DataSet();
                    ds.ReadXml(targetMacroFilePath);

                    if (macroFileList.Count != 0)
                    {


                        foreach (MacroFile macro in macroFileList)
                        {
                            file = macro.Name;
                            UpdateMacroListFile(ds, macro);

                        }
                    }
                    ds.WriteXml(targetMacroFilePath);
                }


            }
            catch (Exception ex)
            {
                // file holds the last book processed before the failure; it is empty when the
                // failure came before the loop, for example in ReadXml.
                errorMacroFileList.Add(file);
                _macroLogger.LogError($"GenerateMacroListFile Method failed- ", ex);
            }

        }

        /// <summary>
        /// update data Set with updated Macro file name
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="macro"></param>
        public void UpdateMacroListFile(DataSet ds, MacroFile macro)
        {
            bool IsMacroAvailable = false;
            // If the file held no table, Tables[0] below throws; the caller reports that as an
            // error for this book.
            if (ds.Tables.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["Name"].ToString() == macro.Name)
                    {
                        // A book copied again has its flag reset to "false", which queues it for
                        // conversion once more. Lower case keeps the text readable as an XML bool.
                        ds.Tables[0].Rows[i]["IsUpdated"] = macro.IsUpdated.ToString().ToLower();
                        IsMacroAvailable = true;
                        ds.AcceptChanges();
                    }
                }
            }

            // if macro is not available in list then add a new record.
            if (!IsMacroAvailable)
            {
                DataRow dr = ds.Tables[0].NewRow();
                dr["Name"] = macro.Name;
                dr["IsUpdated"] = macro.IsUpdated.ToString().ToLower();
                ds.Tables[0].Rows.Add(dr);
                ds.AcceptChanges();
            }
        }

        /// <summary>
        /// try to convert updated macro list only.
        /// </summary>
        /// <param name="macroDir">macro directory of connex</param>
        /// <param name="appConnexPath">connex path</param>
        /// <param name="errorList">macro files which failed to convert</param>
        public IEnumerable<string> ConvertMacrosFromList(string macroDir, string appConnexPath, out List<string> errorList)
        {
            errorList = new List<string>();
            DirectoryInfo targetDir = new DirectoryInfo(appConnexPath + macroDir);
            List<string> ConvertedMacroList = new List<string>();
            XmlSerializer deserializer = new XmlSerializer(typeof(List<MacroFile>), new XmlRootAttribute("MacroFiles"));
            string targetMacroFilePath = Path.Combine(targetDir.FullName, "MacroListFile.xml");
            // With no list file there is nothing to convert, and an empty list is returned without
            // error.
            if (!File.Exists(targetMacroFilePath))
            {
                return ConvertedMacroList;
            }
            List<MacroFile> MacroFileList;
            using (TextReader textReader = new StreamReader(targetMacroFilePath))
            {
                MacroFileList = deserializer.Deserialize(textReader) as List<MacroFile>;
            }

            foreach (MacroFile macroFile in MacroFileList)
            {
                try
                {
                    // Books already marked converted are skipped, so running this again does not
                    // rewrite them.
                    if (macroFile.IsUpdated is false)
                    {
                        string fileLocation = Path.Combine(targetDir.FullName, macroFile.Name).ToString();
                        if (Path.GetExtension(fileLocation).ToLower() == _MBK_Extension)
                        {
                            new MacroUpdater().UpdateMacros(fileLocation);
                            // The flag changes only in memory; it reaches disk only when the list
                            // is saved below.
                            macroFile.IsUpdated = true;
                            string fileName = Path.GetFileNameWithoutExtension(fileLocation);
                            ConvertedMacroList.Add(fileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the book name is recorded; Path.Combine with one argument returns it
                    // unchanged.
                    errorList.Add(Path.Combine(macroFile.Name).ToString());
                    _macroLogger.LogError(macroFile.Name, ex);
                }
            }
            // The list is written back only when something converted, so a run where everything
            // failed leaves every flag false for another attempt.
            if (ConvertedMacroList.Count > 0)
            {

                using (TextWriter writer = new StreamWriter(Path.Combine(targetDir.FullName, "MacroListFile.xml")))
                {
                    deserializer.Serialize(writer, MacroFileList);
                    writer.Close();
                }
            }

            return ConvertedMacroList;


        }
        #endregion
    }
}
