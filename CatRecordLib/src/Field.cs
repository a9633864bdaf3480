using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace CatRecordLib
{
	/// <summary>
	/// One field of a record: the leader ("000"), a control field (001-009) or a variable field.
	/// The record keeps its fields as these objects and as CDF XML (a, cNNN, vNNN); Parse and
	/// CreateXMLNodes keep the two in step.
	/// </summary>
	public class Field
	{
		internal string m_sTag = "";
		internal string m_sData = "";
		// The element the field was read from: its other attributes and children (Admin data,
		// LocalData, lang/script) are kept when the XML is written again.
		internal XmlElement m_Node = null;

		internal Field()
		{
		}

		internal Field(string sTag, string sData)
		{
			m_sTag = sTag;
			m_sData = (sData == null ? "" : sData);
		}

		/// <summary>Positional data of a leader or control field.</summary>
		internal virtual string GetData()
		{
			return m_sData;
		}

		internal virtual void SetData(string sData)
		{
			m_sData = (sData == null ? "" : sData);
		}

		internal virtual bool IsEmpty()
		{
			return GetData().Trim().Length == 0;
		}

		internal virtual Field CloneField()
		{
			return (Field)this.MemberwiseClone();
		}

		/// <summary>Characters nStart..nStart+nLen-1 of the data, blank-padded.</summary>
		internal string GetPos(int nStart, int nLen)
		{
			string s = GetData();
			if (s.Length < nStart + nLen)
			{
				s = s.PadRight(nStart + nLen);
			}
			return s.Substring(nStart, nLen);
		}

		internal void SetPos(int nStart, int nLen, string sValue)
		{
			string s = GetData();
			if (sValue == null)
			{
				sValue = "";
			}
			if (s.Length < nStart + nLen)
			{
				s = s.PadRight(nStart + nLen);
			}
			sValue = sValue.PadRight(nLen).Substring(0, nLen);
			SetData(s.Substring(0, nStart) + sValue + s.Substring(nStart + nLen));
		}
	}

	/// <summary>
	/// The bibliographic leader.
	/// </summary>
	public class BibLeaderField : Field
	{
		internal BibLeaderField(string sData) : base("000", sData)
		{
		}

		public string Type
		{
			get { return GetPos(6, 1); }
			set { SetPos(6, 1, value); }
		}

		public string BibLvl
		{
			get { return GetPos(7, 1); }
			set { SetPos(7, 1, value); }
		}

		public string EncLvl
		{
			get { return GetPos(17, 1); }
			set { SetPos(17, 1, value); }
		}

		public string Desc
		{
			get { return GetPos(18, 1); }
			set { SetPos(18, 1, value); }
		}
	}

	/// <summary>
	/// The bibliographic 008; the subclasses add the elements of their format.
	/// </summary>
	public class Field008Bib : Field
	{
		// Position of Form of item: 23 for books, serials, music, mixed, computer files; 29 for maps and visual materials.
		internal int m_nFormPos = 23;

		internal Field008Bib(string sData) : base("008", sData)
		{
		}

		public string DateType
		{
			get { return GetPos(6, 1); }
			set { SetPos(6, 1, value); }
		}

		public string Date1
		{
			get { return GetPos(7, 4); }
			set { SetPos(7, 4, value); }
		}

		public string Date2
		{
			get { return GetPos(11, 4); }
			set { SetPos(11, 4, value); }
		}

		public string Country
		{
			get { return GetPos(15, 3); }
			set { SetPos(15, 3, value); }
		}

		public string Language
		{
			get { return GetPos(35, 3); }
			set { SetPos(35, 3, value); }
		}

		public string Form
		{
			get { return GetPos(m_nFormPos, 1); }
			set { SetPos(m_nFormPos, 1, value); }
		}
	}

	public class Field008Bks : Field008Bib
	{
		internal Field008Bks(string sData) : base(sData)
		{
		}
	}

	public class Field008SoundRecordings : Field008Bib
	{
		internal Field008SoundRecordings(string sData) : base(sData)
		{
		}
	}

	public class Field008Serials : Field008Bib
	{
		internal Field008Serials(string sData) : base(sData)
		{
		}

		public string Frequency
		{
			get { return GetPos(18, 1); }
			set { SetPos(18, 1, value); }
		}

		public string Regularity
		{
			get { return GetPos(19, 1); }
			set { SetPos(19, 1, value); }
		}

		public string SerialType
		{
			get { return GetPos(21, 1); }
			set { SetPos(21, 1, value); }
		}

		public string SuccessiveLatest
		{
			get { return GetPos(34, 1); }
			set { SetPos(34, 1, value); }
		}
	}

	/// <summary>
	/// One subfield: its code and its data.
	/// </summary>
	public class Subfield
	{
		internal char m_cCode;
		internal string m_sData;
		internal XmlElement m_Node = null;
		// the authority record a controlled heading's subfield is linked to (its Authority Link), "" when not controlled
		internal string m_sLink = "";

		public Subfield(char code, string data)
		{
			m_cCode = code;
			m_sData = (data == null ? "" : data);
		}

		public char Code
		{
			get { return m_cCode; }
		}

		public string Data
		{
			get { return m_sData; }
			set { m_sData = (value == null ? "" : value); }
		}
	}

	/// <summary>
	/// A variable field: tag, two indicators and subfields. In the editor a field is one line
	/// "[0/1/2][tag][ind1][ind2][data]" whose subfields are set off by U+01C2; text before the
	/// first delimiter is subfield a.
	/// </summary>
	public class VarField : Field
	{
		public const char SubfieldDelimiter = '\u01C2';

		internal char m_cInd1 = ' ';
		internal char m_cInd2 = ' ';
		internal ArrayList m_Subfields = new ArrayList();
		internal bool m_bModified = false;
		internal bool m_bCreated = false;
		internal bool m_bReadOnly = false;

		public VarField(string sTag, string sData, char cInd1, char cInd2, bool bReadOnly)
		{
			m_sTag = sTag;
			m_cInd1 = cInd1;
			m_cInd2 = cInd2;
			m_bReadOnly = bReadOnly;
			SetEditorData(sData);
		}

		public string Tag
		{
			get { return m_sTag; }
		}

		public char Indicator1
		{
			get { return m_cInd1; }
			set { m_cInd1 = value; }
		}

		public char Indicator2
		{
			get { return m_cInd2; }
			set { m_cInd2 = value; }
		}

		public bool IsModified
		{
			get { return m_bModified; }
			set { m_bModified = value; }
		}

		public bool IsCreated
		{
			get { return m_bCreated; }
			set { m_bCreated = value; }
		}

		public int SubfieldCount
		{
			get { return m_Subfields.Count; }
		}

		public Subfield GetSubfield(char code)
		{
			foreach (Subfield sf in m_Subfields)
			{
				if (sf.Code == code)
				{
					return sf;
				}
			}
			return null;
		}

		public Subfield[] GetAllSubfields(char code)
		{
			ArrayList list = new ArrayList();
			foreach (Subfield sf in m_Subfields)
			{
				if (sf.Code == code)
				{
					list.Add(sf);
				}
			}
			return (Subfield[])list.ToArray(typeof(Subfield));
		}

		public Subfield GetSubfieldByIndex(int i)
		{
			if (i < 0 || i >= m_Subfields.Count)
			{
				return null;
			}
			return (Subfield)m_Subfields[i];
		}

		public void AddSubfield(Subfield sf)
		{
			m_Subfields.Add(sf);
		}

		public void AddSubfield(int pos, Subfield sf)
		{
			if (pos < 0 || pos > m_Subfields.Count)
			{
				pos = m_Subfields.Count;
			}
			m_Subfields.Insert(pos, sf);
		}

		/// <summary>
		/// The editor line of the field: modified state (2 created, 1 modified, 0 neither), tag,
		/// indicators and the data.
		/// </summary>
		public string GetTextForEditor()
		{
			string sState = (m_bCreated ? "2" : (m_bModified ? "1" : "0"));
			return sState + m_sTag.PadRight(3).Substring(0, 3) + m_cInd1 + m_cInd2 + GetEditorData(true);
		}

		/// <summary>
		/// Data of the field as the editor shows it ("Title : ǂb subtitle"); with bLinks a linked subfield's data
		/// follows its authority link between two TABs ("\tlink\tTwain, Mark, ǂd \tlink\t1835-1910."), the controlled form.
		/// </summary>
		internal virtual string GetEditorData(bool bLinks = false)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < m_Subfields.Count; i++)
			{
				Subfield sf = (Subfield)m_Subfields[i];
				string sData = (bLinks && sf.m_sLink.Length > 0 ? "\t" + sf.m_sLink + "\t" : "") + sf.Data;
				if (i == 0 && sf.Code == 'a')
				{
					sb.Append(sData);
				}
				else
				{
					if (sb.Length > 0)
					{
						sb.Append(' ');
					}
					sb.Append(SubfieldDelimiter);
					sb.Append(sf.Code);
					sb.Append(' ');
					sb.Append(sData);
				}
			}
			return sb.ToString();
		}

		/// <summary>Splits editor data into subfields.</summary>
		internal virtual void SetEditorData(string sData)
		{
			m_Subfields.Clear();
			if (sData == null || sData.Length == 0)
			{
				return;
			}
			string[] asParts = sData.Split(SubfieldDelimiter);
			if (asParts[0].Trim().Length > 0)
			{
				m_Subfields.Add(LinkedSubfield('a', asParts[0]));
			}
			for (int i = 1; i < asParts.Length; i++)
			{
				if (asParts[i].Length > 0)
				{
					m_Subfields.Add(LinkedSubfield(asParts[i][0], asParts[i].Substring(1).TrimStart(' ')));
				}
			}
		}

		// A subfield of editor data; "\tlink\tdata" (a controlled heading's subfield) keeps the link apart.
		// Leading blanks are the data's (an 010's "   11224466"): the blank after a code is taken off by the caller.
		private static Subfield LinkedSubfield(char code, string sText)
		{
			int nTab = sText.IndexOf('\t');
			int nTab2 = (nTab < 0 ? -1 : sText.IndexOf('\t', nTab + 1));
			if (nTab2 < 0)
			{
				return new Subfield(code, sText.TrimEnd());
			}
			Subfield sf = new Subfield(code, (sText.Substring(0, nTab) + sText.Substring(nTab2 + 1)).TrimEnd());
			sf.m_sLink = sText.Substring(nTab + 1, nTab2 - nTab - 1);
			return sf;
		}

		internal override string GetData()
		{
			return GetEditorData();
		}

		internal override void SetData(string sData)
		{
			SetEditorData(sData);
		}

		internal override bool IsEmpty()
		{
			foreach (Subfield sf in m_Subfields)
			{
				if (sf.Data.Trim().Length > 0)
				{
					return false;
				}
			}
			return true;
		}

		internal override Field CloneField()
		{
			VarField f = (VarField)this.MemberwiseClone();
			f.m_Subfields = new ArrayList();
			foreach (Subfield sf in m_Subfields)
			{
				Subfield sfNew = new Subfield(sf.Code, sf.Data);
				sfNew.m_Node = sf.m_Node;
				sfNew.m_sLink = sf.m_sLink;
				f.m_Subfields.Add(sfNew);
			}
			return f;
		}
	}

	/// <summary>
	/// The 007: shown in the editor as subfields (ǂa category, ǂb material designation, ...),
	/// stored in MARC as one positional string. Element lengths per category (007/00) follow MARC 21;
	/// subfield letter n is element n.
	/// </summary>
	public class Field007 : VarField
	{
		private static readonly Hashtable m_ElementLengths = CreateElementLengths();

		private static Hashtable CreateElementLengths()
		{
			Hashtable ht = new Hashtable();
			ht['a'] = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
			ht['c'] = new int[] { 1, 1, 1, 1, 1, 1, 3, 1, 1, 1, 1, 1 };
			ht['d'] = new int[] { 1, 1, 1, 1, 1, 1 };
			ht['f'] = new int[] { 1, 1, 2, 2, 3, 1 };
			ht['g'] = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
			ht['h'] = new int[] { 1, 1, 1, 1, 1, 1, 3, 1, 1, 1, 1 };
			ht['k'] = new int[] { 1, 1, 1, 1, 1, 1 };
			ht['m'] = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 6 };
			ht['o'] = new int[] { 1, 1 };
			ht['q'] = new int[] { 1, 1 };
			ht['r'] = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 2 };
			ht['s'] = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
			ht['t'] = new int[] { 1, 1 };
			ht['v'] = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
			ht['z'] = new int[] { 1, 1 };
			return ht;
		}

		public Field007(string tag, string data, char i1, char i2, bool b) : base(tag, data, i1, i2, b)
		{
		}

		internal static int[] GetLengths(char cCategory)
		{
			int[] an = (int[])m_ElementLengths[cCategory];
			return (an == null ? new int[] { 1, 1 } : an);
		}

		/// <summary>The positional 007 string.</summary>
		internal string GetPositional()
		{
			Subfield sfCat = GetSubfield('a');
			int[] anLen = GetLengths(sfCat == null || sfCat.Data.Length == 0 ? ' ' : sfCat.Data[0]);
			StringBuilder sb = new StringBuilder();
			int nLast = 0;
			for (int i = 0; i < anLen.Length; i++)
			{
				Subfield sf = GetSubfield((char)('a' + i));
				string s = (sf == null ? "" : sf.Data);
				sb.Append(s.PadRight(anLen[i]).Substring(0, anLen[i]));
				if (sf != null && s.Trim().Length > 0)
				{
					nLast = sb.Length;
				}
			}
			return sb.ToString().Substring(0, nLast);
		}

		/// <summary>Splits a positional 007 into its elements.</summary>
		internal void SetPositional(string sData)
		{
			m_Subfields.Clear();
			if (sData == null || sData.Length == 0)
			{
				return;
			}
			int[] anLen = GetLengths(sData[0]);
			int nPos = 0;
			for (int i = 0; i < anLen.Length && nPos < sData.Length; i++)
			{
				string s = sData.Substring(nPos, Math.Min(anLen[i], sData.Length - nPos));
				nPos += anLen[i];
				// Element c (007/02) is undefined for most categories: shown only when it holds data.
				if (i == 2 && s.Trim().Length == 0)
				{
					continue;
				}
				m_Subfields.Add(new Subfield((char)('a' + i), s));
			}
		}

		internal override Field CloneField()
		{
			return base.CloneField();
		}
	}
}
