/*
 * Gives the section and key names that Extensions.Settings and SaveSettings take, so each
 * settings.json entry has one spelling.
 */
namespace YouBit.Utility
{
    /// <summary>
    /// Key names of settings.json.
    /// </summary>
    public static class Strings
    {
        public static string SettingsSection() => "Settings";

        public static string DownloadDirectoryKey() => "DownloadDirectory";

        public static string OutputDirectoryKey() => "OutputDirectory";

        public static string AudioFormatKey() => "AudioFormat";

        public static string ServerUrlKey() => "ServerUrl";
    }
}
