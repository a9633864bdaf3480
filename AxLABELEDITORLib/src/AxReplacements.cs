/*
 * Two COM event sinks receive callbacks from the label editor controls' event interfaces and relay
 * them to the wrapper control given to their constructors. On a ToggleMirrorEdits callback, the
 * SL6 sink calls its parent with empty EventArgs.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AxLABELEDITORLib {
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM sees only the implemented event
    /// interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxLabelSL6EventMulticaster : LABELEDITORLib._DLabelSL6Events
    {

        private AxLabelSL6 parent;

        public AxLabelSL6EventMulticaster(AxLabelSL6 parent)
        {
            this.parent = parent;
        }


        public virtual void ToggleMirrorEdits()
        {  
            System.EventArgs e = new System.EventArgs();
            // The wrapper is passed as sender, so handlers see the control rather than the sink.
            parent.RaiseOnToggleMirrorEdits(parent, e);
        }
    }

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxLabelSLBEventMulticaster : LABELEDITORLib._DLabelSLBEvents
    {

        private AxLabelSLB parent;

        public AxLabelSLBEventMulticaster(AxLabelSLB parent)
        {
            this.parent = parent;
        }


    }
}
