/*
 * Edits the four function-key settings of a transmitter device that belongs to an alarm system.
 * Initialize builds one FunctionKeyParameterViewModel per key, starts an edit on each, and routes
 * every key's value change to the single ValueChanged delegate. OnApplyEvent ends the edits and
 * writes each key that has no out-of-bounds error back to the transmitter. OnCancelEvent reverts
 * the edits instead. Until Initialize has built the keys, the apply, cancel, print and cleanup
 * paths find null keys and skip them.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using System.Collections.Generic;
    
    /// <summary>
    /// Manages the special function key
    /// </summary>
    public class TransmittorFunctionKeysViewModel : CommonDeviceViewModel
    {
        #region Fields
        
        /// <summary>
        /// Contains the current transmittor device
        /// </summary>
        private ITransmittorDeviceBo m_TransmittorDevice;

        /// <summary>
        /// Contains the current alarm system
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystemDevice;

        /// <summary>
        /// Key1 of the transmittor
        /// </summary>
        private BaseConfigurationParameterViewModel m_Key1;
   
        /// <summary>
        /// Key2 of the transmittor
        /// </summary>
        private BaseConfigurationParameterViewModel m_Key2;
        
        /// <summary>
        /// Key3 of the transmittor
        /// </summary>
        private BaseConfigurationParameterViewModel m_Key3;
        
        /// <summary>
        /// Key4 of the transmittor
        /// </summary>
        private BaseConfigurationParameterViewModel m_Key4;
        
        #endregion

        #region Properties

        /// <summary>
        /// Event is raised when the value changed on the one of the functionkeys
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        
        /// <summary>
        /// Key1 of the transmittor
        /// </summary>
        public BaseConfigurationParameterViewModel Key1
        {
            get
            {
                return m_Key1;
            }

            // The setter raises PropertyChanged only when the reference changes, so assigning null
            // to a key that is already null notifies nothing. The Key2 to Key4 setters follow the
            // same rule.
            private set
            {
                if (m_Key1 != value)
                {
                    m_Key1 = value;
                    RaisePropertyChanged(() => Key1);
                }
            }
        }

        /// <summary>
        /// Key2 of the transmittor
        /// </summary>
        public BaseConfigurationParameterViewModel Key2
        {
            get
            {
                return m_Key2;
            }

            private set
            {
                if (m_Key2 != value)
                {
                    m_Key2 = value;
                    RaisePropertyChanged(() => Key2);
                }
            }
        }

        /// <summary>
        /// Key3 of the transmittor
        /// </summary>
        public BaseConfigurationParameterViewModel Key3
        {
            get
            {
                return m_Key3;
            }

            private set
            {
                if (m_Key3 != value)
                {
                    m_Key3 = value;
                    RaisePropertyChanged(() => Key3);
                }
            }
        }

        /// <summary>
        /// Key4 of the transmittor
        /// </summary>
        public BaseConfigurationParameterViewModel Key4
        {
            get
            {
                return m_Key4;
            }

            private set
            {
                if (m_Key4 != value)
                {
                    m_Key4 = value;
                    RaisePropertyChanged(() => Key4);
                }
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Initialize the view model
        /// </summary>
        /// <param name="alarmSystem">Current alarmSystem</param>
        /// <param name="transmittorDevice">Current transmittorDevice</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, ITransmittorDeviceBo transmittorDevice)
        {
            m_TransmittorDevice = transmittorDevice;
            m_AlarmSystemDevice = alarmSystem;

            // The single & evaluates both sides, so CheckIfIsConnectedMode runs even when the
            // transmitter is null. The flag is true only when connected mode holds and the
            // transmitter is loaded. For example, connected mode with an unloaded transmitter
            // gives false. Each key view model receives this flag.
            var isConnectionMode = this.CheckIfIsConnectedMode() & (m_TransmittorDevice != null && m_TransmittorDevice.Loaded);

            // When either device is null, no key is created. The keys keep their previous values,
            // which are null on a first call.
            if (m_AlarmSystemDevice != null && m_TransmittorDevice != null)
            {
                // Only Key1's visibility is tested, and that result decides whether all four keys
                // are built. When it is NotVisible, none of the keys is created.
                if (m_TransmittorDevice.GetParameterVisibility(x => x.GetFunctionKeyConfiguration(NumberFunctionKey.Key1)) != ParameterVisibility.NotVisible)
                {
                    // The factory lambdas read each key's configuration by its number from the
                    // transmittorDevice argument and pair it with the stored alarm system. The two
                    // empty strings are passed as they stand.
                    Key1 = InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(m_AlarmSystemDevice, transmittorDevice.GetFunctionKeyConfiguration(NumberFunctionKey.Key1), isConnectionMode));
                    Key2 = InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(m_AlarmSystemDevice, transmittorDevice.GetFunctionKeyConfiguration(NumberFunctionKey.Key2), isConnectionMode));
                    Key3 = InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(m_AlarmSystemDevice, transmittorDevice.GetFunctionKeyConfiguration(NumberFunctionKey.Key3), isConnectionMode));
                    Key4 = InstantiateParameter(string.Empty, string.Empty, () => new FunctionKeyParameterViewModel(m_AlarmSystemDevice, transmittorDevice.GetFunctionKeyConfiguration(NumberFunctionKey.Key4), isConnectionMode));
                    
                    // Each key enters an edit here, which EndEdit in OnApplyEvent or CancelEdit in
                    // OnCancelEvent later closes.
                    Key1.BeginEdit();
                    Key2.BeginEdit();
                    Key3.BeginEdit();
                    Key4.BeginEdit();

                    // These handlers are removed again in Cleanup before the keys are cleaned up.
                    Key1.ValueChanged += new ValueChangedDelegate(OnValueChanged);
                    Key2.ValueChanged += new ValueChangedDelegate(OnValueChanged);
                    Key3.ValueChanged += new ValueChangedDelegate(OnValueChanged);
                    Key4.ValueChanged += new ValueChangedDelegate(OnValueChanged);
                }
            }
        }

        /// <summary>
        /// When ValueChanged is fired
        /// </summary>
        /// <param name="source">sender of the event</param>
        /// <param name="lastValue">not used</param>
        /// <param name="newValue">not used</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // The check guards against a missing subscriber. The event is re-raised with this view
            // model as source and null values, so listeners learn only that some key changed, not
            // which key or what value.
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first, then each existing key is detached and cleaned up.
            base.Cleanup();

            if (Key1 != null)
            {
                // The handler is removed before the child's Cleanup, so the child keeps no
                // reference back to this view model.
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

            // Nulling goes through the private setters, so PropertyChanged fires only for keys
            // that were non-null.
            Key1 = null;
            Key2 = null;
            Key3 = null;
            Key4 = null;
        }
        
        /// <summary>
        /// Apply event
        /// </summary>
        protected override void OnApplyEvent()
        {
            // The edits on all keys are ended before the write-back below reads IsOutOfBoundsError
            // and the key values.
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

            // Without a transmitter the edits are still ended, but nothing is written.
            if (m_TransmittorDevice != null)
            {
                if (Key1 != null)
                {
                    // A key with an out-of-bounds error is skipped, and its previous configuration
                    // stays on the transmitter while the other keys are still written. For
                    // example, an error only on Key2 writes Key1, Key3 and Key4.
                    if (!Key1.IsOutOfBoundsError)
                    {
                        // The conversion returns null for a key that is not a
                        // FunctionKeyParameterViewModel, and that null is passed to the
                        // transmitter unchanged.
                        var functionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key1);
                        m_TransmittorDevice.SetFunctionKeyConfiguration(NumberFunctionKey.Key1, functionKeyConfiguration);
                    }
                }

                if (Key2 != null)
                {
                    if (!Key2.IsOutOfBoundsError)
                    {
                        var functionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key2);
                        m_TransmittorDevice.SetFunctionKeyConfiguration(NumberFunctionKey.Key2, functionKeyConfiguration);
                    }
                }

                if (Key3 != null)
                {
                    if (!Key3.IsOutOfBoundsError)
                    {
                        var functionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key3);
                        m_TransmittorDevice.SetFunctionKeyConfiguration(NumberFunctionKey.Key3, functionKeyConfiguration);
                    }
                }

                if (Key4 != null)
                {
                    if (!Key4.IsOutOfBoundsError)
                    {
                        var functionKeyConfiguration = GetAlarmSystemFunctionKeyConfiguration(Key4);
                        m_TransmittorDevice.SetFunctionKeyConfiguration(NumberFunctionKey.Key4, functionKeyConfiguration);
                    }
                }
            }
        }

        /// <summary>
        /// Cancel event
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Cancelling reverts every existing key's edit and writes nothing to the transmitter.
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
        }

        /// <summary>
        /// Validate the data
        /// </summary>
        public override void Validate()
        {
            // Validation always reports success here. Out-of-range key values are instead handled
            // in OnApplyEvent, which skips them.
            base.m_ValidationSucceed = true;
        }

        /// <summary>
        /// Converts a FunctionKeyParameterViewModel to an AlarmSystemFunctionKeyConfiguration
        /// </summary>
        /// <param name="key">current key to convert</param>
        /// <returns>The corresponding AlarmSystemFunctionKeyConfiguration</returns>
        private Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemFunctionKeyConfiguration GetAlarmSystemFunctionKeyConfiguration(BaseConfigurationParameterViewModel key)
        {
            // This null is what is returned when the key is not a FunctionKeyParameterViewModel.
            Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemFunctionKeyConfiguration returnValue = null;
            var functionKey = key as FunctionKeyParameterViewModel;

            if (functionKey != null)
            {
                // The access type is Coded when IsAccessTypeCoded is set and Direct otherwise. The
                // selected item is passed through, and the key's checked groups are packed into a
                // binary zone container by the base helper.
                returnValue = new Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemFunctionKeyConfiguration(functionKey.IsAccessTypeCoded ? AlarmSystemFunctionKeyAccessType.Coded : AlarmSystemFunctionKeyAccessType.Direct, functionKey.SelectedItem, base.ConvertCheckItemsToBinaryZoneContainer(functionKey.Groups.Groups));
            }

            return returnValue;
        }

        /// <summary>
        /// Set viewmodel as printable
        /// </summary>
        /// <param name="parameters">Parameters of the printable document</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting guard makes the switch one-way: a second call does nothing, even when
            // it passes different parameters.
            if (!base.IsPrinting)
            {
                if (Key1 != null)
                {
                    // Each key is disabled before it receives the print parameters.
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

                // The flag is set only after all existing keys have been switched.
                base.IsPrinting = true;
            }
        }

        #endregion
    }
}
