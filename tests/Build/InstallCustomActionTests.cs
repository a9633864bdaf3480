using Xunit;

namespace Connex.Tests.Build
{
	public class InstallCustomActionTests
	{
		[Fact]
		public void InstallerIsRegisteredForWindowsInstaller()
		{
			var attr = (System.ComponentModel.RunInstallerAttribute)System.Attribute.GetCustomAttribute(typeof(InstallCustomAction.InstallCustomAction), typeof(System.ComponentModel.RunInstallerAttribute));
			Assert.True(attr.RunInstaller);
		}
	}
}
