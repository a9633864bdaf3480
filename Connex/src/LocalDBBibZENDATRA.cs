using System;
using System.Windows.Forms;
using DataLib;
using MacroEventLib;
using CatRecordLib;

using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Local database for ZENDATRA bibliographic records. The file object is created only when an app is
	/// given, so with a null app m_LocalFile stays unset and saves fail.
	/// </summary>
	internal class LocalDBBibZENDATRA : LocalDBBib
	{
		public LocalDBBibZENDATRA(AppDesktop app)
		{
			m_App = app;
			if(m_App != null)
				m_LocalFile = new BibZENDATRALocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
		}

		/// <summary>
		/// Returns UNDEFINED_ERROR, with returnRec null and nSaveFileNum 0, when the record or the
		/// local file is missing. On a failed save returnRec stays null and the caller's record is
		/// not changed.
		/// </summary>
		internal override Db.Status SaveRecord(CatRecord record, out CatRecord returnRec, out Int32 nSaveFileNum)
		{
			Db.Status status = Db.Status.UNDEFINED;
			returnRec = null;
			nSaveFileNum = 0;

			if (record != null && m_LocalFile != null)
			{
				CatRecordLib.BibZENDATRALocalRecord newRec = new CatRecordLib.BibZENDATRALocalRecord(m_App, record);
				// Empty subfields are removed and schema nodes moved before the XML is built, so
				// the saved XML and the parsed index values reflect the cleaned record.
				newRec.RemoveEmptySubfields();

                record.TransferSchemaNodes(newRec);

				// The XML nodes must exist before Parse, and Parse must run before SetFields,
				// because SetFields reads the library, display and word-list values that Parse
				// fills in.
				newRec.CreateXMLNodes();
				newRec.Parse();

				// The record is stored under the copy's current save-file number, with its full
				// XML as the body.
				DataLib.BibZENDATRALocalRecord saveRec = new DataLib.BibZENDATRALocalRecord(newRec.SavefileNumber, newRec.OuterXml);
                SetFields(saveRec, newRec);		// set all the fields obtained from the original record and the control fields

				// save the record
				status = m_LocalFile.Save(saveRec, out nSaveFileNum);
				
				if (status == Db.Status.SUCCESS)		// if save succeeded
				{
					// Only a successful save gives the copy the number assigned by the file and
					// the path of the current default file.
					newRec.SavefileNumber = nSaveFileNum;
					newRec.LocalFilePath = m_sCurrentDefault;		// it is where the record is saved
					returnRec = newRec;
				}
			}
			return status;
		}

		/// <summary>
		/// Copies state and index values from the record copy onto the row to be stored. Does
		/// nothing if either side is null. Statuses are stored as enum names so CreateCatRecord can
		/// parse them back.
		/// </summary>
		protected void SetFields(DataLib.BibZENDATRALocalRecord destRec, CatRecordLib.BibZENDATRALocalRecord sourceRec)
		{
			if (destRec != null && sourceRec != null)
			{
				destRec.m_sFormat = sourceRec.GetRecordType().ToString();		// enum of CatRecord state

				destRec.m_sLibrary = sourceRec.m_sLibrary;						// parse() has set this

				destRec.MyStatus = sourceRec.MyStatus;							// all "Has not" here

				destRec.m_sWorkflowStatus = sourceRec.WorkflowStatus.ToString();	// init state is Unspecified
				destRec.m_sSourceStatus = sourceRec.SourceStatus.ToString();		// init state is Unspecified
				
				destRec.m_sImportValue = sourceRec.ImportValue;					// init state is "Has not"
				destRec.m_sCatL = sourceRec.m_sCatL;							// to determine whether it is cataloguing
				destRec.m_sAddToZENDATRAStatus = sourceRec.AddToZENDATRAStatus.ToString();// init state is "Has not"
				destRec.m_sReplaceStatus = sourceRec.ReplaceStatus.ToString();	// init state is "Has not"
				destRec.m_sValidateStatus = sourceRec.ValidateStatus.ToString();// init state is "Has not"
				destRec.m_sExportStatus = sourceRec.ExportStatus.ToString();	// init state is "Has not"
				destRec.m_sLabelStatus = sourceRec.LabelStatus.ToString();		// init state is "Has not"

				destRec.m_sAddToZENDATRAStatus = sourceRec.AddToZENDATRAStatus.ToString();// init state is "Has not"
				destRec.m_sSubmitStatus = sourceRec.SubmitStatus.ToString();	// init state is "Has not"
				destRec.SubmitInstCodes = sourceRec.SubmittedInsts;				// a list of institutions that this record was submitted to

                destRec.ReserveXML = sourceRec.ReserveXML;						// seldom used
				destRec.m_sInstSymbol = sourceRec.InstSymbol;					// used by VELTARIX Record of Use field 

				// index fields
				destRec.Title = sourceRec.m_sLFTitle;					// display title
				destRec.Name = sourceRec.m_sLFName;						// display name
				destRec.TitleVernacular = sourceRec.m_sLFTitleVernacular;	// display title vernacular
				destRec.NameVernacular = sourceRec.m_sLFNameVernacular;	// display name vernacular
				destRec.ControlNumber = sourceRec.m_sLFControlNum;		// display control number
				destRec.m_sHoldLibCode = sourceRec.m_sLFHoldLibCode;	// display hold codes

				// record date
				destRec.m_sRecordDate = sourceRec.m_sRecordDate;
			
				// The call number is computed from the record rather than copied from a field.
				destRec.m_sCallNumber = GetCallNumber(sourceRec);

                destRec.m_sTitleWordList = sourceRec.m_sTitleWordList;
                destRec.m_sNameWordList = sourceRec.m_sNameWordList;
                destRec.m_sCtrlNumWordList = sourceRec.m_sCtrlNumWordList;
                destRec.m_sHoldCodeWordList = sourceRec.m_sHoldCodeWordList;
                destRec.m_sStNumWordList = sourceRec.m_sStNumWordList;


				// was displayed or not
				if (sourceRec.editor != null)
					destRec.Displayed = true;	// this doesn't mean opened tree editor
			}
		}

		internal override CatRecord CreateCatRecord(LocalRecord localRecIn)
		{
			CatRecord record = CreateCatRecord(localRecIn, Db.Type.localBibZENDATRA);

			if (record != null)
			{
				DataLib.BibZENDATRALocalRecord localRec = (DataLib.BibZENDATRALocalRecord) localRecIn;
			}
			return record;
		}

		/// <summary>
		/// Rebuilds a record from the stored XML and format, then restores the saved numbers, codes
		/// and statuses. Returns null when the input row is null or the XML cannot be turned into a
		/// record.
		/// </summary>
		protected override CatRecord CreateCatRecord(LocalRecord localRec, Db.Type type)
		{
			CatRecord record = null;

			if (localRec != null)
			{
				DataLib.BibZENDATRALocalRecord zendatraRec = (DataLib.BibZENDATRALocalRecord) localRec;
				record = m_App.m_RecordManager.CreateBibRecordFromXMLData(type, localRec.RecordXML, zendatraRec.m_sFormat);

				if (record != null)
				{
					record.SavefileNumber = zendatraRec.ID;
					record.HoldingLibrary = zendatraRec.m_sHoldLibCode;
					record.MyStatus = zendatraRec.MyStatus;
					record.ImportValue = zendatraRec.m_sImportValue;

					record.SubmittedInsts = zendatraRec.SubmitInstCodes;		// SavefileNumber has to be assigned above

					record.ReserveXML = zendatraRec.ReserveXML;
					record.InstSymbol = zendatraRec.m_sInstSymbol;			// institution who is using this method

					// Null or empty status strings leave the record's own default. Names are
					// matched case-insensitively. If one name does not parse, the statuses after
					// it are skipped, while those already set are kept.
					try
					{
						if (zendatraRec.m_sWorkflowStatus != null && zendatraRec.m_sWorkflowStatus != "")
							record.WorkflowStatus = (UtilityLib.Utility.WorkflowStatus)Enum.Parse(typeof(UtilityLib.Utility.WorkflowStatus), zendatraRec.m_sWorkflowStatus, true);
						if (zendatraRec.m_sSourceStatus != null && zendatraRec.m_sSourceStatus != "")
							record.SourceStatus = (UtilityLib.Utility.SourceStatus)Enum.Parse(typeof(UtilityLib.Utility.SourceStatus), zendatraRec.m_sSourceStatus, true);
						if (zendatraRec.m_sAddToZENDATRAStatus != null && zendatraRec.m_sAddToZENDATRAStatus != "")
							record.AddToZENDATRAStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), zendatraRec.m_sAddToZENDATRAStatus, true);
						if (zendatraRec.m_sReplaceStatus != null && zendatraRec.m_sReplaceStatus != "")
							record.ReplaceStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), zendatraRec.m_sReplaceStatus, true);
						if (zendatraRec.m_sValidateStatus != null && zendatraRec.m_sValidateStatus != "")
							record.ValidateStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), zendatraRec.m_sValidateStatus, true);
						if (zendatraRec.m_sExportStatus != null && zendatraRec.m_sExportStatus != "")
							record.ExportStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), zendatraRec.m_sExportStatus, true);
						if (zendatraRec.m_sLabelStatus != null && zendatraRec.m_sLabelStatus != "")
							record.LabelStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), zendatraRec.m_sLabelStatus, true);
						if (zendatraRec.m_sSubmitStatus != null && zendatraRec.m_sSubmitStatus != "")
							record.SubmitStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), zendatraRec.m_sSubmitStatus, true);
					}
					catch
					{
					}
				}
			}
			return record;
		}

		/// <summary>
		/// Remembers this path as the default ZENDATRA file under the local file manager dialog
		/// settings.
		/// </summary>
		internal override void SaveNewDefaultToDialogSettings(string sNewDefault)
		{
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibZENDATRAFile", sNewDefault);
		}

		/// <summary>
		/// Record windows close only on request. The ZENDATRA lists always close.
		/// </summary>
		internal override void CloseListsAndRecords(bool bCloseRecords)
		{
			// then close the windows opened by this database
			if (bCloseRecords)
				m_App.m_RecordManager.CloseLocalFileWindows(DataLib.Db.Type.localBibZENDATRA);

			// close open lists
			m_App.m_ListManager.CloseAllLocalBibZENDATRALists();
		}

		/// <summary>
		/// Adds the "HL" marker first and then the query's command line. The two parameters keep
		/// that order. Nothing is added when the cookie or the query is null.
		/// </summary>
		internal override void AssembleSearchMacroCookie(ref MacroCookie cookie, LocalQuery query)
		{
			if (cookie != null && query != null)
			{
				cookie.AddParameter("HL", MacroCookie.Type.String);
				cookie.AddParameter(query.CommandLine, MacroCookie.Type.String);
			}
		}

        /// <summary>
        /// Opens the file in a new object, so a failed open returns null and leaves the current
        /// file in place.
        /// </summary>
        protected override BibLocalFile CreateAndOpenLocalDB(string sFilePath)
        {
			BibZENDATRALocalFile openedFile = new BibZENDATRALocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
            if (openedFile.Open(sFilePath, false, false) != Db.Status.SUCCESS)	// if this fails, m_LocalFile is not changed
				openedFile = null;

			return openedFile;
        }
	}
}
