namespace KeymapsLib
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using StringCollection = System.Collections.Specialized.StringCollection;

    /// <summary>
    /// Keymap organizer (Tools > Keymaps > Organizer): two keymap folders side by side, the
    /// profile's keymaps folder on the left and any folder on the right (the same one at first).
    /// Copy and Move act from the list last used to the other one; Delete, Rename, New and Browse
    /// act on the list last used. The arrows on the buttons point at the list a command changes.
    /// </summary>
    public class OrganizerDlg : Form
    {
        private Keymaps m_Keymaps;
        private bool m_bLeftActive = true;

        private TextBox LeftPathTextBox;
        private TextBox RightPathTextBox;
        private ListBox LeftListBox;
        private ListBox RightListBox;
        private Label NameLabel;
        private TextBox NameTextBox;
        private Button CopyButton;
        private Button MoveButton;
        private Button DeleteButton;
        private Button RenameButton;
        private Button NewButton;
        private Button BrowseButton;
        private Button CloseButton;

        public OrganizerDlg(Keymaps keymaps)
        {
            m_Keymaps = keymaps;
            InitializeComponent();
            LeftPathTextBox.Text = m_Keymaps.KeymapsPath;
            RightPathTextBox.Text = m_Keymaps.KeymapsPath;
            FillList(LeftListBox, LeftPathTextBox.Text);
            FillList(RightListBox, RightPathTextBox.Text);
            SetActiveSide(true);
        }

        private void InitializeComponent()
        {
            LeftPathTextBox = new TextBox();
            RightPathTextBox = new TextBox();
            LeftListBox = new ListBox();
            RightListBox = new ListBox();
            NameLabel = new Label();
            NameTextBox = new TextBox();
            CopyButton = new Button();
            MoveButton = new Button();
            DeleteButton = new Button();
            RenameButton = new Button();
            NewButton = new Button();
            BrowseButton = new Button();
            CloseButton = new Button();
            SuspendLayout();

            LeftPathTextBox.ReadOnly = true;
            LeftPathTextBox.SetBounds(12, 12, 220, 20);
            RightPathTextBox.ReadOnly = true;
            RightPathTextBox.SetBounds(352, 12, 220, 20);
            LeftListBox.SetBounds(12, 40, 220, 220);
            LeftListBox.Enter += new EventHandler(LeftListBox_Enter);
            RightListBox.SetBounds(352, 40, 220, 220);
            RightListBox.Enter += new EventHandler(RightListBox_Enter);

            Button[] buttons = { CopyButton, MoveButton, DeleteButton, RenameButton, NewButton, BrowseButton };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(244, 40 + i * 32, 96, 26);
            }
            CopyButton.Click += new EventHandler(CopyButton_Click);
            MoveButton.Click += new EventHandler(MoveButton_Click);
            DeleteButton.Click += new EventHandler(DeleteButton_Click);
            RenameButton.Click += new EventHandler(RenameButton_Click);
            NewButton.Click += new EventHandler(NewButton_Click);
            BrowseButton.Click += new EventHandler(BrowseButton_Click);

            NameLabel.Text = Resources.LoadString(Resources.Type.eMessage, "NameLabel");
            NameLabel.SetBounds(12, 274, 60, 20);
            NameTextBox.SetBounds(76, 272, 264, 20);
            NameTextBox.Text = Resources.LoadString(Resources.Type.eMessage, "NewKeymap");

            CloseButton.Text = Resources.LoadString(Resources.Type.eMessage, "Close");
            CloseButton.DialogResult = DialogResult.OK;
            CloseButton.SetBounds(497, 270, 75, 26);

            Controls.AddRange(new Control[] { LeftPathTextBox, RightPathTextBox, LeftListBox, RightListBox,
                CopyButton, MoveButton, DeleteButton, RenameButton, NewButton, BrowseButton,
                NameLabel, NameTextBox, CloseButton });
            AcceptButton = CloseButton;
            CancelButton = CloseButton;
            ClientSize = new Size(584, 308);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.LoadString(Resources.Type.eMessage, "OrganizerTitle");
            ResumeLayout(false);
            PerformLayout();
        }

        private void FillList(ListBox list, string sPath)
        {
            StringCollection names = new StringCollection();
            m_Keymaps.GetKeymapNames(ref names, sPath);
            list.Items.Clear();
            foreach (string sName in names)
            {
                list.Items.Add(sName);
            }
        }

        private void RefreshLists()
        {
            FillList(LeftListBox, LeftPathTextBox.Text);
            FillList(RightListBox, RightPathTextBox.Text);
        }

        /// <summary>
        /// Sets the buttons' arrows: Copy and Move point at the other list, the others at the
        /// active one.
        /// </summary>
        private void SetActiveSide(bool bLeft)
        {
            m_bLeftActive = bLeft;
            string sToActive = bLeft ? "LeftArrows" : "RightArrows";
            string sToOther = bLeft ? "RightArrows" : "LeftArrows";
            CopyButton.Text = Resources.LoadString(Resources.Type.eMessage, "Copy" + sToOther);
            MoveButton.Text = Resources.LoadString(Resources.Type.eMessage, "Move" + sToOther);
            DeleteButton.Text = Resources.LoadString(Resources.Type.eMessage, "Delete" + sToActive);
            RenameButton.Text = Resources.LoadString(Resources.Type.eMessage, "Rename" + sToActive);
            NewButton.Text = Resources.LoadString(Resources.Type.eMessage, "New" + sToActive);
            BrowseButton.Text = Resources.LoadString(Resources.Type.eMessage, "Browse" + sToActive);
        }

        private void LeftListBox_Enter(object sender, EventArgs e)
        {
            SetActiveSide(true);
        }

        private void RightListBox_Enter(object sender, EventArgs e)
        {
            SetActiveSide(false);
        }

        private ListBox ActiveList
        {
            get { return m_bLeftActive ? LeftListBox : RightListBox; }
        }
        private string ActivePath
        {
            get { return m_bLeftActive ? LeftPathTextBox.Text : RightPathTextBox.Text; }
        }
        private string OtherPath
        {
            get { return m_bLeftActive ? RightPathTextBox.Text : LeftPathTextBox.Text; }
        }

        private bool Confirm(string sMessageId, string sName)
        {
            string sMsg = String.Format(Resources.LoadString(Resources.Type.eMessage, sMessageId), sName);
            return MessageBox.Show(this, sMsg, m_Keymaps.AppName, MessageBoxButtons.YesNo,
                MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        private bool Exists(string sPath, string sName)
        {
            return System.IO.File.Exists(System.IO.Path.Combine(sPath, sName + Keymaps.Extension));
        }

        /// <summary>
        /// The name typed in the name box, or the selected name when the box is empty.
        /// </summary>
        private string TargetName(string sSelected)
        {
            string sName = NameTextBox.Text.Trim();
            return sName.Length > 0 ? sName : sSelected;
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            string sName = (string)ActiveList.SelectedItem;
            if (sName != null)
            {
                string sTarget = TargetName(sName);
                bool bExists = Exists(OtherPath, sTarget);
                if (bExists == false || Confirm("ItemExistMsg", sTarget))
                {
                    m_Keymaps.CopyKeymap(ActivePath, sName, OtherPath, sTarget, bExists);
                    RefreshLists();
                }
            }
        }

        private void MoveButton_Click(object sender, EventArgs e)
        {
            string sName = (string)ActiveList.SelectedItem;
            if (sName != null && Confirm("ItemMoveMsg", sName))
            {
                string sTarget = TargetName(sName);
                if (Exists(OtherPath, sTarget) == true)
                {
                    if (Confirm("ItemExistMsg", sTarget) == false)
                    {
                        return;
                    }
                    m_Keymaps.DeleteKeymap(OtherPath, sTarget);
                }
                m_Keymaps.MoveKeymap(ActivePath, sName, OtherPath, sTarget);
                RefreshLists();
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            string sName = (string)ActiveList.SelectedItem;
            if (sName != null)
            {
                // The default keymap may go too; the keymaps dialog then takes another one.
                bool bDefault = m_Keymaps.DefKeymap != null && sName == m_Keymaps.DefKeymap.Name
                    && Keymaps.NormalizePath(ActivePath) == m_Keymaps.KeymapsPath;
                if (Confirm(bDefault ? "DefDeleteMsg" : "ItemDeleteMsg", sName))
                {
                    m_Keymaps.DeleteKeymap(ActivePath, sName);
                    RefreshLists();
                }
            }
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            string sName = (string)ActiveList.SelectedItem;
            string sNewName = NameTextBox.Text.Trim();
            if (sName != null && sNewName.Length > 0 && sNewName != sName)
            {
                if (Exists(ActivePath, sNewName) == true)
                {
                    MessageBox.Show(this, String.Format(Resources.LoadString(Resources.Type.eMessage, "ItemExistMsg"), sNewName), m_Keymaps.AppName);
                    return;
                }
                m_Keymaps.MoveKeymap(ActivePath, sName, ActivePath, sNewName);
                RefreshLists();
            }
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            string sNewName = NameTextBox.Text.Trim();
            if (sNewName.Length > 0)
            {
                if (Exists(ActivePath, sNewName) == false || Confirm("ItemExistMsg", sNewName))
                {
                    m_Keymaps.CreateKeymap(ActivePath, sNewName);
                    RefreshLists();
                }
            }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = ActivePath;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (m_bLeftActive)
                {
                    LeftPathTextBox.Text = Keymaps.NormalizePath(dlg.SelectedPath);
                }
                else
                {
                    RightPathTextBox.Text = Keymaps.NormalizePath(dlg.SelectedPath);
                }
                RefreshLists();
            }
        }
    }
}
