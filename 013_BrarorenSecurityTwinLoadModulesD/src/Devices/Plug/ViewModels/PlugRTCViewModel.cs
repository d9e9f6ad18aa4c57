/*
 * Turns a plug device's RTC settings into editable parameter view models held in two lists:
 * Parameters, for the PABX exit dialling code and two ring counts, and FSKCodes, with one entry
 * per name of the PlugFSKCode enum. Initialize must run first. It builds only the parameters the
 * device does not report as NotVisible, enables them only when connected to a loaded device,
 * starts editing on each item and hooks OnValueChanged so any edit raises this model's
 * ValueChanged. The apply event ends the edits and writes in-bounds values back to the device, the
 * cancel event cancels them, a culture change relabels them and Cleanup unhooks them. The typed
 * fields point at the same objects held in the lists, so Apply can cast them and read their
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.ObjectBuilder2;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    /// <summary>
    /// View model which represent a plug RTC
    /// </summary>
    /// <seealso cref="Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels.CommonDeviceViewModel" />
    public class PlugRTCViewModel : CommonDeviceViewModel
    {
        #region Members

        /// <summary>
        /// Device read in Initialize and written in OnApplyEvent; when Initialize receives null, no
        /// parameters are built and both lists stay empty.
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        /// <summary>
        /// Same instances as FSKCodes, keyed by code so Apply and a culture change can map each
        /// textbox back to its FSK code.
        /// </summary>
        private Dictionary<PlugFSKCode, BaseConfigurationParameterViewModel> m_FskCommands;
        /// <summary>
        /// Each of these three stays null when the device reports the parameter as NotVisible,
        /// which is why OnApplyEvent null-checks them.
        /// </summary>
        private BaseConfigurationParameterViewModel m_RingbellsNumberBeforeRTCPickup;
        private BaseConfigurationParameterViewModel m_RingbellsNumberDoubleCall;
        private BaseConfigurationParameterViewModel m_OutputPabx;

        private bool m_GeneralIsVisible;
        private bool m_FSKCodesIsVisible;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        /// <value>
        /// The value changed.
        /// </value>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets the FSK codes parameters.
        /// </summary>
        /// <value>
        /// The FSK codes parameters.
        /// </value>
        public IList<BaseConfigurationParameterViewModel> FSKCodes { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection parameters of the device loaded are visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if the connection parameters of the device loaded are visible; otherwise, <c>false</c>.
        /// </value>
        public bool GeneralIsVisible
        {
            get { return m_GeneralIsVisible; }
            set
            {
                // Raises PropertyChanged only on a real change.
                if (m_GeneralIsVisible != value)
                {
                    m_GeneralIsVisible = value;
                    RaisePropertyChanged(() => GeneralIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the fsk codes parameters are visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if the fsk codes parameters are visible; otherwise, <c>false</c>.
        /// </value>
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

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugRTCViewModel"/> class.
        /// </summary>
        public PlugRTCViewModel()
        {
            // Observable collections, so bound views see the items added later in Initialize.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            FSKCodes = new ObservableCollection<BaseConfigurationParameterViewModel>();

            m_FskCommands = new Dictionary<PlugFSKCode, BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified plug device.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="plugDevice">The plug device.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPlugDeviceBo plugDevice)
        {
            // Stored even when null; SetConnectionMode tests for null before using it.
            m_PlugDevice = plugDevice;

            // Both objects are required, but alarmSystem is only tested for null and is not
            // otherwise used here.
            if (m_PlugDevice != null && alarmSystem != null)
            {
                string title;
                string description;

                // Visibility is queried through an expression naming the PlugDevice003Bo property.
                if (m_PlugDevice.GetParameterVisibility<string>((PlugDevice003Bo x) => x.RTCDiallingCodeForPABXExit) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RTCDiallingCodeForPABXExit;
                    description = LocalizationStrings.RTCDiallingCodeForPABXExitDescription;
                    
                    // The bounds repeat a digit MaxLength times. For example, a max length of 3
                    // gives "000" → 0 and "999" → 999, so the minimum is always 0.
                    int minValPabx = SetValWithInt("0",m_PlugDevice.RTCDiallingCodeForPABXExitMaxLength());
                    int maxValPabx  = SetValWithInt("9",m_PlugDevice.RTCDiallingCodeForPABXExitMaxLength());

                    // The factory builds a textbox that accepts either empty text or an integer
                    // between the bounds computed above.
                    m_OutputPabx = InstantiateParameter(title, description, () =>
                        new TextBoxEmptyOrIntegerValidatorViewModel(title, description,
                            m_PlugDevice.RTCDiallingCodeForPABXExit, string.Empty, minValPabx, maxValPabx));
                   
                    Parameters.Add(m_OutputPabx);
                }

                if (m_PlugDevice.GetParameterVisibility<byte>((PlugDevice003Bo x) => x.RingbellsNumberBeforeRTCPickup) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RingbellsNumberBeforeRTCPickup;
                    description = LocalizationStrings.RingbellsNumberBeforeRTCPickupDescription;

                    // The byte ring count is handed over as invariant-culture text; OnApplyEvent
                    // parses it back to a byte.
                    m_RingbellsNumberBeforeRTCPickup =  InstantiateParameter(title, description, () =>
                        new RingbellsNumberBeforeRTCPickupViewModel(title, description,
                            m_PlugDevice.RingbellsNumberBeforeRTCPickup.ToString(CultureInfo.InvariantCulture), 1));

                    Parameters.Add(m_RingbellsNumberBeforeRTCPickup);
                }

                if (m_PlugDevice.GetParameterVisibility<byte>((PlugDevice003Bo x) => x.RingbellsNumberDoubleCall) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RingbellsNumberDoubleCall;
                    description = LocalizationStrings.RingbellsNumberDoubleCallDescription;

                    m_RingbellsNumberDoubleCall = InstantiateParameter(title, description, () =>
                        new RingbellsNumberDoubleCallViewModel(title, description,
                            m_PlugDevice.RingbellsNumberDoubleCall.ToString(CultureInfo.InvariantCulture), 1));

                    Parameters.Add(m_RingbellsNumberDoubleCall);
                }

                // Visibility is probed with a default PlugFSKCode, so either every FSK code is
                // loaded or none is.
                if (m_PlugDevice.GetParameterVisibility<byte>((PlugDevice003Bo x) => x.GetFSKCode(new PlugFSKCode())) != ParameterVisibility.NotVisible)
                {
                    LoadsCommands();
                }
            }

            // Runs after both lists are filled, so it covers every item. It sits outside the null
            // check, so it also runs on empty lists.
            SetConnectionMode();

            // BeginEdit pairs with the EndEdit in OnApplyEvent and the CancelEdit in
            // OnCancelEvent. Delegate.Combine appends the handler and keeps any existing
            // subscribers.
            FSKCodes.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            });


            Parameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            });

            // Each section is hidden when it has no items. For example, a null device makes both
            // flags false.
            GeneralIsVisible = Parameters.Any();
            FSKCodesIsVisible = FSKCodes.Any();
        }

        /// <summary>
        /// Concatenates charRef nbChar times and parses the result. A length of 0 yields "", which
        /// Int32.Parse rejects with FormatException, and more than 10 nines overflows Int32 with
        /// OverflowException.
        /// </summary>
        private int SetValWithInt(string charRef, int nbChar)
        {
            string strVal = string.Empty;
            for (int startIndex = 0; startIndex < nbChar; startIndex++)
                strVal += charRef;

            return Int32.Parse(strVal);
        }

        /// <summary>
        /// Creates one integer textbox per enum name, looking up each title by that name. The min
        /// and max are read once and shared by all codes.
        /// </summary>
        private void LoadsCommands()
        {
            string title;
            var fskCodes = Enum.GetNames(typeof(PlugFSKCode));
            
            var minCode = m_PlugDevice.FSKCodeMin();
            var maxCode = m_PlugDevice.FSKCodeMax();

            foreach (var item in fskCodes)
            {
                // fskCode is declared inside the loop, so each factory lambda captures its own
                // code.
                PlugFSKCode fskCode = (PlugFSKCode)Enum.Parse(typeof(PlugFSKCode), item);

                // ResourceManager.GetString returns null when no resource matches the name, which
                // leaves that title null.
                title = LocalizationStrings.ResourceManager.GetString(fskCode.ToString());
                var parameter = InstantiateParameter(title, string.Empty, () => CreateTextBoxValidatorViewModel(title, m_PlugDevice.GetFSKCode(fskCode), minCode, maxCode));

                // The dictionary is never cleared, so running Initialize again on the same
                // instance throws ArgumentException at the first key.
                m_FskCommands.Add(fskCode, parameter);
                FSKCodes.Add(parameter);
            }
        }

        private TextBoxIntegerValidatorViewModel CreateTextBoxValidatorViewModel(string title, int codeValue, int codeMin, int codeMax)
        {
            return new TextBoxIntegerValidatorViewModel(title, string.Empty, codeValue, string.Empty, codeMin, codeMax);
        }

        private void SetConnectionMode()
        {
            // Parameters are still shown when offline or unloaded, but they are disabled.
            bool isConnectionMode = CheckIfIsConnectedMode() && m_PlugDevice != null && m_PlugDevice.Loaded;

            Parameters.ToList().ForEach(x =>
            {
                x.IsEnabled = isConnectionMode;
            });

            FSKCodes.ToList().ForEach(x =>
            {
                x.IsEnabled = isConnectionMode;
            });
        }

        /// <summary>
        /// Forwards with this as the source and null old/new values, so subscribers learn only that
        /// something changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // FSK titles are looked up again by enum name under the new culture.
            foreach (var item in m_FskCommands)
            {
                item.Value.Title = LocalizationStrings.ResourceManager.GetString(item.Key.ToString());
            }

            // Each of these three fields may be null if its parameter was not visible.
            UpdateDefaultsLabels(m_OutputPabx, LocalizationStrings.RTCDiallingCodeForPABXExit, LocalizationStrings.RTCDiallingCodeForPABXExitDescription);
            UpdateDefaultsLabels(m_RingbellsNumberBeforeRTCPickup, LocalizationStrings.RingbellsNumberBeforeRTCPickup, LocalizationStrings.RingbellsNumberBeforeRTCPickupDescription);
            UpdateDefaultsLabels(m_RingbellsNumberDoubleCall, LocalizationStrings.RingbellsNumberDoubleCall, LocalizationStrings.RingbellsNumberDoubleCallDescription);
        }

        protected override void OnApplyEvent()
        {
            // Edits are committed before any value is read below.
            Parameters.ToList().ForEach(x => x.EndEdit());
            FSKCodes.ToList().ForEach(x => x.EndEdit());

            // An out-of-bounds entry is skipped, so the device keeps its old value. The cast holds
            // because Initialize built this field as that type.
            if (m_OutputPabx != null && !m_OutputPabx.IsOutOfBoundsError)
            {
                m_PlugDevice.RTCDiallingCodeForPABXExit = ((TextBoxEmptyOrIntegerValidatorViewModel)m_OutputPabx).Value;
            }

            if (m_FskCommands != null)
            {
                foreach (var item in m_FskCommands)
                {
                    var key = item.Key;
                    // The as-cast skips any entry of another type instead of throwing.
                    var value = item.Value as TextBoxIntegerValidatorViewModel;

                    if (value != null && !item.Value.IsOutOfBoundsError)
                    {
                        // The integer goes through invariant text into Byte.Parse, so it must fall
                        // within 0–255 or OverflowException is thrown.
                        m_PlugDevice.SetFSKCode(key, Byte.Parse(value.Value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                    }
                }
            }

            if (m_RingbellsNumberBeforeRTCPickup != null && !m_RingbellsNumberBeforeRTCPickup.IsOutOfBoundsError)
            {
                // Value is text here, and this Byte.Parse overload uses the current culture.
                m_PlugDevice.RingbellsNumberBeforeRTCPickup = Byte.Parse(((RingbellsNumberBeforeRTCPickupViewModel)m_RingbellsNumberBeforeRTCPickup).Value);
            }

            if (m_RingbellsNumberDoubleCall != null && !m_RingbellsNumberDoubleCall.IsOutOfBoundsError)
            {
                m_PlugDevice.RingbellsNumberDoubleCall = Byte.Parse(((RingbellsNumberDoubleCallViewModel)m_RingbellsNumberDoubleCall).Value);
            }
        }

        protected override void OnCancelEvent()
        {
            // Pairs with the BeginEdit calls made in Initialize.
            Parameters.ToList().ForEach(x => x.CancelEdit());
            FSKCodes.ToList().ForEach(x => x.CancelEdit());
        }
        
        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
            {
                // A fresh delegate still removes the one added in Initialize, because delegate
                // equality compares target and method.
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                x.Cleanup();
            });

            FSKCodes.ToList().ForEach(x =>
            {
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                x.Cleanup();
            });
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public override void Validate()
        {
            // Both lists must pass; && short-circuits, so FSKCodes is not tested when Parameters
            // fails.
            m_ValidationSucceed = TestIsValid(Parameters) && TestIsValid(FSKCodes);
        }

        /// <summary>
        /// Sets as printable view model.
        /// </summary>
        /// <param name="parameters">The parameters list if necessary</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting flag makes this run only once. Each item is disabled and receives the
            // same parameters dictionary.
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
