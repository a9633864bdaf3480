/*
 * Defines the COM-visible contract callers use to drive a macro service. The service is
 * initialized once with a macro directory, application name and help file. Callers then run, stop,
 * record, list, print and compile macros, and finally release the service through DisposeObject.
 * Status values are reported as short flags rather than bool.
 */
using System.Runtime.InteropServices;

namespace MacroEventLib
{
    [GuidAttribute("5204371D-C560-4ECD-A48B-75B58B5DFD6C"),
     ComVisibleAttribute(true)]
    public interface IOmlCom
    {
        /// <summary>
        /// Each DispId is the dispatch number that late-bound COM clients call by, so renumbering
        /// breaks existing callers.
        /// </summary>
        [DispId(1)]
        bool Initialize(string macroDirectory, string appName, string helpFilePath);

        [DispId(2)]
        System.IntPtr MacroHandler();

        [DispId(3)]
        void RunMacro(string fullMacroName, short displayMessages);

        [DispId(4)]
        void StopMacro();

        [DispId(5)]
        void SetPath(string macroPath);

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
