/*
 * Reads and writes single values in settings.json by section and key, parsing the whole file again
 * on every call; SaveSettings writes the whole file back, indented.
 */
namespace YouBit.Utility
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.IO;

    /// <summary>
    /// Reads and writes settings.json beside the program.
    /// </summary>
    public static class Extensions
    {
        private static readonly string SettingsFile = Path.Combine(AppContext.BaseDirectory, "settings.json");

        public static T Settings<T>(string section, string key)
        {
            // A missing section or key yields a null token, and the next access then throws a
            // NullReferenceException.
            return JObject.Parse(File.ReadAllText(SettingsFile))[section][key].ToObject<T>();
        }

        public static void SaveSettings(string section, string key, object value)
        {
            JObject settings = JObject.Parse(File.ReadAllText(SettingsFile));
            // A missing key is added to its section, but a missing section throws.
            settings[section][key] = JToken.FromObject(value);
            File.WriteAllText(SettingsFile, settings.ToString(Formatting.Indented));
        }
    }
}
