using System.Windows.Forms;
using System.Resources;

namespace Connex
{
	/// <summary>
	/// Summary description for ActiveLockInformation.
	/// </summary>
	internal class ActiveLockInformation
	{
		private Connex.AppDesktop m_App;

		public ActiveLockInformation(Connex.AppDesktop app)
		{
			m_App = app;
		}

		internal void LaunchLockSearching()      // This displays the active lock information dialog.
		{

			// Shown modally with the application window as owner; returns only once the dialog
			// closes.
			ActiveLockInformationDlg theDlg = new ActiveLockInformationDlg(m_App);
			
			theDlg.ShowDialog(m_App);
		}

	}
}
