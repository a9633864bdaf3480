using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TemplateEditor
{
	/// <summary>
	/// One controlled heading of a field: the heading text shown in the field and the link behind
	/// it (the authority record number, ARN).
	/// </summary>
	public class HeadingLink
	{
		private string m_sHeading;
		private string m_sText;

		public HeadingLink(string sHeading, string sText)
		{
			m_sHeading = sHeading;
			m_sText = sText;
		}

		public string Heading
		{
			get { return m_sHeading; }
			set { m_sHeading = value; }
		}

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}
	}

	/// <summary>
	/// The controlled headings of one field; Initialize marks each heading's span in the field
	/// with the link colour and font.
	/// </summary>
	public class HeadingList : CollectionBase
	{
		private Control m_Owner;
		private Font m_LinkFont;
		private Color m_clrLink;

		public HeadingList(Control owner, Font linkFont, Color clrLink)
		{
			m_Owner = owner;
			m_LinkFont = linkFont;
			m_clrLink = clrLink;
		}

		public void Add(HeadingLink link)
		{
			List.Add(link);
		}

		public HeadingLink Item(int nIndex)
		{
			return (nIndex >= 0 && nIndex < Count) ? (HeadingLink)List[nIndex] : null;
		}

		// The start of each heading in the field text, in list order (-1 when not found).
		private int[] HeadingStarts()
		{
			int[] aStarts = new int[Count];
			string sText = m_Owner != null ? m_Owner.Text : "";
			int nFrom = 0;
			for (int i = 0; i < Count; i++)
			{
				string sHeading = Item(i).Heading ?? "";
				aStarts[i] = sHeading.Length > 0 ? sText.IndexOf(sHeading, nFrom) : -1;
				if (aStarts[i] >= 0)
					nFrom = aStarts[i] + sHeading.Length;
			}
			return aStarts;
		}

		/// <summary>Returns the index of the heading that holds the character at nCharIdx, or -1.</summary>
		public int CheckForLink(int nCharIdx)
		{
			int[] aStarts = HeadingStarts();
			for (int i = 0; i < Count; i++)
				if (aStarts[i] >= 0 && nCharIdx >= aStarts[i] && nCharIdx < aStarts[i] + Item(i).Heading.Length)
					return i;
			return -1;
		}

		/// <summary>Returns the link (ARN) of heading nIdx, or "".</summary>
		public string GetLinkText(int nIdx)
		{
			HeadingLink link = Item(nIdx);
			return link != null ? link.Text : "";
		}

		/// <summary>Colours each heading's span in the owner field as a link.</summary>
		public void Initialize()
		{
			RichTextBox rtb = m_Owner as RichTextBox;
			if (rtb == null)
				return;
			int nStart = rtb.SelectionStart, nLength = rtb.SelectionLength;
			int[] aStarts = HeadingStarts();
			for (int i = 0; i < Count; i++)
			{
				if (aStarts[i] < 0)
					continue;
				rtb.Select(aStarts[i], Item(i).Heading.Length);
				rtb.SelectionColor = m_clrLink;
				if (m_LinkFont != null)
					rtb.SelectionFont = m_LinkFont;
			}
			rtb.Select(nStart, nLength);
		}
	}
}
