/*
 * Shows a classification search page in an embedded browser and lets the user insert a class
 * number they copied to the clipboard into the active bibliographic record. The constructor stores
 * the standard number, author and title. Load turns those values into a query string on the
 * configured Classify UI URL, then sets the window size. The insert buttons read the clipboard and
 * add a variable field through the record's editor. CloseForm saves the window size before
 * closing, and Dispose clears the application's reference to the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataLib;
using UtilityLib;
using OptionsLib;
using System.Resources;
using System.Data;


namespace Connex
{
    internal class ClassifyForm : System.Windows.Forms.Form
    {
        // Windows Form Designer generated code
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.WebBrowser webBrowserPane;
        private System.Windows.Forms.Button InsertClassFieldButton;
        private System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Button InsertAndCloseButton;
        private System.Windows.Forms.Button SettingsButton;
        private System.Windows.Forms.Button GoBackButton;
        private System.Windows.Forms.Button GoForwardButton;
        private System.Windows.Forms.Label InstructionLabel;

        private AppDesktop m_app;
        private string m_sIndex = "";            // we only have the stdnum or VELTARIX num to just redirect the search
        private string m_stdNumber = "";
        private string m_sAuthor = "";
        private string m_sTitle = "";

        // statics
        private static string baseClassifyURL;

        // consts
        private const string query = "?";
        private const string stdnumquery = "search-standnum-txt=";
        private const string authquery = "search-author-txt=";
        private const string titlequery = "search-title-txt=";

        /// <summary>
        /// Null arguments become empty strings, so Load and the property getters can test Length
        /// without null checks. baseClassifyURL is static, so each new form overwrites the value
        /// shared by all instances.
        /// </summary>
        public ClassifyForm(AppDesktop app, string sIndex, string stdNumber, string sAuthor, 
                                                                           string sTitle)
        {
            InitializeComponent();
            m_app = app;
            m_sIndex = (sIndex == null) ? "" : sIndex;
            m_stdNumber = (stdNumber == null) ? "" : stdNumber;
            m_sAuthor = (sAuthor == null) ? "" : sAuthor;
            m_sTitle = (sTitle == null) ? "" : sTitle;
            baseClassifyURL = m_app.m_Options.AccessPageClassifyUIURL;
        }

        private void ClassifyForm_Load(object sender, System.EventArgs e)
        {
            // With no configured URL, the browser keeps the address set in InitializeComponent,
            // and the size restore below is skipped as well.
            if(baseClassifyURL == null)
            {
                // there is no Classify URL to display us to the Classify screen.
                return;
            }

            // Navigating to the record screen is simple.  Only allow the search on one standard number
            // since the UI doesn't support multiples.
            string url = baseClassifyURL;

            if (m_stdNumber.Length > 0)
            {
                // EscapeDataString percent-encodes spaces, ampersands and other reserved
                // characters, so a value cannot break the query string.
                url += query + stdnumquery + Uri.EscapeDataString(m_stdNumber);
            }
            if (m_sAuthor.Length > 0)
            {
                // If the URL is still exactly as long as the base, no parameter has been added
                // yet, so '?' starts the query; otherwise '&' joins it. For example, with no
                // standard number, author Smith and title Moby, the result is
                // base?search-author-txt=Smith&search-title-txt=Moby.
                url += (url.Length == baseClassifyURL.Length) ? query : "&" ;
                url += authquery + Uri.EscapeDataString(m_sAuthor);
            }
            if (m_sTitle.Length > 0)
            {
                url += (url.Length == baseClassifyURL.Length) ? query : "&" ;
                url += titlequery + Uri.EscapeDataString(m_sTitle);
            }

            System.Uri uri = new Uri(url);
            webBrowserPane.Url = uri;

            // Find the right size for this user
            int nHeight = -1;
            int nWidth = -1;
            m_app.m_DialogSettings.GetSetting(this.Name, "height", ref nHeight);
            m_app.m_DialogSettings.GetSetting(this.Name, "width", ref nWidth);
            // Both values start at -1, and the saved size is applied only when both come back
            // non-negative.
            if (nHeight > -1 && nWidth > -1)
            {
                Size = new System.Drawing.Size(nWidth, nHeight);
            }
            else
            {
                int nCurAppHeight = m_app.Size.Height;
                int nCurAppWidth = m_app.Size.Width;
                // Only when the main window is at least 600 pixels each way does the form take
                // three quarters of it. For example, a 1000x800 window gives a form 750 wide and
                // 600 high, using integer division.
                if (nCurAppHeight > 599 && nCurAppWidth > 599)  // 600x800 is a good size
                {
                    Height = (nCurAppHeight - (nCurAppHeight / 4));
                    Width = (nCurAppWidth - (nCurAppWidth / 4));
                }
                // else just leave it at the same defaulted width as everything else
            }
        }

        /// <summary>
        /// Public accessors
        /// </summary>
        public string Index
        {
            get { return m_sIndex; }
            // Each setter keeps the rule that these fields are never null.
            set { m_sIndex = (value == null) ? "" : value; }
        }

        public string StandardNumber
        {
            get { return m_stdNumber; }
            set { m_stdNumber = (value == null) ? "" : value; }
        }

        public string Author
        {
            get { return m_sAuthor; }
            set { m_sAuthor = (value == null) ? "" : value; }
        }

        public string Title
        {
            get { return m_sTitle; }
            set { m_sTitle = (value == null) ? "" : value; }
        }

        /// <summary>
        /// Checks clipboard for text and inserts classification from
        /// the clipboard.  User must copy classification to clipboard.
        /// </summary>
        private void InsertClassFieldButton_Click(object sender, System.EventArgs e)
        {
            InsertClassField();
        }

        /// <summary>
        /// Moves any text found in the clipboard to the record in editor as default 084v
        /// </summary>
        /// <returns>True if the field was inserted</returns>
        private bool InsertClassField()
        {
            bool ret = false;
            // The check below treats null and an empty string alike, so it handles a clipboard
            // that holds no text either way.
            string content = Clipboard.GetText();

            if (content != null && content.Length > 0)
            {
                // Without a record manager, nothing is inserted, no message is shown, and false is
                // returned.
                if (m_app.m_RecordManager != null)
                {
                    // This is the record that is active when the button is clicked, not
                    // necessarily the record the form was opened for.
                    CatRecordLib.CatRecord thisRec = (m_app.m_RecordManager.GetActiveRecord());
                    if (thisRec != null && thisRec.IsBibRecord() == true)
                    {
                        // field wants defaults set
                        CatRecordLib.VarField classField = new CatRecordLib.VarField(m_app.m_Options.ClassifyVarFieldToInsert, content, ' ' ,' ' ,false);
                        // The field is flagged as modified before its editor text is taken, the
                        // same steps Classify uses when it inserts a recommendation automatically.
                        classField.IsModified = true;
                        
                        // now put it on the screen for the user.
                        thisRec.editor.AddVarField(classField.GetTextForEditor(), false);
                        // Reformatting and setting Modified make the change show up in the editor
                        // and count as an unsaved edit.
                        thisRec.Reformat(true);
                        thisRec.Modified = true;
                        ret = true;
                    }
                    else
                    {
                        string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyOnlyAllowedInBibs", AppDesktop.m_ci);
                        MessageBox.Show(m_app, sMessage, m_app.AppName);
                    }
                }
            }
            else
            {
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyClipboardEmpty", AppDesktop.m_ci);
                MessageBox.Show(m_app, sMessage, m_app.AppName);
            }

            return ret;
        }

        /// <summary>
        /// Insert the class number and close the modeless classify form
        /// </summary>
        private void InsertAndCloseButton_Click(object sender, System.EventArgs e)
        {
            // The form closes only after a successful insert, so the user can still see it after
            // an empty-clipboard or non-bib message.
            if (InsertClassField())
            {
                CloseForm();
            }
        }

        /// <summary>
        /// Opens the Tools|Options dialog to the Classify tab
        /// </summary>
        private void SettingsButton_Click(object sender, System.EventArgs e)
        {
            // Options are read when a form is constructed, so a changed URL is used only by forms
            // created afterwards.
            m_app.ShowOptionsDialog(OptionsDlg.enumTabPages.eClassify);
        }

        /// <summary>
        /// Close the form
        /// </summary>
        private void IDCANCEL_Click(object sender, System.EventArgs e)
        {
            // IDCANCEL is also the form's CancelButton, so Escape comes through here and saves the
            // size too.
            CloseForm();
        }

        /// <summary>
        /// Just goes back a page
        /// </summary>
        private void GoBackButton_Click(object sender, System.EventArgs e)
        {
            webBrowserPane.GoBack();
        }

        /// <summary>
        /// Just goes forward a page
        /// </summary>
        private void GoForwardButton_Click(object sender, System.EventArgs e)
        {
            webBrowserPane.GoForward();
        }

        private void SaveSettings()
        {
            m_app.m_DialogSettings.SaveSetting(this.Name, "height", Size.Height);
            m_app.m_DialogSettings.SaveSetting(this.Name, "width", Size.Width);
        }

        private void CloseForm()
        {
            // The size is saved before Close so the next form opened can restore it in Load.
            SaveSettings();
            Close();
        }

        /// <summary>
        /// Overridden Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            // This runs whatever the value of disposing is, after the base cleanup, so the
            // application no longer keeps a reference to a form that has been disposed.
            m_app.m_ClassifyForm = null;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The browser address set here is replaced in ClassifyForm_Load whenever a base URL is
        /// configured.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClassifyForm));
            this.webBrowserPane = new System.Windows.Forms.WebBrowser();
            this.InsertClassFieldButton = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.InsertAndCloseButton = new System.Windows.Forms.Button();
            this.SettingsButton = new System.Windows.Forms.Button();
            this.GoBackButton = new System.Windows.Forms.Button();
            this.GoForwardButton = new System.Windows.Forms.Button();
            this.InstructionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // webBrowserPane
            // 
            resources.ApplyResources(this.webBrowserPane, "webBrowserPane");
            this.webBrowserPane.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPane.Name = "webBrowserPane";
            this.webBrowserPane.Url = new System.Uri("http://classify.veltarix.org/classify2/", System.UriKind.Absolute);
            // 
            // InsertClassFieldButton
            // 
            resources.ApplyResources(this.InsertClassFieldButton, "InsertClassFieldButton");
            this.InsertClassFieldButton.Name = "InsertClassFieldButton";
            this.InsertClassFieldButton.UseVisualStyleBackColor = true;
            this.InsertClassFieldButton.Click += new System.EventHandler(this.InsertClassFieldButton_Click);
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            this.IDCANCEL.UseVisualStyleBackColor = true;
            this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
            // 
            // InsertAndCloseButton
            // 
            resources.ApplyResources(this.InsertAndCloseButton, "InsertAndCloseButton");
            this.InsertAndCloseButton.Name = "InsertAndCloseButton";
            this.InsertAndCloseButton.UseVisualStyleBackColor = true;
            this.InsertAndCloseButton.Click += new System.EventHandler(this.InsertAndCloseButton_Click);
            // 
            // SettingsButton
            // 
            resources.ApplyResources(this.SettingsButton, "SettingsButton");
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.UseVisualStyleBackColor = true;
            this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // GoBackButton
            // 
            resources.ApplyResources(this.GoBackButton, "GoBackButton");
            this.GoBackButton.Name = "GoBackButton";
            this.GoBackButton.UseVisualStyleBackColor = true;
            this.GoBackButton.Click += new System.EventHandler(this.GoBackButton_Click);
            // 
            // GoForwardButton
            // 
            resources.ApplyResources(this.GoForwardButton, "GoForwardButton");
            this.GoForwardButton.Name = "GoForwardButton";
            this.GoForwardButton.UseVisualStyleBackColor = true;
            this.GoForwardButton.Click += new System.EventHandler(this.GoForwardButton_Click);
            // 
            // InstructionLabel
            // 
            resources.ApplyResources(this.InstructionLabel, "InstructionLabel");
            this.InstructionLabel.Name = "InstructionLabel";
            // 
            // ClassifyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.InstructionLabel);
            this.Controls.Add(this.GoForwardButton);
            this.Controls.Add(this.GoBackButton);
            this.Controls.Add(this.SettingsButton);
            this.Controls.Add(this.InsertAndCloseButton);
            this.Controls.Add(this.IDCANCEL);
            this.Controls.Add(this.InsertClassFieldButton);
            this.Controls.Add(this.webBrowserPane);
            this.Name = "ClassifyForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.ClassifyForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
