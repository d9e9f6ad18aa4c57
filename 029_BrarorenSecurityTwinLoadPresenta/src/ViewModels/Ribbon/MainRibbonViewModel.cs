/*
 * Drives the main ribbon by exposing lazily created commands that navigate the main region to the
 * installations, clients or profile view, switch the UI language, open the about dialog, publish
 * apply or cancel user actions and shut the application down. Subscriptions made in the
 * constructor feed one shared modifications flag that enables Apply and Cancel together. Another
 * subscription keeps the three checked flags in step with the selected ribbon module. Culture
 * changes from the ribbon command or from a published event both pass through the SelectedCulture
 * setter, which applies and persists them, and Cleanup releases every subscription.
 */
using System.Windows.Input;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Views;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon
{
    public class MainRibbonViewModel : BrarorenViewModelBase
    {
        #region Attributes
        /// <summary>
        /// Backing field for SelectedCulture, seeded in the constructor from
        /// LocalizationService.CurrentCulture so that picking the already active culture does
        /// nothing.
        /// </summary>
        private CultureInfo m_SelectedCulture;

        private SubscriptionToken m_LanguageChangedToken;
        private ISettingsService m_SettingsService;
        private ICommand m_ShowInstallationsCommand;
        private ICommand m_ShowClientsCommand;
        private ICommand m_ShowMyProfileCommand;
        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private InstallationsRibbonViewModel m_InstallationsMenuViewModel;
        private ClientsRibbonViewModel m_ClientsMenuViewModel;
        private SubscriptionToken m_StateChangedToken;
        /// <summary>
        /// Shared by OnCanApply and OnCanCancel, so Apply and Cancel are enabled or disabled
        /// together. Device updates and a StateChangedEvent of true set it, while a
        /// StateChangedEvent of false or any installation action clears it.
        /// </summary>
        private bool m_HasModifications;
        private SubscriptionToken m_DeviceUpdateToken;
        private SubscriptionToken m_InstallationActionToken;
        private SubscriptionToken m_SelectInstallationsCheckedToken;
        private bool m_InstallationsChecked;
        private bool m_ClientsChecked;
        private bool m_MyProfileChecked;
        private DelegateCommand<CultureInfo> m_LanguageSelectedCommand;
        private DelegateCommand m_CloseCommand;
        private DelegateCommand m_AboutCommand;

        #endregion Attributes
        #region Properties
        /// <summary>
        /// Builds a new list from LocalizationService.AvailableCultures on every get.
        /// </summary>
        public IList<CultureInfo> AvailableCultures
        {
            get
            {
                return LocalizationService.AvailableCultures.ToList();
            }
        }

        public CultureInfo SelectedCulture
        {
            get
            {
                return m_SelectedCulture;
            }

            set
            {
                // A repeated value, such as the same culture arriving again through
                // OnCultureInfoChangedEvent, returns here without re-applying the culture or
                // rewriting the settings file.
                if (Equals(m_SelectedCulture, value))
                {
                    return;
                }
                m_SelectedCulture = value;
                LocalizationService.ChangeCulture(value);
                // SaveSelectedCulture reads the tag through the getter, so it depends on the field
                // being assigned above before it runs.
                SaveSelectedCulture();

                RaisePropertyChanged(() => SelectedCulture);
            }
        }

        public ICommand ShowInstallationsCommand
        {
            get
            {
                // Created on first access from the binding and reused afterwards; every command
                // property below follows the same pattern.
                return m_ShowInstallationsCommand ?? (m_ShowInstallationsCommand = new DelegateCommand(ShowInstallations));
            }
        }

        public DelegateCommand<CultureInfo> LanguageSelectedCommand
        {
            get
            {
                return m_LanguageSelectedCommand ?? (m_LanguageSelectedCommand = new DelegateCommand<CultureInfo>(OnLanguageSelected));
            }
        }

        public DelegateCommand ApplyCommand
        {
            get
            {
                // Enablement comes from OnCanApply, so the UI only re-queries it when a handler
                // calls RaiseCanExecuteChanged after changing m_HasModifications.
                return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(OnApply, OnCanApply));
            }
        }

        public DelegateCommand AboutCommand
        {
            get
            {
                return m_AboutCommand ?? (m_AboutCommand = new DelegateCommand(OnAboutCommand));
            }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(OnCancel, OnCanCancel));
            }
        }

        public DelegateCommand CloseCommand
        {
            get
            {
                return m_CloseCommand ?? (m_CloseCommand = new DelegateCommand(OnClose));
            }
        }

        public ICommand ShowClientsCommand
        {
            get
            {
                return m_ShowClientsCommand ?? (m_ShowClientsCommand = new DelegateCommand(ShowClients));
            }
        }


        public ICommand ShowMyProfileCommand
        {
            get
            {
                return m_ShowMyProfileCommand ?? (m_ShowMyProfileCommand = new DelegateCommand(ShowMyProfile));
            }
        }

        public InstallationsRibbonViewModel InstallationsMenuViewModel
        {
            get
            {
                // Resolved from the Unity container on first access and cached for the lifetime of
                // this view model.
                return m_InstallationsMenuViewModel ?? (m_InstallationsMenuViewModel = Container.Resolve<InstallationsRibbonViewModel>());
            }
        }

        public ClientsRibbonViewModel ClientsMenuViewModel
        {
            get
            {
                return m_ClientsMenuViewModel ?? (m_ClientsMenuViewModel = Container.Resolve<ClientsRibbonViewModel>());
            }
        }

        /// <summary>
        /// One of three flags that the constructor and OnSelectInstallationsChecked set so that
        /// exactly one is true. Like the other two setters, it raises PropertyChanged only when the
        /// value actually changes.
        /// </summary>
        public bool InstallationsChecked
        {
            get
            {
                return m_InstallationsChecked;
            }

            set
            {
                if (m_InstallationsChecked != value)
                {
                    m_InstallationsChecked = value;
                    RaisePropertyChanged(() => InstallationsChecked);
                }
            }
        }

        public bool ClientsChecked
        {
            get
            {
                return m_ClientsChecked;
            }

            set
            {
                if (m_ClientsChecked != value)
                {
                    m_ClientsChecked = value;
                    RaisePropertyChanged(() => ClientsChecked);
                }
            }
        }

        public bool MyProfileChecked
        {
            get
            {
                return m_MyProfileChecked;
            }

            set
            {
                if (m_MyProfileChecked != value)
                {
                    m_MyProfileChecked = value;
                    RaisePropertyChanged(() => MyProfileChecked);
                }
            }
        }
        #endregion Properties
        #region Constructors
        public MainRibbonViewModel(ISettingsService settingsService)
            : base()
        {
            // Logs the failure through Logger before throwing, so the missing dependency shows up
            // in the log as well as in the exception.
            if (settingsService == null)
            {
                string error = GetType().Name + " - Constructor MainRibbonViewModel - The parameter 'settingsService' is null.";
                Logger.Log(error, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("settingsService", "The parameter 'settingsService' is null");
            }

            m_SettingsService = settingsService;
            // Assigns the field directly rather than going through the setter, so construction
            // neither calls ChangeCulture nor saves settings.
            m_SelectedCulture = LocalizationService.CurrentCulture;

            // Each token is stored so that Cleanup can unsubscribe the matching handler later.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            m_StateChangedToken = EventAggregator.GetEvent<StateChangedEvent>().Subscribe(OnInstallationConfigurationChangedEvent);
            m_DeviceUpdateToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceChanged);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionChanged);
            m_SelectInstallationsCheckedToken = EventAggregator.GetEvent<SelectedRibbonModuleChangedEvent>().Subscribe(OnSelectInstallationsChecked);

            // The ribbon starts with the Installations module checked.
            InstallationsChecked = true;
            ClientsChecked = false;
            MyProfileChecked = false;
        }

        /// <summary>
        /// Any installation action clears the modifications flag and refreshes both commands, which
        /// disables Apply and Cancel.
        /// </summary>
        private void OnInstallationActionChanged(InstallationAction installationAction)
        {
            m_HasModifications = false;
            CancelCommand.RaiseCanExecuteChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private void OnSelectInstallationsChecked(SelectedRibbonModuleChangedEventArgs eventArgs)
        {
            // Null arguments are ignored, and an enum value not listed below leaves all three
            // flags unchanged.
            if (eventArgs != null)
            {
                switch (eventArgs.SelectedRibbonModule)
                {
                    case SelectedRibbonModule.Installations:
                        InstallationsChecked = true;
                        ClientsChecked = false;
                        MyProfileChecked = false;
                        break;
                    case SelectedRibbonModule.Clients:
                        InstallationsChecked = false;
                        ClientsChecked = true;
                        MyProfileChecked = false;
                        break;
                    case SelectedRibbonModule.Profile:
                        InstallationsChecked = false;
                        ClientsChecked = false;
                        MyProfileChecked = true;
                        break;

                }
            }
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Each token is checked for null before its event is unsubscribed, after the base cleanup
        /// has run.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            if (m_StateChangedToken != null)
            {
                EventAggregator.GetEvent<StateChangedEvent>().Unsubscribe(m_StateChangedToken);
            }

            if (m_DeviceUpdateToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdateToken);
            }

            if (m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }

            if (m_SelectInstallationsCheckedToken != null)
            {
                EventAggregator.GetEvent<SelectedRibbonModuleChangedEvent>().Unsubscribe(m_SelectInstallationsCheckedToken);
            }

        }
        #endregion Public Methods

        #region Private Methods

        private void SaveSelectedCulture()
        {
            // Stores the culture's IETF tag under the "Language" key, for example "fr-FR" for
            // French (France), and then calls Save to write it.
            m_SettingsService.SetValue<string>("Language", SelectedCulture.IetfLanguageTag);
            m_SettingsService.Save();
        }

        private void ShowInstallations()
        {
            // Builds a navigation target that carries query parameters. Guid.Empty is written in
            // its default format and false becomes "False", giving
            // InstallationsView?installationid=00000000-0000-0000-0000-000000000000&refreshing=False.
            string currentCultureConfigurationView = string.Format(CultureInfo.CurrentCulture, "InstallationsView?installationid={0}&refreshing={1}", Guid.Empty, false);

            SendRelativeNavigationRequest("MainRegion", currentCultureConfigurationView, NavigateOutsideInstallationModeCallback);
        }

        private void ShowClients()
        {
            SendRelativeNavigationRequest("MainRegion", "ClientsView", NavigateOutsideClientsModeCallback);
        }

        private void ShowMyProfile()
        {
            SendRelativeNavigationRequest("MainRegion", "MyProfileView", NavigateOutsideMyProfileModeCallback);
        }

        private void NavigateOutsideInstallationModeCallback(Microsoft.Practices.Prism.Regions.NavigationResult navigationResult)
        {
            // Result is a nullable bool, so both a failed and an undetermined navigation skip the
            // publish.
            if (navigationResult.Result == true)
            {
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);
            }
        }

        private void NavigateOutsideMyProfileModeCallback(Microsoft.Practices.Prism.Regions.NavigationResult navigationResult)
        {
            if (navigationResult.Result == true)
            {
                // Unlike the installations and clients callbacks, which publish Guid.Empty, this
                // one publishes a new Guid on every successful navigation to the profile.
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.NewGuid());
            }
        }

        private void NavigateOutsideClientsModeCallback(Microsoft.Practices.Prism.Regions.NavigationResult navigationResult)
        {
            if (navigationResult.Result == true)
            {
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);
            }
        }

        private void OnApply()
        {
            // Only publishes the request. The modifications flag is cleared later, when an
            // InstallationActionEvent or a StateChangedEvent of false arrives.
            EventAggregator.GetEvent<UserActionEvent>().Publish(Infrastructure.Enums.UserAction.Apply);
        }

        private bool OnCanApply()
        {
            return m_HasModifications;
        }

        private void OnCancel()
        {
            EventAggregator.GetEvent<UserActionEvent>().Publish(Infrastructure.Enums.UserAction.Cancel);
        }

        private bool OnCanCancel()
        {
            return m_HasModifications;
        }

        private void OnAboutCommand()
        {
            // The dialog is resolved from the container and owned by the main window. ShowDialog
            // blocks this command until the dialog is closed.
            AboutView aboutDialog = Container.Resolve<AboutView>();

            aboutDialog.Owner = Application.Current.MainWindow;
            aboutDialog.ShowDialog();
        }

        /// <summary>
        /// Routes the ribbon selection through the SelectedCulture setter so that it is applied and
        /// saved.
        /// </summary>
        void OnLanguageSelected(CultureInfo obj)
        {
            SelectedCulture = obj;
        }

        /// <summary>
        /// Handler for CultureInfoChangedEvent. Because of the setter's equality guard, an event
        /// carrying the current culture has no effect.
        /// </summary>
        public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            SelectedCulture = cultureInfo;
        }

        /// <summary>
        /// The flag ends up equal to hasChanged. Both commands are then refreshed so their enabled
        /// state follows it.
        /// </summary>
        private void OnInstallationConfigurationChangedEvent(bool hasChanged)
        {
            if (hasChanged)
            {
                m_HasModifications = true;
            }
            else
            { 
                m_HasModifications = false;
            }

            CancelCommand.RaiseCanExecuteChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }
     
        /// <summary>
        /// Any device update counts as a modification. The tuple's contents are not read.
        /// </summary>
        private void OnDeviceChanged(System.Tuple<int, string> deviceChanged)
        {
            m_HasModifications = true;

            CancelCommand.RaiseCanExecuteChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private void OnClose()
        {
             CloseApplication();
        }

        private void CloseApplication()
        {
            if (Application.Current != null)
            {
                if (Application.Current.Dispatcher != null)
                {
                    // Shutdown is queued through the dispatcher so it runs after the current
                    // command handler returns rather than inside it. When there is no Application
                    // or dispatcher, nothing happens.
                    Application.Current.Dispatcher.BeginInvoke((Action) (() => Application.Current.Shutdown()));
                }
            }
        }
        #endregion Private Methods
    }
}
