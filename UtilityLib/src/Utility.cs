using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace UtilityLib
{
	/// <summary>
	/// Shared enumerations, constants and helpers used by every part of the client.
	/// Enum member names are what the local save files store (ToString) and what the search
	/// dialogs switch on (Enum.GetNames), so they must not be renamed.
	/// </summary>
	public partial class Utility
	{
		#region Enumerations

		/// <summary>
		/// Status of one final action on a record. Stored by name in the local save files
		/// ('e' + Complete/Failed/Ready/Blank are searched for).
		/// </summary>
		public enum ActionsStatus
		{
			eBlank = 0,
			// an action queued for Process Batch is Ready: the local file stores it, and the batch searches for it, as 'eReady'
			// (declared before eReady, so that the value's name is eReady)
			eBatchReady = 1,
			eReady = 1,
			eComplete,
			eFailed
		}

		/// <summary>
		/// The final actions. Stored by name in the batch transaction table ('Export', 'Label').
		/// There are 10 actions before Count; the bib save file holds the first 8 of them.
		/// </summary>
		public enum FinalActions
		{
			Validate = 0,
			UpdateHoldings,
			Produce,
			Label,
			Export,
			Replace,
			DeleteHoldings,
			Submit,
			AddToAF,
			AddToZENDATRA,
			Count,
			NotSet,
			Upload
		}

		/// <summary>
		/// Record formats. -1 is "none"; Books..VisualMaterials are contiguous; DDCClassification is 9
		/// (FinalActions.LinkedAuthorityAndMerge.cs). The search dialogs' format tables are two rows
		/// short of the names and indexed by name position, so the last two in Enum.GetNames order
		/// (SubjectAuthority, then Unknown: -1 sorts last, unsigned) must be names both dialogs skip.
		/// </summary>
		public enum RecordMediaType
		{
			Unknown = -1,
			Books = 0,
			ComputerFiles,
			Maps,
			MixedMaterials,
			Scores,
			Serials,
			SoundRecordings,
			VisualMaterials,
			NameAuthority,
			DDCClassification = 9,
			SubjectAuthority
		}

		/// <summary>
		/// Workflow status of a saved record, stored by name in [Workflow Status].
		/// </summary>
		public enum WorkflowStatus
		{
			eBlankCell = 0,
			eNew,
			eInProcess,
			eInReview,
			eCompleted,
			eComplete,
			eImported,
			eNeedsDARecord,
			eDARecordComplete
		}

		/// <summary>
		/// Source of a saved record, stored by name. Position 0 is the blank row of the search lists.
		/// </summary>
		public enum SourceStatus
		{
			eBlankCell = 0,
			eDerived,
			eExtracted,
			eImported,
			eVELTARIX,
			eWorkform
		}

		/// <summary>
		/// Action/status pairs offered as local-file search terms (split by suffix in
		/// GetActionStatusQuery). Validate has no Ready state.
		/// </summary>
		public enum actionStatusEnum
		{
			ValidateCompleted,
			ValidateFailed,
			ValidateNotSet,
			UpdateHoldingsReady,
			UpdateHoldingsCompleted,
			UpdateHoldingsFailed,
			UpdateHoldingsNotSet,
			ProduceReady,
			ProduceCompleted,
			ProduceFailed,
			ProduceNotSet,
			LabelReady,
			LabelCompleted,
			LabelFailed,
			LabelNotSet,
			ExportReady,
			ExportCompleted,
			ExportFailed,
			ExportNotSet,
			ReplaceReady,
			ReplaceCompleted,
			ReplaceFailed,
			ReplaceNotSet,
			DeleteHoldingsReady,
			DeleteHoldingsCompleted,
			DeleteHoldingsFailed,
			DeleteHoldingsNotSet,
			SubmitReady,
			SubmitCompleted,
			SubmitFailed,
			SubmitNotSet,
			AddToAFReady,
			AddToAFCompleted,
			AddToAFFailed,
			AddToAFNotSet,
			// The ZENDATRA local file's "addtohpb" search term (BibZENDATRALocalFile.GetActionStatusQuery).
			AddToHPBReady
		}

		/// <summary>
		/// MARC-8 character sets. Roman is the default (0).
		/// </summary>
		public enum MARCLanguageTypes
		{
			Roman = 0,
			CJK,
			HebrewBasic,
			ArabicBasic,
			ArabicExt,
			CyrillicBasic,
			CyrillicExt,
			GreekBasic
		}

		/// <summary>
		/// Which constant-data fields to apply. Kept as an integer in local files and macros.
		/// </summary>
		public enum ApplyConstantDataFields
		{
			All = 0,
			Active = 1,
			Dormant = 2
		}

		public enum LabelPrintFormat
		{
			SL4 = 0,
			SL6,
			SLB,
			SP1
		}

		public enum LabelPrintForm
		{
			Continuous = 0,
			Sheet
		}

		public enum LabelPrintOffsetUnits
		{
			Inches = 0,
			Centimeters
		}

		public enum PinRecordCategory
		{
			LocalMarcBibRecord,
			LocalMarcBibRecordCAT,
			LocalMarcBibBlankRecord,
			LocalMarcBibHoldingsRecord,
			LocalMarcBibBlankHoldingsRecord,
			LocalMarcBibBothHoldingsRecord,
			LocalMarcAuthRecord,
			LocalMarcAuthBlankRecord,
			RTFLocalMarcBibRecord,
			RTFLocalMarcBibBlankRecord,
			RTFLocalMarcBibHoldingsRecord,
			RTFLocalMarcBibBlankHoldingsRecord,
			RTFLocalMarcAuthRecord,
			LoadTable,
			AuthLoadTable,
			RTFLoadTable,
			RTFAuthLoadTable,
			CommandLine,
			CommandLineNonKeystrokeCoded,
			UTemplateGroup,
			UAuthGroup,
			AuthCS,
			GMD,
			LiteRecord
		}

		public enum TranslationErrorCondition
		{
			NoError = 0,
			BadUnicode,
			BadMarcCode
		}

		public enum RecordClassType
		{
			eBibClass = 0,
			eDDFrameClass
		}

		public enum AuthorityWorkformTypes
		{
			PersonalName = 0,
			CorporateName,
			ConferenceName,
			Family,
			Geographics,
			NameTitle,
			Series,
			UniformTitle
		}

		public enum ReviewStatus
		{
			eSubmitted = 1
		}

		/// <summary>
		/// Cataloguing source libraries; eUnknown sorts last in Enum.GetNames.
		/// </summary>
		public enum LibrarySource
		{
			eUnknown = -1,
			eDLC = 0,
			ePCC,
			eNLM,
			eGPO,
			eAGL,
			eUKM,
			eNLC,
			eSCI
		}

		/// <summary>
		/// Macro engine recording state as IOmlCom.Recording reports it.
		/// </summary>
		public enum MacroKeyMapState
		{
			RECORDING = 1
		}

		#endregion

		#region Nested classes

		/// <summary>
		/// Label stamp lines for one holding library.
		/// </summary>
		public class StampInfo
		{
			public string sHoldLibCode = "";
			public string sLine1 = "";
			public string sLine2 = "";
			public string sLine3 = "";
			public bool bUseAsDefault = false;
			public bool bPlaceAboveCallNum = false;
		}

		#endregion

		#region Constants and properties

		public const int TRUE = 1;
		public const string m_sCRLF = "\r\n";
		public const string CharacterWidthSample = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

		private static string m_sApplicationPathName = "";

		/// <summary>
		/// The program folder: data tables (conversion tables) are read from here.
		/// </summary>
		public static string ApplicationPathName
		{
			get { return m_sApplicationPathName; }
			set { m_sApplicationPathName = value; }
		}

		#endregion

		#region Messages

		/// <summary>
		/// The exception's message. A web service call that got a failed HTTP status throws a WebException whose
		/// message Mono's System.Web.Services leaves unformatted ("The request failed with HTTP status {0}: {1}."):
		/// it gets the response's status code and description, as the framework's own text has them.
		/// </summary>
		public static string GetExceptionMessage(Exception e)
		{
			System.Net.WebException we = e as System.Net.WebException;
			System.Net.HttpWebResponse resp = (we != null ? we.Response as System.Net.HttpWebResponse : null);
			if (resp != null && e.Message.Contains("{0}"))
			{
				return String.Format(e.Message, (int)resp.StatusCode, resp.StatusDescription);
			}
			return e.Message;
		}

		public static void DisplayExceptionMsg(Exception ex, IWin32Window owner)
		{
			DisplayExceptionMsg(ex, owner, Resources.LoadString(Resources.Type.eMessage, "msgAppName"), null);
		}

		public static void DisplayExceptionMsg(Exception ex, IWin32Window owner, string sTitle)
		{
			DisplayExceptionMsg(ex, owner, sTitle, null);
		}

		/// <summary>
		/// Shows the message (or the exception's message when none is given) in an error box.
		/// </summary>
		public static void DisplayExceptionMsg(Exception ex, IWin32Window owner, string sTitle, string sMsg)
		{
			string sText = sMsg;
			if (sText == null || sText.Length == 0)
			{
				sText = (ex != null) ? ex.Message : "";
			}
			else if (ex != null && ex.Message != null && sText != ex.Message)
			{
				sText = sText + m_sCRLF + m_sCRLF + ex.Message;
			}
			if (owner != null)
			{
				MessageBox.Show(owner, sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Timing log

		private static LogEventList m_LogEventList = new LogEventList();
		private static bool m_bLogEvents = false;
		private static readonly object m_LogLock = new object();

		/// <summary>
		/// The timing log: %APPDATA%/VELTARIX/Connex/TimingEvents.log.
		/// </summary>
		private static string LogFileName
		{
			get
			{
				return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX"), "Connex"), "TimingEvents.log");
			}
		}

		public static void LogEvents(bool bEnable)
		{
			m_bLogEvents = bEnable;
		}

		/// <summary>
		/// Forgets every timed event and empties the log file.
		/// </summary>
		public static void ResetLog()
		{
			lock (m_LogLock)
			{
				m_LogEventList.Clear();
				try
				{
					if (File.Exists(LogFileName))
					{
						File.Delete(LogFileName);
					}
				}
				catch (IOException)
				{
				}
			}
		}

		public static void StartLogEvent(string sName)
		{
			lock (m_LogLock)
			{
				m_LogEventList.Add(sName);
			}
		}

		public static void StopLogEvent(string sName)
		{
			StopLogEvent(sName, "");
		}

		/// <summary>
		/// Adds the time since StartLogEvent to the event and, when logging is on, writes
		/// "time, category, event, elapsed seconds, cumulative seconds" to the log.
		/// </summary>
		public static void StopLogEvent(string sName, string sCategory)
		{
			lock (m_LogLock)
			{
				float fElapsed = m_LogEventList.GetTime(sName);
				m_LogEventList.AppendTime(sName);
				if (m_bLogEvents)
				{
					float fCumulative = 0f;
					for (int i = 0; i < m_LogEventList.Count; i++)
					{
						if (m_LogEventList[i].Name == sName)
						{
							fCumulative = m_LogEventList[i].CumulativeTime;
						}
					}
					try
					{
						Directory.CreateDirectory(Path.GetDirectoryName(LogFileName));
						using (StreamWriter sw = File.AppendText(LogFileName))
						{
							sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + sCategory + "\t" + sName + "\t" +
								fElapsed.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "\t" +
								fCumulative.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture));
						}
					}
					catch (IOException)
					{
					}
				}
			}
		}

		#endregion

		#region String helpers

		/// <summary>
		/// Every character is a digit (so the empty string is numeric, as an empty option value is
		/// accepted); null is not.
		/// </summary>
		public static bool IsNumeric(string sValue)
		{
			bool bNumeric = (sValue != null);
			for (int i = 0; bNumeric && i < sValue.Length; i++)
			{
				bNumeric = Char.IsDigit(sValue[i]);
			}
			return bNumeric;
		}

		/// <summary>
		/// Menu text to command id: drops '&amp;', spaces and dots ("&amp;Save As..." gives "SaveAs").
		/// </summary>
		public static string RemoveAmpersandSpacesAndDots(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			return sText.Replace("&", "").Replace(" ", "").Replace(".", "");
		}

		public static StringCollection ParseWords(string sText)
		{
			StringCollection scWords = new StringCollection();
			if (sText != null)
			{
				foreach (string sWord in sText.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					scWords.Add(sWord);
				}
			}
			return scWords;
		}

		/// <summary>
		/// Writes one character as a numeric character reference, &amp;#xHHHH;.
		/// </summary>
		public static string EncodeNCRCharacter(char ch)
		{
			return "&#x" + ((int)ch).ToString("X4") + ";";
		}

		/// <summary>
		/// Every character outside printable ASCII becomes an NCR.
		/// </summary>
		public static string EncodeNCRs(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder();
			foreach (char ch in sText)
			{
				if (ch < 0x20 || ch > 0x7E)
				{
					sb.Append(EncodeNCRCharacter(ch));
				}
				else
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Replaces &amp;#xHHHH; and &amp;#DDDD; references with their characters; anything that is
		/// not a well-formed reference stays as it is.
		/// </summary>
		public static string DecodeNCRs(string sText)
		{
			if (sText == null || sText.IndexOf("&#") < 0)
			{
				return sText;
			}
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < sText.Length)
			{
				int nEnd = -1;
				if (sText[i] == '&' && i + 2 < sText.Length && sText[i + 1] == '#')
				{
					nEnd = sText.IndexOf(';', i + 2);
				}
				if (nEnd > 0 && nEnd - i <= 10)
				{
					string sNum = sText.Substring(i + 2, nEnd - i - 2);
					int nCode = 0;
					bool bOk;
					if (sNum.Length > 1 && (sNum[0] == 'x' || sNum[0] == 'X'))
					{
						bOk = Int32.TryParse(sNum.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out nCode);
					}
					else
					{
						bOk = IsNumeric(sNum) && Int32.TryParse(sNum, out nCode);
					}
					if (bOk && nCode >= 0 && nCode <= 0x10FFFF)
					{
						sb.Append(Char.ConvertFromUtf32(nCode));
						i = nEnd + 1;
						continue;
					}
				}
				sb.Append(sText[i]);
				i++;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Web heading text: HTML entities (&amp;amp; &amp;lt; &amp;#233; ...) become characters.
		/// </summary>
		public static string ConvertWebEntityStrings(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			return System.Web.HttpUtility.HtmlDecode(sText);
		}

		/// <summary>
		/// URL text in a field: a URL runs from its scheme to the next subfield delimiter, and the
		/// spaces inside it (not the trailing ones) are written %20, as a URL may not hold them.
		/// </summary>
		public static string CheckURLStrings(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(sText.Length);
			string sLower = sText.ToLower();
			int i = 0;
			while (i < sText.Length)
			{
				int nStart = -1;
				foreach (string sScheme in new string[] { "http://", "https://", "ftp://" })
				{
					int n = sLower.IndexOf(sScheme, i);
					if (n >= 0 && (nStart < 0 || n < nStart))
					{
						nStart = n;
					}
				}
				if (nStart < 0)
				{
					sb.Append(sText, i, sText.Length - i);
					break;
				}
				sb.Append(sText, i, nStart - i);
				int nEnd = sText.IndexOfAny(new char[] { '\u001F', '\u01C2', '\u2021' }, nStart);
				if (nEnd < 0)
				{
					nEnd = sText.Length;
				}
				string sURL = sText.Substring(nStart, nEnd - nStart);
				string sTrimmed = sURL.TrimEnd(' ');
				sb.Append(sTrimmed.Replace(" ", "%20"));
				sb.Append(sURL, sTrimmed.Length, sURL.Length - sTrimmed.Length);
				i = nEnd;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Text held as UTF-8 bytes in a string (one byte per char) decoded to Unicode.
		/// </summary>
		public static void UTF8ToUnicode(string sSrc, ref string sDst)
		{
			if (sSrc == null)
			{
				sDst = null;
				return;
			}
			byte[] bytes = new byte[sSrc.Length];
			for (int i = 0; i < sSrc.Length; i++)
			{
				if (sSrc[i] > 0xFF)
				{
					// already Unicode text
					sDst = sSrc;
					return;
				}
				bytes[i] = (byte)sSrc[i];
			}
			try
			{
				sDst = new UTF8Encoding(false, true).GetString(bytes);
			}
			catch (DecoderFallbackException)
			{
				// not UTF-8 bytes: Unicode text whose characters are all below U+0100 ("Héron")
				sDst = sSrc;
			}
		}

		#endregion

		#region Scripts and direction

		/// <summary>
		/// The vernacular scripts (MARC-8 code, range, right to left).
		/// </summary>
		private static Script[] m_Scripts = new Script[]
		{
			new Script("(2", 0x0590, 0x05FF, true),
			new Script("(3", 0x0600, 0x06FF, true),
			new Script("(4", 0x0750, 0x077F, true),
			new Script("(4", 0xFB50, 0xFDFF, true),
			new Script("(4", 0xFE70, 0xFEFF, true),
			new Script("(N", 0x0400, 0x04FF, false),
			new Script("(S", 0x0370, 0x03FF, false),
			new Script("$1", 0x1100, 0x11FF, false),
			new Script("$1", 0x2E80, 0x9FFF, false),
			new Script("$1", 0xAC00, 0xD7AF, false),
			new Script("$1", 0xF900, 0xFAFF, false),
			new Script("$1", 0xFF00, 0xFFEF, false),
			new Script("Syrc", 0x0700, 0x074F, true),
			new Script("Thaa", 0x0780, 0x07BF, true),
			new Script("Nkoo", 0x07C0, 0x07FF, true)
		};

		/// <summary>
		/// Bidi marks: LRM, RLM and the embedding/override controls.
		/// </summary>
		public static bool IsRTLFormatCode(char ch)
		{
			return (ch == '\u200E' || ch == '\u200F' || (ch >= '\u202A' && ch <= '\u202E'));
		}

		public static string RemoveDirectionCodes(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(sText.Length);
			foreach (char ch in sText)
			{
				if (!IsRTLFormatCode(ch))
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Right-to-left field text: an RLE mark before, a PDF mark after.
		/// </summary>
		public static string SetRTLFieldText(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			return "\u202B" + RemoveDirectionCodes(sText) + "\u202C";
		}

		/// <summary>
		/// Arabic presentation forms (U+FB50–U+FDFF, U+FE70–U+FEFF) folded to their base letters.
		/// </summary>
		public static string ConvertArabicCompatibilityChars(string sText)
		{
			if (sText == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(sText.Length);
			foreach (char ch in sText)
			{
				if ((ch >= '\uFB50' && ch <= '\uFDFF') || (ch >= '\uFE70' && ch <= '\uFEFF'))
				{
					sb.Append(ch.ToString().Normalize(NormalizationForm.FormKC));
				}
				else
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Drops the characters of every non-Latin script (macro parameters carry Latin text only).
		/// </summary>
		public static void StripVernacularScriptsFromUnicode(ref string sText)
		{
			if (sText == null)
			{
				return;
			}
			StringBuilder sb = new StringBuilder(sText.Length);
			foreach (char ch in sText)
			{
				bool bVernacular = false;
				foreach (Script script in m_Scripts)
				{
					if (script.CheckRange(ch) != null)
					{
						bVernacular = true;
					}
				}
				if (!bVernacular && !IsRTLFormatCode(ch))
				{
					sb.Append(ch);
				}
			}
			sText = sb.ToString();
		}

		#endregion

		#region ALA font conversion

		/// <summary>
		/// ALA font text (one ALA font code per char) to Unicode. In ALA text a non-spacing mark
		/// precedes its base letter; in Unicode it follows it. NCRs in the text are decoded.
		/// </summary>
		public static string AlaFontToUnicode(string sAla)
		{
			return AlaCodesToUnicode(sAla, true, true);
		}

		/// <summary>
		/// ALA (MARC-8 codes) text to Unicode; bDecodeNCRs turns NCRs in the text into characters.
		/// </summary>
		public static string AlaToUnicode(string sAla, bool bDecodeNCRs)
		{
			return AlaCodesToUnicode(sAla, false, bDecodeNCRs);
		}

		private static string AlaCodesToUnicode(string sAla, bool bFontCodes, bool bDecodeNCRs)
		{
			if (sAla == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(sAla.Length);
			StringBuilder sbMarks = new StringBuilder();
			foreach (char ch in sAla)
			{
				long lCode = ch;
				long lUnicode = lCode;
				bool bCombining = false;
				if (lCode > 0x7F && lCode <= 0xFF)
				{
					lUnicode = bFontCodes ? ALAChars.GetUnicodeFromALAFont(lCode) : ALAChars.GetUnicodeFromALA(lCode);
					if (lUnicode == 0)
					{
						lUnicode = lCode;
					}
					else
					{
						bCombining = ALAChars.IsUnicodeCombining(lUnicode);
					}
				}
				if (bCombining)
				{
					sbMarks.Append((char)lUnicode);
				}
				else
				{
					sb.Append((char)lUnicode);
					sb.Append(sbMarks.ToString());
					sbMarks.Length = 0;
				}
			}
			sb.Append(sbMarks.ToString());
			string sUnicode = sb.ToString();
			if (bDecodeNCRs)
			{
				sUnicode = DecodeNCRs(sUnicode);
			}
			return sUnicode;
		}

		public static string UnicodeToALAFont(string sUnicode)
		{
			return UnicodeToALAFont(sUnicode, true);
		}

		/// <summary>
		/// Unicode to ALA font codes, non-spacing marks moved before their base letter. A character
		/// with no ALA font code is kept as an NCR when bPreserveNCRs is set, else dropped.
		/// </summary>
		public static string UnicodeToALAFont(string sUnicode, bool bPreserveNCRs)
		{
			if (sUnicode == null)
			{
				return null;
			}
			string sSrc = sUnicode.Normalize(NormalizationForm.FormD);
			StringBuilder sb = new StringBuilder(sSrc.Length);
			int nBase = -1;
			foreach (char ch in sSrc)
			{
				string sOut;
				bool bCombining = false;
				if (ch < 0x80)
				{
					sOut = ch.ToString();
				}
				else
				{
					ulong lAla = ALAChars.GetALAFontFromUnicode(ch);
					if (lAla != 0)
					{
						sOut = ((char)lAla).ToString();
						bCombining = ALAChars.IsUnicodeCombining(ch);
					}
					else
					{
						sOut = bPreserveNCRs ? EncodeNCRCharacter(ch) : "";
					}
				}
				if (bCombining && nBase >= 0)
				{
					sb.Insert(nBase, sOut);
					nBase += sOut.Length;
				}
				else
				{
					nBase = sb.Length;
					sb.Append(sOut);
				}
			}
			return sb.ToString();
		}

		#endregion

		#region Files, URLs and applications

		public static bool IsURL(string sText)
		{
			bool bURL = false;
			if (sText != null)
			{
				string s = sText.Trim().ToLower();
				bURL = s.StartsWith("http://") || s.StartsWith("https://") || s.StartsWith("ftp://") || s.StartsWith("www.");
			}
			return bURL;
		}

		private static bool HasExtension(string sFile, params string[] exts)
		{
			bool bHas = false;
			if (sFile != null)
			{
				string s = sFile.Trim().ToLower();
				int nQuery = s.IndexOfAny(new char[] { '?', '#' });
				if (nQuery >= 0)
				{
					s = s.Substring(0, nQuery);
				}
				foreach (string ext in exts)
				{
					if (s.EndsWith(ext))
					{
						bHas = true;
					}
				}
			}
			return bHas;
		}

		public static bool IsHtmlFile(string sFile)
		{
			return HasExtension(sFile, ".htm", ".html", ".shtml", ".xhtml", ".asp", ".aspx");
		}

		public static bool IsPDFFile(string sFile)
		{
			return HasExtension(sFile, ".pdf");
		}

		public static bool IsMP3File(string sFile)
		{
			return HasExtension(sFile, ".mp3");
		}

		/// <summary>
		/// A URL from the web links file (LaunchAssociatedApplication.WebLinksPath); null when absent.
		/// </summary>
		public static string GetWebLinksURL(string sSection, string sKey)
		{
			string sURL = null;
			string sPath = LaunchAssociatedApplication.WebLinksPath;
			if (sPath != null && File.Exists(sPath))
			{
				using (ProfileSettings settings = new ProfileSettings(sPath))
				{
					sURL = settings.GetSetting(sSection, sKey);
				}
			}
			return sURL;
		}

		/// <summary>
		/// The file registered for a COM ProgID as regasm /codebase registers a managed server (VELTARIX.Connexion.ComServiceCustomInstall's installer
		/// custom action): HKCR\ProgID\CLSID → CLSID\{..}\InprocServer32, value CodeBase (a file: URI; the key's
		/// default value is mscoree.dll); null when it is not registered.
		/// </summary>
		public static string GetCOMAppPath(string sProgId)
		{
			string sPath = null;
			try
			{
				using (Microsoft.Win32.RegistryKey progKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(sProgId + "\\CLSID"))
				{
					string sClsid = (progKey != null) ? progKey.GetValue("") as string : null;
					if (sClsid != null)
					{
						using (Microsoft.Win32.RegistryKey srvKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("CLSID\\" + sClsid + "\\InprocServer32"))
						{
							string sCodeBase = (srvKey != null) ? srvKey.GetValue("CodeBase") as string : null;
							if (sCodeBase != null)
							{
								sPath = new Uri(sCodeBase).LocalPath;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				sPath = null;
			}
			return sPath;
		}

		/// <summary>
		/// The program that opens a file of this kind. On Windows the shell's association; elsewhere
		/// the desktop opener (xdg-open).
		/// </summary>
		public static bool FindAssociatedApplication(string sFile, out string sExePath)
		{
			sExePath = "";
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				StringBuilder sb = new StringBuilder(1024);
				if (FindExecutable(sFile, null, sb).ToInt64() > 32)
				{
					sExePath = sb.ToString();
				}
			}
			else
			{
				foreach (string sDir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
				{
					if (sExePath.Length == 0 && sDir.Length > 0 && File.Exists(Path.Combine(sDir, "xdg-open")))
					{
						sExePath = Path.Combine(sDir, "xdg-open");
					}
				}
			}
			return sExePath.Length > 0;
		}

		[System.Runtime.InteropServices.DllImport("shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern IntPtr FindExecutable(string lpFile, string lpDirectory, StringBuilder lpResult);

		#endregion

		#region Keyboard

		/// <summary>
		/// Keys the host window handles itself (close, next window, help, system menu).
		/// </summary>
		public static bool IsSystemKey(string sKey)
		{
			switch (sKey)
			{
				case "Alt+F4":
				case "Ctrl+F4":
				case "Ctrl+F6":
				case "Ctrl+Shift+F6":
				case "F1":
				case "Shift+F1":
				case "Alt":
				case "Menu":
				case "Apps":
				case "LWin":
				case "RWin":
					return true;
				default:
					return false;
			}
		}

		private const string m_sRLINKeyboardLayout = "00000409";

		/// <summary>
		/// An RLIN keyboard sends its characters as Ctrl+Alt (AltGr) combinations.
		/// </summary>
		public static bool IsRLINKey(string sKey, bool bAlt, bool bCtrl, bool bShift)
		{
			return (sKey != null && bAlt && bCtrl);
		}

		public static bool UsingRLINKeyboard()
		{
			return false;
		}

		/// <summary>
		/// The active input layout id (KLID, 8 hex digits). Without the Windows API, the
		/// layout last activated (US English by default).
		/// </summary>
		public static string GetKeyboardLayoutName()
		{
			return m_sKeyboardLayout;
		}

		private static string m_sKeyboardLayout = "00000409";

		public static void ActivateKeyboardLayout(string sKLID)
		{
			if (sKLID != null && sKLID.Length > 0)
			{
				m_sKeyboardLayout = sKLID;
			}
		}

		public static bool IsToolStripFocused(ToolStrip toolStrip)
		{
			bool bFocused = false;
			if (toolStrip != null)
			{
				foreach (ToolStripItem item in toolStrip.Items)
				{
					ToolStripControlHost host = item as ToolStripControlHost;
					if (host != null && host.Control != null && host.Control.ContainsFocus)
					{
						bFocused = true;
					}
				}
			}
			return bFocused;
		}

		#endregion

		#region Measures and units

		public static float CharacterHeight(Font font)
		{
			return (font != null) ? font.GetHeight() : 0f;
		}

		/// <summary>
		/// Vertical dialog units to pixels: one unit is an eighth of the font height.
		/// </summary>
		public static int DlgToDeviceUnitY(Font font, int nDlgUnits)
		{
			return (int)(nDlgUnits * CharacterHeight(font) / 8f);
		}

		/// <summary>
		/// Label print offsets typed by the user (inches or centimetres) to hundredths of an inch.
		/// False when either value is not a number.
		/// </summary>
		public static bool ConvertUserOffset(string sX, string sY, LabelPrintOffsetUnits eUnits, out Point pt)
		{
			pt = new Point(0, 0);
			double dX = 0;
			double dY = 0;
			System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Float;
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
			if (sX == null || sY == null)
			{
				return false;
			}
			if (sX.Trim().Length > 0 && !Double.TryParse(sX, styles, ci, out dX))
			{
				return false;
			}
			if (sY.Trim().Length > 0 && !Double.TryParse(sY, styles, ci, out dY))
			{
				return false;
			}
			if (eUnits == LabelPrintOffsetUnits.Centimeters)
			{
				dX = dX / 2.54;
				dY = dY / 2.54;
			}
			pt = new Point((int)Math.Round(dX * 100), (int)Math.Round(dY * 100));
			return true;
		}

		/// <summary>
		/// Local time to the host's time (US Eastern).
		/// </summary>
		public static void ConvertLocalTimeToVELTARIX(DateTime dtLocal, out DateTime dtHost)
		{
			dtHost = dtLocal;
			TimeZoneInfo tz = null;
			foreach (string sId in new string[] { "Eastern Standard Time", "America/New_York" })
			{
				if (tz == null)
				{
					try
					{
						tz = TimeZoneInfo.FindSystemTimeZoneById(sId);
					}
					catch (Exception)
					{
					}
				}
			}
			if (tz != null)
			{
				DateTime dtSrc = (dtLocal.Kind == DateTimeKind.Utc) ? dtLocal : DateTime.SpecifyKind(dtLocal, DateTimeKind.Local);
				dtHost = TimeZoneInfo.ConvertTime(dtSrc, tz);
			}
		}

		#endregion

		#region Display names

		private static string LoadName(string sId, string sDefault)
		{
			string s = Resources.LoadString(Resources.Type.eMessage, sId);
			return (s != null) ? s : sDefault;
		}

		/// <summary>
		/// Long authorization level name for the host's short code; the code itself when unknown.
		/// </summary>
		public static string GetLongAuthoLevel(string sShortLevel)
		{
			if (sShortLevel == null)
			{
				return null;
			}
			string s = Resources.LoadString(Resources.Type.eSystem, "AuthoLevel_" + sShortLevel.Trim());
			return (s != null) ? s : sShortLevel;
		}

		public static string GetStatusName(WorkflowStatus eStatus)
		{
			return (eStatus == WorkflowStatus.eBlankCell) ? "" : LoadName("WorkflowStatus_" + eStatus.ToString(), eStatus.ToString().Substring(1));
		}

		public static string GetStatusName(ActionsStatus eStatus)
		{
			return (eStatus == ActionsStatus.eBlank) ? "" : LoadName("ActionsStatus_" + eStatus.ToString(), eStatus.ToString().Substring(1));
		}

		public static string GetStatusName(SourceStatus eStatus)
		{
			return (eStatus == SourceStatus.eBlankCell) ? "" : LoadName("SourceStatus_" + eStatus.ToString(), eStatus.ToString().Substring(1));
		}

		public static string GetFormatName(RecordMediaType eType)
		{
			return (eType == RecordMediaType.Unknown) ? "" : LoadName("Format_" + eType.ToString(), eType.ToString());
		}

		public static string GetRecordMediaTypeAbbreviation(RecordMediaType eType)
		{
			return LoadName("FormatAbbrev_" + eType.ToString(), "");
		}

		public static string GetHeldName()
		{
			return LoadName("msgHeld", "Held");
		}

		public static string GetLockedName()
		{
			return LoadName("msgLocked", "Locked");
		}

		#endregion

		#region Unknown XML elements of host records

		private static XmlDocument m_XmlDoc = null;
		private static SchemaNodeList m_SchemaNodes = new SchemaNodeList();

		/// <summary>
		/// Keeps the record just received so elements the schema classes do not know can be found.
		/// </summary>
		public static void InitXmlDoc(byte[] record)
		{
			m_SchemaNodes = new SchemaNodeList();
			m_XmlDoc = null;
			if (record != null)
			{
				try
				{
					m_XmlDoc = new XmlDocument();
					m_XmlDoc.Load(new MemoryStream(record));
				}
				catch (XmlException)
				{
					m_XmlDoc = null;
				}
			}
		}

		/// <summary>
		/// Remembers an element the deserializer met without knowing it, with the record type that
		/// holds it.
		/// </summary>
		public static void AddSchemaNode(string sParentType, string sElement)
		{
			if (m_XmlDoc == null || sElement == null)
			{
				return;
			}
			foreach (XmlNode node in m_XmlDoc.GetElementsByTagName(sElement))
			{
				XmlNode parent = node.ParentNode;
				if (parent != null)
				{
					bool bKnown = false;
					for (int i = 0; i < m_SchemaNodes.Count; i++)
					{
						if (m_SchemaNodes[i].Node == node)
						{
							bKnown = true;
						}
					}
					if (!bKnown)
					{
						m_SchemaNodes.Add(new SchemaNode(node, parent.LocalName));
					}
				}
			}
		}

		/// <summary>
		/// Puts the remembered unknown elements back under the elements of the request about to be
		/// sent that have the name of their parent (where not there already).
		/// </summary>
		public static byte[] AddNewSchemaNodes(byte[] request)
		{
			if (request == null || m_SchemaNodes.Count == 0)
			{
				return request;
			}
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.PreserveWhitespace = true;
				doc.Load(new MemoryStream(request));
				bool bChanged = false;
				for (int i = 0; i < m_SchemaNodes.Count; i++)
				{
					SchemaNode sn = m_SchemaNodes[i];
					foreach (XmlNode parent in doc.GetElementsByTagName(sn.Node.ParentNode.Name))
					{
						if (parent[sn.Node.LocalName, sn.Node.NamespaceURI] == null)
						{
							parent.AppendChild(doc.ImportNode(sn.Node, true));
							bChanged = true;
						}
					}
				}
				if (bChanged)
				{
					MemoryStream ms = new MemoryStream();
					XmlWriterSettings xws = new XmlWriterSettings();
					xws.Encoding = new UTF8Encoding(false);
					using (XmlWriter xw = XmlWriter.Create(ms, xws))
					{
						doc.Save(xw);
					}
					request = ms.ToArray();
				}
			}
			catch (XmlException)
			{
			}
			return request;
		}

		#endregion
	}
}
