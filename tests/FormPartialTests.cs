/*
 * Drives the launcher's FormPartial the way Program.Main does, against the bundle server behind
 * ConstString.GetInfoFilePath. The tests cover the version check outcomes, closing when the server
 * fails, download and unzip, reinstall, starting the game and the focus pipe. Each test starts
 * with no unzip folder and no local info file. It opens the form on a WinForms synchronization
 * context and reads the form's private fields by reflection. WaitFor polls those fields while
 * pumping messages. The pipe tests play the game's part by writing window handles as lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.IO.Pipes;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TopPlayerPokerInstaller;
using Xunit;

// Runs FormPartial as Program.Main does, against the bundle server stand-in (stubs/setup.sh).
public class FormPartialTests : IDisposable
{
    /// <summary>
    /// These are computed once, when the class is first used. If the server cannot be reached while
    /// ServerInfo is downloaded, the type initializer throws and every test here fails.
    /// </summary>
    static readonly string Game = ConstString.GetAppName();
    static readonly string LocalInfo = ConstString.GetLocalDataPath() + ConstString.info;
    static readonly string ServerInfo = new WebClient().DownloadString(ConstString.GetInfoFilePath());
    /// <summary>
    /// Set by Open, or by the background thread in the Main test. Dispose releases it.
    /// </summary>
    FormPartial form;

    [DllImport("user32.dll")]
    static extern IntPtr GetForegroundWindow();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    public FormPartialTests()
    {
        if (Directory.Exists(ConstString.GetUnzipDirectoryPath())) Directory.Delete(ConstString.GetUnzipDirectoryPath(), true);
        File.Delete(LocalInfo);
    }

    /// <summary>
    /// The null check covers tests that never open the form, such as the unzip test.
    /// </summary>
    public void Dispose() => form?.Dispose();

    /// <summary>
    /// Writes an empty game executable plus the given info text, so the launcher sees an installed
    /// game of that version.
    /// </summary>
    static void InstallFakeGame(string info)
    {
        Directory.CreateDirectory(ConstString.GetUnzipDirectoryPath());
        File.WriteAllText(Game, "");
        File.WriteAllText(LocalInfo, info);
    }

    void Open()
    {
        // Work that the form posts back then runs on this thread whenever WaitFor calls DoEvents.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        ApplicationConfiguration.Initialize();
        form = new FormPartial();
        // Fills Program's private static form field in the same way Main does.
        typeof(Program).GetField("form", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, form);
        form.Show();
    }

    T Get<T>(string name) => (T)typeof(FormPartial).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>
    /// Polls every 10 ms for up to 30 s and fails with "timed out". DoEvents lets UI-thread work
    /// move on in the meantime.
    /// </summary>
    static void WaitFor(Func<bool> done)
    {
        var until = DateTime.Now.AddSeconds(30);
        while (!done())
        {
            Assert.True(DateTime.Now < until, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    void Click(string button) => CustomButtonTests.Raise(Get<Control>(button), "OnClick", EventArgs.Empty);

    /// <summary>
    /// Keeps the version up to two characters past its first dot: "1.23.4" would show as "1.23".
    /// </summary>
    string ShownVersion() => "현재 버전: " + Program.version.Substring(0, Program.version.IndexOf('.') + 3);

    [Theory]
    [InlineData("none", "다운로드")]
    [InlineData("older", "업데이트")]
    [InlineData("current", null)]
    [InlineData("current with \\r\\n", null)]
    public void VersionCheckOffersDownloadUpdateOrStart(string game, string offer)
    {
        if (game == "older") InstallFakeGame("version=0.01\nLauncher_version=1.2.8\n");
        if (game == "current") InstallFakeGame(ServerInfo);
        if (game.EndsWith("\\r\\n")) InstallFakeGame(ServerInfo.Replace("\r\n", "\n").Replace("\n", "\r\n"));
        Open();

        // The check ends by showing one of the two buttons, so the test waits for either one.
        WaitFor(() => Get<Control>("UpdateButton").Visible || Get<Control>("StartButton").Visible);

        Assert.Equal(offer != null, Get<Control>("UpdateButton").Visible);
        if (offer != null)
            Assert.Equal(offer, Get<Control>("UpdateButton").Text);
        else
            Assert.Equal(ShownVersion(), Get<Control>("versionLabel").Text);
    }

    [Fact]
    public void VersionCheckClosesTheLauncherWhenTheServerFails()
    {
        // Moving the served info file away makes the check fail. The finally block puts it back
        // for the tests that follow.
        string served = "/var/lib/topplayerpoker-stubs/www/LIVE/Bundles/info.bundle"; // the server stand-in's file (stubs/setup.sh)
        File.Move(served, served + ".away");
        try
        {
            Open();
            WaitFor(() => !form.Visible);
        }
        finally
        {
            File.Move(served + ".away", served);
        }
    }

    [Fact]
    public void DownloadUnzipsTheGameAndShowsStart()
    {
        Open();
        WaitFor(() => Get<Control>("UpdateButton").Visible);

        Click("UpdateButton");
        WaitFor(() => Get<Control>("StartButton").Visible);

        Assert.Equal(ServerInfo, File.ReadAllText(LocalInfo));
        // A length above zero shows the empty executable was replaced by the downloaded one.
        Assert.True(new FileInfo(Game).Length > 0);
        Assert.True(File.Exists(Path.Combine(ConstString.GetUnzipDirectoryPath(), "TopPlayerPoker_Data", "data.bin")));
        Assert.Equal(ShownVersion(), Get<Control>("versionLabel").Text);
        Assert.Equal(100, Get<ProgressBar>("MainProgressBar").Value);
    }

    [Fact]
    public void MainOpensTheLauncherAndDeletesTheDownloadedBundleOnExit()
    {
        // The bundle is created beforehand so that its deletion on exit can be observed.
        string bundle = ConstString.GetLocalDataPath() + ConstString.zipFile;
        File.WriteAllText(bundle, "");
        var programForm = typeof(Program).GetField("form", BindingFlags.NonPublic | BindingFlags.Static);
        // Cleared so the thread waits for the form Main creates, not one left over from an earlier
        // test.
        programForm.SetValue(null, null);
        bool offered = false;
        // Main's message loop blocks this thread. So a background thread waits for the form's
        // handle, then up to 30 s for the offer, and then closes the form on the UI thread through
        // BeginInvoke.
        new Thread(() =>
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!((form = programForm.GetValue(null) as FormPartial)?.IsHandleCreated ?? false)) Thread.Sleep(10);
            while (!(offered = Get<Control>("UpdateButton").Visible) && DateTime.Now < until) Thread.Sleep(10);
            form.BeginInvoke(new Action(form.Close));
        }) { IsBackground = true }.Start();

        // Main is private and returns only after the form has closed.
        typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        Assert.True(offered);
        Assert.False(File.Exists(bundle));
    }

    [Fact]
    public void UnzipExtractsAnArchiveWithFolderEntries()
    {
        string zip = Path.Combine(Path.GetTempPath(), "folders.zip"), unzipPath = Path.Combine(Path.GetTempPath(), "folders");
        File.Delete(zip);
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            // An explicit folder entry comes before the file inside it. Extraction must create the
            // folder rather than write "Data/" as a file.
            archive.CreateEntry("Data/");
            archive.CreateEntry("Data/game.dat");
        }
        bool done = false;

        ZipManager.UnZipFileAsync(unzipPath, zip, (progress, isDone) => done = isDone);
        WaitFor(() => done);

        Assert.True(File.Exists(Path.Combine(unzipPath, "Data", "game.dat")));
    }

    [Fact]
    public void StartProcessesRunsTheGameAndReturnsWhenItExitsEarly()
    {
        string started = Path.Combine(ConstString.GetUnzipDirectoryPath(), "started");
        InstallFakeGame(ServerInfo);
        // The game becomes a shell script that only touches a marker file. It opens no window, so
        // StartProcesses has to return once the process exits.
        File.WriteAllText(Game, "#!/bin/sh\ntouch '" + started + "'\n");
        Process.Start("chmod", "+x '" + Game + "'").WaitForExit();
        Open();

        // The call runs on a pool thread and is capped at 30 s, so a hang fails the test instead
        // of blocking it.
        Assert.True(Task.Run(() => form.StartProcesses(1)).Wait(30000), "still waiting for the game's window");
        Assert.True(File.Exists(started));
    }

    [Fact]
    public void ReinstallRemovesLocalLowAndDownloadsAgain()
    {
        string localLow = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\AppData\LocalLow\elleren\탑플레이어포커";
        Directory.CreateDirectory(localLow);
        InstallFakeGame(ServerInfo);
        Open();
        WaitFor(() => Get<Control>("StartButton").Visible);

        Click("ReinstallButton");
        // This is checked right after the click, before the reinstall finishes.
        Assert.True(Get<Control>("MainProgressBar").Visible);
        WaitFor(() => Get<Control>("StartButton").Visible);

        Assert.False(Directory.Exists(localLow));
        Assert.True(new FileInfo(Game).Length > 0);
    }

    /// <summary>
    /// Connects the way a game does, with a 5 s timeout. AutoFlush sends each WriteLine to the
    /// launcher at once.
    /// </summary>
    static StreamWriter ConnectGame()
    {
        var game = new NamedPipeClientStream(".", ConstString.PipeName, PipeDirection.InOut);
        game.Connect(5000);
        return new StreamWriter(game) { AutoFlush = true };
    }

    /// <summary>
    /// The 500 ms pause gives the launcher time to act on the handle before the test checks that
    /// the window did not come forward.
    /// </summary>
    static void AssertNotForward(int handle)
    {
        Thread.Sleep(500);
        Assert.NotEqual(new IntPtr(handle), GetForegroundWindow());
    }

    [Fact]
    public void FocusControlBringsAGameForwardOnlyWhenTicked()
    {
        Open();
        using (var game = ConnectGame())
        {
            game.WriteLine("111");
            AssertNotForward(111);

            Get<CheckBox>("ScreenFocusCheckBox").Checked = true;
            game.WriteLine("222");
            WaitFor(() => GetForegroundWindow() == new IntPtr(222));
        }
    }

    /// <summary>
    /// Four connected games are each brought forward, but a fifth is not served. Disposing the
    /// first game frees a place, and the fifth game's waiting line is then acted on.
    /// </summary>
    [Fact]
    public void FocusControlServesFourGamesAtOnceAndALeavingGameFreesItsPlace()
    {
        Open();
        Get<CheckBox>("ScreenFocusCheckBox").Checked = true;
        var games = new StreamWriter[5];
        for (int i = 0; i < 4; i++)
        {
            games[i] = ConnectGame();
            games[i].WriteLine(301 + i);
            WaitFor(() => GetForegroundWindow() == new IntPtr(301 + i));
        }
        games[4] = ConnectGame();
        games[4].WriteLine("305");
        AssertNotForward(305);

        games[0].Dispose();
        WaitFor(() => GetForegroundWindow() == new IntPtr(305));
        for (int i = 1; i < 5; i++) games[i].Dispose();
    }
}
