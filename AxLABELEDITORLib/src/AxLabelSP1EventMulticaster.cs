/*
 * Implements the _DLabelSP1Events interface, holding the AxLabelSP1 passed to its constructor.
 */
namespace AxLABELEDITORLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM clients see only the implemented interfaces, no generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxLabelSP1EventMulticaster : LABELEDITORLib._DLabelSP1Events
    {
        private AxLabelSP1 parent;

        public AxLabelSP1EventMulticaster(AxLabelSP1 parent)
        {
            this.parent = parent;
        }
    }
}
