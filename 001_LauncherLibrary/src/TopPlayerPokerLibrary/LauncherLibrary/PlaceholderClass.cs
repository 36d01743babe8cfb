/*
 * An empty public class whose only member is a parameterless constructor.
 */
namespace LauncherLibrary
{
    public class PlaceholderClass
    {
        public PlaceholderClass()
        {
        }
    }
}
