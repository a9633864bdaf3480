/*
 * Asks whether to append to or overwrite a named file, reporting Yes for append, No for overwrite
 * and Cancel for cancel through the form's DialogResult. The constructor fills a {0} placeholder
 * in the resource-loaded message with the file name. Enter picks overwrite because it is the
 * accept button, and the form shows no control box.
 */
namespace Connex
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for DlgAppendPrompt.
    /// </summary>
    public class DlgAppendPrompt : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonAppend;

        private System.Windows.Forms.Button buttonOverwrite;

        private System.Windows.Forms.Label TextMsg;

        private System.Windows.Forms.Button buttonCancel;

        private System.Windows.Forms.Panel buttonPanel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public DlgAppendPrompt(string sFileName)
        {
            InitializeComponent();

            // If the resource text has a malformed placeholder, string.Format throws and the empty
            // catch keeps the unformatted text, so the dialog still opens.
            try
            {
                string sText = string.Format(TextMsg.Text, sFileName);
                TextMsg.Text = sText;
                // The accessible name is kept equal to the shown text, so screen readers also
                // announce the file name.
                TextMsg.AccessibleName = sText;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAppendPrompt));
            this.buttonAppend = new System.Windows.Forms.Button();
            this.buttonOverwrite = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.TextMsg = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAppend
            // 
            resources.ApplyResources(this.buttonAppend, "buttonAppend");
            this.buttonAppend.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonAppend.Name = "buttonAppend";
            this.buttonAppend.Click += new System.EventHandler(this.buttonAppend_Click);
            // 
            // buttonOverwrite
            // 
            resources.ApplyResources(this.buttonOverwrite, "buttonOverwrite");
            this.buttonOverwrite.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonOverwrite.Name = "buttonOverwrite";
            this.buttonOverwrite.Click += new System.EventHandler(this.buttonOverwrite_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // TextMsg
            // 
            resources.ApplyResources(this.TextMsg, "TextMsg");
            this.TextMsg.Name = "TextMsg";
            this.TextMsg.Click += new System.EventHandler(this.TextMsg_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.buttonOverwrite);
            this.buttonPanel.Controls.Add(this.buttonAppend);
            this.buttonPanel.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // DlgAppendPrompt
            // 
            this.AcceptButton = this.buttonOverwrite;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.TextMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAppendPrompt";
            this.ShowInTaskbar = false;
            this.Tag = "DlgAppendPrompt";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void buttonOverwrite_Click(object sender, System.EventArgs e)
        {
            // Each handler sets the same result the designer gave its button, then closes the
            // form.
            DialogResult = DialogResult.No;
            Close();
        }

        private void buttonAppend_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void TextMsg_Click(object sender, System.EventArgs e)
        {
        }
    }
}
