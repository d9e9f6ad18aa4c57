/*
 * Presents a relay's general settings as an editable list of up to three configuration parameters
 * and writes the chosen values back to the relay. Initialize creates a parameter for each setting
 * the relay does not report as NotVisible, decides whether the parameters are editable, then
 * starts an edit session on each and subscribes to its changes. Any change is forwarded through
 * ValueChanged. Apply ends the edits and copies valid selections into the relay, cancel rolls the
 * edits back, and Cleanup detaches the handlers. A culture change relabels the parameters, and
 * printing makes them read-only.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels
{
    public class RelayGeneralViewModel : CommonDeviceViewModel
    {
        private RelayDevice403Bo m_Relay;

        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// These three fields stay null when Initialize got a null relay or alarm system, or when
        /// the relay hides that setting. The culture and apply handlers work through these fields
        /// rather than through Parameters.
        /// </summary>
        private BaseConfigurationParameterViewModel m_ModeChangeSignaling;

        private BaseConfigurationParameterViewModel m_RadioAntiTamperSystem;

        private BaseConfigurationParameterViewModel m_InhibitionSelfProtectionMagnetoresistive;

        public ValueChangedDelegate ValueChanged
        {
            get;
            set;
        }

        public IList<BaseConfigurationParameterViewModel> Parameters
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayGeneralViewModel" /> class.
        /// </summary>
        public RelayGeneralViewModel()
        {
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        /// <summary>
        /// Initializes the viewmodel with the device object
        /// </summary>
        /// <param name="relay">Device object</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, RelayDevice403Bo relay)
        {
            m_Relay = relay;
            m_AlarmSystem = alarmSystem;
            if ((m_Relay != null) && (m_AlarmSystem != null))
            {
                string title;
                string description;
                // A hidden setting gets no view model at all. For example, a relay that shows only
                // the radio setting leaves Parameters with one entry, and the other two fields
                // remain null.
                if (m_Relay.GetParameterVisibility((RelayDevice403Bo x) => x.ModeChangeSignaling) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ModeChangeSignaling;
                    description = LocalizationStrings.ModeChangeSignalingDescription;
                    m_ModeChangeSignaling = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Relay.ModeChangeSignaling));
                    Parameters.Add(m_ModeChangeSignaling);
                }

                if (m_Relay.GetParameterVisibility((RelayDevice403Bo x) => x.RadioAntiTamperSystem) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectionOfRadioGlare;
                    description = LocalizationStrings.DetectionOfRadioGlareRelayDescription;
                    m_RadioAntiTamperSystem = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Relay.RadioAntiTamperSystem));
                    Parameters.Add(m_RadioAntiTamperSystem);
                }

                if (m_Relay.GetParameterVisibility((RelayDevice403Bo x) => x.InhibitionSelfProtectionMagnetoresistive) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.InhibitionSelfProtectionMagnetoresistive;
                    description = LocalizationStrings.InhibitionSelfProtectionMagnetoresistiveDescription;
                    // This setting uses the derived view model, whose value list is the inactive
                    // and active labels. It still derives from FunctionStateViewModel, which the
                    // cast in OnApplyEvent relies on.
                    m_InhibitionSelfProtectionMagnetoresistive = InstantiateParameter(title, description, () => new InhibitionSelfProtectionMagnetoresistiveViewModel(title, description, m_Relay.InhibitionSelfProtectionMagnetoresistive));
                    Parameters.Add(m_InhibitionSelfProtectionMagnetoresistive);
                }
            }

            SetConnectionMode();
            // Edit sessions start only after the enabled state is set. From then on, every
            // parameter's change events go to OnValueChanged until Cleanup removes the handler.
            Parameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });
        }

        /// <summary>
        /// Private method to determine if the data is editable or not
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectionMode = CheckIfIsConnectedMode();
            bool isLoaded = m_Relay != null && m_Relay.Loaded;
            // Editing needs both a connected mode and a loaded relay. A relay that is connected
            // but not loaded, or a null relay, disables every parameter.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                // Subscribers learn only that something changed: the source is this view model and
                // both values are null, so they must read Parameters for details.
                ValueChanged(this, null, null);
            }
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(
                m_ModeChangeSignaling,
                LocalizationStrings.ModeChangeSignaling,
                LocalizationStrings.ModeChangeSignalingDescription);

            UpdateDefaultsLabels(
                m_RadioAntiTamperSystem,
                LocalizationStrings.DetectionOfRadioGlare,
                LocalizationStrings.DetectionOfRadioGlareRelayDescription);

            UpdateDefaultsLabels(
                m_InhibitionSelfProtectionMagnetoresistive,
                LocalizationStrings.InhibitionSelfProtectionMagnetoresistive,
                LocalizationStrings.InhibitionSelfProtectionMagnetoresistiveDescription);
        }

        protected override void OnApplyEvent()
        {
            // All edits are ended first. Then each setting that exists and is not flagged out of
            // bounds is copied to the relay, while a flagged or hidden one leaves the relay's
            // current value unchanged.
            Parameters.ToList().ForEach(x => x.EndEdit());
            if (m_ModeChangeSignaling != null && !m_ModeChangeSignaling.IsOutOfBoundsError)
            {
                m_Relay.ModeChangeSignaling = ((FunctionStateViewModel)m_ModeChangeSignaling).SelectedItem;
            }

            if (m_RadioAntiTamperSystem != null && !m_RadioAntiTamperSystem.IsOutOfBoundsError)
            {
                m_Relay.RadioAntiTamperSystem = ((FunctionStateViewModel)m_RadioAntiTamperSystem).SelectedItem;
            }

            if (m_InhibitionSelfProtectionMagnetoresistive != null && !m_InhibitionSelfProtectionMagnetoresistive.IsOutOfBoundsError)
            {
                m_Relay.InhibitionSelfProtectionMagnetoresistive = ((FunctionStateViewModel)m_InhibitionSelfProtectionMagnetoresistive).SelectedItem;
            }
        }

        protected override void OnCancelEvent()
        {
            // Cancels the edit session on every parameter; the relay itself is not touched here.
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Base cleanup runs first. Then each parameter is detached from OnValueChanged before
            // its own cleanup, undoing the subscription made in Initialize.
            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });
        }

        public override void Validate()
        {
            // The outcome is stored in the inherited flag rather than returned.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this a one-time switch: the first call disables every non-null
            // parameter and passes it the print dictionary, and later calls do nothing.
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
