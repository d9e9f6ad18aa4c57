/*
 * Builds the editable general settings page for an Inorec device and writes the user's choices
 * back to the device object. Initialize reads the device and creates one parameter view model for
 * each visible setting. It also creates one tab for each visible relay, holding a mode item and a
 * channel item, and enables every child only when the device is connected and loaded. Every child
 * opens an edit session in Initialize; OnApplyEvent ends it and copies the selected values into
 * the device, while OnCancelEvent cancels it and leaves the device untouched. The five parameter
 * fields and the two relay dictionaries are shared by apply, relabelling on culture change,
 * validation and cleanup; in each of them a null field or a missing key means the item was not
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    /// <summary>
    /// Call Initialize before use; until then the collections and dictionaries are empty, so apply,
    /// cancel and validate have nothing to act on.
    /// </summary>
    public class InorecMainGeneralViewModel : CommonDeviceViewModel
    {
        #region Properties
        /// <summary>
        /// Raised by OnValueChanged with this view model as source and null for both values, so
        /// subscribers learn only that some child changed, not which one or to what.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        /// <summary>
        /// Device that Initialize reads from and OnApplyEvent writes to; when Initialize gets a
        /// null device or alarm system, nothing is built and apply writes nothing.
        /// </summary>
        private InorecDevice502Bo m_Inorec;
        /// <summary>
        /// True only when CheckIfIsConnectedMode succeeds and the device reports Loaded; it sets
        /// IsEnabled on every child and is passed into each channel view model.
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// Each of these five fields stays null when its setting is hidden; OnApplyEvent skips null
        /// fields, and its casts rely on the concrete types created in Initialize.
        /// </summary>
        private BaseConfigurationParameterViewModel m_AcknowledgmentReport;
        private BaseConfigurationParameterViewModel m_RadioAntiTamperSystem;
        private BaseConfigurationParameterViewModel m_DualBandControl;
        private BaseConfigurationParameterViewModel m_LineSwitchingRTC;
        private BaseConfigurationParameterViewModel m_InhibitionSelfProtectionMagnetoresistive;

        /// <summary>
        /// Both dictionaries are filled together in CreateRelayConfigurationViewModel, so they
        /// always hold the same relay keys; OnApplyEvent and UpdateTitlesAndDescriptions index the
        /// mode dictionary with keys taken from the channel one.
        /// </summary>
        private Dictionary<InorecRelayNumber, ChannelItemViewModel> m_CanalByRelay;
        private Dictionary<InorecRelayNumber, ConfigurationModeItemViewModel> m_ConfigurationModeByRelay;

        /// <summary>
        /// Holds the same objects as the non-null parameter fields, in the order Initialize created
        /// them.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        /// <summary>
        /// One tab per visible relay, in relay order 1 to 8, which is the order the tabs are added.
        /// </summary>
        public IList<TabItemParametersViewModel> Relays { get; private set; }
        #endregion Properties

        #region Ctor
        public InorecMainGeneralViewModel()
        {
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Relays = new ObservableCollection<TabItemParametersViewModel>();
            m_CanalByRelay = new Dictionary<InorecRelayNumber, ChannelItemViewModel>();
            m_ConfigurationModeByRelay = new Dictionary<InorecRelayNumber, ConfigurationModeItemViewModel>();
        }
        #endregion Ctor

        #region Public methods
        /// <summary>
        /// Resets all state first so the view model can be rebuilt for another device; without
        /// clearing, the dictionary Add calls in CreateRelayConfigurationViewModel would throw on a
        /// repeated relay key.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, InorecDevice502Bo inorec)
        {
            Parameters.Clear();
            Relays.Clear();
            RaisePropertyChanged(() => Relays);
            m_CanalByRelay.Clear();
            m_ConfigurationModeByRelay.Clear();
            m_AcknowledgmentReport = null;
            m_RadioAntiTamperSystem = null;
            m_DualBandControl = null;
            m_LineSwitchingRTC = null;
            m_InhibitionSelfProtectionMagnetoresistive = null;
            m_Inorec = inorec;

            // If either argument is null, the page stays empty but m_Inorec still holds the new
            // device value.
            if (m_Inorec != null && alarmSystem != null)
            {
                string title;
                string description;

                // Must run before any child is built, because CreateRelayConfigurationViewModel
                // passes m_IsConnectedMode into each channel view model.
                SetConnectionMode();

                // A setting is hidden only for NotVisible; any other visibility value shows it.
                if (m_Inorec.GetParameterVisibility(x => x.AcknowledgmentReport) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AcknowledgmentReport;
                    description = LocalizationStrings.AcknowledgmentReportDescription;
                    m_AcknowledgmentReport = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Inorec.AcknowledgmentReport));
                    Parameters.Add(m_AcknowledgmentReport);

                }
                if (m_Inorec.GetParameterVisibility(x => x.DualBandControl) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DualBandControl;
                    description = LocalizationStrings.DualBandControlDescription;
                    m_DualBandControl = InstantiateParameter(title, description, () => new DualBandControlTypeViewModel(title, description, m_Inorec.DualBandControl));
                    Parameters.Add(m_DualBandControl);

                }

                if (m_Inorec.GetParameterVisibility(x => x.LineSwitchingRTC) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.LineSwitchingRTC;
                    description = LocalizationStrings.LineSwitchingRTCDescription;
                    m_LineSwitchingRTC = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Inorec.LineSwitchingRTC));
                    Parameters.Add(m_LineSwitchingRTC);
                }
            

                if (m_Inorec.GetParameterVisibility(x => x.RadioAntiTamperSystem) != ParameterVisibility.NotVisible)
                {
                    // The radio anti-tamper setting is shown under the radio glare detection
                    // labels.
                    title = LocalizationStrings.DetectionOfRadioGlare;
                    description = LocalizationStrings.DetectionOfRadioGlareDescription;
                    m_RadioAntiTamperSystem = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Inorec.RadioAntiTamperSystem));
                    Parameters.Add(m_RadioAntiTamperSystem);
                }

                if (m_Inorec.GetParameterVisibility(x => x.InhibitionSelfProtectionMagnetoresistive) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.InhibitionSelfProtectionMagnetoresistive;
                    description = LocalizationStrings.InhibitionSelfProtectionMagnetoresistiveDescription;
                    m_InhibitionSelfProtectionMagnetoresistive = InstantiateParameter(title, description, () => new SelfProtectionStateViewModel(title, description, m_Inorec.InhibitionSelfProtectionMagnetoresistive));
                    Parameters.Add(m_InhibitionSelfProtectionMagnetoresistive);
                }

                #region Channel binding / relay configuration
                // GESTION DES CANAUX PAR RELAIS
                // Canal 1
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration1) != ParameterVisibility.NotVisible)
                {
                    // Only relays whose configuration is visible get a tab and dictionary entries;
                    // hidden relays are never written back by OnApplyEvent.
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay1, m_Inorec.RelayConfiguration1, LocalizationStrings.InorecTabGeneralRelayTab1);

                }

                // Canal 2
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration2) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay2, m_Inorec.RelayConfiguration2, LocalizationStrings.InorecTabGeneralRelayTab2);
                }

                // Canal 3
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration3) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay3, m_Inorec.RelayConfiguration3, LocalizationStrings.InorecTabGeneralRelayTab3);
                }
                // Canal 4 
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration4) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay4, m_Inorec.RelayConfiguration4, LocalizationStrings.InorecTabGeneralRelayTab4);
                }
                // Canal 5 
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration5) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay5, m_Inorec.RelayConfiguration5, LocalizationStrings.InorecTabGeneralRelayTab5);
                }
                // Canal 6
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration6) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay6, m_Inorec.RelayConfiguration6, LocalizationStrings.InorecTabGeneralRelayTab6);
                }
                // Canal 7 
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration7) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay7, m_Inorec.RelayConfiguration7, LocalizationStrings.InorecTabGeneralRelayTab7);
                }
                // Canal 8 
                if (m_Inorec.GetParameterVisibility(x => x.RelayConfiguration8) != ParameterVisibility.NotVisible)
                {
                    CreateRelayConfigurationViewModel(InorecRelayNumber.Relay8, m_Inorec.RelayConfiguration8, LocalizationStrings.InorecTabGeneralRelayTab8);
                }
                #endregion
                // Each child is enabled only in connected mode, then opens the edit session that
                // OnApplyEvent or OnCancelEvent will close, and is wired so its changes raise
                // ValueChanged.
                Parameters.ToList().ForEach(x =>
                {
                    x.IsEnabled = m_IsConnectedMode;
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
                Relays.ToList().ForEach(x =>
                {
                    x.IsEnabled = m_IsConnectedMode;
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
            }
        }
        #endregion Public methods

        #region Protected methods
        /// <summary>
        /// Ends every edit session first, then copies values into the device; a parameter flagged
        /// IsOutOfBoundsError is not written, so the device keeps its previous value for it.
        /// </summary>
        protected override void OnApplyEvent()
        {
            Parameters.ToList().ForEach(x => x.EndEdit());
            Relays.ToList().ForEach(x => x.EndEdit());

            #region Datas update

            if (m_AcknowledgmentReport != null && !m_AcknowledgmentReport.IsOutOfBoundsError)
            {
                m_Inorec.AcknowledgmentReport = ((FunctionStateViewModel)m_AcknowledgmentReport).SelectedItem;
            }

            if (m_DualBandControl != null && !m_DualBandControl.IsOutOfBoundsError)
            {
                m_Inorec.DualBandControl = ((DualBandControlTypeViewModel)m_DualBandControl).SelectedItem;
            }

            if (m_LineSwitchingRTC != null && !m_LineSwitchingRTC.IsOutOfBoundsError)
            {
                m_Inorec.LineSwitchingRTC = ((FunctionStateViewModel)m_LineSwitchingRTC).SelectedItem;
            }


            if (m_RadioAntiTamperSystem != null && !m_RadioAntiTamperSystem.IsOutOfBoundsError)
            {
                m_Inorec.RadioAntiTamperSystem = ((FunctionStateViewModel)m_RadioAntiTamperSystem).SelectedItem;
            }

            if (m_InhibitionSelfProtectionMagnetoresistive != null && !m_InhibitionSelfProtectionMagnetoresistive.IsOutOfBoundsError)
            {
                m_Inorec.InhibitionSelfProtectionMagnetoresistive = ((SelfProtectionStateViewModel)m_InhibitionSelfProtectionMagnetoresistive).SelectedItem;
            }

            // Relays have no bounds check. For example, a Relay3 entry with mode M and channel C
            // becomes new InorecRelayConfiguration(M, C), which ApplyRelay stores in
            // RelayConfiguration3.
            foreach (KeyValuePair<InorecRelayNumber, ChannelItemViewModel> keypair in m_CanalByRelay)
            {
                var relayConf = new InorecRelayConfiguration(m_ConfigurationModeByRelay[keypair.Key].SelectedItem, m_CanalByRelay[keypair.Key].SelectedItem);
                ApplyRelay(keypair.Key, relayConf);
            }

            #endregion
        }

        /// <summary>
        /// Maps a relay number to the matching device property; a value outside Relay1 to Relay8 is
        /// ignored.
        /// </summary>
        private void ApplyRelay(InorecRelayNumber relayNumber, InorecRelayConfiguration relayConf)
        {
            switch (relayNumber)
            {

                case InorecRelayNumber.Relay1:
                    m_Inorec.RelayConfiguration1 = relayConf;
                    break;
                case InorecRelayNumber.Relay2:
                    m_Inorec.RelayConfiguration2 = relayConf;
                    break;
                case InorecRelayNumber.Relay3:
                    m_Inorec.RelayConfiguration3 = relayConf;
                    break;
                case InorecRelayNumber.Relay4:
                    m_Inorec.RelayConfiguration4 = relayConf;
                    break;
                case InorecRelayNumber.Relay5:
                    m_Inorec.RelayConfiguration5 = relayConf;
                    break;
                case InorecRelayNumber.Relay6:
                    m_Inorec.RelayConfiguration6 = relayConf;
                    break;
                case InorecRelayNumber.Relay7:
                    m_Inorec.RelayConfiguration7 = relayConf;
                    break;
                case InorecRelayNumber.Relay8:
                    m_Inorec.RelayConfiguration8 = relayConf;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// The tab index is the relay number cast to byte, and UpdateTabRelayHeader later turns it
        /// back into a header. The channel item receives the mode item and the device, which links
        /// the two items of the same relay.
        /// </summary>
        private void CreateRelayConfigurationViewModel(InorecRelayNumber relayNumber, InorecRelayConfiguration relayConfiguration, string description)
        {
            var tabItem = new TabItemParametersViewModel(description, (byte)relayNumber);

            // The mode item has no description; UpdateTitlesAndDescriptions also passes
            // string.Empty when it relabels it.
            var vueConf = new ConfigurationModeItemViewModel(LocalizationStrings.Mode, string.Empty, relayConfiguration.Mode);
            var vueCanal = new ChannelItemViewModel(LocalizationStrings.ActivationEvent, LocalizationStrings.ActivationEventDescription, m_IsConnectedMode, relayConfiguration.Canal, vueConf, m_Inorec);
            tabItem.AddParameter(vueConf);
            tabItem.AddParameter(vueCanal);
            Relays.Add(tabItem);

            // Ajout de la vue model précédent dans le tableau afin de conserver un lien entre les 2 Vue Model
            m_CanalByRelay.Add(relayNumber, vueCanal);

            m_ConfigurationModeByRelay.Add(relayNumber, vueConf);
        }

        /// <summary>
        /// Only closes the edit sessions; the device is not touched, because only OnApplyEvent
        /// writes to it.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x => x.CancelEdit());
            Relays.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// A device that is not loaded keeps the page disabled even when a connection exists.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectedMode = CheckIfIsConnectedMode();
            bool isLoaded = m_Inorec != null && m_Inorec.Loaded;

            m_IsConnectedMode = isConnectedMode && isLoaded;
        }

        /// <summary>
        /// Relabels existing items in place instead of rebuilding them, so the current selections
        /// and edit state are kept.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateLocalization();
        }

        private void UpdateLocalization()
        {
            UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Reapplies the current culture's strings to the five parameters, every relay tab header,
        /// and both items of each relay.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            UpdateDefaultsLabels(m_AcknowledgmentReport, LocalizationStrings.AcknowledgmentReport, LocalizationStrings.AcknowledgmentReportDescription);
            UpdateDefaultsLabels(m_DualBandControl, LocalizationStrings.DualBandControl, LocalizationStrings.DualBandControlDescription);
            UpdateDefaultsLabels(m_LineSwitchingRTC, LocalizationStrings.LineSwitchingRTC, LocalizationStrings.LineSwitchingRTCDescription);
            UpdateDefaultsLabels(m_RadioAntiTamperSystem, LocalizationStrings.DetectionOfRadioGlare, LocalizationStrings.DetectionOfRadioGlareReceptorDescription);
            UpdateDefaultsLabels(m_InhibitionSelfProtectionMagnetoresistive, LocalizationStrings.InhibitionSelfProtectionMagnetoresistive, LocalizationStrings.InhibitionSelfProtectionMagnetoresistiveDescription);

            // Mise a jour des headers des tabs
            foreach (TabItemParametersViewModel relayTab in Relays)
            {
                // The header is derived again from the byte index that
                // CreateRelayConfigurationViewModel stored.
                relayTab.Header = UpdateTabRelayHeader(relayTab.Index);
            }
            foreach (KeyValuePair<InorecRelayNumber, ChannelItemViewModel> keypair in m_CanalByRelay)
            {
                UpdateDefaultsLabels(m_CanalByRelay[keypair.Key], LocalizationStrings.ActivationEvent, LocalizationStrings.ActivationEventDescription);
                UpdateDefaultsLabels(m_ConfigurationModeByRelay[keypair.Key], LocalizationStrings.Mode, string.Empty);
            }

        }

        /// <summary>
        /// The byte is formatted as an invariant decimal string and parsed back. Enum.Parse accepts
        /// a numeric string and returns the enum value with that number even when it is undefined,
        /// so an unknown index reaches default and gives an empty header.
        /// </summary>
        private string UpdateTabRelayHeader(byte relayNumber)
        {
            InorecRelayNumber inorecRelay = (InorecRelayNumber)Enum.Parse(typeof(InorecRelayNumber), relayNumber.ToString(CultureInfo.InvariantCulture));
            switch (inorecRelay)
            {
                case InorecRelayNumber.Relay1:
                    return LocalizationStrings.InorecTabGeneralRelayTab1;
                case InorecRelayNumber.Relay2:
                    return LocalizationStrings.InorecTabGeneralRelayTab2;
                case InorecRelayNumber.Relay3:
                    return LocalizationStrings.InorecTabGeneralRelayTab3;
                case InorecRelayNumber.Relay4:
                    return LocalizationStrings.InorecTabGeneralRelayTab4;
                case InorecRelayNumber.Relay5:
                    return LocalizationStrings.InorecTabGeneralRelayTab5;
                case InorecRelayNumber.Relay6:
                    return LocalizationStrings.InorecTabGeneralRelayTab6;
                case InorecRelayNumber.Relay7:
                    return LocalizationStrings.InorecTabGeneralRelayTab7;
                case InorecRelayNumber.Relay8:
                    return LocalizationStrings.InorecTabGeneralRelayTab8;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Drops the source and both values and forwards only the fact that something changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }
        #endregion Protected methods

        #region Other methods
        /// <summary>
        /// Unsubscribes and cleans each child before the parameter fields are nulled. Each
        /// parameter item is cast to BrarorenViewModelBase, so a parameter of another type would
        /// throw InvalidCastException here.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                ((BrarorenViewModelBase)x).Cleanup();
            });

            Relays.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });
            m_AcknowledgmentReport = null;
            m_RadioAntiTamperSystem = null;
            m_DualBandControl = null;
            m_LineSwitchingRTC = null;
            m_InhibitionSelfProtectionMagnetoresistive = null;
        }

        /// <summary>
        /// The dictionary values are copied into lists because TestIsValid takes an IList. Channel
        /// items are checked before mode items, and the &amp;&amp; stops testing once a group
        /// fails; the result is stored in m_ValidationSucceed rather than returned.
        /// </summary>
        public override void Validate()
        {
            IList<BaseConfigurationParameterViewModel> vueCanal = new List<BaseConfigurationParameterViewModel>();
            IList<BaseConfigurationParameterViewModel> vueConfig = new List<BaseConfigurationParameterViewModel>();
            m_CanalByRelay.Values.ToList().ForEach(vueCanal.Add);
            m_ConfigurationModeByRelay.Values.ToList().ForEach(vueConfig.Add);
            m_ValidationSucceed = TestIsValid(Parameters)
                && TestIsValid(vueCanal)
                && TestIsValid(vueConfig);
        }

        /// <summary>
        /// Permet de fonctionne dans le cas ou on demande de les imprimer.
        /// </summary>
        /// <param name="parameters"></param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting guards the body so it runs only once: the first call disables every child
            // and passes the parameters dictionary down to it, and later calls do nothing.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            ((BrarorenViewModelBase)x).SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                if (Relays != null)
                {
                    Relays.ToList().ForEach(x =>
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
        #endregion Other methods
    }
}
