/*
 * Downloads one file asynchronously with WebClient into the local data folder and reports through
 * the single downloadEvent. Progress callbacks pass the percentage with completion false, and the
 * completion callback passes 100 with completion true and the error, if any. Static helpers delete
 * or recreate files and fetch a URL as a string over HttpClient.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace TopPlayerPokerInstaller
{
    public class WebDownload
    {
        public event Action<float, bool, Exception> downloadEvent;
        WebClient webClient;

        /// <summary>
        /// The source is remoteUri and fileName joined with no separator, so remoteUri must end
        /// with a slash; the target folder is not created here and must already exist.
        /// </summary>
        public void OnDownload(string remoteUri, string fileName, string saveFileName)
        {
            webClient = new WebClient();
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            string localFilePath = ConstString.GetLocalDataPath() + saveFileName;
            webClient.DownloadFileAsync(new Uri(remoteUri + fileName), localFilePath);

        }

        void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (downloadEvent == null)
                return;

            downloadEvent.Invoke(e.ProgressPercentage, false, null);
        }
        void Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (downloadEvent == null)
                return;

            // A failed download still reports 100 with completion true, so listeners must check
            // the exception rather than the value.
            if (e != null && e.Error != null)
            {
                downloadEvent.Invoke(100f, true, e.Error);
                return;
            }

            downloadEvent.Invoke(100f, true, null);
        }
        public static void DeleteFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
        }
        /// <summary>
        /// Creates the parent folder if needed, then replaces any existing file with an empty one;
        /// Dispose closes the handle so the file can be opened again at once.
        /// </summary>
        public static void CreateFile(string filePath)
        {

            string folderPath = System.IO.Path.GetDirectoryName(filePath);

            if (folderPath != null && !System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            DeleteFile(filePath);
            System.IO.File.Create(filePath).Dispose();
        }

        /// <summary>
        /// Throws for a non-success status; the response is disposed either way, after the body has
        /// been read as a string.
        /// </summary>
        public async static Task<string> GetData(string url)
        {
            var httpClient = new HttpClient();
            var response = await httpClient.GetAsync(url);

            try
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
            finally
            {
                response?.Dispose();
            }
        }
    }
}
