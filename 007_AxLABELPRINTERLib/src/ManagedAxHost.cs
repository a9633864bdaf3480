namespace AxLABELPRINTERLib
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the label printer wrappers in place of System.Windows.Forms.AxHost: ActiveX does not exist
    /// under Mono. As AxHost does, it creates the control named by the CLSID (here the managed
    /// LabelPrinterCtl), then calls the wrapper's AttachInterfaces and CreateSink; the wrapper's event sink
    /// advises itself here, since COM connection points do not exist.
    /// </summary>
    public class ManagedAxHost : Control, ISupportInitialize
    {
        private object ocx;
        private AxHost.State ocxState;
        private ArrayList sinks = new ArrayList();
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
            return new LabelPrinterCtl(this);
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
        /// The event sinks the control calls (each wrapper's event multicaster).
        /// </summary>
        internal ArrayList Sinks
        {
            get { return this.sinks; }
        }

        internal void Advise(object sink)
        {
            this.sinks.Add(sink);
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
                this.sinks.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
