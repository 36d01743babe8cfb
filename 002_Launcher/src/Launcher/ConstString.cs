using System.Windows.Forms;

namespace TopPlayerPokerInstaller
{
    /// <summary>
    /// Shared names and paths. The install folder sits under Program Files (x86), and Main
    /// relaunches as administrator.
    /// </summary>
    public class ConstString
    {
        //open O
        //===========================================

        // 데이터 가져오려는 서버 Url [2023-11-28 used]
        public const string Uri = "https://bundles.example/LIVE/Bundles/";

        // 버전 정보가 포함된 문서명 (json파일) [2023-11-28 used]
        public const string info = "info.bundle";

        // 다운로드 받는 압축파일 이름 [2023-09-01 used]
        public const string zipFile = "TopPlayerPoker.bundle";   // unity zip 파일 이름  

        // 압축을 풀 파일 위치 [2023-09-06 used]
        public const string UnzipPath = "TopPlayerPoker";     // 압축해제하는 폴더 이름  

        //게임 시작 프로세스
        public const string AppProcessName = "탑플레이어포커.exe";

        // 런쳐 버전
        public const string LauncherVersion = "1.2.8";

        // 회사 이름
        public const string CompanyName = "Elnozo";

        // 런쳐 다운로드 URL [2023-11-28 used]
        public const string LauncherDownloadURL = "https://launcher.example/";

        // 게임 Exe 파일 앞 이름 [2023-09-06 used]
        public const string AppName = "TopPlayerPoker";


        //게임간 상호작용을 위한 
        public const string PipeName = "GameFocusControl_1";


    public static string GetLocalDataPath()
    {
            return string.Format("{0}/{1}/", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86), CompanyName);
        }

        public static string GetInfoFilePath()
        {
            return Uri + info;
        }

        public static string GetZipFilePath(string version)
        {
            // Each version has its own remote folder. For example, "1.0.3" gives Uri + "1.0.3\" +
            // zipFile.
            return $"{Uri}{version}\\{zipFile}";
        }

        public static string GetUnzipDirectoryPath()
        {
            return string.Format("{0}/{1}/{2}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86), CompanyName, UnzipPath);
        }

        /// <summary>
        /// Full path of the game executable inside the unzip folder. ZipManager.CheckProcess
        /// matches processes by this file name without its extension.
        /// </summary>
        public static string GetAppName()
        {
            string path = ConstString.GetUnzipDirectoryPath();
            return System.IO.Path.Combine(path, AppProcessName);
        }
    }
}
