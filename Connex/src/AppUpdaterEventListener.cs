/*
 * Connects an application updater to the user interface. The constructor subscribes handlers to
 * the updater's update-detected, update-complete and files-update-detected events, and each
 * handler shows its own dialog or message. When an update is detected, the user can open a
 * browser. When component file updates are detected, the user must confirm before the updater
 * downloads them.
 */
using System;
using System.Windows.Forms;
using Microsoft.Samples.AppUpdater;
using UtilityLib;

namespace Connex
{
    // Class that listens for updater events, ie UpdateDetected, UpdateComplete, FileUpdateDetected
    // in order to display the waiting, predownload, and postdownload forms
    internal class AppUpdaterEventListener
    {
        /// <summary>
        /// This is the updater whose events are handled. It is read again in the files handler for
        /// the file list and for the download call.
        /// </summary>
        private AppUpdater m_AppUpdater;

        //__________________________________________________________________________________________________________________
        public AppUpdaterEventListener(AppUpdater appUpdater)
        {
            m_AppUpdater = appUpdater;
            // Because subscription happens in the constructor, only events raised after
            // construction reach the handlers. The updater's delegates also keep this listener
            // alive for as long as the updater lives, and nothing here unsubscribes them.
            m_AppUpdater.OnUpdateDetected += new AppUpdater.UpdateDetectedEventHandler(this.MyUpdateDetectedEventHandler);
            m_AppUpdater.OnUpdateComplete += new AppUpdater.UpdateCompleteEventHandler(this.MyUpdateCompleteEventHandler);
            m_AppUpdater.OnFilesUpdateDetected += new AppUpdater.FilesUpdateDetectedEventHandler(this.MyFilesUpdateDetectedEventHandler);
        }

        //__________________________________________________________________________________________________________________
        private void MyFilesUpdateDetectedEventHandler(object sender, EventArgs e)
        {
            // The form receives the updater's FilesToDownload list so the user can see what would
            // be fetched.
            AppFileUpdaterPreDownloadForm Dlg = new AppFileUpdaterPreDownloadForm(m_AppUpdater.FilesToDownload);

            // Only DialogResult.Yes starts DownloadComponentFiles. No, Cancel or closing the form
            // downloads nothing.
            if (Dlg.ShowDialog() == DialogResult.Yes)
            {
                m_AppUpdater.DownloadComponentFiles();
            }
        }

        //__________________________________________________________________________________________________________________
        private void MyFilesUpdateCompleteEventHandler(object sender, UpdateCompleteEventArgs e)
        {
            MessageBox.Show("Download complete.", "Download Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        //__________________________________________________________________________________________________________________
        private void MyUpdateDetectedEventHandler(object sender, EventArgs e)
        {
            AppUpdaterPreDownloadForm Dlg = new AppUpdaterPreDownloadForm();
           
            if (Dlg.ShowDialog() == DialogResult.Yes)
            {
                // The argument is a name handed to LaunchBrowserByName, not an address. The
                // handler itself downloads nothing.
                LaunchAssociatedApplication.LaunchBrowserByName("ApplicationDownloadSite");
            }
        }
        
        //__________________________________________________________________________________________________________________
        private void MyUpdateCompleteEventHandler(object sender, UpdateCompleteEventArgs e)
        {
            // The message only informs the user. Nothing here exits the client or runs the
            // installer.
            MessageBox.Show("Download complete. The current version of the Connexion client has been downloaded "
                + "to your workstation in the \\program files\\veltarix\\connexion\\AppUpdate "
                + "folder. Please exit the client and run the downloaded installation program to complete the "
                + "client upgrade.", "Download Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

    }
}
