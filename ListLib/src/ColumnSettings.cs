using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ListLib{
	//*********************************************************************
	//*********************************************************************
	//
	//NAME: ColumnSettings.cs
	//
	//DESCRIPTION: All the logic to support the column settings dialog for lists. This
	//             GUI hooks into the ListControl and allows a user to modify the
	//             column settings.
	//
	//***********************************************************************
	//***********************************************************************
	/// <summary>
	///	Dialog used to configure the columns that are shown for a list,
	///	which columns are hidden and ordering of the columns.
	/// 
	/// When the user presses OK, the show/hide settings are written back to
	/// the header; the column order is available through ColumnOrder.
	/// </summary>
	public class ColumnSettings : System.Windows.Forms.Form{

		//*********************************************************************
		//
		// NAME: ColumnSettings (Constructor)
		//
		// DESCRIPTION:  Method called when a new column settings dialog is being 
		//               instantiated. 
		//
		// INPUT PARAMETERS:  ListHeader header - header of the list object.
		//
		// PROCESSING:  Store the header and initialize the controls on the
		//              screen.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		public ColumnSettings( ListHeader header){
			// The header may be null. LoadHeader and SetShowHideSettings both check for it.
			m_Header = header;

			//
			// Required for Win32 Form Designer support
			//
			InitializeComponent();
		}
		//*********************************************************************
		//
		// NAME: Dispose
		//
		// DESCRIPTION:  Method called when we're destroying this object.  We 
		//               perform some basic house-keeping, clean up of resources
		//               and calling the base-class method.
		//
		// INPUT PARAMETERS:  N/A
		//
		// PROCESSING: If we're currently disposing of the class, dispose the
		//             components. Call the base-class method
		//             to perform whatever additional processing it needs
		//             to do to clean itself up.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		protected override void Dispose( bool disposing ){
			if(disposing){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		//*********************************************************************
		//
		// NAME: InitializeComponent
		//
		// DESCRIPTION: Windows Forms Designer code. This code sets up all the
		//              controls when loaded
		//
		// INPUT PARAMETERS:  N/A
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListLib.ColumnSettings));
			this.ColumnsToShow = new System.Windows.Forms.CheckedListBox();
			this.SettingsText = new System.Windows.Forms.Label();
			this.ControlButtons = new System.Windows.Forms.Panel();
			this.MoveUp = new System.Windows.Forms.Button();
			this.MoveDown = new System.Windows.Forms.Button();
			this.ShowColumn = new System.Windows.Forms.Button();
			this.HideColumn = new System.Windows.Forms.Button();
			this.Reset = new System.Windows.Forms.Button();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.ControlButtons.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ColumnsToShow dialog generated code
			// 
			resources.ApplyResources(this.ColumnsToShow, "ColumnsToShow");
			this.ColumnsToShow.Name = "ColumnsToShow";
			this.ColumnsToShow.Tag = "ColumnsToShow";
			this.ColumnsToShow.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
			this.ColumnsToShow.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemChecked);
			// 
			// SettingsText label generated code
			// 
			resources.ApplyResources(this.SettingsText, "SettingsText");
			this.SettingsText.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.SettingsText.Name = "SettingsText";
			this.SettingsText.Tag = "SettingsText";
			// 
			// ControlButtons panel generated code
			// 
			this.ControlButtons.Controls.Add(this.MoveUp);
			this.ControlButtons.Controls.Add(this.MoveDown);
			this.ControlButtons.Controls.Add(this.ShowColumn);
			this.ControlButtons.Controls.Add(this.HideColumn);
			this.ControlButtons.Controls.Add(this.Reset);
			resources.ApplyResources(this.ControlButtons, "ControlButtons");
			this.ControlButtons.Name = "ControlButtons";
			this.ControlButtons.Tag = "ControlButtons";
			// 
			// MoveUp pushbutton generated code
			// 
			resources.ApplyResources(this.MoveUp, "MoveUp");
			this.MoveUp.Name = "MoveUp";
			this.MoveUp.Click += new System.EventHandler(this.OnMoveUp);
			// 
			// MoveDown pushbutton generated code
			// 
			resources.ApplyResources(this.MoveDown, "MoveDown");
			this.MoveDown.Name = "MoveDown";
			this.MoveDown.Click += new System.EventHandler(this.OnMoveDown);
			// 
			// ShowColumn pushbutton generated code
			// 
			resources.ApplyResources(this.ShowColumn, "ShowColumn");
			this.ShowColumn.Name = "ShowColumn";
			this.ShowColumn.Click += new System.EventHandler(this.OnShow);
			// 
			// HideColumn pushbutton generated code
			// 
			resources.ApplyResources(this.HideColumn, "HideColumn");
			this.HideColumn.Name = "HideColumn";
			this.HideColumn.Click += new System.EventHandler(this.OnHide);
			// 
			// Reset pushbutton generated code
			// 
			resources.ApplyResources(this.Reset, "Reset");
			this.Reset.Name = "Reset";
			this.Reset.Click += new System.EventHandler(this.OnReset);
			// 
			// ButtonPanel panel generated code
			// 
			this.ButtonPanel.Controls.Add(this.IDCANCEL);
			this.ButtonPanel.Controls.Add(this.IDOK);
			this.ButtonPanel.Controls.Add(this.IDHELP);
			resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
			this.ButtonPanel.Name = "ButtonPanel";
			// 
			// IDCANCEL pushbutton generated code
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			this.IDCANCEL.Click += new System.EventHandler(this.OnCancel);
			// 
			// IDOK pushbutton generated code
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.OnOK);
			// 
			// IDHELP pushbutton generated code
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.Help_Click);
			// 
			// $this Dialog generated code
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.ControlButtons);
			this.Controls.Add(this.SettingsText);
			this.Controls.Add(this.ColumnsToShow);
			this.Controls.Add(this.ButtonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnSettings";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "ColumnSettings";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ControlButtons.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//*********************************************************************
		//
		// NAME: ColumnOrder
		//
		// DESCRIPTION:  Property method used to get the array of integers which
		//               defines the order of columns.
		//
		// PROCESSING: Return the internal table to the client
		//             
		//*********************************************************************
		public int[] ColumnOrder{
			get{
				// This is the internal array itself, so later moves or a Reset change what a
				// caller already holds. Moves write to it at once, so it reflects them even after
				// Cancel. It is null until the dialog has loaded. After a load with no header it
				// is empty.
				return(m_aIDMappingTable);
			}
		}

		#region Event Callbacks
		//*********************************************************************
		//
		// NAME: OnOK
		//
		// DESCRIPTION:   This method is called when the user presses OK
		//
		// INPUT PARAMETER:  object sender = sender of event
		//                   EventArgs event = the event passed
		//
		// PROCESSING: Apply the show/hide settings to the header and close dialog.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnOK(object sender, System.EventArgs e) {

			// Applied before Close so the header is updated by the time ShowDialog returns. The
			// button's DialogResult is OK, so the caller sees OK.
			SetShowHideSettings();

			Close();
		}
		//*********************************************************************
		//
		// NAME: OnLoad
		//
		// DESCRIPTION: Method called when the dialog is actually loaded. Load the
		//              header information and select the first item.
		//
		// INPUT PARAMETERS:  object sender = sender of event
		//                    EventArgs event = the event passed
		//
		// PROCESSING: Add the columns of the header into the list, then select
		//             the first item, which updates the state of the buttons.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnLoad(object sender, System.EventArgs e) {
			LoadHeader();
			if (ColumnsToShow.Items.Count > 0) {
				// Selecting row 0 raises SelectedIndexChanged, which sets the initial button
				// states. An empty list keeps the designer's states.
				ColumnsToShow.SetSelected(0, true);
			}
		}
		//*********************************************************************
		//
		// NAME: OnCancel
		//
		// DESCRIPTION:  Method called when the user presses Cancel, which
		//               closes the dialog just as if you hit the X in the
		//               upper corner.
		//
		// INPUT PARAMETER:  object sender = sender of event
		//                   EventArgs event = the event passed
		//
		// PROCESSING:  Call close
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnCancel(object sender, System.EventArgs e) {
			// The button's DialogResult is Cancel, and the header is not changed here.
			Close();
		}
		//*********************************************************************
		//
		// NAME: OnMoveDown
		//
		// DESCRIPTION:  Method called when the user presses the Move Down button.  
		//               This method moves the item's position in the list box 
		//               and in the internal order table.
		//
		// INPUT PARAMETER:  object sender = the sender
		//                   EventArgs event = the event passed
		//
		// PROCESSING: Initialize local variables. Shift the ID down in the array,
		//             and then move the item down in the list, keeping the
		//             check states.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnMoveDown(object sender, System.EventArgs e){
			try
			{
				int nCurrentSelection     = ColumnsToShow.SelectedIndex;

				if ( (nCurrentSelection >= 0) && 
					(nCurrentSelection < ColumnsToShow.Items.Count) ){
					// if we are at the bottom item in the list, we can't move down
					// anymore, otherwise it's okay to move down.
					//
					if (nCurrentSelection < ColumnsToShow.Items.Count - 1)
					{
						int nTempID               = 0;
						object objTempInfo        = null;
						bool bTempCurrentCheck    = false;
						bool bTempBelowCheck      = false;

						if( nCurrentSelection >= 0) {
							//
							// Select current item
							//
							nTempID               = m_aIDMappingTable[nCurrentSelection + 1 ]; 
							bTempCurrentCheck     = ColumnsToShow.GetItemChecked(nCurrentSelection);
							bTempBelowCheck       = ColumnsToShow.GetItemChecked(nCurrentSelection + 1);
							
							//
							// Actually shift the internal array before modifying the lists order
							//
							m_aIDMappingTable[nCurrentSelection + 1] = m_aIDMappingTable[nCurrentSelection];
							m_aIDMappingTable[nCurrentSelection]     = nTempID;
						}
							
						//
						// Move the item in the list itself.
						//
						objTempInfo = ColumnsToShow.Items[nCurrentSelection];
						// The item is re-inserted unchecked, so both check states were saved first
						// and are restored below. The item that was below now sits at the old
						// index.
						ColumnsToShow.Items.RemoveAt(nCurrentSelection);
						nCurrentSelection++;
						ColumnsToShow.Items.Insert(nCurrentSelection, objTempInfo);
						ColumnsToShow.SetItemChecked(nCurrentSelection, bTempCurrentCheck);
						ColumnsToShow.SetItemChecked(nCurrentSelection - 1, bTempBelowCheck);
					}

					// Reselecting raises SelectedIndexChanged, which enables or disables the move
					// and show/hide buttons for the new position. At the bottom row it just
					// reselects the same item.
					ColumnsToShow.SetSelected(nCurrentSelection, true);
				}
			}
			catch(System.Exception ex)
			{
				// Errors are reported to the user rather than thrown out of the click handler.
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: OnMoveUp
		//
		// DESCRIPTION:  Method called when the user presses the Move Up button.  
		//               This method moves the item's position in the list box 
		//               and in the internal order table.
		//
		// INPUT PARAMETER:  object sender = the sender
		//                   EventArgs event = the event passed
		//
		// PROCESSING: Initialize local variables. Shift the ID up in the array,
		//             and then move the item up in the list, keeping the
		//             check states.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnMoveUp(object sender, System.EventArgs e){
			try
			{
				int nCurrentSelection = ColumnsToShow.SelectedIndex;
				
				if ( (nCurrentSelection >= 0) && 
					 (nCurrentSelection < ColumnsToShow.Items.Count) ){
					//
					// if we are at the top of the list, we can't move up anymore,
					// else we are good to shift.
					//
					if (nCurrentSelection > 0){
						int  nTempID             = 0;
						object objTempInfo       = null;
						bool bTempCurrentCheck   = false;
						bool bTempAboveCheck     = false;

						if ( nCurrentSelection < m_aIDMappingTable.GetLength( 0 ) ) {
							nTempID               = m_aIDMappingTable[nCurrentSelection - 1 ];
							bTempCurrentCheck     = ColumnsToShow.GetItemChecked(nCurrentSelection);
							bTempAboveCheck       = ColumnsToShow.GetItemChecked(nCurrentSelection - 1);


							// Same swap as OnMoveDown, in the other direction. For example, with
							// selection 2 and table [5,7,9], the result is [5,9,7].
							m_aIDMappingTable[nCurrentSelection - 1] = m_aIDMappingTable[nCurrentSelection];
							m_aIDMappingTable[nCurrentSelection]     = nTempID;
						}
							
						//
						// Move the item in the list itself.
						//
						objTempInfo = ColumnsToShow.Items[nCurrentSelection];
						// Removing and re-inserting drops the check state, so the saved values are
						// put back on both rows below.
						ColumnsToShow.Items.RemoveAt(nCurrentSelection);
						nCurrentSelection--;
						ColumnsToShow.Items.Insert(nCurrentSelection, objTempInfo);
						ColumnsToShow.SetItemChecked(nCurrentSelection + 1, bTempAboveCheck);
						ColumnsToShow.SetItemChecked(nCurrentSelection, bTempCurrentCheck);
 					}

					// Keeps the moved item selected and refreshes the button states through
					// SelectedIndexChanged.
					ColumnsToShow.SetSelected(nCurrentSelection, true);

				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: OnShow
		//
		// DESCRIPTION:  Method called to show the currently hidden column.
		//
		// INPUT PARAMETER:  object sender = the sender
		//                   EventArgs event = the event passed
		//
		// PROCESSING: Checks to be sure someting is selected, then checks off the
		//             item as being shown.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnShow(object sender, System.EventArgs e){
			try
			{
				int nSelectedItem = ColumnsToShow.SelectedIndex;

				if ( (nSelectedItem >= 0) &&
					 (nSelectedItem < ColumnsToShow.Items.Count) ) {
					// SetItemChecked raises ItemCheck, which also sets the buttons. The explicit
					// assignments that follow leave them in their final state.
					ColumnsToShow.SetItemChecked(nSelectedItem, true);
					HideColumn.Enabled = true;
					ShowColumn.Enabled = false;
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: OnHide
		//
		// DESCRIPTION:  Method called when the user presses the Hide button.
		//
		// INPUT PARAMETER:  object sender = the sender
		//                   EventArgs event = the event passed
		//
		// PROCESSING: Check to be sure somethign is selected. Hide the checked
		//             item.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnHide(object sender, System.EventArgs e){
			try
			{
				int nSelectedItem = ColumnsToShow.SelectedIndex;

				if ( (nSelectedItem >= 0) &&
					 (nSelectedItem < ColumnsToShow.Items.Count) ) {
					// Same as OnShow: ItemCheck fires first, then these lines fix the final button
					// states.
					ColumnsToShow.SetItemChecked(nSelectedItem, false);
					HideColumn.Enabled = false;
					ShowColumn.Enabled = true;
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: OnSelectionChanged
		//
		// DESCRIPTION:  Method called when the selection of the item changes
		//
		// INPUT PARAMETER:  object sender = sender of event
		//                   EventArgs event = the event passed
		//
		// PROCESSING:  Update the control buttons
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnSelectionChanged(object sender, System.EventArgs e) {
			try
			{
				int nSelectedItem = ColumnsToShow.SelectedIndex;

				if ( (nSelectedItem >= 0) &&
					 (nSelectedItem < ColumnsToShow.Items.Count) ) {

					MoveDown.Enabled = true;
					MoveUp.Enabled = true;
					// The last-row test comes first. So in a one-item list, only Move Down is
					// disabled.
					if (nSelectedItem == ColumnsToShow.Items.Count - 1) {
						MoveDown.Enabled = false;
					} else if (nSelectedItem == 0) {
						MoveUp.Enabled = false;
					}

					if (ColumnsToShow.GetItemChecked(nSelectedItem)) {
						HideColumn.Enabled = true;
						ShowColumn.Enabled = false;
					} else {
						HideColumn.Enabled = false;
						ShowColumn.Enabled = true;
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: LoadHeader
		//
		// DESCRIPTION: Load header information into the control
		//
		// INPUT PARAMETERS:  N/A
		//
		// PROCESSING: Clear the id ordering data structure. Clear all items in
		//             the control list. Load all the items in the control list.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void LoadHeader() {

			//
			// Initialize the header list as new items are added
			//
			m_aIDMappingTable = new int[m_Header != null ? m_Header.Count : 0];

			ColumnsToShow.Items.Clear();

			//
			// Loop through the header and add the items into the list, checked
			// according to whether the column is shown.
			//
			if(m_Header != null && m_Header.Count > 0) {
				int i = 0;
				for(i = 0; i < m_Header.Count; i++) {
					// Keep a mapping table of ID to index. We need this later if we make changes.
					//
					m_aIDMappingTable[i] = m_Header[i].MemberID;

					ColumnsToShow.Items.Add(m_Header[ i ].Text);
					// The check mark mirrors the header's Show flag. The Show/Hide buttons and
					// OnOK both read it back.
					ColumnsToShow.SetItemChecked( i, m_Header[i].Show);
				}
			}
		}
		//*********************************************************************
		//
		// NAME: SetShowHideSettings
		//
		// DESCRIPTION: Show or hide columns.
		//
		// INPUT PARAMETERS:  N/A
		//
		// PROCESSING: Update the header with the visible/hidden columns
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void SetShowHideSettings() {
			// Called only from OnOK, so Cancel leaves the header's Show flags untouched.
			if (m_Header != null) {
				int i = 0;
				for(i = 0; i < ColumnsToShow.Items.Count; i++) {
					bool bFound = false;
					bool bState = ColumnsToShow.GetItemChecked(i);
					string sText = ColumnsToShow.Items[i].ToString();
					for(int j = 0; j < m_Header.Count && !bFound;  j++) {
						// Matching is by display text, not by position, because moves reorder the
						// list but not the header. The first header entry with that text wins, so
						// a later column with the same text is never updated. Only Show is written
						// back; the order stays in ColumnOrder.
						if (sText == m_Header[j].Text) {
							bFound = true;
							m_Header[j].Show = bState;
						}
					}
				}
			}
		}
		//*********************************************************************
		//
		// NAME: OnReset
		//
		// DESCRIPTION:  Method called when the user presses the Reset button.  
		//               This method resets all of the items in the list box.
		//
		// INPUT PARAMETER:  object sender = the sender
		//                   EventArgs event = the event passed
		//
		// PROCESSING:  Loop through and reinitialize all items as checked and
		//              in the same order as they were initially.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnReset(object sender, System.EventArgs e) {
			//
			// Reset must store it's values in the appropriate
			// member variables to take effect.
			//
                        
			try
			{
				int i = 0;
				for(i = 0; i < m_aIDMappingTable.GetLength(0); i++) {
					// The table becomes the identity order 0..n-1, which matches the
					// MemberID-sorted list built below.
					m_aIDMappingTable[i] = i;
				}

				ColumnsToShow.Items.Clear();
				int nIndex = 0;

				// Resort and show all items
				if(m_Header != null && m_Header.Count > 0) {
					for(nIndex = 0; nIndex < m_Header.Count; nIndex++) {
						for(i = 0; i < m_Header.Count; i++) {
							// Rebuilds the list in ascending MemberID order, so it expects the
							// MemberIDs to be exactly 0 to Count-1. For example, IDs [2,0,1] give
							// the list header[1], header[2], header[0] and the table [0,1,2]. An
							// ID outside that range is never added, and then
							// SetItemChecked(nIndex) points past the end and throws, which the
							// catch below reports.
							if (m_Header[i].MemberID == nIndex) {
								ColumnsToShow.Items.Add(m_Header[i].Text);
								// Reset shows every column, whatever its earlier Show value was.
								ColumnsToShow.SetItemChecked(nIndex, true);
							}
						}
					}
					// Selecting the first item raises SelectedIndexChanged so the button states
					// match the rebuilt list.
					ColumnsToShow.SelectedIndex = 0;
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: OnItemChecked
		//
		// DESCRIPTION:  Method called when someone clicks on an item.  The change
		//      		 is automatically made in the control, so all we need to do
		//				 is update the Show/Hide buttons.
		//
		// INPUT PARAMETER:  object sender = the sender
		//                   ItemCheckEventArgs e = the event passed
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnItemChecked(object sender, System.Windows.Forms.ItemCheckEventArgs e){
			// CheckedListBox raises ItemCheck before the new state is stored, so GetItemChecked
			// below still returns the old state. That is why the branches look inverted: an item
			// that is unchecked now is about to become shown, so Hide is enabled.
			try
			{
				int nCurrentSelection = ColumnsToShow.SelectedIndex;
				if ( (nCurrentSelection >= 0) && 
					 (nCurrentSelection < ColumnsToShow.Items.Count) ){
					// Update buttons
					if (!ColumnsToShow.GetItemChecked(nCurrentSelection)){
						HideColumn.Enabled = true;
						ShowColumn.Enabled = false;
					} else {
						HideColumn.Enabled = false;
						ShowColumn.Enabled = true;
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( this, ex.Message );
			}
		}
		//*********************************************************************
		//
		// NAME: Help_Click
		//
		// DESCRIPTION:  Method called when the user presses the help button
		//               invoke context sensitive help.
		//
		// INPUT PARAMETER:  N/A
		//
		// PROCESSING: Invoke Context-sensitive help.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void Help_Click(object sender, System.EventArgs e) {
			// The form's Tag, set in InitializeComponent, is the help context key. It must stay a
			// string for this cast.
			UtilityLib.ClientHelp.ShowContextHelp( this, (string)this.Tag);		
		}
		//*********************************************************************
		//
		// NAME: OnHelpRequested
		//
		// DESCRIPTION:  Method called when the user presses F1 -- invoke context
		//               sensitive help
		//
		// INPUT PARAMETERS: object sender = the sender
		//                   HelpEventArgs hlpevent = the help event
		//
		// PROCESSING:  Invoke context sensitive help.
		//
		// OUTPUT PARAMETERS:  N/A
		//
		// RETURN CODES:  N/A
		//
		//*********************************************************************
		private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent){
			UtilityLib.ClientHelp.ShowContextHelp( this, (string)this.Tag);		
			// Marking the event handled stops F1 from also reaching parent controls' help
			// handlers.
			hlpevent.Handled = true;
		}
		#endregion

		#region GUI Variables
		private System.Windows.Forms.CheckedListBox ColumnsToShow;
        private System.Windows.Forms.Label SettingsText;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel ControlButtons;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel ButtonPanel;
		private System.Windows.Forms.Button MoveUp;
		private System.Windows.Forms.Button MoveDown;
		private System.Windows.Forms.Button ShowColumn;
		private System.Windows.Forms.Button HideColumn;
		private System.Windows.Forms.Button Reset;
		#endregion

		#region Local Variables
		private ListHeader m_Header;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDHELP;
		private int[] m_aIDMappingTable;
		#endregion
	}
}
