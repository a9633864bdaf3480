using System.Xml.Serialization;

namespace MacroEventLib
{
    /// <summary>
    /// this class holds the name and the update state of a macro file
    /// </summary>
    public class MacroFile
    {
        /// <summary>
        /// IsUpdated starts false so a new entry is picked up by ConvertMacrosFromList as still
        /// needing conversion.
        /// </summary>
        public MacroFile()
        {
            IsUpdated = false;
        }
        public string Name { get; set; }
        public bool IsUpdated { get; set; }
    }
}
