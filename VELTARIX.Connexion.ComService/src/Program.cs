using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using VELTARIX.Connexion.ComService;

namespace VELTARIX.Connexion.ComService
{
    class Program
    {
        /// <summary>
        /// Cookie returned by RegisterActiveObject, kept so the registration could later be
        /// revoked.
        /// </summary>
        public static int m_dwRegister;
        static void Main(string[] args)
        {
            ILogger _logger = new Logger();
            try
            {
                OmlCom obj = new OmlCom();
                // Derives the same CLSID as the Guid attribute on OmlCom, so clients can find the
                // instance in the ROT by that class.
                Guid guid = System.Runtime.InteropServices.Marshal.GenerateGuidForType(typeof(OmlCom));
                // Flag 0 registers a strong reference, which holds the object in the ROT for the
                // life of the process.
                NativeMethods.RegisterActiveObject(obj, ref guid, 0, out m_dwRegister);

                // we run forever waiting for calls
                //   breaking this runs causes the parent process to release the Local Service
                Application.Run();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.Main");
            }
        }

    }
}
