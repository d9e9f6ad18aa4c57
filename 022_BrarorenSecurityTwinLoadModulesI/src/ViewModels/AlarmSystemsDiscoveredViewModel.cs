/*
 * Keeps a list of alarm systems found by a discovery service in step with that service, and offers
 * two ways out of the dialog: closing it, or switching to adding a distant installation. The
 * constructor subscribes to the service's three events and fills the list once. The
 * discovery-finished and dongle-disconnected events each queue a full reload on the UI dispatcher,
 * which reads the service again rather than using the event payload. Each reload raises the
 * IsDiscovering change, clears the observable list and rebuilds it with systems not yet known
 * placed first. When the view is navigated to without a dongle, the dialog immediately hands over
 * to the distant-installation flow.
 */
namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    using Microsoft.Practices.ObjectBuilder2;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// AlarmSystemsDiscoveredViewModel class.
    /// </summary>
    public class AlarmSystemsDiscoveredViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Describes CloseCommand.
        /// </summary>
        private DelegateCommand m_CloseCommand;

        /// <summary>
        /// Describes AddDistantInstallationCommand.
        /// </summary>
        private DelegateCommand m_AddDistantInstallationCommand;

        /// <summary>
        /// Describes alarmSystemService.
        /// </summary>
        private IAlarmSystemDiscoveredService m_AlarmSystemDiscoveredService;

        /// <summary>
        /// Describes DongleService.
        /// </summary>
        private IDongleService m_DongleService;

        /// <summary>
        /// Gets a value indicating whether the service is discovering alarms system.
        /// </summary>
        public bool IsDiscovering
        {
            get
            {
                // Reads the flag live from the service on every get and reports false without a
                // service; views only re-read it when Initialize or OnDiscoveringAlarmSystems
                // raises its change notification.
                return m_AlarmSystemDiscoveredService != null && m_AlarmSystemDiscoveredService.IsDiscovering;
            }
        }

        /// <summary>
        /// Gets the AlarmSystemsDiscovered.
        /// </summary>
        public IList<DisplayedAlarmSystemViewModel> AlarmSystemsDiscovered { get; private set; }

        /// <summary>
        /// Gets CloseCommand.
        /// </summary>
        /// <value>
        /// CloseCommand.
        /// </value>
        public DelegateCommand CloseCommand
        {
            get
            {
                // Created on first read and reused, so every binding gets the same command
                // instance; with no can-execute delegate it is always enabled.
                if (m_CloseCommand == null)
                {
                    m_CloseCommand = new DelegateCommand(CloseView);
                }

                return m_CloseCommand;
            }
        }

        /// <summary>
        /// Gets the AddDistantInstallationCommand.
        /// </summary>
        /// <value>
        /// AddDistantInstallationCommand.
        /// </value>
        public DelegateCommand AddDistantInstallationCommand
        {
            get
            {
                if (m_AddDistantInstallationCommand == null)
                {
                    // Executing it runs the same hand-over that OnNavigatedTo triggers when no
                    // dongle is connected.
                    m_AddDistantInstallationCommand = new DelegateCommand(NavigateToAddDistantInstallation);
                }

                return m_AddDistantInstallationCommand;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemsDiscoveredViewModel" /> class.
        /// </summary>
        /// <param name="alarmSystemDiscoveredService">The service of alarms system.</param>
        /// <param name="dongleService">The DongleService.</param>
        public AlarmSystemsDiscoveredViewModel(
            IAlarmSystemDiscoveredService alarmSystemDiscoveredService,
            IDongleService dongleService)
        {
            // Both services are checked before any event subscription, so a failed construction
            // leaves no handler attached to the discovery service; each failure is logged before
            // throwing.
            if (alarmSystemDiscoveredService == null)
            {
                string msg = GetType().Name + " - Constructor AlarmSystemsDiscoveredViewModel - The parameter "
                             + "'alarmSystemDiscoveredService' is null.";
                Logger.Log(msg, Category.Exception, Priority.Medium);
                throw new ArgumentNullException(
                    "alarmSystemDiscoveredService",
                    "The parameter 'alarmSystemDiscoveredService' is null");
            }

            if (dongleService == null)
            {
                string msg = GetType().Name + " - Constructor AlarmSystemsDiscoveredViewModel - The parameter "
                             + "'dongleService' is null.";
                Logger.Log(msg, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dongleService", "The parameter 'dongleService' is null");
            }

            m_AlarmSystemDiscoveredService = alarmSystemDiscoveredService;
            // DiscoveringAlarmSystems only refreshes IsDiscovering, while the other two events
            // trigger a full reload of the list.
            m_AlarmSystemDiscoveredService.DiscoveringAlarmSystems += OnDiscoveringAlarmSystems;
            m_AlarmSystemDiscoveredService.AlarmSystemsDiscovered += OnAlarmSystemsDiscovered;
            m_AlarmSystemDiscoveredService.DongleDisconnected += OnDongleDisconnected;

            m_DongleService = dongleService;

            // The collection must exist before Initialize, which clears and fills it; being
            // observable, it notifies bound lists of each Clear and Add.
            AlarmSystemsDiscovered = new ObservableCollection<DisplayedAlarmSystemViewModel>();

            Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Raised before the list is rebuilt, so the view re-reads the discovery flag on every
            // reload, including the first one from the constructor.
            RaisePropertyChanged(() => IsDiscovering);
            var alarmSystems = m_AlarmSystemDiscoveredService.GetDiscoveredAlarmSystems();
            SettingAlarmSystemsRepresentation(alarmSystems);
        }

        /// <summary>
        /// Settings the alarm systems representation.
        /// </summary>
        /// <param name="alarmSystems">The alarm systems.</param>
        private void SettingAlarmSystemsRepresentation(IList<AlarmSystemDiscoveredBo> alarmSystems)
        {
            // Clearing first makes each call a full replacement; a null list from the service
            // leaves the collection empty instead of failing.
            AlarmSystemsDiscovered.Clear();
            if (alarmSystems != null)
            {
                // OrderBy on the boolean IsKnown puts false before true, so systems still to be
                // added come first, and because the sort is stable each group keeps the service's
                // order; for example, known A, unknown B, known C becomes B, A, C.
                alarmSystems.ToList()
                            .OrderBy(f => f.IsKnown)
                            .ToList()
                            .ForEach(x => AlarmSystemsDiscovered.Add(new DisplayedAlarmSystemViewModel(x)));
            }
        }

        /// <summary>
        /// Closes the view.
        /// </summary>
        private void CloseView()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId);
        }

        /// <summary>
        /// Navigates to add distant installation.
        /// </summary>
        private void NavigateToAddDistantInstallation()
        {
            // The current dialog is closed first, and the add-installation dialog then opens in
            // its place.
            DialogService.CloseDialogByModuleViewModelId(UniqueId);
            // A distant installation has no serial numbers yet, so both are empty and islocal is
            // false, giving
            // InstallationAddView?localserialnumber=&partiallocalserialnumber=&islocal=False,
            // because a bool formats as False whatever the culture.
            var path = string.Format(
                CultureInfo.CurrentCulture,
                "InstallationAddView?localserialnumber={0}&partiallocalserialnumber={1}&islocal={2}",
                string.Empty,
                string.Empty,
                false);

            DialogService.ShowModuleDialog(LocalizationStrings.AddDistantInstallation, path, null);
        }

        /// <summary>
        /// Called when the view is navigated to; opens the distant installation dialog when no dongle is connected.
        /// </summary>
        /// <param name="navigationContext">The navigationContext.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The dongle check runs before the base navigation handling, so without a dongle this
            // dialog is closed and replaced before base.OnNavigatedTo runs.
            if (!m_DongleService.HasDongleConnected())
            {
                NavigateToAddDistantInstallation();
            }

            base.OnNavigatedTo(navigationContext);
        }

        /// <summary>
        /// Cleanup this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Detaches the discovery-results handler, so later discovery results no longer queue
            // reloads of this list.
            if (m_AlarmSystemDiscoveredService != null)
            {
                m_AlarmSystemDiscoveredService.AlarmSystemsDiscovered -= OnAlarmSystemsDiscovered;
            }
        }

        /// <summary>
        /// Called when discovering alarm systems.
        /// </summary>
        private void OnDiscoveringAlarmSystems()
        {
            // Unlike the other two handlers, this raises the notification directly on the calling
            // thread and does not reload the list.
            RaisePropertyChanged(() => IsDiscovering);
        }

        /// <summary>
        /// Occured when [dongle disconnected].
        /// </summary>
        private void OnDongleDisconnected()
        {
            // The reload is queued with BeginInvoke on the application dispatcher, so Initialize
            // runs on the thread that owns the bound collection and the handler returns without
            // waiting; with no current application or dispatcher the event is ignored.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            Initialize();
                        }));
            }
        }

        /// <summary>
        /// Called when alarms system are discovered.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnAlarmSystemsDiscovered(IList<AlarmSystemDiscoveredBo> obj)
        {
            // The event's list is not used; the queued Initialize fetches the discovered systems
            // from the service again, so the list matches whatever the service holds when the
            // reload runs.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            Initialize();
                        }));
            }
        }
    }
}
