using System.Configuration;
using System.Diagnostics;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.SettingsService;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Properties
{
    /// <summary>
    /// The user settings of the program, kept by <see cref="CustomSettingsProvider"/> in its own file. The
    /// string settings start empty: the bootstrapper fills the language and the sort orders at start.
    /// </summary>
    [SettingsProvider(typeof(CustomSettingsProvider))]
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string Language
        {
            get { return ((string)(this["Language"])); }
            set { this["Language"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string InstallationsSortingOrder
        {
            get { return ((string)(this["InstallationsSortingOrder"])); }
            set { this["InstallationsSortingOrder"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string InstallationsSortingColumn
        {
            get { return ((string)(this["InstallationsSortingColumn"])); }
            set { this["InstallationsSortingColumn"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string ClientsSortingOrder
        {
            get { return ((string)(this["ClientsSortingOrder"])); }
            set { this["ClientsSortingOrder"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string ClientsSortingColumn
        {
            get { return ((string)(this["ClientsSortingColumn"])); }
            set { this["ClientsSortingColumn"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("False")]
        public bool IsSaveConfigurationOnExit
        {
            get { return ((bool)(this["IsSaveConfigurationOnExit"])); }
            set { this["IsSaveConfigurationOnExit"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("False")]
        public bool UseSavedConfigurationOnExit
        {
            get { return ((bool)(this["UseSavedConfigurationOnExit"])); }
            set { this["UseSavedConfigurationOnExit"] = value; }
        }
    }
}
