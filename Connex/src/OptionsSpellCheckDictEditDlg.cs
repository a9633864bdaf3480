/*
 * Lets the user view, edit and import a personal spell-check word list, stored one word per line
 * in a file under the current profile path. Load sets the text box font, builds the file path and
 * fills the box with the stored words in sorted order. Import appends words from a tab-separated
 * .tlx file to the box. Nothing reaches disk until OK calls SaveUserWords, which rewrites the
 * whole file in sorted order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
namespace Connex
{
	/// <summary>
	/// Summary description for OptionsSpellCheckDictEditDlg.
	/// </summary>
	internal class OptionsSpellCheckDictEditDlg : System.Windows.Forms.Form
	{// PROTECTED INSTANCE VARIABLES, CONSTANTS...

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;

//### Subtypes	

		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Created in Load and never added to Controls. Its Sorted flag is what puts the words in
		/// order, both on load and on save.
		/// </summary>
		private System.Windows.Forms.ListBox m_lbSortingBox;
        private System.Windows.Forms.TextBox WordsTextBox;
        protected System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.Container components = null;

// PRIVATE INSTANCE VARIABLES, PROPERTIES, CONSTANTS...
//### Member Data
		private AppDesktop m_App;
		/// <summary>
		/// Full dictionary path, set in Load. Until then it is empty, and LoadUserDicWords skips
		/// reading when it is empty.
		/// </summary>
		private string m_sUserDic = "";

		public OptionsSpellCheckDictEditDlg(AppDesktop app)
		{
			InitializeComponent();
			m_App = app;

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsSpellCheckDictEditDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ImportButton = new System.Windows.Forms.Button();
            this.WordsTextBox = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Name = "IDOK";
            this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ImportButton);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ImportButton
            // 
            resources.ApplyResources(this.ImportButton, "ImportButton");
            this.ImportButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // WordsTextBox
            // 
            this.WordsTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.WordsTextBox, "WordsTextBox");
            this.WordsTextBox.Name = "WordsTextBox";
            // 
            // OptionsSpellCheckDictEditDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.WordsTextBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsSpellCheckDictEditDlg";
            this.ShowInTaskbar = false;
            this.Tag = "OptionsSpellCheckDictEditDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsSpellCheckDictEditDlg_HelpRequested);
            this.Load += new System.EventHandler(this.OptionsSpellCheckDictEditDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Event Handlers

		private void OptionsSpellCheckDictEditDlg_Load(object sender, System.EventArgs e)
  		{
			// Example: a record font size of 18 becomes 15, while 12 is kept as is.
			int sz = (int)m_App.m_Options.RecFontSize;
			if(sz > 15)
				sz = 15;
			WordsTextBox.Font = new Font(m_App.m_Options.RecFontName, (float)sz);

			m_lbSortingBox = new ListBox();
			m_lbSortingBox.Sorted = true;

			// The file name comes from the system resources, so the dictionary path is the current
			// profile folder joined with that name.
			string dicName = AppDesktop.m_SystemResourceMgr.GetString("SpellUserDictionaryName",AppDesktop.m_ci);
			m_sUserDic = Path.Combine(AppDesktop.AppCurrentProfilePath,dicName);

			LoadUserDicWords();

		}
		#endregion

		#region Regular methods
		private void LoadUserDicWords()
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			if(m_sUserDic != null && m_sUserDic != "")
			{
				try
				{
                    // The rest of each line is kept after trimming, and blank or whitespace-only
                    // lines are dropped. Duplicates stay, since a sorted ListBox does not merge
                    // them. Any read error, such as a missing file, is swallowed and leaves the
                    // list as far as it got.
                    using (StreamReader sr = new StreamReader(m_sUserDic))
                    {
                        string word = "";
                        while ((word = sr.ReadLine()) != null)
                        {
                            word = word.Trim();
                            if (word.Length > 0)
                            {
                                m_lbSortingBox.Items.Add(word);
                            }
                        }
                    }
                }
                catch { }
                if (m_lbSortingBox.Items.Count > 0)
                {

				    // Words are joined with CRLF and no trailing line break, so the box holds one
				    // word per line. For example, stored pear then apple show as apple, then pear.
				    bool bFirst = true;
                    foreach (string s in m_lbSortingBox.Items)
                    {
                        if (bFirst)
                        {
                            WordsTextBox.AppendText(s);
                            bFirst = false;
                        }
                        else
                        {
                            WordsTextBox.AppendText("\r\n" + s);
                        }
                    }
                }
			}
			Cursor = System.Windows.Forms.Cursors.Default;

		}
		/// <summary>
		/// Creates the file if it is absent, then opens a StreamWriter that overwrites any old
		/// content. On failure it shows the error message and returns null, and SaveUserWords then
		/// writes nothing.
		/// </summary>
		private StreamWriter OpenUserDic(string sFullPath)
		{
			StreamWriter sw = null;
			try
			{			
				if(!File.Exists(sFullPath))
				{
					File.Create(sFullPath).Dispose();
				}
				
				sw = new StreamWriter(sFullPath);
				
			}
			catch(Exception ex)
			{
				string s = AppDesktop.m_MessageResourceMgr.GetString("SpellCreateUserDicFailed",AppDesktop.m_ci);
				UtilityLib.Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, s);
	    
			}
			return sw;
		}

		private void SaveUserWords()
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// Lines splits the text at line breaks. Empty lines are kept here and written as empty
			// lines, which LoadUserDicWords skips on the next load.
			string[] words = WordsTextBox.Lines;
			
			m_lbSortingBox.Items.Clear();
			m_lbSortingBox.Items.AddRange(words);

			StreamWriter sw = OpenUserDic(m_sUserDic);
			if(sw != null)
			{
                try
                {
                    using (sw)
                    {
                        string sWord = "";
                        // Words are written in the ListBox's sorted order and trimmed as they are
                        // written. The using block disposes the writer, so the file is flushed and
                        // closed, and write errors are swallowed.
                        foreach (string w in m_lbSortingBox.Items)
                        {
                            sWord = w.Trim();
                            sw.WriteLine(sWord);
                        }
                    }
                }
                catch { }
            }
            Cursor = System.Windows.Forms.Cursors.Default;

		}
		//used when Choosing Help with cursor
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void OptionsSpellCheckDictEditDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}
        private void ImportButton_Click(object sender, System.EventArgs e)
        {
            string InitDir = "\\VELTARIXApps\\lex";
            string fileSelected = "";
            openFileDialog1.Filter = ".tlx Files (*.tlx)|*.tlx";
            openFileDialog1.InitialDirectory = InitDir;
            openFileDialog1.FileName = "userdic.tlx";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                fileSelected = openFileDialog1.FileName;
                if (fileSelected != "")
                {
                    // The extension check is case-sensitive, so only a lower-case .tlx extension
                    // is imported. Any other file gets the unsupported-file message.
                    if (Path.GetExtension(fileSelected) == ".tlx")
                    {
                        ImportTLXFile(fileSelected);
                    }
                    else
                    {
                        string s = AppDesktop.m_MessageResourceMgr.GetString("SpellImportFileNotSupported", AppDesktop.m_ci);
                        MessageBox.Show(m_App, s, m_App.AppName);
                    }
                }
            }
        }

        /// <summary>
        /// Appends to the text box without saving. Lines are trimmed, and empty lines and lines
        /// starting with '#' are skipped. Any exception ends the import quietly, and words already
        /// appended stay in the box.
        /// </summary>
        private void ImportTLXFile(string sImportFile)
        {
            try
            {
                string line = "";
                string[] words = null;
                string sWord = "";
                string sFlag = "";
                char[] sep = { '\t' }; //uses tabs as separators 
                using (StreamReader sr = new StreamReader(sImportFile))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.Length > 0 && line[0] != '#') // skip comment lines
                        {
                            // Puts a CRLF before each new entry unless the box is empty, so
                            // imported words follow the existing ones on their own lines.
                            if (WordsTextBox.TextLength > 0)
                            {
                                WordsTextBox.AppendText("\r\n");
                            }
                            words = line.Split(sep); //splits cols based on \t char
                            if (words.Length == 1)
                            {
                                WordsTextBox.AppendText(words[0]);
                            }
                            else if (words.Length > 1)
                            {
                                // The first character of the second column is a flag. Example:
                                // colour TAB Acolor yields color, foo TAB A falls back to the
                                // first column foo, and bar TAB i yields bar. A line baz TAB is
                                // trimmed to baz and taken as a single column.
                                sFlag = words[1].Substring(0, 1);
                                switch (sFlag)
                                {
                                    case "a":
                                    case "A":
                                    case "c":
                                    case "C":
                                        sWord = words[1].Substring(1);
                                        if (sWord == "")
                                        {
                                            sWord = words[0];
                                        }
                                        break;
                                    case "i":
                                    case "e":
                                        sWord = words[0];
                                        break;
                                    default:
                                        break;
                                }
                                if (sWord.Length > 0)
                                {
                                    WordsTextBox.AppendText(sWord);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {}

        }



        /// <summary>
        /// Saves the box contents before the dialog closes. IDOK's DialogResult closes the form
        /// whether or not the save succeeded.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
		{
			SaveUserWords();		
		}
		#endregion
	}
}
