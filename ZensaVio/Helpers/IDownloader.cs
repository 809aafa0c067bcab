/*
 * Platform download contract: fetch a URL into a folder, report the save result through
 * OnFileDownloaded, and open files.
 */
using System;

namespace ZensaVio.Helpers
{
    public interface IDownloader
    {
        string StorageDirectory { get; }

        void DownloadFile(string url, string folder);
        event EventHandler<DownloadEventArgs> OnFileDownloaded;
        void OpenFile(string path);
    }
}
