using System.Windows.Forms;
using Xunit;

namespace Connex.Tests.ConnexForms
{
	// The dialogs' form resources (Connex/resx): laid out inside the window, with the items the code reads (Xvfb display needed).
	public class FormResourceTests
	{
		static void Pump()
		{
			for (int i = 0; i < 10; i++)
				Application.DoEvents();
		}

		static void AssertInside(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (!c.Visible)
					continue;
				Assert.True(c.Left >= 0 && c.Top >= 0 && c.Right <= parent.ClientSize.Width && c.Bottom <= parent.ClientSize.Height,
					c.Name + " " + c.Bounds + " lies outside " + parent.Name + " " + parent.ClientSize);
				AssertInside(c);
			}
		}

		// A prompt as the program opens it: every control sits inside its parent, the buttons carry their captions.
		[Fact]
		public void GenericPrompt_OpensLaidOut()
		{
			using (var dlg = new global::Connex.GenericPromptDlg(null, "Delete", "Delete the record?", false, MessageBoxButtons.OKCancel))
			{
				dlg.Show();
				Pump();
				AssertInside(dlg);
				Assert.Equal("Delete the record?", dlg.Controls.Find("label1", true)[0].Text);
				Assert.Equal("Cancel", dlg.Controls.Find("IDCANCEL", true)[0].Text);
			}
		}

		// Options > Offline cataloging: the long scheme name OptionsDlg hands in is one of the drop list's items, so OK gives it back.
		[Fact]
		public void OfflineCataloging_OK_KeepsTheSchemeHandedIn()
		{
			if (global::Connex.AppDesktop.m_ci == null)
				global::Connex.AppDesktop.m_ci = System.Globalization.CultureInfo.CurrentUICulture;  // as the program's start sets it
			using (var dlg = new global::Connex.OptionsOfflineCatalogingDlg("National Library of Medicine", "dlm", "dlm", ""))
			{
				dlg.Show();
				Pump();
				((Button)dlg.Controls.Find("IDOK", true)[0]).PerformClick();
				Assert.Equal("National Library of Medicine", dlg.OfflineClassScheme);
			}
		}
	}
}
