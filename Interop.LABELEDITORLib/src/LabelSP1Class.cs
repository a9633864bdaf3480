/*
 * Exposes a creatable COM control to .NET as a class whose every member is an extern stub. The
 * runtime supplies each body and forwards the call to the underlying COM object. It converts .NET
 * strings to and from BSTR and passes int and short values through unchanged. ClassInterface None
 * means the class gets no generated interface of its own, so callers reach the members through
 * _DLabelSP1 or LabelSP1. Event handlers attach through _DLabelSP1Events_Event, which is tied to
 * the source interface named in the null-delimited ComSourceInterfaces string. Constructing the
 * class with new asks COM to create the object registered under the class GUID, so construction
 * fails if no server is registered for it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LABELEDITORLib
{
    /// <summary>
    /// LabelSP1Class
    /// </summary>
    [ComImport]
    [Guid("5FA6C542-2365-41F6-8F11-8F7DA01C14CA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("LABELEDITORLib._DLabelSP1Events\0\0")]
    public partial class LabelSP1Class : _DLabelSP1, LabelSP1, _DLabelSP1Events_Event
    {
        /// <summary>
        /// The runtime provides this body. DispId 1 is the identifier the COM object must recognise
        /// for this call, and the returned BSTR is converted into a managed string.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSpine();

        /// <summary>
        /// lpszSpine is marshalled as a BSTR for the duration of the call, and a null .NET string
        /// arrives as a null BSTR.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetSpine([MarshalAs(UnmanagedType.BStr)] string lpszSpine);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetConstant1();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetConstant2();

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNumbers1();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNumbers2();

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetConstant1([MarshalAs(UnmanagedType.BStr)] string lpszConstant1);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetConstant2([MarshalAs(UnmanagedType.BStr)] string lpszConstant2);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetNumbers1([MarshalAs(UnmanagedType.BStr)] string lpszNumbers1);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetNumbers2([MarshalAs(UnmanagedType.BStr)] string lpszNumbers2);

        /// <summary>
        /// The result comes back as a raw 32-bit int. This class does no conversion to bool, so any
        /// nonzero value reaches the caller as it is.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int IsModified();

        /// <summary>
        /// shCopies is a 16-bit short, so a count above 32767 cannot be passed without the caller
        /// narrowing it first.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetCopies(short shCopies);

        /// <summary>
        /// Reads back the same 16-bit value that SetCopies sends, under a separate DispId, 13.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern short GetCopies();

        /// <summary>
        /// Both arguments travel in one dispatch call: the font name as a BSTR and the size as a
        /// short.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetCtlFont([MarshalAs(UnmanagedType.BStr)] string lpszFontName, short shFontSize);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResizeEditCtl();

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int IsEdited();

        /// <summary>
        /// Like the other flag members here, the flag is sent as a 32-bit int rather than a bool.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetEditedFlag(int bEditedFlag);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetModifiedFlag(int bModifiedFlag);

        /// <summary>
        /// OnCopy, OnCut, OnPaste and OnUndo, DispIds 19 to 22, take no arguments and return
        /// nothing, so this class gives the caller no direct result from them.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OnCopy();

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OnCut();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OnPaste();

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OnUndo();

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int IsTextSelected();

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetUndoStatus();

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetPasteStatus();

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetInsertMode(int bInsertMode);

        /// <summary>
        /// IsLabelEmpty carries the highest DispId here, 27. The identifiers in this class run from
        /// 1 to 27 without gaps.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int IsLabelEmpty();
    }
}
