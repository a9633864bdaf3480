/*
 * Exposes one OmlDocClass document to COM clients through IOmlCom, registered by Program in the
 * running object table. Members forward to the shared m_Oml field, and most wrap the call so that
 * failures go to the log and the COM caller gets a default value or nothing instead of an
 * exception. DisposeObject releases the document and clears the field, after which forwarded calls
 * fail. MacroHandler is the member that starts its own thread and blocks until the process has a
 * main window.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using OMLComLib;

namespace VELTARIX.Connexion.ComService
{
    [Guid("7F173621-6063-4A67-B17B-10C16CE6811E")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class OmlCom : IOmlCom
    {        
        /// <summary>
        /// Shared by every member; created in the constructor and set to null only by
        /// DisposeObject.
        /// </summary>
        public OmlDocClass m_Oml;
        ILogger _logger;

        public OmlCom()
        {
            if (null == m_Oml)
                m_Oml = new OmlDocClass();

            _logger = new Logger();
        }

        public short Running
        {
            get
            {
                try
                {
                    // Any failure, including a null m_Oml after DisposeObject, is reported as 1,
                    // so callers see the document as busy.
                    return m_Oml.Running;
                }
                catch (Exception)
                {
                    return 1;
                }
            }
        }

        public short Recording
        {
            get
            {
                try
                {
                    // On failure this reports 0, meaning not recording.
                    return m_Oml.Recording;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public string MacrosList
        {
            get
            {
                // Not wrapped like the other members: an exception from the document, or a null
                // m_Oml, reaches the COM caller.
                return m_Oml.MacrosList;
            }
        }

        public short CanClose
        {
            get
            {
                // Like MacrosList, an exception here is passed to the caller.
                return m_Oml.CanClose;
            }
        }

        /// <summary>
        /// Only a value of exactly 1 blocks, for one second; any other value returns at once.
        /// </summary>
        private void OnPauseResumeRecording(short pause)
        {
            // if paused then sleep the thread to allow more user interaction
            if (1 == pause)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Runs the document's macro handler on a new thread, then returns this process's main
        /// window handle, or IntPtr.Zero if setup throws.
        /// </summary>
        public IntPtr MacroHandler()
        {
            try
            {
                //  we are getting a handle to our macro so it doesn't get lost when we start up a new connexion
                Process proc = Process.GetCurrentProcess();
                proc.Refresh();

                ThreadStart s = new ThreadStart(() =>
                {
                    try
                    {
                        // An exception on this thread can't reach the caller of MacroHandler, so
                        // it is logged here.
                        m_Oml.MacroHandler();
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "VELTARIX.Connexion.ComService.MacroHandler");
                        // The error is logged and not rethrown, since an unhandled exception on
                        // this thread would end the process.
                    }
                });

                // A new Thread is a foreground thread by default, so it keeps the process alive
                // until m_Oml.MacroHandler returns.
                new Thread(s).Start();

                // wait until we have a handle to the parent
                // (Mono reports no main window handle, always zero: there it is not waited for.)
                do
                {
                } while (proc.MainWindowHandle == IntPtr.Zero && Type.GetType("Mono.Runtime") == null);

                // On Mono this is zero, because the loop exits without a handle.
                return proc.MainWindowHandle;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.MacroHandler");
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Like the forwarding methods below it, a failure is logged under the full method name and
        /// swallowed, so the COM caller sees no error.
        /// </summary>
        public void PauseRecording()
        {
            try
            {
                m_Oml.PauseRecording();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.PauseRecording");
            }
        }

        public void PrintMacro(string fullMacroName, string defaultPrinter, string fontName)
        {
            try
            {
                m_Oml.PrintMacro(fullMacroName, defaultPrinter, fontName);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.PrintMacro");
            }
        }

        public void Record(string text)
        {
            try
            {
                // Text goes to the document's recording unchanged.
                m_Oml.Record(text);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.Record");
            }
        }

        public void ResumeRecording()
        {
            try
            {
                m_Oml.ResumeRecording();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.ResumeRecording");
            }
        }

        public void RunMacro(string fullMacroName, short displayMessages)
        {
            try
            {
                // displayMessages is passed to the document as is, with no check on its value
                // here.
                m_Oml.RunMacro(fullMacroName, displayMessages);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.RunMacro");
            }
        }

        public void SetPath(string macroPath)
        {
            try
            {
                // The path is stored by the document; this method keeps no copy.
                m_Oml.SetPath(macroPath);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.SetPath");
            }
        }

        public void StopMacro()
        {
            try
            {
                m_Oml.StopMacro();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.StopMacro");
            }
        }

        public void StopRecording()
        {
            try
            {
                m_Oml.StopRecording();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.StopRecording");
            }
        }

        /// <summary>
        /// Not wrapped: ReleaseComObject is called only when m_Oml is set, and clearing the field
        /// makes a second call do nothing.
        /// </summary>
        public void DisposeObject()
        {
            if (null != m_Oml)
            {
                // This drops this wrapper's reference to the COM document; members that use m_Oml
                // afterwards fail.
                Marshal.ReleaseComObject(m_Oml);
                m_Oml = null;
            }
        }

        public void CompileMacro(string fullMacroName)
        {
            try
            {
                // The entry is written before compiling, so the attempt is recorded even if
                // CompileMacro throws.
                _logger.LogMacroInfo("Compiling Macro: " + fullMacroName);
                m_Oml.CompileMacro(fullMacroName);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.CompileMacro");
            }
        }
    }
}
