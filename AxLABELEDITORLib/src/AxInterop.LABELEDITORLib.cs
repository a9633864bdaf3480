/*
 * Wraps an ActiveX label-editing control so managed code can call it through ordinary virtual
 * methods and receive its events. Once the host supplies the live control, AttachInterfaces casts
 * it to the _DLabelSP1 interface and stores it in ocx. Every public method first checks that ocx
 * is set, then forwards its arguments and result unchanged. CreateSink connects an event
 * multicaster to the control's _DLabelSP1Events source, and DetachSink disconnects it through the
 * saved cookie.
 */
namespace AxLABELEDITORLib {
    /// <summary>
    /// The GUID in this attribute and the one passed to the base constructor name the same class,
    /// so they must be changed together.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{5fa6c542-2365-41f6-8f11-8f7da01c14ca}")]
    public class AxLabelSP1 : ManagedAxHost {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds; while null, every forwarding method throws
        /// InvalidActiveXStateException instead of calling through.
        /// </summary>
        private LABELEDITORLib._DLabelSP1 ocx;
        /// <summary>
        /// Receives the control's events for this wrapper; it is created in CreateSink with this
        /// instance as its owner.
        /// </summary>
        private AxLabelSP1EventMulticaster eventMulticaster;
        /// <summary>
        /// Records the connection made in CreateSink so DetachSink can undo it; it stays null if
        /// CreateSink failed or never ran.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Passes only the class GUID to the base; no control exists yet, so ocx is null until
        /// AttachInterfaces runs.
        /// </summary>
        public AxLabelSP1() : base("5fa6c542-2365-41f6-8f11-8f7da01c14ca") { }
        /// <summary>
        /// Every method below follows the same pattern: guard on ocx, then one direct call with
        /// nothing cached, converted or validated on the managed side.
        /// </summary>
        public virtual string GetSpine() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSpine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            string value = this.ocx.GetSpine();
            return value;
        }
        /// <summary>
        /// The string goes to the control as given; null or empty input is left for the control to
        /// handle.
        /// </summary>
        public virtual void SetSpine(string lpszSpine) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSpine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetSpine(lpszSpine);
        }
        public virtual string GetConstant1() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetConstant1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            string value = this.ocx.GetConstant1();
            return value;
        }
        public virtual string GetConstant2() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetConstant2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            string value = this.ocx.GetConstant2();
            return value;
        }
        public virtual string GetNumbers1() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNumbers1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            string value = this.ocx.GetNumbers1();
            return value;
        }
        public virtual string GetNumbers2() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNumbers2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            string value = this.ocx.GetNumbers2();
            return value;
        }
        public virtual void SetConstant1(string lpszConstant1) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConstant1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetConstant1(lpszConstant1);
        }
        public virtual void SetConstant2(string lpszConstant2) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConstant2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetConstant2(lpszConstant2);
        }
        public virtual void SetNumbers1(string lpszNumbers1) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetNumbers1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetNumbers1(lpszNumbers1);
        }
        public virtual void SetNumbers2(string lpszNumbers2) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetNumbers2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetNumbers2(lpszNumbers2);
        }
        /// <summary>
        /// Returns the control's raw int rather than a bool, so callers should compare with zero
        /// and not with a particular nonzero value.
        /// </summary>
        public virtual int IsModified() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsModified", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            int value = this.ocx.IsModified();
            return value;
        }
        /// <summary>
        /// The count is a 16-bit short, so callers holding an int must cast and can only pass
        /// values from -32768 to 32767.
        /// </summary>
        public virtual void SetCopies(short shCopies) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCopies", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetCopies(shCopies);
        }
        public virtual short GetCopies() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCopies", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            short value = this.ocx.GetCopies();
            return value;
        }
        /// <summary>
        /// Name and size are passed together in one call; the size is also a short.
        /// </summary>
        public virtual void SetCtlFont(string lpszFontName, short shFontSize) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCtlFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetCtlFont(lpszFontName, shFontSize);
        }
        /// <summary>
        /// Takes no arguments; whatever layout it applies is worked out inside the control.
        /// </summary>
        public virtual void ResizeEditCtl() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResizeEditCtl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.ResizeEditCtl();
        }
        /// <summary>
        /// Tracks a separate flag from IsModified; each has its own setter, SetEditedFlag and
        /// SetModifiedFlag, taking an int.
        /// </summary>
        public virtual int IsEdited() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsEdited", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            int value = this.ocx.IsEdited();
            return value;
        }
        public virtual void SetEditedFlag(int bEditedFlag) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetEditedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetEditedFlag(bEditedFlag);
        }
        public virtual void SetModifiedFlag(int bModifiedFlag) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetModifiedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetModifiedFlag(bModifiedFlag);
        }
        /// <summary>
        /// These four edit commands forward to the control unchanged; callers can query
        /// GetUndoStatus, GetPasteStatus and IsTextSelected first if needed.
        /// </summary>
        public virtual void OnCopy() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnCopy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.OnCopy();
        }
        public virtual void OnCut() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnCut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.OnCut();
        }
        public virtual void OnPaste() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnPaste", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.OnPaste();
        }
        public virtual void OnUndo() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnUndo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.OnUndo();
        }
        public virtual int IsTextSelected() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsTextSelected", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            int value = this.ocx.IsTextSelected();
            return value;
        }
        /// <summary>
        /// Like the other int results, the value is returned unchanged and not converted to bool.
        /// </summary>
        public virtual int GetUndoStatus() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUndoStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            int value = this.ocx.GetUndoStatus();
            return value;
        }
        public virtual int GetPasteStatus() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPasteStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            int value = this.ocx.GetPasteStatus();
            return value;
        }
        /// <summary>
        /// The mode is sent as an int flag, matching the other int-typed setters.
        /// </summary>
        public virtual void SetInsertMode(int bInsertMode) {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetInsertMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            this.ocx.SetInsertMode(bInsertMode);
        }
        /// <summary>
        /// A quick int test the caller can use before deciding to save or print.
        /// </summary>
        public virtual int IsLabelEmpty() {
            if (this.ocx == null) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsLabelEmpty", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            int value = this.ocx.IsLabelEmpty();
            return value;
        }
        /// <summary>
        /// Depends on ocx already being set by AttachInterfaces; if ocx is null or the connection
        /// throws, the exception is swallowed, cookie stays null and no events arrive.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxLabelSP1EventMulticaster(this);
                // Advises the control with the multicaster for the _DLabelSP1Events interface, and
                // the returned cookie is the only handle for undoing it later.
                this.cookie = new ConnectionPointCookie((System.Object)this.ocx, (System.Object)this.eventMulticaster, typeof(LABELEDITORLib._DLabelSP1Events));
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// Any exception is swallowed, including the NullReferenceException raised when CreateSink
        /// never set cookie, so teardown continues either way.
        /// </summary>
        protected override void DetachSink() {
            try { this.cookie.Disconnect(); }
            catch (System.Exception) { }
        }
        /// <summary>
        /// A failed cast or missing control is swallowed here, leaving ocx null; the failure then
        /// shows up later as InvalidActiveXStateException from the first method called.
        /// </summary>
        protected override void AttachInterfaces() {
            try { this.ocx = (LABELEDITORLib._DLabelSP1)this.GetOcx(); }
            catch (System.Exception) { }
        }
    }
}
