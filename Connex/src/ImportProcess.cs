/*
 * Imports records from a file the user picks, saving each one either to the host online or to the
 * local database. Import loops over the import dialog and routes MARC 21 files to DoImport, which
 * reads length-prefixed binary records, and other standards to DoCrosswalk, which splits the file
 * text into XML records, sends each for remote conversion and deserializes the replies. Both paths
 * end in SaveRecord, which applies constant data fetched once by GetConstantDataRecords and counts
 * saved bib and authority records for the report. A bad file name or format clears m_bCanClose,
 * which reopens the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.Web;
using System.Diagnostics;
using System.Xml;

using CatRecordLib;
using UtilityLib;
using Remoting;

namespace Connex
{	
	internal class ImportProcess
	{
		/// <summary>
		/// Five ASCII digits can't exceed this value, so in practice the lower bound in ImportFile
		/// (length above 5) is what filters lengths.
		/// </summary>
		private int					m_MAXRECORDLENGTH = 99999;
		private AppDesktop			m_App;
		
		/// <summary>
		/// Chooses the host or the local database for saving, the source of constant data, and
		/// CreateImportRecord versus CreateLocalImportRecord.
		/// </summary>
		private bool				m_bOnline;
		private bool				m_bApplyBibCD		= false;
		private bool				m_bApplyAuthCD		= false;
		/// <summary>
		/// When set and online, DoImport passes the whole file to the host session instead of
		/// parsing it here, and DoCrosswalk reads nothing.
		/// </summary>
		private bool				m_bImportAFile		= false;
		
		/// <summary>
		/// Built once per instance and reused for every crosswalked record in
		/// HandleCrosswalkResponse.
		/// </summary>
		XmlSerializer				m_serializer		= new XmlSerializer(typeof(ConnexionUISchema.CDFRecType));

		private string				m_sImportFile		= "";
		private string				m_sLocalBibFile		= "";
		private string				m_sLocalAuthFile	= "";
		private string				m_sBibCDName		= "";
		private	string				m_sAuthCDName		= "";
		private string				m_sBibMyStatus		= "";

		/// <summary>
		/// Both rules stay All unless the matching apply flag is set, in which case
		/// GetConstantDataRecords replaces them from the user info.
		/// </summary>
		private Utility.ApplyConstantDataFields m_ApplyBibCDRule = Utility.ApplyConstantDataFields.All;
		private Utility.ApplyConstantDataFields m_ApplyAuthCDRule = Utility.ApplyConstantDataFields.All;

		/// <summary>
		/// Recreated on each dialog pass; crosswalk errors and record lists are added during the
		/// import, and the counts are copied in just before display.
		/// </summary>
		private ReportDriver.InputData	m_reportData;
		private CatRecordLib.BibCDRecord	m_BibCDRecord;
		private CatRecordLib.AuthCDRecord	m_AuthCDRecord;

		/// <summary>
		/// Set only at construction, so these counts keep adding up across passes of the Import
		/// loop.
		/// </summary>
		private int					m_nBibCount = 0;
		private int					m_nAuthCount = 0;

		private const string	m_sNewLine = "\r\n";

		private bool				m_bCanClose = true;

		public			ImportProcess( AppDesktop app )
		{
			m_App = app;
		}

		public	void     Import( )
		{			
			ImportDlg	impDlg = new ImportDlg( m_App );
			DialogResult	dlgResult = DialogResult.OK;

			// do the import dialog loop
			do
			{
				// Reset on each pass; only the bad-file branches in DoImport and DoCrosswalk clear
				// it again.
				m_bCanClose = true;

				// ok, now display the dlg to choose import file
				dlgResult = impDlg.ShowDialog( m_App );
				if( dlgResult == DialogResult.OK )
				{
					m_bOnline = impDlg.Online;
					m_sImportFile = impDlg.ImportFile;
					m_sLocalBibFile = impDlg.LocalBibFile;
					m_sLocalAuthFile = impDlg.LocalAuthFile;
					m_bApplyBibCD = impDlg.ApplyBibCD;
					m_sBibCDName = impDlg.BibCDName;
					m_bApplyAuthCD = impDlg.ApplyAuthCD;
					m_sAuthCDName = impDlg.AuthCDName;
					m_sBibMyStatus = impDlg.BibMyStatus;
					m_bImportAFile = impDlg.ImportAFile;

					// create the report data object
					m_reportData = new ReportDriver.InputData();
					m_reportData.type = ReportDriver.Type.Import;
					m_reportData.sBibEncoding = impDlg.BibEncoding;
					m_reportData.sBibStandard = impDlg.BibStandard;
					m_reportData.sAuthEncoding = impDlg.AuthEncoding;
					m_reportData.sAuthStandard = impDlg.AuthStandard;
					m_reportData.sFilePath = m_sImportFile;

					if( m_bOnline && !m_App.LoggedOn )
					{
						m_App.Logon( );
					}
					
					// Runs offline, or online only if logon succeeded; a failed logon skips the
					// pass and, with m_bCanClose still true, ends the loop.
					if( ( m_bOnline && m_App.LoggedOn ) || !m_bOnline )
					{
					
						bool	bDeleteFileAllowed = false;
						// Any bib standard other than "MARC 21" is crosswalked whatever the auth
						// standard is; in the else branch BibStandard is already "MARC 21", so
						// DoImport runs there.
						if(impDlg.BibStandard != "MARC 21")
						{
							bDeleteFileAllowed = DoCrosswalk(impDlg.BibStandard, impDlg.BibEncoding);
						}
						else if(impDlg.BibStandard == "MARC 21" || impDlg.AuthStandard == "MARC 21")
						{
							bDeleteFileAllowed = DoImport();

							ClientMetrics clientMetric = new ClientMetrics();
							// The metric is posted on the thread pool and not awaited, so the
							// report and delete prompt don't wait for it.
							System.Threading.Tasks.Task.Run(() => clientMetric.PostClientMetricAsync("Import", (m_nBibCount + m_nAuthCount), m_App.m_UserInfo));
						}

					
						// The report is shown only when the file passed the name and format
						// checks.
						if(m_bCanClose)
						{
							// display the report
							m_reportData.nBibCount = m_nBibCount;
							m_reportData.nAuthCount = m_nAuthCount;
							ReportDriver.ReportDriver report = new ReportDriver.ReportDriver(m_App, m_reportData);
							report.Display();
						}

						// The flag is the import result, which reflects the last record processed,
						// so a failure on the final record means no delete offer.
						if(bDeleteFileAllowed)
						{
							string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportFileDelete", AppDesktop.m_ci);
							dlgResult = MessageBox.Show(m_App, sMsg, m_App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							if(dlgResult == DialogResult.Yes)
							{
								File.Delete(m_sImportFile);
							}
						}
					}
				}
				
			}while(!m_bCanClose && dlgResult != DialogResult.Cancel);
            
			return;
		}


		////////////////////////////////////////////////////////////////////////
		// 
		// private helpers
		//
		////////////////////////////////////////////////////////////////////////
		private bool	DoImport()
		{
			// Ends true only if the last parsed record saved, or if the host accepted the whole
			// file.
			bool	bOk = false;

			try 
			{
				Cursor.Current = Cursors.WaitCursor;

				string	sMsg = null;
				// open
				if (m_sImportFile != null && m_sImportFile != "" && File.Exists(m_sImportFile))
				{
					// Parses locally when no whole-file import was asked for, or when offline even
					// if it was; otherwise the host handles the file.
					if(m_bImportAFile == false || (m_bImportAFile && !m_bOnline) )
					{
						// FileShare.None keeps other processes from opening the file while it is
						// read.
						using(FileStream importStream = File.Open(m_sImportFile, FileMode.Open, FileAccess.Read, FileShare.None))
						{
							if(importStream != null && importStream.Length > 0)
							{
								// validate import file format: ONLY if first five chars of file are numeric.
								byte[] readBuffer = new byte[5]; 
								// A file shorter than five bytes falls through with no message and
								// m_bCanClose still true.
								if(importStream.Read(readBuffer, 0, readBuffer.Length) == 5)
								{
									int i = 0;
									bool bIsNumber = true;
									while(bIsNumber && i < 5)
									{
										// For example "00512" passes all five checks, while
										// "<?xml" fails on its first byte and reopens the dialog.
										if(readBuffer[i] < '0' || readBuffer[i] > '9')
											bIsNumber = false;
										else
											i++;
									}
									if(!bIsNumber)
									{
										sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportBadFileFormat", AppDesktop.m_ci);
										MessageBox.Show(m_App, sMsg, m_App.AppName);
										m_bCanClose = false;
									}
									else
									{
										// Rewind pointer back to the start of the file
										importStream.Seek(0, System.IO.SeekOrigin.Begin);

										// get constant data, if needed
										GetConstantDataRecords();

										// parse and save import file records
										bOk = ImportFile(importStream, m_sBibMyStatus);

										importStream.Close();
									}
								}
							}
						}

						// check for mapping definitions issues
						sMsg = UtilityLib.Utility.GetTranslationErrorMsg();
						// Reset after reading so the next import doesn't show the same mapping
						// error again.
						UtilityLib.Utility.ResetTransLationError();
						if(sMsg != null)
						{
							MessageBox.Show(m_App, sMsg, m_App.AppName);
						}
					}
					else if(m_bOnline)
					{
						// The host parses and saves here, so m_nBibCount and m_nAuthCount are not
						// updated and the report shows zero counts.
						bOk = m_App.m_HostSession.ImportAFile(m_sImportFile, m_bApplyAuthCD, m_bApplyBibCD, m_sBibMyStatus, true);
					}

				}
				else
				{
					sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportBadFileName", AppDesktop.m_ci);
					MessageBox.Show(m_App, sMsg, m_App.AppName);
					m_bCanClose = false;
				}
			}
			finally 
			{
				Cursor.Current = Cursors.Default;
			}

            return bOk;
		}

		private bool	ImportFile(FileStream importStream, string sBibMyStatus)
		{
			// Reads each record as a five-digit ASCII length followed by the rest of the record,
			// until the stream ends or a save asks to stop.
			bool bOk = false;
			if(m_App != null && m_App.m_RecordManager != null)
			{
				bool	bDisplayMessages = m_App.m_RecordManager.DisplayMessages;
				// Record manager messages are muted for the batch and restored after the loop.
				m_App.m_RecordManager.DisplayMessages = false;

				bool	bStopImport = false;
				while(importStream.Position < importStream.Length && !bStopImport)
				{
					// read the record length five bytes
					byte[] readBuffer = new byte[5]; 
					if(importStream.Read(readBuffer, 0, 5) == 5)
					{
						// convert 5 bytes to an integer (record length)
						char[] bytes = new char[readBuffer.Length];
						System.Array.Copy(readBuffer, 0, bytes, 0, (int)readBuffer.Length);
						string sLength = new string(bytes);
						int nLength = 0;
						try
						{
							// A non-numeric length stops the whole file with a format message;
							// records already saved stay saved.
							nLength = System.Convert.ToInt32(sLength);
						}
						catch(Exception)
						{
							string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportBadFileFormat", AppDesktop.m_ci);
							MessageBox.Show(m_App, sMsg, m_App.AppName);
							return false;
						}

						// For example a header "00512" gives a 512-byte buffer holding those five
						// bytes, and 507 more are read after them.
						if(nLength <= m_MAXRECORDLENGTH && nLength > 5)
						{
							// allocate a buffer & set its elements
							byte[] recNoLengthBuffer = new byte[nLength];
							System.Array.Copy(readBuffer, 0, recNoLengthBuffer, 0, 5);

							// read the rest of the bytes
							if(importStream.Read(recNoLengthBuffer, 5, nLength - 5) == (nLength - 5))
							{
								// 29 is 0x1D, the MARC record terminator; a record without it at
								// the end is skipped without a message.
								if(recNoLengthBuffer[nLength-1] == 29 && recNoLengthBuffer.Length > 9)
								{
									// create the record
									CatRecord rec = null;
									if(m_bOnline)
									{
										rec = m_App.m_RecordManager.CreateImportRecord(recNoLengthBuffer, sBibMyStatus);
									}
									else
									{
										rec = m_App.m_RecordManager.CreateLocalImportRecord(recNoLengthBuffer, sBibMyStatus);
									}
									// save the record
									bOk = SaveRecord(rec, ref bStopImport);
								}
							}
						}
					}
				}
				m_App.m_RecordManager.DisplayMessages = bDisplayMessages;
			}
			return bOk;
		}

		private void	GetConstantDataRecords()
		{			
			// Called once per import before any record is read, so every record shares the same
			// constant data and rule.
			if(m_bOnline)
			{
				if(m_bApplyBibCD)
				{
					m_BibCDRecord = (BibCDRecord)m_App.GetOnlineBibCDRecord( m_sBibCDName, false );
					m_ApplyBibCDRule = m_App.m_UserInfo.ApplyBibConstantDataRule;  
				}
				if(m_bApplyAuthCD)
				{
					m_AuthCDRecord = (AuthCDRecord)m_App.GetOnlineAuthCDRecord( m_sAuthCDName, false );
					m_ApplyAuthCDRule = m_App.m_UserInfo.ApplyAuthConstantDataRule;
				}
			}
			else
			{	
				if(m_bApplyBibCD)
				{
					m_BibCDRecord = (BibCDRecord)m_App.GetLocalBibCDRecord( m_sBibCDName, false );
					m_ApplyBibCDRule = m_App.m_UserInfo.ApplyLocalBibConstantDataRule;  
				}
				if(m_bApplyAuthCD)
				{
					m_AuthCDRecord = (AuthCDRecord)m_App.GetLocalAuthCDRecord( m_sAuthCDName, false );
					m_ApplyAuthCDRule = m_App.m_UserInfo.ApplyLocalAuthConstantDataRule;
				}
			}
		}

		internal bool	DoCrosswalk(string sStandard, string sEncoding)
		{
			// Needs m_reportData set by Import; without it the file is treated as a bad file name.
			bool bOk = false;

			// Captured before the try so the finally block can restore it even if reading or
			// crosswalking throws.
			bool	bDisplayMessages = m_App.m_RecordManager.DisplayMessages;
			try 
			{
				m_App.m_RecordManager.DisplayMessages =	false;

				Cursor.Current = Cursors.WaitCursor;

				byte[]	fileBuffer = null;
				bool	bStopImport = false;

				// open
				if (m_sImportFile != null && m_sImportFile != "" && File.Exists(m_sImportFile) && m_reportData != null)
				{
					if(m_bImportAFile == false || (m_bImportAFile && !m_bOnline) )
					{
						using(FileStream importStream = File.Open(m_sImportFile, FileMode.Open, FileAccess.Read, FileShare.None))
						{
							if(importStream != null && importStream.Length > 0)
							{
								// The whole file is held in memory and read in one call; a short
								// read leaves fileBuffer null and nothing is imported.
								byte[] readBuffer = new byte[importStream.Length];
								if(importStream.Read(readBuffer, 0, readBuffer.Length) == importStream.Length)
								{
									// Rewind pointer back to the start of the file
									importStream.Seek(0, System.IO.SeekOrigin.Begin);

									// get constant data, if needed
									GetConstantDataRecords();

									fileBuffer = readBuffer;
									importStream.Close();
								}
							}

							if(fileBuffer != null)
							{
								System.Text.Encoding utf8encoding = new System.Text.UTF8Encoding();
								// Decoded as UTF-8 here; each record is re-encoded to UTF-8 bytes
								// before being sent.
								string sData = utf8encoding.GetString(fileBuffer);

								// get the record(s) in a byte array
								byte[] recBuffer = null;
								bool bAllRecordsDone = false;
								// Stops when the splitter finds no more records or a save sets
								// bStopImport.
								while(!bAllRecordsDone && !bStopImport)
								{
									recBuffer = GetNextRecToCrosswalk(ref sData, sStandard);
									if(recBuffer != null)
									{
										// send a request to crosswalk record(s)
										RemoteResponse resp = m_App.CrosswalkRecord(recBuffer, sStandard, false, true);
										// convert the xml to marc formatted records and save
										bOk = HandleCrosswalkResponse(resp, ref bStopImport);
									}
									else
										bAllRecordsDone = true;
								}
							}

						}
					}
				}
				else
				{
					string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportBadFileName", AppDesktop.m_ci);
					MessageBox.Show(m_App, sMsg, m_App.AppName);
					m_bCanClose = false;
				}
			}
			finally 
			{
                m_App.m_RecordManager.DisplayMessages =	bDisplayMessages;
				Cursor.Current = Cursors.Default;
			}

			return bOk;
		}

		private byte[] GetNextRecToCrosswalk(ref string sData, string sStandard)
		{
			byte[] arData = null;

			// Only "MARCXML" uses the record-element splitter; every other standard is split on
			// XML declarations. Both remove the returned record from sData.
			if(sData != null && sData.Length > 0)
			{
				if(sStandard == "MARCXML")
					arData = GetNextMARCXMLRecToCrosswalk(ref sData);
				else
					arData = GetNextDublinCoreRecToCrosswalk(ref sData);
			}

			return arData;
		}

		private byte[] GetNextMARCXMLRecToCrosswalk(ref string sData)
		{
			byte[] arData = null;

			if(sData != null && sData.Length > 0)
			{
				string sRec = null;

				string sStart = "<record";
				string sEnd = "</record>";

				// For example with "<collection><record>A</record><record>B</record></collection>"
				// the first call returns "<record>A</record>" and leaves
				// "<record>B</record></collection>"; the third call finds no start tag and returns
				// null.
				int nStart = sData.IndexOf(sStart);
				int nEnd = sData.IndexOf(sEnd);
				if(nStart > -1 && nEnd > -1)
				{
					sRec = sData.Substring(nStart, nEnd + sEnd.Length - nStart);
					sData = sData.Substring(nEnd + sEnd.Length);

					// utf-8 encode the string & put into the byte array
					System.Text.Encoding utf8encoding = new System.Text.UTF8Encoding();
					arData = utf8encoding.GetBytes(sRec);
				}
			}

			return arData;
		}

		private byte[] GetNextDublinCoreRecToCrosswalk(ref string sData)
		{
			byte[] arData = null;

			if(sData != null && sData.Length > 0)
			{
				string sRec = null;

				string sStart = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";

				// Each record runs from one XML declaration up to the next; text with no
				// declaration yields no record.
				int nStart = sData.IndexOf(sStart);
				int nEnd = -1;
				if(nStart > -1)
				{
					nEnd = sData.IndexOf(sStart, nStart + sStart.Length);
					if(nEnd > -1)
					{
						sRec = sData.Substring(nStart, nEnd - nStart);
						sData = sData.Substring(nEnd);
					}
					else
					{
						// assume it's the last record
						sRec = sData;
						sData = "";
					}

					// utf-8 encode the string & put into the byte array
					System.Text.Encoding utf8encoding = new System.Text.UTF8Encoding();
					arData = utf8encoding.GetBytes(sRec);
				}
			}

			return arData;
		}
		
		/// <summary>
		/// A stop requested while saving one record ends the rest of this response and later
		/// batches.
		/// </summary>
		private bool	HandleCrosswalkResponse(RemoteResponse resp, ref bool bStopImport)
		{
			// Like ImportFile, the result comes from the last record saved.
			bool	bOk = false;

			if(resp != null)
			{
				CrosswalkResponse crossRes = null;
				if(resp.status == RemoteResponse.Status.SUCCESS)
				{
					crossRes  = resp.crosswalkResponse;
				}
				else
				{
					// remote error - get the error info
					m_reportData.nErrorCount = 1;
					m_reportData.sError = resp.sError;
				}

				if(crossRes != null && crossRes.records != null && crossRes.records.Length > 0)
				{
					Stream  strValue = null;

					// The record list is added to the report before any record is converted or
					// saved.
					m_reportData.records.Add(crossRes.list);

					// get the marc formatted records
					for(int i=0; i<crossRes.records.Length && !bStopImport; i++)
					{
						bool bXMLError = true;

						// create a CDFRecType from the byte array
						object xmlRecord = crossRes.records[i];
						object cdfRec = null;
						if(xmlRecord != null)
						{
							strValue = new MemoryStream((byte[])xmlRecord);
							strValue.Seek(0, System.IO.SeekOrigin.Begin);
							// deserialize
							try
							{
								cdfRec = m_serializer.Deserialize(strValue);
								bXMLError = false;
							}
							catch(Exception)
							{
								// A record that fails to deserialize is skipped without a message
								// and leaves bOk unchanged.
								bXMLError = true;
							}

							if(cdfRec != null)
							{
								if(!bXMLError)
								{
									// convert the CDFType to a marc formatted record
									CatRecordLib.CatRecord rec = null;

									rec = m_App.m_RecordManager.ConvertRecord(cdfRec , 0);
									if(rec != null)
									{
										// These run in order on the converted record before
										// constant data is applied in SaveRecord.
										rec.Fill049Field();				// see if we need to add this field
										rec.AddCallNumberField();		// is there a call number?
										rec.RemoveEmptyVarFields();
										rec.FormatRecordForImport();	// format the variable fields during the import
										rec.InitLanguageFrom546();
									}

									// save the record
									bOk = SaveRecord(rec, ref bStopImport);
								}
							}
						}
					}
				}
			}

			return bOk;
		}

		private bool	SaveRecord(CatRecordLib.CatRecord rec, ref bool bStopImport)
		{
			// Returns true only when the save returned something other than -1.
			bool bOk = false;
			if(rec != null)
			{
				bool	bIsBibRecord = false;

				// apply constant data
				if(rec.IsBibRecord())
				{
					bIsBibRecord = true;
					Debug.Assert(m_App.m_RecordManager != null);
					// Bib records need an institution symbol; if the user closes the options
					// dialog without one, the import stops before this record is saved.
					if(m_App.m_RecordManager.InstSymbol == null || m_App.m_RecordManager.InstSymbol == "")
					{
						string sMsg = AppDesktop.m_MessageResourceMgr.GetString("NeedHLCandInst", AppDesktop.m_ci);
						MessageBox.Show(m_App, sMsg, m_App.AppName);
						// bring up the options for the user now
						if(!m_App.ShowOptionsDialog(OptionsDlg.enumTabPages.eGeneral))
							bStopImport = true;
					}
					if(m_bApplyBibCD && m_BibCDRecord != null)
					{
						// The cast relies on IsBibRecord being true; non-bib records are cast to
						// AuthRecord in the else branch.
						m_App.m_RecordManager.ApplyBibCD((CatRecordLib.BibRecord)rec, m_BibCDRecord, m_ApplyBibCDRule );
					}
				}
				else
				{
					if(m_bApplyAuthCD && m_AuthCDRecord != null)
					{
						m_App.m_RecordManager.ApplyAuthCD((CatRecordLib.AuthRecord)rec, m_AuthCDRecord, m_ApplyAuthCDRule );
					}
				}

				long	ret = -1;
				// A stop request skips the save, leaves ret at -1, and the record is still
				// released below.
				if(!bStopImport)
				{
					if(m_bOnline)
					{
						// save the record
						ret = m_App.m_HostSession.SaveOnline(rec, true);
						// clear local sessionID for import since it holds no lock.
						m_App.m_HostSession.ClearEditSessionID( false, rec );
					}
					else
					{
						// The local database can also ask to stop the import through its out
						// parameter.
						ret = m_App.m_LocalDbUI.SaveRecord(rec, true, out bStopImport);
					}
				}	

				// -1 means no save; only saved records are counted for the report.
				if(ret != -1)
				{
					// for display
					if(bIsBibRecord)
						m_nBibCount++;
					else
						m_nAuthCount++;

					bOk = true;
				}

				// The record is released after every save, with a full garbage collection per
				// record, so a large file doesn't keep all records in memory.
				rec.Close(false);
				rec.Dispose();
				((XmlNode)rec).RemoveAll();
				rec = null;
				System.GC.Collect();
			}
			return bOk;
		}
	}
}
