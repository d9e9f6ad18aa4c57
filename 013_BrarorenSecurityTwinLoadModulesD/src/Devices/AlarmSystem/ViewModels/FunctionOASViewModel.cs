/*
 * Offers the three siren-in-armed-presence options as a localized choice list and maps between
 * list position and enum value. The constructor stores the starting value, then SetValues fills
 * the list and selects the matching index. SetSelectedEnum maps a chosen index back to the enum,
 * which SelectedItem exposes in place of the base property.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
  /// <summary>
  /// FunctionOASViewModel
  /// </summary>
  public class FunctionOASViewModel : EnumChooserViewModel
  {
    #region Variables

    // Model
    private AlarmSystemTriggeringSirenInArmedPresence m_SelectedFunctionOAS;

    #endregion

    #region Properties

    /// <summary>
    /// <inheritdoc cref="EnumChooserViewModel.SelectedItem"/>
    /// </summary>
    public new AlarmSystemTriggeringSirenInArmedPresence SelectedItem
    {
      get
      {
        return m_SelectedFunctionOAS;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="title"><inheritdoc cref="EnumChooserViewModel.Title"/></param>
    /// <param name="description"><inheritdoc cref="EnumChooserViewModel.Description"/></param>
    /// <param name="selectedState">Current selected state</param>
    public FunctionOASViewModel(string title, string description, AlarmSystemTriggeringSirenInArmedPresence selectedState)
      : base(title, description)
    {
      // Must be set before SetValues, because ApplySelection reads it to pick the starting index.
      m_SelectedFunctionOAS = selectedState;

      // Initialise values
      SetValues();
    }

    /// <summary>
    /// <inheritdoc cref="EnumChooserViewModel.SetSelectedEnum"/>
    /// </summary>
    protected override void SetSelectedEnum()
    {
      // Indexes 0 to 2 follow the order in which SetValues adds the labels; any other index, such
      // as -1, falls back to Inactive.
      switch (SelectedIndex)
      {
        case 0:
          m_SelectedFunctionOAS = AlarmSystemTriggeringSirenInArmedPresence.Inactive;
          break;
        case 1:
          m_SelectedFunctionOAS = AlarmSystemTriggeringSirenInArmedPresence.ActiveAndDiscreteSiren;
          break;
        case 2:
          m_SelectedFunctionOAS = AlarmSystemTriggeringSirenInArmedPresence.ActiveGradual15s;
          break;
        default:
          m_SelectedFunctionOAS = AlarmSystemTriggeringSirenInArmedPresence.Inactive;
          break;
      }
    }

    /// <summary>
    /// <inheritdoc cref="EnumChooserViewModel.SetValues"/>
    /// </summary>
    protected override void SetValues()
    {
      // Clear values
      Values.Clear();

      // Initialize values
      Values.Add(LocalizationStrings.Inactive);
      // Position fixes the mapping: this label sits at index 1, which both switch statements tie
      // to ActiveAndDiscreteSiren.
      Values.Add(LocalizationStrings.SimpleActive);
      Values.Add(LocalizationStrings.ActivePowerDuring15s);

      // Apply selection
      ApplySelection();
    }

    /// <summary>
    /// Apply selection after the view is loaded
    /// </summary>
    private void ApplySelection()
    {
      // Reverse of SetSelectedEnum: ActiveGradual15s selects index 2, and any value not listed
      // selects index 0, shown as Inactive.
      switch (m_SelectedFunctionOAS)
      {
        case AlarmSystemTriggeringSirenInArmedPresence.Inactive:
          SelectedIndex = 0;
          break;
        case AlarmSystemTriggeringSirenInArmedPresence.ActiveAndDiscreteSiren:
          SelectedIndex = 1;
          break;
        case AlarmSystemTriggeringSirenInArmedPresence.ActiveGradual15s:
          SelectedIndex = 2;
          break;
        default:
          SelectedIndex = 0;
          break;
      }
    }

    #endregion
  }
}
