using System.Windows.Forms;

namespace UtilityLib
{
	/// <summary>
	/// Summary description for MarcTextBox.
	/// </summary>
	public class MarcTextBoxBase : RichTextBox
	{
		/// <summary>
		/// Holds the last text seen outside IME composition; Text returns this while a composition
		/// is in progress.
		/// </summary>
		protected string m_sCachedValue = "";
		public MarcTextBoxBase() : base()
		{
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// lALA is not used here; the override point lets subclasses apply their own insertion
		/// rules. Returns the full text after insertion.
		/// </summary>
		public virtual string InsertChar(int nOffset, char chIns, long lALA)
		{			
			string sIns = "";
			sIns += chIns;
			Text = Text.Insert(nOffset, sIns);
			return (Text);
		}

		// Detect si the user is in the middle ost form IME composition		
		public const int WM_IME_STARTCOMPOSITION = 269;

		// Detect si the user is in the middle ost form IME composition
		public const int WM_IME_ENDCOMPOSITION = 270;

		public const int WM_KEYDOWNBASE = 256;
		// Detect si the user is in the middle ost form IME composition
		private bool m_bIMECompositionMode = false;

		/// <summary>
		/// Tracks IME composition so that Text reports the pre-composition value until the
		/// composition ends, instead of partial composing characters.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message message) 
		{
			// Detect the start of IME composition since delta 
			// changes are not passed up during this time
			if (message.Msg == WM_IME_STARTCOMPOSITION) 
			{				
				// Snapshot taken before base processing, so it holds the text as it was when
				// composition began.
				m_sCachedValue = base.Text;
				m_bIMECompositionMode = true;
			}
			// Detect the end of IME composition since the next
			// WM_KEYDOWN message will represent the user changing selection
			// and not a text modification
			if (message.Msg == WM_IME_ENDCOMPOSITION) 
			{
				m_bIMECompositionMode = false;
			}
			// Allow the system processing to continue
			base.WndProc(ref message);
			// Refresh the cached text after a key press outside of IME composition
			if (message.Msg == WM_KEYDOWNBASE && m_bIMECompositionMode == false) 
			{
				m_sCachedValue = base.Text;
			}
						
		}

		public virtual void ReplaceSelected(string sReplace)
		{
			int nStart = SelectionStart;
			if (nStart < 0)	nStart = 0;
			// Clamps the deletion so Remove never runs past the end of the text, e.g. start 5,
			// length 10, text length 8 gives 3 deleted.
			int nEnd = nStart + SelectionLength;
			int nDel = SelectionLength;
			if (nEnd > Text.Length)
			{
				nDel = Text.Length - nStart;
			}
			Text = Text.Remove(nStart, nDel);
			// The caret is restored before the insert because assigning Text resets the selection.
			SelectionStart = nStart;
			Text = Text.Insert(nStart, sReplace);
		}

		public override string Text
		{
			get 
			{
				string sRet = "";
				if (m_bIMECompositionMode == true)
				{
					sRet = m_sCachedValue;
				}
				else
				{
					sRet = base.Text;
				}
				return sRet;
			}
			set
			{
				// Keeps the cache in step with programmatic assignments so a later composition
				// starts from the new value.
				base.Text = value;
				m_sCachedValue = value;
			}
		}

	}

}
