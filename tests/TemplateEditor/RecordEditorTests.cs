using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetSpell.SpellChecker;
using TemplateEditor;
using UtilityLib;
using Xunit;

namespace Connex.Tests.TemplateEditor
{
	// The record editor on an MDI main form, as the program shows it (needs DISPLAY).
	public class RecordEditorTests : IDisposable
	{
		private readonly Form m_Host = new Form { IsMdiContainer = true, Width = 1000, Height = 700 };
		private readonly RecordEditor m_Editor;

		public RecordEditorTests()
		{
			m_Host.Show();
			m_Editor = new RecordEditor(new CultureInfo("en-US"));
			m_Editor.ExePath = m_Editor.AppDataPath = AppDomain.CurrentDomain.BaseDirectory;
			m_Editor.MdiParent = m_Host;
			m_Editor.SetRecordType(Utility.RecordClassType.eBibClass, Utility.RecordMediaType.Books);
			m_Editor.AddVarField("0040  ocm12345678", false);
			m_Editor.AddVarField("0100  Smith, John.", false);
			m_Editor.AddVarField("024510Teh quick brown fox / ǂc John Smith.", false);
			m_Editor.AddVarField("0650 0ǂa Foxes\tsh85051281\t ǂv Juvenile fiction.", false);
			m_Editor.Show();
			m_Editor.WindowState = FormWindowState.Maximized;
			Application.DoEvents();
		}

		public void Dispose()
		{
			m_Editor.Dispose();
			m_Host.Dispose();
		}

		private string[] Fields()
		{
			return m_Editor.GetVarFields(false).Cast<string>().Select(s => s.Substring(2)).ToArray();
		}

		[Fact]
		public void ShowsFixedAndVariableFieldsOfTheRecord()
		{
			Assert.True(m_Editor.SetFixedField("ELvl", "I"));
			Assert.True(m_Editor.SetFixedField("Lang", "eng"));
			Assert.Equal(4, m_Editor.FieldCount);
			Assert.Equal(new[] { "040  ocm12345678", "100  Smith, John.", "24510Teh quick brown fox / ǂc John Smith.", "650 0ǂa Foxes\tsh85051281\t ǂv Juvenile fiction." }, Fields());
			Assert.Equal("I", m_Editor.GetFixedField("ELvl"));
			Assert.Equal("eng", m_Editor.GetFixedField("Lang"));
			// the controlled 650 shows its heading without the authority link
			Assert.Equal("ǂa Foxes ǂv Juvenile fiction.", m_Editor.GetFieldText(3).Substring(6));
		}

		[Fact]
		public void EditsFieldsTextAndOrder()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			Assert.True(m_Editor.FindNext("Teh", RichTextBoxFinds.MatchCase));
			m_Editor.FindReplace("Teh", RichTextBoxFinds.MatchCase, "The");
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 1, -1, false);
			m_Editor.InsertText(", 1950-");
			m_Editor.InsertText("\u00e9");
			m_Editor.InsertNewField(true);
			m_Editor.InsertText("500");
			m_Editor.SetFieldText(2, "500", "", "", "A note.");
			Assert.True(m_Editor.MoveFieldUp());
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 0, 0, false);
			m_Editor.DeleteCurrentField();
			m_Editor.Reformat();
			Assert.Equal(new[] { "500  A note.", "100  Smith, John., 1950-é", "24510The quick brown fox / ǂc John Smith.", "650 0ǂa Foxes\tsh85051281\t ǂv Juvenile fiction." }, Fields());
		}

		// Replace with more selected than the text sought: the selection is no match, so none of it is replaced
		[Fact]
		public void ReplaceKeepsASelectionThatOnlyHoldsTheMatch()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			((TextBoxBase)m_Editor.GetActiveEditControl()).Select(0, 9);
			m_Editor.FindReplace("Teh", RichTextBoxFinds.MatchCase, "The");
			Assert.Equal("24510Teh quick brown fox / ǂc John Smith.", Fields()[2]);
		}

		// Find backwards from the end of a row finds the match in that row first
		[Fact]
		public void FindBackwardsStartsInTheRowWithTheCursor()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, -1, false);
			Assert.True(m_Editor.FindNext("Smith", RichTextBoxFinds.Reverse));
			Assert.Equal(2, m_Editor.GetActiveRow());
		}

		// A macro's SetField of an occurrence past a tag's last one adds the field after that last one
		[Fact]
		public void SetFieldPastTheLastOccurrenceAddsTheField()
		{
			m_Editor.SetFieldText("0650 0ǂa Wolves.", 1, false);
			Assert.Equal(new[] { "040  ocm12345678", "100  Smith, John.", "24510Teh quick brown fox / ǂc John Smith.", "650 0ǂa Foxes\tsh85051281\t ǂv Juvenile fiction.", "650 0ǂa Wolves." }, Fields());
		}

		[Fact]
		public void CopiesAndPastesTextAndUndoes()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			Assert.True(m_Editor.FindNext("Teh", RichTextBoxFinds.MatchCase));
			m_Editor.ClipboardCopy();
			Assert.Equal("Teh", Clipboard.GetText());
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 1, -1, false);
			// End first, which the editor's key handler takes: it must not swallow the characters the paste types
			Control box = m_Editor.GetActiveEditControl();
			System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x100, (IntPtr)Keys.End, IntPtr.Zero) });
			wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)'x', IntPtr.Zero) });
			m_Editor.ClipboardPaste();
			Assert.Equal("100  Smith, John.xTeh", Fields()[1]);
			// the paste sets the row's text, which empties the undo buffer (as Windows' rich edit control does):
			// Undo takes back nothing before it, not the x typed earlier
			m_Editor.UndoEditor();
			Assert.Equal("100  Smith, John.xTeh", Fields()[1]);
		}

		[Fact]
		public void SpellCheckReplacesAMisspelledWordWithTheChosenSuggestion()
		{
			string sDictionaries = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionaries");
			Directory.CreateDirectory(sDictionaries);
			string sSeen = null;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				SpellingDialog dlg = Application.OpenForms.OfType<SpellingDialog>().FirstOrDefault();
				if (dlg == null)
					return;
				sSeen = sSeen ?? dlg.Controls.OfType<TextBox>().First().Text;
				dlg.Suggestions.SelectedItem = "The";
				dlg.Finish(SpellingDialog.SpellAction.Change);
			};
			timer.Start();
			m_Editor.SpellCheck(new StringCollection { "245#" }, false, false, false, false, false, "en-US", sDictionaries);
			timer.Stop();
			Assert.Equal("Teh", sSeen);
			Assert.Equal("24510The quick brown fox / ǂc John Smith.", Fields()[2]);
		}

		// Edit > MARC-8 Characters > Convert To MARC8 CJK: a CJK character MARC-8 lacks becomes its variant from the
		// program folder's Unihan.dat (made at build time); one MARC-8 has stays
		[Fact]
		public void ConvertToMarc8CjkReplacesACharacterMarc8Lacks()
		{
			Assert.True(File.Exists(Path.Combine(m_Editor.ExePath, "Unihan.dat")));
			m_Editor.SetFieldText(1, "100", "1", "", "\u98f2\u4e2d");
			m_Editor.ConvertCJKCharactersToMarc8(System.Drawing.Color.Green);
			Assert.Equal("1001 \u996e\u4e2d", Fields()[1]);
		}

		// Edit > Linking Fields: a linked pair that is unlinked can be linked again
		[Fact]
		public void UnlinkedPairCanBeLinkedAgain()
		{
			m_Editor.SetFieldText(2, "100", "1", " ", "Smith, J.");
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 1, 0, false);
			Assert.True(m_Editor.LinkFields());
			Assert.True(m_Editor.CanUnlinkFields());
			Assert.True(m_Editor.UnlinkFields());
			Assert.False(m_Editor.CanUnlinkFields());
			Assert.True(m_Editor.CanLinkFields());
		}

		// Edit > Cut Copy Paste > Move Field > Up: the cursor goes with the moved field, so a second Up moves it on
		[Fact]
		public void MoveFieldUpTwiceMovesTheFieldTwoRows()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			Assert.True(m_Editor.MoveFieldUp());
			Assert.True(m_Editor.MoveFieldUp());
			Assert.Equal("24510Teh quick brown fox / ǂc John Smith.", Fields()[0]);
		}

		// Move Field > Up on the lower field of a linked pair: the pair goes above the field over it, in its own order
		[Fact]
		public void MoveFieldUpOnTheLowerFieldOfALinkedPairKeepsItsOrder()
		{
			m_Editor.SetFieldText(2, "100", "1", " ", "Smith, J.");
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 1, 0, false);
			Assert.True(m_Editor.LinkFields());
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			Assert.True(m_Editor.MoveFieldUp());
			Assert.Equal(new[] { "100  Smith, John.", "1001 Smith, J.", "040  ocm12345678" }, Fields().Take(3).ToArray());
		}

		// Copy takes the text selected in the row with the cursor only: the row left keeps no selection
		[Fact]
		public void CopyTakesOnlyTheSelectionOfTheActiveRow()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			((TextBoxBase)m_Editor.GetActiveEditControl()).Select(0, 3);
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 1, 0, false);
			((TextBoxBase)m_Editor.GetActiveEditControl()).Select(0, 5);
			m_Editor.ClipboardCopy();
			Assert.Equal("Smith", Clipboard.GetText());
		}

		// Shift+Down across rows, then a click in another row: the selection across the rows ends, Copy takes the clicked row's own
		[Fact]
		public void AClickAfterAShiftMoveAcrossRowsEndsThatSelection()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 0, 0, false);
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			Action<string, Keys> key = (sHandler, k) => typeof(RecordEditor).GetMethod(sHandler, flags, null, new[] { typeof(object), typeof(KeyEventArgs) }, null)
				.Invoke(m_Editor, new object[] { m_Editor, new KeyEventArgs(k) });
			key("OnKeyDown", Keys.Down | Keys.Shift);
			key("OnKeyUp", Keys.ShiftKey);
			TextBoxBase box = (TextBoxBase)m_Editor.GetVarControl(RecordEditor.MarcColumn.Field, 2);
			typeof(Control).GetMethod("WndProc", flags).Invoke(box, new object[] { Message.Create(box.Handle, 0x201, (IntPtr)1, (IntPtr)0x00050005) });
			Application.DoEvents();
			box.Select(0, 3);
			m_Editor.ClipboardCopy();
			Assert.Equal("Teh", Clipboard.GetText());
		}

		// "Teh" selected with Shift+Right and typed over, then Home: nothing selected (Mono's SelectionStart took again the length of
		// the Shift move's Select, and the next key typed over "Q q"); Shift+End then selects to the end (it selected nothing)
		[Fact]
		public void HomeAndShiftEndGiveTheSelectionShown()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			TextBoxBase box = (TextBoxBase)m_Editor.GetActiveEditControl();
			box.Select(0, 3);
			box.SelectedText = "Q";
			System.Reflection.MethodInfo onKeyDown = typeof(RecordEditor).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic |
				System.Reflection.BindingFlags.Instance, null, new[] { typeof(object), typeof(KeyEventArgs) }, null);
			onKeyDown.Invoke(m_Editor, new object[] { m_Editor, new KeyEventArgs(Keys.Home) });
			Assert.Equal(0, box.SelectionLength);
			onKeyDown.Invoke(m_Editor, new object[] { m_Editor, new KeyEventArgs(Keys.End | Keys.Shift) });
			Assert.Equal("Q quick brown fox / ǂc John Smith.", box.SelectedText);
		}

		// A reload that drops the row holding the focus (Control All) leaves the focus in the editor: a row clicked then takes it
		[Fact]
		public void ARowClickedAfterTheFocusedRowWentTakesTheFocus()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 3, 0, false);
			m_Editor.RemoveExtraFields(2);
			Control box = m_Editor.GetVarControl(RecordEditor.MarcColumn.Field, 1);
			typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(box, new object[] { Message.Create(box.Handle, 0x201, (IntPtr)1, (IntPtr)0x00050005) });
			Application.DoEvents();
			Assert.True(box.Focused);
		}

		// Move Field > Down past a controlled heading: each row's background goes with its field
		[Fact]
		public void MoveFieldDownPastAControlledHeadingTakesTheRowColours()
		{
			m_Editor.RefreshColors();
			System.Drawing.Color clrPlain = m_Editor.GetVarControl(RecordEditor.MarcColumn.Field, 2).BackColor;
			System.Drawing.Color clrControlled = m_Editor.GetVarControl(RecordEditor.MarcColumn.Field, 3).BackColor;
			Assert.NotEqual(clrPlain, clrControlled);
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 2, 0, false);
			Assert.True(m_Editor.MoveFieldDown());
			Assert.Equal(clrControlled, m_Editor.GetVarControl(RecordEditor.MarcColumn.Field, 2).BackColor);
			Assert.Equal(clrPlain, m_Editor.GetVarControl(RecordEditor.MarcColumn.Field, 3).BackColor);
		}

		// an added field that is no longer marked added is still modified, and shows so
		[Fact]
		public void ClearingAddedShowsTheModifiedMark()
		{
			ModMarcBox box = new ModMarcBox(RightToLeft.No);
			box.Added = true;
			box.Added = false;
			Assert.True(box.Modified);
			Assert.True(box.Visible);
		}

		[Fact]
		public void MoveFieldUpStopsAtTheFirstField()
		{
			m_Editor.SetActiveItem(RecordEditor.MarcColumn.Field, 0, 0, false);
			m_Editor.MoveFieldUp();
			Assert.Equal("040  ocm12345678", Fields()[0]);
		}
	}
}
