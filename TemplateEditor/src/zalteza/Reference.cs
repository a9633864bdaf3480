namespace TemplateEditor.zalteza {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    public delegate void TransliterateArabicCompletedEventHandler(object sender, TransliterateArabicCompletedEventArgs e);
}
