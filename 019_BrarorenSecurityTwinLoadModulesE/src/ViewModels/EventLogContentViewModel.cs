namespace Braroren.Security.TwinLoad.Modules.EventLog.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;

    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.Services.EventLog;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.EventLog.Services;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Définit le ViewModel permettant de gérer l'IHM de l'hitorique des évènements.
    /// </summary>
    public class EventLogContentViewModel : EditableBrarorenViewModelBase
    {
        /// <summary>
        /// Permet de mettre à jour les informations du device.
        /// </summary>
        private ICommand m_UpdateCommand;

        /// <summary>
        /// Permet d'exporter les données.
        /// </summary>
        private ICommand m_ExportCommand;

        /// <summary>
        /// Service de gestion de la communication.
        /// </summary>
        private readonly ICommunicationService m_CommunicationService;

        /// <summary>
        /// Interface permettant de gérer le chargement de l'historique des évènements.
        /// </summary>
        private readonly ILoadingEventLogService m_LoadingEventLogService;

        /// <summary>
        /// Interface permettant de gérer les informations concernant l'historique des évènements.
        /// </summary>
        private readonly IEventLogInformationService m_EventLogInformationService;

        /// <summary>
        /// Service d'export des informations de l'historique des évènements
        /// </summary>
        private readonly IExportEventLogService m_ExportEventLogService;

        /// <summary>
        /// L'état de chargement des informations de mise à jour du device.
        /// </summary>
        private LoadingDevice m_Loading;

        /// <summary>
        /// L'adresse inova du device à rechercher.
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// Le refcode du device à rechercher.
        /// </summary>
        private int m_RefcodeDeviceSelected;

        /// <summary>
        /// Le type du device à rechercher.
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// Le view model synthèses de l'historique des évènements sélectionné.
        /// </summary>
        private EventLogSynthesisViewModel m_CurrentEventLogSynthesisViewModel;

        /// <summary>
        /// Le token permettant de gérer le changement de langue.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// L'information de non mise à jour du dévice sélectionné.
        /// </summary>
        private string m_InformationNotUpdated;

        /// <summary>
        /// L'ensemble des informations de l'historique lu.
        /// </summary>
        private ObservableCollection<EventLogSynthesisItem> m_Items;

        /// <summary>
        /// Obtient la commande de mise à jour des informations du device.
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                // The command is created once on first access, so bindings always see the same
                // instance.
                return this.m_UpdateCommand ?? (this.m_UpdateCommand = new DelegateCommand(this.ReloadInformationDevice));
            }
        }

        /// <summary>
        /// Obtient ou définit l'information de non mise à jour du device sélectionné.
        /// </summary>
        public string InformationNotUpdated
        {
            get
            {
                return this.m_InformationNotUpdated;
            }

            set
            {
                if (this.m_InformationNotUpdated != value)
                {
                    this.m_InformationNotUpdated = value;
                    this.RaisePropertyChanged(() => this.InformationNotUpdated);
                }
            }
        }

        /// <summary>
        /// Obtient ou définit l'état de chargement des informations du device.
        /// </summary>
        public LoadingDevice Loading
        {
            get
            {
                return this.m_Loading;
            }

            set
            {
                if (this.m_Loading != value)
                {
                    this.m_Loading = value;
                    this.RaisePropertyChanged(() => this.Loading);
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le ViewModel synthèse de l'historique des évènements lu.
        /// </summary>
        public ObservableCollection<EventLogSynthesisItem> Items
        {
            get
            {
                return this.m_Items;
            }

            private set
            {
                if (!Equals(value, this.m_Items))
                {
                    this.m_Items = value;
                    this.RaisePropertyChanged(() => this.Items);
                }
            }
        }
    
        /// <summary>
        /// Obtient si le mode de communication est le mode connecté.
        /// </summary>
        public bool IsConnectedMode
        {
            get
            {
                // Connecting counts as connected, and a null service or a communication type of
                // None means not connected whatever the state.
                return this.m_CommunicationService != null && this.m_CommunicationService.Type != CommunicationType.None &&
                       (this.m_CommunicationService.State == CommunicationState.Connected || this.m_CommunicationService.State == CommunicationState.Connecting);
            }
        }

        /// <summary>
        /// Obtient la commande permettant d'exporter les données.
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return this.m_ExportCommand ?? (this.m_ExportCommand = new DelegateCommand(this.Export));
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EventLogContentViewModel"/>.
        /// </summary>
        /// <param name="communicationService">Service de communication.</param>
        /// <param name="loadingEventLogService">Service de lecture de l'historique des évènements.</param>
        /// <param name="eventLogInformationService">Service de gestion des informations de l'historique des évènements.</param>
        /// <param name="exportEventLogService">Service d'export des informations de l'historique des évènements.</param>
        /// <exception cref="ArgumentNullException"> Le service de communication, le service de lecture de l'historique des évènements,
        /// le service de gestion des informations de l'historique des évènements ou d'export des informations de l'historique des évènements est null.</exception>
        public EventLogContentViewModel(ICommunicationService communicationService, ILoadingEventLogService loadingEventLogService, IEventLogInformationService eventLogInformationService, IExportEventLogService exportEventLogService)
        {
            if (communicationService == null)
            {
                string error = this.GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            if (loadingEventLogService == null)
            {
                string error = this.GetType().Name + " - Constructor - The parameter 'loadingEventLogService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("loadingEventLogService", "The parameter 'loadingEventLogService' is null");
            }

            if (eventLogInformationService == null)
            {
                string error = this.GetType().Name + " - Constructor - The parameter 'eventLogInformationService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("eventLogInformationService", "The parameter 'eventLogInformationService' is null");
            }

            if (exportEventLogService == null)
            {
                string error = this.GetType().Name + " - Constructor - The parameter 'exportEventLogService' is null.";
                this.Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("exportEventLogService", "The parameter 'exportEventLogService' is null");
            }

            this.m_CommunicationService = communicationService;
            this.m_LoadingEventLogService = loadingEventLogService;
            this.m_EventLogInformationService = eventLogInformationService;
            this.m_ExportEventLogService = exportEventLogService;

            this.Loading = LoadingDevice.None;

            // The token is kept so Cleanup can unsubscribe; without that the event aggregator
            // would keep calling this view model after it leaves the view.
            this.m_LanguageChangedToken = this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(this.OnCultureInfoChangedEvent);
            // Items is created here so OnCultureInfoChangedEvent can enumerate it even before the
            // first load finishes.
            this.Items = new ObservableCollection<EventLogSynthesisItem>();
        }

        /// <summary>
        /// Démarre la vue courante
        /// </summary>
        /// <param name="navigationContext">Le contexte de navigation.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                // The parameter names must match the query string built in
                // ReloadInformationDevice. Convert.ToInt32 and Enum.Parse throw if a parameter is
                // missing or malformed.
                this.m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                this.m_RefcodeDeviceSelected = Convert.ToInt32(navigationContext.Parameters["devicerefcode"]);
                this.m_TypeDeviceSelected =
                    (TypeDevice)Enum.Parse(typeof(TypeDevice), navigationContext.Parameters["devicetype"]);
                // Initialize is passed as the completion callback, so the view model is filled
                // only once the service has finished loading.
                this.m_LoadingEventLogService.LoadEventLog(this.m_TypeDeviceSelected, this.m_AddressInovaSelected, this.m_RefcodeDeviceSelected, this.Initialize);
            }
        }

        /// <summary>
        /// Initialise le view model de la vue.
        /// </summary>
        private void Initialize()
        {
            // A null memory is still passed on, and the conversion may then return null, which is
            // handled after the switch.
            MemoryAreaBo memory = this.m_LoadingEventLogService != null
                        ? this.m_LoadingEventLogService.GetEventLog(this.m_TypeDeviceSelected, this.m_AddressInovaSelected, this.m_RefcodeDeviceSelected)
                        : null;

            this.m_CurrentEventLogSynthesisViewModel = this.m_EventLogInformationService != null
                ? this.m_EventLogInformationService.ConvertToEventLogSynthesisViewModel(memory, this.m_TypeDeviceSelected, this.m_AddressInovaSelected, false)
                : null;

            if (this.m_CurrentEventLogSynthesisViewModel != null)
            {
                switch (this.m_CurrentEventLogSynthesisViewModel.Validity)
                {
                    case ValidityEventLog.Valid:
                        // A valid log that is not marked as loaded is shown as NotLoaded rather than
                        // Loaded.
                        if (this.m_CurrentEventLogSynthesisViewModel.Loaded)
                        {
                            this.Loading = LoadingDevice.Loaded;
                        }
                        else
                        {
                            this.Loading = LoadingDevice.NotLoaded;
                        }

                        if (this.Items != null)
                        {
                            // The collection is cleared and refilled instead of replaced, so views
                            // bound to Items keep the same instance and only get change
                            // notifications.
                            this.Items.Clear();
                        }

                        if (this.m_CurrentEventLogSynthesisViewModel.Items != null)
                        {
                            if (this.Items == null)
                            {
                                this.Items = new ObservableCollection<EventLogSynthesisItem>();
                            }

                            // ToList takes a copy first, so the source may be enumerated once even
                            // if it is a lazy sequence.
                            this.m_CurrentEventLogSynthesisViewModel.Items.ToList().ForEach(i => this.Items.Add(i));
                        }

                        break;
                    case ValidityEventLog.NotRespected:
                        this.Loading = LoadingDevice.SynchronizationPortError;
                        break;
                    case ValidityEventLog.TypeMemoryFromOtherDevice:
                        this.Loading = LoadingDevice.WrongMemoryType;
                        break;
                    // Other validity values leave Loading untouched, which lets the check below
                    // decide the state.
                    default:
                        break;
                }
            }
                    
            // This runs for every outcome, including invalid or missing logs, so the not-updated
            // message is set whenever the log is not loaded.
            if (this.m_CurrentEventLogSynthesisViewModel == null || this.m_CurrentEventLogSynthesisViewModel.Loaded == false)
            {
                // Only a state still at None becomes UndoneEmptyMemory; a state already set by the
                // switch, such as a port or memory type error, is kept.
                if (this.Loading == LoadingDevice.None)
                {
                    this.Loading = LoadingDevice.UndoneEmptyMemory;
                }

                // The last login date is formatted with the current culture, for example "{0:F}"
                // gives the full date and long time; with no synthesis a fixed resource text is
                // shown instead.
                this.InformationNotUpdated = string.Format(
                    CultureInfo.CurrentCulture,
                    EventLogResources.InformationNotUpdated,
                    this.m_CurrentEventLogSynthesisViewModel != null ? string.Format(CultureInfo.CurrentCulture, "{0:F}", this.m_CurrentEventLogSynthesisViewModel.DateLastLogin) : EventLogResources.EventLogNotLoaded);
            }
        }

        /// <summary>
        /// Méthode appelée lorsque la langue sélectionnée est modifiée.
        /// </summary>
        /// <param name="cultureInfo">Les information de localisation sélectionnée.</param>
        protected void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Items are updated in place rather than reloaded, so a language change does not read
            // the device again.
            this.Items.ToList().ForEach(x => x.UpdateLocalization(false));
        }

        /// <summary>
        /// Notifie le module parent que la vue sera fermée et quitte le view model.
        /// </summary>
        /// <param name="navigationContext">Le contexte de navigation.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // Cleanup runs on every navigation away, so the language subscription ends when the
            // view is left.
            this.Cleanup();
        }

        /// <summary>
        /// Recharge les informations du périphérique.
        /// </summary>
        private void ReloadInformationDevice()
        {
            // Reloading navigates back to this same view with the same parameters, which runs
            // OnNavigatedTo again and so reloads the log.
            string navigationString =
                string.Format(
                    CultureInfo.CurrentCulture,
                    "EventLogContentView?addressinova={0}&devicetype={1}&devicerefcode={2}",
                    this.m_AddressInovaSelected,
                    this.m_TypeDeviceSelected,
                    this.m_RefcodeDeviceSelected);

            this.SendRelativeNavigationRequest("MainConfigurationRegion", navigationString);
        }

        /// <summary>
        /// Méthode appelée lors du clic sur le bouton export.
        /// </summary>
        private void Export()
        {
            if(this.m_ExportEventLogService != null)
            {
                // The log is fetched again at export time rather than taken from the displayed
                // items, so the export uses what the loading service holds now.
                MemoryAreaBo memoryAreaBo = this.m_LoadingEventLogService != null
                        ? this.m_LoadingEventLogService.GetEventLog(this.m_TypeDeviceSelected, this.m_AddressInovaSelected, this.m_RefcodeDeviceSelected)
                        : null;

                this.m_ExportEventLogService.Export(this.m_AddressInovaSelected, this.m_TypeDeviceSelected, this.m_RefcodeDeviceSelected, memoryAreaBo, false);
            }
        }

        /// <summary>
        /// Méthode permettant de nettoyer les ressources utilisées par le view model.
        /// </summary>
        public override void Cleanup()
        {
            // Si le token n'est pas null on le désinscrit des event
            if (this.m_LanguageChangedToken != null)
            {
                // Unsubscribing by token removes only this view model's handler from the shared
                // event.
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.m_LanguageChangedToken);
            }
        }
    }
}
