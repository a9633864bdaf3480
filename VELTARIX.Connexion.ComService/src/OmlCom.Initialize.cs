using System;

namespace VELTARIX.Connexion.ComService
{
    /// <summary>
    /// The rest of OmlCom: Initialize (DispId 1 of IOmlCom), missing from this part. OmlCom also
    /// implements MacroEventLib's declaration of the same COM interface (MacroEventLib.IOmlCom: same Guid,
    /// same DispIds), so where no COM Running Object Table exists the client can use it in-process.
    /// </summary>
    public partial class OmlCom : MacroEventLib.IOmlCom
    {
        /// <summary>
        /// Hands the macro folder, application name and help path to the engine; failures are
        /// logged like the other commands and report false.
        /// </summary>
        public bool Initialize(string macroDirectory, string appName, string helpFilePath)
        {
            try
            {
                return m_Oml.Initialize(macroDirectory, appName, helpFilePath);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "VELTARIX.Connexion.ComService.Initialize");
            }
            return false;
        }
    }
}
