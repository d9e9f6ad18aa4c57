using System;
using System.Configuration;
using Braroren.Security.TwinLoad.Core.Services.Settings;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.SettingsService
{
    /// <summary>
    /// Stores and retrieves user settings through the application settings.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Gets the current value of the specified key. 
        /// Generates the associated settings key or initializes an existing one w/ the default value  provided if it doesn't exist already.
        /// </summary>
        /// <param name="key">A string with the key to retrieve the value from.</param>
        /// <param name="defaultValue">If the associated settings key doesn't exist, this value will be provided.</param>
        /// <returns>Value stored in the key</returns>
        public T GetValue<T>(string key, T defaultValue)
        {

            // A key already declared on the settings class is read directly, without creating a
            // temporary property.
            if (Properties.Settings.Default.Properties[key] != null)
            {
                return (T)Properties.Settings.Default[key];
            }

            // An unknown key gets a temporary user-scoped property whose default is defaultValue;
            // the provider then supplies either the stored value or that default on the read.
            CreateSettingsProperty(key, defaultValue);
            // The cast throws InvalidCastException if the stored or default value is not a T.
            var result = (T)Properties.Settings.Default[key];
            // The property is dropped again, so a later GetValue for the same key repeats the
            // create-and-reload cycle and never hits the fast path above.
            RemoveSettingsProperty(key);

            return result;

        }


        /// <summary>
        /// Sets the new value to the specified key
        /// </summary>
        /// <param name="key">A string with the key to retrieve the value from.</param>
        /// <param name="value">The new value to be set in the specified key</param>
        /// <param name="defaultValue">If the associated settings key doesn't exist, this value will be provided.</param>
        public void SetValue<T>(string key, T value, T defaultValue)
        {

            // An unknown key first gets a property so the indexer assignment below has something
            // to write to; without it the assignment throws.
            if (Properties.Settings.Default.Properties[key] == null)
            {
                CreateSettingsProperty(key, defaultValue);
                // The property created here stays registered, so later reads of this key take the
                // direct path in GetValue.
                Properties.Settings.Default[key] = value;
            }
            else
            {
                Properties.Settings.Default[key] = value;
            }
        }

        /// <summary>
        /// Sets the new value to the specified key
        /// </summary>
        /// <param name="key">A string with the key to retrieve the value from.</param>
        /// <param name="value">The new value to be set in the specified key</param>
        public void SetValue<T>(string key, T value)
        {
            // Same as the overload above, but default(T) is the property default, for example 0
            // for int or null for a string.
            if (Properties.Settings.Default.Properties[key] == null)
            {
                CreateSettingsProperty(key, default(T));
                Properties.Settings.Default[key] = value;
            }
            else
            {
                Properties.Settings.Default[key] = value;
            }
        }

        /// <summary>
        /// Saves the changes done on every setting
        /// </summary>
        public void Save()
        {
            // Only a Save persists assigned values; a Reload before it discards them.
            Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Reverts back the settings to latest save
        /// </summary>
        public void Reload()
        {
            // Unsaved assignments are lost, and the settings class re-reads every property from
            // its provider.
            Properties.Settings.Default.Reload();
        }


        /// <summary>
        /// Creates a new property in the Resource File to set a new custom user setting
        /// </summary>
        /// <param name="propertyName">Settings key name</param>
        /// <param name="defaultValue">Default value to use when the setting doesn't already exist</param>
        private void CreateSettingsProperty<T>(string propertyName, T defaultValue)
        {

            //Settings attributes
            //These attributes become similar to the configuration of the property
            var attributes = new SettingsAttributeDictionary();
            // Marking the property user-scoped lets it be written and saved; without the scope
            // attribute the settings base rejects it.
            var userScopeAttributes = new UserScopedSettingAttribute();

            // The attribute dictionary is keyed by attribute type, so the same user-scope
            // attribute cannot be added twice.
            attributes.Add(userScopeAttributes.TypeId, userScopeAttributes);

            //We need to associate the provider
            var provider = Properties.Settings.Default.Providers["CustomSettingsProvider"];

            //Create the new property
            var property = new SettingsProperty(propertyName, typeof(T), provider, false, defaultValue, SettingsSerializeAs.String, attributes, false,false);

            //Add the new property
            Properties.Settings.Default.Properties.Add(property);
            
            // Clearing any cached value for this key makes the newly added property load through
            // the provider on the next read, without discarding other unsaved values.
            Properties.Settings.Default.PropertyValues.Remove(propertyName);
        }


        /// <summary>
        /// Removes a given setting property
        /// </summary>
        /// <param name="propertyName">Settings key name</param>
        private void RemoveSettingsProperty(string propertyName)
        {
            // Removing only the property definition leaves any already loaded value out of reach
            // by this key.
            Properties.Settings.Default.Properties.Remove(propertyName);
        }
    }
}
