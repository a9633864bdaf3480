using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DataLib;
using MacroEventLib;
using TemplateEditor;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// Owns the open records and their editor windows (MDI children of the main window): the
	/// active record, creation from host XML, local files, workforms and MARC 21 data, derive,
	/// constant data, closing by kind, and the options and event receivers every editor gets.
	/// </summary>
	public partial class RecordManager
	{
		internal Form m_App;
		internal OptionsLib.Options m_Options;
		internal ArrayList m_Records = new ArrayList();
		// Activation order: the most recently active record last.
		internal ArrayList m_ActiveList = new ArrayList();
		// Editors that CloseRecord is closing: a save asked for by the close closes other windows, never these again.
		internal ArrayList m_ClosingEditors = new ArrayList();
		internal CultureInfo m_Culture = CultureInfo.CurrentUICulture;

		// event receivers handed to every editor
		internal MacroEventReceiver m_MacroEvent;
		internal LinkEventReceiver m_LinkEvent;
		internal ForwardKeyEvent m_ForwardKey;
		internal WindowClosingEventReceiver m_ChildClosingEvent;
		internal InsertKeyEventReceiver m_InsertKeyEvent;
		internal WindowActivationEventReceiver m_WindowActivateEvent;
		internal ContextMenuEventReceiver m_ContextMenuEvent;
		internal DigitalContentEventReceiver m_DigitalContentEvent;

		// editor appearance and behaviour
		internal KeymapsLib.Keymaps m_Keymaps;
		internal string m_sFontName;
		internal int m_nFontSize;
		internal string m_sBibWinColor, m_sBibFieldColor, m_sBibTextColor;
		internal string m_sAuthWinColor, m_sAuthFieldColor, m_sAuthTextColor;
		internal bool m_bShowAllLines;
		internal bool m_bInsertMode = true;
		internal bool m_bUseDropdowns;
		internal bool m_bRightToLeftEditing = true;
		internal int m_nFixedView = (int)CatRecord.EditorFixedFieldView.FIXED_UPPER;
		internal bool m_bMacroPaused;
		internal bool m_bMacroStarted;
		internal bool m_bLoggedOn;
		internal string m_sAppExePath;
		internal Size m_NextMDISize = Size.Empty;
		internal Point m_NextMDIPosition = Point.Empty;
		internal bool m_bNextMDIMaximized;
		internal bool m_bArabicAutoTrans, m_bPersianAutoTrans;
		internal string m_sArabicFields, m_sPersianFields;

		// record defaults
		internal string m_sDeriveRecordFields, m_sDeriveIRRecordFields, m_sDeriveZENDATRARecordFields;
		internal bool m_bDeriveIR01xField;
		internal string m_sDefaultBibMyStatus, m_sDefaultBibCDMyStatus, m_sDefaultAuthMyStatus, m_sDefaultAuthCDMyStatus;
		internal bool m_bUseDefaultBibMyStatus, m_bUseDefaultBibCDMyStatus, m_bUseDefaultAuthMyStatus, m_bUseDefaultAuthCDMyStatus;

		// export
		internal bool m_bExportAllOtherScriptIn880, m_bExportAllLatinIn880, m_bExportLatinOnly, m_bExportOtherScriptOnly;
		internal string m_sBibExcludedExportFields, m_sAuthExcludedExportFields;
		internal bool m_bIncludeScriptCodeForNonMarc = true;

		public RecordManager(Form app, OptionsLib.Options options)
		{
			m_App = app;
			m_Options = options;
		}

		#region options

		public bool DisplayMessages { get; set; } = true;
		public bool LoggedOn { set { m_bLoggedOn = value; ForEachEditor(e => e.LoggedOn = value); } }
		public string LogonAuthoLevel { set; private get; }
		public DateTime VELTARIXLogonTime { set; private get; }
		public string InstSymbol { get; set; }
		public string HoldingLibrary { get; set; }
		public string NUCSymbol { get; set; }
		public string DefClassScheme { get; set; }
		public KeymapsLib.Keymaps keymaps { set { m_Keymaps = value; ForEachEditor(e => { if (value != null) e.SetKeymap(value); }); } }
		public string MainAppName { set; private get; }
		public string AppExePath { set { m_sAppExePath = value; } }
		public string FieldHelpPath { get; set; }
		public CultureInfo Culture { set { m_Culture = (value == null ? CultureInfo.CurrentUICulture : value); } }
		public string FontName { set { m_sFontName = value; } }
		public int FontSize { set { m_nFontSize = value; } }
		public string BibWinColor { set { m_sBibWinColor = value; } }
		public string BibFieldColor { set { m_sBibFieldColor = value; } }
		public string BibTextColor { set { m_sBibTextColor = value; } }
		public string AuthWinColor { set { m_sAuthWinColor = value; } }
		public string AuthFieldColor { set { m_sAuthFieldColor = value; } }
		public string AuthTextColor { set { m_sAuthTextColor = value; } }
		public bool EditorFieldShowAllLines { set { m_bShowAllLines = value; ForEachEditor(e => e.ShowAllLines = value); } }
		public bool UseEditorDropdowns { set { m_bUseDropdowns = value; } }
		public bool RightToLeftEditing { set { m_bRightToLeftEditing = value; } }
		public bool EnableArabicAutoTransliteration { set { m_bArabicAutoTrans = value; } }
		public bool EnablePersianAutoTransliteration { set { m_bPersianAutoTrans = value; } }
		public string AutotransliterateArabicFields { set { m_sArabicFields = value; } }
		public string AutotransliteratePersianFields { set { m_sPersianFields = value; } }
		public string DeriveRecordFields { set { m_sDeriveRecordFields = value; } }
		public string DeriveIRRecordFields { set { m_sDeriveIRRecordFields = value; } }
		public string DeriveZENDATRARecordFields { set { m_sDeriveZENDATRARecordFields = value; } }
		public bool DeriveIR01xField { set { m_bDeriveIR01xField = value; } }
		public string DefaultBibMyStatus { set { m_sDefaultBibMyStatus = value; } }
		public string DefaultBibCDMyStatus { set { m_sDefaultBibCDMyStatus = value; } }
		public string DefaultAuthMyStatus { set { m_sDefaultAuthMyStatus = value; } }
		public string DefaultAuthCDMyStatus { set { m_sDefaultAuthCDMyStatus = value; } }
		public bool UseDefaultBibMyStatus { set { m_bUseDefaultBibMyStatus = value; } }
		public bool UseDefaultBibCDMyStatus { set { m_bUseDefaultBibCDMyStatus = value; } }
		public bool UseDefaultAuthMyStatus { set { m_bUseDefaultAuthMyStatus = value; } }
		public bool UseDefaultAuthCDMyStatus { set { m_bUseDefaultAuthCDMyStatus = value; } }
		public bool WorkformIncludePairedFields { get; set; }
		public bool ExportAllOtherScriptIn880 { set { m_bExportAllOtherScriptIn880 = value; } }
		public bool ExportAllLatinIn880 { set { m_bExportAllLatinIn880 = value; } }
		public bool ExportLatinOnly { set { m_bExportLatinOnly = value; } }
		public bool ExportOtherScriptOnly { set { m_bExportOtherScriptOnly = value; } }
		public string BibExcludedExportFields { set { m_sBibExcludedExportFields = value; } }
		public string AuthExcludedExportFields { set { m_sAuthExcludedExportFields = value; } }
		public bool IncludeScriptCodeForNonMarc { set { m_bIncludeScriptCodeForNonMarc = value; } }
		public bool CloseWindowsCanceled { get; set; }
		public Size NextMDISize { set { m_NextMDISize = value; } }
		public Point NextMDIPosition { set { m_NextMDIPosition = value; } }
		/// <summary>The next window opens as the last one closed; a maximized one's size and place were the main window's, not kept.</summary>
		public FormWindowState NextMDIState
		{
			set
			{
				m_bNextMDIMaximized = (value == FormWindowState.Maximized);
				if (m_bNextMDIMaximized)
				{
					m_NextMDISize = Size.Empty;
					m_NextMDIPosition = Point.Empty;
				}
			}
		}

		public bool MacroRecordingPaused
		{
			set
			{
				m_bMacroPaused = value;
				ForEachEditor(e => e.MacroRecorderPause = value);
			}
		}

		public bool MacroRecordingStarted
		{
			set
			{
				m_bMacroStarted = value;
				ForEachEditor(e => e.MacroRecording = value);
			}
		}

		public MacroEventReceiver MacroEvent { set { m_MacroEvent = value; } }
		public LinkEventReceiver LinkEvent { set { m_LinkEvent = value; } }
		public ForwardKeyEvent ForwardKey { set { m_ForwardKey = value; } }
		public WindowClosingEventReceiver ChildClosingEvent { set { m_ChildClosingEvent = value; } }
		public InsertKeyEventReceiver InsertKeyEvent { set { m_InsertKeyEvent = value; } }
		public WindowActivationEventReceiver WindowActivateEvent { set { m_WindowActivateEvent = value; } }
		public ContextMenuEventReceiver ContextMenuEvent { set { m_ContextMenuEvent = value; } }
		public DigitalContentEventReceiver DigitalContentEvent { set { m_DigitalContentEvent = value; } }

		public int RecordCount
		{
			get { return m_Records.Count; }
		}

		public BibRecord LastActiveBibRecord { get; set; }
		public AuthRecord LastActiveAuthRecord { get; set; }

		private void ForEachEditor(Action<RecordEditor> action)
		{
			foreach (CatRecord rec in new ArrayList(m_Records))
			{
				if (rec.editor != null && !rec.editor.IsDisposed)
				{
					action(rec.editor);
				}
			}
		}

		/// <summary>Gives a new editor the event receivers, keymap, fonts, colours and modes.</summary>
		internal void ConfigureEditor(CatRecord rec)
		{
			RecordEditor e = rec.editor;
			if (m_MacroEvent != null) e.AddMacroEvent(m_MacroEvent);
			if (m_LinkEvent != null) e.AddLinkEvent(m_LinkEvent);
			if (m_ForwardKey != null) e.AddForwardKeyEvent(m_ForwardKey);
			if (m_ChildClosingEvent != null) e.AddWindowClosingEvent(m_ChildClosingEvent);
			if (m_InsertKeyEvent != null) e.AddInsertKeyEvent(m_InsertKeyEvent);
			if (m_WindowActivateEvent != null) e.AddWindowActivationEvent(m_WindowActivateEvent);
			if (m_ContextMenuEvent != null) e.AddWContextMenuEvent(m_ContextMenuEvent);
			if (m_DigitalContentEvent != null) e.AddDigitalContentEvent(m_DigitalContentEvent);
			if (m_Keymaps != null) e.SetKeymap(m_Keymaps);
			if (FieldHelpPath != null) e.SetMarcHelpLinks(FieldHelpPath);
			rec.ShowAttachedSymbol();
			e.SetEditorCulture(m_Culture);
			ApplyEditorOptions(e);
			e.InsertMode = m_bInsertMode;
			e.MacroRecording = m_bMacroStarted;
			e.MacroRecorderPause = m_bMacroPaused;
			e.LoggedOn = m_bLoggedOn;
			if (m_sAppExePath != null)
			{
				e.ExePath = m_sAppExePath;
			}
			e.FormClosed += delegate(object sender, FormClosedEventArgs args)
			{
				if (rec.editor == sender)
				{
					RemoveRecordFromList(rec);
				}
				NextMDIState = e.WindowState;
			};
			e.Activated += delegate(object sender, EventArgs args)
			{
				if (rec.editor == sender)
				{
					SetActive(rec);
				}
			};
			if (m_bNextMDIMaximized)
			{
				// as it loads: maximized before, it would restore to its smallest size
				e.Load += delegate { e.WindowState = FormWindowState.Maximized; };
			}
			if (m_NextMDISize != Size.Empty)
			{
				// given as it loads: Mono scales the form up from its AutoScaleBaseSize before Load
				Size nextSize = m_NextMDISize;
				e.Load += delegate { e.Size = nextSize; };
			}
			if (m_NextMDIPosition != Point.Empty)
			{
				e.StartPosition = FormStartPosition.Manual;
				e.Location = m_NextMDIPosition;
			}
		}

		private void ApplyEditorOptions(RecordEditor e)
		{
			if (m_sFontName != null && m_sFontName.Length > 0 && m_nFontSize > 0)
			{
				e.SetFont(m_sFontName, m_nFontSize);
			}
			if (m_sBibWinColor != null && m_sBibFieldColor != null && m_sBibTextColor != null &&
				m_sAuthWinColor != null && m_sAuthFieldColor != null && m_sAuthTextColor != null)
			{
				e.SetColors(m_sBibWinColor, m_sBibFieldColor, m_sBibTextColor, m_sAuthWinColor, m_sAuthFieldColor, m_sAuthTextColor);
			}
			e.ShowAllLines = m_bShowAllLines;
			e.ComboSelectorInUse = m_bUseDropdowns;
			e.FixedEditorMode = FixedViewOf(m_nFixedView);
		}

		internal static RecordEditor.FixedEditorViewTypes FixedViewOf(int nView)
		{
			switch ((CatRecord.EditorFixedFieldView)nView)
			{
				case CatRecord.EditorFixedFieldView.FIXED_LOWER: return RecordEditor.FixedEditorViewTypes.eViewBottom;
				case CatRecord.EditorFixedFieldView.VARIABLE: return RecordEditor.FixedEditorViewTypes.eViewHide;
				default: return RecordEditor.FixedEditorViewTypes.eViewTop;
			}
		}

		/// <summary>Pushes the current fonts, colours and views to every open editor.</summary>
		public void ApplyOptions()
		{
			ForEachEditor(e => { ApplyEditorOptions(e); e.RefreshColors(); e.RefreshLayout(); });
		}

		public void ApplyCultureChange(CultureInfo ci)
		{
			Culture = ci;
			ForEachEditor(e => e.SetEditorCulture(m_Culture));
		}

		public void SetFixedEditorViewTypes(int nView)
		{
			m_nFixedView = nView;
			foreach (CatRecord rec in new ArrayList(m_Records))
			{
				rec.SetFixedEditorMode(nView);
			}
		}

		public void SetAppInsertMode(bool b)
		{
			m_bInsertMode = b;
			ForEachEditor(e => e.SetInsertMode(b));
		}

		public void SetRecordReadingOrder(bool bRTL)
		{
			CatRecord rec = GetActiveRecord();
			if (rec != null && rec.editor != null && m_bRightToLeftEditing)
			{
				rec.editor.SetReadingOrder(bRTL);
			}
		}

		public void SuspendWindowUpdates(bool b)
		{
			ForEachEditor(e => e.SuspendUpdates = b);
		}

		/// <summary>The next editor window takes the size of the active one.</summary>
		public void SetNextMDISize()
		{
			CatRecord rec = GetActiveRecord();
			if (rec != null && rec.editor != null && rec.editor.WindowState == FormWindowState.Normal)
			{
				m_NextMDISize = rec.editor.Size;
			}
		}

		/// <summary>Sends the keys the editors gathered for the macro recorder.</summary>
		public void SendRecordedEditorKeys()
		{
			ForEachEditor(e =>
			{
				if (e.MacroRecording)
				{
					e.MacroRecording = false;
					e.MacroRecording = true;
				}
			});
		}

		public void UpdateSpellingDictionary(string sLang, string sProfilePath)
		{
			ForEachEditor(e => e.UpdateSpellingDictionary(sLang, sProfilePath));
		}

		public void DeleteExportExcludeLists()
		{
			m_sBibExcludedExportFields = null;
			m_sAuthExcludedExportFields = null;
		}

		public void ClearRecordsESI()
		{
			foreach (CatRecord rec in m_Records)
			{
				rec.EditSessionId = null;
			}
		}

		public void SetRecordReviewMode(CatRecord rec)
		{
			if (rec != null && rec.editor != null)
			{
				// the rows filled again (View > Fixed Field) take the editor's read-only state again: an editable record stays editable
				rec.editor.ReadOnly = rec.editor.ReadOnly;
				rec.SetTitle();
			}
		}

		#endregion

		#region open records

		/// <summary>The record of the active editor window; null when none is open or another window (a list) is active.</summary>
		public CatRecord GetActiveRecord()
		{
			if (m_App != null && m_App.IsMdiContainer && m_App.ActiveMdiChild is RecordEditor)
			{
				CatRecord rec = GetActiveRecord(m_App.ActiveMdiChild);
				if (rec != null)
				{
					return rec;
				}
			}
			else if (m_App != null && m_App.IsMdiContainer && m_App.ActiveMdiChild != null)
			{
				return null;
			}
			return (m_ActiveList.Count > 0 ? (CatRecord)m_ActiveList[m_ActiveList.Count - 1] : null);
		}

		/// <summary>The record shown by the given editor window.</summary>
		public CatRecord GetActiveRecord(object editorOrSender)
		{
			if (editorOrSender is CatRecord)
			{
				return (CatRecord)editorOrSender;
			}
			foreach (CatRecord rec in m_Records)
			{
				if (rec.editor != null && rec.editor == editorOrSender)
				{
					return rec;
				}
			}
			return null;
		}

		public CatRecord GetActiveRecordFromEditor()
		{
			CatRecord rec = GetActiveRecord();
			if (rec != null)
			{
				rec.GetDataFromEditor();
			}
			return rec;
		}

		public CatRecord GetActiveRecordFromEditor(bool bKeepEmptyFields)
		{
			CatRecord rec = GetActiveRecord();
			if (rec != null)
			{
				rec.GetDataFromEditor(bKeepEmptyFields);
			}
			return rec;
		}

		public CatRecord GetActiveRecordFromEditor(object sender)
		{
			CatRecord rec = GetActiveRecord(sender);
			if (rec != null)
			{
				rec.GetDataFromEditor();
			}
			return rec;
		}

		internal void SetActive(CatRecord rec)
		{
			m_ActiveList.Remove(rec);
			m_ActiveList.Add(rec);
			if (rec is BibRecord)
			{
				LastActiveBibRecord = (BibRecord)rec;
			}
			else if (rec is AuthRecord)
			{
				LastActiveAuthRecord = (AuthRecord)rec;
			}
		}

		/// <summary>
		/// Registers the record and shows it in a new editor window; bHide (LocalDBUI.GetItemHideRecord, a record fetched to be
		/// printed to a text file) gives it the manager only, with no window, not among the open records.
		/// </summary>
		public void AddRecord(CatRecord rec, bool bHide = false)
		{
			if (rec == null)
			{
				return;
			}
			rec.m_RecordManager = this;
			if (rec.m_App == null)
			{
				rec.m_App = m_App;
			}
			if (bHide)
			{
				return;
			}
			if (!m_Records.Contains(rec))
			{
				m_Records.Add(rec);
			}
			SetActive(rec);
			rec.Display();
		}

		/// <summary>Opens a record XML file (as CatRecord.Save writes it).</summary>
		public void AddRecordFromFile(string sFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(sFile);
			CatRecord rec = NewRecordForRoot(doc.DocumentElement.LocalName);
			rec.LoadXml(doc.OuterXml);
			rec.DatabaseID = DbTypeOfRoot(doc.DocumentElement.LocalName);
			rec.ParseXml();
			AddRecord(rec);
		}

		public void RemoveRecord(CatRecord rec)
		{
			CloseRecord(rec, DisplayMessages, false);
		}

		public void RemoveRecordNoSavedPrompt(CatRecord rec)
		{
			CloseRecord(rec, false, false);
		}

		/// <summary>Closes the window of a record; the record is forgotten once the window is closed.</summary>
		internal bool CloseRecord(CatRecord rec, bool bDisplayMessages, bool bSessionTimedOut)
		{
			if (rec == null)
			{
				return true;
			}
			if (rec.editor != null && !rec.editor.IsDisposed)
			{
				RecordEditor closing = rec.editor;
				m_ClosingEditors.Add(closing);
				closing.Close(true, bDisplayMessages, bSessionTimedOut);
				m_ClosingEditors.Remove(closing);
				if (rec.editor != null && !rec.editor.IsDisposed && rec.editor.Visible)
				{
					return false;
				}
			}
			RemoveRecordFromList(rec);
			return true;
		}

		public void RemoveRecordFromList(CatRecord rec)
		{
			m_Records.Remove(rec);
			RemoveFromActiveList(rec);
			if (LastActiveBibRecord == rec)
			{
				LastActiveBibRecord = null;
			}
			if (LastActiveAuthRecord == rec)
			{
				LastActiveAuthRecord = null;
			}
		}

		public void RemoveFromActiveList(CatRecord rec)
		{
			m_ActiveList.Remove(rec);
		}

		/// <summary>Puts newRec behind the window of oldRec.</summary>
		public void ReplaceRecord(CatRecord oldRec, CatRecord newRec)
		{
			newRec.m_RecordManager = this;
			newRec.editor = oldRec.editor;
			oldRec.editor = null;
			int nIdx = m_Records.IndexOf(oldRec);
			if (nIdx >= 0)
			{
				m_Records[nIdx] = newRec;
			}
			else
			{
				m_Records.Add(newRec);
			}
			int nAct = m_ActiveList.IndexOf(oldRec);
			if (nAct >= 0)
			{
				m_ActiveList[nAct] = newRec;
			}
			if (newRec.editor != null)
			{
				HookEditor(newRec);
				newRec.SetTitle();
				newRec.UpdateRecordTypeCategory();
				// newRec is the copy just saved: it and its window hold no unsaved edits (closing it asks nothing, the status bar
				// drops Edited when the editor's flag clears), a CD shows its name
				newRec.Modified = false;
				newRec.editor.FixedFieldsModified = false;
				newRec.editor.SetModifiedIndicatorsOff();
				if (newRec.IsConstantDataRecord())
				{
					newRec.editor.SetConstantDataName(newRec.CDName);
				}
			}
		}

		/// <summary>Moves the close/activate bookkeeping of an editor to the record now behind it.</summary>
		private void HookEditor(CatRecord rec)
		{
			RecordEditor e = rec.editor;
			e.FormClosed += delegate(object sender, FormClosedEventArgs args)
			{
				if (rec.editor == sender)
				{
					RemoveRecordFromList(rec);
				}
			};
			e.Activated += delegate(object sender, EventArgs args)
			{
				if (rec.editor == sender)
				{
					SetActive(rec);
				}
			};
		}

		/// <summary>An open record of the same file and number as rec (save-file or control number); null when none.</summary>
		public CatRecord Find(CatRecord rec)
		{
			if (rec == null)
			{
				return null;
			}
			foreach (CatRecord open in m_Records)
			{
				if (open == rec)
				{
					return open;
				}
				if (open.GetType() != rec.GetType() || open.DatabaseID != rec.DatabaseID)
				{
					continue;
				}
				if (rec.SavefileNumber > 0 && open.SavefileNumber == rec.SavefileNumber)
				{
					return open;
				}
				if (rec.SavefileNumber <= 0 && rec.GetVELTARIXNumber() > 0 && open.GetVELTARIXNumber() == rec.GetVELTARIXNumber())
				{
					return open;
				}
			}
			return null;
		}

		public CatRecord GetLinkedBibRecordByVELTARIXNum(string sNum)
		{
			long lNum = 0;
			StringBuilder sb = new StringBuilder();
			foreach (char c in (sNum == null ? "" : sNum))
			{
				if (char.IsDigit(c))
				{
					sb.Append(c);
				}
			}
			if (sb.Length == 0 || !long.TryParse(sb.ToString(), out lNum))
			{
				return null;
			}
			foreach (CatRecord rec in m_Records)
			{
				if (rec.IsBibRecord() && rec.GetVELTARIXNumber() == lNum)
				{
					return rec;
				}
			}
			return null;
		}

		#endregion

		#region closing

		private bool CloseWhere(Predicate<CatRecord> match, bool bDisplayMessages, bool bSessionTimedOut)
		{
			CloseWindowsCanceled = false;
			bool bAllClosed = true;
			foreach (CatRecord rec in new ArrayList(m_Records))
			{
				if (match(rec) && !m_ClosingEditors.Contains(rec.editor))
				{
					if (!CloseRecord(rec, bDisplayMessages, bSessionTimedOut) || CloseWindowsCanceled)
					{
						bAllClosed = false;
						if (CloseWindowsCanceled)
						{
							break;
						}
					}
				}
			}
			return bAllClosed && !CloseWindowsCanceled;
		}

		/// <summary>Closes the windows of the records of a database; false when one stayed open.</summary>
		public bool CloseRecordWindows(Db.Type t)
		{
			return CloseWhere(r => r.DatabaseID == t, DisplayMessages, false);
		}

		public void CloseLocalFileWindows(Db.Type t)
		{
			CloseWhere(r => r.DatabaseID == t, DisplayMessages, false);
		}

		public void CloseCDRecordWindowByName(Db.Type t, string sName)
		{
			CloseWhere(r => r.DatabaseID == t && r.IsConstantDataRecord() && r.CDName == sName, DisplayMessages, false);
		}

		public void CloseAllOnlineWindows(bool bSessionTimedOut)
		{
			CloseWhere(r => r.IsOnline(), DisplayMessages && !bSessionTimedOut, bSessionTimedOut);
		}

		/// <summary>Window > Close All passes (false, false): an edited record asks to be saved as its own Close does; bQuiet closes without asking.</summary>
		public void CloseAllWindows(bool bQuiet, bool bSessionTimedOut)
		{
			CloseWhere(r => true, DisplayMessages && !bQuiet && !bSessionTimedOut, bSessionTimedOut);
		}

		public void CloseUnpinnedRecords(CatRecord keep)
		{
			CloseWhere(r => r != keep && !r.Pinned, DisplayMessages, false);
		}

		public void CloseLockedForMergeRecords(bool bDisplayMessages)
		{
			CloseWhere(r => r.LockedForMerge, bDisplayMessages, false);
		}

		#endregion
	}
}
