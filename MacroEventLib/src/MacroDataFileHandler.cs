using System.IO;

namespace MacroEventLib
{
    /// <summary>
    /// responsible to hadle read/write operation for macro
    /// </summary>
    internal class MacroDataFileHandler : IMacroDataHandler
    {
        private string _path;
        public MacroDataFileHandler(string path)
        {
            _path = path;
        }
        /// <summary>
        /// responsible to retrieve macrodata from location
        /// </summary>
        /// <returns></returns>
        public string RetrieveMacroData()
        {
            string macroData = $"";
            // The whole file is read as one string with the reader's default encoding; a missing
            // path throws here rather than returning empty text.
            using (StreamReader reader = new StreamReader(_path))
            {
                macroData = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();

            }
            return macroData;

        }
        /// <summary>
        /// responsible to write macro data at location
        /// </summary>
        /// <param name="data"></param>
        public void WriteMacroData(string data)
        {
            // The file at _path is overwritten, not appended, and created if absent.
            using (StreamWriter writer = new StreamWriter(_path))
            {
                writer.Write(data);
                writer.Close();
            }
        }
    }
}
