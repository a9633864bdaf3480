namespace TemplateEditor.zalteza {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ArabicTransliteraterServiceSoap", Namespace="http://tempuri.org/")]
    public partial class ArabicTransliteraterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback TransliterateArabicOperationCompleted;
        
        /// <remarks/>
        public ArabicTransliteraterService() {
            this.Url = "http://transliteration.example/ArabicService/ArabicTransliteraterService.asmx";
        }
        
        /// <remarks/>
        public event TransliterateArabicCompletedEventHandler TransliterateArabicCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TransliterateArabic", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TransliterateArabic(string sText, int nLang, bool bAuto) {
            object[] results = this.Invoke("TransliterateArabic", new object[] {
                        sText,
                        nLang,
                        bAuto});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTransliterateArabic(string sText, int nLang, bool bAuto, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TransliterateArabic", new object[] {
                        sText,
                        nLang,
                        bAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTransliterateArabic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TransliterateArabicAsync(string sText, int nLang, bool bAuto) {
            this.TransliterateArabicAsync(sText, nLang, bAuto, null);
        }
        
        /// <remarks/>
        public void TransliterateArabicAsync(string sText, int nLang, bool bAuto, object userState) {
            if ((this.TransliterateArabicOperationCompleted == null)) {
                this.TransliterateArabicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransliterateArabicOperationCompleted);
            }
            this.InvokeAsync("TransliterateArabic", new object[] {
                        sText,
                        nLang,
                        bAuto}, this.TransliterateArabicOperationCompleted, userState);
        }
        
        private void OnTransliterateArabicOperationCompleted(object arg) {
            if ((this.TransliterateArabicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TransliterateArabicCompleted(this, new TransliterateArabicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    public delegate void TransliterateArabicCompletedEventHandler(object sender, TransliterateArabicCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TransliterateArabicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal TransliterateArabicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
