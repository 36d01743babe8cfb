/*
 * Builds the install locations under the 32-bit Program Files folder plus the company folder,
 * recomputed on each call. The executable path uses Path.Combine, while the folder getters join
 * parts with forward slashes.
 */
using System;

namespace LauncherLibrary
{
    public class ConstString
    {
        public const string info = "info.bundle";
        public const string zipFile = "TopPlayerPoker.bundle";
        public const string UnzipPath = "TopPlayerPoker";
        public const string CompanyName = "Elnozo";
        public const string Setup_Path = "TopPlayerPokerLauncher";
        public const string EXE_Name = "TopPlayerPokerLauncher.exe";
        public static string GetLauncherExePath() {
            // On 64-bit Windows ProgramFilesX86 resolves to "Program Files (x86)"; on 32-bit
            // Windows it resolves to plain "Program Files".
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), CompanyName, Setup_Path, EXE_Name);
        }
        // Ex: C:/Program Files (x86)/Elnozo/TopPlayerPoker
        public static string GetUnzipDirectoryPath()
        {
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)}/{CompanyName}/{UnzipPath}";
        }
        public static string GetDirectoryPath()
        {
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)}/{CompanyName}/{Setup_Path}";
        }
        public static string GetUnzipDirectoryZipPath()
        {
            // The zip and info files sit directly in the company folder, beside the unzip and
            // setup folders rather than inside them.
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)}/{CompanyName}/{zipFile}";
        }
        
        public static string GetUnzipDirectoryInfoPath()
        {
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)}/{CompanyName}/{info}";
        }
    }
}
