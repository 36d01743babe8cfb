/*
 * Wraps a WebDownload that starts in the constructor and republishes its callbacks: each one
 * stores the value and raises ProgressChanged, and the final one detaches the handler and passes
 * any error to CompleteEvent. A static helper deletes a folder and extracts a zip archive into it,
 * reporting success as a boolean.
 */
using System;
using System.IO.Compression;

namespace TopPlayerPokerInstaller
{
    public class DownloadFile
    {
        /// <summary>
        /// Holds the latest percentage from 0 to 100; the final callback always sets 100, even when
        /// the download failed.
        /// </summary>
        public float Value { get; private set; }
        private WebDownload m_Download;
        public Action ProgressChanged;
        public Action<Exception> CompleteEvent;

        /// <summary>
        /// The download begins at once, so assign ProgressChanged and CompleteEvent right after
        /// construction; a callback that comes before that only updates Value.
        /// </summary>
        public DownloadFile(string remoteUri, string fileName, string saveFileName)
        {
            m_Download = new WebDownload();
            m_Download.downloadEvent += M_Download_downloadEvent;
            m_Download.OnDownload(remoteUri, fileName, saveFileName);
        }

        private void M_Download_downloadEvent(float value, bool isComplete, Exception ex)
        {
            Value = value;

            if (ProgressChanged != null)
                ProgressChanged.Invoke();

            if (isComplete)
            {
                m_Download.downloadEvent -= M_Download_downloadEvent;
                CompleteEvent?.Invoke(ex);
            }
        }

        //지정한 폴더에 압축해제
        public static bool UnZipFiles(string unzipPath, string zipPath)
        {
            // 해당 디렉토리 지움
            if (System.IO.Directory.Exists(unzipPath)) System.IO.Directory.Delete(unzipPath, true);

            // The folder delete above sits outside the try, so a failure there propagates, while
            // any extraction failure returns false after the archive is disposed.
            ZipArchive archive = null;

            try
            {
                archive = ZipFile.Open(zipPath, ZipArchiveMode.Read);

                // 폴더에 압축 풀기
                archive.ExtractToDirectory(unzipPath);

                archive.Dispose();
                archive = null;
            }
            catch (Exception ex)
            {
                if (archive != null)
                {
                    archive.Dispose();
                    archive = null;
                }
                return false;
            }

            return true;
        }
    }
}
