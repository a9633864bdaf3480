namespace AxLABELEDITORLib
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the label editor wrappers in place of System.Windows.Forms.AxHost: ActiveX does not exist
    /// under Mono (GetOcx is null, a shown AxHost throws). As AxHost does, it creates the control named by
    /// the CLSID (here the managed LabelEditCtl), then calls the wrapper's AttachInterfaces and CreateSink.
    /// </summary>
    public class ManagedAxHost : UserControl, ISupportInitialize
    {
        private object ocx;
        private AxHost.State ocxState;

        protected ManagedAxHost(string clsid)
        {
            this.ocx = CreateInstanceCore(new Guid(clsid));
            Control ctl = this.ocx as Control;
            if (ctl != null)
            {
                ctl.Dock = DockStyle.Fill;
                this.Controls.Add(ctl);
            }
            AttachInterfaces();
            CreateSink();
        }

        protected virtual object CreateInstanceCore(Guid clsid)
        {
            return new LabelEditCtl(LabelEditCtl.FormatOf(clsid));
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
                this.sinks = ((LabelEditCtl)source).Sinks;
                this.sink = sink;
                this.sinks.Add(sink);
            }

            public void Disconnect()
            {
                this.sinks.Remove(this.sink);
            }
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

    /// <summary>
    /// Event multicaster for _DLabelSL4Events: the control's ToggleMirrorEdits becomes the wrapper's event.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxLabelSL4EventMulticaster : LABELEDITORLib._DLabelSL4Events
    {
        private AxLabelSL4 parent;

        public AxLabelSL4EventMulticaster(AxLabelSL4 parent)
        {
            this.parent = parent;
        }

        public virtual void ToggleMirrorEdits()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnToggleMirrorEdits(parent, e);
        }
    }
}
