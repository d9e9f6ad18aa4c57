namespace Braroren.Security.TwinLoad.Core.Services.Settings
{
  /// <summary>
  /// Interface definition of the service used to manage the settings in TwinLoad.
  /// </summary>
  public interface ISettingsService
  {
    /// <summary>
    /// Gets a value.
    /// </summary>
    /// <typeparam name="T">The type of the value to get.</typeparam>
    /// <param name="key">The key that identifies the setting.</param>
    /// <param name="defaultValue">The default value to use, if the specified key is not found.</param>
    /// <returns>If found, the value of setting identified by the key. Otherwise, the default value.</returns>
    T GetValue<T>(string key, T defaultValue);

    /// <summary>
    /// Sets a value.
    /// </summary>
    /// <typeparam name="T">The type of the value to set.</typeparam>
    /// <param name="key">The key to give to the setting to be set.</param>
    /// <param name="value">The value to give to the setting to be set.</param>
    /// <param name="defaultValue">The default value to use, if the specified key is not found.</param>
    void SetValue<T>(string key, T value, T defaultValue);

    /// <summary>
    /// Sets a value.
    /// </summary>
    /// <typeparam name="T">The type of the value to set.</typeparam>
    /// <param name="key">The key to give to the setting to be set.</param>
    /// <param name="value">The value to give to the setting to be set.</param>
    void SetValue<T>(string key, T value);

    /// <summary>
    /// Saves this instance.
    /// </summary>
    void Save();

    /// <summary>
    /// Reloads the settings.
    /// </summary>
    void Reload();
  }
}
