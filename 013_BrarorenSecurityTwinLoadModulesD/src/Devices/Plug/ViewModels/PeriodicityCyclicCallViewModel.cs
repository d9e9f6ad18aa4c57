/*
 * Holds a numeric periodicity that is kept within an inclusive minimum–maximum range, together
 * with a nested call-cycle period selector. The constructor sets the labels and bounds first, then
 * the initial periodicity, then builds the period view model and forwards its change
 * notifications. Changes to either value are reported through the shared ValueChanged delegate
 * with this object as the source. BeginEdit, CancelEdit and EndEdit keep a snapshot of the
 * periodicity and pass each edit step on to the nested period.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using Localization;

    using Braroren.Security.TwinLoad.Core.ViewModels.Common;

    public class PeriodicityCyclicCallViewModel : BaseConfigurationParameterViewModel
    {
        #region Attributes

        /// <summary>
        /// Current value; it stays 0 until the setter accepts a value inside the bounds.
        /// </summary>
        private byte m_Periodicity;
        /// <summary>
        /// Snapshot taken by BeginEdit and EndEdit, and restored by CancelEdit.
        /// </summary>
        private byte m_PeriodicityCopy;
        /// <summary>
        /// Inclusive bounds read by the Periodicity setter; changing them later does not re-check
        /// the current value.
        /// </summary>
        private int m_MaximumPeriodicity;
        private int m_MinimumPeriodicity;
        private string m_PeriodicityValueLabel;
        private string m_PeriodicityLabel;
        private PlugCallCyclePeriodeViewModel m_Period;

        #endregion Attributes

        #region Constantes

        private const int CHANGE_VALUE = 1;
        private const int DECIMAL_PLACES_VALUE = 0;

        #endregion Constantes

        #region Properties

        /// <summary>
        /// Fixed values exposed as properties, so consumers read a step of 1 and zero decimal
        /// places.
        /// </summary>
        public int Change
        {
            get { return CHANGE_VALUE; }
        }

        public int DecimalPlaces
        {
            get { return DECIMAL_PLACES_VALUE; }
        }

        public byte Periodicity
        {
            get { return m_Periodicity; }
            set
            {
                // Values that are equal to the current one or outside the bounds are ignored
                // without any error. With min 1 and max 10, setting 5 is stored, while setting 12
                // leaves the old value in place.
                if ((m_Periodicity != value) &&
                    (value >= m_MinimumPeriodicity) &&
                    (value <= m_MaximumPeriodicity))
                {
                    // The event fires before the field is updated, so handlers receive the old
                    // value and the new value as separate arguments.
                    ValueChanged?.Invoke(this, m_Periodicity, value);
                    m_Periodicity = value;
                    RaisePropertyChanged(() => Periodicity);
                }
            }
        }

        public string PeriodicityValueLabel
        {
            get { return m_PeriodicityValueLabel; }
            set
            {
                if (m_PeriodicityValueLabel != value)
                {
                    m_PeriodicityValueLabel = value;
                    RaisePropertyChanged(() => PeriodicityValueLabel);
                }
            }
        }

        public string PeriodicityLabel
        {
            get { return m_PeriodicityLabel; }
            set
            {
                if (m_PeriodicityLabel != value)
                {
                    m_PeriodicityLabel = value;
                    RaisePropertyChanged(() => PeriodicityLabel);
                }
            }
        }

        public int MaximumPeriodicity
        {
            get { return m_MaximumPeriodicity; }
            set
            {
                if (m_MaximumPeriodicity != value)
                {
                    m_MaximumPeriodicity = value;
                    RaisePropertyChanged(() => MaximumPeriodicity);
                }
            }
        }

        public int MinimumPeriodicity
        {
            get { return m_MinimumPeriodicity; }
            set
            {
                if (m_MinimumPeriodicity != value)
                {
                    m_MinimumPeriodicity = value;
                    RaisePropertyChanged(() => MinimumPeriodicity);
                }
            }
        }

        public PlugCallCyclePeriodeViewModel Period
        {
            get { return m_Period; }
            set
            {
                if (m_Period != value)
                {
                    m_Period = value;
                    RaisePropertyChanged(() => Period);
                }
            }
        }

        #endregion Properties

        #region Constructor

        public PeriodicityCyclicCallViewModel(string title,
                                              string description,
                                              Business.Services.ServicesContract.Enumeration.Plug.PlugCallCyclePeriode selectedState,
                                              byte selectedPeriodicity,
                                              string periodicityLabel,
                                              string periodicityValueLabel,
                                              byte minPeriodicity,
                                              byte maxPeriodicity)
                                              : base(title, description)
        {
            // Bounds are assigned before Periodicity. Until then both are 0, so any non-zero
            // initial value would be rejected by the range check.
            PeriodicityLabel = periodicityLabel;
            PeriodicityValueLabel = periodicityValueLabel;
            MinimumPeriodicity = minPeriodicity;
            MaximumPeriodicity = maxPeriodicity;
            Periodicity = selectedPeriodicity;
            // Labels are passed as empty strings; the selector starts on the state passed to the
            // constructor.
            Period = new PlugCallCyclePeriodeViewModel(string.Empty, string.Empty, selectedState);
            // Any change to the period is reported through this object's ValueChanged, so
            // listeners subscribe in one place.
            Period.ValueChanged += OnValueChanged;
        }

        #endregion Constructor

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Replaces the nested view model as the source and passes its old and new values on
            // unchanged.
            ValueChanged?.Invoke(this, lastValue, newValue);
        }
        #region Methode Events

        public override void Cleanup()
        {
            base.Cleanup();

            // Detaches the forwarding handler before disposing the nested view model, so it no
            // longer holds a reference back to this object.
            if (Period != null)
            {
                Period.ValueChanged -= OnValueChanged;
                Period.Cleanup();
            }
        }

        public override void BeginEdit()
        {
            // Records the committed value that CancelEdit will return to.
            m_PeriodicityCopy = Periodicity;
            Period.BeginEdit();
        }

        public override void CancelEdit()
        {
            // Restores through the setter, so the range check applies and ValueChanged fires if
            // the value differs.
            Periodicity = m_PeriodicityCopy;
            Period.CancelEdit();
        }

        public override void EndEdit()
        {
            // Makes the current value the new baseline for later cancels.
            m_PeriodicityCopy = Periodicity;
            Period.EndEdit();
        }

        #endregion Methode Events
    }
}
