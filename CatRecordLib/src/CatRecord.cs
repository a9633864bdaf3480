using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DataLib;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// One catalog record. The document itself is the record in the CDF XML of the host
	/// (OLUCRec, CORC3SAVERec, CORC3CONSTANTDATARec, CORCAUTHDBRec, CORCAUTHDBSAVERec,
	/// CORCAUTHCONSTANTDATARec): "a" the leader, "cNNN" control fields, "vNNN" variable fields
	/// with i1/i2 attributes and subfield elements "sX" holding "d". The field objects in
	/// m_Fields are the working copy; Parse() reads them from the XML, CreateXMLNodes() writes
	/// them back. The editor window (editor) shows the fields while the record is displayed.
	/// </summary>
	public partial class CatRecord : XmlDocument
	{
		public enum EditorFixedFieldView
		{
			FIXED_UPPER = 0,
			FIXED_LOWER,
			VARIABLE
		}

		public enum EditorControlType
		{
			EDITOR_GRID = 0,
			EDITOR_GRID_FIXED_UPPER,
			EDITOR_GRID_FIXED_LOWER
		}

		/// <summary>
		/// Master status of an MCS record; the local MCS file stores the number
		/// (ListManager.OpenLocalAndAuthLists.cs shows 1 Merged, 2 Deleted, 3 LC Updated, 4 Replaced).
		/// </summary>
		public enum MCSMasterStatus
		{
			eNone = 0,
			eMerged = 1,
			eDeleted = 2,
			eLCUpdated = 3,
			eReplaced = 4
		}

		internal const string NS_BIB = "http://cweb.veltarix.org/CDF/Bib/Schema.xsd";
		internal const string NS_BIBSAVE = "http://cweb.veltarix.org/CDF/BibSave/Schema.xsd";
		internal const string NS_BIBCD = "http://cweb.veltarix.org/CDF/BibCD/Schema.xsd";
		internal const string NS_AUTH = "http://cweb.veltarix.org/CDF/Auth/Schema.xsd";
		internal const string NS_AUTHSAVE = "http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd";
		internal const string NS_AUTHCD = "http://cweb.veltarix.org/CDF/AuthCD/Schema.xsd";

		// ---- working state (copied by CloneObj/CopyStateTo) ----
		internal Form m_App = null;
		internal RecordManager m_RecordManager = null;
		internal ArrayList m_Fields = new ArrayList();
		internal bool m_bWorkform = false;
		internal Utility.RecordMediaType m_eMediaType = Utility.RecordMediaType.Unknown;
		internal MCSMasterStatus m_eMasterStatus = MCSMasterStatus.eNone;
		internal bool m_bFinalActionPerformed = false;
		internal bool m_bCanBeSaved = true;
		internal bool m_bLockedForMerge = false;
		internal int m_nLibIRCount = 0;
		internal bool m_bHasIRs = false;
		internal string m_sHoldingLibrary = "";
		internal string m_sNUCSymbol = "";
		internal string m_sBackupXml = null;
		internal bool m_bModified = false;

		/// <summary>The editor window showing the record; null when the record is not displayed.</summary>
		public TemplateEditor.RecordEditor editor = null;

		internal CatRecord()
		{
			PreserveWhitespace = true;
		}

		internal CatRecord(Form app) : this()
		{
			m_App = app;
		}

		#region identity

		public bool IsBibRecord()
		{
			return this is BibRecord;
		}

		public bool IsAuthRecord()
		{
			return this is AuthRecord;
		}

		public bool IsConstantDataRecord()
		{
			return this is BibCDRecord || this is AuthCDRecord;
		}

		public bool IsOnline()
		{
			return DatabaseID >= Db.Type.onlineBibOluc && DatabaseID <= Db.Type.onlineBibZENDATRASave;
		}

		public bool IsSavedLocally()
		{
			return DatabaseID >= Db.Type.localBib && DatabaseID <= Db.Type.localBibZENDATRA && SavefileNumber > 0;
		}

		public bool IsSavefileRecord()
		{
			return DatabaseID == Db.Type.onlineBibSave || DatabaseID == Db.Type.onlineAuthSave || DatabaseID == Db.Type.onlineBibZENDATRASave;
		}

		public bool IsReviewFileRecord()
		{
			return DatabaseID == Db.Type.onlineBibReview || DatabaseID == Db.Type.onlineAuthReview;
		}

		public bool IsWorkform()
		{
			// a workform stays one once saved locally (until it has a record number); the menus ask IsWorkform of saved ones too
			return m_bWorkform && GetVELTARIXNumber() == 0;
		}

		public bool IsZENDATRARecord()
		{
			return this is BibZENDATRALocalRecord || DatabaseID == Db.Type.onlineBibZENDATRA ||
				DatabaseID == Db.Type.onlineBibZENDATRASave || DatabaseID == Db.Type.localBibZENDATRA;
		}

		public bool IsModified()
		{
			if (editor != null && !editor.IsDisposed && (editor.Modified || editor.FixedFieldsModified))
			{
				return true;
			}
			return Modified;
		}

		/// <summary>Which local file kind the record belongs to.</summary>
		public LocalFileBase.Type Type
		{
			get
			{
				if (this is BibMCSLocalRecord || DatabaseID == Db.Type.localBibMCS || DatabaseID == Db.Type.onlineMCSCat)
				{
					return LocalFileBase.Type.BibMCS;
				}
				if (IsZENDATRARecord())
				{
					return LocalFileBase.Type.BibZENDATRA;
				}
				if (this is BibCDRecord)
				{
					return LocalFileBase.Type.BibCD;
				}
				if (this is AuthCDRecord)
				{
					return LocalFileBase.Type.AuthCD;
				}
				if (this is AuthRecord)
				{
					return LocalFileBase.Type.Auth;
				}
				if (this is BibRecord)
				{
					return LocalFileBase.Type.Bib;
				}
				return LocalFileBase.Type.Unknown;
			}
		}

		/// <summary>
		/// The format of the record: from Leader/06-07 for bibliographic records, name or
		/// subject for authority records.
		/// </summary>
		public Utility.RecordMediaType GetRecordType()
		{
			if (IsAuthRecord())
			{
				if (m_eMediaType == Utility.RecordMediaType.SubjectAuthority)
				{
					return m_eMediaType;
				}
				return Utility.RecordMediaType.NameAuthority;
			}
			Field ldr = FindField("000");
			if (ldr == null)
			{
				return (m_eMediaType == Utility.RecordMediaType.Unknown ? Utility.RecordMediaType.Books : m_eMediaType);
			}
			return MediaTypeFromLeader(ldr.GetPos(6, 1)[0], ldr.GetPos(7, 1)[0]);
		}

		internal static Utility.RecordMediaType MediaTypeFromLeader(char cType, char cBLvl)
		{
			switch (cType)
			{
				case 'a':
				case 't':
					if (cBLvl == 'b' || cBLvl == 'i' || cBLvl == 's')
					{
						return Utility.RecordMediaType.Serials;
					}
					return Utility.RecordMediaType.Books;
				case 'c':
				case 'd':
					return Utility.RecordMediaType.Scores;
				case 'e':
				case 'f':
					return Utility.RecordMediaType.Maps;
				case 'i':
				case 'j':
					return Utility.RecordMediaType.SoundRecordings;
				case 'g':
				case 'k':
				case 'o':
				case 'r':
					return Utility.RecordMediaType.VisualMaterials;
				case 'm':
					return Utility.RecordMediaType.ComputerFiles;
				case 'p':
					return Utility.RecordMediaType.MixedMaterials;
				default:
					return Utility.RecordMediaType.Books;
			}
		}

		/// <summary>Leader/06 and /07 that make a record of the format.</summary>
		internal static string LeaderTypeOf(Utility.RecordMediaType eType)
		{
			switch (eType)
			{
				case Utility.RecordMediaType.ComputerFiles: return "mm";
				case Utility.RecordMediaType.Maps: return "em";
				case Utility.RecordMediaType.MixedMaterials: return "pc";
				case Utility.RecordMediaType.Scores: return "cm";
				case Utility.RecordMediaType.Serials: return "as";
				case Utility.RecordMediaType.SoundRecordings: return "jm";
				case Utility.RecordMediaType.VisualMaterials: return "gm";
				default: return "am";
			}
		}

		#endregion

		#region state properties

		private Db.Type m_eDatabaseID = Db.Type.undefined;
		public Db.Type DatabaseID { get { return m_eDatabaseID; } set { m_eDatabaseID = value; UpdateRecordTypeCategory(); } }
		public string EditSessionId { get; set; }
		public string CheckSum { get; set; }
		private bool m_bLocked;
		// the window caption names the lock state (SetTitle), so it follows a lock or release
		public bool Locked { get { return m_bLocked; } set { m_bLocked = value; SetTitle(); } }
		public bool LongTermLock { get; set; }
		public bool LockedForMerge { get { return m_bLockedForMerge; } }
		public DateTime MasterLockExpirationDate { get; set; } = DateTime.MinValue;

		public string MasterVELTARIXNumber
		{
			get { return GetAdminValue("MasterVELTARIXNumber"); }
		}

		public int HoldingsCount { get; set; }
		public bool Held { get; set; }
		public bool LocalHoldingsIndicator { get; set; }
		public bool HasIRs { get { return m_bHasIRs; } set { m_bHasIRs = value; } }
		public int LibIRCount { get { return m_nLibIRCount; } set { m_nLibIRCount = value; } }
		public int TotalIRCount { get; set; }
		public int GlimirClusterCount { get; set; }
		public int GlimirHeldInCluster { get; set; }
		public int GlimirHoldingsInCluster { get; set; }
		public string GlimirManifestationId { get; set; }
		public string HoldingLibrary { set { m_sHoldingLibrary = value; } }
		public string InstSymbol { get; set; }
		public string NUCSymbol { set { m_sNUCSymbol = value; } }
		public string ImportValue { get; set; }
		public string ReserveXML { get; set; }
		/// <summary>The digital content attached to the record: its window shows the attachment symbol while there is some
		/// (as uploaded once every file has its SIP); a double click on the symbol opens Attach Digital Content.</summary>
		public Db.UploadContentInfo[] UploadInfo
		{
			get { return m_UploadInfo; }
			set { m_UploadInfo = value; ShowAttachedSymbol(); }
		}
		private Db.UploadContentInfo[] m_UploadInfo;
		internal void ShowAttachedSymbol()
		{
			string sSIP;
			if (editor != null && !editor.IsDisposed)
				editor.ShowAttachedSymbol(m_UploadInfo != null && m_UploadInfo.Length > 0, Db.WasUploaded(m_UploadInfo, out sSIP));
		}
		private string m_sSubmittedInsts;
		public string SubmittedInsts
		{
			get { return m_sSubmittedInsts; }
			// a shown record's header row follows (a recall clears it)
			set { m_sSubmittedInsts = value; if (editor != null && !editor.IsDisposed) editor.SetSubmittedDisplay(value != null && value.Length > 0, value, true); }
		}
		private int m_nSavefileNumber;
		public int SavefileNumber { get { return m_nSavefileNumber; } set { m_nSavefileNumber = value; UpdateRecordTypeCategory(); } }
		public string LocalFilePath { get; set; }
		public DateTime DateTimeResaved { get; set; }
		public string CDName { get; set; } = "";
		public bool NewImport { get; set; }
		public bool Pinned { get; set; }
		public bool Modified
		{
			// the record is edited while its window holds unsaved edits (the status bar reads this when the editor's flag changes)
			get { return m_bModified || (editor != null && !editor.IsDisposed && editor.Modified); }
			// the editor's flag is the one its close prompt reads: an edit kept after a host answer replaced the record (Validate)
			// shows in it, and a record the caller marks unedited (Cancel Changes, an export) closes with no prompt
			set { m_bModified = value; if (editor != null && !editor.IsDisposed) editor.Modified = value; }
		}
		public bool FinalActionPerformed
		{
			// the editor's flag is the one its close prompt reads
			// a record saved (a final action) keeps no older copy: Cancel Changes puts back what was saved
			set { m_bFinalActionPerformed = value; if (value) m_sBackupXml = null; if (editor != null && !editor.IsDisposed) editor.FinalActionPerformed = value; }
		}
		public bool CanBeSaved { get { return m_bCanBeSaved; } }

		public bool CharactersValidated
		{
			get { return editor != null && editor.CharactersValidated; }
		}

		public int HitListType { get; set; } = -1;
		public int PrevHitListType { get; set; } = -1;
		public int HitListIndex { get; set; } = -1;
		public int ListIndex { get; set; }
		public int ListTotal { get; set; }

		public string MyStatus { get; set; } = "";
		public Utility.WorkflowStatus WorkflowStatus { get; set; }
		public Utility.SourceStatus SourceStatus { get; set; }
		public Utility.ReviewStatus ReviewStatus { get; set; }
		public Utility.ActionsStatus ProduceStatus { get; set; }
		public Utility.ActionsStatus ReplaceStatus { get; set; }
		public Utility.ActionsStatus UpdateHoldingsStatus { get; set; }
		public Utility.ActionsStatus DeleteHoldingsStatus { get; set; }
		public Utility.ActionsStatus ValidateStatus { get; set; }
		public Utility.ActionsStatus ExportStatus { get; set; }
		public Utility.ActionsStatus LabelStatus { get; set; }
		public Utility.ActionsStatus SubmitStatus { get; set; }
		public Utility.ActionsStatus AddToAFStatus { get; set; }
		public Utility.ActionsStatus AddToZENDATRAStatus { get; set; }
		public Utility.ActionsStatus ReportErrorStatus { get; set; }

		#endregion

		#region fields

		internal Field FindField(string sTag)
		{
			foreach (Field f in m_Fields)
			{
				if (f.m_sTag == sTag)
				{
					return f;
				}
			}
			return null;
		}

		internal ArrayList FindFields(string sTag)
		{
			ArrayList list = new ArrayList();
			foreach (Field f in m_Fields)
			{
				if (f.m_sTag == sTag)
				{
					list.Add(f);
				}
			}
			return list;
		}

		/// <summary>Data of the first subfield nCode of the first field sTag, "" when none.</summary>
		internal string GetSubfieldData(string sTag, char cCode)
		{
			foreach (Field f in m_Fields)
			{
				VarField vf = f as VarField;
				if (vf != null && vf.m_sTag == sTag)
				{
					Subfield sf = vf.GetSubfield(cCode);
					if (sf != null)
					{
						return sf.Data;
					}
				}
			}
			return "";
		}

		/// <summary>Subfield data of a field joined by spaces (codes in sCodes, all but the linkage $6 when null).</summary>
		internal static string GetFieldText(VarField vf, string sCodes)
		{
			StringBuilder sb = new StringBuilder();
			if (vf != null)
			{
				foreach (Subfield sf in vf.m_Subfields)
				{
					if (sCodes == null ? sf.Code != '6' : sCodes.IndexOf(sf.Code) >= 0)
					{
						if (sb.Length > 0)
						{
							sb.Append(' ');
						}
						sb.Append(sf.Data);
					}
				}
			}
			return sb.ToString().Trim();
		}

		internal VarField GetFirstVarFieldStartingWith(char c)
		{
			foreach (Field f in m_Fields)
			{
				if (f is VarField && f.m_sTag.Length == 3 && f.m_sTag[0] == c && !(f is Field007))
				{
					return (VarField)f;
				}
			}
			return null;
		}

		/// <summary>Adds a field at its place in tag order (after the last field with a lower or equal tag).</summary>
		internal void InsertFieldInOrder(Field fNew)
		{
			int nPos = m_Fields.Count;
			for (int i = 0; i < m_Fields.Count; i++)
			{
				if (string.CompareOrdinal(((Field)m_Fields[i]).m_sTag, fNew.m_sTag) > 0)
				{
					nPos = i;
					break;
				}
			}
			m_Fields.Insert(nPos, fNew);
		}

		/// <summary>Creates the field object for a control field of this record.</summary>
		internal Field CreateControlField(string sTag, string sData)
		{
			if (sTag == "000")
			{
				if (IsBibRecord())
				{
					return new BibLeaderField(sData);
				}
				return new Field("000", sData);
			}
			if (sTag == "008" && IsBibRecord())
			{
				Field ldr = FindField("000");
				Utility.RecordMediaType eType = (ldr == null ? GetRecordType() : MediaTypeFromLeader(ldr.GetPos(6, 1)[0], ldr.GetPos(7, 1)[0]));
				Field008Bib f;
				switch (eType)
				{
					case Utility.RecordMediaType.Books:
						f = new Field008Bks(sData);
						break;
					case Utility.RecordMediaType.Serials:
						f = new Field008Serials(sData);
						break;
					case Utility.RecordMediaType.SoundRecordings:
						f = new Field008SoundRecordings(sData);
						break;
					default:
						f = new Field008Bib(sData);
						break;
				}
				if (eType == Utility.RecordMediaType.Maps || eType == Utility.RecordMediaType.VisualMaterials)
				{
					f.m_nFormPos = 29;
				}
				return f;
			}
			if (sTag == "007")
			{
				Field007 f7 = new Field007("007", "", ' ', ' ', false);
				f7.SetPositional(sData);
				return f7;
			}
			return new Field(sTag, sData);
		}

		internal static bool IsControlTag(string sTag)
		{
			return sTag.Length == 3 && sTag.StartsWith("00") && sTag != "007";
		}

		#endregion

		#region XML

		/// <summary>Root element name and namespace of a new record of this kind.</summary>
		internal virtual void GetRootName(out string sName, out string sNamespace)
		{
			bool bAuth = IsAuthRecord();
			if (IsConstantDataRecord())
			{
				sName = (bAuth ? "CORCAUTHCONSTANTDATARec" : "CORC3CONSTANTDATARec");
				sNamespace = (bAuth ? NS_AUTHCD : NS_BIBCD);
			}
			else if (IsSavefileRecord())
			{
				sName = (bAuth ? "CORCAUTHDBSAVERec" : "CORC3SAVERec");
				sNamespace = (bAuth ? NS_AUTHSAVE : NS_BIBSAVE);
			}
			else
			{
				sName = (bAuth ? "CORCAUTHDBRec" : "OLUCRec");
				sNamespace = (bAuth ? NS_AUTH : NS_BIB);
			}
		}

		internal static bool IsMarcNodeName(string sName)
		{
			if (sName == "a")
			{
				return true;
			}
			if (sName.Length == 4 && (sName[0] == 'c' || sName[0] == 'v'))
			{
				// a variable field's tag that is not three digits (a row typed "LIN") stays a field, for the validation to name
				return sName[0] == 'v' || (char.IsDigit(sName[1]) && char.IsDigit(sName[2]) && char.IsDigit(sName[3]));
			}
			return false;
		}

		internal static string GetNodeText(XmlElement el)
		{
			foreach (XmlNode n in el.ChildNodes)
			{
				if (n is XmlElement && n.LocalName == "d")
				{
					return n.InnerText;
				}
			}
			return el.InnerText;
		}

		/// <summary>The Authority Link of a subfield node (a controlled heading's link), or "".</summary>
		internal static string GetLinkText(XmlElement el)
		{
			XmlElement auth = ChildElement(el, "Authority");
			XmlElement link = auth == null ? null : ChildElement(auth, "Link");
			return link == null ? "" : link.InnerText;
		}

		/// <summary>The last child element of el named sName, or null.</summary>
		private static XmlElement ChildElement(XmlElement el, string sName)
		{
			XmlElement child = null;
			foreach (XmlNode n in el.ChildNodes)
			{
				if (n is XmlElement && n.LocalName == sName)
				{
					child = (XmlElement)n;
				}
			}
			return child;
		}

		/// <summary>Rebuilds the field objects from the XML document.</summary>
		internal void ParseXml()
		{
			m_Fields.Clear();
			XmlElement root = DocumentElement;
			if (root == null)
			{
				return;
			}
			// The leader first: the 008 object depends on the format it names.
			foreach (XmlNode n in root.ChildNodes)
			{
				if (n is XmlElement && n.LocalName == "a")
				{
					string sLdr = GetNodeText((XmlElement)n);
					// a crosswalked new record's leader holds only positions 05-09 and 17-19 ("nam  3u ")
					Field ldr = CreateControlField("000", sLdr.Length == 8 ? "     " + sLdr.Substring(0, 5) + "       " + sLdr.Substring(5) : sLdr);
					ldr.m_Node = (XmlElement)n;
					m_Fields.Add(ldr);
					break;
				}
			}
			foreach (XmlNode n in root.ChildNodes)
			{
				XmlElement el = n as XmlElement;
				if (el == null || el.LocalName == "a" || !IsMarcNodeName(el.LocalName))
				{
					continue;
				}
				string sTag = el.LocalName.Substring(1);
				if (el.LocalName[0] == 'c')
				{
					Field f = CreateControlField(sTag, GetNodeText(el));
					f.m_Node = el;
					m_Fields.Add(f);
				}
				else
				{
					string sInd1 = el.GetAttribute("i1");
					string sInd2 = el.GetAttribute("i2");
					VarField vf = (sTag == "007" ? new Field007(sTag, "", ' ', ' ', false) : new VarField(sTag, "", ' ', ' ', false));
					vf.m_cInd1 = (sInd1.Length > 0 ? sInd1[0] : ' ');
					vf.m_cInd2 = (sInd2.Length > 0 ? sInd2[0] : ' ');
					vf.m_Node = el;
					foreach (XmlNode sn in el.ChildNodes)
					{
						XmlElement sel = sn as XmlElement;
						if (sel != null && sel.LocalName.Length == 2 && sel.LocalName[0] == 's')
						{
							Subfield sf = new Subfield(sel.LocalName[1], GetNodeText(sel));
							sf.m_Node = sel;
							sf.m_sLink = GetLinkText(sel);
							vf.m_Subfields.Add(sf);
						}
					}
					m_Fields.Add(vf);
				}
			}
		}

		/// <summary>
		/// Writes the field objects into the XML document (replacing its a/cNNN/vNNN nodes,
		/// keeping Admin and the other nodes). A bibliographic record without leader or 008 gets
		/// default ones.
		/// </summary>
		public void CreateXMLNodes()
		{
			XmlElement root = DocumentElement;
			if (root == null)
			{
				string sName, sNs;
				GetRootName(out sName, out sNs);
				root = CreateElement(sName, sNs);
				AppendChild(root);
			}
			if (FindField("000") == null)
			{
				m_Fields.Insert(0, CreateControlField("000", CreateDefaultLeader()));
			}
			if (FindField("008") == null && !IsConstantDataRecord())
			{
				InsertFieldInOrder(CreateControlField("008", CreateDefault008()));
			}

			XmlNode insertBefore = null;
			ArrayList remove = new ArrayList();
			foreach (XmlNode n in root.ChildNodes)
			{
				if (n is XmlElement && IsMarcNodeName(n.LocalName))
				{
					remove.Add(n);
					insertBefore = null;
				}
				else if (remove.Count > 0 && insertBefore == null && n is XmlElement)
				{
					insertBefore = n;
				}
			}
			foreach (XmlNode n in remove)
			{
				root.RemoveChild(n);
			}
			string sNamespace = root.NamespaceURI;

			// Leader, control fields, variable fields: the order of the schema.
			foreach (int nPass in new int[] { 0, 1, 2 })
			{
				foreach (Field f in m_Fields)
				{
					int nKind = (f.m_sTag == "000" ? 0 : (f is VarField ? 2 : 1));
					if (nKind != nPass)
					{
						continue;
					}
					XmlElement el = CreateFieldNode(f, sNamespace);
					if (insertBefore != null)
					{
						root.InsertBefore(el, insertBefore);
					}
					else
					{
						root.AppendChild(el);
					}
				}
			}
		}

		private XmlElement CreateFieldNode(Field f, string sNamespace)
		{
			if (!(f is VarField))
			{
				XmlElement el = CreateElement(f.m_sTag == "000" ? "a" : "c" + f.m_sTag, sNamespace);
				if (f.m_Node != null)
				{
					foreach (XmlAttribute at in f.m_Node.Attributes)
					{
						el.SetAttribute(at.LocalName, at.NamespaceURI, at.Value);
					}
				}
				el.InnerText = f.GetData();
				return el;
			}
			VarField vf = (VarField)f;
			XmlElement v = CreateElement("v" + vf.m_sTag, sNamespace);
			if (vf.m_Node != null)
			{
				foreach (XmlAttribute at in vf.m_Node.Attributes)
				{
					if (at.LocalName != "i1" && at.LocalName != "i2")
					{
						v.SetAttribute(at.LocalName, at.NamespaceURI, at.Value);
					}
				}
			}
			v.SetAttribute("i1", vf.m_cInd1.ToString());
			v.SetAttribute("i2", vf.m_cInd2.ToString());
			foreach (Subfield sf in vf.m_Subfields)
			{
				XmlElement s;
				if (sf.m_Node != null)
				{
					s = (XmlElement)ImportNode(sf.m_Node, true);
					if (s.NamespaceURI != sNamespace)
					{
						XmlElement s2 = CreateElement("s" + sf.Code, sNamespace);
						foreach (XmlAttribute at in s.Attributes)
						{
							s2.SetAttribute(at.LocalName, at.NamespaceURI, at.Value);
						}
						s = s2;
					}
					XmlElement d = null;
					foreach (XmlNode n in s.ChildNodes)
					{
						if (n is XmlElement && n.LocalName == "d")
						{
							d = (XmlElement)n;
						}
					}
					if (d == null)
					{
						d = CreateElement("d", sNamespace);
						s.PrependChild(d);
					}
					d.InnerText = sf.Data;
				}
				else
				{
					s = CreateElement("s" + sf.Code, sNamespace);
					XmlElement d = CreateElement("d", sNamespace);
					d.InnerText = sf.Data;
					s.AppendChild(d);
				}
				SetLinkNode(s, sf.m_sLink, sNamespace);
				v.AppendChild(s);
			}
			return v;
		}

		// The subfield node's Authority Link: set to the link, or dropped when the subfield is not controlled.
		private void SetLinkNode(XmlElement s, string sLink, string sNamespace)
		{
			XmlElement auth = ChildElement(s, "Authority");
			if (sLink.Length == 0)
			{
				if (auth != null)
				{
					s.RemoveChild(auth);
				}
				return;
			}
			if (auth == null)
			{
				auth = CreateElement("Authority", sNamespace);
				s.AppendChild(auth);
			}
			XmlElement link = ChildElement(auth, "Link");
			if (link == null)
			{
				link = CreateElement("Link", sNamespace);
				auth.AppendChild(link);
			}
			link.InnerText = sLink;
		}

		/// <summary>A new leader of this kind of record.</summary>
		internal virtual string CreateDefaultLeader()
		{
			if (IsAuthRecord())
			{
				return "     nz  a22     n  4500";
			}
			string sType = LeaderTypeOf(m_eMediaType);
			return "     n" + sType + " a22     3u 4500";
		}

		/// <summary>A new 008: date entered today, the rest blank or fill.</summary>
		internal virtual string CreateDefault008()
		{
			string sDate = DateTime.Now.ToString("yyMMdd", CultureInfo.InvariantCulture);
			if (IsAuthRecord())
			{
				return sDate + "n| acannaabn          |a aaa      ";
			}
			return sDate + "s        xx            000 0 eng d";
		}

		/// <summary>Value of an Admin element of the record (MasterVELTARIXNumber, ReplacedDate...).</summary>
		internal string GetAdminValue(string sName)
		{
			XmlElement root = DocumentElement;
			if (root != null)
			{
				foreach (XmlNode n in root.ChildNodes)
				{
					if (n is XmlElement && n.LocalName == "Admin")
					{
						foreach (XmlNode c in n.ChildNodes)
						{
							if (c is XmlElement && c.LocalName == sName)
							{
								return c.InnerText;
							}
						}
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Copies the nodes that are not MARC data (Admin, SaveFilekey, ...) to the target
		/// record, before a clone is saved.
		/// </summary>
		public void TransferSchemaNodes(CatRecord target)
		{
			XmlElement root = DocumentElement;
			if (root == null || target == null)
			{
				return;
			}
			XmlElement tRoot = target.DocumentElement;
			if (tRoot == null)
			{
				target.CreateXMLNodes();
				tRoot = target.DocumentElement;
			}
			XmlNode firstMarc = null;
			foreach (XmlNode n in tRoot.ChildNodes)
			{
				if (n is XmlElement && IsMarcNodeName(n.LocalName))
				{
					firstMarc = n;
					break;
				}
			}
			foreach (XmlNode n in root.ChildNodes)
			{
				if (!(n is XmlElement) || IsMarcNodeName(n.LocalName))
				{
					continue;
				}
				foreach (XmlNode old in tRoot.SelectNodes("*[local-name()='" + n.LocalName + "']"))
				{
					tRoot.RemoveChild(old);
				}
				XmlNode imp = target.ImportNode(n, true);
				if (firstMarc != null)
				{
					tRoot.InsertBefore(imp, firstMarc);
				}
				else
				{
					tRoot.AppendChild(imp);
				}
			}
		}

		/// <summary>The schema class of a CDF root element.</summary>
		internal static System.Type SchemaTypeOf(string sRootName)
		{
			switch (sRootName)
			{
				case "CORC3SAVERec": return typeof(ConnexionUISchema.CDFRecType1);
				case "CORC3CONSTANTDATARec": return typeof(ConnexionUISchema.CDFRecType2);
				case "CORCAUTHDBRec": return typeof(ConnexionUISchema.CDFRecType3);
				case "CORCAUTHDBSAVERec": return typeof(ConnexionUISchema.CDFRecType4);
				case "CORCAUTHCONSTANTDATARec": return typeof(ConnexionUISchema.CDFRecType5);
				default: return typeof(ConnexionUISchema.CDFRecType);
			}
		}

		/// <summary>
		/// The record as its ConnexionUISchema object (CDFRecType...CDFRecType5), read from the
		/// current XML. Without bIncludeScript the script attributes are left out.
		/// </summary>
		public object GetSchemaObject(bool bIncludeScript)
		{
			CreateXMLNodes();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(OuterXml);
			// a save-file record goes out as one (a WorldCat record saved to the save file is a save-file record from then on:
			// HostSession's save sets its DatabaseID to the save file, not its XML); a local copy of a save-file record
			// goes out as the local records do
			string sRoot, sRootNs;
			GetRootName(out sRoot, out sRootNs);
			if ((IsSavefileRecord() || DatabaseID >= Db.Type.localBib) && doc.DocumentElement.LocalName != sRoot)
			{
				doc.LoadXml(OuterXml.Replace(doc.DocumentElement.NamespaceURI, sRootNs).Replace("<" + doc.DocumentElement.Name, "<" + sRoot).Replace("</" + doc.DocumentElement.Name + ">", "</" + sRoot + ">"));
			}
			// a constant-data record's name travels as its save-file key (Admin/SaveFile/SaveKey)
			if (IsConstantDataRecord() && !string.IsNullOrEmpty(CDName))
			{
				XmlElement el = doc.DocumentElement;
				foreach (string sName in new string[] { "Admin", "SaveFile", "SaveKey" })
				{
					XmlElement child = (XmlElement)el.SelectSingleNode("*[local-name()='" + sName + "']");
					el = child ?? (XmlElement)el.PrependChild(doc.CreateElement(sName, doc.DocumentElement.NamespaceURI));
				}
				el.InnerText = CDName;
			}
			if (!bIncludeScript)
			{
				foreach (XmlAttribute at in doc.SelectNodes("//@*[local-name()='script']"))
				{
					at.OwnerElement.RemoveAttribute(at.Name);
				}
			}
			XmlSerializer ser = new XmlSerializer(SchemaTypeOf(doc.DocumentElement.LocalName));
			// a field the schema has no element for (vLIN) goes out as the host's unknown elements do (HTTPConnect adds them back)
			Utility.InitXmlDoc(Encoding.UTF8.GetBytes(doc.DocumentElement.OuterXml));
			ser.UnknownElement += (s, e) => { if (IsMarcNodeName(e.Element.LocalName)) Utility.AddSchemaNode(null, e.Element.Name); };
			using (XmlNodeReader reader = new XmlNodeReader(doc))
			{
				return ser.Deserialize(reader);
			}
		}

		/// <summary>A deep copy of the record: XML, fields and statuses; no editor.</summary>
		public object CloneObj()
		{
			CatRecord rec = (CatRecord)Activator.CreateInstance(GetType(), true);
			CopyStateTo(rec);
			return rec;
		}

		/// <summary>Copies XML, fields and every state value of this record into rec.</summary>
		internal void CopyStateTo(CatRecord rec)
		{
			CreateXMLNodes();
			rec.RemoveAll();
			rec.LoadXml(OuterXml);
			foreach (FieldInfo fi in typeof(CatRecord).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (fi.Name == "editor" || fi.Name == "m_Fields" || fi.Name == "m_sBackupXml")
				{
					continue;
				}
				fi.SetValue(rec, fi.GetValue(this));
			}
			rec.ParseXml();
		}

		/// <summary>Keeps a copy of the record XML (before a host operation).</summary>
		public void Backup()
		{
			GetDataFromEditor();
			CreateXMLNodes();
			m_sBackupXml = OuterXml;
		}

		/// <summary>Goes back to the copy made by Backup and shows it again.</summary>
		public void RestoreBackup()
		{
			if (m_sBackupXml == null)
			{
				return;
			}
			LoadXml(m_sBackupXml);
			ParseXml();
			Modified = false;
			ResetEditorFields(false);
		}

		#endregion

		#region MARC content queries

		/// <summary>The record number from 001 (prefix letters dropped); 0 when there is none.</summary>
		public long GetVELTARIXNumber()
		{
			Field f = FindField("001");
			if (f == null)
			{
				return 0;
			}
			StringBuilder sb = new StringBuilder();
			foreach (char c in f.GetData())
			{
				if (char.IsDigit(c))
				{
					sb.Append(c);
				}
			}
			long l = 0;
			if (sb.Length > 0 && sb.Length < 19)
			{
				l = long.Parse(sb.ToString(), CultureInfo.InvariantCulture);
			}
			return l;
		}

		/// <summary>Control number to show: the record number (authority: the 010 when set).</summary>
		public virtual string GetControlNumber()
		{
			long l = GetVELTARIXNumber();
			return (l > 0 ? l.ToString(CultureInfo.InvariantCulture) : "");
		}

		public string GetCatL()
		{
			return GetSubfieldData("040", 'b').Trim();
		}

		/// <summary>Date (and time) the record was last replaced on the host.</summary>
		public string GetReplaceDate()
		{
			string sDate = GetAdminValue("ReplacedDate");
			string sTime = GetAdminValue("ReplacedTime");
			return (sTime.Length > 0 ? sDate + sTime : sDate);
		}

		public string GetRecordTitle()
		{
			return RemoveDiacritics(GetRecordTitleWithDiacritics());
		}

		public string GetRecordTitleWithDiacritics()
		{
			return GetSubfieldData("245", 'a').Trim();
		}

		internal static string RemoveDiacritics(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in s.Normalize(NormalizationForm.FormD))
			{
				if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
				{
					sb.Append(c);
				}
			}
			return sb.ToString().Normalize(NormalizationForm.FormC);
		}

		/// <summary>Text of the 1XX heading; nMaxLen -1 for no limit.</summary>
		public string GetSubstringOf1XX(int nMaxLen = -1)
		{
			string s = GetFieldText(GetFirstVarFieldStartingWith('1'), null);
			if (nMaxLen >= 0 && s.Length > nMaxLen)
			{
				s = s.Substring(0, nMaxLen);
			}
			return s;
		}

		public bool Has951Field()
		{
			return FindField("951") != null;
		}

		public bool HasCallnumber()
		{
			return GetCallNumberField() != null;
		}

		/// <summary>880 fields whose $6 names no field linked back to them.</summary>
		public bool HasUnlinked880s()
		{
			foreach (Field f in m_Fields)
			{
				VarField vf = f as VarField;
				if (vf == null || vf.m_sTag != "880")
				{
					continue;
				}
				Subfield sf6 = vf.GetSubfield('6');
				if (sf6 == null || sf6.Data.Length < 6)
				{
					return true;
				}
				string sLinkedTag = sf6.Data.Substring(0, 3);
				string sOcc = sf6.Data.Substring(4, 2);
				if (sOcc == "00")
				{
					continue;
				}
				bool bFound = false;
				foreach (Field g in FindFields(sLinkedTag))
				{
					Subfield g6 = (g is VarField ? ((VarField)g).GetSubfield('6') : null);
					if (g6 != null && g6.Data.StartsWith("880-" + sOcc))
					{
						bFound = true;
					}
				}
				if (!bFound)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region record edits

		/// <summary>Adds the call number field of the default class scheme when the record has none.</summary>
		public void AddCallNumberField()
		{
			if (!IsBibRecord() || HasCallnumber())
			{
				return;
			}
			string sTag = CallNumberTagOf(m_RecordManager == null ? null : m_RecordManager.DefClassScheme);
			VarField vf = new VarField(sTag, "", ' ', '4', false);
			vf.AddSubfield(new Subfield('a', ""));
			vf.AddSubfield(new Subfield('b', ""));
			vf.IsCreated = true;
			InsertFieldInOrder(vf);
			Modified = true;
		}

		/// <summary>The local call number tag of a class scheme (LC 090, Dewey 092, NLM 096, other 099).</summary>
		internal static string CallNumberTagOf(string sScheme)
		{
			string s = (sScheme == null ? "" : sScheme.ToUpperInvariant());
			if (s.StartsWith("DEWEY") || s.StartsWith("DDC") || s == "092" || s == "082")
			{
				return "092";
			}
			if (s.StartsWith("NLM") || s == "096" || s == "060")
			{
				return "096";
			}
			if (s.StartsWith("LOCAL") || s.StartsWith("OTHER") || s == "099")
			{
				return "099";
			}
			return "090";
		}

		/// <summary>Fields the CWS export needs: a 040 naming the institution.</summary>
		public void AddFieldsForCWSExport()
		{
			if (FindField("040") == null && InstSymbol != null && InstSymbol.Length > 0)
			{
				VarField vf = new VarField("040", InstSymbol + " " + VarField.SubfieldDelimiter + "c " + InstSymbol, ' ', ' ', false);
				InsertFieldInOrder(vf);
			}
		}

		/// <summary>Import: 049 $a holds the holding library.</summary>
		public void Fill049Field()
		{
			if (m_sHoldingLibrary == null || m_sHoldingLibrary.Length == 0)
			{
				return;
			}
			VarField vf = FindField("049") as VarField;
			if (vf == null)
			{
				vf = new VarField("049", "", ' ', ' ', false);
				InsertFieldInOrder(vf);
			}
			Subfield sf = vf.GetSubfield('a');
			if (sf == null)
			{
				vf.AddSubfield(0, new Subfield('a', m_sHoldingLibrary));
			}
			else
			{
				sf.Data = m_sHoldingLibrary;
			}
		}

		/// <summary>Import: fields in tag order, leader and 008 present and full length.</summary>
		public void FormatRecordForImport()
		{
			ArrayList sorted = new ArrayList(m_Fields);
			m_Fields.Clear();
			foreach (Field f in sorted)
			{
				if (f.m_sTag == "000" || f.m_sTag == "008")
				{
					string s = f.GetData();
					int nLen = (f.m_sTag == "000" ? 24 : 40);
					if (s.Length < nLen)
					{
						f.SetData(s.PadRight(nLen));
					}
				}
				InsertFieldInOrder(f);
			}
			CreateXMLNodes();
			ParseXml();
		}

		/// <summary>Import: the 008 language (35-37) from 041 $a, else from a language named in 546.</summary>
		public void InitLanguageFrom546()
		{
			Field f008 = FindField("008");
			if (f008 == null || !IsBibRecord() || f008.GetPos(35, 3).Trim().Length > 0)
			{
				return;
			}
			string sLang = GetSubfieldData("041", 'a');
			if (sLang.Length >= 3)
			{
				f008.SetPos(35, 3, sLang.Substring(0, 3));
				return;
			}
			string s546 = GetSubfieldData("546", 'a');
			foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			{
				if (ci.EnglishName.Length > 2 && s546.IndexOf(ci.EnglishName, StringComparison.OrdinalIgnoreCase) >= 0 &&
					ci.ThreeLetterISOLanguageName.Length == 3)
				{
					f008.SetPos(35, 3, ci.ThreeLetterISOLanguageName);
					return;
				}
			}
		}

		public void RemoveEmptyVarFields()
		{
			for (int i = m_Fields.Count - 1; i >= 0; i--)
			{
				Field f = (Field)m_Fields[i];
				if (f is VarField && f.IsEmpty())
				{
					m_Fields.RemoveAt(i);
				}
			}
		}

		/// <summary>Export: drops lang/script attributes the MARC export does not carry.</summary>
		public void RemoveNonMarcLanguageCodesForExport()
		{
			foreach (Field f in m_Fields)
			{
				VarField vf = f as VarField;
				if (vf == null)
				{
					continue;
				}
				if (vf.m_Node != null)
				{
					vf.m_Node = (XmlElement)vf.m_Node.CloneNode(true);
					vf.m_Node.RemoveAttribute("lang");
					vf.m_Node.RemoveAttribute("script");
				}
				foreach (Subfield sf in vf.m_Subfields)
				{
					if (sf.m_Node != null)
					{
						sf.m_Node = (XmlElement)sf.m_Node.CloneNode(true);
						sf.m_Node.RemoveAttribute("lang");
						sf.m_Node.RemoveAttribute("script");
						sf.m_Node.RemoveAttribute("transScheme");
					}
				}
			}
			CreateXMLNodes();
		}

		public void RemoveUploadAttachments()
		{
			UploadInfo = null;
			Modified = true;
		}

		#endregion
	}
}
