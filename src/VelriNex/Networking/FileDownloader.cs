/*
 * Wraps a single WebClient and relays its progress and file-completed events through this class's
 * three events. DownloadAsync raises a status and starts the transfer, passing fileName as the
 * user token. On completion the status event fires before DownloadCompleted, and the completion
 * handler hands the token back as the file name.
 */
using System;
using System.Net;

namespace VelriNex.Networking
{
    /// <summary>
    /// Downloads one file in the background and reports status, progress and completion.
    /// </summary>
    public class FileDownloader
    {
        /// <summary>
        /// WebClient runs one operation at a time, so calling DownloadAsync again before completion
        /// throws from DownloadFileAsync.
        /// </summary>
        private WebClient client = new WebClient();

        public event EventHandler<FileDownloadCompletedEventArgs> DownloadCompleted;
        public event EventHandler<FileDownloadProgressChangedEventArgs> DownloadProgressChanged;
        public event EventHandler<FileDownloadStatusChangedEventArgs> DownloadStatusChanged;

        public FileDownloader()
        {
            client.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e)
            {
                if (DownloadProgressChanged != null)
                    DownloadProgressChanged(this, new FileDownloadProgressChangedEventArgs(e.ProgressPercentage));
            };
            client.DownloadFileCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
            {
                if (DownloadStatusChanged != null)
                    DownloadStatusChanged(this, new FileDownloadStatusChangedEventArgs(e.Cancelled ? "canceled" : e.Error != null ? e.Error.Message : "completed"));
                if (DownloadCompleted != null)
                    DownloadCompleted(this, new FileDownloadCompletedEventArgs((string)e.UserState, e.Error, e.Cancelled));
            };
        }

        /// <summary>
        /// Starts the download of address into fileName; the result of the completion is fileName.
        /// </summary>
        public void DownloadAsync(Uri address, string fileName)
        {
            if (DownloadStatusChanged != null)
                DownloadStatusChanged(this, new FileDownloadStatusChangedEventArgs("downloading " + address));
            // The third argument is the user state that the completion handler casts back to
            // string.
            client.DownloadFileAsync(address, fileName, fileName);
        }

        public void DownloadAsyncCancel()
        {
            // After CancelAsync, WebClient still raises DownloadFileCompleted with Cancelled true,
            // so both completion events fire with "canceled".
            client.CancelAsync();
        }
    }
}
