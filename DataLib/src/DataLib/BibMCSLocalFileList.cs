/*
 * Turns the rows of an OLE DB reader into local bibliographic records, and into a parallel list of
 * display strings with one string per column. The constructor reads every row of every result set.
 * It passes each row to GetARecord, which builds a typed record and leaves any column that is DB
 * null at its default. It then hands the record to AddItem, which formats its fields into one
 * string row in ListDataItems order. AddItem also appends the record itself, so a string row and
 * its record end up at the same position in their collections.
 */
namespace DataLib
{
	using System.Collections.Specialized;
	using System.Data.OleDb;

	//---------------------
	//---------------------
	public class BibMCSLocalFileList : BibLocalFileList
	{
		/// <summary>
		/// Sets the database and list type to the local MCS kinds first, so anything reading the
		/// list's type sees them even when the reader yields no rows.
		/// </summary>
		public BibMCSLocalFileList (BibMCSLocalFile file, OleDbDataReader reader)
			{
			m_DbType = Db.Type.localBibMCS;
			m_Type = HitList.ListType.localBibMCS;
			m_LocalFile = file;

			// A null reader or an empty first result set gives an empty list. HasRows is checked
			// only for that first set; later sets that have no rows just make Read return false.
			if(reader != null && reader.HasRows)
				{
				// The outer loop moves through every result set the command returned, so rows from
				// a batch of queries all land in one list.
				do{
					while(reader.Read())
						{
						// The cast holds because GetARecord below only ever builds a
						// BibMCSLocalRecord.
						BibMCSLocalRecord record = (BibMCSLocalRecord)GetARecord(reader);
						AddItem(record);
						}
					}
				while(reader.NextResult());
				}
			}

		//-----------------------
		//-----------------------
		public enum ListDataItems
				{
				/// <summary>
				/// Each member's value is the index of the matching string in a row built by
				/// AddItem. The 24 members follow the same order as the 24 Add calls there, so any
				/// change in one must be made in the other.
				/// </summary>
				eID,
				eTitle,
				eName,
				eControlNum,
				eRecordDate,
				eCallNumber,
				eDateTimeAdded,
				eHeld,
				eHoldLibCode,
				eFormat,
				eLibrary,
				eWorkflowStatus,
				eSourceStatus,
				eDeleteHoldStatus,
				eExportStatus,
				eLabelStatus,
				eProduceStatus,
				eReplaceStatus,
				eUpdateHoldStatus,
				eValidateStatus,
				eSubmitStatus,
				eMyStatus,
				eHeldLocally,
				eMasterStatus
				}

		//------------------------
		//------------------------
		public override void AddItem(object elementIn)
			{
			// Each element is turned into display text through GetElementData, and several fields
			// first go through a Convert* helper. The ID, the added time and the master status are
			// converted with ToString.
			StringCollection dataList = new StringCollection();
			BibMCSLocalRecord item = (BibMCSLocalRecord)elementIn;

			dataList.Add(GetElementData(item.ID.ToString()));
			dataList.Add(GetElementData(GetTitle(item)));
			dataList.Add(GetElementData(GetName(item)));
			dataList.Add(GetElementData(ConvertControlNumValue(item.m_sControlNum)));
			dataList.Add(GetElementData(item.m_sRecordDate));
			dataList.Add(GetElementData(item.m_sCallNumber));
			// The added time is stored as its tick count rather than a formatted date, so the
			// column holds a plain integer string.
			dataList.Add(GetElementData(item.m_DateTimeAdded.Ticks.ToString()));
			dataList.Add(GetElementData(ConvertHeldValue(item.m_bHeld)));
			dataList.Add(GetElementData(item.m_sHoldLibCode));
			dataList.Add(GetElementData(ConvertFormatValue(item.m_sFormat)));
			dataList.Add(GetElementData(item.m_sLibrary));
			dataList.Add(GetElementData(ConvertWorkflowValue(item.m_sWorkflowStatus)));
			dataList.Add(GetElementData(ConvertSourceValue(item.m_sSourceStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sDeleteHoldStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sExportStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sLabelStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sProduceStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sReplaceStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sUpdateHoldStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sValidateStatus)));
			dataList.Add(GetElementData(ConvertStatusValue(item.m_sSubmitStatus)));
			dataList.Add(GetElementData(item.MyStatus));
			dataList.Add(GetElementData(ConvertHeldValue(item.m_bHeldLocally)));
			dataList.Add(GetElementData(item.m_nMasterStatus.ToString()));

			// The string row, the record and the size counter are updated together. This keeps
			// Data[i] and m_Records[i] describing the same record.
			Data.Add(dataList);
			m_Records.Add(item);
			m_lDataSetSize++;
			}

		//------------------------
		//------------------------
		protected override LocalRecord GetARecord(OleDbDataReader reader)
			{
			//index is 0 based, start with field index 1

			BibMCSLocalRecord bibRecord = null;

			// Returns null when the reader is null or has no rows. Otherwise the record is built
			// from the current row only, so the caller must have called Read first.
			if(reader != null && reader.HasRows)
				{
				// The ID column is read with no IsDBNull check, so it must hold an integer. Every
				// other column is optional.
				bibRecord = new BibMCSLocalRecord(reader.GetInt32((int)eLocalParam.ID));
		
				// Each optional column follows the same pattern: a DB null leaves the record's own
				// default for that field in place.
				if(!reader.IsDBNull((int)eLocalParam.fcontrolnum))
					{
					bibRecord.m_sControlNum = reader.GetString((int)eLocalParam.fcontrolnum);
					}
				if(!reader.IsDBNull((int)eLocalParam.shortTitle))
					bibRecord.Title = reader.GetString((int)eLocalParam.shortTitle);
				if(!reader.IsDBNull((int)eLocalParam.author))
					bibRecord.Name = reader.GetString((int)eLocalParam.author);
				if(!reader.IsDBNull((int)eLocalParam.titleVern))
					bibRecord.TitleVernacular = reader.GetString((int)eLocalParam.titleVern);
				if(!reader.IsDBNull((int)eLocalParam.authorVern))
					bibRecord.NameVernacular = reader.GetString((int)eLocalParam.authorVern);
				if(!reader.IsDBNull((int)eLocalParam.addDate))
					bibRecord.m_DateTimeAdded = reader.GetDateTime((int)eLocalParam.addDate);
				if(!reader.IsDBNull((int)eLocalParam.held))
					bibRecord.m_bHeld = reader.GetBoolean((int)eLocalParam.held);
				if(!reader.IsDBNull((int)eLocalParam.localNum))//holdCount
					bibRecord.m_nHoldCount = reader.GetInt32((int)eLocalParam.localNum);
				if(!reader.IsDBNull((int)eLocalParam.lcclass))
					bibRecord.m_sHoldLibCode = reader.GetString((int)eLocalParam.lcclass);
				if(!reader.IsDBNull((int)eLocalParam.fbibFormat))
					bibRecord.m_sFormat = reader.GetString((int)eLocalParam.fbibFormat);
				if(!reader.IsDBNull((int)eLocalParam.location))
					bibRecord.m_sLibrary = reader.GetString((int)eLocalParam.location);
				if(!reader.IsDBNull((int)eLocalParam.workFlow))
					bibRecord.m_sWorkflowStatus = reader.GetString((int)eLocalParam.workFlow);
				if(!reader.IsDBNull((int)eLocalParam.source))
					bibRecord.m_sSourceStatus = reader.GetString((int)eLocalParam.source);
				if(!reader.IsDBNull((int)eLocalParam.deleteStatus))
					bibRecord.m_sDeleteHoldStatus = reader.GetString((int)eLocalParam.deleteStatus);
				if(!reader.IsDBNull((int)eLocalParam.exportStatus))
					bibRecord.m_sExportStatus = reader.GetString((int)eLocalParam.exportStatus);
				if(!reader.IsDBNull((int)eLocalParam.labelStatus))
					bibRecord.m_sLabelStatus = reader.GetString((int)eLocalParam.labelStatus);
				if(!reader.IsDBNull((int)eLocalParam.produceStatus))
					bibRecord.m_sProduceStatus = reader.GetString((int)eLocalParam.produceStatus);
				if(!reader.IsDBNull((int)eLocalParam.updateStatus))
					bibRecord.m_sUpdateHoldStatus = reader.GetString((int)eLocalParam.updateStatus);
				if(!reader.IsDBNull((int)eLocalParam.validateStatus))
					bibRecord.m_sValidateStatus = reader.GetString((int)eLocalParam.validateStatus);
				if(!reader.IsDBNull((int)eLocalParam.submitStatus))
					bibRecord.m_sSubmitStatus = reader.GetString((int)eLocalParam.submitStatus);
				if(!reader.IsDBNull((int)eLocalParam.actionStatus))
					bibRecord.MyStatus = reader.GetString((int)eLocalParam.actionStatus);
				if(!reader.IsDBNull((int)eLocalParam.language))
					bibRecord.Language = reader.GetString((int)eLocalParam.language);
				if(!reader.IsDBNull((int)eLocalParam.authority))
					{
					// An empty string is turned into null, so an empty authority column and a
					// missing one look the same to later code.
					bibRecord.m_sImportValue = reader.GetString((int)eLocalParam.authority);
					if(bibRecord.m_sImportValue == "")
						bibRecord.m_sImportValue = null;
					}
				if(!reader.IsDBNull((int)eLocalParam.InstCodeRecipient))
					bibRecord.SubmitInstCodes = reader.GetString((int)eLocalParam.InstCodeRecipient);
				if(!reader.IsDBNull((int)eLocalParam.replaceStatus))
					bibRecord.m_sReplaceStatus = reader.GetString((int)eLocalParam.replaceStatus);
				if(!reader.IsDBNull((int)eLocalParam.InstCode))
					bibRecord.m_sInstSymbol = reader.GetString((int)eLocalParam.InstCode);
				if(!reader.IsDBNull((int)eLocalParam.recordDate))
					bibRecord.m_sRecordDate = reader.GetString((int)eLocalParam.recordDate);
				if(!reader.IsDBNull((int)eLocalParam.callNum))
					bibRecord.m_sCallNumber = reader.GetString((int)eLocalParam.callNum);
				if(!reader.IsDBNull((int)eLocalParam.heldLocally))
					bibRecord.m_bHeldLocally = reader.GetBoolean((int)eLocalParam.heldLocally);
				if(!reader.IsDBNull((int)eLocalParam.masterStatus))
					bibRecord.m_nMasterStatus = reader.GetInt32((int)eLocalParam.masterStatus);
				}

			// The language, vernacular forms, hold count, submit codes and institution symbol are
			// stored on the record but have no column in AddItem's string row.
			return bibRecord;
			}
		}
}
