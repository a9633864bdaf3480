/*
 * Copies values from a source local record into the record shown in the brief list, with one
 * overload for bibliographic records and one for authority records. Each overload copies counts,
 * flags, identifiers and word lists directly, and turns each status value into text with ToString
 * so the destination holds strings. The bibliographic overload also works out a call number
 * through a LocalDBBib built on this form. Both overloads mark the destination as displayed when
 * the source has an editor attached. The file also holds the form's Dispose override, which
 * releases the designer components before handing off to the base form.
 */
using System.Web;
using System.Windows.Forms;

using LabelEditorLib;
using DataLib;
using CatRecordLib;
using Z3950SearchLib;                       // searches Z39.50 databases.
using KeymapsLib;

namespace Connex
{
    internal partial class AppDesktop : Form
    {
        #region Catalog Settings - Specific Methods

        // BIB RECORD: Concatenate and map the CatRecord fields above to our local fields to insert into the brief list.
        private void SetFields(BibLocalRecord destRec, BibSFLocalRecord sourceRec)
        {
            // If either record is null, nothing is copied and the destination keeps whatever
            // values it already had.
            if ((destRec != null) && (sourceRec != null))
            {
                destRec.m_nHoldCount = sourceRec.HoldingsCount;
                destRec.m_bHeld = sourceRec.Held;
                destRec.m_bHeldLocally = sourceRec.LocalHoldingsIndicator;
                destRec.m_bHasIRs = sourceRec.HasIRs;
                destRec.m_nLibIRCount = sourceRec.LibIRCount;
                destRec.m_nTotalIRCount = sourceRec.TotalIRCount;
                // The record type is stored as its string form, so code that reads m_sFormat
                // compares text.
                destRec.m_sFormat = sourceRec.GetRecordType().ToString();
                destRec.m_sLibrary = sourceRec.m_sLibrary;
                destRec.MyStatus = sourceRec.MyStatus;
                // Every status from here on is stored as text in an m_s field, so the destination
                // keeps no typed status values.
                destRec.m_sWorkflowStatus = sourceRec.WorkflowStatus.ToString();
                destRec.m_sSourceStatus = sourceRec.SourceStatus.ToString();
                destRec.m_sImportValue = sourceRec.ImportValue;
                destRec.m_sCatL = sourceRec.m_sCatL;
                destRec.m_nHeldInCluster = sourceRec.GlimirHeldInCluster;
                destRec.m_nClusterCount = sourceRec.GlimirClusterCount;
                destRec.m_nHoldingsInCluster = sourceRec.GlimirHoldingsInCluster;
                destRec.m_sGlimirManifestationId = sourceRec.GlimirManifestationId;
                destRec.m_sProduceStatus = sourceRec.ProduceStatus.ToString();
                destRec.m_sReplaceStatus = sourceRec.ReplaceStatus.ToString();
                destRec.m_sUpdateHoldStatus = sourceRec.UpdateHoldingsStatus.ToString();
                destRec.m_sValidateStatus = sourceRec.ValidateStatus.ToString();
                destRec.m_sDeleteHoldStatus = sourceRec.DeleteHoldingsStatus.ToString();
                destRec.m_sExportStatus = sourceRec.ExportStatus.ToString();
                destRec.m_sLabelStatus = sourceRec.LabelStatus.ToString();
                destRec.m_sSubmitStatus = sourceRec.SubmitStatus.ToString();
                destRec.SubmitInstCodes = sourceRec.SubmittedInsts;
                destRec.ReserveXML = sourceRec.ReserveXML;
                destRec.m_sInstSymbol = sourceRec.InstSymbol;
                destRec.Title = sourceRec.m_sLFTitle;
                destRec.Name = sourceRec.m_sLFName;
                destRec.TitleVernacular = sourceRec.m_sLFTitleVernacular;
                destRec.NameVernacular = sourceRec.m_sLFNameVernacular;
                destRec.ControlNumber = sourceRec.m_sLFControlNum;
                destRec.m_sHoldLibCode = sourceRec.m_sLFHoldLibCode;
                destRec.m_sRecordDate = sourceRec.m_sRecordDate;
                // The call number is not read from a source field. A new LocalDBBib tied to this
                // form is made on each call and derives the value from the source record.
                LocalDBBib bib = new LocalDBBib(this);
                destRec.m_sCallNumber = bib.GetCallNumber(sourceRec);

                destRec.m_UploadInfo = sourceRec.UploadInfo;
                destRec.m_sTitleWordList = sourceRec.m_sTitleWordList;
                destRec.m_sNameWordList = sourceRec.m_sNameWordList;
                destRec.m_sCtrlNumWordList = sourceRec.m_sCtrlNumWordList;
                destRec.m_sHoldCodeWordList = sourceRec.m_sHoldCodeWordList;
                destRec.m_sStNumWordList = sourceRec.m_sStNumWordList;
                // Displayed is only ever set to true here, never cleared, so a destination that is
                // already true stays true even when the source has no editor.
                if (sourceRec.editor != null) destRec.Displayed = true;
            }
        }

        // AUTH RECORD: Concatenate and map the CatRecord fields above to our local fields to insert into the brief list.
        private void SetFields(AuthLocalRecord destRec, AuthSFLocalRecord sourceRec)
        {
            // Same guard as the bibliographic overload: a null on either side skips all copying.
            if ((destRec != null) && (sourceRec != null))
            {
                destRec.MyStatus = sourceRec.MyStatus;
                // The authority overload copies a smaller set of fields than the bibliographic one
                // and includes the add status, which the bibliographic one lacks.
                destRec.m_sAddStatus = sourceRec.AddToAFStatus.ToString();
                destRec.m_sExportStatus = sourceRec.ExportStatus.ToString();
                destRec.m_sHeadingWordList = sourceRec.m_sHeadingWordList;
                destRec.m_sImportValue = sourceRec.ImportValue;
                destRec.m_sInstSymbol = sourceRec.InstSymbol;
                destRec.m_sMARCCode = sourceRec.m_sMARCCode;
                destRec.m_sReplaceStatus = sourceRec.ReplaceStatus.ToString();
                destRec.m_sSubmitStatus = sourceRec.SubmitStatus.ToString();
                destRec.m_sValidateStatus = sourceRec.ValidateStatus.ToString();
                destRec.m_sWorkflowStatus = sourceRec.WorkflowStatus.ToString();
                destRec.ReserveXML = sourceRec.ReserveXML;
                destRec.SubmitInstCodes = sourceRec.SubmittedInsts;
                destRec.ControlNumber = sourceRec.m_sLFControlNum;
                // As in the bibliographic overload, an attached editor only sets Displayed to true
                // and never resets it.
                if (sourceRec.editor != null) destRec.Displayed = true;
            }
        }

        #endregion // Catalog Settings - Specific Methods

        #region Clean Up - Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, meaning Dispose was called
            // directly rather than from the finalizer. The null check covers a form that created
            // no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed on both paths, whatever the value of disposing.
            base.Dispose(disposing);
        }

        #endregion // Clean Up - Dispose

    }
}
