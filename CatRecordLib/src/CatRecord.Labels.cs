using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using LabelEditorLib;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// Spine and pocket labels of a record, edited and printed through LabelEditorLib.LabelEditView.
	/// </summary>
	public partial class CatRecord
	{
		/// <summary>Spine text: the call number in lines, with the stamps of the holding library.</summary>
		public bool GetLabelSpine(string holdCode, out string spine, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt, Hashtable autoStamps, bool bUnformatted)
		{
			VarField vf = GetCallNumberField();
			string sCall = GetCallNumberText();
			if (bUnformatted)
			{
				spine = sCall;
			}
			else
			{
				spine = ApplyStamp(SplitSpine(sCall, vf == null ? "" : vf.m_sTag), GetStamp(autoStamps, holdCode));
			}
			return sCall.Length > 0;
		}

		/// <summary>Pocket call number: the call number on one line, stamps added.</summary>
		public bool GetLabelCallNumber(string holdCode, out string call, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt, Hashtable autoStamps)
		{
			string sCall = GetCallNumberText();
			call = (sCall.Length > 0 ? ApplyStamp(sCall, GetStamp(autoStamps, holdCode)) : "");
			return sCall.Length > 0;
		}

		/// <summary>Pocket author: the main entry name.</summary>
		public bool GetLabelAuthor(out string author, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt)
		{
			author = GetFieldText(GetFirstVarFieldStartingWith('1'), "abcdq");
			return author.Length > 0;
		}

		/// <summary>Pocket title: title of the tag chosen for the pocket (245 when none).</summary>
		public bool GetLabelTitle(out string title, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt, string tagOnPocket)
		{
			string sTag = (tagOnPocket == null || tagOnPocket.Trim().Length != 3 ? "245" : tagOnPocket.Trim());
			title = GetFieldText(FindField(sTag) as VarField, "abnp");
			if (title.Length == 0 && sTag != "245")
			{
				title = GetFieldText(FindField("245") as VarField, "abnp");
			}
			return title.Length > 0;
		}

		/// <summary>Gives the label view the stamps of every holding library.</summary>
		private static void SetStamps(LabelEditView v, Hashtable autoStamps)
		{
			v.ClearStamps();
			if (autoStamps == null)
			{
				return;
			}
			foreach (DictionaryEntry de in autoStamps)
			{
				Utility.StampInfo stamp = de.Value as Utility.StampInfo;
				if (stamp == null)
				{
					continue;
				}
				StringCollection sc = new StringCollection();
				sc.Add(stamp.sLine1);
				sc.Add(stamp.sLine2);
				sc.Add(stamp.sLine3);
				v.AddStamp((string)de.Key, sc, stamp.bUseAsDefault, stamp.bPlaceAboveCallNum);
			}
		}

		/// <summary>
		/// Opens the label editor filled from the record; the copies and constants edited there
		/// come back. False when the record has no call number.
		/// </summary>
		public bool ViewLabel(string printer, bool bold, string font, short size, string printFile, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt, string top, string left, bool toFile, Utility.LabelPrintOffsetUnits units, MacroEventLib.LabelSaveSettingsEventReceiver ev, bool mirror, bool prompt, ref int copies, ref string c1, ref string n1, ref string c2, ref string n2, Hashtable autoStamps, string tagOnPocket, string holdingCode)
		{
			GetDataFromEditor(true);
			string sCall = GetCallNumberText();
			if (sCall.Length == 0)
			{
				return false;
			}
			string sAuthor, sTitle;
			GetLabelAuthor(out sAuthor, form, fmt);
			GetLabelTitle(out sTitle, form, fmt, tagOnPocket);
			VarField vf = GetCallNumberField();
			using (LabelEditView v = new LabelEditView())
			{
				v.LabelPrinter = printer;
				v.UseBold = bold;
				v.CtrlFontName = font;
				v.CtrlFontSize = size;
				v.PrintFile = printFile;
				v.PrintForm = form;
				v.LabelFormat = fmt;
				v.SetPrintOffsets(left, top, units);
				v.PrintToFile = toFile;
				v.SaveSettingsEvent = ev;
				v.MirrorEdits = mirror;
				v.PromptForOptions = prompt;
				SetStamps(v, autoStamps);
				v.AddHoldingLibCode(holdingCode);
				v.UserHoldingCode = holdingCode;
				v.SetParameters((short)copies, c1, c2, n1, n2);
				v.Spine = SplitSpine(sCall, vf.m_sTag);
				v.Pocket1CallNumber = sCall;
				v.Pocket1Author = sAuthor;
				v.Pocket1Title = sTitle;
				// LabelEditView's constructor shows the form modelessly; hide it so it can open modally.
				v.Hide();
				// SelectFormat moves the texts set above into the editor of the chosen format.
				v.SelectFormat(fmt);
				// Under Mono a form shown before ShowDialog starts its modal loop disabled; enable it once the loop runs.
				v.BeginInvoke((MethodInvoker)delegate { v.Enabled = true; });
				v.ShowDialog(m_App);
				short shCopies = (short)copies;
				v.GetParameters(ref shCopies, ref c1, ref c2, ref n1, ref n2);
				copies = shCopies;
				// Complete only when a label was printed from the editor; closing it leaves the status.
				if (v.PrintedStatus != 0)
				{
					LabelStatus = Utility.ActionsStatus.eComplete;
				}
			}
			return true;
		}

		/// <summary>Prints the label of the record (spine and pocket texts from the record). False when it has no call number.</summary>
		public bool PrintLabel(LabelEditView v, string c1, string c2, string n1, string n2, int copies, Hashtable autoStamps, string tagOnPocket)
		{
			GetDataFromEditor(true);
			string sCall = GetCallNumberText();
			if (sCall.Length == 0)
			{
				return false;
			}
			VarField vf = GetCallNumberField();
			string sAuthor, sTitle;
			GetLabelAuthor(out sAuthor, v.PrintForm, v.LabelFormat);
			GetLabelTitle(out sTitle, v.PrintForm, v.LabelFormat, tagOnPocket);
			SetStamps(v, autoStamps);
			v.PrintLabel(SplitSpine(sCall, vf.m_sTag), sCall, sAuthor, sTitle, "", "", "", copies, c1, n1, c2, n2);
			return true;
		}

		/// <summary>Prints a label from the given texts; empty texts are taken from the record.</summary>
		public bool PrintLabel(LabelEditView v, string holdCode, string spine, string call1, string author1, string title1, string call2, string author2, string title2, int copies, string c1, string n1, string c2, string n2, Hashtable autoStamps, string tagOnPocket)
		{
			GetDataFromEditor(true);
			if (spine == null || spine.Length == 0)
			{
				GetLabelSpine(holdCode, out spine, v.PrintForm, v.LabelFormat, autoStamps, false);
			}
			if (call1 == null || call1.Length == 0)
			{
				GetLabelCallNumber(holdCode, out call1, v.PrintForm, v.LabelFormat, autoStamps);
			}
			if (author1 == null || author1.Length == 0)
			{
				GetLabelAuthor(out author1, v.PrintForm, v.LabelFormat);
			}
			if (title1 == null || title1.Length == 0)
			{
				GetLabelTitle(out title1, v.PrintForm, v.LabelFormat, tagOnPocket);
			}
			if (spine.Length == 0 && call1.Length == 0)
			{
				return false;
			}
			v.PrintLabel(spine, call1, author1, title1, call2 == null ? "" : call2, author2 == null ? "" : author2, title2 == null ? "" : title2, copies, c1, n1, c2, n2);
			return true;
		}

		/// <summary>
		/// Adds the entry of this record to the accession list document: call number, author,
		/// title, control number and the linked accession numbers (the sLinkTag field).
		/// </summary>
		public void AppendXMLAccessionNodes(XmlDataDocument doc, XmlNode node, string sLinkTag, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt, Hashtable autoStamps)
		{
			GetDataFromEditor(true);
			XmlElement rec = doc.CreateElement("Record");
			string sCall, sAuthor, sTitle;
			GetLabelCallNumber(m_sHoldingLibrary, out sCall, form, fmt, autoStamps);
			GetLabelAuthor(out sAuthor, form, fmt);
			GetLabelTitle(out sTitle, form, fmt, "245");
			AppendText(doc, rec, "CallNumber", sCall);
			AppendText(doc, rec, "Author", sAuthor);
			AppendText(doc, rec, "Title", sTitle);
			AppendText(doc, rec, "ControlNumber", GetControlNumber());
			if (sLinkTag != null && sLinkTag.Length == 3)
			{
				foreach (Field f in FindFields(sLinkTag))
				{
					AppendText(doc, rec, "Accession", GetFieldText(f as VarField, null));
				}
			}
			node.AppendChild(rec);
		}

		private static void AppendText(XmlDocument doc, XmlElement parent, string sName, string sText)
		{
			XmlElement el = doc.CreateElement(sName);
			el.InnerText = (sText == null ? "" : sText);
			parent.AppendChild(el);
		}
	}
}
