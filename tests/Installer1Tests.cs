/*
 * Before each test, creates files in the game's unzip location and the launcher folder, then runs
 * Installer1's delete paths and checks what remains. Uninstall with no saved state must remove the
 * bundle zip, the info file and the unzip folder. It must also remove every launcher entry except
 * those named LauncherLibrary. DeleteAllFile(false) removes LauncherLibrary as well.
 */
using System.IO;
using LauncherLibrary;
using Xunit;

public class Installer1Tests
{
    static readonly string LauncherFolder = ConstString.GetDirectoryPath();

    static void Touch(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Delete(path); // a new file: ZipManager may still hold the last download's bundle open for a second
        File.WriteAllText(path, "");
    }

    /// <summary>
    /// Runs before each test, so the second test again finds every file in place.
    /// </summary>
    public Installer1Tests()
    {
        Touch(ConstString.GetUnzipDirectoryZipPath());
        Touch(ConstString.GetUnzipDirectoryInfoPath());
        Touch(Path.Combine(ConstString.GetUnzipDirectoryPath(), "Data", "game.dat"));
        Touch(Path.Combine(LauncherFolder, "LauncherLibrary.dll"));
        Touch(Path.Combine(LauncherFolder, ConstString.EXE_Name));
        Touch(Path.Combine(LauncherFolder, "logs", "launcher.log"));
    }

    [Fact]
    public void UninstallRemovesTheGameAndAllOfTheLauncherButLauncherLibrary()
    {
        new Installer1().Uninstall(null);

        Assert.False(File.Exists(ConstString.GetUnzipDirectoryZipPath()));
        Assert.False(File.Exists(ConstString.GetUnzipDirectoryInfoPath()));
        Assert.False(Directory.Exists(ConstString.GetUnzipDirectoryPath()));
        Assert.True(File.Exists(Path.Combine(LauncherFolder, "LauncherLibrary.dll")));
        // Each remaining entry must be named LauncherLibrary once its extension is dropped, so the
        // executable and the logs folder must be gone.
        Assert.All(Directory.GetFileSystemEntries(LauncherFolder), entry => Assert.Equal("LauncherLibrary", Path.GetFileNameWithoutExtension(entry)));
    }

    [Fact]
    public void DeleteAllFileWithoutKeepingLauncherLibraryRemovesItToo()
    {
        // Passing false means LauncherLibrary is not kept, so the folder must end up empty.
        new Installer1().DeleteAllFile(false);

        Assert.Empty(Directory.GetFileSystemEntries(LauncherFolder));
    }
}
