/*
 * Lets the user edit a ToolStrip owned by AppDesktop by dragging between it and this dialog. The
 * constructor fills an owner-drawn, sorted list with a separator entry and the visible command
 * names, builds a map from visible name back to the menu table key, and hooks drag, drop and
 * mouse-down handlers onto the toolbar and each of its items. Dragging a list entry onto the
 * toolbar carries its name as text and inserts that command's button, or a new separator, at the
 * drop point. Dragging a toolbar item onto the dialog carries its index as an Int32 and removes
 * it. Closing undoes the hooks and asks the desktop to save the toolbar settings.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Reflection;

using UtilityLib;

namespace Connex
{
	#region ToolbarCustomizerDlg class
	internal class ToolbarCustomizerDlg : Form
	{
		private Panel panel1;
		private Button IDCLOSE;
		private Button IDHELP;
		private ToolStrip m_toolbar;
		private Image m_DefaultImage;
		private ListBox CommandsListBox;
		private Label CategoriesLabel;
		private ListBox CategoriesListBox;
		private Label CommandsLabel;
		private Label label2;
		/// <summary>
		/// Menu table keyed by internal name with MenuProperties values; m_htCommandToInternalMap
		/// leads from a visible name to these keys.
		/// </summary>
		private Hashtable m_htMenus;
		/// <summary>
		/// The handler delegates are kept in fields so that Closing and ListBox_DragDrop detach the
		/// same handlers the constructor and Toolbar_DragDrop attached.
		/// </summary>
		private MouseEventHandler m_mouseHandler;		
		private DragEventHandler m_DragEnterEventHandler;
		private DragEventHandler m_DragDropEventHandler;

		/// <summary>
		/// Static, so each new dialog replaces both managers for every user of this class.
		/// </summary>
		public static ResourceManager m_SystemResourceMgr;
		public static ResourceManager m_MessageResourceMgr;
        private AppDesktop m_appDesktop;
		private CultureInfo m_ci;
		private bool m_bTwoRows;
		private string m_sDefaultBitmapFile;
		/// <summary>
		/// Localized separator text is what the list shows and what a drag carries. Any dragged
		/// text equal to it is treated as a separator.
		/// </summary>
		private string m_sSeparator;
		/// <summary>
		/// The non-localized separator name is used only to build the separator bitmap file name,
		/// so the file name does not depend on the UI language.
		/// </summary>
		private string m_sEnglishSeparator;
		/// <summary>
		/// Visible command name to internal key. When two keys share a visible name, the first one
		/// enumerated keeps the entry.
		/// </summary>
		private Hashtable m_htCommandToInternalMap = new Hashtable();
		private string m_sBitmapDir;
		private string m_sBitmapFileExt;
		/// <summary>
		/// Row height of the list. The icon is drawn in a square this tall, and the text starts to
		/// the right of it.
		/// </summary>
		private const int m_nItemHight = 32;
		private const int m_nTextAdjustment = 10;
		/// <summary>
		/// Width assumed for a separator during drop hit-testing, because separators are measured
		/// from a running left edge instead of their bounds.
		/// </summary>
		private const int SEPARATOR_WIDTH = 8;

		private System.ComponentModel.IContainer components;

		// Constructor
		public ToolbarCustomizerDlg(AppDesktop appDesktop,
									ToolStrip toolbar,
									Hashtable htMenus,
                                    bool bTwoRows)
		{
			m_toolbar = toolbar;   
            m_appDesktop = appDesktop;
			m_htMenus = htMenus;			
			m_bTwoRows = bTwoRows;
			
			// Must run before the list box and buttons below are touched, since it creates them.
			InitializeComponent();
			Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			m_SystemResourceMgr = new ResourceManager("Connex.SystemStrings",thisExe);
			m_MessageResourceMgr = new ResourceManager("Connex.MessageStrings",thisExe);
            // Load later replaces this with the thread's UI culture, so strings read here use the
            // desktop's culture.
            m_ci = AppDesktop.m_ci;
			m_sDefaultBitmapFile = m_SystemResourceMgr.GetString("DefaultBitmapName",m_ci);
			m_sSeparator = m_MessageResourceMgr.GetString("Separator",m_ci);	
			m_sEnglishSeparator = m_SystemResourceMgr.GetString("Separator",m_ci);
			m_sBitmapDir	= m_SystemResourceMgr.GetString("ToolbarBitmapDir",m_ci);
			m_sBitmapFileExt = m_SystemResourceMgr.GetString("BitmapFileExt",m_ci);

			if(m_appDesktop.AppExePath != null)
			{
				// With an AppExePath of "app" and a resource dir of "bmp", bitmaps are read from
				// "app/bmp".
				m_sBitmapDir = (m_appDesktop.AppExePath + "/" + m_sBitmapDir);
			}

			if((m_sDefaultBitmapFile != null) && (m_sBitmapFileExt != null) && (m_sBitmapDir != null))
			{
				// Loaded once and drawn for commands with no image of their own. Image.FromFile
				// throws if the file is missing.
				m_DefaultImage = Image.FromFile(m_sBitmapDir + "/" + m_sDefaultBitmapFile + m_sBitmapFileExt);
			}

			CommandsListBox.ItemHeight = m_nItemHight;

			CommandsListBox.Items.Clear();
			// The list is Sorted, so the separator entry lands in alphabetical order, not
			// necessarily first.
			CommandsListBox.Items.Add(m_sSeparator);
			string sInternal;
			MenuProperties theProperty;
			IDictionaryEnumerator enumerator = m_htMenus.GetEnumerator();
			while(enumerator.MoveNext())
			{
				sInternal = (string)enumerator.Key;
				theProperty = (MenuProperties)enumerator.Value;
				if(theProperty.m_bShowInToolbarEditor)
				{
					CommandsListBox.Items.Add(theProperty.m_sCommand); 
				}

				// The map entry is added even for commands hidden from the list. Drawing, dropping
				// and ExistsInToolbar all resolve names through it.
				if(!m_htCommandToInternalMap.Contains(theProperty.m_sCommand))
				{
					m_htCommandToInternalMap.Add(theProperty.m_sCommand,sInternal);
				}
				
				else
				{
					MessageBox.Show("Duplicate visible name: " + theProperty.m_sCommand);
				}
			}
			if(CommandsListBox.Items.Count > 0)
			{
				CommandsListBox.SelectedIndex = 0;
			}
			IDCLOSE.Focus();
			CommandsListBox.Select();
			// Built-in reordering is turned off so that toolbar drags go through Toolbar_Mousedown
			// and these drop handlers; Closing turns it back on.
			m_toolbar.AllowItemReorder = false;
			m_toolbar.AllowDrop = true;
			m_DragEnterEventHandler = new DragEventHandler(Toolbar_DragEnter);
			m_DragDropEventHandler = new DragEventHandler(Toolbar_DragDrop);
			m_mouseHandler = new MouseEventHandler(Toolbar_Mousedown);
			m_toolbar.DragEnter += m_DragEnterEventHandler;
			m_toolbar.DragDrop += m_DragDropEventHandler;
			m_toolbar.MouseDown += m_mouseHandler;
			// Closing clears this flag again and calls EnableMenuItems.
			m_appDesktop.m_bToolbarEditorOpen = true;
			m_appDesktop.SetMenuEnableStates(null);

			ToolStripItem theItem = null;
			// Each existing item gets the drag-start handler and is enabled, so it can be dragged
			// even if its command was disabled.
			for(int i=0;i<m_toolbar.Items.Count;i++)
			{
				theItem = m_toolbar.Items[i];
				if(theItem != null)
				{
					theItem.MouseDown += m_mouseHandler;
					theItem.Enabled = true;
				}
			}
			CommandsListBox.MouseDown += new MouseEventHandler(ListBox_MouseDown);
			// The form itself is the drop target for removing toolbar items.
			this.AllowDrop = true;
			this.DragEnter += new DragEventHandler(ListBox_DragEnter);
			this.DragDrop += new DragEventHandler(ListBox_DragDrop);
		}

		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			string sMessage = m_MessageResourceMgr.GetString("WarningToolbarReset",m_ci);
			// Button2 (No) is the default, so pressing Enter does not reset the toolbar.
			if(MessageBox.Show(this,sMessage,m_appDesktop.AppName,MessageBoxButtons.YesNo,MessageBoxIcon.None,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				m_appDesktop.ResetClientToolStrip();
			}
		}

		// sender: list box object
		private void CommandsListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			
			bool bHighLighted = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				   
			if(sender.GetType() == typeof(System.Windows.Forms.ListBox))
			{
				ListBox theBox = (ListBox)sender;
				if(theBox.Items.Count > 0)
				{
					if(e.Index < theBox.Items.Count)
					{									
						Rectangle section = e.Bounds;
						// Icon area is a square at the left of the row, e.g. 32x32 for the
						// 32-pixel row height.
						section.Width = section.Height;
						string sCommand = (string)theBox.Items[e.Index];
						Image theImage = m_DefaultImage;
						string sInternal = null;
						if(sCommand == m_sSeparator)
						{						
							// The separator bitmap is read from disk on every draw of that row and
							// disposed at the end of the method.
							string sSepFile = (string)(m_sBitmapDir + "/" + m_sEnglishSeparator + m_sBitmapFileExt);
							
							if(File.Exists(sSepFile))
							{
								theImage = Image.FromFile(sSepFile);
							}
						}
						else if(m_htCommandToInternalMap.Contains(sCommand))					
						{						
							sInternal = (string)m_htCommandToInternalMap[sCommand];
							if(sInternal != null)
							{
								if(m_htMenus.Contains(sInternal))
								{
									MenuProperties theProperty = (MenuProperties)m_htMenus[sInternal];
									if(theProperty != null)
									{
										// This replaces the default image even when the menu item
										// has no image; the row then shows text only.
										theImage = (Image)theProperty.m_menuItem.Image;
									}
								}
							}										
						}
						if(!bHighLighted)
						{
							if(theImage != null)
							{											
								e.Graphics.DrawImage(theImage,section);							
							}
							
							// The text starts one row-height right of the left edge, past the
							// icon, and 10 pixels down. For bounds at (0,0) with height 32, it is
							// drawn at (32,10).
							e.Graphics.DrawString(sCommand, CommandsListBox.Font, Brushes.Black,
							                      (float)(e.Bounds.Left + e.Bounds.Height), (float)(e.Bounds.Top + m_nTextAdjustment));
						}
						else
						{							
							if(theImage != null)
							{											
								e.Graphics.DrawImage(theImage,section);							
							}
							e.Graphics.DrawString(sCommand, CommandsListBox.Font, Brushes.White,
								(float)(e.Bounds.Left + e.Bounds.Height), (float)(e.Bounds.Top + m_nTextAdjustment));  						
						}			
						// The separator bitmap read from disk for this draw is released here.
						if(sCommand == m_sSeparator && theImage != null && theImage != m_DefaultImage)
						{
							theImage.Dispose();
						}
					}
				}
			}
			e.DrawFocusRectangle();
		}

		// sender: toolbar object
		private void Toolbar_DragEnter(object sender, DragEventArgs e)
		{
			System.Console.WriteLine("toolbar dragEnter");
			if(e.Data.GetDataPresent(DataFormats.Text))
			{
				System.Console.WriteLine("Copy effect");
				// Link must match the effect offered by DoDragDrop in ListBox_MouseDown, or the
				// drop is refused.
				e.Effect = DragDropEffects.Link;
			}
		}

		// dropping the dragged item into the toolbar, sender: toolbar object
		private void Toolbar_DragDrop(object sender, DragEventArgs e)
		{		
			System.Console.WriteLine("toolbar dragDrop");
			string sDragged = (string)e.Data.GetData(DataFormats.Text);
			ToolStripItem theItem = null;
	
			// Each separator drop creates a new instance, so any number of separators can be
			// added. Commands reuse their single m_tsButton and are refused while already on the
			// toolbar.
			if(sDragged == m_sSeparator)
			{				
				theItem = new ToolStripSeparator();			
			}
			else if (sDragged != m_sSeparator)
			{				
				if(ExistsInToolbar(sDragged))
				{
					string sError = m_MessageResourceMgr.GetString("ButtonAlreadyOnToolbarError",m_ci);
					MessageBox.Show(this,sError,m_appDesktop.AppName);
				}	
				else
				{
					if(m_htCommandToInternalMap != null)
					{
						if(m_htCommandToInternalMap.Contains(sDragged))
						{
							string sInternal = (string)m_htCommandToInternalMap[sDragged];
							if(sInternal != null)
							{
								if(m_htMenus != null)
								{
									if(m_htMenus.Contains(sInternal))
									{
										MenuProperties theProperty = (MenuProperties)m_htMenus[sInternal];
										theItem = theProperty.m_tsButton;
									}
								}
							}
						}
					}
                }
			}
			
			if (theItem != null)
			{
				Console.WriteLine("eX = {0}, left = {1}, width = {2}",e.X,m_toolbar.Left,m_toolbar.ImageScalingSize.Width);
				// e.X and e.Y are screen coordinates; subtracting the toolbar's screen origin
				// gives toolbar-relative x and y.
				Point toolpossc = m_toolbar.PointToScreen(new Point(0,0));
				Console.WriteLine("pointx = {0}, pointy = {1}", toolpossc.X, toolpossc.Y);
				int x = e.X - toolpossc.X;
				int y = e.Y - toolpossc.Y;
				// When no item matches, the new item is appended at the end.
				int insertIndex = m_toolbar.Items.Count;
				int left = 0;
				int top = 0;
				int bottom = 100;

				// The new item goes before the first item whose horizontal midpoint is at or right
				// of x and whose vertical span contains y. For a button spanning 0..24, x=10 is at
				// or left of the middle (12), so the insert index is 0; x=20 moves on. Separators
				// take their top and bottom from the previous button, or 0..100 before any button.
				for(int i=0;i<m_toolbar.Items.Count;i++)
				{
					Rectangle theRect = m_toolbar.Items[i].Bounds;
					int theleft;
					int theright;
					int thetop;
					int thebottom;
				
					if(m_toolbar.Items[i].GetType() == typeof(System.Windows.Forms.ToolStripSeparator))
					{
						Console.WriteLine("I am a separator");
						theleft = left;
						theright = left + SEPARATOR_WIDTH;
						thetop = top;
						thebottom = bottom;
						left = theright;
					}
					else
					{
						string temp = m_toolbar.Items[i].ToolTipText;
						Console.WriteLine("I am " + temp);
						theleft = theRect.Left;
						theright = theRect.Right;
						thetop = theRect.Top;
						thebottom = theRect.Bottom;
						left = theright;
						top = theRect.Top;
						bottom = theRect.Bottom;
					}
					int middle = (theleft + theright) / 2;

					Console.WriteLine("rect left = {0}, right = {1}",theleft,theright);
					if((x <= middle) && (y >= thetop) && (y <= thebottom))
					{
						insertIndex = i;
						break;
					}
				}//end for

				if(m_toolbar.Items != null)
				{
					// Attaching the handler lets the newly inserted item be dragged back off the
					// toolbar.
					theItem.MouseDown += m_mouseHandler;
					m_toolbar.Items.Insert(insertIndex,theItem);
				}
			}
		}

		private void ListBox_MouseDown(object sender, MouseEventArgs e)
		{
			System.Console.WriteLine("List box mouse down");
			ListBox theBox = (ListBox)sender;
			if(theBox != null)
			{
				Point eLoc = new Point(e.X,e.Y);
				int indexOut = theBox.IndexFromPoint(eLoc);
				if(indexOut >= 0)
				{
					string selectedItem = (string)theBox.Items[indexOut].ToString();
					// The drag carries the row text, which Toolbar_DragDrop compares against the
					// separator text and the command map.
					theBox.DoDragDrop(selectedItem, DragDropEffects.Link);
				}
			}
		}

		// (dis & re) arranging buttons
		// sender: toolbar button or separator
		private void Toolbar_Mousedown(object sender, MouseEventArgs e)
		{			   		
			// The exact type is checked, so subclasses of these item types cannot be dragged.
			if((sender.GetType() == typeof(System.Windows.Forms.ToolStripButton))
	          ||(sender.GetType() == typeof(System.Windows.Forms.ToolStripSeparator)))
			{ 			
				ToolStripItem theButton = (ToolStripItem)sender;
				int index = m_toolbar.Items.IndexOf(theButton);
				if(index > -1)
				{
					// A boxed int is stored under the "System.Int32" format, which is the only
					// format ListBox_DragEnter accepts.
					m_toolbar.DoDragDrop((object) index, DragDropEffects.Link);	
				}
			}		
		}
		// sender: Listbox object
		private void ListBox_DragEnter(object sender, DragEventArgs e)
		{
			System.Console.WriteLine("listbox dragEnter");
			if(e.Data.GetDataPresent("System.Int32"))
			{
				e.Effect = DragDropEffects.Link;
			}
		}

		private void ListBox_DragDrop(object sender, DragEventArgs e)
		{
			System.Console.WriteLine("dialog dragDrop");
			// The index was captured when the drag started, and nothing reorders the items before
			// this drop.
			int remIndex = (int)e.Data.GetData("System.Int32");
			System.Console.WriteLine("Index = {0}",remIndex);
			if(remIndex >= 0)
			{
				ToolStripItem theItem = m_toolbar.Items[remIndex];
				if(theItem != null)
				{
					// Detached before removal so a removed item no longer starts drags if it is
					// later re-inserted.
					theItem.MouseDown -= m_mouseHandler;
				}				
				m_toolbar.Items.RemoveAt(remIndex);			
			}
		}

		// Event Handlers
		private void ToolbarCustomizerDlg_Closing(object sender, CancelEventArgs e)
		{
			// Reverses the constructor's setup. Items removed earlier were already detached in
			// ListBox_DragDrop.
			m_toolbar.MouseDown -= m_mouseHandler;
			m_toolbar.DragEnter -= m_DragEnterEventHandler;
			m_toolbar.DragDrop -= m_DragDropEventHandler;
			m_toolbar.AllowDrop = false;
			m_toolbar.AllowItemReorder = true; 
			m_appDesktop.m_bToolbarEditorOpen = false;
			m_appDesktop.EnableMenuItems();

			ToolStripItem theItem = null;
			for(int i=0;i<m_toolbar.Items.Count;i++)
			{
				theItem = m_toolbar.Items[i];
				if(theItem != null)
				{
					theItem.MouseDown -= m_mouseHandler;
				}
			}
			if(m_appDesktop != null)
			{
                m_appDesktop.SaveToolbarSettings();
                // Clears the desktop's reference to this editor.
                m_appDesktop.m_tbEditor = null;
				m_appDesktop.BringToFront();
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			if(m_bTwoRows)
			{
				// When the editor was opened in two-row mode, SplitClientToolStrip(-1) is called
				// before closing. Close then raises Closing, which saves the settings.
				m_appDesktop.SplitClientToolStrip(-1);
			}
			Close ();
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// Tag is set to "ToolbarCustomizerDlg" in InitializeComponent and serves as the help
			// context key.
			ClientHelp.ShowContextHelp(this,(string)this.Tag);
		}

		private void ToolbarCustomizerDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this,(string)this.Tag);
			// Marking the event handled stops it from being passed on to parent controls.
			hlpevent.Handled = true;	
		}

		// check whether the passed 'value' is already in the toolbar or not
		private bool ExistsInToolbar(string sLBItemText)
		{
			bool bRetVal = false;
			// True only if the name maps to a key, the key is in the menu table, that entry has a
			// button, and that same button instance is on the toolbar. The separator text is never
			// in the map, so it yields false.
			if((m_toolbar != null)&&(m_htCommandToInternalMap != null)&&(m_htMenus != null))
			{
				if(m_htCommandToInternalMap.Contains(sLBItemText))
				{
					string sInternal = (string)m_htCommandToInternalMap[sLBItemText];
					if(sInternal != null)
					{
						if(m_htMenus.Contains(sInternal))
						{
							MenuProperties theProperty = (MenuProperties)m_htMenus[sInternal];
							ToolStripItem theButton = theProperty.m_tsButton;
							if(theButton != null)
							{
								if(m_toolbar.Items.Contains(theButton))
								{
									bRetVal = true;
								}
							}
						}
					}
				}
			}
			return bRetVal;
		}

		private void ToolbarCustomizerDlg_Load(object sender, System.EventArgs e)
		{
            m_ci = Thread.CurrentThread.CurrentUICulture;
			int iLeft = 0;
			int iTop = 0;
			// Centers within the desktop's client size, clamped at zero. A client area 800 wide
			// with a 300-wide dialog gives a left of 250.
			iLeft = (m_appDesktop.ClientSize.Width - this.Width)/2;
			if (iLeft < 0)
				iLeft = 0;
			iTop = (m_appDesktop.ClientSize.Height - this.Height)/2;
			if (iTop < 0)
				iTop = 0;
			Location = new Point(iLeft,iTop);
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null))
				{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

            #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// 
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolbarCustomizerDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.IDCLOSE = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.CommandsListBox = new System.Windows.Forms.ListBox();
			this.CategoriesLabel = new System.Windows.Forms.Label();
			this.CategoriesListBox = new System.Windows.Forms.ListBox();
			this.CommandsLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDCLOSE);
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Name = "panel1";
			// 
			// IDCLOSE
			// 
			resources.ApplyResources(this.IDCLOSE, "IDCLOSE");
			this.IDCLOSE.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDCLOSE.Name = "IDCLOSE";
			this.IDCLOSE.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// CommandsListBox
			// 
			resources.ApplyResources(this.CommandsListBox, "CommandsListBox");
			this.CommandsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.CommandsListBox.Name = "CommandsListBox";
			this.CommandsListBox.Sorted = true;
			this.CommandsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CommandsListBox_DrawItem);
			// 
			// CategoriesLabel
			// 
			resources.ApplyResources(this.CategoriesLabel, "CategoriesLabel");
			this.CategoriesLabel.Name = "CategoriesLabel";
			// 
			// CategoriesListBox
			// 
			resources.ApplyResources(this.CategoriesListBox, "CategoriesListBox");
			this.CategoriesListBox.Name = "CategoriesListBox";
			// 
			// CommandsLabel
			// 
			resources.ApplyResources(this.CommandsLabel, "CommandsLabel");
			this.CommandsLabel.Name = "CommandsLabel";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ToolbarCustomizerDlg
			// 
			this.AcceptButton = this.IDCLOSE;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.IDCLOSE;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CommandsLabel);
			this.Controls.Add(this.CategoriesListBox);
			this.Controls.Add(this.CategoriesLabel);
			this.Controls.Add(this.CommandsListBox);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToolbarCustomizerDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "ToolbarCustomizerDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ToolbarCustomizerDlg_HelpRequested);
			this.Load += new System.EventHandler(this.ToolbarCustomizerDlg_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ToolbarCustomizerDlg_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion
    }
    #endregion
}
