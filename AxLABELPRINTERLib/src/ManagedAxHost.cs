namespace AxLABELPRINTERLib
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the label printer wrappers in place of System.Windows.Forms.AxHost: ActiveX does not exist
    /// under Mono. As AxHost does, it creates the control named by the CLSID (here the managed
    /// LabelPrinterCtl), then calls the wrapper's AttachInterfaces and CreateSink.
    /// </summary>
    public class ManagedAxHost : Control, ISupportInitialize
    {
        private object ocx;
        private AxHost.State ocxState;
        private AboutBoxDelegate aboutDelegate;

        protected delegate void AboutBoxDelegate();

        protected ManagedAxHost(string clsid)
        {
            this.ocx = CreateInstanceCore(new Guid(clsid));
            AttachInterfaces();
            CreateSink();
        }

        protected virtual object CreateInstanceCore(Guid clsid)
        {
            return new LabelPrinterCtl();
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        public object GetOcx()
        {
            return this.ocx;
        }

        /// <summary>
        /// Connects an event sink to the control, in place of AxHost.ConnectionPointCookie (COM connection
        /// points do not exist here): the control calls the sinks it holds.
        /// </summary>
        protected class ConnectionPointCookie
        {
            private ArrayList sinks;
            private object sink;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                if (!eventInterface.IsInstanceOfType(sink))
                {
                    throw new InvalidCastException();
                }
                this.sinks = ((LabelPrinterCtl)source).Sinks;
                this.sink = sink;
                this.sinks.Add(sink);
            }

            public void Disconnect()
            {
                this.sinks.Remove(this.sink);
            }
        }

        protected void SetAboutBoxDelegate(AboutBoxDelegate d)
        {
            this.aboutDelegate = d;
        }

        /// <summary>
        /// The designer state of the ActiveX control; kept for the designer code, not used.
        /// </summary>
        [Browsable(false)]
        public AxHost.State OcxState
        {
            get { return this.ocxState; }
            set { this.ocxState = value; }
        }

        /// <summary>
        /// AxHost shows RightToLeft as a bool.
        /// </summary>
        public new virtual bool RightToLeft
        {
            get { return base.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
            set { base.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachSink();
            }
            base.Dispose(disposing);
        }
    }
}
