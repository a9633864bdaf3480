using System;
using System.Collections.Specialized;
using System.Linq;
using Connex;
using ConnexionUISchema;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// The online lists (WorldCat truncated list, authority history search and browse, WorldCat browse, Merge)
	// through Connex's HostSession / ListManager and DataLib's HostUI as the program calls them, against the host stand-in.
	public partial class HostJobsTests
	{
		// View > List Type > Truncated over "ti:adventures": the row of record 1001 (held by XYZ and one other library)
		// names its author whole in "Name or 245" and is marked held
		[Fact]
		public void WorldCatTruncatedList_NameOr245AndHeld()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(2, session.Search(databaseId.oluc, Query("ti:adventures"), false, false, false, false, out rec, ref list, ref errors));
				string[] row = new ListManager(app).BuildOLUCTruncTitleEntry((OLUCBriefTruncListEntry)list.Data[0]).Split('\t');
				Assert.Equal("Twain, Mark, 1835-1910.", row[2]);
				Assert.Equal(Utility.GetHeldName(), row[6]);
				Assert.Equal("2", row[7]);
			});
		}

		// a WorldCat list over a query whose first word is one letter ("x rays"): the truncated list takes the main-entry
		// layout (taking the word's first two letters threw)
		[Fact]
		public void TruncatedList_OneLetterFirstWord_MainEntryLayout()
		{
			WithSession((app, session) =>
			{
				ListManager lists = new ListManager(app);
				Assert.Equal(TruncListType.eTLMainEntry, lists.GetTruncListType("x rays"));
				Assert.Equal(TruncListType.eTLMainEntry, lists.GetGlimirTruncListType("x rays"));
			});
		}

		// Authorities > Search > LC Names and Subjects History, "me:18*": a history list of the two headings
		[Fact]
		public void SearchAuthorityHistory_GivesHistoryList()
		{
			WithSession((app, session) =>
			{
				HostQuery query = new HostQuery();
				query.InitializeCommand("me:18*", Db.Type.onlineAuthHistory);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(2, session.Search(databaseId.AuthHistory, query, false, false, false, false, out rec, ref list, ref errors));
				Assert.IsType<OnlineAuthHistoryBriefList>(list);
				Assert.StartsWith("Twain, Mark", ((StringCollection)list.Data[0])[1]);
			});
		}

		// Authorities > Browse > LC Names and Subjects History by Main Entry: only the records' headings
		[Fact]
		public void BrowseAuthorityHistory_ByMainEntry_ListsHeadings()
		{
			WithSession((app, session) =>
			{
				int nTerms; HitList list; StringCollection errors;
				Assert.Equal(statusCode.SUCCESS, HostUI.Browse(app.m_UserInfo.SessionID, databaseId.AuthHistory, "a", "me", false, direction.next, out nTerms, out list, out errors));
				Assert.Equal(new[] { "Melville, Herman, 1819-1891", "Mississippi River", "Twain, Mark, 1835-1910", "Whaling" },
					list.Data.Cast<StringCollection>().Select(t => t[0]).ToArray());
			});
		}

		// Cataloging > Browse > WorldCat by author: the closest match is the first term's place on the page (the status
		// bar's "1 of 2"), and the second term's place fetches its records
		[Fact]
		public void BrowseWorldCat_TermIdsArePlacesOnThePage()
		{
			WithSession((app, session) =>
			{
				int nTerms; HitList list; StringCollection errors;
				Assert.Equal(statusCode.SUCCESS, HostUI.Browse(app.m_UserInfo.SessionID, databaseId.oluc, "melville", "au", false, direction.next, out nTerms, out list, out errors));
				Assert.Equal(1, list.ClosestMatchId);
				Assert.Equal("2", ((StringCollection)list.Data[1])[1]);

				int nHits; HitList hits; object record; int nHoldings; bool bHeld, bLocal, bLocked, bFetched; string sReplaced, sCheckSum, sEdit; DateTime dtExpire;
				list.GetItem(2, out nHits, out hits, out record, out nHoldings, out bHeld, out bLocal, out sReplaced, out sCheckSum, out bLocked, out dtExpire, out sEdit, out errors, out bFetched);
				Assert.Equal(2, nHits);
			});
		}

		// MCS Cataloging > Search "au:twain" (the test user's institution catalogs in MCSCat): a list of the two MCSCat
		// records, whose first opens as the MCS record 1001
		[Fact]
		public void SearchMCSCat_GivesList_OpensRecord()
		{
			WithSession((app, session) =>
			{
				Assert.True(app.m_UserInfo.IsMCSCatInst);
				app.m_ListManager = new ListManager(app);
				HostQuery query = new HostQuery();
				query.InitializeCommand("au:twain", Db.Type.onlineMCSCat);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(2, session.Search(databaseId.MCSCat, query, false, false, false, false, out rec, ref list, ref errors));
				Assert.IsType<OnlineMCSCatTruncList>(list);
				Assert.Equal(1, session.GetItem(list, 1, 1, list.Data.Count, false, false, out rec));
				Assert.Equal(Db.Type.onlineMCSCat, rec.DatabaseID);
				Assert.Equal(1001, rec.GetVELTARIXNumber());
			});
		}

		// Merge > Link Bib with 1002 and 1003: the linked list of the two records with their holdings, then Merge keeps 1002
		[Fact]
		public void LinkBibs_OpensLinkedList_ThenMerge()
		{
			// a host of its own: the merge deletes 1003 from the store that the class's other tests read
			using (Connex.Tests.HostStub.HostStubTests.Server server = new Connex.Tests.HostStub.HostStubTests.Server())
			WithSession(server.BaseUri, m_sDir, (app, session) =>
			{
				app.m_ListManager = new ListManager(app);
				Assert.True(session.VELTARIXLinkBibs(new[] { "1002", "1003" }, false));
				HitList linked = app.m_ListManager.GetHitList(HitList.ListType.onlineLinkedBibs);
				Assert.Equal(2, linked.Data.Count);

				CatRecordLib.CatRecord merged;
				Assert.True(session.VELTARIXMergeRecords(linked, false, out merged));
				Assert.Equal(1002, merged.GetVELTARIXNumber());
			});
		}
	}
}
