/*
 * Shows the eight function keys of a command device as editable parameter view models, built from
 * the command business object and the current alarm system. Initialize works out each key's
 * visibility from the command's parameter visibility and creates one
 * CommandFunctionKeyParameterViewModel per key. It puts only the visible keys into edit mode and
 * forwards their change notifications through ValueChanged. The apply hook closes the edits and
 * writes each key's configuration back into the command, the cancel hook rolls the edits back,
 * Cleanup detaches and releases the keys, and SetAsPrintableViewModel disables them once for
 * printing. Until Initialize has run with non-null arguments every key is null, so the apply,
 * cancel, print and cleanup paths skip every key.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels;

/// <summary>
/// Overrides the base hooks for apply, cancel, validation, cleanup and printing, and applies each
/// one to Key1 through Key8 in turn.
/// </summary>
public class CommandFunctionKeysViewModel : CommonDeviceViewModel
{
    #region ValueChangedDelegate

    /// <summary>
    /// Invoked by OnValueChanged with this view model as source and null for both values, so a
    /// subscriber learns only that some unlocked key changed, not which key or what value.
    /// </summary>
    public ValueChangedDelegate ValueChanged { get; set; }

    #endregion

    #region BusinessObject

    /// <summary>
    /// The command read from in Initialize and written to in OnApplyEvent; when it is null at apply
    /// time, the edits are closed but nothing is written back.
    /// </summary>
    protected CommandDevice601Bo m_Command;
    /// <summary>
    /// Passed unchanged into every key's parameter view model; Initialize builds no keys while it
    /// is null.
    /// </summary>
    protected IAlarmSystemDeviceBo m_CurrentAlarmSystem;

    #endregion

    #region Command Function Key

    /// <summary>
    /// Backing fields for Key1 to Key8; each is null before a successful Initialize and again after
    /// Cleanup.
    /// </summary>
    private BaseConfigurationParameterViewModel m_Key1;
    private BaseConfigurationParameterViewModel m_Key2;
    private BaseConfigurationParameterViewModel m_Key3;
    private BaseConfigurationParameterViewModel m_Key4;
    private BaseConfigurationParameterViewModel m_Key5;
    private BaseConfigurationParameterViewModel m_Key6;
    private BaseConfigurationParameterViewModel m_Key7;
    private BaseConfigurationParameterViewModel m_Key8;


    /// <summary>
    /// The setter is private and raises PropertyChanged only when the reference actually changes,
    /// so assigning the same instance again, or null to an already null key, notifies nothing; Key2
    /// to Key8 follow the same pattern.
    /// </summary>
    public BaseConfigurationParameterViewModel Key1
    {
        get { return m_Key1; }
        private set
        {
            if (m_Key1 != value)
            {
                m_Key1 = value;
                RaisePropertyChanged(() => Key1);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key2
    {
        get { return m_Key2; }
        private set
        {
            if (m_Key2 != value)
            {
                m_Key2 = value;
                RaisePropertyChanged(() => Key2);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key3
    {
        get { return m_Key3; }
        private set
        {
            if (m_Key3 != value)
            {
                m_Key3 = value;
                RaisePropertyChanged(() => Key3);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key4
    {
        get { return m_Key4; }
        private set
        {
            if (m_Key4 != value)
            {
                m_Key4 = value;
                RaisePropertyChanged(() => Key4);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key5
    {
        get { return m_Key5; }
        private set
        {
            if (m_Key5 != value)
            {
                m_Key5 = value;
                RaisePropertyChanged(() => Key5);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key6
    {
        get { return m_Key6; }
        private set
        {
            if (m_Key6 != value)
            {
                m_Key6 = value;
                RaisePropertyChanged(() => Key6);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key7
    {
        get { return m_Key7; }
        private set
        {
            if (m_Key7 != value)
            {
                m_Key7 = value;
                RaisePropertyChanged(() => Key7);
            }
        }
    }
    public BaseConfigurationParameterViewModel Key8
    {
        get { return m_Key8; }
        private set
        {
            if (m_Key8 != value)
            {
                m_Key8 = value;
                RaisePropertyChanged(() => Key8);
            }
        }
    }

    #endregion

    #region Initialize

    /// <summary>
    /// Both references are stored before the null check, so a call with a null argument still
    /// replaces them but builds no keys and leaves any existing keys in place.
    /// </summary>
    public void Initialize(IAlarmSystemDeviceBo currentAlarmSystem, CommandDevice601Bo command)
    {
        m_CurrentAlarmSystem = currentAlarmSystem;
        m_Command = command;
        if (m_CurrentAlarmSystem != null && m_Command != null)
        {
            // m_Command has to be assigned before these calls, because
            // GetIsFunctionKeyConfigurationVisible returns false while it is null, which would
            // lock every key. A key is locked exactly when its parameter visibility is NotVisible;
            // for example, if FunctionKeyConfiguration3 is NotVisible, isKey3ParameterLocked is
            // true. Connection mode holds only when the base connected-mode check passes and the
            // command reports Loaded.
            bool isConnectionMode = CheckIfIsConnectedMode() && m_Command.Loaded,
                 isGateExtendedDisplay = m_Command.IsGateExtendedDisplay,
                 isKey1ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key1),
                 isKey2ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key2),
                 isKey3ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key3),
                 isKey4ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key4),
                 isKey5ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key5),
                 isKey6ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key6),
                 isKey7ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key7),
                 isKey8ParameterLocked = !GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key8);

            // Each key gets its own factory that captures its own configuration slot and locked
            // flag; the connection-mode and gate-extended-display flags are shared by all eight
            // keys.
            Key1 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration1,
                                                             isConnectionMode, isKey1ParameterLocked, isGateExtendedDisplay));
            Key2 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration2,
                                                             isConnectionMode, isKey2ParameterLocked, isGateExtendedDisplay));
            Key3 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration3,
                                                             isConnectionMode, isKey3ParameterLocked, isGateExtendedDisplay));
            Key4 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration4,
                                                             isConnectionMode, isKey4ParameterLocked, isGateExtendedDisplay));
            Key5 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration5,
                                                             isConnectionMode, isKey5ParameterLocked, isGateExtendedDisplay));
            Key6 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration6,
                                                             isConnectionMode, isKey6ParameterLocked, isGateExtendedDisplay));
            Key7 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration7,
                                                             isConnectionMode, isKey7ParameterLocked, isGateExtendedDisplay));
            Key8 = InstantiateParameter(
                string.Empty,
                string.Empty,
                () => new CommandFunctionKeyParameterViewModel(m_CurrentAlarmSystem, m_Command.FunctionKeyConfiguration8,
                                                             isConnectionMode, isKey8ParameterLocked, isGateExtendedDisplay));

            // For each parameters we are on edit mode so we can restore it in case of cancel events
            if (!isKey1ParameterLocked)
            {
                // Only unlocked keys start an edit and subscribe to OnValueChanged, so a locked
                // key never triggers the aggregated ValueChanged.
                Key1.BeginEdit();
                Key1.ValueChanged += OnValueChanged;
            }
            if (!isKey2ParameterLocked)
            {
                Key2.BeginEdit();
                Key2.ValueChanged += OnValueChanged;
            }
            if (!isKey3ParameterLocked)
            {
                Key3.BeginEdit();
                Key3.ValueChanged += OnValueChanged;
            }
            if (!isKey4ParameterLocked)
            {
                Key4.BeginEdit();
                Key4.ValueChanged += OnValueChanged;
            }
            if (!isKey5ParameterLocked)
            {
                Key5.BeginEdit();
                Key5.ValueChanged += OnValueChanged;
            }
            if (!isKey6ParameterLocked)
            {
                Key6.BeginEdit();
                Key6.ValueChanged += OnValueChanged;
            }
            if (!isKey7ParameterLocked)
            {
                Key7.BeginEdit();
                Key7.ValueChanged += OnValueChanged;
            }
            if (!isKey8ParameterLocked)
            {
                Key8.BeginEdit();
                Key8.ValueChanged += OnValueChanged;
            }
        }
    }

    /// <summary>
    /// The source and both values are ignored; any change from any subscribed key is reported the
    /// same way.
    /// </summary>
    private void OnValueChanged(object source, object lastValue, object newValue)
    {
        if (ValueChanged != null)
        {
            ValueChanged(this, null, null);
        }
    }

    #endregion

    #region Clean up

    /// <summary>
    /// Runs the base cleanup first, then detaches this handler from each key before that key's own
    /// Cleanup, so events raised during or after its teardown no longer reach this view model.
    /// Detaching from a locked key, which was never subscribed, has no effect.
    /// </summary>
    public override void Cleanup()
    {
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
        if (Key5 != null)
        {
            Key5.ValueChanged -= OnValueChanged;
            Key5.Cleanup();
        }
        if (Key6 != null)
        {
            Key6.ValueChanged -= OnValueChanged;
            Key6.Cleanup();
        }
        if (Key7 != null)
        {
            Key7.ValueChanged -= OnValueChanged;
            Key7.Cleanup();
        }
        if (Key8 != null)
        {
            Key8.ValueChanged -= OnValueChanged;
            Key8.Cleanup();
        }

        // Nulling the keys raises PropertyChanged for each one that was set, and leaves every
        // later apply, cancel, print or second Cleanup with nothing to act on, because all of them
        // check for null.
        Key1 = null;
        Key2 = null;
        Key3 = null;
        Key4 = null;
        Key5 = null;
        Key6 = null;
        Key7 = null;
        Key8 = null;
    }

    #endregion

    #region OnApplyEvent

    /// <summary>
    /// Works in two passes: every non-null key ends its edit first, and only then is each
    /// configuration read. This way the value written back is the state the key holds once its edit
    /// is closed. Locked keys, which never began an edit, still go through both passes.
    /// </summary>
    protected override void OnApplyEvent()
    {
        if (Key1 != null)
        {
            Key1.EndEdit();
        }
        if (Key2 != null)
        {
            Key2.EndEdit();
        }
        if (Key3 != null)
        {
            Key3.EndEdit();
        }
        if (Key4 != null)
        {
            Key4.EndEdit();
        }
        if (Key5 != null)
        {
            Key5.EndEdit();
        }
        if (Key6 != null)
        {
            Key6.EndEdit();
        }
        if (Key7 != null)
        {
            Key7.EndEdit();
        }
        if (Key8 != null)
        {
            Key8.EndEdit();
        }

        // After a later Initialize call with a null command, the old keys can still exist while
        // m_Command is null; in that case the edits are closed but no slot is written.
        if (m_Command != null)
        {
            // A key reporting IsOutOfBoundsError is skipped, so the command keeps its previous
            // configuration for that slot while the other keys are still written.
            if (Key1 != null && !Key1.IsOutOfBoundsError)
            {
                // If the key is not a CommandFunctionKeyParameterViewModel, the helper returns
                // null and that null is stored in the slot.
                CommandFunctionKeyConfiguration function1 = GetCommandFunctionKeyConfiguration(Key1);
                m_Command.FunctionKeyConfiguration1 = function1;
            }
            if (Key2 != null && !Key2.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function2 = GetCommandFunctionKeyConfiguration(Key2);
                m_Command.FunctionKeyConfiguration2 = function2;
            }
            if (Key3 != null && !Key3.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function3 = GetCommandFunctionKeyConfiguration(Key3);
                m_Command.FunctionKeyConfiguration3 = function3;
            }
            if (Key4 != null && !Key4.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function4 = GetCommandFunctionKeyConfiguration(Key4);
                m_Command.FunctionKeyConfiguration4 = function4;
            }
            if (Key5 != null && !Key5.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function5 = GetCommandFunctionKeyConfiguration(Key5);
                m_Command.FunctionKeyConfiguration5 = function5;
            }
            if (Key6 != null && !Key6.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function6 = GetCommandFunctionKeyConfiguration(Key6);
                m_Command.FunctionKeyConfiguration6 = function6;
            }
            if (Key7 != null && !Key7.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function7 = GetCommandFunctionKeyConfiguration(Key7);
                m_Command.FunctionKeyConfiguration7 = function7;
            }
            if (Key8 != null && !Key8.IsOutOfBoundsError)
            {
                CommandFunctionKeyConfiguration function8 = GetCommandFunctionKeyConfiguration(Key8);
                m_Command.FunctionKeyConfiguration8 = function8;
            }
        }
    }

    #endregion

    #region OnCancelEvent

    /// <summary>
    /// Rolls back every non-null key, including locked ones that never began an edit; the command
    /// itself is not touched, because only the apply path writes to m_Command.
    /// </summary>
    protected override void OnCancelEvent()
    {
        if (Key1 != null)
        {
            Key1.CancelEdit();
        }
        if (Key2 != null)
        {
            Key2.CancelEdit();
        }
        if (Key3 != null)
        {
            Key3.CancelEdit();
        }
        if (Key4 != null)
        {
            Key4.CancelEdit();
        }
        if (Key5 != null)
        {
            Key5.CancelEdit();
        }
        if (Key6 != null)
        {
            Key6.CancelEdit();
        }
        if (Key7 != null)
        {
            Key7.CancelEdit();
        }
        if (Key8 != null)
        {
            Key8.CancelEdit();
        }
    }

    #endregion

    #region Validate

    /// <summary>
    /// Always reports success; invalid key values are handled at apply time by skipping keys with
    /// IsOutOfBoundsError, not here.
    /// </summary>
    public override void Validate()
    {
        m_ValidationSucceed = true;
    }

    #endregion

    #region Assistant Method

    /// <summary>
    /// Builds a new configuration from the key's current state on each call. The access type is
    /// Coded when IsAccessTypeCoded is set and Direct otherwise, followed by the selected command
    /// and relay, and the group check items converted by the base helper into a binary zone
    /// container.
    /// </summary>
    private CommandFunctionKeyConfiguration GetCommandFunctionKeyConfiguration(BaseConfigurationParameterViewModel key)
    {
        CommandFunctionKeyConfiguration function = null;
        if (key is CommandFunctionKeyParameterViewModel functionKey)
        {
            function = new CommandFunctionKeyConfiguration(
                functionKey.IsAccessTypeCoded ? AlarmSystemFunctionKeyAccessType.Coded : AlarmSystemFunctionKeyAccessType.Direct,
                functionKey.SelectedItemCommand, functionKey.SelectedItemRelay, ConvertCheckItemsToBinaryZoneContainer(functionKey.Groups.Groups));
        }
        return function;
    }

    /// <summary>
    /// Gives the visibility of the function key configuration matching with the provided index
    /// </summary>
    /// <param name="functionKey">Number of the function key</param>
    /// <returns>The visibility for the function key configuration</returns>
    private bool GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended functionKey)
    {
        // Starts at not visible, so a null command locks the key. Inside, the hidden flag starts
        // at true, so an enum value outside Key1 to Key8 also comes out not visible. Only
        // ParameterVisibility.NotVisible counts as hidden, so every other visibility value makes
        // the key visible.
        bool isfunctionKeyCommandConfigurationVisible = false;
        if (m_Command != null)
        {
            bool isfunctionKeyCommandConfigurationHidden = true;
            switch (functionKey)
            {
                case NumberFunctionKeyExtended.Key1:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration1) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key2:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration2) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key3:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration3) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key4:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration4) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key5:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration5) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key6:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration6) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key7:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration7) ==
                        ParameterVisibility.NotVisible;
                    break;
                case NumberFunctionKeyExtended.Key8:
                    isfunctionKeyCommandConfigurationHidden =
                        m_Command.GetParameterVisibility<CommandFunctionKeyConfiguration>(x => x.FunctionKeyConfiguration8) ==
                        ParameterVisibility.NotVisible;
                    break;
            }
            // The switch works in terms of hidden while the caller needs visible; Initialize
            // negates the result again to get the locked flag.
            isfunctionKeyCommandConfigurationVisible = !isfunctionKeyCommandConfigurationHidden;
        }

        return isfunctionKeyCommandConfigurationVisible;
    }

    /// <summary>
    /// The IsPrinting guard makes this a one-time action. The first call disables each existing key
    /// before handing it the print parameters, and later calls do nothing. If it runs before
    /// Initialize, no key is touched, and keys created afterward are not prepared for printing.
    /// </summary>
    public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
    {
        if (!IsPrinting)
        {
            if (Key1 != null)
            {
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
            if (Key5 != null)
            {
                Key5.IsEnabled = false;
                Key5.SetAsPrintableViewModel(parameters);
            }
            if (Key6 != null)
            {
                Key6.IsEnabled = false;
                Key6.SetAsPrintableViewModel(parameters);
            }
            if (Key7 != null)
            {
                Key7.IsEnabled = false;
                Key7.SetAsPrintableViewModel(parameters);
            }
            if (Key8 != null)
            {
                Key8.IsEnabled = false;
                Key8.SetAsPrintableViewModel(parameters);
            }

            // The flag is set after all keys have been handled, so even if no key exists, a later
            // call will not process the keys again.
            IsPrinting = true;
        }

    }

    #endregion
}
