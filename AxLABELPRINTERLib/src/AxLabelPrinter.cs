/*
 * Wraps a COM label-printer control so a Windows Forms surface can host it, and exposes its
 * methods and its one cancellation event to managed code. AttachInterfaces stores the control's
 * typed interface in ocx, and every public method depends on that field. CreateSink connects an
 * event multicaster to the control through a connection-point cookie, and DetachSink releases that
 * connection. When the control reports a cancellation, the multicaster calls
 * RaiseOnPrintCancelled, which invokes the subscribers of PrintCancelled.
 */
namespace AxLABELPRINTERLib
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{b45285a1-065a-4703-b3ec-051e1c0e90f8}")]
    public class AxLabelPrinter : ManagedAxHost
    {
        
        /// <summary>
        /// Typed interface of the live control. It stays null until AttachInterfaces succeeds, and
        /// while it is null every public method throws InvalidActiveXStateException instead of
        /// calling through.
        /// </summary>
        private LABELPRINTERLib._DLabelPrinter ocx;
        
        private AxLabelPrinterEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection opened by CreateSink and closed by DetachSink. It stays null if CreateSink
        /// failed.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Subscriber list for PrintCancelled. The add and remove accessors replace it atomically,
        /// without a lock.
        /// </summary>
        private System.EventHandler onPrintCancelled;
        
        public AxLabelPrinter() : 
                base("b45285a1-065a-4703-b3ec-051e1c0e90f8")
        {
            // Registers AboutBox with the base class, so the base class's about-box action reaches
            // the control's own AboutBox.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        public event System.EventHandler PrintCancelled
        {
            // Lock-free subscribe. The code combines the new handler with a snapshot of the field
            // and publishes the result only if the field still holds that snapshot. If another
            // thread changed the field in the meantime, CompareExchange returns the newer list and
            // the loop combines against it, so no concurrent subscription is lost.
            add
            {
                System.EventHandler handler = onPrintCancelled;
                System.EventHandler prevHandler;
                do
                {
                    prevHandler = handler;
                    System.EventHandler newHandler = (System.EventHandler)System.Delegate.Combine(prevHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref onPrintCancelled, newHandler, prevHandler);
                }
                while ((handler != prevHandler));
            }
            // Uses the same retry loop as add. Removing a handler that is not subscribed leaves
            // the list unchanged, and removing the last handler sets the field to null.
            remove
            {
                System.EventHandler handler = onPrintCancelled;
                System.EventHandler prevHandler;
                do
                {
                    prevHandler = handler;
                    System.EventHandler newHandler = (System.EventHandler)System.Delegate.Remove(prevHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref onPrintCancelled, newHandler, prevHandler);
                }
                while ((handler != prevHandler));
            }
        }

        public virtual void EndDoc()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EndDoc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EndDoc();
        }

        public virtual bool StartDoc(bool bInteractive)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartDoc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Passes the interactive flag through and returns the control's result unchanged.
            bool returnValue = this.ocx.StartDoc(bInteractive);
            return returnValue;
        }

        public virtual void InitPrinterCtrl(string lpszOutputName, bool bPrintToFile, string lpszFontFaceName, bool bUseBoldFace)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitPrinterCtrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InitPrinterCtrl(lpszOutputName, bPrintToFile, lpszFontFaceName, bUseBoldFace);
        }

        public virtual short PrintLabel(string lpszSpine, string lpszPocket1, string lpszPocket2, short unCopies, string lpszConstant1, string lpszConstant2, string lpszNumbers1, string lpszNumbers2, short shFormat)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwards all nine arguments in the same order. The short result is the control's own
            // value and is not interpreted here.
            short returnValue = this.ocx.PrintLabel(lpszSpine, lpszPocket1, lpszPocket2, unCopies, lpszConstant1, lpszConstant2, lpszNumbers1, lpszNumbers2, shFormat);
            return returnValue;
        }

        public virtual void SetPrintInfo(short shLabelFormat, short shLabelForm, short shStartingOffsetTop, short shStartingOffsetLeft)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPrintInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPrintInfo(shLabelFormat, shLabelForm, shStartingOffsetTop, shStartingOffsetLeft);
        }
        
        public virtual void AbortPrinting()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AbortPrinting", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AbortPrinting();
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// Any exception while connecting is swallowed. The control then still works, but
        /// PrintCancelled is never raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxLabelPrinterEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(LABELPRINTERLib._DLabelPrinterEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null, and the exception this call then throws is
                // swallowed like any other.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If the created object does not implement this interface, the cast throws. The
                // exception is swallowed and ocx stays null.
                this.ocx = ((LABELPRINTERLib._DLabelPrinter)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster. It does nothing when PrintCancelled has no subscribers.
        /// </summary>
        internal void RaiseOnPrintCancelled(object sender, System.EventArgs e)
        {
            if ((this.onPrintCancelled != null))
            {
                this.onPrintCancelled(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Sink object handed to the control's connection point. Because no class interface is
    /// generated, COM sees only the events interface this class implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxLabelPrinterEventMulticaster : LABELPRINTERLib._DLabelPrinterEvents
    {
        
        private AxLabelPrinter parent;
        
        public AxLabelPrinterEventMulticaster(AxLabelPrinter parent)
        {
            this.parent = parent;
        }
        
        public virtual void PrintCancelled()
        {
            System.EventArgs e = new System.EventArgs();
            // Passes the host control as sender, not this sink, so subscribers receive the object
            // they attached to.
            this.parent.RaiseOnPrintCancelled(parent, e);
        }
    }
}
