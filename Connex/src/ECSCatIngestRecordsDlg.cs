/*
 * Collects an institution symbol, a numeric order ID and, when the Item IDs option is chosen, a
 * list of item IDs, and exposes them through read-only properties once the OK click handler has
 * read them. IDOK_Click and ValidateInstSymbol report each problem in a message box and clear
 * m_bCanClose. The FormClosing handler then cancels that one close and sets the flag back, so the
 * dialog stays open for correction. Load sets the flag at the start of each showing.
 */
using System;
using System.Collections.Generic;

namespace Connex
{
	/// <summary>
	/// Summary description for ECSCatIngestRecordsDlg.
	/// </summary>
	public class ECSCatIngestRecordsDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// One-shot permission to close: any failed check sets it false, and the FormClosing
		/// handler consumes it, cancelling exactly one close and setting it back to true.
		/// </summary>
		private bool m_bCanClose;
		private String m_sInstSymbol;
		private String m_sOrderId;
		/// <summary>
		/// Holds the non-empty lines of the Item IDs box; when the Order ID option is checked it is
		/// not touched and keeps the value from any earlier click.
		/// </summary>
		private String[] m_saItemIds;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.TextBox OrderIDTextbox;
		private System.Windows.Forms.TextBox ItemIDsTextbox;
		private System.Windows.Forms.RadioButton OrderIdRadio;
		private System.Windows.Forms.RadioButton ItemIDsRadio;
		private System.Windows.Forms.TextBox InstSymbolTextbox;
		private System.Windows.Forms.Label InstSymbolLabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label OrderIDLabel;
		private String m_sMBCaption = "VELTARIX Connexion - ECS Cataloging";


		public ECSCatIngestRecordsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public String InstSymbol
		{
			get
			{
				return m_sInstSymbol;
			}
		}

		public String OrderId
		{
			get
			{
				return m_sOrderId;
			}
		}

		public String[] ItemIds
		{
			get
			{
				return m_saItemIds;
			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// The order ID is required in both modes, and this check returns before the symbol is
			// read, so InstSymbol keeps its earlier value.
			if (OrderIDTextbox.Text == null || OrderIDTextbox.Text.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show(this, "An Order ID is required", m_sMBCaption);
				m_bCanClose = false;
				return;
			}

			m_sInstSymbol = InstSymbolTextbox.Text.Trim();
			// On an invalid symbol nothing else is read, so OrderId and ItemIds keep the values
			// from any earlier click.
			if (ValidateInstSymbol())
			{

				string cleaned = OrderIDTextbox.Text;
				if (cleaned != null && cleaned.Length > 0)
				{
					// A non-numeric ID is selected for retyping, but the handler carries on to the
					// item check, so a second message can follow.
					if (!UtilityLib.Utility.IsNumeric(cleaned))
					{
						System.Windows.Forms.MessageBox.Show(this, "OrderID must be numeric", m_sMBCaption);
						OrderIDTextbox.Focus();
						OrderIDTextbox.SelectionStart = 0;
						OrderIDTextbox.SelectionLength = cleaned.Length;
						m_sOrderId = null;
						m_bCanClose = false;
					}
					else
					{
						m_sOrderId = cleaned;
					}
				}

				if (!OrderIdRadio.Checked)
				{
					if (ItemIDsTextbox == null || ItemIDsTextbox.Text.Length == 0)
					{
						System.Windows.Forms.MessageBox.Show(this, "One or more Item IDs are required", m_sMBCaption);
						ItemIDsTextbox.Focus();
						ItemIDsTextbox.SelectionStart = 0;
						m_bCanClose = false;
						return;
					}

					String checked_string = ItemIDsTextbox.Text;
					if (checked_string != null && checked_string.Length > 0)
					{
						List<string> lItemIDs = new List<string>();
						// Example: "101\r\n\r\n205" splits into "101\r", "\r" and "205"; trimming
						// '\r' and dropping empty entries leaves "101" and "205".
						String[] strings = checked_string.Split('\n');
						if (strings != null)
						{
							m_saItemIds = new string[strings.Length];
							foreach (String item in strings)
							{
								// remove any extra \r 
								String string_to_add = item.Trim('\r');
								if (string_to_add.Length > 0)
								{
									lItemIDs.Add(string_to_add);
								}
							}
						}
						if (lItemIDs != null && lItemIDs.Count > 0)
						{
							m_saItemIds = lItemIDs.ToArray();
						}
					}
				}
			}
		}

		// Check institution symbol
		//		cannot contain any of the following characters
		//			\/:*?"<>|
		private bool ValidateInstSymbol()
		{
			// if institution symbol is valid then return true otherwise return false
			bool validInstSymbol = true;

			// invalid characters in an institution symbol
			Char[] chArayInvalidChars = {'\\', '/', ':', '*', '?',
									   '"', '<', '>', '|'};
			// An empty symbol passes; only the nine listed characters fail it.
			if (m_sInstSymbol.Length > 0 && m_sInstSymbol.IndexOfAny(chArayInvalidChars) > -1)
			{
				validInstSymbol = false;

				// set to prevent close of the dialog 
				m_bCanClose = false;

				// inform the user
				System.Windows.Forms.MessageBox.Show(this, "Institution Symbol can not contain any of the following characters: \r\n\r\n\\/:*?\"<>|", m_sMBCaption);
			}

			return validInstSymbol;
		}

		private void ECSCatIngestRecordsDlg_Load(object sender, System.EventArgs e)
		{
			// Allow to close
			m_bCanClose = true;
		}

		private void ECSCatIngestRecordsDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECSCatIngestRecordsDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.OrderIDTextbox = new System.Windows.Forms.TextBox();
			this.ItemIDsTextbox = new System.Windows.Forms.TextBox();
			this.OrderIdRadio = new System.Windows.Forms.RadioButton();
			this.ItemIDsRadio = new System.Windows.Forms.RadioButton();
			this.InstSymbolTextbox = new System.Windows.Forms.TextBox();
			this.InstSymbolLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.OrderIDLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Name = "panel1";
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
			// OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
			// and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
			this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
			// 
			// OrderIDTextbox
			// 
			resources.ApplyResources(this.OrderIDTextbox, "OrderIDTextbox");
			this.OrderIDTextbox.Name = "OrderIDTextbox";
			this.OrderIDTextbox.Tag = "OrderIDInputTextBox";
			// 
			// ItemIDsTextbox
			// 
			resources.ApplyResources(this.ItemIDsTextbox, "ItemIDsTextbox");
			this.ItemIDsTextbox.Name = "ItemIDsTextbox";
			this.ItemIDsTextbox.Tag = "ItemIDsInputTextBox";
			// 
			// OrderIdRadio
			// 
			resources.ApplyResources(this.OrderIdRadio, "OrderIdRadio");
			this.OrderIdRadio.Checked = true;
			this.OrderIdRadio.Name = "OrderIdRadio";
			this.OrderIdRadio.TabStop = true;
			this.OrderIdRadio.UseVisualStyleBackColor = true;
			// 
			// ItemIDsRadio
			// 
			resources.ApplyResources(this.ItemIDsRadio, "ItemIDsRadio");
			this.ItemIDsRadio.Name = "ItemIDsRadio";
			this.ItemIDsRadio.UseVisualStyleBackColor = true;
			// 
			// InstSymbolTextbox
			// 
			resources.ApplyResources(this.InstSymbolTextbox, "InstSymbolTextbox");
			this.InstSymbolTextbox.Name = "InstSymbolTextbox";
			// 
			// InstSymbolLabel
			// 
			resources.ApplyResources(this.InstSymbolLabel, "InstSymbolLabel");
			this.InstSymbolLabel.Name = "InstSymbolLabel";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.OrderIdRadio);
			this.panel2.Controls.Add(this.ItemIDsRadio);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// OrderIDLabel
			// 
			resources.ApplyResources(this.OrderIDLabel, "OrderIDLabel");
			this.OrderIDLabel.Name = "OrderIDLabel";
			// 
			// ECSCatIngestRecordsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.ItemIDsTextbox);
			this.Controls.Add(this.OrderIDLabel);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.InstSymbolLabel);
			this.Controls.Add(this.InstSymbolTextbox);
			this.Controls.Add(this.OrderIDTextbox);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ECSCatIngestRecordsDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "ECSCatIngestRecordsDlg";
			this.Load += new System.EventHandler(this.ECSCatIngestRecordsDlg_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ECSCatIngestRecordsDlg_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
