/*
 * Hosts a COM label-editing control in a Windows Forms host, so managed code can call the control
 * and receive its ToggleMirrorEdits event. AttachInterfaces casts the object returned by GetOcx
 * into the ocx field. After that, every public method checks the field and forwards its arguments
 * and result unchanged to the same-named call on the control. CreateSink builds an event
 * multicaster around this host and connects it to the control's event interface through a
 * connection-point cookie, which DetachSink later disconnects. Handlers added to ToggleMirrorEdits
 * are kept in one delegate field, which RaiseOnToggleMirrorEdits invokes.
 */
namespace AxLABELEDITORLib {

    /// <summary>
    /// The class id in this attribute and the string passed to the base constructor are the same
    /// value, so a change to one needs the same change to the other. DefaultEvent names the event a
    /// Windows Forms designer wires up when the control is double-clicked.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{60b20f83-990a-4ff7-b5a2-cb975ccccedd}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("ToggleMirrorEdits")]
    public class AxLabelSL4 : ManagedAxHost {

        /// <summary>
        /// Typed reference to the hosted control. It is null until AttachInterfaces succeeds, and
        /// every wrapper method below throws InvalidActiveXStateException while it is null.
        /// </summary>
        private LABELEDITORLib._DLabelSL4 ocx;

        /// <summary>
        /// Sink built in CreateSink with a reference back to this host; the field keeps the host
        /// holding it after CreateSink returns.
        /// </summary>
        private AxLabelSL4EventMulticaster eventMulticaster;

        /// <summary>
        /// Handle to the event connection made in CreateSink, used by DetachSink to disconnect. It
        /// stays null if CreateSink fails before assigning it.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Backing delegate for ToggleMirrorEdits. It is null with no subscribers, otherwise a
        /// multicast delegate of all of them. Only the add and remove accessors write it, both by
        /// compare-and-swap.
        /// </summary>
        private System.EventHandler onToggleMirrorEdits;

        /// <summary>
        /// Passes the class id to the base host and sets nothing else, so ocx, eventMulticaster and
        /// cookie are still null here.
        /// </summary>
        public AxLabelSL4() : 
                base("60b20f83-990a-4ff7-b5a2-cb975ccccedd") {
        }

        public event System.EventHandler ToggleMirrorEdits {
            // Lock-free add: snapshot the field, combine the new handler into a new delegate, and
            // store it only if the field still holds the snapshot. CompareExchange returns what
            // the field held. If another thread stored a different delegate meanwhile, the loop
            // retries from that value. Example: threads A and B both read null, and A stores its
            // handler first. B's exchange then returns A's delegate rather than null, so B loops
            // and combines onto it.
            add {
                System.EventHandler eventHandler;
                System.EventHandler eventHandler2 = this.onToggleMirrorEdits;
                do {
                    eventHandler = eventHandler2;
                    // Combining onto a null snapshot yields just value. Adding the same handler
                    // twice keeps both copies, so it runs twice per raise.
                    System.EventHandler eventHandler3 = ((System.EventHandler)(System.Delegate.Combine(eventHandler, value)));
                    eventHandler2 = System.Threading.Interlocked.CompareExchange(ref this.onToggleMirrorEdits, eventHandler3, eventHandler);
                }
                while ((eventHandler2 != eventHandler));
            }
            // Mirrors add, using Delegate.Remove instead of Combine. Removing a handler that was
            // never added leaves the delegate as it was, and removing the last one leaves the
            // field null.
            remove {
                System.EventHandler eventHandler;
                System.EventHandler eventHandler2 = this.onToggleMirrorEdits;
                do {
                    eventHandler = eventHandler2;
                    // If the handler was added more than once, Remove takes out only its last
                    // occurrence, so one copy stays subscribed.
                    System.EventHandler eventHandler3 = ((System.EventHandler)(System.Delegate.Remove(eventHandler, value)));
                    eventHandler2 = System.Threading.Interlocked.CompareExchange(ref this.onToggleMirrorEdits, eventHandler3, eventHandler);
                }
                while ((eventHandler2 != eventHandler));
            }
        }

        /// <summary>
        /// Each wrapper below has this shape: refuse to run while no control is attached, then call
        /// through. The exception carries the method name and marks the failed call as a method
        /// invocation rather than a property get or set.
        /// </summary>
        public virtual string GetSpine() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSpine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No check or conversion is applied to the returned string; the caller gets exactly
            // what the control produced.
            string ret = this.ocx.GetSpine();
            return ret;
        }

        /// <summary>
        /// The argument reaches the control without validation here, so null or empty strings are
        /// passed on as given.
        /// </summary>
        public virtual void SetSpine(string lpszSpine) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSpine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSpine(lpszSpine);
        }

        /// <summary>
        /// The Constant and Numbers values come in getter and setter pairs numbered 1 and 2. Each
        /// call forwards straight to the control, and nothing in this class links one pair's values
        /// to the other's.
        /// </summary>
        public virtual string GetConstant1() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetConstant1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetConstant1();
            return ret;
        }

        public virtual string GetConstant2() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetConstant2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetConstant2();
            return ret;
        }

        public virtual string GetNumbers1() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNumbers1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetNumbers1();
            return ret;
        }

        public virtual string GetNumbers2() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNumbers2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetNumbers2();
            return ret;
        }

        public virtual void SetConstant1(string lpszConstant1) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConstant1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetConstant1(lpszConstant1);
        }

        public virtual void SetConstant2(string lpszConstant2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConstant2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetConstant2(lpszConstant2);
        }

        public virtual void SetNumbers1(string lpszNumbers1) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetNumbers1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNumbers1(lpszNumbers1);
        }

        public virtual void SetNumbers2(string lpszNumbers2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetNumbers2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNumbers2(lpszNumbers2);
        }

        /// <summary>
        /// Flag state travels as an int in both directions. The wrapper does not map it to bool, so
        /// callers work with the raw value the control returns.
        /// </summary>
        public virtual int IsModified() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsModified", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.IsModified();
            return ret;
        }

        /// <summary>
        /// The int is passed unchanged, with no range check here, so this wrapper accepts any value
        /// a caller supplies.
        /// </summary>
        public virtual void SetMirroredFlag(int bMirroredFlag) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMirroredFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMirroredFlag(bMirroredFlag);
        }

        public virtual int IsMirrored() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsMirrored", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.IsMirrored();
            return ret;
        }

        /// <summary>
        /// The copy count is a short. A caller holding an int needs an explicit cast, which can
        /// wrap large values, and negative counts are not filtered here.
        /// </summary>
        public virtual void SetCopies(short shCopies) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCopies", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCopies(shCopies);
        }

        public virtual short GetCopies() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCopies", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short ret = this.ocx.GetCopies();
            return ret;
        }

        /// <summary>
        /// Font name and size go to the control in a single call; the size is a short, as in
        /// SetCopies.
        /// </summary>
        public virtual void SetCtlFont(string lpszFontName, short shFontSize) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCtlFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCtlFont(lpszFontName, shFontSize);
        }

        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect happens inside the control.
        /// </summary>
        public virtual void ResizeEditCtl() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResizeEditCtl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResizeEditCtl();
        }

        /// <summary>
        /// Edited and modified are separate flags, each with its own getter and setter. This class
        /// keeps no copy of either, so every call reads or writes the control's current value.
        /// </summary>
        public virtual int IsEdited() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsEdited", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.IsEdited();
            return ret;
        }

        public virtual void SetEditedFlag(int bEditedFlag) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetEditedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetEditedFlag(bEditedFlag);
        }

        public virtual void SetModifiedFlag(int bModifiedFlag) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetModifiedFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetModifiedFlag(bModifiedFlag);
        }

        /// <summary>
        /// Despite the On prefix, these four are commands the host calls, not event raisers; each
        /// only forwards to the control's same-named method.
        /// </summary>
        public virtual void OnCopy() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnCopy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnCopy();
        }

        public virtual void OnCut() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnCut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnCut();
        }

        public virtual void OnPaste() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnPaste", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnPaste();
        }

        public virtual void OnUndo() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnUndo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnUndo();
        }

        /// <summary>
        /// Both status queries return raw ints from the control, and this class attaches no meaning
        /// to particular values.
        /// </summary>
        public virtual int GetUndoStatus() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUndoStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.GetUndoStatus();
            return ret;
        }

        public virtual int GetPasteStatus() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPasteStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.GetPasteStatus();
            return ret;
        }

        public virtual int IsTextSelected() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsTextSelected", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.IsTextSelected();
            return ret;
        }

        /// <summary>
        /// There are two pockets, each with call number, author and title fields and one getter and
        /// one setter per field. The setters below are listed in a different order from the getters
        /// but match them one to one.
        /// </summary>
        public virtual string GetPocket1CallNumber() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPocket1CallNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetPocket1CallNumber();
            return ret;
        }

        public virtual string GetPocket1Author() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPocket1Author", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetPocket1Author();
            return ret;
        }

        public virtual string GetPocket1Title() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPocket1Title", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetPocket1Title();
            return ret;
        }

        public virtual string GetPocket2CallNumber() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPocket2CallNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetPocket2CallNumber();
            return ret;
        }

        public virtual string GetPocket2Author() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPocket2Author", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetPocket2Author();
            return ret;
        }

        public virtual string GetPocket2Title() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPocket2Title", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = this.ocx.GetPocket2Title();
            return ret;
        }

        public virtual void SetPocket1Author(string lpszPocket1Author) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPocket1Author", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1Author(lpszPocket1Author);
        }

        public virtual void SetPocket1CallNumber(string lpszPocket1CallNumber) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPocket1CallNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1CallNumber(lpszPocket1CallNumber);
        }

        public virtual void SetPocket1Title(string lpszPocket1Title) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPocket1Title", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1Title(lpszPocket1Title);
        }

        public virtual void SetPocket2CallNumber(string lpszPocket2CallNumber) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPocket2CallNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket2CallNumber(lpszPocket2CallNumber);
        }

        public virtual void SetPocket2Title(string lpszPocket2Title) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPocket2Title", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket2Title(lpszPocket2Title);
        }

        public virtual void SetPocket2Author(string lpszPocket2Author) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPocket2Author", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket2Author(lpszPocket2Author);
        }

        /// <summary>
        /// Insert mode has a setter but no getter in this class, so the current mode cannot be read
        /// back through this host.
        /// </summary>
        public virtual void SetInsertMode(int bInsertMode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetInsertMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetInsertMode(bInsertMode);
        }

        /// <summary>
        /// Returns the control's int answer unchanged, like the other Is methods.
        /// </summary>
        public virtual int IsLabelEmpty() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsLabelEmpty", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = this.ocx.IsLabelEmpty();
            return ret;
        }

        /// <summary>
        /// Builds the sink and connects it to the control's event interface. Any exception from
        /// either step is caught and dropped, so no connection is made and nothing reports the
        /// failure to callers.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is created first because the cookie takes it as the sink
                // argument. The cookie also reads this.ocx, so the connection depends on
                // AttachInterfaces having set that field.
                this.eventMulticaster = new AxLABELEDITORLib.AxLabelSL4EventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(LABELEDITORLib._DLabelSL4Events));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Disconnects the connection made in CreateSink. If CreateSink never assigned the cookie,
        /// the call on null throws NullReferenceException, which is caught and discarded along with
        /// any error from Disconnect itself.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Casts the control object to its interface and stores it. If GetOcx or the cast throws,
        /// the exception is dropped and ocx keeps its earlier value. For a fresh host that value is
        /// null, so every wrapper then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((LABELEDITORLib._DLabelSL4)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Internal entry point that fires ToggleMirrorEdits with the given sender and arguments.
        /// With no subscribers the field is null and nothing runs. Otherwise handlers run
        /// synchronously on the calling thread, in the order they were added.
        /// </summary>
        internal void RaiseOnToggleMirrorEdits(object sender, System.EventArgs e) {
            if ((this.onToggleMirrorEdits != null)) {
                this.onToggleMirrorEdits(sender, e);
            }
        }
    }
}
