namespace AxLABELEDITORLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using static System.Windows.Forms.AxHost;


    /// <summary>
    /// .NET client for the LABELEDITOR ActiveX control
    /// </summary>
    [ClsidAttribute("{9c3cc270-afd7-4af8-a434-7d3502ca9a0a}")]
    [DefaultEvent("ToggleMirrorEdits")]
    [DesignTimeVisible(true)]
    public class AxLabelSL6 : ManagedAxHost
    {
        /// <summary>
        /// Stays null until AxHost calls AttachInterfaces after the ActiveX instance exists. It
        /// also stays null if that cast fails. Every public method tests it first, so calls made
        /// before the control is created throw InvalidActiveXStateException rather than a
        /// NullReferenceException.
        /// </summary>
        private LABELEDITORLib._DLabelSL6 ocx = null;
        /// <summary>
        /// Holds the sink object that was handed to the connection point, so it stays referenced
        /// for as long as this control does.
        /// </summary>
        private AxLabelSL6EventMulticaster eventMulticaster = null;
        /// <summary>
        /// Stays null when CreateSink fails, and in that case ToggleMirrorEdits is never raised.
        /// </summary>
        private ConnectionPointCookie cookie = null;

        /// <summary>
        /// Invoked when the user requests that a label be mirrored for printing on the reverse side of a moving web
        /// </summary>
        public event EventHandler ToggleMirrorEdits;

        /// <summary>
        /// Constructor
        /// </summary>
        public AxLabelSL6()
            : base("9c3cc270-afd7-4af8-a434-7d3502ca9a0a")
        {
            // The CLSID passed to the base constructor is what AxHost uses to create the control,
            // so it must stay identical to the ClsidAttribute on the class.
            return;
        }

        /// <summary>
        /// Returns the label's spine text
        /// </summary>
        /// <returns>The spine text</returns>
        public virtual string GetSpine()
        {
            // This guard appears in every wrapper method. It means none of them can be used until
            // the control's handle has been created and the ActiveX instance attached, for example
            // from the designer-generated InitializeComponent or later.
            if (this.ocx == null)
            {
                // The first argument is the method name AxHost puts in the exception message, so
                // keep it in step with the method if the method is renamed.
                throw new AxHost.InvalidActiveXStateException("GetSpine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The string comes back from the control as it is, with no null or empty substitution,
            // so callers may see null.
            string _lpszSpine = this.ocx.GetSpine();
            return _lpszSpine;
        }

        /// <summary>
        /// Sets the label's spine (binder title)
        /// </summary>
        /// <param name="lpszSpine">The text to be set as the label's spine</param>
        public virtual void SetSpine(string lpszSpine)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSpine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The text is passed through unchecked, and a null argument is forwarded to the
            // control as it is.
            this.ocx.SetSpine(lpszSpine);
        }

        /// <summary>
        /// Returns the label's constant text 1
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetConstant1()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetConstant1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No trimming or null check is done here, so the result is whatever the control
            // returns.
            string _lpszConstant1 = this.ocx.GetConstant1();
            return _lpszConstant1;
        }

        /// <summary>
        /// Returns the label's constant text 2
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetConstant2()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetConstant2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _lpszConstant2 = this.ocx.GetConstant2();
            return _lpszConstant2;
        }

        /// <summary>
        /// Returns the label's number text 1
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetNumbers1()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetNumbers1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returned as text, not parsed, so any formatting of the numbers is left to the
            // control.
            string _lpszNumbers1 = this.ocx.GetNumbers1();
            return _lpszNumbers1;
        }

        /// <summary>
        /// Returns the label's number text 2
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetNumbers2()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetNumbers2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _lpszNumbers2 = this.ocx.GetNumbers2();
            return _lpszNumbers2;
        }

        /// <summary>
        /// Sets the label's constant string 1
        /// </summary>
        /// <param name="lpszConstant1">String to be set</param>
        public virtual void SetConstant1(string lpszConstant1)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetConstant1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Constant text is only forwarded here. Whether it later counts as an edit depends on
            // the control's own modified and edited flags.
            this.ocx.SetConstant1(lpszConstant1);
        }

        /// <summary>
        /// Sets the label's constant string 2
        /// </summary>
        /// <param name="lpszConstant2">String to be set</param>
        public virtual void SetConstant2(string lpszConstant2)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetConstant2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetConstant2(lpszConstant2);
        }

        /// <summary>
        /// Sets the label's set of numbers 1
        /// </summary>
        /// <param name="lpszNumbers1">String to be set</param>
        public virtual void SetNumbers1(string lpszNumbers1)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetNumbers1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The numbers are passed as a string, so no numeric range applies at this layer.
            this.ocx.SetNumbers1(lpszNumbers1);
        }

        /// <summary>
        /// Sets the label's set of numbers 2
        /// </summary>
        /// <param name="lpszNumbers2">String to be set</param>
        public virtual void SetNumbers2(string lpszNumbers2)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetNumbers2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNumbers2(lpszNumbers2);
        }

        /// <summary>
        /// Returns true if the user has altered any aspect of the label
        /// </summary>
        /// <returns>Nonzero if the label has been modified (i.e. the user has edited it)</returns>
        public virtual int IsModified()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsModified", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is a COM-style BOOL, so test it against zero rather than comparing it to 1.
            int _pVal = this.ocx.IsModified();
            return _pVal;
        }

        /// <summary>
        ///  Allows you to set the 'mirrored' value in the label so that it is not in the default state of false.
        /// </summary>
        /// <param name="bMirroredFlag">Non-zero to mirror the label</param>
        public virtual void SetMirroredFlag(int bMirroredFlag)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetMirroredFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any non-zero value turns mirroring on and 0 turns it off. The wrapper does not raise
            // ToggleMirrorEdits, because that event only comes from the control.
            this.ocx.SetMirroredFlag(bMirroredFlag);
        }

        /// <summary>
        /// Returns true if the user has requested that the label be mirrored for printing on the reverse side of a moving web
        /// </summary>
        /// <returns>Non-zero if the label has been mirrored</returns>
        public virtual int IsMirrored()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsMirrored", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Non-zero means mirrored. Callers reading this after a ToggleMirrorEdits event get
            // the state the control reports at that moment.
            int _pVal = this.ocx.IsMirrored();
            return _pVal;
        }

        /// <summary>
        /// Sets the number of copies of the printed labels 
        /// </summary>
        /// <param name="shCopies">Number of copies</param>
        public virtual void SetCopies(short shCopies)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCopies", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The value is a 16-bit short, so it ranges from -32768 to 32767. No lower bound or
            // zero check is made before forwarding it.
            this.ocx.SetCopies(shCopies);
        }

        /// <summary>
        /// Returns the number of copies of the label to be printed
        /// </summary>
        /// <returns>Number of copies</returns>
        public virtual short GetCopies()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCopies", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returned as a short with the same 16-bit range as SetCopies accepts.
            short _pVal = this.ocx.GetCopies();
            return _pVal;
        }

        /// <summary>
        /// Sets the label's text control font and font size, will set both of the text controls to the same font and font size
        /// </summary>
        /// <param name="lpszFontName">Name of the font</param>
        /// <param name="shFontSize">Number of points</param>
        public virtual void SetCtlFont(string lpszFontName, short shFontSize)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCtlFont", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The size is a short in points, for example 12 for 12-point text. The name and size
            // are forwarded without validation.
            this.ocx.SetCtlFont(lpszFontName, shFontSize);
        }

        /// <summary>
        /// Re-calculate spine size
        /// </summary>
        public virtual void ResizeEditCtl()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ResizeEditCtl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwarded with no arguments, so the control recalculates from its own current text
            // and font. Call it after changing the spine text or font if the layout must follow.
            this.ocx.ResizeEditCtl();
        }

        /// <summary>
        /// Returns non-zero if the label has been edited by the user
        /// </summary>
        /// <returns>Non-zero for edited</returns>
        public virtual int IsEdited()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsEdited", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Non-zero means edited. This flag is separate from IsModified, so the two can differ.
            int _pVal = this.ocx.IsEdited();
            return _pVal;
        }

        /// <summary>
        /// Sets a flag that causes the global m_bEdited flag to remain as set
        /// </summary>
        /// <param name="bEditedFlag">Non-zero to cause this</param>
        public virtual void SetEditedFlag(int bEditedFlag)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetEditedFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any non-zero value counts as set, and 0 clears it.
            this.ocx.SetEditedFlag(bEditedFlag);
        }

        /// <summary>
        /// Sets the label's modified flag, which is set whenever the label is edited
        /// </summary>
        /// <param name="bModifiedFlag">Non-zero value to set the flag</param>
        public virtual void SetModifiedFlag(int bModifiedFlag)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetModifiedFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Passing 0 lets a caller mark the label unmodified, for example after saving. Any
            // non-zero value marks it modified.
            this.ocx.SetModifiedFlag(bModifiedFlag);
        }

        /// <summary>
        /// Performs a copy operation
        /// </summary>
        public virtual void OnCopy()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnCopy", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Copy, cut, paste and undo all act on whichever text control of the label the ActiveX
            // control considers current.
            this.ocx.OnCopy();
        }

        /// <summary>
        /// Performs a cut operation
        /// </summary>
        public virtual void OnCut()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnCut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnCut();
        }

        /// <summary>
        /// Performs a paste operation
        /// </summary>
        public virtual void OnPaste()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnPaste", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Check GetPasteStatus first if the command should only be offered when pasting is
            // possible.
            this.ocx.OnPaste();
        }

        /// <summary>
        /// Performs an undo operation
        /// </summary>
        public virtual void OnUndo()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnUndo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Check GetUndoStatus for what this will do: 0 means there is nothing to undo.
            this.ocx.OnUndo();
        }

        /// <summary>
        /// Gets the undo status
        /// </summary>
        /// <returns>0=none, 1=Undo, 2=ReUndo</returns>
        public virtual int GetUndoStatus()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetUndoStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Values other than 0, 1 and 2 are passed through unchanged, so switch statements
            // should have a default.
            int _pVal = this.ocx.GetUndoStatus();
            return _pVal;
        }

        /// <summary>
        /// Gets the paste status
        /// </summary>
        /// <returns>0 for not available, 1 for available</returns>
        public virtual int GetPasteStatus()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPasteStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _pVal = this.ocx.GetPasteStatus();
            // Returned as an int flag rather than a bool.
            return _pVal;
        }

        /// <summary>
        /// Returns whether or not text is selected
        /// </summary>
        /// <returns>true if text is selected, false if not</returns>
        public virtual int IsTextSelected()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsTextSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _pVal = this.ocx.IsTextSelected();
            // Non-zero means a selection exists, which is the usual condition for enabling copy
            // and cut.
            return _pVal;
        }

        /// <summary>
        /// Returns the label's pocket 1 author string
        /// </summary>
        /// <returns>The author string, NULL if no author string</returns>
        public virtual string GetPocket1Author()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket1Author", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A null result means there is no author string, so test for null before using string
            // members.
            string retVal = this.ocx.GetPocket1Author();
            return retVal;
        }

        /// <summary>
        /// Returns the label's pocket 1 title string
        /// </summary>
        /// <returns>The title string, NULL if no title string</returns>
        public virtual string GetPocket1Title()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket1Title", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.GetPocket1Title();
            return retVal;
        }

        /// <summary>
        /// Gets Pocket 2's author string
        /// </summary>
        /// <returns>String value</returns>
        public virtual string GetPocket2Author()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket2Author", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.GetPocket2Author();
            return retVal;
        }

        /// <summary>
        /// Gets Pocket 2's call number string
        /// </summary>
        /// <returns>The string</returns>
        public virtual string GetPocket2CallNumber()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket2CallNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Pocket 2 has author, title and call-number getters and setters in this class,
            // matching pocket 1.
            string retVal = this.ocx.GetPocket2CallNumber();
            return retVal;
        }

        /// <summary>
        /// Gets Pocket 2's title string
        /// </summary>
        /// <returns>The string</returns>
        public virtual string GetPocket2Title()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket2Title", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.GetPocket2Title();
            return retVal;
        }

        /// <summary>
        /// Sets the Pocket 1's author string
        /// </summary>
        /// <param name="lpszPocket1Author">String to be set</param>
        public virtual void SetPocket1Author(string lpszPocket1Author)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket1Author", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The pocket setters forward their text without checks, and a null argument reaches
            // the control unchanged.
            this.ocx.SetPocket1Author(lpszPocket1Author);
        }

        /// <summary>
        /// Sets the Pocket 1's call number string
        /// </summary>
        /// <param name="lpszPocket1CallNumber">String to be set</param>
        public virtual void SetPocket1CallNumber(string lpszPocket1CallNumber)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket1CallNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1CallNumber(lpszPocket1CallNumber);
        }

        /// <summary>
        /// Sets the Pocket 1's title string
        /// </summary>
        /// <param name="lpszPocket1Title">String to be set</param>
        public virtual void SetPocket1Title(string lpszPocket1Title)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket1Title", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1Title(lpszPocket1Title);
        }

        /// <summary>
        /// Sets Pocket 2's author string
        /// </summary>
        /// <param name="lpszPocket2Author">String to be set</param>
        public virtual void SetPocket2Author(string lpszPocket2Author)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket2Author", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket2Author(lpszPocket2Author);
        }

        /// <summary>
        /// Sets Pocket 2's call number string
        /// </summary>
        /// <param name="lpszPocket2CallNumber">String to be set</param>
        public virtual void SetPocket2CallNumber(string lpszPocket2CallNumber)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket2CallNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket2CallNumber(lpszPocket2CallNumber);
        }

        /// <summary>
        /// Sets Pocket 2's title string
        /// </summary>
        /// <param name="lpszPocket2Title">String to be set</param>
        public virtual void SetPocket2Title(string lpszPocket2Title)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket2Title", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket2Title(lpszPocket2Title);
        }

        /// <summary>
        /// Get call number pocket 1
        /// </summary>
        /// <returns>Call number</returns>
        public virtual string GetPocket1CallNumber()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket1CallNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This getter is declared after the setters but behaves like the other pocket getters,
            // and may also yield null.
            string retVal = this.ocx.GetPocket1CallNumber();
            return retVal;
        }

        /// <summary>
        /// Sets the label's insert mode to set or reset the typing point accuracy
        /// </summary>
        /// <param name="bInsertMode">Non-zero value to set the flag</param>
        public virtual void SetInsertMode(int bInsertMode)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetInsertMode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any non-zero value sets insert mode and 0 resets it.
            this.ocx.SetInsertMode(bInsertMode);
        }

        /// <summary>
        /// Returns non-zero if label has all empty data strings
        /// </summary>
        /// <returns>Nonzero if label is empty</returns>
        public virtual int IsLabelEmpty()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsLabelEmpty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Non-zero only when every data string of the label is empty.
            int _nEmpty = this.ocx.IsLabelEmpty();
            return _nEmpty;
        }

        /// <summary>
        /// Allocates an instance of the internal helper class of the event handlers from the COM control
        /// </summary>
        protected override void CreateSink()
        {
            // Any failure while connecting is swallowed, so the control still works for method
            // calls but raises no events.
            try
            {
                // A new sink is created each time AxHost calls CreateSink, and it replaces any
                // earlier one held in the field.
                this.eventMulticaster = new AxLabelSL6EventMulticaster(this);
                // This relies on ocx already having been set by AttachInterfaces. If ocx is null
                // or lacks the _DLabelSL6Events connection point, the constructor throws, the
                // catch leaves cookie null, and ToggleMirrorEdits never fires.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(LABELEDITORLib._DLabelSL6Events));
            }
            catch
            { }
        }

        /// <summary>
        /// Disconnects the helper class of the events as the COM is being destroyed
        /// </summary>
        protected override void DetachSink()
        {
            // If CreateSink failed, cookie is null and Disconnect throws. The catch absorbs that,
            // so teardown of the control carries on.
            try
            {
                // After this the control no longer calls into the sink. The cookie field still
                // holds the disconnected object.
                this.cookie.Disconnect();
            }
            catch
            { }
        }

        /// <summary>
        /// Attaches the various communication interfaces if available to this instance of the control
        /// </summary>
        protected override void AttachInterfaces()
        {
            // A failed cast is swallowed here. The visible symptom is then
            // InvalidActiveXStateException on the first wrapper call, not the cast error itself.
            try
            {
                // GetOcx returns the underlying COM object, and the cast selects the _DLabelSL6
                // dispatch interface used by every wrapper method.
                this.ocx = (LABELEDITORLib._DLabelSL6)this.GetOcx();
            }
            catch
            { }
        }

        /// <summary>
        /// This method is internal so the event sink in this assembly can raise the public event.
        /// It does nothing when no handler is attached.
        /// </summary>
        internal void RaiseOnToggleMirrorEdits(object sender, EventArgs e)
        {
            if (ToggleMirrorEdits != null)
            {
                // The event is raised with the sender and arguments given by the caller, which may
                // differ from this control instance.
                ToggleMirrorEdits(sender, e);
            }
        }
    }

    /// <summary>
    /// .NET client for the LABELEDITOR ActiveX control - this version supports data typing for simplex/duplex labels
    /// </summary>
    [ClsidAttribute("{f81a9ca2-9be4-4726-b13b-234afa7903df}")]
    [DesignTimeVisible(true)]
    public class AxLabelSLB : ManagedAxHost
    {
        /// <summary>
        /// This follows the same rule as in AxLabelSL6: it is null until AttachInterfaces succeeds,
        /// and every method below throws InvalidActiveXStateException while it is null.
        /// </summary>
        private LABELEDITORLib._DLabelSLB ocx = null;
        /// <summary>
        /// This class declares no public events. The sink is still created and connected, so it
        /// must stay compatible with _DLabelSLBEvents.
        /// </summary>
        private AxLabelSLBEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Stays null if connecting fails in CreateSink.
        /// </summary>
        private ConnectionPointCookie cookie = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public AxLabelSLB()
            : base("f81a9ca2-9be4-4726-b13b-234afa7903df")
        {
            // The CLSID here must match this class's ClsidAttribute, which differs from
            // AxLabelSL6.
            return;
        }

        /// <summary>
        /// Returns the label's spine text
        /// </summary>
        /// <returns>The spine text</returns>
        public virtual string GetSpine()
        {
            // Same guard as in AxLabelSL6: calls before the ActiveX instance is attached throw.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetSpine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // May be null, because the text is returned from the control unchanged.
            string _lpszSpine = this.ocx.GetSpine();
            return _lpszSpine;
        }

        /// <summary>
        /// Sets the label's spine (binder title)
        /// </summary>
        /// <param name="lpszSpine">The text to be set as the label's spine</param>
        public virtual void SetSpine(string lpszSpine)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSpine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSpine(lpszSpine);
        }

        /// <summary>
        /// Returns the label's constant text 1
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetConstant1()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetConstant1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _lpszConstant1 = this.ocx.GetConstant1();
            return _lpszConstant1;
        }

        /// <summary>
        /// Returns the label's constant text 2
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetConstant2()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetConstant2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _lpszConstant2 = this.ocx.GetConstant2();
            return _lpszConstant2;
        }

        /// <summary>
        /// Returns the label's number text 1
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetNumbers1()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetNumbers1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _lpszNumbers1 = this.ocx.GetNumbers1();
            return _lpszNumbers1;
        }

        /// <summary>
        /// Returns the label's number text 2
        /// </summary>
        /// <returns>The text</returns>
        public virtual string GetNumbers2()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetNumbers2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string _lpszNumbers2 = this.ocx.GetNumbers2();
            return _lpszNumbers2;
        }

        /// <summary>
        /// Sets the label's constant string 1
        /// </summary>
        /// <param name="lpszConstant1">String to be set</param>
        public virtual void SetConstant1(string lpszConstant1)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetConstant1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetConstant1(lpszConstant1);
        }

        /// <summary>
        /// Sets the label's constant string 2
        /// </summary>
        /// <param name="lpszConstant2">String to be set</param>
        public virtual void SetConstant2(string lpszConstant2)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetConstant2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetConstant2(lpszConstant2);
        }

        /// <summary>
        /// Sets the label's set of numbers 1
        /// </summary>
        /// <param name="lpszNumbers1">String to be set</param>
        public virtual void SetNumbers1(string lpszNumbers1)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetNumbers1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNumbers1(lpszNumbers1);
        }

        /// <summary>
        /// Sets the label's set of numbers 2
        /// </summary>
        /// <param name="lpszNumbers2">String to be set</param>
        public virtual void SetNumbers2(string lpszNumbers2)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetNumbers2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNumbers2(lpszNumbers2);
        }

        /// <summary>
        /// Returns true if the user has altered any aspect of the label
        /// </summary>
        /// <returns>Nonzero if the label has been modified (i.e. the user has edited it)</returns>
        public virtual int IsModified()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsModified", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A COM-style BOOL, so treat any non-zero value as modified.
            int _pVal = this.ocx.IsModified();
            return _pVal;
        }

        /// <summary>
        /// Sets the number of copies to be printed
        /// </summary>
        /// <param name="shCopies">Number of copies</param>
        public virtual void SetCopies(short shCopies)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCopies", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This class has no mirroring methods. Copies are forwarded as a 16-bit short without
            // range checks.
            this.ocx.SetCopies(shCopies);
        }

        /// <summary>
        /// Returns the number of copies of the label to be printed
        /// </summary>
        /// <returns>Number of copies</returns>
        public virtual short GetCopies()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCopies", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short _pVal = this.ocx.GetCopies();
            return _pVal;
        }

        /// <summary>
        /// Sets the label's text control font and font size, will set both of the text controls to the same font and font size
        /// </summary>
        /// <param name="lpszFontName">Name of the font</param>
        /// <param name="shFontSize">Number of points</param>
        public virtual void SetCtlFont(string lpszFontName, short shFontSize)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCtlFont", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The name and point size are forwarded unchecked, and the comment above says both
            // text controls get the same font.
            this.ocx.SetCtlFont(lpszFontName, shFontSize);
        }

        /// <summary>
        /// Re-calculate spine size
        /// </summary>
        public virtual void ResizeEditCtl()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ResizeEditCtl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResizeEditCtl();
        }

        /// <summary>
        /// Returns non-zero if the label has been edited by the user
        /// </summary>
        /// <returns>Non-zero for edited</returns>
        public virtual int IsEdited()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsEdited", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reported separately from IsModified, so the two flags can differ.
            int _pVal = this.ocx.IsEdited();
            return _pVal;
        }

        /// <summary>
        /// Sets a flag that causes the global m_bEdited flag to remain as set
        /// </summary>
        /// <param name="bEditedFlag">Non-zero to cause this</param>
        public virtual void SetEditedFlag(int bEditedFlag)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetEditedFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetEditedFlag(bEditedFlag);
        }

        /// <summary>
        /// Sets the label's modified flag, which is set whenever the label is edited
        /// </summary>
        /// <param name="bModifiedFlag">Non-zero value to set the flag</param>
        public virtual void SetModifiedFlag(int bModifiedFlag)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetModifiedFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetModifiedFlag(bModifiedFlag);
        }

        /// <summary>
        /// Performs a copy operation
        /// </summary>
        public virtual void OnCopy()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnCopy", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnCopy();
        }

        /// <summary>
        /// Performs a cut operation
        /// </summary>
        public virtual void OnCut()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnCut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnCut();
        }

        /// <summary>
        /// Performs a paste operation
        /// </summary>
        public virtual void OnPaste()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnPaste", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnPaste();
        }

        /// <summary>
        /// Performs an undo operation
        /// </summary>
        public virtual void OnUndo()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OnUndo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnUndo();
        }

        /// <summary>
        /// Gets the undo status
        /// </summary>
        /// <returns>0=none, 1=Undo, 2=ReUndo</returns>
        public virtual int GetUndoStatus()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetUndoStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Treat 0 as nothing to undo. Other codes are returned as they are.
            int _pVal = this.ocx.GetUndoStatus();
            return _pVal;
        }

        /// <summary>
        /// Returns whether or not something may be pasted on the current text control
        /// </summary>
        public virtual int GetPasteStatus()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPasteStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returned as an int flag. Non-zero indicates pasting is possible on the current text
            // control.
            int _pVal = this.ocx.GetPasteStatus();
            return _pVal;
        }

        /// <summary>
        /// Returns whether or not text is selected
        /// </summary>
        /// <returns>true if text is selected, false if not</returns>
        public virtual int IsTextSelected()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsTextSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int _pVal = this.ocx.IsTextSelected();
            return _pVal;
        }

        /// <summary>
        /// Returns the label's pocket 1 author string
        /// </summary>
        /// <returns>The string</returns>
        public virtual string GetPocket1Author()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket1Author", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Test for null before use, because the control's result is returned unchanged.
            string retVal = this.ocx.GetPocket1Author();
            return retVal;
        }

        /// <summary>
        /// Returns the label's pocket 1 call number string
        /// </summary>
        /// <returns>The string</returns>
        public virtual string GetPocket1CallNumber()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket1CallNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Unlike AxLabelSL6, this class exposes only pocket 1 fields, with no pocket 2
            // members.
            string retVal = this.ocx.GetPocket1CallNumber();
            return retVal;
        }

        /// <summary>
        /// Returns the label's pocket 1 title string
        /// </summary>
        /// <returns>The title string, NULL if no title string</returns>
        public virtual string GetPocket1Title()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPocket1Title", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.GetPocket1Title();
            return retVal;
        }

        /// <summary>
        /// Sets the Pocket 1's author string
        /// </summary>
        /// <param name="lpszPocket1Author">String to be set</param>
        public virtual void SetPocket1Author(string lpszPocket1Author)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket1Author", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The pocket setters forward text as it is, including null.
            this.ocx.SetPocket1Author(lpszPocket1Author);
        }

        /// <summary>
        /// Sets the Pocket 1's call number string
        /// </summary>
        /// <param name="lpszPocket1CallNumber">String to be set</param>
        public virtual void SetPocket1CallNumber(string lpszPocket1CallNumber)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket1CallNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1CallNumber(lpszPocket1CallNumber);
        }

        /// <summary>
        /// Sets the Pocket 1's title string
        /// </summary>
        /// <param name="lpszPocket1Title">String to be set</param>
        public virtual void SetPocket1Title(string lpszPocket1Title)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetPocket1Title", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPocket1Title(lpszPocket1Title);
        }

        /// <summary>
        /// Sets the label's insert mode to set or reset the typing point accuracy
        /// </summary>
        /// <param name="bInsertMode">Non-zero value to set the flag</param>
        public virtual void SetInsertMode(int bInsertMode)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetInsertMode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetInsertMode(bInsertMode);
        }

        /// <summary>
        /// Returns non-zero if label has all empty data strings
        /// </summary>
        /// <returns>Nonzero if label is empty</returns>
        public virtual int IsLabelEmpty()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsLabelEmpty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Non-zero only when all data strings of the label are empty.
            int _nEmpty = this.ocx.IsLabelEmpty();
            return _nEmpty;
        }

        /// <summary>
        /// Allocates an instance of the internal helper class of the event handlers from the COM control
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The sink is created even though this class raises no event of its own.
                this.eventMulticaster = new AxLabelSLBEventMulticaster(this);
                // This fails if ocx is still null or lacks the _DLabelSLBEvents connection point.
                // The catch then leaves cookie null.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(LABELEDITORLib._DLabelSLBEvents));
            }
            catch
            { }
        }

        /// <summary>
        /// Disconnects the helper class of the events as the COM is being destroyed
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // A null cookie makes this throw, and the catch absorbs it so teardown continues.
                this.cookie.Disconnect();
            }
            catch
            { }
        }

        /// <summary>
        /// Attaches the various communication interfaces if available to this instance of the control
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast to _DLabelSLB is swallowed, leaving ocx null, so each later
                // wrapper call throws InvalidActiveXStateException.
                this.ocx = (LABELEDITORLib._DLabelSLB)this.GetOcx();
            }
            catch
            { }
        }
    }
}
