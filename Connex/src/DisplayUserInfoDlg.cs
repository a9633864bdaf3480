/*
 * Shows a read-only summary of the signed-in user's session and profile, all read from the parent
 * AppDesktop's m_UserInfo and m_Options when the form loads. Layout and label text come from the
 * form's resources, and every value box is read-only, so the dialog never writes anything back.
 * IDOK is both the accept and the cancel button, so Enter and Esc both close the dialog with OK.
 * The Help button and F1 open context help keyed by the form's Tag, and the paths button opens a
 * second modal dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using UtilityLib;

namespace Connex
{
	internal class DisplayUserInfoDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sole data source for the dialog; Load dereferences it with no null check, so it must be
		/// set before the form is shown.
		/// </summary>
		private AppDesktop m_ParentForm = null;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Label InstSymbolLabel;
		private System.Windows.Forms.Label CatalogingLevelLabel;
		private System.Windows.Forms.Label AuthoritiesLevelLabel;
		private System.Windows.Forms.Label VELTARIXLogonTimeLabel;
		private System.Windows.Forms.Label LocalLogonTimeLabel;
		private System.Windows.Forms.Label CurrentLocalTimeLabel;
		private System.Windows.Forms.Label SessionDurationLabel;
		private System.Windows.Forms.TextBox InstSymbol;
		private System.Windows.Forms.TextBox CatalogingLevel;
		private System.Windows.Forms.TextBox AuthoritiesLevel;
		private System.Windows.Forms.TextBox VELTARIXLogonTime;
		private System.Windows.Forms.TextBox LocalLogonTime;
		private System.Windows.Forms.TextBox CurrentLocalTime;
		private System.Windows.Forms.TextBox SessionDuration;
		private System.Windows.Forms.TextBox SessionID;
		private System.Windows.Forms.Label SessionIDLabel;
		private System.Windows.Forms.TextBox DefaultBibCDName;
		private System.Windows.Forms.TextBox DefaultAuthCDName;
		private System.Windows.Forms.Label DefaultBibCDNameLabel;
		private System.Windows.Forms.Label DefaultAuthCDNameLabel;
		private System.Windows.Forms.TextBox MarcOrgCode;
		private System.Windows.Forms.Label MarcOrgCodeLabel;
		private System.Windows.Forms.TextBox ClassScheme;
		private System.Windows.Forms.Label ClassSchemeLabel;
		private System.Windows.Forms.TextBox DefaultLocalAuthCDName;
		private System.Windows.Forms.TextBox DefaultLocalBibCDName;
		private System.Windows.Forms.Label DefaultLocalAuthCDNameLabel;
		private System.Windows.Forms.Label DefaultLocalBibCDNameLabel;
		private System.Windows.Forms.TextBox LocalHoldingsLevel;
		private System.Windows.Forms.Label LocalHoldingsLevelLabel;
		private System.Windows.Forms.TextBox ProfiledForScipio;
		private System.Windows.Forms.Label ProfiledForScipioLabel;
		private System.Windows.Forms.TextBox AllowedToExport;
		private System.Windows.Forms.Label AllowedToExportLabel;
		protected System.Windows.Forms.Button PathsButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent only builds controls and never touches the parent, so storing the
		/// parent afterwards is safe because Load fires only once the form is shown.
		/// </summary>
		public DisplayUserInfoDlg(AppDesktop parentForm)
		{
			InitializeComponent();
			m_ParentForm = parentForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		  if( disposing )
		  {
			if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayUserInfoDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.InstSymbolLabel = new System.Windows.Forms.Label();
			this.CatalogingLevelLabel = new System.Windows.Forms.Label();
			this.AuthoritiesLevelLabel = new System.Windows.Forms.Label();
			this.VELTARIXLogonTimeLabel = new System.Windows.Forms.Label();
			this.LocalLogonTimeLabel = new System.Windows.Forms.Label();
			this.CurrentLocalTimeLabel = new System.Windows.Forms.Label();
			this.SessionDurationLabel = new System.Windows.Forms.Label();
			this.InstSymbol = new System.Windows.Forms.TextBox();
			this.CatalogingLevel = new System.Windows.Forms.TextBox();
			this.AuthoritiesLevel = new System.Windows.Forms.TextBox();
			this.VELTARIXLogonTime = new System.Windows.Forms.TextBox();
			this.LocalLogonTime = new System.Windows.Forms.TextBox();
			this.CurrentLocalTime = new System.Windows.Forms.TextBox();
			this.SessionDuration = new System.Windows.Forms.TextBox();
			this.SessionID = new System.Windows.Forms.TextBox();
			this.SessionIDLabel = new System.Windows.Forms.Label();
			this.DefaultBibCDName = new System.Windows.Forms.TextBox();
			this.DefaultAuthCDName = new System.Windows.Forms.TextBox();
			this.DefaultBibCDNameLabel = new System.Windows.Forms.Label();
			this.DefaultAuthCDNameLabel = new System.Windows.Forms.Label();
			this.MarcOrgCode = new System.Windows.Forms.TextBox();
			this.MarcOrgCodeLabel = new System.Windows.Forms.Label();
			this.ClassScheme = new System.Windows.Forms.TextBox();
			this.ClassSchemeLabel = new System.Windows.Forms.Label();
			this.DefaultLocalAuthCDName = new System.Windows.Forms.TextBox();
			this.DefaultLocalBibCDName = new System.Windows.Forms.TextBox();
			this.DefaultLocalAuthCDNameLabel = new System.Windows.Forms.Label();
			this.DefaultLocalBibCDNameLabel = new System.Windows.Forms.Label();
			this.LocalHoldingsLevel = new System.Windows.Forms.TextBox();
			this.LocalHoldingsLevelLabel = new System.Windows.Forms.Label();
			this.ProfiledForScipio = new System.Windows.Forms.TextBox();
			this.ProfiledForScipioLabel = new System.Windows.Forms.Label();
			this.AllowedToExport = new System.Windows.Forms.TextBox();
			this.AllowedToExportLabel = new System.Windows.Forms.Label();
			this.PathsButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Name = "panel1";
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			// 
			// InstSymbolLabel
			// 
			resources.ApplyResources(this.InstSymbolLabel, "InstSymbolLabel");
			this.InstSymbolLabel.Name = "InstSymbolLabel";
			// 
			// CatalogingLevelLabel
			// 
			resources.ApplyResources(this.CatalogingLevelLabel, "CatalogingLevelLabel");
			this.CatalogingLevelLabel.Name = "CatalogingLevelLabel";
			// 
			// AuthoritiesLevelLabel
			// 
			resources.ApplyResources(this.AuthoritiesLevelLabel, "AuthoritiesLevelLabel");
			this.AuthoritiesLevelLabel.Name = "AuthoritiesLevelLabel";
			// 
			// VELTARIXLogonTimeLabel
			// 
			resources.ApplyResources(this.VELTARIXLogonTimeLabel, "VELTARIXLogonTimeLabel");
			this.VELTARIXLogonTimeLabel.Name = "VELTARIXLogonTimeLabel";
			// 
			// LocalLogonTimeLabel
			// 
			resources.ApplyResources(this.LocalLogonTimeLabel, "LocalLogonTimeLabel");
			this.LocalLogonTimeLabel.Name = "LocalLogonTimeLabel";
			// 
			// CurrentLocalTimeLabel
			// 
			resources.ApplyResources(this.CurrentLocalTimeLabel, "CurrentLocalTimeLabel");
			this.CurrentLocalTimeLabel.Name = "CurrentLocalTimeLabel";
			// 
			// SessionDurationLabel
			// 
			resources.ApplyResources(this.SessionDurationLabel, "SessionDurationLabel");
			this.SessionDurationLabel.Name = "SessionDurationLabel";
			// 
			// InstSymbol
			// 
			resources.ApplyResources(this.InstSymbol, "InstSymbol");
			this.InstSymbol.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.InstSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.InstSymbol.Name = "InstSymbol";
			this.InstSymbol.ReadOnly = true;
			// 
			// CatalogingLevel
			// 
			resources.ApplyResources(this.CatalogingLevel, "CatalogingLevel");
			this.CatalogingLevel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.CatalogingLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CatalogingLevel.Name = "CatalogingLevel";
			this.CatalogingLevel.ReadOnly = true;
			// 
			// AuthoritiesLevel
			// 
			resources.ApplyResources(this.AuthoritiesLevel, "AuthoritiesLevel");
			this.AuthoritiesLevel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.AuthoritiesLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AuthoritiesLevel.Name = "AuthoritiesLevel";
			this.AuthoritiesLevel.ReadOnly = true;
			// 
			// VELTARIXLogonTime
			// 
			resources.ApplyResources(this.VELTARIXLogonTime, "VELTARIXLogonTime");
			this.VELTARIXLogonTime.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.VELTARIXLogonTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.VELTARIXLogonTime.Name = "VELTARIXLogonTime";
			this.VELTARIXLogonTime.ReadOnly = true;
			// 
			// LocalLogonTime
			// 
			resources.ApplyResources(this.LocalLogonTime, "LocalLogonTime");
			this.LocalLogonTime.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.LocalLogonTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LocalLogonTime.Name = "LocalLogonTime";
			this.LocalLogonTime.ReadOnly = true;
			// 
			// CurrentLocalTime
			// 
			resources.ApplyResources(this.CurrentLocalTime, "CurrentLocalTime");
			this.CurrentLocalTime.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.CurrentLocalTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CurrentLocalTime.Name = "CurrentLocalTime";
			this.CurrentLocalTime.ReadOnly = true;
			// 
			// SessionDuration
			// 
			resources.ApplyResources(this.SessionDuration, "SessionDuration");
			this.SessionDuration.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.SessionDuration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SessionDuration.Name = "SessionDuration";
			this.SessionDuration.ReadOnly = true;
			// 
			// SessionID
			// 
			resources.ApplyResources(this.SessionID, "SessionID");
			this.SessionID.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.SessionID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SessionID.Name = "SessionID";
			this.SessionID.ReadOnly = true;
			// 
			// SessionIDLabel
			// 
			resources.ApplyResources(this.SessionIDLabel, "SessionIDLabel");
			this.SessionIDLabel.Name = "SessionIDLabel";
			// 
			// DefaultBibCDName
			// 
			resources.ApplyResources(this.DefaultBibCDName, "DefaultBibCDName");
			this.DefaultBibCDName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.DefaultBibCDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DefaultBibCDName.Name = "DefaultBibCDName";
			this.DefaultBibCDName.ReadOnly = true;
			// 
			// DefaultAuthCDName
			// 
			resources.ApplyResources(this.DefaultAuthCDName, "DefaultAuthCDName");
			this.DefaultAuthCDName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.DefaultAuthCDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DefaultAuthCDName.Name = "DefaultAuthCDName";
			this.DefaultAuthCDName.ReadOnly = true;
			// 
			// DefaultBibCDNameLabel
			// 
			resources.ApplyResources(this.DefaultBibCDNameLabel, "DefaultBibCDNameLabel");
			this.DefaultBibCDNameLabel.Name = "DefaultBibCDNameLabel";
			// 
			// DefaultAuthCDNameLabel
			// 
			resources.ApplyResources(this.DefaultAuthCDNameLabel, "DefaultAuthCDNameLabel");
			this.DefaultAuthCDNameLabel.Name = "DefaultAuthCDNameLabel";
			// 
			// MarcOrgCode
			// 
			resources.ApplyResources(this.MarcOrgCode, "MarcOrgCode");
			this.MarcOrgCode.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.MarcOrgCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MarcOrgCode.Name = "MarcOrgCode";
			this.MarcOrgCode.ReadOnly = true;
			// 
			// MarcOrgCodeLabel
			// 
			resources.ApplyResources(this.MarcOrgCodeLabel, "MarcOrgCodeLabel");
			this.MarcOrgCodeLabel.Name = "MarcOrgCodeLabel";
			// 
			// ClassScheme
			// 
			resources.ApplyResources(this.ClassScheme, "ClassScheme");
			this.ClassScheme.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.ClassScheme.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ClassScheme.Name = "ClassScheme";
			this.ClassScheme.ReadOnly = true;
			// 
			// ClassSchemeLabel
			// 
			resources.ApplyResources(this.ClassSchemeLabel, "ClassSchemeLabel");
			this.ClassSchemeLabel.Name = "ClassSchemeLabel";
			// 
			// DefaultLocalAuthCDName
			// 
			resources.ApplyResources(this.DefaultLocalAuthCDName, "DefaultLocalAuthCDName");
			this.DefaultLocalAuthCDName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.DefaultLocalAuthCDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DefaultLocalAuthCDName.Name = "DefaultLocalAuthCDName";
			this.DefaultLocalAuthCDName.ReadOnly = true;
			// 
			// DefaultLocalBibCDName
			// 
			resources.ApplyResources(this.DefaultLocalBibCDName, "DefaultLocalBibCDName");
			this.DefaultLocalBibCDName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.DefaultLocalBibCDName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DefaultLocalBibCDName.Name = "DefaultLocalBibCDName";
			this.DefaultLocalBibCDName.ReadOnly = true;
			// 
			// DefaultLocalAuthCDNameLabel
			// 
			resources.ApplyResources(this.DefaultLocalAuthCDNameLabel, "DefaultLocalAuthCDNameLabel");
			this.DefaultLocalAuthCDNameLabel.Name = "DefaultLocalAuthCDNameLabel";
			// 
			// DefaultLocalBibCDNameLabel
			// 
			resources.ApplyResources(this.DefaultLocalBibCDNameLabel, "DefaultLocalBibCDNameLabel");
			this.DefaultLocalBibCDNameLabel.Name = "DefaultLocalBibCDNameLabel";
			// 
			// LocalHoldingsLevel
			// 
			resources.ApplyResources(this.LocalHoldingsLevel, "LocalHoldingsLevel");
			this.LocalHoldingsLevel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.LocalHoldingsLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LocalHoldingsLevel.Name = "LocalHoldingsLevel";
			this.LocalHoldingsLevel.ReadOnly = true;
			// 
			// LocalHoldingsLevelLabel
			// 
			resources.ApplyResources(this.LocalHoldingsLevelLabel, "LocalHoldingsLevelLabel");
			this.LocalHoldingsLevelLabel.Name = "LocalHoldingsLevelLabel";
			// 
			// ProfiledForScipio
			// 
			resources.ApplyResources(this.ProfiledForScipio, "ProfiledForScipio");
			this.ProfiledForScipio.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.ProfiledForScipio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ProfiledForScipio.Name = "ProfiledForScipio";
			this.ProfiledForScipio.ReadOnly = true;
			// 
			// ProfiledForScipioLabel
			// 
			resources.ApplyResources(this.ProfiledForScipioLabel, "ProfiledForScipioLabel");
			this.ProfiledForScipioLabel.Name = "ProfiledForScipioLabel";
			// 
			// AllowedToExport
			// 
			resources.ApplyResources(this.AllowedToExport, "AllowedToExport");
			this.AllowedToExport.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.AllowedToExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AllowedToExport.Name = "AllowedToExport";
			this.AllowedToExport.ReadOnly = true;
			// 
			// AllowedToExportLabel
			// 
			resources.ApplyResources(this.AllowedToExportLabel, "AllowedToExportLabel");
			this.AllowedToExportLabel.Name = "AllowedToExportLabel";
			// 
			// PathsButton
			// 
			resources.ApplyResources(this.PathsButton, "PathsButton");
			this.PathsButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.PathsButton.Name = "PathsButton";
			this.PathsButton.Click += new System.EventHandler(this.PathsButton_Click);
			// 
			// DisplayUserInfoDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDOK;
			this.Controls.Add(this.PathsButton);
			this.Controls.Add(this.AllowedToExport);
			this.Controls.Add(this.AllowedToExportLabel);
			this.Controls.Add(this.ProfiledForScipio);
			this.Controls.Add(this.ProfiledForScipioLabel);
			this.Controls.Add(this.LocalHoldingsLevel);
			this.Controls.Add(this.LocalHoldingsLevelLabel);
			this.Controls.Add(this.DefaultLocalAuthCDName);
			this.Controls.Add(this.DefaultLocalBibCDName);
			this.Controls.Add(this.DefaultLocalAuthCDNameLabel);
			this.Controls.Add(this.DefaultLocalBibCDNameLabel);
			this.Controls.Add(this.ClassScheme);
			this.Controls.Add(this.MarcOrgCode);
			this.Controls.Add(this.DefaultAuthCDName);
			this.Controls.Add(this.DefaultBibCDName);
			this.Controls.Add(this.SessionID);
			this.Controls.Add(this.SessionDuration);
			this.Controls.Add(this.CurrentLocalTime);
			this.Controls.Add(this.LocalLogonTime);
			this.Controls.Add(this.VELTARIXLogonTime);
			this.Controls.Add(this.AuthoritiesLevel);
			this.Controls.Add(this.CatalogingLevel);
			this.Controls.Add(this.InstSymbol);
			this.Controls.Add(this.ClassSchemeLabel);
			this.Controls.Add(this.MarcOrgCodeLabel);
			this.Controls.Add(this.DefaultAuthCDNameLabel);
			this.Controls.Add(this.DefaultBibCDNameLabel);
			this.Controls.Add(this.SessionIDLabel);
			this.Controls.Add(this.SessionDurationLabel);
			this.Controls.Add(this.CurrentLocalTimeLabel);
			this.Controls.Add(this.LocalLogonTimeLabel);
			this.Controls.Add(this.VELTARIXLogonTimeLabel);
			this.Controls.Add(this.AuthoritiesLevelLabel);
			this.Controls.Add(this.CatalogingLevelLabel);
			this.Controls.Add(this.InstSymbolLabel);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplayUserInfoDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "DisplayUserInfoDlg";
			this.Load += new System.EventHandler(this.DisplayUserInfoDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DisplayUserInfoDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fills each box in turn; where a source value is null or unset, the box keeps whatever
		/// text the resources gave it.
		/// </summary>
		private void DisplayUserInfoDlg_Load(object sender, System.EventArgs e)
		{
			SessionID.Text = m_ParentForm.m_UserInfo.SessionID;
			InstSymbol.Text = m_ParentForm.m_UserInfo.InstCode;
			// An unrecognised or null scheme code comes back as an empty string, so the box shows
			// blank.
			ClassScheme.Text = GetDisplayClassScheme(m_ParentForm.m_UserInfo.DefClassScheme);

			if ( m_ParentForm.m_UserInfo.NUCSymbol != null )
			{
				MarcOrgCode.Text = m_ParentForm.m_UserInfo.NUCSymbol;		
			}

			// The value "Master" is displayed as "Quality" in both level boxes; any other value is
			// copied to both unchanged.
			if ( m_ParentForm.m_UserInfo.LongAuthoLevel == "Master" )
			{
				CatalogingLevel.Text = "Quality";
				AuthoritiesLevel.Text = "Quality";
			}
			else
			{
				CatalogingLevel.Text = m_ParentForm.m_UserInfo.LongAuthoLevel;
				AuthoritiesLevel.Text = m_ParentForm.m_UserInfo.LongAuthoLevel;
			}

			LocalHoldingsLevel.Text = m_ParentForm.m_UserInfo.LongLocalHoldingsLevel;

			// A DateTime that was never set has year 1 (DateTime.MinValue), so this check skips
			// unset logon times instead of printing the year 0001.
			if ( m_ParentForm.m_UserInfo.VELTARIXLogonTime.Year > 1 )
			{
				// The current culture's short date and short time patterns are joined with one
				// space; under a pattern pair like "M/d/yyyy" and "h:mm tt" the result has that
				// shape.
				string sDate = m_ParentForm.m_UserInfo.VELTARIXLogonTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
				string sTime = m_ParentForm.m_UserInfo.VELTARIXLogonTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
				VELTARIXLogonTime.Text = string.Format("{0} {1}",sDate,sTime);
			}

			if ( m_ParentForm.m_UserInfo.LocalLogonTime.Year > 1 )
			{
				string sDate = m_ParentForm.m_UserInfo.LocalLogonTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
				string sTime = m_ParentForm.m_UserInfo.LocalLogonTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
				LocalLogonTime.Text = string.Format("{0} {1}",sDate,sTime);
			}

			string sCurDate = System.DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
			string sCurTime = System.DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
			CurrentLocalTime.Text = string.Format("{0} {1}",sCurDate,sCurTime);

			// While logged on, the duration is live: now minus the local logon time.
			// TimeSpan.ToString gives "[d.]hh:mm:ss[.fffffff]", e.g. 1 h 5 min 3.5 s shows
			// "01:05:03.5000000". When logged off, the stored duration is shown instead.
			if ( m_ParentForm.LoggedOn )
			{
				TimeSpan serviceSpan = System.DateTime.Now.Subtract(m_ParentForm.m_UserInfo.LocalLogonTime);
				SessionDuration.Text = serviceSpan.ToString();
			}
			else
			{
				SessionDuration.Text = m_ParentForm.m_UserInfo.SessionDuration.ToString();
			}

			if ( m_ParentForm.m_UserInfo.DefaultBibConstantDataName != null )
			{
				DefaultBibCDName.Text = m_ParentForm.m_UserInfo.DefaultBibConstantDataName;
			}

			if ( m_ParentForm.m_UserInfo.DefaultAuthConstantDataName != null )
			{
				DefaultAuthCDName.Text = m_ParentForm.m_UserInfo.DefaultAuthConstantDataName;
			}

			if ( m_ParentForm.m_UserInfo.DefaultLocalBibConstantDataName != null )
			{
				DefaultLocalBibCDName.Text = m_ParentForm.m_UserInfo.DefaultLocalBibConstantDataName;
			}

			if ( m_ParentForm.m_UserInfo.DefaultLocalAuthConstantDataName != null )
			{
				DefaultLocalAuthCDName.Text = m_ParentForm.m_UserInfo.DefaultLocalAuthConstantDataName;
			}

			// When the option disables SCIPIO, both the label and the box are hidden and disabled.
			// Otherwise they are re-shown explicitly and filled with the localized Yes or No text.
			if ( m_ParentForm.m_Options.DisableSCIPIO == true )
			{
				ProfiledForScipioLabel.Enabled = false;
				ProfiledForScipioLabel.Visible = false;
				ProfiledForScipio.Enabled = false;
				ProfiledForScipio.Visible = false;
			}
			else
			{
				ProfiledForScipioLabel.Enabled = true;
				ProfiledForScipioLabel.Visible = true;
				ProfiledForScipio.Enabled = true;
				ProfiledForScipio.Visible = true;

				if ( m_ParentForm.m_UserInfo.IsSCIPIOProfiled == true )
				{
					ProfiledForScipio.Text = AppDesktop.m_MessageResourceMgr.GetString("Yes", AppDesktop.m_ci);
				}
				else
				{
					ProfiledForScipio.Text = AppDesktop.m_MessageResourceMgr.GetString("No", AppDesktop.m_ci);
				}
			}

			// The export flag is always shown, using the same localized Yes/No strings from
			// AppDesktop.m_MessageResourceMgr under culture m_ci.
			if ( m_ParentForm.m_UserInfo.IsAllowedToExport == true )
			{
				AllowedToExport.Text = AppDesktop.m_MessageResourceMgr.GetString("Yes", AppDesktop.m_ci);
			}
			else
			{
				AllowedToExport.Text = AppDesktop.m_MessageResourceMgr.GetString("No", AppDesktop.m_ci);
			}
		}

		/// <summary>
		/// Maps a lowercase scheme code to its display abbreviation by exact, case-sensitive match.
		/// For example, "dewey" gives "DEW", while "Dewey", null or any unknown code falls through
		/// every case and returns "".
		/// </summary>
		private string GetDisplayClassScheme(string sClass)
		{
			string sDisplayClass = "";

			switch(sClass)
			{
			  case "dewey":
				sDisplayClass = "DEW";
				break;
			  case "lc":
				sDisplayClass = "LC";
				break;
			  case "nlm":
				sDisplayClass = "NLM";
				break;
			  case "nal":
				sDisplayClass = "NAL";
				break;
			  case "gd":
				sDisplayClass = "GOV";
				break;
			  case "udc":
				sDisplayClass = "UDC";
				break;
			  case "can":
				sDisplayClass = "CAN";
				break;
			}
			return sDisplayClass;
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The Tag is set to "DisplayUserInfoDlg" in InitializeComponent and serves as the help
			// topic key.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());

		}

		private void DisplayUserInfoDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled keeps F1 help from also bubbling up to the parent form.
			hlpevent.Handled = true;
		}

		private void PathsButton_Click(object sender, System.EventArgs e)
		{
			// The paths dialog receives only the application's executable path, and ShowDialog
			// with the parent as owner blocks until that dialog closes.
			DisplayUserInfoPathsDlg dlg = new DisplayUserInfoPathsDlg(m_ParentForm.AppExePath);
			dlg.ShowDialog(m_ParentForm);
		}
	}
}
