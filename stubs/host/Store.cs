// Stand-in for the online cataloguing service's databases: a record store folder read and written by the host stand-in.
// <store>/users.xml holds the users and institutions; <store>/records/<databaseId>/<n>.xml holds one CDF XML record each
// (the bytes the client gets back), <n>.meta its host-side state (holdings, status, save-file data) as key=value lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace HostStub
{
	internal class StoredRecord
	{
		public string Db;
		public int Num;
		public XElement Xml;
		public Dictionary<string, string> Meta = new Dictionary<string, string>();

		public string Get(string key) { string s; return Meta.TryGetValue(key, out s) ? s : ""; }

		public byte[] Bytes()
		{
			return Encoding.UTF8.GetBytes(Xml.ToString(SaveOptions.DisableFormatting));
		}

		public List<string> Holdings
		{
			get { return Get("holdings").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
			set { Meta["holdings"] = string.Join(",", value); }
		}

		// text of a control field (cNNN) or of a variable field's subfields (vNNN: every sX/d but the linkage s6 joined by spaces)
		public IEnumerable<string> FieldTexts(string tag)
		{
			foreach (XElement f in Xml.Elements().Where(e => e.Name.LocalName == tag))
			{
				if (tag.StartsWith("c") || tag == "a")
					yield return f.Value;
				else
					yield return string.Join(" ", f.Elements().Where(s => s.Name.LocalName.Length == 2 && s.Name.LocalName[0] == 's' && s.Name.LocalName != "s6")
						.Select(s => ((string)s.Elements().FirstOrDefault(d => d.Name.LocalName == "d") ?? s.Value).Trim()).Where(s => s != ""));
			}
		}

		public IEnumerable<string> FieldTexts(IEnumerable<string> tags)
		{
			return tags.SelectMany(FieldTexts);
		}

		public string First(params string[] tags)
		{
			return FieldTexts(tags).FirstOrDefault() ?? "";
		}
	}

	internal class User
	{
		public string Authorization, Password, Name, Level, Institution, InstNumber, HoldLibrary, Nuc, CdName, AuthCdName;
		public bool DigitalArchive;
	}

	internal class Institution
	{
		public string Code, Name, State;
		public bool MCSCat;
	}

	internal class Store
	{
		readonly string m_Root;
		public List<User> Users = new List<User>();
		public List<Institution> Institutions = new List<Institution>();

		public Store(string root)
		{
			m_Root = root;
			XElement users = XElement.Load(Path.Combine(root, "users.xml"));
			foreach (XElement u in users.Elements("user"))
			{
				Users.Add(new User
				{
					Authorization = (string)u.Attribute("authorization"), Password = (string)u.Attribute("password"),
					Name = (string)u.Attribute("name"), Level = (string)u.Attribute("level"),
					Institution = (string)u.Attribute("institution"), InstNumber = (string)u.Attribute("institutionNumber"),
					HoldLibrary = (string)u.Attribute("holdingLibrary"), Nuc = (string)u.Attribute("nuc"),
					CdName = (string)u.Attribute("cdname") ?? "", AuthCdName = (string)u.Attribute("authcdname") ?? "",
					DigitalArchive = (bool?)u.Attribute("digitalArchive") ?? false
				});
			}
			foreach (XElement i in users.Elements("institution"))
				Institutions.Add(new Institution { Code = (string)i.Attribute("code"), Name = (string)i.Attribute("name"), State = (string)i.Attribute("state"), MCSCat = (bool?)i.Attribute("mcsCat") ?? false });
		}

		string Folder(string db)
		{
			string dir = Path.Combine(Path.Combine(m_Root, "records"), db);
			Directory.CreateDirectory(dir);
			return dir;
		}

		public List<StoredRecord> All(string db)
		{
			List<StoredRecord> list = new List<StoredRecord>();
			foreach (string file in Directory.GetFiles(Folder(db), "*.xml"))
			{
				int n;
				if (int.TryParse(Path.GetFileNameWithoutExtension(file), out n))
					list.Add(Load(db, n));
			}
			return list.OrderBy(r => r.Num).ToList();
		}

		public StoredRecord Load(string db, int num)
		{
			string file = Path.Combine(Folder(db), num + ".xml");
			if (!File.Exists(file))
				return null;
			StoredRecord rec = new StoredRecord { Db = db, Num = num, Xml = XElement.Load(file) };
			string meta = Path.Combine(Folder(db), num + ".meta");
			if (File.Exists(meta))
			{
				foreach (string line in File.ReadAllLines(meta))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						rec.Meta[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			}
			return rec;
		}

		public void Save(StoredRecord rec)
		{
			if (rec.Num <= 0)
				rec.Num = All(rec.Db).Select(r => r.Num).DefaultIfEmpty(0).Max() + 1;
			rec.Xml.Save(Path.Combine(Folder(rec.Db), rec.Num + ".xml"));
			File.WriteAllLines(Path.Combine(Folder(rec.Db), rec.Num + ".meta"), rec.Meta.Select(kv => kv.Key + "=" + kv.Value).ToArray());
		}

		public bool Delete(string db, int num)
		{
			string file = Path.Combine(Folder(db), num + ".xml");
			if (!File.Exists(file))
				return false;
			File.Delete(file);
			File.Delete(Path.Combine(Folder(db), num + ".meta"));
			return true;
		}

		// a log the service keeps (error reports, export statistics, support messages)
		public void AppendLog(string name, string text)
		{
			File.AppendAllText(Path.Combine(m_Root, name), DateTime.Now.ToString("s") + "\t" + text.Replace("\n", " ") + "\n");
		}

		public string GetSetting(string name)
		{
			string file = Path.Combine(m_Root, "settings.txt");
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					if (line.StartsWith(name + "="))
						return line.Substring(name.Length + 1);
			return null;
		}

		public void SetSetting(string name, string value)
		{
			string file = Path.Combine(m_Root, "settings.txt");
			List<string> lines = File.Exists(file) ? File.ReadAllLines(file).Where(l => !l.StartsWith(name + "=")).ToList() : new List<string>();
			lines.Add(name + "=" + value);
			File.WriteAllLines(file, lines.ToArray());
		}
	}
}
