/*
 * Builds the editable ADSL network settings of a transmitter device as a list of parameter view
 * models and writes accepted edits back to the device. Initialize adds a DHCP switch and five
 * address fields, each only when the device reports it visible. It then sets their enabled state
 * from the connection mode and the DHCP choice, and opens an edit on each field. While DHCP is
 * Active, the five address fields are disabled. OnApplyEvent copies each field without an
 * out-of-bounds error to the device, OnCancelEvent cancels the edits, and Cleanup detaches
 * handlers and drops the field references.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    public class TransmittorADSLViewModel : CommonDeviceViewModel
    {
        #region Events

        /// <summary>
        /// Single delegate set by the host; OnValueChanged invokes it with this view model as
        /// source and null old and new values, so listeners learn only that some field changed.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion

        #region Instance attribute

        /// <summary>
        /// Device passed to Initialize. When it is null, no fields are created, so OnApplyEvent has
        /// nothing to write to it.
        /// </summary>
        private ITransmittorDeviceBo m_TransmittorDevice;

        /// <summary>
        /// Typed references to the entries in Parameters, so the DHCP rule, culture change and
        /// apply can reach each field; a reference stays null when its parameter is not visible.
        /// </summary>
        private BaseConfigurationParameterViewModel m_DHCPServiceStateViewModel;
        private BaseConfigurationParameterViewModel m_StaticIPAddressViewModel;
        private BaseConfigurationParameterViewModel m_StaticSubnetMaskViewModel;
        private BaseConfigurationParameterViewModel m_StaticGatewayAddressViewModel;
        private BaseConfigurationParameterViewModel m_PrimaryDNSAddressViewModel;
        private BaseConfigurationParameterViewModel m_SecondaryDNSAddressViewModel;
        #endregion

        #region Instance properties

        /// <summary>
        /// Holds only the visible fields, in the order DHCP, IP, subnet mask, gateway, DNS1, DNS2;
        /// it is an ObservableCollection, so each addition raises a collection change notification.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        /// <summary>
        /// True only when CheckIfIsConnectedMode returns true and the device is non-null and
        /// loaded; only SetConnectionMode assigns it.
        /// </summary>
        public bool IsConnectedMode { get; private set; }

        #endregion

        #region Constructor

        public TransmittorADSLViewModel()
        {
            Parameters = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
        }
        #endregion

        /// <summary>
        /// Parameters is appended to here and never cleared, so each call adds the visible fields
        /// again.
        /// </summary>
        public void Initialize(ITransmittorDeviceBo transmittorDevice)
        {
            m_TransmittorDevice = transmittorDevice;

            if (m_TransmittorDevice != null)
            {
                string title = string.Empty;
                string description = string.Empty;

                // A field reported as NotVisible gets no view model, and the null checks in the
                // other methods then skip it.
                if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.DHCPServiceState) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.UsingDHCP;
                    description = LocalizationStrings.UsingDHCPDescription;
                    m_DHCPServiceStateViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_TransmittorDevice.DHCPServiceState));
                    Parameters.Add(m_DHCPServiceStateViewModel);
                    // Hooked up at creation, separately from the generic OnValueChanged added
                    // below, so switching DHCP at once enables or disables the address fields.
                    m_DHCPServiceStateViewModel.ValueChanged += OnDhcpActivationChanged;
                }

                if (m_TransmittorDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.StaticIPAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.FixedIPAddress;
                    description = LocalizationStrings.FixedIPAddressDescription;
                    m_StaticIPAddressViewModel = InstantiateParameter(title, description, () => new TextBoxNetworkAddressValidatorViewModel(title, description, m_TransmittorDevice.StaticIPAddress));
                    Parameters.Add(m_StaticIPAddressViewModel);
                }

                if (m_TransmittorDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.StaticSubnetMask) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AddressSubnetMask;
                    description = LocalizationStrings.AddressSubnetMaskDescription;
                    m_StaticSubnetMaskViewModel = InstantiateParameter(title, description, () => new TextBoxNetworkAddressValidatorViewModel(title, description, m_TransmittorDevice.StaticSubnetMask));
                    Parameters.Add(m_StaticSubnetMaskViewModel);
                }

                if (m_TransmittorDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.StaticGatewayAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GatewayAddress;
                    description = LocalizationStrings.GatewayAddressDescription;
                    m_StaticGatewayAddressViewModel = InstantiateParameter(title, description, () => new TextBoxNetworkAddressValidatorViewModel(title, description, m_TransmittorDevice.StaticGatewayAddress));
                    Parameters.Add(m_StaticGatewayAddressViewModel);
                }

                if (m_TransmittorDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.PrimaryDNSAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DNS1;
                    description = LocalizationStrings.DNS1Description;
                    m_PrimaryDNSAddressViewModel = InstantiateParameter(title, description, () => new TextBoxNetworkAddressValidatorViewModel(title, description, m_TransmittorDevice.PrimaryDNSAddress));
                    Parameters.Add(m_PrimaryDNSAddressViewModel);
                }

                if (m_TransmittorDevice.GetParameterVisibility<PlugNetworkAddress>(x => x.SecondaryDNSAddress) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DNS2;
                    description = LocalizationStrings.DNS2Description;
                    m_SecondaryDNSAddressViewModel = InstantiateParameter(title, description, () => new TextBoxNetworkAddressValidatorViewModel(title, description, m_TransmittorDevice.SecondaryDNSAddress));
                    Parameters.Add(m_SecondaryDNSAddressViewModel);
                }
            }
            // Order matters: SetConnectionMode sets every field's IsEnabled to IsConnectedMode,
            // then CheckDhcpValue may disable the five address fields; done the other way round,
            // the connection mode would overwrite the DHCP rule. For example, when connected with
            // DHCP Active, only the DHCP switch stays enabled.
            SetConnectionMode();
            CheckDhcpValue();

            // Opens an edit on each field, which OnApplyEvent ends with EndEdit and OnCancelEvent
            // with CancelEdit, and routes each field's changes to OnValueChanged.
            Parameters.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
        }

        /// <summary>
        /// Applies the DHCP rule to the initial state: Active disables the address fields;
        /// otherwise they are enabled only in connected mode and stay disabled when offline.
        /// </summary>
        private void CheckDhcpValue()
        {
            if (m_DHCPServiceStateViewModel != null)
            {
                // The cast holds because Initialize builds this field as a FunctionStateViewModel.
                if (((FunctionStateViewModel)m_DHCPServiceStateViewModel).SelectedItem == AlarmSystemFunctionState.Active) // check the dhcp value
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
        }

        /// <summary>
        /// Applies the same rule as CheckDhcpValue, but driven by edits; newvalue is unboxed to
        /// AlarmSystemFunctionState, so it must arrive as that enum.
        /// </summary>
        private void OnDhcpActivationChanged(object source, object lastvalue, object newvalue)
        {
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
        /// Touches only the five address fields, never the DHCP switch, and skips any that were not
        /// created.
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

        /// <summary>
        /// A null or not-loaded device forces offline mode, which disables every field, the DHCP
        /// switch included.
        /// </summary>
        private void SetConnectionMode()
        {
            bool deviceLoaded = (m_TransmittorDevice != null) && m_TransmittorDevice.Loaded;
            IsConnectedMode = CheckIfIsConnectedMode() && deviceLoaded;

            Parameters.ToList().ForEach(x => x.IsEnabled = IsConnectedMode);
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Gives all six fields their localized titles and descriptions again after a culture
        /// change, using the same strings as Initialize.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(m_DHCPServiceStateViewModel, LocalizationStrings.UsingDHCP, LocalizationStrings.UsingDHCPDescription);
            UpdateDefaultsLabels(m_StaticIPAddressViewModel, LocalizationStrings.FixedIPAddress, LocalizationStrings.FixedIPAddressDescription);
            UpdateDefaultsLabels(m_StaticSubnetMaskViewModel, LocalizationStrings.AddressSubnetMask, LocalizationStrings.AddressSubnetMaskDescription);
            UpdateDefaultsLabels(m_StaticGatewayAddressViewModel, LocalizationStrings.GatewayAddress, LocalizationStrings.GatewayAddressDescription);
            UpdateDefaultsLabels(m_PrimaryDNSAddressViewModel, LocalizationStrings.DNS1, LocalizationStrings.DNS1Description);
            UpdateDefaultsLabels(m_SecondaryDNSAddressViewModel, LocalizationStrings.DNS2, LocalizationStrings.DNS2Description);
        }

        /// <summary>
        /// EndEdit closes the edit on every field before any value is read. A field with
        /// IsOutOfBoundsError set is skipped, which leaves the device's value for it untouched,
        /// while the valid fields are still written.
        /// </summary>
        protected override void OnApplyEvent()
        {
            Parameters.ToList().ForEach(x => x.EndEdit());

            if (m_DHCPServiceStateViewModel != null && !m_DHCPServiceStateViewModel.IsOutOfBoundsError)
            {
                m_TransmittorDevice.DHCPServiceState = ((FunctionStateViewModel)m_DHCPServiceStateViewModel).SelectedItem;
            }

            if (m_StaticIPAddressViewModel != null && !m_StaticIPAddressViewModel.IsOutOfBoundsError)
            {
                m_TransmittorDevice.StaticIPAddress = ((TextBoxNetworkAddressValidatorViewModel)m_StaticIPAddressViewModel).PlugNetworkAddressValue;
            }

            if (m_StaticSubnetMaskViewModel != null && !m_StaticSubnetMaskViewModel.IsOutOfBoundsError)
            {
                m_TransmittorDevice.StaticSubnetMask = ((TextBoxNetworkAddressValidatorViewModel)m_StaticSubnetMaskViewModel).PlugNetworkAddressValue;
            }

            if (m_StaticGatewayAddressViewModel != null && !m_StaticGatewayAddressViewModel.IsOutOfBoundsError)
            {
                m_TransmittorDevice.StaticGatewayAddress = ((TextBoxNetworkAddressValidatorViewModel)m_StaticGatewayAddressViewModel).PlugNetworkAddressValue;
            }

            if (m_PrimaryDNSAddressViewModel != null && !m_PrimaryDNSAddressViewModel.IsOutOfBoundsError)
            {
                m_TransmittorDevice.PrimaryDNSAddress = ((TextBoxNetworkAddressValidatorViewModel)m_PrimaryDNSAddressViewModel).PlugNetworkAddressValue;
            }

            if (m_SecondaryDNSAddressViewModel != null && !m_SecondaryDNSAddressViewModel.IsOutOfBoundsError)
            {
                m_TransmittorDevice.SecondaryDNSAddress = ((TextBoxNetworkAddressValidatorViewModel)m_SecondaryDNSAddressViewModel).PlugNetworkAddressValue;
            }
        }

        /// <summary>
        /// Cancels the edit opened in Initialize on every field; nothing is written to the device.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Detaches both OnValueChanged and OnDhcpActivationChanged, so fields no longer call back
        /// into this instance, then nulls the typed references; after that, the null checks make
        /// apply and the DHCP rule skip every field.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            if (m_DHCPServiceStateViewModel != null)
            {
                m_DHCPServiceStateViewModel.ValueChanged -= OnDhcpActivationChanged;
            }

            m_DHCPServiceStateViewModel = null;
            m_StaticIPAddressViewModel = null;
            m_StaticSubnetMaskViewModel = null;
            m_StaticGatewayAddressViewModel = null;
            m_PrimaryDNSAddressViewModel = null;
            m_SecondaryDNSAddressViewModel = null;
        }

        /// <summary>
        /// Stores in m_ValidationSucceed the result of TestIsValid over all visible fields.
        /// </summary>
        public override void Validate()
        {
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        /// <summary>
        /// The body runs once, because IsPrinting is set at its end; each field is disabled and
        /// given the print parameters.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                            {
                                if (x != null)
                                {
                                    x.IsEnabled = false;
                                    x.SetAsPrintableViewModel(parameters);
                                }
                            });
                }

                IsPrinting = true;
            }
        }
    }
}
