// Stand-in for the online cataloguing service's request handling: each connexionRequest kind the client sends
// (logon/logoff/refresh, search/fetch/browse, the record actions, holdings, locks, save file, constant data, status,
// user and lock information) is done over the record store and answered with the response the client reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ConnexionUISchema;

namespace HostStub
{
	internal class Session
	{
		public string Id;
		public User User;
		public DateTime Start = DateTime.Now;
		public Dictionary<string, HitListState> Lists = new Dictionary<string, HitListState>();
		public Dictionary<string, List<StoredRecord>> BrowseTerms = new Dictionary<string, List<StoredRecord>>();
	}

	internal class HitListState
	{
		public databaseId Db;
		public List<int> Nums;
		public string Query;
	}

	internal class RecordLock
	{
		public string Session, User, EditSession;
		public DateTime Since = DateTime.Now, Expires;
	}

	internal class Host
	{
		const int BriefPage = 100;
		readonly Store m_Store;
		readonly Dictionary<string, Session> m_Sessions = new Dictionary<string, Session>();
		readonly Dictionary<string, RecordLock> m_Locks = new Dictionary<string, RecordLock>();
		int m_nNext = 1;

		public Host(Store store) { m_Store = store; }

		public static connexionResponse Bad(string message)
		{
			return new connexionResponse { ResponseType = ResponseType.badResponse, Item = new BadResponse { diagnosticMessage = message } };
		}

		static connexionResponse Reply(ResponseType type, object item)
		{
			return new connexionResponse { ResponseType = type, Item = item };
		}

		static ErrorsListError[] Errors(params string[] texts)
		{
			return texts.Length == 0 ? null : texts.Select(t => new ErrorsListError { errorText = t, errorMsgType = errorMsgType.error }).ToArray();
		}

		public connexionResponse Handle(string sid, connexionRequest req)
		{
			if (req.Item is logonRequest)
				return Logon((logonRequest)req.Item);
			Session s;
			if (!m_Sessions.TryGetValue(sid ?? "", out s))
				return Bad("session " + sid + " is not logged on");
			object r = req.Item;
			if (r is logoffRequest) return Logoff(s);
			if (r is refreshSessionRequest) return Reply(ResponseType.refreshSessionResponse, new refreshSessionResponse { statusCode = statusCode.SUCCESS });
			if (r is searchRequest) return Search(s, (searchRequest)r);
			if (r is fetchRequest) return Fetch(s, (fetchRequest)r);
			if (r is browseRequest) return Browse(s, (browseRequest)r);
			if (r is browseFindRequest) return BrowseFind(s, (browseFindRequest)r);
			if (r is actionRequest) return Action(s, (actionRequest)r);
			if (r is newRecordESIRequest) return Reply(ResponseType.newRecordESIResponse, new newRecordESIResponse { statusCode = statusCode.SUCCESS, editsessionid = "E" + m_nNext++ });
			if (r is cancelRequest) return Cancel(s, (cancelRequest)r);
			if (r is byStatusRequest) return ByStatus(s, (byStatusRequest)r);
			if (r is displayHoldingsRequest) return DisplayHoldings(s, (displayHoldingsRequest)r);
			if (r is constantDataRequest) return ConstantData(s, (constantDataRequest)r);
			if (r is searchUserInfoRequest) return UserInfo((searchUserInfoRequest)r);
			if (r is activeLocksRequest) return ActiveLocks(s, (activeLocksRequest)r);
			if (r is activeLocksUnlockRequest) return ActiveLocksUnlock((activeLocksUnlockRequest)r);
			if (r is switchToLongTermLockRequest) return LongTermLock(s, (switchToLongTermLockRequest)r);
			if (r is lockRecordsRequest) return LockRecords(s, (lockRecordsRequest)r);
			if (r is unlockRecordsRequest) return UnlockRecords(s, (unlockRecordsRequest)r);
			if (r is batchHoldingsRequest) return BatchHoldings(s, (batchHoldingsRequest)r);
			if (r is insertCitedRecordRequest) return CitedRecord((insertCitedRecordRequest)r);
			if (r is AuthControlSingleHeadingRequest) return ControlSingle((AuthControlSingleHeadingRequest)r);
			if (r is mergeRecordsRequest) return Merge(s, (mergeRecordsRequest)r);
			if (r is importRecordsRequest) return Import(s, (importRecordsRequest)r);
			if (r is setExportStatRequest)
			{
				m_Store.AppendLog("exportstats.log", s.User.Authorization + "\t" + Serialize(r));
				return Reply(ResponseType.setExportStatResponse, new setExportStatResponse { statusCode = statusCode.SUCCESS });
			}
			if (r is contactSupportRequest)
			{
				contactSupportRequest c = (contactSupportRequest)r;
				m_Store.AppendLog("support.log", s.User.Authorization + "\t" + c.purpose + "\t" + c.contactName + "\t" + c.contactEmail + "\t" + c.comment);
				return Reply(ResponseType.contactSupportResponse, new contactSupportResponse { statusCode = statusCode.SUCCESS });
			}
			return Bad(req.RequestType + " is not served by this host");
		}

		static string Serialize(object o)
		{
			StringWriter w = new StringWriter();
			new System.Xml.Serialization.XmlSerializer(o.GetType()).Serialize(w, o);
			return w.ToString().Replace("\r", "").Replace("\n", " ");
		}

		#region logon
		connexionResponse Logon(logonRequest req)
		{
			UtilityLib.Encrypt enc = new UtilityLib.Encrypt();
			string autho = enc.deCryptStr(req.authorization ?? "");
			string password = enc.deCryptStr(req.password ?? "");
			User u = m_Store.Users.FirstOrDefault(x => x.Authorization == autho);
			if (u == null || u.Password != password)
				return Reply(ResponseType.logonResponse, new logonResponse { statusCode = statusCode.NOTAUTHORIZED, ErrorsList = Errors("Invalid authorization or password.") });

			Session s = new Session { Id = "S" + m_nNext++, User = u };
			m_Sessions[s.Id] = s;
			authorizationLevel level;
			if (!Enum.TryParse(u.Level, out level))
				level = req.authorizationLevel;
			databaseId[] dbs = { databaseId.oluc, databaseId.CorcAuthDB, databaseId.corc3Save, databaseId.CorcAuthDBSave, databaseId.corc3constantData, databaseId.corcauthconstantData };
			// an MCS institution (mcsCat in users.xml) catalogs in the MCSCat database too
			bool mcs = m_Store.Institutions.Any(i => i.Code == u.Institution && i.MCSCat);
			if (mcs)
				dbs = dbs.Concat(new[] { databaseId.MCSCat }).ToArray();
			logonResponseSuccessfulLogonData data = new logonResponseSuccessfulLogonData
			{
				institutionCode = u.Institution, institutionNumber = u.InstNumber, mainHoldingLibraryCode = u.HoldLibrary, nucSymbol = u.Nuc,
				messageOfTheDay = "Host stand-in on 127.0.0.1", logonGreeting = u.Name, inactivityTimeout = "PT30M",
				currentTime = DateTime.Now, sessionId = s.Id, canAttachDAFiles = u.DigitalArchive, canAttachDAFilesSpecified = true,
				isMCSCatInstitution = mcs, isMCSCatInstitutionSpecified = true,
				cdname = m_Store.GetSetting("defaultcd." + u.Authorization + ".corc3constantData") ?? u.CdName,
				authcdname = m_Store.GetSetting("defaultcd." + u.Authorization + ".corcauthconstantData") ?? u.AuthCdName,
				authorizationLevelsList = dbs.Select(d => new authorizationLevelsListDatabaseAuthorizations { databaseId = d, authorizationLevel = level }).ToArray()
			};
			return Reply(ResponseType.logonResponse, new logonResponse { statusCode = statusCode.SUCCESS, successfulLogonData = data });
		}

		connexionResponse Logoff(Session s)
		{
			foreach (string key in m_Locks.Where(kv => kv.Value.Session == s.Id && kv.Value.Expires == DateTime.MinValue).Select(kv => kv.Key).ToList())
				m_Locks.Remove(key);
			m_Sessions.Remove(s.Id);
			TimeSpan t = DateTime.Now - s.Start;
			return Reply(ResponseType.logoffResponse, new logoffResponse
			{
				statusCode = statusCode.SUCCESS,
				successfulLogoffData = new logoffResponseSuccessfulLogoffData { connectTime = t.ToString(@"hh\:mm\:ss"), currentTime = DateTime.Now }
			});
		}
		#endregion

		#region databases and records
		// the store folder of a database; the review files are the submitted records of the save files
		static string Folder(databaseId db)
		{
			switch (db)
			{
				case databaseId.BibReview: return "corc3Save";
				case databaseId.AuthReview: return "CorcAuthDBSave";
				case databaseId.AuthHistory: return "CorcAuthDB";
				default: return db.ToString();
			}
		}

		List<StoredRecord> Records(databaseId db, Session s)
		{
			List<StoredRecord> all = m_Store.All(Folder(db));
			if (db == databaseId.BibReview || db == databaseId.AuthReview)
				return all.Where(r => r.Get("review") != "").ToList();
			if (db == databaseId.corc3Save || db == databaseId.CorcAuthDBSave || db == databaseId.corc3constantData || db == databaseId.corcauthconstantData)
				return all.Where(r => r.Get("inst") == "" || r.Get("inst") == s.User.Institution).ToList();
			return all;
		}

		static bool IsSaveDb(databaseId db)
		{
			return db == databaseId.corc3Save || db == databaseId.CorcAuthDBSave || db == databaseId.zendatraSave;
		}

		static bool IsMasterDb(databaseId db)
		{
			return db == databaseId.oluc || db == databaseId.CorcAuthDB;
		}

		static string CheckSum(byte[] bytes)
		{
			uint h = 2166136261;
			foreach (byte b in bytes)
				h = (h ^ b) * 16777619;
			return h.ToString();
		}

		static XElement Child(XElement parent, string name, bool create)
		{
			XElement e = parent.Elements().FirstOrDefault(x => x.Name.LocalName == name);
			if (e == null && create)
			{
				e = new XElement(parent.Name.Namespace + name);
				parent.Add(e);
			}
			return e;
		}

		// the number a record carries: its control number in the master files and MCSCat, its slot in the save/constant-data files
		static int NumberOf(XElement xml, databaseId db)
		{
			string n;
			if (IsMasterDb(db) || db == databaseId.MCSCat)
				n = Query.Digits((string)Child(xml, "c001", false) ?? "");
			else
			{
				XElement admin = Child(xml, "Admin", false);
				XElement save = admin == null ? null : Child(admin, "SaveFile", false);
				n = save == null ? "" : Query.Digits((string)Child(save, "Slot", false) ?? "");
			}
			int num;
			return int.TryParse(n, out num) ? num : 0;
		}

		static void SetNumber(StoredRecord rec, databaseId db)
		{
			if (IsMasterDb(db))
			{
				Child(rec.Xml, "c001", true).Value = rec.Num.ToString();
			}
			else
			{
				XElement save = Child(Child(rec.Xml, "Admin", true), "SaveFile", true);
				Child(save, "Slot", true).Value = rec.Num.ToString();
				Child(save, "Inst", true).Value = rec.Get("inst");
			}
		}

		static XElement ParseRecord(actionRequest req)
		{
			if (req.CDFRecs == null || req.CDFRecs.Items == null || req.CDFRecs.Items.Length == 0 || !(req.CDFRecs.Items[0] is byte[]))
				return null;
			return XElement.Parse(Encoding.UTF8.GetString((byte[])req.CDFRecs.Items[0]).TrimStart('\uFEFF'));
		}

		string LockKey(databaseId db, int num) { return Folder(db) + "/" + num; }

		RecordLock LockOf(databaseId db, int num)
		{
			RecordLock l;
			if (m_Locks.TryGetValue(LockKey(db, num), out l) && l.Expires != DateTime.MinValue && l.Expires < DateTime.Now)
			{
				m_Locks.Remove(LockKey(db, num));
				l = null;
			}
			return l;
		}

		// the transaction data that travels with a single record (search hit, fetch, action)
		void Describe(Session s, databaseId db, StoredRecord rec, searchResponseFindData f)
		{
			// the record goes out with its replace date in its Admin data: the client reads it there and sends it back
			// with a replace (the host's check that nobody replaced the record in between)
			XElement xml = new XElement(rec.Xml);
			if (rec.Get("replaced") != "")
				Child(Child(xml, "Admin", true), "ReplacedDate", true).Value = rec.Get("replaced");
			// a save-file record goes out with its workflow, My Status and review data (Admin/CORCInfo), as its list row shows them
			if (IsSaveDb(db))
			{
				XElement corc = Child(Child(xml, "Admin", true), "CORCInfo", true);
				XElement local = Child(Child(corc, "StatusData", true), "LocalData", true);
				Child(local, "Status", true).Value = rec.Get("workflow");
				Child(local, "CompMyStatus", true).Value = rec.Get("myStatus");
				Child(local, "GeneralReviewStatus", true).Value = rec.Get("review") != "" ? generalReviewStatus.Submitted.ToString() : "";
				Child(corc, "ReviewingInstitution", true).Value = rec.Get("review");
			}
			byte[] bytes = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
			f.recordData = new recordData { Items = new object[] { new CDFRecs { Items = new object[] { bytes } } } };
			f.databaseId = db;
			f.checkSum = CheckSum(bytes);
			f.dateReplaced = rec.Get("replaced");
			List<string> held = rec.Holdings;
			f.holdingsCount = held.Count.ToString();
			f.isHeld = held.Contains(s.User.Institution);
			f.isHeldSpecified = db == databaseId.oluc;
			RecordLock l = LockOf(db, rec.Num);
			if (l != null && l.Session == s.Id)
				f.editsessionid = l.EditSession;
			if (IsSaveDb(db))
			{
				int master = Query.Digits(rec.First("c001")) == "" ? 0 : int.Parse(Query.Digits(rec.First("c001")));
				RecordLock ml = master == 0 ? null : LockOf(db == databaseId.corc3Save ? databaseId.oluc : databaseId.CorcAuthDB, master);
				f.isMasterRecordLocked = ml != null;
				f.isMasterRecordLockedSpecified = true;
				if (ml != null && ml.Expires != DateTime.MinValue)
				{
					f.masterRecordLockExpireDate = ml.Expires;
					f.masterRecordLockExpireDateSpecified = true;
				}
			}
		}

		actionResponseActionData ActionData(Session s, databaseId db, StoredRecord rec)
		{
			searchResponseFindData f = new searchResponseFindData();
			Describe(s, db, rec, f);
			RecordLock l = LockOf(db, rec.Num);
			return new actionResponseActionData
			{
				databaseId = db, CDFRecs = (CDFRecs)f.recordData.Items[0], checkSum = f.checkSum, dateReplaced = f.dateReplaced,
				editsessionid = f.editsessionid, holdingsCount = f.holdingsCount, isHeld = f.isHeld, isHeldSpecified = f.isHeldSpecified,
				recordLocked = l != null && l.Session == s.Id, recordLockedSpecified = true,
				MasterRecordLocked = f.isMasterRecordLocked, MasterRecordLockedSpecified = f.isMasterRecordLockedSpecified
			};
		}
		#endregion

		#region search, fetch, browse
		// a WorldCat record with its holdings in its Admin data (SaveFile HoldCount, HeldFlag), where the client's lists
		// read them; with its replace date too (bComplete) the client takes it as the whole record and fetches it no more
		byte[] HeldBytes(Session s, StoredRecord r, bool bComplete)
		{
			XElement xml = new XElement(r.Xml);
			XElement admin = Child(xml, "Admin", true);
			if (bComplete)
				Child(admin, "ReplacedDate", true).Value = r.Get("replaced");
			XElement save = Child(admin, "SaveFile", true);
			Child(save, "HoldCount", true).Value = r.Holdings.Count.ToString();
			Child(save, "HeldFlag", true).Value = r.Holdings.Contains(s.User.Institution) ? "true" : "false";
			return Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
		}

		object BriefEntry(Session s, databaseId db, StoredRecord r, int pos)
		{
			string rel = pos.ToString();
			switch (db)
			{
				case databaseId.oluc:
					return new OLUCBriefList { relativeRecordNumber = rel, XMLMiniRecord = HeldBytes(s, r, false), matchingTagpath = "" };
				case databaseId.MCSCat:
					return new MCSCATBriefList { relativeRecordNumber = rel, XMLMiniRecord = HeldBytes(s, r, false) };
				case databaseId.AuthHistory:
					// a history entry: the heading, and the version's replace date as its summary
					return new AUTHHISTORYBriefList
					{
						relativeRecordNumber = rel, mainEntry = Query.Texts(r, new[] { "v1" }).FirstOrDefault() ?? "", arn = r.Num.ToString(), lccn = r.First("v010"),
						summary = r.Get("replaced") == "" ? "" : "Replaced " + r.Get("replaced"),
						seeReference = Query.Texts(r, new[] { "v4" }).ToArray(), seeAlsoReference = Query.Texts(r, new[] { "v5" }).ToArray()
					};
				case databaseId.CorcAuthDB:
					return new CORCAUTHDBBriefList
					{
						relativeRecordNumber = rel, mainEntry = Query.Texts(r, new[] { "v1" }).FirstOrDefault() ?? "", arn = r.Num.ToString(), lccn = r.First("v010"),
						seeReference = Query.Texts(r, new[] { "v4" }).ToArray(), seeAlsoReference = Query.Texts(r, new[] { "v5" }).ToArray()
					};
				case databaseId.corc3Save:
				case databaseId.BibReview:
					CORC3SAVEBriefList b = new CORC3SAVEBriefList
					{
						relativeRecordNumber = rel, title = r.First("v245"), Creator = r.First("v100", "v110", "v111"), publisher = r.First("v260", "v264"),
						slotNumber = r.Num.ToString(), modifiedBy = r.Get("modifiedBy"), modifiedDate = r.Get("modified"), expirationDays = Expiry(r),
						myStatus = r.Get("myStatus"), reviewingInstitutions = r.Get("review")
					};
					workflowStatus ws;
					if (Enum.TryParse(r.Get("workflow"), true, out ws))
					{
						b.workflowStatus = ws;
						b.workflowStatusSpecified = true;
					}
					// a record submitted for review (the client reads the review status and the institutions as a pair)
					b.generalReviewStatusSpecified = r.Get("review") != "";
					return b;
				case databaseId.CorcAuthDBSave:
				case databaseId.AuthReview:
					return new CORCAUTHDBSAVEBriefList
					{
						relativeRecordNumber = rel, mainEntry = Query.Texts(r, new[] { "v1" }).FirstOrDefault() ?? "", arn = Query.Digits(r.First("c001")),
						slotNumber = r.Num.ToString(), expirationDays = Expiry(r), status = r.Get("workflow"), reviewingInstitutions = r.Get("review")
					};
				case databaseId.corc3constantData:
					return new CORC3CONSTANTDATABriefList { relativeRecordNumber = rel, title = r.Get("name"), myStatus = r.Get("myStatus") };
				case databaseId.corcauthconstantData:
					return new CORCAUTHCONSTANTDATABriefList { relativeRecordNumber = rel, name = r.Get("name") };
			}
			return null;
		}

		// save-file records are kept 90 days from their last change
		static string Expiry(StoredRecord r)
		{
			DateTime d;
			if (!DateTime.TryParse(r.Get("modified"), out d))
				return "90";
			return Math.Max(0, 90 - (int)(DateTime.Now - d).TotalDays).ToString();
		}

		// a result: one record in full, or a hit list kept under an ID and its first page of brief entries
		searchResponse Result(Session s, databaseId db, List<StoredRecord> hits, string query)
		{
			searchResponseFindData f = new searchResponseFindData { databaseId = db, postingsCount = hits.Count.ToString(), originalQuery = query };
			if (hits.Count == 0)
				return new searchResponse { statusCode = statusCode.NOHITS, findData = f, ErrorsList = Errors("No records found.") };
			if (hits.Count == 1)
			{
				Describe(s, db, hits[0], f);
				return new searchResponse { statusCode = statusCode.SUCCESS, findData = f };
			}
			HitListState list = new HitListState { Db = db, Nums = hits.Select(h => h.Num).ToList(), Query = query };
			f.hitListID = (m_nNext++).ToString();
			s.Lists[f.hitListID] = list;
			f.isBibMiniRecords = db == databaseId.oluc;
			f.isBibMiniRecordsSpecified = f.isBibMiniRecords;
			f.recordData = new recordData { Items = hits.Take(BriefPage).Select((h, i) => BriefEntry(s, db, h, i + 1)).ToArray() };
			if (f.recordData.Items.Any(i => i == null))
				return new searchResponse { statusCode = statusCode.INVALIDDATABASE, findData = new searchResponseFindData { databaseId = db, postingsCount = "0" }, ErrorsList = Errors("Lists of " + db + " are not served.") };
			return new searchResponse { statusCode = statusCode.SUCCESS, findData = f };
		}

		connexionResponse Search(Session s, searchRequest req)
		{
			object q = req.query == null ? null : req.query.Item;
			if (q == null)
				return Reply(ResponseType.searchResponse, new searchResponse { statusCode = statusCode.QUERYERROR, ErrorsList = Errors("Empty query.") });
			string text = q as string ?? string.Concat(Query.FromQuery(q).Select((c, i) => (i == 0 ? "" : " " + c.Op + " ") + c.Index + ":" + c.Term));
			List<StoredRecord> hits = Query.Run(Records(req.databaseId, s), q);
			return Reply(ResponseType.searchResponse, Result(s, req.databaseId, hits, text));
		}

		connexionResponse Fetch(Session s, fetchRequest req)
		{
			HitListState list;
			if (req.hitListID == null || !s.Lists.TryGetValue(req.hitListID, out list))
				return Reply(ResponseType.searchResponse, new searchResponse { statusCode = statusCode.NOHITLIST, ErrorsList = Errors("The list is no longer available.") });
			int start = Math.Max(1, Convert.ToInt32(req.fetchNumber ?? "1"));
			searchResponseFindData f = new searchResponseFindData { databaseId = list.Db, hitListID = req.hitListID, originalQuery = list.Query };
			if (req.fetchRecordCount != null)
			{
				// the next or previous page of the list
				int count = Convert.ToInt32(req.fetchRecordCount);
				f.postingsCount = list.Nums.Count.ToString();
				f.isBibMiniRecords = list.Db == databaseId.oluc;
				f.isBibMiniRecordsSpecified = f.isBibMiniRecords;
				f.recordData = new recordData
				{
					Items = list.Nums.Skip(start - 1).Take(count).Select((n, i) => new { Rec = m_Store.Load(Folder(list.Db), n), Pos = start + i })
						.Where(x => x.Rec != null).Select(x => BriefEntry(s, list.Db, x.Rec, x.Pos)).ToArray()
				};
				return Reply(ResponseType.searchResponse, new searchResponse { statusCode = statusCode.SUCCESS, findData = f });
			}
			// one record of the list in full
			StoredRecord rec = start <= list.Nums.Count ? m_Store.Load(Folder(list.Db), list.Nums[start - 1]) : null;
			if (rec == null)
				return Reply(ResponseType.searchResponse, new searchResponse { statusCode = statusCode.NOTFOUND, ErrorsList = Errors("Record " + start + " of the list was deleted.") });
			f.postingsCount = "1";
			Describe(s, list.Db, rec, f);
			return Reply(ResponseType.searchResponse, new searchResponse { statusCode = statusCode.SUCCESS, findData = f });
		}

		connexionResponse Browse(Session s, browseRequest req)
		{
			string index = req.browseIndex == null || req.browseIndex.Item == null ? "kw" : req.browseIndex.Item.ToString();
			var terms = Query.BrowseIndex(Records(req.databaseId, s), Folder(req.databaseId), index);
			// an expanded scan (the root browse list's Expanded Scan) starts at the term typed for it, not at the root row
			string start = string.IsNullOrEmpty(req.expandedTerm) ? req.Term : req.expandedTerm;
			string root = string.Join(" ", Query.Words(start ?? ""));
			int at = terms.FindIndex(t => string.CompareOrdinal(string.Join(" ", Query.Words(t.Key)), root) >= 0);
			if (at < 0)
				at = terms.Count;
			int num = Convert.ToInt32(req.numTerms ?? "50");
			int first = req.directionSpecified && req.direction == direction.previous ? Math.Max(0, at - num) : at;
			List<browseResponseBrowseTermList> page = new List<browseResponseBrowseTermList>();
			if (first < terms.Count)
				s.BrowseTerms.Clear();
			foreach (var t in terms.Skip(first).Take(num))
			{
				// the lists take a term's id as its 1-based place on the page; the authority lists fetch by the term's search
				// key (the heading: the list sends it back with the index, as the term of a search or of the next page's
				// browse), WorldCat's browse list sends the id back in a browseFind (the session's latest browse page)
				string id = (page.Count + 1).ToString();
				s.BrowseTerms[id] = t.Value;
				page.Add(new browseResponseBrowseTermList { browseTerm = t.Key, browseTermId = id, termCount = t.Value.Count.ToString(), browseTermSearchKey = t.Key });
			}
			if (page.Count == 0)
				return Reply(ResponseType.browseResponse, new browseResponse { statusCode = statusCode.NOHITS, ErrorsList = Errors("No terms at or after " + start + ".") });
			return Reply(ResponseType.browseResponse, new browseResponse { statusCode = statusCode.SUCCESS, browseTermList = page.ToArray(), closestMatchId = page[0].browseTermId });
		}

		connexionResponse BrowseFind(Session s, browseFindRequest req)
		{
			List<StoredRecord> hits;
			if (req.browseTermId == null || !s.BrowseTerms.TryGetValue(req.browseTermId, out hits))
				return Reply(ResponseType.searchResponse, new searchResponse { statusCode = statusCode.NOHITLIST, ErrorsList = Errors("The browse list is no longer available.") });
			return Reply(ResponseType.searchResponse, Result(s, req.databaseId, hits, "browse " + req.browseTermId));
		}
		#endregion

		#region actions
		connexionResponse ActionReply(statusCode st, actionResponseActionData data, params string[] errors)
		{
			ErrorsListError[] list = Errors(errors);
			// validation messages ("245: ...", "Leader: ...") name their field: the client lists an error with a field tag
			// as a validation error of that field (the leader's as "Fixed"), one without as a general error
			if (st == statusCode.VALIDATIONERRORS && list != null)
				foreach (ErrorsListError e in list.Where(e => e.errorText.Contains(": ")))
				{
					string tag = e.errorText.Substring(0, e.errorText.IndexOf(": "));
					e.fieldTag = tag == "Leader" ? "Fixed" : tag;
					e.fieldOccurenceNum = "1";
					if (tag != "Leader")
						e.errorText = e.errorText.Substring(tag.Length + 2);
				}
			return Reply(ResponseType.actionResponse, new actionResponse { statusCode = st, actionData = data, ErrorsList = list });
		}

		// the checks the host makes before it takes a record: leader, a title or heading, field shape
		static List<string> Validate(XElement xml, databaseId db)
		{
			List<string> errors = new List<string>();
			XElement leader = Child(xml, "a", false);
			if (leader == null || leader.Value.Trim().Length < 5)
				errors.Add("Leader: missing or too short.");
			bool auth = db == databaseId.CorcAuthDB || db == databaseId.CorcAuthDBSave;
			if (!auth && db != databaseId.corc3constantData && Child(xml, "v245", false) == null)
				errors.Add("245: a title field is required.");
			if (auth && db != databaseId.corcauthconstantData && !xml.Elements().Any(e => e.Name.LocalName.StartsWith("v1")))
				errors.Add("1XX: a heading field is required.");
			foreach (XElement f in xml.Elements().Where(e => e.Name.LocalName.Length == 4 && e.Name.LocalName[0] == 'v'))
			{
				string tag = f.Name.LocalName.Substring(1);
				if (!tag.All(char.IsDigit))
					errors.Add(tag + ": the tag is not a MARC tag.");
				foreach (string ind in new[] { "i1", "i2" })
				{
					string v = (string)f.Attribute(ind);
					if (v != null && v.Length > 1)
						errors.Add(tag + ": indicator " + ind.Substring(1) + " \"" + v + "\" is not one character.");
				}
				if (!f.Elements().Any(e => e.Name.LocalName.Length == 2 && e.Name.LocalName[0] == 's' && e.Value.Trim() != ""))
					errors.Add(tag + ": the field has no subfield data.");
			}
			return errors;
		}

		connexionResponse Action(Session s, actionRequest req)
		{
			databaseId db = req.databaseId;
			string folder = Folder(db);
			XElement xml = ParseRecord(req);
			if (xml == null)
				return ActionReply(statusCode.INVALIDREQUESTDATA, null, "The request carries no record.");
			int num = NumberOf(xml, db);
			StoredRecord stored = num > 0 ? m_Store.Load(folder, num) : null;
			RecordLock l = num > 0 ? LockOf(db, num) : null;
			string inst = s.User.Institution;
			List<string> errors;

			switch (req.action)
			{
				case action.validate:
					errors = Validate(xml, db);
					return ActionReply(errors.Count == 0 ? statusCode.SUCCESS : statusCode.VALIDATIONERRORS, null, errors.ToArray());

				case action.@lock:
				case action.lockMaster:
				{
					databaseId mdb = db;
					int mnum = num;
					if (req.action == action.lockMaster)
					{
						// the master record a save-file copy stands for (an authority record's own file is its master file)
						mdb = db == databaseId.CorcAuthDBSave || db == databaseId.CorcAuthDB ? databaseId.CorcAuthDB : databaseId.oluc;
						mnum = int.TryParse(Query.Digits((string)Child(xml, "c001", false) ?? ""), out mnum) ? mnum : 0;
					}
					StoredRecord m = mnum > 0 ? m_Store.Load(Folder(mdb), mnum) : null;
					if (m == null)
						return ActionReply(statusCode.NOTFOUND, null, "Record " + mnum + " is not in the database.");
					RecordLock ml = LockOf(mdb, mnum);
					if (ml != null && ml.Session != s.Id)
						return ActionReply(statusCode.LOCKEDBYANOTHER, null, "The record is locked by " + ml.User + ".");
					if (ml == null)
						m_Locks[LockKey(mdb, mnum)] = ml = new RecordLock { Session = s.Id, User = s.User.Authorization, EditSession = req.editsessionid ?? "E" + m_nNext++ };
					StoredRecord back = req.action == action.lockMaster && stored != null ? stored : m;
					actionResponseActionData d = ActionData(s, req.action == action.lockMaster ? db : mdb, back);
					d.editsessionid = ml.EditSession;
					if (req.action == action.lockMaster)
					{
						d.MasterRecordLocked = true;
						d.MasterRecordLockedSpecified = true;
					}
					return ActionReply(statusCode.SUCCESS, d);
				}

				case action.unlock:
				case action.unlockMaster:
				{
					databaseId mdb = req.action == action.unlockMaster ? (db == databaseId.CorcAuthDBSave || db == databaseId.CorcAuthDB ? databaseId.CorcAuthDB : databaseId.oluc) : db;
					int mnum = num;
					if (req.action == action.unlockMaster)
						mnum = int.TryParse(Query.Digits((string)Child(xml, "c001", false) ?? ""), out mnum) ? mnum : 0;
					RecordLock ml = LockOf(mdb, mnum);
					if (ml == null || ml.Session != s.Id)
						return ActionReply(statusCode.NOTLOCKED, null, "The record is not locked by you.");
					m_Locks.Remove(LockKey(mdb, mnum));
					StoredRecord back = m_Store.Load(folder, num);
					return ActionReply(statusCode.SUCCESS, back == null ? null : ActionData(s, db, back));
				}

				case action.add:
				case action.addAndAddIR:
				case action.produceNew:
				case action.produceNewAndAddIR:
					if (stored != null && IsMasterDb(db))
						return ActionReply(statusCode.ALREADYEXISTS, null, "Record " + num + " already exists.");
					errors = Validate(xml, db);
					if (errors.Count > 0)
						return ActionReply(statusCode.VALIDATIONERRORS, null, errors.ToArray());
					stored = new StoredRecord { Db = folder, Xml = xml };
					if (db == databaseId.oluc)
						stored.Holdings = new List<string> { inst };
					stored.Meta["replaced"] = DateTime.Now.ToString("yyyyMMddHHmmss");
					stored.Meta["inst"] = inst;
					m_Store.Save(stored);
					SetNumber(stored, db);
					m_Store.Save(stored);
					if (req.action == action.produceNew || req.action == action.produceNewAndAddIR)
						m_Store.AppendLog("produce.log", inst + "\t" + stored.Num + "\t" + ProduceText(req));
					return ActionReply(statusCode.SUCCESS, ActionData(s, db, stored));

				case action.setHoldings:
				case action.setHoldingsAndAddIR:
				case action.produce:
				case action.produceAndAddIR:
				case action.deleteHoldings:
				{
					if (stored == null)
						return ActionReply(statusCode.NOTFOUND, null, "Record " + num + " is not in the database.");
					List<string> held = stored.Holdings;
					if (req.action == action.deleteHoldings)
					{
						if (!held.Remove(inst))
							return ActionReply(statusCode.NOHOLDINGS, ActionData(s, db, stored), "Your institution does not hold record " + num + ".");
					}
					else if (!held.Contains(inst))
						held.Add(inst);
					stored.Holdings = held;
					m_Store.Save(stored);
					if (req.action == action.produce || req.action == action.produceAndAddIR)
						m_Store.AppendLog("produce.log", inst + "\t" + stored.Num + "\t" + ProduceText(req));
					return ActionReply(statusCode.SUCCESS, ActionData(s, db, stored));
				}

				case action.replace:
				case action.replaceAndSetHoldings:
				case action.replaceUpdateAndAddIR:
				{
					if (stored == null)
						return ActionReply(statusCode.NOTFOUND, null, "Record " + num + " is not in the database.");
					if (l == null || l.Session != s.Id)
						return ActionReply(statusCode.NOTLOCKED, null, "Lock the record before you replace it.");
					if (!(req.ignoreDateCheckSpecified && req.ignoreDateCheck) && req.dateReplaced != null && req.dateReplaced != stored.Get("replaced"))
						return ActionReply(statusCode.ORIGINALRECORDREPLACED, ActionData(s, db, stored), "The record was replaced by someone else.");
					errors = Validate(xml, db);
					if (errors.Count > 0)
						return ActionReply(statusCode.VALIDATIONERRORS, null, errors.ToArray());
					stored.Xml = xml;
					stored.Meta["replaced"] = DateTime.Now.ToString("yyyyMMddHHmmss");
					if (req.action != action.replace)
					{
						List<string> held = stored.Holdings;
						if (!held.Contains(inst))
							held.Add(inst);
						stored.Holdings = held;
					}
					m_Store.Save(stored);
					if (!(req.releaseMasterLockSpecified && !req.releaseMasterLock))
						m_Locks.Remove(LockKey(db, num));
					return ActionReply(statusCode.SUCCESS, ActionData(s, db, stored));
				}

				case action.save:
				case action.submitForReview:
				{
					// saving and submitting for review: a master-file record is saved into the save file (as a save-file record); a record of the save file or
					// constant data keeps its slot; a master record already in this institution's save file replaces its copy
					if (IsMasterDb(db))
					{
						string ctl = Query.Digits((string)Child(xml, "c001", false) ?? "");
						db = db == databaseId.oluc ? databaseId.corc3Save : databaseId.CorcAuthDBSave;
						folder = Folder(db);
						xml = ToSaveFile(xml);
						stored = ctl == "" ? null : m_Store.All(folder).FirstOrDefault(r => r.Get("inst") == inst && Query.Digits(r.First("c001")) == ctl);
					}
					else if (stored == null && IsSaveDb(db) && Query.Digits((string)Child(xml, "c001", false) ?? "") != "")
					{
						// a save-file record sent with no slot (saved again after the save that moved it there) is that copy again
						string ctl = Query.Digits((string)Child(xml, "c001", false));
						stored = m_Store.All(folder).FirstOrDefault(r => r.Get("inst") == inst && Query.Digits(r.First("c001")) == ctl);
					}
					if (stored == null || (stored.Get("inst") != "" && stored.Get("inst") != inst))
						stored = new StoredRecord { Db = folder, Num = 0 };
					stored.Xml = xml;
					stored.Meta["inst"] = inst;
					stored.Meta["modifiedBy"] = s.User.Authorization;
					stored.Meta["modified"] = DateTime.Now.ToString("s");
					stored.Meta["replaced"] = DateTime.Now.ToString("yyyyMMddHHmmss");
					XElement cdName = xml.Descendants().FirstOrDefault(e => e.Name.LocalName == "CDName" || e.Name.LocalName == "cdName" || (folder.EndsWith("constantData") && e.Name.LocalName == "SaveKey"));
					if (cdName != null)
						stored.Meta["name"] = cdName.Value;
					if (req.updateSaveOptions != null && req.updateSaveOptions.workflowStatusSpecified)
						stored.Meta["workflow"] = req.updateSaveOptions.workflowStatus.ToString();
					else if (!stored.Meta.ContainsKey("workflow") && folder != "corc3constantData" && folder != "corcauthconstantData")
						stored.Meta["workflow"] = workflowStatus.Inprocess.ToString();
					if (req.updateSaveOptions != null && req.updateSaveOptions.myStatus != null)
						stored.Meta["myStatus"] = req.updateSaveOptions.myStatus;
					if (req.updateSaveOptions != null && req.updateSaveOptions.importValue != null)
						stored.Meta["import"] = req.updateSaveOptions.importValue;
					if (req.updateCDOptions != null && req.updateCDOptions.myStatus != null)
						stored.Meta["myStatus"] = req.updateCDOptions.myStatus;
					if (req.action == action.submitForReview)
					{
						stored.Meta["review"] = req.submitForReviewOptions != null && !string.IsNullOrEmpty(req.submitForReviewOptions.instList) ? req.submitForReviewOptions.instList : inst;
						stored.Meta["workflow"] = workflowStatus.Inreview.ToString();
					}
					m_Store.Save(stored);
					SetNumber(stored, db);
					m_Store.Save(stored);
					if (req.updateCDOptions != null && req.updateCDOptions.setAsDefaultCD)
						m_Store.SetSetting("defaultcd." + s.User.Authorization + "." + folder, stored.Get("name"));
					// the saved copy of a WorldCat record answers with that record's holdings (holdingsCount, isHeld), which the client keeps
					actionResponseActionData saved = ActionData(s, db, stored);
					StoredRecord master = db == databaseId.corc3Save ? m_Store.Load(Folder(databaseId.oluc), NumberOf(xml, databaseId.oluc)) : null;
					if (master != null)
					{
						saved.holdingsCount = master.Holdings.Count.ToString();
						saved.isHeld = master.Holdings.Contains(s.User.Institution);
						saved.isHeldSpecified = true;
					}
					return ActionReply(statusCode.SUCCESS, saved);
				}

				case action.delete:
					// a master record is deleted only by staff (level mst) holding its lock
					if (IsMasterDb(db) && (s.User.Level != "mst" || l == null || l.Session != s.Id))
						return ActionReply(statusCode.NOTAUTHORIZED, null, "Records of the master database cannot be deleted.");
					if (stored == null || !m_Store.Delete(folder, num))
						return ActionReply(statusCode.NOTFOUND, null, "Record " + num + " is not in the file.");
					m_Locks.Remove(LockKey(db, num));
					// a deleted record that was locked goes back unlocked (else the client asks to release the lock on closing it)
					return ActionReply(statusCode.SUCCESS, l == null ? null : new actionResponseActionData { databaseId = db, recordLocked = false, recordLockedSpecified = true });

				case action.setAsDefaultCD:
					if (stored == null)
						return ActionReply(statusCode.NOTFOUND, null, "Constant data record " + num + " is not in the file.");
					m_Store.SetSetting("defaultcd." + s.User.Authorization + "." + folder, stored.Get("name"));
					return ActionReply(statusCode.SUCCESS, ActionData(s, db, stored));

				case action.export:
				{
					actionResponseActionData d = new actionResponseActionData { databaseId = db, ExportRecord = Marc21(xml) };
					m_Store.AppendLog("export.log", inst + "\t" + folder + "\t" + num);
					return ActionReply(statusCode.SUCCESS, d);
				}

				case action.recallReview:
					if (stored == null)
						return ActionReply(statusCode.NOTFOUND, null, "Record " + num + " is not in the file.");
					if (stored.Get("review") == "")
						return ActionReply(statusCode.INVALIDREQUEST, null, "The record was not submitted for review.");
					stored.Meta["review"] = "";
					stored.Meta["workflow"] = workflowStatus.Inprocess.ToString();
					m_Store.Save(stored);
					return ActionReply(statusCode.SUCCESS, ActionData(s, db, stored));

				case action.reportError:
				{
					reportErrorOptions o = req.reportErrorOptions ?? new reportErrorOptions();
					m_Store.AppendLog("errorreports.log", (o.instSym ?? inst) + "\t" + o.userName + "\t" + o.email + "\t" + folder + "\t" + num + "\t" + o.errorDescription);
					return ActionReply(statusCode.SUCCESS, null);
				}

				case action.controlAll:
					return ActionReply(statusCode.SUCCESS, ControlAll(s, db, xml, stored));
			}
			return ActionReply(statusCode.INVALIDREQUEST, null, "Action " + req.action + " is not served by this host.");
		}

		// the master file's record as the save file holds it: OLUCRec (Bib) -> CORC3SAVERec (BibSave), CORCAUTHDBRec (Auth) -> CORCAUTHDBSAVERec (AuthSave)
		static XElement ToSaveFile(XElement xml)
		{
			bool auth = xml.Name.LocalName == "CORCAUTHDBRec";
			XNamespace ns = xml.Name.NamespaceName.Replace(auth ? "/Auth/" : "/Bib/", auth ? "/AuthSave/" : "/BibSave/");
			XElement copy = new XElement(xml);
			foreach (XElement e in copy.DescendantsAndSelf().Where(e => e.Name.Namespace == xml.Name.Namespace))
				e.Name = ns + e.Name.LocalName;
			copy.Name = ns + (auth ? "CORCAUTHDBSAVERec" : "CORC3SAVERec");
			foreach (XAttribute a in copy.Attributes().Where(a => a.IsNamespaceDeclaration).ToList())
				a.Remove();
			return copy;
		}

		static string ProduceText(actionRequest req)
		{
			produceOptions p = req.produceOptions;
			return p == null ? "" : "extraCards=" + p.extraCards + " addProduce=" + p.addProduce + " allProduce=" + p.allProduce;
		}

		// controlling headings: a bib heading that is an authority record's heading (1XX) or see reference (4XX) becomes
		// its authorized form (1XX), each subfield linked to the authority record (Authority Link = its number, the "ar" index)
		actionResponseActionData ControlAll(Session s, databaseId db, XElement xml, StoredRecord stored)
		{
			foreach (XElement f in xml.Elements().Where(e => e.Name.LocalName.Length == 4 && "v1v6v7".Contains(e.Name.LocalName.Substring(0, 2))))
			{
				StoredRecord tmp = new StoredRecord { Xml = new XElement(xml.Name, new XElement(f)) };
				StoredRecord a = AuthorityFor(tmp.FieldTexts(f.Name.LocalName).First());
				if (a == null)
					continue;
				f.RemoveNodes();
				f.Add(LinkedHeading(a, xml.Name.Namespace));
			}
			byte[] bytes = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
			// the rest (holdings, held, lock) as the stored record has it
			actionResponseActionData d = stored != null ? ActionData(s, db, stored) : new actionResponseActionData { databaseId = db };
			d.CDFRecs = new CDFRecs { Items = new object[] { bytes } };
			d.checkSum = CheckSum(bytes);
			return d;
		}

		StoredRecord AuthorityFor(string heading)
		{
			string key = string.Join(" ", Query.Words(heading));
			return m_Store.All("CorcAuthDB").FirstOrDefault(a => Query.Texts(a, new[] { "v1", "v4" }).Any(t => string.Join(" ", Query.Words(t)) == key));
		}

		static IEnumerable<XElement> LinkedHeading(StoredRecord a, XNamespace ns)
		{
			XElement heading = a.Xml.Elements().First(e => e.Name.LocalName.StartsWith("v1"));
			return heading.Elements().Select(sub => new XElement(ns + sub.Name.LocalName,
				new XElement(ns + "d", (string)sub.Elements().First(d => d.Name.LocalName == "d")),
				new XElement(ns + "Authority", new XElement(ns + "Link", a.Num))));
		}

		// Edit > Control Headings > Single: the heading ("Twain, Mark,ǂd 1835-1910.", subfields set off by the request's
		// delimiter) is looked up like Control All; a match answers one exact row, the authorized heading's subfields with
		// their Authority Link. The client joins the row's subfields as they come ("ǂd " then the data), so each but the
		// last ends with the space before the next delimiter. A blank indicator comes as an empty element and goes back as " ".
		connexionResponse ControlSingle(AuthControlSingleHeadingRequest req)
		{
			AuthControlRecType rec = req.AuthControlRecType ?? new AuthControlRecType();
			string delim = string.IsNullOrEmpty(rec.subfieldDelimiter) ? "\u01c2" : rec.subfieldDelimiter;
			string[] parts = (rec.origHeadingText ?? "").Split(new[] { delim }, StringSplitOptions.None);
			StoredRecord a = AuthorityFor(string.Join(" ", parts.Select((p, i) => i == 0 || p.Length == 0 ? p : p.Substring(1))));
			AuthControlSingleHeadingResponse resp = new AuthControlSingleHeadingResponse { statusCode = statusCode.SUCCESS, AuthControlRecType = rec };
			if (a == null)
			{
				resp.statusCode = statusCode.NOTFOUND;
				resp.ErrorsList = Errors("No authority record matches the heading " + rec.origHeadingText);
				return Reply(ResponseType.AuthControlSingleHeadingResponse, resp);
			}
			XElement[] subs = LinkedHeading(a, "").ToArray();
			resp.isExactMatch = true;
			resp.isExactMatchSpecified = true;
			resp.AuthControlRowType = new[] { new AuthControlRowType {
				tag = rec.bibTag, sourceHeadingText = rec.origHeadingText,
				AuthControlRowField = new AuthControlFieldType {
					i1 = (rec.i1 ?? "").PadRight(1), i2 = (rec.i2 ?? "").PadRight(1),
					Items = subs.Select((x, i) => new subfieldFieldType {
						d = (string)x.Element("d") + (i < subs.Length - 1 ? " " : ""),
						Authority = new AuthorityType { Link = new LinkFieldType { Value = a.Num.ToString() } } }).ToArray(),
					ItemsElementName = subs.Select(x => (ItemsChoiceType1)Enum.Parse(typeof(ItemsChoiceType1), x.Name.LocalName)).ToArray() } } };
			return Reply(ResponseType.AuthControlSingleHeadingResponse, resp);
		}

		// the record as MARC 21 (ISO 2709) for the export file
		static byte[] Marc21(XElement xml)
		{
			List<KeyValuePair<string, byte[]>> fields = new List<KeyValuePair<string, byte[]>>();
			foreach (XElement f in xml.Elements())
			{
				string name = f.Name.LocalName;
				if (name.Length != 4 || (name[0] != 'c' && name[0] != 'v') || !char.IsDigit(name[1]))
					continue;
				string data;
				if (name[0] == 'c')
					data = f.Value;
				else
					data = (((string)f.Attribute("i1") ?? " ") + ((string)f.Attribute("i2") ?? " ")).PadRight(2).Substring(0, 2) +
						string.Concat(f.Elements().Where(e => e.Name.LocalName.Length == 2 && e.Name.LocalName[0] == 's')
							.Select(e => "\x1f" + e.Name.LocalName[1] + ((string)e.Elements().FirstOrDefault(d => d.Name.LocalName == "d") ?? e.Value)));
				fields.Add(new KeyValuePair<string, byte[]>(name.Substring(1), Encoding.UTF8.GetBytes(data + "\x1e")));
			}
			int baseAddr = 24 + fields.Count * 12 + 1;
			StringBuilder dir = new StringBuilder();
			int pos = 0;
			foreach (var f in fields)
			{
				dir.Append(f.Key).Append(f.Value.Length.ToString("D4")).Append(pos.ToString("D5"));
				pos += f.Value.Length;
			}
			int total = baseAddr + pos + 1;
			string lead = ((string)Child(xml, "a", false) ?? "").PadRight(24).Substring(0, 24);
			string leader = total.ToString("D5") + lead.Substring(5, 4) + "a22" + baseAddr.ToString("D5") + lead.Substring(17, 3) + "4500";
			MemoryStream ms = new MemoryStream();
			byte[] head = Encoding.ASCII.GetBytes(leader + dir + "\x1e");
			ms.Write(head, 0, head.Length);
			foreach (var f in fields)
				ms.Write(f.Value, 0, f.Value.Length);
			ms.WriteByte(0x1d);
			return ms.ToArray();
		}
		#endregion

		#region sessions, locks, status, holdings, users
		connexionResponse Cancel(Session s, cancelRequest req)
		{
			foreach (string key in m_Locks.Where(kv => kv.Value.Session == s.Id && kv.Value.EditSession == req.editsessionid).Select(kv => kv.Key).ToList())
				m_Locks.Remove(key);
			return Reply(ResponseType.cancelResponse, new cancelResponse { statusCode = statusCode.SUCCESS });
		}

		connexionResponse ByStatus(Session s, byStatusRequest req)
		{
			List<StoredRecord> recs = Records(req.databaseId, s);
			List<byStatusSingle> single = new List<byStatusSingle>();
			foreach (var cat in new[] { new { Cat = byStatusCategoryEnum.WorkflowStatus, Key = "workflow" }, new { Cat = byStatusCategoryEnum.Status, Key = "myStatus" } })
			{
				var groups = recs.GroupBy(r => r.Get(cat.Key)).Where(g => g.Key != "").ToList();
				if (groups.Count == 0)
					continue;
				single.Add(new byStatusSingle
				{
					byStatusCategoryEnum = cat.Cat,
					statusListSingle = groups.Select(g => new byStatusSingleStatusListSingle { byStatusList = new byStatusList { Items = new object[] { g.Key } }, byStatusSingleNum = g.Count().ToString() }).ToArray()
				});
			}
			return Reply(ResponseType.byStatusResponse, new byStatusResponse { statusCode = statusCode.SUCCESS, byStatusSingle = single.ToArray() });
		}

		connexionResponse DisplayHoldings(Session s, displayHoldingsRequest req)
		{
			int num;
			int.TryParse(Query.Digits(req.recordNum), out num);
			StoredRecord rec = m_Store.Load("oluc", num);
			if (rec == null)
				return Reply(ResponseType.displayHoldingsResponse, new displayHoldingsResponse { statusCode = statusCode.NOTFOUND, ErrorsList = Errors("Record " + req.recordNum + " is not in the database.") });
			List<Institution> held = rec.Holdings.Select(c => m_Store.Institutions.FirstOrDefault(i => i.Code == c) ?? new Institution { Code = c, Name = c, State = "" }).ToList();
			Institution mine = m_Store.Institutions.FirstOrDefault(i => i.Code == s.User.Institution);
			if (req.holdingsType == holdingsType.stateHoldings && mine != null)
				held = held.Where(i => i.State == mine.State).ToList();
			return Reply(ResponseType.displayHoldingsResponse, new displayHoldingsResponse
			{
				statusCode = statusCode.SUCCESS, bibText = rec.First("v245"), recordHeld = rec.Holdings.Contains(s.User.Institution), holdingsCount = held.Count.ToString(),
				holdingsInfo = held.GroupBy(i => i.State).OrderBy(g => g.Key).Select(g => new displayHoldingsResponseHoldingsInfo
				{
					stateCode = g.Key,
					institutionInfo = g.Select(i => new displayHoldingsResponseHoldingsInfoInstitutionInfo { instCode = i.Code, instName = i.Name }).ToArray()
				}).ToArray()
			});
		}

		connexionResponse ConstantData(Session s, constantDataRequest req)
		{
			string folder = Folder(req.databaseId);
			string name = m_Store.GetSetting("defaultcd." + s.User.Authorization + "." + folder) ?? (req.databaseId == databaseId.corcauthconstantData ? s.User.AuthCdName : s.User.CdName);
			return Reply(ResponseType.constantDataResponse, new constantDataResponse { statusCode = statusCode.SUCCESS, cdname = name });
		}

		connexionResponse UserInfo(searchUserInfoRequest req)
		{
			string term = (req.searchTerm ?? "").ToLowerInvariant();
			var users = m_Store.Users.Where(u => term == "" || (u.Authorization + " " + u.Name + " " + u.Institution).ToLowerInvariant().Contains(term)).ToList();
			if (users.Count == 0)
				return Reply(ResponseType.searchUserInfoResponse, new searchUserInfoResponse { statusCode = statusCode.NOHITS, ErrorsList = Errors("No users match " + req.searchTerm + ".") });
			return Reply(ResponseType.searchUserInfoResponse, new searchUserInfoResponse
			{
				statusCode = statusCode.SUCCESS,
				UserInfo = users.Select(u => new UserInfo { Name = u.Name, AuthoNum = u.Authorization, Institution = u.Institution, Password = u.Password }).ToArray()
			});
		}

		connexionResponse ActiveLocks(Session s, activeLocksRequest req)
		{
			string term = req.searchTerm ?? "";
			var locks = m_Locks.Where(kv => kv.Key.StartsWith(Folder(req.databaseId) + "/")).Where(kv =>
			{
				switch (req.alIndex)
				{
					case alIndex.authorization: return term == "" || kv.Value.User == term;
					case alIndex.record: return term == "" || kv.Key.EndsWith("/" + Query.Digits(term));
					case alIndex.nonrecord: return false;	// every lock held here is a record's
					default: return term == "" || m_Store.Users.Any(u => u.Authorization == kv.Value.User && u.Institution == term);
				}
			}).ToList();
			return Reply(ResponseType.activeLocksResponse, new activeLocksResponse
			{
				// no locks is a success with an empty list: the client shows an error for any other status
				statusCode = statusCode.SUCCESS,
				LocksInfo = locks.Select(kv => new LocksInfo
				{
					User = kv.Value.User, LockKeyAndSessionID = kv.Key + "|" + kv.Value.Session, TimeStamp = kv.Value.Since.ToString("s"),
					OriginalTimeStamp = kv.Value.Since.ToString("s"), Timeout = kv.Value.Expires == DateTime.MinValue ? "" : kv.Value.Expires.ToString("s"),
					Description = kv.Key
				}).ToArray()
			});
		}

		connexionResponse ActiveLocksUnlock(activeLocksUnlockRequest req)
		{
			List<string> missing = new List<string>();
			foreach (string k in req.lockKey ?? new string[0])
			{
				string key = k.Split('|')[0];
				if (!m_Locks.Remove(key))
					missing.Add(key + " is not locked.");
			}
			return Reply(ResponseType.activeLocksUnlockResponse, new activeLocksUnlockResponse { statusCode = missing.Count == 0 ? statusCode.SUCCESS : statusCode.UNLOCKERROR, ErrorsList = Errors(missing.ToArray()) });
		}

		connexionResponse LongTermLock(Session s, switchToLongTermLockRequest req)
		{
			int num;
			int.TryParse(Query.Digits(req.recordId), out num);
			RecordLock l = LockOf(req.databaseId, num);
			if (l == null || l.Session != s.Id)
				return Reply(ResponseType.switchToLongTermLockResponse, new switchToLongTermLockResponse { statusCode = statusCode.NOTLOCKED, ErrorsList = Errors("Lock the record first.") });
			l.Expires = DateTime.Now.AddDays(30);
			return Reply(ResponseType.switchToLongTermLockResponse, new switchToLongTermLockResponse { statusCode = statusCode.SUCCESS, expireDate = l.Expires });
		}

		connexionResponse LockRecords(Session s, lockRecordsRequest req)
		{
			List<StoredRecord> locked = new List<StoredRecord>();
			List<string> errors = new List<string>();
			foreach (string n in req.recordNumber ?? new string[0])
			{
				int num;
				int.TryParse(Query.Digits(n), out num);
				StoredRecord rec = m_Store.Load(Folder(req.databaseId), num);
				RecordLock l = LockOf(req.databaseId, num);
				if (rec == null)
					errors.Add(n + ": not in the database.");
				else if (l != null && l.Session != s.Id)
					errors.Add(n + ": locked by " + l.User + ".");
				else
				{
					if (l == null)
						m_Locks[LockKey(req.databaseId, num)] = new RecordLock { Session = s.Id, User = s.User.Authorization, EditSession = "E" + m_nNext++ };
					locked.Add(rec);
				}
			}
			// the linked records (Merge > Link Bib), each in full with its holdings, as one CDFRecs: the first is the one kept
			searchResponseFindData f = new searchResponseFindData { databaseId = req.databaseId, postingsCount = locked.Count.ToString() };
			f.recordData = new recordData { Items = new object[] { new CDFRecs { Items = locked.Select(r => (object)HeldBytes(s, r, true)).ToArray() } } };
			return Reply(ResponseType.lockRecordsResponse, new lockRecordsResponse { statusCode = errors.Count == 0 ? statusCode.SUCCESS : statusCode.LOCKERROR, findData = f, ErrorsList = Errors(errors.ToArray()) });
		}

		connexionResponse UnlockRecords(Session s, unlockRecordsRequest req)
		{
			List<string> errors = new List<string>();
			foreach (string n in req.recordNumber ?? new string[0])
			{
				int num;
				int.TryParse(Query.Digits(n), out num);
				RecordLock l = LockOf(req.databaseId, num);
				if (l == null || l.Session != s.Id)
					errors.Add(n + ": not locked by you.");
				else
					m_Locks.Remove(LockKey(req.databaseId, num));
			}
			return Reply(ResponseType.unlockRecordsResponse, new unlockRecordsResponse { statusCode = errors.Count == 0 ? statusCode.SUCCESS : statusCode.UNLOCKERROR, ErrorsList = Errors(errors.ToArray()) });
		}

		connexionResponse BatchHoldings(Session s, batchHoldingsRequest req)
		{
			List<batchHoldings> results = new List<batchHoldings>();
			foreach (string n in req.recordNumbers ?? new string[0])
			{
				int num;
				int.TryParse(Query.Digits(n), out num);
				StoredRecord rec = m_Store.Load("oluc", num);
				statusCode st = statusCode.SUCCESS;
				if (rec == null)
					st = statusCode.NOTFOUND;
				else
				{
					List<string> held = rec.Holdings;
					if (req.action == action.deleteHoldings)
						st = held.Remove(s.User.Institution) ? statusCode.SUCCESS : statusCode.NOHOLDINGS;
					else if (!held.Contains(s.User.Institution))
						held.Add(s.User.Institution);
					rec.Holdings = held;
					m_Store.Save(rec);
				}
				results.Add(new batchHoldings { recordNum = n, Title = rec == null ? "" : rec.First("v245"), statusCode = st });
			}
			return Reply(ResponseType.batchHoldingsResponse, new batchHoldingsResponse { statusCode = statusCode.SUCCESS, batchHoldings = results.ToArray() });
		}

		// merging duplicates: the first record is kept, the others' holdings move to it and they leave the database
		connexionResponse Merge(Session s, mergeRecordsRequest req)
		{
			List<StoredRecord> recs = new List<StoredRecord>();
			foreach (object o in req.CDFRecs == null || req.CDFRecs.Items == null ? new object[0] : req.CDFRecs.Items)
			{
				StoredRecord rec = o is byte[] ? m_Store.Load(Folder(req.databaseId), NumberOf(XElement.Parse(Encoding.UTF8.GetString((byte[])o).TrimStart('\uFEFF')), req.databaseId)) : null;
				if (rec == null)
					return Reply(ResponseType.mergeRecordsResponse, new mergeRecordsResponse { statusCode = statusCode.NOTFOUND, ErrorsList = Errors("A record to merge is not in the database.") });
				RecordLock l = LockOf(req.databaseId, rec.Num);
				if (l != null && l.Session != s.Id)
					return Reply(ResponseType.mergeRecordsResponse, new mergeRecordsResponse { statusCode = statusCode.LOCKEDBYANOTHER, ErrorsList = Errors("Record " + rec.Num + " is locked by " + l.User + ".") });
				recs.Add(rec);
			}
			if (recs.Count < 2)
				return Reply(ResponseType.mergeRecordsResponse, new mergeRecordsResponse { statusCode = statusCode.INVALIDREQUESTDATA, ErrorsList = Errors("Merging needs two records or more.") });
			StoredRecord keep = recs[0];
			List<string> held = keep.Holdings;
			foreach (StoredRecord dup in recs.Skip(1))
			{
				held = held.Union(dup.Holdings).ToList();
				m_Store.Delete(dup.Db, dup.Num);
				m_Locks.Remove(LockKey(req.databaseId, dup.Num));
				m_Store.AppendLog("merge.log", keep.Num + "\t" + dup.Num);
			}
			keep.Holdings = held;
			keep.Meta["replaced"] = DateTime.Now.ToString("yyyyMMddHHmmss");
			m_Store.Save(keep);
			// the merged record carries its holdings in its Admin data, where the client reads them
			XElement xml = new XElement(keep.Xml);
			XElement admin = Child(xml, "Admin", true);
			Child(admin, "ReplacedDate", true).Value = keep.Get("replaced");
			XElement save = Child(admin, "SaveFile", true);
			Child(save, "HoldCount", true).Value = held.Count.ToString();
			Child(save, "HeldFlag", true).Value = held.Contains(s.User.Institution) ? "true" : "false";
			byte[] bytes = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
			return Reply(ResponseType.mergeRecordsResponse, new mergeRecordsResponse
			{
				statusCode = statusCode.SUCCESS,
				mergeData = new mergeRecordsResponseMergeData { databaseId = req.databaseId, CDFRecs = new CDFRecs { Items = new object[] { bytes } } }
			});
		}

		// importing a MARC 21 file: bibliographic records go to the save file, authority records (leader/06 z) to the
		// authority save file, with the user's default constant data applied when asked
		connexionResponse Import(Session s, importRecordsRequest req)
		{
			int bibs = 0, auths = 0;
			List<string> errors = new List<string>();
			byte[] file = req.importFile ?? new byte[0];
			int start = 0;
			while (start < file.Length)
			{
				int end = Array.IndexOf(file, (byte)0x1d, start);
				if (end < 0)
					end = file.Length;
				byte[] one = new byte[end - start];
				Array.Copy(file, start, one, 0, one.Length);
				start = end + 1;
				if (one.Length < 25)
					continue;
				string marc = Encoding.UTF8.GetString(one);
				bool auth = marc.Length > 6 && marc[6] == 'z';
				if ((auth && !req.importAuth) || (!auth && !req.importBib))
					continue;
				XElement xml = FromMarc21(marc, auth ? "http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd" : "http://cweb.veltarix.org/CDF/BibSave/Schema.xsd", auth ? "CORCAUTHDBSAVERec" : "CORC3SAVERec");
				if (xml == null)
				{
					errors.Add("Record " + (bibs + auths + errors.Count + 1) + " is not MARC 21.");
					continue;
				}
				if (auth ? req.applyAuthCD : req.applyBibCD)
					ApplyDefaultCD(s, auth ? "corcauthconstantData" : "corc3constantData", xml);
				StoredRecord rec = new StoredRecord { Db = auth ? "CorcAuthDBSave" : "corc3Save", Xml = xml };
				rec.Meta["inst"] = s.User.Institution;
				rec.Meta["workflow"] = workflowStatus.Imported.ToString();
				rec.Meta["myStatus"] = req.mystatus ?? "";
				rec.Meta["modifiedBy"] = s.User.Authorization;
				rec.Meta["modified"] = DateTime.Now.ToString("s");
				m_Store.Save(rec);
				SetNumber(rec, auth ? databaseId.CorcAuthDBSave : databaseId.corc3Save);
				m_Store.Save(rec);
				if (auth) auths++; else bibs++;
			}
			return Reply(ResponseType.importRecordsResponse, new importRecordsResponse
			{
				statusCode = bibs + auths > 0 ? statusCode.SUCCESS : statusCode.NORECORDS,
				bibRecordCount = bibs.ToString(), authRecordCount = auths.ToString(), ErrorsList = Errors(errors.ToArray())
			});
		}

		// constant data: the variable fields of the user's default constant-data record that the record lacks are added
		void ApplyDefaultCD(Session s, string folder, XElement xml)
		{
			string name = m_Store.GetSetting("defaultcd." + s.User.Authorization + "." + folder) ?? (folder == "corc3constantData" ? s.User.CdName : s.User.AuthCdName);
			StoredRecord cd = m_Store.All(folder).FirstOrDefault(r => r.Get("name") == name && (r.Get("inst") == "" || r.Get("inst") == s.User.Institution));
			if (cd == null)
				return;
			foreach (XElement f in cd.Xml.Elements().Where(e => e.Name.LocalName.Length == 4 && e.Name.LocalName[0] == 'v'))
				if (Child(xml, f.Name.LocalName, false) == null)
					xml.Add(new XElement(xml.Name.Namespace + f.Name.LocalName, f.Attributes(),
						f.Elements().Select(sub => new XElement(xml.Name.Namespace + sub.Name.LocalName, sub.Elements().Select(d => new XElement(xml.Name.Namespace + d.Name.LocalName, d.Value))))));
		}

		// one ISO 2709 record (leader, directory, fields) as CDF XML
		static XElement FromMarc21(string marc, string ns, string root)
		{
			int baseAddr;
			if (marc.Length < 24 || !int.TryParse(marc.Substring(12, 5), out baseAddr) || baseAddr > marc.Length)
				return null;
			XNamespace x = ns;
			XElement rec = new XElement(x + root, new XElement(x + "a", marc.Substring(0, 24)));
			byte[] bytes = Encoding.UTF8.GetBytes(marc);
			for (int d = 24; d + 12 <= baseAddr - 1; d += 12)
			{
				string tag = marc.Substring(d, 3);
				int len, off;
				if (!int.TryParse(marc.Substring(d + 3, 4), out len) || !int.TryParse(marc.Substring(d + 7, 5), out off) || baseAddr + off + len > bytes.Length)
					return null;
				string data = Encoding.UTF8.GetString(bytes, baseAddr + off, len).TrimEnd('\x1e');
				if (tag.StartsWith("00"))
				{
					rec.Add(new XElement(x + ("c" + tag), data));
					continue;
				}
				XElement f = new XElement(x + ("v" + tag), new XAttribute("i1", data.Length > 0 ? data.Substring(0, 1) : " "), new XAttribute("i2", data.Length > 1 ? data.Substring(1, 1) : " "));
				foreach (string sub in data.Length > 2 ? data.Substring(2).Split(new[] { '\x1f' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
					f.Add(new XElement(x + ("s" + char.ToLowerInvariant(sub[0])), new XElement(x + "d", sub.Substring(1))));
				rec.Add(f);
			}
			return rec;
		}

		// a citation field made from a cited record: the tag and indicators asked for, the cited record's heading and title
		connexionResponse CitedRecord(insertCitedRecordRequest req)
		{
			int num;
			int.TryParse(Query.Digits(req.recordNum), out num);
			StoredRecord rec = m_Store.Load("oluc", num);
			if (rec == null)
				return Reply(ResponseType.insertCitedRecordResponse, new insertCitedRecordResponse { statusCode = statusCode.NOTFOUND, ErrorsList = Errors("Record " + req.recordNum + " is not in the database.") });
			string ind = (req.indicators ?? "").PadRight(2);
			string name = rec.First("v100", "v110", "v111");
			string data = (name != "" ? "\u01c2a " + name + " \u01c2t " : "\u01c2t ") + rec.First("v245") + " \u01c2w (OCoLC)" + rec.Num;
			return Reply(ResponseType.insertCitedRecordResponse, new insertCitedRecordResponse
			{
				statusCode = statusCode.SUCCESS, fieldTag = req.fieldTag, fieldInd1 = ind.Substring(0, 1), fieldInd2 = ind.Substring(1, 1), fieldData = data
			});
		}
		#endregion
	}
}
