/*
 * Stores constant-data records in a local file and reads them back. It also loads the file's
 * default constant-data name and apply rule into the user info, both at Initialize and when
 * SwitchCDDefault is called. Saving wraps a clone of the record with its status, name and format,
 * and reading restores only the ID, status and name. Search macros are tagged "BC" instead of the
 * "BL" used for bibliographic files.
 */
namespace Connex
{
	using System;
	using System.Windows.Forms;
	using UtilityLib;

	internal class LocalDBBibCD : LocalDB
	{
		public LocalDBBibCD(AppDesktop app) : base (app)
		{
			// Always creates the file object, so m_App must not be null here.
			m_LocalFile = new DataLib.BibCDLocalFile (m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
		}

		internal override void SaveNewDefaultToDialogSettings(string sNewDefault)
		{
			m_App.m_DialogSettings.SaveSetting ("LocalFileManagerDlg", "DefaultBibCDFile", sNewDefault);
		}


		internal override bool Initialize(string sDefaultFile)
		{
			bool bRet = base.Initialize (sDefaultFile);

			// fetch constant data options
			if (bRet && m_App != null && m_App.m_UserInfo != null)
			{
				string sConstName = null;
				int nConstRule = 0;
				// Reads the default constant-data name and rule stored in the file; the integer
				// rule is cast directly to ApplyConstantDataFields.
				if (m_LocalFile.GetDefaultCDInfo (out sConstName, out nConstRule) == DataLib.Db.Status.SUCCESS)
				{
					m_App.m_UserInfo.DefaultLocalBibConstantDataName = sConstName;
					m_App.m_UserInfo.ApplyLocalBibConstantDataRule = (Utility.ApplyConstantDataFields) nConstRule;
				}
				else
				{
					// A failed read turns a successful base initialization into false.
					bRet = false;
				}
			}

			return bRet;
		}


		internal override bool SwitchCDDefault()
		{
			bool bRet = false;
			string sConstName = null;
			int nConstRule = 0;
			// The name and rule are reset to empty and All first, so if the read below fails, the
			// user info keeps these reset values and false is returned.
			m_App.m_UserInfo.DefaultLocalBibConstantDataName = "";
			m_App.m_UserInfo.ApplyLocalBibConstantDataRule = Utility.ApplyConstantDataFields.All;
			
			if (m_LocalFile.GetDefaultCDInfo (out sConstName, out nConstRule) == DataLib.Db.Status.SUCCESS)
			{
				m_App.m_UserInfo.DefaultLocalBibConstantDataName = sConstName;
				m_App.m_UserInfo.ApplyLocalBibConstantDataRule = (Utility.ApplyConstantDataFields) nConstRule;

				bRet = true;
			}

			return bRet;
		}

		internal override DataLib.Db.Status SaveRecord (CatRecordLib.CatRecord record, out CatRecordLib.CatRecord returnRec, out int nSaveFileNum)
		{
			// Stays INTERNALERROR when record or m_LocalFile is null.
			DataLib.Db.Status status = DataLib.Db.Status.INTERNALERROR;              // no recx
			returnRec = null;
			nSaveFileNum = 0;

			if (record != null && m_LocalFile != null)
			{
				// clone original record
				CatRecordLib.BibCDLocalRecord clonedSFRecord = new CatRecordLib.BibCDLocalRecord (m_App, record);				

				// create new default fields (LDR, 008, 007) as necessary
				clonedSFRecord.CreateXMLNodes();

				// convert diskfile CD record -> localfile CD record
				DataLib.LocalCDRecord savedLocalRec = new DataLib.LocalCDRecord (clonedSFRecord.SavefileNumber, clonedSFRecord.OuterXml);
                savedLocalRec.MyStatus = clonedSFRecord.MyStatus;
                // The CD name becomes the stored record name; a duplicate name is reported as
                // DUPLICATEID by the save.
                savedLocalRec.Name = clonedSFRecord.CDName;
				savedLocalRec.m_sFormat = clonedSFRecord.GetRecordType().ToString();

				if (clonedSFRecord.editor != null)
					savedLocalRec.Displayed = true;

				// save to localfile				
				status = m_LocalFile.Save (savedLocalRec, out nSaveFileNum);

				if (status == DataLib.Db.Status.SUCCESS)
				{
					// As in the bibliographic save, only the clone gets the new number and the
					// current default path, and it is returned.
					clonedSFRecord.SavefileNumber = nSaveFileNum;
					clonedSFRecord.LocalFilePath = m_sCurrentDefault;
					returnRec = clonedSFRecord;
				}
				else if (status == DataLib.Db.Status.DUPLICATEID)
				{
					// On DUPLICATEID the name is cleared on the caller's original record, not on
					// the clone.
					record.CDName = "";
				}
			}

			return status;
		}


		internal override CatRecordLib.CatRecord CreateCatRecord(DataLib.LocalRecord localRec)
		{
			CatRecordLib.CatRecord catRec = null;

			if (localRec != null)
			{
				// Expects a LocalCDRecord; the cast throws for any other subtype.
				DataLib.LocalCDRecord cdLocalRec = (DataLib.LocalCDRecord) localRec;

				catRec = m_App.m_RecordManager.CreateBibRecordFromXMLData(DataLib.Db.Type.localBibCD, localRec.RecordXML, cdLocalRec.m_sFormat);			// create CD record from saved xml string
				if (catRec != null)
				{
					// retrieve the cataloging-related fields
					// specific to app desktop
					catRec.SavefileNumber = cdLocalRec.ID;
					catRec.MyStatus = cdLocalRec.MyStatus;
                    // Only the ID, status and name are restored; the format was used to build the
                    // record.
                    catRec.CDName = cdLocalRec.Name;
				}
			}
			
			return catRec;
		}

		internal override void CloseListsAndRecords (bool bCloseRecords)
		{
			// Record windows are closed only on request; the constant-data lists are always
			// closed.
			if (bCloseRecords)
			  m_App.m_RecordManager.CloseLocalFileWindows (DataLib.Db.Type.localBibCD);

			m_App.m_ListManager.CloseAllLocalBibCDLists();
		}

		internal override void AssembleSearchMacroCookie(ref MacroEventLib.MacroCookie cookie, DataLib.LocalQuery query)
		{
			if (cookie != null && query != null)
			{
				// Adds the "BC" marker first, then the query's command line.
				cookie.AddParameter("BC", MacroEventLib.MacroCookie.Type.String);
				cookie.AddParameter(query.CommandLine, MacroEventLib.MacroCookie.Type.String);
			}
		}
	}
}
