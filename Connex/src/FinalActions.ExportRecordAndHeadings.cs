/*
 * Runs the heading-control and final actions (export, control or uncontrol headings, set default
 * constant data, report error, add to authority file) against the record in the editor or the
 * records selected in a list. Each public action first calls SetMenuEnableStates(null), then
 * checks its menu item's enabled state before doing anything, and brackets the work with
 * StartLogEvent/StopLogEvent. Most actions delegate to the host session, local database UI and
 * list manager held by m_App, then push the result into record statuses, the status bar and list
 * columns. While a macro is being recorded, several actions pause recording around their inner
 * calls and then raise one macro event naming the action.
 */
using System;
using UtilityLib;

namespace Connex
{
    partial class FinalActions
    {
        #region Private Utility Methods
        /// <summary>
        /// Validates one record at the export validation level from the options, turns it into
        /// export bytes, hands them to m_ExportHandler and records the outcome on the record and in
        /// reportData. Returns true only when the export handler accepted the bytes. It returns
        /// false without touching the record when m_App, its options, its host session, reportData
        /// or exportRec is null.
        /// </summary>
        private bool ExportRecord(CatRecordLib.CatRecord exportRec, bool bFromList, Boolean bDisplayMessages, ReportDriver.InputData reportData)
        {
            bool bExported = false;
            // Every later step dereferences these objects, so the whole method is skipped unless
            // all of them exist.
            if (m_App != null && m_App.m_Options != null && reportData != null && m_App.m_HostSession != null && exportRec != null)
            {
                // Both branches below overwrite this value, so the full level here is only the
                // starting value of the variable.
                ConnexionUISchema.validationLevel eValidationLevel = ConnexionUISchema.validationLevel.full;
                if (exportRec.IsBibRecord())
                {
                    DataLib.Db.Type eDbID = exportRec.DatabaseID;
                    // Bib records in any of the three ZENDATRA database types use the ZENDATRA
                    // export level. Every other bib database uses the general bib export level.
                    // Non-bib records use the authority export level.
                    switch (eDbID)
                    {
                        case DataLib.Db.Type.onlineBibZENDATRA:
                        case DataLib.Db.Type.onlineBibZENDATRASave:
                        case DataLib.Db.Type.localBibZENDATRA:

                            eValidationLevel = m_App.m_Options.ZENDATRAValLevelExport;
                            break;

                        default:

                            eValidationLevel = m_App.m_Options.ValLevelBibExport;
                            break;
                    }
                }
                else
                {
                    eValidationLevel = m_App.m_Options.ValLevelAuthExport;
                }

                // Save the current Validate status here.
                Utility.ActionsStatus eValidateStatus = exportRec.ValidateStatus;
                System.Collections.Specialized.StringCollection scMessages = null;
                // exportRec is passed by ref, so every later line acts on whatever record Validate
                // leaves in the variable. scMessages is filled here but not read again in this
                // method.
                short nVal = m_App.m_HostSession.Validate(eValidationLevel, ref exportRec, bDisplayMessages, out scMessages);
                // Use the Validate status to determine whether to export.
                exportRec.ValidateStatus = eValidateStatus;
                // A non-zero validation result marks the export as failed and skips conversion and
                // export. The failed status still reaches the local save at the end for records
                // that are not online.
                if (nVal != 0)
                {
                    exportRec.ExportStatus = Utility.ActionsStatus.eFailed;
                }
                else
                {
                    byte[] exportBlob = null;
                    // Any bib export standard other than the literal "MARC 21" goes through the
                    // remote crosswalk. Authority records and MARC 21 bib records take the local
                    // GetExportData path instead.
                    if (exportRec.IsBibRecord() && m_App.m_Options.BibExportStandard != "MARC 21")
                    {
                        // CRCR 13.0427.0 - Call AppDesktop.CrosswalkRecord.
                        Remoting.RemoteResponse rrResponse = m_App.CrosswalkRecord(exportRec, m_App.m_Options.BibExportStandard, true, true);
                        if (rrResponse != null)
                        {
                            // The crosswalk counts as successful only with a SUCCESS status and
                            // exactly one converted record. Zero or several records are treated
                            // the same as a failure.
                            if (rrResponse.status == Remoting.RemoteResponse.Status.SUCCESS &&
                                rrResponse.crosswalkResponse != null &&
                                rrResponse.crosswalkResponse.records != null && rrResponse.crosswalkResponse.records.Length == 1)
                            {
                                // The single converted record becomes the export bytes. Its list
                                // data and the record's control number are added to the report, so
                                // the two report collections grow together, one entry per
                                // crosswalked record.
                                exportBlob = (byte[])rrResponse.crosswalkResponse.records[0];
                                reportData.records.Add(rrResponse.crosswalkResponse.list);
                                reportData.scRecordList.Add(exportRec.GetControlNumber());

                                // Only the exact string "MARCXML" starts the XML export. Any other
                                // non-MARC 21 standard starts the DC export.
                                if (m_App.m_Options.BibExportStandard == "MARCXML")
                                {
                                    StartXMLExport();
                                }
                                else
                                {
                                    StartDCExport();
                                }
                            }
                            else
                            {
                                // A failed crosswalk sets the error count to 1 rather than adding
                                // to it and stores the response's error text. exportBlob stays
                                // null, so nothing is exported and ExportStatus is left as it was.
                                // A null response leaves the report untouched as well.
                                reportData.nErrorCount = 1;
                                reportData.sError = rrResponse.sError;
                            }
                        }
                    }
                    else
                    {
                        // Records that need no crosswalk get their export bytes straight from the
                        // record manager.
                        exportBlob = m_App.m_RecordManager.GetExportData(exportRec);
                    }

                    // A null blob, whether from a failed crosswalk or from GetExportData, skips
                    // the export step and the report counters entirely.
                    if (exportBlob != null)
                    {
                        // Export the record in its local state.
                        bExported = m_ExportHandler.Export(exportBlob);
                        if (bExported)
                        {
                            // Set state and make menu calls.
                            exportRec.Modified = false;
                            exportRec.ExportStatus = Utility.ActionsStatus.eComplete;

                            // Billing is reported only for a single record exported while logged
                            // on. Exports from a list, or made while offline, instead save the
                            // export data locally so the final action can be done later, provided
                            // a local database UI exists.
                            if (!bFromList && m_App.LoggedOn)
                            {
                                // Report Export Billing Activity to server.
                                if (m_App.m_HostSession != null)
                                {
                                    m_App.m_HostSession.ReportExportBilling(exportRec, bDisplayMessages);
                                    // There is no need to Finalize an Authority file record.
                                    if (exportRec.IsAuthRecord())
                                    {
                                        exportRec.FinalActionPerformed = true;
                                    }
                                }
                            }
                            else if (m_App.m_LocalDbUI != null)
                            {
                                // Allow the final action to be performed in the future by saving it.
                                m_App.m_LocalDbUI.SaveExportData(exportRec, bDisplayMessages);
                            }
                            // Each successful export adds one to either the bib or the authority
                            // counter in the report, never to both.
                            if (exportRec.IsBibRecord())
                            {
                                reportData.nBibCount++;
                            }
                            else
                            {
                                reportData.nAuthCount++;
                            }
                        }
                        else
                        {
                            exportRec.ExportStatus = Utility.ActionsStatus.eFailed;
                        }
                    }
                }
                // Record needs to be saved to the database.
                if (!exportRec.IsOnline())
                {
                    // Records that are not online have their export status, whether complete,
                    // failed or unchanged, written back to the local database.
                    m_App.m_LocalDbUI.SaveActionStatus(exportRec, Utility.FinalActions.Export, exportRec.ExportStatus, bDisplayMessages);
                }
            }
            return bExported;
        }
        #endregion

        #region Final Actions
        /// <summary>
        /// Controls the heading in the active editor field. The host session is asked for an
        /// INITIAL match. If the host reports a single match, the field is rebuilt from that match.
        /// Otherwise, if the host returned requery parameters, a chooser dialog is shown and the
        /// user's pick is sent back with a FINALIZE request before the field is rebuilt. Returns
        /// the host's result from the last control or finalize call, and false when nothing was
        /// attempted.
        /// </summary>
        public bool ControlHeading(bool bDisplayMessages)
        {
            bool bControlled = false;
            if (m_App == null)
                return bControlled;

            ConnexionUISchema.AuthControlRowType[] arrAuthResponse = null;
            bool multiple = false;
            bool eofChar = false;
            string xmlParams = null;
            string strParams = null;

            // Enable states are refreshed first, so the IsMenuItemEnabled check below sees the
            // current state.
            m_App.SetMenuEnableStates(null);
            // Control selected field
            if (m_App.IsMenuItemEnabled("EditControlHeadingsSingleMenu"))
            {
                Utility.StartLogEvent("Control Heading");
                CatRecordLib.CatRecord activeRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
                if (activeRecord != null)
                {
                    // An active field that is already controlled is left alone and the method
                    // returns false.
                    if (!activeRecord.IsActiveFieldControled())
                    {
                        // The editor line is sliced by fixed position. Characters 1 to 3 form the
                        // tag, character 4 the first indicator, character 5 the second indicator,
                        // and everything from index 6 is the heading text. A line shorter than 6
                        // characters cannot be sliced this way.
                        string editorLine = activeRecord.GetEditorFieldText(activeRecord.GetEditorActiveIndex());
                        string bibTag = editorLine.Substring(0, 4);

                        ConnexionUISchema.AuthControlRecType request = new ConnexionUISchema.AuthControlRecType();
                        request.bibTag = editorLine.Substring(1, 3);
                        request.i1 = editorLine.Substring(4, 1);
                        request.i2 = editorLine.Substring(5, 1);
                        request.catLang = activeRecord.GetCatL();
                        request.origHeadingText = editorLine.Substring(6);
                    request.subfieldDelimiter = TemplateEditor.RecordEditor.g_ucSubfieldDelimiter.ToString();
                        // INITIAL asks the host for candidate matches. The HTML response flag and
                        // its Specified companion are both set, so the flag is actually sent.
                        request.AuthControlType = ConnexionUISchema.AuthControlType.INITIAL;
                        request.enableHTMLResponse = true;
                        request.enableHTMLResponseSpecified = true;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // The host call fills in the candidate rows, the requery parameters (XML
                        // and plain) and the multiple flag that picks the branch below. The wait
                        // cursor set just before is restored only inside the branches that rebuild
                        // the field.
                        bControlled = m_App.m_HostSession.ControlHeading(true, ref request, out arrAuthResponse, out xmlParams, out strParams, out multiple, out eofChar);

                        // Both branches build the replacement field into this builder, which
                        // starts with the literal "1" before the tag and indicators are appended.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder("1");
                        if (multiple)
                        {
                            // The field is rebuilt directly only when exactly one row came back.
                            // If multiple is set but the row count is not one, nothing changes and
                            // the cursor is not reset here.
                            if (arrAuthResponse.Length == 1)
                            {
                                sb.Append(arrAuthResponse[0].tag);
                                sb.Append(arrAuthResponse[0].AuthControlRowField.i1);
                                sb.Append(arrAuthResponse[0].AuthControlRowField.i2);
                                for (int j = 0; j < arrAuthResponse[0].AuthControlRowField.Items.Length; j++)
                                {
                                    // A delimiter and subfield code go before every item except
                                    // the first one when its element name is "sa". The code is the
                                    // second character of the element name, so "sa" yields "a".
                                    if (arrAuthResponse[0].AuthControlRowField.ItemsElementName[j].ToString() != "sa" || j > 0)
                                    {
                                        // Insert configurable subfield delimiter char
                                    sb.Append(TemplateEditor.RecordEditor.g_ucSubfieldDelimiter);
                                        string stemp = arrAuthResponse[0].AuthControlRowField.ItemsElementName[j].ToString();
                                        sb.Append(stemp.Substring(1, 1));
                                        sb.Append(" ");
                                    }
                                    // When an item carries an authority link, the link value is
                                    // written between two tab characters just before the item's
                                    // data, and EditorControlActiveField receives it in that form.
                                    if (arrAuthResponse[0].AuthControlRowField.Items[j] != null && arrAuthResponse[0].AuthControlRowField.Items[j].Authority != null)
                                    {
                                        sb.Append("\t");
                                        sb.Append(arrAuthResponse[0].AuthControlRowField.Items[j].Authority.Link.Value);
                                        sb.Append("\t");
                                    }
                                    // The item's data follows its code, and its link when there is
                                    // one. Items are appended in the order the host returned them.
                                    sb.Append(arrAuthResponse[0].AuthControlRowField.Items[j].d);
                            }
                            activeRecord.EditorControlActiveField(sb.ToString());
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            }
                        }
                        else if (strParams != null && strParams.Length > 0)
                        {
                            // The dialog receives the original request fields and a requery string
                            // made by joining the XML and plain parameters, so the user can choose
                            // among the candidates.
                            MultiControlDlg dlg = new MultiControlDlg();
                            dlg.appDesktop = m_App;
                            dlg.sOrigHeadingText = request.origHeadingText;
                            dlg.sBibTag = request.bibTag;
                            dlg.si1 = request.i1;
                            dlg.si2 = request.i2;
                            dlg.sSubfieldDelimiter = TemplateEditor.RecordEditor.g_ucSubfieldDelimiter.ToString();
                            dlg.sRequeryString = xmlParams + strParams;

                            dlg.ShowDialog();
                            // When the dialog is cancelled, the field is left unchanged and the
                            // cursor is not reset here.
                            if (!dlg.bCancel)
                            {
                                // sCurrACtion is read but not used below. The two modified values
                                // decide whether a FINALIZE request is sent.
                                string sCurrACtion = dlg.GetElementValueByName("currAction");
                                string sModifiedHeadingEntryData = dlg.GetElementValueByName("ModifiedHeadingEntryData");
                                // Only the tag and indicator value is URL-decoded here. The entry
                                // data stays in its raw form until after the finalize call.
                                string sModifiedHeadingTextBibTagInd = System.Web.HttpUtility.UrlDecode(dlg.GetElementValueByName("ModifiedHeadingTextBibTagInd"));
                                // Both values must be non-empty. Otherwise the field is left as is
                                // and only the cursor is reset.
                                if (sModifiedHeadingEntryData.Length > 0 && sModifiedHeadingTextBibTagInd.Length > 0)
                                {
                                    // unicode -  these strings contain the unicode marc delimiters, now in escaped form, we are replacing the escaped form 
                                    // with the marc delimiters, which are entered in the system as escaped
                                    sModifiedHeadingEntryData = sModifiedHeadingEntryData.Replace(((char)0x1F).ToString(), "|1F|");
                                    // The same request object is reused, switched to FINALIZE, and
                                    // sent with the user's choice in fResponse. The host can
                                    // rewrite both fResponse fields, and those rewritten values
                                    // are used next.
                                    request.AuthControlType = ConnexionUISchema.AuthControlType.FINALIZE;
                                    ConnexionUISchema.AuthControlFinalizeType fResponse = new ConnexionUISchema.AuthControlFinalizeType();
                                    fResponse.HeadingEntryData = sModifiedHeadingEntryData;
                                    fResponse.HeadingTextBibTagInd = sModifiedHeadingTextBibTagInd;
                                    bControlled = m_App.m_HostSession.FinalizeHeading(true, ref request, ref fResponse);

                                    // The host's returned values are URL-decoded, and web entity
                                    // strings in the entry data are converted before parsing.
                                    sModifiedHeadingEntryData = System.Web.HttpUtility.UrlDecode(fResponse.HeadingEntryData);
                                    sModifiedHeadingTextBibTagInd = System.Web.HttpUtility.UrlDecode(fResponse.HeadingTextBibTagInd);
                                    sModifiedHeadingEntryData = Utility.ConvertWebEntityStrings(sModifiedHeadingEntryData);

                                    // A six-character tag and indicator value loses its character
                                    // at index 3, so "650_10" becomes "65010". Any other length is
                                    // appended unchanged after the leading "1".
                                    if (sModifiedHeadingTextBibTagInd.Length == 6)
                                    {
                                        sb.Append(sModifiedHeadingTextBibTagInd.Substring(0, 3));
                                        sb.Append(sModifiedHeadingTextBibTagInd.Substring(4, 2));
                                    }
                                    else
                                    {
                                        sb.Append(sModifiedHeadingTextBibTagInd);
                                    }
                                    // The "|EOF|" token becomes a 0x1E separator and "|1F|"
                                    // becomes the 0x1F subfield delimiter. The data is then split
                                    // on 0x1E into segments, one per subfield.
                                    string[] sEntrySegments = sModifiedHeadingEntryData.Replace("|EOF|", ((char)0x1E).ToString()).Replace("|1F|", ((char)0x1F).ToString()).Split(new char[] { ((char)0x1E) });
                                    // Stays false only for the first segment. This lets an opening
                                    // subfield "a" go in without its own delimiter, while every
                                    // later segment gets one.
                                    bool bSubfieldAdded = false;
                                    foreach (string sSegment in sEntrySegments)
                                    {
                                        string[] sSubSegment = sSegment.Split(new char[] { ((char)0x1F) });
                                        // A segment is used only when it has at least five
                                        // 0x1F-separated parts. Part 0 is the link or
                                        // "uncontrolled", part 3 is the subfield code and part 4
                                        // is the text. Shorter segments add nothing but still flip
                                        // bSubfieldAdded.
                                        if (sSubSegment.Length > 4)
                                        {
                                            // Linked segments get the link between tabs before the
                                            // text. Segments marked "uncontrolled" get only code
                                            // and text.
                                            if (!sSubSegment[0].ToString().Equals("uncontrolled"))
                                            {
                                                // The non-short-circuit "|" evaluates both sides. A
                                                // delimiter and code are written unless this is the
                                                // first segment and its code is "a".
                                                if (!sSubSegment[3].ToString().Equals("a") | bSubfieldAdded)
                                                {
                                                    // Insert configurable subfield delimiter char
                                sb.Append(TemplateEditor.RecordEditor.g_ucSubfieldDelimiter.ToString());
                                                    sb.Append(sSubSegment[3].ToString());
                                                }
                                                // The link in part 0 is written between tabs,
                                                // matching the form used in the single-match branch.
                                                sb.Append("\t");
                                                sb.Append(sSubSegment[0].ToString());
                                                sb.Append("\t");
                                                // VPR 6.1 - Put in leading space only for subfields other than a subfield if it starts the segment
                                                if (!sSubSegment[4].ToString().Substring(0, 1).Equals(" ") && !sSubSegment[3].ToString().Equals("a") | bSubfieldAdded)
                                                {
                                                    sb.Append(" ");
                                                }
                                                sb.Append(sSubSegment[4].ToString());
                                                // Each subfield's text is forced to end with one
                                                // space. For example, "Smith" becomes "Smith ",
                                                // while "Smith " is left as is.
                                                if (!sSubSegment[4].ToString().Substring(sSubSegment[4].ToString().Length - 1, 1).Equals(" "))
                                                {
                                                    sb.Append(" ");
                                                }
                                            }
                                            else
                                            {
                                                // Not linked field from vendor
                                                if (!sSubSegment[3].ToString().Equals("a") | bSubfieldAdded)
                                                {
                                                    // Insert configurable subfield delimiter char
                                    sb.Append(TemplateEditor.RecordEditor.g_ucSubfieldDelimiter.ToString());
                                                    // For uncontrolled segments, the leading-space check
                                                    // sits inside the delimiter branch. An opening "a"
                                                    // subfield therefore never gets a leading space
                                                    // added.
                                                    sb.Append(sSubSegment[3].ToString());
                                                    // VPR 6.1 - Put in leading space only for subfields other than a subfield if it starts the segment
                                                    if (!sSubSegment[4].ToString().Substring(0, 1).Equals(" "))
                                                    {
                                                        sb.Append(" ");
                                                    }
                                                }
                                                // The text is appended in every case, and is
                                                // followed by the same trailing-space rule as linked
                                                // segments.
                                                sb.Append(sSubSegment[4].ToString());
                                                if (!sSubSegment[4].ToString().Substring(sSubSegment[4].ToString().Length - 1, 1).Equals(" "))
                                                {
                                                    sb.Append(" ");
                                                }
                                            }
                                        }
                                        // Set after every segment, including ones skipped for
                                        // having too few parts.
                                        bSubfieldAdded = true;
                                    }
                                    // The rebuilt field replaces the active field in the editor.
                                    // This happens even if FinalizeHeading returned false, as long
                                    // as the two values were non-empty.
                                    activeRecord.EditorControlActiveField(sb.ToString());
                                }
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            }
                        }
                    }
                }
                // Logged once for each enabled run, whatever branch was taken.
                Utility.StopLogEvent("Control Heading", "Final Actions");
            }
            return bControlled;
        }

        /// <summary>
        /// Controls every heading in the active record through one host session call and returns
        /// its result. Only the top-level command is meant to end up in a macro being recorded.
        /// </summary>
        public bool ControlAllHeadings(bool bDisplayMessages)
        {
            bool bControlled = false;
            if (m_App == null)
                return bControlled;

            // Control all fields
            m_App.SetMenuEnableStates(null);
            // Nothing runs, not even logging, unless the menu item is enabled.
            if (m_App.IsMenuItemEnabled("EditControlHeadingsAllMenu"))
            {
                Utility.StartLogEvent("Control All");
                // Pause the macro recording of the ControlAll as we only want the initial UI request.
                if (m_App.m_RecordManager != null && m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                {
                    // Recording is paused so the steps inside the host call are not captured as
                    // separate macro steps.
                    m_App.m_RecordManager.MacroRecordingPaused = true;
                }

                // bDisplayMessages is passed through to the host, which decides whether to show
                // messages.
                bControlled = m_App.m_HostSession.ControlAllHeadings(bDisplayMessages);

                // After the host call, recording resumes and a single "ControlHeadingsAll" event
                // stands in for the whole operation.
                if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = false;

                    MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("ControlHeadingsAll", null);
                    MacroEventLib.MacroEventArgs eventArgs = new MacroEventLib.MacroEventArgs(cookie);
                    // Notify all recipients of the event occurrence
                    m_App.m_MacroEvent(this, eventArgs);
                }
                Utility.StopLogEvent("Control All", "Final Actions");
            }
            return bControlled;
        }

        /// <summary>
        /// Removes control from every field of the active editor record. Only this top-level
        /// command is recorded when a macro is being recorded. bDisplayMessages is not used.
        /// </summary>
        public void UncontrolAll(bool bDisplayMessages)
        {
            if (m_App == null)
                return;

            // Uncontrol all fields
            m_App.SetMenuEnableStates(null);
            // The command runs only when its menu item is enabled after the refresh above.
            if (m_App.IsMenuItemEnabled("EditControlHeadingsUncontrolAllMenu"))
            {
                Utility.StartLogEvent("UncontrolAll");
                if (m_App.m_RecordManager != null)
                {
                    if (m_App.m_RecordManager != null && m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    {
                        // Recording is paused before touching the record. It is resumed, and the
                        // "UncontrolAll" event raised, only when an active record was found.
                        m_App.m_RecordManager.MacroRecordingPaused = true;
                    }

                    CatRecordLib.CatRecord activeRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
                    if (activeRecord != null)
                    {
                        // All fields of the record shown in the editor lose their control in one
                        // call.
                        activeRecord.UncontrolAllFields();

                        if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                        {
                            m_App.m_RecordManager.MacroRecordingPaused = false;

                            MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("UncontrolAll", null);
                            MacroEventLib.MacroEventArgs eventArgs = new MacroEventLib.MacroEventArgs(cookie);
                            // Notify all recipients of the event occurrence
                            m_App.m_MacroEvent(this, eventArgs);
                        }
                    }
                }
                // The log event closes whenever the menu item was enabled, even if there was no
                // record manager or active record.
                Utility.StopLogEvent("UncontrolAll", "Final Actions");
            }
        }

        /// <summary>
        /// Removes control from the active field only and returns the record's result from
        /// UncontrolActiveField. The return value is false when there is no active record or the
        /// menu item is disabled.
        /// </summary>
        public bool Uncontrol(bool bDisplayMessages)
        {
            bool bControlled = false;
            if (m_App == null)
                return bControlled;

            // Uncontrol selected field
            m_App.SetMenuEnableStates(null);
            if (m_App.IsMenuItemEnabled("EditControlHeadingsUncontrolSingleMenu"))
            {
                Utility.StartLogEvent("Uncontrol");
                if (m_App.m_RecordManager != null)
                {
                    if (m_App.m_RecordManager != null && m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    {
                        // Same pause, resume and event pattern as UncontrolAll. The event name
                        // recorded here is "UncontrolHeading".
                        m_App.m_RecordManager.MacroRecordingPaused = true;
                    }

                    CatRecordLib.CatRecord activeRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
                    if (activeRecord != null)
                    {
                        bControlled = activeRecord.UncontrolActiveField();

                        if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                        {
                            m_App.m_RecordManager.MacroRecordingPaused = false;

                            MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("UncontrolHeading", null);
                            MacroEventLib.MacroEventArgs eventArgs = new MacroEventLib.MacroEventArgs(cookie);
                            // Notify all recipients of the event occurrence
                            m_App.m_MacroEvent(this, eventArgs);
                        }
                    }
                }
                Utility.StopLogEvent("Uncontrol", "Final Actions");
            }
            return bControlled;
        }

        /// <summary>
        /// Asks the host to make the online constant data the default for bib records, applying the
        /// chosen fields. Returns false unless the menu item is enabled, the user is logged on and
        /// a host session exists.
        /// </summary>
        public bool SetAsDefaultBibConstantData(Utility.ApplyConstantDataFields eFieldsToApply, Boolean bDisplayMessages)
        {
            bool bIsSet = false;
            if (m_App == null)
                return bIsSet;
            m_App.SetMenuEnableStates(null);
            if (m_App.IsMenuItemEnabled("EditConstantDataOnlineSetAsDefaultMenu"))
            {
                Utility.StartLogEvent("Set Default Bib CD");
                if (m_App.LoggedOn && m_App.m_HostSession != null)
                {
                    // The host call is always made with true as its display argument, whatever
                    // bDisplayMessages holds.
                    bIsSet = m_App.m_HostSession.SetAsDefaultBibCDRecord(eFieldsToApply, true);
                }
                Utility.StopLogEvent("Set Default Bib CD", "Final Actions");
            }
            return bIsSet;
        }

        /// <summary>
        /// Authority counterpart of SetAsDefaultBibConstantData. It checks the same menu item and
        /// the same logon and session conditions before calling the host.
        /// </summary>
        public bool SetAsDefaultAuthConstantData(Utility.ApplyConstantDataFields eFieldsToApply, Boolean bDisplayMessages)
        {
            bool bIsSet = false;
            if (m_App == null)
                return bIsSet;
            m_App.SetMenuEnableStates(null);
            if (m_App.IsMenuItemEnabled("EditConstantDataOnlineSetAsDefaultMenu"))
            {
                Utility.StartLogEvent("Set Default Auth CD");
                if (m_App.LoggedOn && m_App.m_HostSession != null)
                {
                    // As in the bib version, true is passed to the host in place of
                    // bDisplayMessages.
                    bIsSet = m_App.m_HostSession.SetAsDefaultAuthCDRecord(eFieldsToApply, true);
                }
                Utility.StopLogEvent("Set Default Auth CD", "Final Actions");
            }
            return bIsSet;
        }

        /// <summary>
        /// Sends the error report gathered in ReportDlg through the host session and shows the
        /// outcome on the status bar. Returns false when m_App or the dialog is null, the menu item
        /// is disabled, or the user is not logged on.
        /// </summary>
        public bool ReportError(ReportErrorDlg ReportDlg, Boolean bDisplayMessages)
        {
            bool bErrorOccured = false;
            if (m_App == null || ReportDlg == null)
                return bErrorOccured;
            m_App.SetMenuEnableStates(null);
            if (m_App.IsMenuItemEnabled("ActionReportErrorMenu"))
            {
                Utility.StartLogEvent("Report Error");
                if (m_App.LoggedOn && m_App.m_HostSession != null)
                {
                    if (m_App.m_RecordManager != null && m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    {
                        m_App.m_RecordManager.MacroRecordingPaused = true;
                    }

                    // A true result from the host shows ReportError as complete on the status bar,
                    // and false shows it as failed. The same value is returned to the caller.
                    bErrorOccured = m_App.m_HostSession.ReportError(ReportDlg, bDisplayMessages);
                    if (bErrorOccured)
                    {
                        m_App.AppStatusBar.ReportError = Utility.ActionsStatus.eComplete;
                    }
                    else
                    {
                        m_App.AppStatusBar.ReportError = Utility.ActionsStatus.eFailed;
                    }

                    // Recording resumes and a single "ReportError" macro event is raised after the
                    // host call, matching the pause above.
                    if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    {
                        m_App.m_RecordManager.MacroRecordingPaused = false;

                        MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("ReportError", null);
                        MacroEventLib.MacroEventArgs eventArgs = new MacroEventLib.MacroEventArgs(cookie);
                        // Notify all recipients of the event occurrence
                        m_App.m_MacroEvent(this, eventArgs);
                    }
                }
                Utility.StopLogEvent("Report Error", "Final Actions");
            }
            return bErrorOccured;
        }

        /// <summary>
        /// Adds authority records to the authority file. If the editor holds an authority workform,
        /// only that record is processed. Otherwise every record selected in the active list is
        /// processed, provided a list manager and local database UI exist. When logged off, records
        /// are marked ready so the add can be done later instead of now. Returns the add result for
        /// the single-record path only. The list path always leaves the return value false.
        /// </summary>
        public bool AddToAuthorityFile(bool bDisplayMessages)
        {
            bool bAdded = false;
            System.Collections.Specialized.StringCollection scMessages = null;
            if (m_App == null)
                return bAdded;
            m_App.SetMenuEnableStates(null);

            // Filled by the single-record add and passed to the error window. The list path also
            // appends its errors here.
            System.Collections.Specialized.StringCollection scErrors = null;
            if (m_App.IsMenuItemEnabled("ActionAddToAuthorityFileMenu"))
            {
                Utility.StartLogEvent("Add To Authority File");

                // Both paths need the record manager and host session, so neither runs without
                // them.
                if (m_App.m_RecordManager != null && m_App.m_HostSession != null)
                {
                    if (m_App.m_RecordManager != null && m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    {
                        m_App.m_RecordManager.MacroRecordingPaused = true;
                    }

                    CatRecordLib.CatRecord activeRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();

                    // The single-record path is taken only for an authority workform in the
                    // editor. Any other editor state, including no record at all, falls through to
                    // the list path.
                    if (activeRecord != null && activeRecord.IsAuthRecord() && activeRecord.IsWorkform())
                    {
                        if (m_App.LoggedOn)
                        {
                            Boolean bAction = true;
                            // When the option is set, the user must answer Yes to the
                            // confirmation. A No skips the add entirely but still raises the macro
                            // event below.
                            if (m_App.m_Options.WarnIfInteractiveAction)
                            {
                                // bring message up and only resume on yes message box return value
                                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
                                if (System.Windows.Forms.MessageBox.Show(m_App, sMessage, m_App.AppName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                                    bAction = false;
                            }
                            if (bAction != false)
                            {
                                // The record is passed by ref, so the local save and status
                                // updates below act on whatever record the host leaves in the
                                // variable.
                                bAdded = m_App.m_HostSession.AddToAuthorityFile(ref activeRecord, bDisplayMessages, out scErrors);

                                // A record that came from the local file and is not online is
                                // saved back, so its changed state persists whether or not the add
                                // succeeded.
                                if (!activeRecord.IsOnline() && activeRecord.IsSavedLocally() && m_App.m_LocalDbUI != null)
                                {
                                    m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
                                }

                                // On failure, Validate and Submit are blanked next to the failed
                                // AddToAF status. On success, only Submit is blanked and the
                                // list's control number cell gets the record's new control number.
                                if (!bAdded)
                                {
                                    m_App.AppStatusBar.AddToAF = Utility.ActionsStatus.eFailed;
                                    m_App.AppStatusBar.Submit = Utility.ActionsStatus.eBlank;
                                    m_App.AppStatusBar.Validate = Utility.ActionsStatus.eBlank;
                                    // This is required for saved file records otherwise they do not get a "failure" icon.
                                    if (!activeRecord.IsOnline())
                                    {
                                        // The list columns are updated only for records that are
                                        // not online. The status bar alone covers online ones.
                                        m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.AddToAF, activeRecord.HitListIndex, Utility.ActionsStatus.eFailed, true);
                                        m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.Submit, activeRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                        m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.Validate, activeRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    }
                                }
                                else
                                {
                                    m_App.AppStatusBar.AddToAF = Utility.ActionsStatus.eComplete;
                                    m_App.AppStatusBar.Submit = Utility.ActionsStatus.eBlank;
                                    if (!activeRecord.IsOnline())
                                    {
                                        m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.AddToAF, activeRecord.HitListIndex, Utility.ActionsStatus.eComplete, true);
                                        m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.Submit, activeRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                        // If the record was added to the Authority File update the Local VELTARIX Field
                                        m_App.m_ListManager.UpdateCellText(activeRecord.HitListType, "ListHeadingVELTARIXControl", activeRecord.HitListIndex, activeRecord.GetControlNumber(), true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When offline, any other batch-ready statuses are cleared before
                            // AddToAF is set to ready, so this action is the one queued for the
                            // record. The record is then saved and the status bar and list column
                            // show ready.
                            ClearAllBatchReadyStatuses(activeRecord, false);
                            activeRecord.AddToAFStatus = Utility.ActionsStatus.eReady;
                            m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
                            m_App.AppStatusBar.AddToAF = Utility.ActionsStatus.eReady;
                            // Update the column as well as the status bar
                            m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.AddToAF, activeRecord.HitListIndex, Utility.ActionsStatus.eReady, true);
                        }

                        // The error window opens only when messages are wanted and the logged-on
                        // add returned errors. It is an MDI child of the main window and is
                        // activated after showing.
                        if (bDisplayMessages && scErrors != null && scErrors.Count > 0)
                        {
                            ErrorMessageDlg errDlg = new ErrorMessageDlg(m_App, scErrors);
                            errDlg.MdiParent = m_App;
                            errDlg.Show();
                            // Activate the Errors Window
                            ActivateErrorsWindow();
                        }
                    }
                    else if (m_App.m_ListManager != null && m_App.m_LocalDbUI != null)
                    {
                        // Save State
                        DataLib.HostUI.ListMode = true;

                        // In the list path, the confirmation is asked only while logged on.
                        // Offline runs mark records ready without asking.
                        Boolean bAction = true;
                        if (m_App.LoggedOn && m_App.m_Options.WarnIfInteractiveAction)
                        {
                            // bring message up and only resume on yes message box return value
                            string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
                            if (System.Windows.Forms.MessageBox.Show(m_App, sMessage, m_App.AppName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                                bAction = false;
                        }
                        if (bAction != false)
                        {
                            // Add the Selected container to Authority File.
                            Int32[] indexes = null;
                            DataLib.HitList list = null;

                            int iSaveFileNum = 0;
                            int nRecords = 0;
                            string prefix = "";
                            // actionResult and the selected indexes come back from the list
                            // manager. The list alone decides which record windows are closed
                            // below, even when no indexes are returned.
                            bool actionResult = m_App.m_ListManager.GetListSelectedIndexs(out indexes, out list);
                            if (list != null)
                            switch (list.Type)
                            {
                                // For local authority lists and online authority save lists, every
                                // record window open on that database is closed before processing.
                                case DataLib.HitList.ListType.localAuth:
                                    m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.localAuth);
                                    break;

                                case DataLib.HitList.ListType.onlineAuthSave:
                                    // Close all records using this db to prevent the record being removed from under an open window.
                                    m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.onlineAuthSave);
                                    break;

                                default:
                                    break;
                            }
                            // Without this refresh the processed records are not updated.
                            m_App.Refresh();
                            // Processing needs a successful selection with non-null indexes and a
                            // list. Otherwise only the final refresh and ListMode reset run.
                            if (actionResult && indexes != null && list != null)
                            {
                                actionResult = true;
                                bool bReadRecord = false;
                                Boolean bOnlineList = list.IsOnlineList();
                                int nResult = 0;
                                // The prefix placed before each error group depends on whether the
                                // list is online or local. It stays empty when messages are off.
                                if (bDisplayMessages)
                                {
                                    String strValidationSeperator;
                                    AppDesktop.m_MessageResourceMgr.GetString("ValidationSuccess", AppDesktop.m_ci);
                                    if (bOnlineList)
                                        strValidationSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorOnline", AppDesktop.m_ci);
                                    else
                                        strValidationSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorLocal", AppDesktop.m_ci);
                                    prefix = strValidationSeperator;
                                }
                                // The loop stops early once actionResult turns false. Only
                                // RecordGetFailedPrompt sets it that way, which lets the user stop
                                // after a record cannot be read or is not allowed.
                                for (int i = 0; i < indexes.GetLength(0) && actionResult != false; i++)
                                {
                                    nResult = 0;
                                    bReadRecord = false;
                                    // The item's save file number and record count are read for
                                    // the host fetch and for error reporting.
                                    m_App.m_ListManager.GetListItemInfo(indexes[i], out iSaveFileNum, out nRecords);
                                    if (bOnlineList)
                                    {
                                        // Online items are fetched from the host. Local items are
                                        // read from the local database, and a positive result
                                        // marks the record as read so it can be unlocked later. In
                                        // both cases only a result of exactly 1 continues.
                                        nResult = (int)m_App.m_HostSession.GetItem(list, indexes[i], iSaveFileNum, nRecords, false, false, out activeRecord);
                                    }
                                    else
                                    {
                                        // Read the data locally
                                        nResult = m_App.m_LocalDbUI.GetItem(list, indexes[i], false, out activeRecord);
                                        if (nResult > 0)
                                        {
                                            bReadRecord = true;
                                        }
                                    }
                                    if (nResult == 1 && activeRecord != null)
                                    {
                                        // Check for valid state from server
                                        if (m_App.IsActionAllowed(StatesTable.ActionLabels.eAddToOnlineAF, activeRecord))
                                        {
                                            if (m_App.LoggedOn)
                                            {
                                                // Each add runs without its own messages. Its
                                                // messages are gathered into scErrors under the
                                                // prefix instead.
                                                bool addSucceeded = m_App.m_HostSession.AddToAuthorityFile(ref activeRecord, false, out scMessages);

                                                // Needed to clear the record in case of a failure.
                                                m_App.m_HostSession.ClearEditSessionID(false,  activeRecord);
                                                if (addSucceeded == true)
                                                {
                                                    // Remove the online container.
                                                    if (bOnlineList)
                                                        m_App.m_ListManager.DeleteSelectedSaveFile();
                                                }

                                                // Update the Authority File status in the UI
                                                if (addSucceeded == true)
                                                {
                                                    // These list updates pass false for the final
                                                    // argument, unlike the single-record path. Only the
                                                    // control number cell passes true.
                                                    m_App.m_ListManager.UpdateActionStatus((int)list.Type, Utility.FinalActions.AddToAF, indexes[i], Utility.ActionsStatus.eComplete, false);
                                                    m_App.m_ListManager.UpdateActionStatus((int)list.Type, Utility.FinalActions.Submit, indexes[i], Utility.ActionsStatus.eBlank, false);
                                                    m_App.m_ListManager.UpdateCellText((int)list.Type, "ListHeadingVELTARIXControl", indexes[i], activeRecord.GetControlNumber(), true);
                                                }
                                                else
                                                {
                                                    m_App.m_ListManager.UpdateActionStatus((int)list.Type, Utility.FinalActions.AddToAF, indexes[i], Utility.ActionsStatus.eFailed, false);
                                                    m_App.m_ListManager.UpdateActionStatus((int)list.Type, Utility.FinalActions.Submit, indexes[i], Utility.ActionsStatus.eBlank, false);
                                                }

                                                // Save the record in the SPECIAL Container.
                                                if (!bOnlineList)
                                                {
                                                    // Local list records are saved back after the add,
                                                    // whatever the result.
                                                    m_App.m_LocalDbUI.SaveRecord(activeRecord, false);
                                                }
                                                if (bDisplayMessages && scMessages != null && scMessages.Count > 0)
                                                {
                                                    // Get the file number for reporting errors.
                                                    if (activeRecord.IsSavefileRecord())
                                                        iSaveFileNum = (Int32)activeRecord.SavefileNumber;
                                                    AppendErrorList(prefix, iSaveFileNum, scMessages, ref scErrors);
                                                }
                                            }
                                            else
                                            {
                                                // When offline, each allowed record is queued like
                                                // the single-record path, but SaveAllStatuses stores
                                                // only its statuses.
                                                ClearAllBatchReadyStatuses(activeRecord, true);
                                                activeRecord.AddToAFStatus = Utility.ActionsStatus.eReady;
                                                m_App.m_LocalDbUI.SaveAllStatuses(activeRecord, bDisplayMessages);
                                                m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, Utility.FinalActions.AddToAF, activeRecord.HitListIndex, Utility.ActionsStatus.eReady, false);
                                            }
                                        }
                                        else
                                        {
                                            actionResult = RecordGetFailedPrompt(iSaveFileNum, list);
                                        }
                                        // Perform an unlock here.
                                        if (bReadRecord == true)
                                        {
                                            // A record read from the local database is unlocked
                                            // after processing, whether or not the add was
                                            // allowed.
                                            m_App.m_LocalDbUI.UnlockRecord(activeRecord);
                                        }
                                    }
                                    else
                                    {
                                        actionResult = RecordGetFailedPrompt(iSaveFileNum, list);
                                    }
                                }
                            }
                        }
                        // The active list is refreshed and ListMode turned off after every pass
                        // through this path, even when the user said No or nothing was selected.
                        m_App.m_ListManager.RefreshActiveList();
                        DataLib.HostUI.ListMode = false;
                    }

                    // Recording resumes and one "AddToAuthorityFile" event is raised after either
                    // path.
                    if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    {
                        m_App.m_RecordManager.MacroRecordingPaused = false;

                        MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("AddToAuthorityFile", null);
                        MacroEventLib.MacroEventArgs eventArgs = new MacroEventLib.MacroEventArgs(cookie);
                        // Notify all recipients of the event occurrence
                        m_App.m_MacroEvent(this, eventArgs);
                    }
                }
                // The log event closes whenever the menu item was enabled, even if the record
                // manager or host session was missing.
                Utility.StopLogEvent("Add To Authority File", "Final Actions");
            }
            return bAdded;
        }
        #endregion
    }
}
