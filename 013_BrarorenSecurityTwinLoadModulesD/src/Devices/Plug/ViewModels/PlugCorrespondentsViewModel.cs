/*
 * Presents and edits the correspondent call cycles and correspondents of a plug device attached to
 * an alarm system. Initialize reads the device's three call cycles into six alarm-type rows,
 * builds an editor for each visible correspondent, and sorts them into per-cycle lists plus an
 * optional system correspondent. It then starts an edit on every editor and forwards their changes
 * through ValueChanged. OnApplyEvent commits the edits and writes cycles and correspondents back
 * to the device, and OnCancelEvent rolls them back. Validate rejects mixing the two protocol
 * families and otherwise checks each list. The device reference, the row fields and the
 * correspondent dictionary set by Initialize are what apply, relabeling and cleanup later work on.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    /// <summary>
    /// Plug correspondents view model.
    /// </summary>
    public class PlugCorrespondentsViewModel : Common.ViewModels.CommonDeviceViewModel
    {
        #region Members

        /// <summary>
        /// Plug device.
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        /// <summary>
        /// Alarm system instance.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// Correspondents.
        /// </summary>
        private IDictionary<NumberCorrespondent, BaseConfigurationParameterViewModel> m_Correspondents;

        /// <summary>
        /// System correspondent.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CorrespondentSystem;

        /// <summary>
        /// Fire.
        /// </summary>
        private CorrespondentCallCycleViewModel m_Fire;

        /// <summary>
        /// Intrusion.
        /// </summary>
        private CorrespondentCallCycleViewModel m_Intrusion;

        /// <summary>
        /// Household.
        /// </summary>
        private CorrespondentCallCycleViewModel m_Household;

        /// <summary>
        /// PreAlarm strong.
        /// </summary>
        private CorrespondentCallCycleViewModel m_PreAlarmStrong;

        /// <summary>
        /// PreAlarm weak.
        /// </summary>
        private CorrespondentCallCycleViewModel m_PreAlarmWeak;

        /// <summary>
        /// Defaults/anomaly.
        /// </summary>
        private CorrespondentCallCycleViewModel m_DefaultsAnomaly;

        /// <summary>
        /// Is GSM.
        /// </summary>
        private bool m_IsGsmGprs;

        /// <summary>
        /// Is alarm routing.
        /// </summary>
        private bool m_IsAlarmRouting;
	
        /// <summary>
        /// Is enabled.
        /// </summary>
        private bool m_IsEnabled;
	
        #endregion // Members

        #region Properties

        /// <summary>
        /// Value changed delegate.
        /// </summary>
        public ValueChangedDelegate ValueChanged
        {
            // Assigned by the owner of this view model; OnValueChanged calls it, with this
            // instance as the source, whenever any child editor reports a change.
            get;
            set;
        }

        /// <summary>
        /// View model.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Cycles
        {
            // Filled by Initialize with the six alarm-type rows in the order Fire, Intrusion,
            // Household, DefaultsAnomaly, PreAlarmWeak, PreAlarmStrong; each row holds that
            // option's value for all three call cycles.
            get;
            private set;
        }

        /// <summary>
        /// View model.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> CallCycle1
        {
            // Holds the editors for correspondents 1 to 3, each added only when both call cycle 1
            // and that correspondent are visible on the device.
            get;
            private set;
        }

        /// <summary>
        /// View model.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> CallCycle2
        {
            // Holds the editors for correspondents 4 and 5, under the same double visibility test
            // as the first list but for call cycle 2.
            get;
            private set;
        }

        /// <summary>
        /// View model.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> CallCycle3
        {
            // Holds the editors for correspondents 6 to 8, gated by call cycle 3 visibility and
            // each correspondent's own visibility.
            get;
            private set;
        }

        /// <summary>
        /// View model.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> SystemCycle
        {
            // Holds at most one editor, the system correspondent, and only when the plug is GSM
            // connected and that parameter is visible.
            get;
            private set;
        }

        /// <summary>
        /// Correspondent call cycle 1 visibility.
        /// </summary>
        private bool m_CorrespondentCallCycle1IsVisible = true;
        /// <summary>
        /// Starts true and is overwritten from the device's visibility in Initialize; it also gates
        /// whether correspondents 1 to 3 are built, and printing can switch it off. The setter
        /// raises a change notification only when the value really changes.
        /// </summary>
        public bool CorrespondentCallCycle1IsVisible
        {
            get
	    {
	        return m_CorrespondentCallCycle1IsVisible;
	    }
	    set
	    {
	        if (m_CorrespondentCallCycle1IsVisible != value)
	        {
	            m_CorrespondentCallCycle1IsVisible = value;
	            RaisePropertyChanged(() => CorrespondentCallCycle1IsVisible);
	        }
	    }
        }

        /// <summary>
        /// Correspondent call cycle 2 visibility.
        /// </summary>
        private bool m_CorrespondentCallCycle2IsVisible = true;
        /// <summary>
        /// Same pattern as call cycle 1 visibility, gating correspondents 4 and 5.
        /// </summary>
        public bool CorrespondentCallCycle2IsVisible
        {
            get
	    {
	        return m_CorrespondentCallCycle2IsVisible;
	    }
	    set
	    {
	        if (m_CorrespondentCallCycle2IsVisible != value)
	        {
	            m_CorrespondentCallCycle2IsVisible = value;
	            RaisePropertyChanged(() => CorrespondentCallCycle2IsVisible);
	        }
	    }
        }

        /// <summary>
        /// Correspondent call cycle 3 visibility.
        /// </summary>
        private bool m_CorrespondentCallCycle3IsVisible = true;
        /// <summary>
        /// Same pattern as call cycle 1 visibility, gating correspondents 6 to 8.
        /// </summary>
        public bool CorrespondentCallCycle3IsVisible
        {
            get
	    {
	        return m_CorrespondentCallCycle3IsVisible;
	    }
	    set
	    {
	        if (m_CorrespondentCallCycle3IsVisible != value)
	        {
	            m_CorrespondentCallCycle3IsVisible = value;
	            RaisePropertyChanged(() => CorrespondentCallCycle3IsVisible);
	        }
	    }
        }

        /// <summary>
        /// Correspondent call system visibility.
        /// </summary>
        private bool m_CorrespondentSystemIsVisible = true;
        /// <summary>
        /// Starts true; Initialize sets it from the device, and the system correspondent is built
        /// only when this and IsGsmGprs are both true.
        /// </summary>
        public bool CorrespondentSystemIsVisible
        {
            get
	    {
	        return m_CorrespondentSystemIsVisible;
	    }
	    set
	    {
	        if (m_CorrespondentSystemIsVisible != value)
	        {
	            m_CorrespondentSystemIsVisible = value;
	            RaisePropertyChanged(() => CorrespondentSystemIsVisible);
	        }
	    }
        }
		
        /// <summary>
        /// Is GSM.
        /// </summary>
        public bool IsGsmGprs
        {
            // Copied from the alarm system's GSM connection flag in Initialize; it decides whether
            // the system correspondent editor exists.
            get
	    {
	        return m_IsGsmGprs;
	    }
	    set
        {
            if (m_IsGsmGprs != value)
            {
                m_IsGsmGprs = value;
                RaisePropertyChanged(() => IsGsmGprs);
            }
	    }
        }
		
        /// <summary>
        /// Is alarm routing.
        /// </summary>
        public bool IsAlarmRouting
        {
            // Set by SetConnectionMode to whether the device's alarm routing is Active; printing
            // uses it to hide the call cycle sections.
            get
	    {
	        return m_IsAlarmRouting;
	    }
	    set
        {
            if (value != m_IsAlarmRouting)
            {
                m_IsAlarmRouting = value;
                RaisePropertyChanged(() => IsAlarmRouting);
            }
	    }
        }

        /// <summary>
        /// Is enabled.
        /// </summary>
        public bool IsEnabled
        {
            // Set by SetConnectionMode from the connection state alone, so it can be true while
            // every child editor is disabled because alarm routing is active.
            get
	    {
	        return m_IsEnabled;
	    }
	    set
	    {
	        if (value != m_IsEnabled)
	        {
	            m_IsEnabled = value;
	            RaisePropertyChanged(() => IsEnabled);
	        }
	    }
        }
        
        #endregion // Properties
        
        #region Builder
        
        /// <summary>
        /// The default constructor.
        /// </summary>
        public PlugCorrespondentsViewModel()
        {
            // The lists are created once here as observable collections so that views bound to
            // them see the rows Initialize adds later.
            this.Cycles = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CallCycle1 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CallCycle2 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CallCycle3 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.SystemCycle = new ObservableCollection<BaseConfigurationParameterViewModel>();

            // Maps each built correspondent editor to its number, letting apply and relabeling
            // reach an editor without searching the three call cycle lists.
            m_Correspondents = new Dictionary<NumberCorrespondent, BaseConfigurationParameterViewModel>();
        }
        
        #endregion // Builder

        #region Public methods

        /// <summary>
        /// View model initialize.
        /// </summary>
        /// <param name="alarmSystem">Alarm system.</param>
        /// <param name="plugDevice">Plug device.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPlugDeviceBo plugDevice)
        {
            // Both references are kept for later calls: SetConnectionMode, OnApplyEvent and the
            // editor factories read the device, and CreateCorrespondentViewModel reads the alarm
            // system's connection flags.
            m_PlugDevice = plugDevice;
            m_AlarmSystem = alarmSystem;

            // Without a plug device nothing is built and the lists stay empty. A second call on
            // the same instance appends another set of rows and throws ArgumentException from
            // Dictionary.Add once a correspondent number repeats.
            if (m_PlugDevice != null)
            {
                IsGsmGprs = m_AlarmSystem.IsPlugGSMConnected;
                // Any visibility other than NotVisible counts as visible, so each flag is false
                // only for a parameter the device explicitly hides.
                CorrespondentCallCycle1IsVisible = m_PlugDevice.GetParameterVisibility<PlugCallCycle>(x => x.CorrespondentCallCycle1) != ParameterVisibility.NotVisible;
                CorrespondentCallCycle2IsVisible = m_PlugDevice.GetParameterVisibility<PlugCallCycle>(x => x.CorrespondentCallCycle2) != ParameterVisibility.NotVisible;
                CorrespondentCallCycle3IsVisible = m_PlugDevice.GetParameterVisibility<PlugCallCycle>(x => x.CorrespondentCallCycle3) != ParameterVisibility.NotVisible;
                CorrespondentSystemIsVisible = m_PlugDevice.GetParameterVisibility<PlugCorrespondentSystem>(x => x.CorrespondentSystem) != ParameterVisibility.NotVisible;

                #region Cycles

                // The three cycles are read once; every row below takes one option's value from
                // each of them, so a row spans the three columns that apply later splits back into
                // separate cycles.
                PlugCallCycle callCycle1 = m_PlugDevice.CorrespondentCallCycle1;
                PlugCallCycle callCycle2 = m_PlugDevice.CorrespondentCallCycle2;
                PlugCallCycle callCycle3 = m_PlugDevice.CorrespondentCallCycle3;

                // The same variable is reassigned before each row so the three GetOptionValue
                // calls in a row always ask for one option.
                PlugCorrespondentCallCycleOption option = PlugCorrespondentCallCycleOption.Fire;
                m_Fire = new CorrespondentCallCycleViewModel(LocalizationStrings.Fire,
                                                             LocalizationStrings.FireDescription,
                                                             callCycle1.GetOptionValue(option),
                                                             callCycle2.GetOptionValue(option),
                                                             callCycle3.GetOptionValue(option));

                option = PlugCorrespondentCallCycleOption.Intrusion;
                m_Intrusion = new CorrespondentCallCycleViewModel(LocalizationStrings.Intrusion,
                                                                  LocalizationStrings.IntrusionDescription,
                                                                  callCycle1.GetOptionValue(option),
                                                                  callCycle2.GetOptionValue(option),
                                                                  callCycle3.GetOptionValue(option));

                option = PlugCorrespondentCallCycleOption.Household;
                m_Household = new CorrespondentCallCycleViewModel(LocalizationStrings.Household,
                                                                  LocalizationStrings.HouseholdDescription,
                                                                  callCycle1.GetOptionValue(option),
                                                                  callCycle2.GetOptionValue(option),
                                                                  callCycle3.GetOptionValue(option));

                option = PlugCorrespondentCallCycleOption.DefaultsAnomaly;
                m_DefaultsAnomaly = new CorrespondentCallCycleViewModel(LocalizationStrings.DefaultsAnomaly,
                                                                        LocalizationStrings.DefaultsAnomalyDescription,
                                                                        callCycle1.GetOptionValue(option),
                                                                        callCycle2.GetOptionValue(option),
                                                                        callCycle3.GetOptionValue(option));

                option = PlugCorrespondentCallCycleOption.PreAlarmWeak;
                m_PreAlarmWeak = new CorrespondentCallCycleViewModel(LocalizationStrings.PrealarmWeak,
                                                                     LocalizationStrings.PrealarmWeakDescription,
                                                                     callCycle1.GetOptionValue(option),
                                                                     callCycle2.GetOptionValue(option),
                                                                     callCycle3.GetOptionValue(option));

                option = PlugCorrespondentCallCycleOption.PreAlarmStrong;
                m_PreAlarmStrong = new CorrespondentCallCycleViewModel(LocalizationStrings.PrealarmStrong,
                                                                       LocalizationStrings.PrealarmStrongDescription,
                                                                       callCycle1.GetOptionValue(option),
                                                                       callCycle2.GetOptionValue(option),
                                                                       callCycle3.GetOptionValue(option));

                // Rows are added whether or not their call cycles are visible; the order here is
                // the display order and matches the relabeling order in OnCultureInfoChangedEvent.
                this.Cycles.Add(m_Fire);
                this.Cycles.Add(m_Intrusion);
                this.Cycles.Add(m_Household);
                this.Cycles.Add(m_DefaultsAnomaly);
                this.Cycles.Add(m_PreAlarmWeak);
                this.Cycles.Add(m_PreAlarmStrong);

                #endregion // Cycles

                #region Call cycles

                // A correspondent is built only when its call cycle and its own parameter are both
                // visible; for example, a hidden call cycle 1 leaves correspondents 1 to 3 out of
                // both the list and the dictionary.
                if (CorrespondentCallCycle1IsVisible)
                {
                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent1) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent1;
                        string description = LocalizationStrings.Correspondent1Description;

                        // The factory captures the local title and description and reads the
                        // device's correspondent when InstantiateParameter invokes it.
                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                            {
                                return CreateCorrespondentViewModel(m_PlugDevice.Correspondent1, title, description);
                            });

                        // The same editor object goes into the dictionary and the cycle list, so
                        // later loops over the dictionary reach each correspondent exactly once.
                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent1, viewModel);
                        this.CallCycle1.Add(viewModel);
                    }

                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent2) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent2;
                        string description = LocalizationStrings.Correspondent2Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent2, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent2, viewModel);
                        this.CallCycle1.Add(viewModel);
                    }

                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent3) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent3;
                        string description = LocalizationStrings.Correspondent3Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent3, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent3, viewModel);
                        this.CallCycle1.Add(viewModel);
                    }
                }

                if (CorrespondentCallCycle2IsVisible)
                {
                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent4) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent4;
                        string description = LocalizationStrings.Correspondent4Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent4, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent4, viewModel);
                        this.CallCycle2.Add(viewModel);
                    }

                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent5) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent5;
                        string description = LocalizationStrings.Correspondent5Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent5, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent5, viewModel);
                        this.CallCycle2.Add(viewModel);
                    }
                }

                if (CorrespondentCallCycle3IsVisible)
                {
                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent6) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent6;
                        string description = LocalizationStrings.Correspondent6Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent6, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent6, viewModel);
                        this.CallCycle3.Add(viewModel);
                    }

                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent7) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent7;
                        string description = LocalizationStrings.Correspondent7Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent7, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent7, viewModel);
                        this.CallCycle3.Add(viewModel);
                    }

                    if (m_PlugDevice.GetParameterVisibility<PlugCorrespondent>(x => x.Correspondent8) != ParameterVisibility.NotVisible)
                    {
                        string title = LocalizationStrings.Correspondent8;
                        string description = LocalizationStrings.Correspondent8Description;

                        BaseConfigurationParameterViewModel viewModel = this.InstantiateParameter(title, description, () =>
                        {
                            return CreateCorrespondentViewModel(m_PlugDevice.Correspondent8, title, description);
                        });

                        this.m_Correspondents.Add(NumberCorrespondent.Correspondent8, viewModel);
                        this.CallCycle3.Add(viewModel);
                    }
                }

                #endregion // Call cycles

                #region System

                // When either condition is false the field is not assigned; on a fresh instance it
                // stays null, which OnApplyEvent checks before writing a system correspondent.
                if (IsGsmGprs &&
                    CorrespondentSystemIsVisible)
                {
                    string title = LocalizationStrings.SystemCorrespondent;
                    string description = LocalizationStrings.SystemCorrespondentDescription;

                    // The factory reads the device's current system correspondent and passes its
                    // id and number together with the device's maximum id and number lengths.
                    m_CorrespondentSystem = this.InstantiateParameter(title, description, () =>
                    {
                        PlugCorrespondentSystem correspondent = m_PlugDevice.CorrespondentSystem;
                        return new SystemCorrespondentViewModel(title, description,
                                                                correspondent.Id,
                                                                correspondent.Number,
                                                                m_PlugDevice.CorrespondentsIdDefaultMaxLength(),
                                                                m_PlugDevice.CorrespondentsNumberMaxLength());
                    });

                    this.SystemCycle.Add(m_CorrespondentSystem);
                }

                #endregion // System

                // Called after every list is filled so the enabled state reaches every editor just
                // built.
                this.SetConnectionMode();
                
                // Every editor enters edit mode here, which pairs with EndEdit in OnApplyEvent and
                // CancelEdit in OnCancelEvent, and each is hooked to OnValueChanged.
                this.Cycles.ToList().ForEach(x =>
                    {
                        x.BeginEdit();
                        x.ValueChanged += OnValueChanged;
                    });
                // Correspondents are hooked through the dictionary rather than the call cycle
                // lists; iterating both would subscribe the same editor twice.
                this.m_Correspondents.ToList().ForEach(x =>
                    {
                        x.Value.BeginEdit();
                        x.Value.ValueChanged += OnValueChanged;
                    });
                this.SystemCycle.ToList().ForEach(x =>
                    {
                        x.BeginEdit();
                        x.ValueChanged += OnValueChanged;
                    });
            }
        }

        /// <summary>
        /// Raise the value changed delegate when a parameter value changes.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="lastValue">Last value.</param>
        /// <param name="newValue">New value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // With no subscriber a change is silently dropped. The old and new values are not
            // passed on, so a listener learns only that something in this view model changed.
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Set connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Routing counts as on only when the device reports Active; any other state leaves the
            // editors eligible for enabling.
            bool inputWatchAlarmRouting = m_PlugDevice.AlarmRouting == AlarmSystemFunctionState.Active;
            
            // Loaded is read only after the null test succeeds, because && stops at the first
            // false operand.
            bool isConnected = this.CheckIfIsConnectedMode() && m_PlugDevice != null &&
                               m_PlugDevice.Loaded;
            // Editing needs both conditions: for example, connected with routing Active gives
            // IsEnabled true on this view model but false on every child editor, and
            // IsAlarmRouting true.
            bool isViewModelEnabled = isConnected && inputWatchAlarmRouting == false;

            // Rows, correspondents and the system correspondent all receive the same enabled
            // state, so no single editor can be edited alone.
            this.Cycles.ToList().ForEach(x =>
                {
                    x.IsEnabled = isViewModelEnabled;
                });
            this.m_Correspondents.ToList().ForEach(x =>
                {
                    x.Value.IsEnabled = isViewModelEnabled;
                });
            this.SystemCycle.ToList().ForEach(x =>
                {
                    x.IsEnabled = isViewModelEnabled;
                });

            // The view model's own flag follows the connection only, independent of routing.
            this.IsEnabled = isConnected;

            this.IsAlarmRouting = inputWatchAlarmRouting;
        }

        #endregion // Public methods

        #region Overridden methods

        /// <summary>
        /// Event use to raised the culture info changed event.
        /// </summary>
        /// <param name="cultureInfo">Culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Rebuilds every label from LocalizationStrings so the text follows the new culture;
            // the six rows are always present after Initialize with a device.
            UpdateDefaultsLabels(m_Fire, LocalizationStrings.Fire, LocalizationStrings.FireDescription);
            UpdateDefaultsLabels(m_Intrusion, LocalizationStrings.Intrusion, LocalizationStrings.IntrusionDescription);
            UpdateDefaultsLabels(m_Household, LocalizationStrings.Household, LocalizationStrings.HouseholdDescription);
            UpdateDefaultsLabels(m_DefaultsAnomaly, LocalizationStrings.DefaultsAnomaly, LocalizationStrings.DefaultsAnomalyDescription);
            UpdateDefaultsLabels(m_PreAlarmWeak, LocalizationStrings.PrealarmWeak, LocalizationStrings.PrealarmWeakDescription);
            UpdateDefaultsLabels(m_PreAlarmStrong, LocalizationStrings.PrealarmStrong, LocalizationStrings.PrealarmStrongDescription);

            // One variable is reused as the out target for every lookup below.
            BaseConfigurationParameterViewModel viewModel = null;

            // TryGetValue is used because a correspondent hidden at Initialize has no entry, and
            // such a number is simply skipped.
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent1, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent1, LocalizationStrings.Correspondent1Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent2, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent2, LocalizationStrings.Correspondent2Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent3, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent3, LocalizationStrings.Correspondent3Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent4, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent4, LocalizationStrings.Correspondent4Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent5, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent5, LocalizationStrings.Correspondent5Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent6, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent6, LocalizationStrings.Correspondent6Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent7, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent7, LocalizationStrings.Correspondent7Description);
            }

            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent8, out viewModel) == true)
            {
                UpdateDefaultsLabels(viewModel, LocalizationStrings.Correspondent8, LocalizationStrings.Correspondent8Description);
            }

            // Passed even when the system correspondent was never built and the field is null.
            UpdateDefaultsLabels(m_CorrespondentSystem, LocalizationStrings.SystemCorrespondent, LocalizationStrings.SystemCorrespondentDescription);
        }

        /// <summary>
        /// Event used to raised on apply.
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Edits are committed first so the values read below are the ones the user confirmed;
            // the order cycles, correspondents, system mirrors Initialize.
            this.Cycles.ToList().ForEach(x => x.EndEdit());
            this.m_Correspondents.ToList().ForEach(x => x.Value.EndEdit());
            this.SystemCycle.ToList().ForEach(x => x.EndEdit());

            // Each call cycle is written only when its own parameter is not hidden.
            if (m_PlugDevice.GetParameterVisibility<PlugCallCycle>(x => x.CorrespondentCallCycle1) != ParameterVisibility.NotVisible)
            {
                // Each new cycle is rebuilt from the six rows' matching column, not patched onto
                // the device's previous cycle.
                m_PlugDevice.CorrespondentCallCycle1 = CreateCorrespondentCallCycle1();
            }
            if (m_PlugDevice.GetParameterVisibility<PlugCallCycle>(x => x.CorrespondentCallCycle2) != ParameterVisibility.NotVisible)
            {
                m_PlugDevice.CorrespondentCallCycle2 = CreateCorrespondentCallCycle2();
            }
            if (m_PlugDevice.GetParameterVisibility<PlugCallCycle>(x => x.CorrespondentCallCycle3) != ParameterVisibility.NotVisible)
            {
                m_PlugDevice.CorrespondentCallCycle3 = CreateCorrespondentCallCycle3();
            }

            // A correspondent whose editor reports an out-of-bounds error is skipped, so the
            // device keeps its previous value for that number while the others are still written.
            foreach (var correspondentKeyValuePair in m_Correspondents)
            {
                if (correspondentKeyValuePair.Value.IsOutOfBoundsError == false)
                {
                    // The cast assumes the dictionary holds the editor the
                    // CreateCorrespondentViewModel factory built; any other type would throw
                    // InvalidCastException here.
                    CorrespondentViewModel viewModel = (CorrespondentViewModel)correspondentKeyValuePair.Value;
                    PlugCorrespondent correspondent = new PlugCorrespondent(viewModel.Protocol.SelectedItem,
                                                                            viewModel.Id.Value,
                                                                            viewModel.Listen.SelectedItem,
                                                                            viewModel.Number.Value);

                    // The dictionary key selects which of the eight correspondent slots on the
                    // device is replaced.
                    m_PlugDevice.SetCorrespondent(correspondentKeyValuePair.Key, correspondent);
                }
            }

            // Null when the plug was not GSM connected or the system correspondent was hidden at
            // Initialize, in which case the device's system correspondent is left as it was.
            if (m_CorrespondentSystem != null)
            {
                if (m_CorrespondentSystem.IsOutOfBoundsError == false)
                {
                    SystemCorrespondentViewModel viewModel = (SystemCorrespondentViewModel)m_CorrespondentSystem;
                    // Only the id and number are written for the system correspondent; it carries
                    // no protocol or listen choice.
                    PlugCorrespondentSystem correspondent = new PlugCorrespondentSystem(viewModel.Id.Value, viewModel.Number.Value);
                    m_PlugDevice.CorrespondentSystem = correspondent;
                }
            }
        }

        /// <summary>
        /// Create correspondent call cycle 1.
        /// </summary>
        /// <returns>Plug call cycle.</returns>
        private PlugCallCycle CreateCorrespondentCallCycle1()
        {
            // Each cycle starts from 0, so any option not set below is cleared. ProtectionToPersons is
            // copied back from the device so that it survives an apply unchanged.
            PlugCallCycle plugCallCycle = new PlugCallCycle(0);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons, m_PlugDevice.CorrespondentCallCycle1.GetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons));
            // The Cycle1 column of each row supplies that option's value for call cycle 1; for
            // example, the Fire row's first column becomes the Fire option of this cycle.
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Fire, m_Fire.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Intrusion, m_Intrusion.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Household, m_Household.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.DefaultsAnomaly, m_DefaultsAnomaly.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmWeak, m_PreAlarmWeak.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmStrong, m_PreAlarmStrong.Cycle1);
            return plugCallCycle;
        }

        /// <summary>
        /// Create correspondent call cycle 2.
        /// </summary>
        /// <returns>Plug call cycle.</returns>
        private PlugCallCycle CreateCorrespondentCallCycle2()
        {
            // Mirrors cycle 1 using each row's Cycle2 column, with ProtectionToPersons carried
            // over from the device's current call cycle 2.
            PlugCallCycle plugCallCycle = new PlugCallCycle(0);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons, m_PlugDevice.CorrespondentCallCycle2.GetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons));
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Fire, m_Fire.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Intrusion, m_Intrusion.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Household, m_Household.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.DefaultsAnomaly, m_DefaultsAnomaly.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmWeak, m_PreAlarmWeak.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmStrong, m_PreAlarmStrong.Cycle2);
            return plugCallCycle;
        }

        /// <summary>
        /// Create correspondent call cycle 3.
        /// </summary>
        /// <returns>Plug call cycle.</returns>
        private PlugCallCycle CreateCorrespondentCallCycle3()
        {
            // Mirrors cycle 1 using each row's Cycle3 column, with ProtectionToPersons carried
            // over from the device's current call cycle 3.
            PlugCallCycle plugCallCycle = new PlugCallCycle(0);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons, m_PlugDevice.CorrespondentCallCycle3.GetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons));
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Fire, m_Fire.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Intrusion, m_Intrusion.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Household, m_Household.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.DefaultsAnomaly, m_DefaultsAnomaly.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmWeak, m_PreAlarmWeak.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmStrong, m_PreAlarmStrong.Cycle3);
            return plugCallCycle;
        }

        /// <summary>
        /// Create correspondent viewmodel.
        /// </summary>
        /// <param name="correspondent">Correspondent.</param>
        /// <param name="title">Title.</param>
        /// <param name="description">Description.</param>
        /// <returns>Correspondent viewmodel.</returns>
        private CorrespondentViewModel CreateCorrespondentViewModel(PlugCorrespondent correspondent, string title, string description)
        {
            // Combines the correspondent's stored protocol, id, listen setting and number with the
            // device's length limits per protocol, and offers only the protocols the device allows
            // for the alarm system's current RTC, GSM and IP connections.
            return new CorrespondentViewModel(title, description,
                                              correspondent.CallProtocol,
                                              correspondent.Id,
                                              correspondent.Listener,
                                              correspondent.Number,
                                              m_PlugDevice.CorrespondentsIdDefaultMaxLength(),
                                              m_PlugDevice.CorrespondentsIdFSK2000CodeLength(),
                                              m_PlugDevice.CorrespondentsIdViewcomIPLength(),
                                              m_PlugDevice.CorrespondentsIdVdsSecureIpLength(),
                                              m_PlugDevice.CorrespondentsNumberMaxLength(),
                                              m_PlugDevice.PlugVariableCorrespondentCallProtocols(m_AlarmSystem.IsPlugRTCConnected,
                                                                                                       m_AlarmSystem.IsPlugGSMConnected,
                                                                                                       m_AlarmSystem.IsPlugIPConnected));
        }

        /// <summary>
        /// Event use to raised cancel event.
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Every editor is rolled back to the state captured when Initialize began the edit;
            // nothing is written to the device.
            this.Cycles.ToList().ForEach(x => x.CancelEdit());
            this.m_Correspondents.ToList().ForEach(x => x.Value.CancelEdit());
            this.SystemCycle.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Close view model.
        /// </summary>
        public override void Cleanup()
        {
            // The base is cleaned up first, then every child editor is unhooked and cleaned up.
            base.Cleanup();
            this.Cycles.ToList().ForEach(x =>
                {
                    // Unsubscribing before the child's own cleanup stops any change it raises
                    // during cleanup from reaching this view model.
                    x.ValueChanged -= this.OnValueChanged;
                    x.Cleanup();
                });
            this.m_Correspondents.ToList().ForEach(x =>
                {
                    // Correspondents are cleaned up through the dictionary, which holds the same
                    // editors as the call cycle lists, so each is cleaned once.
                    x.Value.ValueChanged -= this.OnValueChanged;
                    x.Value.Cleanup();
                });
            this.SystemCycle.ToList().ForEach(x =>
                {
                    x.ValueChanged -= this.OnValueChanged;
                    x.Cleanup();
                });

            // Clearing the row and system fields drops this view model's references to editors
            // that have already been cleaned up.
            m_CorrespondentSystem = null;
            m_Fire = null;
            m_Intrusion = null;
            m_Household = null;
            m_DefaultsAnomaly = null;
            m_PreAlarmWeak = null;
            m_PreAlarmStrong = null;
        }

        /// <summary>
        /// Validate.
        /// </summary>
        public override void Validate()
        {
            // Only the three correspondent lists are scanned, since only correspondent editors
            // carry a protocol; Item1 flags a Vds2465 protocol and Item2 flags ViewComIP or
            // VdsSecurIpAdsl.
            Tuple<bool, bool> vdsSecurIp1 = this.GetLeastOneVds2465OrSecurIp(this.CallCycle1);
            Tuple<bool, bool> vdsSecurIp2 = this.GetLeastOneVds2465OrSecurIp(this.CallCycle2);
            Tuple<bool, bool> vdsSecurIp3 = this.GetLeastOneVds2465OrSecurIp(this.CallCycle3);

            // The flags are combined across all cycles, so the conflict is found even when the two
            // protocols sit in different call cycles.
            bool vds = vdsSecurIp1.Item1 == true || vdsSecurIp2.Item1 == true || vdsSecurIp3.Item1 == true;
            bool secur = vdsSecurIp1.Item2 == true || vdsSecurIp2.Item2 == true || vdsSecurIp3.Item2 == true;

            // For example, correspondent 1 on Vds2465 and correspondent 6 on ViewComIP set both
            // flags, which fails validation with the incompatibility message and skips the
            // per-list checks.
            if (vds == true && secur == true)
            {
                m_ValidationSucceed = false;
                Error = LocalizationStrings.Vds2465SecurIpIncompatibilityError;
            }
            else
            {
                // The && chain stops at the first list that fails, so the later lists are not
                // tested once one is invalid.
                m_ValidationSucceed = this.TestIsValid(this.CallCycle1) &&
                                      this.TestIsValid(this.CallCycle2) &&
                                      this.TestIsValid(this.CallCycle3) &&
                                      this.TestIsValid(this.Cycles) && this.TestIsValid(this.SystemCycle);
            }
        }

        /// <summary>
        /// Get least one VDS2465 on secur IP.
        /// </summary>
        /// <param name="viewmodels">List of view model.</param>
        /// <returns>Tuple of informations.</returns>
        private Tuple<bool, bool> GetLeastOneVds2465OrSecurIp(IList<BaseConfigurationParameterViewModel> viewmodels)
        {
            // A null list, or one without correspondent editors, returns both flags false.
            bool vds2465 = false;
            bool secur = false;

            if (viewmodels != null)
            {
                foreach (BaseConfigurationParameterViewModel basevm in viewmodels)
                {
                    // Items that are not correspondent editors are skipped by the as cast.
                    CorrespondentViewModel baseCorrespondentVm = basevm as CorrespondentViewModel;
                    if (baseCorrespondentVm != null)
                    {
                        // The protocol currently chosen in the editor is used, so the check
                        // reflects unsaved edits.
                        var protocol = baseCorrespondentVm.CorrespondentProtocol;

                        // Any of the Vds2465 protocol values listed sets the first flag.
                        if (protocol == PlugVariableCorrespondentCallProtocol.Vds2465 ||
                            protocol == PlugVariableCorrespondentCallProtocol.Vds2465IP ||
                            protocol == PlugVariableCorrespondentCallProtocol.Vds2465IP)
                        {
                            vds2465 = true;
                        }

                        // ViewComIP and VdsSecurIpAdsl both set the second flag; one protocol can
                        // set only one of the two flags.
                        if (protocol == PlugVariableCorrespondentCallProtocol.ViewComIP ||
                            protocol == PlugVariableCorrespondentCallProtocol.VdsSecurIpAdsl)
                        {
                            secur = true;
                        }
                    }
                }
            }

            // Item1 is the first flag and Item2 the second, the order Validate reads them in.
            return new Tuple<bool, bool>(vds2465, secur);
        }

        /// <summary>
        /// Set as printable view model.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting guard lets this run once; later calls change nothing.
            if (this.IsPrinting == false)
            {
                // With alarm routing active the three call cycle sections are hidden in the
                // printout; a section already hidden stays hidden, because &= can only turn true
                // into false.
                this.CorrespondentCallCycle1IsVisible &= !IsAlarmRouting;
                this.CorrespondentCallCycle2IsVisible &= !IsAlarmRouting;
                this.CorrespondentCallCycle3IsVisible &= !IsAlarmRouting;

                if (this.Cycles != null)
                {
                    this.Cycles.ToList().ForEach(x =>
                        {
                            if (x != null)
                            {
                                // Each editor is disabled before being switched to printable form,
                                // so the printed view cannot be edited.
                                x.IsEnabled = false;
                                x.SetAsPrintableViewModel(parameters);
                            }
                        });
                }

                if (this.m_Correspondents != null)
                {
                    this.m_Correspondents.ToList().ForEach(x =>
                        {
                            if (x.Value != null)
                            {
                                x.Value.IsEnabled = false;
                                x.Value.SetAsPrintableViewModel(parameters);
                            }
                        });
                }

                if (this.SystemCycle != null)
                {
                    this.SystemCycle.ToList().ForEach(x =>
                        {
                            if (x != null)
                            {
                                x.IsEnabled = false;
                                x.SetAsPrintableViewModel(parameters);
                            }
                        });
                }

                // Set last so that a later call finds the flag true and leaves the already
                // printable state alone.
                this.IsPrinting = true;
            }
        }

        #endregion // Overridden methods
    }
}
