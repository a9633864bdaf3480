using System.Runtime.InteropServices;

namespace VELTARIX.Connexion.ComService
{
    /// <summary>
    /// P/Invoke declarations; the return value is an HRESULT and is not checked by the caller.
    /// </summary>
    internal class NativeMethods
    {
        // Takes an implementation object and registers that object in the ROT in an application automation scenario.
        [DllImport("oleaut32.dll")]
        internal static extern int RegisterActiveObject([MarshalAs(UnmanagedType.IUnknown)] object punk, ref System.Guid rclsid, uint dwFlags, out int pdwRegister);
    }
}
