using System.Windows.Forms;

namespace TemplateEditor
{
	/// <summary>
	/// The drop-down of allowed codes laid over the fixed field being edited; Tag holds the index
	/// of that field in the fixed edit array.
	/// </summary>
	public class FixedFieldCombo : ComboBox
	{
		private RecordEditor m_HostForm;

		public FixedFieldCombo() : base()
		{
			DropDownStyle = ComboBoxStyle.DropDown;
		}

		internal RecordEditor HostForm
		{
			get { return m_HostForm; }
			set { m_HostForm = value; }
		}

		// F1: Mono raises HelpRequested on the focused control only (.NET passes it on to the editor's handler)
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
			if (!hevent.Handled && m_HostForm != null)
				m_HostForm.OnHelpRequested(this, hevent);
		}

		// Choosing a code from the list writes it to the field at once.
		protected override void OnSelectionChangeCommitted(System.EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			if (m_HostForm != null)
				m_HostForm.SetCurrentEditorFieldFromCombo();
		}
	}
}
