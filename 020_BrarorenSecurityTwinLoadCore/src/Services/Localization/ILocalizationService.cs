using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Core.ViewModels.Localization;

namespace Braroren.Security.TwinLoad.Core.Services.Localization
{
  /// <summary>
  /// Interface definition of the service used to manage the localization in TwinLoad.
  /// </summary>
  public interface ILocalizationService
  {
    /// <summary>
    /// Changes the culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    void ChangeCulture(CultureInfo culture);

    /// <summary>
    /// Updates the resources.
    /// </summary>
    void UpdateResources();

    /// <summary>
    /// Registers the localization manager.
    /// </summary>
    /// <param name="manager">The manager.</param>
    void RegisterManager(LocalizationManager manager);

    /// <summary>
    /// Gets the current culture.
    /// </summary>
    /// <value>
    /// The current culture.
    /// </value>
    CultureInfo CurrentCulture { get; }

    /// <summary>
    /// Gets the available cultures.
    /// </summary>
    /// <value>
    /// The available cultures.
    /// </value>
    ICollection<CultureInfo> AvailableCultures { get; }
  }
}
