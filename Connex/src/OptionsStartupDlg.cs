/*
 * Lets the user choose what happens at startup: nothing, run a macro, or open a favorite dialog.
 * The caller passes in the current choice, macro name and favorite-dialog tag. Load fills both
 * combo boxes and builds m_htDialogs, which maps each localized display string to a menu tag. It
 * then restores the passed-in selections and sets the radio buttons. After the dialog closes,
 * StartupRadioChosen reflects the choice only if OK was clicked, while StartupMacro and
 * FavoriteDialog read the combo boxes directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;
using System.Security.Cryptography;
using System.Text;
using System.Resources;

using Microsoft.Win32;
using System.Security.Principal;

namespace Connex
{
	/// <summary>
	/// Summary description for OptionsStartupDlg.
	/// </summary>
	internal class OptionsStartupDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;

		/// <summary>
		/// Maps localized display text to a menu tag string; filled in Load and read in both
		/// directions. Hashtable.Add throws on a duplicate or null key, so every localized string
		/// added here must be distinct and non-null.
		/// </summary>
		private Hashtable m_htDialogs = new Hashtable();

// from caller before dialog box brought up:
		private OptionsLib.StartupRadio m_eStartupRadioChosen = OptionsLib.StartupRadio.eUnknown;
		private string m_sStartupMacro = "";
		private string m_sFavoriteDlg = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton MacroRadio;
		private System.Windows.Forms.Label MainLabel;
		private System.Windows.Forms.RadioButton MyFavoriteDialogRadio;
		private System.Windows.Forms.ComboBox FavoriteDialogComboBox;
		private System.Windows.Forms.RadioButton NoneRadio;
		private System.Windows.Forms.ComboBox MacroComboBox;

		/// <summary>
		/// Only stores the caller's values; the controls are not filled until Load, which needs
		/// these fields.
		/// </summary>
		public OptionsStartupDlg(AppDesktop app, OptionsLib.StartupRadio eRadio, string sStartupMacro, string sFavoriteDlg)
		{
			InitializeComponent();

			m_App = app;
			m_eStartupRadioChosen = eRadio;
			m_sStartupMacro = sStartupMacro;
			m_sFavoriteDlg = sFavoriteDlg;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connex.OptionsStartupDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.MacroComboBox = new System.Windows.Forms.ComboBox();
			this.MacroRadio = new System.Windows.Forms.RadioButton();
			this.MyFavoriteDialogRadio = new System.Windows.Forms.RadioButton();
			this.MainLabel = new System.Windows.Forms.Label();
			this.FavoriteDialogComboBox = new System.Windows.Forms.ComboBox();
			this.NoneRadio = new System.Windows.Forms.RadioButton();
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
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// MacroComboBox
			// 
			resources.ApplyResources(this.MacroComboBox, "MacroComboBox");
			this.MacroComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MacroComboBox.Name = "MacroComboBox";
			this.MacroComboBox.SelectedIndexChanged += new System.EventHandler(this.MacroComboBox_SelectedIndexChanged);
			// 
			// MacroRadio
			// 
			resources.ApplyResources(this.MacroRadio, "MacroRadio");
			this.MacroRadio.Name = "MacroRadio";
			this.MacroRadio.CheckedChanged += new System.EventHandler(this.MacroRadio_CheckedChanged);
			// 
			// MyFavoriteDialogRadio
			// 
			resources.ApplyResources(this.MyFavoriteDialogRadio, "MyFavoriteDialogRadio");
			this.MyFavoriteDialogRadio.Name = "MyFavoriteDialogRadio";
			this.MyFavoriteDialogRadio.CheckedChanged += new System.EventHandler(this.MyFavoriteDialogRadio_CheckedChanged);
			// 
			// MainLabel
			// 
			resources.ApplyResources(this.MainLabel, "MainLabel");
			this.MainLabel.Name = "MainLabel";
			// 
			// FavoriteDialogComboBox
			// 
			resources.ApplyResources(this.FavoriteDialogComboBox, "FavoriteDialogComboBox");
			this.FavoriteDialogComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FavoriteDialogComboBox.Name = "FavoriteDialogComboBox";
			this.FavoriteDialogComboBox.SelectedIndexChanged += new System.EventHandler(this.FavoriteDialogComboBox_SelectedIndexChanged);
			// 
			// NoneRadio
			// 
			resources.ApplyResources(this.NoneRadio, "NoneRadio");
			this.NoneRadio.Name = "NoneRadio";
			this.NoneRadio.CheckedChanged += new System.EventHandler(this.NoneRadio_CheckedChanged);
			// 
			// OptionsStartupDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.NoneRadio);
			this.Controls.Add(this.FavoriteDialogComboBox);
			this.Controls.Add(this.MainLabel);
			this.Controls.Add(this.MyFavoriteDialogRadio);
			this.Controls.Add(this.MacroRadio);
			this.Controls.Add(this.MacroComboBox);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsStartupDlg";
			this.ShowInTaskbar = false;
			this.Tag = "OptionsStartupDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsStartupDlg_HelpRequested);
			this.Load += new System.EventHandler(this.OptionsStartupDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order matters: fill the items, then restore the selections, then set the radios,
		/// then enable the controls.
		/// </summary>
		private void OptionsStartupDlg_Load(object sender, System.EventArgs e)
		{
			if ( m_App != null &&
				 m_App.m_Keymaps != null &&
				 m_App.m_Keymaps.m_Macros != null )
			{
				// The leading blank entry lets "no macro" be selected; an empty m_sStartupMacro
				// then matches it. If the app has no macro list, the box stays empty and no macro
				// can be chosen.
				MacroComboBox.Items.Add("");
				for (int i = 0; i < m_App.m_Keymaps.m_Macros.Count; i++)
				{
					MacroComboBox.Items.Add(m_App.m_Keymaps.m_Macros[i]);
				}
			}

			string sLogon = 
				AppDesktop.m_MessageResourceMgr.GetString("Logon",
				AppDesktop.m_ci);

			string sLogonSearchWorldCat = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusSearchWorldCat",
				AppDesktop.m_ci);

			string sLogonBrowseWorldCat = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusBrowseWorldCat",
				AppDesktop.m_ci);

			string sLogonSearchLCAuth = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusSearchLCAuth",
				AppDesktop.m_ci);

			string sLogonBrowseLCAuth = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusBrowseLCAuth",
				AppDesktop.m_ci);

			string sLogonSearchOnlineBibSF = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusSearchOnlineBibSF",
				AppDesktop.m_ci);

			string sLogonSearchOnlineAuthSF = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusSearchOnlineAuthSF",
				AppDesktop.m_ci);

			string sSearchLocalBibSF = 
				AppDesktop.m_MessageResourceMgr.GetString("SearchLocalBib",
				AppDesktop.m_ci);

			string sSearchLocalAuthSF = 
				AppDesktop.m_MessageResourceMgr.GetString("SearchLocalAuth",
				AppDesktop.m_ci);

			string sLocalFileManager = 
				AppDesktop.m_MessageResourceMgr.GetString("LocalFileManager",
				AppDesktop.m_ci);

			string sShowByLocalBibStatusSF = 
				AppDesktop.m_MessageResourceMgr.GetString("ShowByLocalBibStatus",
				AppDesktop.m_ci);

			string sShowByLocalAuthStatusSF = 
				AppDesktop.m_MessageResourceMgr.GetString("ShowByLocalAuthStatus",
				AppDesktop.m_ci);

			string sLogonPlusShowByOnlineBibStatus = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusShowByOnlineBibStatus",
				AppDesktop.m_ci);

			string sLogonPlusShowByOnlineAuthStatus = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusShowByOnlineAuthStatus",
				AppDesktop.m_ci);

			string sLaunchWebDewey = 
				AppDesktop.m_MessageResourceMgr.GetString("LaunchWebDewey",
				AppDesktop.m_ci);

			string sLogonPlusLaunchWebDewey = 
				AppDesktop.m_MessageResourceMgr.GetString("LogonPlusLaunchWebDewey",
				AppDesktop.m_ci);

			// The blank entry has no key in m_htDialogs, so choosing it makes FavoriteDialog
			// return "".
			FavoriteDialogComboBox.Items.Add("");
			FavoriteDialogComboBox.Items.Add(sLogon);
			FavoriteDialogComboBox.Items.Add(sLogonSearchWorldCat);
			FavoriteDialogComboBox.Items.Add(sLogonBrowseWorldCat);
			FavoriteDialogComboBox.Items.Add(sLogonSearchLCAuth);
			FavoriteDialogComboBox.Items.Add(sLogonBrowseLCAuth);
			FavoriteDialogComboBox.Items.Add(sLogonSearchOnlineBibSF);
			FavoriteDialogComboBox.Items.Add(sLogonSearchOnlineAuthSF);
			FavoriteDialogComboBox.Items.Add(sLogonPlusShowByOnlineBibStatus);
			FavoriteDialogComboBox.Items.Add(sLogonPlusShowByOnlineAuthStatus);
			FavoriteDialogComboBox.Items.Add(sLogonPlusLaunchWebDewey);
			FavoriteDialogComboBox.Items.Add(sLaunchWebDewey);
			FavoriteDialogComboBox.Items.Add(sSearchLocalBibSF);
			FavoriteDialogComboBox.Items.Add(sSearchLocalAuthSF);
			FavoriteDialogComboBox.Items.Add(sShowByLocalBibStatusSF);
			FavoriteDialogComboBox.Items.Add(sShowByLocalAuthStatusSF);
			FavoriteDialogComboBox.Items.Add(sLocalFileManager);

			// Each of the 16 non-blank combo items gets exactly one entry here. The tag strings
			// are stored as-is and are interpreted outside this dialog.
			m_htDialogs.Add(sLogon,	"FileLogonMenu");
			m_htDialogs.Add(sLogonSearchWorldCat,	"CatalogingSearchWorldCatMenu");
			m_htDialogs.Add(sLogonBrowseWorldCat,	"CatalogingBrowseWorldCatMenu");
			m_htDialogs.Add(sLogonSearchOnlineBibSF, "CatalogingSearchOnlineSaveFileMenu");
			m_htDialogs.Add(sLogonPlusShowByOnlineBibStatus,  "CatalogingShowByOnlineSaveFileStatusMenu");
			m_htDialogs.Add(sLogonPlusLaunchWebDewey,  "FileLogonMenu + ToolsLaunchWebDeweyMenu");
			m_htDialogs.Add(sLaunchWebDewey,  "ToolsLaunchWebDeweyMenu");
			m_htDialogs.Add(sLogonSearchLCAuth,	"AuthoritiesSearchLCNamesAndSubjectsMenu");
			m_htDialogs.Add(sLogonBrowseLCAuth,	"AuthoritiesBrowseLCNamesAndSubjectsMenu");
			m_htDialogs.Add(sLogonSearchOnlineAuthSF, "AuthoritiesSearchOnlineSaveFileMenu");
			m_htDialogs.Add(sLogonPlusShowByOnlineAuthStatus,  "AuthoritiesShowByOnlineSaveFileStatusMenu");
			m_htDialogs.Add(sSearchLocalBibSF,	"CatalogingSearchLocalSaveFileMenu");
			m_htDialogs.Add(sShowByLocalBibStatusSF,  "CatalogingShowByLocalSaveFileStatusMenu");
			m_htDialogs.Add(sSearchLocalAuthSF, "AuthoritiesSearchLocalSaveFileMenu");
			m_htDialogs.Add(sShowByLocalAuthStatusSF,  "AuthoritiesShowByLocalSaveFileStatusMenu");
			m_htDialogs.Add(sLocalFileManager,	"FileLocalFileManagerMenu");

			// Setting a selection here can raise the combo boxes' SelectedIndexChanged handlers,
			// which check MacroRadio or MyFavoriteDialogRadio. The switch below therefore runs
			// afterwards and sets all three radios explicitly, so the caller's choice wins.
			MacroComboBox.SelectedItem = m_sStartupMacro;
			SelectFavoriteDialog(m_sFavoriteDlg);

			switch (m_eStartupRadioChosen)
			{
				case OptionsLib.StartupRadio.eDefaultStartup: 
				{
					NoneRadio.Checked = true;
					MacroRadio.Checked = false;
					MyFavoriteDialogRadio.Checked = false;
					break;
				}
				case OptionsLib.StartupRadio.eRunMacro: 
				{
					NoneRadio.Checked = false;
					MacroRadio.Checked = true;
					MyFavoriteDialogRadio.Checked = false;
					break;
				}
				case OptionsLib.StartupRadio.eShowFavoriteDlg: 
				{
					NoneRadio.Checked = false;
					MacroRadio.Checked = false;
					MyFavoriteDialogRadio.Checked = true;
					break;
				}
				// Any unlisted value is treated like eUnknown and infers the choice from the macro
				// name. For example, "" or null gives None, and any other name gives Macro.
				default:
				case OptionsLib.StartupRadio.eUnknown:
				{
					if (m_sStartupMacro != null && m_sStartupMacro != "")
					{
						NoneRadio.Checked = false;
						MacroRadio.Checked = true;
					}
					else
					{
						NoneRadio.Checked = true;
						MacroRadio.Checked = false;
					}
					MyFavoriteDialogRadio.Checked = false;
					break;
				}
			}

			EnableButtons();
		}

		/// <summary>
		/// Holds the constructor's value until IDOK_Click overwrites it, so after Cancel it still
		/// returns what the caller passed in.
		/// </summary>
		public OptionsLib.StartupRadio StartupRadioChosen
		{
			get 
			{ 
				return m_eStartupRadioChosen; 
			} 
		} 

		/// <summary>
		/// Returns null when nothing is selected and "" for the blank entry.
		/// </summary>
		public string StartupMacro
		{
			get 
			{ 
				return (string)MacroComboBox.SelectedItem;
			} 
		} 

		/// <summary>
		/// Translates the selected display string back to its menu tag. A tag is not found for the
		/// blank entry, and that case becomes "".
		/// </summary>
		public string FavoriteDialog
		{
			get 
			{ 
				string sDialogString = (string) FavoriteDialogComboBox.SelectedItem;
				string sDialogTag = (string) m_htDialogs[sDialogString];
				if (sDialogTag == null)
					sDialogTag = "";
				return sDialogTag;
			} 
		} 

		/// <summary>
		/// Does a reverse lookup by scanning every value for the given tag. For example,
		/// "ToolsLaunchWebDeweyMenu" selects the sLaunchWebDewey string. When no tag matches,
		/// including null, sSelect stays "" and the blank entry is selected.
		/// </summary>
		private void SelectFavoriteDialog(string sLookForValue)
		{
			System.Collections.IDictionaryEnumerator myEnumerator = m_htDialogs.GetEnumerator();
			string sSelect = "";
			while(myEnumerator.MoveNext())
			{
				if ((string)myEnumerator.Value == sLookForValue)
				{
					sSelect = (string) myEnumerator.Key;
				}
			}
			FavoriteDialogComboBox.SelectedItem = sSelect;
		}

		/// <summary>
		/// Enables only the combo box that belongs to the checked radio and moves focus to it. With
		/// None checked, both combo boxes are disabled; with no radio checked, nothing changes.
		/// </summary>
		private void EnableButtons()
		{
			if (NoneRadio.Checked)
			{
				MacroComboBox.Enabled = false;
				FavoriteDialogComboBox.Enabled = false;
				return;
			}
			if (MacroRadio.Checked)
			{
				MacroComboBox.Enabled = true;
				MacroComboBox.Focus();
				FavoriteDialogComboBox.Enabled = false;
				return;
			}
			if (MyFavoriteDialogRadio.Checked)
			{
				MacroComboBox.Enabled = false;
				FavoriteDialogComboBox.Enabled = true;
				FavoriteDialogComboBox.Focus();
				return;
			}
		}

		private void NoneRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void MacroRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void MyFavoriteDialogRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Picking a macro switches the choice to Macro. Radio buttons sharing the form as parent
		/// uncheck each other, so None is cleared as well.
		/// </summary>
		private void MacroComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MacroRadio.Checked = true;
			MyFavoriteDialogRadio.Checked = false;
			EnableButtons();
		}

		private void FavoriteDialogComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MacroRadio.Checked = false;
			MyFavoriteDialogRadio.Checked = true;
			EnableButtons();
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag, set in InitializeComponent, serves as the help context key.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());	
		}

		private void OptionsStartupDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops it from travelling on to parent controls.
			hlpevent.Handled = true;	
		}

		/// <summary>
		/// Runs before the form closes with OK and converts the radio state into the enum read
		/// through StartupRadioChosen.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (MacroRadio.Checked)
				m_eStartupRadioChosen = OptionsLib.StartupRadio.eRunMacro;
			else if (MyFavoriteDialogRadio.Checked)
				m_eStartupRadioChosen = OptionsLib.StartupRadio.eShowFavoriteDlg;
			else
				m_eStartupRadioChosen = OptionsLib.StartupRadio.eDefaultStartup;
		}
	}
}
