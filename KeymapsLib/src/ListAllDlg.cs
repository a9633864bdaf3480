namespace KeymapsLib
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Lists every key of a keymap with what it does: the keymap's own keys, the application
    /// defaults it does not override (unless ignored or disabled) and the keys Windows keeps for
    /// itself. Print sends the list to a printer in the DlgPrintFont face.
    /// </summary>
    public class ListAllDlg : Form
    {
        private Keymaps m_Keymaps;
        private Keymap m_Keymap;

        private ListView KeysListView;
        private Button PrintButton;
        private Button CloseButton;

        private static readonly string[] m_asWindowsKeys = { "Alt", "AltF4", "CtrlF4", "CtrlF6", "CtrlShiftF6", "F1", "ShiftF1" };

        public ListAllDlg(Keymaps keymaps, Keymap keymap)
        {
            m_Keymaps = keymaps;
            m_Keymap = keymap;
            InitializeComponent();
            FillList();
        }

        private void InitializeComponent()
        {
            KeysListView = new ListView();
            PrintButton = new Button();
            CloseButton = new Button();
            SuspendLayout();

            KeysListView.View = View.Details;
            KeysListView.FullRowSelect = true;
            KeysListView.Sorting = SortOrder.Ascending;
            KeysListView.SetBounds(12, 12, 560, 300);
            KeysListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            KeysListView.Columns.Add(Resources.LoadString(Resources.Type.eMessage, "KeyHeader"), 120);
            KeysListView.Columns.Add(Resources.LoadString(Resources.Type.eMessage, "TypeHeader"), 90);
            KeysListView.Columns.Add(Resources.LoadString(Resources.Type.eMessage, "ValueHeader"), 250);
            KeysListView.Columns.Add(Resources.LoadString(Resources.Type.eMessage, "SourceHeader"), 90);

            PrintButton.Text = Resources.LoadString(Resources.Type.eMessage, "Print");
            PrintButton.SetBounds(416, 322, 75, 26);
            PrintButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            PrintButton.Click += new EventHandler(PrintButton_Click);
            CloseButton.Text = Resources.LoadString(Resources.Type.eMessage, "Close");
            CloseButton.DialogResult = DialogResult.OK;
            CloseButton.SetBounds(497, 322, 75, 26);
            CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { KeysListView, PrintButton, CloseButton });
            AcceptButton = CloseButton;
            CancelButton = CloseButton;
            ClientSize = new Size(584, 360);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.LoadString(Resources.Type.eMessage, "ListAllTitle") + " - " + m_Keymap.Name;
            ResumeLayout(false);
        }

        private string DisplayValue(string sType, string sValue)
        {
            if (sType == Keymaps.m_sCommand)
            {
                return m_Keymaps.MapIdToLocalMenuName(sValue);
            }
            if (sType == Keymaps.m_sCharacter)
            {
                return UtilityLib.ALAChars.GetDescription(sValue);
            }
            return sValue;
        }

        private void AddRow(string sKey, string sType, string sValue, string sSource)
        {
            ListViewItem item = new ListViewItem(sKey);
            item.SubItems.Add(sType);
            item.SubItems.Add(sValue);
            item.SubItems.Add(sSource);
            KeysListView.Items.Add(item);
        }

        private void FillList()
        {
            KeysListView.Items.Clear();
            foreach (Keymap.Item item in m_Keymap.Items)
            {
                AddRow(item.m_sKey, Keymaps.GetDisplayType(item.m_sType), DisplayValue(item.m_sType, item.m_sValue), m_Keymap.Name);
            }
            Keymap appKeymap = m_Keymaps.AppKeymap;
            if (appKeymap != null && appKeymap != m_Keymap)
            {
                string sApplication = Resources.LoadString(Resources.Type.eMessage, "Application");
                foreach (Keymap.Item item in appKeymap.Items)
                {
                    string sValue = null;
                    // Only defaults that still work: not overridden, not disabled, not ignored.
                    if (m_Keymap.KeyExist(item.m_sKey) == false && appKeymap.GetKeyValue(item.m_sKey, ref sValue) != null)
                    {
                        AddRow(item.m_sKey, Keymaps.GetDisplayType(item.m_sType), DisplayValue(item.m_sType, sValue), sApplication);
                    }
                }
            }
            string sWindows = Resources.LoadString(Resources.Type.eMessage, "Windows");
            foreach (string sId in m_asWindowsKeys)
            {
                AddRow(Resources.LoadString(Resources.Type.eMessage, sId), "",
                    Resources.LoadString(Resources.Type.eMessage, sId + "Definition"), sWindows);
            }
        }

        private int m_nPrintRow = 0;

        private void PrintButton_Click(object sender, EventArgs e)
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = Text;
            doc.PrintPage += new PrintPageEventHandler(OnPrintPage);
            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_nPrintRow = 0;
                doc.Print();
            }
        }

        /// <summary>
        /// One row per line, the four columns at fixed tab stops, as many rows per page as fit.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(Resources.LoadString(Resources.Type.eSystem, "DlgPrintFont"), 10))
            {
                // In points: Mono prints text one unit to 1/72 inch whatever the page unit, while the page gives its bounds in 1/100 inch.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                float fLine = font.GetHeight(e.Graphics);
                float y = bounds.Top;
                float[] afStops = { 0, 130 * 0.72f, 230 * 0.72f, 470 * 0.72f };
                if (m_nPrintRow == 0)
                {
                    e.Graphics.DrawString(Text, font, Brushes.Black, bounds.Left, y);
                    y += fLine * 2;
                }
                while (m_nPrintRow < KeysListView.Items.Count && y + fLine <= bounds.Bottom)
                {
                    ListViewItem item = KeysListView.Items[m_nPrintRow];
                    for (int i = 0; i < item.SubItems.Count && i < afStops.Length; i++)
                    {
                        e.Graphics.DrawString(item.SubItems[i].Text, font, Brushes.Black, bounds.Left + afStops[i], y);
                    }
                    y += fLine;
                    m_nPrintRow++;
                }
                e.HasMorePages = m_nPrintRow < KeysListView.Items.Count;
            }
        }
    }
}
