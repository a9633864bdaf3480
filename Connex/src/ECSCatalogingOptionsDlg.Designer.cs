namespace Connex
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.Remoting;
    using DataLib;    
    using OptionsLib;
    using UtilityLib;

    public partial class ECSCatalogingOptionsDlg : Form
    {
        private AppDesktop m_App = null;

        private IContainer components = null;
        
        protected Button IDOK;
        protected Button IDCANCEL;
        private Panel panel2;
        private TextBox ECSUrlTextBox;
        private Label ECSUrlLabel;
    }
}
