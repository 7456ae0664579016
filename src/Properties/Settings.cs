using System.Configuration;

namespace TelriVex.Properties
{
    /// <summary>
    /// The user's settings: the folder last used for wizard files.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TemplatePath
        {
            get { return (string)this["TemplatePath"]; }
            set { this["TemplatePath"] = value; }
        }
    }
}
