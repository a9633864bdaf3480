using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DataLib;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// Making records: from host schema objects, local-file XML, workform files, constant data
	/// and derive.
	/// </summary>
	public partial class RecordManager
	{
		#region schema objects

		/// <summary>CDF XML text of a schema object, an XML node, text or UTF-8 bytes.</summary>
		internal static string SchemaToXml(object schemaRec)
		{
			if (schemaRec == null)
			{
				return null;
			}
			if (schemaRec is XmlNode)
			{
				return ((XmlNode)schemaRec).OuterXml;
			}
			if (schemaRec is string)
			{
				return (string)schemaRec;
			}
			if (schemaRec is byte[])
			{
				return Encoding.UTF8.GetString((byte[])schemaRec);
			}
			XmlSerializer ser = new XmlSerializer(schemaRec.GetType());
			StringBuilder sb = new StringBuilder();
			using (StringWriter writer = new StringWriter(sb, CultureInfo.InvariantCulture))
			{
				ser.Serialize(writer, schemaRec);
			}
			// with the fields the schema has no element for, as HTTPConnect sends it (they come back in UTF-8)
			byte[] ab = Encoding.Unicode.GetBytes(sb.ToString());
			byte[] abAll = Utility.AddNewSchemaNodes(ab);
			Utility.InitXmlDoc(null);	// they were this record's own: no later record gets them
			return (abAll == ab ? sb.ToString() : Encoding.UTF8.GetString(abAll));
		}

		/// <summary>An empty record of the class a CDF root element stands for.</summary>
		internal CatRecord NewRecordForRoot(string sRootName)
		{
			CatRecord rec;
			switch (sRootName)
			{
				case "CORC3CONSTANTDATARec": rec = new BibCDOnlineRecord(m_App); break;
				case "CORCAUTHCONSTANTDATARec": rec = new AuthCDOnlineRecord(m_App); break;
				case "CORCAUTHDBRec":
				case "CORCAUTHDBSAVERec": rec = new AuthRecord(m_App); break;
				default: rec = new BibRecord(m_App); break;
			}
			rec.m_RecordManager = this;
			return rec;
		}

		internal static Db.Type DbTypeOfRoot(string sRootName)
		{
			switch (sRootName)
			{
				case "CORC3SAVERec": return Db.Type.onlineBibSave;
				case "CORC3CONSTANTDATARec": return Db.Type.onlineBibCD;
				case "CORCAUTHDBRec": return Db.Type.onlineAuth;
				case "CORCAUTHDBSAVERec": return Db.Type.onlineAuthSave;
				case "CORCAUTHCONSTANTDATARec": return Db.Type.onlineAuthCD;
				default: return Db.Type.onlineBibOluc;
			}
		}

		/// <summary>
		/// A record from a host schema record (CDFRecType...CDFRecType5 or its XML); nDbId is
		/// the ConnexionUISchema.databaseId it came from. No window is opened.
		/// </summary>
		public CatRecord ConvertRecord(object schemaRec, int nDbId)
		{
			string sXml = SchemaToXml(schemaRec);
			if (sXml == null || sXml.Trim().Length == 0)
			{
				return null;
			}
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.LoadXml(sXml);
			CatRecord rec = NewRecordForRoot(doc.DocumentElement.LocalName);
			rec.LoadXml(doc.OuterXml);
			rec.DatabaseID = (Db.Type)nDbId;
			rec.InstSymbol = InstSymbol;	// the logged-on institution works on it (an upload names it)
			rec.m_sHoldingLibrary = HoldingLibrary;	// an import's 049 (Fill049Field)
			rec.ParseXml();
			XmlNode cdName = rec.SelectSingleNode("//*[local-name()='CDName' or local-name()='cdName']")
				?? (rec.IsConstantDataRecord() ? rec.SelectSingleNode("/*/*[local-name()='Admin']/*[local-name()='SaveFile']/*[local-name()='SaveKey']") : null);
			if (cdName != null)
			{
				rec.CDName = cdName.InnerText;
			}
			// an online save-file record carries its save-file number in Admin/SaveFile/Slot
			XmlNode slot = rec.SelectSingleNode("/*/*[local-name()='Admin']/*[local-name()='SaveFile']/*[local-name()='Slot']");
			int nSlot;
			if (slot != null && int.TryParse(slot.InnerText, out nSlot))
			{
				rec.SavefileNumber = nSlot;
			}
			// a WorldCat list's mini record carries its holdings count and held flag in Admin/SaveFile (HoldCount, HeldFlag)
			XmlNode holdCount = rec.SelectSingleNode("/*/*[local-name()='Admin']/*[local-name()='SaveFile']/*[local-name()='HoldCount']");
			int nHoldCount;
			if (holdCount != null && int.TryParse(holdCount.InnerText, out nHoldCount))
			{
				rec.HoldingsCount = nHoldCount;
				XmlNode held = holdCount.ParentNode.SelectSingleNode("*[local-name()='HeldFlag']");
				rec.Held = (held != null && XmlConvert.ToBoolean(held.InnerText.Trim()));
			}
			// an online save-file record carries its workflow, My Status and review data in Admin/CORCInfo
			// (StatusData/LocalData Status, CompMyStatus, GeneralReviewStatus; ReviewingInstitution)
			XmlNode local = rec.SelectSingleNode("/*/*[local-name()='Admin']/*[local-name()='CORCInfo']/*[local-name()='StatusData']/*[local-name()='LocalData']");
			if (local != null)
			{
				XmlNode workflow = local.SelectSingleNode("*[local-name()='Status']");
				Utility.WorkflowStatus eWorkflow;
				if (workflow != null && Enum.TryParse("e" + workflow.InnerText.Trim(), true, out eWorkflow))
				{
					rec.WorkflowStatus = eWorkflow;
				}
				XmlNode myStatus = local.SelectSingleNode("*[local-name()='CompMyStatus']");
				rec.MyStatus = (myStatus != null ? myStatus.InnerText.Trim() : rec.MyStatus);
				XmlNode review = local.SelectSingleNode("*[local-name()='GeneralReviewStatus']");
				if (review != null && review.InnerText.Trim() == ConnexionUISchema.generalReviewStatus.Submitted.ToString())
				{
					rec.ReviewStatus = Utility.ReviewStatus.eSubmitted;
					XmlNode insts = local.SelectSingleNode("../../*[local-name()='ReviewingInstitution']");
					rec.SubmittedInsts = (insts != null ? insts.InnerText.Trim() : "");
				}
			}
			return rec;
		}

		public CatRecord CreateRecord(object schemaRec, int nDbId)
		{
			return ConvertRecord(schemaRec, nDbId);
		}

		/// <summary>A record from the XML of a local bibliographic file row; sFormat is the RecordMediaType name.</summary>
		public CatRecord CreateBibRecordFromXMLData(Db.Type t, string sXml, string sFormat)
		{
			CatRecord rec;
			switch (t)
			{
				case Db.Type.localBibCD: rec = new BibCDLocalRecord(); break;
				case Db.Type.localBibMCS: rec = new BibMCSLocalRecord(); break;
				case Db.Type.localBibZENDATRA: rec = new BibZENDATRALocalRecord(); break;
				case Db.Type.localBib: rec = new BibSFLocalRecord(); break;
				default: rec = new BibRecord(); break;
			}
			if (sFormat != null && Enum.IsDefined(typeof(Utility.RecordMediaType), sFormat))
			{
				rec.m_eMediaType = (Utility.RecordMediaType)Enum.Parse(typeof(Utility.RecordMediaType), sFormat);
			}
			return LoadLocal(rec, t, sXml);
		}

		public CatRecord CreateAuthRecordFromXMLData(Db.Type t, string sXml)
		{
			CatRecord rec = (t == Db.Type.localAuthCD ? (CatRecord)new AuthCDLocalRecord() : new AuthSFLocalRecord());
			return LoadLocal(rec, t, sXml);
		}

		private CatRecord LoadLocal(CatRecord rec, Db.Type t, string sXml)
		{
			if (sXml == null || sXml.Length == 0)
			{
				return null;
			}
			rec.m_App = m_App;
			rec.m_RecordManager = this;
			rec.LoadXml(sXml);
			rec.DatabaseID = t;
			rec.ParseXml();
			// a local record with no record number never came from WorldCat: a saved workform (or an imported original)
			rec.m_bWorkform = !rec.IsConstantDataRecord() && rec.GetVELTARIXNumber() == 0;
			if (rec is MarcRecord)
			{
				((MarcRecord)rec).ComputeLocalFileColumns();
			}
			return rec;
		}

		/// <summary>The host record data of a record: schema object, type, session, checksum, holdings.</summary>
		public void GetSchemaRecord(CatRecord rec, ref HostRecordData data)
		{
			if (data == null)
			{
				data = new HostRecordData();
			}
			rec.GetDataFromEditor();
			data.record = rec.GetSchemaObject(m_bIncludeScriptCodeForNonMarc);
			data.type = rec.GetRecordType();
			data.sEditSessionID = rec.EditSessionId;
			data.sCheckSum = rec.CheckSum;
			data.sDateReplaced = rec.GetReplaceDate();
			data.sInstSymbol = rec.InstSymbol;
			data.nHoldings = rec.HoldingsCount;
			data.bHeld = rec.Held;
			data.bHasLocalHoldings = rec.LocalHoldingsIndicator;
			data.bHasIRs = rec.m_bHasIRs;
			data.bLocked = rec.Locked;
			data.bModified = rec.IsModified();
			data.uploadInfo = rec.UploadInfo;
			data.lRecordNumber = rec.GetVELTARIXNumber();
			data.sGlimirManifestationId = rec.GlimirManifestationId;
		}

		public object GetSchemaObjectFromCatRecord(CatRecord rec, bool bIncludeScript)
		{
			rec.GetDataFromEditor();
			return rec.GetSchemaObject(bIncludeScript);
		}

		public object GetActiveSchemaRecord()
		{
			return GetActiveSchemaRecord(GetActiveRecord());
		}

		public object GetActiveSchemaRecord(CatRecord rec)
		{
			if (rec == null)
			{
				return null;
			}
			rec.GetDataFromEditor();
			return rec.GetSchemaObject(m_bIncludeScriptCodeForNonMarc);
		}

		/// <summary>
		/// After a host save/lock/replace: the record returned by the host takes the place of
		/// rec behind its window; the local state (statuses, list position...) is kept.
		/// </summary>
		public CatRecord ReplaceActiveRecord(HostRecordData data, CatRecord rec, int dbId)
		{
			CatRecord newRec = ReplaceActiveRecord(data.record, rec, dbId);
			if (newRec != null)
			{
				if (data.sEditSessionID != null) newRec.EditSessionId = data.sEditSessionID;
				if (data.sCheckSum != null) newRec.CheckSum = data.sCheckSum;
				newRec.Locked = data.bLocked;
				newRec.HoldingsCount = data.nHoldings;
				newRec.Held = data.bHeld;
				newRec.LocalHoldingsIndicator = data.bHasLocalHoldings;
				newRec.m_bHasIRs = data.bHasIRs;
				if (data.uploadInfo != null) newRec.UploadInfo = data.uploadInfo;
			}
			return newRec;
		}

		public CatRecord ReplaceActiveRecord(object schemaRec, int dbId)
		{
			return ReplaceActiveRecord(schemaRec, GetActiveRecord(), dbId);
		}

		public CatRecord ReplaceActiveRecord(object schemaRec, CatRecord rec, int dbId)
		{
			CatRecord newRec = ConvertRecord(schemaRec, dbId);
			if (newRec == null)
			{
				return rec;
			}
			if (rec == null)
			{
				AddRecord(newRec);
				return newRec;
			}
			string sXml = newRec.OuterXml;
			CatRecord keep = (CatRecord)Activator.CreateInstance(newRec.GetType(), true);
			rec.CopyStateTo(keep);
			keep.m_sBackupXml = rec.m_sBackupXml;	// Cancel Changes after a Validate puts back the record as opened or saved
			keep.LoadXml(sXml);
			keep.DatabaseID = (Db.Type)dbId;
			keep.ParseXml();
			keep.CDName = (newRec.CDName != null ? newRec.CDName : rec.CDName);
			if (keep.IsOnline() && newRec.SelectSingleNode("/*/*[local-name()='Admin']/*[local-name()='CORCInfo']/*[local-name()='StatusData']/*[local-name()='LocalData']") != null)
			{
				// a save-file answer's workflow and My Status (ConvertRecord read them) replace the old record's; a local
				// record's statuses are its file row's, whatever save-file block its copy still carries
				keep.WorkflowStatus = newRec.WorkflowStatus;
				keep.MyStatus = newRec.MyStatus;
			}
			keep.Modified = false;
			ReplaceRecord(rec, keep);
			keep.ResetEditorFields(true);
			keep.SetEditorModifiedIndicatorsOff();
			return keep;
		}

		#endregion

		#region workforms

		/// <summary>Creates a workform record of the type from the file and shows it.</summary>
		public bool AddWorkform(Utility.RecordMediaType t, string sFile, Db.Type db)
		{
			CatRecord rec = CreateWorkform(t, sFile, db, null);
			if (rec == null)
			{
				return false;
			}
			AddRecord(rec);
			return true;
		}

		/// <summary>
		/// Creates a workform record; bCreateEditor fills an editor for it (not yet shown),
		/// bDisplay shows it.
		/// </summary>
		public CatRecord AddWorkform(Utility.RecordMediaType t, string sFile, bool bCreateEditor, bool bDisplay, string sMyStatus)
		{
			CatRecord rec = CreateWorkform(t, sFile, Db.Type.onlineBibOluc, sMyStatus);
			if (rec == null)
			{
				return null;
			}
			if (bDisplay)
			{
				AddRecord(rec);
			}
			else
			{
				m_Records.Add(rec);
				SetActive(rec);
				if (bCreateEditor)
				{
					rec.CreateEditor();
					if (m_App != null && m_App.IsMdiContainer)
					{
						rec.editor.MdiParent = m_App;
					}
				}
			}
			return rec;
		}

		/// <summary>
		/// A new record from a workform file (CDF XML): today's date entered, the institution in
		/// 040 and the holding library in 049, the default My Status.
		/// </summary>
		internal CatRecord CreateWorkform(Utility.RecordMediaType t, string sFile, Db.Type db, string sMyStatus)
		{
			if (sFile == null || !File.Exists(sFile))
			{
				return null;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(sFile);
			CatRecord rec = NewRecordForRoot(doc.DocumentElement.LocalName);
			rec.LoadXml(doc.OuterXml);
			rec.ParseXml();
			if (rec.IsAuthRecord())
			{
				rec.m_eMediaType = (t == Utility.RecordMediaType.SubjectAuthority ? t : Utility.RecordMediaType.NameAuthority);
				rec.DatabaseID = (db == Db.Type.undefined || db == Db.Type.onlineBibOluc ? Db.Type.onlineAuth : db);
			}
			else
			{
				rec.m_eMediaType = rec.GetRecordType();
				rec.DatabaseID = (db == Db.Type.undefined ? Db.Type.onlineBibOluc : db);
			}
			FillWorkformDefaults(rec);
			rec.m_bWorkform = true;
			rec.SourceStatus = Utility.SourceStatus.eWorkform;
			rec.InstSymbol = InstSymbol;
			rec.m_sHoldingLibrary = HoldingLibrary;
			rec.MyStatus = (sMyStatus != null ? sMyStatus : DefaultMyStatusOf(rec));
			rec.CreateXMLNodes();
			return rec;
		}

		private string DefaultMyStatusOf(CatRecord rec)
		{
			if (rec.IsAuthRecord())
			{
				if (rec.IsConstantDataRecord())
				{
					return (m_bUseDefaultAuthCDMyStatus && m_sDefaultAuthCDMyStatus != null ? m_sDefaultAuthCDMyStatus : "");
				}
				return (m_bUseDefaultAuthMyStatus && m_sDefaultAuthMyStatus != null ? m_sDefaultAuthMyStatus : "");
			}
			if (rec.IsConstantDataRecord())
			{
				return (m_bUseDefaultBibCDMyStatus && m_sDefaultBibCDMyStatus != null ? m_sDefaultBibCDMyStatus : "");
			}
			return (m_bUseDefaultBibMyStatus && m_sDefaultBibMyStatus != null ? m_sDefaultBibMyStatus : "");
		}

		/// <summary>Date entered, 040 institution/NUC symbol and 049 holding library of a new record.</summary>
		internal void FillWorkformDefaults(CatRecord rec)
		{
			Field f008 = rec.FindField("008");
			if (f008 != null)
			{
				f008.SetPos(0, 6, DateTime.Now.ToString("yyMMdd", CultureInfo.InvariantCulture));
			}
			string sSymbol = (rec.IsAuthRecord() ? NUCSymbol : InstSymbol);
			VarField v040 = rec.FindField("040") as VarField;
			if (v040 != null && sSymbol != null && sSymbol.Length > 0)
			{
				foreach (char c in new char[] { 'a', 'c' })
				{
					Subfield sf = v040.GetSubfield(c);
					if (sf != null && sf.Data.Trim().Length == 0)
					{
						sf.Data = sSymbol;
					}
				}
			}
			VarField v049 = rec.FindField("049") as VarField;
			if (v049 != null && HoldingLibrary != null && HoldingLibrary.Length > 0)
			{
				Subfield sf = v049.GetSubfield('a');
				if (sf == null)
				{
					v049.AddSubfield(0, new Subfield('a', HoldingLibrary));
				}
				else if (sf.Data.Trim().Length == 0)
				{
					sf.Data = HoldingLibrary;
				}
			}
		}

		/// <summary>
		/// A new record from record text (CDF XML, or a MARC 21 record as a Z39.50 search returns
		/// it), shown in a window.
		/// </summary>
		public MarcRecord AddWorkformFromString(string sRecord, bool bCreateEditor, bool bDisplay, string sMyStatus)
		{
			if (sRecord == null || sRecord.Trim().Length == 0)
			{
				return null;
			}
			CatRecord rec;
			if (sRecord.TrimStart().StartsWith("<"))
			{
				rec = ConvertRecord(sRecord, (int)Db.Type.onlineBibOluc);
			}
			else
			{
				rec = CreateImportRecord(Encoding.GetEncoding(28591).GetBytes(sRecord), sMyStatus);
			}
			if (rec == null)
			{
				return null;
			}
			rec.m_bWorkform = true;
			rec.NewImport = true;
			rec.SourceStatus = Utility.SourceStatus.eImported;
			rec.MyStatus = (sMyStatus == null ? "" : sMyStatus);
			if (bDisplay)
			{
				AddRecord(rec);
			}
			else if (bCreateEditor)
			{
				m_Records.Add(rec);
				rec.CreateEditor();
			}
			return (MarcRecord)rec;
		}

		#endregion

		#region constant data

		public BibCDRecord CreateBibCDRecord(Utility.RecordMediaType t)
		{
			BibCDOnlineRecord rec = new BibCDOnlineRecord(m_App);
			rec.DatabaseID = Db.Type.localBibCD;	// not online until saved there: no online prompt or delete, saved online as new
			rec.m_RecordManager = this;
			rec.m_eMediaType = (t == Utility.RecordMediaType.Unknown ? Utility.RecordMediaType.Books : t);
			rec.m_Fields.Add(rec.CreateControlField("000", rec.CreateDefaultLeader()));
			rec.InsertFieldInOrder(rec.CreateControlField("008", new string(' ', 40)));
			rec.MyStatus = DefaultMyStatusOf(rec);
			rec.CreateXMLNodes();
			return rec;
		}

		public AuthCDRecord CreateAuthCDRecord(Utility.AuthorityWorkformTypes t)
		{
			AuthCDOnlineRecord rec = new AuthCDOnlineRecord(m_App);
			rec.DatabaseID = Db.Type.localAuthCD;
			rec.m_RecordManager = this;
			rec.m_Fields.Add(rec.CreateControlField("000", rec.CreateDefaultLeader()));
			rec.InsertFieldInOrder(rec.CreateControlField("008", new string(' ', 40)));
			rec.MyStatus = DefaultMyStatusOf(rec);
			rec.CreateXMLNodes();
			return rec;
		}

		// Tags a record has once at most: constant data does not add a second one.
		private static readonly string m_sNonRepeatable = ",010,018,036,038,040,042,043,044,045,066,100,110,111,130,240,243,245,250,254,263,306,310,357,384,";

		/// <summary>
		/// Applies constant data: All both parts, Active the fixed fields only, Dormant the
		/// variable fields only (as HostSession maps the host's CDRule fixedFieldsOnly and
		/// variableFieldsOnly onto them). Fixed elements that are set (not blank) in the constant data
		/// replace the record's; a variable field is added unless the record already has an
		/// identical one or already has its non-repeatable tag (a linked pair as its field, the two with a number
		/// the record's pairs do not use). True when the record changed.
		/// </summary>
		internal bool ApplyCD(CatRecord rec, CatRecord cd, Utility.ApplyConstantDataFields which)
		{
			if (rec == null || cd == null)
			{
				return false;
			}
			if (rec.m_sBackupXml == null)
			{
				// the record as opened or last saved, which Edit > Cancel Changes puts back
				rec.CreateXMLNodes();
				rec.m_sBackupXml = rec.OuterXml;
			}
			bool bChanged = false;
			if (which != Utility.ApplyConstantDataFields.Dormant)
			{
				foreach (string[] pair in rec.GetFixedFieldMap())
				{
					if (pair[1] == "entered" || pair[1] == "recstat" || pair[1] == "type" || pair[1] == "blvl")
					{
						continue;
					}
					string sValue = cd.GetFixedValue(pair[1]);
					if (sValue.Trim().Length > 0 && sValue != rec.GetFixedValue(pair[1]))
					{
						rec.SetFixedValue(pair[1], sValue);
						bChanged = true;
					}
				}
			}
			if (which != Utility.ApplyConstantDataFields.Active)
			{
				foreach (Field f in cd.m_Fields)
				{
					VarField vf = f as VarField;
					VarField vLinked = cd.GetLinked880(vf);
					if (vf == null || vf.IsEmpty() || (vLinked != null && vf.m_sTag == "880"))
					{
						continue;	// an 880 of a pair goes in or stays out with its field
					}
					bool bSkip = false;
					foreach (Field g in rec.FindFields(vf.m_sTag))
					{
						VarField vg = g as VarField;
						if (m_sNonRepeatable.IndexOf("," + vf.m_sTag + ",") >= 0 ||
							(vg != null && vg.m_cInd1 == vf.m_cInd1 && vg.m_cInd2 == vf.m_cInd2 && CatRecord.LinkedRow(vg, "").GetEditorData() == CatRecord.LinkedRow(vf, "").GetEditorData()))
						{
							bSkip = true;
						}
					}
					if (!bSkip)
					{
						VarField copy = (VarField)vf.CloneField();
						copy.m_bCreated = true;
						rec.InsertFieldInOrder(copy);
						if (vLinked != null)
						{
							// the pair's number: one above the record's highest, so that no two pairs share one
							int nMax = 0, n;
							foreach (Field g in rec.FindFields("880"))
							{
								Subfield g6 = ((VarField)g).GetSubfield('6');
								if (g6 != null && g6.Data.Length >= 6 && int.TryParse(g6.Data.Substring(4, 2), out n) && n > nMax)
								{
									nMax = n;
								}
							}
							VarField copy880 = (VarField)vLinked.CloneField();
							copy880.m_bCreated = true;
							foreach (VarField c in new VarField[] { copy, copy880 })
							{
								Subfield c6 = c.GetSubfield('6');
								c6.Data = c6.Data.Substring(0, 4) + (nMax + 1).ToString("00") + c6.Data.Substring(6);
							}
							rec.InsertFieldInOrder(copy880);
						}
						bChanged = true;
					}
				}
			}
			if (bChanged)
			{
				rec.Modified = true;
			}
			return bChanged;
		}

		public bool ApplyBibCD(BibRecord rec, BibCDRecord cd, Utility.ApplyConstantDataFields which)
		{
			return ApplyCD(rec, cd, which);
		}

		public bool ApplyAuthCD(AuthRecord rec, AuthCDRecord cd, Utility.ApplyConstantDataFields which)
		{
			return ApplyCD(rec, cd, which);
		}

		#endregion

		#region derive

		// Fields a derived record keeps when no list is set in the options.
		private const string m_sDefaultDeriveFields = "1XX,240,245,246,250,254,255,256,260,264,300,310,336,337,338,362,4XX,5XX,6XX,7XX,8XX";

		/// <summary>Whether a tag is in a list like "020,1XX,65X" (X matches any digit).</summary>
		internal static bool TagInList(string sList, string sTag)
		{
			foreach (string sItem in sList.Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string s = sItem.Trim().ToUpperInvariant();
				if (s.Length != 3)
				{
					continue;
				}
				bool bMatch = true;
				for (int i = 0; i < 3; i++)
				{
					if (s[i] != 'X' && s[i] != sTag[i])
					{
						bMatch = false;
					}
				}
				if (bMatch)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The fields a record derived from src keeps (from the derive option of its kind).</summary>
		private string DeriveListOf(CatRecord src)
		{
			string sList = (src.IsZENDATRARecord() ? m_sDeriveZENDATRARecordFields : m_sDeriveRecordFields);
			return (sList == null || sList.Trim().Length == 0 ? m_sDefaultDeriveFields : sList);
		}

		/// <summary>
		/// A new workform from the fields of src named in the derive option (and its fixed
		/// fields when asked), shown in a new window.
		/// </summary>
		public bool DeriveNewRecord(CatRecord src, bool bFixedFields)
		{
			if (src == null)
			{
				return false;
			}
			src.GetDataFromEditor();
			CatRecord rec = (src.IsAuthRecord() ? (CatRecord)new AuthRecord(m_App) : new BibRecord(m_App));
			rec.m_RecordManager = this;
			rec.m_eMediaType = src.GetRecordType();
			rec.DatabaseID = (src.IsAuthRecord() ? Db.Type.onlineAuth : (src.IsZENDATRARecord() ? Db.Type.onlineBibZENDATRA : Db.Type.onlineBibOluc));
			DeriveFields(src, rec, DeriveListOf(src), bFixedFields);
			if (rec.IsBibRecord())
			{
				VarField v040 = new VarField("040", "", ' ', ' ', false);
				v040.AddSubfield(new Subfield('a', InstSymbol == null ? "" : InstSymbol));
				v040.AddSubfield(new Subfield('c', InstSymbol == null ? "" : InstSymbol));
				rec.InsertFieldInOrder(v040);
			}
			rec.m_bWorkform = true;
			rec.SourceStatus = Utility.SourceStatus.eDerived;
			rec.InstSymbol = InstSymbol;
			rec.m_sHoldingLibrary = HoldingLibrary;
			rec.MyStatus = DefaultMyStatusOf(rec);
			rec.Modified = true;
			rec.CreateXMLNodes();
			AddRecord(rec);
			return true;
		}

		/// <summary>Constant data derived from a record: its variable fields (and fixed fields when asked).</summary>
		public bool DeriveNewCDRecord(CatRecord src, bool bFixedFields)
		{
			if (src == null)
			{
				return false;
			}
			src.GetDataFromEditor();
			CatRecord rec = (src.IsAuthRecord() ? (CatRecord)new AuthCDOnlineRecord(m_App) : new BibCDOnlineRecord(m_App));
			rec.DatabaseID = (src.IsAuthRecord() ? Db.Type.localAuthCD : Db.Type.localBibCD);
			rec.m_RecordManager = this;
			rec.m_eMediaType = src.GetRecordType();
			DeriveFields(src, rec, "0XX,1XX,2XX,3XX,4XX,5XX,6XX,7XX,8XX,9XX", bFixedFields);
			for (int i = rec.m_Fields.Count - 1; i >= 0; i--)
			{
				string sTag = ((Field)rec.m_Fields[i]).m_sTag;
				if (sTag == "001" || sTag == "003" || sTag == "005" || sTag == "010" || sTag == "035" || sTag == "040")
				{
					rec.m_Fields.RemoveAt(i);
				}
			}
			rec.MyStatus = DefaultMyStatusOf(rec);
			rec.Modified = true;
			rec.CreateXMLNodes();
			AddRecord(rec);
			return true;
		}

		private void DeriveFields(CatRecord src, CatRecord rec, string sList, bool bFixedFields)
		{
			Field ldr = src.FindField("000");
			Field f008 = src.FindField("008");
			Field nLdr = rec.CreateControlField("000", rec.CreateDefaultLeader());
			if (ldr != null)
			{
				// The format (Leader/06-07) always follows the source; control, encoding level and
				// descriptive form only with the fixed fields.
				nLdr.SetPos(6, 2, ldr.GetPos(6, 2));
				if (bFixedFields)
				{
					nLdr.SetPos(8, 1, ldr.GetPos(8, 1));
					nLdr.SetPos(17, 3, ldr.GetPos(17, 3));
				}
			}
			rec.m_Fields.Add(nLdr);
			string s008 = (bFixedFields && f008 != null ? f008.GetData() : rec.CreateDefault008());
			Field n008 = rec.CreateControlField("008", s008);
			n008.SetPos(0, 6, DateTime.Now.ToString("yyMMdd", CultureInfo.InvariantCulture));
			rec.InsertFieldInOrder(n008);
			foreach (Field f in src.m_Fields)
			{
				if (f is VarField && TagInList(sList, f.m_sTag))
				{
					Field copy = f.CloneField();
					((VarField)copy).m_bCreated = false;
					((VarField)copy).m_bModified = false;
					rec.m_Fields.Add(copy);
				}
				else if (bFixedFields && (f.m_sTag == "006" || f.m_sTag == "007"))
				{
					rec.InsertFieldInOrder(f.CloneField());
				}
			}
		}

		#endregion
	}
}
