/*
 * Opens help for Windows Forms controls, using a compiled help file and an ID mapping file that
 * are set through static properties. HelpPath and HelpIdPath should be set before any help is
 * shown. The mapping, read through ProfileSettings with a control's Tag as section and key, picks
 * a help page or a tooltip topic. Context help instead opens a web URL, taken from the links
 * configuration, in a browser. All state is static, so every caller shares the same paths and
 * mapping.
 */
namespace UtilityLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  /// <summary>
  /// Summary description for ClientHelp.
  /// </summary>
  public class ClientHelp
  {
    private const string txtPopup = "tips.txt";
    /// <summary>
    /// constant refering to the Help command id 
    /// </summary>
    private const int HH_HELP_CONTEXT = 15;
    /// <summary>
    /// constant refering to the ToolTip command id 
    /// </summary>
    private const int HH_TP_HELP_WM_HELP = 17;
    private static string m_sTipsFile;
    private static string m_sHelpPath;
    /// <summary>
    /// Owned by this class: each assignment to HelpIdPath disposes the previous instance before
    /// creating the new one.
    /// </summary>
    private static ProfileSettings m_ProfileSettings;

    /// <summary>
    /// HtmlHelp(HWND hwndCaller,LPCTSTR pszFile,UINT uCommand,DWORD dwData) - DLL import declaration 
    /// </summary>
    /// <param name="handle"></param>
    /// <param name="file"></param>
    /// <param name="command"></param>
    /// <param name="data"></param>
    /// <returns></returns> 
    [DllImport("hhctrl.ocx",
       EntryPoint = "HtmlHelp")]
    private static extern bool HtmlHelp(IntPtr handle,
       string file,
       int command,
       int data);

    /// <summary>
    /// HtmlHelp(HWND hwndCaller,LPCTSTR pszFile,UINT uCommand,DWORD[] dwData) - DLL import declaration for array of ints.  
    /// For some reason if arrays are involved,the is the preferred method for calling the ToolTips.
    /// </summary>
    /// <param name="handle"></param>
    /// <param name="file"></param>
    /// <param name="command"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    [DllImport("hhctrl.ocx",
       EntryPoint = "HtmlHelp")]
    private static extern bool HtmlHelp(IntPtr handle,
       string file,
       int command,
       IntPtr[] dwData);

    /// <summary>
    /// default constructor
    /// </summary>
    public ClientHelp()
    {
    }

    /// <summary>
    /// HelpPath - call this with the path and filename of the compiled help file (ie. c:\help.chm)
    /// </summary>
    public static string HelpPath
    {
      set
      {
        m_sHelpPath = value;
        // Appends ::\tips.txt, the HTML Help form for a file stored inside the compiled help file,
        // giving e.g. c:\help.chm::\tips.txt.
        m_sTipsFile = m_sHelpPath + "::\\tips.txt";
      }
    }

    /// <summary>
    /// HelpIdPath - call this to set us up for help lookup.
    /// </summary>
    public static string HelpIdPath
    {
      set
      {
        if (m_ProfileSettings != null)
        {
          m_ProfileSettings.Dispose();
        }
        m_ProfileSettings = new ProfileSettings(value);
      }
    }

    /// <summary>
    /// ShowContents - this function Show the application contents of the help file
    /// </summary> 
    /// <param name="control"></param>
    public static void ShowContents(Control control)
    {
      if (control != null)
      {
        string HtmlFileName = null;
        // The control's Tag text serves as both section and key. With no Tag, no mapping loaded,
        // or no entry for the Tag, the table of contents is shown instead.
        if (control.Tag != null && m_ProfileSettings != null)
        {
          HtmlFileName = (String)m_ProfileSettings.GetSetting(control.Tag.ToString(), control.Tag.ToString());
        }
        if (HtmlFileName == null)
        {
          Help.ShowHelp(control, m_sHelpPath, HelpNavigator.TableOfContents);
        }
        else
        {
          Help.ShowHelp(control, m_sHelpPath, HtmlFileName);
        }
      }
    }

    /// <summary>
    /// ShowContextHelp - this function opens the web help page for the specified DialogName.
    /// Shows a message if no help URL is available.
    /// </summary>
    /// <param name="control"></param>
    /// <param name="sDialogName"></param>
    public static void ShowContextHelp(Control control, 
      String sDialogName)
    {
      // The dialog name is appended to the base URL unchanged; a null URL means no link is
      // configured, and a message box is shown instead.
      String sDialogHelpURL = UtilityLib.Utility.GetWebLinksURL("UsefulLinks", "HelpClientHelpBaseURL");

      if (sDialogHelpURL != null)
      {
        LaunchAssociatedApplication.LaunchBrowser(sDialogHelpURL + sDialogName);
      }
      else
      {
        MessageBox.Show("No help yet for " + sDialogName, "Context Help", MessageBoxButtons.OK);
      }
    }

    /// <summary>
    /// ShowToolTips - this function Show the ToolTips for the Specified DialogControl in the id file
    /// </summary>
    /// <param name="DialogControl"></param>
    /// <param name="TipControl"></param>
    public static void ShowToolTips(Control DialogControl,
      Control TipControl)
    {
      int Id = 0;
      IntPtr[] arrWnd = new IntPtr[3];
      // Both controls must have a Tag and HelpIdPath must already be set; these values are read
      // without checks, so a missing one throws NullReferenceException.
      string sFormName = DialogControl.Tag.ToString();
      string sControlName = TipControl.Tag.ToString();
      string sMessageId = null;
      sMessageId = (String)m_ProfileSettings.GetSetting(sFormName, sControlName);
      if (sMessageId != null)
      {
        try
        {
          // A non-numeric id becomes 0 and, like any id not above 0, falls through to the message
          // below.
          Id = Convert.ToInt32(sMessageId);
        }
        catch
        {
          Id = 0;
        }
        if (Id > 0)
        {
          // Builds the zero-terminated list that the HH_TP_HELP_WM_HELP command reads, pairing the
          // tip control's handle with the topic id.
          arrWnd[0] = TipControl.Handle;
          arrWnd[1] = (IntPtr)Id;
          arrWnd[2] = (IntPtr)0;
          // The call's result is not checked; the method returns right after it, without the
          // fallback message.
          HtmlHelp(TipControl.Handle, m_sTipsFile, HH_TP_HELP_WM_HELP, arrWnd);
          return;
        }
      }
      MessageBox.Show("No help yet for " + sFormName + " " + sControlName, "Show ToolTips", MessageBoxButtons.OK);
    }
  }
}
