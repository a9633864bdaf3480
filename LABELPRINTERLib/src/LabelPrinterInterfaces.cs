namespace LABELPRINTERLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces of the label printer controls: the dispatch interface plus its events.
    /// </summary>
    [Guid("D2A3408F-0E15-409B-8D26-B3D06D64EFF1")]
    [CoClass(typeof(LabelPrinterClass))]
    [ComImport]
    public interface LabelPrinter : _DLabelPrinter, _DLabelPrinterEvents_Event
    {
    }

    [Guid("35C2D966-25D5-4EB3-B6F2-B087D77A67ED")]
    [CoClass(typeof(LabelPrinterFontClass))]
    [ComImport]
    public interface LabelPrinterFont : _DLabelPrinterFont, _DLabelPrinterFontEvents_Event
    {
    }

    /// <summary>
    /// Event interfaces; each event provider wires PrintCancelled to sinks on the control's connection point.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DLabelPrinterEvents), typeof(_DLabelPrinterEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLabelPrinterEvents_Event
    {
        event _DLabelPrinterEvents_PrintCancelledEventHandler PrintCancelled;
    }

    [ComVisible(false)]
    [ComEventInterface(typeof(_DLabelPrinterFontEvents), typeof(_DLabelPrinterFontEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLabelPrinterFontEvents_Event
    {
        event _DLabelPrinterFontEvents_PrintCancelledEventHandler PrintCancelled;
    }

    public partial class LabelPrinterClass
    {
        public virtual extern event _DLabelPrinterEvents_PrintCancelledEventHandler PrintCancelled;
    }

    public partial class LabelPrinterFontClass
    {
        public virtual extern event _DLabelPrinterFontEvents_PrintCancelledEventHandler PrintCancelled;
    }
}
