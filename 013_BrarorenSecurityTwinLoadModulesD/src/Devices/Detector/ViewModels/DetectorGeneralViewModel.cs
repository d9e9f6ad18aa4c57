/*
 * Builds the detector's general configuration screen out of up to two child view models. The main
 * parameter set is created whenever both business objects are supplied, and the extra set is
 * created only when the detector is a DetectorDevice704Bo. Initialize must run first; until then
 * there are no children, so Validate, SetAsPrintableViewModel and Cleanup have nothing to act on.
 * Each child's ValueChanged is forwarded upward as a single notification carrying this object and
 * no values.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Class associated to the Detector General Configuration screen.
    /// </summary>
    public class DetectorGeneralViewModel : CommonDeviceViewModel
    {
        private IDetectorDeviceBo m_Detector;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private DetectorGeneralMainViewModel m_MainGeneralParameters;
        private DetectorGeneralCarirViewModel m_CarirGeneralParameters;
        /// <summary>
        /// Becomes true only when Initialize finds a DetectorDevice704Bo; nothing in this class
        /// sets it back to false, not even Cleanup.
        /// </summary>
        private bool m_CarirGeneralParametersIsVisible;
        /// <summary>
        /// Gets or sets the general parameters.
        /// </summary>
        /// <value>
        /// The general parameters.
        /// </value>
        public DetectorGeneralMainViewModel MainGeneralParameters
        {
            get { return m_MainGeneralParameters; }
            set
            {
                if (m_MainGeneralParameters != value)
                {
                    m_MainGeneralParameters = value;
                    RaisePropertyChanged(() => MainGeneralParameters);
                }
            }
        }

        /// <summary>
        /// Gets or sets the carir general parameters.
        /// </summary>
        /// <value>
        /// The carir general parameters.
        /// </value>
        public DetectorGeneralCarirViewModel CarirGeneralParameters
        {
            get { return m_CarirGeneralParameters; }
            set
            {
                if (m_CarirGeneralParameters != value)
                {
                    m_CarirGeneralParameters = value;
                    RaisePropertyChanged(() => CarirGeneralParameters);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the carir parameters are visible.
        /// </summary>
        /// <value>
        /// If the carir parameters are visible.
        /// </value>
        public bool CarirGeneralParametersIsVisible
        {
            get { return m_CarirGeneralParametersIsVisible; }
            set
            {
                if (!Equals(value, m_CarirGeneralParametersIsVisible))
                {
                    m_CarirGeneralParametersIsVisible = value;
                    RaisePropertyChanged(() => CarirGeneralParametersIsVisible);
                }
            }
        }

        #region Events

        /// <summary>
        ///     Delegate for the value changed event.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion

        #region Constructor

        public DetectorGeneralViewModel()
        {

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the specified detector.
        /// </summary>
        /// <param name="detector">The detector.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IDetectorDeviceBo detector)
        {
            // Both references are stored before the null check, so a null argument still
            // overwrites them while leaving the children uncreated.
            m_Detector = detector;
            m_AlarmSystem = alarmSystem;
            if (m_AlarmSystem != null && m_Detector != null)
            {
                // The child is resolved from the container rather than constructed, so it receives
                // its own dependencies, and it must be initialized with the same business objects
                // before use.
                MainGeneralParameters = Container.Resolve<DetectorGeneralMainViewModel>();
                MainGeneralParameters.Initialize(m_AlarmSystem, m_Detector);
                MainGeneralParameters.ValueChanged += OnValueChanged;
                // Only this detector type gets the extra section; for any other type
                // CarirGeneralParameters stays null and both Validate and printing skip it.
                if (m_Detector is DetectorDevice704Bo)
                {
                    CarirGeneralParametersIsVisible = true;
                    CarirGeneralParameters = Container.Resolve<DetectorGeneralCarirViewModel>();
                    // The extra section is handed the already initialized main view model, so the
                    // main one must be created and initialized before this line.
                    CarirGeneralParameters.Initialize(MainGeneralParameters, m_AlarmSystem, m_Detector as DetectorDevice704Bo);
                    CarirGeneralParameters.ValueChanged += OnValueChanged;
                }
            }
        }

        /// <summary>
        /// The child's source and values are discarded, so a listener learns only that something on
        /// this screen changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (MainGeneralParameters != null)
            {
                // The handler is detached before the child is cleaned up and released, so a late
                // change from the old child cannot reach this view model's listeners.
                MainGeneralParameters.ValueChanged -= OnValueChanged;
                MainGeneralParameters.Cleanup();
                MainGeneralParameters = null;
            }
            if (CarirGeneralParameters != null)
            {
                CarirGeneralParameters.ValueChanged -= OnValueChanged;
                CarirGeneralParameters.Cleanup();
                CarirGeneralParameters = null;
            }
        }

        /// <summary>
        /// Validates fields.
        /// </summary>
        public override void Validate()
        {
            // Children validate first so their IsValid and Error reflect current input before the
            // combined result is computed.
            if (MainGeneralParameters != null)
            {
                MainGeneralParameters.Validate();
            }
            if (CarirGeneralParameters != null)
            {
                CarirGeneralParameters.Validate();
            }
            // A child that does not exist counts as valid. For example, a valid main set and no
            // extra set gives true, and both children absent also gives true.
            m_ValidationSucceed = (MainGeneralParameters == null || (MainGeneralParameters != null && MainGeneralParameters.IsValid)) &&
                                (CarirGeneralParameters == null || (CarirGeneralParameters != null && CarirGeneralParameters.IsValid));
            if (!m_ValidationSucceed)
            {
                // The extra set is checked second, so when both children are invalid with
                // messages, its Error replaces the main one's.
                if (MainGeneralParameters != null && (!MainGeneralParameters.IsValid && !string.IsNullOrEmpty(MainGeneralParameters.Error))) Error = MainGeneralParameters.Error;
                if (CarirGeneralParameters != null && (!CarirGeneralParameters.IsValid && !string.IsNullOrEmpty(CarirGeneralParameters.Error))) Error = CarirGeneralParameters.Error;
            }
        }

        /// <summary>
        /// Sets as printable.
        /// </summary>
        /// <param name="parameters">Printed parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes the conversion happen once; every later call does nothing.
            if (!IsPrinting)
            {
                if (MainGeneralParameters != null) MainGeneralParameters.SetAsPrintableViewModel(parameters);
                if (CarirGeneralParameters != null) CarirGeneralParameters.SetAsPrintableViewModel(parameters);
                IsPrinting = true;
            }
        }
        #endregion
    }
}
