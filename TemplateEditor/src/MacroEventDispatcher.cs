using System.Text;
using System.Windows.Forms;
using MacroEventLib;

namespace TemplateEditor
{
	/// <summary>
	/// Turns the editor's commands into macro calls while a macro is being recorded: each Send*
	/// builds the MacroCookie of the automation method that repeats the command (the Client
	/// method of the same name) and raises the editor's macro event. Typed characters are
	/// gathered and sent as one InsertText call before the next command.
	/// </summary>
	public class MacroEventDispatcher
	{
		private RecordEditor m_Editor;
		private StringBuilder m_sbRecordedKeys = new StringBuilder();

		public MacroEventDispatcher(RecordEditor editor)
		{
			m_Editor = editor;
		}

		internal void RecordKey(char ch)
		{
			m_sbRecordedKeys.Append(ch);
		}

		private void Send(MacroCookie cookie)
		{
			if (m_Editor == null || !m_Editor.MacroRecording)
				return;
			SendRecordedKeys();
			m_Editor.FireMacroEvent(cookie);
		}

		private void Send(string sFunction)
		{
			Send(new MacroCookie(sFunction, null));
		}

		/// <summary>Sends the characters typed since the last command as InsertText.</summary>
		public void SendRecordedKeys()
		{
			if (m_sbRecordedKeys.Length == 0 || m_Editor == null)
				return;
			MacroCookie cookie = new MacroCookie("InsertText", null);
			cookie.AddParameter(m_sbRecordedKeys.ToString(), MacroCookie.Type.String);
			m_sbRecordedKeys.Length = 0;
			m_Editor.FireMacroEvent(cookie);
		}

		public void SendInsertToggleModeEvent(bool bInsert)
		{
			MacroCookie cookie = new MacroCookie("InsertMode", true);
			cookie.SetProperty(bInsert ? "True" : "False", MacroCookie.Type.Bool);
			Send(cookie);
		}

		public void SendBackSpaceKeyEvent() { Send("Backspace"); }
		public void SendDeleteKeyEvent() { Send("DeleteKey"); }
		public void SendUncontrolActiveFieldEvent() { Send("UncontrolHeading"); }
		public void SendNavigateDocumentHomeEvent() { Send("HomeRecord"); }
		public void SendNavigateDocumentEndEvent() { Send("EndRecord"); }
		public void SendNavigateCellHomeEvent() { Send("HomeCell"); }
		public void SendNavigateCellEndEvent() { Send("EndCell"); }
		public void SendNavigateRightEvent() { Send("KeyRight"); }
		public void SendNavigateLeftEvent() { Send("KeyLeft"); }
		public void SendNavigateDownEvent() { Send("KeyDown"); }
		public void SendNavigateUpEvent() { Send("KeyUp"); }
		public void SendCopyControlNumberEvent() { Send("CopyControlNumber"); }
		public void SendCopyFieldEvent() { Send("CopyField"); }
		public void SendDeleteCurrentWordEvent() { Send("DeleteCurrentWord"); }
		public void SendDeleteToEndOFCellEvent() { Send("DeleteToEndOfCell"); }
		public void SendMoveFieldUpEvent() { Send("MoveFieldUp"); }
		public void SendMoveFieldDownEvent() { Send("MoveFieldDown"); }
		public void SendClipboardPasteEvent() { Send("Paste"); }

		// Copy and Cut repeat on the selection the editor holds now (rows from 1, columns from 0).
		private void SendSelectionEvent(string sFunction)
		{
			int nStartRow, nStartCol, nEndRow, nEndCol;
			m_Editor.GetSelectedRange(out nStartRow, out nStartCol, out nEndRow, out nEndCol);
			MacroCookie cookie = new MacroCookie(sFunction, null);
			cookie.AddParameter(nStartRow.ToString(), MacroCookie.Type.Number);
			cookie.AddParameter(nStartCol.ToString(), MacroCookie.Type.Number);
			cookie.AddParameter(nEndRow.ToString(), MacroCookie.Type.Number);
			cookie.AddParameter(nEndCol.ToString(), MacroCookie.Type.Number);
			Send(cookie);
		}

		public void SendClipboardCopyEvent() { SendSelectionEvent("Copy"); }
		public void SendClipboardCutEvent() { SendSelectionEvent("Cut"); }

		private static string MatchCase(RichTextBoxFinds eFindSpec)
		{
			return (eFindSpec & RichTextBoxFinds.MatchCase) == RichTextBoxFinds.MatchCase ? "True" : "False";
		}

		public void SendFindNextTextEvent(string sFind, RichTextBoxFinds eFindSpec)
		{
			MacroCookie cookie = new MacroCookie("FindText", null);
			cookie.AddParameter(sFind, MacroCookie.Type.String);
			cookie.AddParameter(MatchCase(eFindSpec), MacroCookie.Type.Bool);
			Send(cookie);
		}

		private void SendReplace(string sFunction, string sFind, RichTextBoxFinds eFindSpec, string sReplace)
		{
			MacroCookie cookie = new MacroCookie(sFunction, null);
			cookie.AddParameter(sFind, MacroCookie.Type.String);
			cookie.AddParameter(sReplace, MacroCookie.Type.String);
			cookie.AddParameter(MatchCase(eFindSpec), MacroCookie.Type.Bool);
			Send(cookie);
		}

		public void SendFindReplaceTextEvent(string sFind, RichTextBoxFinds eFindSpec, string sReplace)
		{
			SendReplace("ReplaceText", sFind, eFindSpec, sReplace);
		}

		public void SendFindReplaceAllTextEvent(string sFind, RichTextBoxFinds eFindSpec, string sReplace)
		{
			SendReplace("ReplaceTextAll", sFind, eFindSpec, sReplace);
		}

		public void SendTabKeyEvent(bool bForward)
		{
			MacroCookie cookie = new MacroCookie("TabKey", null);
			cookie.AddParameter(bForward ? "True" : "False", MacroCookie.Type.Bool);
			Send(cookie);
		}

		public void SendTypeChangeEvent(int nType)
		{
			MacroCookie cookie = new MacroCookie("ChangeRecordType", null);
			cookie.AddParameter(nType.ToString(), MacroCookie.Type.Number);
			Send(cookie);
		}

		// SetFieldLine(line, data): the field on the active row (rows from 1) gets sData.
		public void SendSetFieldEvent(string sData, int nLine)
		{
			MacroCookie cookie = new MacroCookie("SetFieldLine", null);
			cookie.AddParameter((m_Editor.CurrentVarField + nLine).ToString(), MacroCookie.Type.Number);
			cookie.AddParameter(sData, MacroCookie.Type.String);
			Send(cookie);
		}

		public void SendDeleteFieldEvent(int nLine)
		{
			MacroCookie cookie = new MacroCookie("DeleteFieldLine", null);
			cookie.AddParameter(nLine.ToString(), MacroCookie.Type.Number);
			Send(cookie);
		}

		public void SendRecordClosingEvent(bool bSave)
		{
			MacroCookie cookie = new MacroCookie("CloseRecord", null);
			cookie.AddParameter(bSave ? "True" : "False", MacroCookie.Type.Bool);
			Send(cookie);
		}
	}
}
