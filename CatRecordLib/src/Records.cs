using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DataLib;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// A MARC record (bibliographic or authority): field access by tag.
	/// </summary>
	public class MarcRecord : CatRecord
	{
		/// <summary>Local-file index column: control number.</summary>
		public string m_sLFControlNum = "";

		internal MarcRecord()
		{
		}

		internal MarcRecord(Form app) : base(app)
		{
		}

		/// <summary>
		/// The first field with the tag: "000" the leader, "008" the 008 object of the format,
		/// a VarField otherwise; null when the record has none.
		/// </summary>
		public Field GetFirstField(string sTag)
		{
			return FindField(sTag);
		}

		public Field[] GetFields(string sTag)
		{
			return (Field[])FindFields(sTag).ToArray(typeof(Field));
		}

		/// <summary>Builds the field objects again from the XML.</summary>
		public void Parse()
		{
			ParseXml();
		}

		public void RemoveEmptySubfields()
		{
			foreach (Field f in m_Fields)
			{
				VarField vf = f as VarField;
				if (vf != null)
				{
					for (int i = vf.m_Subfields.Count - 1; i >= 0; i--)
					{
						if (((Subfield)vf.m_Subfields[i]).Data.Trim().Length == 0)
						{
							vf.m_Subfields.RemoveAt(i);
						}
					}
				}
			}
		}

		public void GetDataFromEditorWithEmptyFields()
		{
			GetDataFromEditor(true);
		}

		/// <summary>Local-file index columns shared by the bib and auth save-file records.</summary>
		internal virtual void ComputeLocalFileColumns()
		{
			m_sLFControlNum = GetControlNumber();
		}

		/// <summary>Words of a text for the local-file word lists, upper case, one space apart.</summary>
		internal static string WordList(string sText)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string sWord in Utility.ParseWords(RemoveDiacritics(sText == null ? "" : sText)))
			{
				if (sWord.Length > 0)
				{
					if (sb.Length > 0)
					{
						sb.Append(' ');
					}
					sb.Append(sWord.ToUpperInvariant());
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// An authority record.
	/// </summary>
	public class AuthRecord : MarcRecord
	{
		internal AuthRecord()
		{
			m_eMediaType = Utility.RecordMediaType.NameAuthority;
		}

		internal AuthRecord(Form app) : base(app)
		{
			m_eMediaType = Utility.RecordMediaType.NameAuthority;
		}

		/// <summary>Control number: the 010 $a (LCCN) when there is one, else the record number.</summary>
		public override string GetControlNumber()
		{
			string s010 = GetSubfieldData("010", 'a').Trim();
			return (s010.Length > 0 ? s010 : base.GetControlNumber());
		}

		/// <summary>Text of the first linking entry (7XX).</summary>
		public string GetSubstringOf7XX()
		{
			return GetFieldText(GetFirstVarFieldStartingWith('7'), null);
		}
	}

	/// <summary>
	/// A bibliographic record, with the pieces the brief and truncated lists show.
	/// </summary>
	public class BibRecord : MarcRecord
	{
		internal BibRecord()
		{
		}

		internal BibRecord(Form app) : base(app)
		{
		}

		public void AddField(VarField f)
		{
			InsertFieldInOrder(f);
		}

		public VarField Get1XXfield()
		{
			return GetFirstVarFieldStartingWith('1');
		}

		public Field GetFirstNonEmptyField(string sTag)
		{
			foreach (Field f in FindFields(sTag))
			{
				if (!f.IsEmpty())
				{
					return f;
				}
			}
			return null;
		}

		#region brief list

		/// <summary>Entry-line text of a field; sTab gets the text of its linked 880 (vernacular script) for the
		/// line the brief list shows above the entry line ("" when none). The row's cells are tab-separated, so
		/// neither text carries a tab.</summary>
		private string BriefPiece(VarField vf, string sCodes, ref string sTab)
		{
			string sText = GetFieldText(vf, sCodes), sVern = GetFieldText(GetLinked880(vf), sCodes);
			sTab = (sVern.Length == 0 ? "" : sVern + " ");
			return (sText.Length == 0 ? "" : sText + " ");
		}

		private VarField FirstVarField(string sTags)
		{
			foreach (string sTag in sTags.Split(','))
			{
				VarField vf = FindField(sTag) as VarField;
				if (vf != null)
				{
					return vf;
				}
			}
			return null;
		}

		private string FirstFieldText(string sTags, string sCodes)
		{
			return GetFieldText(FirstVarField(sTags), sCodes);
		}

		public string GetBriefListMainEntry(ref string sTab) { return BriefPiece(GetFirstVarFieldStartingWith('1'), null, ref sTab); }
		public string GetBriefListUniformTitle(ref string sTab) { return BriefPiece(FirstVarField("240,130"), null, ref sTab); }
		public string GetBriefListTitle(ref string sTab) { return BriefPiece(FirstVarField("245"), "abcfghknps", ref sTab); }
		public string GetBriefListEditionStatement(ref string sTab) { return BriefPiece(FirstVarField("250"), null, ref sTab); }
		public string GetBriefListPublication(ref string sTab) { return BriefPiece(FirstVarField("260,264"), "abc", ref sTab); }
		public string GetBriefListDescription(ref string sTab) { return BriefPiece(FirstVarField("300"), null, ref sTab); }
		public string GetBriefListTypeOfRecord() { return GetFixedValue("type").Trim(); }
		public string GetBriefListBibLvl() { return GetFixedValue("blvl").Trim(); }
		public string GetBriefListForm() { return GetFixedValue(GetRecordType() == Utility.RecordMediaType.Maps ? "formmap" : (GetRecordType() == Utility.RecordMediaType.VisualMaterials ? "formvis" : "form")).Trim(); }
		public string GetBriefListCatL() { return GetCatL(); }
		public string GetBriefListCtrl() { return GetFixedValue("desc").Trim(); }
		public string GetBriefListContributingLibCode() { return GetTruncListContributingLibCode(); }
		public string GetBriefListVELTARIXNumber() { return GetControlNumber(); }
		public string GetBriefListHeld() { return GetTruncListHeld(); }
		public string GetBriefListHasIRs() { return GetTruncListHasIRs(); }
		public string GetBriefListOtherIRCount() { return (TotalIRCount > m_nLibIRCount ? (TotalIRCount - m_nLibIRCount).ToString(CultureInfo.InvariantCulture) : ""); }
		public string GetBriefLocalHoldings() { return GetTruncListLocalHoldings(); }
		public string GetBriefListHoldings() { return GetTruncListHoldings(); }
		public string GetBriefListGlimirHeldInCluster() { return GetTruncListGlimirHeldInCluster(); }
		public string GetBriefListGlimirHoldingsInCluster() { return GetTruncListGlimirHoldingsInCluster(); }
		public string GetBriefListGlimirClusterCount() { return GetTruncListGlimirClusterCount(); }

		#endregion

		#region truncated list

		public string GetTruncListTitle() { return FirstFieldText("245", "abnp"); }
		public string GetTruncListMainEntry() { return GetSubstringOf1XX(); }

		/// <summary>The name (1XX) of the record, else its 245; nField is the index of the matching title field (GetTruncListMatchingTitle).</summary>
		public string GetTruncListNameOr245(int nField)
		{
			string s = GetSubstringOf1XX();
			if (s.Length == 0)
			{
				s = GetTruncListTitle();
			}
			return s;
		}

		/// <summary>The title column of an author list: the title of the work the matching author field names, else the 245.</summary>
		public string GetTruncListTitleForAuthor(string sSearchTerm)
		{
			int nField = 0;
			GetTruncListMatchingAuthor(sSearchTerm, ref nField);
			VarField vf = (nField > 0 ? FieldAt(nField) : null);
			if (vf != null && vf.GetSubfield('t') != null)
			{
				return vf.GetSubfield('t').Data;
			}
			return GetTruncListTitle();
		}

		private VarField FieldAt(int nIdx)
		{
			return (nIdx >= 0 && nIdx < m_Fields.Count ? m_Fields[nIdx] as VarField : null);
		}

		/// <summary>First field of the tags whose text starts with (or contains) the search term; nField its index.</summary>
		private string MatchField(string sTags, string sTerm, string sCodes, ref int nField)
		{
			string sNorm = NormalizeTerm(sTerm);
			string sFirst = null;
			for (int i = 0; i < m_Fields.Count; i++)
			{
				VarField vf = m_Fields[i] as VarField;
				if (vf == null || !TagMatches(sTags, vf.m_sTag))
				{
					continue;
				}
				string sText = GetFieldText(vf, sCodes);
				if (sFirst == null)
				{
					sFirst = sText;
					nField = i;
				}
				if (sNorm.Length > 0 && NormalizeTerm(sText).StartsWith(sNorm))
				{
					nField = i;
					return sText;
				}
			}
			return (sFirst == null ? "" : sFirst);
		}

		private static bool TagMatches(string sTags, string sTag)
		{
			foreach (string s in sTags.Split(','))
			{
				if (s == sTag || (s.EndsWith("XX") && sTag.StartsWith(s.Substring(0, 1))) || (s.EndsWith("X") && !s.EndsWith("XX") && sTag.StartsWith(s.Substring(0, 2))))
				{
					return true;
				}
			}
			return false;
		}

		private static string NormalizeTerm(string s)
		{
			return WordList(s == null ? "" : s.Replace("*", "").Replace("=", " "));
		}

		public string GetTruncListMatchingAuthor(string sTerm, ref int nField) { return MatchField("1XX,70X,71X,72X,80X,81X", sTerm, "abcdq", ref nField); }
		public string GetTruncListMatchingTitle(string sTerm, ref int nField) { return MatchField("245,130,240,246,247,730,740,830", sTerm, "abnp", ref nField); }
		public string GetTruncListMatchingGovDoc(string sTerm) { int n = 0; return MatchField("086", sTerm, "a", ref n); }
		public string GetTruncListMatchingPubNum(string sTerm) { int n = 0; return MatchField("028", sTerm, "ab", ref n); }

		public string GetTruncListPublisher()
		{
			string s = FirstFieldText("260", "b");
			if (s.Length == 0)
			{
				foreach (Field f in FindFields("264"))
				{
					if (((VarField)f).m_cInd2 == '1')
					{
						return GetFieldText((VarField)f, "b");
					}
				}
				s = FirstFieldText("264", "b");
			}
			return s;
		}

		public string GetTruncListDate1() { return GetFixedValue("date1").Trim(); }
		public string GetTruncListVELTARIXNumber() { return GetControlNumber(); }
		public string GetTruncListContributingLibCode() { string s = GetSubfieldData("040", 'c').Trim(); return (s.Length > 0 ? s : GetSubfieldData("040", 'a').Trim()); }
		public string GetTruncListInputInstitution() { return GetSubfieldData("040", 'a').Trim(); }
		public string GetTruncListCatL() { return GetCatL(); }
		public string GetTruncListHeld() { return (Held ? Utility.GetHeldName() : ""); }
		public string GetTruncListHoldings() { return HoldingsCount.ToString(CultureInfo.InvariantCulture); }
		public string GetTruncListLocalHoldings() { return (LocalHoldingsIndicator ? "LHR" : ""); }
		public string GetTruncListHasIRs() { return (m_bHasIRs ? "IR" : ""); }

		public string GetTruncListMCSMasterStatus()
		{
			switch (m_eMasterStatus)
			{
				case MCSMasterStatus.eMerged: return "Merged";
				case MCSMasterStatus.eDeleted: return "Deleted";
				case MCSMasterStatus.eLCUpdated: return "LC Updated";
				case MCSMasterStatus.eReplaced: return "Replaced";
				default: return "";
			}
		}

		public string GetTruncListGlimirClusterCount() { return GlimirClusterCount.ToString(CultureInfo.InvariantCulture); }
		public string GetTruncListGlimirHeldInCluster() { return GlimirHeldInCluster.ToString(CultureInfo.InvariantCulture); }
		public string GetTruncListGlimirHoldingsInCluster() { return GlimirHoldingsInCluster.ToString(CultureInfo.InvariantCulture); }

		// Hand-press book (auction) columns: the 561/541 provenance data.
		public string GetTruncListAuctionHouse() { return GetSubfieldData("541", 'a').Trim(); }
		public string GetTruncListSaleCode() { return GetSubfieldData("541", 'e').Trim(); }
		public string GetTruncListDateOfSale() { return GetSubfieldData("541", 'd').Trim(); }

		#endregion
	}

	/// <summary>Bibliographic constant data.</summary>
	public class BibCDRecord : BibRecord
	{
		internal BibCDRecord()
		{
		}

		internal BibCDRecord(Form app) : base(app)
		{
		}
	}

	/// <summary>Authority constant data.</summary>
	public class AuthCDRecord : AuthRecord
	{
		internal AuthCDRecord()
		{
		}

		internal AuthCDRecord(Form app) : base(app)
		{
		}
	}

	/// <summary>Bibliographic constant data of the online file.</summary>
	public class BibCDOnlineRecord : BibCDRecord
	{
		internal BibCDOnlineRecord()
		{
		}

		public BibCDOnlineRecord(Form app) : base(app)
		{
			DatabaseID = Db.Type.onlineBibCD;
		}
	}

	/// <summary>Authority constant data of the online file.</summary>
	public class AuthCDOnlineRecord : AuthCDRecord
	{
		internal AuthCDOnlineRecord()
		{
		}

		public AuthCDOnlineRecord(Form app) : base(app)
		{
			DatabaseID = Db.Type.onlineAuthCD;
		}
	}

	/// <summary>Bibliographic constant data for a local file: a copy of the record to save.</summary>
	public class BibCDLocalRecord : BibCDRecord
	{
		internal BibCDLocalRecord()
		{
		}

		public BibCDLocalRecord(Form app, CatRecord src) : base(app)
		{
			src.CopyStateTo(this);
			m_App = app;
			DatabaseID = Db.Type.localBibCD;
		}
	}

	/// <summary>Authority constant data for a local file.</summary>
	public class AuthCDLocalRecord : AuthCDRecord
	{
		internal AuthCDLocalRecord()
		{
		}

		public AuthCDLocalRecord(Form app, CatRecord src) : base(app)
		{
			src.CopyStateTo(this);
			m_App = app;
			DatabaseID = Db.Type.localAuthCD;
		}
	}

	/// <summary>
	/// A bibliographic record for the local save file: a copy of the record plus the index
	/// columns of the file row.
	/// </summary>
	public class BibSFLocalRecord : BibRecord
	{
		public string m_sLFTitle = "";
		public string m_sLFTitleVernacular = "";
		public string m_sLFName = "";
		public string m_sLFNameVernacular = "";
		public string m_sLFHoldLibCode = "";
		public string m_sRecordDate = "";
		public string m_sLibrary = "";
		public string m_sCatL = "";
		public string m_sTitleWordList = "";
		public string m_sNameWordList = "";
		public string m_sCtrlNumWordList = "";
		public string m_sHoldCodeWordList = "";
		public string m_sStNumWordList = "";

		internal BibSFLocalRecord()
		{
		}

		public BibSFLocalRecord(Form app, CatRecord src) : base(app)
		{
			src.CopyStateTo(this);
			m_App = app;
			// an online record's number is its online save-file slot, no row of the local file: the save gives it one
			if (src.IsOnline())
			{
				SavefileNumber = 0;
			}
			DatabaseID = LocalDbType();
			ComputeLocalFileColumns();
		}

		internal virtual Db.Type LocalDbType()
		{
			return Db.Type.localBib;
		}

		internal override void ComputeLocalFileColumns()
		{
			base.ComputeLocalFileColumns();
			VarField v245 = FindField("245") as VarField;
			VarField v1XX = GetFirstVarFieldStartingWith('1');
			m_sLFTitle = GetFieldText(v245, "abnp");
			m_sLFName = GetFieldText(v1XX, null);
			m_sLFTitleVernacular = GetFieldText(GetLinked880(v245), "abnp");
			m_sLFNameVernacular = GetFieldText(GetLinked880(v1XX), null);
			m_sLFHoldLibCode = GetSubfieldData("049", 'a').Trim();
			if (m_sLFHoldLibCode.Length == 0 && m_sHoldingLibrary != null)
			{
				m_sLFHoldLibCode = m_sHoldingLibrary;
			}
			m_sRecordDate = GetFixedValue("date1").Trim();
			m_sLibrary = (InstSymbol == null ? "" : InstSymbol);
			m_sCatL = GetCatL();
			m_sTitleWordList = WordList(m_sLFTitle + " " + m_sLFTitleVernacular);
			m_sNameWordList = WordList(m_sLFName + " " + m_sLFNameVernacular);
			m_sCtrlNumWordList = WordList(m_sLFControlNum);
			m_sHoldCodeWordList = WordList(m_sLFHoldLibCode);
			StringBuilder sb = new StringBuilder();
			foreach (string sTag in new string[] { "020", "022", "024", "027", "028", "074", "086" })
			{
				foreach (Field f in FindFields(sTag))
				{
					Subfield sf = ((VarField)f).GetSubfield('a');
					if (sf != null && sf.Data.Trim().Length > 0)
					{
						sb.Append(sf.Data.Trim().Split(' ')[0]).Append(' ');
					}
				}
			}
			m_sStNumWordList = sb.ToString().Trim().ToUpperInvariant();
		}
	}

	/// <summary>A bibliographic record for the local MCS file.</summary>
	public class BibMCSLocalRecord : BibSFLocalRecord
	{
		internal BibMCSLocalRecord()
		{
		}

		public BibMCSLocalRecord(Form app, CatRecord src) : base(app, src)
		{
		}

		internal override Db.Type LocalDbType()
		{
			return Db.Type.localBibMCS;
		}

		public MCSMasterStatus MasterStatus
		{
			get { return m_eMasterStatus; }
			set { m_eMasterStatus = value; }
		}
	}

	/// <summary>A bibliographic record for the local ZENDATRA file.</summary>
	public class BibZENDATRALocalRecord : BibSFLocalRecord
	{
		internal BibZENDATRALocalRecord()
		{
		}

		public BibZENDATRALocalRecord(Form app, CatRecord src) : base(app, src)
		{
		}

		internal override Db.Type LocalDbType()
		{
			return Db.Type.localBibZENDATRA;
		}
	}

	/// <summary>An authority record for the local save file with its index columns.</summary>
	public class AuthSFLocalRecord : AuthRecord
	{
		public string m_sLFHeading = "";
		public string m_sHeadingWordList = "";
		public string m_sMARCCode = "";

		internal AuthSFLocalRecord()
		{
		}

		public AuthSFLocalRecord(Form app, CatRecord src) : base(app)
		{
			src.CopyStateTo(this);
			m_App = app;
			// as for a bibliographic record: an online save-file slot is no row of the local file
			if (src.IsOnline())
			{
				SavefileNumber = 0;
			}
			DatabaseID = Db.Type.localAuth;
			ComputeLocalFileColumns();
		}

		internal override void ComputeLocalFileColumns()
		{
			base.ComputeLocalFileColumns();
			m_sLFHeading = GetSubstringOf1XX();
			m_sHeadingWordList = WordList(m_sLFHeading);
			m_sMARCCode = GetSubfieldData("040", 'a').Trim();
		}
	}

	/// <summary>
	/// Helpers on schema records.
	/// </summary>
	public class CatRecordUtil
	{
		/// <summary>Prefix of the 001 of exported records: "ocm" for 8 digits and fewer, "ocn" for 9, "on" above.</summary>
		public static void AddPrefixToBib001ForExport(ConnexionUISchema.CDFRecType rec)
		{
			if (rec == null || rec.Items == null || rec.ItemsElementName == null)
			{
				return;
			}
			for (int i = 0; i < rec.Items.Length && i < rec.ItemsElementName.Length; i++)
			{
				if (rec.ItemsElementName[i] == ConnexionUISchema.ItemsChoiceType2.c001 && rec.Items[i] != null)
				{
					string s = (rec.Items[i].Value != null ? rec.Items[i].Value : rec.Items[i].d);
					if (s == null || s.Length == 0 || !Utility.IsNumeric(s))
					{
						continue;
					}
					string sPrefix = (s.Length <= 8 ? "ocm" : (s.Length == 9 ? "ocn" : "on"));
					if (s.Length < 8)
					{
						s = s.PadLeft(8, '0');
					}
					if (rec.Items[i].Value != null)
					{
						rec.Items[i].Value = sPrefix + s;
					}
					else
					{
						rec.Items[i].d = sPrefix + s;
					}
				}
			}
		}
	}
}
