/*
 * Runs the launcher window. On construction it fetches the server's info text and compares its
 * launcher version with the built-in one. It also compares the server's game version with the one
 * in the local info file, then shows either a start button or a download/update button. A download
 * is a chain of callbacks: UpdateButton_Click fetches the archive (reported through
 * ProgressChanged), Completed then fetches the info file, CompleteInfo reads it into
 * Program.version and unzips, and ProgressBarUpdate fills the second half of the bar before
 * showing the start button. Starting the game repeats the version check, then StartProcesses
 * reuses running game windows and launches new ones, tiling them across monitors with user32
 * calls.
 */
using System;
using System.Windows.Forms;
using TopPlayerPokerInstaller;
using System.IO;
using System.Diagnostics;
using TopPlayerPokerInstaller.Class;
using System.Runtime.InteropServices;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TopPlayerPokerInstaller
{
    public partial class FormPartial : Form
    {
        /// <summary>
        /// Download of the info text, created in Completed once the archive has arrived; its
        /// completion goes to CompleteInfo.
        /// </summary>
        DownloadFile infoFile;
        /// <summary>
        /// Download of the game archive, created by UpdateButton_Click; ProgressChanged reads its
        /// Value and does nothing while this is null.
        /// </summary>
        DownloadFile zipFile;
        /// <summary>
        /// Game version read from the server's info text in VersionCheck. It is compared against
        /// Program.version, which holds the version from the local info file, and it is also the
        /// folder segment of the archive download address.
        /// </summary>
        private string version;

        /// <summary>
        /// Local copy of the info file. GetVersion returns empty versions when it is missing, and
        /// ShowError deletes it so the next check treats the game as not installed.
        /// </summary>
        private string InfoFilePath
        {
            get
            {
                return ConstString.GetLocalDataPath() + ConstString.info;
            }
        }

        /// <summary>
        /// Number of new game processes one start click requests; reset to 1 in the constructor and
        /// passed to StartProcesses.
        /// </summary>
        private int m_StartProcessCount = 1;
        /// <summary>
        /// Cap on windows tiled on one monitor, matching the largest grid the layout code produces,
        /// three columns by three rows.
        /// </summary>
        private const int maxProcessesPerMonitor = 9;

        /// <summary>
        /// Mirrors the focus check box; only its CheckedChanged handler sets it here.
        /// </summary>
        public bool IsScreenFocus = false;

        /// <summary>
        /// Moves and sizes a top-level window; IntPtr.Zero as the insert-after handle places it at
        /// the top of the Z order.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        /// <summary>
        /// Flag that makes SetWindowPos also show the window.
        /// </summary>
        private const uint SWP_SHOWWINDOW = 0x0040;

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Show command that restores a minimized or maximized window to its normal size and
        /// position; it is applied after SetWindowPos.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Only the version-check label is visible at first; the start and update buttons stay
        /// hidden until the version check's callback picks one. Start is called last so every
        /// control is set up before any callback touches it.
        /// </summary>
        public FormPartial()
        {
            InitializeComponent();
            MainProgressBar.Hide();
            StartButton.Hide();
            UpdateButton.Hide();

            LoadLabel.Show();
            LoadLabel.Text = "버전 정보 확인중...";
            LoadLabel.Font = FontManager.Instance.GetFont(10);
            versionLabel.Text = string.Empty;
            versionLabel.Font = FontManager.Instance.GetFont(10);
            UpdateButton.Font = FontManager.Instance.GetFont(12);
            StartButton.Font = FontManager.Instance.GetFont(12);
            ReinstallButton.Font = FontManager.Instance.GetFont(12);

            UpdateButton.SetClickAnimation();
            StartButton.SetClickAnimation();
            ReinstallButton.SetClickAnimation();

            m_StartProcessCount = 1;

            FocusController.StartFocusControl();

            Start();
        }

        /// <summary>
        /// Runs the startup version check. The callback first makes sure the Visual C++ 2015
        /// runtime is present, then chooses between the start and download buttons.
        /// </summary>
        private void Start()
        {
            VersionCheck(() =>
            {
                // When the runtime is missing, the user may let the launcher download the x64
                // redistributable into the temp folder and run it. Declining, any exception, or a
                // runtime still missing after the installer all end in a warning and the launcher
                // killing its own process.
                if (!Program.IsVC2015Installed() || Program.IsVC2015Removed())
                {
                    DialogResult result = MessageBox.Show("게임을 실행하려면 Visual C++ 2015가 필요합니다.\n다운로드 및 설치를 진행하시겠습니까?", "게임 실행을 위한 필수 구성 요소가 누락되었습니다.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    string url = "https://aka.ms/vs/16/release/vc_redist.x64.exe";
                    string destinationPath = Path.Combine(Path.GetTempPath(), "vc_redist.x64.exe");

                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            Program.DownloadFile(url, destinationPath);
                            Program.RunInstaller(destinationPath);

                            // The check is repeated because the installer can be cancelled without
                            // an exception; the thrown exception routes that case into the same
                            // catch as a failed download.
                            if (!Program.IsVC2015Installed() || Program.IsVC2015Removed())
                            {
                                throw new Exception("설치 취소");
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Visual C++ 이 설치되지 않았으므로 런처가 종료됩니다.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Process.GetCurrentProcess().Kill();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Visual C++ 이 설치되지 않았으므로 런처가 종료됩니다.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Process.GetCurrentProcess().Kill();
                    }
                }

                //LocalData 해당하는 폴더로부터 게임 리소스 파일이 존재하는지 파일 체크, 리소스 파일벗 삭제시 다운로드 버튼으로 변경.
                bool fileExists = Directory.Exists(ConstString.GetUnzipDirectoryPath()) && File.Exists(ConstString.GetAppName());

                // Program.version was just loaded from the local info file and version from the
                // server. An empty local version, which is what a missing info file gives, never
                // matches.
                if (Program.version == version && fileExists)
                {
                    ShowStartButton();
                }
                else
                {
                    ShowDownloadButton();
                }
            });
        }

        /// <summary>
        /// Reads the local versions and fetches the server's info text. It runs action only when
        /// the fetch succeeded and the server's Launcher_version equals
        /// ConstString.LauncherVersion; a failed fetch or a mismatch closes the application
        /// instead. Because the method is async void, callers return before action runs; started on
        /// the UI thread, the code after the await resumes there, so action may touch controls.
        /// </summary>
        private async void VersionCheck(Action action, bool bGameStart = false)
        {
            // For a game start, it refuses once the count of game processes with a titled window
            // has reached Define.CLIENT_MAX_COUNT.
            if (bGameStart)
            {
                var processesByName = GetProcessesByName(ConstString.AppProcessName.Replace(".exe", string.Empty));
                if (processesByName.Length >= Define.CLIENT_MAX_COUNT)
                {
                    MessageBox.Show("게임이 이미 최대로 실행 중입니다.");
                    return;
                }
            }


            // Writes straight into the shared Program.version. The local externalVersion is
            // replaced below by the server's value before it is compared.
            GetVersion(InfoFilePath, out Program.version, out var externalVersion);

            var value = WebDownload.GetData(ConstString.GetInfoFilePath());
            // WhenAny completes without rethrowing a fault or cancellation, so the outcome is
            // judged by Status rather than by a try block.
            await Task.WhenAny(value);

            if (value.Status == TaskStatus.RanToCompletion)
            {
                version = FindText(value.Result, "version=");
                externalVersion = FindText(value.Result, "Launcher_version=");

                // Any difference, including an empty value when the server text lacks the key,
                // leads to the homepage prompt and an exit whichever button is pressed.
                if (externalVersion != ConstString.LauncherVersion)
                {
                    if (MessageBox.Show("최신 버전 설치를 위해 홈페이지로 이동합니다.", "업데이트 필요", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Process.Start(new ProcessStartInfo { FileName = "https://homepage.example/", UseShellExecute = true });
                    }

                    Application.Exit();
                    return;
                }

                action.Invoke();
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Both outputs are empty strings when the file does not exist, and each one is empty when
        /// its key is absent from the text.
        /// </summary>
        private void GetVersion(string path, out string appVersion, out string launcherVerion)
        {
            appVersion = string.Empty;
            launcherVerion = string.Empty;

            if (!File.Exists(path))
            {
                return;
            }

            string text = File.ReadAllText(path);
            appVersion = FindText(text, "version=");
            launcherVerion = FindText(text, "Launcher_version=");
        }

        /// <summary>
        /// Returns the text after the first occurrence of findKey up to the end of that line, or an
        /// empty string when the key is absent. For "version=1.2345\r\nLauncher_version=3" and the
        /// key "version=", start is 8, the remainder has '\r' at offset 6, and the result is
        /// "1.2345".
        /// </summary>
        string FindText(string source, string findKey)
        {
            if (source.IndexOf(findKey) < 0)
                return string.Empty;

            int start = source.IndexOf(findKey) + findKey.Length;
            int length;

            // Looks for a carriage return first so CRLF text ends at the '\r'; LF-only text ends
            // at the '\n'.
            if (source.Substring(start).Contains("\r"))
                length = source.Substring(start).IndexOf("\r");
            else
                length = source.Substring(start).IndexOf("\n");
            // With no line break after the key, the value runs to the end of the source.
            if (length < 0)
                length = source.Length - start;
            return source.Substring(start, length).Replace("\r", string.Empty).Replace("\n", "");
        }

        /// <summary>
        /// The archive download fills the first half of the bar: a download Value of 80 gives 40
        /// and the label "Download 40%". "D2" pads single digits, so 5 shows as "05".
        /// </summary>
        void ProgressChanged()
        {
            if (zipFile == null)
                return;

            int value = (int)(zipFile.Value * 0.5f);

            LoadLabel.Text = string.Format("Download {0}%", value.ToString("D2"));
            MainProgressBar.Value = value;
        }

        delegate void UnzipDelegate(float progress, bool isDone);
        /// <summary>
        /// The unzip fills the second half of the bar. With progress 33 the half is 16.5, rounded
        /// away from zero to 17, which gives 67. The bar keeps its default maximum of 100, so
        /// progress is expected within 0 to 100. When isDone is set, the window switches to the
        /// start button.
        /// </summary>
        public void ProgressBarUpdate(float progress, bool isDone)
        {
            int value = 50 + (int)Math.Round((progress * 0.5f), MidpointRounding.AwayFromZero);
            LoadLabel.Text = string.Format("Download {0}%", value.ToString("D2"));
            MainProgressBar.Value = value;

            if (isDone)
            {
                ShowStartButton();
            }
        }

        /// <summary>
        /// Completion handler for the info download. On error the partial files are removed;
        /// otherwise the new info file becomes the local version and the archive is unzipped.
        /// </summary>
        public void CompleteInfo(Exception ex)
        {
            if (ex != null)
            {
                ShowError();
                return;
            }

            // Reading the just-downloaded file gives the form's version and Program.version the
            // same value, so the two match until the server publishes another version.
            GetVersion(InfoFilePath, out version, out string externalVersion);
            Program.version = version;

            string zipFilePath = ConstString.GetLocalDataPath() + ConstString.zipFile;
            // The unzip callback is wrapped in Invoke so ProgressBarUpdate touches the controls on
            // the thread that owns them, whichever thread reports progress.
            ZipManager.UnZipFileAsync(ConstString.GetUnzipDirectoryPath(),
                zipFilePath, (progress, isDone) => { Invoke(new UnzipDelegate(ProgressBarUpdate), progress, isDone); });
        }

        /// <summary>
        /// Shows the version as the part before the first dot plus the first two characters after
        /// it, so "1.2345" becomes "1.23". Program.version must contain a dot followed by at least
        /// two characters, or the indexing or Substring throws.
        /// </summary>
        void ShowStartButton()
        {
            string[] versionArray = Program.version.Split('.');
            string secondValueSubstring = versionArray[1].Substring(0, 2);
            string trimmedVersion = versionArray[0] + "." + secondValueSubstring;
            versionLabel.Text = string.Format("현재 버전: {0}", trimmedVersion);

            MainProgressBar.Hide();
            StartButton.Show();
            LoadLabel.Hide();
        }

        /// <summary>
        /// The same button reads "update" when the unzip folder and executable exist and "download"
        /// otherwise; either way a click runs UpdateButton_Click.
        /// </summary>
        void ShowDownloadButton()
        {
            if (Directory.Exists(ConstString.GetUnzipDirectoryPath()) && File.Exists(ConstString.GetAppName()))
            {
                UpdateButton.Text = "업데이트";
            }
            else
            {
                UpdateButton.Text = "다운로드";
            }
            UpdateButton.Show();
            MainProgressBar.Hide();
            StartButton.Hide();
            LoadLabel.Hide();
        }

        /// <summary>
        /// Refuses without the runtime or while any game process is running, then rechecks versions
        /// with the server before launching. If the files are out of date or missing, the click
        /// turns into a download instead.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            //VC 설치 확인
            if (!Program.IsVC2015Installed() || Program.IsVC2015Removed())
            {
                MessageBox.Show("Visual C++ 2015가 설치되지 않았으므로 게임 실행이 불가능합니다.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Process[] allRunningProcesses = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(ConstString.AppProcessName));
            if (allRunningProcesses != null && allRunningProcesses.Length > 0)
            {
                MessageBox.Show("탑 플레이어 포커가 이미 실행중입니다.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            VersionCheck(() =>
            {
                bool isDirectoryExist = Directory.Exists(ConstString.GetUnzipDirectoryPath());
                bool isFileExsit = File.Exists(ConstString.GetAppName());

                if (Program.version == this.version && isDirectoryExist && isFileExsit)
                {
                    // The button stays hidden while StartProcesses blocks waiting for new windows,
                    // and is shown again once they are placed.
                    StartButton.Hide();
                    StartProcesses(m_StartProcessCount);
                    StartButton.Show();
                }
                else
                {
                    UpdateButton_Click(null, null);
                }
            }, true);
        }

        /// <summary>
        /// Brings the number of titled game windows up to the existing count plus newProcessCount,
        /// capped at Define.CLIENT_MAX_COUNT. It reuses running processes before starting new ones
        /// and tiles them monitor by monitor, primary first. When the monitors run out, the rest
        /// open as 800 by 500 windows centred on the primary monitor.
        /// </summary>
        public void StartProcesses(int newProcessCount)
        {
            float widthRatio = 16f / 9f;   // Ratio of game window's width to height.

            // Only processes with a titled main window are counted and reused, because
            // GetProcessesByName filters on MainWindowTitle.
            var currentProcesses = GetProcessesByName(Path.GetFileNameWithoutExtension(ConstString.AppProcessName))
                .ToList();

            int neededProcesses = Math.Min(currentProcesses.Count + newProcessCount, Define.CLIENT_MAX_COUNT);

            // Ordering by the Primary flag, descending, puts the primary monitor first, so the
            // first windows land there.
            var screens = Screen.AllScreens.OrderByDescending(s => s.Primary).ToList();
            int numScreens = screens.Count;

            Screen primaryScreen = screens.FirstOrDefault();

            int launchedProcesses = 0;

            for (int screenIndex = 0; launchedProcesses < neededProcesses; screenIndex++)
            {
                if (screenIndex < numScreens)
                {
                    var screenBounds = screens[screenIndex].WorkingArea;

                    int remainingProcesses = neededProcesses - launchedProcesses;

                    int processesToLaunchOnThisScreen = Math.Min(maxProcessesPerMonitor, remainingProcesses);

                    // One or two windows sit side by side, three or four use two columns, and five
                    // to nine use three. Rows are the ceiling of windows over columns, so five
                    // windows give three columns by two rows.
                    int numColumns = (processesToLaunchOnThisScreen == 4 || processesToLaunchOnThisScreen == 3) ? 2 : Math.Min(3, processesToLaunchOnThisScreen);
                    int numRows = (int)Math.Ceiling((double)processesToLaunchOnThisScreen / numColumns);

                    int cellWidth = screenBounds.Width / numColumns;  // Cell's width by screen's width.  
                    int cellHeight = screenBounds.Height / numRows;   // Cell's height by screen's height.

                    // Each window keeps a 16:9 shape. For a 1920 by 1040 working area and 4
                    // windows, cells are 960 by 520. 520 × 16/9 truncates to 924, so width is 924
                    // and horizontalSpacing is (960 − 924) × 2 = 72. Height is 924 ÷ 16/9,
                    // truncated to 519.
                    int width = Math.Min(cellWidth, (int)(cellHeight * widthRatio));

                    float horizontalSpacing = 0f;
                    if (width != cellWidth)
                    {
                        horizontalSpacing = (cellWidth - width) * numColumns;
                    }

                    // This clamp keeps a window inside its row when the width came from cellWidth
                    // and the matching 16:9 height would exceed cellHeight.
                    int height = (int)(width / widthRatio);
                    if (height > cellHeight)
                    {
                        height = cellHeight;
                        width = (int)(height * widthRatio);
                    }

                    for (int i = 0; i < processesToLaunchOnThisScreen && launchedProcesses < neededProcesses; i++, launchedProcesses++)
                    {
                        int row_num = i / numColumns;
                        int col_num = i % numColumns;

                        // The whole block of columns is shifted right by horizontalSpacing; in the
                        // example above the second column starts at X + 924 + 72 = 996.
                        int left = (int)(screenBounds.X + col_num * width + horizontalSpacing);
                        int top = screenBounds.Y + row_num * height;

                        Process iter;
                        // The first slots go to already running windows, which are only moved;
                        // slots past their count start a new game process.
                        if (launchedProcesses < currentProcesses.Count)
                        {
                            iter = currentProcesses[launchedProcesses];
                        }
                        else
                        {
                            iter = Process.Start(ConstString.GetAppName());
                        }


                        if (iter != null && !iter.HasExited)
                        {
                            // WaitForInputIdle waits for the process to reach its message loop,
                            // then the loop polls in 100 ms steps until a main window appears or
                            // the process exits. Refresh is needed because Process caches
                            // MainWindowHandle.
                            iter.WaitForInputIdle();
                            while (iter.MainWindowHandle == IntPtr.Zero && !iter.HasExited)
                            {
                                Thread.Sleep(100);
                                iter.Refresh();
                            }

                            SetWindowPos(iter.MainWindowHandle, IntPtr.Zero, left, top, width, height, SWP_SHOWWINDOW);
                            ShowWindow(iter.MainWindowHandle, SW_RESTORE);
                        }
                    }
                }
                else if (primaryScreen != null)
                {
                    // Windows beyond what the monitors hold at nine each get a fixed 800 by 500
                    // size, centred on the full bounds of the primary monitor rather than its
                    // working area.
                    var primaryScreenBounds = primaryScreen.Bounds;

                    int windowWidth = 800;
                    int windowHeight = 500;

                    int left = primaryScreenBounds.X + (primaryScreenBounds.Width / 2) - (windowWidth / 2);
                    int top = primaryScreenBounds.Y + (primaryScreenBounds.Height / 2) - (windowHeight / 2);

                    for (; launchedProcesses < neededProcesses; launchedProcesses++)
                    {
                        Process iter = Process.Start(ConstString.GetAppName());

                        if (iter != null && !iter.HasExited)
                        {
                            iter.WaitForInputIdle();
                            while (iter.MainWindowHandle == IntPtr.Zero && !iter.HasExited)
                            {
                                Thread.Sleep(100);
                                iter.Refresh();
                            }

                            SetWindowPos(iter.MainWindowHandle, IntPtr.Zero, left, top, windowWidth, windowHeight, SWP_SHOWWINDOW);
                            ShowWindow(iter.MainWindowHandle, SW_RESTORE);
                        }

                        // Each further window is placed 50 pixels lower than the one before.
                        top += 50;
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the archive for the server's version after deleting any earlier archive;
        /// progress goes to ProgressChanged and completion to Completed. Nothing happens while a
        /// game window is running.
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            if (IsShowGameProcess())
            {
                return; // 실행중인 게임 창이 있으면 진행하지 않음
            }

            UpdateButton.Hide();
            StartButton.Hide();
            MainProgressBar.Show();
            LoadLabel.Show();
            MainProgressBar.Value = 0;
            string zipFilePath = ConstString.GetLocalDataPath() + ConstString.zipFile;

            if (File.Exists(zipFilePath))
            {
                File.Delete(zipFilePath);
            }

            // The server's version is a folder in the download address, for example
            // ConstString.Uri followed by "1.2345/".
            string zipDonwloadPath = ConstString.Uri + version + "/";

            zipFile = new DownloadFile(zipDonwloadPath, ConstString.zipFile, ConstString.zipFile);
            zipFile.ProgressChanged = ProgressChanged;
            zipFile.CompleteEvent = Completed;
        }

        /// <summary>
        /// On failure the partial files are deleted and the download restarts through
        /// UpdateButton_Click, so each failure starts another attempt. On success the bar sits at
        /// 50 and the info file is fetched. Because it is fetched after the archive, the local
        /// version changes only once the archive has arrived.
        /// </summary>
        void Completed(Exception ex)
        {
            if (ex != null)
            {
                ShowError();

                UpdateButton_Click(null, null);
                return;
            }

            MainProgressBar.Value = 50;
            infoFile = new DownloadFile(ConstString.Uri, ConstString.info, ConstString.info);
            infoFile.CompleteEvent = CompleteInfo;
        }

        /// <summary>
        /// Deletes the game's folder under LocalLow, then follows the same download path as the
        /// update button.
        /// </summary>
        private void ReinstallButton_Click(object sender, EventArgs e)
        {
            if (IsShowGameProcess())
            {
                return; // 실행중인 게임 창이 있으면 진행하지 않음
            }

            RemoveLocalLow();

            UpdateButton_Click(sender, e);
        }

        private void ScreenFocusCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IsScreenFocus = ScreenFocusCheckBox.Checked;
        }

        /// <summary>
        /// Recursively deletes the game's folder under the user's AppData\LocalLow; a missing
        /// folder is skipped.
        /// </summary>
        void RemoveLocalLow()
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)
                + @"\AppData\LocalLow\elleren\탑플레이어포커";

            // 폴더 존재 여부 확인
            if (Directory.Exists(folderPath))
            {
                // 폴더 삭제
                Directory.Delete(folderPath, true);
            }
        }

        // 게임 창이 실행 중인지 확인하는 함수
        private bool IsShowGameProcess()
        {
            // "TopPlayerPokerInstaller"를 제외한 실행중인 프로세스 확인
            Process[] allRunningProcesses = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(ConstString.AppProcessName));
            // The first lookup uses the game executable's name without its extension.
            if (allRunningProcesses != null && allRunningProcesses.Length > 0)
            {
                MessageBox.Show("게임을 종료한 뒤 다시 시도해주세요.", "게임이 실행 중입니다", MessageBoxButtons.OK);
                return true;
            }

            // The second lookup uses the display name; GetFileNameWithoutExtension leaves a name
            // that has no extension unchanged. Either match shows the same message and returns
            // true.
            allRunningProcesses = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("탑 플레이어 포커"));
            if (allRunningProcesses != null && allRunningProcesses.Length > 0)
            {
                MessageBox.Show("게임을 종료한 뒤 다시 시도해주세요.", "게임이 실행 중입니다", MessageBoxButtons.OK);
                return true;
            }

            return false;
        }

        // "TopPlayerPokerLauncher" 실행중인지 확인하는 함수
        private bool IsShowLauncherProcess()
        {
            // Same pattern for a separate launcher process name: a message and true while any such
            // process runs.
            Process[] launcherRunningProcesses = Process.GetProcessesByName("TopPlayerPokerLauncher");
            if (launcherRunningProcesses != null && launcherRunningProcesses.Length > 0)
            {
                MessageBox.Show("게임런처를 종료한 뒤 다시 시도해주세요.", "게임런처가 실행 중입니다", MessageBoxButtons.OK);
                return true;
            }

            return false;
        }

        /// <summary>
        /// With both files deleted, the next GetVersion returns an empty local version, which never
        /// equals the server's, so the download button is offered again.
        /// </summary>
        void ShowError()
        {
            string zipFilePath = ConstString.GetLocalDataPath() + ConstString.zipFile;

            if (File.Exists(zipFilePath))
            {
                File.Delete(zipFilePath);
            }

            if (File.Exists(InfoFilePath))
            {
                File.Delete(InfoFilePath);
            }
        }
        /// <summary>
        /// Re-tiles running game windows that have titles, using the same grid and 16:9 rules as
        /// StartProcesses, without starting any process. Windows beyond the monitors' capacity of
        /// nine each are left where they are.
        /// </summary>
        private void SortWindow()
        {
            float widthRatio = 16f / 9f;   // Ratio of game window's width to height.

            string processesName = Path.GetFileNameWithoutExtension(ConstString.AppProcessName);
            var targetHandle = GetForegroundWindow();

            var screens = Screen.AllScreens.OrderByDescending(s => s.Primary).ToList();
            int numScreens = screens.Count;

            int uiCount = 0;

            Process[] processes = GetProcessesByName(processesName);
            if (!processes.Any())
            {
                Console.WriteLine($"No processes found with name '{processesName}'.");
                return;
            }

            Console.WriteLine($"Found {processes.Length} processes.");

            foreach (var screen in screens)
            {
                var bounds = screen.WorkingArea;

                // This reaches 0 once uiCount equals the number of processes found, which ends the
                // method early.
                int processesForThisScreen = Math.Min(maxProcessesPerMonitor, processes.Length - uiCount);
                if (processesForThisScreen == 0)
                {
                    return;
                }

                int numColumns = (processesForThisScreen == 4 || processesForThisScreen == 3) ? 2 : Math.Min(3, processesForThisScreen);
                int numRows = (int)Math.Ceiling((double)processesForThisScreen / numColumns);

                int cellWidth = bounds.Width / numColumns;  // Cell's width by screen's width.  
                int cellHeight = bounds.Height / numRows;  // Cell's height by screen's height.

                int width = Math.Min(cellWidth, (int)(cellHeight * widthRatio));
                int height = (int)(width / widthRatio);

                float horizontalSpacing = 0f;
                if (width != cellWidth)
                {
                    horizontalSpacing = (cellWidth - width) * numColumns;
                }

                if (height > cellHeight)
                {
                    height = cellHeight;
                    width = (int)(height * widthRatio);
                }
                for (int i = 0; i < processesForThisScreen; i++)
                {
                    int row_num = i / numColumns;
                    int col_num = i % numColumns;

                    int left = (int)(bounds.X + col_num * width + horizontalSpacing);
                    int top = bounds.Y + row_num * height;

                    Process process = processes[uiCount++];
                    // A window whose title has gone empty since the lookup still takes its grid
                    // slot but is not moved.
                    if (!string.IsNullOrEmpty(process.MainWindowTitle))
                    {
                        IntPtr mainWindowHandle = process.MainWindowHandle;

                        if (mainWindowHandle != IntPtr.Zero)
                        {
                            SetWindowPos(mainWindowHandle, IntPtr.Zero, left, top, width, height, SWP_SHOWWINDOW);
                            ShowWindow(mainWindowHandle, SW_RESTORE);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only processes with a non-empty main window title, so processes still starting or
        /// without a visible window are neither counted toward the limit nor repositioned.
        /// </summary>
        Process[] GetProcessesByName(string processName)
        {
            return Process.GetProcessesByName(processName).Where(p => !string.IsNullOrEmpty(p.MainWindowTitle)).ToArray();
        }
    }
}
