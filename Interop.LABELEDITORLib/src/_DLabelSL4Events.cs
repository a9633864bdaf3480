/*
 * Declares the dispatch event interface the control calls back into, with a single member,
 * ToggleMirrorEdits, and a no-argument delegate whose signature matches it for .NET handlers.
 */
using System;
using System.Runtime.InteropServices;

namespace LABELEDITORLib
{
    /// <summary>
    /// _DLabelSL4Events_ToggleMirrorEditsEventHandler delegate
    /// </summary>
    [ComVisible(false)]
    public delegate void _DLabelSL4Events_ToggleMirrorEditsEventHandler();

    /// <summary>
    /// Interface _DLabelSL4Events
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("EE253DAF-83D7-4900-9B61-31929389CE4D")]
    public interface _DLabelSL4Events
    {
        /// <summary>
        /// The source fires this event under DispId 1.
        /// </summary>
        [DispId(1)]
        void ToggleMirrorEdits();
    }
}
