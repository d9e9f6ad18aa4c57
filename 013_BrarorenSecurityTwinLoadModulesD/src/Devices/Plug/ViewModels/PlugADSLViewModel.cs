/*
 * Builds the network configuration page for a plug device: a DHCP on/off parameter and up to five
 * address parameters (IP, subnet mask, gateway, two DNS servers), each created only when the
 * device reports it as visible. Initialize constructs these parameter view models, enables or
 * disables them from the connection state and the DHCP selection, then opens an edit session on
 * each and relays their changes as one ValueChanged. OnApplyEvent commits the edits and writes
 * valid values back to the device, OnCancelEvent reverts them, and Cleanup detaches handlers and
 * drops the references. The six typed fields and the Parameters list point to the same objects.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using Infrastructure.Delegates;

    using Localization;

    using Common.ViewModels;

    using Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;

    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;

    using Business.Services.ServicesContract.Enumeration;
    
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;

    public class PlugADSLViewModel : CommonDeviceViewModel
    {
        #region Delegates

        /// <summary>
        /// Raised with null old and new values whenever any parameter changes, so listeners only
        /// learn that something changed.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        
        #endregion Delegates

        #region Attributes

        /// <summary>
        /// Device read from in Initialize and written back to in OnApplyEvent.
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        #region Core ViewModel

        /// <summary>
        /// Each of these fields stays null when its parameter is hidden or Initialize had no
        /// device; every later use checks for null first.
        /// </summary>
        private BaseConfigurationParameterViewModel m_DHCPServiceStateViewModel;
        private BaseConfigurationParameterViewModel m_StaticIPAddressViewModel;
        private BaseConfigurationParameterViewModel m_StaticSubnetMaskViewModel;
        private BaseConfigurationParameterViewModel m_StaticGatewayAddressViewModel;
        private BaseConfigurationParameterViewModel m_PrimaryDNSAddressViewModel;
        private BaseConfigurationParameterViewModel m_SecondaryDNSAddressViewModel; 

        #endregion Core ViewModel

        private IAlarmSystemDeviceBo m_AlarmSystem;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Created in the constructor, so it is never null, even when Initialize builds nothing.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        /// <summary>
        /// True only when the base check passes and the device exists and is loaded; it decides
        /// whether parameters can be edited.
        /// </summary>
        public bool IsConnectedMode { get; private set; }

        #endregion Properties

        #region Constructor

        public PlugADSLViewModel()
        {
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion Constructor

        #region Methods

        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPlugDeviceBo plugDevice)
        {
            m_PlugDevice = plugDevice;
            m_AlarmSystem = alarmSystem;

            if (m_PlugDevice != null && alarmSystem != null)
            {
                // Reused for each parameter in turn; each factory lambda reads these shared
                // variables.
                var title = string.Empty;
                var description = string.Empty;

                #region DHCP Configuration

                // A parameter is built for any visibility except NotVisible.
                if (m_PlugDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.DHCPServiceState) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.UsingDHCP;
                    description = LocalizationStrings.UsingDHCPDescription;

                    m_DHCPServiceStateViewModel = InstantiateParameter(
                        title, description, () => new FunctionStateViewModel(
                            title,
                            description,
                            m_PlugDevice.DHCPServiceState));

                    Parameters.Add(m_DHCPServiceStateViewModel);
                    // Only the DHCP parameter gets this extra handler, which turns the address
                    // fields on or off.
                    m_DHCPServiceStateViewModel.ValueChanged += OnDhcpActivationChanged;
                }

                #endregion DHCP Configuration

                #region Address Configuration

                // The five address blocks below follow the same pattern, and their order sets the
                // display order in Parameters.
                if (m_PlugDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.StaticIPAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.FixedIPAddress;
                    description = LocalizationStrings.FixedIPAddressDescription;
                    m_StaticIPAddressViewModel = InstantiateParameter(
                        title, description, () => new TextBoxNetworkAddressValidatorViewModel(
                            title,
                            description,
                            m_PlugDevice.StaticIPAddress));

                    Parameters.Add(m_StaticIPAddressViewModel);
                }
                if (m_PlugDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.StaticSubnetMask) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AddressSubnetMask;
                    description = LocalizationStrings.AddressSubnetMaskDescription;
                    m_StaticSubnetMaskViewModel = InstantiateParameter(
                        title, description, () => new TextBoxNetworkAddressValidatorViewModel(
                            title,
                            description,
                            m_PlugDevice.StaticSubnetMask));

                    Parameters.Add(m_StaticSubnetMaskViewModel);
                }
                if (m_PlugDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.StaticGatewayAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GatewayAddress;
                    description = LocalizationStrings.GatewayAddressDescription;
                    m_StaticGatewayAddressViewModel = InstantiateParameter(
                        title, description, () => new TextBoxNetworkAddressValidatorViewModel(
                            title,
                            description,
                            m_PlugDevice.StaticGatewayAddress));

                    Parameters.Add(m_StaticGatewayAddressViewModel);
                }
                if (m_PlugDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.PrimaryDNSAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DNS1;
                    description = LocalizationStrings.DNS1Description;
                    m_PrimaryDNSAddressViewModel = InstantiateParameter(
                        title, description, () => new TextBoxNetworkAddressValidatorViewModel(
                            title,
                            description,
                            m_PlugDevice.PrimaryDNSAddress));

                    Parameters.Add(m_PrimaryDNSAddressViewModel);
                }
                if (m_PlugDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.SecondaryDNSAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DNS2;
                    description = LocalizationStrings.DNS2Description;
                    m_SecondaryDNSAddressViewModel = InstantiateParameter(
                        title, description, () => new TextBoxNetworkAddressValidatorViewModel(
                            title,
                            description,
                            m_PlugDevice.SecondaryDNSAddress));

                    Parameters.Add(m_SecondaryDNSAddressViewModel);
                }

                #endregion Address Configuration
            }

            // Must run before CheckDhcpValue. It sets every parameter's enabled state from the
            // connection mode, which CheckDhcpValue then narrows for the address fields. In the
            // reverse order, the address fields would be enabled again even with DHCP active.
            SetConnectionMode();
            CheckDhcpValue();

            // Editing starts only after the enabled states are set. Subscribing after the setup
            // steps means those steps do not raise ValueChanged.
            Parameters.ToList().ForEach(x =>
                                        {
                                            x.BeginEdit();
                                            x.ValueChanged += OnValueChanged;
                                        });
        }

        private void CheckDhcpValue()
        {
            if (m_DHCPServiceStateViewModel != null)
            {
                // Same rule as OnDhcpActivationChanged, applied to the initial selection. The cast
                // expects the DHCP view model to be a FunctionStateViewModel.
                if (((FunctionStateViewModel)m_DHCPServiceStateViewModel).SelectedItem == AlarmSystemFunctionState.Active)
                {
                    SetDhcpConfigurationState(false);
                }
                else
                {
                    // When DHCP is off but the device is not connected, nothing changes here, so
                    // the fields keep the disabled state from SetConnectionMode.
                    if (IsConnectedMode)
                    {
                        SetDhcpConfigurationState(true);
                    }
                }
            }
        }

        private void OnDhcpActivationChanged(object source, object lastvalue, object newvalue)
        {
            // Unboxes the new value as AlarmSystemFunctionState. Active disables the address
            // fields, and any other state enables them only in connected mode.
            if ((AlarmSystemFunctionState)newvalue == AlarmSystemFunctionState.Active)
            {
                SetDhcpConfigurationState(false);
            }
            else
            {
                if (IsConnectedMode)
                {
                    SetDhcpConfigurationState(true);
                }
            }
        }

        /// <summary>
        /// Changes only the five address fields, skipping hidden ones; the DHCP parameter itself
        /// keeps its state.
        /// </summary>
        private void SetDhcpConfigurationState(bool state)
        {
            if (m_StaticIPAddressViewModel != null)
            {
                m_StaticIPAddressViewModel.IsEnabled = state;
            }

            if (m_StaticSubnetMaskViewModel != null)
            {
                m_StaticSubnetMaskViewModel.IsEnabled = state;
            }

            if (m_StaticGatewayAddressViewModel != null)
            {
                m_StaticGatewayAddressViewModel.IsEnabled = state;
            }

            if (m_PrimaryDNSAddressViewModel != null)
            {
                m_PrimaryDNSAddressViewModel.IsEnabled = state;
            }

            if (m_SecondaryDNSAddressViewModel != null)
            {
                m_SecondaryDNSAddressViewModel.IsEnabled = state;
            }
        }

        private void SetConnectionMode()
        {
            // Any one false condition (base check, missing device or unloaded device) makes the
            // whole page read-only.
            IsConnectedMode = CheckIfIsConnectedMode() && m_PlugDevice != null && m_PlugDevice.Loaded;

            // ToList copies the list before iterating.
            Parameters.ToList().ForEach(x => x.IsEnabled = IsConnectedMode);
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Reports this page as the source instead of the individual parameter.
            ValueChanged?.Invoke(this, null, null);
        }

        #endregion Methods

        #region Methode Events

        /// <summary>
        /// Reapplies the same title and description pairs that Initialize used, for each of the six
        /// parameter fields.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(
                m_DHCPServiceStateViewModel,
                LocalizationStrings.UsingDHCP,
                LocalizationStrings.UsingDHCPDescription);
            UpdateDefaultsLabels(
                m_StaticIPAddressViewModel,
                LocalizationStrings.FixedIPAddress,
                LocalizationStrings.FixedIPAddressDescription);
            UpdateDefaultsLabels(
                m_StaticSubnetMaskViewModel,
                LocalizationStrings.AddressSubnetMask,
                LocalizationStrings.AddressSubnetMaskDescription);
            UpdateDefaultsLabels(
                m_StaticGatewayAddressViewModel,
                LocalizationStrings.GatewayAddress,
                LocalizationStrings.GatewayAddressDescription);
            UpdateDefaultsLabels(
                m_PrimaryDNSAddressViewModel,
                LocalizationStrings.DNS1,
                LocalizationStrings.DNS1Description);
            UpdateDefaultsLabels(
                m_SecondaryDNSAddressViewModel,
                LocalizationStrings.DNS2,
                LocalizationStrings.DNS2Description);
        }

        protected override void OnApplyEvent()
        {
            // Each parameter commits its edit first, before the values are copied to the device.
            Parameters.ToList().ForEach(x => x.EndEdit());

            #region Core configuration

            // A parameter flagged out of bounds is skipped, so the device keeps its previous value
            // for that field while the valid fields are still written. m_PlugDevice is not
            // null-checked; these fields are set only in Initialize's non-null branch.
            if (m_DHCPServiceStateViewModel != null && !m_DHCPServiceStateViewModel.IsOutOfBoundsError)
            {
                // Reads the selection from FunctionStateViewModel and casts it to
                // AlarmSystemFunctionState.
                m_PlugDevice.DHCPServiceState = (AlarmSystemFunctionState)((FunctionStateViewModel)m_DHCPServiceStateViewModel).SelectedItem;
            }

            if (m_StaticIPAddressViewModel != null && !m_StaticIPAddressViewModel.IsOutOfBoundsError)
            {
                // The address fields copy PlugNetworkAddressValue from the validator view model.
                m_PlugDevice.StaticIPAddress = ((TextBoxNetworkAddressValidatorViewModel)m_StaticIPAddressViewModel).PlugNetworkAddressValue;
            }

            if (m_StaticSubnetMaskViewModel != null && !m_StaticSubnetMaskViewModel.IsOutOfBoundsError)
            {
                m_PlugDevice.StaticSubnetMask = ((TextBoxNetworkAddressValidatorViewModel)m_StaticSubnetMaskViewModel).PlugNetworkAddressValue;
            }

            if (m_StaticGatewayAddressViewModel != null && !m_StaticGatewayAddressViewModel.IsOutOfBoundsError)
            {
                m_PlugDevice.StaticGatewayAddress = ((TextBoxNetworkAddressValidatorViewModel)m_StaticGatewayAddressViewModel).PlugNetworkAddressValue;
            }

            if (m_PrimaryDNSAddressViewModel != null && !m_PrimaryDNSAddressViewModel.IsOutOfBoundsError)
            {
                m_PlugDevice.PrimaryDNSAddress = ((TextBoxNetworkAddressValidatorViewModel)m_PrimaryDNSAddressViewModel).PlugNetworkAddressValue;
            }

            if (m_SecondaryDNSAddressViewModel != null && !m_SecondaryDNSAddressViewModel.IsOutOfBoundsError)
            {
                m_PlugDevice.SecondaryDNSAddress = ((TextBoxNetworkAddressValidatorViewModel)m_SecondaryDNSAddressViewModel).PlugNetworkAddressValue;
            }



            #endregion Core configuration
        }

        protected override void OnCancelEvent()
        {
            // Asks every parameter to revert its pending edit; nothing is written to the device.
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        public override void Cleanup()
        {
            base.Cleanup();
            
            // Each parameter is detached from the relay handler before its own cleanup.
            Parameters.ToList().ForEach(x =>
                                        {
                                            x.ValueChanged -= OnValueChanged;
                                            x.Cleanup();
                                        });

            // The DHCP handler is removed separately because only that parameter had it attached.
            if (m_DHCPServiceStateViewModel != null)
            {
                m_DHCPServiceStateViewModel.ValueChanged -= OnDhcpActivationChanged;
            }

            // Nulling the fields makes later null-checked calls such as OnApplyEvent and
            // CheckDhcpValue skip these parameters.
            m_DHCPServiceStateViewModel = null;
            m_StaticIPAddressViewModel = null;
            m_StaticSubnetMaskViewModel = null;
            m_StaticGatewayAddressViewModel = null;
            m_PrimaryDNSAddressViewModel = null;
            m_SecondaryDNSAddressViewModel = null;
        }

        public override void Validate()
        {
            // Stores the result of the base class check over all current parameters.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // Runs only once; after IsPrinting is set, later calls do nothing.
            if (IsPrinting == false)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                                                {
                                                    if (x != null)
                                                    {
                                                        // Each non-null parameter is made read-only before
                                                        // receiving the print parameters.
                                                        x.IsEnabled = false;
                                                        x.SetAsPrintableViewModel(parameters);
                                                    }
                                                });
                }

                IsPrinting = true;
            }
        }

        #endregion Methode Events
    }
}
