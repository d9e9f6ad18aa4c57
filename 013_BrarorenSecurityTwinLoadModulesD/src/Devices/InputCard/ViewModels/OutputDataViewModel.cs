/*
 * Presents an input card's two relay output configurations as editable parameters and writes
 * accepted edits back to the alarm system. Initialize must run first: it asks the alarm system
 * whether each relay configuration is visible, and builds an InputCardRelayConfigurationViewModel
 * into Output1 or Output2 only for the visible ones. It then enables the items only in connected
 * mode with a loaded device, and puts each item into edit mode with its change handler attached.
 * Later changes refresh the four-header flags and are passed up through ValueChanged. Apply
 * commits the edits and sends in-bounds values to the alarm system, Cancel reverts them, and
 * Cleanup detaches everything.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels {
    public class OutputDataViewModel : CommonDeviceViewModel {
        /// <summary>
        /// Set by Initialize and read only by SetConnectionMode, through its DeviceBo Loaded flag,
        /// to decide whether items are editable.
        /// </summary>
        private InputCardDevice000Bo m_InputCardDevice;
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// Mirrors whether the alarm system reports relay configuration 1 as visible; it also gates
        /// creation of its parameter and the later four-header refresh.
        /// </summary>
        private bool m_RelayConfiguration1IsVisible;
        private bool m_RelayConfiguration1FourHeaders;

        private bool m_RelayConfiguration2IsVisible;
        private bool m_RelayConfiguration2FourHeaders;

        /// <summary>
        /// Each list holds at most one item, the relay configuration parameter for that output, and
        /// stays empty when that configuration is not visible.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Output1 { get; private set; }
        public IList<BaseConfigurationParameterViewModel> Output2 { get; private set; }

        /// <summary>
        /// Raised with this view model as source and null old and new values, so listeners learn
        /// that something changed but not what.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        public bool RelayConfiguration1IsVisible {
            get => m_RelayConfiguration1IsVisible;
            set {
                if (m_RelayConfiguration1IsVisible != value) {
                    m_RelayConfiguration1IsVisible = value;
                    RaisePropertyChanged(() => RelayConfiguration1IsVisible);
                }
            }
        }

        public bool RelayConfiguration1FourHeaders {
            get => m_RelayConfiguration1FourHeaders;
            set {
                if (m_RelayConfiguration1FourHeaders != value) {
                    m_RelayConfiguration1FourHeaders = value;
                    RaisePropertyChanged(() => RelayConfiguration1FourHeaders);
                }
            }
        }

        public bool RelayConfiguration2IsVisible {
            get => m_RelayConfiguration2IsVisible;
            set {
                if (m_RelayConfiguration2IsVisible != value) {
                    m_RelayConfiguration2IsVisible = value;
                    RaisePropertyChanged(() => RelayConfiguration2IsVisible);
                }
            }
        }

        public bool RelayConfiguration2FourHeaders {
            get => m_RelayConfiguration2FourHeaders;
            set {
                if (m_RelayConfiguration2FourHeaders != value) {
                    m_RelayConfiguration2FourHeaders = value;
                    RaisePropertyChanged(() => RelayConfiguration2FourHeaders);
                }
            }
        }

        /// <summary>
        /// These fields stay null when their configuration is hidden or after Cleanup, which makes
        /// OnApplyEvent skip the matching write.
        /// </summary>
        private BaseConfigurationParameterViewModel m_InputCardRelayConfiguration1;
        private BaseConfigurationParameterViewModel m_InputCardRelayConfiguration2;

        public OutputDataViewModel() {
            Output1 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Output2 = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        public void Initialize(IAlarmSystemDeviceBo alarmSystem, InputCardDevice000Bo inputCardDevice) {
            m_InputCardDevice = inputCardDevice;
            // on stocke directement l'objet pour pouvoir envoyer la valeur
            m_AlarmSystem = alarmSystem;

            // With a null device or alarm system, no parameters are built; both lists stay empty
            // and the loops below do nothing.
            if((m_InputCardDevice != null) && (alarmSystem != null)) {
                // Both strings stay empty and are shared by both parameters, so neither relay item
                // gets its own title or description here.
                string title = string.Empty;
                string description = string.Empty;

                // On bind l'affichage avec les paramètres en fonction du modèle
                RelayConfiguration1IsVisible = (alarmSystem.GetParameterVisibility<InputCardRelayConfiguration>(x => x.GetRelayConfiguration1())) != Business.Services.ServicesContract.Enumeration.ParameterVisibility.NotVisible;
                RelayConfiguration2IsVisible = (alarmSystem.GetParameterVisibility<InputCardRelayConfiguration>(x => x.GetRelayConfiguration2())) != Business.Services.ServicesContract.Enumeration.ParameterVisibility.NotVisible;

                if(RelayConfiguration1IsVisible) {
                    // The factory sets the four-header flag from the new view model's own value
                    // when it builds it, so the flag matches the device data from the start.
                    m_InputCardRelayConfiguration1 = InstantiateParameter(title, description, () => {
                        var inputCardConfiguration = alarmSystem.GetRelayConfiguration1();
                        var result = new InputCardRelayConfigurationViewModel(title, description, inputCardConfiguration, alarmSystem);
                        RelayConfiguration1FourHeaders = result.RelayConfigurationFourHeaders;
                        return result;
                    });
                    Output1.Add(m_InputCardRelayConfiguration1);
                }

                if(RelayConfiguration2IsVisible) {
                    m_InputCardRelayConfiguration2 = InstantiateParameter(title, description, () => {
                        var inputCardConfiguration = alarmSystem.GetRelayConfiguration2();
                        var result = new InputCardRelayConfigurationViewModel(title, description, inputCardConfiguration, alarmSystem);
                        RelayConfiguration2FourHeaders = result.RelayConfigurationFourHeaders;
                        return result;
                    });
                    Output2.Add(m_InputCardRelayConfiguration2);
                }
            }

            // This must run after the items are added, or they would keep their default enabled
            // state.
            SetConnectionMode();

            // BeginEdit runs before the handler is attached, so the edit setup itself does not
            // raise ValueChanged.
            Output1.ToList().ForEach(x => {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });

            Output2.ToList().ForEach(x => {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });
        }

        private void SetConnectionMode() {
            // Editing is allowed only in connected mode and when the device has finished loading;
            // any other case disables every item.
            bool isConnectionMode = CheckIfIsConnectedMode() && m_InputCardDevice != null && ((DeviceBo)m_InputCardDevice).Loaded;
            Output1.ToList().ForEach(x => {
                x.IsEnabled = isConnectionMode;
            });

            Output2.ToList().ForEach(x => {
                x.IsEnabled = isConnectionMode;
            });
        }

        private void OnValueChanged(object source, object lastValue, object newValue) {
            // With no subscriber, the four-header flags are not refreshed either.
            if(ValueChanged != null) {
                // The four-header layout can change when a relay value is edited, so both flags
                // are read back from the items before listeners are notified.
                if((RelayConfiguration1IsVisible) && (m_InputCardRelayConfiguration1 is InputCardRelayConfigurationViewModel)) {
                    RelayConfiguration1FourHeaders = (m_InputCardRelayConfiguration1 as InputCardRelayConfigurationViewModel).RelayConfigurationFourHeaders;
                }

                if((RelayConfiguration2IsVisible) && (m_InputCardRelayConfiguration2 is InputCardRelayConfigurationViewModel)) {
                    RelayConfiguration2FourHeaders = (m_InputCardRelayConfiguration2 as InputCardRelayConfigurationViewModel).RelayConfigurationFourHeaders;
                }

                ValueChanged(this, null, null);
            }
        }

        protected override void OnApplyEvent() {
            // EndEdit runs before Value is read, so the committed values are the ones sent.
            Output1.ToList().ForEach(x => x.EndEdit());
            Output2.ToList().ForEach(x => x.EndEdit());

            // envoie de la valeur vers le device
            if(m_AlarmSystem != null) {
                // A value flagged as out of bounds is not written, but its edit has already been
                // ended above.
                if(m_InputCardRelayConfiguration1 != null && !m_InputCardRelayConfiguration1.IsOutOfBoundsError)
                    m_AlarmSystem.SetRelayConfiguration1(((InputCardRelayConfigurationViewModel)m_InputCardRelayConfiguration1).Value);
                if(m_InputCardRelayConfiguration2 != null && !m_InputCardRelayConfiguration2.IsOutOfBoundsError)
                    m_AlarmSystem.SetRelayConfiguration2(((InputCardRelayConfigurationViewModel)m_InputCardRelayConfiguration2).Value);
            }
        }

        protected override void OnCancelEvent() {
            Output1.ToList().ForEach(x => x.CancelEdit());
            Output2.ToList().ForEach(x => x.CancelEdit());
        }

        public override void Validate() {
            // && short-circuits, so Output2 is not tested once Output1 fails; the result is kept
            // in m_ValidationSucceed for the base class.
            m_ValidationSucceed = TestIsValid(Output1) && TestIsValid(Output2);
        }

        public override void Cleanup() {
            base.Cleanup();

            // Handlers are removed before each child is cleaned up, so later changes no longer
            // reach this view model.
            Output1.ToList().ForEach(x => {
                x.ValueChanged -= OnValueChanged;
                ((BrarorenViewModelBase)x).Cleanup();
            });

            Output2.ToList().ForEach(x => {
                x.ValueChanged -= OnValueChanged;
                ((BrarorenViewModelBase)x).Cleanup();
            });

            // Nulling the fields stops a later OnApplyEvent from writing stale values to the alarm
            // system.
            m_InputCardRelayConfiguration1 = null;
            m_InputCardRelayConfiguration2 = null;
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters) {
            // IsPrinting makes this a one-time switch: a second call leaves the children
            // untouched.
            if(!IsPrinting) {
                if(Output1 != null) {
                    Output1.ToList().ForEach(x => {
                        if(x != null) {
                            // Printed items are disabled so the printable view cannot be edited.
                            x.IsEnabled = false;
                            ((BrarorenViewModelBase)x).SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                if(Output2 != null) {
                    Output2.ToList().ForEach(x => {
                        if(x != null) {
                            x.IsEnabled = false;
                            ((BrarorenViewModelBase)x).SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                IsPrinting = true;
            }
        }
    }
}
