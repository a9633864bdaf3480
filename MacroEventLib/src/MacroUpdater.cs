/*
 * Rewrites the macro source streams inside compound-file macro books, opened with OpenMcdf, so
 * that each line creating a "Connex.Client" object becomes a block that first tries to attach to a
 * running instance. Both UpdateMacros overloads follow the same path. They skip missing files and
 * the two excluded book names, clear the read-only attribute, and open the file in transacted
 * mode. They then collect every ".src" stream, rewrite each one, commit and dispose. The first
 * overload logs and rethrows any failure. The second swallows failures and reports each stream as
 * converted, skipped or errored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using OpenMcdf;

namespace MacroEventLib
{
    /// <summary>
    /// Updates Connex Macros by replacing any single creation instance of the Connex Client
    /// with an attempt to attach to an existing instance and creating a new instance on
    /// failure.
    /// </summary>
    public partial class MacroUpdater
    {
        /// <summary>
        /// Group 1 captures the leading indent and group 2 everything between "Set " and "=". For
        /// example, "\tSet cs = CreateObject(\"Connex.Client\")" gives "\t" and "cs ". The
        /// lookahead rejects a creation already followed by End If, so the inner line of a block
        /// this class wrote is not wrapped a second time.
        /// </summary>
        private const string _PATTERN = @"([\t ]*)Set (.*)=(.*)CreateObject\((.*)""Connex\.Client""(.*)\)(?!\s*End If)";
        private Regex _rgx = new Regex(_PATTERN, RegexOptions.IgnoreCase);
        /// <summary>
        /// {0} is the indent and {1} the variable name, both taken from the match. The lines are
        /// joined with "\n" only.
        /// </summary>
        private const string _REPLACE_FORMAT = "{0}On Error Resume Next\n{0}Set {1} = GetObject(,\"Connex.Client\")\n{0}On Error GoTo 0\n{0}If {1} Is Nothing Then\n{0}\tSet {1} = CreateObject(\"Connex.Client\")\n{0}End If";
        private const string _PATTERNAlreadyExist = "GetObject(,\"Connex.Client\")\n";
        private const string _VELTARIX_MACRO_BOOK = "veltarix";
        private const string _DEWEY_MACRO_BOOK = "dewey";
        /// <summary>
        /// Compares the lower-cased name without its extension, so "Dewey.MBK" is excluded as well.
        /// </summary>
        public void UpdateMacros(string fileLocation)
        {
         
            List<KeyValuePair<Storage, string>> streams = new List<KeyValuePair<Storage, string>>();
            string fileName = Path.GetFileNameWithoutExtension(fileLocation).ToLower();
            string streamLocation = string.Empty;
            if (File.Exists(fileLocation) && (fileName != _VELTARIX_MACRO_BOOK) && (fileName != _DEWEY_MACRO_BOOK))
            {
                RootStorage cf = null;
                // Clears the read-only attribute before opening, because the file is opened for
                // ReadWrite.
                SetFileAttributes(fileLocation);
                try
                {
                    cf = RootStorage.Open(fileLocation, FileMode.Open, FileAccess.ReadWrite, StorageModeFlags.Transacted);
                    Storage cfs = cf;
                    // Streams are first gathered into a list with their parent storage and only
                    // rewritten after the visit ends.
                    VisitEntries(cfs, (parent, x) =>
                    {
                        if (x.Type == EntryType.Stream && !string.IsNullOrEmpty(x.Name) && x.Name.ToLower().EndsWith(".src"))
                        {
                            streams.Add(new KeyValuePair<Storage, string>(parent, x.Name));
                        }
                    });

                    foreach (var stm in streams)
                    {
                        streamLocation = stm.Value;
                        var dataBytes = GetData(stm.Key.OpenStream(stm.Value));
                        // The same encoding is used to decode and re-encode, so untouched text
                        // keeps its bytes.
                        var dataString = System.Text.Encoding.Default.GetString(dataBytes);
                        // A stream with no match comes back unchanged but is still written back.
                        var replacement = _rgx.Replace(dataString, m => string.Format(_REPLACE_FORMAT, m.Groups[1], m.Groups[2]));
                        SetData(stm.Key.OpenStream(stm.Value), System.Text.Encoding.Default.GetBytes(replacement));                       
                    }
                   
                    // In transacted mode the stream edits take effect here; an exception before
                    // this line skips the commit for the whole file.
                    cf.Commit();

                }
                catch (Exception ex)
                {
                    var logger = new MacroLogger();
                    logger.LogError("UpdateMacros - " + fileLocation + streamLocation, ex);                   
                    // Rethrows so that ConvertMacrosFromList can record this file as failed and
                    // leave its IsUpdated false.
                    throw;
                }
                finally
                {
                    if (cf != null)
                    {
                        cf.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, errors never propagate. A failing stream is listed in
        /// ErroredMacroList while the others are still committed, and a failure to open or commit
        /// is only logged.
        /// </summary>
        public void UpdateMacros(string fileLocation, out List<string> convertedMacroList, out List<string> skippedMacroList, out List<string> ErroredMacroList)
        {
            convertedMacroList = new List<string>();
            skippedMacroList = new List<string>();
            ErroredMacroList = new List<string>();
            List<KeyValuePair<Storage, string>> streams = new List<KeyValuePair<Storage, string>>();
            string fileName = Path.GetFileNameWithoutExtension(fileLocation).ToLower();
            string streamLocation = string.Empty;
            if (File.Exists(fileLocation) && fileName != _VELTARIX_MACRO_BOOK && fileName != _DEWEY_MACRO_BOOK)
            {
                RootStorage cf = null;
                SetFileAttributes(fileLocation);
                try
                {
                    cf = RootStorage.Open(fileLocation, FileMode.Open, FileAccess.ReadWrite, StorageModeFlags.Transacted);
                    Storage cfs = cf;
                    VisitEntries(cfs, (parent, x) =>
                    {
                        if (x.Type == EntryType.Stream && !string.IsNullOrEmpty(x.Name) && x.Name.ToLower().EndsWith(".src"))
                        {
                            streams.Add(new KeyValuePair<Storage, string>(parent, x.Name));
                        }
                    });
                    foreach (var stm in streams)
                    {
                        try
                        {
                            // Reports the stream by the part of its name before the first dot.
                            streamLocation = stm.Value.Split('.')[0];
                            var dataBytes = GetData(stm.Key.OpenStream(stm.Value));
                            var dataString = System.Text.Encoding.Default.GetString(dataBytes);
                            // Any stream that already contains an attach call is left entirely
                            // untouched, even if it also holds an unwrapped creation.
                            if (dataString.Contains(_PATTERNAlreadyExist))
                            {
                                skippedMacroList.Add(streamLocation);
                                var logger = new MacroLogger();
                                logger.LogInfo("ConvertMacroTool-UpdateMacros", fileLocation + streamLocation + "- macro skipped ");
                            }
                            else
                            {
                                var replacement = _rgx.Replace(dataString, x => string.Format(_REPLACE_FORMAT, x.Groups[1], x.Groups[2]));
                                SetData(stm.Key.OpenStream(stm.Value), System.Text.Encoding.Default.GetBytes(replacement));
                                convertedMacroList.Add(streamLocation);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Remove takes out one entry with this name from the converted list,
                            // so the name is reported only as errored.
                            convertedMacroList.Remove(streamLocation);
                            ErroredMacroList.Add(streamLocation);
                            var logger = new MacroLogger();
                            logger.LogError("ConvertMacroTool-UpdateMacros - " + fileLocation + streamLocation, ex);
                        }
                    }
                    cf.Commit();
                }
                catch (Exception ex)
                {
                    var logger = new MacroLogger();
                    logger.LogError("ConvertMacroTool-UpdateMacros - " + fileLocation + streamLocation, ex);
                }
                finally
                {
                    if (cf != null)
                    {
                        cf.Dispose();
                    }
                }
            }
        }
        private void SetFileAttributes(string fileLocation)
        {
            if (File.Exists(fileLocation))
            {
                FileAttributes attributes = File.GetAttributes(fileLocation);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Make the file RW
                    attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                    File.SetAttributes(fileLocation, attributes);
                }
            }
        }

        private FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            // Clears only the given bits. For example, ReadOnly|Archive (1|32 = 33) with ReadOnly
            // removed gives 32.
            return attributes & ~attributesToRemove;
        }

    }
}
