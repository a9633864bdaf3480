/*
 * Handles a group of the main MDI form's menu commands: clipboard copy and paste for the active
 * record or a browser-style child window, help and web-link items, showing and hiding toolbars and
 * the status bar, window layout, and the ten user tool slots. Most menu handlers first ask
 * MenuItemEnabled and return if the item is off, and most wrap their work so that any exception is
 * shown through DisplayExceptionMsg. InitToolbar builds the client tool strip from a
 * comma-separated setting or a default list, and builds the three-button macro toolbar only on its
 * first call. On every idle pass, OnIdle and SetButtonsState then keep button enabled states in
 * step with m_menuUpdateHandlers. ProcessUserTool runs a stored UserToolDefinition according to
 * its type: it inserts text, starts a macro in the background or clicks a menu item. Three loaders
 * read binary-serialized hashtables from files beside the executable, and each table is loaded at
 * most once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using System.Web;


using CatRecordLib;
using KeymapsLib;



using System.Xml.XPath;

namespace Connex
{
    //======================================================================///
    //=============================== AppDesktop ==============================///
    //======================================================================///

    internal partial class AppDesktop : System.Windows.Forms.Form
    {

        #region Private Methods

        //*************************************************************************
        // Method:      EditCutCopyPasteCopyMenu_Click
        // Description: Clipboard copy
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void EditCutCopyPasteCopyMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The enable check comes first, so the handler does nothing for an item that the
                // enable logic currently turns off, however the click arrived.
                if (!MenuItemEnabled(EditCutCopyPasteCopyMenu))
                    return;
                // Records whether the active record took the copy; other child windows are tried
                // only when it did not.
                bool bCopied = false;

                // m_RecordManager can be null, so it is checked before the active record is
                // requested; when there is no active record, control also falls through to the
                // child-window path.
                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                    {
                        rec.EditorCopy();
                        bCopied = true;
                    }
                }
                if (!bCopied)
                {
                    // other kinds of windows
                    Form child = this.ActiveMdiChild;
                    if (child != null)
                    {
                        // This is an exact runtime type comparison, so only a child whose type is
                        // BatchReportView or BrowserView itself qualifies, and both kinds are
                        // reached through the BrowserView cast to call ClipboardCopy.
                        if ((child.GetType() == typeof(BatchReportView)) ||
                            (child.GetType() == typeof(UtilityLib.BrowserView)))
                        {
                            ((UtilityLib.BrowserView)child).ClipboardCopy();
                            bCopied = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the record editor or the browser window is shown to the user,
                // with the application name as the caption, instead of escaping the click event.
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      EditCutCopyPastePasteMenu_Click
        // Description: Clipboard paste
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void EditCutCopyPastePasteMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Besides the enable check, paste is skipped while focus is in the WorldCat search
                // strip or the CJK entry strip, so the record editor does not receive a paste
                // meant for those strips' own controls.
                if (!MenuItemEnabled(EditCutCopyPastePasteMenu) ||
                    UtilityLib.Utility.IsToolStripFocused(WCSearchToolStrip) ||
                    UtilityLib.Utility.IsToolStripFocused(CJKEntryToolStrip))
                    return;

                if (m_RecordManager != null)
                {
                    // Paste goes only to the active record's editor; unlike copy, there is no
                    // fallback to other kinds of child window.
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                        rec.EditorPaste();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      EditCutCopyPastePasteUnformattedMenu_Click
        // Description: Clipboard paste unformatted
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void EditCutCopyPastePasteUnformattedMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same guard as the other clipboard items, and then EditorPasteUnformatted on the
                // active record; with no record manager or no active record the click does
                // nothing.
                if (!MenuItemEnabled(EditCutCopyPastePasteUnformattedMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                        rec.EditorPasteUnformatted();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      HelpLicenseAgreementMenu_Click
        // Description: Display license agreement

        private void HelpLicenseAgreementMenu_Click(object sender, System.EventArgs e)
        {
            if (!MenuItemEnabled(HelpLicenseAgreementMenu))
                return;

            // The menu item's own name serves as the key for the context help shown against this
            // form.
            UtilityLib.ClientHelp.ShowContextHelp(this, "HelpLicenseAgreementMenu");
        }

        //*************************************************************************
        // Method:      HelpUsefulWebLinks...
        // Description: Connexion Helps

        private void HelpUsefulWebLinksVELTARIXConnexionMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksVELTARIXConnexionMenu)))
                    return;
                // Each web-link handler passes its own menu item name as the key, and
                // LaunchBrowserByName works out from that name what to open.
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksVELTARIXConnexionMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Same pattern as the other web-link handlers: the enable check, then the item's name as
        /// the browser key.
        /// </summary>
        private void HelpUsefulWebLinksClientDocumentationMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksClientDocumentationMenu)))
                    return;
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksClientDocumentationMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Same enable check and name-keyed browser launch as the neighbouring web-link handlers.
        /// </summary>
        private void HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu)))
                    return;
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// The menu item name passed here must match the key LaunchBrowserByName uses for this
        /// link.
        /// </summary>
        private void HelpUsefulWebLinksOCLCMARCRecordsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksOCLCMARCRecordsMenu)))
                    return;
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksOCLCMARCRecordsMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Same name-keyed launch; any exception from the launcher is shown to the user.
        /// </summary>
        private void HelpUsefulWebLinksWorldCatStatisticsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksWorldCatStatisticsMenu)))
                    return;
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksWorldCatStatisticsMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Same name-keyed launch as the other web-link handlers.
        /// </summary>
        private void HelpUsefulWebLinksRecordChangeRequestMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksRecordChangeRequestMenu)))
                    return;
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksRecordChangeRequestMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Last of the web-link handlers, following the same enable check and name-keyed launch.
        /// </summary>
        private void HelpUsefulWebLinksVELTARIXSystemAlertsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!(MenuItemEnabled(HelpUsefulWebLinksVELTARIXSystemAlertsMenu)))
                    return;
                UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpUsefulWebLinksVELTARIXSystemAlertsMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ViewToolbarsClientMenu_Click
        // Description: Dis/play client toolbar
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ViewToolbarsClientMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ViewToolbarsClientMenu))
                    return;

                // The toggle reads m_bShowToolbarClient, not the strip's Visible property; the
                // flag, the menu check mark and the strips are changed together so that they stay
                // in step.
                if (m_bShowToolbarClient)
                {
                    m_bShowToolbarClient = false;
                    ViewToolbarsClientMenu.Checked = false;
                    ClientToolStrip.Hide();
                    // ClientToolStrip2 holds the second row only when the client toolbar is split,
                    // so it is hidden and shown along with the first row only in that layout.
                    if (m_bClientToolStripTwoRows)
                        ClientToolStrip2.Hide();
                }
                else
                {
                    m_bShowToolbarClient = true;
                    ViewToolbarsClientMenu.Checked = true;
                    ClientToolStrip.Show();
                    if (m_bClientToolStripTwoRows)
                        ClientToolStrip2.Show();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ViewToolbarsWorldCatQuickSearchMenu_Click
        // Description: Dis/play remote catalog toolbar
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ViewToolbarsWorldCatQuickSearchMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The same flag-driven toggle as the client toolbar, applied to the WorldCat quick
                // search strip.
                if (m_bShowToolbarWCQuickSearch)
                {
                    m_bShowToolbarWCQuickSearch = false;
                    ViewToolbarsWorldCatQuickSearchMenu.Checked = false;
                    WCSearchToolStrip.Hide();
                }
                else
                {
                    m_bShowToolbarWCQuickSearch = true;
                    ViewToolbarsWorldCatQuickSearchMenu.Checked = true;
                    // The record font is applied again each time the strip is shown, so a font
                    // changed in the options while the strip was hidden takes effect when it
                    // reappears.
                    tsWCSearchQueryBox.Font = m_Options.RecordFont;
                    WCSearchToolStrip.Font = m_Options.RecordFont;
                    WCSearchToolStrip.Show();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ViewToolbarsQuickToolsMenu_Click
        // Description: Dis/play quick tools toolbar
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ViewToolbarsQuickToolsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Flag, check mark and strip visibility change together, as in the other toolbar
                // toggles.
                if (m_bShowToolbarQuickTools)
                {
                    m_bShowToolbarQuickTools = false;
                    ViewToolbarsQuickToolsMenu.Checked = false;
                    QuickToolsToolStrip.Hide();
                }
                else
                {
                    m_bShowToolbarQuickTools = true;
                    ViewToolbarsQuickToolsMenu.Checked = true;
                    QuickToolsToolStrip.Show();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ViewToolbarsCJKEntryMenu_Click
        // Description: Dis/play CJK entry toolbar
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ViewToolbarsCJKEntryMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_bShowToolbarCJKEntry)
                {
                    m_bShowToolbarCJKEntry = false;
                    ViewToolbarsCJKEntryMenu.Checked = false;
                    CJKEntryToolStrip.Hide();
                }
                else
                {
                    m_bShowToolbarCJKEntry = true;
                    ViewToolbarsCJKEntryMenu.Checked = true;
                    // On every show a new Font is built from the record font name at two points
                    // above the record size, so a record size of 10 gives 12; the strip then
                    // shares that same Font object with the combo.
                    CJKInputCombo.Font = new System.Drawing.Font(m_Options.RecFontName, (float)m_Options.RecFontSize + 2);
                    CJKEntryToolStrip.Font = CJKInputCombo.Font;
                    CJKEntryToolStrip.Show();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      InitToolbar
        // Description: Client tool items to client tool strip

        private void InitToolbar()
        {
            // The start of toolbar setup is logged before the early return below.
            UtilityLib.Utility.StartLogEvent("Init Toolbar");

            // Need to initialize m_Keymaps before calling FillClientToolStrip
            if (m_Keymaps == null)
                return;

            // A null or empty setting falls back to the default item list. A non-empty setting is
            // split on commas with empty entries dropped, so "A,,B," gives the two items A and B.
            // A setting made only of spaces passes this test but fails the trimmed-length check,
            // so the strip is left unfilled.
            if ((m_sToolbarSetting != null) &&
                (m_sToolbarSetting != ""))
            {
                if (m_sToolbarSetting.Trim().Length > 0)
                {
                    char[] seps = { ',' };
                    string[] toolItems = m_sToolbarSetting.Split(seps,
                            StringSplitOptions.RemoveEmptyEntries);
                    FillClientToolStrip(toolItems);
                }
            }
            else
                FillClientToolStrip(m_asDefaultClientToolStrip);

            // nSplitAt starts at -1 and is passed by reference, so the profile's ToolbarSplitAt
            // value can replace it before the strip is divided into two rows.
            if (m_bClientToolStripTwoRows)
            {
                int nSplitAt = -1;
                m_ProfileSettings.GetSetting("Options", "ToolbarSplitAt", ref nSplitAt);
                SplitClientToolStrip(nSplitAt);
            }

            // toolBar2, its image list and its buttons are built only on the first call; later
            // calls reuse them.
            if (!m_bToolbar2Initialized)
            {
                // make toolbar2 a .NET toolbar control
                toolBar2 = new System.Windows.Forms.ToolBar();

                // Toolbar 2: Macros
                string[] asBitmapNames = {
                "ToolsMacrosPauseRecordingMenu", "ToolsMacrosResumeRecordingMenu",
                "ToolsMacrosStopRecordingMenu"
            };
                // Three buttons, one for each bitmap name; OnIdle relies on the order pause,
                // resume, stop when it indexes Buttons 0 to 2.
                string[] asToolTips = { "", "", "" };
                System.Windows.Forms.ToolBarButton[] arTBB = new System.Windows.Forms.ToolBarButton[3];
                System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();	// define list of images for toolbar
                for (int i = 0; i < arTBB.Length; i++)
                {
                    arTBB[i] = new System.Windows.Forms.ToolBarButton();
                    // ImageIndex i matches the image added in the same pass, because each pass
                    // adds exactly one image, taken either from the file or from
                    // m_ToolbarDefaultImage.
                    arTBB[i].ImageIndex = i;
                    int nIndex = Array.IndexOf(m_asMenuItemEnglishText, asBitmapNames[i]);
                    arTBB[i].ToolTipText = asToolTips[i];
                    // The bitmap file name is the button name followed by m_sBitmapFileSuffix and
                    // m_sBitmapFileExt, and it is looked for under m_sBitmapDir.
                    string sBitmapFilepath = asBitmapNames[i] + m_sBitmapFileSuffix + m_sBitmapFileExt;
                    if (File.Exists(m_sBitmapDir + sBitmapFilepath))
                    {
                        Image image = Image.FromFile(m_sBitmapDir + sBitmapFilepath);
                        imageList.Images.Add(image);
                    }
                    else
                        imageList.Images.Add(m_ToolbarDefaultImage);
                    toolBar2.Buttons.Add(arTBB[i]);
                }
                // The image size follows the icon size option: eLarge uses the large width and
                // height constants, and any other value uses the standard ones.
                if (m_Options.IconSize == OptionsLib.Options.ToolbarIconSize.eLarge)
                    imageList.ImageSize = new System.Drawing.Size(DEFAULT_IMAGE_WIDTH_LARGE, DEFAULT_IMAGE_HEIGHT_LARGE);
                else
                    imageList.ImageSize = new System.Drawing.Size(DEFAULT_IMAGE_WIDTH, DEFAULT_IMAGE_HEIGHT);
                toolBar2.ImageList = imageList;
            }

            // Docking is set on every call, including calls that reuse an existing toolBar2.
            toolBar2.Dock = System.Windows.Forms.DockStyle.Top;

            // The click handler is attached only once, under the same flag, so calling InitToolbar
            // again does not subscribe ToolBar2_ButtonClick a second time; the flag is set only
            // here, after both first-call blocks have run.
            if (!m_bToolbar2Initialized)
            {
                toolBar2.ButtonClick +=
                    new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar2_ButtonClick);
                m_bToolbar2Initialized = true;
            }
        }

        //*************************************************************************
        // Method:      HelpClientHelpMenu_Click
        // Description: Display help

        private void HelpClientHelpMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(HelpClientHelpMenu))
                    return;

                // With a current form set, help contents are shown for that form; otherwise the
                // main window shows context help keyed by the menu name.
                if (m_CurrentForm != null)
                    UtilityLib.ClientHelp.ShowContents(m_CurrentForm);
                else
                    UtilityLib.ClientHelp.ShowContextHelp(this, "HelpClientHelpMenu");
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolsToolbarEditorMenu_Click
        // Description: Invoke toolbar editor dialog
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsToolbarEditorMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsToolbarEditorMenu))
                    return;

                // Only one editor exists at a time: a dialog is made only while m_tbEditor is
                // null, and m_htMenus must already be loaded because the editor is given it.
                if ((m_tbEditor == null) && (m_htMenus != null))
                {
                    // The row layout and item count are read before JoinClientToolStrip runs, so
                    // the editor receives the layout as it was before the rows were merged onto
                    // ClientToolStrip.
                    bool twoRows = m_bClientToolStripTwoRows;
                    int existingItems = ClientToolStrip.Items.Count;
                    if (m_bClientToolStripTwoRows)
                        JoinClientToolStrip();   // for editor
                    m_tbEditor = new ToolbarEditorDlg(this, ClientToolStrip, m_htMenus, twoRows, existingItems);
                    // AddOwnedForm ties the modeless editor to this form, so it stays above the
                    // main window and is minimized and closed with it.
                    AddOwnedForm(m_tbEditor);
                    m_tbEditor.Show();
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      InitE2UHT
        // Description: Read the EACC-Unicode hashtable binary serialization file 
        // into memory

        private void InitE2UHT()
        {
            // The table loads at most once. The guard requires the table to be null and both
            // resource managers and the culture to be present, and the table is set to an empty
            // Hashtable before reading, so after a failed load it stays empty and non-null and no
            // second attempt is made.
            if ((m_EACC2UnicodeHT == null) &&
                (m_SystemResourceMgr != null) &&
                (m_MessageResourceMgr != null) &&
                (m_ci != null))
            {
                m_EACC2UnicodeHT = new Hashtable();
                // The file name comes from the system resources for m_ci and is joined to the
                // executable's folder with a forward slash.
                string filepath = m_sAppExePath + "/" + m_SystemResourceMgr.GetString("E2UFileName", m_ci);
                try
                {
                    if (filepath != null)
                    {
                        using (Stream stream = new FileStream(
                        filepath,
                        FileMode.Open,
                        FileAccess.Read))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            MemoryStream ms = new MemoryStream();
                            ms.Seek(0, SeekOrigin.Begin);
                            // The deserialized object replaces the whole table; the cast requires
                            // the file's root object to be a Hashtable, and anything else throws
                            // into the catch below.
                            m_EACC2UnicodeHT = (Hashtable)formatter.Deserialize(stream);
                        }
                    }
                }
                catch
                {
                    // Any failure, whether a missing file, a read error or bad content, shows the
                    // same localized message with the file path filled in as its {0} argument.
                    string smessage = m_MessageResourceMgr.GetString("CantFindE2UFile", m_ci);
                    string displayMessage = string.Format(smessage, filepath);
                    if (displayMessage != null)
                        MessageBox.Show(this, displayMessage, AppName);
                }
            }
        }

        //*************************************************************************
        // Method:      InitU2EHT
        // Description: Read the Unicode-EACC hashtable binary serialization file 
        // into memory

        private void InitU2EHT()
        {
            // Works like InitE2UHT for the reverse table, with its own resource keys U2EFileName
            // and CantFindU2EFile, and the same load-once guard applied to m_Unicode2EACCHT.
            if ((m_Unicode2EACCHT == null) &&
                (m_SystemResourceMgr != null) &&
                (m_MessageResourceMgr != null) &&
                (m_ci != null))
            {
                m_Unicode2EACCHT = new Hashtable();
                string filepath = m_sAppExePath + "/" + m_SystemResourceMgr.GetString("U2EFileName", m_ci);
                try
                {
                    if (filepath != null)
                    {
                        using (Stream stream = new FileStream(
                        filepath,
                        FileMode.Open,
                        FileAccess.Read))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            MemoryStream ms = new MemoryStream();
                            ms.Seek(0, SeekOrigin.Begin);
                            // On success the empty placeholder table is replaced by the file's
                            // contents; on failure it stays empty.
                            m_Unicode2EACCHT = (Hashtable)formatter.Deserialize(stream);
                        }
                    }
                }
                catch
                {
                    string smessage = m_MessageResourceMgr.GetString("CantFindU2EFile", m_ci);
                    string displayMessage = string.Format(smessage, filepath);
                    if (displayMessage != null)
                        MessageBox.Show(this, displayMessage, AppName);
                }
            }
        }

        //*************************************************************************
        // Method:      InitInstHT
        // Description: Read the Institution hashtable binary serialization file 
        // into memory

        private void InitInstHT()
        {
            // Same load-once pattern for the institution table, using the InstSymbolFileName and
            // CantFindInstSymbolfile resource keys.
            if ((m_InstHT == null) &&
                (m_SystemResourceMgr != null) &&
                (m_MessageResourceMgr != null) &&
                (m_ci != null))
            {
                m_InstHT = new Hashtable();
                string filepath = m_sAppExePath + "/" + m_SystemResourceMgr.GetString("InstSymbolFileName", m_ci);
                try
                {
                    if (filepath != null)
                    {
                        using (Stream stream = new FileStream(
                        filepath,
                        FileMode.Open,
                        FileAccess.Read))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            MemoryStream ms = new MemoryStream();
                            ms.Seek(0, SeekOrigin.Begin);
                            // The cast to Hashtable applies here as in the other two loaders; a
                            // file whose root is another type ends in the error message.
                            m_InstHT = (Hashtable)formatter.Deserialize(stream);
                        }
                    }
                }
                catch
                {
                    string smessage = m_MessageResourceMgr.GetString("CantFindInstSymbolfile", m_ci);
                    string displayMessage = string.Format(smessage, filepath);
                    if (displayMessage != null)
                        MessageBox.Show(this, displayMessage, AppName);
                }
            }
        }

        //*************************************************************************
        // Method:      OnIdle
        // Description: Handler for app idle state. Just sets buttons state.
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void OnIdle(object sender, EventArgs e)
        {
            // A search that reports TimedOut is dropped on the next idle pass, so later code sees
            // m_Z3950Search as null.
            if ((m_Z3950Search != null) && m_Z3950Search.TimedOut)
                m_Z3950Search = null;
            // Button states are refreshed on every idle pass, so they follow state changes without
            // explicit update calls elsewhere.
            SetButtonsState();
            // The count check confirms that toolBar2 still holds the three macro buttons
            // InitToolbar made, in the order pause, resume, stop, before they are indexed.
            if ((m_menuUpdateHandlers != null) &&
                (toolBar2 != null) &&
                (toolBar2.Buttons.Count == 3))
            {
                toolBar2.Buttons[0].Enabled =
                    m_menuUpdateHandlers.GetMenuEnableState("ToolsMacrosPauseRecordingMenu");
                toolBar2.Buttons[1].Enabled =
                    m_menuUpdateHandlers.GetMenuEnableState("ToolsMacrosResumeRecordingMenu");
                toolBar2.Buttons[2].Enabled =
                    m_menuUpdateHandlers.GetMenuEnableState("ToolsMacrosStopRecordingMenu");
            }

            if (m_RecordManager != null)
            {
                CatRecord rec = m_RecordManager.GetActiveRecord();
                // m_bOnIdleStatusRefresh is a one-shot request: statuses are applied to the active
                // record on the next idle pass that finds a record, and the flag is then cleared.
                // With no active record the flag stays set until a record appears.
                if ((rec != null) && m_bOnIdleStatusRefresh)
                {
                    ApplyRecordStatuses(rec);
                    m_bOnIdleStatusRefresh = false;
                }
            }
            
        }

        //*************************************************************************
        // Method:      SetButtonsState
        // Description: Sets the state (enabled/disabled) for all the buttons

        private void SetButtonsState()
        {
            try
            {
                // Walks every entry in m_htMenus and sets only those whose MenuProperties carries
                // a tool strip button; entries without a button are skipped.
                if (m_menuUpdateHandlers != null)
                {
                    IDictionaryEnumerator enumerator = m_htMenus.GetEnumerator();
                    ToolStripButton tsButton = null;
                    string key = "";
                    while (enumerator.MoveNext())
                    {
                        key = (string)enumerator.Key;
                        if (key != null)
                        {
                            tsButton = ((UtilityLib.MenuProperties)m_htMenus[key]).m_tsButton;
                            if (tsButton != null)
                            {
                                // While the toolbar editor is open, every button is forced to
                                // enabled whatever its menu's own state.
                                if (m_bToolbarEditorOpen)
                                    tsButton.Enabled = true;
                                else
                                    tsButton.Enabled = m_menuUpdateHandlers.GetMenuEnableState(key);
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // caught here if main app menus not yet initialized because main 
                // app message pump is processing before they are initialized.
                // the caller just ignores this exception and relies on another 
                // OnIdle loop.
            }
        }

        //*************************************************************************
        // Method:      HandleKeyDown
        // Description: Listens for Ins key to toggle insert mode

        private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeysConverter turns the key data, modifiers included, into text, so the comparison
            // matches the Insert key pressed on its own and not with Ctrl or Shift held.
            System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();
            string keyDown = kc.ConvertToString(e.KeyData);
            if (keyDown == "Ins")
            {
                // Insert mode toggles only while there is an active record and m_bIgnoreInsertKey
                // is clear.
                if ((m_RecordManager != null) &&
                    (m_RecordManager.GetActiveRecord() != null) &&
                    (!m_bIgnoreInsertKey))
                {
                    // The status bar is toggled first, and its resulting mode is read back and
                    // handed to the record manager, so the manager takes the status bar's state
                    // instead of flipping a value of its own.
                    AppStatusBar.ToggleInsertMode();
                    bool bInsertMode = AppStatusBar.GetInsertMode();
                    m_RecordManager.SetAppInsertMode(bInsertMode);
                }
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools1Menu_Click, etc
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools1Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools1Menu))
                    return;

                // User tool slots are zero-based: slot 1 passes index 0, and ToolsUserTools10Menu
                // passes 9.
                ProcessUserTool(0);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        /// <summary>
        /// Runs the user tool stored at nToolIndex according to its type. A null tool list or an
        /// empty slot does nothing, and a type outside the four handled cases leaves the switch
        /// with no effect.
        /// </summary>
        private void ProcessUserTool(int nToolIndex)
        {
            if ((m_UserTools != null) &&
                (m_UserTools[nToolIndex] != null))
            {
                UserToolDefinition utd = m_UserTools[nToolIndex];
                switch (utd.Type)
                {
                    // Character and text tools share one path: both insert into the active MDI
                    // child, and only when that child's exact type is RecordEditor.
                    case (Keymaps.Type.eCharacter):         // character
                    case (Keymaps.Type.eText):   // long text string
                        {
                            Form child = ActiveMdiChild;
                            if ((child != null) && (utd.Definition != null))
                            {
                                Control recordBuffer = child;
                                if (recordBuffer != null)
                                {
                                    // The trimmed definition is mapped to an id string that is
                                    // read as a decimal code point, so an id of "65" becomes the
                                    // one-character string A.
                                    string c = m_Keymaps.MapCharToId(utd.Definition.Trim());
                                    c = Convert.ToChar(Convert.ToInt32(c)).ToString();
                                    // A text tool replaces that character with the string stored
                                    // under its name in the text strings file. Each literal
                                    // backslash-n in the stored text becomes a CRLF line break,
                                    // and a null result means nothing is inserted.
                                    if (utd.Type == Keymaps.Type.eText)
                                    {
                                        c = TextStringsDlg.GetStringValue(utd.Definition.Trim(), m_sTextStringsPath);
                                        if (c != null)
                                            c = c.Replace("\\n", "\r\n");
                                    }
                                    if ((recordBuffer != null) &&
                                        (c != null))
                                    {
                                        // ReplaceSelected puts the text in place of the editor's
                                        // current selection; a child of any other type receives
                                        // nothing.
                                        if (recordBuffer.GetType() == typeof(TemplateEditor.RecordEditor))
                                        {
                                            if (c != null)
                                                ((TemplateEditor.RecordEditor)recordBuffer).ReplaceSelected(c);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case (Keymaps.Type.eMacro):     // macro
                        {
                            if (m_Oml != null)
                            {
                                // The macro runs on a thread-pool task, so this handler returns at
                                // once instead of waiting for the macro; the lambda captures utd.
                                Task.Run(() =>
                                {
                                    m_Oml.RunMacro(utd.Definition, 1);  // turn keyboard back on after macro is done
                                });
                            }
                        }
                        break;
                    case (Keymaps.Type.eCommand):   // menu item
                        {
                            // A command tool stores a menu name without its suffix, and appending
                            // Menu forms the m_htMenus key, so a definition "X" looks up "XMenu".
                            // A key that is not in the table does nothing.
                            string menuKey = utd.Definition + "Menu";
                            if (m_htMenus.Contains(menuKey))
                            {
                                ToolStripMenuItem mi = ((UtilityLib.MenuProperties)m_htMenus[menuKey]).m_menuItem;
                                // The item's enabled state is worked out again first, as the
                                // toolbar and keymap do: PerformClick does nothing on an item left
                                // disabled since its menu was last opened.
                                if (mi != null)
                                {
                                    mi.Enabled = MenuItemEnabled(mi);
                                    mi.PerformClick();
                                }
                            }
                        }
                        break;
                }
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools2Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools2Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools2Menu))
                    return;

                // Slot 2 maps to index 1 in m_UserTools.
                ProcessUserTool(1);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools3Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools3Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools3Menu))
                    return;

                ProcessUserTool(2);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools4Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools4Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools4Menu))
                    return;

                ProcessUserTool(3);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools5Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools5Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools5Menu))
                    return;

                ProcessUserTool(4);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools6Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools6Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools6Menu))
                    return;

                ProcessUserTool(5);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools7Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools7Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools7Menu))
                    return;

                ProcessUserTool(6);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools8Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools8Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools8Menu))
                    return;

                ProcessUserTool(7);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools9Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools9Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools9Menu))
                    return;

                // Slot 9 maps to index 8.
                ProcessUserTool(8);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolUserTools10Menu_Click
        // Description: Process user tool assigned to Menu item
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserTools10Menu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserTools10Menu))
                    return;

                ProcessUserTool(9);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ToolsUserToolsAssignMenu_Click
        // Description: Run dialog to assign macros & chars to user tools
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ToolsUserToolsAssignMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsUserToolsAssignMenu))
                    return;

                // The keymaps receive the current macro list before the dialog opens, so the
                // dialog works from the macros as they stand now.
                m_Keymaps.MacroList = m_Oml.MacrosList;
                UserToolsAssignDlg utDlg = new UserToolsAssignDlg(m_Options, m_UserTools, m_Keymaps, this);
                // ShowDialog is modal, so the three refresh calls below run only after the dialog
                // closes, updating tooltips, the Tools menu names and the quick tools split button
                // in that order.
                utDlg.ShowDialog(this);
                AssignToolTipsToUserTools();
                LoadUserToolCustomizedMenuNames();  // adds to Tools menu
                LoadQTUserToolsSplitButton();   // adds to quick tools split button
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      HelpMARCFieldHelpMenu_Click
        // Description: Invokes MARC field help for active field in active record
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void HelpMARCFieldHelpMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(HelpMARCFieldHelpMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                    {
                        string activeField = rec.GetEditorActiveField();
                        // An empty or null active field name means nothing is opened.
                        if (activeField != null && activeField.Length > 0)
                        {
                            string link = null;
                            // Nothing is opened unless a link handler is attached and the message
                            // resources are loaded.
                            if (m_LinkClickedHandler != null && m_MessageResourceMgr != null)
                            {
                                // A field name that starts with a digit is treated as a variable
                                // field and uses the editor's variable-field link unchanged; any
                                // other name uses the fixed-field link as a format string, with
                                // the field name as {0}.
                                if (activeField[0] >= '0' && activeField[0] <= '9')
                                    link = rec.GetEditorVariableFieldHelpLink();
                                else
                                {
                                    link = rec.GetEditorFixedFieldHelpLink();
                                    link = string.Format(link, activeField);
                                }
                                // The link is passed to m_LinkClickedHandler as if it had been
                                // clicked, with false as the second LinkEventArgs argument.
                                MacroEventLib.LinkEventArgs lea = new MacroEventLib.LinkEventArgs(link, false);
                                m_LinkClickedHandler(this, lea);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      WindowCascadeMenu_Click
        // Description: Handler for cascade windows
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void WindowCascadeMenu_Click(object sender, System.EventArgs e)
        {
            if (!MenuItemEnabled(WindowCascadeMenu))
                return;

            // After cascading, the record manager is told to set the size for the next MDI window,
            // so that its sizing follows the new layout.
            LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
            if (m_RecordManager != null)
                m_RecordManager.SetNextMDISize();
        }

        //*************************************************************************
        // Method:      WindowTileHorizontallyMenu_Click
        // Description: Handler for tile horizontally
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void WindowTileHorizontallyMenu_Click(object sender, System.EventArgs e)
        {
            if (!MenuItemEnabled(WindowTileHorizontallyMenu))
                return;

            // Tiling applies to every MDI child of this form, whatever its type.
            LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
        }

        //*************************************************************************
        // Method:      WindowTileVerticallyMenu_Click
        // Description: Handler for tile vertically
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void WindowTileVerticallyMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(WindowTileVerticallyMenu))
                    return;

                LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      WindowArrangeIconsMenu_Click
        // Description: Handler for arrange icons
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void WindowArrangeIconsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(WindowArrangeIconsMenu))
                    return;

                LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      WindowCloseAllMenu_Click
        // Description: Handler for close all windows
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void WindowCloseAllMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(WindowCloseAllMenu))
                    return;

                // Lists are closed first, then record windows through CloseAllWindows(false,
                // false); MdiChildren is read only after that, so it holds whatever windows are
                // still open.
                m_ListManager.CloseAllLists();
                m_RecordManager.CloseAllWindows(false, false);
                Form[] windowCloseForms = MdiChildren;
                if (windowCloseForms != null)
                {
                    for (int i = 0; i < windowCloseForms.Length; i++)
                    {
                        // Of the remaining children, only windows whose exact type is
                        // BatchReportView or BrowserView are closed; any other kind stays open.
                        if ((windowCloseForms[i].GetType() == typeof(BatchReportView)) ||
                            (windowCloseForms[i].GetType() == typeof(UtilityLib.BrowserView)))
                            windowCloseForms[i].Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        //*************************************************************************
        // Method:      ViewStatusBarMenu_Click
        // Description: Dis/play appl status bar and action status bar
        //
        // Parameters:
        //      object sender
        //      EventArgs e

        private void ViewStatusBarMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ViewStatusBarMenu))
                    return;

                // AppStatusBar's visibility decides the toggle; ActionStatusBar is hidden or shown
                // with it, and the menu check mark is kept in step.
                if (this.AppStatusBar.Visible)
                {
                    AppStatusBar.Hide();
                    ActionStatusBar.Hide();
                    ViewStatusBarMenu.Checked = false;
                }
                else
                {
                    AppStatusBar.Show();
                    ActionStatusBar.Show();
                    ViewStatusBarMenu.Checked = true;
                }
            }
            catch (System.Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        #endregion // Private Methods

    }   // end of class AppDesktop

}   // end of namespace Connex
