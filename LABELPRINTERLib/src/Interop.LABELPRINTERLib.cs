/*
 * Declares the .NET bindings for a COM label printer control in two variants, a plain one and a
 * font variant whose InitPrinterCtrl takes an extra font size and which adds SetStartColRow. Calls
 * on the class wrappers go to the COM object through dispatch interfaces, so each method is
 * matched by its DispId and not by its position. The PrintCancelled event reaches .NET code
 * through an event provider. On the first handler added, it finds a connection point on the COM
 * object and then registers one sink helper per handler. Each sink forwards the COM callback to
 * its delegate, and removing the last handler unregisters it and releases the connection point.
 */
namespace LABELPRINTERLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    using System.Collections;

    [Guid("B45285A1-065A-4703-B3EC-051E1C0E90F8")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("LABELPRINTERLib._DLabelPrinterEvents\0\0")]
    [ComImport]
    public partial class LabelPrinterClass : _DLabelPrinter, LabelPrinter, _DLabelPrinterEvents_Event
    {
        /// <summary>
        /// The runtime supplies the bodies of these extern members and routes each call to the COM
        /// object by its DispId. The declaration order here differs from _DLabelPrinter without
        /// effect.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EndDoc();
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AbortPrinting();
        /// <summary>
        /// Returns the control's bool result unchanged; the meaning of bInteractive is decided by
        /// the COM object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartDoc([In] bool bInteractive);
        /// <summary>
        /// Both strings are marshalled as BSTRs. A null string arrives on the COM side as a null
        /// BSTR.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitPrinterCtrl([In, MarshalAs(UnmanagedType.BStr)] string lpszOutputName, [In] bool bPrintToFile, [In, MarshalAs(UnmanagedType.BStr)] string lpszFontFaceName, [In] bool bUseBoldFace);
        /// <summary>
        /// All four values pass as 16-bit shorts, so callers must keep them within -32768..32767
        /// before the call.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPrintInfo([In] short shLabelFormat, [In] short shLabelForm, [In] short shStartingOffsetTop, [In] short shStartingOffsetLeft);
        /// <summary>
        /// Takes eight BSTR text fields plus a copy count and a format, all passed by value. The
        /// short it returns is the COM method's own result.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short PrintLabel([In, MarshalAs(UnmanagedType.BStr)] string lpszSpine, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket1, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket2, [In] short unCopies, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant1, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant2, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers1, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers2, [In] short shFormat);
    }

    /// <summary>
    /// Dispatch interface of the plain control. Because it is IDispatch-based, each call goes
    /// through Invoke with the DispId below. Renumbering a DispId breaks the call even if the name
    /// stays the same.
    /// </summary>
    [Guid("D2A3408F-0E15-409B-8D26-B3D06D64EFF1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _DLabelPrinter
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EndDoc();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool StartDoc([In] bool bInteractive);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitPrinterCtrl([In, MarshalAs(UnmanagedType.BStr)] string lpszOutputName, [In] bool bPrintToFile, [In, MarshalAs(UnmanagedType.BStr)] string lpszFontFaceName, [In] bool bUseBoldFace);
        /// <summary>
        /// DispId 4 takes nine arguments in this exact order, and Invoke matches them by position.
        /// Reordering the parameters would send the text to the wrong label fields.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PrintLabel([In, MarshalAs(UnmanagedType.BStr)] string lpszSpine, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket1, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket2, [In] short unCopies, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant1, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant2, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers1, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers2, [In] short shFormat);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPrintInfo([In] short shLabelFormat, [In] short shLabelForm, [In] short shStartingOffsetTop, [In] short shStartingOffsetLeft);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AbortPrinting();
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }

    /// <summary>
    /// Dispatch interface of the font variant. It shares DispIds 1 to 6 with _DLabelPrinter and
    /// adds DispId 7.
    /// </summary>
    [Guid("35C2D966-25D5-4EB3-B6F2-B087D77A67ED")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _DLabelPrinterFont
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EndDoc();
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AbortPrinting();
        /// <summary>
        /// Exists only on the font variant. Both values are 16-bit shorts.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetStartColRow([In] short shStartCol, [In] short shStartRow);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool StartDoc([In] bool bInteractive);
        /// <summary>
        /// Same DispId 3 as the plain control, but with a fifth argument unFontSize, so the two
        /// interfaces cannot be swapped for this call.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitPrinterCtrl([In, MarshalAs(UnmanagedType.BStr)] string lpszOutputName, [In] bool bPrintToFile, [In, MarshalAs(UnmanagedType.BStr)] string lpszFontFaceName, [In] bool bUseBoldFace, [In] short unFontSize);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPrintInfo([In] short shLabelFormat, [In] short shLabelForm, [In] short shStartingOffsetTop, [In] short shStartingOffsetLeft);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PrintLabel([In, MarshalAs(UnmanagedType.BStr)] string lpszSpine, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket1, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket2, [In] short unCopies, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant1, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant2, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers1, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers2, [In] short shFormat);
    }

    /// <summary>
    /// Outgoing interface that the COM object calls into. Sink helpers implement it, and the event
    /// provider subscribes them through the connection point.
    /// </summary>
    [Guid("01A7E40E-318A-40A1-ADCE-9334C8594669")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("PrintCancelled")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _DLabelPrinterEvents
    {
        /// <summary>
        /// DispId 0 marks this as the interface's default member, which agrees with the
        /// DefaultMember attribute above.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintCancelled();
    }

    /// <summary>
    /// Outgoing interface of the font variant. It has the same single member as
    /// _DLabelPrinterEvents but a different interface identity, so each control needs its own sink
    /// type.
    /// </summary>
    [Guid("7226B171-CF8A-45BD-BC6D-D77B8CF67A6E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("PrintCancelled")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _DLabelPrinterFontEvents
    {
        /// <summary>
        /// Also DispId 0, which makes it the default member named by DefaultMember.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        void PrintCancelled();
    }

    [Guid("68CD53BD-6F5A-40EC-8BC2-6C1674D4BB35")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("LABELPRINTERLib._DLabelPrinterFontEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport]
    public partial class LabelPrinterFontClass : _DLabelPrinterFont, LabelPrinterFont, _DLabelPrinterFontEvents_Event
    {
        /// <summary>
        /// The extern members are runtime-implemented and reach the COM object through
        /// _DLabelPrinterFont by DispId.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EndDoc();
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AbortPrinting();
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetStartColRow([In] short shStartCol, [In] short shStartRow);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartDoc([In] bool bInteractive);
        /// <summary>
        /// The fifth argument, a short font size, is what separates this from the plain
        /// InitPrinterCtrl.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitPrinterCtrl([In, MarshalAs(UnmanagedType.BStr)] string lpszOutputName, [In] bool bPrintToFile, [In, MarshalAs(UnmanagedType.BStr)] string lpszFontFaceName, [In] bool bUseBoldFace, [In] short unFontSize);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPrintInfo([In] short shLabelFormat, [In] short shLabelForm, [In] short shStartingOffsetTop, [In] short shStartingOffsetLeft);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short PrintLabel([In, MarshalAs(UnmanagedType.BStr)] string lpszSpine, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket1, [In, MarshalAs(UnmanagedType.BStr)] string lpszPocket2, [In] short unCopies, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant1, [In, MarshalAs(UnmanagedType.BStr)] string lpszConstant2, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers1, [In, MarshalAs(UnmanagedType.BStr)] string lpszNumbers2, [In] short shFormat);
    }

    /// <summary>
    /// Handler signature for the plain control's PrintCancelled. Marked not COM-visible because
    /// only .NET code uses it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DLabelPrinterEvents_PrintCancelledEventHandler();

    /// <summary>
    /// Handler signature for the font control's PrintCancelled. It is kept separate from the plain
    /// one because each provider's event is typed to its own delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DLabelPrinterFontEvents_PrintCancelledEventHandler();

    /// <summary>
    /// Receives PrintCancelled calls from the COM connection point and forwards each one to a
    /// single .NET delegate. One instance is created for every handler added.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DLabelPrinterEvents_SinkHelper : _DLabelPrinterEvents
    {
        /// <summary>
        /// Registration cookie returned by IConnectionPoint.Advise. The provider later passes it to
        /// Unadvise to drop this sink. It holds 0 until Advise fills it in.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The delegate this sink calls. It is assigned only after Advise returns, so it can still
        /// be null when the first callback arrives.
        /// </summary>
        public _DLabelPrinterEvents_PrintCancelledEventHandler m_PrintCancelledDelegate;
        public void PrintCancelled()
        {
            // The field is read into a local once, so the null check and the call both use the
            // same delegate even if the field is reassigned in between.
            _DLabelPrinterEvents_PrintCancelledEventHandler printCancelledDelegate = this.m_PrintCancelledDelegate;
            // Covers a callback that arrives after Advise but before the provider assigns the
            // delegate; such a callback is simply dropped.
            if (printCancelledDelegate != null)
            {
                printCancelledDelegate();
            }
        }

        /// <summary>
        /// Internal constructor, so outside code cannot create sinks. The cookie and delegate start
        /// empty until the event provider fills them in.
        /// </summary>
        internal _DLabelPrinterEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PrintCancelledDelegate = null;
        }
    }
    
    /// <summary>
    /// Font-variant counterpart of _DLabelPrinterEvents_SinkHelper. It holds one cookie and one
    /// delegate per added handler.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DLabelPrinterFontEvents_SinkHelper : _DLabelPrinterFontEvents
    {
        /// <summary>
        /// Cookie from Advise on the font control's connection point. The provider passes it to
        /// Unadvise on removal.
        /// </summary>
        public int m_dwCookie;
        public _DLabelPrinterFontEvents_PrintCancelledEventHandler m_PrintCancelledDelegate;
        public void PrintCancelled()
        {
            // Reading the field into a local first keeps the null check and the invocation on the
            // same delegate reference.
            _DLabelPrinterFontEvents_PrintCancelledEventHandler printCancelledDelegate = this.m_PrintCancelledDelegate;
            if (printCancelledDelegate != null)
            {
                printCancelledDelegate();
            }
        }

        /// <summary>
        /// Starts with no cookie and no delegate. The provider sets both while holding its lock.
        /// </summary>
        internal _DLabelPrinterFontEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PrintCancelledDelegate = null;
        }
    }

    internal sealed partial class _DLabelPrinterEvents_EventProvider : _DLabelPrinterEvents_Event, IDisposable
    {
        // Fields
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add, and reset to null when the last sink is removed. The add
        /// accessor treats null as the signal to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Obtained once in the constructor and kept for every later Init, so the connection point
        /// can be looked up again after the last handler is removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        // Methods
        public _DLabelPrinterEvents_EventProvider(object ContainerObject0)
        {
            // The cast makes a QueryInterface call on a COM object. If the object is not a
            // connection point container, construction fails with InvalidCastException.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RuntimeHelpers.GetObjectValue(ContainerObject0);
        }

        /// <summary>
        /// Both accessors lock on this provider, so adds, removes and the lazy Init never run at
        /// the same time on one instance.
        /// </summary>
        public event _DLabelPrinterEvents_PrintCancelledEventHandler PrintCancelled
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    // The lockTaken pattern makes the finally block release the monitor only if
                    // Enter actually acquired it.
                    Monitor.Enter(this, ref lockTaken);
                    // The connection point is looked up on the first add, and again on the first
                    // add after the last handler was removed.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DLabelPrinterEvents_SinkHelper sinkHelper = new _DLabelPrinterEvents_SinkHelper();
                    int pdwCookie = 0;
                    // Advise registers the sink with the COM object and returns the cookie that
                    // Unadvise needs later.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_PrintCancelledDelegate = value;
                    // Every added handler gets its own entry, so adding the same delegate twice
                    // creates two sinks, and the COM object calls each of them.
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // If nothing has been added yet, or the last handler was already removed, the
                    // list is null and the remove does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is taken before any removal. A count of 1 therefore means this
                        // removal empties the list.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DLabelPrinterEvents_SinkHelper sinkHelper = (_DLabelPrinterEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Delegate Equals compares target and method. If the same handler was
                            // added twice, one remove takes out only the first matching sink and
                            // leaves the other subscribed.
                            if (sinkHelper.m_PrintCancelledDelegate != null && sinkHelper.m_PrintCancelledDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unregisters this sink's cookie, after which the COM object stops
                                // calling this sink.
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with two handlers added, count is 2 and the connection
                                // point is kept. Removing the remaining one later sees count 1,
                                // which releases the connection point and nulls both fields.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(this.m_ConnectionPoint));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // The loop stops after the first match. Since the list has just
                                // shrunk, continuing with the old count would read past its end.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Only suppresses finalization. Sinks stay advised until their handlers are removed
        /// through the event.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called under the lock from the add accessor. It looks up this provider's outgoing
        /// interface on the container and starts an empty sink list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pp = null;
            // Identifier of the outgoing interface whose connection point is requested from the
            // container.
            Guid riid = new Guid( new byte[] { 14,228,167,1,138,49,161,64,173,206,147,52,200,89,70,105 });
            // If the container has no connection point for this identifier, FindConnectionPoint
            // fails and the add accessor fails before any sink is advised.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pp);
            this.m_ConnectionPoint = (IConnectionPoint) RuntimeHelpers.GetObjectValue(pp);
            // A fresh list is created on every Init, so sinks from an earlier connection point are
            // never mixed with the new one.
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }

    internal sealed partial class _DLabelPrinterFontEvents_EventProvider : _DLabelPrinterFontEvents_Event, IDisposable
    {
        // Fields
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        // Methods
        public _DLabelPrinterFontEvents_EventProvider(object ContainerObject0)
        {
            // A QueryInterface cast. If the passed object does not implement
            // IConnectionPointContainer, it throws InvalidCastException.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RuntimeHelpers.GetObjectValue(ContainerObject0);
        }

        /// <summary>
        /// Same locking, lazy Init and one-sink-per-handler pattern as the plain provider, using
        /// the font variant's sink and delegate types.
        /// </summary>
        public event _DLabelPrinterFontEvents_PrintCancelledEventHandler PrintCancelled
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DLabelPrinterFontEvents_SinkHelper sinkHelper = new _DLabelPrinterFontEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The sink is advised before its delegate is set. The null check in the sink's
                    // PrintCancelled covers a callback in that gap.
                    this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_PrintCancelledDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count before removal decides whether this removal leaves the list
                        // empty.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DLabelPrinterFontEvents_SinkHelper sinkHelper = (_DLabelPrinterFontEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Only the first sink holding an equal delegate is removed on each
                            // call.
                            if (sinkHelper.m_PrintCancelledDelegate != null && sinkHelper.m_PrintCancelledDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // When the count was 1, the connection point is released and both
                                // fields are cleared, so the next add calls Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(this.m_ConnectionPoint));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
                        Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing beyond suppressing finalization; handlers must be removed to unadvise their
        /// sinks.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint pp = null;
            // Identifier of the font variant's outgoing interface, requested from the container.
            Guid riid = new Guid( new byte[] { 113,177,38,114,138,207,189,69,188,109,215,123,140,246,122,110 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pp);
            this.m_ConnectionPoint = (IConnectionPoint) RuntimeHelpers.GetObjectValue(pp);
            // Starts a new, empty sink list that belongs to the connection point just obtained.
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }
}
