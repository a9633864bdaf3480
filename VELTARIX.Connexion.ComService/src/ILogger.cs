/*
 * Declares the error and macro-info logging calls that Logger implements.
 */
using System;

namespace VELTARIX.Connexion.ComService
{
    public interface ILogger
    {
        void LogError(Exception ex, string methodName);
        void LogMacroInfo(string message);
    }
}
