/*
 * Turns editing and job states into localized text for status panes owned by a parent AppDesktop
 * form, not by this StatusBar's own panels. Most setters look up a label prefix in
 * AppDesktop.m_MessageResourceMgr with the shared culture AppDesktop.m_ci, then append a state
 * suffix or a caller value. They do nothing if the parent, the pane, the resource objects or the
 * lookup are null. They cache the result in a public ...Text field and skip only the pane write
 * while m_bDisableVisualUpdate is set, so callers can bracket changes with BeginUpdate and
 * EndUpdate. Timeout, edited, X-of-X and insert-mode members write panes directly.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Summary description for ConnexionStatus.
	/// </summary>
	internal class ConnexionStatusBar: StatusBar
	{
		/// <summary>
		/// Form whose pane properties (StatusExport, StatusSource and the rest) receive the text.
		/// It stays null until SetParent or the three-argument constructor sets it, and while it is
		/// null the guarded members do nothing.
		/// </summary>
		private AppDesktop m_ParentForm;
		/// <summary>
		/// True means overtype and false means insert. It starts false, so a new bar is in insert
		/// mode.
		/// </summary>
		private bool m_bOverTypeMode;
		// Set this value true to prevent updating the StatusBar while its status values are being written.
		private bool m_bDisableVisualUpdate;
		/// <summary>
		/// Created by InitializeComponent; nothing else in this class adds to it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These fields hold the last text each setter composed, and they are kept even when the
		/// pane write is skipped because updates are disabled. Produce, AddToAF and AddToZENDATRA
		/// all write ProduceText. An eBlank or blank-cell state leaves a field as an empty string.
		/// </summary>
		public string DeleteHoldingsText;
		public string ExportText;
		public string LabelText;
		public string ProduceText;
		public string SubmitText;
		public string ReplaceText;
		public string ReportErrorText;
		public string UpdateHoldingsText;
		public string ValidateText;
		public string SourceText;
		public string MyStatusText;
		public string WorkflowText;
		public string InstCodeText;

		/// <summary>
		/// Needed after the parameterless or container-only constructors, which leave the parent
		/// null. Until this runs, the setters have no pane to write to.
		/// </summary>
		public void SetParent(AppDesktop parentForm)
		{
			m_ParentForm = parentForm;
		}

		/// <summary>
		/// While the flag is set, setters still refresh their cached ...Text fields and skip only
		/// the pane write. SetTimeOut, Edited, SetX_of_X, BlankMyStatus and the insert-mode members
		/// ignore the flag.
		/// </summary>
		public void BeginUpdate()
		{
			// Use to prevent updating the Status Bar while its status values are being written.
			m_bDisableVisualUpdate = true;
		}

		/// <summary>
		/// This only clears the flag and does not copy the cached texts into the panes. Panes keep
		/// their old text until a setter runs again.
		/// </summary>
		public void EndUpdate()
		{
			// Use to prevent updating the Status Bar while its status values are being written.
			m_bDisableVisualUpdate = false;
		}
		/// <summary>
		/// Adding itself to the container lets the container dispose it along with its other
		/// components.
		/// </summary>
		public ConnexionStatusBar(System.ComponentModel.IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			InitializeComponent();
		}

		public ConnexionStatusBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the parent directly and shows "INS" in the insert-mode pane, matching the false
		/// default of m_bOverTypeMode. The null checks allow a missing parent or pane.
		/// </summary>
		public ConnexionStatusBar(System.ComponentModel.IContainer container, AppDesktop parentForm)
		{
			InitializeComponent();

			m_ParentForm = parentForm;

			// initialize the status bar with the defaults
			m_bOverTypeMode = false;

			if(m_ParentForm != null && m_ParentForm.StatusInsertMode != null)
				m_ParentForm.StatusInsertMode.Text = "INS";
		}

		/// <summary>
		/// The same flag that BeginUpdate sets and EndUpdate clears.
		/// </summary>
		public bool DisableVisualUpdate
		{
			get {return m_bDisableVisualUpdate;}
			set {m_bDisableVisualUpdate = value;}
		}

		/// <summary>
		/// Only the exact pair (-1, -1) blanks the pane. Any other pair, even (-1, 5), is formatted
		/// into the "statusTimeOut" resource as {0} and {1}, so with a format such as "{0}:{1}" the
		/// pair (5, 30) shows "5:30". It writes straight to the pane, whatever the update flag
		/// says.
		/// </summary>
		public void SetTimeOut(int nMinutes, int nSeconds)
		{
			if(m_ParentForm != null && m_ParentForm.StatusTimeOut != null)
			{
				if(nMinutes == -1 && nSeconds == -1)
				{
					m_ParentForm.StatusTimeOut.Text = "";
				}
				else
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						// m_ci picks the culture for this lookup and for every other lookup in
						// this class.
						string szText = AppDesktop.m_MessageResourceMgr.GetString("statusTimeOut", 
							AppDesktop.m_ci);
						// A missing resource leaves the previous timeout text in place.
						if(szText != null)
						{
							m_ParentForm.StatusTimeOut.Text = String.Format(szText, nMinutes, nSeconds);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write-only: true shows the "statusEdited" text and false leaves the pane blank. There is
		/// no cached text field and the update flag is not consulted.
		/// </summary>
		public bool Edited
		{
			set 
			{ 
				if(m_ParentForm != null && m_ParentForm.StatusInstCode != null)
				{
					// The pane is blanked before the lookup, so if the resource is missing it ends
					// up empty rather than showing a stale "edited" mark.
					m_ParentForm.StatusEdited.Text = "";
					if(value == true)
					{
						// get the resource manager
						if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
						{
							string szText = AppDesktop.m_MessageResourceMgr.GetString("statusEdited", 
								AppDesktop.m_ci);
							if(szText != null)
							{
								m_ParentForm.StatusEdited.Text = szText;
							}
						}

					}
				}
			}
		}

		/// <summary>
		/// A non-empty code is appended to the "statusInst" prefix, for example prefix + "XYZ". The
		/// value must not be null, because its Length is read before anything else.
		/// </summary>
		public string InstitutionCode
		{
			set
			{
				string szText = null;

				if(value.Length > 0)
				{
					if(m_ParentForm != null && m_ParentForm.StatusInstCode != null) 
					{
						// get the resource manager
						if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
						{
							szText = AppDesktop.m_MessageResourceMgr.GetString("statusInst", 
								AppDesktop.m_ci);
							if(szText != null)
							{
								szText = szText + value;
								this.InstCodeText = szText;
								if(m_bDisableVisualUpdate == false)
								{
									m_ParentForm.StatusInstCode.Text = szText;
								}
							}
						}
					}
				}
				else
				{
					// szText is still null on this path, so an empty code sets InstCodeText to
					// null rather than to an empty string, while the pane gets "".
					this.InstCodeText = szText;
					if(m_bDisableVisualUpdate == false)
					{
						m_ParentForm.StatusInstCode.Text = "";
					}
				}
			}
		}

		/// <summary>
		/// The pane text is the "statusDeleteHoldings" prefix plus a localized suffix for complete,
		/// failed or ready. eBlank clears it, and any other value shows the prefix alone because
		/// the default case leaves szText unchanged. Every ActionsStatus setter below repeats this
		/// composition with its own resource key, pane and cached field.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus DeleteHoldings
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusDeleteHoldings != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusDeleteHoldings", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									// If a suffix lookup returns null, string concatenation treats
									// it as empty, so only the prefix appears.
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								// eBlank throws the prefix away too, so both the cached field and
								// the pane become empty.
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							// Cached before the flag check, so DeleteHoldingsText is current even
							// during a BeginUpdate/EndUpdate bracket.
							this.DeleteHoldingsText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusDeleteHoldings.Text = szText;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same composition as DeleteHoldings, using the "statusExport" key, the StatusExport pane
		/// and ExportText.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus Export
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusExport != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusExport", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ExportText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusExport.Text = szText;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same composition, using the "statusLabel" key, the StatusLabel pane and LabelText.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus Label
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusLabel != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusLabel", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.LabelText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusLabel.Text = szText;
							}
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Writes ProduceText and the StatusProduce pane. AddToAF and AddToZENDATRA write both as
		/// well, so the last of the three to be set wins.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus Produce
		{
			set
			{ 
				// Produce, AddToAF, AddToZENDATRA and Submit all start from an empty string, unlike the
				// other setters, but the resource lookup overwrites it before use.
				string szText = "";

				if(m_ParentForm != null && m_ParentForm.StatusProduce != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusProduce", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ProduceText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusProduce.Text = szText;
							}
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Shares the Produce pane and the ProduceText cache, so whichever of Produce, AddToAF or
		/// AddToZENDATRA was set last is what shows.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus AddToAF
		{
			set
			{ 
				string szText = "";

				if(m_ParentForm != null && m_ParentForm.StatusProduce != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusAddToAF", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ProduceText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusProduce.Text = szText;
							}
						}
					}
				}
			}
		}
		

		/// <summary>
		/// The third writer of the Produce pane; its "statusAddToZENDATRA" prefix replaces whatever
		/// Produce or AddToAF left there.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus AddToZENDATRA
		{
			set
			{ 
				string szText = "";

				if(m_ParentForm != null && m_ParentForm.StatusProduce != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusAddToZENDATRA", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ProduceText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusProduce.Text = szText;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Composes from the "statusSubmit" key into SubmitText and the StatusSubmit pane. The
		/// presence test is on StatusProduce, so this runs only when the Produce pane exists.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus Submit
		{
			set
			{ 
				string szText = "";

				if(m_ParentForm != null && m_ParentForm.StatusProduce != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusSubmit", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.SubmitText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusSubmit.Text = szText;
							}
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Same composition, using the "statusUpdateHoldings" key, the StatusUpdateHoldings pane
		/// and UpdateHoldingsText.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus UpdateHoldings
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusUpdateHoldings != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusUpdateHoldings", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.UpdateHoldingsText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusUpdateHoldings.Text = szText;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same composition, using the "statusReplace" key, the StatusReplace pane and ReplaceText.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus Replace
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusReplace != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusReplace", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ReplaceText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusReplace.Text = szText;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same composition, using the "statusReportError" key, the StatusReportError pane and
		/// ReportErrorText.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus ReportError
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusReportError != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusReportError", 
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ReportErrorText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusReportError.Text = szText;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same composition, using the "statusValidate" key, the StatusValidate pane and
		/// ValidateText.
		/// </summary>
		public UtilityLib.Utility.ActionsStatus Validate
		{
			set
			{ 
				string szText = null;

				if(m_ParentForm != null && m_ParentForm.StatusValidate != null)
				{
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusValidate",
							AppDesktop.m_ci);
						if(szText != null)
						{
							switch(value)
							{
								case UtilityLib.Utility.ActionsStatus.eComplete:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarCompleted", 
										AppDesktop.m_ci); 
									break;
								
								case UtilityLib.Utility.ActionsStatus.eFailed:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarFailed", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eReady:
									szText = szText + AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", 
										AppDesktop.m_ci); 
									break;
								case UtilityLib.Utility.ActionsStatus.eBlank:
									szText = "";
									break;
								default:
									break;
							}
							this.ValidateText = szText;
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusValidate.Text = szText;
							}
						}
					}
				}
			}
		}
		

		/// <summary>
		/// A known state takes two lookups: the "statusSource" prefix and a state name, so
		/// eImported reads "statusSourceImported". Unlike the ActionsStatus setters, eBlankCell and
		/// any unlisted value both clear SourceText and the pane instead of showing the prefix
		/// alone.
		/// </summary>
		public UtilityLib.Utility.SourceStatus Source
		{
			set
			{
				// make sure the pane exists
				if(m_ParentForm != null && m_ParentForm.StatusSource != null)
				{
					string szText = null;
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusSource", 
							AppDesktop.m_ci);

						if(szText != null)
						{
							string szResource = "";
							switch(value)
							{
								case UtilityLib.Utility.SourceStatus.eDerived:
									szResource = "statusSourceDerived";
									break;
								case UtilityLib.Utility.SourceStatus.eExtracted:
									szResource = "statusSourceExtracted";
									break;
								case UtilityLib.Utility.SourceStatus.eImported:
									szResource = "statusSourceImported";
									break;
								case UtilityLib.Utility.SourceStatus.eVELTARIX:
									szResource = "statusSourceVELTARIX";
									break;
								case UtilityLib.Utility.SourceStatus.eWorkform:
									szResource = "statusSourceWorkform";
									break;
								case UtilityLib.Utility.SourceStatus.eBlankCell:
									szResource = "";
									break;
								default:
									break;
							}
							// Clearing happens only after the prefix lookup has succeeded. With
							// "statusSource" missing, even a blank request leaves the old text.
							if(szResource == "")
							{
								SourceText = "";
								if(m_bDisableVisualUpdate == false)
								{
									m_ParentForm.StatusSource.Text = "";
								}
							}
							else
							{
								// load the string
								szResource = AppDesktop.m_MessageResourceMgr.GetString(szResource,
									AppDesktop.m_ci);

								// A missing state-name resource leaves both SourceText and the
								// pane unchanged.
								if(szResource != null)
								{
									SourceText = szText + szResource;
									if(m_bDisableVisualUpdate == false)
									{
										m_ParentForm.StatusSource.Text = 
											(szText + szResource);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Blanks only the pane, whatever the update flag says. MyStatusText keeps its last value
		/// and the resources are not needed.
		/// </summary>
		public void BlankMyStatus()
		{
			if(m_ParentForm != null && m_ParentForm.StatusMyStatus != null)
				m_ParentForm.StatusMyStatus.Text = "";
		}
		/// <summary>
		/// An empty string clears the field and the pane, and any other value is appended to the
		/// "statusMyStatus" prefix. Null is not treated as empty; concatenation makes it show the
		/// prefix alone.
		/// </summary>
		public string MyStatus
		{
			set
			{
				// make sure the pane exists
				if(m_ParentForm != null && m_ParentForm.StatusMyStatus != null)
				{
					string szText = null;
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusMyStatus",
							AppDesktop.m_ci);
						if(szText != null)
						{
							if(value == "")
							{
								MyStatusText = "";
								if(m_bDisableVisualUpdate == false)
								{
									m_ParentForm.StatusMyStatus.Text = "";
								}
							}
							else
							{
								szText = szText + value;
								this.MyStatusText = szText;
								if(m_bDisableVisualUpdate == false)
								{
									m_ParentForm.StatusMyStatus.Text = szText;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each WorkflowStatus maps to its own key, and eCompleted and eComplete use different
		/// keys. eBlankCell and unlisted values clear WorkflowText and the pane.
		/// </summary>
		public UtilityLib.Utility.WorkflowStatus Workflow
		{
			set
			{
				// make sure the pane exists
				if(m_ParentForm != null && m_ParentForm.StatusWorkflow != null)
				{
					string szText = null;
					// get the resource manager
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						szText = AppDesktop.m_MessageResourceMgr.GetString("statusWorkflow", 
							AppDesktop.m_ci);

						// Unlike Source, this setter does not test the prefix for null. If
						// "statusWorkflow" is missing, the concatenation below shows the state
						// word alone.
						string szResource = "";
						switch(value)
						{
							case UtilityLib.Utility.WorkflowStatus.eCompleted:
								szResource = "statusWorkflowCompleted"; 
								break;
							
							case UtilityLib.Utility.WorkflowStatus.eInProcess: 
								szResource = "statusWorkflowInProcess"; 
								break;
							case UtilityLib.Utility.WorkflowStatus.eInReview: 
								szResource = "statusWorkflowInReview"; 
								break;
							case UtilityLib.Utility.WorkflowStatus.eNew:
								szResource = "statusWorkflowNew";
								break;
							case UtilityLib.Utility.WorkflowStatus.eNeedsDARecord:
								szResource = "statusWorkflowNeedsDARecord";
								break;
							case UtilityLib.Utility.WorkflowStatus.eDARecordComplete:
								szResource = "statusWorkflowDARecordComplete";
								break;
							case UtilityLib.Utility.WorkflowStatus.eImported:
								szResource = "statusWorkflowImported";
								break;
							case UtilityLib.Utility.WorkflowStatus.eBlankCell:
								szResource = "";
								break;
							case UtilityLib.Utility.WorkflowStatus.eComplete:
								szResource = "statusWorkflowComplete";
								break;
							default:
								break;
						}
						if(szResource == "")
						{
							WorkflowText = "";
							if(m_bDisableVisualUpdate == false)
							{
								m_ParentForm.StatusWorkflow.Text = "";
							}
						}
						else
						{
							// load the string
							szResource = AppDesktop.m_MessageResourceMgr.GetString(szResource,
								AppDesktop.m_ci);

							// A missing state resource leaves WorkflowText and the pane unchanged.
							if(szResource != null)
							{
								WorkflowText = (szText + szResource);
								if(m_bDisableVisualUpdate == false)
								{
									m_ParentForm.StatusWorkflow.Text = 
										(szText + szResource);
								}
							}
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Only (0, 0) blanks the pane; a pair such as (0, 5) is still formatted. Other pairs fill
		/// {0} and {1} of "statusX_of_X", so (3, 12) with a format such as "{0} of {1}" shows "3 of
		/// 12". It writes directly and ignores the update flag.
		/// </summary>
		public void SetX_of_X(int nCurrent, int nCount)
		{
			string sz = "";
			if(m_ParentForm != null && m_ParentForm.StatusX_of_X != null)
			{
				if(nCurrent == 0 && nCount == 0)
				{
					m_ParentForm.StatusX_of_X.Text = sz;
				}
				else
				{
					// load the string
					if(AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
					{
						sz = AppDesktop.m_MessageResourceMgr.GetString("statusX_of_X", 
							AppDesktop.m_ci);

						if(sz != null)
						{
							sz = String.Format(sz, nCurrent, nCount);
							m_ParentForm.StatusX_of_X.Text = sz;
						}
					}
				}
			}
		}
		

		/// <summary>
		/// The flag and the pane change together, and only when the parent and its pane exist.
		/// Without them, GetInsertMode keeps reporting the earlier mode.
		/// </summary>
		public void SetInsertMode(bool bInsert)
		{
			if(m_ParentForm != null && m_ParentForm.StatusInsertMode != null)
			{
				if(bInsert == true) // it is true by default
				{
					m_bOverTypeMode = false;
					m_ParentForm.StatusInsertMode.Text = "INS";
				}
				else
				{
					// we are in Over Type mode
					m_bOverTypeMode = true;
					m_ParentForm.StatusInsertMode.Text = "OVR";
				}
			}
		}

		/// <summary>
		/// Flips between "INS" and "OVR". The same presence rule as SetInsertMode applies, so the
		/// flag does not flip while the pane is missing.
		/// </summary>
		public void ToggleInsertMode()
		{
			if(m_ParentForm != null && m_ParentForm.StatusInsertMode != null)
			{
				if(m_bOverTypeMode == false)
				{
					m_bOverTypeMode = true;
					m_ParentForm.StatusInsertMode.Text = "OVR";
				}
				else
				{
					// we are in Over Type mode
					m_bOverTypeMode = false;
					m_ParentForm.StatusInsertMode.Text = "INS";
				}
			}
		}

		/// <summary>
		/// True means insert mode, the inverse of m_bOverTypeMode.
		/// </summary>
		public bool GetInsertMode()
		{
			return (m_bOverTypeMode == false);
		}

		/// <summary>
		/// Only creates the components container; no panels are added to this StatusBar here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
