/*
 * Implements IOmlCom with members that do nothing, so the application can keep calling the macro
 * interface when the real service cannot be reached; MacroHandler is the only member with visible
 * feedback, a message box.
 */
using System;
using System.Windows.Forms;
using UtilityLib;

namespace MacroEventLib
{
    public class OmlComStub : IOmlCom
    { 
        /// <summary>
        /// Running and Recording report 0 and the macro list is empty, while CanClose alone returns
        /// 1.
        /// </summary>
        public short Running => 0;
        public short Recording => 0;
        public string MacrosList => string.Empty;
        public short CanClose => 1;

        public void CompileMacro(string fullMacroName)
        {
            // Placeholder
        }
        
        public void DisposeObject(){}

        /// <summary>
        /// Returns true so callers carry on as if initialization succeeded, although no service
        /// exists behind this object.
        /// </summary>
        public bool Initialize(string macroDirectory, string appName, string helpFilePath)
        {
            // Placeholder
            return true;
        }

        /// <summary>
        /// Shows the message on every call and hands back IntPtr.Zero, so callers get a null handle
        /// rather than an exception.
        /// </summary>
        public IntPtr MacroHandler()
        {
            MessageBox.Show("Macro feature is unavailable. Macro component service is not running or not available.");
            return IntPtr.Zero;
        }

        public void PauseRecording()
        {
            // Placeholder
        }

        public void PrintMacro(string fullMacroName, string defaultPrinter, string fontName)
        {
            // Placeholder
        }

        public void Record(string text)
        {
            // Placeholder
        }

        public void ResumeRecording()
        {
            // Placeholder
        }

        public void RunMacro(string fullMacroName, short displayMessages)
        {
            // Placeholder
        }

        public void SetPath(string macroPath)
        {
            // Placeholder
        }

        public void StopMacro()
        {
            // Placeholder
        }

        public void StopRecording()
        {
            // Placeholder
        }
    }
}
