/*
 * Keeps pairs of adjacent rows with the same tag linked, draws and erases the bracket lines that
 * mark those pairs, highlights characters outside valid Unicode ranges, and runs a NetSpell spell
 * check whose flagged words are selected or rewritten in the right text box. Link state lives in
 * each tag box's LinkID, and every successful link or unlink ends by renumbering all linked pairs
 * from VALID_LINKED_FIELD in row order. Spell checking builds two strings in one pass: an
 * unfiltered copy of every row that ProcessSpellingEvent and FindWordFromOffset use to map checker
 * word indices back to rows, and the filtered text actually checked. The rest routes window
 * messages and keys, reacts to record-type changes and combo focus, and sets the record icon.
 */
namespace TemplateEditor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using System.IO;
    using System.Xml.XPath;
    using KeymapsLib;
    using MacroEventLib;
    using UtilityLib;
	using NetSpell.SpellChecker;
    using DataLib;

	public partial class RecordEditor : Form
	{
        #region Field Linking and Unlinking 

        /// <summary>
        /// Links the current row with the row below when both tag boxes hold the same text,
        /// returning true only when a link was made. The pair first shares the ID
        /// m_cnHIGHEST_EDIT_INDEX, and a renumbering pass then gives every linked pair a sequential
        /// ID. bAutoAddedField marks the upper row Added instead of Modified and leaves the lower
        /// row's indicator untouched. Nothing happens when the current row is the last one, because
        /// it has no row below.
        /// </summary>
        public bool LinkFields
            (
                bool    bAutoAddedField
            )
        {
            bool bLinked    = false;
            // ChangeEvent is cleared for the whole method and set to true at the end, whatever
            // value it had on entry.
            ChangeEvent     = false;

            if ( IsValidArrays )
            {
                MarcTextBox tag1     = null;
                MarcTextBox tag2     = null;

                int         nIndex   = 0;

                // A row below must exist: with FieldCount 5, only rows 0 to 3 can start a pair.
                if ( (m_nCurrentVarField >= 0) && (m_nCurrentVarField < FieldCount - 1) )
                {
                    tag1        = (MarcTextBox) m_MarcTagArray [m_nCurrentVarField];
                    tag2        = (MarcTextBox) m_MarcTagArray [m_nCurrentVarField + 1];

                    // Only rows with identical tag text can be linked, e.g. two rows both tagged
                    // 650; differing tags return false and change nothing.
                    if ( (tag1 != null) &&
                         (tag2 != null) &&
                         tag1.Text == tag2.Text )
                    {
                        // The shared value is what pairs the two boxes; the pass below replaces it
                        // with a position-based ID when it is at or above VALID_LINKED_FIELD.
                        tag1.LinkID = m_cnHIGHEST_EDIT_INDEX;
                        tag2.LinkID = m_cnHIGHEST_EDIT_INDEX;

                        ModMarcBox modBox1 = (ModMarcBox) m_ModIndicatorArray [m_nCurrentVarField];

                        if ( modBox1 != null )
                        {
                            if ( bAutoAddedField )
                            {
                                // An automatically added field marks the upper row Added; a
                                // user-made link marks it Modified.
                                modBox1.Added = true;
                            }
                            else
                            {
                                modBox1.Modified = true;
                            }
                        }

                        // The lower row's indicator is marked only for a user-made link; an
                        // auto-added link leaves it as it was.
                        modBox1 = (ModMarcBox) m_ModIndicatorArray [m_nCurrentVarField + 1];

                        if ( (modBox1 != null) && (bAutoAddedField == false) )
                        {
                            modBox1.Modified = true;
                        }

                        // The record is marked changed through ModifiedInternal only; the public
                        // Modified flag is not set here.
                        ModifiedInternal	    = true;
                        bLinked                 = true;
                        
                        int     linkedFieldID   = VALID_LINKED_FIELD;
                        
                        tag1    = null;
                        tag2    = null;

                        // Renumbers every linked pair in row order. E.g. with pairs at rows 0-1
                        // and 4-5, rows 0-1 get VALID_LINKED_FIELD and rows 4-5 get
                        // VALID_LINKED_FIELD + 1, so IDs stay dense and follow the display order.
                        if ( FieldCount > 1 )
                        {
                            for ( nIndex = 0; nIndex < FieldCount; )
                            {
                                bool bIncrement = false;

                                tag1            = (MarcTextBox) m_MarcTagArray [nIndex];
                                tag2            = (MarcTextBox) m_MarcTagArray [nIndex + 1];

                                if ( (tag1 != null) &&
                                     (tag2 != null) &&
                                     (tag1.LinkID == tag2.LinkID) &&
                                     (tag1.LinkID >= VALID_LINKED_FIELD) )
                                {
                                    tag1.LinkID = linkedFieldID;
                                    tag2.LinkID = linkedFieldID;
                                    linkedFieldID++;
                                    bIncrement  = true;
                                }

                                // After a pair is numbered the scan jumps two rows, so the lower
                                // row of a pair is never taken as the top of another pair.
                                if ( bIncrement )
                                {
                                    nIndex = nIndex + 2;
                                }
                                else
                                {
                                    nIndex++;
                                }
                            }
                        }
                    }
                }
            }

            if ( bLinked )
            {
                // Repaints only when a link was made.
                Refresh ();
            }

            ChangeEvent = true;
            return bLinked;
        }

        //****************************************************************
        //  Name:       SetRightToLeftScripts
        //****************************************************************
        public void SetRightToLeftScripts
                (
                )
        {
            // Sets each row's text box to right-to-left or left-to-right from the scripts found in
            // its current text; tag boxes are only checked for null and never changed.
            if ( IsValidArrays )
            {
                int         nIndex      = 0;
                MarcTextBox tagBox      = null;
                MarcTextBox actualInputBox		= null;

                for ( nIndex = 0; nIndex < m_MarcTagArray.Count; nIndex++ )
                {
                    tagBox          = (MarcTextBox) m_MarcTagArray  [nIndex];
                    actualInputBox  = (MarcTextBox) m_MarcTextArray [nIndex];

                    if ( (tagBox != null) && (actualInputBox != null) )
                    {
                        string  ucInputCharacters       = actualInputBox.Text;
                        bool	bRightToLeft            = false;

                        // The direction is decided from the script information GetScripts returns
                        // for the whole text, not from single characters, and is written on every
                        // pass, so a box can switch back to left-to-right.
                        string     ucScriptArray        = Utility.GetScripts(ucInputCharacters, true);

                        bRightToLeft                    = Utility.DisplayRightToLeft(ucScriptArray);

                        if ( bRightToLeft )
                        {
                            actualInputBox.RightToLeft  = RightToLeft.Yes;
                        }
                        else
                        {
                            actualInputBox.RightToLeft	= RightToLeft.No;
                        }
                    }
                }
            }
        }

        //****************************************************************
        //  Name:       UnlinkFields
        //****************************************************************
        public bool UnlinkFields
                (
                )
        {
            // Breaks the link between the current row and its partner, testing the pair below
            // first and then the pair above, and returns true if either was unlinked. Each case
            // requires equal tag text and equal LinkID before both boxes are set to UNLINKED_FIELD
            // and both rows are marked Modified.
            bool bAllUnlinked   = false;

            MarcTextBox tag1    = null;
            MarcTextBox tag2    = null;

            if ( IsValidArrays )
            {
                // get the fields unlinked
                if ( IsFieldLinkedBelow ( m_nCurrentVarField ) )
                {
                    tag1        = (MarcTextBox) m_MarcTagArray [m_nCurrentVarField];
                    tag2        = (MarcTextBox) m_MarcTagArray [m_nCurrentVarField + 1];

                    if ( (tag1 != null) &&
                         (tag2 != null) &&
                         tag1.Text == tag2.Text &&
                         tag1.LinkID == tag2.LinkID )
                    {
                        tag1.LinkID = UNLINKED_FIELD;
                        tag2.LinkID = UNLINKED_FIELD;

                        // UnlinkedManually is set in this branch only, where the current row is
                        // the upper half of the pair.
                        tag1.UnlinkedManually       = true;
                        tag2.UnlinkedManually       = true;

                        ModMarcBox modBox1 	            = (ModMarcBox) m_ModIndicatorArray [m_nCurrentVarField];

                        if ( modBox1 != null )
                        {
                            modBox1.Modified            = true;
                            // The record's public Modified flag is raised only when an indicator
                            // box exists for the row.
                            Modified                    = true;
                        }
                        
                        modBox1 	                    = (ModMarcBox) m_ModIndicatorArray [m_nCurrentVarField + 1];

                        if ( modBox1 != null )
                        {
                            modBox1.Modified            = true;
                            Modified                    = true;
                        }

                        ModifiedInternal	            = true;
                        bAllUnlinked                    = true;
                    }
                }

                // Tested on its own rather than as an else, so this case also runs when the
                // current row is the lower half of a pair.
                if ( IsFieldLinkedAbove ( m_nCurrentVarField ) )
                {
                    tag1        = (MarcTextBox) m_MarcTagArray [m_nCurrentVarField - 1];
                    tag2        = (MarcTextBox) m_MarcTagArray [m_nCurrentVarField];

                    if ( (tag1 != null) &&
                         (tag2 != null) &&
                         tag1.Text == tag2.Text &&
                         tag1.LinkID == tag2.LinkID )
                    {
                        tag1.LinkID                     = UNLINKED_FIELD;
                        tag2.LinkID                     = UNLINKED_FIELD;

                        ModMarcBox modBox1              = (ModMarcBox) m_ModIndicatorArray [m_nCurrentVarField];

                        if ( modBox1 != null )
                        {
                            modBox1.Modified        = true;
                            Modified                = true;
                        }

                        // This branch leaves ModifiedInternal and UnlinkedManually as they were;
                        // bAllUnlinked is still set so the renumbering and repaint run.
                        modBox1                     = (ModMarcBox) m_ModIndicatorArray [m_nCurrentVarField - 1];

                        if ( modBox1 != null )
                        {
                            modBox1.Modified        = true;
                            Modified                = true;
                        }

                        bAllUnlinked                = true;
                    }
                }

                // Closes the gap left by the removed pair: with pairs numbered VALID_LINKED_FIELD,
                // +1 and +2, unlinking the middle one leaves the other two numbered
                // VALID_LINKED_FIELD and +1.
                if ( bAllUnlinked )
                {
                    int     nIndex          = 0;

                    tag1                    = null;
                    tag2                    = null;

                    int     linkedFieldID   = VALID_LINKED_FIELD;

                    if ( FieldCount > 1 )
                    {
                        for ( nIndex = 0; nIndex < FieldCount; )
                        {
                            tag1            = (MarcTextBox) m_MarcTagArray [nIndex];
                            tag2            = (MarcTextBox) m_MarcTagArray [nIndex + 1];

                            bool bIncrement = false;

                            if ( (tag1 != null) &&
                                 (tag2 != null) &&
                                 (tag1.LinkID == tag2.LinkID) &&
                                 (tag1.LinkID >= VALID_LINKED_FIELD) )
                            {
                                tag1.LinkID = linkedFieldID;
                                tag2.LinkID = linkedFieldID;
                                
                                linkedFieldID++;
                                bIncrement  = true;
                            }

                            if ( bIncrement )
                            {
                                nIndex = nIndex + 2;
                            }
                            else
                            {
                                nIndex++;
                            }
                        }
                    }
                }
            }

            if ( bAllUnlinked )
            {
                Refresh ();
            }

            return bAllUnlinked;
        }

        //****************************************************************
        //  Name:       ModifyLinkedTag
        //  Purpose:    Modifies the contents of the linked tag if the
        //              user changes the contents of a linked tag and
        //              moves the focus passed the valid long delay 
        //              period.
        //****************************************************************
        internal void ModifyLinkedTag
                (
                    string  sNewTag
                )
        {
            // if the current tag is the first of a linked pair
            if ( IsFieldLinkedBelow ( CurrentVarField ) )
            {
                // When the row is the upper half of a pair the row below is updated, and the row
                // above is tried only otherwise, so at most one partner changes per call.
                MarcTextBox linkedTag   = (MarcTextBox) m_MarcTagArray [CurrentVarField + 1];

                if ( linkedTag != null )
                {
                    // ChangeEvent is lowered while the partner's Text is written and raised
                    // afterwards, the same guard the linking and validation methods put around
                    // their own edits; only the partner row's indicator is marked, not the
                    // record-level flags.
                    ChangeEvent             = false;
                    linkedTag.Text          = sNewTag;

                    ModMarcBox modBox1 	    = (ModMarcBox) m_ModIndicatorArray [CurrentVarField + 1];

                    if ( modBox1 != null )
                    {
                        modBox1.Modified    = true;
                    }

                    ChangeEvent             = true;
                }
            }
            else if ( IsFieldLinkedAbove ( CurrentVarField ) )
            {
                MarcTextBox linkedTag   = (MarcTextBox) m_MarcTagArray [CurrentVarField - 1];

                if ( linkedTag != null )
                {
                    ChangeEvent             = false;
                    linkedTag.Text          = sNewTag;

                    ModMarcBox modBox1 	    = (ModMarcBox) m_ModIndicatorArray [CurrentVarField - 1];

                    if ( modBox1 != null )
                    {
                        modBox1.Modified    = true;
                    }

                    ChangeEvent             = true;
                }
            }
        }

        //****************************************************************
        //  Name:       PaintFieldLinks
        //  Purpose:    Paints the lines between linked pairs of fields.
        //****************************************************************
        private void PaintFieldLinks()
        {
            // At least two rows are needed because each bracket joins a row to the one below it.
            if ( IsValidArrays && FieldCount >= 2 )
            {
                int         nIndex          = 0;
                int         linehigh        = -1;
                int         linelow         = -1;
                int         linestart       = -1;
                int         linestop        = -1;
                MarcTextBox currentTag      = null;
                MarcTextBox belowTag        = null;
                // Draws straight onto VarPanel with CreateGraphics, so the lines are not retained
                // and any repaint of the panel removes them; the Graphics and Pen created here are
                // disposed at the end.
                Graphics    graphicsCtrl    = VarPanel.CreateGraphics();
                Pen         blackPen        = new Pen(Color.Black, 1);
                bool        bIncrement      = false;

                for ( nIndex = 0; nIndex < FieldCount; )
                {
                    currentTag          = (MarcTextBox) m_MarcTagArray [nIndex];
                    belowTag            = (MarcTextBox) m_MarcTagArray [nIndex + 1];

                    bIncrement          = false;

                    // Unlike the renumbering passes, drawing also requires matching tag text, so a
                    // pair whose tags no longer agree keeps its IDs but shows no bracket.
                    if ( (currentTag != null) &&
                         (belowTag != null) &&
                         currentTag.LinkID == belowTag.LinkID &&
                         currentTag.Text == belowTag.Text &&
                         currentTag.LinkID >= VALID_LINKED_FIELD )
                    {
                        // The bracket sits on the side the tags face: in right-to-left layout it
                        // is FormatPadding * 2 pixels past the tag's right edge, otherwise the
                        // same distance before its left edge.
                        if ( RightToLeft == RightToLeft.Yes )
                        {
                            linehigh                = currentTag.Location.Y + ( currentTag.Height / 2 );
                            linestart               = currentTag.Location.X + currentTag.Width + ( FormatPadding * 2 );
                            linestop                = currentTag.Location.X + currentTag.Width;
                            linelow                 = belowTag.Location.Y + ( belowTag.Height / 2 );
                        }
                        else
                        {
                            linehigh                = currentTag.Location.Y + ( currentTag.Height / 2 );
                            linestart               = currentTag.Location.X - ( FormatPadding * 2 );
                            linestop                = currentTag.Location.X;
                            linelow                 = belowTag.Location.Y + ( belowTag.Height / 2 );
                        }

                        // Draws a bracket: a vertical line at linestart from the upper tag's
                        // vertical middle to the lower tag's, then a short tick back to the tag
                        // edge at each end. E.g. left-to-right, tags at X=40 with height 20 at Y=0
                        // and Y=24 and FormatPadding 3: vertical line at X=34 from Y=10 to Y=34,
                        // ticks from X=34 to X=40.
                        graphicsCtrl.DrawLine( blackPen, linestart, linehigh, linestart, linelow );
                        graphicsCtrl.DrawLine( blackPen, linestart, linehigh, linestop, linehigh );
                        graphicsCtrl.DrawLine( blackPen, linestart, linelow, linestop, linelow );
				
                        bIncrement              = true;
                    }

                    // A drawn pair advances the scan by two rows so its lower row is not paired
                    // again with the row below it.
                    if ( bIncrement )
                    {
                        nIndex = nIndex + 2;
                    }
                    else
                    {
                        nIndex++;
                    }
                }

                blackPen.Dispose ();
                graphicsCtrl.Dispose ();
            }
        }

        #endregion //  Field Linking and Unlinking 

        #region Validation and Clearing of Vernacular Text

        //****************************************************************
        //  Name:       ValidateVernacularText
        //  Purpose:    Checks all text fields for unrecognized characters
        //              based on valid Unicode ranges.
        //****************************************************************
        public bool ValidateVernacularText
                (
                )
        {
            // Uses red highlighting.
            return ValidateVernacularText ( "Red" );
        }

        //****************************************************************
        //  Name:       ValidateVernacularText
        //  Purpose:    Checks all text fields for unrecognized characters
        //              based on valid Unicode ranges. Overloaded function
        //              that allows the color of the highlighted text
        //              to be passed in.
        //****************************************************************
        public bool ValidateVernacularText
                (
                    string  sColor
                )
        {
            // Colours each character that Utility.ValidateUnicodeString reports in every text box.
            // bAllValid ends true exactly when at least one invalid character was highlighted and
            // false when every box passed, and m_bCharactersValidated is raised in the same case.
            MarcTextBox TextBox     = null;
            int nIndex              = 0;
            bool bAllValid          = false;
            ChangeEvent             = false;

            ColorConverter cvtColor = new ColorConverter();
            Color  clrHighlight     = Color.Red;

            // An unrecognised colour name makes ConvertFromString throw; the exception is
            // swallowed and Red is kept, so "Blue" gives blue highlighting and a misspelled name
            // gives red.
            try
            {
                clrHighlight    = (Color) cvtColor.ConvertFromString ( sColor );
            }
            catch
            {
            }

            // DeselectAll runs before and after the loop so the selection changes used for
            // colouring start from no selection and leave none behind.
            DeselectAll ( false, true );

            for ( nIndex = 0; nIndex < FieldCount; nIndex++ )
            {
                TextBox = (MarcTextBox) m_MarcTextArray [nIndex];

                if ( TextBox != null )
                {
                    //  always pass in the full string - we need the context to determine
                    //  script runs
                    int[]  invalidChars = null;

                    // The full text is passed because script runs depend on neighbouring
                    // characters; the result is a list of character indices, and a null or empty
                    // list means the box is valid.
                    invalidChars        = Utility.ValidateUnicodeString ( TextBox.Text );

                    if ( (invalidChars != null) && (invalidChars.GetLength(0) > 0) )
                    {
                        // Only boxes with at least one invalid character are reset to the
                        // bibliographic text colour before marking; boxes without any are left as
                        // they are.
                        TextBox.SelectAll   ();
                        TextBox.SelectionColor	= m_clrBibText;

                        for ( int invalidCharIndex = 0; 
                              invalidCharIndex < invalidChars.GetLength (0); 
                              invalidCharIndex++ )
                        {
                            // Each entry is a character index into the box's text, and a selection
                            // of length 1 covers exactly that character.
                            TextBox.SetSelection ( invalidChars [invalidCharIndex], 1 );
                            TextBox.SelectionColor	= clrHighlight;

                            bAllValid               = true;
                            m_bCharactersValidated  = true;
                        }
                    }
                }
            }

            DeselectAll ( false, true );

            ChangeEvent                             = true;
            return bAllValid;
        }		

        //****************************************************************
        //  Name:       ClearValidateText
        //  Purpose:    Restores all the text to display in black text.
        //              Limits the repaint time by only clearing validated
        //              text if necessary.
        //****************************************************************
        public void ClearValidateText
                (
                )
        {
            // Recolours the whole text of every box: authority records (name or subject) use
            // m_clrAuthText, every other media type m_clrBibText, and the selection is then
            // collapsed by zeroing its length.
            MarcTextBox TextBox = null;
            int nIndex          = 0;

            // The validated flag is cleared first, matching the colour reset below.
            m_bCharactersValidated  = false;
            ChangeEvent             = false;

            for ( nIndex = 0; nIndex < FieldCount; nIndex++ )
            {
                TextBox = (MarcTextBox) m_MarcTextArray[nIndex];
            
                if ( TextBox != null )
                {
                    TextBox.SelectAll ();

                    if ( m_RecordMediaType == Utility.RecordMediaType.NameAuthority ||
                        m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority )
                    {
                        TextBox.SelectionColor = m_clrAuthText;
                    }
                    else
                    {
                        TextBox.SelectionColor = m_clrBibText;
                    }
                
                    TextBox.SelectionLength = 0;
                }
            }

            ChangeEvent = true;
        }

        //****************************************************************
        //  Name:       ClearFieldLinks
        //  Purpose:    Clears the lines between linked fields.
        //****************************************************************
        private void ClearFieldLinks()
        {
            // Erases brackets by redrawing the same three lines in VarPanel's background colour
            // for every adjacent pair of rows, linked or not, so it removes any bracket without
            // needing current LinkIDs; its geometry has to match PaintFieldLinks exactly or traces
            // stay on the panel.
            if ( IsValidArrays && FieldCount >= 2 )
            {
                int         nIndex          = 0;
                int         linehigh        = -1;
                int         linelow         = -1;
                int         linestart       = -1;
                int         linestop        = -1;
                MarcTextBox currentTag      = null;
                MarcTextBox belowTag        = null;
                Graphics    graphicsCtrl    = VarPanel.CreateGraphics();
                Pen         blackPen        = new Pen ( VarPanel.BackColor, 1 );

                // Stops at FieldCount - 1 because each step reads the row below.
                for ( nIndex = 0; nIndex < FieldCount - 1; nIndex++ )
                {
                    currentTag          = (MarcTextBox) m_MarcTagArray [nIndex];
                    belowTag            = (MarcTextBox) m_MarcTagArray [nIndex+1];

                    if ( (currentTag != null) && (belowTag != null ) )
                    {
                        if ( RightToLeft == RightToLeft.Yes )
                        {
                            linehigh        = currentTag.Location.Y + (currentTag.Height/2);
                            linestart       = currentTag.Location.X + currentTag.Width + (FormatPadding * 2);
                            linestop        = currentTag.Location.X + currentTag.Width;
                            linelow         = belowTag.Location.Y + (belowTag.Height/2);

                            graphicsCtrl.DrawLine (blackPen, linestart, linehigh, linestart, linelow);
                            graphicsCtrl.DrawLine (blackPen, linestart, linehigh, linestop, linehigh);
                            graphicsCtrl.DrawLine (blackPen, linestart, linelow, linestop, linelow);
                        }
                        else
                        {
                            linehigh        = currentTag.Location.Y + (currentTag.Height / 2);
                            linestart       = currentTag.Location.X - (FormatPadding * 2);
                            linestop        = currentTag.Location.X;
                            linelow         = belowTag.Location.Y + (belowTag.Height/2);

                            graphicsCtrl.DrawLine (blackPen, linestart, linehigh, linestart, linelow);
                            graphicsCtrl.DrawLine (blackPen, linestart, linehigh, linestop, linehigh);
                            graphicsCtrl.DrawLine (blackPen, linestart, linelow, linestop, linelow);
                        }
                    }
                }

                blackPen.Dispose ();
                graphicsCtrl.Dispose ();
            }
        }

        #endregion //  Validation and Clearing of Vernacular Text

        #region Spell Checking

        //***********************************************************************
        //  Name:       UpdateSpellingDictionary
        //  Purpose:    Updates the WordDictionary component of the RecordEditor
        //              with a new file and user file path.
        //  Parameters: sUserDictionaryFile - supplies name of the dictionary file
        //                                    to load.
        //              sUserFilePath - supplies path to user's supplied file of
        //                              local words.
        //***********************************************************************
        public void UpdateSpellingDictionary 
            (
                string  sUserDictionaryFile, 
                string  sUserFilePath
            )
        {
            // The path joins the executable folder (empty when m_sExePath is null), the folder
            // named by the sysDictionaryFolder system string, and the dictionary name plus ".dic";
            // e.g. folder Dict and name en-US under App give App, Dict, en-US.dic joined with the
            // platform separator. wordDictionary1 is then reinitialised from that file and the
            // user word file.
            string sDictFolder = GetSystemString("sysDictionaryFolder");
            string sDictionaryFile = Path.Combine(m_sExePath ?? "", sDictFolder, sUserDictionaryFile + ".dic");

            if (sDictionaryFile != null)
                wordDictionary1.ReinitDictionary(sDictionaryFile, sUserFilePath);
        }

        //***********************************************************************
        //  Name:       SpellCheck
        //  Purpose:    Spell checks the RecordEditor's text fields on the
        //              specified tags. 
        //  Parameters: slFields - tags to check
        //              bIgnoreCapitalizedWords - whether or not to ignore
        //                                        capitalized words
        //              bIgnoreAllCapsWords ignore words capitalized in all
        //                                  caps
        //              bIgnoreWordsWithNumbers - words with digits in them
        //              bIgnoreDomainNames - whether or not to ignore domain names
        //              bSpell505Ignore - whether or not to ignores chunks
        //                                of text in 505 fields delimited
        //                                by '/' or '-'
        //              sUserDictionaryFile - name of the dictionary file to
        //                                    use with this spell check 
        //              sUserFilePath - path to user's supplied file of
        //                              local words.
        //***********************************************************************
        public void SpellCheck 
                (
                    System.Collections.Specialized.StringCollection slFields,
                    bool bIgnoreCapitalizedWords,
                    bool bIgnoreAllCapsWords,
                    bool bIgnoreWordsWithNumbers,
                    bool bIgnoreDomainNames,
                    bool bSpell505Ignore,
                    string sUserDictionaryFile,
                    string sUserFilePath
                )
        {
            // reset SpellChecker options
            m_SpellChecker.IgnoreWordsWithDigits    = bIgnoreWordsWithNumbers;
            // The ignore options are written to the shared m_SpellChecker on every call, so each
            // check fully replaces the settings of the previous one.
            m_SpellChecker.IgnoreAllCapsWords       = bIgnoreAllCapsWords;
            m_SpellChecker.IgnoreCapitalizedWords   = bIgnoreCapitalizedWords;
            m_SpellChecker.IgnoreDomainNames        = bIgnoreDomainNames;
            string sDictFolder                      = GetSystemString ( "sysDictionaryFolder" );
            // This path is joined with DirectorySeparatorChar rather than Path.Combine, so
            // m_sExePath is used as it stands; with folder Dict and name en-US it ends in Dict,
            // separator, en-US.dic.
            wordDictionary1.DictionaryFile          = m_sExePath +
                                                      Path.DirectorySeparatorChar + 
                                                      sDictFolder +
                                                      Path.DirectorySeparatorChar + 
                                                      sUserDictionaryFile + 
                                                      ".dic";

            // get fields we are checking
            int         nIndex      = 0;
            MarcTextBox TagBox      = null;
            MarcTextBox Indicator1  = null;
            MarcTextBox Indicator2  = null;
            MarcTextBox TextBox     = null;
            string      sText       = "";
            string      sI1         = "";
            string      sI2         = "";
            string      sTag        = "";

            // get Editor text (without formatting) for spell engine to use for its offset calculations
            SetActiveItem ( MarcColumn.Tag, 0, 0, false );

            // One pass builds two strings. m_EditorSpellingText gets every row as tag, space, i1,
            // space, i2, space, text, with a newline between rows, and mirrors the editor so
            // checker offsets can be mapped back to rows. sText gets only what the field filters
            // keep and is what NetSpell actually checks.
            for ( nIndex = 0; nIndex < FieldCount; nIndex++ )
            {
                TagBox              = (MarcTextBox) m_MarcTagArray  [nIndex];
                Indicator1          = (MarcTextBox) m_Indicator1Array [nIndex];
                Indicator2          = (MarcTextBox) m_Indicator2Array [nIndex];
                TextBox             = (MarcTextBox) m_MarcTextArray [nIndex];

                // get the indicators
                sI1                 = Indicator1.Text;
                sI2                 = Indicator2.Text;

                if ( (TagBox != null) && (TextBox != null) )
                {
                    // blank indicators are sent as spaces
                    if ( sI1.Length == 0 )
                        sI1 = " ";
                    if ( sI2.Length == 0 )
                        sI2 = " ";

                    // create offset string...
                    // tag + i1 + i2 + text ... + newline
                    m_EditorSpellingText += TagBox.Text + " " + sI1 + " " + sI2 + " " + TextBox.Text;
				
                    // E.g. a row with tag 245, indicators 1 and 0 and text T gives "245 1 0 T", so
                    // the row's text begins 8 characters after the row start; FindWordFromOffset
                    // relies on this layout.
                    if ( nIndex < FieldCount - 1)
                        m_EditorSpellingText += '\n';

                    // An empty result means this row contributes nothing to the checked text.
                    sTag                    = FilterFieldsForSpellCheck ( slFields, TagBox.Text, sI1, sI2, TextBox.Text );

                    // With bSpell505Ignore, a 505 row's filtered text is replaced by
                    // Filter505FieldText whether or not 505 is listed in slFields.
                    if (TagBox.Text == "505")
                    {
                        if (bSpell505Ignore)
                            sTag = Filter505FieldText(TagBox.Text, sI1, sI2, TextBox.Text);
                    }

                    // Rows with nothing kept are left out of sText entirely, so its row count can
                    // be smaller than the editor's.
                    if ( sTag != null && sTag.Length > 0 )
                    {
                        sText += sTag;

                        if (nIndex < FieldCount - 1)
                            sText += '\n';
                    }
                }
            }

            // load text into NetSpell component
            m_SpellChecker.DisplayFont  = m_EditorFont;
            m_SpellChecker.Text         = sText;

			// calculate the directory where the dictionary resides - it is read
			// from the system file
			if( sDictFolder != null )
			{
				// DictionaryFolder is set only when the system string exists, as the executable
				// folder (or empty) joined with it.
				string sDictionaryFolder = Path.Combine(m_sExePath ?? "", sDictFolder);
				m_SpellChecker.DictionaryFolder = sDictionaryFolder;
			}

            // Dropping the word list makes the first spelling event of this check rebuild it from
            // the new m_EditorSpellingText.
            m_SpellngWordList           = null;

            // perform spell check - will invoke appropriate spelling events
            m_SpellChecker.SpellCheck ( this, sUserFilePath, m_CI );

            // Cleared once the check returns so the next call's appends start from nothing; the
            // word list built from it stays until SpellCheck runs again.
            m_EditorSpellingText        = null;
        }

        private string Filter505FieldText ( string sTag, string sI1, string sI2, string s505 )
        {
            // Copies the 505 text but drops everything from a '/' up to and including the next
            // "--", and in kept text the second of two consecutive '-' is dropped as well. E.g.
            // "Title / Author -- Next" gives "Title  Next". The result is prefixed with tag and
            // indicators like other filtered rows.
            string retText      = "";
            bool bIgnore        = false;
            char chPrevious     = ' ';

            for (int i = 0; i < s505.Length; i++ )
            {
                if ( s505 [i] == '/' )
                    bIgnore = true;
                else if ( s505 [i] == '-' && chPrevious == '-' )
                    bIgnore = false;
                else if (bIgnore == false )
                    retText += s505 [i].ToString ();

                // chPrevious is updated for every character, ignored or not, so a "--" inside
                // ignored text is still detected.
                chPrevious = s505 [i];
            }

            retText     = sTag + " " + sI1 + " " + sI2 + " " + retText;

            return retText;
        }

        // if the field code ends with '#', then the whole field is sent to the spell checker
        private string FilterFieldsForSpellCheck
                (
                    System.Collections.Specialized.StringCollection slFields,
                    string sTag,
                    string sI1,
                    string sI2,
                    string sText
                )
        {
            // Each slFields entry begins with a three-character tag, followed by '#' to check the
            // whole field or by the subfield codes to leave out. Every entry whose tag matches is
            // applied and a later match overwrites an earlier result; no match returns an empty
            // string.
            string retText = "";

            foreach ( string fld in slFields )
            {
                // get checking code
                string sCode    = fld.Trim ();
                if ( sCode.Substring ( 0, 3 ) == sTag )
                {
                    if ( sCode.EndsWith ( "#" ) )
                        retText = sTag + " " + sI1 + " " + sI2 + " " + sText;
                    else
                    {
                        retText = sTag + " " + sI1 + " " + sI2 + " ";

                        // Text without a leading subfield a mark gets one, so the first chunk
                        // carries a code like the chunks after it.
                        string sFirstSubfield = "ǂa ";
                        if ( !sText.StartsWith ( sFirstSubfield ) )
                            sText = sFirstSubfield + sText;

                        // Each piece starts with its subfield code, which is searched for in the
                        // whole entry, tag digits included, and the piece is kept only when the
                        // code is absent. E.g. entry "650x" with subfields a "Cats" and x
                        // "History" gives "650 i1 i2 Cats ".
                        string[] aSubfields = sText.Split ( g_ucSubfieldDelimiter );
                        if ( aSubfields != null && aSubfields.GetLength ( 0 ) > 0 )
                        {
                            sText = "";
                            for ( int i = 0; i < aSubfields.GetLength ( 0 ); i++ )
                            {
                                string sub = aSubfields [i].Trim ();

                                if ( sub.Length > 0 && sCode.IndexOf ( sub [0] ) == -1 )
                                {
                                    // Substring(1) drops the code character; each kept chunk ends
                                    // with exactly one space so chunks stay separate words.
                                    sText += sub.Substring ( 1 ).TrimStart ();
                                    if ( !sText.EndsWith ( " " ) )
                                        sText += " ";
                                }
                            }
                        }
                        retText += sText;
                    }
                }
            }
            return retText;
        }

        private void SpellChecker_DeletedWord ( object sender, SpellingEventArgs e )
        {
            if ( sender != null )
            {
                Spelling checker                = (Spelling) sender;

                // An empty replacement tells ProcessSpellingEvent to delete the word from the text
                // box and remove it from the word list.
                string sReplacement             = "";
                ProcessSpellingEvent(checker, e.Word, e.WordIndex, sReplacement);
            }
        }

        private void SpellChecker_DoubledWord(object sender, NetSpell.SpellChecker.SpellingEventArgs e)
        {
            if ( sender != null )
            {
                Spelling checker                = (Spelling) sender;
                // A null replacement only selects the flagged word; the text is not changed.
                ProcessSpellingEvent ( checker, e.Word, e.WordIndex, null );
            }
        }

        //  subscribers to the spell-checker component events begin here
        private void SpellChecker_EndOfText(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// No selection or list update is done for ignored words or at the end of the text.
        /// </summary>
        private void SpellChecker_IgnoredWord(object sender, SpellingEventArgs e)
        {
        }

        private void SpellChecker_MisspelledWord(object sender, SpellingEventArgs e)
        {
            if ( sender != null )
            {
                Spelling checker                = (Spelling) sender;
                // Handled like a doubled word: the word is selected for the user and left
                // unchanged.
                ProcessSpellingEvent ( checker, e.Word, e.WordIndex, null );
            }
        }

        private void SpellChecker_ReplacedWord(object sender, ReplaceWordEventArgs e)
        {
            if ( sender != null )
            {
                Spelling checker                = (Spelling) sender;
                // The replaced word and its index are read through the base SpellingEventArgs, and
                // the non-empty ReplacementWord makes ProcessSpellingEvent rewrite the text box.
                ProcessSpellingEvent(checker, ((SpellingEventArgs)e).Word, ((SpellingEventArgs)e).WordIndex,
                                     e.ReplacementWord);
            }
        }

        private void ProcessSpellingEvent ( Spelling checker, string sWord, int nWordIndex, string sReplacement )
        {
            // Maps the checker's word index to an offset in m_EditorSpellingText, selects that
            // word in its row and applies any replacement. sReplacement has three meanings: null
            // only selects, empty deletes and anything else replaces. The word list is then
            // updated so later indices still map to the right offsets.
            if ( checker != null && sWord != null)
            {
                // very first call
                if ( m_SpellngWordList == null )
                {
                    // Built lazily from the checker's word and offset lists on the first event
                    // after SpellCheck set it to null.
                    m_SpellngWordList           = new SpellingWordList();

                    m_SpellngWordList.BuildList ( m_EditorSpellingText,checker.wordList, checker.offsetList );
                }

                // get editor offset for ignored or replaced word
                int nEditorOffset               = m_SpellngWordList.GetEditorOffset ( nWordIndex, sWord.Trim() );

                if( nEditorOffset != -1 && FindWordFromOffset(nEditorOffset, sWord, sReplacement) )
                {
                    if ( sReplacement != null )
                    {
                        if( sReplacement.Length == 0 )
                        {
                            // delete from list
                            m_SpellngWordList.Remove(nWordIndex);
                        }
                        else
                        {
                            // A replacement may contain several words; ParseWords splits it before
                            // the list is updated at the editor offset.
                            System.Collections.Specialized.StringCollection scReplace = Utility.ParseWords ( sReplacement );
                            m_SpellngWordList.Replace ( nEditorOffset, scReplace, checker.offsetList );
                        }
                    }
                }
                // Scrolls to the active row even when the word was not found.
                ScrollToViewActive ();
            }
        }

        // selects the word at the offset and returns whether it was found
        private bool FindWordFromOffset ( int nOffset, string sWord, string sReplacement )
        {
            // The start values of 8 match the row prefix SpellCheck writes when the tag has three
            // characters and each indicator one: "245 1 0 " is 8 characters, so row 0's text
            // starts at offset 8.
            int nIndex                  = 0;
            int nLowerAdjust            = 8;
            int nUpperAdjust            = 8;
            int nSelectOffset           = 0;
            bool bFound                 = false;
            MarcTextBox TextBox         = null;

            DeselectAll ( false, true );

            for ( nIndex = 0; nIndex < FieldCount && bFound == false; nIndex++ )
            {
                TextBox                 = (MarcTextBox) m_MarcTextArray [nIndex];

                if ( TextBox != null )
                {
                    // The upper bound is the offset of the row's last text character: with a
                    // 10-character row 0, offsets 8 to 17 belong to it.
                    nUpperAdjust        += TextBox.TextLength-1;

                    if ( nOffset >= nLowerAdjust && nOffset <= nUpperAdjust )
                    {
                        bFound              = true;
                        // Converts the editor offset to a position inside the row's own text, e.g.
                        // offset 12 in row 0 selects from index 4.
                        nSelectOffset       = nOffset - nLowerAdjust;

                        TextBox.SetSelection ( nSelectOffset, sWord.Length );
                        CurrentVarField     = nIndex;

                        if ( sReplacement != null )
                        {
                            TextBox.ReplaceSelected ( sReplacement );
                        }
                    }

                    // Skips this row's text, its newline and the next row's 8-character prefix:
                    // after a 10-character row 0, row 1's text starts at 8 + 10 + 9 = 27. Rows
                    // with a null box add nothing, so offsets of later rows shift.
                    nLowerAdjust            += TextBox.TextLength + 9;
                    nUpperAdjust            = nLowerAdjust;
                }
            }

            if ( bFound )
            {
                PaintHighLight();
            }

            return bFound;
        }


        private void SetRecordIcon()
        {

            // Picks one of four embedded icons: authority or bibliographic by media type, pinned
            // or not by m_bRecordPinned.
            bool isAuthorityType = ( m_RecordMediaType == Utility.RecordMediaType.NameAuthority || m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority );

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            Stream resStream                    = null;

            string sBIBICON                     = null;
            string sAUTHICON                    = null;

            if ( m_bRecordPinned )
            {
                sBIBICON                        = "TemplateEditor.BIBRECPINNED.ICO";
                sAUTHICON                       = "TemplateEditor.AUTHRECPINNED.ICO";
            }
            else
            {
                sBIBICON                        = "TemplateEditor.BIBREC.ICO";
                sAUTHICON                       = "TemplateEditor.AUTHREC.ICO";
            }

            if ( isAuthorityType )
            {
                resStream = assembly.GetManifestResourceStream( sAUTHICON );
            }
            else
            {
                resStream = assembly.GetManifestResourceStream( sBIBICON );
            }

            // A missing resource leaves the current icon unchanged.
            if ( resStream != null)
            {
                Form MDIParent                  = MdiParent;

                // As an MDI child the icon is set only when the parent has an active child; if
                // that child is maximized, this form is set to Normal for the assignment and
                // maximized again afterwards.
                if ( MDIParent != null )
                {
                    Form activeMDIChild         = MDIParent.ActiveMdiChild;

                    if ( activeMDIChild != null )
                    {
                        bool	bModelZoomed   = false;
                        
                        if (activeMDIChild.WindowState == FormWindowState.Maximized) 
                        {
                            this.WindowState       = FormWindowState.Normal;
                            bModelZoomed   = true;
                        }

                        Icon	              = new Icon(resStream);

                        if ( bModelZoomed )
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }
                    }
                } 
                else
                {
                    // Without an MDI parent the icon is assigned directly.
                    Icon	              = new Icon(resStream);
                }
            }
        }

        private void TemplateEditor_SizeChanged (object sender, System.EventArgs e)
        {
            // Lays the controls out again on every size change.
            ResizeControls();
        }

        #endregion // Spell Checking

        #region Selection
		
        internal bool SelectTextBox ( MarcTextBox textBox, int nSelUpTo, bool bRight )
        {
            // Returns true for any non-null box, whether or not the keystrokes later select
            // anything. For nSelUpTo above 0 the caret is placed at one end and Shift+arrow
            // keystrokes are queued; e.g. nSelUpTo 3 with bRight sends "+{RIGHT 3}", selecting the
            // first three characters. SendKeys.Send goes to the focused control of the active
            // window, so the box must have focus when the keys are processed.
            bool success    = false;

            if ( textBox != null )
            {
                success                 = true;

                textBox.SelectionLength = 0;

                if ( nSelUpTo > 0 )
                {
                    string sSndSelection    = null;

                    // set the caret location at the beginning or end of the text
                    // before extending the selection.
                    if ( bRight )
                    {
                        textBox.SelectionStart  = 0;
                        sSndSelection           = "+{RIGHT " + nSelUpTo.ToString () + "}";
                    }
                    else
                    {
                        textBox.SelectionStart  = textBox.GetLength ();
                        sSndSelection           = "+{LEFT " + nSelUpTo.ToString () + "}";
                    }

                    SendKeys.Send ( sSndSelection );
                }
            }

            return success;
        }

        #endregion // Selection

        #region Event Handling

        protected override bool ProcessTabKey(bool bForward)
        {
            // Starts as handled; the base handler's result replaces it unless a backward Tab is
            // consumed by the combo navigation below.
            bool retVal = true;

            // The macro dispatcher is told about the Tab only when neither FixedActive nor
            // ConstActive is set.
            if (m_MacroDispatcher != null && (!FixedActive && !ConstActive))
            {
                m_MacroDispatcher.SendTabKeyEvent(bForward);
            }

            bool bHandleTab = true;

            if (m_bComboSelectorInUse && m_nCurrentComboField >= 0)
            {
                int combo = 0;

                try
                {
                    // The combo flag is read from the record-type table as text; a parse failure
                    // is reported and leaves combo at 0, so the Tab falls through to normal
                    // handling.
                    combo = Int32.Parse(this.CurrentRecordArrayType[m_nCurrentComboField, m_cnDISPLAY_COMBO_INDEX]);
                }
                catch (Exception e)
                {
                    ProcessException(e, "sysProcessTabKey");
                }

                if (combo > 0)
                {
                    // A combo-driven field first commits the combo choice. Shift+Tab then clears
                    // the selector's selection and moves to the previous combo position itself,
                    // skipping the base handler, while a forward Tab still goes to the base
                    // handler.
                    SetCurrentEditorFieldFromCombo();

                    if (!bForward)
                    {
                        this.FixedFieldSelect.SelectionLength = 0;
                        this.FixedFieldSelect.SelectionStart = 0;

                        NavigateLeftCombo(this.FixedFieldSelect);
                        bHandleTab = false;
                    }
                }
            }

            if (bHandleTab)
                retVal = base.ProcessTabKey(bForward);

            return retVal;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keycode stays 0 when there is no keymap, so every key goes to base handling.
            Keymaps.Type  Keycode = 0;
            bool    bResult       = true;
            String  key           = "";

            if ( m_Keymap != null )
            {
                string lookUpKey    = null;
                key                 = m_keyConvert.ConvertToString(keyData);

                Keycode             = m_Keymap.GetKeyValue ( key, ref lookUpKey );
            }

            if ( Keycode == 0 )
            {
                bResult = base.ProcessCmdKey ( ref msg, keyData );
            }
            else
            {
                // A key found in the keymap returns false, so it is not consumed as a command key
                // and continues through normal key processing; system keys are also forwarded as
                // text to m_ForwardKeyEvent subscribers.
                bResult = false;

                if ( Utility.IsSystemKey ( key ) && (m_ForwardKeyEvent != null) )
                {
                    ForwardKeyEventArgs eventArgs    = new ForwardKeyEventArgs ( key );
                    m_ForwardKeyEvent ( this, eventArgs );
                }
            }

            return bResult;
        }

        protected override void WndProc(ref Message message )
        {
            // These flags are set before base processing, so they are already in place while the
            // base handler acts on message 0x10.
            if ( message.Msg == 0X10 )
            {
                m_bClearMemoryOnClose = true;
                m_bJustRecordClosing  = true;
            }

            base.WndProc (ref message);

            const int WM_NCACTIVATE	     = 0x0086;
            const int WM_MDIACTIVATE     = 0X0222;
            const int WM_GETDLGCODE		 = 0x0087;
            const int DLGC_WANTTAB       = 0x0002;

            bool bSetActive              = false;

            switch ( message.Msg)
            {
            // WM_GETDLGCODE goes to the base handler a second time here, and DLGC_WANTTAB is ORed
            // into its result so Tab keys are delivered to this window instead of moving focus.
            case WM_GETDLGCODE:
                base.WndProc ( ref message );
                int nResult = (int)message.Result;
                nResult |= DLGC_WANTTAB;
                message.Result = (IntPtr)nResult;	
                return;
            case WM_NCACTIVATE:	
                // A non-zero WParam means the window's caption is being made active.
                if ( ( message.WParam.ToInt32 () ) > 0 )
                {
                    m_bEditorWndActive  = true;
                }
                else
                {
                    m_bEditorWndActive  = false;
                }

                FireWindowActivation ( m_bEditorWndActive, true );

                if ( m_bEditorWndActive )
                {
                    FireInsertKeyEventBroadcast ();
                
                    // On activation focus returns to the record-type combo when OnEnterTypeChange
                    // marked it active, otherwise to the active field box with its insert mode
                    // applied again.
                    if ( m_bComboActive )
                    {
                        m_RecordTypeCombo.Focus();
                    }
                    else
                    {
                        MarcTextBox textBox    = GetActiveControl ();

                        if ( textBox != null )
                        {
                            textBox.Focus ();
                            SetInsertMode ( textBox, m_bInsertMode );
                        }
                    }
                }
                break;
            case WM_MDIACTIVATE :
                // The WParam won't point to the right form here
                // it will point to the currently active window no matter
                // what since wparam/lparam contain the form being deactivated 
                // in their values.
               
                    if(this.Handle == message.LParam) {
                        this.Activate();
                        bSetActive                  = true;
                    }

                // FireWindowActivation runs for every MDI activation message, with false when
                // another child is being activated.
                FireWindowActivation ( bSetActive, true );

                if ( bSetActive )
                {
                    FireInsertKeyEventBroadcast ();

                    MarcTextBox textBox        	= GetActiveControl ();

                    if ( textBox != null )
                    {
                        textBox.Focus ();
                        SetInsertMode ( textBox, m_bInsertMode );
                    }
                }
                break;
            }
        }

        internal void EnterControl ( MarcTextBox textBox )
        {
            // A null box throws here, before the insert state is broadcast and applied.
            m_nLastSearchIndex  = textBox.SelectionStart;

            FireInsertKeyEventBroadcast();
            SetInsertMode ( textBox, m_bInsertMode );
        }

        private void OnRecordTypeChanged ( object sender, System.EventArgs e )
        {
            try
            {
                // ChangeEvent is lowered for the whole change; the finally block restores it even
                // after an exception is reported.
                ChangeEvent = false;

                if ( m_bIgnorTypeChange == false )
                {
                    // Does nothing while m_bIgnorTypeChange is set or when the selected text
                    // equals the stored type, so picking the same type again keeps the fields.
                    if ( m_sSelectedRecordType != (string) m_RecordTypeCombo.SelectedItem )
                    {
                        // The open combo editor and the fixed-field selector are removed and the
                        // combo state reset before the fields are rebuilt for the new type.
                        if ( m_FixedEditArray != null)
                            m_FixedEditArray.RemoveCombo ();

                        FixedFieldSelect.Hide ();

                        m_nCurrentComboField        = -1;
                        m_bSettingComboSelector     = false;

                        bool bWasModified           = ModifiedInternal;

                        // Unused fields are deleted before the new type is applied and announced
                        // to listeners and the macro dispatcher.
                        DeleteUnusedFields( false );

                        Utility.RecordMediaType     recordType      = GetRecordTypeEnum ( m_RecordTypeCombo.SelectedIndex );

                        SetRecordType( 0, recordType );
                        FireRecordTypeChangeEvent ( recordType );

                        if ( m_MacroDispatcher != null )
                        {
                            m_MacroDispatcher.SendTypeChangeEvent ( (int)recordType );
                        }

                        // ModifiedInternal is put back to its value from before the rebuild and
                        // then set to true, so after a type change it ends true, with
                        // FixedFieldsModified also set.
                        ModifiedInternal            = bWasModified;

                        FixedFieldsModified         = true;

                        ModifiedInternal            = true;
                        // The new selection is stored, so the same value will not trigger another
                        // rebuild.
                        m_sSelectedRecordType       = (string) m_RecordTypeCombo.SelectedItem;


                    }
                    ChangeEvent = true;
                }
            }
            catch (Exception exc)
            {
                ProcessException ( exc, "sysOnRecordTypeChanged" );
            }
            finally
            {
                ChangeEvent = true;
            }
        }

        private void OnEnterTypeChange ( object sender, System.EventArgs e )
        {
            try
            {
                // Entering the combo hides all three selection panels, clears selections and makes
                // the fixed array active; m_bComboActive lets the activation handler in WndProc
                // return focus to the combo.
                if ( IsValidArrays )
                {
                    VarSelectPanel.Hide ();
                    FixSelectPanel.Hide ();
                    ConstSelectPanel.Hide ();
                    DeselectAll ( false, true );
                    FixedActive             = true;
                    ConstActive             = false;
                    m_FixedEditArray.ActiveArray = true;

                    m_bComboActive	    	= true;
                }
            }
            catch ( Exception exc )
            {
                ProcessException ( exc, "sysOnEnterTypeChange" );
            }
        }

        private void OnLeaveTypeChange ( object sender, System.EventArgs e )
        {
            try
            {
                // Leaving clears the flags set on entry but does not show the hidden panels again.
                m_FixedEditArray.ActiveArray = false;
                FixedActive              = false;
                m_bComboActive          = false;
            }
            catch ( Exception exc )
            {
                ProcessException ( exc, "sysOnLeaveTypeChange" );
            }
        }
        
        private void RecordComboKeyDown ( object sender, System.Windows.Forms.KeyEventArgs keyEvent )
        {
            try
            {
                switch ( keyEvent.KeyCode )
                {
                    // Down opens the drop-down list; F6 moves to the constant pane and Shift+F6 to
                    // the variable pane, and only the F6 case marks the key as handled.
                    case Keys.Down :
                        m_RecordTypeCombo.DroppedDown   = true;
                        break;
                    case Keys.F6 :
                        if ( keyEvent.Shift )
                        {
                            ActivateVarPane ();
                        }
                        else
                        {
                            ActivateConstPane ();
                        }
                    
                        keyEvent.Handled        = true;
                        break;
                    default :
                        break;
                }
            }
            catch (Exception e)
            {
                ProcessException(e, "sysRecordComboKeyDown");
            }
        }
		
        private void OnKeyUp ( object sender, KeyEventArgs keyEvent )
        {
            try
            {
                // Releasing Shift or the Up key clears the matching pending flag.
                if ( keyEvent.KeyCode == Keys.ShiftKey )
                {
                    m_bShiftKeyDown = false;
                }

                if( keyEvent.KeyValue == 38 ) // up key
                {
                    m_bShiftUpPending = false;
                }
            }
            catch ( Exception exc )
            {
                ProcessException ( exc, "sysOnKeyUp" );
            }
        }


        private void RecordEditor_Load(object sender, System.EventArgs eload)
        {
            try
            {
               // Links the spell checker to wordDictionary1, the dictionary that SpellCheck and
               // UpdateSpellingDictionary set up.
               m_SpellChecker.Dictionary = wordDictionary1;
               // The window is built with Opacity 0 so it is not seen half laid out; once it is
               // loaded it is raised to full view.
               this.Opacity = 1D;
            }
            catch (Exception exc)
            {
                ProcessException ( exc, "sysRecordEditor_Load" );
            }
        }

        #endregion
	}
}
