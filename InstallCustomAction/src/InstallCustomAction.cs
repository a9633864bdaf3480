/*
 * Installer custom action that prepares the program's assemblies after setup copies them and
 * removes their native images on uninstall. Install takes the install folder from the "Args"
 * context parameter and runs the runtime's ngen.exe on eleven files under Program\, one after
 * another. It then runs regasm.exe to register connex.exe for COM with a type library and
 * codebase. Uninstall finds the folder the same way and runs ngen /delete on the same eleven
 * files. Any exception is rethrown as an InstallException carrying only the message, so the setup
 * engine sees a failed step.
 */
using System;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Configuration.Install;

namespace InstallCustomAction
{
	[RunInstaller(true)] 
	public class InstallCustomAction : Installer
	{
		private string m_sQuote = "\"";

		public InstallCustomAction()
		{
		}

		public override void Install(IDictionary savedState)
		{
			try
			{
				// If the base step throws, no tool is started.
				base.Install(savedState);
				// The runtime directory ends in a separator, so tool names are appended directly
				// and match the running runtime version.
				string sNgen		= RuntimeEnvironment.GetRuntimeDirectory();

				// "Args" is expected to hold this assembly's full path. Everything from the file
				// name onward is cut, leaving the folder with its trailing backslash:
				// "C:\App\InstallCustomAction.dll" becomes "C:\App\", giving
				// "C:\App\Program\Connex.exe". If the name is absent, the whole value is used as
				// the prefix. If the parameter is missing, null concatenates as empty and the
				// paths become relative.
				string sInstallPath	= Context.Parameters["Args"];
				if (sInstallPath != null)
				{
					int nPos		= sInstallPath.IndexOf("InstallCustomAction.dll");
					if (nPos != -1)
						sInstallPath= sInstallPath.Substring(0, nPos);
				}

				// One start info is reused for every ngen run; only Arguments changes between
				// them.
				ProcessStartInfo startInfo = new ProcessStartInfo(sNgen + "ngen.exe");
				startInfo.WindowStyle		= ProcessWindowStyle.Hidden;
				startInfo.Arguments			= m_sQuote + sInstallPath + @"Program\Connex.exe" + '\u0022';

				// Each tool run is waited for before the next starts, so the assemblies are
				// processed one at a time in this order. The exit code of ngen is not read, so a
				// failed native image does not stop the install.
				Process p = Process.Start(startInfo);
				// Process.Start can return null when no new process is started; the wait is then
				// skipped.
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\KeymapsLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\CatRecordLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\DataLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\LabelEditorLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\ListLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\TemplateEditor.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();
 
				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\Remoting.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\UtilityLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\OptionsLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\Z3950SearchLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				// A fresh start info is needed because the executable changes; /codebase records
				// the file location and /tlb exports a type library.
				startInfo				= new ProcessStartInfo (sNgen + "regasm.exe");
				startInfo.WindowStyle	= ProcessWindowStyle.Hidden;
				startInfo.Arguments		= m_sQuote + sInstallPath + @"Program\connex.exe" + m_sQuote + " /tlb:connex.tlb /codebase /silent";
				p = Process.Start(startInfo);
				if (p != null)
				{
					p.WaitForExit();
					// Unlike the ngen runs, a nonzero regasm exit code fails the install.
					if (p.ExitCode != 0)
						throw new InstallException("regasm.exe exited with code " + p.ExitCode);
				}
			}
			catch (Exception e)
			{
				// This also catches the InstallException thrown above; only the message survives,
				// not the inner exception or stack.
				throw new InstallException(e.Message);
			}
		}

		public override void Uninstall(IDictionary savedState)
		{
			try
			{
				base.Uninstall(savedState);
				string sNgen		= RuntimeEnvironment.GetRuntimeDirectory();

				string sInstallPath	= Context.Parameters["Args"];
				if (sInstallPath != null)
				{
					int nPos		= sInstallPath.IndexOf("InstallCustomAction.dll");
					if (nPos != -1)
						sInstallPath= sInstallPath.Substring(0, nPos);
				}

				ProcessStartInfo startInfo = new ProcessStartInfo(sNgen +  "ngen.exe");
				startInfo.WindowStyle		= ProcessWindowStyle.Hidden;
				// /delete removes the native image made during install, for the same files in the
				// same order.
				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\Connex.exe" + '\u0022';
				Process p					= Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\KeymapsLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\CatRecordLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\DataLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\LabelEditorLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\ListLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\TemplateEditor.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();
 
				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\Remoting.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\UtilityLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\OptionsLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();

				startInfo.Arguments		= "/delete \"" + sInstallPath + @"Program\Z3950SearchLib.dll" + '\u0022';
				p = Process.Start(startInfo);
				if (p != null)
					p.WaitForExit();
			}
			catch (Exception e)
			{
				// Failures here surface as an uninstall error with only the message kept.
				throw new InstallException(e.Message);
			}
		}
	}
}
