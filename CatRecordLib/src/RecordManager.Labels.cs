using System;
using LabelEditorLib;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// The alignment label: a test label printed with the label settings, through LabelEditorLib.
	/// </summary>
	public partial class RecordManager
	{
		public void PrintAlignmentLabel(string printer, bool bold, string font, short size, string file, Utility.LabelPrintForm form, Utility.LabelPrintFormat fmt, string top, string left, bool toFile, Utility.LabelPrintOffsetUnits units)
		{
			using (LabelEditView v = new LabelEditView(true))
			{
				v.LabelPrinter = printer;
				v.UseBold = bold;
				v.CtrlFontName = font;
				v.CtrlFontSize = size;
				v.PrintFile = file;
				v.PrintForm = form;
				v.LabelFormat = fmt;
				v.SetPrintOffsets(left, top, units);
				v.PrintToFile = toFile;
				// Every line of spine and pockets marked, so the position of each shows on the stock.
				v.PrintLabel("XXXXXX\rXXXXXX\rXXXXXX\rXXXXXX", "XXXXXXXXXXXXXXXX", "XXXXXXXXXXXXXXXX", "XXXXXXXXXXXXXXXX",
					"XXXXXXXXXXXXXXXX", "XXXXXXXXXXXXXXXX", "XXXXXXXXXXXXXXXX", 1, "", "", "", "");
			}
		}
	}
}
