using System.Globalization;
using Telerik.Windows.Controls;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Localization
{
    /// <summary>
    /// Overrides the localization of Telerik control to get localization values from LocalizationStrings
    /// </summary>
    public class TelerikLocalisationManagerGateway : Telerik.Windows.Controls.LocalizationManager
    {
        /// <summary>
        /// Override the getting of localisation values
        /// </summary>
        /// <param name="key">String resources key</param>
        /// <returns>The String resources value corresponding to our key</returns>
        public override string GetStringOverride(string key)
        {
            // The application's own resource set for the current UI culture is read first, loading
            // it if needed and falling back to parent cultures, so its wording takes precedence
            // over the control library's.
            string value = Braroren.Security.TwinLoad.Localization.LocalizationStrings.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, false, true)?.GetString(key);
            string result = base.GetStringOverride(key);
            // An empty or missing application string falls back to the control library's default
            // text.
            if (string.IsNullOrEmpty(value))
                return result;

            return value;
        }
    }
}
