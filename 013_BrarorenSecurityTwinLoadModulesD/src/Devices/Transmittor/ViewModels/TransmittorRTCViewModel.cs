/*
 * Shows and edits a transmitter's RTC settings: the PABX exit dialling code, two ring-count values
 * and a set of FSK codes. Initialize creates one parameter view model for each setting the device
 * reports as visible. It puts them in Parameters or FSKCodes, starts an edit on each and forwards
 * their value changes through ValueChanged. The base class then drives the overrides. Apply
 * commits the edits and writes every in-bounds value back to the device, Cancel reverts the edits,
 * a culture change relabels the fields, and Cleanup detaches the handlers. Initialize must run
 * before any of these, because they all work on the collections it fills.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    public class TransmittorRTCViewModel : CommonDeviceViewModel
    {
        #region Fields

        private ITransmittorDeviceBo m_TransmittorDevice;

        /// <summary>
        /// Keyed by FSK code and holding the same view models as FSKCodes, because Apply and the
        /// culture-change handler need the code that belongs to each field.
        /// </summary>
        private Dictionary<PlugFSKCode, BaseConfigurationParameterViewModel> m_FskCommands;

        /// <summary>
        /// This and the next two fields keep typed access to single parameters for Apply and
        /// relabelling; each stays null when its parameter is not visible or Initialize got no
        /// device.
        /// </summary>
        private BaseConfigurationParameterViewModel m_RingbellsNumberBeforeRTCPickup;

        private BaseConfigurationParameterViewModel m_RingbellsNumberDoubleCall;

        private BaseConfigurationParameterViewModel m_OutputPabx;

        private bool m_GeneralIsVisible;

        private bool m_FSKCodesIsVisible;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the sender only; the old and new values from the child view models are not
        /// passed on.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        #endregion

        #region Properties

        public IList<BaseConfigurationParameterViewModel> FSKCodes { get; private set; }
        /// <summary>
        /// Raises PropertyChanged only on a real change; Initialize sets it from whether Parameters
        /// holds anything.
        /// </summary>
        public bool GeneralIsVisible
        {
            get { return m_GeneralIsVisible; }
            set
            {
                if (m_GeneralIsVisible != value)
                {
                    m_GeneralIsVisible = value;
                    RaisePropertyChanged(() => GeneralIsVisible);
                }
            }
        }
        public bool FSKCodesIsVisible
        {
            get { return m_FSKCodesIsVisible; }
            set
            {
                if (m_FSKCodesIsVisible != value)
                {
                    m_FSKCodesIsVisible = value;
                    RaisePropertyChanged(() => FSKCodesIsVisible);
                }
            }
        }
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        #endregion

        #region Constructors

        public TransmittorRTCViewModel() :
            base()
        {
            // Observable collections let bindings see the view models that Initialize adds later.
            Parameters = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
            FSKCodes = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
            m_FskCommands = new Dictionary<PlugFSKCode, BaseConfigurationParameterViewModel>();
        }
        #endregion


        #region Methods

        /// <summary>
        /// Call once only: a second call adds every view model again, and adding an FSK code that
        /// is already in m_FskCommands makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void Initialize(ITransmittorDeviceBo transmittorDevice)
        {
            m_TransmittorDevice = transmittorDevice;

            // With a null device no parameters are built, so both lists stay empty and both
            // visibility flags end up false.
            if (m_TransmittorDevice != null)
            {
                string title;
                string description;

                #region RTC parameters
               
                #region RTCDiallingCodeForPABXExit

                // Any visibility other than NotVisible creates the parameter; the property is
                // picked through an expression on TransmittorDevice207Bo.
                if (m_TransmittorDevice.GetParameterVisibility((TransmittorDevice207Bo x) => x.RTCDiallingCodeForPABXExit) != Business.Services.ServicesContract.Enumeration.ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RTCDiallingCodeForPABXExit;
                    description = LocalizationStrings.RTCDiallingCodeForPABXExitDescription;

                    // The bounds depend on the device's maximum code length: with a length of 4,
                    // the min is "0000" parsed to 0 and the max is "9999" parsed to 9999.
                    int minValPabx = SetValWithInt("0", ((IPluggableDevice003Bo)m_TransmittorDevice).RTCDiallingCodeForPABXExitMaxLength());
                    int maxValPabx = SetValWithInt("9", ((IPluggableDevice003Bo)m_TransmittorDevice).RTCDiallingCodeForPABXExitMaxLength());

                    m_OutputPabx = InstantiateParameter(title, description,
                        delegate() { return new TextBoxEmptyOrIntegerValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).RTCDiallingCodeForPABXExit, string.Empty, minValPabx, maxValPabx); });

                    Parameters.Add(m_OutputPabx);
                }
                #endregion

                #region RingbellsNumberBeforeRTCPickup

                if (m_TransmittorDevice.GetParameterVisibility((TransmittorDevice207Bo x) => x.RingbellsNumberBeforeRTCPickup) != Business.Services.ServicesContract.Enumeration.ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RingbellsNumberBeforeRTCPickup;
                    description = LocalizationStrings.RingbellsNumberBeforeRTCPickupDescription;
 
                    // The byte ring count goes into the view model as an invariant-culture string;
                    // Apply parses it back to a byte.
                    m_RingbellsNumberBeforeRTCPickup = InstantiateParameter(title, description,
                        delegate() { return new RingbellsNumberBeforeRTCPickupViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberBeforeRTCPickup.ToString(CultureInfo.InvariantCulture), 1); });
                
                    Parameters.Add(m_RingbellsNumberBeforeRTCPickup);
                }
                #endregion

                #region RingbellsNumberDoubleCall

                if (m_TransmittorDevice.GetParameterVisibility((TransmittorDevice207Bo x) => x.RingbellsNumberDoubleCall) != Business.Services.ServicesContract.Enumeration.ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RingbellsNumberDoubleCall;
                    description = LocalizationStrings.RingbellsNumberDoubleCallDescription;
               
                    m_RingbellsNumberDoubleCall = InstantiateParameter(title, description,
                        delegate() { return new RingbellsNumberDoubleCallViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberDoubleCall.ToString(CultureInfo.InvariantCulture), 1); });

                    Parameters.Add(m_RingbellsNumberDoubleCall);
                }
                #endregion
                #endregion

                #region FSK cobe commands
                // The visibility of the AlarmInMemory code alone decides whether the whole FSK
                // code set is loaded.
                if (m_TransmittorDevice.GetParameterVisibility((TransmittorDevice207Bo x) => x.GetFSKCode(PlugFSKCode.AlarmInMemory)) != Business.Services.ServicesContract.Enumeration.ParameterVisibility.NotVisible)
                {
                    LoadsCommands();
                }
                #endregion
            }
            // Runs after every parameter has been added, so the enabled state covers all of them.
            SetConnectionMode();

            // Each child starts its edit and is subscribed here, and Cleanup undoes the
            // subscription; ToList makes a List so ForEach can be used.
            FSKCodes.ToList().ForEach(x => { x.BeginEdit(); x.ValueChanged += OnValueChanged; });
            Parameters.ToList().ForEach(x => { x.BeginEdit(); x.ValueChanged += OnValueChanged; });

            GeneralIsVisible = Parameters.Any();
            FSKCodesIsVisible = FSKCodes.Any();
        }

        /// <summary>
        /// Repeats charRef nbChar times and parses the result, for example ("9", 3) gives 999. An
        /// nbChar of 0 gives an empty string, which int.Parse rejects with FormatException, and ten
        /// or more nines overflow int.
        /// </summary>
        private int SetValWithInt(string charRef, int nbChar)
        {
            string value = string.Empty;
            for (int i = 0; i < nbChar; i++)
            {
                value += charRef;
            }

            return int.Parse(value);
        }

        /// <summary>
        /// Builds one field for every PlugFSKCode name. The title is looked up in the resources by
        /// the enum name, and all fields share the device's byte min and max.
        /// </summary>
        private void LoadsCommands()
        {
            string title;
            string[] lstPortParameters = Enum.GetNames(typeof(PlugFSKCode));
            byte minCode = ((IPluggableDevice003Bo)m_TransmittorDevice).FSKCodeMin();
            byte maxCode = ((IPluggableDevice003Bo)m_TransmittorDevice).FSKCodeMax();

            foreach (var item in lstPortParameters)
            {
                PlugFSKCode fskCode = (PlugFSKCode)Enum.Parse(typeof(PlugFSKCode), item);

                // ResourceManager.GetString returns null when no resource has that name, which
                // leaves the title null.
                title = LocalizationStrings.ResourceManager.GetString(fskCode.ToString());

                // fskCode is declared inside the loop, so each delegate captures its own code and
                // not the last one.
                var fieldValidatorViewModel = InstantiateParameter(title, string.Empty,
                    delegate() { return CreateTextBoxValidatorViewModel(title, ((IPluggableDevice003Bo)m_TransmittorDevice).GetFSKCode(fskCode), minCode, maxCode); });

                m_FskCommands.Add(fskCode, fieldValidatorViewModel);
                FSKCodes.Add(fieldValidatorViewModel);
            }
        }

        /// <summary>
        /// The byte bounds are widened to int for the integer validator; the description and the
        /// last text argument are empty.
        /// </summary>
        private TextBoxIntegerValidatorViewModel CreateTextBoxValidatorViewModel(string title, int codeValue, int codeMin, int codeMax)
        {
            return new TextBoxIntegerValidatorViewModel(title, string.Empty, codeValue, string.Empty, codeMin, codeMax);
        }

        /// <summary>
        /// Fields can be edited only when the base class reports connected mode and the device
        /// exists and is loaded; otherwise every field is disabled.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isLoaded = m_TransmittorDevice != null && m_TransmittorDevice.Loaded;

            bool isConnectionMode = CheckIfIsConnectedMode() && isLoaded;

            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
            FSKCodes.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        /// <summary>
        /// Turns any child change into one parameterless notification for whoever listens on
        /// ValueChanged.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        #endregion
        #region Base implementation

        /// <summary>
        /// FSK titles are looked up again by enum name in the new culture; the other three fields
        /// get their title and description through UpdateDefaultsLabels.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            foreach (var item in m_FskCommands)
            {
                item.Value.Title = LocalizationStrings.ResourceManager.GetString(item.Key.ToString());
            }

            UpdateDefaultsLabels(m_OutputPabx, LocalizationStrings.RTCDiallingCodeForPABXExit, LocalizationStrings.RTCDiallingCodeForPABXExitDescription);
            UpdateDefaultsLabels(m_RingbellsNumberBeforeRTCPickup, LocalizationStrings.RingbellsNumberBeforeRTCPickup, LocalizationStrings.RingbellsNumberBeforeRTCPickupDescription);
            UpdateDefaultsLabels(m_RingbellsNumberDoubleCall, LocalizationStrings.RingbellsNumberDoubleCall, LocalizationStrings.RingbellsNumberDoubleCallDescription);
        }
        /// <summary>
        /// EndEdit is called on all children before any value is read. A field is written to the
        /// device only when it is present and not out of bounds, so an invalid field leaves the
        /// device value unchanged.
        /// </summary>
        protected override void OnApplyEvent()
        {
            Parameters.ToList().ForEach(x => x.EndEdit());
            FSKCodes.ToList().ForEach(x => x.EndEdit());

            if (m_OutputPabx != null && !m_OutputPabx.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).RTCDiallingCodeForPABXExit = ((TextBoxEmptyOrIntegerValidatorViewModel)m_OutputPabx).Value;
            }

            if (m_FskCommands != null)
            {
                foreach (var item in m_FskCommands)
                {
                    PlugFSKCode fskCode = item.Key;
                    // The as-cast skips any entry that is not an integer validator, with no
                    // exception.
                    TextBoxIntegerValidatorViewModel fieldValidatorViewModel = item.Value as TextBoxIntegerValidatorViewModel;

                    // The int value is passed through an invariant string to byte.Parse, which
                    // throws OverflowException for anything outside 0 to 255; the field bounds
                    // come from byte values.
                    if (fieldValidatorViewModel != null && !item.Value.IsOutOfBoundsError)
                    {
                        ((IPluggableDevice003Bo)m_TransmittorDevice).SetFSKCode(fskCode, byte.Parse(fieldValidatorViewModel.Value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                    }
                }
            }

            // The ring-count view model holds text, which is parsed to a byte with the current
            // culture here.
            if (m_RingbellsNumberBeforeRTCPickup != null && !m_RingbellsNumberBeforeRTCPickup.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberBeforeRTCPickup = byte.Parse(((RingbellsNumberBeforeRTCPickupViewModel)m_RingbellsNumberBeforeRTCPickup).Value);
            }

            if (m_RingbellsNumberDoubleCall != null && !m_RingbellsNumberDoubleCall.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberDoubleCall = byte.Parse(((RingbellsNumberDoubleCallViewModel)m_RingbellsNumberDoubleCall).Value);
            }
        }
        /// <summary>
        /// Reverts each child's edit; nothing is written to the device.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x => x.CancelEdit());
            FSKCodes.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Unsubscribing stops further forwarding to ValueChanged before each child is cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            Parameters.ToList().ForEach(x => { x.ValueChanged -= OnValueChanged; x.Cleanup(); });
            FSKCodes.ToList().ForEach(x => { x.ValueChanged -= OnValueChanged; x.Cleanup(); });
        }

        public override void Validate()
        {
            // Succeeds only if both lists pass; && skips the FSK check when the general parameters
            // already fail.
            m_ValidationSucceed = TestIsValid(Parameters) && TestIsValid(FSKCodes);
        }

        /// <summary>
        /// The IsPrinting guard makes this run only once. Each non-null field is disabled and gets
        /// the print parameters, then the flag is set.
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

                if (FSKCodes != null)
                {
                    FSKCodes.ToList().ForEach(x =>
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
        #endregion

    }
}
