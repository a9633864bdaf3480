/*
 * An editor symbol that shows an attachment icon and, when double-clicked, raises an
 * icon-double-clicked digital content event through the receiver given to AddDigitalContentEvent.
 * Until a receiver is set, double-clicks do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Generic_Classes;
using MacroEventLib;

namespace TemplateEditor
{
	public class AttachedSymbol : EditorSymbol
	{
		protected bool m_bAdded = false;

		public AttachedSymbol() : base()
		{
			sImageName = "TemplateEditor.attach_sm.gif";
			SetImage(sImageName);
			this.DoubleClick += new System.EventHandler(this.OnDoubleClick);
		} 

		/// <summary>
		/// Holds only the most recent receiver; each call to AddDigitalContentEvent replaces it
		/// rather than adding another.
		/// </summary>
		private MacroEventLib.DigitalContentEventReceiver m_DigitalContentEvent;
		public void AddDigitalContentEvent (MacroEventLib.DigitalContentEventReceiver digitalContentEvent)
		{
			m_DigitalContentEvent = digitalContentEvent;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachedSymbol ));
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
			this.DoubleClick += new System.EventHandler(this.OnDoubleClick);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void OnDoubleClick(object sender, EventArgs e)
		{
			// The null check skips the event when no receiver was ever supplied.
			if (m_DigitalContentEvent != null)
			{
				DigitalContentEventArgs oArgs = new DigitalContentEventArgs ();
				oArgs.EventType = DigitalContentEventArgs.DigitalContentEventType.IconDoubleClicked;
				m_DigitalContentEvent (this, oArgs);
			}
		}

	}
}
