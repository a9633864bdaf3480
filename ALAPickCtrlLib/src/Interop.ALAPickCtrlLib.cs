/*
 * Bridges an ActiveX picker control to .NET events and method calls. The control's methods are
 * called through the imported class and its dispatch interface. Its outgoing events go the other
 * way, over a COM connection point. The event provider looks up that connection point lazily, on
 * the first handler added. Each added handler gets its own sink object, advised separately, and
 * the cookie it returns is kept for the later Unadvise. All add and remove calls share one lock
 * and one sink list. The connection point is released, and the state reset, once the last sink of
 * any event kind is removed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ALAPickCtrlLib
{

    /// <summary>
    /// Receives the control's event calls and forwards each one to a managed delegate. Each
    /// instance is advised on its own and, when created by the provider, holds exactly one non-null
    /// delegate. It implements the event interface so the connection point accepts it, and
    /// ClassInterfaceType.None keeps COM clients to that interface alone.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DALAPickCtrlEvents_SinkHelper : _DALAPickCtrlEvents
    {
        /// <summary>
        /// Set only when this sink was created for EnumALAChars; the remove methods compare against
        /// it with Equals to find the sink to drop.
        /// </summary>
        public _DALAPickCtrlEvents_EnumALACharsEventHandler m_EnumALACharsDelegate;
        /// <summary>
        /// Set only for EnumLanguageTypes sinks; null otherwise, so calls for other events pass
        /// through this sink silently.
        /// </summary>
        public _DALAPickCtrlEvents_EnumLanguageTypesEventHandler m_EnumLanguageTypesDelegate;
        /// <summary>
        /// Set only for SelectionChanged sinks.
        /// </summary>
        public _DALAPickCtrlEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
        /// <summary>
        /// Set only for SelectionMade sinks.
        /// </summary>
        public _DALAPickCtrlEvents_SelectionMadeEventHandler m_SelectionMadeDelegate;
        /// <summary>
        /// Set only for ControlReady sinks.
        /// </summary>
        public _DALAPickCtrlEvents_ControlReadyEventHandler m_ControlReadyDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink; the provider passes it back to
        /// Unadvise when the matching handler is removed.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Called by the control for every enumerated character entry; the string is passed on
        /// unchanged.
        /// </summary>
        public void EnumALAChars(string charNameEntry)
        {
            // Every sink on the connection point receives every event, so sinks advised for
            // another event kind reach this check with a null delegate and do nothing.
            if (m_EnumALACharsDelegate != null)
            {
                m_EnumALACharsDelegate.Invoke(charNameEntry);
            }
        }

        public void EnumLanguageTypes(string language)
        {
            if (m_EnumLanguageTypesDelegate != null)
            {
                m_EnumLanguageTypesDelegate.Invoke(language);
            }
        }

        /// <summary>
        /// Forwards the index from the control as is; its range is whatever the control reports.
        /// </summary>
        public void SelectionChanged(int index)
        {
            if (m_SelectionChangedDelegate != null)
            {
                m_SelectionChangedDelegate.Invoke(index);
            }
        }

        public void SelectionMade(int selectedIndex)
        {
            if (m_SelectionMadeDelegate != null)
            {
                m_SelectionMadeDelegate.Invoke(selectedIndex);
            }
        }

        /// <summary>
        /// The integer argument is forwarded untouched; this code gives it no meaning.
        /// </summary>
        public void ControlReady(int ctrlReady)
        {
            if (m_ControlReadyDelegate != null)
            {
                m_ControlReadyDelegate.Invoke(ctrlReady);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks; the provider assigns the cookie and one
        /// delegate right after construction.
        /// </summary>
        internal _DALAPickCtrlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_EnumALACharsDelegate = null;
            m_EnumLanguageTypesDelegate = null;
            m_SelectionChangedDelegate = null;
            m_SelectionMadeDelegate = null;
            m_ControlReadyDelegate = null;
        }

    }

    internal sealed partial class _DALAPickCtrlEvents_EventProvider : _DALAPickCtrlEvents_Event, IDisposable
    {
        /// <summary>
        /// The control instance, as passed to the constructor; used only by Init to find the event
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per advised sink, across all five event kinds. Null before the first add and
        /// again after the last remove. Its Count drives the release decision in the remove
        /// methods.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first handler is added and again after the last one is removed; the add
        /// methods test it to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Must run under the provider lock, before any Advise. It fetches the connection point for
        /// the event interface from the container and starts a fresh, empty sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // Interface identifier of the outgoing event interface whose connection point is
            // requested, given as raw bytes.
            Guid tmp = new Guid(new byte[] { 0x4F, 0xC5, 0xF7, 0xBF, 0x91, 0x3B, 0x2E, 0x41, 0x8C, 0xD6, 0xD9, 0x7C, 0x64, 0xB5, 0x6D, 0xD6 });
            // If the container has no such connection point, the COM call fails and the exception
            // propagates out of the add method, with the lock released by its finally block.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out connectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adds a handler by creating and advising a new sink. Adding the same delegate twice gives
        /// two sinks, so the handler runs twice per event, and each remove call takes away only one
        /// of them.
        /// </summary>
        public void add_EnumALAChars(_DALAPickCtrlEvents_EnumALACharsEventHandler handler)
        {
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            int cookie;
            // Tracks whether Monitor.Enter actually acquired the lock, so the finally block never
            // calls Exit on a lock it does not hold.
            bool lockTaken = false;
            try
            {
                // Locks on the provider instance; every add and remove method uses this same lock,
                // so the list, cookies and connection point always change together.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Lazy setup. The first add, or the first add after the last remove, reaches Init
                // here.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                sinkHelper = new _DALAPickCtrlEvents_SinkHelper();
                cookie = 0;
                // Advise is called before the delegate is set and before the sink joins the list.
                // If Advise throws, the sink is dropped and the list stays as it was.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // Stored so the remove path can Unadvise exactly this sink.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_EnumALACharsDelegate = handler;
                // Recorded only after a successful Advise, so every list entry has a valid cookie.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first sink whose EnumALAChars delegate equals the handler; if nothing
        /// matches, or nothing was ever added, the call does nothing.
        /// </summary>
        public void remove_EnumALAChars(_DALAPickCtrlEvents_EnumALACharsEventHandler handler)
        {
            int count;
            int index;
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means no handler of any kind is currently registered.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is taken before removal. The loop stops right after a RemoveAt, so
                    // this stale count never indexes past the shrunken list.
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_DALAPickCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate.Equals compares target and method, so an equivalent delegate
                        // instance built separately still matches the one that was added.
                        if ((sinkHelper.m_EnumALACharsDelegate != null) && (sinkHelper.m_EnumALACharsDelegate.Equals(handler)))
                        {
                            // Removal from the list comes before Unadvise. The list therefore no
                            // longer holds this sink, whatever happens in the COM call.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Count was read before RemoveAt, so 1 means the list is now empty.
                            // With a SelectionChanged sink and a ControlReady sink, removing the
                            // first sees count 2 and keeps the connection point; removing the
                            // second sees count 1 and releases it.
                            if (count == 1)
                            {
                                // Drops the runtime's reference to the connection point. Setting
                                // the field to null afterwards makes the next add call Init again
                                // and fetch a new one.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Resetting the list to null puts the provider back into its
                                // not-yet-initialized state, the same as before the first add.
                                m_aEventSinkHelpers = null;
                            }

                            // Leaves after the first match, so only one registration of a
                            // duplicated handler is removed per call.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same advise sequence as add_EnumALAChars, with the sink carrying only the language-type
        /// delegate.
        /// </summary>
        public void add_EnumLanguageTypes(_DALAPickCtrlEvents_EnumLanguageTypesEventHandler handler)
        {
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                sinkHelper = new _DALAPickCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_EnumLanguageTypesDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search, unadvise and release logic as remove_EnumALAChars, keyed on the
        /// language-type delegate.
        /// </summary>
        public void remove_EnumLanguageTypes(_DALAPickCtrlEvents_EnumLanguageTypesEventHandler handler)
        {
            int count;
            int index;
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_DALAPickCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_EnumLanguageTypesDelegate != null) && (sinkHelper.m_EnumLanguageTypesDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Count spans every event kind, so the connection point is released
                            // only when no sink of any kind is left.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Advises a new sink carrying only the SelectionChanged delegate.
        /// </summary>
        public void add_SelectionChanged(_DALAPickCtrlEvents_SelectionChangedEventHandler handler)
        {
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                sinkHelper = new _DALAPickCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SelectionChangedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one SelectionChanged registration, and releases the connection point if it was
        /// the last sink of any kind.
        /// </summary>
        public void remove_SelectionChanged(_DALAPickCtrlEvents_SelectionChangedEventHandler handler)
        {
            int count;
            int index;
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_DALAPickCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_SelectionChangedDelegate != null) && (sinkHelper.m_SelectionChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Advises a new sink carrying only the SelectionMade delegate.
        /// </summary>
        public void add_SelectionMade(_DALAPickCtrlEvents_SelectionMadeEventHandler handler)
        {
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                sinkHelper = new _DALAPickCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SelectionMadeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one SelectionMade registration under the shared lock.
        /// </summary>
        public void remove_SelectionMade(_DALAPickCtrlEvents_SelectionMadeEventHandler handler)
        {
            int count;
            int index;
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_DALAPickCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_SelectionMadeDelegate != null) && (sinkHelper.m_SelectionMadeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Advises a new sink carrying only the ControlReady delegate.
        /// </summary>
        public void add_ControlReady(_DALAPickCtrlEvents_ControlReadyEventHandler handler)
        {
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                sinkHelper = new _DALAPickCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ControlReadyDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one ControlReady registration, using the same shared cleanup rule on the last
        /// sink.
        /// </summary>
        public void remove_ControlReady(_DALAPickCtrlEvents_ControlReadyEventHandler handler)
        {
            int count;
            int index;
            _DALAPickCtrlEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_DALAPickCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_ControlReadyDelegate != null) && (sinkHelper.m_ControlReadyDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only stores the event source. No COM call happens until a handler is added.
        /// </summary>
        public _DALAPickCtrlEvents_EventProvider(object eventSource)
        {
            // The cast throws InvalidCastException at construction if the source object does not
            // implement IConnectionPointContainer.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)eventSource;
        }

        /// <summary>
        /// Only suppresses finalization. Sinks stay advised and the connection point stays held
        /// until their handlers are removed.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

    }

    [ComImport()]
    [Guid("25BFE8A2-B2D2-44AF-90E4-7D8A9F973CEF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("ALAPickCtrlLib._DALAPickCtrlEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ALAPickCtrlClass : _DALAPickCtrl, ALAPickCtrl, _DALAPickCtrlEvents_Event
    {
        /// <summary>
        /// Imported coclass for the control. Its extern methods have no managed body, and the
        /// runtime turns each call into a COM call on the control. ComSourceInterfaces names the
        /// event interface that the class's .NET events map to.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Dispatch member 1. The integer result is passed back as the control returns it; this
        /// code gives it no meaning.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ChangeCharSelection(int nChar);

        /// <summary>
        /// Dispatch member 2; takes no arguments and returns the control's integer result.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCurrentSelection();

        /// <summary>
        /// Dispatch member 3; takes an integer index argument.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectedChar(int lNameIndex);

        /// <summary>
        /// Dispatch member 4.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCharacterSelection(int lIndex);

        /// <summary>
        /// Dispatch member 5.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetLanguageSelection(int lIndex);

        /// <summary>
        /// Dispatch member 6. The string is marshaled as a BSTR, the string type COM automation
        /// expects.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetExePath([MarshalAs(UnmanagedType.BStr)] string sExePath);

        /// <summary>
        /// Dispatch member 7.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int HasFocus();
    }

    /// <summary>
    /// Dispatch-only interface through which the coclass's methods are invoked. Calls are made
    /// through IDispatch by dispatch ID, so each DispId must match the control's type library
    /// rather than the order of declaration.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("D66ADA6A-03E6-47F2-B1C9-5A6B12C3BA76")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DALAPickCtrl
    {
        /// <summary>
        /// -552 is the standard OLE dispatch ID for an About box.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();

        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ChangeCharSelection(int nChar);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCurrentSelection();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetSelectedChar(int lNameIndex);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int SetCharacterSelection(int lIndex);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int SetLanguageSelection(int lIndex);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int SetExePath([MarshalAs(UnmanagedType.BStr)] string sExePath);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int HasFocus();
    }

    /// <summary>
    /// Managed handler types for the control's events, marked ComVisible(false) because only the
    /// sink, not COM, invokes them. String arguments arrive as BSTRs.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DALAPickCtrlEvents_EnumALACharsEventHandler([MarshalAs(UnmanagedType.BStr)] string CharNameEntry);

    [ComVisible(false)]
    public delegate void _DALAPickCtrlEvents_EnumLanguageTypesEventHandler([MarshalAs(UnmanagedType.BStr)] string sLang);

    /// <summary>
    /// Receives the index the control reports in SelectionChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DALAPickCtrlEvents_SelectionChangedEventHandler(int nIndex);

    [ComVisible(false)]
    public delegate void _DALAPickCtrlEvents_SelectionMadeEventHandler(int lSelectedIndex);

    /// <summary>
    /// Receives the integer the control passes with ControlReady.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DALAPickCtrlEvents_ControlReadyEventHandler(int lCtrlReady);

    /// <summary>
    /// Outgoing event interface that the sink implements and the connection point calls. It is
    /// dispatch-only, so the control fires events by these dispatch IDs.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("BFF7C54F-3B91-412E-8CD6-D97C64B56DD6")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DALAPickCtrlEvents
    {
        /// <summary>
        /// Dispatch ID 1, forwarded by the sink to the EnumALAChars delegate.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnumALAChars([MarshalAs(UnmanagedType.BStr)] string CharNameEntry);

        /// <summary>
        /// Dispatch ID 2, forwarded to the EnumLanguageTypes delegate.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnumLanguageTypes([MarshalAs(UnmanagedType.BStr)] string sLang);

        /// <summary>
        /// Dispatch ID 3, forwarded to the SelectionChanged delegate.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectionChanged(int nIndex);

        /// <summary>
        /// Dispatch ID 4, forwarded to the SelectionMade delegate.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectionMade(int lSelectedIndex);

        /// <summary>
        /// Dispatch ID 5, forwarded to the ControlReady delegate.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ControlReady(int lCtrlReady);
    }

}
