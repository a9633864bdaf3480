using System.Windows.Forms;

namespace UtilityLib
{
	/// <summary>
	/// Summary description for MenuProperties.
	/// </summary>
	public class MenuProperties
	{
		public ToolStripMenuItem m_menuItem;
		public ToolStripButton m_tsButton;
		public string m_sCommand;
		public string m_sInternalName;
		public string m_sVisibleName;
		public string m_sToolbarGraphicFileName;
		public bool m_bShowMenu = true;
		public bool m_bShowButton = true;
		public bool m_bShowInToolbarEditor = true;
		public bool m_bShowInKeymapEditor = true;
		/// <summary>
		/// -1 is the default toolbar offset when none is given.
		/// </summary>
		public int m_nToolbarOffset = -1;
		public string m_sTooltip = "";
		public string m_sVisibleNameClean;
		public string m_sParentNameClean;
		/// <summary>
		/// The parameter order puts bShowInKeymapEditor before bShowInToolbarEditor, the reverse of
		/// the field order; callers passing positional arguments must follow the parameter list.
		/// </summary>
		public MenuProperties(ToolStripMenuItem menuItem, 
			ToolStripButton tsButton, 
			string sCommand, 
			string sInternalName, 
			string sVisibleName, 
			string sToolbarGraphicFileName,
			bool bShowMenu,
			bool bShowButton,
			bool bShowInKeymapEditor,
			bool bShowInToolbarEditor,
			int nToolbarOffset,
			string sTooltip,
			string sVisibleNameClean,
			string sParentNameClean
			)
		{
			m_menuItem = menuItem;
			m_tsButton = tsButton;
			m_sCommand = sCommand;
			m_sInternalName = sInternalName;
			m_sVisibleName = sVisibleName;
			m_sToolbarGraphicFileName = sToolbarGraphicFileName;
			m_bShowMenu = bShowMenu;
			m_bShowButton = bShowButton;
			m_bShowInToolbarEditor = bShowInToolbarEditor;
			m_bShowInKeymapEditor = bShowInKeymapEditor;
			m_nToolbarOffset = nToolbarOffset;
			m_sTooltip = sTooltip;
			m_sVisibleNameClean = sVisibleNameClean;
			m_sParentNameClean = sParentNameClean;

		}		
	}
}
