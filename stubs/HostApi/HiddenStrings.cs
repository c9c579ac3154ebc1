// Stand-ins for the plug-in's hidden-string tables (strings read by number). They decode
// nothing: each returns a placeholder built from the number, never the hidden text.
namespace ResourceStrings
{
    /// <summary>
    /// GALVATRA's table. GetString and Get are two names of one call; the placeholder
    /// "{|}s" + id is a valid XML name, a file name, a file-dialog filter and text.
    /// </summary>
    public static class StringTable
    {
        public static string GetString(int id) => "{|}s" + id;

        public static string Get(int id) => GetString(id);

        public static bool IsAvailable(int id) => true;
    }
}

namespace AboutDialogApp.StringTable
{
    /// <summary>
    /// The about box's table; its strings are String.Format formats, so the placeholder has no
    /// braces.
    /// </summary>
    public static class Strings
    {
        public static string GetString(int id) => "s" + id;

        public static bool IsAvailable(int id) => true;
    }
}

namespace FeatureFlags
{
    /// <summary>
    /// ObtaTor's table of strings and flags.
    /// </summary>
    public static class StringTable
    {
        public static string GetString(int id) => ResourceStrings.StringTable.GetString(id);

        public static bool IsAvailable(int id) => true;
    }
}
