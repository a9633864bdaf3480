/*
 * Sends byte records to an export connection through the native functions of xpodll32.dll.
 * SetExportParameters records the connection name and ini file and, when the name changes,
 * releases any held handle and creates a new one. Export uses that handle. If none is held, it
 * first opens the native settings dialog, parented to the desktop window, to obtain one. It then
 * transfers the record in replace or append mode.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Connex {
	internal class ExportHandler {
		/// <summary>
		/// Native connection handle; zero means none is held, which makes Export open the settings
		/// dialog.
		/// </summary>
		int	m_hExportHandle;
		string	m_sConnection;
		string	m_sConnectsIniName;
		AppDesktop m_appDeskTop;
		bool m_bAppend;

		[DllImport("xpodll32.dll")]
		private static extern int ExportReleaseConnection(int hExportConnection);

		[DllImport("xpodll32.dll")]
		private static extern int ExportCreateConnection(string sIniFile, string sExportConnection, ref int hExportConnection);

		[DllImport("xpodll32.dll")]
		private static extern int ExportEditSettings(ref int nExportConnection, string sIniFile, ref int nChanged, int hParent);
			
		[DllImport("xpodll32.dll")]
		private static extern int ExportGetConnectionName(int hExportConnection, StringBuilder sExportConnection);

		[DllImport("xpodll32.dll")]
		private static extern int ExportTransferData(int hExportConnection,  byte[] sData, int nLen, int hParent);

		[DllImport("xpodll32.dll")]
		private static extern int ExportTransferDataAppend(int hExportConnection, byte[] sData, int nLen, int hParent);
						
		public ExportHandler(AppDesktop appDeskTop) {

			m_appDeskTop = appDeskTop;
			m_sConnectsIniName = AppDesktop.ExportConnections;
		} //End of constructor

		/// <summary>
		/// Resets append mode to false on every call. Only a non-null connection name that differs
		/// from the stored one triggers a new handle, so the first name given always does, since it
		/// differs from the initial null. A changed ini name alone keeps the current handle.
		/// </summary>
		public void SetExportParameters(string sConnection, string sConnectsIniName) {
			bool bGetExportHandle = false;
			m_bAppend = false;

			if (sConnection != null) {
				if (String.Compare(m_sConnection, sConnection) != 0) {
					m_sConnection = sConnection;
					bGetExportHandle = true;
				}
			}
			if (sConnectsIniName != null) {
				if (String.Compare(m_sConnectsIniName, sConnectsIniName) != 0) {
					m_sConnectsIniName = sConnectsIniName;
				}
			}
			if (bGetExportHandle) {
				GetExportHandle();
			}
		} //End of SetExportParameters

		public void SetExportParameters(string sConnection, string sConnectsIniName, bool bAppend) {
			if ((sConnection != null) && (sConnection.Length > 0)) {
				SetExportParameters(sConnection, sConnectsIniName);
				// Set after the call because the two-argument overload resets the flag.
				m_bAppend = bAppend;
			}
		} // End of SetExportParameters with append flag

		public string Connection {
			get {
				return m_sConnection;
			} // Ende get
		} // End Connection

		private void GetExportHandle() {
			int hExportConnection = 0;
			int error = 0;
			if (m_hExportHandle != 0) {
				ExportReleaseConnection(m_hExportHandle);
				m_hExportHandle = 0;
			}
			if (m_sConnection.Length > 0) {
				error = ExportCreateConnection(m_sConnectsIniName, m_sConnection, ref hExportConnection);
			}
			// The new handle is kept only when ExportCreateConnection returns nonzero; otherwise
			// the handle stays zero.
			if (error != 0) {
				m_hExportHandle = hExportConnection;
			}
		} //End of GetExportHandle

	
		public bool Export(byte[] sRecord) {
			bool bRet = false;

			if (m_hExportHandle == 0) {
				// open dialog
			
				int hExportHandle = 0;
				int bChanged = 0;
				ExportEditSettings(ref hExportHandle, m_sConnectsIniName, ref bChanged, m_appDeskTop.Handle.ToInt32());
				// The dialog's handle is adopted only when it reports a change; the connection
				// name is then read into a 1024-character buffer and stored both in the options
				// and here.
				if (bChanged != 0) {
					m_hExportHandle = hExportHandle;
					StringBuilder sExportConnection = new StringBuilder(1024);
					ExportGetConnectionName(hExportHandle, sExportConnection);
					m_appDeskTop.m_Options.ExportConnectionName = sExportConnection.ToString();
					m_sConnection = sExportConnection.ToString();
				}
			}
			// Returns true only when the native transfer call returns nonzero.
			if (m_hExportHandle != 0) {
				if (!m_bAppend) {
					Cursor.Current = Cursors.Default;
					if  (ExportTransferData(m_hExportHandle, sRecord, sRecord.Length, m_appDeskTop.Handle.ToInt32()) != 0) {
						bRet = true;
					}
				}
				else {
					if (ExportTransferDataAppend(m_hExportHandle, sRecord, sRecord.Length, m_appDeskTop.Handle.ToInt32()) != 0) {
						bRet = true;
					}
				}
			}
			return bRet;
		} // end of export
	} // End of class ExportHandler
} // End of namespace Connex
