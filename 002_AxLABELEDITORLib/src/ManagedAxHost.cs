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
    /// The wrapper's event sink advises itself here, since COM connection points do not exist.
    /// </summary>
    public class ManagedAxHost : UserControl, ISupportInitialize
    {
        private object ocx;
        private AxHost.State ocxState;
        private ArrayList sinks = new ArrayList();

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
            parent.Advise(this);
        }

        public virtual void ToggleMirrorEdits()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnToggleMirrorEdits(parent, e);
        }
    }
}
