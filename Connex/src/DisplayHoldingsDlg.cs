/*
 * Shows the holdings of the current record as HTML in a modal dialog. The caller sets appDesktop
 * and, if needed, holdingsType, then calls LoadHoldings. LoadHoldings asks the host session for
 * holdings of the chosen type and passes the result to FormatHoldings, which builds a summary
 * header, the bibliographic text and a table of state codes with their institution codes. The HTML
 * goes into the embedded browser control, which the Print button prints. Help and F1 both open
 * context help keyed by the form's Tag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.Resources;

namespace Connex
{
	/// <summary>
	/// Dialog that displays the holdings of the current record.
	/// </summary>
	internal class DisplayHoldingsDlg : System.Windows.Forms.Form
	{
		// define class scope references to service providers
		private AppDesktop m_appDesktop;

		// Public read-write accessors
		public AppDesktop appDesktop
		{
			// Write-only. It must be set before LoadHoldings runs, because LoadHoldings
			// dereferences it for the host session, options and user info.
			set { m_appDesktop = value; }
		}

        // Holding type to display
        public ConnexionUISchema.holdingsType holdingsType
        {
            get { return m_holdingsType; }
            set { m_holdingsType = value; }
        }
        /// <summary>
        /// Starts as defaultHoldings. FormatHoldings picks its heading from this value, and any
        /// value without its own case also gets the default heading.
        /// </summary>
        private ConnexionUISchema.holdingsType m_holdingsType = ConnexionUISchema.holdingsType.defaultHoldings;

		// define class scope variables
        private Hashtable m_StatesTerritoriesNames = new Hashtable();
		
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Button btnPrint;
		private UtilityLib.WebBrowser webMain;
        private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public DisplayHoldingsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayHoldingsDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.webMain = new UtilityLib.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Name = "IDOK";
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // webMain
            // 
            resources.ApplyResources(this.webMain, "webMain");
            this.webMain.BackColor = System.Drawing.SystemColors.Window;
            this.webMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.webMain.bPromptUser = true;
            this.webMain.HTML = "webBrowser1";
            this.webMain.KillNewWindows = false;
            this.webMain.Name = "webMain";
            this.webMain.ScrollBars = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Name = "panel1";
            // 
            // DisplayHoldingsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDOK;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.webMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayHoldingsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "DisplayHoldingsDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DisplayHoldingsDlg_HelpRequested);
            this.Load += new System.EventHandler(this.DisplayHoldingsDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		// Form Load
		private void DisplayHoldingsDlg_Load(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Called by FormatHoldings only while m_StatesTerritoriesNames is empty.
        /// </summary>
        private void LoadStatesTerritoriesNames()
        {
           
        }


		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag holds the help context key, so the button and F1 open the same topic.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		// F1 Help
		private void DisplayHoldingsDlg_HelpRequested ( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marks the request handled so F1 is not passed on to a parent control.
			hlpevent.Handled = true;
		}
		#region Holdings Display Logic

        //===========================================================
        // LoadHoldings
        // This function obtains the holdings of the current record
        // via the host session and displays them as HTML.
        // Returns:
        //		true
        //==========================================================
        public bool LoadHoldings()
        {
            string sBibText = null;
            bool bHeld = false;
            bool bTooManyHoldings = false;
            int nHoldings = 0;
            string sHTML = "";
            // The wait cursor stays on for the host round trip and the HTML build, and is reset to
            // the default before returning.
            Cursor.Current = Cursors.WaitCursor;

            // Get holdings information and list of holding institutions
            ConnexionUISchema.displayHoldingsResponseHoldingsInfo[] holdingsInfo = null;
            // FormatHoldings runs only when the call succeeds and also returns a holdings array. A
            // failed call or a null array falls through to the no-holdings message.
            if (m_appDesktop.m_HostSession.GetHoldingsInfo(m_holdingsType,
                false,
                out sBibText, 
                out nHoldings, 
                out bHeld, 
                out bTooManyHoldings,
                out holdingsInfo) && holdingsInfo != null)
            {
                sHTML = FormatHoldings(sBibText, nHoldings, bHeld, holdingsInfo);
            }
            else
            {
                sHTML = "<br><br><center><span style='font: bold 10pt verdana; color: darkgreen;'>";
                string sNoHoldings = AppDesktop.m_MessageResourceMgr.GetString("NoHoldingsFoundForThisRecord",
                                                                                AppDesktop.m_ci);
                sHTML += sNoHoldings + "</span></center>";
            }

            // Replaces the designer's placeholder HTML, and sets the font from the user's record
            // font option.
            webMain.HTML = sHTML;
            webMain.Style = "font-family: " + m_appDesktop.m_Options.RecFontName;
            webMain.BgColor = SystemColors.Window;
            webMain.Refresh();

            Cursor.Current = Cursors.Default;
            // Always returns true, including when the no-holdings message is shown.
            return true;
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            webMain.PrintPage(false);
        }
        #endregion

		#region HTML Formatting Functions
		
		// Format holdings HTML
		private string FormatHoldings(string sBibText, int nHoldings, bool bHeld, ConnexionUISchema.displayHoldingsResponseHoldingsInfo[] holdingsInfo)
		{
            if (m_StatesTerritoriesNames.Count == 0)
                LoadStatesTerritoriesNames();

			StringBuilder sHTML = new StringBuilder();

			//==========================
			// Results header line
     		String sHeader = "<html><body>";
			sHTML.Append(sHeader);

            // Line 1
			string sHoldLine1 = "Default ";
            // Chooses the localized heading for the holdings scope. allHoldings, regionHoldings
            // and stateHoldings have their own resource strings, and every other value uses
            // HoldingsDefault.
            switch(m_holdingsType) 
			{
				case ConnexionUISchema.holdingsType.allHoldings:
					sHoldLine1 = AppDesktop.m_MessageResourceMgr.GetString("HoldingsAll",
																		  AppDesktop.m_ci);
					break;
				case ConnexionUISchema.holdingsType.regionHoldings:
					sHoldLine1 = AppDesktop.m_MessageResourceMgr.GetString("HoldingsRegional",
																		   AppDesktop.m_ci);
					break;
                case ConnexionUISchema.holdingsType.stateHoldings:
					sHoldLine1 = AppDesktop.m_MessageResourceMgr.GetString("HoldingsStateSpace",
																		   AppDesktop.m_ci);
					break;
				default:
					sHoldLine1 = AppDesktop.m_MessageResourceMgr.GetString("HoldingsDefault",
																		   AppDesktop.m_ci);
					break;
			}

			sHTML.Append(sHoldLine1);
			sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsLocationsDash",
																		 AppDesktop.m_ci));
			if (!bHeld)
			    sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsNoHolds",
                                                                       AppDesktop.m_ci));
			else {
				sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsHeldBy",
																		 AppDesktop.m_ci));
				// When the user's institution holds the record, the host's count includes it, so
				// one is subtracted to leave only the others. For example, a count of 5 with bHeld
				// true is shown as 4.
				nHoldings--;
			}

			// The header reads as the user's institution code, a dash, then the count of other
			// holders.
			sHTML.Append(m_appDesktop.m_UserInfo.InstCode);	
			sHTML.Append(" - ");
			sHTML.Append(nHoldings.ToString());

			// Only counts above 1 use the plural resource, so 0 and 1 both use the singular
			// wording.
			if (nHoldings > 1)
				sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsOtherHoldings",
																		 AppDesktop.m_ci));
			else
				sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsOtherHolding",
																		 AppDesktop.m_ci));

            sHTML.Append("<br><hr>");

            // Add the bibliographic holdings text
            sHTML.Append(sBibText);
            sHTML.Append("<hr>");
            
            // The outer table has a State column and a Locations column. Each state then adds its
            // own nested table.
            sHTML.Append("<pre><table border=0>");
            
            sHTML.Append("<tr><td><font size=-1><strong>");
			sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsState",
																		 AppDesktop.m_ci));
			sHTML.Append("</strong></font></td><td><font size=-1><strong>");			;
			sHTML.Append(AppDesktop.m_MessageResourceMgr.GetString("HoldingsLocations",
																		 AppDesktop.m_ci));
            sHTML.Append("</strong></font></td></tr>");
			
			// Display the holdings data
			foreach (ConnexionUISchema.displayHoldingsResponseHoldingsInfo holdingInfo in holdingsInfo)
			{
				// Create a second table to display this state/territory and its institutions
                sHTML.Append("<table border=0>");
    
                sHTML.Append("<tr><td valign=top>");
               
                string sFullStateName = "";
                    
                sHTML.Append("<div style='cursor: default' title='");
				sHTML.Append(sFullStateName);
				sHTML.Append("'><font size=-1>");
				// The state code and institution names and codes are HTML-encoded so that
				// characters such as & or < from the host are displayed as text.
				sHTML.Append(WebUtility.HtmlEncode(holdingInfo.stateCode));
				sHTML.Append("</div></font></td>");

				// Write the institutions out in HTML columns
				if (holdingInfo.institutionInfo != null)
				{
                    // -1 marks the first institution. That one goes on the same row as the state
                    // cell, so no leading blank cell is written for it.
                    int nColumn = -1;
					foreach (ConnexionUISchema.displayHoldingsResponseHoldingsInfoInstitutionInfo instInfo in holdingInfo.institutionInfo)
					{
						// Each row after the first starts with a blank cell under the state
						// column, so the institution codes line up.
						if (nColumn == 1)
							sHTML.Append("<tr><td>&nbsp;</td>");
						if (nColumn == -1)
							nColumn = 1;
						sHTML.Append("<td valign=top>");
						sHTML.Append("<div style='cursor: default' title='");
						sHTML.Append(WebUtility.HtmlEncode(instInfo.instName));
						sHTML.Append("'><font size=-1>");
						sHTML.Append(WebUtility.HtmlEncode(instInfo.instCode));
						sHTML.Append("</font></div></td>");
                        nColumn++;
 
						// The column counter goes from 1 to 9, so each row holds eight
						// institutions. The ninth institution starts a new row with a blank
						// leading cell.
						if (nColumn == 9) // Number of institutions per row
						{
							sHTML.Append("</tr>");
							nColumn = 1;
						}
					}
					if (nColumn < 9)
					{
						sHTML.Append("<td valign=top colspan=");
						// Fills the rest of the last row with one spanning blank cell. For
						// example, after 3 institutions nColumn is 4, so the filler spans 9 - 4 =
						// 5 columns. That makes the state cell, 3 codes and 5 filler columns add
						// up to nine.
						nColumn = 9 - nColumn;
						sHTML.Append(nColumn.ToString());
						sHTML.Append(">&nbsp;</td></tr>");
					}
					sHTML.Append("</table>");
				}
				
				// End table for this state/territory
				sHTML.Append("</td></tr>");
			}
            // End table
            sHTML.Append("</table></pre>");
			// End the HTML tags
			sHTML.Append("</body></html>");
			return sHTML.ToString();
		}
        #endregion

	}
}
