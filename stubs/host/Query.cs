// Stand-in for the online cataloguing service's search engine: the client's queries (command line, generic term lists,
// keyword, numeric, derived) evaluated over the record store, and the browse indexes built from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ConnexionUISchema;

namespace HostStub
{
	internal class Clause
	{
		public string Op = "and", Index = "kw", Term = "";
	}

	internal static class Query
	{
		// field tags (as prefixes of the CDF element names) each search index reads
		public static string[] Tags(string db, string index)
		{
			bool auth = db.StartsWith("CorcAuth") || db.StartsWith("corcauth") || db == "AuthHistory";
			// the authority file's browse indexes: "r" (root) or "x" (expanded) before the index, e.g. rnw = LC names
			if (auth && index.Length == 3 && (index[0] == 'r' || index[0] == 'x'))
				index = index.Substring(1);
			switch (index.ToLowerInvariant())
			{
				case "ti": case "tw": case "se": case "tu":
					return auth ? new[] { "v130", "v430", "v530" } : new[] { "v245", "v246", "v130", "v240", "v440", "v490", "v740", "v830" };
				case "au": case "pn": case "cn": case "mn": case "na": case "nm": case "am": case "co": case "pe": case "ap": case "nw":
					return auth ? new[] { "v100", "v110", "v111", "v400", "v410", "v411" } : new[] { "v100", "v110", "v111", "v700", "v710", "v711" };
				case "lc":
					// in the authority file "lc" is the LC subject index; in the bibliographic file the LC call number
					return auth ? new[] { "v150", "v151", "v155", "v450", "v451", "v455" } : new[] { "v050" };
				case "su": case "sd": case "sb": case "sh": case "sw": case "sg": case "gn": case "ge": case "gg": case "sp": case "sj": case "ju":
					return auth ? new[] { "v150", "v151", "v155", "v450", "v451", "v455" } : new[] { "v6" };
				case "hd": case "he": case "hl":
					return new[] { "v1", "v4" };
				case "me":	// the authority history's main entry: the heading (1XX)
					return new[] { "v1" };
				case "bn": case "ib": case "isbn":
					return new[] { "v020" };
				case "in": case "issn": case "is":
					return new[] { "v022" };
				case "ln": case "lccn":
					return new[] { "v010" };
				case "pb": case "pu":
					return new[] { "v260", "v264" };
				case "yr":
					return new[] { "v260", "v264" };
				default:
					return new[] { "v" };
			}
		}

		static bool IsNumberIndex(string index)
		{
			switch (index.ToLowerInvariant())
			{
				case "#": case "no": case "nu": case "on": case "oc": case "ocm": case "ocn": case "ar": case "arn": case "rn": case "sl": case "slot":
					return true;
			}
			return false;
		}

		// save-file and constant-data indexes that read the host-side status instead of the record
		static string MetaKey(string db, string index)
		{
			switch (index.ToLowerInvariant())
			{
				case "ws": case "st": return "workflow";
				case "ms": return "myStatus";
				case "ss": return "source";
				case "cd": return "name";
			}
			bool cd = db == "corc3constantData" || db == "corcauthconstantData";
			if (cd && (index == "nm" || index == "na" || index == "ti"))
				return "name";
			// the institution the save-file or constant-data record belongs to
			if ((cd || db == "corc3Save" || db == "CorcAuthDBSave") && (index == "sm" || index == "in" || index == "is" || index == "id"))
				return "inst";
			return null;
		}

		public static string[] Words(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text.ToLowerInvariant())
				sb.Append(char.IsLetterOrDigit(c) || c == '*' ? c : ' ');
			return sb.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public static string Digits(string text)
		{
			return new string((text ?? "").Where(char.IsDigit).ToArray()).TrimStart('0');
		}

		public static IEnumerable<string> Texts(StoredRecord rec, string[] prefixes)
		{
			foreach (var f in rec.Xml.Elements())
			{
				string name = f.Name.LocalName;
				if (name.Length == 4 && name[0] == 'v' && prefixes.Any(p => name.StartsWith(p)))
					foreach (string t in rec.FieldTexts(name).Distinct())
						yield return t;
			}
		}

		public static bool Matches(StoredRecord rec, Clause c)
		{
			if (IsNumberIndex(c.Index))
			{
				string n = Digits(c.Term);
				return n != "" && (n == rec.Num.ToString() || rec.FieldTexts("c001").Any(t => Digits(t) == n));
			}
			if (c.Index == "sn" && (rec.Db == "corc3Save" || rec.Db == "CorcAuthDBSave"))
				return Digits(c.Term) == rec.Num.ToString();
			// the save files' combined status index (Show by status): "<institution>:<workflow or source status>", In-process = Inprocess
			if (c.Index == "cs" && c.Term.Contains(":"))
			{
				string inst = c.Term.Substring(0, c.Term.IndexOf(':')), status = c.Term.Substring(c.Term.IndexOf(':') + 1).Replace("-", "");
				return string.Equals(rec.Get("inst"), inst, StringComparison.OrdinalIgnoreCase)
					&& (string.Equals(rec.Get("workflow"), status, StringComparison.OrdinalIgnoreCase) || string.Equals(rec.Get("source"), status, StringComparison.OrdinalIgnoreCase));
			}
			// a constant-data record's true name, "<institution>:<name>" (how the client fetches the one it applies; Show Default sends it under nm)
			bool cdFile = rec.Db == "corc3constantData" || rec.Db == "corcauthconstantData";
			if ((c.Index == "cd" || (c.Index == "nm" && cdFile)) && c.Term.Contains(":"))
				return string.Equals(rec.Get("inst") + ":" + rec.Get("name"), c.Term.Trim(), StringComparison.OrdinalIgnoreCase);
			// in the constant-data files "ms" is the institution when the client applies a record by name (its own records only), else My Status
			if (c.Index == "ms" && cdFile && string.Equals(rec.Get("inst"), c.Term.Trim(), StringComparison.OrdinalIgnoreCase))
				return true;
			string key = MetaKey(rec.Db, c.Index);
			string[] tags = c.Index == "sn" ? new[] { "v020", "v022", "v024" } : Tags(rec.Db, c.Index);
			HashSet<string> words = new HashSet<string>(key != null ? Words(rec.Get(key)) : Texts(rec, tags).SelectMany(Words));
			string[] want = Words(c.Term);
			return want.Length > 0 && want.All(w => w.EndsWith("*") ? words.Any(x => x.StartsWith(w.TrimEnd('*'))) : words.Contains(w));
		}

		// derived search: comma-separated leading letters of successive title words, or of name then title
		public static bool MatchesDerived(StoredRecord rec, string derived)
		{
			string[] parts = derived.ToLowerInvariant().Split(',').Select(p => p.Trim()).Where(p => p != "").ToArray();
			if (parts.Length == 0)
				return false;
			foreach (string title in Texts(rec, Tags(rec.Db, "ti")))
			{
				string[] tw = Words(title);
				if (parts.Length <= tw.Length && parts.Select((p, i) => tw[i].StartsWith(p)).All(b => b))
					return true;
				foreach (string name in Texts(rec, Tags(rec.Db, "au")))
				{
					string[] nw = Words(name);
					if (nw.Length > 0 && tw.Length > 0 && nw[0].StartsWith(parts[0]) && (parts.Length < 2 || tw[0].StartsWith(parts[1])))
						return true;
				}
			}
			return false;
		}

		// "ti:huck and au:twain", "ti=huck", "#1001", "huck finn"
		public static List<Clause> ParseCommandLine(string line)
		{
			List<Clause> list = new List<Clause>();
			string[] parts = Regex.Split(" " + line.Trim() + " ", @"\s+(and|or|not)\s+", RegexOptions.IgnoreCase);
			string op = "and";
			for (int i = 0; i < parts.Length; i++)
			{
				if (i % 2 == 1)
				{
					op = parts[i].ToLowerInvariant();
					continue;
				}
				string p = parts[i].Trim();
				if (p == "")
					continue;
				Clause c = new Clause { Op = op };
				Match m = Regex.Match(p, @"^([A-Za-z]{1,5})\s*[:=]\s*(.*)$");
				if (p.StartsWith("#"))
				{
					c.Index = "#";
					c.Term = p.Substring(1);
				}
				else if (m.Success)
				{
					c.Index = m.Groups[1].Value.ToLowerInvariant();
					c.Term = m.Groups[2].Value;
				}
				else if (Regex.IsMatch(p, @"^\d+$"))
				{
					c.Index = "#";
					c.Term = p;
				}
				else
					c.Term = p;
				list.Add(c);
			}
			return list;
		}

		public static List<Clause> FromQuery(object q)
		{
			if (q is string)
				return ParseCommandLine((string)q);
			List<Clause> list = new List<Clause>();
			if (q is genericQuery)
			{
				foreach (genericQueryTermList t in ((genericQuery)q).termList ?? new genericQueryTermList[0])
					list.Add(new Clause
					{
						Op = t.operatorSpecified ? t.@operator.ToString().ToLowerInvariant() : "and",
						Index = t.index != null && t.index.Item != null ? t.index.Item.ToString() : "kw",
						Term = t.term ?? ""
					});
			}
			else if (q is keywordQuery)
			{
				foreach (keywordQueryKeywordList k in ((keywordQuery)q).keywordList ?? new keywordQueryKeywordList[0])
					list.Add(new Clause { Op = k.operatorSpecified ? k.@operator.ToString().ToLowerInvariant() : "and", Index = k.kwIndex.ToString(), Term = k.keyword ?? "" });
			}
			else if (q is numericQuery)
			{
				list.Add(new Clause { Index = "#", Term = ((numericQuery)q).numQueryString ?? "" });
			}
			return list;
		}

		public static List<StoredRecord> Run(List<StoredRecord> records, object q)
		{
			if (q is derivedQuery)
				return records.Where(r => MatchesDerived(r, ((derivedQuery)q).derivedQueryString ?? "")).ToList();
			List<StoredRecord> result = null;
			foreach (Clause c in FromQuery(q))
			{
				List<StoredRecord> hits = records.Where(r => Matches(r, c)).ToList();
				if (result == null)
					result = hits;
				else if (c.Op == "or")
					result = result.Union(hits).OrderBy(r => r.Num).ToList();
				else if (c.Op == "not")
					result = result.Where(r => !hits.Contains(r)).ToList();
				else
					result = result.Where(r => hits.Contains(r)).ToList();
			}
			return result ?? new List<StoredRecord>();
		}

		// a browse index: the headings of the index's fields, sorted, each with the records that carry it
		public static List<KeyValuePair<string, List<StoredRecord>>> BrowseIndex(List<StoredRecord> records, string db, string index)
		{
			Dictionary<string, KeyValuePair<string, List<StoredRecord>>> terms = new Dictionary<string, KeyValuePair<string, List<StoredRecord>>>();
			string[] tags = Tags(db, index);
			foreach (StoredRecord r in records)
			{
				foreach (string text in Texts(r, tags))
				{
					string key = string.Join(" ", Words(text));
					if (key == "")
						continue;
					if (!terms.ContainsKey(key))
						terms[key] = new KeyValuePair<string, List<StoredRecord>>(text.Trim(), new List<StoredRecord>());
					if (!terms[key].Value.Contains(r))
						terms[key].Value.Add(r);
				}
			}
			return terms.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Value).ToList();
		}
	}
}
