using System.Windows.Forms;
using Xunit;

namespace Connex.Tests.CatRecord
{
	public partial class CatRecordTests
	{
		// Action > Export (and the other list actions that ask for the active record first) with a record window open
		// behind the active list: no record is active, so the action takes the list's selected rows (it took the hidden record)
		[Fact]
		public void NoActiveRecordWhileAListIsActive()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(rec);
			Application.DoEvents();
			Assert.Same(rec, m_Mgr.GetActiveRecord());

			Form list = new Form { MdiParent = m_Host, Text = "Local Bibliographic Save File" };
			list.Show();
			list.Activate();
			Application.DoEvents();
			Assert.Same(list, m_Host.ActiveMdiChild);
			Assert.Null(m_Mgr.GetActiveRecord());
			list.Dispose();
		}

		// a record opened after Window > Close Window takes the closed window's size (Mono scaled it up by 1.28 as it loaded)
		[Fact]
		public void ARecordWindowOpensAtTheSizeTheLastOneClosedWith()
		{
			m_Mgr.NextMDISize = new System.Drawing.Size(735, 342);
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(rec);
			Application.DoEvents();
			Assert.Equal(new System.Drawing.Size(735, 342), rec.editor.Size);
		}

		// a record opened after a maximized one was closed opens maximized (it opened normal, at the maximized size and place)
		[Fact]
		public void ARecordWindowOpensMaximizedAfterAMaximizedOneClosed()
		{
			CatRecordLib.CatRecord rec = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(rec);
			Application.DoEvents();
			rec.editor.WindowState = FormWindowState.Maximized;
			m_Mgr.RemoveRecordNoSavedPrompt(rec);
			CatRecordLib.CatRecord next = m_Mgr.ConvertRecord(Cdf, 0);
			m_Mgr.AddRecord(next);
			Application.DoEvents();
			Assert.Equal(FormWindowState.Maximized, next.editor.WindowState);
		}
	}
}
