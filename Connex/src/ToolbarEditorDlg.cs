/*
 * An editor dialog for the application's ToolStrip that works by drag and drop. Commands shown in
 * an owner-drawn list box are dragged onto the toolbar to insert their buttons, and toolbar items
 * are dragged back onto the dialog to remove them. The constructor builds the list from the menu
 * hashtable, which is keyed by internal command name and holds MenuProperties values, and maps
 * each display text to its internal name. It then hooks drag and mouse handlers onto the toolbar
 * and every item. List drags carry the item text and toolbar drags carry the item's index as an
 * Int32. Closing unhooks those handlers, re-enables menus, restores the two-row split and saves
 * the toolbar settings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.IO;
using UtilityLib;

namespace Connex
{
	internal class ToolbarEditorDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCommands;
		private System.Windows.Forms.ListBox CommandsListBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button IDCLOSE;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.ToolStrip m_toolbar;
		/// <summary>
		/// Fallback image for list entries. It stays null unless all three resource strings needed
		/// to build its path are present.
		/// </summary>
		private System.Drawing.Image m_DefaultImage = null;
		// a dictionary that maps display command to internal command 
		private System.Collections.Hashtable m_htCommandToInternalMap = new System.Collections.Hashtable();
		private System.Collections.Hashtable m_htMenus = null;

		/// <summary>
		/// These delegate instances are attached in the constructor and in Toolbar_DragDrop, and
		/// the same instances are removed in ListBox_DragDrop and ToolbarEditor_Closing.
		/// </summary>
		private MouseEventHandler m_mouseHandler;
		private DragEventHandler m_DragEnterEventHandler;
		private DragEventHandler m_DragDropEventHandler;
        /// <summary>
        /// Split position handed back to SplitClientToolStrip on close, but only when m_bTwoRows is
        /// set.
        /// </summary>
        private int m_nSplitAt = -1;
		
		/// <summary>
		/// These are static, so constructing any dialog replaces them for every other user of these
		/// fields.
		/// </summary>
		public static System.Resources.ResourceManager m_SystemResourceMgr = null;
		public static System.Resources.ResourceManager m_MessageResourceMgr = null;

		private AppDesktop m_appDesktop = null;
		private System.Globalization.CultureInfo m_ci = null; 
        private bool m_bTwoRows = false;
		private string m_sDefaultBitmapFile = null;
		/// <summary>
		/// The localized text is both the list entry and the value compared against dropped text.
		/// The English name from the system strings names the separator bitmap file.
		/// </summary>
		private string m_sSeparator = null;
		private string m_sEnglishSeparator = null;
		private string m_sBitmapDir = null;
		private string m_sBitmapFileExt = null;
		/// <summary>
		/// Text of the toolbar button that cannot be removed. Its drag is started with no allowed
		/// effect, and ListBox_DragDrop skips it.
		/// </summary>
		private string m_sShowOnTwoRows = null;
		/// <summary>
		/// Each list row is 32 px high, and its text is drawn 10 px below the row's top edge.
		/// </summary>
		private const int m_nItemHight = 32;
		private const int m_nTextAdjustment = 10;
		
		/// <summary>
		/// Width given to separators when hit-testing a drop position, because their own bounds are
		/// not used.
		/// </summary>
		private const int SEPARATOR_WIDTH = 8;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Puts the live toolbar into edit mode: built-in reordering is off, dropping is on, menus
        /// are disabled and every item is enabled and draggable. ToolbarEditor_Closing undoes each
        /// of these steps.
        /// </summary>
        public ToolbarEditorDlg(AppDesktop appDesktop, ToolStrip toolbar, Hashtable htMenus, bool bTwoRows, int nSplitAt)
		{
			m_toolbar = toolbar;
			m_appDesktop = appDesktop;
			m_htMenus = htMenus;
			m_bTwoRows = bTwoRows;
            m_nSplitAt = nSplitAt;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			m_SystemResourceMgr = new System.Resources.ResourceManager("Connex.SystemStrings", a);
			m_MessageResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", a);

			// This is a provisional culture for the resource lookups below. ToolbarEditorDlg_Load
			// later replaces it with the thread's UI culture.
			m_ci = AppDesktop.m_ci; 
			m_sShowOnTwoRows = m_MessageResourceMgr.GetString("ShowButtonsOnTwoRows", m_ci);
			m_sDefaultBitmapFile = m_SystemResourceMgr.GetString("DefaultBitmapName", m_ci);
			m_sSeparator = m_MessageResourceMgr.GetString("Separator", m_ci);
			m_sEnglishSeparator = m_SystemResourceMgr.GetString("Separator", m_ci);
			m_sBitmapDir = m_SystemResourceMgr.GetString("ToolbarBitmapDir", m_ci);
			m_sBitmapFileExt = m_SystemResourceMgr.GetString("BitmapFileExt", m_ci);

			// Makes the bitmap directory relative to the executable, for example "app" and "bmp"
			// give "app/bmp".
			if (m_appDesktop.AppExePath != null)
			{
				// add the  app dir
				m_sBitmapDir = m_appDesktop.AppExePath + "/" + m_sBitmapDir;
			}

			if (m_sDefaultBitmapFile != null && m_sBitmapFileExt != null && m_sBitmapDir != null)
			{
				m_DefaultImage = System.Drawing.Image.FromFile(m_sBitmapDir + "/" 
					+ m_sDefaultBitmapFile + m_sBitmapFileExt);
			}

			CommandsListBox.ItemHeight = m_nItemHight;

				
			CommandsListBox.Items.Clear();
			// The separator entry is added first. Because the list box is Sorted, it may not stay
			// at index 0.
			CommandsListBox.Items.Add(m_sSeparator);

			string sName = "";
			MenuProperties menuProps = null;
			IDictionaryEnumerator ide = m_htMenus.GetEnumerator();
			while (ide.MoveNext())
			{
				// use internal command name as key
				sName = (string)ide.Key;
				menuProps = (MenuProperties)ide.Value;
				if (menuProps.m_bShowInToolbarEditor == true)
				{
					CommandsListBox.Items.Add(menuProps.m_sCommand);
				}
				// The map covers every menu, including ones hidden from the list, so drawing and
				// ExistsInToolbar can resolve any command. For a duplicate display text, the first
				// internal name is kept and a message is shown.
				if (!(m_htCommandToInternalMap.Contains(menuProps.m_sCommand)))
				{
					m_htCommandToInternalMap.Add(menuProps.m_sCommand, sName);
				}
				else
				{
					MessageBox.Show("Duplicate visible name: " + menuProps.m_sCommand);
				}
			}
			// The separator entry guarantees at least one item, so the first sorted entry is
			// always selected.
			if (CommandsListBox.Items.Count > 0)
			{
				CommandsListBox.SelectedIndex = 0;
			}

			IDCLOSE.Focus();
			CommandsListBox.Select();
			
			// Built-in reordering is turned off so the ToolStrip's own item dragging does not
			// compete with the index-based drags started in Toolbar_Mousedown.
			m_toolbar.AllowItemReorder = false;
			m_toolbar.AllowDrop = true;
			m_DragEnterEventHandler = new DragEventHandler(Toolbar_DragEnter);
			m_DragDropEventHandler = new DragEventHandler(Toolbar_DragDrop);
			m_mouseHandler = new MouseEventHandler(Toolbar_Mousedown);
			m_toolbar.DragEnter += m_DragEnterEventHandler;
			m_toolbar.DragDrop += m_DragDropEventHandler;
			m_toolbar.MouseDown += m_mouseHandler;
			m_appDesktop.m_bToolbarEditorOpen = true;
			// disable menu items so user can modify toolbar without clobbering..
			m_appDesktop.SetMenuEnableStates(null);

			ToolStripItem button = null;
			// Items are enabled so that items normally disabled still receive mouse-down and can
			// be dragged.
			for (int i = 0; i < m_toolbar.Items.Count; i++)
			{
				button = m_toolbar.Items[i];
				if (button != null)
				{
					button.MouseDown += m_mouseHandler;
					button.Enabled = true;
				}
			}
			CommandsListBox.MouseDown += new MouseEventHandler(ListBox_MouseDown);

			// for deleting toolbar buttons
			this.AllowDrop = true;
			// The dialog itself is the drop target for removing toolbar items.
			this.DragEnter += new DragEventHandler(ListBox_DragEnter);
			this.DragDrop += new DragEventHandler(ListBox_DragDrop);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolbarEditorDlg));
			this.lblCommands = new System.Windows.Forms.Label();
			this.CommandsListBox = new System.Windows.Forms.ListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.IDCLOSE = new System.Windows.Forms.Button();
			this.resetButton = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCommands
			// 
			resources.ApplyResources(this.lblCommands, "lblCommands");
			this.lblCommands.Name = "lblCommands";
			// 
			// CommandsListBox
			// 
			resources.ApplyResources(this.CommandsListBox, "CommandsListBox");
			this.CommandsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.CommandsListBox.Name = "CommandsListBox";
			this.CommandsListBox.Sorted = true;
			this.CommandsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CommandsListBox_DrawItem);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDCLOSE);
			this.panel1.Controls.Add(this.resetButton);
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Name = "panel1";
			// 
			// IDCLOSE
			// 
			resources.ApplyResources(this.IDCLOSE, "IDCLOSE");
			this.IDCLOSE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCLOSE.Name = "IDCLOSE";
			this.IDCLOSE.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.resetButton.Click += new System.EventHandler(this.ResetButton_Click);
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// ToolbarEditorDlg
			// 
			this.AcceptButton = this.IDCLOSE;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCLOSE;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblCommands);
			this.Controls.Add(this.CommandsListBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToolbarEditorDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "ToolbarEditorDlg";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ToolbarEditorDlg_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ToolbarEditor_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ToolbarEditor_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Asks for confirmation with No as the default button, and resets only on Yes.
		/// </summary>
		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			string sQuestion = m_MessageResourceMgr.GetString("WarningToolbarReset", m_ci);
            if (MessageBox.Show(this, sQuestion, m_appDesktop.AppName, MessageBoxButtons.YesNo,
				MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
				m_appDesktop.ResetClientToolStrip();
            }
		}

		/// <summary>
		/// Draws the image in a square at the left edge (width set to the row height) and the text
		/// just right of that square. White text marks the selected row and black text the others.
		/// </summary>
		private void CommandsListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground(); 
	
			bool bSelected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected)? true : false;
			// This is an exact type match, so a subclass of ListBox would get only the background
			// and focus rectangle.
			if (sender.GetType() == typeof(System.Windows.Forms.ListBox))
			{
				ListBox box = (ListBox)sender;
				if ((box.Items.Count > 0 ) && (e.Index < box.Items.Count))
				{
					// Get the size of the image.
					Rectangle r = e.Bounds;
					r.Width = r.Height;
					string sItemText = (string)box.Items[e.Index];
					Image img = m_DefaultImage;

                    // For the separator, the bitmap is read from disk on every draw, if present,
                    // and disposed after drawing. Otherwise the default image is used.
                    if (sItemText == m_sSeparator)
					{
						string sPath = m_sBitmapDir + "/" + m_sEnglishSeparator + m_sBitmapFileExt;
						if (File.Exists(sPath))
						{
							img = Image.FromFile(sPath);
						}
                    }
					// check if this item is there on app_desktop, get
					// the image from there.
					else if (m_htCommandToInternalMap.Contains(sItemText))
					{
						string sInternalCommand = (string)m_htCommandToInternalMap[sItemText];
                        if (sInternalCommand != null && m_htMenus.Contains(sInternalCommand))
						{
							MenuProperties menuProps = (MenuProperties)m_htMenus[sInternalCommand];
							if (menuProps != null)
							{
								img = menuProps.m_menuItem.Image;
							}
						}
					}
					
					if (!bSelected)
					{
						if (img != null) 
						{
							e.Graphics.DrawImage(img, r);
						}

						e.Graphics.DrawString(sItemText, CommandsListBox.Font, Brushes.Black,
							e.Bounds.Left+e.Bounds.Height, e.Bounds.Top+m_nTextAdjustment);
					}
					else 
					{	//selected
						if (img != null) 
						{
							e.Graphics.DrawImage(img, r);
						}

						e.Graphics.DrawString(sItemText, CommandsListBox.Font, Brushes.White,
							e.Bounds.Left+e.Bounds.Height, e.Bounds.Top+m_nTextAdjustment);
					}

					// The separator bitmap read from disk for this draw is released here.
					if (sItemText == m_sSeparator && img != null && img != m_DefaultImage)
					{
						img.Dispose();
					}
				}
			}
			e.DrawFocusRectangle(); 
		}

		/// <summary>
		/// Only a text payload, as started by ListBox_MouseDown, gets the Move effect. Index
		/// payloads dragged from the toolbar are not accepted here.
		/// </summary>
		private void Toolbar_DragEnter(object sender, DragEventArgs e)
		{
			Console.WriteLine("toolbar dragEnter");
 			//Pass in the button text
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				Console.WriteLine("Copy effect");
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// A separator drop always creates a new ToolStripSeparator. A command drop reuses the
		/// command's own m_tsButton instance, which is why ExistsInToolbar must reject a command
		/// already on the toolbar.
		/// </summary>
		private void Toolbar_DragDrop(object sender, DragEventArgs e)
		{
			Console.WriteLine("toolbar dragDrop");

			//Get the text for the new button being requested
			string sText = (string)e.Data.GetData(DataFormats.Text);
			ToolStripItem button = null;

			if (sText == m_sSeparator)
			{
				button = new System.Windows.Forms.ToolStripSeparator();
			}
			else if (sText != m_sSeparator)
			{
                if (ExistsInToolbar(sText))
                { 
					string sError = m_MessageResourceMgr.GetString("ButtonAlreadyOnToolbarError", m_ci);
                    MessageBox.Show(this, sError, m_appDesktop.AppName);
                }
                else
			    {
				    // get the orig items
				    if ((m_htCommandToInternalMap != null) && (m_htCommandToInternalMap.Contains(sText)))
				    {
                        string sInternalCommand = (string)m_htCommandToInternalMap[sText];
                        if (sInternalCommand != null && m_htMenus != null && m_htMenus.Contains(sInternalCommand))
					    {
						    MenuProperties menuProps = (MenuProperties)m_htMenus[sInternalCommand];
						    button = menuProps.m_tsButton;	
					    }
				    }
			    }
			}

			if (button != null)
			{
				// insert this button
				// find out which is closest 
				Console.WriteLine("eX = {0}, left = {1}, width = {2}", e.X, m_toolbar.Left, m_toolbar.ImageScalingSize.Width);

				// check first button
				Point screenPoint = m_toolbar.PointToScreen(new Point(0, 0));
				Console.WriteLine("pointx = {0}, pointy = {1}", screenPoint.X, screenPoint.Y);
				

				// The drop coordinates are screen-based, so the toolbar's screen origin is
				// subtracted to compare them with item bounds.
				int eX = e.X - screenPoint.X;
                int eY = e.Y - screenPoint.Y;

				// If no item matches, the insert index stays at Items.Count and the button is
				// appended.
				int nCount = m_toolbar.Items.Count;
				int nNextLeft = 0;
				int nNextTop = 0;
				int nNextBottom = 100;
                
				for (int i=0; i<m_toolbar.Items.Count; i++)
				{
					Rectangle rect = m_toolbar.Items[i].Bounds;
					int nLeft = 0;
					int nRight = 0;
					int nTop = 0;
					int nBottom = 0;

					// A separator gets made-up bounds: it starts at the previous item's right
					// edge, is 8 px wide and spans the last button's rows. Before any button is
					// seen, that span is 0 to 100.
					if (m_toolbar.Items[i].GetType() == typeof(System.Windows.Forms.ToolStripSeparator))
					{
						Console.WriteLine("I am a separator");
						nLeft = nNextLeft;
						nRight = nLeft + SEPARATOR_WIDTH;
						nTop = nNextTop;
						nBottom = nNextBottom;
						nNextLeft = nRight;
					}
					else
					{
						Console.WriteLine("I am " + m_toolbar.Items[i].ToolTipText);
						nLeft = rect.Left;
						nRight = rect.Right;
						nTop = rect.Top;
						nBottom = rect.Bottom;
						nNextLeft = nRight;
						nNextTop = rect.Top;
						nNextBottom = rect.Bottom;
					}
					// For example, an item from Left 40 to Right 64 has midpoint 52. A drop at x
					// 50 in that row inserts before it, while x 60 moves on to the next item.
					int nMid = (nLeft+nRight)/2;
                    Console.WriteLine("rect left = {0}, right = {1}", nLeft, nRight);

                    // The vertical check keeps first-row items from capturing drops aimed at the
                    // second row when the toolbar shows two rows.
                    if (eX <= nMid && eY >= nTop && eY <= nBottom)
					{
						nCount = i;
						break;
					}
				}
                
				if (m_toolbar.Items != null)
				{
					// The handler is hooked so the inserted button can later be dragged off the
					// toolbar.
					button.MouseDown += m_mouseHandler;
					m_toolbar.Items.Insert(nCount, button);
				}				
			}
		}


		
		/// <summary>
		/// Starts a Move drag carrying the entry text. IndexFromPoint returns -1 for clicks below
		/// the last entry, so those start nothing.
		/// </summary>
		private void ListBox_MouseDown(object sender, MouseEventArgs e)
		{
			Console.WriteLine("List box mouse down");
            ListBox ctrl = (ListBox)sender;
 
            if (ctrl != null)
            {
				Point p = new Point(e.X, e.Y);
				int nIndex = ctrl.IndexFromPoint(p);
                if (nIndex >= 0)
				{
					string myText = ctrl.Items[nIndex].ToString();
                    ctrl.DoDragDrop(myText, DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Only exact ToolStripButton and ToolStripSeparator types can be dragged. The payload is
		/// the item's boxed index, which ListBox_DragEnter detects as "System.Int32".
		/// </summary>
		private void Toolbar_Mousedown(object sender, MouseEventArgs e)
		{
			if (sender.GetType() == typeof(System.Windows.Forms.ToolStripButton) ||
                sender.GetType() == typeof(System.Windows.Forms.ToolStripSeparator))
			{
                ToolStripItem button = (ToolStripItem)sender;
				
				int nIndex = m_toolbar.Items.IndexOf(button);
				if (nIndex > -1)
				{
					// The two-rows button is dragged with no allowed effect, so no target can
					// complete a drop of it.
					if (button.Text == m_sShowOnTwoRows)
					{
						m_toolbar.DoDragDrop(nIndex, DragDropEffects.None);
					}
					else
					{
                        m_toolbar.DoDragDrop(nIndex, DragDropEffects.Move);
					}
				}
			}
		}

		private void ListBox_DragEnter(object sender, DragEventArgs e)
		{
			Console.WriteLine("listbox dragEnter");
			// allow the move if a toolbar item index is being dragged
			if (e.Data.GetDataPresent("System.Int32"))
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Removes the item at the index captured when the drag began, unhooking the mouse handler
		/// first. The two-rows button is left in place.
		/// </summary>
		private void ListBox_DragDrop(object sender, DragEventArgs e)
		{
			Console.WriteLine("dialog dragDrop");
			int nIndex = (int) e.Data.GetData("System.Int32");
			Console.WriteLine("Index = {0}", nIndex);

			if (nIndex >= 0)
			{
				ToolStripItem button = m_toolbar.Items[nIndex];
				if (button != null && button.Text != m_sShowOnTwoRows)
				{
					button.MouseDown -= m_mouseHandler;
					m_toolbar.Items.RemoveAt(nIndex);
				}
			}
		}

		/// <summary>
		/// The form's Tag, "ToolbarEditorDlg", is the help context key.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void ToolbarEditor_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops the request from going further up the parent chain.
			hlpevent.Handled = true;
		}
        
		/// <summary>
		/// Checks whether the command's own m_tsButton instance is on the toolbar. Separator text
		/// has no map entry, so separators always return false.
		/// </summary>
		private bool ExistsInToolbar(string sLBItemText)
		{
			bool bInToolbar = false;
			if ((m_toolbar != null) && (m_htCommandToInternalMap != null) 
				&& (m_htMenus != null))
			{
                if (m_htCommandToInternalMap.Contains(sLBItemText))
				{
                    string sInternalCommand = (string)m_htCommandToInternalMap[sLBItemText];
					if (sInternalCommand != null && m_htMenus.Contains(sInternalCommand))
					{
						MenuProperties menuProps = (MenuProperties)m_htMenus[sInternalCommand];
						ToolStripItem tsItem = menuProps.m_tsButton;
						if (tsItem != null && m_toolbar.Items.Contains(tsItem))
                        {
							bInToolbar = true;
                        }
					}
				}					
			}

			return bInToolbar;
		}

		private void ToolbarEditorDlg_Load(object sender, System.EventArgs e)
        {
			// Replaces the culture set in the constructor. Later resource lookups use the thread's
			// UI culture.
			m_ci = System.Threading.Thread.CurrentThread.CurrentUICulture;

			//To place the window at the center of the parent window
			int nX = 0;
			int nY = 0;
			// Centres the dialog on the desktop's client area and clamps to 0. For example, width
			// 800 and dialog 300 give x 250, while a 900-wide dialog gives -50, clamped to 0.
			nX = (m_appDesktop.ClientSize.Width - this.Width) / 2;
			if (nX < 0)
			{
				nX = 0;
			}
			nY = (m_appDesktop.ClientSize.Height - this.Height) / 2;
			if (nY < 0)
			{
				nY = 0;
			}
			this.Location = new System.Drawing.Point(nX, nY);
		}

		/// <summary>
		/// Reverses the constructor's setup: handlers are removed, reordering comes back, dropping
		/// goes off and menus are re-enabled.
		/// </summary>
		private void ToolbarEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_toolbar.MouseDown -= m_mouseHandler;
			m_toolbar.DragEnter -= m_DragEnterEventHandler;
			m_toolbar.DragDrop -= m_DragDropEventHandler;
			m_toolbar.AllowDrop = false;
			m_toolbar.AllowItemReorder = true;
			m_appDesktop.m_bToolbarEditorOpen = false;
			m_appDesktop.EnableMenuItems();

            ToolStripItem button = null;
			for (int i = 0; i < m_toolbar.Items.Count; i++)
			{
				button = m_toolbar.Items[i];
				if (button != null)
				{
					button.MouseDown -= m_mouseHandler;
				}
			}
			
            if (m_appDesktop != null)
			{
				// restore to single row if tb was in 2 rows...
				if (m_bTwoRows)
				{
					// Re-applies the stored split before saving so the settings are written with
					// the two-row layout restored.
					m_appDesktop.SplitClientToolStrip(m_nSplitAt);
					m_bTwoRows = false;
				}
				m_appDesktop.SaveToolbarSettings();
				// Clears the desktop's reference to this editor.
				m_appDesktop.m_tbEditor = null;
				m_appDesktop.BringToFront();
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, which restores the toolbar.
			Close();
		}
	}
}
