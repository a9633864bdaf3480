/*
 * Declares a managed view of a COM dispatch interface, so each call is forwarded to an external
 * COM object rather than run in managed code. Text values cross the boundary as BSTR strings,
 * while flags and statuses come back as plain 32-bit integers. Get and Set pairs read and write
 * the same named text fields, and the remaining members drive editing actions and report edit
 * state.
 */
namespace LABELEDITORLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// InterfaceType 2 means the interface is reached only through IDispatch, so calls are
    /// late-bound through the COM object's type information, and a mismatch shows up as a run-time
    /// failure rather than a compile error.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("D82E28F4-F521-4BF6-8650-91C1469FFB90")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    public interface _DLabelSP1
    {
        /// <summary>
        /// Each member is looked up by its DispId, not by its name or position, so these numbers
        /// must match what the COM object publishes, and renumbering one sends calls to a different
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSpine();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetSpine([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszSpine);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConstant1();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConstant2();
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNumbers1();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNumbers2();
        
        /// <summary>
        /// The BSTR marshalling allocates a COM string for each argument, and the runtime frees it
        /// after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetConstant1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant1);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetConstant2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant2);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetNumbers1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers1);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetNumbers2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers2);
        
        /// <summary>
        /// The integer results here and in the other Is and Get status members are passed through
        /// unchanged, so treat them as the COM object defines them, not as managed bool values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int IsModified();
        
        /// <summary>
        /// The short parameter limits the copy count to the 16-bit range, -32768 to 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetCopies(short shCopies);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        short GetCopies();
        
        /// <summary>
        /// The font name and size are sent together in one call, so both must be supplied each
        /// time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetCtlFont([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszFontName, short shFontSize);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void ResizeEditCtl();
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int IsEdited();
        
        /// <summary>
        /// This setter and SetModifiedFlag take int flags, matching the integers returned by
        /// IsEdited and IsModified.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SetEditedFlag(int bEditedFlag);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void SetModifiedFlag(int bModifiedFlag);
        
        /// <summary>
        /// These four editing actions take no arguments and return nothing, so any outcome has to
        /// be read back through the status members below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void OnCopy();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void OnCut();
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void OnPaste();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void OnUndo();
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int IsTextSelected();
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        int GetUndoStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int GetPasteStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void SetInsertMode(int bInsertMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        int IsLabelEmpty();
    }
}
