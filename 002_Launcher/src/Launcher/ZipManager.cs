/*
 * Extracts a zip archive on a background task, entry by entry, and reports progress to a callback
 * as a percentage and a done flag. The target folder is deleted on the caller's thread before the
 * task starts, while the callback runs on a thread-pool thread, so a UI listener must marshal back
 * to the UI thread itself. A private helper checks whether a process with the game executable's
 * name is running.
 */
using System;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TopPlayerPokerInstaller
{
    public static class ZipManager
    {
        public static void UnZipFileAsync(string unzipPath, string zipPath, Action<float, bool> action)
        {
            // This delete runs before Task.Run, so an error here is thrown to the caller rather
            // than inside the task.
            if (System.IO.Directory.Exists(unzipPath)) System.IO.Directory.Delete(unzipPath, true);

            Task.Run(() =>
            {
                action.Invoke(0, false);
                // A one-second pause follows the start callback, and each entry adds 10 ms, so 500
                // entries add about five more seconds.
                Thread.Sleep(1000);

                // 압축 파일을 해당 경로에 해제
                if (System.IO.Directory.Exists(unzipPath) == false)
                {
                    System.IO.Directory.CreateDirectory(unzipPath);
                }

                using (var archive = System.IO.Compression.ZipFile.OpenRead(zipPath))
                {
                    for (int i = 0; i < archive.Entries.Count; i++)
                    {
                        var entry = archive.Entries[i];
                        string filePath = System.IO.Path.Combine(unzipPath, entry.FullName);
                        //0715 폴더 만들어짐
                        float per = 0;

                        // An entry in a subfolder has a FullName that differs from its Name, so
                        // its folder chain is created one level at a time; e.g. 'data/a/b.txt'
                        // gives 'data\a', which creates data and then data\a.
                        if (entry.FullName != entry.Name)
                        {
                            var dirPaths = System.IO.Path.GetDirectoryName(entry.FullName).Split('\\');
                            string combinePath = unzipPath;
                            foreach (string dirPath in dirPaths)
                            {
                                combinePath = System.IO.Path.Combine(combinePath, dirPath);
                                if (System.IO.Directory.Exists(combinePath) == false)
                                {
                                    System.IO.Directory.CreateDirectory(combinePath);
                                }
                            }

                        }
                        // Folder entries have an empty Name and are skipped; ExtractToFile without
                        // overwrite would throw on an existing file, which the folder delete at
                        // the start prevents.
                        if (entry.Name != string.Empty) entry.ExtractToFile(filePath);
                        // Progress uses the index before it is incremented, so it peaks at
                        // (n-1)/n*100, e.g. 99 for 100 entries, and only the final call reports
                        // 100 with the done flag.
                        per = ((float)i / (float)archive.Entries.Count) * 100;
                        action.Invoke(per, false);
                        Thread.Sleep(10);
                    }
                    //unity가 끝나기 전에 main이 끝나는 것 같음
                    action.Invoke(100, true);
                    Thread.Sleep(1000);
                }
            });
        }
        /// <summary>
        /// True if any running process has the executable's file name without its extension.
        /// </summary>
        private static bool CheckProcess()
        {
            Process[] process = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(ConstString.GetAppName()));
            if (process != null && process.Length > 0)
            {
                return true;
            }

            return false;
        }
    }

}
