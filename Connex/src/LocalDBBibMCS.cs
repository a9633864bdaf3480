using System;
using System.Windows.Forms;
using DataLib;
using MacroEventLib;
using CatRecordLib;

namespace Connex
{
	/// <summary>
	/// Local database for MCS bibliographic records. Unlike ZENDATRA, it also stores a master status and
	/// export data.
	/// </summary>
	internal class LocalDBBibMCS : LocalDBBib
	{
		public LocalDBBibMCS(AppDesktop app)
		{
			m_App = app;
			if(m_App != null)
				m_LocalFile = new BibMCSLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
		}

		/// <summary>
		/// Same flow and failure results as the ZENDATRA save: clean, transfer schema nodes, build XML,
		/// parse, fill fields, then save.
		/// </summary>
		internal override Db.Status SaveRecord(CatRecord record, out CatRecord returnRec, out Int32 nSaveFileNum)
		{
			Db.Status status = Db.Status.UNDEFINED;
			returnRec = null;
			nSaveFileNum = 0;

			if (record != null && m_LocalFile != null)
			{
				CatRecordLib.BibMCSLocalRecord newRec = new CatRecordLib.BibMCSLocalRecord(m_App, record);
				newRec.RemoveEmptySubfields();

                record.TransferSchemaNodes(newRec);

				newRec.CreateXMLNodes();
				newRec.Parse();

				DataLib.BibMCSLocalRecord saveRec = new DataLib.BibMCSLocalRecord(newRec.SavefileNumber, newRec.OuterXml);
				SetFields(saveRec, newRec);		// set all the fields obtained from the original record and the control fields
				
				// The master status is stored as its integer value. CreateCatRecord casts it back
				// to MCSMasterStatus, so the enum's numeric values must stay stable.
				saveRec.m_nMasterStatus = (Int32) newRec.MasterStatus;

				// save the record
				status = m_LocalFile.Save(saveRec, out nSaveFileNum);
				
				if (status == Db.Status.SUCCESS)		// if save succeeded
				{
					newRec.SavefileNumber = nSaveFileNum;
					newRec.LocalFilePath = m_sCurrentDefault;			// it is where the record is saved
					returnRec = newRec;
				}
			}
			return status;
		}

		internal override CatRecord CreateCatRecord(LocalRecord localRecIn)
		{
			CatRecord record = CreateCatRecord(localRecIn, Db.Type.localBibMCS);

			if (record != null)
			{
				// The cast assumes the input row and the created record are MCS types, which holds
				// because the record is built with BIB_MCS.
				DataLib.BibMCSLocalRecord localRec = (DataLib.BibMCSLocalRecord) localRecIn;
				((CatRecordLib.BibMCSLocalRecord) record).MasterStatus = (CatRecord.MCSMasterStatus) localRec.m_nMasterStatus;
			}
			return record;
		}

		internal override void SaveNewDefaultToDialogSettings(string sNewDefault)
		{
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibMCSFile", sNewDefault);
		}

		internal override void CloseListsAndRecords(bool bCloseRecords)
		{
			// then close the windows opened by this database
			if (bCloseRecords)
				m_App.m_RecordManager.CloseLocalFileWindows(DataLib.Db.Type.localBibMCS);

			// close open lists
			m_App.m_ListManager.CloseAllLocalBibMCSLists();
		}

		/// <summary>
		/// Same parameter layout as the ZENDATRA version, with "ML" as the marker.
		/// </summary>
		internal override void AssembleSearchMacroCookie(ref MacroCookie cookie, LocalQuery query)
		{
			// Add search terms to the macro
			if (cookie != null && query != null)
			{
				cookie.AddParameter("ML", MacroCookie.Type.String);
				cookie.AddParameter(query.CommandLine, MacroCookie.Type.String);
			}
		}

        protected override BibLocalFile CreateAndOpenLocalDB(string sFilePath)
        {
			BibMCSLocalFile openedFile = new BibMCSLocalFile(m_App.AppExePath, m_App.m_Options.LocalFileMaxRecordID);
            if (openedFile.Open(sFilePath, false, false) != Db.Status.SUCCESS)	// if this fails, m_LocalFile is not changed
				openedFile = null;

			return openedFile;
        }

		/// <summary>
		/// Stores the import value and institution symbol under the record's number as text.
		/// Returns UNDEFINED_ERROR when the record or the file is missing.
		/// </summary>
		internal override Db.Status SaveExportData(CatRecord record)
		{
			Db.Status status = Db.Status.UNDEFINED;

			if(record				!= null
				&& m_LocalFile		!= null)
			{
				status = m_LocalFile.SaveExportData(record.GetVELTARIXNumber().ToString(), record.ImportValue, record.InstSymbol);
			}
			return status;
		}
	}
}
