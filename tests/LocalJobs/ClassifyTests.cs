using System;
using System.IO;
using CatRecordLib;
using Connex;
using OptionsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.LocalJobs
{
	// Edit > Classify as the menu calls it (Classify.GetClassNumber, then the 050/082 field is built from the answer) against
	// the Classify stand-in of stubs/services (started by tests/Services' fixture); the address comes from WebLinks.xml.
	[Collection("OptionsAndRemoting")]
	public class ClassifyTests : IClassFixture<Connex.Tests.ServiceStubs.ServiceStubServer>, IDisposable
	{
		readonly Connex.Tests.ServiceStubs.ServiceStubServer m_Server;
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "classify-" + Guid.NewGuid().ToString("N"));

		public ClassifyTests(Connex.Tests.ServiceStubs.ServiceStubServer server)
		{
			m_Server = server;
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		// the record's ISBN is looked up; a known work gives its LC class number, an unknown one "not found"
		[Fact]
		public void Classify_IsbnGivesTheLcClassNumber()
		{
			string sWebLinks = Path.Combine(m_sDir, "WebLinks.xml");
			File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"ClassifyService\">"
				+ "<item key=\"General\" value=\"" + m_Server.Base + "classify?\" /></section></UserOptions>");
			LaunchAssociatedApplication.WebLinksPath = sWebLinks;
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				Classify classify = new Classify(app);
				string sClass = "";
				BibRecord rec = (BibRecord)app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf.Replace("<v245",
					"<v020 i1=\" \" i2=\" \"><sa><d>0131103628</d></sa></v020><v245"), 0);
				Assert.Equal(Classify.CS_Status_Success, classify.GetClassNumber(rec, ClassifyScheme.eLC, false, ref sClass));
				Assert.Contains("QA76.73.C15", sClass);

				BibRecord other = (BibRecord)app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf.Replace("<v245",
					"<v020 i1=\" \" i2=\" \"><sa><d>0000000000</d></sa></v020><v245"), 0);
				Assert.Equal(Classify.CS_Status_Not_Found, new Classify(app).GetClassNumber(other, ClassifyScheme.eLC, false, ref sClass));
				// Edit > Classify again with the same Classify: only the second record's own numbers are looked up
				Assert.Equal(Classify.CS_Status_Not_Found, classify.GetClassNumber(other, ClassifyScheme.eLC, false, ref sClass));
				// a further request in a row still reaches the service (each answer gives its connection back)
				Assert.Equal(Classify.CS_Status_Success, new Classify(app).GetClassNumber(rec, ClassifyScheme.eLC, false, ref sClass));
				app.Dispose();
			});
		}
	}
}
