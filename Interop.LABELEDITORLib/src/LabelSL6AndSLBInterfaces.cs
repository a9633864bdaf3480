#pragma warning disable 1591

namespace LABELEDITORLib {
    /// <summary>
    /// _DLabelSL6 Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("AAD3994D-5DCF-4C3E-833A-D4B626BB7DBD")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DLabelSL6 {
        
        /// <summary>
        /// The interface is imported as IDispatch-only under the GUID above, so casting a COM
        /// object to it queries for that GUID and throws InvalidCastException if the object lacks
        /// it. The hidden flag only affects how type library browsers list the interface, not calls
        /// from C#. DispId 1 returns the spine text as a BSTR, which the marshaler copies into a
        /// .NET string and then frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSpine();
        
        /// <summary>
        /// The argument is marshaled into a BSTR that lives only for the duration of this dispatch
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetSpine([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszSpine);
        
        /// <summary>
        /// The getters for Constant1, Constant2, Numbers1 and Numbers2 take DispIds 3 to 6, and
        /// their setters take 7 to 10. A getter and its setter are therefore four numbers apart,
        /// not adjacent: for example GetConstant1 is 3 and SetConstant1 is 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConstant1();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConstant2();
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNumbers1();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNumbers2();
        
        /// <summary>
        /// Setter DispIds run in the same order as the getters above, so SetNumbers2 at 10 pairs
        /// with GetNumbers2 at 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetConstant1([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant1);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetConstant2([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant2);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetNumbers1([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers1);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetNumbers2([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers2);
        
        /// <summary>
        /// The result is declared as int rather than bool, so no boolean marshaling conversion is
        /// applied and the caller receives the raw 32-bit value. DispIds 1 to 11 are identical on
        /// both editing interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int IsModified();
        
        /// <summary>
        /// The mirrored-flag pair at 12 and 13 exists only on this interface. It pushes every later
        /// shared member two numbers higher than on _DLabelSLB, where SetCopies takes 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetMirroredFlag(int bMirroredFlag);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int IsMirrored();
        
        /// <summary>
        /// The copy count is a 16-bit short, so an int count must be cast by the caller and cannot
        /// exceed 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetCopies(short shCopies);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        short GetCopies();
        
        /// <summary>
        /// The font name and size travel together in one dispatch call: the name as a BSTR and the
        /// size as a 16-bit short.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SetCtlFont(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszFontName, 
                        short shFontSize);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller gets no result from this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void ResizeEditCtl();
        
        /// <summary>
        /// Edited and modified are two separate flags, each with its own query and setter (18/19
        /// and 11/20 here).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int IsEdited();
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void SetEditedFlag(int bEditedFlag);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void SetModifiedFlag(int bModifiedFlag);
        
        /// <summary>
        /// DispIds 21 to 24 are the clipboard and undo commands; none of them takes arguments or
        /// returns a value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void OnCopy();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void OnCut();
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void OnPaste();
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void OnUndo();
        
        /// <summary>
        /// The undo, paste and selection queries at 25 to 27 return raw int values, with no boolean
        /// conversion applied.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int GetUndoStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        int GetPasteStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        int IsTextSelected();
        
        /// <summary>
        /// The pocket getters are not grouped: 28 to 32 cover Pocket1Author, Pocket1Title,
        /// Pocket2Author, Pocket2CallNumber and Pocket2Title. GetPocket1CallNumber sits apart at
        /// 39, after the setters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket1Author();
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket1Title();
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket2Author();
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket2CallNumber();
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket2Title();
        
        /// <summary>
        /// The pocket setters take DispIds 33 to 38 in author, call number, title order for pocket
        /// 1 and then pocket 2. That order differs from the getters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void SetPocket1Author([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1Author);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void SetPocket1CallNumber([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1CallNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void SetPocket1Title([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1Title);
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void SetPocket2Author([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket2Author);
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void SetPocket2CallNumber([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket2CallNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void SetPocket2Title([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket2Title);
        
        /// <summary>
        /// GetPocket1CallNumber is 39 here but 27 on _DLabelSLB, so a DispId must never be reused
        /// across the two interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket1CallNumber();
        
        /// <summary>
        /// The insert mode is passed as a raw int, with no boolean conversion. SetInsertMode and
        /// IsLabelEmpty close the interface at 40 and 41.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void SetInsertMode(int bInsertMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        int IsLabelEmpty();
    }

    /// <summary>
    /// _DLabelSL6Events Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("35A4DD27-A5CF-4B9A-B80C-21B1CD73AD72")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DLabelSL6Events {
        
        /// <summary>
        /// The event interface carries no hidden flag, unlike the two editing interfaces. Its
        /// single member, ToggleMirrorEdits, is dispatched as DispId 1 with no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ToggleMirrorEdits();
    }
    
    /// <summary>
    /// The delegate matches ToggleMirrorEdits exactly, with no parameters and no return value.
    /// ComVisible(false) keeps it out of any type library exported from this assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DLabelSL6Events_ToggleMirrorEditsEventHandler();

    /// <summary>
    /// _DLabelSLB Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("E5073A21-986C-4CC4-AC54-32C4D7A9F678")]
    public interface _DLabelSLB {
        
        /// <summary>
        /// This interface has its own GUID, so an object exposing only _DLabelSL6 cannot be cast to
        /// it, and the reverse holds too. DispIds 1 to 11 match _DLabelSL6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSpine();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetSpine([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszSpine);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConstant1();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConstant2();
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNumbers1();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNumbers2();
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetConstant1([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant1);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetConstant2([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant2);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetNumbers1([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers1);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetNumbers2([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers2);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int IsModified();
        
        /// <summary>
        /// Here the numbering diverges, because this interface has no mirrored-flag members.
        /// SetCopies is 12 instead of 14, and every shared member from here to IsTextSelected is
        /// two lower than on _DLabelSL6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetCopies(short shCopies);
        
        /// <summary>
        /// The count is returned as a 16-bit short, as on _DLabelSL6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        short GetCopies();
        
        /// <summary>
        /// The font name and size are sent together in one dispatch call, as on _DLabelSL6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetCtlFont(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszFontName, 
                        short shFontSize);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void ResizeEditCtl();
        
        /// <summary>
        /// IsEdited, SetEditedFlag and SetModifiedFlag at 16 to 18 exchange raw int values rather
        /// than booleans.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int IsEdited();
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SetEditedFlag(int bEditedFlag);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void SetModifiedFlag(int bModifiedFlag);
        
        /// <summary>
        /// DispIds 19 to 22 are the clipboard and undo commands, each without arguments or a
        /// result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void OnCopy();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void OnCut();
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void OnPaste();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void OnUndo();
        
        /// <summary>
        /// The undo, paste and selection queries at 23 to 25 return raw int values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int GetUndoStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        int GetPasteStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int IsTextSelected();
        
        /// <summary>
        /// Only pocket 1 members exist on this interface. Its getters run 26 to 28 and its setters
        /// 29 to 31, both in author, call number, title order, unlike the scattered numbering on
        /// _DLabelSL6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket1Author();
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket1CallNumber();
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPocket1Title();
        
        /// <summary>
        /// The setters mirror the getter order directly: each setter's DispId is its getter's plus
        /// three.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void SetPocket1Author([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1Author);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void SetPocket1CallNumber([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1CallNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void SetPocket1Title([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1Title);
        
        /// <summary>
        /// SetInsertMode and IsLabelEmpty are 32 and 33 here, against 40 and 41 on _DLabelSL6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void SetInsertMode(int bInsertMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        int IsLabelEmpty();
    }
}
#pragma warning restore 1591
