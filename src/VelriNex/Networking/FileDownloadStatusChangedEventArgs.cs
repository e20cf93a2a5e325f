/*
 * Event data carrying one read-only status text about a file download; only the same assembly can
 * construct it.
 */
using System;

namespace VelriNex.Networking
{
    public class FileDownloadStatusChangedEventArgs : EventArgs
    {
        private string message;

        internal FileDownloadStatusChangedEventArgs(string message)
        {
            this.message = message;
        }

        public string Message
        {
            get { return message; }
        }
    }
}
