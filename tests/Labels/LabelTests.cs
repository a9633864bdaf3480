using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxLABELEDITORLib;
using global::UtilityLib;
using LabelEditorLib;
using Xunit;

namespace Connex.Tests.Labels
{
	// Label editing and printing through LabelEditView as the program uses it (needs DISPLAY).
	[Collection("UtilityLib")]
	public class LabelTests : IDisposable
	{
		private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "labels-" + Guid.NewGuid().ToString("N") + ".txt");

		public LabelTests()
		{
			Connex.Tests.UtilityLib.AlaCharsFile.Ensure();
		}

		public void Dispose()
		{
			File.Delete(m_sFile);
		}

		private static T Field<T>(LabelEditView view, string sName)
		{
			return (T)typeof(LabelEditView).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		}

		private static LabelEditView Editor(Utility.LabelPrintFormat eFormat)
		{
			LabelEditView view = new LabelEditView();
			view.Spine = "PS3545\r\n.E6";
			view.Pocket1CallNumber = "PS3545 .E6";
			view.Pocket1Author = "Smith, John";
			view.Pocket1Title = "Tales of the sea";
			view.Pocket2Author = "Smith, John";
			view.Pocket2Title = "Tales of the sea";
			view.SelectFormat(eFormat);
			Application.DoEvents();
			return view;
		}

		private LabelEditView Printer(Utility.LabelPrintFormat eFormat, Utility.LabelPrintForm eForm)
		{
			LabelEditView view = new LabelEditView(true);
			view.PrintToFile = true;
			view.PrintFile = m_sFile;
			view.PromptForOptions = false;
			view.LabelFormat = eFormat;
			view.PrintForm = eForm;
			return view;
		}

		[Fact]
		public void EditsEachFormatAndTogglesMirroredEditing()
		{
			foreach (Utility.LabelPrintFormat eFormat in Enum.GetValues(typeof(Utility.LabelPrintFormat)))
			{
				using (LabelEditView view = Editor(eFormat))
				{
					dynamic ctl = Field<Control>(view, "axLabel" + eFormat);
					Assert.True(ctl.Visible);
					Assert.Equal("PS3545\r\n.E6", ctl.GetSpine());
					if (eFormat != Utility.LabelPrintFormat.SP1)
					{
						Assert.Equal("PS3545 .E6", ctl.GetPocket1CallNumber());
						Assert.Equal("Smith, John", ctl.GetPocket1Author());
						ctl.SetPocket1Title("Tales of the deep sea");
						Assert.Equal("Tales of the deep sea", ctl.GetPocket1Title());
					}
				}
			}
			using (LabelEditView view = Editor(Utility.LabelPrintFormat.SL4))
			{
				int nSaved = 0;
				view.SaveSettingsEvent = delegate { nSaved++; };
				AxLabelSL4 ctl = Field<AxLabelSL4>(view, "axLabelSL4");
				CheckBox mirror = ((Control)ctl.GetOcx()).Controls.OfType<CheckBox>().Single();
				mirror.Checked = true;
				Assert.True(view.MirrorEdits);
				Assert.Equal(1, ctl.IsMirrored());
				Assert.Equal(1, nSaved);
			}
		}

		[Fact]
		public void EditorKeepsTheLineAndWidthLimitsOfTheFormat()
		{
			using (LabelEditView view = Editor(Utility.LabelPrintFormat.SL4))
			{
				AxLabelSL4 ctl = Field<AxLabelSL4>(view, "axLabelSL4");
				ctl.SetPocket1Author("A very long author name that exceeds the pocket\rSecond line\rThird line");
				Assert.Equal("A very long author name that\r\nexceeds the pocket", ctl.GetPocket1Author());
				ctl.SetSpine("ABCDEFGHIJ");
				Assert.Equal("ABCDEFGH\r\nIJ", ctl.GetSpine());
			}
		}

		[Fact]
		public void TypingLineBreaksKeepsTheCaretAfterTheTypedText()
		{
			using (LabelEditView view = Editor(Utility.LabelPrintFormat.SL4))
			{
				AxLabelSL4 ctl = Field<AxLabelSL4>(view, "axLabelSL4");
				TextBox spine = ((Control)ctl.GetOcx()).Controls.OfType<TextBox>().First();
				spine.Text = "";
				// as typed: Mono keeps a typed Return as "\n"
				foreach (char c in "QL737\n.C25\nV49\n2025\nOTR")
					spine.SelectedText = c.ToString();
				Assert.Equal("QL737\r\n.C25\r\nV49\r\n2025\r\nOTR", ctl.GetSpine());
			}
		}

		[Fact]
		public void PrintsTheLabelToTheFileLaidOutWithOffsetsAndStartCell()
		{
			using (LabelEditView view = Printer(Utility.LabelPrintFormat.SLB, Utility.LabelPrintForm.Sheet))
			{
				view.SetPrintOffsets("0.5", "0.5", Utility.LabelPrintOffsetUnits.Inches);
				view.SetStartColRow(2, 1);
				view.PrintLabel("PS3545\r\n.E6", "PS3545 .E6", "Smith, John", "Tales", "", "", "", 1, "MAIN", "c.1", "", "");
				Assert.Equal(1, view.PrintedStatus);
			}
			string[] aLines = File.ReadAllText(m_sFile).Split(new[] { "\r\n" }, StringSplitOptions.None);
			// 0.5 inch: 3 lines down, 5 columns in; second column of 38-character cells plus a 2-character gap
			Assert.Equal(new string(' ', 45) + "PS3545    PS3545 .E6", aLines[3]);
			Assert.Equal(new string(' ', 45) + ".E6       Smith, John", aLines[4]);
			Assert.Equal(new string(' ', 55) + "Tales", aLines[5]);
			Assert.Equal(new string(' ', 55) + "MAIN c.1", aLines[9]);
		}

		[Fact]
		public void PrintingForAHoldingCodeAgainStampsTheCallNumberOnce()
		{
			using (LabelEditView view = Printer(Utility.LabelPrintFormat.SLB, Utility.LabelPrintForm.Sheet))
			{
				view.Spine = "PS3545\r\n.E6";
				view.Pocket1CallNumber = view.Pocket2CallNumber = "PS3545 .E6";
				view.Pocket1Author = view.Pocket2Author = "Smith, John";
				view.Pocket1Title = view.Pocket2Title = "Tales";
				view.AddStamp("MAIN", new System.Collections.Specialized.StringCollection { "REF" }, false, true);
				view.PrintLabel("MAIN", "", "", "", "", 1);
				view.PrintLabel("MAIN", "", "", "", "", 1);
			}
			string sText = File.ReadAllText(m_sFile);
			Assert.Contains("REF PS3545 .E6", sText);
			Assert.DoesNotContain("REF REF", sText);
		}

		[Fact]
		public void LabelsOfABatchShareOneDocumentUntilTheBatchEnds()
		{
			using (LabelEditView view = Printer(Utility.LabelPrintFormat.SP1, Utility.LabelPrintForm.Continuous))
			{
				Assert.True(view.StartBatchJob());
				view.PrintLabel("CD 101", "", "", "", "", "", "", 1, "", "", "", "");
				view.PrintLabel("CD 102", "", "", "", "", "", "", 2, "", "", "", "");
				Assert.False(File.Exists(m_sFile));
				view.EndBatchJob();
			}
			string[] aLines = File.ReadAllText(m_sFile).Split(new[] { "\r\n" }, StringSplitOptions.None);
			// one ribbon: each label 3 spine lines + constants + gap
			Assert.Equal(new[] { "CD 101", "CD 102", "CD 102" }, new[] { aLines[0], aLines[5], aLines[10] });
		}
	}
}
