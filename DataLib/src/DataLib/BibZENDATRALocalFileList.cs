/*
 * Turns an OLE DB reader over tblSaveFile rows into the hit list that BibZENDATRALocalFile.Search
 * uses. The constructor reads every row of every result set, and GetARecord maps each row to a
 * BibZENDATRALocalRecord by column position. AddItem then stores the record together with a row of
 * display strings whose order ListDataItems names, and m_lDataSetSize grows by one per record.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using UtilityLib;

namespace DataLib
{
	public class BibZENDATRALocalFileList : BibLocalFileList
	{
		public BibZENDATRALocalFileList(BibZENDATRALocalFile file, OleDbDataReader reader)
		{
			m_DbType = Db.Type.localBibZENDATRA;
			m_Type = ListType.localBibZENDATRA;
			m_LocalFile = file;

			// HasRows describes the first result set, so when that one is empty the later result
			// sets are not read either.
			if (reader != null && reader.HasRows)
			{
				while (reader.Read())
				{
					BibZENDATRALocalRecord rec = (BibZENDATRALocalRecord)GetARecord(reader);
					AddItem(rec);
				}

				// Rows from any further result sets are appended to the same list.
				while (reader.NextResult())
				{
					while (reader.Read())
					{
						BibZENDATRALocalRecord rec = (BibZENDATRALocalRecord)GetARecord(reader);

						AddItem(rec);
					}
				}
			}
		}

		public override void AddItem(object elementIn)
		{
			// Builds 19 display values in ListDataItems order. The submit status, language, import
			// value, institution symbol and submit codes stay on the record but get no column.
			// Date/Time Added is stored as its tick count rather than as formatted text.
			StringCollection list = new StringCollection();
			BibZENDATRALocalRecord rec = (BibZENDATRALocalRecord)elementIn;

			list.Add(GetElementData(rec.ID.ToString()));
			list.Add(GetElementData(GetTitle(rec)));
			list.Add(GetElementData(GetName(rec)));
			list.Add(GetElementData(ConvertControlNumValue(rec.m_sControlNum)));
			list.Add(GetElementData(rec.m_sRecordDate));
			list.Add(GetElementData(rec.m_sCallNumber));
			list.Add(GetElementData(rec.m_DateTimeAdded.Ticks.ToString()));
			list.Add(GetElementData(rec.m_sHoldLibCode));
			list.Add(GetElementData(ConvertFormatValue(rec.m_sFormat)));
			list.Add(GetElementData(rec.m_sLibrary));
			list.Add(GetElementData(ConvertWorkflowValue(rec.m_sWorkflowStatus)));
			list.Add(GetElementData(ConvertSourceValue(rec.m_sSourceStatus)));
			list.Add(GetElementData(ConvertStatusValue(rec.m_sExportStatus)));
			list.Add(GetElementData(ConvertStatusValue(rec.m_sLabelStatus)));
			list.Add(GetElementData(ConvertStatusValue(rec.m_sAddToZENDATRAStatus)));
			list.Add(GetElementData(ConvertStatusValue(rec.m_sReplaceStatus)));
			list.Add(GetElementData(ConvertStatusValue(rec.m_sValidateStatus)));
			list.Add(GetElementData(rec.MyStatus));
			list.Add(GetElementData(rec.m_sCatL));

			// Data and m_Records grow together, so row n of the display data belongs to record n.
			Data.Add(list);
			m_Records.Add(rec);
			m_lDataSetSize++;
		}

		/// <summary>
		/// Ordinals follow the column order of the default SELECT in BibZENDATRALocalFile.
		/// </summary>
		protected override LocalRecord GetARecord(OleDbDataReader reader)
		{
			BibZENDATRALocalRecord rec = null;

			if (reader != null && reader.HasRows)
			{
				rec = new BibZENDATRALocalRecord(reader.GetInt32(0));

				// A null column leaves the record's field at whatever the record constructor set.
				if (!reader.IsDBNull(1))
				{
					rec.m_sControlNum = reader.GetString(1);
				}
				if (!reader.IsDBNull(2))
				{
					rec.Title = reader.GetString(2);
				}
				if (!reader.IsDBNull(3))
				{
					rec.Name = reader.GetString(3);
				}
				if (!reader.IsDBNull(4))
				{
					rec.TitleVernacular = reader.GetString(4);
				}
				if (!reader.IsDBNull(5))
				{
					rec.NameVernacular = reader.GetString(5);
				}
				if (!reader.IsDBNull(6))
				{
					rec.m_DateTimeAdded = reader.GetDateTime(6);
				}
				if (!reader.IsDBNull(7))
				{
					rec.m_sHoldLibCode = reader.GetString(7);
				}
				if (!reader.IsDBNull(8))
				{
					rec.m_sFormat = reader.GetString(8);
				}
				if (!reader.IsDBNull(9))
				{
					rec.m_sLibrary = reader.GetString(9);
				}
				if (!reader.IsDBNull(10))
				{
					rec.m_sWorkflowStatus = reader.GetString(10);
				}
				if (!reader.IsDBNull(11))
				{
					rec.m_sSourceStatus = reader.GetString(11);
				}
				if (!reader.IsDBNull(12))
				{
					rec.m_sExportStatus = reader.GetString(12);
				}
				if (!reader.IsDBNull(13))
				{
					rec.m_sLabelStatus = reader.GetString(13);
				}
				if (!reader.IsDBNull(14))
				{
					rec.m_sValidateStatus = reader.GetString(14);
				}
				if (!reader.IsDBNull(15))
				{
					rec.m_sSubmitStatus = reader.GetString(15);
				}
				if (!reader.IsDBNull(16))
				{
					rec.MyStatus = reader.GetString(16);
				}
				if (!reader.IsDBNull(17))
				{
					rec.Language = reader.GetString(17);
				}
				if (!reader.IsDBNull(18))
				{
					rec.m_sImportValue = reader.GetString(18);
					// An empty import value is turned into null, so callers see only null or a
					// non-empty string.
					if (rec.m_sImportValue == "")
					{
						rec.m_sImportValue = null;
					}
				}
				if (!reader.IsDBNull(19))
				{
					rec.SubmitInstCodes = reader.GetString(19);
				}
				if (!reader.IsDBNull(20))
				{
					rec.m_sReplaceStatus = reader.GetString(20);
				}
				if (!reader.IsDBNull(21))
				{
					rec.m_sInstSymbol = reader.GetString(21);
				}
				if (!reader.IsDBNull(22))
				{
					rec.m_sRecordDate = reader.GetString(22);
				}
				if (!reader.IsDBNull(23))
				{
					rec.m_sCallNumber = reader.GetString(23);
				}
				if (!reader.IsDBNull(24))
				{
					rec.m_sAddToZENDATRAStatus = reader.GetString(24);
				}
				if (!reader.IsDBNull(25))
				{
					rec.m_sCatL = reader.GetString(25);
				}
			}

			return rec;
		}

		protected override Db.Status GetAdditionalData(OleDbCommand command, LocalRecord rec)
		{
			// Always returns SYSTEMERROR, because this list loads nothing beyond the columns read
			// in GetARecord.
			return Db.Status.SYSTEMERROR;
		}

		/// <summary>
		/// Column indexes into each display row, in the order AddItem adds the values.
		/// </summary>
		public enum ListDataItems
		{
			eID = 0,
			eTitle,
			eName,
			eControlNum,
			eRecordDate,
			eCallNumber,
			eDateTimeAdded,
			eHoldLibCode,
			eFormat,
			eLibrary,
			eWorkflowStatus,
			eSourceStatus,
			eExportStatus,
			eLabelStatus,
			/// <summary>
			/// eAddStatus holds the AddToZENDATRA status.
			/// </summary>
			eAddStatus,
			eReplaceStatus,
			eValidateStatus,
			eMyStatus,
			eCatL,
		}
	}
}
