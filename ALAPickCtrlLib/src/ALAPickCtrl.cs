using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ALAPickCtrlLib
{
    /// <summary>
    /// Coclass interface of the picker control: the dispatch interface plus its events.
    /// </summary>
    [ComImport()]
    [Guid("D66ADA6A-03E6-47F2-B1C9-5A6B12C3BA76")]
    [CoClass(typeof(ALAPickCtrlClass))]
    public interface ALAPickCtrl : _DALAPickCtrl, _DALAPickCtrlEvents_Event
    {
    }

    /// <summary>
    /// Event interface of _DALAPickCtrlEvents; the event provider wires each event to a sink.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DALAPickCtrlEvents), typeof(_DALAPickCtrlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DALAPickCtrlEvents_Event
    {
        event _DALAPickCtrlEvents_EnumALACharsEventHandler EnumALAChars;
        event _DALAPickCtrlEvents_EnumLanguageTypesEventHandler EnumLanguageTypes;
        event _DALAPickCtrlEvents_SelectionChangedEventHandler SelectionChanged;
        event _DALAPickCtrlEvents_SelectionMadeEventHandler SelectionMade;
        event _DALAPickCtrlEvents_ControlReadyEventHandler ControlReady;
    }

    public partial class ALAPickCtrlClass
    {
        public virtual extern event _DALAPickCtrlEvents_EnumALACharsEventHandler EnumALAChars;
        public virtual extern event _DALAPickCtrlEvents_EnumLanguageTypesEventHandler EnumLanguageTypes;
        public virtual extern event _DALAPickCtrlEvents_SelectionChangedEventHandler SelectionChanged;
        public virtual extern event _DALAPickCtrlEvents_SelectionMadeEventHandler SelectionMade;
        public virtual extern event _DALAPickCtrlEvents_ControlReadyEventHandler ControlReady;
    }

    /// <summary>
    /// The events of the provider, handed on to its add_/remove_ methods
    /// (explicit: the IL-style method names are taken by those methods).
    /// </summary>
    internal sealed partial class _DALAPickCtrlEvents_EventProvider
    {
        event _DALAPickCtrlEvents_EnumALACharsEventHandler _DALAPickCtrlEvents_Event.EnumALAChars { add { add_EnumALAChars(value); } remove { remove_EnumALAChars(value); } }
        event _DALAPickCtrlEvents_EnumLanguageTypesEventHandler _DALAPickCtrlEvents_Event.EnumLanguageTypes { add { add_EnumLanguageTypes(value); } remove { remove_EnumLanguageTypes(value); } }
        event _DALAPickCtrlEvents_SelectionChangedEventHandler _DALAPickCtrlEvents_Event.SelectionChanged { add { add_SelectionChanged(value); } remove { remove_SelectionChanged(value); } }
        event _DALAPickCtrlEvents_SelectionMadeEventHandler _DALAPickCtrlEvents_Event.SelectionMade { add { add_SelectionMade(value); } remove { remove_SelectionMade(value); } }
        event _DALAPickCtrlEvents_ControlReadyEventHandler _DALAPickCtrlEvents_Event.ControlReady { add { add_ControlReady(value); } remove { remove_ControlReady(value); } }
    }
}
