/*
 * Connects .NET code to a COM label-editing control and to the events it raises. Each event
 * provider is built around the control object, seen as a connection point container. On the first
 * subscription it finds the connection point for its own sink interface by a fixed 16-byte
 * identifier. It then registers one sink helper per .NET delegate through Advise and keeps the
 * returned cookie on that helper so that removal can Unadvise it. When the control fires
 * ToggleMirrorEdits, the connection point calls the helper, which forwards to its delegate.
 * LabelSL4Class exposes the control's dispatch members as extern methods that the runtime carries
 * out on the COM object.
 */
namespace LABELEDITORLib
{
    /// <summary>
    /// FHidden keeps this type out of type library browsing, and ClassInterfaceType.None gives COM
    /// no class interface. The connection point therefore reaches the helper only through the
    /// implemented _DLabelSLBEvents interface.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DLabelSLBEvents_SinkHelper : global::LABELEDITORLib._DLabelSLBEvents
    {
        
        /// <summary>
        /// Holds the cookie that IConnectionPoint.Advise hands back for this sink; it stays 0 until
        /// a provider stores that value, and Unadvise needs it to find the registration again.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only providers in this assembly create helpers; the cookie starts at 0
        /// because no registration exists yet.
        /// </summary>
        internal _DLabelSLBEvents_SinkHelper()
        {
            this.m_dwCookie =  0;
        }
    }
    
    internal sealed partial class _DLabelSLBEvents_EventProvider : global::LABELEDITORLib._DLabelSLBEvents_Event, global::System.IDisposable
    {
        
        /// <summary>
        /// The control object, cast once in the constructor; it is queried only in Init, to look up
        /// the connection point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink helper per advised delegate, in the order they were added; Init creates it
        /// fresh.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Stays null until Init succeeds; in the providers with events, that null is what makes
        /// the add accessor call Init lazily.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for this provider's sink interface and starts an empty
        /// helper list; it must run before any Advise call.
        /// </summary>
        private void Init()
        {
            // Starts as null so that a connection point can be stored after the out call.
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            pCP =  null;
            global::System.Guid SinkID;
            // Guid(byte[]) reads the first three groups of these 16 bytes little-endian, so their
            // order differs from the identifier's usual text form; they must stay byte for byte as
            // they are.
            SinkID = new global::System.Guid(new byte[] {
                    155,
                    213,
                    183,
                    101,
                    224,
                    189,
                    35,
                    75,
                    132,
                    174,
                    77,
                    238,
                    226,
                    187,
                    18,
                    228});
            // ComTypes.IConnectionPointContainer.FindConnectionPoint turns a failing HRESULT into
            // an exception. In that case the connection point field stays unset.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref SinkID, out pCP);
            // Keeps the connection point so that later Advise and Unadvise calls all go to the
            // same object.
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A new list on each Init, so helpers from an earlier cycle never mix with those of a
            // new one.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The cast happens here, so an object that is not a connection point container fails with
        /// InvalidCastException at construction, not at the first subscription; nothing is
        /// connected yet.
        /// </summary>
        public _DLabelSLBEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only calls GC.SuppressFinalize. Sinks advised through an event's add accessor stay
        /// registered until each is taken out through the remove accessor.
        /// </summary>
        public void Dispose()
        {
            global::System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Same COM visibility as the other sink helpers; here the connection point calls
    /// ToggleMirrorEdits through the _DLabelSL4Events interface.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DLabelSL4Events_SinkHelper : global::LABELEDITORLib._DLabelSL4Events
    {
        
        /// <summary>
        /// Set by the provider only after Advise returns, so it is briefly null while the sink is
        /// already registered.
        /// </summary>
        public global::LABELEDITORLib._DLabelSL4Events_ToggleMirrorEditsEventHandler m_ToggleMirrorEditsDelegate;
        
        /// <summary>
        /// The Advise cookie for this helper; the provider's remove accessor passes it to Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The connection point invokes this method when the control raises the event. The null
        /// check covers a call that arrives between Advise and the moment the delegate is stored,
        /// because the add accessor performs those two steps in that order.
        /// </summary>
        public void ToggleMirrorEdits()
        {
            if ((this.m_ToggleMirrorEditsDelegate != null))
            {
                this.m_ToggleMirrorEditsDelegate();
            }
        }
        
        /// <summary>
        /// A fresh helper has no cookie and no delegate; the provider fills both in after Advise.
        /// </summary>
        internal _DLabelSL4Events_SinkHelper()
        {
            this.m_dwCookie =  0;
            this.m_ToggleMirrorEditsDelegate = null;
        }
    }
    
    internal sealed partial class _DLabelSL4Events_EventProvider : global::LABELEDITORLib._DLabelSL4Events_Event, global::System.IDisposable
    {
        
        /// <summary>
        /// The control object, cast in the constructor and used only by Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helpers in subscription order. It is null before the first add and again after the last
        /// helper is removed, and the remove accessor treats null as nothing to do.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null both before the first add and after the last remove; the add accessor checks it to
        /// decide whether Init must run again.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Works the same way as the SLB provider's Init but with its own identifier, so it finds
        /// the connection point for the SL4 sink interface.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            pCP =  null;
            global::System.Guid SinkID;
            // A different 16-byte identifier from the other providers, which selects this
            // provider's connection point; the bytes must stay exactly as they are.
            SinkID = new global::System.Guid(new byte[] {
                    175,
                    61,
                    37,
                    238,
                    215,
                    131,
                    0,
                    73,
                    155,
                    97,
                    49,
                    146,
                    147,
                    137,
                    206,
                    77});
            // Throws on a failing HRESULT. The connection point field then stays null, so the next
            // add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref SinkID, out pCP);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Recreated on every Init, including after the last removal has reset the fields to
            // null.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each add makes its own helper and its own Advise registration. Adding the same delegate
        /// twice therefore gives two cookies and two calls per event, and each remove takes out one
        /// registration.
        /// </summary>
        public event global::LABELEDITORLib._DLabelSL4Events_ToggleMirrorEditsEventHandler ToggleMirrorEdits
        {
            add
            {
                global::LABELEDITORLib._DLabelSL4Events_SinkHelper sinkHelper;
                int cookie;
                // Locking on the provider makes Init, Advise and the list update one step, so two
                // threads adding at once cannot both run Init or see a half-built list.
                lock (this)
                {
                    // True on the first subscription and again after the remove accessor has
                    // released the connection point when the last helper left.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    sinkHelper = new global::LABELEDITORLib._DLabelSL4Events_SinkHelper();
                    cookie =  0;
                    // Registers the helper with the control and returns its cookie. If Advise
                    // throws, the helper has not yet been added to the list, so the list holds
                    // only registered sinks.
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The delegate is stored only after registration; until then the helper's null
                    // check keeps an early callback harmless.
                    sinkHelper.m_ToggleMirrorEditsDelegate = value;
                    // Adding to the list is what allows the remove accessor to find this helper
                    // and its cookie later.
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                int index;
                int count;
                global::LABELEDITORLib._DLabelSL4Events_SinkHelper sinkHelper;
                // Uses the same lock as add, so a removal never sees a helper whose cookie is not
                // yet set.
                lock (this)
                {
                    // Null before any add or after the last removal; the accessor then returns
                    // without doing anything.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // The count is read once. Because the loop returns straight after
                        // RemoveAt, the stale count never indexes past the end of the shortened
                        // list.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index =  0; (index < count); index = (index + 1))
                        {
                            sinkHelper = ((global::LABELEDITORLib._DLabelSL4Events_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Matches by delegate equality and takes the earliest match. For
                            // example, with helpers A, B, A, removing A takes out index 0 and
                            // leaves B, A. A delegate that was never added matches nothing and
                            // changes nothing.
                            if (((sinkHelper.m_ToggleMirrorEditsDelegate != null) 
                                        && sinkHelper.m_ToggleMirrorEditsDelegate.Equals(value)))
                            {
                                // The helper leaves the list before Unadvise, so if Unadvise
                                // throws, the list no longer refers to it.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // A count of 1 means the list has just become empty. For example,
                                // after add A and add B, removing B sees count 2 and keeps the
                                // connection point. Removing A then sees count 1, which releases
                                // the connection point and clears both fields so that the next add
                                // runs Init again.
                                if ((count == 1))
                                {
                                    // Releases the runtime wrapper's reference on the connection
                                    // point before the field is cleared, rather than waiting for
                                    // garbage collection.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match, so only one registration is removed
                                // for each remove call.
                                return;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the container, cast here. No connection point is looked up until the first
        /// handler is added.
        /// </summary>
        public _DLabelSL4Events_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Same pattern as the other providers.
        /// </summary>
        public void Dispose()
        {
            global::System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Same COM visibility as the other sink helpers, for the _DLabelSP1Events interface; this
    /// helper carries only a cookie.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DLabelSP1Events_SinkHelper : global::LABELEDITORLib._DLabelSP1Events
    {
        
        /// <summary>
        /// The Advise cookie; it stays 0 until a provider stores one.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly creates instances; it starts with cookie 0.
        /// </summary>
        internal _DLabelSP1Events_SinkHelper()
        {
            this.m_dwCookie =  0;
        }
    }
    
    internal sealed partial class _DLabelSP1Events_EventProvider : global::LABELEDITORLib._DLabelSP1Events_Event, global::System.IDisposable
    {
        
        /// <summary>
        /// The control object, cast in the constructor and used only in Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers for this interface; Init creates it empty.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until Init finds the connection point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up this provider's connection point by its own identifier and starts a fresh
        /// helper list.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            pCP =  null;
            global::System.Guid SinkID;
            // The 16-byte identifier for this provider's sink interface, read through
            // Guid(byte[]); keep the bytes unchanged.
            SinkID = new global::System.Guid(new byte[] {
                    20,
                    27,
                    14,
                    95,
                    168,
                    81,
                    155,
                    68,
                    139,
                    230,
                    130,
                    0,
                    245,
                    21,
                    152,
                    167});
            // Throws on a failing HRESULT, which leaves the connection point field null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref SinkID, out pCP);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// A container that is not an IConnectionPointContainer fails the cast here.
        /// </summary>
        public _DLabelSP1Events_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only calls GC.SuppressFinalize; it releases no COM object.
        /// </summary>
        public void Dispose()
        {
            global::System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Same COM visibility as the SL4 helper, but it implements _DLabelSL6Events, so it is advised
    /// only on the SL6 connection point.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DLabelSL6Events_SinkHelper : global::LABELEDITORLib._DLabelSL6Events
    {
        
        /// <summary>
        /// Set by the provider after Advise; null until then.
        /// </summary>
        public global::LABELEDITORLib._DLabelSL6Events_ToggleMirrorEditsEventHandler m_ToggleMirrorEditsDelegate;
        
        /// <summary>
        /// The Advise cookie used by the provider's remove accessor.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the connection point when the event fires; it forwards to the delegate only
        /// once one has been stored after Advise.
        /// </summary>
        public void ToggleMirrorEdits()
        {
            if ((this.m_ToggleMirrorEditsDelegate != null))
            {
                this.m_ToggleMirrorEditsDelegate();
            }
        }
        
        /// <summary>
        /// Starts unregistered, with cookie 0 and no delegate.
        /// </summary>
        internal _DLabelSL6Events_SinkHelper()
        {
            this.m_dwCookie =  0;
            this.m_ToggleMirrorEditsDelegate = null;
        }
    }
    
    internal sealed partial class _DLabelSL6Events_EventProvider : global::LABELEDITORLib._DLabelSL6Events_Event, global::System.IDisposable
    {
        
        /// <summary>
        /// The control object, used only by Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null before the first add and after the last remove, as in the SL4 provider.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null whenever no handler is subscribed; add checks it to decide whether to run Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the SL6 sink connection point and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            pCP =  null;
            global::System.Guid SinkID;
            // This provider's own 16-byte sink identifier, distinct from the SL4 one; keep the
            // bytes exactly as they are.
            SinkID = new global::System.Guid(new byte[] {
                    39,
                    221,
                    164,
                    53,
                    207,
                    165,
                    154,
                    75,
                    184,
                    12,
                    33,
                    177,
                    205,
                    115,
                    173,
                    114});
            // Throws on a failing HRESULT, so a later add can retry Init.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref SinkID, out pCP);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Same add and remove logic as the SL4 provider: one helper and one cookie per add, with
        /// the first equal delegate removed on each remove.
        /// </summary>
        public event global::LABELEDITORLib._DLabelSL6Events_ToggleMirrorEditsEventHandler ToggleMirrorEdits
        {
            add
            {
                global::LABELEDITORLib._DLabelSL6Events_SinkHelper sinkHelper;
                int cookie;
                // Serializes lazy Init, Advise and the list update against concurrent add and
                // remove calls.
                lock (this)
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    sinkHelper = new global::LABELEDITORLib._DLabelSL6Events_SinkHelper();
                    cookie =  0;
                    // Registers the helper; if this throws, nothing has been added to the list.
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_ToggleMirrorEditsDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                int index;
                int count;
                global::LABELEDITORLib._DLabelSL6Events_SinkHelper sinkHelper;
                lock (this)
                {
                    // Null means nothing is subscribed, so the remove does nothing.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Read once; this is safe because the loop returns straight after
                        // RemoveAt.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index =  0; (index < count); index = (index + 1))
                        {
                            sinkHelper = ((global::LABELEDITORLib._DLabelSL6Events_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Compares by delegate equality and stops at the first helper that
                            // matches.
                            if (((sinkHelper.m_ToggleMirrorEditsDelegate != null) 
                                        && sinkHelper.m_ToggleMirrorEditsDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // When the list held just this one helper, the connection point is
                                // released and both fields are set to null so that a later add
                                // runs Init again.
                                if ((count == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the cast container; connection happens on the first add.
        /// </summary>
        public _DLabelSL6Events_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only calls GC.SuppressFinalize, like the other providers.
        /// </summary>
        public void Dispose()
        {
            global::System.GC.SuppressFinalize(this);
        }
    }
    
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("LABELEDITORLib._DLabelSL4Events\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [global::System.Runtime.InteropServices.Guid("60B20F83-990A-4FF7-B5A2-CB975CCCCEDD")]
    public partial class LabelSL4Class : global::LABELEDITORLib._DLabelSL4, global::LABELEDITORLib.LabelSL4, global::LABELEDITORLib._DLabelSL4Events_Event
    {
        
        /// <summary>
        /// ComImport with the class Guid means constructing this class creates the COM control, and
        /// each extern member is carried out on that object through the runtime's COM interop.
        /// ComSourceInterfaces ties the class's events to _DLabelSL4Events. The DispId on each
        /// member is the number the control uses to identify it, so the numbers must not change. A
        /// BStr return comes back as a .NET string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSpine();
        
        /// <summary>
        /// The string is passed to the control as a BSTR, as marked on the parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern void SetSpine([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszSpine);
        
        /// <summary>
        /// Returns a BSTR that is converted to a .NET string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetConstant1();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetConstant2();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetNumbers1();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetNumbers2();
        
        /// <summary>
        /// The value crosses as a BSTR; DispId 7 begins the setters that pair with the getters at
        /// DispIds 3 to 6.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern void SetConstant1([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant1);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern void SetConstant2([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszConstant2);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern void SetNumbers1([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers1);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern void SetNumbers2([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNumbers2);
        
        /// <summary>
        /// Returns the control's flag as a raw 32-bit int, with no conversion to bool, so callers
        /// compare it themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern int IsModified();
        
        /// <summary>
        /// Takes the flag as an int rather than a bool, matching the int that IsMirrored returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern void SetMirroredFlag(int bMirroredFlag);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern int IsMirrored();
        
        /// <summary>
        /// The copy count is a 16-bit short, so values must lie between -32768 and 32767.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern void SetCopies(short shCopies);
        
        /// <summary>
        /// Returns the count as a short, the same type that SetCopies takes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern short GetCopies();
        
        /// <summary>
        /// The font name crosses as a BSTR and the size as a 16-bit short.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern void SetCtlFont([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszFontName, short shFontSize);
        
        /// <summary>
        /// Takes no arguments and returns nothing; any effect stays inside the control.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(17)]
        public virtual extern void ResizeEditCtl();
        
        /// <summary>
        /// Returns an int flag, separate from the one that IsModified reports.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern int IsEdited();
        
        /// <summary>
        /// Takes an int flag, the same type that IsEdited returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(19)]
        public virtual extern void SetEditedFlag(int bEditedFlag);
        
        /// <summary>
        /// Takes an int flag, the same type that IsModified returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern void SetModifiedFlag(int bModifiedFlag);

        /// <summary>
        /// DispIds 21 to 24 are argument-free commands that return nothing to the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern void OnCopy();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern void OnCut();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern void OnPaste();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern void OnUndo();
        
        /// <summary>
        /// DispIds 25 to 27 return int flags that callers check before calling the matching
        /// command.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern int GetUndoStatus();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(26)]
        public virtual extern int GetPasteStatus();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(27)]
        public virtual extern int IsTextSelected();
        
        /// <summary>
        /// DispIds 28 to 33 read the two pockets' fields, each returned as a BSTR converted to a
        /// string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(28)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPocket1CallNumber();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(29)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPocket1Author();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(30)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPocket1Title();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(31)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPocket2CallNumber();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(32)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPocket2Author();
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(33)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPocket2Title();
        
        /// <summary>
        /// The setter DispIds do not follow the getter order. Pocket 1 is Author 34, CallNumber 35,
        /// Title 36; pocket 2 is CallNumber 37, Title 38, Author 39. Match each number by member
        /// name, not by position.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(34)]
        public virtual extern void SetPocket1Author([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1Author);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(35)]
        public virtual extern void SetPocket1CallNumber([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1CallNumber);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(36)]
        public virtual extern void SetPocket1Title([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket1Title);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(37)]
        public virtual extern void SetPocket2CallNumber([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket2CallNumber);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(38)]
        public virtual extern void SetPocket2Title([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket2Title);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(39)]
        public virtual extern void SetPocket2Author([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPocket2Author);
        
        /// <summary>
        /// Takes the mode as an int flag; there is no getter for it here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(40)]
        public virtual extern void SetInsertMode(int bInsertMode);
        
        /// <summary>
        /// The last member, DispId 41; it returns an int flag and, like the others, no bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(41)]
        public virtual extern int IsLabelEmpty();
    }
}
