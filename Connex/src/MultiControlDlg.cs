using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Controlling a heading that matched several authority headings: the host's HTML page
	/// (sRequeryString) lets the user pick or edit the heading; FinalActions reads the page's
	/// form fields (currAction, ModifiedHeadingEntryData, ModifiedHeadingTextBibTagInd) after OK.
	/// </summary>
	internal class MultiControlDlg : System.Windows.Forms.Form
	{
		public AppDesktop appDesktop;
		public string sOrigHeadingText;
		public string sBibTag;
		public string si1;
		public string si2;
		public string sSubfieldDelimiter;
		public string sRequeryString;
		public bool bCancel = true;

		private WebBrowser HeadingsBrowser;
		private Label HeadingLabel;

		public MultiControlDlg()
		{
			InitializeComponent();
			this.Load += new EventHandler(MultiControlDlg_Load);
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Control Heading");
			this.Name = "MultiControlDlg";
			int y = 12;
			HeadingLabel = DlgLayout.AddLabel(this, "", DlgLayout.LabelX, y, DlgLayout.ControlX + DlgLayout.ControlWidth - DlgLayout.LabelX);
			y += 24;
			HeadingsBrowser = new WebBrowser();
			DlgLayout.AddWide(this, HeadingsBrowser, ref y, 320);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
			this.FormBorderStyle = FormBorderStyle.Sizable;
			HeadingsBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		private void MultiControlDlg_Load(object sender, EventArgs e)
		{
			HeadingLabel.Text = (sBibTag ?? "") + " " + (si1 ?? "") + (si2 ?? "") + " " + (sOrigHeadingText ?? "");
			HeadingsBrowser.DocumentText = sRequeryString ?? "";
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			bCancel = false;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The value of the page's form element of that name: from the live page where the browser
		/// has one, else the value attribute written in the page; "" when the page has none.
		/// </summary>
		public string GetElementValueByName(string sName)
		{
			if (HeadingsBrowser.Document != null)
			{
				HtmlElementCollection elements = HeadingsBrowser.Document.All.GetElementsByName(sName);
				if (elements.Count > 0)
					return elements[0].GetAttribute("value") ?? "";
			}
			if (sRequeryString == null)
				return "";
			foreach (Match tag in Regex.Matches(sRequeryString, "<input[^>]*>", RegexOptions.IgnoreCase))
			{
				if (Regex.IsMatch(tag.Value, "\\b(name|id)\\s*=\\s*[\"']?" + Regex.Escape(sName) + "[\"'\\s>/]", RegexOptions.IgnoreCase))
				{
					Match value = Regex.Match(tag.Value, "\\bvalue\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]*))", RegexOptions.IgnoreCase);
					if (value.Success)
						return value.Groups[2].Success ? value.Groups[2].Value : (value.Groups[3].Success ? value.Groups[3].Value : value.Groups[4].Value);
				}
			}
			return "";
		}
	}
}
