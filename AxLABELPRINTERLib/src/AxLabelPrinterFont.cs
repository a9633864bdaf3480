/*
 * Hosts a COM label-printer control that accepts a font size and a starting grid cell, and gives
 * managed callers typed methods plus a cancellation event. AttachInterfaces fetches the control's
 * typed interface into ocx, and each public method throws while that field is null. CreateSink
 * builds a multicaster, registers it with the control's event connection point and keeps the
 * returned cookie; DetachSink uses that cookie to disconnect. A cancellation from the control
 * travels from the multicaster's PrintCancelled through RaiseOnPrintCancelled to the handlers
 * attached to this host's PrintCancelled event.
 */
namespace AxLABELPRINTERLib
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{68cd53bd-6f5a-40ec-8bc2-6c1674d4bb35}")]
    public class AxLabelPrinterFont : ManagedAxHost
    {
        
        /// <summary>
        /// Null until AttachInterfaces casts the created object successfully. Every wrapper below
        /// checks this field first.
        /// </summary>
        private LABELPRINTERLib._DLabelPrinterFont ocx;
        
        private AxLabelPrinterFontEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Returned by the connection-point registration and needed later to disconnect. It stays
        /// null when registration failed.
        /// </summary>
        private ConnectionPointCookie cookie;
        
        /// <summary>
        /// Handler list that the event accessors swap in with compare-and-exchange.
        /// </summary>
        private System.EventHandler onPrintCancelled;
        
        public AxLabelPrinterFont() : 
                base("68cd53bd-6f5a-40ec-8bc2-6c1674d4bb35")
        {
            // Routes the base class's about-box request to this control's AboutBox method.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        public event System.EventHandler PrintCancelled
        {
            // Retries until CompareExchange confirms the field still held the list this pass
            // started from. For example, if another thread adds a handler between the read and the
            // exchange, the exchange fails and returns that thread's list, and the next pass
            // combines onto it, so both handlers end up subscribed.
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
            // Mirror of add using Delegate.Remove. An absent handler leaves the list as it was,
            // and removing the only handler leaves the field null.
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
            // Returns the control's answer directly, with no translation.
            bool returnValue = this.ocx.StartDoc(bInteractive);
            return returnValue;
        }

        public virtual void InitPrinterCtrl(string lpszOutputName, bool bPrintToFile, string lpszFontFaceName, bool bUseBoldFace, short unFontSize)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitPrinterCtrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Unlike the plainer printer control, this one also passes a font size through, after
            // the bold flag.
            this.ocx.InitPrinterCtrl(lpszOutputName, bPrintToFile, lpszFontFaceName, bUseBoldFace, unFontSize);
        }

        public virtual short PrintLabel(string lpszSpine, string lpszPocket1, string lpszPocket2, short unCopies, string lpszConstant1, string lpszConstant2, string lpszNumbers1, string lpszNumbers2, short shFormat)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwards the label text fields, copy count and format untouched, and returns the
            // control's short result as is.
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

        /// <summary>
        /// Sets a starting column and row on the control and does nothing else locally.
        /// </summary>
        public virtual void SetStartColRow(short shStartCol, short shStartRow)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetStartColRow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetStartColRow(shStartCol, shStartRow);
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
        /// If the multicaster or the cookie cannot be created, the error is discarded. Hosting
        /// continues, but no cancellation reaches subscribers.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxLabelPrinterFontEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(LABELPRINTERLib._DLabelPrinterFontEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // A null cookie, left by a failed CreateSink, makes this call throw, and the catch
                // discards that exception along with any other.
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
                // A failed cast is caught silently, which leaves ocx null so that later method
                // calls throw InvalidActiveXStateException.
                this.ocx = ((LABELPRINTERLib._DLabelPrinterFont)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Entry point for the multicaster. With no subscribers it returns without doing anything.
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
    /// Receives the control's event calls through the connection point. ClassInterfaceType.None
    /// keeps COM from seeing anything but the implemented events interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxLabelPrinterFontEventMulticaster : LABELPRINTERLib._DLabelPrinterFontEvents
    {
        
        private AxLabelPrinterFont parent;
        
        public AxLabelPrinterFontEventMulticaster(AxLabelPrinterFont parent)
        {
            this.parent = parent;
        }
        
        public virtual void PrintCancelled()
        {
            System.EventArgs e = new System.EventArgs();
            // A new EventArgs is built for each notification, and the host, not this sink, is
            // passed as sender.
            this.parent.RaiseOnPrintCancelled(parent, e);
        }
    }
}
