/*
 * Holds the General tab of an alarm system as two sections, main general parameters and
 * auto-launch with open issues. Both are resolved from the Unity container and fed the same
 * IAlarmSystemDeviceBo. Initialize creates and wires both sections, and their ValueChanged events
 * fan in to one handler that raises this tab's ValueChanged. Validate, SetAsPrintableViewModel and
 * Cleanup each pass on to whichever sections exist. Cleanup unhooks and drops the sections, so
 * Initialize must run again before the tab has content.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Class associated to the alarm system General tab: the main general parameters and the
    /// auto-launch with open issues section.
    /// </summary>
    public class GeneralAlarmSystemViewModel : CommonDeviceViewModel
    {
        /// <summary>
        /// Kept from Initialize; when Initialize gets null, no section is built from it.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private MainGeneralParametersViewModel m_MainGeneralParameters;
        private AutoLaunchCloseIssuesViewModel m_AutoLaunchCloseIssues;

        /// <summary>
        /// Gets or sets the main general parameters.
        /// </summary>
        public MainGeneralParametersViewModel MainGeneralParameters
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
        /// Gets or sets the auto-launch with open issues parameters.
        /// </summary>
        public AutoLaunchCloseIssuesViewModel AutoLaunchCloseIssues
        {
            get { return m_AutoLaunchCloseIssues; }
            set
            {
                if (m_AutoLaunchCloseIssues != value)
                {
                    m_AutoLaunchCloseIssues = value;
                    RaisePropertyChanged(() => AutoLaunchCloseIssues);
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

        /// <summary>
        /// Sections stay null until Initialize is given a non-null alarm system.
        /// </summary>
        public GeneralAlarmSystemViewModel()
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the sections of the specified alarm system.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            m_AlarmSystem = alarmSystem;
            // A null alarm system leaves the sections untouched, so every later member checks each
            // section for null before using it.
            if (m_AlarmSystem != null)
            {
                MainGeneralParameters = Container.Resolve<MainGeneralParametersViewModel>();
                // Each section is initialized before its handler is attached, so any ValueChanged
                // it raises while initializing is not forwarded.
                MainGeneralParameters.Initialize(m_AlarmSystem);
                MainGeneralParameters.ValueChanged += OnValueChanged;

                AutoLaunchCloseIssues = Container.Resolve<AutoLaunchCloseIssuesViewModel>();
                AutoLaunchCloseIssues.Initialize(m_AlarmSystem);
                AutoLaunchCloseIssues.ValueChanged += OnValueChanged;
            }
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // The section's last and new values are dropped and sent as null, so listeners learn
            // only that something on this tab changed.
            if (ValueChanged != null)
            {
                // Changes from either section are forwarded with this tab as the source.
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Each section is unhooked before its own Cleanup, so anything it raises while
            // cleaning up no longer reaches this tab's listeners. Setting the property to null
            // also raises PropertyChanged.
            if (MainGeneralParameters != null)
            {
                MainGeneralParameters.ValueChanged -= OnValueChanged;
                MainGeneralParameters.Cleanup();
                MainGeneralParameters = null;
            }
            if (AutoLaunchCloseIssues != null)
            {
                AutoLaunchCloseIssues.ValueChanged -= OnValueChanged;
                AutoLaunchCloseIssues.Cleanup();
                AutoLaunchCloseIssues = null;
            }
        }

        /// <summary>
        /// Validates fields.
        /// </summary>
        public override void Validate()
        {
            if (MainGeneralParameters != null)
            {
                MainGeneralParameters.Validate();
            }
            if (AutoLaunchCloseIssues != null)
            {
                AutoLaunchCloseIssues.Validate();
            }
            // A missing section counts as valid; for example, with AutoLaunchCloseIssues null the
            // result depends only on MainGeneralParameters.IsValid.
            m_ValidationSucceed = (MainGeneralParameters == null || MainGeneralParameters.IsValid) &&
                                (AutoLaunchCloseIssues == null || AutoLaunchCloseIssues.IsValid);
            if (!m_ValidationSucceed)
            {
                // Only the messages of invalid sections with a non-empty Error are copied, and the
                // second line runs after the first. So when both sections fail, Error ends as the
                // auto-launch section's message.
                if (MainGeneralParameters != null && !MainGeneralParameters.IsValid && !string.IsNullOrEmpty(MainGeneralParameters.Error)) Error = MainGeneralParameters.Error;
                if (AutoLaunchCloseIssues != null && !AutoLaunchCloseIssues.IsValid && !string.IsNullOrEmpty(AutoLaunchCloseIssues.Error)) Error = AutoLaunchCloseIssues.Error;
            }
        }

        /// <summary>
        /// Sets as printable.
        /// </summary>
        /// <param name="parameters">Printed parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this one-shot: a second call while IsPrinting is true passes
            // nothing to the sections.
            if (!IsPrinting)
            {
                if (MainGeneralParameters != null) MainGeneralParameters.SetAsPrintableViewModel(parameters);
                if (AutoLaunchCloseIssues != null) AutoLaunchCloseIssues.SetAsPrintableViewModel(parameters);
                IsPrinting = true;
            }
        }
        #endregion
    }
}
