namespace Remoting
{
	/// <summary>
	/// Called when a remoting service run ends (ProgressDlg), or at once when another service is
	/// still running (RemotingMgr.StartService in silent mode).
	/// </summary>
	public delegate void RemoteRequestCompleteEventReceiver(object sender, RemoteRequestCompleteEventArgs e);
}
