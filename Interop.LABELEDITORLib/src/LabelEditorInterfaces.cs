using System;
using System.Runtime.InteropServices;

namespace LABELEDITORLib
{
    /// <summary>
    /// Coclass interfaces of the label editor controls: the dispatch interface plus its events.
    /// </summary>
    [ComImport]
    [Guid("E47C24F4-E16B-42DE-AED3-32ED73AFF361")]
    [CoClass(typeof(LabelSL4Class))]
    public interface LabelSL4 : _DLabelSL4, _DLabelSL4Events_Event
    {
    }

    [ComImport]
    [Guid("D82E28F4-F521-4BF6-8650-91C1469FFB90")]
    [CoClass(typeof(LabelSP1Class))]
    public interface LabelSP1 : _DLabelSP1, _DLabelSP1Events_Event
    {
    }

    /// <summary>
    /// Source interfaces of the SLB and SP1 editors: they fire no events.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("65B7D59B-BDE0-4B23-84AE-4DEEE2BB12E4")]
    public interface _DLabelSLBEvents
    {
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("5F0E1B14-51A8-449B-8BE6-8200F5159827")]
    public interface _DLabelSP1Events
    {
    }

    /// <summary>
    /// Event interfaces; each event provider wires its events to sinks on the control's connection point.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DLabelSL4Events), typeof(_DLabelSL4Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLabelSL4Events_Event
    {
        event _DLabelSL4Events_ToggleMirrorEditsEventHandler ToggleMirrorEdits;
    }

    [ComVisible(false)]
    [ComEventInterface(typeof(_DLabelSL6Events), typeof(_DLabelSL6Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLabelSL6Events_Event
    {
        event _DLabelSL6Events_ToggleMirrorEditsEventHandler ToggleMirrorEdits;
    }

    [ComVisible(false)]
    [ComEventInterface(typeof(_DLabelSLBEvents), typeof(_DLabelSLBEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLabelSLBEvents_Event
    {
    }

    [ComVisible(false)]
    [ComEventInterface(typeof(_DLabelSP1Events), typeof(_DLabelSP1Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLabelSP1Events_Event
    {
    }

    public partial class LabelSL4Class
    {
        public virtual extern event _DLabelSL4Events_ToggleMirrorEditsEventHandler ToggleMirrorEdits;
    }
}
