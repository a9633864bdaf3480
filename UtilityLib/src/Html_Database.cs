/*
 * Declares the callback signatures for web browser events and defines a small enumeration of
 * truncation list kinds. Each delegate takes the sender plus data for its event, such as a URL,
 * status or title text, progress counts, or cancel and child-window flags. Nothing here runs on
 * its own: handlers that match these signatures receive whatever values the raising code passes
 * in.
 */
using System;
using System.Windows.Forms;
using System.Collections;            // For SortedList.
using System.Collections.Generic;        // For Dictionary, List, SortedDictionary, SortedList.
using System.Security.Cryptography;
using System.Drawing.Imaging;



namespace UtilityLib
{
	// Events info
    public delegate void WebBrowserDocumentCompleteEventHandler(object sender, string URL);
    public delegate void WebBrowserStatusTextChangedEventHandler(object sender, string StatusBarText);
    public delegate void WebBrowserTitleChangeEventHandler(object sender, string text);
    public delegate void WebBrowserProgressChangeEventHandler(object sender, int Progress, int ProgressMax);
	public delegate void WebBrowserWindowClosingEventHandler(object sender, bool bCancel, bool bIsChildWindow);
    public delegate void WebBrowserBeforeNavigate2EventHandler(object sender, string URL, string Flags, string targetFrameName, string postData, string headers, bool cancel);
	/// <summary>
	/// Unlike the other delegates, which pass plain values, this one hands over the whole Windows
	/// Forms navigating arguments object.
	/// </summary>
	public delegate void WebBrowserElementEventHandler(object sender, WebBrowserNavigatingEventArgs e);
	public delegate void WebBrowserNewWindow2EventHandler(object sender, bool bCancel);

}
namespace UtilityLib
{
    // Note: This enum should have negative first values so its definition will not overlap cards' StructuredTextItems values
    public enum TruncListType
    {
        eTLNotTrunc = -1,
        eTLMainEntry = 0,
        eTLGovDoc = 1,
        eTLPubNum = 2,
        eTLTitle = 3,
        eTLAuthor = 4,
        eSCIPIO = 5,
    }
}
