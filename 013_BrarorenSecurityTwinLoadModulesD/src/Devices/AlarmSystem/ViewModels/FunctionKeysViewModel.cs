/*
 * Edits the four function keys of an alarm-system device page. Initialize builds one
 * FunctionKeyParameterViewModel per key, but only when the first key's configuration is visible.
 * It opens an edit session on each key and forwards any key's change through this view model's own
 * ValueChanged. Apply ends the edits and writes each key without an out-of-bounds error back to
 * the device; Cancel rolls the edits back. Initialize must run first for the keys and device to
 * exist, and Cleanup detaches the handlers and clears the keys.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
  /// <summary>
  /// FunctionKeysViewModel
  /// </summary>
  public class FunctionKeysViewModel : CommonAlarmSystemViewModel
  {
    #region Properties

    /// <summary>
    /// Indicates that one of the key changed
    /// </summary>    
    public ValueChangedDelegate ValueChanged { get; set; }

    /// <summary>
    /// Parameter FunctionKey1
    /// </summary>
    public BaseConfigurationParameterViewModel Key1
    {
      get
      {
        return m_Key1;
      }
      private set
      {
        // Assigning the same instance raises no PropertyChanged, so nulling an already null key in
        // Cleanup stays silent.
        if (m_Key1 == value) return;

        m_Key1 = value;
        RaisePropertyChanged(() => Key1);
      }
    }

    /// <summary>
    /// Parameter FunctionKey2
    /// </summary>
    public BaseConfigurationParameterViewModel Key2
    {
      get
      {
        return m_Key2;
      }
      private set
      {
        if (m_Key2 == value) return;

        m_Key2 = value;
        RaisePropertyChanged(() => Key2);
      }
    }

    /// <summary>
    /// Parameter FunctionKey3
    /// </summary>
    public BaseConfigurationParameterViewModel Key3
    {
      get
      {
        return m_Key3;
      }
      private set
      {
        if (m_Key3 == value) return;

        m_Key3 = value;
        RaisePropertyChanged(() => Key3);
      }
    }

    /// <summary>
    /// Parameter FunctionKey4
    /// </summary>
    public BaseConfigurationParameterViewModel Key4
    {
      get
      {
        return m_Key4;
      }
      private set
      {
        if (m_Key4 == value) return;

        m_Key4 = value;
        RaisePropertyChanged(() => Key4);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Default constructor
    /// </summary>
    public FunctionKeysViewModel()
    {
    }

    /// <summary>
    /// Initialises the parameters for page according to the device (AlarmSystem) set
    /// </summary>
    /// <param name="alarmSystem">Current device</param>
    public void Initialize(IAlarmSystemDeviceBo alarmSystem)
    {
      // Kept for OnApplyEvent; if Initialize never ran, Apply ends no edits and writes nothing to
      // a device.
      m_AlarmSystem = alarmSystem;

      // Computed once and captured by the factories below, so the keys keep this mode even if the
      // connection or load state changes later.
      var isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem.Loaded;

      // Only Key1's visibility decides for all four keys; when it is NotVisible every key stays
      // null, and each later method skips null keys.
      if (m_AlarmSystem.GetParameterVisibility(x => x.GetFunctionKeyConfiguration(NumberFunctionKey.Key1)) != ParameterVisibility.NotVisible)
      {
        // Each key gets an empty title and description and a factory; the cast requires the
        // returned object to be a BaseConfigurationParameterViewModel.
        Key1 = (BaseConfigurationParameterViewModel)InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(alarmSystem, alarmSystem.GetFunctionKeyConfiguration(NumberFunctionKey.Key1), isConnectionMode));
        Key2 = (BaseConfigurationParameterViewModel)InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(alarmSystem, alarmSystem.GetFunctionKeyConfiguration(NumberFunctionKey.Key2), isConnectionMode));
        Key3 = (BaseConfigurationParameterViewModel)InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(alarmSystem, alarmSystem.GetFunctionKeyConfiguration(NumberFunctionKey.Key3), isConnectionMode));
        Key4 = (BaseConfigurationParameterViewModel)InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(alarmSystem, alarmSystem.GetFunctionKeyConfiguration(NumberFunctionKey.Key4), isConnectionMode));

        // These edit sessions are closed by EndEdit in OnApplyEvent or reverted by CancelEdit in
        // OnCancelEvent.
        Key1.BeginEdit();
        Key2.BeginEdit();
        Key3.BeginEdit();
        Key4.BeginEdit();

        // Adding value changed when modifying one parameter
        Key1.ValueChanged += OnValueChanged;
        Key2.ValueChanged += OnValueChanged;
        Key3.ValueChanged += OnValueChanged;
        Key4.ValueChanged += OnValueChanged;
      }
    }

    /// <summary>
    /// OnValueChanged
    /// </summary>
    /// <param name="source"></param>
    /// <param name="lastValue"></param>
    /// <param name="newValue"></param>
    private void OnValueChanged(object source, object lastValue, object newValue)
    {
      // Forwards with null old and new values, so listeners learn only that some key changed, not
      // which key or to what.
      if (ValueChanged != null)
      {
        ValueChanged(this, null, null);
      }
    }

    /// <summary>
    /// Cleanup the viewModel
    /// </summary>
    public override void Cleanup()
    {
      // Each handler is detached before that key's own Cleanup, so a change raised during cleanup
      // no longer reaches this view model.
      base.Cleanup();

      if (Key1 != null)
      {
        Key1.ValueChanged -= OnValueChanged;
        Key1.Cleanup();
      }

      if (Key2 != null)
      {
        Key2.ValueChanged -= OnValueChanged;
        Key2.Cleanup();
      }

      if (Key3 != null)
      {
        Key3.ValueChanged -= OnValueChanged;
        Key3.Cleanup();
      }

      if (Key4 != null)
      {
        Key4.ValueChanged -= OnValueChanged;
        Key4.Cleanup();
      }

      // With the keys null, later Apply, Cancel and print calls skip them; each key that was set
      // raises PropertyChanged here.
      Key1 = null;
      Key2 = null;
      Key3 = null;
      Key4 = null;
    }

    /// <summary>
    /// Apply parameter values to the device's model
    /// </summary>
    protected override void OnApplyEvent()
    {
      // All edits are ended before any key is written to the device.
      if (Key1 != null)
        Key1.EndEdit();
      if (Key2 != null)
        Key2.EndEdit();
      if (Key3 != null)
        Key3.EndEdit();
      if (Key4 != null)
        Key4.EndEdit();

      // Set the function keys configuration on the current device
      if (m_AlarmSystem != null)
      {
        // Key1
        if (Key1 != null && !Key1.IsOutOfBoundsError)
        {
          // A key flagged out of bounds is skipped, so the device keeps its previous setting for
          // that key while valid keys are still written.
          var alarmSystemFunctionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key1);
          m_AlarmSystem.SetFunctionKeyConfiguration(NumberFunctionKey.Key1, alarmSystemFunctionKeyConfiguration);
        }

        // Key2
        if (Key2 != null && !Key2.IsOutOfBoundsError)
        {
          var alarmSystemFunctionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key2);
          m_AlarmSystem.SetFunctionKeyConfiguration(NumberFunctionKey.Key2, alarmSystemFunctionKeyConfiguration);
        }

        // Key3
        if (Key3 != null && !Key3.IsOutOfBoundsError)
        {
          var alarmSystemFunctionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key3);
          m_AlarmSystem.SetFunctionKeyConfiguration(NumberFunctionKey.Key3, alarmSystemFunctionKeyConfiguration);
        }

        // Key4
        if (Key4 != null && !Key4.IsOutOfBoundsError)
        {
          var alarmSystemFunctionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key4);
          m_AlarmSystem.SetFunctionKeyConfiguration(NumberFunctionKey.Key4, alarmSystemFunctionKeyConfiguration);
        }
      }
    }

    /// <summary>
    /// Cancel all changes done in the viewModel
    /// </summary>
    protected override void OnCancelEvent()
    {
      if (Key1 != null)
        Key1.CancelEdit();
      if (Key2 != null)
        Key2.CancelEdit();
      if (Key3 != null)
        Key3.CancelEdit();
      if (Key4 != null)
        Key4.CancelEdit();
    }

    /// <summary>
    /// Validate the viewModel (Will be used before Apply Changes)
    /// </summary>
    public override void Validate()
    {
      // No validation
      m_ValidationSucceed = true;
    }

    /// <summary>
    /// Getting the configuration of the function key from the parameter view-model
    /// </summary>
    /// <param name="key">parameter view model containing the function key desired informations</param>
    /// <returns>The function key configuration</returns>
    private AlarmSystemFunctionKeyConfiguration GetAlarmSystemFunctionKeyConfiguration(BaseConfigurationParameterViewModel key)
    {
      AlarmSystemFunctionKeyConfiguration result = null;
      // For any other key type the cast yields null, the method returns null, and that null is
      // what SetFunctionKeyConfiguration receives.
      var functionKey = key as FunctionKeyParameterViewModel;

      if (functionKey != null)
      {
        // The coded flag selects Coded, otherwise Direct; the selected item passes through
        // unchanged, and the group check items are converted into a binary zone container.
        result = new AlarmSystemFunctionKeyConfiguration(
          functionKey.IsAccessTypeCoded ? AlarmSystemFunctionKeyAccessType.Coded : AlarmSystemFunctionKeyAccessType.Direct,
          functionKey.SelectedItem,
          ConvertCheckItemsToBinaryZoneContainer(functionKey.Groups.Groups));
      }

      return result;
    }

    /// <summary>
    /// Set as Printable viewmodel
    /// </summary>
    public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
    {
      // The IsPrinting guard makes this run once; a second call returns before touching the keys.
      if (IsPrinting) return;

      if (Key1 != null)
      {
        // Disabled before printing so the printed keys cannot be edited.
        Key1.IsEnabled = false;
        Key1.SetAsPrintableViewModel(parameters);
      }
      if (Key2 != null)
      {
        Key2.IsEnabled = false;
        Key2.SetAsPrintableViewModel(parameters);
      }
      if (Key3 != null)
      {
        Key3.IsEnabled = false;
        Key3.SetAsPrintableViewModel(parameters);
      }
      if (Key4 != null)
      {
        Key4.IsEnabled = false;
        Key4.SetAsPrintableViewModel(parameters);
      }

      // Set only after every existing key has been switched to print mode.
      IsPrinting = true;
    }

    #endregion

    #region Variables

    // ViewModel
    private BaseConfigurationParameterViewModel m_Key1;
    /// <summary>
    /// Backing fields for Key2 to Key4; like m_Key1, they are null until Initialize creates them
    /// and again after Cleanup.
    /// </summary>
    private BaseConfigurationParameterViewModel m_Key2;
    private BaseConfigurationParameterViewModel m_Key3;
    private BaseConfigurationParameterViewModel m_Key4;

    #endregion
  }
}
