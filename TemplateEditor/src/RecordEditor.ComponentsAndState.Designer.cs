using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UtilityLib;



namespace TemplateEditor
{
	public partial class RecordEditor : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordEditor));
			this.ConstPanel = new System.Windows.Forms.Panel();
			this.ConstSelectPanel = new System.Windows.Forms.Panel();
			this.FixedPanel = new System.Windows.Forms.Panel();
			this.m_RecordTypeCombo = new System.Windows.Forms.ComboBox();
			this.FixSelectPanel = new System.Windows.Forms.Panel();
			this.FixedFieldSelect = new FixedFieldCombo();
			this.VarPanel = new System.Windows.Forms.Panel();
			this.VarSelectPanel = new System.Windows.Forms.Panel();
			this.ScrollFieldsPanel = new System.Windows.Forms.Panel();
			this.deletedMergedSymbol1 = new DeletedMergedSymbol();
			this.attachedSymbol = new AttachedSymbol();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ContextUndo = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.ContextCut = new System.Windows.Forms.MenuItem();
			this.ContextCopy = new System.Windows.Forms.MenuItem();
			this.ContextPaste = new System.Windows.Forms.MenuItem();
			this.ContextPasteUnformatted = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.ContextDelete = new System.Windows.Forms.MenuItem();
			this.ContextCopyField = new System.Windows.Forms.MenuItem();
			this.ContextCopyControl = new System.Windows.Forms.MenuItem();
			this.ContextControlSingle = new System.Windows.Forms.MenuItem();
			this.ContextUncontrol = new System.Windows.Forms.MenuItem();
			this.Transliterate = new System.Windows.Forms.MenuItem();
			this.TransliterateArabic = new System.Windows.Forms.MenuItem();
			this.TransliteratePersian = new System.Windows.Forms.MenuItem();
			this.ContextRightToLeft = new System.Windows.Forms.MenuItem();
			this.InstCitedRecMenu = new System.Windows.Forms.MenuItem();
			this.ConvertIncompatibleCJKCharacters = new System.Windows.Forms.MenuItem();
			this.EditWithGuidedEntry = new System.Windows.Forms.MenuItem();
			this.ContextInsertControlChars = new System.Windows.Forms.MenuItem();
			this.ContextInsertLTR = new System.Windows.Forms.MenuItem();
			this.ContextInsertRTL = new System.Windows.Forms.MenuItem();
			this.ContextInsertZWJ = new System.Windows.Forms.MenuItem();
			this.ContextInsertZWNJ = new System.Windows.Forms.MenuItem();
			this.ContextInsertRLE = new System.Windows.Forms.MenuItem();
			this.ContextInsertLRO = new System.Windows.Forms.MenuItem();
			this.ContextInsertRLO = new System.Windows.Forms.MenuItem();
			this.ContextInsertPDF = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.LinkFieldsMenu = new System.Windows.Forms.MenuItem();
			this.UnlinkFieldsMenu = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.ContextFieldHelp = new System.Windows.Forms.MenuItem();
			this.ContextRDAToolkit = new System.Windows.Forms.MenuItem();
			this.FieldToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_SpellChecker = new NetSpell.SpellChecker.Spelling(this.components);
			this.wordDictionary1 = new NetSpell.SpellChecker.Dictionary.WordDictionary(this.components);
			this.ContextInsertLRE = new System.Windows.Forms.MenuItem();
			this.ConstPanel.SuspendLayout();
			this.FixedPanel.SuspendLayout();
			this.VarPanel.SuspendLayout();
			this.ScrollFieldsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize )(this.deletedMergedSymbol1)).BeginInit();
			((System.ComponentModel.ISupportInitialize )(this.attachedSymbol)).BeginInit();
			this.SuspendLayout();
			this.ConstPanel.BackColor = System.Drawing.SystemColors.Control;
			this.ConstPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ConstPanel.Controls.Add(this.ConstSelectPanel);
			this.ConstPanel.Location = new System.Drawing.Point(1, 8);
			this.ConstPanel.Name = "ConstPanel";
			this.ConstPanel.Size = new System.Drawing.Size(446, 28);
			this.ConstPanel.TabIndex = 1;
			this.ConstPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.ConstSelectPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.ConstSelectPanel.Location = new System.Drawing.Point(1, 1);
			this.ConstSelectPanel.Name = "ConstSelectPanel";
			this.ConstSelectPanel.Size = new System.Drawing.Size(9, 9);
			this.ConstSelectPanel.TabIndex = 1;
			this.ConstSelectPanel.Visible = false;
			this.FixedPanel.BackColor = System.Drawing.SystemColors.Control;
			this.FixedPanel.Controls.Add(this.m_RecordTypeCombo);
			this.FixedPanel.Controls.Add(this.FixSelectPanel);
			this.FixedPanel.Controls.Add(this.FixedFieldSelect);
			this.FixedPanel.Location = new System.Drawing.Point(7, 12);
			this.FixedPanel.Name = "FixedPanel";
			this.FixedPanel.Size = new System.Drawing.Size(369, 74);
			this.FixedPanel.TabIndex = 2;
			this.FixedPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.m_RecordTypeCombo.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.m_RecordTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_RecordTypeCombo.Location = new System.Drawing.Point(5, 5);
			this.m_RecordTypeCombo.Name = "m_RecordTypeCombo";
			this.m_RecordTypeCombo.Size = new System.Drawing.Size(171, 21);
			this.m_RecordTypeCombo.TabIndex = 0;
			this.m_RecordTypeCombo.Leave += new System.EventHandler(this.OnLeaveTypeChange);
			this.m_RecordTypeCombo.Enter += new System.EventHandler(this.OnEnterTypeChange);
			this.m_RecordTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnRecordTypeChanged);
			this.m_RecordTypeCombo.SelectedValueChanged += new System.EventHandler(this.OnRecordTypeChanged);
			this.m_RecordTypeCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecordComboKeyDown);
			this.FixSelectPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.FixSelectPanel.Location = new System.Drawing.Point(7, 33);
			this.FixSelectPanel.Name = "FixSelectPanel";
			this.FixSelectPanel.Size = new System.Drawing.Size(126, 19);
			this.FixSelectPanel.TabIndex = 0;
			this.FixSelectPanel.Visible = false;
			this.FixedFieldSelect.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.FixedFieldSelect.Location = new System.Drawing.Point(240, 8);
			this.FixedFieldSelect.Name = "FixedFieldSelect";
			this.FixedFieldSelect.Size = new System.Drawing.Size(121, 21);
			this.FixedFieldSelect.TabIndex = 4;
			this.FixedFieldSelect.Visible = false;
			this.FixedFieldSelect.Leave += new System.EventHandler(this.FixedFieldSelect_Leave);
			this.FixedFieldSelect.Enter += new System.EventHandler(this.FixedFieldSelect_Enter);
			this.FixedFieldSelect.SelectedIndexChanged += new System.EventHandler(this.FixedFieldSelect_SelectedIndexChanged);
			this.FixedFieldSelect.TextChanged += new System.EventHandler(this.FixedFieldSelect_TextChanged);
			this.FixedFieldSelect.SelectedValueChanged += new System.EventHandler(this.FixedFieldSelect_SelectedValueChanged);
			this.FixedFieldSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FixedFieldSelect_KeyDown);
			this.VarPanel.BackColor = System.Drawing.SystemColors.Control;
			this.VarPanel.Controls.Add(this.VarSelectPanel);
			this.VarPanel.Location = new System.Drawing.Point(5, 99);
			this.VarPanel.Name = "VarPanel";
			this.VarPanel.Size = new System.Drawing.Size(182, 61);
			this.VarPanel.TabIndex = 3;
			this.VarPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.VarSelectPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.VarSelectPanel.Location = new System.Drawing.Point(16, 14);
			this.VarSelectPanel.Name = "VarSelectPanel";
			this.VarSelectPanel.Size = new System.Drawing.Size(109, 21);
			this.VarSelectPanel.TabIndex = 0;
			this.VarSelectPanel.Visible = false;
			this.ScrollFieldsPanel.AutoScroll = true;
			this.ScrollFieldsPanel.AutoScrollMinSize = new System.Drawing.Size(0, 100);
			this.ScrollFieldsPanel.BackColor = System.Drawing.SystemColors.Control;
			this.ScrollFieldsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ScrollFieldsPanel.CausesValidation = false;
			this.ScrollFieldsPanel.Controls.Add(this.deletedMergedSymbol1);
			this.ScrollFieldsPanel.Controls.Add(this.attachedSymbol);
			this.ScrollFieldsPanel.Controls.Add(this.VarPanel);
			this.ScrollFieldsPanel.Controls.Add(this.FixedPanel);
			this.ScrollFieldsPanel.Location = new System.Drawing.Point(1, 45);
			this.ScrollFieldsPanel.Name = "ScrollFieldsPanel";
			this.ScrollFieldsPanel.Size = new System.Drawing.Size(444, 217);
			this.ScrollFieldsPanel.TabIndex = 4;
			this.ScrollFieldsPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.deletedMergedSymbol1.Image = (System.Drawing.Image )(resources.GetObject("deletedMergedSymbol1.Image"));
			this.deletedMergedSymbol1.InitialImage = null;
			this.deletedMergedSymbol1.Location = new System.Drawing.Point(2, 34);
			this.deletedMergedSymbol1.Name = "deletedMergedSymbol1";
			this.deletedMergedSymbol1.Size = new System.Drawing.Size(22, 26);
			this.deletedMergedSymbol1.TabIndex = 5;
			this.deletedMergedSymbol1.TabStop = false;
			this.attachedSymbol.ErrorImage = (System.Drawing.Image )(resources.GetObject("attachedSymbol.ErrorImage"));
			this.attachedSymbol.Image = (System.Drawing.Image )(resources.GetObject("attachedSymbol.Image"));
			this.attachedSymbol.Location = new System.Drawing.Point(2, 2);
			this.attachedSymbol.Name = "attachedSymbol";
			this.attachedSymbol.Size = new System.Drawing.Size(22, 26);
			this.attachedSymbol.TabIndex = 4;
			this.attachedSymbol.TabStop = false;
			this.attachedSymbol.Visible = false;
			this.attachedSymbol.DoubleClick += new System.EventHandler(this.attachedSymbol_DoubleClick);
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{this.ContextUndo, this.menuItem6, this.ContextCut, this.ContextCopy, this.ContextPaste, this.ContextPasteUnformatted, this.menuItem5, this.ContextDelete, this.ContextCopyField, this.ContextCopyControl, this.ContextControlSingle, this.ContextUncontrol, this.Transliterate, this.ContextRightToLeft, this.InstCitedRecMenu, this.ConvertIncompatibleCJKCharacters, this.EditWithGuidedEntry, this.ContextInsertControlChars, this.menuItem1, this.LinkFieldsMenu, this.UnlinkFieldsMenu, this.menuItem2, this.ContextFieldHelp, this.ContextRDAToolkit});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			this.ContextUndo.Index = 0;
			this.ContextUndo.Text = "&Undo";
			this.ContextUndo.Click += new System.EventHandler(this.OnContextUndo);
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			this.ContextCut.Index = 2;
			this.ContextCut.Text = "Cu&t";
			this.ContextCut.Click += new System.EventHandler(this.OnContextCut);
			this.ContextCopy.Index = 3;
			this.ContextCopy.Text = "&Copy";
			this.ContextCopy.Click += new System.EventHandler(this.OnContextCopy);
			this.ContextPaste.Index = 4;
			this.ContextPaste.Text = "&Paste";
			this.ContextPaste.Click += new System.EventHandler(this.OnContextPaste);
			this.ContextPasteUnformatted.Index = 5;
			this.ContextPasteUnformatted.Text = "Paste Unf&ormatted";
			this.ContextPasteUnformatted.Click += new System.EventHandler(this.OnContextPasteUnformatted);
			this.menuItem5.Index = 6;
			this.menuItem5.Text = "-";
			this.ContextDelete.Index = 7;
			this.ContextDelete.Text = "De&lete Field";
			this.ContextDelete.Click += new System.EventHandler(this.OnContextDeleteField);
			this.ContextCopyField.Index = 8;
			this.ContextCopyField.Text = "Copy &Field";
			this.ContextCopyField.Click += new System.EventHandler(this.OnContextCopyField);
			this.ContextCopyControl.Index = 9;
			this.ContextCopyControl.Text = "Cop&y Control Number";
			this.ContextCopyControl.Click += new System.EventHandler(this.OnContextCopyControlNumber);
			this.ContextControlSingle.Index = 10;
			this.ContextControlSingle.Text = "Control &Single Heading";
			this.ContextControlSingle.Click += new System.EventHandler(this.OnContextControlSingle);
			this.ContextUncontrol.Index = 11;
			this.ContextUncontrol.Text = "Uncontrol S&ingle";
			this.ContextUncontrol.Click += new System.EventHandler(this.OnUncontrolHeading);
			this.Transliterate.Index = 12;
			this.Transliterate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{this.TransliterateArabic, this.TransliteratePersian});
			this.Transliterate.Text = "&Transliterate";
			this.TransliterateArabic.Index = 0;
			this.TransliterateArabic.Text = "&Arabic";
			this.TransliterateArabic.Click += new System.EventHandler(this.OnTransliterateArabic);
			this.TransliteratePersian.Index = 1;
			this.TransliteratePersian.Text = "&Persian";
			this.TransliteratePersian.Click += new System.EventHandler(this.TransliteratePersian_Click);
			this.ContextRightToLeft.Index = 13;
			this.ContextRightToLeft.Text = "&Right-to-left reading order";
			this.ContextRightToLeft.Click += new System.EventHandler(this.OnRightToLeft);
			this.InstCitedRecMenu.Index = 14;
			this.InstCitedRecMenu.Text = "Ins&ert From Cited Record";
			this.InstCitedRecMenu.Click += new System.EventHandler(this.InsertFromCitedRecordMenu_Click);
			this.ConvertIncompatibleCJKCharacters.Index = 15;
			this.ConvertIncompatibleCJKCharacters.Text = "Convert to MARC-8 CJK";
			this.ConvertIncompatibleCJKCharacters.Visible = false;
			this.ConvertIncompatibleCJKCharacters.Click += new System.EventHandler(this.OnContextConvertIncompatibleCJKCharacters);
			this.EditWithGuidedEntry.Index = 16;
			this.EditWithGuidedEntry.Text = "Edit with &Guided Entry...";
			this.EditWithGuidedEntry.Click += new System.EventHandler(this.OnEditWithGuidedEntry);
			this.ContextInsertControlChars.Index = 17;
			this.ContextInsertControlChars.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{this.ContextInsertLTR, this.ContextInsertRTL, this.ContextInsertZWJ, this.ContextInsertZWNJ, this.ContextInsertLRE, this.ContextInsertRLE, this.ContextInsertLRO, this.ContextInsertRLO, this.ContextInsertPDF});
			this.ContextInsertControlChars.Text = "Inse&rt Unicode Control Characters";
			this.ContextInsertLTR.Index = 0;
			this.ContextInsertLTR.Text = "LRM  &Left-to-Right Mark";
			this.ContextInsertLTR.Click += new System.EventHandler(this.InsertLTRMark_Click);
			this.ContextInsertRTL.Index = 1;
			this.ContextInsertRTL.Text = "RLM   &Right-to-Left Mark";
			this.ContextInsertRTL.Click += new System.EventHandler(this.InsertRLMark_Click);
			this.ContextInsertZWJ.Index = 2;
			this.ContextInsertZWJ.Text = "ZWJ   Zero Width &Joiner ";
			this.ContextInsertZWJ.Click += new System.EventHandler(this.ContextInsertZWJ_Click);
			this.ContextInsertZWNJ.Index = 3;
			this.ContextInsertZWNJ.Text = "ZWNJ Zero Width &Non-Joiner";
			this.ContextInsertZWNJ.Click += new System.EventHandler(this.ContextInsertZWNJ_Click);
			this.ContextInsertRLE.Index = 5;
			this.ContextInsertRLE.Text = "RLE   S&tart of Right-to-Left Embedding";
			this.ContextInsertRLE.Click += new System.EventHandler(this.InsertRLE_Click);
			this.ContextInsertLRO.Index = 6;
			this.ContextInsertLRO.Text = "LRO   St&art of Left-to-Right Override";
			this.ContextInsertLRO.Click += new System.EventHandler(this.InsertLRO_Click);
			this.ContextInsertRLO.Index = 7;
			this.ContextInsertRLO.Text = "RLO   Start o&f Right-to-Left Override";
			this.ContextInsertRLO.Click += new System.EventHandler(this.InsertRLO_Click);
			this.ContextInsertPDF.Index = 8;
			this.ContextInsertPDF.Text = "PDF  &Pop Directional Formatting";
			this.ContextInsertPDF.Click += new System.EventHandler(this.InsertPDF_Click);
			this.menuItem1.Index = 18;
			this.menuItem1.Text = "-";
			this.LinkFieldsMenu.Index = 19;
			this.LinkFieldsMenu.Text = "&Link Fields";
			this.LinkFieldsMenu.Click += new System.EventHandler(this.OnLinkFields);
			this.UnlinkFieldsMenu.Index = 20;
			this.UnlinkFieldsMenu.Text = "U&nlink Fields";
			this.UnlinkFieldsMenu.Click += new System.EventHandler(this.OnUnlinkFields);
			this.menuItem2.Index = 21;
			this.menuItem2.Text = "-";
			this.ContextFieldHelp.Index = 22;
			this.ContextFieldHelp.Text = "&MARC Field Help";
			this.ContextFieldHelp.Click += new System.EventHandler(this.OnContextFieldHelp);
			this.ContextRDAToolkit.Index = 23;
			this.ContextRDAToolkit.Text = "&RDA Toolkit";
			this.ContextRDAToolkit.Click += new System.EventHandler(this.OnContextRDAToolkit);
			this.m_SpellChecker.CaseSensitive = true;
			this.m_SpellChecker.Dictionary = null;
			this.m_SpellChecker.DictionaryFolder = "";
			this.m_SpellChecker.DisplayFont = null;
			this.m_SpellChecker.IgnoreDomainNames = false;
			this.m_SpellChecker.EndOfText += new NetSpell.SpellChecker.Spelling.EndOfTextEventHandler(this.SpellChecker_EndOfText);
			this.m_SpellChecker.DeletedWord += new NetSpell.SpellChecker.Spelling.DeletedWordEventHandler(this.SpellChecker_DeletedWord);
			this.m_SpellChecker.ReplacedWord += new NetSpell.SpellChecker.Spelling.ReplacedWordEventHandler(this.SpellChecker_ReplacedWord);
			this.m_SpellChecker.MisspelledWord += new NetSpell.SpellChecker.Spelling.MisspelledWordEventHandler(this.SpellChecker_MisspelledWord);
			this.m_SpellChecker.IgnoredWord += new NetSpell.SpellChecker.Spelling.IgnoredWordEventHandler(this.SpellChecker_IgnoredWord);
			this.m_SpellChecker.DoubledWord += new NetSpell.SpellChecker.Spelling.DoubledWordEventHandler(this.SpellChecker_DoubledWord);
			this.wordDictionary1.DictionaryFolder = "Dictionaries";
			this.ContextInsertLRE.Index = 4;
			this.ContextInsertLRE.Text = "LRE  &Start of Left-to-Right Embedding";
			this.ContextInsertLRE.Click += new System.EventHandler(this.InsertLRE_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 315);
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.ConstPanel);
			this.Controls.Add(this.ScrollFieldsPanel);
			this.Icon = ((System.Drawing.Icon )(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "RecordEditor";
			this.Opacity = 0D;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "VELTARIX Connexion";
			this.TransparencyKey = System.Drawing.SystemColors.Window;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TemplateEditor_Paint);
			this.SizeChanged += new System.EventHandler(this.TemplateEditor_SizeChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.Load += new System.EventHandler(this.RecordEditor_Load);
			this.ConstPanel.ResumeLayout(false);
			this.FixedPanel.ResumeLayout(false);
			this.VarPanel.ResumeLayout(false);
			this.ScrollFieldsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize )(this.deletedMergedSymbol1)).EndInit();
			((System.ComponentModel.ISupportInitialize )(this.attachedSymbol)).EndInit();
			this.ResumeLayout(false);
		}

		internal bool ChangeEvent
		{
			get
			{
				return this.m_bChangeEvent;
			}
			set
			{
				this.m_bChangeEvent = value;
			}
		}

		internal bool ChangeColors
		{
			get
			{
				return this.m_bChangeColors;
			}
			set
			{
				this.m_bChangeColors = value;
			}
		}

		internal int FixedArrayWidth 
		{
			get	
			{
				return this.m_nFixedArrayWidth;
			}
		}
		internal void ResetSelection()
		{
			SelectionStart = -1;
			SelectionEnd = -1;
		}
		internal Utility.RecordMediaType RecordType 
		{
			get	
			{
				return this.m_RecordMediaType;
			}
		}
		internal bool FixedFieldSelectFocused
		{
			get { return FixedFieldSelect.Focused; }
		}
		
		//This method sets the height and displays the fixed field combo selector. 
		internal void SetFixedFieldSelector(MarcTextBox textBox, bool bShow)
		{
			if (null != FixedFieldSelect && m_bComboSelectorInUse)
			{
				if (m_bEditorWndActive || m_bComboMovedByMarco)
				{
					if (!bShow)
					{
						//They're done w/ the fixed field combo
						m_bSettingComboSelector = true;
						m_bIgnorFieldChange = true;
						SetCurrentEditorFieldFromCombo();
						FixedFieldSelect.Hide();
						m_nCurrentComboField = -1;
						m_bSettingComboSelector = false;
						m_bIgnorFieldChange = false;
					}
					else
					{
						//Show the combo and load it if necessary
						if (null != textBox && null != CurrentRecordArrayType)
						{
							int nIndex = 0;
							nIndex = int.Parse(this.CurrentRecordArrayType[ textBox.CtrlIndex, m_cnDISPLAY_COMBO_INDEX]);
							//Set the selector based on the record type
							if (nIndex == 1)
							{
								//Suppress text changed attached to text box
								m_FixedEditArray.RemoveCombo();
								m_bSettingComboSelector = true;
								this.FixedFieldSelect.Font = m_EditorFont;
								this.LoadFixedField(textBox);
								this.SetComboFromFixedField(textBox);
								int  nScrollbarWidth = SystemInformation.VerticalScrollBarWidth + 3;
								int nLength = int.Parse(this.CurrentRecordArrayType[ textBox.CtrlIndex, 1]);
								int nWidth = nScrollbarWidth + this.m_nMaxCharWidth;
								if (nLength > 1)
								{
									nWidth = this.m_nAvgCharWidth * (nLength + 1) + nScrollbarWidth;
								}

								this.FixedFieldSelect.MaxLength = nLength;
								this.FixedFieldSelect.Location = new System.Drawing.Point(textBox.Location.X, textBox.Location.Y );
								this.FixedFieldSelect.Size = new System.Drawing.Size(nWidth  , textBox.Size.Height );
								//attach new event handler
								m_FixedEditArray.InsertCombo(textBox, FixedFieldSelect);
								this.m_bSettingComboSelector = false;
							}
							else
							{
								this.m_bSettingComboSelector = true;
								this.FixedFieldSelect.Hide();
								m_nCurrentComboField = -1;
								this.m_bSettingComboSelector = false;
								m_FixedEditArray.RemoveCombo();
							}
						}
					}
				}
			}
		}
		//Loads combo box based on fixed field label
		private void LoadFixedField(MarcTextBox textBox)
		{
			if (m_FixedLoader == null)
			{
				string sTemp = "";
				//Depending on the Template load the correct document and create a FixedFieldLoader
				if (this.m_RecordMediaType == Utility.RecordMediaType.NameAuthority)
				{
					sTemp = this.m_SystemStringManager.GetString("sysMarcAuthRecordNAMxml", m_CI);
				}
				// Subject Authority
				else if (m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority)
				{
					sTemp = this.m_SystemStringManager.GetString("sysMarcAuthRecordSUBxml", m_CI);
				}
				else
				{
					sTemp = this.m_SystemStringManager.GetString("sysMarcBibRecordxml", m_CI);
				}
				if (sTemp != null)
				{
					sTemp = System.IO.Path.Combine(this.m_sAppDataPath ?? "", sTemp);
					m_FixedLoader = new FixedFieldLoader(sTemp);
				}
			}
			if (m_FixedLoader != null)
			{
				string sLabel = this.GetFixedControlLabel(textBox.CtrlIndex);
				if (sLabel.Length > 0)
				{
					Cursor.Current = Cursors.WaitCursor;
					m_FixedLoader.GetValues(sLabel, FixedFieldSelect, m_RecordMediaType);
					Cursor.Current = Cursors.Default;
				}
			}
		}

		private string GetFixedControlLabel(int nCtrlIndex)
		{
			int nIndex = nCtrlIndex;
			string sKeyStr = "";
			string sStrVal = "";
			if (nIndex >= 0 && nIndex < this.CurrentRecordArrayType.GetLength(0))
			{
				sKeyStr = this.CurrentRecordArrayType[ nIndex, 0];
				//for the 008, we need to search for the parent
				if (sKeyStr.Length == 0)
				{
					nIndex--;
					while ( nIndex >=0 && sKeyStr.Length == 0)
					{
						sKeyStr = this.CurrentRecordArrayType[ nIndex, 0];
						if (sKeyStr.Length  > 0)
						{
							sStrVal =  m_SystemStringManager.GetString(sKeyStr ,m_CI );
						}
						else
						{
							nIndex--;
						}
					}
				}
				else 
				{
					//Get the string from resources
					sStrVal =  m_SystemStringManager.GetString(sKeyStr ,m_CI );
				}
			}
			return sStrVal;
		}

		internal int CurrentField 
		{
			get
			{
				int nReturn = 0;
				if (m_FixedEditArray.ActiveArray)
					nReturn = this.m_nCurrentFixField ;
				else if (m_ConstEditArray.ActiveArray)
					nReturn = this.m_nCurrentConstField;
				else
					nReturn = this.m_nCurrentVarField;
				return nReturn;
			}
		}
		internal int SelStartCol
		{
			get
			{
				return m_eSelStartCol;
			}
			set
			{
				m_eSelStartCol = value;
			}
		}
		internal int SelEndCol
		{
			get
			{
				return m_eSelEndCol;
			}
			set
			{
				m_eSelEndCol = value;
			}
		}

		internal string  [,]CurrentRecordArrayType 
		{
			get{return m_asRecordType;}
			set 
			{
				m_asPrevRecordType = m_asRecordType;
				m_asRecordType = value;
			}
		}
		internal string [,] CurrentConstArrayType
		{
			get	{return m_asConstType;}
			set {m_asConstType = value;}
		}
		internal MarcTextBox CapturedEditField
		{
			get{return m_mtbCaptureField;}
			set{m_mtbCaptureField = value;}
		}
		internal bool HideVarSelectPanel
		{
			set
			{
				if (value)
					this.VarSelectPanel.Hide();
				else
					this.VarSelectPanel.Show();

			}
		}
		internal Point MouseDownHome
		{
			get{return m_ptMouseDownHome ;}
			set{m_ptMouseDownHome = value;}
		}
		private int FormatPadding
		{
			get {return m_nPadding;}
		}

		private int FormatPaddingWide
		{
			get {return m_nPadding *3;}
		}					  
		
		private Point FocusControlLocation
		{
			get {return m_ptFocusControlLocation;}
			set {m_ptFocusControlLocation = value;}
		}


		internal int SelectionStart
		{
			get {return m_nSelectionStart;}
			set 
			{
				if (value == -1)
				{
					m_nSelectionStart = -1;
				}
				else
				{
					if (m_nSelectionStart == -1)
					{
						m_nSelectionStart = value;
					}
				}
			}
		}
		
		internal int SelectionEnd
		{
			get {return m_nSelectionEnd;}			
			set {m_nSelectionEnd = value;}			
		}
		
		private int HorzSpacing
		{
			get {return m_nAvgCharWidth;}
		}

		private int TagFieldSize
		{
			get {
				SizeF SizeOfChar= new SizeF(0.0F,0.0F);
				if (null != m_EditorFont)
				{
					System.Windows.Forms.RichTextBox TempTextBox = new RichTextBox();
					Graphics graphics = TempTextBox.CreateGraphics();
					SizeOfChar = graphics.MeasureString("999", this.m_EditorFont);
					graphics.Dispose();
					TempTextBox.Dispose();
				}
				return (int)SizeOfChar.Width;
			}
		}

		private int ModFieldSize
		{
			get {
				SizeF SizeOfChar= new SizeF(0.0F,0.0F);
				if (null != m_EditorFont)
				{
					System.Windows.Forms.RichTextBox TempTextBox = new RichTextBox();
					Graphics graphics = TempTextBox.CreateGraphics();
					SizeOfChar = graphics.MeasureString("W", this.m_EditorFont);
					graphics.Dispose();
					TempTextBox.Dispose();
				}
				return (int) SizeOfChar.Width;
			}
		}
		private int IndFieldSize
		{
			get {
				SizeF SizeOfChar= new SizeF(0.0F,0.0F);
				if (null != m_EditorFont)
				{
					System.Windows.Forms.RichTextBox TempTextBox = new RichTextBox();
					Graphics graphics = TempTextBox.CreateGraphics();
					SizeOfChar = graphics.MeasureString("9", this.m_EditorFont);
					graphics.Dispose();
					TempTextBox.Dispose();
				}
				return (int) SizeOfChar.Width;
			}
		}
		
		private int CellHeight
		{
			get {return m_nCellHeight;}
			set {m_nCellHeight = value;}
		}
		internal int CurrentVarField
		{
			get 
			{
				if (m_nCurrentVarField < 0)
				{
					m_nCurrentVarField = 0;
				}
				if (m_nCurrentVarField > this.FieldCount -1)
				{
					m_nCurrentVarField = this.FieldCount -1;
				}
				return m_nCurrentVarField;
			}
			set 
			{
				if ((value * 4) + (int)this.ActiveVarCol != this.m_nPreviousVarFocus)
				{
					m_bHasVarFocusChanged = true;
				}
				if (value  < 0)
				{
					m_nCurrentVarField = 0;
				}
				else 
				{
					m_nCurrentVarField = value ;
					if(m_nCurrentVarField < 0)
					{
						m_nCurrentVarField = 0;
					}
					if (m_nCurrentVarField > this.FieldCount) 
					{
						m_nCurrentVarField = this.FieldCount -1;
					}
				}
				this.m_nPreviousVarFocus = (m_nCurrentVarField * 4) + (int)this.ActiveVarCol;
			}
		}
		private bool IsSelectionSet
		{
			get {return (SelectionStart != -1 && SelectionEnd != -1);}
		}
		public int FieldCount
		{
			get {return m_nFieldCount;}
			set {m_nFieldCount = value;}
		}
} 
}
