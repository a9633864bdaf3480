using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Generic_Classes
{
	/// <summary>
	/// A small picture shown in the upper corner of the record editor (attachment, deleted/merged,
	/// WorldCat delta). The image is an embedded resource of this assembly named by sImageName.
	/// </summary>
	public class EditorSymbol : PictureBox, ISupportInitialize
	{
		protected string sImageName = "";

		public EditorSymbol() : base()
		{
			SizeMode = PictureBoxSizeMode.CenterImage;
		}

		// Loads the embedded image and shows the symbol with it.
		public void SetImage(string sImage)
		{
			sImageName = sImage;
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(sImage);
			if (stream != null)
				Image = Image.FromStream(stream);
			ShowSymbol();
		}

		public void ShowSymbol()
		{
			Show();
			BringToFront();
		}

		public void HideSymbol()
		{
			Hide();
		}
	}
}

namespace TemplateEditor
{
	/// <summary>The symbol shown on a record that was deleted or merged away in WorldCat.</summary>
	public class DeletedMergedSymbol : Generic_Classes.EditorSymbol
	{
		public DeletedMergedSymbol() : base()
		{
			sImageName = "TemplateEditor.delta_sm.gif";
		}
	}
}
