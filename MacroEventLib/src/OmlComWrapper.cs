/*
 * Puts the macro COM service behind the same IOmlCom interface by locating it once in Initialize
 * and then forwarding each call and property read to the stored client. Initialize must run first,
 * because every forward dereferences _comClient. DisposeObject ends the session: it tells the
 * service to dispose, releases the COM reference and clears the field.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using UtilityLib;

namespace MacroEventLib
{
    public partial class OmlComWrapper : IOmlCom
    {
        /// <summary>
        /// Null until Initialize obtains a client, and null again after DisposeObject; any
        /// forwarding member called while it is null throws NullReferenceException.
        /// </summary>
        private IOmlCom _comClient;
        /// <summary>
        /// Allows attempts 0 through 3: that is four GetActiveObject calls with three one-second
        /// waits between them, after which the last failure is rethrown.
        /// </summary>
        private const short RETRY_COUNT = 3;

        public short Running => _comClient.Running;

        public short Recording => _comClient.Recording;

        public string MacrosList => _comClient.MacrosList;

        public short CanClose => _comClient.CanClose;
        
        /// <summary>
        /// Returns false only when no COM app path is registered (and no in-process service can be
        /// made); once a client is obtained, the service's own Initialize result is ignored.
        /// </summary>
        public bool Initialize(string macroDirectory, string appName, string helpFilePath)
        {
            string appPath = Utility.GetCOMAppPath("VELTARIX.Connexion.ComService.OmlCom");
            
            // Where there is no COM Running Object Table, the service is made in-process instead.
            if (string.IsNullOrEmpty(appPath) && (_comClient = CreateInProcessService()) == null)
            { 
                return false;      
            }

            short retryAttempt = 0;

            do
            {
                // The ?? keeps an in-process or previously obtained client without querying the
                // Running Object Table.
                _comClient = _comClient ?? GetComServiceObject(retryAttempt); 
                retryAttempt++;

            } while (_comClient == null && retryAttempt <= RETRY_COUNT);
            
            // The loop can only exit with a non-null client, since the final failed attempt throws
            // instead of returning null.
            _comClient.Initialize(macroDirectory, appName, helpFilePath);

            return true;
        }

        private IOmlCom GetComServiceObject(short retryAttempt)
        {
            try
            {
                // GetActiveObject finds an instance already registered under the ProgID; it does
                // not start the service.
                return (IOmlCom)Marshal.GetActiveObject("VELTARIX.Connexion.ComService.OmlCom");
            }
            catch
            {
                if (retryAttempt >= RETRY_COUNT)
                { 
                    throw;
                }

                Thread.Sleep(1000);
                return null;    
            }
        }

        public IntPtr MacroHandler()
        {
            return _comClient.MacroHandler();
        }

        public void PauseRecording()
        {
            _comClient.PauseRecording();
        }

        public void PrintMacro(string fullMacroName, string defaultPrinter, string fontName)
        {
            _comClient.PrintMacro(fullMacroName, defaultPrinter, fontName);
        }

        public void Record(string text)
        {
            _comClient.Record(text);
        }

        public void ResumeRecording()
        {
            _comClient.ResumeRecording();
        }

        public void RunMacro(string fullMacroName, short displayMessages)
        {
            _comClient.RunMacro(fullMacroName, displayMessages);
        }

        public void SetPath(string macroPath)
        {
            _comClient.SetPath(macroPath);
        }

        public void StopMacro()
        {
            _comClient.StopMacro();
        }

        public void StopRecording()
        {
            _comClient.StopRecording();
        }
        
        public void DisposeObject()
        {
            if (_comClient != null)
            {
                _comClient.DisposeObject();
                Marshal.ReleaseComObject(_comClient);
                // Clearing the field makes a repeated DisposeObject call do nothing.
                _comClient = null;
            }
        }

        public void CompileMacro(string fullMacroName)
        {
            _comClient.CompileMacro(fullMacroName);
        }
    }
}
