using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Microsoft.Practices.Unity;
using Store = System.Collections.ObjectModel;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// The view model of the summary of the complete alarm system.
    /// </summary>
    public class AlarmSystemCompleteSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The view model of the summary of the alarm system in the complete alarm system.
        /// </summary>
        private AlarmSystemSummaryViewModel m_AlarmSystemSummaryContext;

        /// <summary>
        /// The view model of the summary of the plug.
        /// </summary>
        private PlugSummaryViewModel m_PlugSummaryContext;

        /// <summary>
        /// The view model of the summary of input card.
        /// </summary>
        private InputCardSummaryViewModel m_InputCardSummaryContext;

        /// <summary>
        /// Gets or sets the view model of the summary of the alarm system in the complete alarm system.
        /// </summary>
        /// <value>The view model of the summary of the alarm system in the complete alarm system.</value>
        public AlarmSystemSummaryViewModel AlarmSystemSummaryContext
        {
            get { return m_AlarmSystemSummaryContext; }
            set
            {
                if (m_AlarmSystemSummaryContext != value)
                {
                    m_AlarmSystemSummaryContext = value;
                    RaisePropertyChanged(() => AlarmSystemSummaryContext);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model of the summary of the plug.
        /// </summary>
        /// <value>The view model of the summary of the plug.</value>
        public PlugSummaryViewModel PlugSummaryContext
        {
            get { return m_PlugSummaryContext; }
            set
            {
                if (m_PlugSummaryContext != value)
                {
                    m_PlugSummaryContext = value;
                    RaisePropertyChanged(() => PlugSummaryContext);
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model of the summary of input card.
        /// </summary>
        /// <value>The view model of the summary of input card.</value>
        public InputCardSummaryViewModel InputCardSummaryContext
        {
            get { return m_InputCardSummaryContext; }
            set
            {
                if (m_InputCardSummaryContext != value)
                {
                    m_InputCardSummaryContext = value;
                    RaisePropertyChanged(() => InputCardSummaryContext);
                }
            }
        }

        /// <summary>
        /// Gets the collection of the view model of the summary of the hand badge.
        /// </summary>
        /// <value>The collection of the view model of the summary of the hand badge.</value>
        public IList<HandBadgeSummaryViewModel> HandBadgeSummaryContexts { get; private set; }

        /// <summary>
        /// The alarm system status.
        /// </summary>
        private GenericAlarmSystemSynthesisStatus m_AlarmSystemStatus;

        /// <summary>
        /// Gets or sets the alarm system status.
        /// </summary>
        /// <value>The alarm system status.</value>
        public GenericAlarmSystemSynthesisStatus AlarmSystemStatus
        {
            get { return m_AlarmSystemStatus; }
            set
            {
                if (!Equals(value, m_AlarmSystemStatus))
                {
                    m_AlarmSystemStatus = value;
                    RaisePropertyChanged(() => AlarmSystemStatus);
                }
            }
        }

        /// <summary>
        /// Is there a plug connected?
        /// </summary>
        private bool m_HasPlug;

        /// <summary>
        /// Gets or sets a value indicating whether [this is a plug].
        /// </summary>
        /// <value><c>true</c> if [this is a plug]; otherwise, <c>false</c>.</value>
        public bool HasPlug
        {
            get { return m_HasPlug; }
            set
            {
                if (m_HasPlug != value)
                {
                    m_HasPlug = value;
                    RaisePropertyChanged(() => HasPlug);
                }
            }
        }

        /// <summary>
        /// Is there a input card connected?
        /// </summary>
        private bool m_HasInputCard;

        /// <summary>
        /// Gets or sets a value indicating whether this instance has input card.
        /// </summary>
        /// <value><c>true</c> if this instance has input card; otherwise, <c>false</c>.</value>
        public bool HasInputCard
        {
            get { return m_HasInputCard; }
            set
            {
                if (m_HasInputCard != value)
                {
                    m_HasInputCard = value;
                    RaisePropertyChanged(() => HasInputCard);
                }
            }
        }

        /// <summary>
        /// Indicates whether the complete alarm system has hand badges.
        /// </summary>
        private bool m_HasHandBadges;

        /// <summary>
        /// Gets or sets a value indicating whether this instance has hand badges.
        /// </summary>
        /// <value><c>true</c> if this instance has hand badges; otherwise, <c>false</c>.</value>
        public bool HasHandBadges
        {
            get { return m_HasHandBadges; }
            set
            {
                if (m_HasHandBadges != value)
                {
                    m_HasHandBadges = value;
                    RaisePropertyChanged(() => HasHandBadges);
                }
            }
        }

        #region Constructs

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemCompleteSummaryViewModel"/> class.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        public AlarmSystemCompleteSummaryViewModel(IConfigurationService configurationService)
        {
            // The container is expected to supply the service; a null here is logged and rejected,
            // so every later check of the field for null only guards against use after Cleanup.
            if(configurationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
            HandBadgeSummaryContexts = new Store.ObservableCollection<HandBadgeSummaryViewModel>();
        }

        #endregion //Constructs

        #region Methods

        /// <summary>
        /// Initialize the model.
        /// </summary>
        private void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                // Clearing first keeps a second run from adding the badges twice, although
                // SetAsPrintableViewModel only calls this once per instance.
                HandBadgeSummaryContexts.Clear();

                AlarmSystemDeviceBo alarmSystem = m_ConfigurationService.CurrentAlarmSystem;

                // A fresh child is resolved from the container on every run, so it reads the
                // current alarm system at that moment rather than reusing older values.
                AlarmSystemSummaryContext = Container.Resolve<AlarmSystemSummaryViewModel>();
                AlarmSystemSummaryContext.Initialize();


                // The plug and input card summaries are created only when the device has them;
                // otherwise their contexts stay null and the flags stay false, and the view is
                // expected to use the flags to hide the sections.
                if (alarmSystem != null && alarmSystem.PlugDevices.Any())
                {
                    PlugSummaryContext = Container.Resolve<PlugSummaryViewModel>();
                    PlugSummaryContext.Initialize();

                    // The flag is set only after the child is initialized, so the section shows up
                    // with data already filled in.
                    HasPlug = true;
                }
                if (alarmSystem != null && alarmSystem.IsInputCardConnected)
                {
                    // Just one input card for the moment

                    InputCardSummaryContext = Container.Resolve<InputCardSummaryViewModel>();
                    InputCardSummaryContext.Initialize();

                    HasInputCard = true;
                }

                // Only devices that carry service codes can list hand badges; any other device, or
                // a null one, leaves the badge list empty and HasHandBadges false.
                if (alarmSystem is IDeviceWithServiceCodes)
                {
                    var alarmSystemWithServiceCodeDevice = alarmSystem as IDeviceWithServiceCodes;
                    var handBadges = alarmSystemWithServiceCodeDevice.GetServiceCodes()
                        .Where(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)).ToList();
                    if (handBadges.Any())
                    {
                        HasHandBadges = true;

                        foreach (var handBadge in handBadges)
                        {
                            // Each badge gets its own resolved view model, initialized with the
                            // mother device so that it can look up the serial number and the
                            // reference of that one code.
                            var handBadgeSummaryContext = Container.Resolve<HandBadgeSummaryViewModel>();
                            handBadgeSummaryContext.Initialize(alarmSystemWithServiceCodeDevice, handBadge);

                            HandBadgeSummaryContexts.Add(handBadgeSummaryContext);
                        }
                    }
                }

                // The status is resolved even when there is no current alarm system; in that case
                // the cast passes null to Initialize.
                AlarmSystemStatus = Container.Resolve<GenericAlarmSystemSynthesisStatus>();
                AlarmSystemStatus.Initialize(m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo);
            }
        }
        public override void Cleanup()
        {
            base.Cleanup();

            // Dropping the service reference makes any later Initialize call do nothing.
            m_ConfigurationService = null;
        }

        /// <summary>
        /// Initialization runs only on the first print request; later calls keep the data already
        /// built, even if the parameters differ.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                Initialize();

                IsPrinting = true;
            }
        }

        #endregion //Methods
    }
}
