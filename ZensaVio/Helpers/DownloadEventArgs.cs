/*
 * Carries to download-completion handlers whether the downloaded file was saved.
 */
using System;

namespace ZensaVio.Helpers
{
    public class DownloadEventArgs : EventArgs
    {

        public bool FileSaved;

        public DownloadEventArgs(bool fileSaved)
        {
            FileSaved = fileSaved;
        }
    }
}
