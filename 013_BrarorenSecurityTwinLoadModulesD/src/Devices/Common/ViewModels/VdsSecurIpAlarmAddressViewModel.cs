using System;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Helper class to wrap a vds alarm address
    /// </summary>
    public class VdsSecurIpAlarmAddressViewModel : BaseConfigurationParameterViewModel
    {
        #region Members

        /// <summary>
        /// Stores the value to enable or disable an alarm function
        /// </summary>
        private FunctionStateViewModel m_ActivationValue;

        /// <summary>
        /// Stores the numeric value belonging to the alarm address
        /// </summary>
        private NumericUpDownViewModel m_NumericValue;

        /// <summary>
        /// Stores if the numeric value is enabled or disabled
        /// </summary>
        private bool m_IsNumericEnabled;

        /// <summary>
        /// A copy for edit use
        /// </summary>
        private bool m_IsNumericEnabledCopy;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value to enable or disable an alarm function
        /// </summary>
        public FunctionStateViewModel ActivationValue
        {
            get { return m_ActivationValue; }
            set
            {
                // A reference comparison, so assigning the same instance raises no notification.
                if (m_ActivationValue != value)
                {
                    m_ActivationValue = value;
                    RaisePropertyChanged(() => ActivationValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the numeric value belonging to the alarm address
        /// </summary>
        public NumericUpDownViewModel NumericValue
        {
            get { return m_NumericValue; }
            set
            {
                if (m_NumericValue != value)
                {
                    m_NumericValue = value;
                    RaisePropertyChanged(() => NumericValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the numeric value is enabled or disabled
        /// </summary>
        public bool IsNumericEnabled
        {
            get { return m_IsNumericEnabled; }
            set
            {
                // An unchanged value raises neither PropertyChanged nor ValueChanged.
                if (m_IsNumericEnabled != value)
                {
                    m_IsNumericEnabled = value;
                    RaisePropertyChanged(() => IsNumericEnabled);
                    // The enabled flag counts as a value change, so listeners learn about it as
                    // well as bindings.
                    NotifyValueChanged();
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="VdsSecurIpAlarmAddressViewModel"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="activationValue">The state of the alarm address.</param>
        /// <param name="numericValue">The numeric value for the address configuration.</param>
        /// <param name="min">The minimal numeric value.</param>
        /// <param name="max">The maximum numeric value.</param>
        public VdsSecurIpAlarmAddressViewModel(string title, string description, AlarmSystemFunctionState activationValue, int numericValue, int min, int max)
            : base(title, description)
        {
            ActivationValue = new FunctionStateViewModel(title, description, activationValue);
            // Subscribed before NumericValue is created, and unsubscribed in Cleanup to release
            // the reference to this instance.
            ActivationValue.ValueChanged += OnValueChangedActivation;

            // Step width 1 and 0 decimal places keep the value a whole number between min and max.
            NumericValue = new NumericUpDownViewModel(title, description, numericValue, 1, min, max, 0);
            NumericValue.ValueChanged += OnValueChanged;

            // Runs after both children exist, because it reads the activation state and sets the
            // flag that listeners of the numeric value depend on.
            EnableNumericValueFromEnum();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Enables the numeric value depending on the configuration of the Enum value.
        /// </summary>
        private void EnableNumericValueFromEnum()
        {
            EnableNumericValue(ActivationValue.SelectedItem == AlarmSystemFunctionState.Active);
        }

        /// <summary>
        /// Sets if the numeric value will be enabled or disabled.
        /// </summary>
        /// <param name="newValueActive">if set to <c>false</c> [activation value is inactive].</param>
        private void EnableNumericValue(bool newValueActive)
        {
            // Both conditions must hold; when the entry itself is disabled, an active state does
            // not enable the numeric field.
            IsNumericEnabled = IsEnabled && newValueActive;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Frees any bindings to external objects
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // A null check lets Cleanup run more than once without failing.
            if (null != m_ActivationValue)
            {
                // Handlers are removed before the child is cleaned up and released, so a late
                // event does not reach this instance.
                m_ActivationValue.ValueChanged -= OnValueChangedActivation;
                m_ActivationValue.Cleanup();
                m_ActivationValue = null;
            }

            if (null != m_NumericValue)
            {
                m_NumericValue.ValueChanged -= OnValueChanged;
                m_NumericValue.Cleanup();
                m_NumericValue = null;
            }
        }

        /// <summary>
        /// Validates the data against the desired schema
        /// </summary>
        public override void Validate()
        {
            // Run the validation for the activation address value
            ActivationValue.Validate();

            // Set the first returned error
            if (ActivationValue.IsValid)
            {
                Error = string.Empty;
            }
            else
            {
                Error = ActivationValue.Error;
            }

            // Run the validation for the numeric value
            NumericValue.Validate();

            // Set the first returned error
            if (NumericValue.IsValid)
            {
                Error = ActivationValue.IsValid ? string.Empty : ActivationValue.Error;
            }
            else
            {
                Error = ActivationValue.IsValid ? NumericValue.Error : ActivationValue.Error;
            }


        }

        /// <summary>
        /// Begins an edit on an object.
        /// </summary>
        public override void BeginEdit()
        {
            ActivationValue.BeginEdit();
            NumericValue.BeginEdit();
            // The flag is copied after the child edits begin, so a later CancelEdit can restore
            // all three together.
            m_IsNumericEnabledCopy = m_IsNumericEnabled;
        }

        /// <summary>
        /// Discards changes since the last <see cref="M:System.ComponentModel.IEditableObject.BeginEdit"/> call.
        /// </summary>
        public override void CancelEdit()
        {
            ActivationValue.CancelEdit();
            NumericValue.CancelEdit();
            // Restored through the property rather than the field, so bindings and ValueChanged
            // listeners see the reverted flag.
            IsNumericEnabled = m_IsNumericEnabledCopy;
        }

        /// <summary>
        /// Pushes changes since the last BeginEdit or IBindingList.AddNew call into the underlying object.
        /// </summary>
        public override void EndEdit()
        {
            ActivationValue.EndEdit();
            NumericValue.EndEdit();
            // The committed flag becomes the new baseline for the next CancelEdit.
            m_IsNumericEnabledCopy = m_IsNumericEnabled;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Indicates a value changed in the view model
        /// </summary>
        private void NotifyValueChanged()
        {
            // Call the value changed event
            if ((null != ValueChanged))
            {
                // No old or new value is passed; listeners re-read the properties of this
                // instance.
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Will be called when the <see cref="BaseConfigurationParameterViewModel.ValueChanged"/> event is fired.
        /// </summary>
        /// <param name="source">The source which raised the event.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChangedActivation(object source, object lastValue, object newValue)
        {
            // Both values are converted to int so the enum state can be compared by number; a null
            // value converts to 0.
            var checkLast = Convert.ToInt32(lastValue);
            var checkNew = Convert.ToInt32(newValue);
            // The numeric field is enabled only when the state moves from 0 to 1, and only while
            // this entry is enabled; every other transition, including 1 to 1 or 0 to 2, disables
            // it.
            EnableNumericValue(checkLast == 0 && checkNew == 1);
            // Raised even when IsNumericEnabled did not change, so a pure state change still
            // reaches listeners.
            NotifyValueChanged();
        }

        /// <summary>
        /// Will be called when the <see cref="BaseConfigurationParameterViewModel.ValueChanged"/> event is fired.
        /// </summary>
        /// <param name="source">The source which raised the event.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            NotifyValueChanged();
        }

        #endregion
    }
}
