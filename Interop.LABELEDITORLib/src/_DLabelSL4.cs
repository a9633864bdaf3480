/*
 * Declares a hidden, dispatch-only COM interface for a label editor control. Every call goes
 * through IDispatch and is matched by its DispId, not by its position in the declaration. The
 * interface has 41 members with DispIds 1 to 41. Get members return BSTR strings, Set members take
 * them, and flags travel as 32-bit ints.
 */
using System.Runtime.InteropServices;

namespace LABELEDITORLib
{
    /// <summary>
    /// Interface _DLabelSL4
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E47C24F4-E16B-42DE-AED3-32ED73AFF361")]
    public interface _DLabelSL4
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSpine();

        [DispId(2)]
        void SetSpine([MarshalAs(UnmanagedType.BStr)] string lpszSpine);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConstant1();

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConstant2();

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNumbers1();

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNumbers2();

        [DispId(7)]
        void SetConstant1([MarshalAs(UnmanagedType.BStr)] string lpszConstant1);

        [DispId(8)]
        void SetConstant2([MarshalAs(UnmanagedType.BStr)] string lpszConstant2);

        [DispId(9)]
        void SetNumbers1([MarshalAs(UnmanagedType.BStr)] string lpszNumbers1);

        [DispId(10)]
        void SetNumbers2([MarshalAs(UnmanagedType.BStr)] string lpszNumbers2);

        [DispId(11)]
        int IsModified();

        /// <summary>
        /// From this point the DispIds diverge from LabelSP1Class. SetMirroredFlag and IsMirrored
        /// take 12 and 13, so SetCopies is 14 here but 12 there. Identifiers therefore cannot be
        /// reused between the two.
        /// </summary>
        [DispId(12)]
        void SetMirroredFlag(int bMirroredFlag);

        [DispId(13)]
        int IsMirrored();

        [DispId(14)]
        void SetCopies(short shCopies);

        [DispId(15)]
        short GetCopies();

        [DispId(16)]
        void SetCtlFont([MarshalAs(UnmanagedType.BStr)] string lpszFontName, short shFontSize);

        [DispId(17)]
        void ResizeEditCtl();

        [DispId(18)]
        int IsEdited();

        [DispId(19)]
        void SetEditedFlag(int bEditedFlag);

        [DispId(20)]
        void SetModifiedFlag(int bModifiedFlag);

        [DispId(21)]
        void OnCopy();

        [DispId(22)]
        void OnCut();

        [DispId(23)]
        void OnPaste();

        [DispId(24)]
        void OnUndo();

        [DispId(25)]
        int GetUndoStatus();

        [DispId(26)]
        int GetPasteStatus();

        [DispId(27)]
        int IsTextSelected();

        /// <summary>
        /// The Pocket members, DispIds 28 to 39, have no counterpart in LabelSP1Class. Their
        /// getters and setters are not in matching order: for example, GetPocket1Author is 29 while
        /// SetPocket1Author is 34.
        /// </summary>
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPocket1CallNumber();

        [DispId(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPocket1Author();

        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPocket1Title();

        [DispId(31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPocket2CallNumber();

        [DispId(32)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPocket2Author();

        [DispId(33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPocket2Title();

        [DispId(34)]
        void SetPocket1Author([MarshalAs(UnmanagedType.BStr)] string lpszPocket1Author);

        [DispId(35)]
        void SetPocket1CallNumber([MarshalAs(UnmanagedType.BStr)] string lpszPocket1CallNumber);

        [DispId(36)]
        void SetPocket1Title([MarshalAs(UnmanagedType.BStr)] string lpszPocket1Title);

        [DispId(37)]
        void SetPocket2CallNumber([MarshalAs(UnmanagedType.BStr)] string lpszPocket2CallNumber);

        [DispId(38)]
        void SetPocket2Title([MarshalAs(UnmanagedType.BStr)] string lpszPocket2Title);

        [DispId(39)]
        void SetPocket2Author([MarshalAs(UnmanagedType.BStr)] string lpszPocket2Author);

        /// <summary>
        /// SetInsertMode and IsLabelEmpty sit at 40 and 41 here, against 26 and 27 in
        /// LabelSP1Class.
        /// </summary>
        [DispId(40)]
        void SetInsertMode(int bInsertMode);

        [DispId(41)]
        int IsLabelEmpty();
    }
}
