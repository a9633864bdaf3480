using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using UtilityLib;
using DataLib;

namespace Connex
{

#region LinkBibDlg

internal class LinkBibDlg : Form
{

	private const int NUM_COLUMNS = 1;

	static System.Globalization.CultureInfo m_CI;
	static System.Resources.ResourceManager m_DialogResourceMgr;
	
	private AppDesktop m_App;
	protected System.Windows.Forms.Button IDCANCEL;
	protected System.Windows.Forms.Button IDOK;
	private System.Windows.Forms.Panel panel1;
	protected System.Windows.Forms.Button RemoveButton;
	private System.Windows.Forms.Label RetainedLabel;
	protected System.Windows.Forms.Button AddButton;
	protected System.Windows.Forms.Button MoveUpButton;
	protected System.Windows.Forms.Button MoveDownButton;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	private int m_nMaxMerges = -1;
	private System.Windows.Forms.TextBox textBox;
	private System.Windows.Forms.ListBox listBox;
	protected System.Windows.Forms.Button AddActiveButton;

	public LinkBibDlg(AppDesktop app)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		m_App = app;

		m_CI = AppDesktop.m_ci;
		// Read once here, so a change to the option takes effect only in a newly created dialog.
		m_nMaxMerges = m_App.m_Options.VELTARIXMaxMerges;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
		// Clears the application's reference to this dialog so a later request opens a fresh one
		// instead of using a disposed form.
		m_App.m_LinkBib = null;
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkBibDlg));
		this.IDCANCEL = new System.Windows.Forms.Button();
		this.IDOK = new System.Windows.Forms.Button();
		this.panel1 = new System.Windows.Forms.Panel();
		this.MoveDownButton = new System.Windows.Forms.Button();
		this.MoveUpButton = new System.Windows.Forms.Button();
		this.AddButton = new System.Windows.Forms.Button();
		this.RemoveButton = new System.Windows.Forms.Button();
		this.RetainedLabel = new System.Windows.Forms.Label();
		this.listBox = new System.Windows.Forms.ListBox();
		this.textBox = new System.Windows.Forms.TextBox();
		this.AddActiveButton = new System.Windows.Forms.Button();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// IDCANCEL
		// 
		resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
		this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
		this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.IDCANCEL.Name = "IDCANCEL";
		this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
		// 
		// IDOK
		// 
		resources.ApplyResources(this.IDOK, "IDOK");
		this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
		this.IDOK.Name = "IDOK";
		this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.MoveDownButton);
		this.panel1.Controls.Add(this.MoveUpButton);
		this.panel1.Controls.Add(this.AddButton);
		this.panel1.Controls.Add(this.RemoveButton);
		this.panel1.Controls.Add(this.IDOK);
		this.panel1.Controls.Add(this.IDCANCEL);
		resources.ApplyResources(this.panel1, "panel1");
		this.panel1.Name = "panel1";
		// 
		// MoveDownButton
		// 
		resources.ApplyResources(this.MoveDownButton, "MoveDownButton");
		this.MoveDownButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.MoveDownButton.Name = "MoveDownButton";
		this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
		// 
		// MoveUpButton
		// 
		resources.ApplyResources(this.MoveUpButton, "MoveUpButton");
		this.MoveUpButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.MoveUpButton.Name = "MoveUpButton";
		this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
		// 
		// AddButton
		// 
		resources.ApplyResources(this.AddButton, "AddButton");
		this.AddButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.AddButton.Name = "AddButton";
		this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
		// 
		// RemoveButton
		// 
		resources.ApplyResources(this.RemoveButton, "RemoveButton");
		this.RemoveButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.RemoveButton.Name = "RemoveButton";
		this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
		// 
		// RetainedLabel
		// 
		resources.ApplyResources(this.RetainedLabel, "RetainedLabel");
		this.RetainedLabel.Name = "RetainedLabel";
		// 
		// listBox
		// 
		resources.ApplyResources(this.listBox, "listBox");
		this.listBox.Name = "listBox";
		this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
		this.listBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBox_KeyUp);
		// 
		// textBox
		// 
		resources.ApplyResources(this.textBox, "textBox");
		this.textBox.HideSelection = false;
		this.textBox.Name = "textBox";
		this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
		this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
		// 
		// AddActiveButton
		// 
		resources.ApplyResources(this.AddActiveButton, "AddActiveButton");
		this.AddActiveButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.AddActiveButton.Name = "AddActiveButton";
		this.AddActiveButton.Click += new System.EventHandler(this.AddActiveButton_Click);
		// 
		// LinkBibDlg
		// 
		resources.ApplyResources(this, "$this");
		this.CancelButton = this.IDCANCEL;
		this.Controls.Add(this.textBox);
		this.Controls.Add(this.listBox);
		this.Controls.Add(this.RetainedLabel);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.AddActiveButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "LinkBibDlg";
		this.ShowInTaskbar = false;
		this.Tag = "LinkBibDlg";
		this.Closing += new System.ComponentModel.CancelEventHandler(this.LinkBibDlg_Closing);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LinkBibDlg_HelpRequested);
		this.Load += new System.EventHandler(this.LinkBibDlg_Load);
		this.panel1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private void LinkBibDlg_Load(object sender, System.EventArgs e)
	{
		//Initialize a resource manager for accessing dialog resource strings
		Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
		// Created on each load and stored in a static, so every instance shares the latest
		// manager.
		m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", thisExe);

		//Set the dialog position to its last position before it was closed
		int LocX = 0;
		int LocY = 0;
		bool bX = m_App.m_DialogSettings.GetSetting("LinkBibDlg", "XLocation", ref LocX);
		bool bY = m_App.m_DialogSettings.GetSetting("LinkBibDlg", "YLocation", ref LocY);
		if (bX && bY) 
		{
			// A negative saved position is ignored and the designer default location kept.
			if (LocX >= 0 && LocY >= 0) 
			{
				Point pt = new Point(LocX, LocY);
				this.DesktopLocation = pt;
			}
		}

		//Make sure buttons are correctly enabled/disabled
		EnableButtons();

	}

	private void IDHELP_Click(object sender, System.EventArgs e) 
	{
		ClientHelp.ShowContextHelp(this, (string)this.Tag);
	}

	private void LinkBibDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
	{
	  ClientHelp.ShowContextHelp(this, (string)this.Tag);
	  hlpevent.Handled = true;
	}

	private void EnableButtons()
	{
		int index = listBox.SelectedIndex;
		int count = listBox.Items.Count;
				
		if (textBox.Text == "") 
		{
			AddButton.Enabled = false;
		}
		else 
		{
			AddButton.Enabled = true;
		}
		if (index > -1) 
		{
			RemoveButton.Enabled = true;
		}
		else 
		{
			RemoveButton.Enabled = false;
		}
		if (index > 0) 
		{
			MoveUpButton.Enabled = true;
		}
		else
		{
			MoveUpButton.Enabled = false;
		}
		// Move Down needs a selection that is not the last item; Move Up needs one that is not the
		// first.
		if ((index > -1) && (index < count - 1)) 
		{
			MoveDownButton.Enabled = true;
		}
		else
		{
			MoveDownButton.Enabled = false;
		}
		// Linking needs at least two numbers, so OK stays disabled until the list holds two or
		// more.
		if (count > 1)
		{
			IDOK.Enabled = true;
		}
		else
		{
			IDOK.Enabled = false;
		}
	}

	public bool AddVELTARIXNumber(long lVELTARIXNum)
	{
		bool bRet = true;

		// A limit of -1 means no maximum. With a limit of 5, a sixth number is refused because the
		// count already equals 5.
		if ((m_nMaxMerges > -1) && (listBox.Items.Count >= m_nMaxMerges)) 
		{
			string s = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXMaxMergesHitError", AppDesktop.m_ci);
			s += " " + m_nMaxMerges.ToString();
			MessageBox.Show(m_App, s, m_App.AppName, MessageBoxButtons.OK);
			bRet = false;
		}
		else if (Exists(lVELTARIXNum.ToString())) 
		{
			// Is already in the list.
			// Just pop a message reminder and let them adjust the list.
			string s = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXMergeNumberExists", AppDesktop.m_ci);
			s += " " + lVELTARIXNum.ToString();
			MessageBox.Show(m_App, s, m_App.AppName, MessageBoxButtons.OK);
		}
		else 
		{
			int index = listBox.Items.Add(lVELTARIXNum.ToString());
			// Selecting the new entry lets the move and remove buttons act on it straight away.
			if (index > -1 && index < listBox.Items.Count) 
			{
				listBox.SelectedIndex = index;
			}
		}
		EnableButtons();
		return bRet;
	}

	/// <summary>
	/// Search for an VELTARIX number at the list of VELTARIX numbers to contribute to.
	/// </summary>
	/// <param name="sVELTARIXNumber">The VELTARIX number to look for.</param>
	/// <returns>
	/// <b>true</b> if the VELTARIX number appears in the list.
	/// <b>false</b> if it does not.
	/// </returns>
	private bool Exists(string sVELTARIXNumber) 
	{
		bool bRet = false;
		if (listBox.FindStringExact(sVELTARIXNumber, -1) > -1) 
		{
			// Already in the list.
			bRet = true;
		}
		return bRet;
	}

	private void AddButton_Click(object sender, System.EventArgs e)
	{
		AddNumber();
	}

	/// <summary>
	/// Add a new number to the list.
	/// 
	/// It will be rejected if:
	///  - the number is already in the list.
	///	 - the number exceeds the maximum merge count.
	///	 - the number is not valid (numeric).
	/// </summary>
	private void AddNumber()
	{
		if ((textBox.Text != null) && (textBox.Text != "")) 
		{
			string s = textBox.Text;
			// Strip off leading * or # before forming the number
			if (s.StartsWith("*") || s.StartsWith("#")) 
			{
				s = s.Substring(1, s.Length-1);
			}
			try 
			{
				// Int64.Parse also throws on overflow, so a number beyond the long range gets the
				// same non-numeric message as letters do.
				long lNum = System.Int64.Parse(s);
				AddVELTARIXNumber(lNum);
			} 
			catch 
			{
				string em = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXLinkBibNonNumericError", AppDesktop.m_ci);
				MessageBox.Show(m_App, em, m_App.AppName, MessageBoxButtons.OK);
			}
			finally 
			{
				// Runs on success and failure alike so the next number can be typed over the old
				// text.
				textBox.Focus();
				textBox.SelectAll();
			}
		}
		EnableButtons();

	}

	private void MoveUpButton_Click(object sender, System.EventArgs e)
	{
		if (MoveUpButton.Enabled && listBox.Items.Count > 1) 
		{
			int i = listBox.SelectedIndex;
			// The bounds check guards against a stale selection even though the button state
			// should already prevent it.
			if ((i > 0) && (i < listBox.Items.Count)) 
			{
				string s = (string)listBox.Items[i];
				listBox.Items[i] = listBox.Items[i-1];
				listBox.Items[i-1] = s;
				listBox.SelectedIndex = i-1;
			}
		}
		EnableButtons();
	}

	private void MoveDownButton_Click(object sender, System.EventArgs e)
	{
		if (MoveDownButton.Enabled && listBox.Items.Count > 1) 
		{
			int i = listBox.SelectedIndex;
			if ((i > -1) && (i < listBox.Items.Count-1)) 
			{
				string s = (string)listBox.Items[i];
				listBox.Items[i] = listBox.Items[i+1];
				listBox.Items[i+1] = s;
				listBox.SelectedIndex = i+1;
			}
		}
		EnableButtons();
	}

	private void RemoveButton_Click(object sender, System.EventArgs e)
	{
		DeleteNumber();
	}

	/// <summary>
	/// Remove a selected VELTARIX number from the list and
	/// decide which list item to select next - if any.
	/// </summary>
	private void DeleteNumber()
	{
		if (listBox.Items.Count > 0) 
		{
			int nSelIndex = listBox.SelectedIndex;
			// RemoveAt throws when nothing is selected (SelectedIndex -1); this relies on Remove
			// being enabled only with a selection and on the Delete key path checking that first.
			listBox.Items.RemoveAt(nSelIndex);

			// After removal the item that followed now sits at nSelIndex; if the last item went,
			// fall back to the new last one, and select nothing when the list is empty.
			if (nSelIndex < listBox.Items.Count) 
			{
				// Select the item which now occupies the
				// location where the deleted item was located.
				listBox.SelectedIndex = nSelIndex;
			}
			else if (listBox.Items.Count > 0) 
			{
				// If nothing is in the location where the
				// item was deleted, select the last item
				// in the list.
				listBox.SelectedIndex = listBox.Items.Count-1;
			}
		}
		EnableButtons();
	}


	private void AddActiveButton_Click(object sender, System.EventArgs e)
	{
		m_App.AddRecordsToLinkBibDialog();
	}


	private void textBox_TextChanged(object sender, System.EventArgs e)
	{
		EnableButtons();
	}


	private void textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Handled stops Return from reaching the form; when Add is disabled, e.g. with empty text,
		// the key passes through unchanged.
		if (e.KeyCode == System.Windows.Forms.Keys.Return) 
		{
			if (AddButton.Enabled) 
			{
				AddNumber();
				EnableButtons();
				e.Handled = true;
			}
		}
	}


	private void listBox_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		EnableButtons();
	}



	private void listBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == System.Windows.Forms.Keys.Delete) 
		{
			if (RemoveButton.Enabled) 
			{
				DeleteNumber();
			}
		}
		EnableButtons();
	}

	private void IDCANCEL_Click(object sender, System.EventArgs e)
	{
		this.Close();		
	}

	private void IDOK_Click(object sender, System.EventArgs e)
	{
		string[] sVELTARIXNumbers = new string[listBox.Items.Count];
		for (int i=0; i < listBox.Items.Count; i++) 
		{
			sVELTARIXNumbers[i] = (string)listBox.Items[i];
		}	

		// Numbers are passed in their on-screen order, so the reorder buttons decide the order the
		// command receives.
		m_App.LaunchLinkBibCommand(sVELTARIXNumbers);
	}

	private void LinkBibDlg_Closing(object sender, CancelEventArgs e)
	{
        // Record this dialog position in the DialogSettings xml file
		int LocX = this.Location.X;
		int LocY = this.Location.Y;
		// Saved on every close, including Cancel, so the next Load restores this position.
		m_App.m_DialogSettings.SaveSetting("LinkBibDlg", "XLocation", LocX);
		m_App.m_DialogSettings.SaveSetting("LinkBibDlg", "YLocation", LocY);
	}

}
#endregion


internal class HitListArray : System.Collections.CollectionBase
{
	public void Add(HitList hitList) 
	{
		// Eliminate prior occurrences of the same list type.
		for (int i=0; i < Count; i++) 
		{
			// Forward scan with RemoveAt(i) shifts the next entry into slot i, which the loop then
			// skips, so two adjacent entries of the same type can leave one behind; Remove scans
			// backwards to avoid that.
			HitList hlCur = (HitList)List[i];
			if (hlCur.Type == hitList.Type) 
			{
				this.RemoveAt(i);
			}
		}

		// Add this hit list at the end of the list.
		List.Add(hitList);
	}

	public void Remove(HitList.ListType eType) 
	{
		// Walking from the end keeps the indexes of unvisited entries valid as matches are
		// removed, so every entry of the type goes.
		for (int i=Count-1; i >= 0; i--) 
		{
			HitList hlCur = (HitList)List[i];
			if (hlCur.Type == eType) 
			{
				this.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Gets a particular hit list object from the HitList array.
	/// </summary>
	/// <param name="eType">Specifies type of list to find.</param>
	/// <returns>HitList object is returned, or null if no matching list is found.
	/// </returns>
	public HitList Get(HitList.ListType eType) 
	{
		HitList hlMatch = null;
		HitList hlCur = null;

		// Stops at the first match, so if several entries share a type the earliest one is
		// returned; null when none match or the array is empty.
		for (int i=0; i < Count && hlMatch == null; i++) 
		{
			hlCur = (HitList)List[i];
			if (hlCur.Type == eType) 
			{
				hlMatch = hlCur;
			}
		}

		return hlMatch;
	}


}

}
