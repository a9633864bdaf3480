using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using DataLib;
using ListLib;
using LabelEditorLib;
using MacroEventLib;
using OptionsLib;
using TemplateEditor;
using UtilityLib;
using Z3950SearchLib;
namespace Connex
{
	partial class OptionsDlg : System.Windows.Forms.Form
	{	
		#region OptionsDlg_Load
		/// <summary>
		/// After the window opens, make a call to method LoadPages, 
		/// which will work out which pages need loading
		/// Needs to explicitly set cursor to Wait and then back to Default.
		/// </summary>
		private void OptionsDlg_Load(object sender, System.EventArgs e)
		{
			Utility.StartLogEvent("OptionsDlg_Load");
			this.Cursor = Cursors.WaitCursor;
			//assign the current Selected Tab Page.
			tabOptions.SelectedIndex = (int)Client.app.m_eOptionsSelPage;
			LoadPages();
			this.Cursor = Cursors.Default;
			Utility.StopLogEvent("OptionsDlg_Load", "end");
		}
		/// <summary>
		/// Method to handle the closing event
		/// </summary>
		private void OptionsDlg_Closed(object sender, System.EventArgs e)
		{
			// The selected tab index is turned back into the enum by parsing its numeric text, so
			// tab order in the control must match the enum's values or the page remembered for the
			// next opening will be wrong.
			Client.app.m_eOptionsSelPage = (enumTabPages) Enum.Parse(typeof(enumTabPages), tabOptions.SelectedIndex.ToString());
		}
		#endregion

		#region Event handlers for OK and Cancel buttons
		/// <summary>
		/// Click event handler for OK button.
		/// Applies and saves changes and then closes the dialog
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, System.EventArgs e)
		{
			// The validators are joined with &&, so the first one that fails stops the rest and
			// only its message is shown; the dialog stays open and nothing is saved.
			if(ValidatePrintingPage() && ValidateAuthosPage() && ValidateBatchPage() && ValidateZ3950Page() && ValidateClassifyPage())
			{
				// The flag is set before saving so OKButtonClicked reads true even while
				// ApplyChanges is running.
				m_bOKButtonClicked = true;
				ApplyChanges();	// Does all the saves.
				this.Close();
			}

		}
		#endregion OK and Cancel

		#region ApplyChanges
		/// <summary>
		/// Boolean property, if window was closed because OK button clicked, return true
		/// </summary>
		public bool OKButtonClicked
		{
			get { return m_bOKButtonClicked; }

		}
		/// <summary>
		/// Click event handler for Apply button. Applies and saves changes.
		/// </summary>
		private void ApplyButton_Click(object sender, System.EventArgs e)
		{
			ApplyChanges();	// Does all the saves.
			// After Apply the saved changes cannot be undone, so Cancel is turned off and OK
			// becomes Close.
			ChangeOKToClose();
		}

		/// <summary>
		/// Common code to apply and save changes. This only does saves which need to happen on all Save/Apply requests.
		/// OK and Apply should not do incremental saves.
		/// </summary>

		private void ApplyChanges()
		{
			Utility.StartLogEvent("OptionsDlg.ApplyChanges()");

			// The macro log flag is written only when the Access page was loaded, since its box is
			// filled from the file only then (otherwise the unfilled box would be saved).
			if( m_bAccessPageLoaded )
				SaveMacroLogSetting();
			SaveOptions();
	
			// Fire Event to tell app to Apply changes if any that affect other windows were made
			// Application-level OptionsChanges peformed by Apply event handler. 
	
			if((m_bFontsPageModified || 
				m_bRecordDisplayPageModified || 
				m_bToolbarPageModified || 
				m_bPrintingPageModified ||
				m_bAuthorizationsPageModified || 
				m_bAccessPageModified ||
				m_bDeriveRecordFieldsPageModified || 
				m_bMyStatusPageModified || 
				m_bGeneralPageModified ||
				m_bInternationalPageModified ||
				m_bBatchPageModified ||
				m_bSpellingPageModified ||
				m_bExportPageModified || 
				m_bZ3950PageModified ||
				m_bRDAPageModified ||
				m_bClassifyPageModified))
			{
				// With no subscriber the flags are still cleared, so changes saved here are never
				// announced later.
				if(m_ApplyOptionsEventHandler != null)
				{
					ApplyEventArgs applyEvent = new ApplyEventArgs();
					m_ApplyOptionsEventHandler(this, applyEvent);
				}
			
				// Reset to unmodified
				m_bFontsPageModified = false;
				m_bRecordDisplayPageModified = false;
				m_bToolbarPageModified = false;
				m_bPrintingPageModified = false;
				m_bAuthorizationsPageModified = false;
				m_bAccessPageModified = false;
				m_bDeriveRecordFieldsPageModified = false;
				m_bMyStatusPageModified = false;
				m_bGeneralPageModified = false;
				m_bInternationalPageModified = false;
				m_bBatchPageModified = false;
				m_bSpellingPageModified = false;
				m_bExportPageModified = false;
				m_bZ3950PageModified = false;
				m_bRDAPageModified = false;
				m_bClassifyPageModified = false;
			}

			// Bib and auth export encodings fill both the standard and the character set fields of
			// the metric.
			var metric = new ConnexMetric()
				{
					ExportType = ReportDriver.Type.Export.ToString(),
					ExportBibStandard = m_App.m_Options.BibExportEncoding,
					ExportAuthStandard = m_App.m_Options.AuthExportEncoding,
					ExportBibCharSet = m_App.m_Options.BibExportEncoding,
					ExportAuthCharSet = m_App.m_Options.AuthExportEncoding,
					ExportDestinationType = m_App.m_Options.ExportConnectionName
				};

			var clientMetric = new ClientMetrics();

			// The metric is posted on a thread pool task that is not awaited, so the dialog does
			// not wait for the network, and a failure in the post does not reach this method.
			Task.Run(() => clientMetric.PostExportClientMetricAsync("ActionExport", metric, m_App.m_UserInfo));

			Utility.StopLogEvent("OptionsDlg.ApplyChanges()", "end");
		}

		#endregion ApplyChanges

		#region SaveMacroLogSetting
		private void SaveMacroLogSetting()
		{
			// The flag is stored as the text "1" when checked and "0" otherwise.
			if(EnableMacroLoggingCheckBox.Checked)
				this.SaveMacroLog("1");
			else
				this.SaveMacroLog("0");
		}

		private void SaveMacroLog(string value)
		{
			string fileDir = System.IO.Path.Combine(
				System.IO.Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
						"VELTARIX\\Connex"), 
						"MacroLogSetting.xml");
				// A missing settings file is started in the shipped layout, so the choice is kept.
				XDocument xDoc = File.Exists(fileDir) ? XDocument.Load(fileDir) : new XDocument(new XElement("MacroLogSetting", new XElement("MacroLogInfo")));
				// Only leaf MacroLogInfo elements get the new value; a MacroLogInfo element that
				// has child elements is left as it is, and if none match the file is saved
				// unchanged.
				var nodes = from x in xDoc.Descendants()
						where x.Name == "MacroLogInfo" && x.HasElements == false
								select x;

				foreach (XElement node in nodes)
				{
					node.Value = value;
				}

			xDoc.Save((fileDir));
		}

		#endregion
		/// <summary>
		/// GParticular options are saved to the Options class and 
		/// then committed.
		/// </summary>
        private void SaveOptions()
		{
			Utility.StartLogEvent("OptionsDlg.SaveOptions()");
			Cursor.Current = Cursors.WaitCursor;
			// Only save if page has been loaded, otherwise, old values may be saved
			if( m_bAccessPageLoaded )
				SaveAccessPageOptions();
		
			if( m_bAuthorizationsPageLoaded )
				SaveAuthorizationsPageOptions();
			if( m_bBatchPageLoaded )
				SaveBatchPage();
			if( m_bClassifyPageLoaded)
				SaveClassifyPage();
			if( m_bDerivedPageLoaded)
				SaveDeriveFieldsOptions();
			if( m_bExportPageLoaded)
				SaveExportPage();
			if( m_bFontPageLoaded)
				SaveFontPageOptions();
			if( m_bGeneralPageLoaded )
				SaveGeneralPage();
			if( m_bInternationalPageLoaded)
				SaveInternationalPage();
			if( m_bMyStatusPageLoaded )
				SaveMyStatusOptions();		
			if( m_bPrintingPageLoaded )
				SavePrintingPageOptions();
			if( m_bRecordDisplayPageLoaded )
				SaveRecordDisplayPageOptions();		
			if( m_bSpellCheckerPageLoaded)
				SaveSpellCheckerPageOptions();
			if( m_bToolbarPageLoaded )
				SaveToolbarPageOptions();		
			if( m_bZ3950PageLoaded)
				SaveZ3950Options();
			if( m_bRDAPageLoaded)
				SaveRDAToolkitOptions();
			// The save to disk runs after every page has copied its values into m_Options, so
			// moving it earlier would persist stale values.
			m_Options.Save(true); // Both OK and Apply btns need to save options, so this is in common method instead of event handlers
			Cursor.Current = Cursors.Default;
			Utility.StopLogEvent("OptionsDlg.SaveOptions()", "");

		}


		/// <summary>
		/// Applying the changes disables the cancel button and changes the label of the
		/// OK Button to Close.
		/// </summary>
		private void ChangeOKToClose()
		{
			IDCANCEL.Enabled = false;
			IDOK.Text = AppDesktop.m_MessageResourceMgr.GetString("OKToCloseText", AppDesktop.m_ci);
		}

		/// <summary>
		/// IDD_HLPBTN Click event handler. Calls ClientHelp.ShowContextHelp to display topic
		/// which mapped to tab page tag property value.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// Each tab page needs a Tag, since it is read with ToString and names the help topic.
			ClientHelp.ShowContextHelp(this, tabOptions.SelectedTab.Tag.ToString());
		}
		/// <summary>
		/// F1 key hits are intercepted here. HelpEventArgs hlpevent is altered 
		/// to set Handled to true so .NET does not display its own Help topic.
		/// </summary>
		private void OptionsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Do not show help if focus is on KeyTextBox
			if(this.ActiveControl.GetType() != typeof(KeyTextBox))
			{
				ClientHelp.ShowContextHelp(this, tabOptions.SelectedTab.Tag.ToString());
				// Without Handled, the event would go on to the parent and show a second help
				// topic.
				hlpevent.Handled = true;	// Required, otherwise, will call parent class ContextHelp method.
			}

		}
		#region Options Record Display page

		#region Load Page and related methods
		/// <summary>
		/// Load the current color settings from the Options Settings.
		/// </summary>
		private void LoadRecordDisplayPage()
		{
			if(tabOptions.SelectedTab == tabPageRecordDisplay && !m_bRecordDisplayPageLoaded)
			{
				m_bRecordDisplayPageLoaded = true;
				// The combo box items are added in the same order as the Element enum;
				// DefineButton_Click casts SelectedIndex to Element, so the two orders must stay
				// in step.
				m_sBibWindowConst = AppDesktop.m_MessageResourceMgr.GetString("BibWindow", AppDesktop.m_ci);
				m_sBibTextConst = AppDesktop.m_MessageResourceMgr.GetString("BibText", AppDesktop.m_ci);
				m_sBibFieldConst = AppDesktop.m_MessageResourceMgr.GetString("BibField", AppDesktop.m_ci);
				m_sAuthWindowConst = AppDesktop.m_MessageResourceMgr.GetString("AuthWindow", AppDesktop.m_ci);
				m_sAuthTextConst = AppDesktop.m_MessageResourceMgr.GetString("AuthText", AppDesktop.m_ci);
				m_sAuthFieldConst = AppDesktop.m_MessageResourceMgr.GetString("AuthField", AppDesktop.m_ci);
				m_sMARC8CharsConst = AppDesktop.m_MessageResourceMgr.GetString("InvalidMARC8characters", AppDesktop.m_ci);
				m_sConvertedMARC8CharsConst = AppDesktop.m_MessageResourceMgr.GetString("ConvertedMARC8Characters", AppDesktop.m_ci);
				ElementComboBox.Items.Add(m_sBibWindowConst);
				ElementComboBox.Items.Add(m_sBibTextConst);
				ElementComboBox.Items.Add(m_sBibFieldConst);
				ElementComboBox.Items.Add(m_sAuthWindowConst);
				ElementComboBox.Items.Add(m_sAuthTextConst);
				ElementComboBox.Items.Add(m_sAuthFieldConst);
				ElementComboBox.Items.Add(m_sMARC8CharsConst);
				ElementComboBox.Items.Add(m_sConvertedMARC8CharsConst);
				// Index 0 is the bib window entry, so Define edits that colour until another entry
				// is chosen.
				ElementComboBox.SelectedIndex = 0;

				// Stored colour strings are parsed with the shared converter; a string it cannot
				// read throws here and stops the page from filling.
				Example1GroupBox.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.BibWinColor);
				Example1Label.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.BibTextColor);
				Example1Label.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.BibFieldColor);
				Example2GroupBox.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.AuthWinColor);
				Example2Label.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.AuthTextColor);
				Example2Label.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.AuthFieldColor);
				ExampleInvalidMARC8CharsLabel.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.InvalidMARC8Color);
				ExampleConvertedMARC8CJKCharsLabel.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.ConvertedMARC8Color);
				ViewAllDataCheckBox.Checked = m_Options.ViewAllData;
				FixedFieldsAsDroplistCheckBox.Checked = m_Options.FixedFieldsAsDroplist;

			}
		}

		/// <summary>
		/// Restores record window default colors. 
		/// </summary>
		private void ResetRecordColors()
		{
			Example1GroupBox.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultBibWinColor);
			Example1Label.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultBibTextColor);
			Example1Label.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultBibFieldColor);
			Example2GroupBox.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultAuthWinColor);
			Example2Label.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultAuthTextColor);
			Example2Label.BackColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultAuthFieldColor);
			ExampleInvalidMARC8CharsLabel.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultInvalidMARC8Color);
			ExampleConvertedMARC8CJKCharsLabel.ForeColor = (Color) m_ColorConverter.ConvertFromString(m_Options.DefaultConvertedMARC8Color);
			// Reset only changes the preview controls; the colours reach Options when the page is
			// saved.
			m_bRecordDisplayPageModified = true;
		}
		#endregion
		#region Save Options
		/// <summary>
		/// Stores the example colors and the record display check boxes in Options.
		/// </summary>
		private void SaveRecordDisplayPageOptions()
		{
			// Colours are read back from the preview controls, which act as the only working copy
			// of the edited values.
			m_Options.BibWinColor = m_ColorConverter.ConvertToString(Example1GroupBox.BackColor);
			m_Options.BibTextColor = m_ColorConverter.ConvertToString(Example1Label.ForeColor);
			m_Options.BibFieldColor = m_ColorConverter.ConvertToString(Example1Label.BackColor);
			m_Options.AuthWinColor = m_ColorConverter.ConvertToString(Example2GroupBox.BackColor);
			m_Options.AuthTextColor = m_ColorConverter.ConvertToString(Example2Label.ForeColor);
			m_Options.AuthFieldColor = m_ColorConverter.ConvertToString(Example2Label.BackColor);
			m_Options.InvalidMARC8Color = m_ColorConverter.ConvertToString(ExampleInvalidMARC8CharsLabel.ForeColor);
			m_Options.ConvertedMARC8Color = m_ColorConverter.ConvertToString(ExampleConvertedMARC8CJKCharsLabel.ForeColor);
			m_Options.ViewAllData = ViewAllDataCheckBox.Checked;
			m_Options.FixedFieldsAsDroplist = FixedFieldsAsDroplistCheckBox.Checked;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// If check box toggled, enable ApplyButton
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewAllDataCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bRecordDisplayPageModified = true;
		}

		/// <summary>
		/// If check box toggled, enable ApplyButton
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FixedFieldsAsDroplistCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bRecordDisplayPageModified = true;
		}

		/// <summary>
		/// Click event handler for Reset button. Calls ResetRecordColors method 
		/// Colors are not applied until Save is done
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetButton_Click(object sender, System.EventArgs e)
		{
			ResetRecordColors();
		}
		/// <summary>
		/// Click event handler for Define button. 
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DefineButton_Click(object sender, System.EventArgs e)
		{
			// Colors are not applied until Save is done
			Element eElement;

			ColorDialog colorDlg = new ColorDialog();
			// The selected index must stay inside the Element range; an index with no matching
			// case leaves the dialog on its own default colour and changes no preview.
			eElement = (Element) ElementComboBox.SelectedIndex;
			switch(eElement)
			{
				case Element.eBibWindow:
					// The dialog starts from the saved colour rather than the preview, so a colour
					// picked earlier but not yet applied is not the starting point.
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.BibWinColor);
					break;
				case Element.eBibText:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.BibTextColor);
					break;
				case Element.eBibField:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.BibFieldColor);
					break;
				case Element.eAuthWindow:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.AuthWinColor);
					break;
				case Element.eAuthText:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.AuthTextColor);
					break;
				case Element.eAuthField:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.AuthFieldColor);
					break;
				case Element.eInvalidMARC8:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.InvalidMARC8Color);
					break;
				case Element.eConvertedMARC8:
					colorDlg.Color = (Color) m_ColorConverter.ConvertFromString(m_Options.ConvertedMARC8Color);
					break;
			}
			// Cancel leaves the preview and the modified flag as they were.
			if(colorDlg.ShowDialog() != DialogResult.OK)
				return;
			Color colorSelected = colorDlg.Color;
			switch(eElement)
			{
				case Element.eBibWindow:
					Example1GroupBox.BackColor = colorSelected;
					break;
				case Element.eBibText:
					Example1Label.ForeColor = colorSelected;
					break;
				case Element.eBibField:
					Example1Label.BackColor = colorSelected;
					break;
				case Element.eAuthWindow:
					Example2GroupBox.BackColor = colorSelected;
					break;
				case Element.eAuthText:
					Example2Label.ForeColor = colorSelected;
					break;
				case Element.eAuthField:
					Example2Label.BackColor = colorSelected;
					break;
				case Element.eInvalidMARC8:
					ExampleInvalidMARC8CharsLabel.ForeColor = colorSelected;
					break;
				case Element.eConvertedMARC8:
					ExampleConvertedMARC8CJKCharsLabel.ForeColor = colorSelected;
					break;
			}
			m_bRecordDisplayPageModified = true;
		}
		/// <summary>
		/// Click event handler for example bib window  group box. 
		/// Sets the Element combo box to correct value. Enables 
		/// Application of new values.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void Example1GroupBox_Click(object sender, System.EventArgs e)
		{
			ElementComboBox.SelectedIndex = (int) Element.eBibWindow;
		}
		/// <summary>
		/// Click event handler for example bib text label. 
		/// Sets the Element combo box to correct value. Enables 
		/// Application of new values.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void Example1Label_Click(object sender, System.EventArgs e)
		{
			// The bib label chooses the field colour entry, not the text entry, even though the
			// label also shows the text colour.
			ElementComboBox.SelectedIndex = (int) Element.eBibField;
		}
		/// <summary>
		/// Click event handler for example auth window group box. 
		/// Sets the Element combo box to correct value. Enables 
		/// Application of new values.
		/// </summary>
		private void Example2GroupBox_Click(object sender, System.EventArgs e)
		{
			ElementComboBox.SelectedIndex = (int) Element.eAuthWindow;
		}
		/// <summary>
		/// Click event handler for example auth text label. 
		/// Sets the Element combo box to correct value. Enables 
		/// Application of new values.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void Example2Label_Click(object sender, System.EventArgs e)
		{
			ElementComboBox.SelectedIndex = (int) Element.eAuthField;
		}
		/// <summary>
		/// Click event handler for example invalid MARC8 label. 
		/// Sets the Element combo box to correct value. Enables 
		/// Application of new values.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void ExampleInvalidMARC8CharsLabel_Click(object sender, System.EventArgs e)
		{
			ElementComboBox.SelectedIndex = (int) Element.eInvalidMARC8;
		}
		/// <summary>
		/// Click event handler for example converted CJK characters label. 
		/// Sets the Element combo box to correct value. Enables 
		/// Application of new values.
		/// </summary>

        private void ExampleConvertedMARC8CJKCharsLabel_Click(object sender, System.EventArgs e)
		{
			ElementComboBox.SelectedIndex = (int) Element.eConvertedMARC8;
		}
		#endregion
		#endregion Options Record Display page

		#region Options Fonts Page

		#region Validate methods
		/// <summary>
		/// Validating event handler for  fonts edit boxes. 
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecFontSizeComboBox_Validating(object sender, CancelEventArgs e)
		{
			FontSizeValidate(RecFontSizeComboBox.Text, e);
		}
		/// <summary>
		/// Validating event handler.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecPrintSizeComboBox_Validating(object sender, CancelEventArgs e)
		{
			FontSizeValidate(RecPrintSizeComboBox.Text, e);
		}
		/// <summary>
		/// Validating event handler for Fonts Page edit boxes. 
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListFontSizeComboBox_Validating(object sender, CancelEventArgs e)
		{
			FontSizeValidate(ListFontSizeComboBox.Text, e);
		}
		/// <summary>
		/// Validating event handler.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListPrintSizeComboBox_Validating(object sender, CancelEventArgs e)
		{
			FontSizeValidate(ListPrintSizeComboBox.Text, e);
		}
		/// <summary>
		/// Validating event handler.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelFontSizeComboBox_Validating(object sender, CancelEventArgs e)
		{
			FontSizeValidate(LabelFontSizeComboBox.Text, e);
		}
		/// <summary>
		/// Common code for Validating each font size drop list. Catches exceptions to conversion to doubles.
		/// </summary>
        /// <param name="sSize"></param>
        /// <param name="e"></param>

        private void FontSizeValidate(string sSize, CancelEventArgs e)
		{
			String sMessage;
			// Once the font page is loaded, an empty size fails validation like any other text that
			// does not parse, since SaveFontPageOptions then converts it with Convert.ToDecimal.
			if(sSize != "" || m_bFontPageLoaded)
			{
				try
				{
					// The value only has to parse as a double under the current culture; it is not
					// range checked, so zero or negative sizes pass.
					double nFontSize = Convert.ToDouble(sSize);
				}
				catch(Exception exc)
				{
					sMessage = AppDesktop.m_MessageResourceMgr.GetString("BadInput", AppDesktop.m_ci);
					Utility.DisplayExceptionMsg(exc, this, Client.app.AppName, sMessage);
					// Cancel keeps focus on the box until a parseable size is entered.
					e.Cancel = true;
				}
			}
		}
		#endregion Validate methods

		#region Event Handlers for record
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void RecFontComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecFontSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecPrintSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListFontSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListPrintSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelFontComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelFontSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		/// <summary>
		/// Enables apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelBoldCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bFontsPageModified = true;
		}
		#endregion
		#endregion Options Fonts Page

		#region Options Toolbar Page

		/// <summary>
		/// Loads the Toolbar Page if it has not already been loaded
		/// </summary>
		private void LoadToolbarPage()
		{
			if(tabOptions.SelectedTab == tabPageToolbar && !m_bToolbarPageLoaded)
			{
				m_bToolbarPageLoaded = true;
				// Any size other than large is shown as regular.
				if(m_Options.IconSize == OptionsLib.Options.ToolbarIconSize.eLarge)
				{
					btnLarge.Checked = true;
					btnRegular.Checked = false;
				}
				else
				{
					btnLarge.Checked = false;
					btnRegular.Checked = true;
				}
			}
		}

		#region Event Handlers toolbar
		/// <summary>
		/// Enable Apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLarge_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bToolbarPageModified = true;
		}

		/// <summary>
		/// Enable Apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTop_CheckedChanged(object sender, System.EventArgs e)
		{ 
			m_bToolbarPageModified = true;
		}
		/// <summary>
		/// Enable Apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBottom_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bToolbarPageModified = true;
		}
		/// <summary>
		/// Enable Apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bToolbarPageModified = true;
		}
		/// <summary>
		/// Enable Apply button.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRight_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bToolbarPageModified = true;
		}
		#endregion
		#endregion Options Toolbar Page

		#region Options Printing Page

		#region Load Page and load options into settings (also used to load dlgs when browse button used)
		/// <summary>
		/// Gets current print settings from options object.
		/// Script variable are set directly in OptionsLabelPrintDlg.
		/// </summary>
		private void LoadPrintingPageSettings()
		{
			PrintFormFeedBetweenRecordsCheckbox.Checked = m_Options.PrintPageFormFeed;
			PrintOutputToTextFileCheckbox.Checked = m_Options.PrintPageOutputToTextFile;
			PrintToFileEditBox.Text = m_Options.PrintPageFileName;
			// The file name box, browse button and form feed box are only enabled when printing to
			// a text file.
			if(PrintOutputToTextFileCheckbox.Checked)
			{
				PrintBrowseButton.Enabled = true;
				PrintToFileEditBox.Enabled = true;
				PrintFormFeedBetweenRecordsCheckbox.Enabled = true;
			}
			else
			{
				PrintBrowseButton.Enabled = false;
				PrintToFileEditBox.Enabled = false;
				PrintFormFeedBetweenRecordsCheckbox.Enabled = false;
			}
			// Accession and label values are kept in fields because they are edited in
			// sub-dialogs, not on this page's controls.
			m_bAccessionsPrintToFile = m_Options.AccessionPrintOutputToTextFile;
			m_sAccessionsPrintToFileName = m_Options.AccessionPrintToFileName;
			m_sAccessionsTagOnList = m_Options.AccessionsTagOnList;
			m_bPromptForOptions = m_Options.LabelPrintPromptForOptions;
			m_labelForm = m_Options.LabelPrintForm;
			m_labelFormat = m_Options.LabelPrintFormat;
			m_labelUnits = m_Options.LabelPrintUnits;
			m_sLabelTopOffset = m_Options.LabelPrintTopOffset;
			m_sLabelLeftOffset = m_Options.LabelPrintLeftOffset;
			m_bLabelPrintToFile = m_Options.LabelPrintOutputToFile;
			m_sLabelPrintToFileName = m_Options.LabelPrintFile;
			m_sLabelTagOnPocket = m_Options.TagOnPocketLabel;
		}

		/// <summary>
		/// Saves these printing page settings in Options
		/// </summary>
		private void SavePrintingPageOptions()
		{
			m_Options.PrintingPageDefaultPrinter = PrintingPageDefaultPrinterListbox.Text;
			string sLabelPrinter = PrintingPageLabelPrinterListbox.Text;

			//Check for string ending with (printer not found)
			string sNotFound = AppDesktop.m_MessageResourceMgr.GetString("OptionsPrinterNotFound", AppDesktop.m_ci);
			// The printer list may show a missing printer with a localised not found suffix; it is
			// cut off and trimmed so only the printer name is stored. For example "Lab2 (not
			// found)" becomes "Lab2" if the suffix reads "(not found)".
			if(sLabelPrinter.EndsWith(sNotFound))
			{
				sLabelPrinter = sLabelPrinter.Substring(0, (sLabelPrinter.Length - sNotFound.Length));
				sLabelPrinter = sLabelPrinter.Trim();
			}

			m_Options.PrintingPageLabelPrinter = sLabelPrinter;
			m_Options.PrintPageFormFeed = PrintFormFeedBetweenRecordsCheckbox.Checked;
			m_Options.PrintPageOutputToTextFile = PrintOutputToTextFileCheckbox.Checked;
			m_Options.PrintPageFileName = PrintToFileEditBox.Text;
			m_Options.AccessionPrintOutputToTextFile = m_bAccessionsPrintToFile;
			m_Options.AccessionPrintToFileName = m_sAccessionsPrintToFileName;
			m_Options.AccessionsTagOnList = m_sAccessionsTagOnList;
			m_Options.LabelPrintForm = m_labelForm;
			m_Options.LabelPrintFormat = m_labelFormat;
			m_Options.LabelPrintUnits = m_labelUnits;
			m_Options.LabelPrintPromptForOptions = m_bPromptForOptions;
			m_Options.LabelPrintTopOffset = m_sLabelTopOffset;
			m_Options.LabelPrintLeftOffset = m_sLabelLeftOffset;
			m_Options.LabelPrintOutputToFile = m_bLabelPrintToFile;
			m_Options.LabelPrintFile = m_sLabelPrintToFileName;
			m_Options.TagOnPocketLabel = m_sLabelTagOnPocket;
		}
		#endregion
		/// <summary>
		/// Stores font options. 
		/// Validation for font size is done in Validating event handlers.
		/// </summary>
		private void SaveFontPageOptions()
		{
			m_Options.RecFontName = RecFontComboBox.Text;
			// These conversions rely on the Validating handlers having run; text that never passed
			// validation throws here.
			m_Options.RecFontSize = Convert.ToDecimal(RecFontSizeComboBox.Text);
			m_Options.RecPrintFontSize = Convert.ToDecimal(RecPrintSizeComboBox.Text);
			m_Options.ListFontSize = Convert.ToDecimal(ListFontSizeComboBox.Text);
			m_Options.ListPrintFontSize = Convert.ToDecimal(ListPrintSizeComboBox.Text);
			m_Options.LabelFontName = LabelFontComboBox.Text;
			m_Options.LabelFontSize = Convert.ToDecimal(LabelFontSizeComboBox.Text);
			m_Options.LabelBold = LabelBoldCheckBox.Checked;

		}
		/// <summary>
		/// Stores toolbar options.
		/// </summary>
		private void SaveToolbarPageOptions()
		{
			// Only two sizes exist, so anything other than regular is saved as large.
			if(btnRegular.Checked)
				m_Options.IconSize = OptionsLib.Options.ToolbarIconSize.eRegular;
			else
				m_Options.IconSize = OptionsLib.Options.ToolbarIconSize.eLarge;
		}
		/// <summary>
		/// Validate methods
		/// </summary>
		/// <returns>True if all text boxes pass validation</returns>
		private bool ValidatePrintingPage()
		{
			bool bResult = true;

			// The check for a file name applies only to the page's own print to file option; the
			// label file name is checked from the field the label dialog set.
			if(PrintOutputToTextFileCheckbox.Checked && PrintToFileEditBox.Text == "")
			{
				bResult = false;
				string strConfirm=AppDesktop.m_MessageResourceMgr.GetString("OptionsPrintPageMissingFile", AppDesktop.m_ci);
				string strError = AppDesktop.m_MessageResourceMgr.GetString("Error", AppDesktop.m_ci);
				MessageBox.Show(this, strConfirm, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Both checks run, so both messages can show in one pass.
			if(m_bLabelPrintToFile && m_sLabelPrintToFileName=="")
			{
				bResult = false;
				string strConfirm=AppDesktop.m_MessageResourceMgr.GetString("OptionsPrintPageMissingLabelFile", AppDesktop.m_ci);
				string strError = AppDesktop.m_MessageResourceMgr.GetString("Error", AppDesktop.m_ci);
				MessageBox.Show(this, strConfirm, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return bResult;
		}
		#endregion

		#region Options Access Page
		#region Load Page and populate frame list box
		/// <summary>
		/// Loads the Access Page if it has not already been loaded
		/// </summary>
 
		private void LoadAccessPage()
		{
			if(tabOptions.SelectedTab == tabPageAccess && !m_bAccessPageLoaded)
			{
				this.m_bAccessPageLoaded = true;
				LoadAccessPageOptions();
			}
		}
		#endregion
		#region Save Page
		#endregion
		#endregion Access Frame

		/// <summary>
		/// Loads the Authorization Page if it has not already been loaded
		/// </summary>
 
		#region Options Authorization Page
		#region Load Page and populate list boxes
		private void LoadAuthorizationPage()
		{
			if(tabOptions.SelectedTab == tabPageAuthos && !m_bAuthorizationsPageLoaded )
			{
				m_bAuthorizationsPageLoaded = true;
				LoadAuthorizationsPageSettings();
			}
		}
		#endregion
		#region Save page
		#endregion
		#endregion Options Authorization Page

		/// <summary>
		/// Loads the DeriveRecord Page if it has not already been loaded
		/// </summary>
 
		#region Deriving record
		#region Load Page
		private void LoadDerivedPage()
		{
			if(tabOptions.SelectedTab == tabPageDeriveRecord && !m_bDerivedPageLoaded )
			{
				m_bDerivedPageLoaded = true;
				LoadDeriveRecordOptions();
			}
		}
		#endregion
		#region Save Page
		#endregion
		#endregion Deriving record
		#region Fonts
		#region Options Fonts Page
		#region Load Page
		/// <summary>
		/// Loads the Font Page if it has not already been loaded:
		/// loads list with font family names and sets edit control text to current settings.
		/// </summary>
		private void LoadFontPage()
		{
			if(tabOptions.SelectedTab == tabPageFont && !m_bFontPageLoaded )
			{
				m_bFontPageLoaded = true;
				// Every installed font family is listed in both font combo boxes, and a localised
				// System entry is added last.
				foreach (FontFamily TempFontFamily in FontFamily.Families)
				{
					RecFontComboBox.Items.Add(TempFontFamily.Name);
					LabelFontComboBox.Items.Add(TempFontFamily.Name);
				}
				// Need addition system font option.
				String sMessage =  AppDesktop.m_SystemResourceMgr.GetString("System", AppDesktop.m_ci);
				RecFontComboBox.Items.Add(sMessage);
				LabelFontComboBox.Items.Add(sMessage);

				// The saved names are set as text, so a name not in the list still shows and is
				// saved as typed.
				RecFontComboBox.Text = m_Options.RecFontName ;
				LabelFontComboBox.Text = m_Options.LabelFontName;
				RecFontSizeComboBox.Text = m_Options.RecFontSize.ToString();
				RecPrintSizeComboBox.Text = m_Options.RecPrintFontSize.ToString();
				ListFontSizeComboBox.Text = m_Options.ListFontSize.ToString();
				ListPrintSizeComboBox.Text = m_Options.ListPrintFontSize.ToString();
				LabelBoldCheckBox.Checked = m_Options.LabelBold;
				LabelFontSizeComboBox.Text = m_Options.LabelFontSize.ToString();
			}
		}
		#endregion
		#region Save Page
		#endregion
		#endregion Options Fonts Page
		#endregion


		#region My Status
		/// <summary>
		/// Loads the MyStatus Page if it has not already been loaded
		/// </summary>
 
		#region Load Page and populate page lists
		private void LoadMyStatusPage()
		{
			if(tabOptions.SelectedTab == tabPageMyStatus && !m_bMyStatusPageLoaded )
			{
				m_bMyStatusPageLoaded = true;
				LoadMyStatusOptions();
			}
		}
		#endregion
		#region Save Page
		#endregion
		#endregion My Status

		#region Printing
		#region Load Page and populate page lists
		/// <summary>
		/// Loads the Printing Page if it has not already been loaded
		/// </summary>
		private void LoadPrintingPage()
		{
			if(tabOptions.SelectedTab == tabPagePrinters && !m_bPrintingPageLoaded )
			{
				m_bPrintingPageLoaded = true;
				LoadPrintingPageSettings();
				PrintingPage_PopulatePrinterLists();
			}
		}		

		#endregion
	
		#region Dlg event Handlers
		/// <summary>
		/// Click event handler to open and use printing page labels dialog. New values for print page variables are only set if user
		/// clicks OK button on sub-dialog.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelOptionsButton_Click(object sender, System.EventArgs e)
		{
			// The dialog is given the current field values, so any earlier unsaved label edits are
			// its starting point.
			OptionsLabelPrintDlg LabelOptsDlg = new OptionsLabelPrintDlg(m_App,
				m_ApplyOptionsEventHandler,
				m_bPromptForOptions, 
				m_labelForm, 
				m_labelFormat, 
				m_labelUnits, 
				m_sLabelTopOffset, 
				m_sLabelLeftOffset,
				m_bLabelPrintToFile,
				m_sLabelPrintToFileName,
				m_sLabelTagOnPocket);

			if (LabelOptsDlg.ShowDialog(this)==DialogResult.OK)
			{
				// The fields change only when the label dialog returns OK; Cancel keeps the values
				// that were there before.
				m_bPrintingPageModified = true;
				m_bPromptForOptions = LabelOptsDlg.PromptForOptions;
				m_labelForm = LabelOptsDlg.LabelForm;
				m_labelFormat = LabelOptsDlg.LabelFormat;
				m_labelUnits = LabelOptsDlg.LabelUnits;
				m_sLabelTopOffset = LabelOptsDlg.LabelTopOffset;
				m_sLabelLeftOffset = LabelOptsDlg.LabelLeftOffset;
				m_bLabelPrintToFile = LabelOptsDlg.LabelPrintToFile;
				m_sLabelPrintToFileName = LabelOptsDlg.LabelPrintToFileName;
				m_sLabelTagOnPocket = LabelOptsDlg.LabelTagOnPocket;
 			}
		}
		#endregion Dlg event Handlers
		#endregion

		#region Spell Checker
		/// <summary>
		/// Validates the pages and then loads the selected page
		/// </summary>
 
		private void ValidatePages(object sender, EventArgs e)
		{
			// Results are ignored here, so a failed check only shows its message; unlike OK, the
			// Classify page is not checked on this path.
			ValidatePrintingPage(); 
			ValidateAuthosPage(); 
			ValidateBatchPage(); 
			ValidateZ3950Page();
			this.LoadPages();
		}
		/// <summary>
		/// Loads the Zed Support Page if it has not already been loaded
		/// </summary>
		private void LoadZ3950Page()
		{
			if (tabOptions.SelectedTab == tabPageZ3950 && !m_bZ3950PageLoaded)
			{
				m_bZ3950PageLoaded = true;
				LoadZ3950Options();
			}
		}
		/// <summary>
		/// Loads the RDAToolkit Page if it has not already been loaded
		/// </summary>
		private void LoadRDAToolkitPage()
		{
			if (tabOptions.SelectedTab == tabPageRDA && !m_bRDAPageLoaded)
			{
				m_bRDAPageLoaded = true;
				LoadRDAToolkitOptions();
			}
		}
		/// <summary>
		/// Loads the Classify Page if it has not already been loaded
		/// </summary>
		private void LoadClassifyPage()
		{
			// Unlike the other loaders, this one does not check the selected tab, so the Classify
			// page is filled on the very first LoadPages call whichever tab is open.
			if (!m_bClassifyPageLoaded)
			{
				m_bClassifyPageLoaded = true;
				LoadClassifyOptions();
			}
		}
	
		/// <summary>
		/// Common code to load pages.
		/// Each page is loaded when it is selected and has not been loaded yet.
		/// Called when the dialog loads and when pages are validated.
		/// </summary>
		private void LoadPages()
		{
			// Each loader does nothing unless its page is selected and not yet loaded, so calling
			// them all only fills the current page once.
			LoadAccessPage();
			LoadAuthorizationPage();
			LoadBatchPage();
			LoadDerivedPage();
			LoadExportPage();
			LoadFontPage();
			LoadGeneralPage();
			LoadInternationalPage();
			LoadMyStatusPage();
			LoadPrintingPage();
			LoadRecordDisplayPage();
			LoadSpellCheckerPage();
			LoadToolbarPage();
			LoadZ3950Page();
			LoadRDAToolkitPage();
			LoadClassifyPage();
		}
		#endregion

		#region Zed Support
		#endregion Zed Support
	}
}
