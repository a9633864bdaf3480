/*
 * Declares the COM-visible automation contract for macro control: running, recording, listing,
 * printing and compiling macros. The fixed Guid and DispId values are what late-bound COM clients
 * bind to. OmlCom implements it by passing each call to its OmlDocClass document.
 */
using System;
using System.Runtime.InteropServices;


namespace VELTARIX.Connexion.ComService
{
    /// <summary>
    /// Oml Interface to send commands to the outside world for C# macros
    /// </summary>
    [Guid("5204371D-C560-4ECD-A48B-75B58B5DFD6C"), ComVisible(true)]
    public interface IOmlCom
    {
        /// <summary>
        /// DispIds are matched by number by dispatch callers, so renumbering or reordering them
        /// breaks existing clients.
        /// </summary>
        [DispId(1)]
        bool Initialize(string macroDirectory, string appName, string helpFilePath);

        [DispId(2)]
        IntPtr MacroHandler();

        [DispId(3)]
        void RunMacro(string fullMacroName, short displayMessages);

        [DispId(4)]
        void StopMacro();

        [DispId(5)]
        void SetPath(string macroPath);

        /// <summary>
        /// Short rather than bool, and OmlCom reports 1 here when the document cannot be queried.
        /// </summary>
        [DispId(6)]
        short Running { get; }

        [DispId(7)]
        short Recording { get; }

        [DispId(8)]
        void Record(string text);

        [DispId(9)]
        void PauseRecording();

        [DispId(10)]
        void StopRecording();

        [DispId(11)]
        string MacrosList { get; }

        [DispId(12)]
        void PrintMacro(string fullMacroName, string defaultPrinter, string fontName);

        [DispId(13)]
        short CanClose { get; }

        [DispId(14)]
        void ResumeRecording();

        [DispId(15)]
        void DisposeObject();

        [DispId(16)]
        void CompileMacro(string fullMacroName);
    }
}
