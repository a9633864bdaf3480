using System;
using System.Drawing;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// The start-up splash: shown as soon as it is made (Main, before the main window), kept in
	/// front while Load runs, and closed by CloseSplash when Load ends.
	/// </summary>
	internal class SplashScreen : Form
	{
		private static SplashScreen m_Current = null;

		public SplashScreen()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			Size = new Size(420, 160);
			BackColor = Color.White;
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
			label.Text = Application.ProductName + "\r\n" + Application.ProductVersion;
			Controls.Add(label);
			m_Current = this;
			Show();
			Application.DoEvents();
		}

		public static void CloseSplash()
		{
			if (m_Current != null)
			{
				m_Current.Close();
				m_Current.Dispose();
				m_Current = null;
			}
		}
	}
}
