namespace Braroren.Security.TwinLoad.Modules.ConfigurationManager.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Controls;

    using Business.CompositeServices.CompositeServicesContract;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.Services.ServicesContract;
    using Business.Services.ServicesContract.BusinessObject;
    using Business.Services.ServicesContract.Enumeration;
    using Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Business.Services.ServicesContract.Exception;

    using Core.ViewModels.Common;

    using Infrastructure.Enums;
    using Infrastructure.EventArgs;
    using Infrastructure.Events;
    using Infrastructure.Services.DialogService;

    using Localization;

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;

    using Models;

    using Security.TwinLoad.Infrastructure;

    public class ConfigurationManagerViewModel : EditableBrarorenViewModelBase
    {
        private ModuleConfigurationDefinition camerasModule;

        private readonly IInstallationService installationService;

        private readonly IEventLogService eventLogService;

        /// <summary>
        ///     Dongle service.
        /// </summary>
        private readonly IDongleService dongleService;

        private readonly IConnectionService connectionService;

        private EditableBrarorenViewModelBase currentEditableObject;

        /// <summary>
        ///     Module expected to be selected once the navigation has completed.
        /// </summary>
        private ModuleConfigurationDefinition expectedSelectedModule;

        /// <summary>
        ///     The installation id.
        /// </summary>
        private Guid installationId;

        /// <summary>
        ///     Navigation service.
        /// </summary>
        private IRegionNavigationService navigationService;

        /// <summary>
        ///     Selected module. If the modification failed, its the previous selected module.
        /// </summary>
        private ModuleConfigurationDefinition previousSelectedModule;

        /// <summary>
        /// Selected module.
        /// </summary>
        private ModuleConfigurationDefinition selectedModule;

        /// <summary>
        ///     User action subscription token.
        /// </summary>
        private SubscriptionToken userActionToken;

        private IConfigurationService configurationService;

        private BrarorenViewModelBase configurationView;

        private NavigationContext navigationContext;

        private Action<bool> continuationCallback;

        private SubscriptionToken closeApplicationToken;

        private SubscriptionToken selectedModuleToken;

        private ICommunicationService communicationService;

        /// <summary>
        /// Current alarm system device.
        /// </summary>
        private IAlarmSystemDeviceBo currentAlarmSystem;

        /// <summary>
        /// Boolean to check if we must display after sales service module.
        /// </summary>
        private bool? displayAfterSalesServiceModule;

        /// <summary>
        ///     Indicate if we must display after sales service module.
        /// </summary>
        private bool DisplayAfterSalesServiceModule
        {
            get
            {
                if (!this.displayAfterSalesServiceModule.HasValue)
                {
                    // Read once and cached in the nullable field. A missing or empty setting gives
                    // false, and text that is not a boolean makes Convert.ToBoolean throw a
                    // FormatException.
                    var afterSales = System.Configuration.ConfigurationManager.AppSettings["DisplayAfterSalesServiceModule"];
                    this.displayAfterSalesServiceModule = !string.IsNullOrEmpty(afterSales) && Convert.ToBoolean(afterSales);
                }

                return this.displayAfterSalesServiceModule.Value;
            }
        }

        /// <summary>
        ///     Gets or sets Modules.
        /// </summary>
        public IList<ModuleConfigurationDefinition> Modules { get; private set; }

        /// <summary>
        ///     Selected module.
        /// </summary>
        public ModuleConfigurationDefinition SelectedModule
        {
            get
            {
                return this.selectedModule;
            }

            set
            {
                if (this.selectedModule != value)
                {
                    // Captured before the field is overwritten, so the posted rollback can restore
                    // the module that was selected when validation failed.
                    var previousSelectedModule = this.selectedModule;
                    this.selectedModule = value;

                    // Check if we can proceed with tabs
                    if (this.IsMainConfigurationRegionValid())
                    {
                        this.selectedModule = value;
                        this.SelectModule(this.selectedModule);
                    }
                    else
                    {
                        // Restoring the old value is posted at ContextIdle rather than done inside
                        // the setter, so the binding that pushed the new value finishes first and
                        // then re-reads the previous module.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                                            new Action(
                                                () =>
                                                    {
                                                        this.selectedModule = previousSelectedModule;
                                                        this.RaisePropertyChanged(() => this.SelectedModule);
                                                    }),
                                            System.Windows.Threading.DispatcherPriority.ContextIdle,
                                            null);
                    }
                }
            }
        }

        /// <summary>
        /// Method to select a module and navigate to its page.
        /// </summary>
        /// <param name="value">The module to select.</param>
        private void SelectModule(ModuleConfigurationDefinition value)
        {
            this.RaisePropertyChanged(() => this.SelectedModule);
            // Both fields are recorded before navigating, so NavigationCallback can either commit
            // the expected module or fall back to the previous one.
            this.expectedSelectedModule = value;
            this.previousSelectedModule = this.selectedModule;
            this.SendNavigation(this.expectedSelectedModule.PageUrl, this.installationId);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ConfigurationManagerViewModel" /> class.
        /// </summary>
        /// <param name="installationService">Installation service.</param>
        /// <param name="connectionService">Connection service.</param>
        public ConfigurationManagerViewModel(
            IInstallationService installationService,
            IConnectionService connectionService,
            IConfigurationService configurationService,
            IDongleService dongleService,
            IEventLogService eventLogService,
            ICommunicationService communicationService)
        {
            // Each required service is checked, logged and rejected before any field is assigned
            // or any event is subscribed.
            if (installationService == null)
            {
                var error = this.GetType().Name
                              + " - Constructor ConfigurationManagerViewModel - The parameter 'installationService' is null.";
                this.Logger.Log(error, Category.Info, Priority.Low);
                throw new ArgumentNullException(
                    "installationService", "The parameter 'installationService' is null");
            }

            if (connectionService == null)
            {
                var error = this.GetType().Name
                            + " - Constructor ConfigurationManagerViewModel - The parameter 'connectionService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException(
                    "connectionService", "The parameter 'connectionService' is null");
            }

            if (dongleService == null)
            {
                var error = this.GetType().Name
                            + " - Constructor ConfigurationManagerViewModel - The parameter 'dongleService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException(
                    "dongleService", "The parameter 'dongleService' is null");
            }

            if (configurationService == null)
            {
                var error = this.GetType().Name
                            +
                            " - Constructor ConfigurationManagerViewModel - The parameter 'configurationService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException(
                    "configurationService", "The parameter 'configurationService' is null");
            }

            if (eventLogService == null)
            {
                var error = this.GetType().Name
                            +
                            " - Constructor ConfigurationManagerViewModel - The parameter 'eventLogService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException(
                    "eventLogService", "The parameter 'eventLogService' is null");
            }

            if (communicationService == null)
            {
                var error = this.GetType().Name
                            + " - Constructor - The parameter 'communicationService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException(
                    "communicationService", "The parameter 'communicationService' is null");
            }

            this.installationService = installationService;
            this.connectionService = connectionService;
            this.dongleService = dongleService;
            this.configurationService = configurationService;
            this.eventLogService = eventLogService;
            this.communicationService = communicationService;

            // Every subscription made here is removed in Cleanup. The tokens are kept for that
            // purpose.
            this.dongleService.Disconnected += this.OnDongleServiceOnDisconnected;

            this.userActionToken = this.EventAggregator.GetEvent<UserActionEvent>().Subscribe(this.OnUserActionEvent);
            this.closeApplicationToken = this.EventAggregator.GetEvent<CloseApplicationEvent>().Subscribe(this.OnCloseApplication);
            this.selectedModuleToken = this.EventAggregator.GetEvent<SelectModuleEvent>().Subscribe(this.OnSelectedModule);

            this.Initialize();
        }

        /// <summary>
        /// Method to initialize view model.
        /// </summary>
        private void Initialize()
        {
            // The "as" cast leaves this null when the current system is not an alarm system
            // device. The system mode subscription is then skipped, and so is its removal in
            // Cleanup.
            this.currentAlarmSystem = this.configurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
            if (this.currentAlarmSystem != null)
            {
                this.currentAlarmSystem.SystemModeChanged += this.OnSystemModeChanged;
            }

            this.EventAggregator.GetEvent<SelectedRibbonModuleChangedEvent>()
                .Publish(new SelectedRibbonModuleChangedEventArgs(SelectedRibbonModule.Configuration));

            // The order matters: OnNavigatedTo selects Modules.First(), so the installation module
            // is the default page.
            this.Modules = new ObservableCollection<ModuleConfigurationDefinition>
                               {
                                   this.GetConfigurationInstallationModule(),
                                   this.GetEventLogModule(),
                                   this.GetSystemCommandModule(),
                                   this.GetCamerasModule(),
                                   this.GetAfterSalesServiceModule()
                               };
        }

        /// <summary>
        /// Configuration installation module definition.
        /// </summary>
        /// <returns>The module definition.</returns>
        private ModuleConfigurationDefinition GetConfigurationInstallationModule()
        {
            return new ModuleConfigurationDefinition
            {
                ModuleName = "ConfigurationInstallationModule",
                PageUrl = string.Format("InstallationConfigurationMenuView?installationid={0}&iscamera={1}", "{0}", false),
            };
        }

        /// <summary>
        /// Event log module definition.
        /// </summary>
        /// <returns>The module definition.</returns>
        private ModuleConfigurationDefinition GetEventLogModule()
        {
            return new ModuleConfigurationDefinition
            {
                ModuleName = "EventLogModule",
                PageUrl = "EventLogMenuView",
            };
        }

        /// <summary>
        /// System command module definition.
        /// </summary>
        /// <returns>The module definition.</returns>
        private ModuleConfigurationDefinition GetSystemCommandModule()
        {
            // The module is shown only to an Assistance user in connected mode.
            bool isAssistanceMode = this.connectionService.UserTypeConnected == CommunicationUserType.Assistance;
            bool isMenuCommandVisible = false;

            // Without an alarm system the command menu stays disabled. Stocking mode and factory
            // reset mode also disable it.
            if (this.currentAlarmSystem != null)
            {
                if (this.currentAlarmSystem.SystemMode != AlarmSystemSystemMode.StockingMode && this.currentAlarmSystem.SystemMode != AlarmSystemSystemMode.FactoryResetMode)
                {
                    isMenuCommandVisible = true;
                }
            }

            return new ModuleConfigurationDefinition
            {
                ModuleName = "SystemCommandModule",
                PageUrl = "SystemCommandMenuView?installationid={0}",
                IsEnabled = isMenuCommandVisible,
                IsVisible = isAssistanceMode && this.CheckIfIsConnectedMode()
            };
        }

        /// <summary>
        /// After sales service module definition.
        /// </summary>
        /// <returns>The module definition.</returns>
        private ModuleConfigurationDefinition GetAfterSalesServiceModule()
        {
            return new ModuleConfigurationDefinition
            {
                ModuleName = "AfterSalesServiceModule",
                PageUrl = "AfterSalesServiceMenuView?installationid={0}",
                IsVisible = this.DisplayAfterSalesServiceModule
            };
        }

        /// <summary>
        /// Cameras module definition.
        /// </summary>
        /// <returns>The module definition.</returns>
        private ModuleConfigurationDefinition GetCamerasModule()
        {
            // Built once and cached, so OnSystemModeChanged updates IsEnabled on the same instance
            // that sits in Modules.
            return this.camerasModule
                   ?? (this.camerasModule =
                       new ModuleConfigurationDefinition
                           {
                               ModuleName = "CamerasModule",
                               PageUrl =
                                   string.Format(
                                       "InstallationConfigurationMenuView?installationid={0}&iscamera={1}", "{0}", true),
                                   IsEnabled = this.CheckIfIsConnectedCameraEditionMode() || !this.CheckIfIsConnectedMode()
                           });
        }

        /// <summary>
        ///     IsNavigationTarget implementation.
        /// </summary>
        /// <param name="navigationContext">Current navigation context.</param>
        /// <returns>True = accept this navigation target, False = refuse it.</returns>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        ///     ConfirmNavigationRequest implementation.
        /// </summary>
        /// <param name="navigationContext">Current navigation context.</param>
        /// <param name="continuationCallback">
        ///     The callback you must call to continue or cancel the navigation request.
        /// </param>
        public override void ConfirmNavigationRequest(
            NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // A non-empty "error" parameter hands the decision to the base class. Otherwise the
            // active configuration view gets to confirm first.
            if (string.IsNullOrEmpty(navigationContext.Parameters["error"]))
            {
                if (this.RegionManager.Regions.ContainsRegionWithName("MainConfigurationRegion"))
                {
                    var currentView =
                        this.RegionManager.Regions["MainConfigurationRegion"].ActiveViews.FirstOrDefault() as
                        UserControl;

                    if (currentView != null)
                    {
                        var viewModel = currentView.DataContext as BrarorenViewModelBase;

                        if (viewModel != null)
                        {
                            // Stored so SaveCallback, RefreshCallback and DeconnexionCallback can
                            // finish this pending request later.
                            this.configurationView = viewModel;
                            this.navigationContext = navigationContext;
                            this.continuationCallback = continuationCallback;
                            // While a connection is open or opening, the inner view's answer goes
                            // through a save or refresh callback that asks the user before
                            // continuing. Offline, the original callback is passed straight
                            // through.
                            if (this.connectionService.State == CommunicationState.Connecting || this.connectionService.State == CommunicationState.Connected)
                            {
                                bool refreshing = false;
                                // TryParse leaves refreshing false when the parameter is missing
                                // or not a boolean, so the request is handled as a disconnection.
                                bool.TryParse(navigationContext.Parameters["refreshing"], out refreshing);

                                if (refreshing)
                                {
                                    viewModel.ConfirmNavigationRequest(navigationContext, this.RefreshCallback);
                                    return;
                                }

                                viewModel.ConfirmNavigationRequest(navigationContext, this.SaveCallback);
                            }
                            else
                            {
                                viewModel.ConfirmNavigationRequest(navigationContext, continuationCallback);
                            }

                            return;
                        }
                    }
                }
            }

            // No configuration page took the request (an "error" navigation, or no page shown):
            // the base class answers it.
            base.ConfirmNavigationRequest(navigationContext, continuationCallback);
        }

        /// <summary>
        /// Method to save callback.
        /// </summary>
        /// <param name="callbackResult">The callback result.</param>
        private void SaveCallback(bool callbackResult)
        {
            if (callbackResult)
            {
                // Waits on a pool thread so the UI thread is not blocked while the save runs.
                // IsEdited is polled every 200 ms.
                System.Threading.ThreadPool.QueueUserWorkItem(
                        o =>
                            {
                                // Wait to save processus finished or at least has began.
                                while (this.configurationService.IsEdited)
                                {
                                    System.Threading.Thread.Sleep(200);
                                }

                                // Call dialog
                                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                                        new Action(
                                            () => this.DialogService.ShowYesNo(LocalizationStrings.InstallationDisconnection, LocalizationStrings.AskForInstallationDisconnection, this.DeconnexionCallback)),
                                        System.Windows.Threading.DispatcherPriority.ContextIdle,
                                        null);
                            });
            }
            else
            {
                // A refusal from the inner view cancels the navigation at once, with no prompt.
                this.continuationCallback(false);
            }
        }

        /// <summary>
        /// Method to refresh callback.
        /// </summary>
        /// <param name="callbackResult">The callback result.</param>
        private void RefreshCallback(bool callbackResult)
        {
            if (callbackResult)
            {
                // Same wait and prompt as SaveCallback, but the dialog asks about refreshing. Both
                // answers are handled by DeconnexionCallback.
                System.Threading.ThreadPool.QueueUserWorkItem(
                        o =>
                        {
                            // Wait to save processus finished or at least has began.
                            while (this.configurationService.IsEdited)
                            {
                                System.Threading.Thread.Sleep(200);
                            }

                            // Call dialog
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(
                                    new Action(
                                        () => this.DialogService.ShowYesNo(LocalizationStrings.InstallationRefresh, LocalizationStrings.AskForInstallationRefresh, this.DeconnexionCallback)),
                                    System.Windows.Threading.DispatcherPriority.ContextIdle,
                                    null);
                        });
            }
            else
            {
                this.continuationCallback(false);
            }
        }

        /// <summary>
        /// Method to deconnexion callback.
        /// </summary>
        /// <param name="result">Deconnexion callback result.</param>
        private void DeconnexionCallback(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Yes)
            {
                // On Yes, the confirmation is sent to the inner view again with the
                // original callback, so that view makes the final decision.
                this.configurationView.ConfirmNavigationRequest(this.navigationContext, this.continuationCallback);
            }
            else
            {
                // Updating the ribbon menu status.
                this.EventAggregator.GetEvent<SelectedRibbonModuleChangedEvent>()
                    .Publish(new SelectedRibbonModuleChangedEventArgs(SelectedRibbonModule.Configuration));
                if (this.continuationCallback != null)
                {
                    this.continuationCallback(false);
                }
            }
        }

        /// <summary>
        /// Method to disconnect.
        /// </summary>
        /// <param name="result">The deconnexion popup result.</param>
        private void Disconnect(CustomDialogResult result)
        {
            try
            {
                // Any answer other than Yes leaves the connection as it is.
                if (result == CustomDialogResult.Yes)
                {
                    this.connectionService.Disconnect();
                }
            }
            catch (DisconnectionFailedException)
            {
                // This method is its own dialog callback, so Yes tries disconnecting
                // again. It keeps asking until disconnection succeeds or the user declines.
                Helpers.Threading.ThreadingHelper.ExecuteOnUiThread(
                    () =>
                        {
                            this.DialogService.ShowYesNo(
                                LocalizationStrings.InstallationDisconnection,
                                LocalizationStrings.ErrorDisconnection,
                                this.Disconnect);
                        });
            }
            catch (NotImplementedException)
            {
                // This exception is reported as a version problem, with no retry offered.
                Helpers.Threading.ThreadingHelper.ExecuteOnUiThread(
                    () =>
                        {
                            this.DialogService.ShowError(
                                LocalizationStrings.InstallationDisconnection,
                                LocalizationStrings.ErrorProblemVersion,
                                null);
                        });
            }
        }

        /// <summary>
        ///     The CanClose implementation from ITabItem.
        /// </summary>
        /// <returns>
        ///     True = X
        ///     button enabled, False = Parent provide a Close button.
        /// </returns>
        public override bool CanClose()
        {
            // While an editable page is shown, closing is always refused here. If that page allows
            // it, the close continues through OnCloseApplication, which may prompt and then shut
            // down asynchronously.
            if (this.currentEditableObject != null)
            {
                if (this.currentEditableObject.CanClose())
                {
                    this.OnCloseApplication(null);
                }

                return false;
            }

            return base.CanClose();
        }

        /// <summary>
        /// Method to close application.
        /// </summary>
        private void Close()
        {
            // The shutdown is skipped when there is no application or dispatcher.
            if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
            {
                // Posted so Shutdown runs after the current handler has returned.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            System.Windows.Application.Current.Shutdown();
                        }));
            }
        }

        /// <summary>
        /// Method to close application from close callback.
        /// </summary>
        /// <param name="obj">Object associated.</param>
        private void ClosingDeconnexionCallback(CustomDialogResult obj)
        {
            // Only Yes closes the application. Any other answer keeps it open.
            if (obj == CustomDialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Method to call when navigatino service raises Navigated event.
        /// </summary>
        /// <param name="navigationResult">The navigation result.</param>
        private void NavigationCallback(NavigationResult navigationResult)
        {
            // A failed navigation restores the previous module, and a successful one commits the
            // expected module. Either way the binding is refreshed.
            if (navigationResult.Result == false)
            {
                this.selectedModule = this.previousSelectedModule;
            }
            else
            {
                this.selectedModule = this.expectedSelectedModule;
            }

            this.RaisePropertyChanged(() => this.SelectedModule);
        }

        /// <summary>
        /// Method to navigate to specified page.
        /// </summary>
        /// <param name="pageUrl">The page url.</param>
        /// <param name="installationId">The installation id.</param>
        private void SendNavigation(string pageUrl, Guid installationId)
        {
            // Create an Uri to reference the View or ViewModel inside the current integration assembly.
            string navigationString = string.Format(CultureInfo.CurrentCulture, pageUrl, installationId);

            this.SendRelativeNavigationRequest(
                "MenuConfigurationInstallationRegion", navigationString, this.NavigationCallback);
        }

        /// <summary>
        /// Method to check if main configuration region is valid.
        /// </summary>
        /// <returns>True : if valid, False : if not.</returns>
        private bool IsMainConfigurationRegionValid()
        {
            bool isValid = true;
            var config = this.GetMainConfiguration();

            // When no validated page is shown, the region counts as valid, so tab changes and
            // paste are allowed.
            if (config != null)
            {
                // Validate runs before IsValid is read, so the flag reflects the page's current
                // values.
                config.Validate();

                // Check if we can proceed with tabs
                isValid = config.IsValid;
            }

            return isValid;
        }

        /// <summary>
        /// Method to get current installation configuration.
        /// </summary>
        /// <returns>The configuration. Null if no configuration founded.</returns>
        private ValidatedBrarorenViewModelBase GetMainConfiguration()
        {
            ValidatedBrarorenViewModelBase mainConfig = null;

            // Returns null when the region is missing, has no active UserControl, or its
            // DataContext is not a ValidatedBrarorenViewModelBase.
            if (this.RegionManager.Regions.ContainsRegionWithName("MainConfigurationRegion"))
            {
                var currentView =
                    this.RegionManager.Regions["MainConfigurationRegion"].ActiveViews.FirstOrDefault() as
                    UserControl;

                if (currentView != null)
                {
                    mainConfig = currentView.DataContext as ValidatedBrarorenViewModelBase;
                }
            }

            return mainConfig;
        }

        /// <summary>
        /// Method to check if is connected mode.
        /// </summary>
        /// <returns>True : connected mode, False : not connected mode.</returns>
        private bool CheckIfIsConnectedMode()
        {
            return this.communicationService != null
                && this.communicationService.Type != CommunicationType.None
                   && (this.communicationService.State != CommunicationState.Disconnecting
                       && this.communicationService.State != CommunicationState.Disconnected);
        }

        /// <summary>
        /// Method to know if we can access camera edition.
        /// </summary>
        /// <returns>True : can access, False : can not access.</returns>
        private bool CheckIfIsConnectedCameraEditionMode()
        {
            // Camera edition needs all of these: a remote connection, a User account, an alarm
            // system in stocking mode, and a reference code outside the excluded list.
            return this.CheckIfIsConnectedMode()
                    && this.communicationService.Type == CommunicationType.WebService
                    && this.connectionService.UserTypeConnected == CommunicationUserType.Client
                    && this.currentAlarmSystem != null
                    && this.currentAlarmSystem.SystemMode == AlarmSystemSystemMode.StockingMode
                    && this.CheckAlarmSytemForCameraEdition();
        }

        /// <summary>
        /// Method to check if alarm system is compatible with camera edition.
        /// </summary>
        /// <returns>True : compatible, False : not compatible.</returns>
        private bool CheckAlarmSytemForCameraEdition()
        {
            // The reference codes listed here are refused for camera edition.
            return !this.currentAlarmSystem.RefCode.Equals("4224") && !this.currentAlarmSystem.RefCode.Equals("4237");
        }

        /// <summary>
        ///     Cleanup references.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (this.userActionToken != null)
            {
                this.EventAggregator.GetEvent<UserActionEvent>().Unsubscribe(this.userActionToken);
            }

            if (this.closeApplicationToken != null)
            {
                this.EventAggregator.GetEvent<CloseApplicationEvent>().Unsubscribe(this.closeApplicationToken);
            }

            if (this.selectedModuleToken != null)
            {
                this.EventAggregator.GetEvent<SelectModuleEvent>().Unsubscribe(this.selectedModuleToken);
            }

            // Removes the handler from the dongle service, so a later key removal no longer
            // reaches this instance.
            this.dongleService.Disconnected -= this.OnDongleServiceOnDisconnected;
            if (this.eventLogService != null)
            {
                this.eventLogService.Cleanup();
            }

            if (this.currentAlarmSystem != null)
            {
                this.currentAlarmSystem.SystemModeChanged -= this.OnSystemModeChanged;
            }
        }

        /// <summary>
        ///     Method to remove all pop ups and to show disconnected pop up.
        /// </summary>
        private void ShowPopupDisconnected()
        {
            this.DialogService.ShowError(
                LocalizationStrings.EndLocalConnection,
                LocalizationStrings.EndLocalConnectionMessage,
                base.DisconnectCommunicationCallback);
        }

        /// <summary>
        ///     Method to remove all pop ups.
        /// </summary>
        private void RemoveAllPopups()
        {
            this.DialogService.CloseAll();
        }

        /// <summary>
        ///     Follow the projection navigation.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null && navigationContext.NavigationService.Region.Name == "MainRegion")
            {
                // On a missing or malformed id, TryParse leaves installationId as Guid.Empty.
                Guid.TryParse(navigationContext.Parameters["installationid"], out this.installationId);

                // Tells listeners which installation is now being configured. OnNavigatedFrom
                // publishes Guid.Empty when this screen is left.
                this.EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(this.installationId);

                // Need to refresh bindings.
                this.SelectedModule = this.Modules.First();

                if (this.RegionManager != null
                    && this.RegionManager.Regions.ContainsRegionWithName("MainConfigurationRegion"))
                {
                    var mainConfigurationRegion = this.RegionManager.Regions["MainConfigurationRegion"];
                    // The main configuration region's navigation service is kept so the Navigated
                    // handler can be removed in OnNavigatedFrom.
                    this.navigationService = mainConfigurationRegion.NavigationService;
                }

                this.navigationService.Navigated += this.OnNavigationServiceNavigated;
            }
        }

        /// <summary>
        ///     Method to know when navigation service has navigate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">
        ///     The <see cref="RegionNavigationEventArgs" /> instance containing the event data.
        /// </param>
        private void OnNavigationServiceNavigated(object sender, RegionNavigationEventArgs e)
        {
            var region = e.NavigationContext.NavigationService.Region;
            if (region.Name == "MainConfigurationRegion")
            {
                // Keeps track of the editable page shown in the main configuration region, which
                // CanClose uses. Any other view type clears it.
                var view = region.ActiveViews.ToList().First() as UserControl;
                if (view != null)
                {
                    var obj = view.DataContext;
                    this.currentEditableObject = obj as EditableBrarorenViewModelBase;
                }
                else
                {
                    this.currentEditableObject = null;
                }
            }
        }

        /// <summary>
        ///     OnNavigatedFrom virtual method implementation.
        /// </summary>
        /// <param name="navigationContext">The navigation context instance.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            if (navigationContext.NavigationService.Region.Name == "MainRegion")
            {
                if (this.connectionService.State == CommunicationState.Connecting || this.connectionService.State == CommunicationState.Connected)
                {
                    // While connected, disconnection runs on a pool thread once pending edits
                    // finish. Disconnect catches its known failures and shows their dialogs on the
                    // UI thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(
                        o =>
                            {
                                // Wait to save processus finished or at least has began.
                                while (this.configurationService.IsEdited)
                                {
                                    System.Threading.Thread.Sleep(200);
                                }

                                this.Disconnect(CustomDialogResult.Yes);
                            });
                }
                else
                {
                    // Offline, there is no connection to close, so only the session globals are
                    // reset.
                    this.configurationService.ResetCurrentSessionGlobals();
                }

                if (this.navigationService != null)
                {
                    this.navigationService.Navigated -= this.OnNavigationServiceNavigated;
                }

                if (this.currentEditableObject != null)
                {
                    this.currentEditableObject.Cleanup();
                }

                // Guid.Empty signals that no installation is being configured any more.
                this.EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);
            }

            // Unload current view from region on navigation from.
            if (this.RegionManager.Regions.ContainsRegionWithName("MenuConfigurationInstallationRegion"))
            {
                var currentView =
                    this.RegionManager.Regions["MenuConfigurationInstallationRegion"].ActiveViews.FirstOrDefault() as
                    UserControl;

                if (currentView != null)
                {
                    var viewModel = currentView.DataContext as BrarorenViewModelBase;

                    if (viewModel != null)
                    {
                        viewModel.Cleanup();
                    }
                }
            }

            // Runs last, after the menu view cleanup, and removes every subscription made in the
            // constructor and Initialize.
            this.Cleanup();
        }

        /// <summary>
        /// Method to call when close application command is requested.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnCloseApplication(object obj)
        {
            // The user is asked only while a connection is open or opening. Otherwise the
            // application closes without a prompt.
            if (this.connectionService.State == CommunicationState.Connecting || this.connectionService.State == CommunicationState.Connected)
            {
                // Call dialog
                if (System.Windows.Application.Current != null
                    && System.Windows.Application.Current.Dispatcher != null)
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                        new Action(
                            () => this.DialogService.ShowYesNo(LocalizationStrings.InstallationDisconnection, LocalizationStrings.AskForInstallationDisconnection, this.ClosingDeconnexionCallback)));
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Method to call when selected module event is raised.
        /// </summary>
        /// <param name="moduleName">The module name.</param>
        private void OnSelectedModule(string moduleName)
        {
            // Sets the field directly, bypassing the setter, so no validation or navigation
            // happens. The binding is just told about the change. An unknown module name is
            // ignored.
            if (this.SelectedModule.ModuleName != moduleName)
            {
                var result = this.Modules.Where(x => x.ModuleName == moduleName);
                if (result.Any())
                {
                    this.selectedModule = result.First();
                    this.RaisePropertyChanged(() => this.SelectedModule);
                }
            }
        }

        /// <summary>
        /// Method to call when user action event is raised.
        /// </summary>
        /// <param name="action">The user action.</param>
        private void OnUserActionEvent(UserAction action)
        {
            switch (action)
            {
                // Apply and Cancel are handed on as the installation's Apply and Cancel.
                case UserAction.Apply:
                    this.EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Apply);
                    break;
                case UserAction.Cancel:
                    this.EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Cancel);
                    break;
                // Copy is always published. Paste is published only while the main configuration
                // page is valid.
                case UserAction.Copy:
                    this.EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Copy);
                    break;
                case UserAction.Paste:
                    if (this.IsMainConfigurationRegionValid())
                    {
                        this.EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Paste);
                    }

                    break;
            }
        }

        /// <summary>
        /// Method to handle dongle service disconnected raised event.
        /// </summary>
        private void OnDongleServiceOnDisconnected()
        {
            if (this.connectionService != null)
            {
                if (this.connectionService.State == CommunicationState.Connecting || this.connectionService.State == CommunicationState.Connected)
                {
                    // Only a local connection depends on the USB key, so remote sessions ignore
                    // its removal.
                    if (this.connectionService.Type == CommunicationType.Dongle)
                    {
                        // Open dialogs are closed first, so the disconnection error is the only
                        // one shown. Both steps run on the UI thread.
                        if (!this.DialogService.HasNoPopupDisplayed)
                        {
                            Helpers.Threading.ThreadingHelper.ExecuteOnUiThread(this.RemoveAllPopups);
                        }

                        Helpers.Threading.ThreadingHelper.ExecuteOnUiThread(this.ShowPopupDisconnected);
                    }
                }
            }
        }

        /// <summary>
        /// Method to handle event when system mode changed.
        /// </summary>
        /// <param name="newSystemMode">The new system mode.</param>
        private void OnSystemModeChanged(AlarmSystemSystemMode newSystemMode)
        {
            // The mode affects whether camera edition is allowed, so the cached cameras module is
            // re-evaluated. It is only updated once it has been built.
            if (this.camerasModule != null)
            {
                this.camerasModule.IsEnabled = this.CheckIfIsConnectedCameraEditionMode() || !this.CheckIfIsConnectedMode();
            }
        }
    }
}
