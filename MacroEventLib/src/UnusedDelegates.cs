/*
 * Declares event-handler delegate types in the sender-plus-arguments pattern. They cover options,
 * context menus, digital content, keys, label settings, links, lists, macros, record types, and
 * window activation and closing.
 */
namespace MacroEventLib
{
    public delegate void ApplyOptionsEventReceiver(object sender, ApplyEventArgs e);
    public delegate void ContextMenuEventReceiver(object sender, ContextMenuArgs e);
    public delegate void DigitalContentEventReceiver(object sender, DigitalContentEventArgs e);
    public delegate void ForwardKeyEvent(object sender, ForwardKeyEventArgs e);
    public delegate void InsertKeyEventReceiver(object sender, InsertKeyEventArgs e);
    public delegate void LabelSaveSettingsEventReceiver(object sender, LabelSettingsEventArgs e);
    public delegate void LinkEventReceiver(object sender, LinkEventArgs e);
    public delegate void ListEventReceiver(object sender, ListEventArgs e);
    public delegate void MacroCalled(object sender, MacroCalledEventArgs e);
    public delegate void MacroEventReceiver(object sender, MacroEventArgs e);
    public delegate void RecordTypeChangeEventReceiver(object sender, RecordTypeChangeEventArgs e);
    public delegate void WindowActivationEventReceiver(object sender, ActivationEventArgs e);
    /// <summary>
    /// Unlike the others, this one passes its arguments by ref, so a handler can replace the
    /// ClosingEventArgs instance that the raiser then reads.
    /// </summary>
    public delegate void WindowClosingEventReceiver(object sender, ref ClosingEventArgs e);
}
