/*
 * Carries a download's completed percentage to DownloadProgressChanged subscribers; only this
 * assembly can construct it.
 */
using System;

namespace VelriNex.Networking
{
    public class FileDownloadProgressChangedEventArgs : EventArgs
    {
        private int progressPercentage;

        internal FileDownloadProgressChangedEventArgs(int progressPercentage)
        {
            this.progressPercentage = progressPercentage;
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }
    }
}
