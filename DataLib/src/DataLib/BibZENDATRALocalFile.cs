/*
 * Stores bibliographic save-file records in the local tblSaveFile table through an open OLE DB
 * connection, building each statement as concatenated SQL text. Search runs a query, wraps all
 * rows in a BibZENDATRALocalFileList and, for a single hit, opens that item to return its record.
 * GetActionStatusQuery turns search words such as exportcompleted into WHERE conditions over the
 * same action columns that SaveAllStatuses and SaveActionStatus write. SaveBaseRecord inserts or
 * updates one row and then its XML, GetStatistics counts rows by status through stored procedures,
 * and UpdateVersion upgrades the schema step by step from the stored version string.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using UtilityLib;

namespace DataLib
{
	public class BibZENDATRALocalFile : BibLocalFile
	{
		public BibZENDATRALocalFile(string sAppPath, int nLocalFileMaxRecordID)
			: base(sAppPath, 0)
		{
			m_Type = Type.BibZENDATRA;

			// GetARecord in BibZENDATRALocalFileList reads these 26 columns by position, so adding
			// or moving one here shifts every field after it in the loaded records.
			m_sDefaultQuery = @"SELECT DISTINCT A.[ID], A.[Control Number], A.[Title], A.[Name], A.[Title Other Lang], A.[Name Other Lang], A.[Date/Time Added], A.[Holding Library Code], A.[Format], A.[Library], A.[Workflow Status], A.[Source Status], A.[Export], A.[Label], A.[Validate], A.[Submit], A.[My Status], A.[Language], A.[Import Value], A.[Submit InstCode], A.[Replace], A.[Inst Symbol], A.[Record Date], A.[Call Number], A.[Add], A.[CatL] FROM tblSaveFile AS A";
		}

		/// <summary>
		/// Returns BADCONNECTION when the shared connection is missing or not open, NOHITS for zero
		/// rows, SUCCESS for two or more rows with only hitList filled, and SYSTEMERROR after a
		/// logged exception. With exactly one row the single item is opened, so record is returned
		/// directly as well.
		/// </summary>
		protected override Db.Status Search(string sQuery, out int nHits, out HitList hitList, out object record)
		{
			Db.Status retVal = Db.Status.SYSTEMERROR;
			OleDbDataReader reader = null;
			hitList = null;
			record = null;
			nHits = 0;

			try
			{
				OleDbCommand command = new OleDbCommand();

				if (m_LocalDbConnection != null && m_LocalDbConnection.State == System.Data.ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					command.CommandText = sQuery;

					reader = command.ExecuteReader();

					hitList = CreateHistList(this, reader);
					if (hitList != null)
					{
						// DataSetSize counts every row the list added, across all result sets.
						nHits = (int)hitList.DataSetSize;
					}
					// The reader is closed before GetItem runs and set to null, so the catch block
					// does not close it a second time.
					reader.Close();
					reader = null;

					if (nHits > 0)
					{
						if (nHits == 1)
						{
							int nInstanceNum = 0;
							bool bTerminallyLocked = false, bMyRecord = false;
							string sUserIDLocked = null, sMachineIDLocked = null, sLockedMillisecs = null;
							bool bDeleted = false;
							DateTime dateTimeLoaded = DateTime.MinValue;
							bool bSourceUpdated = false;
							StringCollection additionalTags = new StringCollection();

							// GetItem overwrites nHits, hitList and record with the values for
							// item 1, and the lock and load details it returns are discarded here.
							// Any status other than SUCCESS or LOCKERROR leaves the result at
							// SYSTEMERROR.
							ConnexionUISchema.statusCode eStatus = hitList.GetItem(1, out nHits, out hitList, out record, out nInstanceNum, out bTerminallyLocked, out bMyRecord, out sUserIDLocked, out sMachineIDLocked, out bDeleted, out dateTimeLoaded, out sLockedMillisecs, out additionalTags, out bSourceUpdated);
							if (eStatus == ConnexionUISchema.statusCode.SUCCESS)
							{
								retVal = Db.Status.SUCCESS;
							}
							else if (eStatus == ConnexionUISchema.statusCode.LOCKERROR)
							{
								retVal = Db.Status.LOCKERROR;
							}
						}
						else
						{
							retVal = Db.Status.SUCCESS;
						}
					}
					else
					{
						retVal = Db.Status.NOHITS;
					}
				}
				else
				{
					retVal = Db.Status.BADCONNECTION;
				}
			}
			catch (Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
				if (reader != null)
				{
					reader.Close();
				}
			}

			return retVal;
		}

		/// <summary>
		/// The list reads the whole reader in its constructor, so Search can close the reader as
		/// soon as this returns.
		/// </summary>
		protected override HitList CreateHistList(LocalFile file, OleDbDataReader reader)
		{
			return new BibZENDATRALocalFileList(this, reader);
		}

		/// <param name="sInput">The tag value sent in the query term of SearchRetrieve</param>
		internal override string GetActionStatusQuery(string sInput)
		{
			// Splits the input into an action prefix and a status suffix and returns a condition
			// on that action's column. It returns null when the input is empty, the suffix is
			// unknown, the prefix is empty or the prefix names no action. Example: exportcompleted
			// has length 15, and its nine-character tail completed matches. So nStatusTextPos is 6
			// and sStatus becomes Complete. The prefix export then selects [Export], giving
			// (A.[Export] <m_sLikeNotLike> 'eComplete').
			string sQuery = null;
			if ((sInput != null) && (sInput != ""))
			{
				int nStatusTextPos = -1;
				sInput = RemoveSpaces(sInput.ToLower());
				// Every suffix check takes a fixed-length tail when the input is long enough;
				// input shorter than the suffix being tested yields an empty tail and does not
				// match that suffix.
				string sStatus = (sInput.Length >= "completed".Length) ? sInput.Substring(sInput.Length - "completed".Length, "completed".Length) : "";
				if (sStatus == "completed")
				{
					nStatusTextPos = sInput.Length - "completed".Length;
					// Only completed and notset are renamed. Failed and ready keep their
					// lowercased text, so they produce 'efailed' and 'eready'.
					sStatus = "Complete";
				}
				// Suffixes are tried in order and the first match wins. Later checks run only
				// while nStatusTextPos is still -1.
				if (nStatusTextPos < 0)
				{
					sStatus = (sInput.Length >= "failed".Length) ? sInput.Substring(sInput.Length - "failed".Length, "failed".Length) : "";
					if (sStatus == "failed")
					{
						nStatusTextPos = sInput.Length - "failed".Length;
					}
				}
				if (nStatusTextPos < 0)
				{
					sStatus = (sInput.Length >= "ready".Length) ? sInput.Substring(sInput.Length - "ready".Length, "ready".Length) : "";
					if (sStatus == "ready")
					{
						nStatusTextPos = sInput.Length - "ready".Length;
					}
				}
				if (nStatusTextPos < 0)
				{
					sStatus = (sInput.Length >= "notset".Length) ? sInput.Substring(sInput.Length - "notset".Length, "notset".Length) : "";
					if (sStatus == "notset")
					{
						// notset maps to eblank, matching the ActionsStatus.eBlank value that
						// GetStatistics counts as NotSet.
						sStatus = "blank";
						nStatusTextPos = sInput.Length - "notset".Length;
					}
				}
				// nStatusTextPos must be above 0, so a bare status word with no action prefix,
				// such as ready, yields null.
				if ((nStatusTextPos > 0) && (sInput.Length > nStatusTextPos + 1))
				{
					switch (sInput.Substring(0, nStatusTextPos))
					{
						case "export":
							{
								sQuery = "(A.[Export] " + m_sLikeNotLike + " 'e" + sStatus + "')";
								break;
							}
						case "label":
							{
								sQuery = "(A.[Label] " + m_sLikeNotLike + " 'e" + sStatus + "')";
								break;
							}
						// The search word addtohpb selects the [Add] column, the one
						// SaveActionStatus writes for the AddToZENDATRA action.
						case "addtohpb":
							{
								sQuery	= "(A.[Add] " + m_sLikeNotLike + " 'e" + sStatus + "')";
								break;
							}
						case "replace":
							{
								sQuery = "(A.[Replace] " + m_sLikeNotLike + " 'e" + sStatus + "')";
								break;
							}
						case "validate":
							{
								sQuery = "(A.[Validate] " + m_sLikeNotLike + " 'e" + sStatus + "')";
								break;
							}
						case "submit":
							{
								sQuery = "(A.[Submit] " + m_sLikeNotLike + " 'e" + sStatus + "')";
								break;
							}
					}
				}
			}
			return sQuery;
		}

		protected override void SaveRecord(OleDbCommand command, bool bNew, LocalRecord rec)
		{
			SaveBaseRecord(command, bNew, rec);
		}

		/// <summary>
		/// Records with ID 0 or below are skipped silently. The cast throws if rec is not a
		/// BibZENDATRALocalRecord.
		/// </summary>
		protected void SaveBaseRecord(OleDbCommand command, bool bNew, LocalRecord rec)
		{
			if ((command != null) && (rec != null) && (rec.ID > 0))
			{
				BibZENDATRALocalRecord rectemp = (BibZENDATRALocalRecord)rec;
				// Each record text field passes through EscapeQuotes before it is placed between
				// single quotes in the SQL below.
				string sName = LocalFileBase.EscapeQuotes(rectemp.Name);
				string sTitle = LocalFileBase.EscapeQuotes(rectemp.Title);
				string sNameOtherLang = LocalFileBase.EscapeQuotes(rectemp.NameVernacular);
				string sTitleOtherLang = LocalFileBase.EscapeQuotes(rectemp.TitleVernacular);
				string sMyStatus = LocalFileBase.EscapeQuotes(rectemp.MyStatus);
				string sCallNumber = LocalFileBase.EscapeQuotes(rectemp.m_sCallNumber);
				string sControlNum = LocalFileBase.EscapeQuotes(rectemp.m_sControlNum);
				string sHoldLibCode = LocalFileBase.EscapeQuotes(rectemp.m_sHoldLibCode);
				string sFormat = LocalFileBase.EscapeQuotes(rectemp.m_sFormat);
				string sLibrary = LocalFileBase.EscapeQuotes(rectemp.m_sLibrary);
				string sWorkflowStatus = LocalFileBase.EscapeQuotes(rectemp.m_sWorkflowStatus);
				string sSourceStatus = LocalFileBase.EscapeQuotes(rectemp.m_sSourceStatus);
				string sExportStatus = LocalFileBase.EscapeQuotes(rectemp.m_sExportStatus);
				string sLabelStatus = LocalFileBase.EscapeQuotes(rectemp.m_sLabelStatus);
				string sValidateStatus = LocalFileBase.EscapeQuotes(rectemp.m_sValidateStatus);
				string sReplaceStatus = LocalFileBase.EscapeQuotes(rectemp.m_sReplaceStatus);
				string sSubmitStatus = LocalFileBase.EscapeQuotes(rectemp.m_sSubmitStatus);
				string sLanguage = LocalFileBase.EscapeQuotes(rectemp.Language);
				string sImportValue = LocalFileBase.EscapeQuotes(rectemp.m_sImportValue);
				string sSubmitInstCodes = LocalFileBase.EscapeQuotes(rectemp.SubmitInstCodes);
				string sInstSymbol = LocalFileBase.EscapeQuotes(rectemp.m_sInstSymbol);
				string sRecordDate = LocalFileBase.EscapeQuotes(rectemp.m_sRecordDate);
				string sAddStatus = LocalFileBase.EscapeQuotes(rectemp.m_sAddToZENDATRAStatus);
				string sCatL = LocalFileBase.EscapeQuotes(rectemp.m_sCatL);

				// The index data is derived from the already escaped My Status text and is written
				// alongside it in both the insert and the update.
				string sMyStatusIndexData = GetKeywordIndex(sMyStatus);
				if (bNew)
				{
					// An insert stamps [Date/Time Added] with the local current time, formatted as
					// text in the current culture.
					command.CommandText = @"INSERT INTO tblSaveFile ([ID], [Control Number], " +
						"[Title], [Title Other Lang], [Name], [Name Other Lang], [Date/Time Added], " +
						"[Holding Library Code], [Format], [Library], [Workflow Status], [Source Status], [Export], " +
						"[Label], [Validate], [My Status], [Language], [Import Value], [Replace], [Submit], [My Status Index Data], [Submit InstCode], [Inst Symbol], [Record Date], [Call Number], [Add], [CatL]) VALUES (" +
						rectemp.ID.ToString() + ",'" + sControlNum + "','" + sTitle + "','" +
                           sTitleOtherLang + "','" + sName + "','" +
						sNameOtherLang + "','" + DateTime.Now.ToString() + "','" + sHoldLibCode + "','" + sFormat + "','" +
						sLibrary + "','" + sWorkflowStatus + "','" + sSourceStatus + "','" + sExportStatus + "','" +
						sLabelStatus + "','" + sValidateStatus + "','" + sMyStatus + "','" + sLanguage + "','" +
						sImportValue + "','" + sReplaceStatus + "','" + sSubmitStatus + "','" + sMyStatusIndexData + "','" + sSubmitInstCodes + "','" + sInstSymbol + "','" + sRecordDate + "','" + sCallNumber + "','" + sAddStatus + "','" + sCatL + "')";
					command.ExecuteScalar();
				}
				else
				{
					// An update leaves [Date/Time Added], [Language] and [Import Value] as stored,
					// and rewrites every other saved column from the record.
					command.CommandText = @"UPDATE tblSaveFile SET [Title] = '" + sTitle + "', [Name] = '" + sName + "', [Title Other Lang] = '" + sTitleOtherLang +
						"', [Name Other Lang] = '" + sNameOtherLang + "', [Control Number] = '" + sControlNum + "', [Holding Library Code] = '" + sHoldLibCode +
						"', [Format] = '" + sFormat + "', [Library] = '" + sLibrary + "', [Workflow Status] = '" +
						sWorkflowStatus + "', [Source Status] = '" + sSourceStatus + "', [Export] = '" + sExportStatus + "', [Label] = '" + sLabelStatus +
						"', [Replace] = '" + sReplaceStatus + "', [Submit] = '" + sSubmitStatus + "', [Validate] = '" + sValidateStatus + "', [My Status] = '" + sMyStatus +
						"', [My Status Index Data] = '" + sMyStatusIndexData +
						"', [Inst Symbol] = '" + sInstSymbol + "', [Submit InstCode] = '" + sSubmitInstCodes +
						"', [Record Date] = '" + sRecordDate + "', [Call Number] = '" + sCallNumber + "', [Add] = '" + sAddStatus + "', [CatL] = '" + sCatL + "' WHERE [ID] = " + rectemp.ID.ToString();
					command.ExecuteScalar();
				}

				// The XML step runs only after the row statement has executed, and it uses the
				// same command object.
				SaveRecordXML(command, bNew, rectemp);
			}
		}

		public override Db.Status SaveAllStatuses(int nSaveFileNum, Utility.ActionsStatus[] actionStatuses, Utility.WorkflowStatus wfStatus, string sMyStatus, string sInstCodesForSubmit)
		{
			// Writes all six action statuses, the workflow status, My Status and the submit
			// institution codes to one row in a single UPDATE. A record number of 0 or a null
			// array returns SYSTEMERROR before any database work.
			Db.Status retVal = Db.Status.SYSTEMERROR;

			if ((nSaveFileNum == 0) || (actionStatuses == null))
			{
				return retVal;
			}
			if (sMyStatus == null)
			{
				// Null My Status and codes are stored as empty strings rather than skipped, so
				// they clear the existing values.
				sMyStatus = "";
			}
			if (sInstCodesForSubmit == null)
			{
				sInstCodesForSubmit = "";
			}

			try
			{
				// The array must hold exactly six entries: 0 Validate, 1 Label, 2 Export, 3
				// Replace, 4 Submit and 5 Add. Any other length leaves SYSTEMERROR without running
				// SQL.
				if (actionStatuses.Length == 6)
				{
					string sMyStatusIndexData = GetKeywordIndex(sMyStatus);
					OleDbCommand command = new OleDbCommand();
					if (m_LocalDbConnection != null && m_LocalDbConnection.State == System.Data.ConnectionState.Open)
					{
						command.Connection = m_LocalDbConnection;
						// Statuses are written by enum name, such as eReady, which is the same
						// text GetActionStatusQuery and GetStatistics look for.
						command.CommandText = @"UPDATE tblSaveFile SET [Validate] = '" + actionStatuses[0] +
							"', [Label] = '" + actionStatuses[1] +
							"', [Export] = '" + actionStatuses[2] +
							"', [Replace] = '" + actionStatuses[3] +
							"', [Submit] = '" + actionStatuses[4] +
							"', [Workflow Status] = '" + wfStatus.ToString() +
							"', [My Status] = '" + LocalFileBase.EscapeQuotes(sMyStatus) +
							"', [My Status Index Data] = '" + sMyStatusIndexData +
							"', [Submit InstCode] = '" + LocalFileBase.EscapeQuotes(sInstCodesForSubmit) +
							"', [Add] = '" + actionStatuses[5] +
							"' WHERE [ID] = " + nSaveFileNum.ToString();
						command.ExecuteScalar();
						retVal = Db.Status.SUCCESS;
					}
					else
					{
						retVal = Db.Status.BADCONNECTION;
					}
				}
			}
			catch (Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
			}
			return retVal;
		}

		public override Db.Status SaveActionStatus(int nSavefileNumber, Utility.FinalActions action, Utility.ActionsStatus actionStatus, string sInstCodesForSubmit)
		{
			// Updates the single column for one action. A record number of 0 or below, or the
			// NotSet action, returns SYSTEMERROR. An action with no matching case returns
			// ACTIONNOTSUPPORTED without touching the row.
			Db.Status retVal = Db.Status.SYSTEMERROR;

			if ((nSavefileNumber <= 0) || (action == Utility.FinalActions.NotSet))
			{
				return retVal;
			}
			try
			{
				OleDbCommand command = new OleDbCommand();
				if (m_LocalDbConnection != null && m_LocalDbConnection.State == System.Data.ConnectionState.Open)
				{
					command.Connection = m_LocalDbConnection;
					string sExtra = null;
					string sAction = null;
					switch (action)
					{
						case Utility.FinalActions.Export:
							{
								sAction = "[Export]";
								break;
							}
						case Utility.FinalActions.Label:
							{
								sAction = "[Label]";
								break;
							}
						case Utility.FinalActions.Replace:
							{
								sAction = "[Replace]";
								break;
							}
						case Utility.FinalActions.Submit:
							{
								sAction = "[Submit]";
								if ((actionStatus == Utility.ActionsStatus.eReady) && (sInstCodesForSubmit != null))
								{
									// sExtra starts with a closing quote so it can sit between the
									// action value and the final quote of the SET clause. Example:
									// Submit with eReady and codes X gives SET [Submit] =
									// 'eReady', [Submit InstCode] = 'X' WHERE. In the other cases
									// sExtra stays null, which concatenates as nothing.
									sExtra += "', [Submit InstCode] = '" + LocalFileBase.EscapeQuotes(sInstCodesForSubmit);
								}
								break;
							}
						case Utility.FinalActions.Validate:
							{
								sAction = "[Validate]";
								break;
							}
						case Utility.FinalActions.AddToZENDATRA:
							{
								sAction = "[Add]";
								break;
							}
						default:
							{
								retVal = Db.Status.ACTIONNOTSUPPORTED;
								break;
							}
					}

					if (sAction != null)
					{
						command.CommandText = @"UPDATE tblSaveFile SET " + sAction + " = '" + actionStatus.ToString() + sExtra + "' WHERE [ID] = " + nSavefileNumber.ToString();
						command.ExecuteScalar();
						retVal = Db.Status.SUCCESS;
					}
				}
				else
				{
					retVal = Db.Status.BADCONNECTION;
				}
			}
			catch (Exception exc)
			{
				LocalFileBase.LogError(FileName, exc.Message);
			}
			return retVal;
		}

		public override Db.Status GetStatistics(out ConnexionUISchema.byStatusSingle[] bySingle, out Db.byStatusDouble[] byDouble)
		{
			// Starts at SUCCESS and runs each count procedure in turn. The first failed call stops
			// every remaining loop and block, leaving the arrays partly filled and returning that
			// call's status. An exception is logged and returns SYSTEMERROR.
			Db.Status retVal = Db.Status.SUCCESS;
			bySingle = null;
			byDouble = null;

			try
			{
				object record = null;
				string sQuery = null;
				bySingle = new ConnexionUISchema.byStatusSingle[2];
				for (int nIndex = 0; nIndex < 2; nIndex++)
				{
					bySingle[nIndex] = new ConnexionUISchema.byStatusSingle();
				}

				string sCommand = "EXEC CountWorkflow '";
				// Each row pairs the label shown to the user with the enum name passed to the
				// procedure, for example EXEC CountWorkflow 'eCompleted'.
				string[,] Statuses = {
									{"Completed", Utility.WorkflowStatus.eCompleted.ToString()},
									{"Inprocess", Utility.WorkflowStatus.eInProcess.ToString()},
									{"Inreview", Utility.WorkflowStatus.eInReview.ToString()},
									{"New", Utility.WorkflowStatus.eNew.ToString()}
								};

				bySingle[0].byStatusCategoryEnum = ConnexionUISchema.byStatusCategoryEnum.WorkflowStatus;
				bySingle[0].statusListSingle = new ConnexionUISchema.byStatusSingleStatusListSingle[4];
				for (int nRowIndex = 0; (nRowIndex < 4) && (retVal == Db.Status.SUCCESS); nRowIndex++)
				{
					bySingle[0].statusListSingle[nRowIndex] = new ConnexionUISchema.byStatusSingleStatusListSingle();
					bySingle[0].statusListSingle[nRowIndex].byStatusList = new ConnexionUISchema.byStatusList();
                    bySingle[0].statusListSingle[nRowIndex].byStatusList.Items = new string[1];
                    bySingle[0].statusListSingle[nRowIndex].byStatusList.Items[0] = Statuses[nRowIndex, 0];

					record = null;
					sQuery = sCommand + Statuses[nRowIndex, 1] + "'";
					retVal = ExecuteCommand(sQuery, out record);
					if (retVal == Db.Status.SUCCESS)
					{
						// Convert.ToString accepts any result type and gives an empty string for a
						// null result.
						bySingle[0].statusListSingle[nRowIndex].byStatusSingleNum = Convert.ToString(record);
					}
				}


				if (retVal == Db.Status.SUCCESS)
				{
					sCommand = "EXEC CountSource '";
					string[,] Statuses2 = {
										{"Derived", Utility.SourceStatus.eDerived.ToString()},
										{"VELTARIX", Utility.SourceStatus.eVELTARIX.ToString()},
										{"Workform", Utility.SourceStatus.eWorkform.ToString()}
									};

					bySingle[1].byStatusCategoryEnum = ConnexionUISchema.byStatusCategoryEnum.SourceStatus;
					bySingle[1].statusListSingle = new ConnexionUISchema.byStatusSingleStatusListSingle[3];
					for (int nRowIndex = 0; (nRowIndex < 3) && (retVal == Db.Status.SUCCESS); nRowIndex++)
					{
						bySingle[1].statusListSingle[nRowIndex] = new ConnexionUISchema.byStatusSingleStatusListSingle();
						bySingle[1].statusListSingle[nRowIndex].byStatusList = new ConnexionUISchema.byStatusList();
                        bySingle[1].statusListSingle[nRowIndex].byStatusList.Items = new string[1];
                        bySingle[1].statusListSingle[nRowIndex].byStatusList.Items[0] = Statuses2[nRowIndex, 0];

						record = null;
						sQuery = sCommand + Statuses2[nRowIndex, 1] + "'";
						retVal = ExecuteCommand(sQuery, out record);
						if (retVal == Db.Status.SUCCESS)
						{
							bySingle[1].statusListSingle[nRowIndex].byStatusSingleNum = Convert.ToString(record);
						}
					}
				}


				if (retVal == Db.Status.SUCCESS)
				{
					// sActionCommands and actions are matched by index, so both arrays must keep
					// the same order and length. statusCount is taken from the command array.
					string[] sActionCommands = { "EXEC CountExport '", "EXEC CountLabel '", "EXEC CountReplace '",
						"EXEC CountSubmit '", "EXEC CountValidate '", "EXEC CountAddToZENDATRA '"};
					Utility.FinalActions[] actions = { Utility.FinalActions.Export, Utility.FinalActions.Label, Utility.FinalActions.Replace,
						Utility.FinalActions.Submit, Utility.FinalActions.Validate, Utility.FinalActions.AddToZENDATRA };

                    int statusCount = sActionCommands.Length;
					byDouble = new Db.byStatusDouble[statusCount];
					for (int nColIndex = 0; (nColIndex < statusCount) && (retVal == Db.Status.SUCCESS); nColIndex++)
					{
						byDouble[nColIndex] = new Db.byStatusDouble();
						byDouble[nColIndex].action = actions[nColIndex];
						byDouble[nColIndex].successLabel = "Completed";
						byDouble[nColIndex].failedLabel = "Failed";
						byDouble[nColIndex].readyLabel = "Ready";
						byDouble[nColIndex].notSetLabel = "NotSet";

						record = null;
						// Each action gets four counts, for eComplete, eFailed, eReady and eBlank,
						// shown under the labels Completed, Failed, Ready and NotSet.
						sQuery = sActionCommands[nColIndex] + Utility.ActionsStatus.eComplete.ToString() + "'";
						retVal = ExecuteCommand(sQuery, out record);
						if (retVal == Db.Status.SUCCESS)
						{
							// This unboxing cast throws unless the procedure returns a boxed
							// Int32. A throw sends control to the catch, which returns
							// SYSTEMERROR.
							byDouble[nColIndex].successNum = (int)record;
						}

						record = null;
						sQuery = sActionCommands[nColIndex] + Utility.ActionsStatus.eFailed.ToString() + "'";
						retVal = ExecuteCommand(sQuery, out record);
						if (retVal == Db.Status.SUCCESS)
						{
							byDouble[nColIndex].failedNum = (int)record;
						}

						record = null;
						sQuery = sActionCommands[nColIndex] + Utility.ActionsStatus.eReady.ToString() + "'";
						retVal = ExecuteCommand(sQuery, out record);
						if (retVal == Db.Status.SUCCESS)
						{
							byDouble[nColIndex].readyNum = (int)record;
						}

						record = null;
						sQuery = sActionCommands[nColIndex] + Utility.ActionsStatus.eBlank.ToString() + "'";
						retVal = ExecuteCommand(sQuery, out record);
						if (retVal == Db.Status.SUCCESS)
						{
							byDouble[nColIndex].notSetNum = (int)record;
						}
					}
				}
			}
			catch (Exception exc)
			{
				retVal = Db.Status.SYSTEMERROR;
				LocalFileBase.LogError(FileName, exc.Message);
			}

			return retVal;
		}


		protected override void UpdateVersion(OleDbCommand command, string sVersion)
		{
			// The stored version string picks the upgrade steps. 1.0 runs the 1.1 step and then
			// the 1.2 step, and 1.1 runs only the 1.2 step. Null, empty, 1.2 or any other text
			// does nothing.
			if ((command != null) && (sVersion != null) && (sVersion != "") && (sVersion != "1.2"))
			{
				if (sVersion == "1.0")
				{
					UpdateToVersion1point1(command);
					UpdateToVersion1point2(command);
				}
				else if (sVersion == "1.1")
				{
					UpdateToVersion1point2(command);
				}
			}
		}


		private void UpdateToVersion1point1(OleDbCommand command)
		{
			if (command != null)
			{
				// Adds the CatL column that the default SELECT and SaveBaseRecord use. This step
				// writes no version, so UpdateVersion always follows it with the 1.2 step.
				command.CommandText = @"ALTER TABLE tblSaveFile ADD [CatL] varchar(255) NULL";

				command.ExecuteScalar();
			}
		}

		private void UpdateToVersion1point2(OleDbCommand command)
		{
			if (command != null)
			{
				command.CommandText = @"ALTER TABLE tblExport ALTER [Record Number] varchar(255) NULL";

				command.ExecuteScalar();

				// Only this step records a version, so a 1.0 file ends marked 1.2 after both
				// steps.
				command.CommandText = @"UPDATE tblCommon SET [Version] = '1.2'";

				command.ExecuteScalar();
			}
		}

	}
}
