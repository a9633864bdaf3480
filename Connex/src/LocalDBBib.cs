/*
 * Stores bibliographic catalog records in a local file and reads them back as catalog records.
 * SaveRecord clones the incoming record, normalizes it, copies its cataloging and status values
 * into a local-file record through SetFields, and saves it. CreateCatRecord reverses this and
 * parses the stored status strings back into enums. The authentication, statistics and
 * batch-search methods each open a separate file instance through CreateAndOpenLocalDB and close
 * it before returning, so they don't touch m_LocalFile. SaveRecord, SaveExportData and
 * GetAuthenticationInfo(ref, ref) work on m_LocalFile, which only the AppDesktop constructor
 * creates.
 */
namespace Connex
{
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.Runtime.Remoting.Messaging;

	internal class LocalDBBib : LocalDB
	{
		public LocalDBBib(AppDesktop app) :
			base(app)
		{			
			// The file object is only created when an application is supplied; with a null app
			// m_LocalFile is not set here, and SaveRecord and SaveExportData then return
			// INTERNALERROR.
			if (m_App != null)
				m_LocalFile = new DataLib.BibLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
		}

		/// <summary>
		/// Passes a null application, so this constructor does not create a local file.
		/// </summary>
		public LocalDBBib() :
			base(null) { }

		internal override DataLib.Db.Status SaveRecord (CatRecordLib.CatRecord record, out CatRecordLib.CatRecord returnRec, out int nSaveFileNum)
		{
			// Stays INTERNALERROR when record or m_LocalFile is null, because the save block is
			// then skipped.
			DataLib.Db.Status status = DataLib.Db.Status.INTERNALERROR;              // no recx
			returnRec = null;
			nSaveFileNum = 0;

			if (record != null && m_LocalFile != null)
			{
				// if resaving a previously saved (or uploaded), then update timestamp
				if (record.SavefileNumber > 0)
				{
					// Only records that already carry a save number above 0 are stamped, and the
					// stamp is set on the incoming record before the clone is built from it.
					record.DateTimeResaved = DateTime.Now;
				}

				// clone original record
				CatRecordLib.BibSFLocalRecord clonedSFRecord = new CatRecordLib.BibSFLocalRecord(m_App, record);

				// remove empty subfields 
				clonedSFRecord.RemoveEmptySubfields();

				// iterate over nodes in original record & transfer to clone
				record.TransferSchemaNodes(clonedSFRecord);

				// create new default fields (LDR, 008, 007) as necessary
				clonedSFRecord.CreateXMLNodes();

				// reparse clone (set field count, etc)
				clonedSFRecord.Parse();

				// convert diskfile SF record -> localfile SF record
				DataLib.BibLocalRecord savedLocalRec = new DataLib.BibLocalRecord(clonedSFRecord.SavefileNumber, clonedSFRecord.OuterXml);

				// set specific cataloging-related fields
				SetFields(savedLocalRec, clonedSFRecord);

				// save to localfile
				status = m_LocalFile.Save(savedLocalRec, out nSaveFileNum);

				// if successfully saved, update record's savefile #
				if (status == DataLib.Db.Status.SUCCESS)
				{
					// Only the clone receives the new save number and the path in
					// m_sCurrentDefault, and it is returned through returnRec. The caller's record
					// is left as it was apart from the resave stamp; on failure returnRec stays
					// null and the number stays 0.
					clonedSFRecord.SavefileNumber = nSaveFileNum;
					clonedSFRecord.LocalFilePath = m_sCurrentDefault;
					returnRec = clonedSFRecord;
				}
			}

			// Returns the status from m_LocalFile.Save, or INTERNALERROR if nothing was saved.
			return status;
		}

		//////////////////////////////////////////////////
		// set field values for save
		//
		protected void SetFields (DataLib.BibLocalRecord destRec, CatRecordLib.BibSFLocalRecord sourceRec)
		{
			// Copies values from the prepared clone onto the record about to be written. Enum
			// statuses are stored with ToString, and CreateCatRecord parses them back
			// case-insensitively. Does nothing if either argument is null.
			if (destRec != null && sourceRec != null)
			{
				// cataloging-related
				destRec.m_nHoldCount = sourceRec.HoldingsCount;
				destRec.m_bHeld = sourceRec.Held;
				destRec.m_bHeldLocally = sourceRec.LocalHoldingsIndicator;
				destRec.m_bHasIRs = sourceRec.HasIRs;
				destRec.m_nLibIRCount = sourceRec.LibIRCount;
				destRec.m_nTotalIRCount = sourceRec.TotalIRCount;
				// The record type is stored as text; CreateCatRecord passes it back to
				// CreateBibRecordFromXMLData to choose the record format.
				destRec.m_sFormat = sourceRec.GetRecordType().ToString ();
				destRec.m_sLibrary = sourceRec.m_sLibrary;
				destRec.MyStatus = sourceRec.MyStatus;
				destRec.m_sWorkflowStatus = sourceRec.WorkflowStatus.ToString();
				destRec.m_sSourceStatus = sourceRec.SourceStatus.ToString();
				destRec.m_sImportValue = sourceRec.ImportValue;
				destRec.m_sCatL = sourceRec.m_sCatL;		// catalog language
				destRec.m_nHeldInCluster = sourceRec.GlimirHeldInCluster;
				destRec.m_nClusterCount = sourceRec.GlimirClusterCount;
				destRec.m_nHoldingsInCluster = sourceRec.GlimirHoldingsInCluster;
				destRec.m_sGlimirManifestationId = sourceRec.GlimirManifestationId;
				
				// iterative step
				destRec.m_sProduceStatus = sourceRec.ProduceStatus.ToString();
                destRec.m_sReplaceStatus = sourceRec.ReplaceStatus.ToString();
                destRec.m_sUpdateHoldStatus = sourceRec.UpdateHoldingsStatus.ToString();
                destRec.m_sValidateStatus = sourceRec.ValidateStatus.ToString();
                destRec.m_sDeleteHoldStatus = sourceRec.DeleteHoldingsStatus.ToString();
                destRec.m_sExportStatus = sourceRec.ExportStatus.ToString();
                destRec.m_sLabelStatus = sourceRec.LabelStatus.ToString();
                destRec.m_sSubmitStatus = sourceRec.SubmitStatus.ToString();
				// Submitted institution codes are restored into SubmittedInsts by CreateCatRecord.
				destRec.SubmitInstCodes = sourceRec.SubmittedInsts;
                
				destRec.ReserveXML = sourceRec.ReserveXML;			// Bug 805 - local diskfile needs embedded reserve data
				destRec.m_sInstSymbol = sourceRec.InstSymbol;

				// local file record fields
				destRec.Title = sourceRec.m_sLFTitle;
				// These local-file values feed the file's list columns; CreateCatRecord restores
				// only the holding library code from this group.
				destRec.Name = sourceRec.m_sLFName;
				destRec.TitleVernacular = sourceRec.m_sLFTitleVernacular;
				destRec.NameVernacular = sourceRec.m_sLFNameVernacular;
				destRec.ControlNumber = sourceRec.m_sLFControlNum;
				destRec.m_sHoldLibCode = sourceRec.m_sLFHoldLibCode;
				destRec.m_sRecordDate = sourceRec.m_sRecordDate;
				// The call number is built from the label options and capped at 100 characters by
				// GetCallNumber.
				destRec.m_sCallNumber = GetCallNumber (sourceRec);
				destRec.m_UploadInfo = sourceRec.UploadInfo;			// keeps track of uploads

				// set wildcard word lists
				destRec.m_sTitleWordList = sourceRec.m_sTitleWordList;
				destRec.m_sNameWordList = sourceRec.m_sNameWordList;
				destRec.m_sCtrlNumWordList = sourceRec.m_sCtrlNumWordList;
				destRec.m_sHoldCodeWordList = sourceRec.m_sHoldCodeWordList;
				destRec.m_sStNumWordList = sourceRec.m_sStNumWordList;

				// Displayed is set to true only when the clone has an editor; otherwise it is left
				// unchanged.
				if (sourceRec.editor != null)
					destRec.Displayed = true;
			}
		}

		//////////////////////////////////////////////////
		// create specific CatRecord from local file record
		//
		internal override CatRecordLib.CatRecord CreateCatRecord(DataLib.LocalRecord localRec)
		{
			// Routes to the overload with the local bibliographic type; subclasses can override
			// that overload to supply another type.
			return this.CreateCatRecord(localRec, DataLib.Db.Type.localBib);
		}

		protected virtual CatRecordLib.CatRecord CreateCatRecord(DataLib.LocalRecord localRec, DataLib.Db.Type type)
		{
			CatRecordLib.CatRecord catRec = null;

			if (localRec != null)
			{
				// Expects a BibLocalRecord; the cast throws an InvalidCastException for any other
				// LocalRecord subtype.
				DataLib.BibLocalRecord bibLocalRec = (DataLib.BibLocalRecord)localRec;

				// create cataloging record from saved xml string
				catRec = m_App.m_RecordManager.CreateBibRecordFromXMLData(type, localRec.RecordXML, bibLocalRec.m_sFormat);		

				if (catRec != null)
				{
					// retrieve the cataloging-related fields
					// specific to app desktop
					catRec.SavefileNumber = bibLocalRec.ID;
					// Restores the values that SetFields stored.
					catRec.HoldingsCount = bibLocalRec.m_nHoldCount;
					catRec.Held = bibLocalRec.m_bHeld;
					catRec.LocalHoldingsIndicator = bibLocalRec.m_bHeldLocally;
					catRec.TotalIRCount = bibLocalRec.m_nTotalIRCount;
					catRec.LibIRCount = bibLocalRec.m_nLibIRCount;
					catRec.HasIRs = bibLocalRec.m_bHasIRs;
					catRec.HoldingLibrary = bibLocalRec.m_sHoldLibCode;
					catRec.MyStatus = bibLocalRec.MyStatus;
					catRec.ImportValue = bibLocalRec.m_sImportValue;

					// iterative step
					catRec.SubmittedInsts = bibLocalRec.SubmitInstCodes;

					catRec.ReserveXML = bibLocalRec.ReserveXML;
					catRec.InstSymbol = bibLocalRec.m_sInstSymbol;
					catRec.UploadInfo = bibLocalRec.m_UploadInfo;
					catRec.DateTimeResaved = bibLocalRec.m_DateTimeResaved;
					catRec.GlimirClusterCount = bibLocalRec.m_nClusterCount;
					catRec.GlimirHeldInCluster = bibLocalRec.m_nHeldInCluster;
					catRec.GlimirHoldingsInCluster = bibLocalRec.m_nHoldingsInCluster;
					catRec.GlimirManifestationId = bibLocalRec.m_sGlimirManifestationId;

					// All statuses are parsed inside one try block. A value that fails Enum.Parse
					// ends the block, so it and every later status keep whatever the new record
					// already had, and the record is still returned.
					try
					{
						// display-related iterative step

						if (bibLocalRec.m_sWorkflowStatus != null && bibLocalRec.m_sWorkflowStatus != "")
							catRec.WorkflowStatus = (UtilityLib.Utility.WorkflowStatus) Enum.Parse(typeof(UtilityLib.Utility.WorkflowStatus), bibLocalRec.m_sWorkflowStatus, true);
						// Empty or null strings are skipped, so a missing status does not
						// overwrite the record's default.
						if (bibLocalRec.m_sSourceStatus != null && bibLocalRec.m_sSourceStatus != "")
                            catRec.SourceStatus = (UtilityLib.Utility.SourceStatus)Enum.Parse(typeof(UtilityLib.Utility.SourceStatus), bibLocalRec.m_sSourceStatus, true);
						if (bibLocalRec.m_sProduceStatus != null && bibLocalRec.m_sProduceStatus != "")
							catRec.ProduceStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sProduceStatus, true);
                        if (bibLocalRec.m_sReplaceStatus != null && bibLocalRec.m_sReplaceStatus != "")
                            catRec.ReplaceStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sReplaceStatus, true);
                        if (bibLocalRec.m_sUpdateHoldStatus != null && bibLocalRec.m_sUpdateHoldStatus != "")
                            catRec.UpdateHoldingsStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sUpdateHoldStatus, true);
                        if (bibLocalRec.m_sValidateStatus != null && bibLocalRec.m_sValidateStatus != "")
                            catRec.ValidateStatus = (UtilityLib.Utility.ActionsStatus)Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sValidateStatus, true);
                        if (bibLocalRec.m_sDeleteHoldStatus != null && bibLocalRec.m_sDeleteHoldStatus != "")
                            catRec.DeleteHoldingsStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sDeleteHoldStatus, true);
                        if (bibLocalRec.m_sExportStatus != null && bibLocalRec.m_sExportStatus != "")
                            catRec.ExportStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sExportStatus, true);
                        if (bibLocalRec.m_sLabelStatus != null && bibLocalRec.m_sLabelStatus != "")
                            catRec.LabelStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sLabelStatus, true);
                        if (bibLocalRec.m_sSubmitStatus != null && bibLocalRec.m_sSubmitStatus != "")
                            catRec.SubmitStatus = (UtilityLib.Utility.ActionsStatus) Enum.Parse(typeof(UtilityLib.Utility.ActionsStatus), bibLocalRec.m_sSubmitStatus, true);
					}
					catch { }
				}
			}

			// Null when localRec is null or the XML could not be turned into a record.
			return catRec;
		}

		internal override void SaveNewDefaultToDialogSettings(string sNewDefault)
		{
			// Remembers the chosen default bibliographic file under the LocalFileManagerDlg
			// settings.
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibFile", sNewDefault);
		}

		//////////////////////////////////////////////////
		// user authentication methods
		internal virtual bool SetAuthenticationInfo (string sFilePath, string sAutho, string sPassword)
		{
			// Opens a separate instance for sFilePath, assigns the two values, and closes it.
			// Returns true whenever the open succeeded; if it fails, CreateAndOpenLocalDB has
			// already shown the error and false is returned.
			bool bRet = false;
			DataLib.BibLocalFile bibLocalFile = this.CreateAndOpenLocalDB (sFilePath);

			if (bibLocalFile != null)
			{
				bibLocalFile.Autho = sAutho;
				bibLocalFile.Password = sPassword;
				bibLocalFile.Close();
				bRet = true;
			}

			return bRet;
		}

		internal virtual void GetAuthenticationInfo (ref string sAutho, ref string sPassword)
		{
			// Reads from the file already held in m_LocalFile rather than opening one.
			sAutho = m_LocalFile.Autho;
			sPassword = m_LocalFile.Password;
		}

		internal virtual bool GetAuthenticationInfo (string sFilePath, out string sAutho, out string sPassword)
		{
			// Both outputs stay null and false is returned when the file can't be opened.
			bool bRet = false;
			sAutho = null;
			sPassword = null;
			DataLib.BibLocalFile bibLocalFile = this.CreateAndOpenLocalDB (sFilePath);

			if (bibLocalFile != null)
			{
				sAutho = bibLocalFile.Autho;
				sPassword = bibLocalFile.Password;
				bRet = true;
				bibLocalFile.Close();
			}

			return bRet;
		}

		//////////////////////////////////////////////////
		// retrieve diskfile statistics
		//
		internal override bool GetStatistics (string sFilePath, out ConnexionUISchema.byStatusSingle[] bySingle, out ConnexionUISchema.byStatusDouble byDouble, out int nRecordCount)
		{
			// This overload with a single byStatusDouble always returns false and empty outputs
			// for this class; the array overload below returns the bibliographic statistics.
			bySingle = null;
			byDouble = null;
			nRecordCount = 0;

			// always returns false since the diskfile being passed in is a bibliographic file
			return false;
		}

		internal override bool GetStatistics (string sFilePath, out ConnexionUISchema.byStatusSingle[] bySingle, out DataLib.Db.byStatusDouble[] byDouble, out int nRecordCount)
		{
			// If the open fails, status keeps this -1 placeholder, so the error display below
			// still runs and false is returned.
			DataLib.Db.Status status = (DataLib.Db.Status)(-1);
			bool bOK = true;
			bySingle = null;
			byDouble = null;
			nRecordCount = 0;

			DataLib.BibLocalFile bibLocalFile = this.CreateAndOpenLocalDB (sFilePath);

			if (bibLocalFile != null)
			{
				// retrieve statistics for this bibliographic diskfile
				status = bibLocalFile.GetStatistics (out bySingle, out byDouble);
				// The record count is read before Close, while the file is still open.
				nRecordCount = bibLocalFile.RecordCount;
				bibLocalFile.Close();
			}

			if (status != DataLib.Db.Status.SUCCESS)
			{
				LocalDBUI.DisplayError (status);
				bOK = false;
			}

			return bOK;
		}

		//////////////////////////////////////////////////
		// miscellaneous utility methods
		//
		internal override void CloseListsAndRecords (bool bCloseRecords)
		{
			// Record windows are closed only on request, but the local bibliographic lists are
			// always closed.
			if (bCloseRecords)
			  m_App.m_RecordManager.CloseLocalFileWindows (DataLib.Db.Type.localBib);

			m_App.m_ListManager.CloseAllLocalBibLists();
		}

		internal override void AssembleSearchMacroCookie(ref MacroEventLib.MacroCookie cookie, DataLib.LocalQuery query )
		{
			if (cookie != null && query != null)
			{
				// Adds the "BL" marker first and then the query's command line, so the cookie
				// carries the two values in that order.
				cookie.AddParameter("BL", MacroEventLib.MacroCookie.Type.String);
				cookie.AddParameter(query.CommandLine, MacroEventLib.MacroCookie.Type.String);
			}
		}

		internal override bool SetBatchSearchInfo (string sFilePath, DataLib.Db.BatchSearchInfo info)
		{
			// Same open, act, close pattern as GetStatistics: a failed open leaves the -1
			// placeholder and returns false after the error is shown.
			DataLib.Db.Status status = (DataLib.Db.Status)(-1);
			bool bRet = true;

			DataLib.BibLocalFile bibLocalFile = this.CreateAndOpenLocalDB (sFilePath);

			if (bibLocalFile != null)
			{
				status = bibLocalFile.SetBatchSearchInfo (info);
				bibLocalFile.Close();
			}

			if (status != DataLib.Db.Status.SUCCESS)
			{
				LocalDBUI.DisplayError (status);
				bRet = false;
			}

			return bRet;
		}

		internal override bool GetBatchSearchInfo (string sFilePath, out DataLib.Db.BatchSearchInfo info)
		{
			DataLib.Db.Status status = (DataLib.Db.Status)(-1);
			bool bRet = true;
			// info stays null when the file can't be opened or the read fails.
			info = null;

			DataLib.BibLocalFile bibLocalFile = this.CreateAndOpenLocalDB (sFilePath);

			if (bibLocalFile != null)
			{
				status = bibLocalFile.GetBatchSearchInfo (out info);
				bibLocalFile.Close();
			}

			if (status != DataLib.Db.Status.SUCCESS)
			{
				LocalDBUI.DisplayError (status);
				bRet = false;
			}

			return bRet;
		}
		
		public string GetCallNumber (CatRecordLib.BibSFLocalRecord rec)
		{
			// Returns null when the app, its options or rec is null.
			string sCallNumber = null;

			if (m_App != null && m_App.m_Options != null && rec != null)
			{
				Hashtable stampTable = m_App.m_Options.AutoStamps;

				// retrieve call number
				rec.GetLabelCallNumber (rec.m_sLFHoldLibCode, out sCallNumber, m_App.m_Options.LabelPrintForm, m_App.m_Options.LabelPrintFormat, stampTable);

				// cannot exceed 100 characters
				if (sCallNumber != null && sCallNumber.Length > 100) 
				  sCallNumber = sCallNumber.Substring (0, 100);
			}

			return sCallNumber;
		}

		//////////////////////////////////////////////////
		// miscellaneous private/protected methods

		protected virtual DataLib.BibLocalFile CreateAndOpenLocalDB (string sFilePath)
		{
			// Builds a new file object, separate from m_LocalFile, with the same path and maximum
			// record ID options. The caller must Close it.
			DataLib.BibLocalFile bibLocalFile = new DataLib.BibLocalFile (m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
			DataLib.Db.Status status = bibLocalFile.Open (sFilePath, false, false);

			// On a failed open the error is shown here and null is returned.
			if (status != DataLib.Db.Status.SUCCESS)
			{
				bibLocalFile = null;
				LocalDBUI.DisplayError (status);
			}

			return bibLocalFile;
		}

		internal override DataLib.Db.Status SaveExportData (CatRecordLib.CatRecord record)
		{
			// INTERNALERROR is returned when record or m_LocalFile is null.
			DataLib.Db.Status status = DataLib.Db.Status.INTERNALERROR;

			if (record != null && m_LocalFile != null)
			{

				// determine if VELTARIX symbol from 042 $a == "scipio"
				string sVELTARIXSymbol = null;
				// Casts the record to MarcRecord, so record must be one.
				CatRecordLib.Field[] fsAllSet = ((CatRecordLib.MarcRecord) record).GetFields ("042");
				// The 042 field is checked only when exactly one is present; with zero or several,
				// the symbol passed on stays null.
				if(fsAllSet != null && fsAllSet.GetLength(0) == 1 && fsAllSet[0] != null)
				{
					CatRecordLib.Subfield[] sfsAll = ((CatRecordLib.VarField) fsAllSet[0]).GetAllSubfields ('a');
					foreach (CatRecordLib.Subfield sf in sfsAll)
					{
						// Every $a subfield is scanned, and the symbol is set only on an exact,
						// case-sensitive match with the literal, so it ends up either that literal
						// or null.
						if (sf.Data == "scipio")
							sVELTARIXSymbol = sf.Data;
					}
				}

				// Passes the record's VELTARIX number as text, its import value, its institution
				// symbol and the symbol found above.
				status = m_LocalFile.SaveExportData (record.GetVELTARIXNumber().ToString(), record.ImportValue, record.InstSymbol, sVELTARIXSymbol);
			}

			return status;
		}

	}
}
