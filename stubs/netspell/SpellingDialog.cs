// Stand-in for the suggestion dialog of the NetSpell fork (not served): shows the word in question
// and the dictionary's suggestions; Ignore / Ignore All / Change / Change All / Delete / Add / Cancel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NetSpell.SpellChecker
{
	public class SpellingDialog : Form
	{
		public enum SpellAction { Cancel, Ignore, IgnoreAll, Change, ChangeAll, Delete, Add }

		private readonly TextBox m_WordBox = new TextBox();
		private readonly TextBox m_ReplaceBox = new TextBox();
		private readonly ListBox m_Suggestions = new ListBox();

		public SpellAction Action { get; private set; }
		public string Replacement { get { return m_ReplaceBox.Text; } }
		public ListBox Suggestions { get { return m_Suggestions; } }

		public SpellingDialog(string sWord, List<string> suggestions, bool bDoubled, Font font)
		{
			Text = bDoubled ? "Doubled Word" : "Spell Check";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(420, 260);
			Controls.Add(new Label { Text = bDoubled ? "Doubled word:" : "Not in dictionary:", Location = new Point(10, 12), AutoSize = true });
			m_WordBox.SetBounds(10, 30, 280, 22);
			m_WordBox.ReadOnly = true;
			m_WordBox.Text = sWord;
			Controls.Add(new Label { Text = "Change to:", Location = new Point(10, 60), AutoSize = true });
			m_ReplaceBox.SetBounds(10, 78, 280, 22);
			m_Suggestions.SetBounds(10, 106, 280, 140);
			if (font != null)
				m_WordBox.Font = m_ReplaceBox.Font = m_Suggestions.Font = font;
			m_Suggestions.Items.AddRange(suggestions.ToArray());
			m_Suggestions.SelectedIndexChanged += (s, e) => { if (m_Suggestions.SelectedItem != null) m_ReplaceBox.Text = (string)m_Suggestions.SelectedItem; };
			m_Suggestions.DoubleClick += (s, e) => Finish(SpellAction.Change);
			m_ReplaceBox.Text = suggestions.Count > 0 ? suggestions[0] : (bDoubled ? "" : sWord);
			Controls.AddRange(new Control[] { m_WordBox, m_ReplaceBox, m_Suggestions });
			int y = 12;
			AddButton("&Ignore", SpellAction.Ignore, ref y);
			AddButton("I&gnore All", SpellAction.IgnoreAll, ref y);
			if (!bDoubled)
			{
				AddButton("&Change", SpellAction.Change, ref y);
				AddButton("Change A&ll", SpellAction.ChangeAll, ref y);
			}
			AddButton("&Delete", SpellAction.Delete, ref y);
			if (!bDoubled)
				AddButton("&Add", SpellAction.Add, ref y);
			CancelButton = AddButton("Cancel", SpellAction.Cancel, ref y);
		}

		private Button AddButton(string sText, SpellAction eAction, ref int y)
		{
			Button b = new Button { Text = sText, Name = eAction.ToString(), Location = new Point(305, y), Size = new Size(105, 25) };
			b.Click += (s, e) => Finish(eAction);
			Controls.Add(b);
			y += 31;
			return b;
		}

		/// <summary>Closes the dialog with the chosen action.</summary>
		public void Finish(SpellAction eAction)
		{
			Action = eAction;
			DialogResult = eAction == SpellAction.Cancel ? DialogResult.Cancel : DialogResult.OK;
		}
	}
}
