using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxALAPickCtrlLib;
using global::UtilityLib;
using Xunit;

namespace Connex.Tests.AlaPicker
{
	// The ALA character dialog with the managed picker grid, inserting into a combo box (needs DISPLAY).
	[Collection("UtilityLib")]
	public class AlaPickerTests : IDisposable
	{
		private readonly Form m_Parent = new Form();
		private readonly ComboBox m_Target = new ComboBox();
		private readonly ALACharacterSelection m_Dlg;
		private readonly AxALAPickCtrl m_Picker;
		private readonly ComboBox m_Names;

		public AlaPickerTests()
		{
			Connex.Tests.UtilityLib.AlaCharsFile.Ensure();
			m_Parent.Controls.Add(m_Target);
			m_Parent.Show();
			m_Dlg = new ALACharacterSelection(m_Target, 0, m_Parent, null);
			m_Picker = (AxALAPickCtrl)Field("axALAPickCtrlRel");
			m_Names = (ComboBox)Field("ALACharacterName");
			m_Dlg.Show();
			m_Picker.Focus();
			Application.DoEvents();
		}

		public void Dispose()
		{
			m_Dlg.Dispose();
			m_Parent.Dispose();
		}

		private object Field(string sName)
		{
			return typeof(ALACharacterSelection).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Dlg);
		}

		private void DialogKey(Keys key)
		{
			typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Dlg, new object[] { key });
		}

		[Fact]
		public void GridListsTheCharactersAndEnterInsertsTheSelectedOne()
		{
			Assert.Equal((int)ALAChars.Count, m_Names.Items.Count);
			Assert.Equal(Enumerable.Range(0, (int)ALAChars.Count).Select(i => ALAChars.GetAt(i).m_description), m_Names.Items.Cast<string>());
			Assert.Equal(0, m_Names.SelectedIndex);
			// an arrow key moves the grid selection and the name list follows
			DialogKey(Keys.Right);
			Assert.Equal("ae, lowercase", m_Names.SelectedItem);
			// Enter on the grid makes the selection: the character goes into the target
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Picker, new object[] { new KeyEventArgs(Keys.Enter) });
			Assert.Equal("\u00e6", m_Target.Text);
			Assert.Equal(1, m_Dlg.InsertedCharacters);
		}

		[Fact]
		public void MovesStopAtTheEndsOfTheGrid()
		{
			DialogKey(Keys.Up);
			Assert.Equal(0, m_Names.SelectedIndex);
			DialogKey(Keys.End);
			Assert.Equal((int)ALAChars.Count - 1, m_Names.SelectedIndex);
			DialogKey(Keys.Right);
			DialogKey(Keys.Down);
			Assert.Equal((int)ALAChars.Count - 1, m_Names.SelectedIndex);
			Assert.Equal(ALAChars.GetALA((int)ALAChars.Count - 1), m_Picker.GetSelectedChar(m_Names.SelectedIndex));
		}
	}
}
