using System;
using System.Drawing;
using System.Windows.Forms;

using UtilityLib;

namespace MacroEventLib
{
    /// <summary>
    /// This class encapsulates information for a macro call.
    /// </summary>
    public class MacroCookie
    {
        // Constants used to more easily format macro calls
        private const string m_sNewLine = "\r\n";
        private const string m_sTab = "\t";
        private const string m_sDoubleQuote = "\"";

        // Macro function name
        private string m_sFunction;

        // Function parameters
        private string m_sParameters;

        // Property value
        private string m_sPropertyValue;
        
        // Return value for macro
        private string m_sRetValueVar;

        // Boolean value to indicate if the macro call is a property
        private bool m_bProperty;

        /// <summary>
        /// This enum is used to indicate the type of the parameter contained in a parameter object.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// The parameter is a string
            /// </summary>
            String = 0,
            /// <summary>
            /// The parameter is a number
            /// </summary>
            Number = 1,
            /// <summary>
            /// The parameter is a bool
            /// </summary>
            Bool = 2,
            /// <summary>
            /// The parameter is being sent to a macro connex or asks are not used by IFC for macro function calling.
            /// </summary>
            Outgoing = 3
        };

        /// <summary>
        /// This constructor assumes that the macro call is a method.
        /// </summary>
        /// <param name="sFunction">The name of the macro function.</param>
        /// <param name="sRetValueVar">The variable name to return to.</param>
        public MacroCookie(string sFunction, string sRetValueVar)
        {
            m_sFunction = sFunction;
            m_sRetValueVar = sRetValueVar;
        }

        /// <summary>
        /// This constructor is used to initialize a macro cookie object where the macro call is a property.
        /// </summary>
        /// <param name="sFunction">The name of the macro property}</param>
        /// <param name="bProperty">Set to true.</param>
        public MacroCookie(string sFunction, bool bProperty)
        {
            m_sFunction = sFunction;
            m_bProperty = bProperty;
        }

        /// <summary>
        /// This method adds a parameter to the macro call. The types used for the parameter are contained in the MacroCookie.Type enum.
        /// </summary>
        /// <param name="sParameter">The paramerter string to add to the other function parameters.</param>
        /// <param name="eType">Specifies the type of the paramerter string being passed.</param>
        public void AddParameter(string sParameter, Type eType)
        {
            // Property cookies ignore parameters entirely, and calls are silently dropped.
            if (!m_bProperty) // This can only be used for macro function calls, not property sets
            {
                if (sParameter != null)
                {
                    // Vernacular script characters are stripped before quoting, so the quoting
                    // below sees the reduced text.
                    Utility.StripVernacularScriptsFromUnicode(ref sParameter);
                }
              
               
                // Specific character checks must be made based on type to properly format parameter
                string sWorkingParameter = null;
                switch (eType)
                {
                    // We must put double quotes around strings and double up any double quotes within
                    case Type.String:
                        // Each embedded double quote is doubled, as in "say "hi"" becoming "say
                        // ""hi""" once wrapped. A null string becomes just "".
                        if (sParameter != null)
                        {
                            sWorkingParameter = null;
                            foreach (char ch in sParameter.ToCharArray())
                            {
                                if (ch == '\"')
                                {
                                    sWorkingParameter += ch.ToString();
                                }
                                sWorkingParameter += ch.ToString();
                            }
                            sParameter = sWorkingParameter;
                        }
                        sParameter = m_sDoubleQuote + sParameter + m_sDoubleQuote;
                        break;

                    // We leave numbers and booleans alone
                    case Type.Number:
                        break;
                    // Number and Bool, as well as Outgoing, are appended as given with no quoting.
                    case Type.Bool:
                        break;
                }

                // No comma on the first parameter
                if (m_sParameters == null)
                {
                    m_sParameters = sParameter;
                }	// Comma on all other parameters
                else
                {
                    m_sParameters += "," + sParameter;
                }
            }
        }
        /// <summary>
        /// This mehtod sets the property value of a macro call when it is a macro property.
        /// </summary>
        /// <param name="sPropertyValue">The property value as a string.</param>
        /// <param name="eType">Specifies the type of the paramerter string being passed.</param>
        public void SetProperty(string sPropertyValue, Type eType)
        {
            if (m_bProperty) // This can only be used for macro property sets
            {
                // Again, the specific parameter type is checked to add quotes when needed
                switch (eType)
                {
                    case Type.String:
                        // Property strings are quoted and embedded quotes are doubled, as in
                        // AddParameter. Outgoing leaves the value unset.
                        m_sPropertyValue = m_sDoubleQuote + (sPropertyValue == null ? null : sPropertyValue.Replace(m_sDoubleQuote, m_sDoubleQuote + m_sDoubleQuote)) + m_sDoubleQuote;
                        break;
                    case Type.Number:
                    case Type.Bool:
                        m_sPropertyValue = sPropertyValue;
                        break;
                }
            }
        }
        /// <summary>
        /// This method retruns a constructed macro call string.
        /// </summary>
        /// <returns>Returns the constructed string.</returns>
        public string GetAction()
        {
            // Every action starts on a new, tab-indented line so several actions can be
            // concatenated into one macro body.
            string sAction = m_sNewLine + m_sTab;
            if (!m_bProperty)	// Do we want the return value?
            {
                // With a return variable the call uses parentheses, giving "x = CS.Func(a,b)";
                // without one it uses statement form, giving "CS.Func a,b".
                if (m_sRetValueVar != null && m_sRetValueVar != "")
                {
                    sAction += m_sRetValueVar + " = CS." + m_sFunction;
                    if (m_sParameters != null)
                        sAction += "(" + m_sParameters + ")";
                }
                else 
                {
                    sAction += "CS." + m_sFunction;
                    if (m_sParameters != null)
                        sAction += " " + m_sParameters;
                }
              
            }
            else		// Make full macro call
                if (m_sPropertyValue != null && m_sPropertyValue != "")
                sAction += "CS." + m_sFunction + " = " + m_sPropertyValue;
            return sAction;
        }
        /// <summary>
        /// This method retruns just the function name of a macro call.
        /// </summary>
        /// <returns>Returns the macro function name as a string.</returns>
        public string GetFunction()
        {
            // Never returns null, so callers can compare the name directly.
            string sFunction = "";
            if (m_sFunction != null)
                sFunction = m_sFunction;
            return sFunction;
        }
    } // end MacroCookie class

    /// <summary>
    /// This class provides event args for macro calls.
    /// </summary>
    public class MacroEventArgs : EventArgs
    {
        // Macro calling encapsulated object
        private MacroCookie m_Cookie;

        /// <summary>
        /// This constructor is used to initialize the macro event args.
        /// </summary>
        /// <param name="cookie">A MacroCookie object that encapsulates a macro call.</param>
        public MacroEventArgs(MacroCookie cookie)
        {
            m_Cookie = cookie;
        }

        /// <summary>
        /// This property returns the macro event args stored in the event args class.
        /// </summary>
        public MacroCookie Cookie
        {
            get
            {
                return m_Cookie;
            }
        }
    }

    /// <summary>
    /// This class is used to provide the record type change event args.
    /// </summary>
    public class RecordTypeChangeEventArgs : EventArgs
    {
        // Media type for record
        private Utility.RecordMediaType m_NewRecordMediaType;

        /// <summary>
        /// This constructor initializes the media type.
        /// </summary>
        /// <param name="eType">An enumeration specifying the current new media type for the record.</param>
        public RecordTypeChangeEventArgs(Utility.RecordMediaType eType)
        {
            m_NewRecordMediaType = eType;
        }

        /// <summary>
        /// This property stores the new media type
        /// </summary>
        public Utility.RecordMediaType NewType
        {
            get
            {
                return m_NewRecordMediaType;
            }
        }
    }

    /// <summary>
    /// This class handles the event args for the insert key notification.
    /// </summary>
    public class InsertKeyEventArgs : EventArgs
    {
        // Boolean to ignore the insert key
        private bool m_bIgnoreInsertKey;
        // Boolean to deliver the broadcast state
        private bool m_bBroadcastState;

        /// <summary>
        /// This constructor initializes the insert key event args.
        /// </summary>
        public InsertKeyEventArgs()
        {
            m_bIgnoreInsertKey = false;
        }

        /// <summary>
        /// This property gets or sets the boolean indicating to send the broadcast state.
        /// </summary>
        public bool BroadcastState
        {
            get
            {
                return m_bBroadcastState;
            }
            set
            {
                m_bBroadcastState = value;
            }
        }

        /// <summary>
        /// This property gets or sets the boolean indicating to ignore the insert key macro call.
        /// </summary>
        public bool IgnoreInsertKey
        {
            get
            {
                return m_bIgnoreInsertKey;
            }
            set
            {
                m_bIgnoreInsertKey = value;
            }
        }
    }

	/// <summary>
	/// This class provides informatino about the forwarding of user keyboard keys to Connexion.
	/// </summary>
	public class ForwardKeyEventArgs : EventArgs
	{
		// Key being forwarded
		private string m_sKey;

		/// <summary>
		/// This constructor is used to set the user key being sent.
		/// </summary>
		/// <param name="sKey">A string specifying the key to send.</param>
		public ForwardKeyEventArgs(string sKey)
		{
			m_sKey = sKey;
		}

		/// <summary>
		/// This property returns the user key being sent to Connexion.
		/// </summary>
		public string Key
		{
			get
			{
				return m_sKey;
			}
		}
    }

	/// <summary>
	/// This class holds information about macro calls to build the dynamic Save As explorer
	/// </summary>
	public class MacroCalledEventArgs : EventArgs
	{
		// Macro name
		private string m_sMacroFunctionName = "";
		// Macro args
		private object[] m_FunctionArgs;
		// boolean to indicate parameters
		private bool m_bOutParam;
		/// <summary>
		/// This constructor intializes the event arguments for the macro call event.
		/// </summary>
		/// <param name="sName">A string containing the name of the invoked macro.</param>
		/// <param name="bOutParm">A boolean value set to true if the macro has any out parameters.</param>
		/// <param name="args">A list of parameters used in the macro call.</param>
		public MacroCalledEventArgs(string sName, bool bOutParm, params object[] args)
		{
			m_sMacroFunctionName = sName;
			m_FunctionArgs = args;
			m_bOutParam = bOutParm;
		}
		/// <summary>
		/// This property indicates whether there were out parameters.
		/// </summary>
		public bool OutParam
		{
			get
			{
				return m_bOutParam;
			}
		}

		/// <summary>
		/// This property indicates the name of the current macro function.
		/// </summary>
		public string Name
		{
			get
			{
				return m_sMacroFunctionName;
			}
		}

		/// <summary>
		/// This property returns a list of the parameters used by the current macro.
		/// </summary>
		public object[] EventArgs
		{
			get
			{
				return m_FunctionArgs;
			}
		}
	}

    /// <summary>
    /// This class is used to provide event args for an apply call.
    /// </summary>
    public class ApplyEventArgs : EventArgs
    {
        // Specify if this is an Apply Print Alignment label
        private bool m_bPrintAlignmentLabel;

        /// <summary>
        /// This constructor initializes the arguments for comming apply calls.
        /// </summary>
        public ApplyEventArgs(bool bPrintAlignment)
        {
            m_bPrintAlignmentLabel = bPrintAlignment;
        }
        /// <summary>
        /// This constructor initializes the arguments for comming apply calls.
        /// </summary>
        public ApplyEventArgs()
        {
            m_bPrintAlignmentLabel = false;
        }
        /// <summary>
        /// This property returns if this is an Apply Print Alignment label.
        /// </summary>
        public bool PrintAlignmentLabel
        {
            get
            {
                return m_bPrintAlignmentLabel;
            }
        }
    }

    /// <summary>
    /// This class is used to provide list event arguments.
    /// </summary>
    public class ListEventArgs : EventArgs
    {
        /// <summary>
        /// This enum is used to indicate the current list event type.
        /// </summary>
        public enum ListEventType
        {
            /// <summary>
            /// This value indicates no defined event type
            /// </summary>
            NotDefined = 0,
            /// <summary>
            /// This value indicates that an item has been selected.
            /// </summary>
            Selection = 1,
            /// <summary>
            /// This value indicates that the highlight is changed.
            /// </summary>
            Highlight = 2,
            /// <summary>
            /// This value indicates that an item has been activated.
            /// </summary>
            Activation = 3,
            /// <summary>
            /// This value indicates a PageUp key press.
            /// </summary>
            PageUp = 4,
            /// <summary>
            /// This value indicates a PageDown key press.
            /// </summary>
            PageDn = 5,
            /// <summary>
            /// Marks that record settings must be applied to the list lines.
            /// </summary>
            ApplyCD = 6, // use this to inform when we need to apply record settings to the list lines
            /// <summary>
            /// This value indicates an authority expanded scan.
            /// </summary>
            AuthExpandedScan = 7
        };

        // Store the list event type
        private ListEventType m_eEventType;
        // Indicate whether to activate
        private bool m_bActivate;
        // Item selected
        private int m_nItemSelected = -1;
        // Count of all lines in list
        private int m_nListCount = -1;
        // Count of number of line in dataset
        private int m_nDataSetCount = -1;
        // ListType
        private int m_nListType = -1;
        // Indicate CD fields to apply (bibs at once)
        private int m_nCDFieldsToApply = -1;
        // Expanded Scan term
        private string m_sAuthExpandedScanTerm = "";
        /// <summary>
        /// This constructor stores the event type.
        /// </summary>
        /// <param name="nItem">Pos of selected item.</param>
        /// <param name="nListCount">Count of all lines in list.</param>
        /// <param name="nDataSetCount">Count of number of line in dataset.</param>
        /// <param name="nListType">ListType.</param>
        /// <param name="eType">An enumeration specifying the type of event we are receiving.</param>
        public ListEventArgs(int nItem, int nListCount, int nDataSetCount, int nListType, ListEventType eType)
        {
            m_nItemSelected = nItem;
            m_nListCount = nListCount;
            m_nDataSetCount = nDataSetCount;
            m_nListType = nListType;
            m_eEventType = eType;
        }

        /// <summary>
        /// This property gets or sets the term for auth expanded scan
        /// </summary>
        public string AuthExpandedBrowseTerm
        {
            get
            {
                return m_sAuthExpandedScanTerm;
            }
            set
            {
                m_sAuthExpandedScanTerm = value;
            }
        }
        /// <summary>
        /// This property gets or sets How many CD fields to apply.
        /// </summary>
        public int CDFieldsToApply
        {
            get
            {
                return m_nCDFieldsToApply;
            }
            set
            {
                m_nCDFieldsToApply = value;
            }
        }
        /// <summary>
        /// This property gets or sets DataSet Count.
        /// </summary>
        public int DataSetcount
        {
            get
            {
                return m_nDataSetCount;
            }
            set
            {
                m_nDataSetCount = value;
            }
        }
        /// <summary>
        /// This property gets or sets whether the control was activated.
        /// </summary>
        public bool Activated
        {
            get
            {
                return m_bActivate;
            }
            set
            {
                m_bActivate = value;
            }
        }

        /// <summary>
        /// This property returns the current selection event type.
        /// </summary>
        public ListEventType Type
        {
            get
            {
                return m_eEventType;
            }
        }
        /// <summary>
        /// This property Returns ListTYpe.
        /// </summary>
        public int ListType
        {
            get
            {
                return m_nListType;
            }
        }

        /// <summary>
        /// This propery returns the count of all lines in the list.
        /// </summary>
        public int ListCount
        {
            get
            {
                return m_nListCount;
            }
        }

        /// <summary>
        /// This property returns the selected item index.
        /// </summary>
        public int Item
        {
            get
            {
                return m_nItemSelected;
            }
        }
      
    }

	/// <summary>
	/// This class is used to provide information regarding activation.
	/// </summary>
    public class ActivationEventArgs : EventArgs
    {
        // Indicate whether to make a list selection
        private bool m_bMakeListSelection;
        // Indicate whether to activate
        private bool m_bActivate = true;

        /// <summary>
        /// This constructor stores the event type
        /// </summary>
        /// <param name="bActivate">A boolean value sent to indicate whether to activate a control.</param>
        /// <param name="bMakeListSelection">A boolean value set to indicate whether to make a list selection.</param>
        public ActivationEventArgs(bool bActivate, bool bMakeListSelection)
        {
            m_bActivate = bActivate;
            m_bMakeListSelection = bMakeListSelection;
        }

        /// <summary>
        /// This property returns whether to make a list selection.
        /// </summary>
        public bool MakeListSelection
        {
            get
            {
                return m_bMakeListSelection;
            }
        }

        /// <summary>
        /// This property returns the boolean value that indicates to activate.
        /// </summary>
        public bool Activate
        {
            get
            {
                return m_bActivate;
            }
        }
    }
	/// <summary>
	/// This class is used to provide information regarding hyperlink clicks.
	/// </summary>
	public class LinkEventArgs : EventArgs
	{
        private string m_sLinkText;
        private bool m_bAuthoriySearchLink;    //this value is true if a link click will result in an authority search

		/// <summary>
		/// This constructor stores the event type
		/// </summary>
        /// <param name="sLinkText">Text of link that occurred.</param>
        public LinkEventArgs(string sLinkText, bool bAuthoritySearch)
        {
            m_sLinkText = sLinkText;
            m_bAuthoriySearchLink = bAuthoritySearch;
		}

        /// <summary>
        /// Allows us t change the authority search flag
        /// </summary>
        public bool AuthoriySearchLink
        {
            get { return m_bAuthoriySearchLink; }
            set { m_bAuthoriySearchLink = value; }
        }

		/// <summary>
		/// This method returns the Text of link that occurred..
		/// </summary>
		/// <returns></returns>
		public string LinkText
		{
            get { return m_sLinkText; }
		}

	}

	/// <summary>
	/// This class is used to provide information regarding label settings.
	/// </summary>
	public class LabelSettingsEventArgs : EventArgs
	{
		
		private bool m_bMirrorEdits = false;
		private int m_nLabelFormat = 0;

		/// <summary>
		/// This constructor stores the label settings
		/// </summary>
		/// <param name="bMirrorEdits">Whether edits are mirrored.</param>
		/// <param name="nLabelFormat">The label format.</param>
		public LabelSettingsEventArgs(bool bMirrorEdits, int nLabelFormat)
		{
			m_bMirrorEdits = bMirrorEdits;
			m_nLabelFormat = nLabelFormat;
		}

		/// <summary>
		/// Allows us to change the mirror edits flag
		/// </summary>
		public bool MirrorEdits
		{
			get { return m_bMirrorEdits; }
			set { m_bMirrorEdits =  value; }
		}
		/// <summary>
		/// This method returns the label format.
		/// </summary>
		public int LabelFormat
		{
			get { return m_nLabelFormat; }
			set { m_nLabelFormat = value; }
		}

	}
    /// <summary>
    /// This class is used to provide information regarding closing events.
    /// </summary>
    public class ClosingEventArgs : EventArgs
    {
        // Closing form object
        private Form m_Form;
        // Set to true to cancel close
        private bool m_bCloseCanceled;
        // Store save record boolean
        private bool m_bSaveRecord;
        // Stores save local boolean
        private bool m_bSaveLocal;
        // Stores the windowstate
        private FormWindowState m_FormState = FormWindowState.Maximized;
        // Stores the size of the original window
        private Size m_Size;
        // Stores the location of the original window
        private Point m_Location;
        // Stores the list type to close upon return from editor
        private int m_ListType;
        // Specify if the record should be released
        private bool m_bReleaseRecord;
        // Indicate whether record is being closed (vs being saved)
        private bool m_bRecordClosing;

        /// <summary>
        /// This constructor takes in the current window state, size, location and indication for releasing the record of a record.
        /// </summary>
        /// <param name="formState">The FormWindowState of the original form.</param>
        /// <param name="size">A Size object representing the size of the original form.</param>
        /// <param name="location">A Point object representing the location of the original form.</param>
        /// <param name="bReleaseRecord">A boolean set to true if the record is to be released.</param>
        public ClosingEventArgs(FormWindowState formState, Size size, Point location, bool bReleaseRecord)
        {
            m_FormState = formState;
            m_Size = size;
            m_Location = location;
            // The closing form and list type start empty and are expected to be set by the handler
            // through their properties.
            m_ListType = 0;
            m_Form = null;
            m_bReleaseRecord = bReleaseRecord;
        }

        /// <summary>
        /// This property gets or sets the state of the save local flag.
        /// </summary>
        public bool SaveLocal
        {
            get
            {
                return m_bSaveLocal;
            }
            set
            {
                m_bSaveLocal = value;
            }
        }

        /// <summary>
        /// This property gets or sets the state of the save record flag.
        /// </summary>
        public bool SaveRecord
        {
            get
            {
                return m_bSaveRecord;
            }
            set
            {
                m_bSaveRecord = value;
            }
        }

        /// <summary>
        /// This property gets or sets whether the record is closing (as opposed to just saving).
        /// </summary>
        public bool RecordClosing
        {
            get
            {
                return m_bRecordClosing;
            }
            set
            {
                m_bRecordClosing = value;
            }
        }

        // Cancel close
        /// <summary>
        /// This property is used to indicate whether the close should be canceled.
        /// </summary>
        public bool CloseCanceled
        {
            get
            {
                return m_bCloseCanceled;
            }
            set
            {
                m_bCloseCanceled = value;
            }
        }
       
        /// <summary>
        /// This property gets or sets the boolean indicating whether record should be released to the current
        /// record holdings
        /// </summary>
        public bool ReleaseRecord
        {
            get
            {
                return m_bReleaseRecord;
            }
            set
            {
                m_bReleaseRecord = value;
            }
        }
        /// <summary>
        /// This property allows us to reference the closing form.
        /// </summary>
        public Form Form
        {
            get
            {
                return m_Form;
            }
            set
            {
                m_Form = value;
            }
        }

        /// <summary>
        /// This property gets or sets the list type we want to close from.
        /// </summary>
        public int ListType
        {
            get
            {
                return m_ListType;
            }
            set
            {
                m_ListType = value;
            }
        }

        /// <summary>
        /// This property returns the Size of the original form.
        /// </summary>
        public Size FormSize
        {
            get
            {
                return m_Size;
            }
        }

        /// <summary>
        /// This property returns the Point representing the form's original location.
        /// </summary>
        public Point FormLocation
        {
            get
            {
                return m_Location;
            }
        }


        /// <summary>
        /// This property returns the FormWindowState of the original element.
        /// </summary>
        public FormWindowState FormState
        {
            get
            {
                return m_FormState;
            }
        }
    }

    /// <summary>
    /// This class is used to provide information for the Digital Content display.
    /// </summary>
    public class DigitalContentEventArgs : EventArgs
    {
        /// <summary>
        /// This enum is used to indicate the current button event type.
        /// </summary>
        public enum DigitalContentEventType
        {
            /// <summary>
            /// This value indicates no defined event type
            /// </summary>
            NotDefined = 0,
            /// <summary>
            /// Sent when the user double clicks on a resource icon
            /// </summary>
            IconDoubleClicked = 1
        };

        // Store the Digital Content event type
        private DigitalContentEventType m_eEventType;

        /// <summary>
        /// The event type that has occurred.
        /// </summary>
        public DigitalContentEventType EventType
        {
            get
            {
                return m_eEventType;
            }
            set
            {
                m_eEventType = value;
            }
        }

    }

    /// <summary>
    /// This class is used to provide information for the ContextMenu control events.
    /// </summary>
    public class ContextMenuArgs : EventArgs
    {
        /// <summary>
        /// This enum is used to indicate the current button ContextMenu event type.
        /// </summary>
        public enum ContextMenuEventType
        {
            /// <summary>
            /// This value indicates no defined event type
            /// </summary>
            NotDefined = 0,
            /// <summary>
            /// This event indicates that the user has single clicked on the controlled field button
            /// </summary>
            ControlSingleClicked = 1,
            /// <summary>
            /// This event indicates that the user has single clicked on the uncontrolled field button
            /// </summary>
            UncontrolSingleClicked = 2,
            /// <summary>
            /// This message indicates that we need to show MARC help
            /// </summary>
            MarcFieldHelpClicked = 3,
            /// <summary>
            /// This message indicates that we need to launch a new record window
            /// </summary>
            Activation = 4,
            // Insert from linked record
            InsertFromCitedRecord = 5,
            /// <summary>
            /// This message indicates that we need to lauch a new record editor for 006
            /// </summary>
            EditWithGuidedEntryEdit006 = 6,
            /// <summary>
            /// This message indicates that we need to lauch a new record editor for 541
            /// </summary>
            EditWithGuidedEntryEdit541 = 7,
            /// <summary>
            /// This message indicates that we need to lauch a new record editor for 583
            /// </summary>
            EditWithGuidedEntryEdit583 = 8,
            /// <summary>
            /// We need to show help for the RDA Toolkit
            /// </summary>
            RDAToolkitClicked = 9
        };

        // Store the ContextMenu event type
        private ContextMenuEventType m_eEventType;

        /// <summary>
        /// The event type that has occurred.
        /// </summary>
        public ContextMenuEventType EventType
        {
            get
            {
                return m_eEventType;
            }
            set
            {
                m_eEventType = value;
            }
        }

    }
}
