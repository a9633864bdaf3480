/*
 * Registers the COM server executable during setup: Install finds its folder from the Args
 * parameter, runs the current runtime's regasm.exe on it hidden, waits, and fails the install on a
 * non-zero exit.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;

namespace VELTARIX.Connexion.ComServiceCustomInstall
{
	[RunInstaller(true)]
	public class InstallCustomAction : Installer
	{
		public InstallCustomAction()
		{
		}
		public override void Install(IDictionary savedState)
		{
			try
			{
				base.Install(savedState);
				string strRuntimeDir = RuntimeEnvironment.GetRuntimeDirectory();
				string strParam = Context.Parameters["Args"];
				if(strParam != null)
				{
					// Cutting at this DLL's name keeps its folder, so
					// "C:\App\VELTARIX.Connexion.ComServiceCustomInstall.dll" becomes "C:\App\".
					int iFound = strParam.IndexOf("VELTARIX.Connexion.ComServiceCustomInstall.dll");
					if(iFound != -1)
					{
						strParam = strParam.Substring(0,iFound);
					}
				}
				// m_sQuote opens the quote that the literal closes after the exe name, which keeps
				// a path with spaces as one argument.
				Process p = System.Diagnostics.Process.Start(new ProcessStartInfo(strRuntimeDir + "regasm.exe") 
						{WindowStyle = ProcessWindowStyle.Hidden, 
						Arguments = m_sQuote + strParam + "VELTARIX.Connexion.ComService.exe\" /tlb:VELTARIX.Connexion.ComService.tlb /codebase /silent"});
				if(p != null)
				{
					p.WaitForExit();
					if(p.ExitCode != 0)
					{
						throw new InstallException("regasm.exe exited with code " + p.ExitCode);
					}
				}
			}
			catch (Exception e)
			{
				// Any failure, including the exit-code error above, is rethrown with only its
				// message.
				throw new InstallException(e.Message);
			}
		}

		private string m_sQuote = "\"";
	}
}
