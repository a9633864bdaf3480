using System;
using System.Windows.Forms;

namespace LabelEditorLib
{
	public partial class LabelEditView
	{
		/// <summary>
		/// Set once the start position was asked for in the open print document.
		/// </summary>
		private bool m_bOptionsPrompted = false;

		/// <summary>
		/// Prints one label through the printer control: the pockets composed for the label format, the
		/// printer set up from the print options, the start position asked for (sheets, when PromptForOptions
		/// is set) once per document. A label printed outside a batch opens and ends its own document.
		/// The printed status is kept in PrintedStatus.
		/// </summary>
		private void PrintLabelInternal ( string sSpine, string sPocket1Call, string sPocket1Author, string sPocket1Title,
			string sPocket2Call, string sPocket2Author, string sPocket2Title )
		{
			bool bStartedHere = !m_bBatchRunning;
			m_shLabelPrintedStatus = FALSE;

			axLabelPrinterFontCtrl.InitPrinterCtrl ( m_bPrintToFile ? m_sPrintFile : m_sLabelPrinter, m_bPrintToFile,
				m_sLabelCtrlFontName, m_bUseBold, m_shLabelCtrlFontSize );
			if (bStartedHere)
			{
				StartBatchJob();
			}
			axLabelPrinterFontCtrl.SetPrintInfo ( (short)m_eLabelFormat, (short)m_PrintForm, m_shStartingOffsetTop, m_shStartingOffsetLeft );

			if (m_bPromptForOptions && !m_bOptionsPrompted && m_PrintForm == UtilityLib.Utility.LabelPrintForm.Sheet)
			{
				int nMaxCol, nMaxRow;
				AxLABELPRINTERLib.LabelPrinterCtl.GetSheetSize ( (short)m_eLabelFormat, out nMaxCol, out nMaxRow );
				using (PrintOptions options = new PrintOptions ( Math.Min(m_nStartCol, nMaxCol), Math.Min(m_nStartRow, nMaxRow), nMaxCol, nMaxRow ))
				{
					if (options.ShowDialog() != DialogResult.OK)
					{
						axLabelPrinterFontCtrl.AbortPrinting();
						m_bBatchRunning = false;
						return;
					}
					m_nStartCol = options.ColumnStart;
					m_nStartRow = options.RowStart;
				}
				axLabelPrinterFontCtrl.SetStartColRow ( (short)m_nStartCol, (short)m_nStartRow );
				m_bOptionsPrompted = true;
			}

			string sPocket1 = ComposePocketData ( sPocket1Call, sPocket1Author, sPocket1Title, m_eLabelFormat );
			string sPocket2 = ComposePocketData ( sPocket2Call, sPocket2Author, sPocket2Title, m_eLabelFormat );

			m_shLabelPrintedStatus = axLabelPrinterFontCtrl.PrintLabel ( sSpine, sPocket1, sPocket2, m_shCopies,
				m_sPrintConst1, m_sPrintConst2, m_Numbers1, m_Numbers2, (short)m_eLabelFormat );

			if (bStartedHere)
			{
				EndBatchJob();
			}
		}
	}
}
