/*
 * Holds the outcome of a file download for completion handlers: the result string, any error and a
 * cancel flag, all set once in the constructor and exposed read-only.
 */
using System;

namespace VelriNex.Networking
{
    public class FileDownloadCompletedEventArgs : EventArgs
    {
        private bool canceled;
        private Exception error;
        private string result;

        /// <summary>
        /// Internal, so only code in the same assembly can create these.
        /// </summary>
        internal FileDownloadCompletedEventArgs(string result, Exception error, bool canceled)
        {
            this.result = result;
            this.error = error;
            this.canceled = canceled;
        }

        public bool Canceled
        {
            get
            {
                return canceled;
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
        }

        public string Result
        {
            get
            {
                return result;
            }
        }
    }



}
