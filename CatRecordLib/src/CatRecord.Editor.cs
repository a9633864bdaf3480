using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataLib;
using TemplateEditor;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// The editor side of a record: Display() fills a TemplateEditor.RecordEditor (an MDI child
	/// of the main window) from the field objects, GetDataFromEditor() reads it back, and the
	/// Editor* members hand the edit commands of the main window on to the editor.
	/// </summary>
	public partial class CatRecord
	{
		// Fixed-field labels the editor shows per format (its SystemStrings) and the
		// UtilityLib.FixedElements key that gives the Leader/008 position of each.
		private static readonly string[,] m_aBibCommonFixed = {
			{"Rec stat", "recstat"}, {"Type", "type"}, {"BLvl", "blvl"}, {"Ctrl", "ctrl"}, {"ELvl", "elvl"},
			{"Desc", "desc"}, {"Entered", "entered"}, {"DtSt", "dtst"}, {"Date1", "date1"}, {"Date2", "date2"},
			{"Ctry", "ctry"}, {"Lang", "lang"}, {"MRec", "mrec"}, {"Srce", "srce"} };
		private static readonly string[,] m_aBooksFixed = {
			{"Ills", "ills"}, {"Audn", "audn"}, {"Form", "form"}, {"Cont", "contbks"}, {"GPub", "gpub"},
			{"Conf", "conf"}, {"Fest", "fest"}, {"Indx", "indx"}, {"LitF", "litf"}, {"Biog", "biog"} };
		private static readonly string[,] m_aSerialsFixed = {
			{"Freq", "freq"}, {"Regl", "regl"}, {"SrTp", "srtp"}, {"Orig", "orig"}, {"Form", "form"},
			{"EntW", "entw"}, {"Cont", "contser"}, {"GPub", "gpub"}, {"Conf", "conf"}, {"Alph", "alph"} };
		private static readonly string[,] m_aVisualFixed = {
			{"Time", "time"}, {"Audn", "audn"}, {"GPub", "gpub"}, {"Form", "formvis"}, {"TMat", "tmat"}, {"Tech", "tech"} };
		private static readonly string[,] m_aMapsFixed = {
			{"Relf", "relf"}, {"Proj", "proj"}, {"CrTp", "crtp"}, {"GPub", "gpub"}, {"Form", "formmap"},
			{"Indx", "indx"}, {"SpFm", "spfm"} };
		private static readonly string[,] m_aMusicFixed = {
			{"Comp", "comp"}, {"FMus", "fmus"}, {"Part", "part"}, {"Audn", "audn"}, {"Form", "form"},
			{"AccM", "accmmus"}, {"LTxt", "ltxt"}, {"TrAr", "trar"} };
		private static readonly string[,] m_aComputerFixed = {
			{"Audn", "audn"}, {"Form", "form"}, {"File", "file"}, {"GPub", "gpub"} };
		private static readonly string[,] m_aMixedFixed = { {"Form", "form"} };
		private static readonly string[,] m_aAuthFixed = {
			{"Rec stat", "recstat"}, {"Type", "type"}, {"Enclvl", "enclvl"}, {"Entered", "entered"},
			{"Geosubd", "geosubd"}, {"Roman", "roman"}, {"Authref", "authref"}, {"Rules", "rules"},
			{"Subj", "subj"}, {"Series", "series"}, {"Sernum", "sernum"}, {"Nameuse", "nameuse"},
			{"Subjuse", "subjuse"}, {"Seruse", "seruse"}, {"Subdiv tp", "subdtype"}, {"Govtagn", "govtagn"},
			{"Refstatus", "refstatus"}, {"Updstatus", "updstatus"}, {"Name", "name"}, {"Authstatus", "authstatus"},
			{"Modrec", "modrec"}, {"Source", "source"} };

		private static readonly Regex m_rxFixedPos = new Regex(@"\((Leader|008|006)\|(\d+)(-(\d+))?\)");

		/// <summary>(label, key) pairs of the fixed fields of this record.</summary>
		internal ArrayList GetFixedFieldMap()
		{
			ArrayList list = new ArrayList();
			if (IsAuthRecord())
			{
				AddPairs(list, m_aAuthFixed);
				return list;
			}
			AddPairs(list, m_aBibCommonFixed);
			switch (GetRecordType())
			{
				case Utility.RecordMediaType.Serials: AddPairs(list, m_aSerialsFixed); break;
				case Utility.RecordMediaType.VisualMaterials: AddPairs(list, m_aVisualFixed); break;
				case Utility.RecordMediaType.Maps: AddPairs(list, m_aMapsFixed); break;
				case Utility.RecordMediaType.Scores:
				case Utility.RecordMediaType.SoundRecordings: AddPairs(list, m_aMusicFixed); break;
				case Utility.RecordMediaType.ComputerFiles: AddPairs(list, m_aComputerFixed); break;
				case Utility.RecordMediaType.MixedMaterials: AddPairs(list, m_aMixedFixed); break;
				default: AddPairs(list, m_aBooksFixed); break;
			}
			return list;
		}

		private static void AddPairs(ArrayList list, string[,] a)
		{
			for (int i = 0; i < a.GetLength(0); i++)
			{
				list.Add(new string[] { a[i, 0], a[i, 1] });
			}
		}

		/// <summary>
		/// Where a fixed element lives: "000" or "008", start and length, from the FixedElements
		/// description ("Ills (008|18-21)"). Country and language are 3 characters.
		/// </summary>
		internal bool GetFixedPosition(string sKey, out string sTag, out int nStart, out int nLen)
		{
			sTag = null;
			nStart = 0;
			nLen = 1;
			string sDesc = (IsAuthRecord() ? FixedElements.GetAuthItem(sKey) : FixedElements.GetBibItem(sKey));
			if (sDesc == null)
			{
				return false;
			}
			Match m = m_rxFixedPos.Match(sDesc);
			if (!m.Success || m.Groups[1].Value == "006")
			{
				return false;
			}
			sTag = (m.Groups[1].Value == "Leader" ? "000" : "008");
			nStart = int.Parse(m.Groups[2].Value);
			if (m.Groups[4].Success)
			{
				nLen = int.Parse(m.Groups[4].Value) - nStart + 1;
			}
			else if (sKey == "ctry" || sKey == "lang")
			{
				nLen = 3;
			}
			return true;
		}

		/// <summary>Value of a fixed element (by FixedElements key) in the leader/008.</summary>
		internal string GetFixedValue(string sKey)
		{
			string sTag;
			int nStart, nLen;
			if (!GetFixedPosition(sKey, out sTag, out nStart, out nLen))
			{
				return "";
			}
			Field f = FindField(sTag);
			return (f == null ? "" : f.GetPos(nStart, nLen));
		}

		internal void SetFixedValue(string sKey, string sValue)
		{
			string sTag;
			int nStart, nLen;
			if (!GetFixedPosition(sKey, out sTag, out nStart, out nLen))
			{
				return;
			}
			Field f = FindField(sTag);
			if (f == null)
			{
				f = CreateControlField(sTag, (sTag == "000" ? CreateDefaultLeader() : CreateDefault008()));
				InsertFieldInOrder(f);
			}
			f.SetPos(nStart, nLen, sValue);
		}

		/// <summary>
		/// Shows the record in its editor window (created and filled on first use) as an MDI
		/// child of the main window.
		/// </summary>
		public void Display(bool bActivate = true)
		{
			if (editor == null || editor.IsDisposed)
			{
				CreateEditor();
			}
			SetTitle();
			if (m_App != null && m_App.IsMdiContainer && editor.MdiParent == null)
			{
				editor.MdiParent = m_App;
			}
			editor.Show();
			if (bActivate)
			{
				editor.Activate();
			}
		}

		/// <summary>Creates the editor and fills it, without showing it.</summary>
		internal void CreateEditor()
		{
			System.Globalization.CultureInfo ci = (m_RecordManager != null && m_RecordManager.m_Culture != null ?
				m_RecordManager.m_Culture : System.Globalization.CultureInfo.CurrentUICulture);
			editor = new RecordEditor(ci);
			editor.SetRecordType(Utility.RecordClassType.eBibClass, GetRecordType());
			editor.RecordDBType = (int)DatabaseID;
			UpdateRecordTypeCategory();
			editor.RecordPinned = Pinned;
			editor.ReadOnly = (DatabaseID == Db.Type.onlineAuthHistory);
			if (m_RecordManager != null)
			{
				m_RecordManager.ConfigureEditor(this);
			}
			FillEditor();
			editor.SetModifiedIndicatorsOff();
			// Arabic/Persian script fields get their romanized 880 pairs when the options ask for it.
			if (m_RecordManager != null && IsBibRecord() && (m_RecordManager.m_bArabicAutoTrans || m_RecordManager.m_bPersianAutoTrans))
			{
				editor.AutoTransliterateFields(m_RecordManager.m_bArabicAutoTrans, m_RecordManager.m_bPersianAutoTrans,
					m_RecordManager.m_bArabicAutoTrans ? m_RecordManager.m_sArabicFields : m_RecordManager.m_sPersianFields);
			}
		}

		/// <summary>
		/// Tells the editor what its close prompt saves to (RecordEditor.GetSaveLocation), as the record's database and
		/// save file say: an online record to its online file, a saved local one to its local file, a new one to the
		/// place the user picks while logged on.
		/// </summary>
		internal void UpdateRecordTypeCategory()
		{
			if (editor != null && !editor.IsDisposed)
				editor.RecordTypeCategory = GetPinRecordCategory();
		}

		private Utility.PinRecordCategory GetPinRecordCategory()
		{
			bool bAuth = IsAuthRecord();
			if (IsConstantDataRecord())
			{
				if (IsOnline())
					return bAuth ? Utility.PinRecordCategory.RTFAuthLoadTable : Utility.PinRecordCategory.RTFLoadTable;
				if (IsSavedLocally())
					return bAuth ? Utility.PinRecordCategory.AuthLoadTable : Utility.PinRecordCategory.LoadTable;
				return bAuth ? Utility.PinRecordCategory.UAuthGroup : Utility.PinRecordCategory.UTemplateGroup;
			}
			if (IsOnline() && !(IsWorkform() && !IsSavefileRecord()))
			{
				if (bAuth)
					return Utility.PinRecordCategory.RTFLocalMarcAuthRecord;
				return IsZENDATRARecord() ? Utility.PinRecordCategory.RTFLocalMarcBibHoldingsRecord : Utility.PinRecordCategory.RTFLocalMarcBibRecord;
			}
			switch (IsSavedLocally() ? DatabaseID : Db.Type.undefined)
			{
				case Db.Type.localBib: return Utility.PinRecordCategory.LocalMarcBibRecord;
				case Db.Type.localAuth: return Utility.PinRecordCategory.LocalMarcAuthRecord;
				case Db.Type.localBibMCS: return Utility.PinRecordCategory.LocalMarcBibRecordCAT;
				case Db.Type.localBibZENDATRA: return Utility.PinRecordCategory.LocalMarcBibHoldingsRecord;
			}
			return bAuth ? Utility.PinRecordCategory.LocalMarcAuthBlankRecord : Utility.PinRecordCategory.CommandLine;
		}

		/// <summary>
		/// Puts the fields into the editor: fixed elements by label, the other fields as lines (rows from
		/// editor.NextVarFieldAdded on are filled again in place, further ones added); gives the number of lines.
		/// </summary>
		internal int FillEditor()
		{
			int nLines = 0;
			int nLink = 0;
			// The hidden fixed-field view ("Display As Variable Field") shows leader, 001, 005 and 008 as lines ("LDR" for the leader).
			m_bFixedLines = (editor.FixedEditorMode == RecordEditor.FixedEditorViewTypes.eViewHide);
			foreach (string[] pair in GetFixedFieldMap())
			{
				editor.SetFixedField(pair[0], GetFixedValue(pair[1]).Trim());
			}
			string sControl = GetControlNumber();
			if (sControl.Length > 0)
			{
				editor.SetFixedField(IsAuthRecord() ? "ARN" : "VELTARIX #", sControl);
			}
			if (IsConstantDataRecord() && CDName != null)
			{
				editor.SetConstantDataName(CDName);
			}
			foreach (Field f in m_Fields)
			{
				if (!m_bFixedLines && (f.m_sTag == "000" || f.m_sTag == "001" || f.m_sTag == "005" || f.m_sTag == "008"))
				{
					continue;
				}
				VarField vLinked = (f is VarField ? GetLinked880((VarField)f) : null);
				if (vLinked != null && f.m_sTag == "880")
				{
					continue;
				}
				if (vLinked != null)
				{
					// a linked pair (the field's $6 880-nn, its 880's $6 TTT-nn): two rows of the field's tag sharing a link
					// number, the 880 above as Transliterate inserts it; the $6 is not shown
					editor.AddVarField(LinkedLine(vLinked, f.m_sTag), vLinked.m_bReadOnly, false, ++nLink);
					editor.AddVarField(LinkedLine((VarField)f, f.m_sTag), ((VarField)f).m_bReadOnly, false, nLink);
					nLines += 2;
					continue;
				}
				// a row filled again in place drops the link number it had (-1, no link): a row of a pair is linked above
				if (f is VarField)
				{
					editor.AddVarField(((VarField)f).GetTextForEditor(), ((VarField)f).m_bReadOnly, false, -1);
				}
				else
				{
					editor.AddVarField("0" + (f.m_sTag == "000" ? "LDR" : f.m_sTag) + "  " + f.GetData(), false, false, -1);
				}
				nLines++;
			}
			return nLines;
		}

		// The editor was last filled with the fixed fields as lines (FillEditor); GetDataFromEditor reads it back the same way.
		private bool m_bFixedLines;

		// The link number GetVarFields(true) puts after a row's data.
		private static readonly Regex m_rxLinkNumber = new Regex(@"!~~L=(-?\d+)~~!$");

		/// <summary>The other field of a linked pair (MARC 21 $6: a field's "880-nn", its 880's "TTT-nn"), or null.</summary>
		internal VarField GetLinked880(VarField vf)
		{
			Subfield sf6 = (vf == null ? null : vf.GetSubfield('6'));
			if (sf6 == null || sf6.Data.Length < 6)
			{
				return null;
			}
			foreach (Field f in FindFields(sf6.Data.Substring(0, 3)))
			{
				Subfield g6 = (f is VarField ? ((VarField)f).GetSubfield('6') : null);
				if (g6 != null && g6.Data.StartsWith(vf.m_sTag + "-" + sf6.Data.Substring(4, 2)))
				{
					return (VarField)f;
				}
			}
			return null;
		}

		// The editor row of a field of a linked pair: the tag of the pair, no $6.
		private static string LinkedLine(VarField vf, string sTag)
		{
			return LinkedRow(vf, sTag).GetTextForEditor();
		}

		internal static VarField LinkedRow(VarField vf, string sTag)
		{
			VarField row = (VarField)vf.CloneField();
			row.m_sTag = sTag;
			row.m_Subfields.Remove(row.GetSubfield('6'));
			return row;
		}

		/// <summary>Reads the editor back into the fields; empty variable fields are dropped.</summary>
		public void GetDataFromEditor()
		{
			GetDataFromEditor(false);
		}

		internal void GetDataFromEditor(bool bKeepEmptyFields)
		{
			if (editor == null || editor.IsDisposed)
			{
				return;
			}
			// before the first edits are read in: the record as opened or last saved, which Edit > Cancel Changes puts back
			if (m_sBackupXml == null && (editor.Modified || editor.FixedFieldsModified))
			{
				CreateXMLNodes();
				m_sBackupXml = OuterXml;
			}
			ArrayList oldFields = new ArrayList(m_Fields);
			ArrayList newFields = new ArrayList();
			// Fields the editor does not show as lines: leader, 001, 005, 008 (all of them are lines in the hidden fixed-field view).
			foreach (Field f in oldFields)
			{
				if (!m_bFixedLines && (f.m_sTag == "000" || f.m_sTag == "001" || f.m_sTag == "005" || f.m_sTag == "008"))
				{
					newFields.Add(f);
				}
			}
			m_Fields = newFields;
			ArrayList linked880s = new ArrayList();
			int nPairs = 0;
			int nLastLink = -1;
			StringCollection lines = editor.GetVarFields(true);
			// a link number makes a pair only where two of its rows are kept: a row whose partner was emptied is a field of its own
			Hashtable keptRows = new Hashtable();
			for (int i = 0; i < lines.Count; i++)
			{
				string sRow = (lines[i] == null ? "" : m_rxLinkNumber.Replace(lines[i], ""));
				if (sRow.Length >= 7 && (bKeepEmptyFields || !new VarField("", sRow.Substring(7), ' ', ' ', false).IsEmpty()))
				{
					int nRowLink = editor.GetLinkingNumber(i);
					keptRows[nRowLink] = (keptRows[nRowLink] == null ? 1 : (int)keptRows[nRowLink] + 1);
				}
			}
			int nRow = 0;
			foreach (string sEditorLine in lines)
			{
				// [state 0/1/2][Dewey link 0/1][tag, padded with '∎'][ind1][ind2][data][!~~L=link number~~!]
				Match mLink = (sEditorLine == null ? Match.Empty : m_rxLinkNumber.Match(sEditorLine));
				string sLine = (mLink.Success ? sEditorLine.Substring(0, mLink.Index) : sEditorLine);
				// the row's link number from the editor: a controlled heading's row has none after its text
				int nLink = editor.GetLinkingNumber(nRow++);
				if (sLine == null || sLine.Length < 7)
				{
					continue;
				}
				string sTag = sLine.Substring(2, 3).Replace('\u220e', ' ').Trim();
				char cInd1 = sLine[5];
				char cInd2 = sLine[6];
				string sData = sLine.Substring(7);
				if (sTag.Length == 0)
				{
					continue;
				}
				if (sTag == "LDR" || sTag == "000")
				{
					SetControlData("000", sData);
					continue;
				}
				if (sTag == "008")
				{
					SetControlData("008", sData);
					continue;
				}
				Field fNew;
				if (IsControlTag(sTag))
				{
					fNew = new Field(sTag, sData);
				}
				else
				{
					VarField vf = (sTag == "007" ? new Field007(sTag, sData, cInd1, cInd2, false) :
						new VarField(sTag, sData, cInd1, cInd2, false));
					vf.m_bCreated = (sLine[0] == '2');
					vf.m_bModified = (sLine[0] == '1');
					if (!bKeepEmptyFields && vf.IsEmpty())
					{
						continue;
					}
					if (nLink >= 1 && (int)keptRows[nLink] < 2)
					{
						nLink = -1;
					}
					// two rows sharing a link number are a linked pair: the upper one goes in as the 880, each with its $6
					if (nLink >= 1 && nLink != nLastLink)
					{
						vf.AddSubfield(0, new Subfield('6', sTag + "-" + (++nPairs).ToString("00")));
						vf.m_sTag = "880";
						nLastLink = nLink;
					}
					else if (nLink >= 1)
					{
						vf.AddSubfield(0, new Subfield('6', "880-" + nPairs.ToString("00")));
					}
					fNew = vf;
				}
				KeepNodes(fNew, oldFields);
				if (fNew.m_sTag == "880" && nLink >= 1)
				{
					linked880s.Add(fNew);
					continue;
				}
				m_Fields.Add(fNew);
			}
			// the 880s after the other fields, in tag order
			foreach (Field f in linked880s)
			{
				InsertFieldInOrder(f);
			}
			foreach (string[] pair in GetFixedFieldMap())
			{
				string sValue = editor.GetFixedField(pair[0]);
				if (!m_bFixedLines && sValue != null && sValue.Length > 0)
				{
					SetFixedValue(pair[1], sValue);
				}
			}
			if (editor.Modified || editor.FixedFieldsModified)
			{
				Modified = true;
			}
		}

		private void SetControlData(string sTag, string sData)
		{
			Field f = FindField(sTag);
			if (f == null)
			{
				InsertFieldInOrder(CreateControlField(sTag, sData));
			}
			else
			{
				f.SetData(sData);
			}
		}

		/// <summary>Gives a field read from the editor the XML node of the old field it stands for.</summary>
		private static void KeepNodes(Field fNew, ArrayList oldFields)
		{
			for (int i = 0; i < oldFields.Count; i++)
			{
				Field fOld = (Field)oldFields[i];
				if (fOld.m_sTag == fNew.m_sTag && fOld.GetType() == fNew.GetType())
				{
					fNew.m_Node = fOld.m_Node;
					if (fOld is VarField)
					{
						VarField vOld = (VarField)fOld;
						VarField vNew = (VarField)fNew;
						for (int s = 0; s < vNew.m_Subfields.Count && s < vOld.m_Subfields.Count; s++)
						{
							if (((Subfield)vNew.m_Subfields[s]).Code == ((Subfield)vOld.m_Subfields[s]).Code)
							{
								((Subfield)vNew.m_Subfields[s]).m_Node = ((Subfield)vOld.m_Subfields[s]).m_Node;
							}
						}
					}
					oldFields.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>Clears the editor and loads it again from the fields.</summary>
		public void ResetEditorFields(bool bKeepPosition = false)
		{
			if (editor == null || editor.IsDisposed)
			{
				return;
			}
			bool bWasModified = IsModified();
			if (bKeepPosition)
			{
				editor.RememeberCurrentPosition();
			}
			// The editor keeps its rows: they are filled again from the first one and the rows left over removed
			// (ClearRecord(true) drops the row arrays the editor needs for good).
			editor.ClearFixedFields();
			editor.NextVarFieldAdded = 0;
			editor.SetRecordType(Utility.RecordClassType.eBibClass, GetRecordType());
			// In the hidden fixed-field view RemoveExtraFields keeps 4 rows more (the leader/001/005/008 lines of that view;
			// FillEditor counts every line it fills); the layout then hides the fixed panel again as that view says.
			editor.RemoveExtraFields(FillEditor() - (editor.FixedEditorMode == RecordEditor.FixedEditorViewTypes.eViewHide ? 4 : 0));
			editor.RefreshLayout();
			if (bKeepPosition)
			{
				editor.RestoreRememberedPosition();
			}
			// filling the rows again is no edit: an unmodified record stays so (a reload after a lock asks nothing on close)
			if (!bWasModified)
			{
				SetEditorModifiedIndicatorsOff();
			}
			SetTitle();
		}

		/// <summary>Reads the editor, puts the fields in tag order when asked, and shows them again.</summary>
		public void Reformat(bool bSort = false)
		{
			GetDataFromEditor(true);
			if (bSort)
			{
				ArrayList fields = new ArrayList(m_Fields);
				m_Fields.Clear();
				foreach (Field f in fields)
				{
					InsertFieldInOrder(f);
				}
			}
			ResetEditorFields(true);
			if (editor != null && !editor.IsDisposed)
			{
				editor.Reformat();
			}
		}

		/// <summary>Caption of the editor window: kind of record, format, control number, status.</summary>
		public void SetTitle()
		{
			if (editor == null || editor.IsDisposed)
			{
				return;
			}
			string sKind;
			if (IsConstantDataRecord())
			{
				sKind = (IsAuthRecord() ? "Authority Constant Data" : "Bibliographic Constant Data") + (CDName != null && CDName.Length > 0 ? ": " + CDName : "");
			}
			else
			{
				sKind = (IsAuthRecord() ? "Authority" : "Bibliographic") + ": " + Utility.GetFormatName(GetRecordType());
			}
			string sNum = GetControlNumber();
			if (sNum.Length > 0)
			{
				sKind += " " + sNum;
			}
			if (IsWorkform() && !IsSavedLocally())
			{
				sKind += " (Workform)";
			}
			else if (IsSavedLocally() || IsSavefileRecord())
			{
				sKind += " (Save File " + SavefileNumber + ")";
			}
			if (Locked)
			{
				sKind += " (" + Utility.GetLockedName() + ")";
			}
			editor.Text = sKind;
			SetHeader();
		}

		/// <summary>
		/// The header rows above the fixed fields (the editor's setters): WorldCat holdings, lock state, save-file slot and
		/// submitted institutions; a row the record has no value for is hidden (no expiry date is known here: Expires stays hidden).
		/// </summary>
		private void SetHeader()
		{
			if (IsBibRecord() && !IsConstantDataRecord() && GetVELTARIXNumber() > 0 && (DatabaseID == Db.Type.onlineBibOluc || DatabaseID == Db.Type.localBib))
			{
				string sInst = (InstSymbol != null && InstSymbol.Length > 0 ? InstSymbol : (m_RecordManager != null ? m_RecordManager.InstSymbol : ""));
				int nOther = (Held ? HoldingsCount - 1 : HoldingsCount);
				editor.HoldingsDisplay = (Held ? "Held by " : "Not held by ") + sInst + " - " + nOther + (nOther == 1 ? " other holding" : " other holdings");
			}
			editor.LockedStatusDisplay = Locked;
			editor.ShowExpiresDays = false;
			if (SavefileNumber > 0 && (IsSavedLocally() || IsSavefileRecord()))
			{
				editor.SetSaveFileNumberDisplay(SavefileNumber.ToString(), "");
			}
			else
			{
				editor.HideSaveFileNumberDisplay();
			}
			editor.SetSubmittedDisplay(SubmittedInsts != null && SubmittedInsts.Length > 0, SubmittedInsts, true);
		}

		/// <summary>
		/// Where the fixed fields go (CatRecord.EditorFixedFieldView, as the View menu and the macro FixedFieldPosition store it);
		/// moving them into or out of the lines (the hidden fixed-field view) reads the editor back and fills it again.
		/// </summary>
		public void SetFixedEditorMode(int nView)
		{
			if (editor == null || editor.IsDisposed)
			{
				return;
			}
			editor.FixedEditorMode = RecordManager.FixedViewOf(nView);
			if (m_bFixedLines != (editor.FixedEditorMode == RecordEditor.FixedEditorViewTypes.eViewHide))
			{
				bool bWasModified = IsModified();
				GetDataFromEditor(true);
				ResetEditorFields(true);
				// filling the rows again for the other view is no edit: an untouched record stays unmodified
				if (!bWasModified)
				{
					editor.FixedFieldsModified = false;
					editor.Modified = false;
					editor.SetModifiedIndicatorsOff();
				}
			}
			editor.RefreshLayout();
		}

		/// <summary>Closes the editor window; bDisplayMessages false closes it quietly.</summary>
		public void Close(bool bDisplayMessages)
		{
			if (editor != null && !editor.IsDisposed)
			{
				editor.Close(true, bDisplayMessages, false);
			}
		}

		public void Dispose()
		{
			if (editor != null && !editor.IsDisposed)
			{
				editor.Dispose();
			}
			editor = null;
			m_Fields.Clear();
		}

		#region editor commands

		public bool EditorReadOnly
		{
			get { return editor != null && editor.ReadOnly; }
		}

		public void EditorCancelClose()
		{
			if (editor != null)
			{
				editor.CancelClose = true;
			}
		}

		public bool EditorCanCut() { return editor != null && editor.CanCut(); }
		public bool EditorCanCopy() { return editor != null && (editor.SelectedText || editor.GetSelectedText().Length > 0); }
		public bool EditorCanPaste() { return editor != null && editor.CanPaste(); }
		public bool EditorCanMoveFieldUp() { return editor != null && !editor.ReadOnly && editor.CanMoveUp; }
		public bool EditorCanMoveFieldDown() { return editor != null && !editor.ReadOnly && editor.CanMoveDown; }
		public bool EditorCanLinkFields { get { return editor != null && editor.CanLinkFields(); } }
		public bool EditorCanUnlinkFields { get { return editor != null && editor.CanUnlinkFields(); } }
		public bool CanEditorDeleteCurrentField() { return editor != null && editor.CanDeleteCurrentField(); }
		public bool CanUndoEditor() { return editor != null && editor.CanUndo(); }
		public void EditorCut() { editor.ClipboardCut(); }
		public void EditorCopy() { editor.ClipboardCopy(); }
		public void EditorCopyAsText() { editor.ClipboardCopyALAText(); }
		public void EditorCopyActiveField() { editor.CopyActiveField(); }
		public void EditorCopyControlNumber() { editor.CopyControlNumber(); }
		public void EditorPaste() { editor.ClipboardPaste(); }
		public void EditorPasteUnformatted() { editor.ClipboardPaste(true); }
		public void EditorUndo() { editor.UndoEditor(); }
		public void EditorDeleteCurrentField() { editor.DeleteCurrentField(); }
		public void EditorDeselectMultibleFields() { editor.DeselectAll(false, true); }
		public void EditorMoveFieldUp() { editor.MoveFieldUp(); }
		public void EditorMoveFieldDown() { editor.MoveFieldDown(); }
		public void EditorLinkFields() { editor.LinkFields(); }
		public void EditorUnlinkFields() { editor.UnlinkFields(); }

		/// <summary>Inserts a new empty line, or the given editor line ("0245 10Title"), before or after the active one.</summary>
		public void EditorInsertNewField(bool bAfter, string sField = null)
		{
			if (sField == null)
			{
				editor.InsertNewField(bAfter);
			}
			else
			{
				editor.InsertField(bAfter, sField, false);
			}
			Modified = true;
			editor.Modified = true; // after: the window's state shown reads Modified; the close prompt reads the editor's own flag
			FinalActionPerformed = false;
		}

		/// <summary>Replaces the data of editor row nRow, keeping tag and indicators.</summary>
		public void EditorEditField(int nRow, string sData)
		{
			string sLine = editor.GetFieldText(nRow);
			if (sLine == null || sLine.Length < 6)
			{
				return;
			}
			editor.SetFieldText(nRow, sLine.Substring(1, 3).Trim(), sLine.Substring(4, 1).Trim(), sLine.Substring(5, 1).Trim(), sData);
			Modified = true;
		}

		public void EditorEditField(int nRow, string sInd1, string sInd2, string sData)
		{
			string sLine = editor.GetFieldText(nRow);
			if (sLine == null || sLine.Length < 6)
			{
				return;
			}
			editor.SetFieldText(nRow, sLine.Substring(1, 3).Trim(), sInd1, sInd2, sData);
			Modified = true;
		}

		public bool EditorFindNext(string sFind, RichTextBoxFinds f) { return editor.FindNext(sFind, f); }
		public bool EditorReplace(string sFind, RichTextBoxFinds f, string sReplace) { return editor.FindReplace(sFind, f, sReplace); }
		public int EditorReplaceAll(string sFind, string sReplace, RichTextBoxFinds f) { return editor.FindReplaceAll(sFind, sReplace, f); }
		public int EditorReplaceCount { get; set; }
		public void EditorControlActiveField(string sHeading) { editor.ControlActiveField(sHeading); }
		public bool UncontrolActiveField() { return editor.UncontrolActiveField(); }
		public void UncontrolAllFields() { editor.UncontrolAllFields(); }
		public bool IsActiveFieldControled() { return editor != null && editor.IsActiveControlled(); }
		public bool IsActiveFieldControllable(string[] tags) { return editor != null && editor.ActiveIsControllableField(tags); }
		public bool IsActiveRecordControllable(string[] tags) { return editor != null && editor.ContainsControllableField(tags); }
		public bool HasControlledField() { return editor != null && editor.HasControlledField(); }
		public bool InsertFromCitedRecordTag() { return editor != null && editor.InsertFromCitedRecordTag; }
		public MarcTextBoxBase GetEditorActiveControl() { return editor.GetActiveEditControl(); }

		/// <summary>The active field's tag ("245"), or the fixed field's label ("Lang") while the fixed-field pane is active.</summary>
		public string GetEditorActiveField()
		{
			return editor.ActiveFieldTag;
		}

		/// <summary>The active line: flag, tag, indicators and data ("024510Title").</summary>
		public string GetEditorActiveFieldData()
		{
			return editor.GetFieldText(editor.GetActiveRow());
		}

		/// <summary>Replaces the active line with s, laid out as GetEditorActiveFieldData gives it.</summary>
		public void SetEditorActiveFieldData(string s)
		{
			if (s == null || s.Length < 6)
			{
				return;
			}
			editor.SetFieldText(editor.GetActiveRow(), s.Substring(1, 3).Trim(), s.Substring(4, 1).Trim(), s.Substring(5, 1).Trim(), s.Substring(6));
			Modified = true;
		}

		public int GetEditorActiveIndex() { return editor.GetActiveRow(); }
		public string GetEditorFieldText(int nIdx) { return editor.GetFieldText(nIdx); }
		public string GetEditorSelectedText() { return editor.GetSelectedText(); }
		public string GetEditorFixedFieldHelpLink() { return editor.GetFixedFieldHelpLink(); }
		public string GetEditorVariableFieldHelpLink() { return editor.VariableFieldHelpLink; }
		public void SetEditorCaretPoistion(int n) { editor.SetActiveControlCaretPoistion(n); }
		/// <summary>After a host action that leaves the record as the host has it (release, replace, holdings, export): no row marks, not edited.</summary>
		public void SetEditorModifiedIndicatorsOff()
		{
			Modified = false;	// first: clearing the editor's flag shows the window's state again
			if (editor != null)
			{
				editor.SetModifiedIndicatorsOff();
				editor.FixedFieldsModified = false;
				editor.Modified = false;
			}
		}
		public void SetEditorNextRecordArea() { editor.ActivateNextPane(); }
		public void SetEditorPreviousRecordArea() { editor.ActivatePrevPane(); }
		public void SetEditorExePath(string s) { if (editor != null) editor.ExePath = s; }
		public void SetEditorAppDataPath(string s) { if (editor != null) editor.AppDataPath = s; }
		public void SetInstitionCodeHashTable(Hashtable ht) { if (editor != null) editor.InstitionCodeHashTable = ht; }

		public bool ValidateVernacularText(string sInvalidColor) { return editor.ValidateVernacularText(sInvalidColor); }
		public void ClearValidateText() { editor.ClearValidateText(); }
		public void ConvertToMARC8CJK(System.Drawing.Color c) { editor.ConvertCJKCharactersToMarc8(c); }
		public void TransliterateArabicFields() { editor.TransliterateArabicFields(true); }
		public void TransliteratePersianFields() { editor.TransliteratePersianFields(true); }

		public void SpellCheck(StringCollection fields, bool ignoreCaps, bool ignoreAllCaps, bool ignoreNumbers, bool bIgnoreDomainNames, bool bSpell505Ignore, string sLang, string sDictPath)
		{
			editor.SpellCheck(fields, ignoreCaps, ignoreAllCaps, ignoreNumbers, bIgnoreDomainNames, bSpell505Ignore, sLang, sDictPath);
		}

		#endregion
	}
}
