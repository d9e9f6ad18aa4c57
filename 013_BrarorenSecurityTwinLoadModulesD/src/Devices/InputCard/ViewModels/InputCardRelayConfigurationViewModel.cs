/*
 * Edits one input-card relay configuration by combining four child view models: an activation-type
 * chooser, choosers for the switch-on and switch-off events, and an integer text box for the
 * activation duration in seconds. The constructor builds the children from an
 * InputCardRelayConfiguration and wires their ValueChanged events so that any child change is
 * raised again from this object. A change of activation type also enables or disables the other
 * children, resets the duration range taken from the alarm system, and sets a flag for a
 * four-header layout. Value reads the current selections back into a new
 * InputCardRelayConfiguration, while the edit, validation and cleanup methods pass through to
 * every child.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    public class InputCardRelayConfigurationViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// Alarm system the relay belongs to; it supplies the allowed activation-duration bounds
        /// each time the activation type changes.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        /// <summary>
        /// True only while the activation type is Bistable, the one mode where both the on and the
        /// off events are enabled.
        /// </summary>
        private bool m_RelayConfigurationFourHeaders = default(bool);
        /// <summary>
        /// Cached result of the last Validate call, returned by IsValid; it starts true so a newly
        /// built instance reports valid before any validation runs.
        /// </summary>
        private bool m_ValidationSucceed = true;

        /// <summary>
        /// Chooser whose changes go to OnActivationTypeChanged rather than to the plain forwarding
        /// handler used by the other children.
        /// </summary>
        private ActivationTypeViewModel               m_ActivationType;

        #endregion Fields

        #region Contructeur
        /// <summary>
        /// Constructeur de la classe InputCardRelayConfigurationViewModel.
        /// </summary>
        /// <param name="title">Le titre du paramètre.</param>
        /// <param name="description">La description du paramètre.</param>
        /// <param name="inputCardRelayConfiguration">La configuration du relai.</param>
        /// <param name="alarmSystemDevice">Centrale associé.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Raccourci pour la mise en route ...")]
        public InputCardRelayConfigurationViewModel(string title, string description, InputCardRelayConfiguration inputCardRelayConfiguration, IAlarmSystemDeviceBo alarmSystemDevice)
            : base(title, description)
        {
            // Both arguments are checked and logged before any child is built, so a failed
            // construction has made no event subscriptions.
            if (inputCardRelayConfiguration == null)
            {
                string methodName = GetType().Name + " - Constructor InputCardRelayConfigurationViewModel - The parameter 'inputCardRelayConfiguration' is null.";
                Logger.Log(methodName, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("inputCardRelayConfiguration", "The parameter 'inputCardRelayConfiguration' is null");
            }

            if (alarmSystemDevice == null)
            {
                string methodName = GetType().Name + " - Constructor InputCardRelayConfigurationViewModel - The parameter 'alarmSystemDevice' is null.";
                Logger.Log(methodName, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("alarmSystemDevice", "The parameter 'alarmSystemDevice' is null");
            }
            m_CurrentAlarmSystem = alarmSystemDevice;
            // The choosers get empty titles; only the duration box gets localized text, which
            // OnCultureInfoChangedEvent refreshes later.
            ActivationType = new ActivationTypeViewModel(string.Empty, string.Empty, inputCardRelayConfiguration.ActivationType);
            // The activation type gets its own handler because it must reconfigure the other
            // children before the change is passed on.
            ActivationType.ValueChanged += OnActivationTypeChanged;

            InputCardRelayEventOn = new InputCardRelayEventOnViewModel(string.Empty, string.Empty, inputCardRelayConfiguration.OnTriggerEvent);
            InputCardRelayEventOn.ValueChanged += OnValueChanged;

            InputCardRelayEventOff = new InputCardRelayEventOffViewModel(string.Empty, string.Empty, inputCardRelayConfiguration.OffTriggerEvent);
            InputCardRelayEventOff.ValueChanged += OnValueChanged;

            // The first range is the general minimum and maximum from the alarm system; the call
            // at the end of the constructor may replace the minimum with the timer minimum.
            ActivationDuration = new TextBoxIntegerValidatorViewModel(LocalizationStrings.ActivationDuration, string.Empty, inputCardRelayConfiguration.ActivationDuration, LocalizationStrings.Second, m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMin(),m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMax());
            ActivationDuration.ValueChanged += OnValueChanged;

            // Must run after the other three children exist, because the handler sets their
            // IsEnabled and the duration range. It passes the enum value itself, so the handler
            // takes its enum branch; lastValue is null because there is no earlier state.
            OnActivationTypeChanged(ActivationType, null, inputCardRelayConfiguration.ActivationType);
        }
        #endregion

        #region Proprietes
        /// <summary>
        /// Raises PropertyChanged only on a real change, so repeated activation-type events for the
        /// same mode do not notify the view again.
        /// </summary>
        public bool RelayConfigurationFourHeaders
        {
            get
            {
                return m_RelayConfigurationFourHeaders;
            }
            set
            {
                if (m_RelayConfigurationFourHeaders != value)
                {
                    m_RelayConfigurationFourHeaders = value;
                    RaisePropertyChanged(() => RelayConfigurationFourHeaders);
                }
            }
        }

        /// <summary>
        /// Reading does not validate; it reports the outcome stored by the most recent Validate
        /// call.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return m_ValidationSucceed;
            }
        }

        public ActivationTypeViewModel ActivationType
        {
            get
            {
                return m_ActivationType;
            }
            set
            {
                if (m_ActivationType != value)
                {
                    m_ActivationType = value;
                    RaisePropertyChanged(() => ActivationType);
                }
            }
        }

        private InputCardRelayEventOnViewModel m_InputCardRelayEventOn;
        public InputCardRelayEventOnViewModel InputCardRelayEventOn
        {
            get
            {
                return m_InputCardRelayEventOn;
            }
            set
            {
                if (m_InputCardRelayEventOn != value)
                {
                    m_InputCardRelayEventOn = value;
                    RaisePropertyChanged(() => InputCardRelayEventOn);
                }
            }
        }

        private InputCardRelayEventOffViewModel m_InputCardRelayEventOff;
        public InputCardRelayEventOffViewModel InputCardRelayEventOff
        {
            get
            {
                return m_InputCardRelayEventOff;
            }
            set
            {
                if (m_InputCardRelayEventOff != value)
                {
                    m_InputCardRelayEventOff = value;
                    RaisePropertyChanged(() => InputCardRelayEventOff);
                }
            }
        }

        private TextBoxIntegerValidatorViewModel m_ActivationDuration;
        public TextBoxIntegerValidatorViewModel ActivationDuration
        {
            get
            {
                return m_ActivationDuration;
            }
            set
            {
                if (m_ActivationDuration != value)
                {
                    m_ActivationDuration = value;
                    RaisePropertyChanged(() => ActivationDuration);
                }
            }
        }

        /// <summary>
        /// Builds a new configuration on every read from the children's current selections; the
        /// duration text is parsed with the invariant culture into a byte, so it must hold a whole
        /// number from 0 to 255.
        /// </summary>
        public InputCardRelayConfiguration Value
        {
            get
            {
                return new InputCardRelayConfiguration(
                                    ActivationType.SelectedItem,
                                    InputCardRelayEventOn.SelectedItem,
                                    InputCardRelayEventOff.SelectedItem,
                                    byte.Parse(ActivationDuration.Value, CultureInfo.InvariantCulture));
            }
        }

        #endregion Proprietes

        #region Methodes
        /// <summary>
        /// Launch the begin edit of the values
        /// </summary>
        public override void BeginEdit()
        {
            // Passes to each child in turn; this class holds no editable value of its own, so the
            // children's edit state is the whole edit state.
            ActivationType.BeginEdit();
            InputCardRelayEventOn.BeginEdit();
            InputCardRelayEventOff.BeginEdit();
            ActivationDuration.BeginEdit();
        }

        /// <summary>
        /// Launch the cancel edit of the values
        /// </summary>
        public override void CancelEdit()
        {
            ActivationType.CancelEdit();
            InputCardRelayEventOn.CancelEdit();
            InputCardRelayEventOff.CancelEdit();
            ActivationDuration.CancelEdit();
        }

        /// <summary>
        /// Launch the end edit of the values
        /// </summary>
        public override void EndEdit()
        {
            ActivationType.EndEdit();
            InputCardRelayEventOn.EndEdit();
            InputCardRelayEventOff.EndEdit();
            ActivationDuration.EndEdit();
        }

        /// <summary>
        /// Only the duration box carries localized text set by this class; the choosers were given
        /// empty titles, so nothing of theirs is reset here.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            ActivationDuration.Title = LocalizationStrings.ActivationDuration;
            ActivationDuration.Description = string.Empty;
            ActivationDuration.UnitValue = LocalizationStrings.Second;
        }

        /// <summary>
        /// Shared handler for the on-event, off-event and duration children: raises the change
        /// again with this object as the source, keeping the child's old and new values, so
        /// listeners see one event stream for the whole relay.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            //Déclenche l'événement du changement d'état du view model.
            if (ValueChanged != null)
            {
                ValueChanged(this, lastValue, newValue);
            }
        }

        private void OnActivationTypeChanged(object source, object lastValue, object newValue)
        {
            //we take the value and turn it in good enum
            var activationType = newValue is InputCardRelayActivationType ? (InputCardRelayActivationType) newValue :
                                                                            ActivationType.GetActivationTypeByEnumChooserIndex((int) newValue);

            // newValue is either the enum itself, as the constructor passes it, or otherwise is
            // cast to int and mapped by ActivationType from a chooser index; the switch then sets
            // which children are editable.
            switch (activationType)
            {
                // Inactive: nothing is editable, and the duration range goes back to the general
                // minimum and maximum.
                case InputCardRelayActivationType.Inactive:
                    InputCardRelayEventOn.IsEnabled  = false;
                    InputCardRelayEventOff.IsEnabled = false;
                    ActivationDuration.IsEnabled     = false;
                    ActivationDuration.EditValidator(m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMin(), m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMax());
                    RelayConfigurationFourHeaders = false;
                    break;

                // Bistable: both the on and off events apply, so the four-header layout is
                // switched on; the duration stays disabled.
                case InputCardRelayActivationType.Bistable:
                    InputCardRelayEventOn.IsEnabled  = true;
                    InputCardRelayEventOff.IsEnabled = true;
                    ActivationDuration.IsEnabled     = false;
                    ActivationDuration.EditValidator(m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMin(), m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMax());
                    RelayConfigurationFourHeaders = true;
                    break;

                // Impulsional: only the on event is editable.
                case InputCardRelayActivationType.Impulsional:
                    InputCardRelayEventOn.IsEnabled  = true;
                    InputCardRelayEventOff.IsEnabled = false;
                    ActivationDuration.IsEnabled     = false;
                    ActivationDuration.EditValidator(m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMin(), m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMax());
                    RelayConfigurationFourHeaders = false;
                    break;

                // Timer is the only mode with an editable duration and the only one whose lower
                // bound is the timer minimum; the other cases restore the general minimum, so
                // leaving Timer undoes it. Example: choosing Timer enables the on event and the
                // duration and sets the range from the timer minimum to the general maximum.
                case InputCardRelayActivationType.Timer:
                    InputCardRelayEventOn.IsEnabled  = true;
                    InputCardRelayEventOff.IsEnabled = false;
                    ActivationDuration.IsEnabled     = true;
                    ActivationDuration.EditValidator(m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMinTimer(), m_CurrentAlarmSystem.GetRelayConfigurationActivationDurationMax());
                    RelayConfigurationFourHeaders = false;
                    break;
            }
            // Raised after the children are reconfigured, and also for an activation type no case
            // matches, in which case the enabled flags and the range stay as they were.
            if (ValueChanged != null)
            {
                ValueChanged(this, lastValue, newValue);
            }
        }

        /// <summary>
        /// Nettoie les ressources utilisées par le view model.
        /// </summary>
        public override void Cleanup()
        {
            //Appel la méthode de base.
            base.Cleanup();

            //Dé-enregistrement des events
            if (ActivationType != null)
            {
                // Each child is unsubscribed before its own Cleanup and is then set to null, so a
                // later event from it cannot reach this object; the null checks let Cleanup run
                // more than once.
                ActivationType.ValueChanged -= OnActivationTypeChanged;
                ActivationType.Cleanup();
                ActivationType = null;
            }

            if (InputCardRelayEventOn != null)
            {
                InputCardRelayEventOn.ValueChanged -= OnValueChanged;
                InputCardRelayEventOn.Cleanup();
                InputCardRelayEventOn = null;
            }

            if (InputCardRelayEventOff != null)
            {
                InputCardRelayEventOff.ValueChanged -= OnValueChanged;
                InputCardRelayEventOff.Cleanup();
                InputCardRelayEventOff = null;
            }

            if (ActivationDuration != null)
            {
                ActivationDuration.ValueChanged -= OnValueChanged;
                ActivationDuration.Cleanup();
                ActivationDuration = null;

            }
        }

        public override void Validate()
        {
           // Reset first, so a run in which every child is already null reports success.
           m_ValidationSucceed = true;

            if (ActivationType != null)
            {
                ActivationType.Validate();
            }

            if (InputCardRelayEventOn != null)
            {
                InputCardRelayEventOn.Validate();
            }

            if (InputCardRelayEventOff != null)
            {
                InputCardRelayEventOff.Validate();
            }

            if (ActivationDuration != null)
            {
                ActivationDuration.Validate();
            }

            // A null child, as after Cleanup, counts as valid; otherwise its IsValid, refreshed
            // just above, decides, and all four must pass.
            m_ValidationSucceed =    (ActivationType == null || (ActivationType != null && ActivationType.IsValid)) &&
                                     (InputCardRelayEventOn == null || (InputCardRelayEventOn != null && InputCardRelayEventOn.IsValid)) &&
                                     (InputCardRelayEventOff == null || (InputCardRelayEventOff != null && InputCardRelayEventOff.IsValid)) &&
                                     (ActivationDuration == null || (ActivationDuration != null && ActivationDuration.IsValid));
        }

        #endregion Methodes
    }
}
