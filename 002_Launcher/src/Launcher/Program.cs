/*
 * Starts the launcher. A named mutex allows a single instance; the process then waits for a
 * running installer window to close, and then either runs the main form when elevated or
 * relaunches itself with the runas verb and ends. The form is kept in a static field so
 * ScreenFocusUse can read its state, and on application exit the downloaded archive in the local
 * data folder is deleted. Registry helpers check for Visual C++ runtimes, and small helpers
 * download a file and start an installer.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;



namespace TopPlayerPokerInstaller
{
    internal static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex object stays referenced for the whole run.
        /// </summary>
        static Mutex appMutex;
        public static string version = "null";


        /// <summary>
        /// False until the form exists, and so always false in the non-elevated instance that only
        /// relaunches itself.
        /// </summary>
        public static bool ScreenFocusUse => form != null && form.IsScreenFocus;
        static FormPartial form = null;

        
        [STAThread]
        static void Main()
        {
            // 중복 실행 체크
            bool createdNew;
            // createdNew is false when another process already holds a mutex of this name; the
            // user then gets a warning and Main returns.
            appMutex = new Mutex(true, ConstString.AppName, out createdNew);
            if (createdNew == false)
            {
                MessageBox.Show("런처가 이미 실행중입니다.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Runs before the elevation check, so the non-elevated instance also waits here before
            // relaunching.
            OnAfterInstall();

            //매번 관리자 실행?
            if (IsAdminstartor())
            {
                ApplicationConfiguration.Initialize();
                form = new FormPartial();

                Application.ApplicationExit += Application_ApplicationExit;

                Application.Run(form);


            }
            else
            {
                // With UseShellExecute, the runas verb asks Windows to start the same executable
                // elevated, which brings up a UAC prompt; this instance then ends without showing
                // a form.
                Process.Start(new ProcessStartInfo()
                {
                    UseShellExecute = true,
                    FileName = Application.ExecutablePath,
                    WorkingDirectory = Environment.CurrentDirectory,
                    Verb = "runas"
                });
            }
        }
        /// <summary>
        /// Blocks until the first msiexec process with the given main window title exits, and
        /// returns at once if none matches; any exception is shown in a message box and startup
        /// continues.
        /// </summary>
        static void OnAfterInstall()
        {
            try
            {
                // 마지막 코드를 대기, 관리자 권한 필요
                foreach (Process p in Process.GetProcessesByName("msiexec"))
                {
                    if (p.MainWindowTitle == "TPPAlphaSetup" && p != null)
                    {
                        p.WaitForExit();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // 실행 중 오류 발생 시 메시지 출력
                System.Windows.Forms.MessageBox.Show("게임을 실행하는 도중 오류가 발생했습니다: " + ex.Message, "게임 실행 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// True only when the current identity is in the built-in Administrators role, which under
        /// UAC requires an elevated token.
        /// </summary>
        public static bool IsAdminstartor()
        {
            var identity = WindowsIdentity.GetCurrent();
            return identity != null && new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// The path must match where WebDownload saved the file, which is the local data path
        /// followed by the save file name.
        /// </summary>
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            WebDownload.DeleteFile(ConstString.GetLocalDataPath() + ConstString.zipFile);
        }
        /// <summary>
        /// Reads the 64-bit registry view and returns true as soon as any runtime subkey has an
        /// integer Installed value of 1; a missing key or no such value gives false.
        /// </summary>
        public static bool IsVC2015Installed()
        {
            string RuntimesKey = @"SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes";
            using (RegistryKey parent = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(RuntimesKey))
            {
                if (parent != null)
                {
                    foreach (string keyString in parent.GetSubKeyNames())
                    {
                        using (RegistryKey key = parent.OpenSubKey(keyString))
                        {
                            if (key != null)
                            {
                                object value = key.GetValue("Installed");
                                if (value != null && value is int)
                                {
                                    int installed = (int)value;
                                    if (installed == 1)
                                    {
                                        // 1 means 설치됨
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false as soon as a non-debug uninstall entry matches a marker, and also false
        /// when the Uninstall key cannot be opened; true means no entry matched. E.g. 'Microsoft
        /// Visual C++ 2015 x64 Minimum Runtime' matches the 2015 x64 marker, but the '2015-2022
        /// Redistributable (x64)' name matches none, and the 2022 marker has no x64 part.
        /// </summary>
        public static bool IsVC2015Removed()
        {
            // ex) Microsoft Visual C++ 2015-2022 Redistributable (x64) - 14.32.31326
            // ex) Microsoft Visual C++ 2015 x64 Additional Runtime - 14.32.31326
            // ex) Microsoft Visual C++ 2015 x64 Minimum Runtime - 14.32.31326
            string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey parent = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(UninstallKey))
            {
                if (parent != null)
                {
                    foreach (string keyString in parent.GetSubKeyNames())
                    {
                        using (RegistryKey productKey = parent.OpenSubKey(keyString))
                        {
                            if (productKey != null)
                            {
                                string displayName = productKey.GetValue("DisplayName") as string;
                                if (!string.IsNullOrEmpty(displayName))
                                {
                                    // Lowercasing both sides makes the match case-insensitive, and
                                    // it also lets the debug check catch 'Debug' in any case.
                                    displayName = displayName.ToLower();
                                    if (displayName.Contains("Visual C++ 2015 x64".ToLower()) ||
                                        displayName.Contains("Visual C++ 2017 x64".ToLower()) ||
                                        displayName.Contains("Visual C++ 2019 x64".ToLower()) ||
                                        displayName.Contains("Visual C++ 2022".ToLower()))
                                    {
                                        if (!displayName.Contains("debug"))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        // 파일을 다운로드하는 함수
        public static void DownloadFile(string url, string localPath)
        {
            // Synchronous: blocks the caller until the whole file is written, and any network or
            // file error propagates as an exception.
            using (var client = new System.Net.WebClient())
            {
                client.DownloadFile(url, localPath);
            }
        }

        // 설치 파일을 실행하는 함수
        public static void RunInstaller(string filePath)
        {
            // UseShellExecute lets the shell open the path, so it can be an executable or any file
            // type the shell knows how to start.
            Process.Start(new ProcessStartInfo() { FileName = filePath, UseShellExecute = true });
        }
    }
}
