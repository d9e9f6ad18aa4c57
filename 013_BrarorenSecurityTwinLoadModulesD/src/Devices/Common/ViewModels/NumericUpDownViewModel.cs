namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using System.Globalization;

    using Core.ViewModels.Common;
    
    #endregion

    /// <summary>
    /// The numeric up down view model.
    /// </summary>
    public class NumericUpDownViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// The m_value.
        /// </summary>
        private decimal m_Value;

        /// <summary>
        /// The m_decimal places.
        /// </summary>
        private int m_DecimalPlaces;

        /// <summary>
        /// The m_change.
        /// </summary>
        private decimal m_Change;

        /// <summary>
        /// The m_minimum.
        /// </summary>
        private decimal m_Minimum;

        /// <summary>
        /// The m_maximum.
        /// </summary>
        private decimal m_Maximum;

        /// <summary>
        /// The m_unit value.
        /// </summary>
        private string m_UnitValue;
        
        /// <summary>
        /// The value copy.
        /// </summary>
        private decimal m_ValueCopy;

        /// <summary>
        /// The is enabled copy.
        /// </summary>
        private bool m_IsEnabledCopy;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the access code value changed.
        /// </summary>
        public ValueHasChanged AccessCodeValueChanged { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public decimal Value
        {
            get
            {
                // The getter clamps, but the field may hold a value out of range, because the
                // constructor stores it without a check. Example: min 0, max 10, stored 15 reads
                // as 10.
                if (this.m_Value > this.m_Maximum)
                {
                    return this.m_Maximum;
                }

                if (this.m_Value < this.m_Minimum)
                {
                    return this.m_Minimum;
                }

                return this.m_Value;
            }

            set
            {
                // An out-of-range assignment is dropped with no event; it is not clamped. The
                // comparison uses the raw field, not the clamped reading.
                if (this.m_Value != value && value >= this.m_Minimum && value <= this.m_Maximum)
                {
                    // Both callbacks run before the field is updated, so a handler that reads
                    // Value still sees the old value. The access-code callback gets
                    // invariant-culture text, e.g. "1.5".
                    if (this.AccessCodeValueChanged != null)
                    {
                        this.AccessCodeValueChanged(
                            this.m_Value.ToString(CultureInfo.InvariantCulture),
                            value.ToString(CultureInfo.InvariantCulture));
                    }

                    if (this.ValueChanged != null)
                    {
                        // The old value passed here is the raw field, which may lie outside the
                        // current bounds.
                        this.ValueChanged(this, this.m_Value, value);
                    }

                    this.m_Value = value;
                    this.RaisePropertyChanged(() => this.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the decimal places.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return this.m_DecimalPlaces;
            }

            set
            {
                if (this.m_DecimalPlaces != value)
                {
                    this.m_DecimalPlaces = value;
                    this.RaisePropertyChanged(() => this.DecimalPlaces);
                }
            }
        }

        /// <summary>
        /// Gets or sets the change.
        /// </summary>
        public decimal Change
        {
            get
            {
                return this.m_Change;
            }

            set
            {
                if (this.m_Change != value)
                {
                    this.m_Change = value;
                    this.RaisePropertyChanged(() => this.Change);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        public decimal Minimum
        {
            get
            {
                return this.m_Minimum;
            }

            set
            {
                if (this.m_Minimum != value)
                {
                    // Changing a bound does not re-check the stored value. Only the getter's clamp
                    // reflects it.
                    this.m_Minimum = value;
                    this.RaisePropertyChanged(() => this.Minimum);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        public decimal Maximum
        {
            get
            {
                return this.m_Maximum;
            }

            set
            {
                if (this.m_Maximum != value)
                {
                    this.m_Maximum = value;
                    this.RaisePropertyChanged(() => this.Maximum);
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit value.
        /// </summary>
        public string UnitValue
        {
            get
            {
                return this.m_UnitValue;
            }

            set
            {
                if (this.m_UnitValue != value)
                {
                    this.m_UnitValue = value;
                    this.RaisePropertyChanged(() => this.UnitValue);
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericUpDownViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The m_value.
        /// </param>
        /// <param name="change">
        /// The change.
        /// </param>
        /// <param name="minimum">
        /// The minimum.
        /// </param>
        /// <param name="maximum">
        /// The maximum.
        /// </param>
        /// <param name="decimalPlaces">
        /// The decimal places.
        /// </param>
        /// <param name="unitValue">
        /// The unit value.
        /// </param>
        public NumericUpDownViewModel(string title, string description, decimal value, decimal change, decimal minimum, decimal maximum, int decimalPlaces, string unitValue) : base(title, description)
        {
            // Fields are assigned directly: no range check, no ValueChanged and no
            // PropertyChanged.
            this.m_Value = value;
            this.m_Change = change;
            this.m_Minimum = minimum;
            this.m_Maximum = maximum;
            this.m_DecimalPlaces = decimalPlaces;
            this.m_UnitValue = unitValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericUpDownViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The m_value.
        /// </param>
        /// <param name="change">
        /// The change.
        /// </param>
        /// <param name="minimum">
        /// The minimum.
        /// </param>
        /// <param name="maximum">
        /// The maximum.
        /// </param>
        /// <param name="decimalPlaces">
        /// The decimal places.
        /// </param>
        public NumericUpDownViewModel(string title, string description, decimal value, decimal change, decimal minimum, decimal maximum, int decimalPlaces) : this(title, description, value, change, minimum, maximum, decimalPlaces, string.Empty)
        {
        }

        /// <summary>
        /// The disable.
        /// </summary>
        public void Disable()
        {
            this.IsEnabled = false;
        }

        /// <summary>
        /// The enable.
        /// </summary>
        public void Enable()
        {
            this.IsEnabled = true;
        }
        
        #region IEditableObject implementation
        /// <summary>
        /// The begin edit.
        /// </summary>
        public override void BeginEdit()
        {
            this.m_IsEnabledCopy = this.IsEnabled;
            // The raw field is captured, so an out-of-range start value is captured unclamped.
            this.m_ValueCopy = this.m_Value;
        }
        
        /// <summary>
        /// The cancel edit.
        /// </summary>
        public override void CancelEdit()
        {
            // The restore goes through the setter. If the copy is outside the current bounds, it
            // is silently ignored and the edited value stays.
            this.Value = this.m_ValueCopy;
            this.IsEnabled = this.m_IsEnabledCopy;
        }
        
        /// <summary>
        /// The end edit.
        /// </summary>
        public override void EndEdit()
        {
            // Commits the current state as the new cancel point.
            this.m_IsEnabledCopy = this.IsEnabled;
            this.m_ValueCopy = this.m_Value;
        }
        #endregion
    }
}
