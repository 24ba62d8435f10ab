/*
 * Keeps one user-scoped flag through ApplicationSettingsBase; it reads False until set, and every
 * caller shares the one synchronized Default instance.
 */
namespace YouBit.Properties
{
    using System.Configuration;

    /// <summary>
    /// The user's settings kept between starts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AcceptedTermsConditions
        {
            get { return (bool)this[nameof(AcceptedTermsConditions)]; }
            // A change stays in memory until Save is called on the settings.
            set { this[nameof(AcceptedTermsConditions)] = value; }
        }
    }
}
