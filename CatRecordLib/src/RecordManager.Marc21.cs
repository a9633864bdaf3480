using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using DataLib;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// MARC 21 transmission records (ISO 2709): import into records, export from records.
	/// Export writes UTF-8 (Leader/09 "a"); import reads UTF-8 or MARC-8 (all its sets, by
	/// UtilityLib's Translate) by Leader/09.
	/// </summary>
	public partial class RecordManager
	{
		internal const byte FIELD_TERMINATOR = 0x1E;
		internal const byte RECORD_TERMINATOR = 0x1D;
		internal const byte SUBFIELD_DELIMITER = 0x1F;
		private Translate m_Marc8 = null;

		/// <summary>A record (bibliographic or authority, by Leader/06) from one MARC 21 record, for the online import.</summary>
		public CatRecord CreateImportRecord(byte[] iso2709, string sMyStatus)
		{
			CatRecord rec = ParseMarc21(iso2709, false);
			if (rec != null)
			{
				rec.MyStatus = (sMyStatus == null ? "" : sMyStatus);
			}
			return rec;
		}

		/// <summary>Same, as a record of the local save file.</summary>
		public CatRecord CreateLocalImportRecord(byte[] iso2709, string sMyStatus)
		{
			CatRecord rec = ParseMarc21(iso2709, true);
			if (rec != null)
			{
				rec.MyStatus = (sMyStatus == null ? "" : sMyStatus);
			}
			return rec;
		}

		internal CatRecord ParseMarc21(byte[] data, bool bLocal)
		{
			if (data == null || data.Length < 25)
			{
				return null;
			}
			string sLeader = Encoding.ASCII.GetString(data, 0, 24);
			int nBase;
			if (!int.TryParse(sLeader.Substring(12, 5), NumberStyles.Integer, CultureInfo.InvariantCulture, out nBase) || nBase > data.Length)
			{
				return null;
			}
			bool bUtf8 = (sLeader[9] == 'a');
			bool bAuth = (sLeader[6] == 'z');
			CatRecord rec;
			if (bAuth)
			{
				rec = (bLocal ? (CatRecord)new AuthSFLocalRecord() : new AuthRecord());
			}
			else
			{
				rec = (bLocal ? (CatRecord)new BibSFLocalRecord() : new BibRecord());
			}
			rec.m_App = m_App;
			rec.m_RecordManager = this;
			rec.DatabaseID = (bLocal ? (bAuth ? Db.Type.localAuth : Db.Type.localBib) : Db.Type.undefined);
			// Length, base address and encoding are those of the MARC transmission, not of the record.
			sLeader = "     " + sLeader.Substring(5, 4) + " 22     " + sLeader.Substring(17, 3) + "4500";
			rec.m_Fields.Add(rec.CreateControlField("000", sLeader));
			for (int nDir = 24; nDir + 12 <= nBase - 1 && data[nDir] != FIELD_TERMINATOR; nDir += 12)
			{
				string sEntry = Encoding.ASCII.GetString(data, nDir, 12);
				string sTag = sEntry.Substring(0, 3);
				int nLen = int.Parse(sEntry.Substring(3, 4), CultureInfo.InvariantCulture);
				int nStart = nBase + int.Parse(sEntry.Substring(7, 5), CultureInfo.InvariantCulture);
				if (nStart + nLen > data.Length)
				{
					break;
				}
				// Without the field terminator.
				int nDataLen = (nLen > 0 && data[nStart + nLen - 1] == FIELD_TERMINATOR ? nLen - 1 : nLen);
				if (sTag.StartsWith("00"))
				{
					rec.m_Fields.Add(rec.CreateControlField(sTag, Decode(data, nStart, nDataLen, bUtf8)));
					continue;
				}
				VarField vf = new VarField(sTag, "", nDataLen > 0 ? (char)data[nStart] : ' ', nDataLen > 1 ? (char)data[nStart + 1] : ' ', false);
				int nPos = nStart + 2;
				int nEnd = nStart + nDataLen;
				while (nPos < nEnd)
				{
					if (data[nPos] != SUBFIELD_DELIMITER)
					{
						nPos++;
						continue;
					}
					int nNext = nPos + 1;
					while (nNext < nEnd && data[nNext] != SUBFIELD_DELIMITER)
					{
						nNext++;
					}
					if (nNext > nPos + 1)
					{
						vf.AddSubfield(new Subfield((char)data[nPos + 1], Decode(data, nPos + 2, nNext - nPos - 2, bUtf8)));
					}
					nPos = nNext;
				}
				rec.m_Fields.Add(vf);
			}
			rec.SourceStatus = Utility.SourceStatus.eImported;
			rec.NewImport = true;
			rec.InstSymbol = InstSymbol;
			rec.m_sHoldingLibrary = HoldingLibrary;
			rec.m_eMediaType = rec.GetRecordType();
			rec.CreateXMLNodes();
			if (rec is MarcRecord)
			{
				((MarcRecord)rec).ComputeLocalFileColumns();
			}
			return rec;
		}

		private string Decode(byte[] data, int nStart, int nLen, bool bUtf8)
		{
			if (nLen <= 0)
			{
				return "";
			}
			if (bUtf8)
			{
				return Encoding.UTF8.GetString(data, nStart, nLen).Normalize(NormalizationForm.FormC);
			}
			// MARC-8, all its sets: the first commit's converter; a combining mark, which MARC-8 puts before its letter, goes after it
			StringBuilder sb = new StringBuilder(), marks = new StringBuilder();
			foreach (char c in (m_Marc8 ?? (m_Marc8 = new Translate(m_sAppExePath))).MarcToUnicode(Encoding.GetEncoding(28591).GetString(data, nStart, nLen)))
			{
				if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
				{
					marks.Append(c);
					continue;
				}
				sb.Append(c).Append(marks);
				marks.Length = 0;
			}
			return sb.Append(marks).ToString().Normalize(NormalizationForm.FormC);
		}

		/// <summary>
		/// The record as a MARC 21 record in UTF-8, leaving out the excluded tags of the options
		/// and, by the export options, the 880 fields (Latin only) or the Latin fields that have
		/// an 880 (other script only: the 880 takes their place).
		/// </summary>
		public byte[] GetExportData(CatRecord rec)
		{
			if (rec == null)
			{
				return null;
			}
			rec.GetDataFromEditor();
			string sExcluded = (rec.IsAuthRecord() ? m_sAuthExcludedExportFields : m_sBibExcludedExportFields);
			ArrayList fields = new ArrayList();
			Hashtable replacedBy880 = new Hashtable();
			if (m_bExportOtherScriptOnly && !m_bExportLatinOnly)
			{
				foreach (Field f in rec.m_Fields)
				{
					VarField vf = f as VarField;
					Subfield sf6 = (vf != null && vf.m_sTag == "880" ? vf.GetSubfield('6') : null);
					if (sf6 != null && sf6.Data.Length >= 6)
					{
						replacedBy880[sf6.Data.Substring(0, 3) + "-" + sf6.Data.Substring(4, 2)] = vf;
					}
				}
			}
			foreach (Field f in rec.m_Fields)
			{
				if (f.m_sTag == "000" || (sExcluded != null && TagInList(sExcluded, f.m_sTag)))
				{
					continue;
				}
				VarField vf = f as VarField;
				if (vf != null && vf.m_sTag == "880" && (m_bExportLatinOnly || replacedBy880.Count > 0))
				{
					continue;
				}
				Subfield sf6 = (vf != null ? vf.GetSubfield('6') : null);
				if (sf6 != null && sf6.Data.Length >= 6 && replacedBy880.ContainsKey(vf.m_sTag + "-" + sf6.Data.Substring(4, 2)))
				{
					VarField v880 = (VarField)replacedBy880[vf.m_sTag + "-" + sf6.Data.Substring(4, 2)];
					VarField swap = new VarField(vf.m_sTag, "", v880.m_cInd1, v880.m_cInd2, false);
					foreach (Subfield s in v880.m_Subfields)
					{
						if (s.Code != '6')
						{
							swap.AddSubfield(new Subfield(s.Code, s.Data));
						}
					}
					fields.Add(swap);
					continue;
				}
				fields.Add(f);
			}
			Field ldr = rec.FindField("000");
			rec.ExportStatus = Utility.ActionsStatus.eComplete;
			return WriteMarc21(ldr == null ? rec.CreateDefaultLeader() : ldr.GetData(), fields);
		}

		internal static byte[] WriteMarc21(string sLeader, ArrayList fields)
		{
			MemoryStream body = new MemoryStream();
			StringBuilder dir = new StringBuilder();
			foreach (Field f in fields)
			{
				byte[] abField;
				if (f is Field007)
				{
					abField = Encoding.UTF8.GetBytes(((Field007)f).GetPositional());
				}
				else if (f is VarField)
				{
					VarField vf = (VarField)f;
					MemoryStream ms = new MemoryStream();
					ms.WriteByte((byte)vf.m_cInd1);
					ms.WriteByte((byte)vf.m_cInd2);
					foreach (Subfield sf in vf.m_Subfields)
					{
						ms.WriteByte(SUBFIELD_DELIMITER);
						byte[] ab = Encoding.UTF8.GetBytes(sf.Code + sf.Data.Normalize(NormalizationForm.FormD));
						ms.Write(ab, 0, ab.Length);
					}
					abField = ms.ToArray();
				}
				else
				{
					abField = Encoding.UTF8.GetBytes(f.GetData());
				}
				dir.Append(f.m_sTag.PadLeft(3, '0').Substring(0, 3));
				dir.Append((abField.Length + 1).ToString("0000", CultureInfo.InvariantCulture));
				dir.Append(body.Length.ToString("00000", CultureInfo.InvariantCulture));
				body.Write(abField, 0, abField.Length);
				body.WriteByte(FIELD_TERMINATOR);
			}
			body.WriteByte(RECORD_TERMINATOR);
			int nBase = 24 + dir.Length + 1;
			int nTotal = nBase + (int)body.Length;
			StringBuilder ldr = new StringBuilder(sLeader.PadRight(24).Substring(0, 24));
			ldr.Remove(0, 5).Insert(0, nTotal.ToString("00000", CultureInfo.InvariantCulture));
			ldr[9] = 'a';
			ldr[10] = '2';
			ldr[11] = '2';
			ldr.Remove(12, 5).Insert(12, nBase.ToString("00000", CultureInfo.InvariantCulture));
			ldr.Remove(20, 4).Insert(20, "4500");
			MemoryStream result = new MemoryStream();
			byte[] abHead = Encoding.ASCII.GetBytes(ldr.ToString() + dir.ToString());
			result.Write(abHead, 0, abHead.Length);
			result.WriteByte(FIELD_TERMINATOR);
			body.WriteTo(result);
			return result.ToArray();
		}
	}
}
