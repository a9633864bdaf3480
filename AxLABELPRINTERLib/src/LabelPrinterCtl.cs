namespace AxLABELPRINTERLib
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using LABELPRINTERLib;

    /// <summary>
    /// The label printer: the managed control behind AxLabelPrinterFont/AxLabelPrinter (the ActiveX
    /// LabelPrinterFont/LabelPrinter controls do not exist under Mono). A document collects the labels
    /// (spine and pockets, per copy); EndDoc lays them out on the page in a fixed character grid (10
    /// characters and 6 lines an inch, a letter page) per label format and form, with the start cell and
    /// the offsets applied, and prints the page through System.Drawing.Printing, or in print-to-file mode
    /// appends the laid-out page as text to the file.
    /// Formats (short): 0 SL4, 1 SL6, 2 SLB, 3 SP1; forms: 0 continuous, 1 sheet (UtilityLib.Utility).
    /// </summary>
    public class LabelPrinterCtl : _DLabelPrinterFont, _DLabelPrinter
    {
        public const short SL4 = 0, SL6 = 1, SLB = 2, SP1 = 3;
        public const short Continuous = 0, Sheet = 1;
        public const int SpineWidth = 8;
        public const int PocketWidth = 28;
        public const int Gap = 2;
        public const int PageColumns = 85;
        public const int PageLines = 66;

        private class LabelData
        {
            public short Format;
            public string[] Spine;
            public string[] Pocket1;
            public string[] Pocket2;
            public string Constants1;
            public string Constants2;
        }

        private ArrayList m_aSinks = new ArrayList();
        private string m_sOutput = "";
        private bool m_bPrintToFile = false;
        private string m_sFontName = "Courier New";
        private bool m_bBold = false;
        private short m_shFontSize = 12;
        private short m_shFormat = SL4;
        private short m_shForm = Continuous;
        private short m_shTop = 0;
        private short m_shLeft = 0;
        private short m_shStartCol = 1;
        private short m_shStartRow = 1;
        private bool m_bDocOpen = false;
        private ArrayList m_aLabels = new ArrayList();
        private string[] m_aPages;
        private int m_nPrintPage;

        /// <summary>
        /// The event sinks connected to the control (ManagedAxHost.ConnectionPointCookie).
        /// </summary>
        internal ArrayList Sinks
        {
            get { return m_aSinks; }
        }

        public static int SpineLines(short shFormat)
        {
            return shFormat == SL6 ? 8 : (shFormat == SP1 ? 3 : 6);
        }

        public static int PocketLines(short shFormat)
        {
            return shFormat == SL6 ? 8 : (shFormat == SP1 ? 0 : 5);
        }

        public static int Pockets(short shFormat)
        {
            return (shFormat == SL4 || shFormat == SL6) ? 2 : (shFormat == SLB ? 1 : 0);
        }

        /// <summary>
        /// Size of one label in characters and lines (spine, pockets, the constants line and a gap line).
        /// </summary>
        public static void GetCellSize(short shFormat, out int nWidth, out int nHeight)
        {
            nWidth = SpineWidth + Pockets(shFormat) * (Gap + PocketWidth);
            nHeight = Math.Max(SpineLines(shFormat), PocketLines(shFormat)) + 2;
        }

        /// <summary>
        /// Columns and rows of labels on a sheet.
        /// </summary>
        public static void GetSheetSize(short shFormat, out int nColumns, out int nRows)
        {
            int nWidth, nHeight;
            GetCellSize(shFormat, out nWidth, out nHeight);
            nColumns = Math.Max(1, (PageColumns + Gap) / (nWidth + Gap));
            nRows = Math.Max(1, PageLines / nHeight);
        }

        public void InitPrinterCtrl(string lpszOutputName, bool bPrintToFile, string lpszFontFaceName, bool bUseBoldFace)
        {
            m_sOutput = lpszOutputName == null ? "" : lpszOutputName;
            m_bPrintToFile = bPrintToFile;
            m_sFontName = lpszFontFaceName;
            m_bBold = bUseBoldFace;
        }

        public void InitPrinterCtrl(string lpszOutputName, bool bPrintToFile, string lpszFontFaceName, bool bUseBoldFace, short unFontSize)
        {
            InitPrinterCtrl(lpszOutputName, bPrintToFile, lpszFontFaceName, bUseBoldFace);
            m_shFontSize = unFontSize;
        }

        public void SetPrintInfo(short shLabelFormat, short shLabelForm, short shStartingOffsetTop, short shStartingOffsetLeft)
        {
            m_shFormat = shLabelFormat;
            m_shForm = shLabelForm;
            m_shTop = shStartingOffsetTop;
            m_shLeft = shStartingOffsetLeft;
        }

        public void SetStartColRow(short shStartCol, short shStartRow)
        {
            m_shStartCol = shStartCol;
            m_shStartRow = shStartRow;
        }

        /// <summary>
        /// Opens a document. Interactive printing to a printer lets the user pick it; a cancel ends the
        /// document before it starts.
        /// </summary>
        public bool StartDoc(bool bInteractive)
        {
            m_aLabels.Clear();
            m_bDocOpen = true;
            if (bInteractive && !m_bPrintToFile)
            {
                using (PrintDialog dlg = new PrintDialog())
                {
                    dlg.PrinterSettings = new PrinterSettings();
                    if (m_sOutput.Length > 0)
                    {
                        dlg.PrinterSettings.PrinterName = m_sOutput;
                    }
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        AbortPrinting();
                        return false;
                    }
                    m_sOutput = dlg.PrinterSettings.PrinterName;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the label to the open document, once per copy: 1 when added, 0 when no document is open.
        /// </summary>
        public short PrintLabel(string lpszSpine, string lpszPocket1, string lpszPocket2, short unCopies, string lpszConstant1, string lpszConstant2, string lpszNumbers1, string lpszNumbers2, short shFormat)
        {
            if (!m_bDocOpen)
            {
                return 0;
            }
            LabelData label = new LabelData();
            label.Format = shFormat;
            label.Spine = Lines(lpszSpine, SpineWidth, SpineLines(shFormat));
            label.Pocket1 = Pockets(shFormat) > 0 ? Lines(lpszPocket1, PocketWidth, PocketLines(shFormat)) : new string[0];
            label.Pocket2 = Pockets(shFormat) > 1 ? Lines(lpszPocket2, PocketWidth, PocketLines(shFormat)) : new string[0];
            label.Constants1 = Join(lpszConstant1, lpszNumbers1);
            label.Constants2 = Join(lpszConstant2, lpszNumbers2);
            for (int i = 0; i < Math.Max((short)1, unCopies); i++)
            {
                m_aLabels.Add(label);
            }
            return 1;
        }

        private static string Join(string sConstant, string sNumbers)
        {
            return ((sConstant == null ? "" : sConstant.Trim()) + " " + (sNumbers == null ? "" : sNumbers.Trim())).Trim();
        }

        /// <summary>
        /// The text's lines, each longer line broken at the width, at most nMaxLines.
        /// </summary>
        private static string[] Lines(string sText, int nWidth, int nMaxLines)
        {
            ArrayList aLines = new ArrayList();
            if (sText != null && sText.Length > 0)
            {
                foreach (string sSource in sText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
                {
                    string sLine = sSource;
                    while (sLine.Length > nWidth)
                    {
                        aLines.Add(sLine.Substring(0, nWidth));
                        sLine = sLine.Substring(nWidth);
                    }
                    aLines.Add(sLine);
                }
            }
            while (aLines.Count > nMaxLines)
            {
                aLines.RemoveAt(aLines.Count - 1);
            }
            return (string[])aLines.ToArray(typeof(string));
        }

        /// <summary>
        /// The pages of the document as text: the labels in the cells of the form from the start cell on,
        /// the offsets (hundredths of an inch) as leading lines and columns. Pages are separated by a form feed.
        /// </summary>
        public string[] LayOut()
        {
            int nWidth, nHeight, nColumns, nRows;
            GetCellSize(m_shFormat, out nWidth, out nHeight);
            int nLeft = Math.Max(0, (int)Math.Round(m_shLeft / 10.0));
            int nTop = Math.Max(0, (int)Math.Round(m_shTop * 6 / 100.0));
            int nFirst;
            int nPerPage;
            if (m_shForm == Sheet)
            {
                GetSheetSize(m_shFormat, out nColumns, out nRows);
                nPerPage = nColumns * nRows;
                int nCol = Math.Min(Math.Max(1, (int)m_shStartCol), nColumns);
                int nRow = Math.Min(Math.Max(1, (int)m_shStartRow), nRows);
                nFirst = (nRow - 1) * nColumns + (nCol - 1);
            }
            else
            {
                // A continuous form is one column of labels on one ribbon; the start row skips labels.
                nColumns = 1;
                nPerPage = int.MaxValue;
                nFirst = Math.Max(1, (int)m_shStartRow) - 1;
            }
            ArrayList aPages = new ArrayList();
            for (int i = 0; i < m_aLabels.Count; i++)
            {
                int nCell = nFirst + i;
                int nPage = nCell / nPerPage;
                int nPos = nCell % nPerPage;
                while (aPages.Count <= nPage)
                {
                    aPages.Add(new ArrayList());
                }
                ArrayList aPage = (ArrayList)aPages[nPage];
                int y = nTop + (nPos / nColumns) * nHeight;
                int x = nLeft + (nPos % nColumns) * (nWidth + Gap);
                PutLabel(aPage, x, y, nWidth, (LabelData)m_aLabels[i]);
            }
            string[] aText = new string[aPages.Count];
            for (int p = 0; p < aPages.Count; p++)
            {
                StringBuilder sb = new StringBuilder();
                foreach (StringBuilder sbLine in (ArrayList)aPages[p])
                {
                    sb.Append(sbLine.ToString().TrimEnd(' '));
                    sb.Append("\r\n");
                }
                aText[p] = sb.ToString();
            }
            return aText;
        }

        private static void PutLabel(ArrayList aPage, int x, int y, int nWidth, LabelData label)
        {
            int nPocketX = x + SpineWidth + Gap;
            PutLines(aPage, x, y, label.Spine);
            PutLines(aPage, nPocketX, y, label.Pocket1);
            PutLines(aPage, nPocketX + PocketWidth + Gap, y, label.Pocket2);
            int nConstY = y + Math.Max(SpineLines(label.Format), PocketLines(label.Format));
            if (Pockets(label.Format) == 2)
            {
                PutText(aPage, nPocketX, nConstY, Cut(label.Constants1, PocketWidth));
                PutText(aPage, nPocketX + PocketWidth + Gap, nConstY, Cut(label.Constants2, PocketWidth));
            }
            else
            {
                int nX = Pockets(label.Format) == 1 ? nPocketX : x;
                PutText(aPage, nX, nConstY, Cut((label.Constants1 + "  " + label.Constants2).Trim(), x + nWidth - nX));
            }
        }

        private static string Cut(string s, int nWidth)
        {
            return s.Length > nWidth ? s.Substring(0, nWidth) : s;
        }

        private static void PutLines(ArrayList aPage, int x, int y, string[] aLines)
        {
            for (int i = 0; i < aLines.Length; i++)
            {
                PutText(aPage, x, y + i, aLines[i]);
            }
        }

        private static void PutText(ArrayList aPage, int x, int y, string sText)
        {
            while (aPage.Count <= y)
            {
                aPage.Add(new StringBuilder());
            }
            StringBuilder sbLine = (StringBuilder)aPage[y];
            if (sbLine.Length < x + sText.Length)
            {
                sbLine.Append(' ', x + sText.Length - sbLine.Length);
            }
            for (int i = 0; i < sText.Length; i++)
            {
                sbLine[x + i] = sText[i];
            }
        }

        /// <summary>
        /// Ends the document: the laid-out pages go to the file (appended; asked for when none is set) or to
        /// the printer.
        /// </summary>
        public void EndDoc()
        {
            if (!m_bDocOpen)
            {
                return;
            }
            m_bDocOpen = false;
            if (m_aLabels.Count == 0)
            {
                return;
            }
            m_aPages = LayOut();
            m_aLabels.Clear();
            if (m_bPrintToFile)
            {
                if (m_sOutput.Length == 0)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.OverwritePrompt = false;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            RaisePrintCancelled();
                            return;
                        }
                        m_sOutput = dlg.FileName;
                    }
                }
                File.AppendAllText(m_sOutput, string.Join("\f", m_aPages), new UTF8Encoding(false));
            }
            else
            {
                using (PrintDocument doc = new PrintDocument())
                {
                    if (m_sOutput.Length > 0)
                    {
                        doc.PrinterSettings.PrinterName = m_sOutput;
                    }
                    doc.DocumentName = "Labels";
                    m_nPrintPage = 0;
                    doc.PrintPage += new PrintPageEventHandler(OnPrintPage);
                    doc.Print();
                }
            }
        }

        /// <summary>
        /// Draws one laid-out page: 10 characters and 6 lines an inch from the page's top left corner.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = PrintFont())
            {
                string[] aLines = m_aPages[m_nPrintPage].Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // In points (7.2 a character, 12 a line): Mono prints text one unit to 1/72 inch whatever the page unit.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                for (int i = 0; i < aLines.Length; i++)
                {
                    for (int j = 0; j < aLines[i].Length; j++)
                    {
                        e.Graphics.DrawString(aLines[i][j].ToString(), font, Brushes.Black, j * 7.2f, i * 12f);
                    }
                }
            }
            m_nPrintPage++;
            e.HasMorePages = m_nPrintPage < m_aPages.Length;
        }

        /// <summary>
        /// The label font; where it is not installed, the installed fixed-pitch font.
        /// </summary>
        private Font PrintFont()
        {
            FontStyle style = m_bBold ? FontStyle.Bold : FontStyle.Regular;
            Font font = new Font(m_sFontName == null ? "" : m_sFontName, m_shFontSize, style);
            if (font.Name != m_sFontName)
            {
                font.Dispose();
                font = new Font(FontFamily.GenericMonospace, m_shFontSize, style);
            }
            return font;
        }

        /// <summary>
        /// Drops the labels of the open document and tells the host printing was cancelled.
        /// </summary>
        public void AbortPrinting()
        {
            m_aLabels.Clear();
            m_bDocOpen = false;
            RaisePrintCancelled();
        }

        private void RaisePrintCancelled()
        {
            foreach (object sink in m_aSinks.ToArray())
            {
                if (sink is _DLabelPrinterFontEvents)
                {
                    ((_DLabelPrinterFontEvents)sink).PrintCancelled();
                }
                else if (sink is _DLabelPrinterEvents)
                {
                    ((_DLabelPrinterEvents)sink).PrintCancelled();
                }
            }
        }

        public void AboutBox()
        {
            MessageBox.Show("Label printer: SL4, SL6, SLB and SP1 labels on continuous forms and sheets.", "Label Printer");
        }
    }
}
