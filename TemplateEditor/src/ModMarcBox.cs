using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


namespace TemplateEditor
{
	/// <summary>
	/// Shows the added image when Added and the modified image when Modified, and is hidden
	/// otherwise. Added implies Modified, and setting Modified clears Added.
	/// </summary>
	public class ModMarcBox : PictureBox
	{
		private bool m_bModified;
		private bool m_bAdded;

		private RightToLeft m_RTL;

		// this box is displayed to the left of the marc field where a 
		// change has been detected in the field after the 
		// InitializeEditRecord Method has been called.
		public ModMarcBox(RightToLeft eRTL)
		{
			m_RTL = eRTL;
			SetImage("TemplateEditor.modified.gif");
			Modified = false;
		}

		public bool Added
		{
			get
			{
				return m_bAdded;
			}
			set
			{
				m_bAdded = value;
				if ( m_bAdded )
				{
					SetImage("TemplateEditor.added.gif");
					m_bModified = true;
					Show();
				}
				else
				{
                    // Clearing Added leaves Modified unchanged: the box shows the modified image,
                    // or hides when the field is not modified.
                    Modified = m_bModified;
                }
			}
		}

        /// <summary>
        /// sImage must match an embedded resource name exactly. A missing name yields a null
        /// stream.
        /// </summary>
        private void SetImage(string sImage)
        {
            Stream stream = null;
            // Get the current assembly.
            Assembly asm = Assembly.GetExecutingAssembly( );

            // Get the resource from the assembly and create a stream from it.
            stream = asm.GetManifestResourceStream(sImage);

            // Create an Image object from the stream.
            Image = Image.FromStream(stream);
            // A fresh image loads on every call, so the mirroring never accumulates.
            if (m_RTL == RightToLeft.Yes)
                Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }

		public bool Modified
		{
			get
			{
				return m_bModified;
			}
			set
			{
				m_bModified = value;
				m_bAdded = false;
				if ( m_bModified == true )
				{
					SetImage("TemplateEditor.modified.gif");
					Show();
				}
				else
				{
                    Hide();
                }
			}
		}
    }
}
