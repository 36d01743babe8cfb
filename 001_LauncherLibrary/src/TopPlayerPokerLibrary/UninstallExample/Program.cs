// Example of the setup host's part for the custom action Installer1 (Windows Installer is not here, and
// Mono's installutil never calls Installer.Uninstall): creates Installer1 and uninstalls with no saved state (null).
namespace LauncherLibrary
{
    internal static class Program
    {
        static void Main()
        {
            // Passes no saved state, so Uninstall has to work without one.
            new Installer1().Uninstall(null);
        }
    }
}
