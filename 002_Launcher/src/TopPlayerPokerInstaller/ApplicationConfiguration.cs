namespace TopPlayerPokerInstaller;

internal static class ApplicationConfiguration
{
    /// <summary>
    ///  Initializes application configuration.
    /// </summary>
    public static void Initialize()
    {
        // To customize application configuration, see https://aka.ms/applicationconfiguration.
        System.Windows.Forms.Application.EnableVisualStyles();
        // Must run before any window is created; called later, it throws
        // InvalidOperationException.
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
    }
}
