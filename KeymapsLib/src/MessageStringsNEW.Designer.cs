namespace KeymapsLib {
    
    
    /// <summary>
    ///   Message Strings
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MessageStringsNEW {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageStringsNEW() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KeymapsLib.MessageStrings", typeof(MessageStringsNEW).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alt.
        /// </summary>
        internal static string Alt {
            get {
                return ResourceManager.GetString("Alt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description text and **Alt** _key_ are transparently sent to the _remote computer_, and **Alt**+key mapping by the _remote PC_ operating system (OS) is used.
        /// 
        ///&lt;br&gt;&lt;i&gt;Most common hot keys are **ALT+TAB** and **ALT+SHIFT**.&lt;/i&gt;.
        /// </summary>
        internal static string AltDefinition {
            get {
                return ResourceManager.GetString("AltDefinition", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alt+F4.
        /// </summary>
        internal static string AltF4 {
            get {
                return ResourceManager.GetString("AltF4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description text and **Alt**+**F4** _key_ are transparently sent to the _remote computer_, and **Alt**+**F4** mapping by the _remote PC_ operating system (OS) is used.
        /// 
        ///&lt;br&gt;&lt;i&gt;The **Alt**+**F4** defined key code is usually used to close the current application.&lt;/i&gt;
        /// </summary>
        internal static string AltF4Definition {
            get {
                return ResourceManager.GetString("AltF4Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application.
        /// </summary>
        internal static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;  &lt;.
        /// </summary>
        internal static string BrowseLeftArrows {
            get {
                return ResourceManager.GetString("BrowseLeftArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &gt;  &gt;.
        /// </summary>
        internal static string BrowseRightArrows {
            get {
                return ResourceManager.GetString("BrowseRightArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character.
        /// </summary>
        internal static string Character {
            get {
                return ResourceManager.GetString("Character", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command.
        /// </summary>
        internal static string Command {
            get {
                return ResourceManager.GetString("Command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;  &lt;.
        /// </summary>
        internal static string CopyLeftArrows {
            get {
                return ResourceManager.GetString("CopyLeftArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &gt;  &gt;.
        /// </summary>
        internal static string CopyRightArrows {
            get {
                return ResourceManager.GetString("CopyRightArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl+F4.
        /// </summary>
        internal static string CtrlF4 {
            get {
                return ResourceManager.GetString("CtrlF4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description text and **Ctrl**+**F4** _key_ are transparently sent to the _remote computer_, and **Ctrl**+**F4** mapping by the _remote PC_ operating system (OS) is used.
        /// 
        ///&lt;br&gt;&lt;i&gt;The **Ctrl**+**F4** defined key code is usually used to close the current document or window within an application.&lt;/i&gt;
        /// </summary>
        internal static string CtrlF4Definition {
            get {
                return ResourceManager.GetString("CtrlF4Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl+F6.
        /// </summary>
        internal static string CtrlF6 {
            get {
                return ResourceManager.GetString("CtrlF6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description text and **Ctrl**+**F6** _key_ are transparently sent to the _remote computer_, and **Ctrl**+**F6** mapping by the _remote PC_ operating system (OS) is used.
        /// 
        ///&lt;br&gt;&lt;i&gt;The **Ctrl**+**F6** defined key code is usually used to move to the next document or window within an application.&lt;/i&gt;
        /// </summary>
        internal static string CtrlF6Definition {
            get {
                return ResourceManager.GetString("CtrlF6Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl+Shift+F6.
        /// </summary>
        internal static string CtrlShiftF6 {
            get {
                return ResourceManager.GetString("CtrlShiftF6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description text and **Ctrl**+**Shift**+**F6** _key_ are transparently sent to the _remote computer_, and **Ctrl**+**Shift**+**F6** mapping by the _remote PC_ operating system (OS) is used.
        /// 
        ///&lt;br&gt;&lt;i&gt;The **Ctrl**+**Shift**+**F4** defined key code is usually used to move to the previous document or window within an application.&lt;/i&gt;
        /// </summary>
        internal static string CtrlShiftF6Definition {
            get {
                return ResourceManager.GetString("CtrlShiftF6Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to DELETE the following item:
        /// 
        ///&lt;b&gt;"{0}"&lt;/b&gt;.
        /// </summary>
        internal static string DefDeleteMsg {
            get {
                return ResourceManager.GetString("DefDeleteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;  &lt;.
        /// </summary>
        internal static string DeleteLeftArrows {
            get {
                return ResourceManager.GetString("DeleteLeftArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &gt;  &gt;.
        /// </summary>
        internal static string DeleteRightArrows {
            get {
                return ResourceManager.GetString("DeleteRightArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to F1.
        /// </summary>
        internal static string F1 {
            get {
                return ResourceManager.GetString("F1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description text and **F1** _key_ are transparently sent to the _remote computer_, and **F1** mapping by the _remote PC_ operating system (OS) is used.
        /// 
        ///&lt;br&gt;&lt;i&gt;The **F1** defined key code is usually used to open the _Help_ contents within an application.&lt;/i&gt;
        /// </summary>
        internal static string F1Definition {
            get {
                return ResourceManager.GetString("F1Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not found.
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to DELETE the following item:
        /// 
        ///&lt;b&gt;"{0}"&lt;/b&gt;.
        /// </summary>
        internal static string ItemDeleteMsg {
            get {
                return ResourceManager.GetString("ItemDeleteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  There is already an item with the same name.
        ///
        ///Please provide a different name for this item.
        /// </summary>
        internal static string ItemExistMsg {
            get {
                return ResourceManager.GetString("ItemExistMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to MOVE the following item:
        /// 
        ///&lt;b&gt;"{0}"&lt;/b&gt;.
        /// </summary>
        internal static string ItemMoveMsg {
            get {
                return ResourceManager.GetString("ItemMoveMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macro.
        /// </summary>
        internal static string Macro {
            get {
                return ResourceManager.GetString("Macro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menu item.
        /// </summary>
        internal static string MenuItem {
            get {
                return ResourceManager.GetString("MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;  &lt;.
        /// </summary>
        internal static string MoveLeftArrows {
            get {
                return ResourceManager.GetString("MoveLeftArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &gt;  &gt;.
        /// </summary>
        internal static string MoveRightArrows {
            get {
                return ResourceManager.GetString("MoveRightArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New local keymap.
        /// </summary>
        internal static string NewKeymap {
            get {
                return ResourceManager.GetString("NewKeymap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;  &lt;.
        /// </summary>
        internal static string NewLeftArrows {
            get {
                return ResourceManager.GetString("NewLeftArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &gt;  &gt;.
        /// </summary>
        internal static string NewRightArrows {
            get {
                return ResourceManager.GetString("NewRightArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;  &lt;.
        /// </summary>
        internal static string RenameLeftArrows {
            get {
                return ResourceManager.GetString("RenameLeftArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &gt;  &gt;.
        /// </summary>
        internal static string RenameRightArrows {
            get {
                return ResourceManager.GetString("RenameRightArrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift+F1.
        /// </summary>
        internal static string ShiftF1 {
            get {
                return ResourceManager.GetString("ShiftF1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description text and **Shift**+**F1** _key_ are transparently sent to the _remote computer_, and **Shift**+**F1** mapping by the _remote PC_ operating system (OS) is used.
        ///&lt;br&gt;&lt;i&gt;The **Shift**+**F1** defined key code can be used for any purpose, depending on the application.&lt;/i&gt;
        /// </summary>
        internal static string ShiftF1Definition {
            get {
                return ResourceManager.GetString("ShiftF1Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to String 1.
        /// </summary>
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows.
        /// </summary>
        internal static string Windows {
            get {
                return ResourceManager.GetString("Windows", resourceCulture);
            }
        }
    }
}
