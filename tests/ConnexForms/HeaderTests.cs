using System.Windows.Forms;
using CatRecordLib;
using DataLib;
using Xunit;

namespace Connex.Tests.ConnexForms
{
	// The header rows of a record window (above the fixed fields), as LocalDBBib opens a local save-file record (needs DISPLAY).
	public class HeaderTests
	{
		[Fact]
		public void LocalSaveFileRecord_ShowsItsSlotAndHoldings_HidesExpires()
		{
			Form host = new Form { IsMdiContainer = true, Width = 900, Height = 600 };
			host.Show();
			RecordManager mgr = new RecordManager(host, null);
			mgr.InstSymbol = "XYZ";
			try
			{
				CatRecordLib.CatRecord rec = mgr.CreateBibRecordFromXMLData(Db.Type.localBib,
					"<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     4a 4500</a><c001>1002</c001>" +
					"<v245 i1=\"1\" i2=\"0\"><sa><d>Sea stories.</d></sa></v245></OLUCRec>", "Books");
				rec.SavefileNumber = 2;
				rec.HoldingsCount = 1;
				rec.Held = false;
				mgr.AddRecord(rec);
				Application.DoEvents();

				Assert.Equal("Slot 2", rec.editor.GetSaveFileSlotDisplay());
				Assert.Equal("", rec.editor.GetSaveFileExpiresDisplay());
				Assert.Equal("Not held by XYZ - 1 other holding", rec.editor.HoldingsDisplay);
			}
			finally
			{
				mgr.CloseAllWindows(true, false);
				host.Dispose();
			}
		}
	}
}
