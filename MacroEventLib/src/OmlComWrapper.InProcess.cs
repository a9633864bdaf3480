using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MacroEventLib
{
    public partial class OmlComWrapper
    {
        /// <summary>
        /// Where the COM Running Object Table is absent (Marshal.GetActiveObject throws
        /// NotImplementedException, as on Mono), the macro service's own OmlCom is created
        /// in-process from its assembly next to the program (loaded by name: it references this
        /// library). Null where the table exists, or the service assembly is not there.
        /// </summary>
        private static IOmlCom CreateInProcessService()
        {
            try
            {
                Marshal.GetActiveObject("VELTARIX.Connexion.ComService.OmlCom");
                return null;
            }
            catch (NotImplementedException)
            {
            }
            catch (Exception)
            {
                return null;
            }

            string servicePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VELTARIX.Connexion.ComService.exe");
            if (!File.Exists(servicePath))
            {
                return null;
            }
            return (IOmlCom)Activator.CreateInstance(Assembly.LoadFrom(servicePath).GetType("VELTARIX.Connexion.ComService.OmlCom", true));
        }
    }
}
