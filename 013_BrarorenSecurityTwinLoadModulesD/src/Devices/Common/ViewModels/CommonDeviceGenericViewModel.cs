using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Message = Braroren.Security.TwinLoad.Localization.LocalizationStrings;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Hosts a device's tabs and guards leaving the screen: with pending edits it validates every
    /// tab, then saves or discards them through a popup or stored settings before letting
    /// navigation or closing go on.
    /// </summary>
    public class CommonDeviceGenericViewModel : ValidatedBrarorenViewModelBase
    {
        #region Protected variables

        /// <summary>
        /// Stocke l'adresse inova du de l'onglet sélectionné par l'utilisateur
        /// </summary>
        protected String m_AddressInovaSelected;
        /// <summary>
        /// Stocke la réf code de l'onglet sélectionné par l'utilisateur
        /// </summary>
        protected int m_DeviceRefCodeSelected = 0;
        /// <summary>
        /// Stocke l'index de l'onglet sélectionné par l'utilisateur
        /// </summary>
        protected int m_DeviceIndexSelected = 0;
        /// <summary>
        /// Indique si la validation est bonne
        /// </summary>
        protected bool m_ValidationSucceed = true;
        #endregion Protected variables

        #region Private variables

        /// <summary>
        /// Identifiant du popup
        /// </summary>
        private Guid m_DialogValidation;
        /// <summary>
        /// Index de l'élément sélectionné
        /// </summary>
        private int m_SelectedIndex;

        /// <summary>
        /// Indique si l'installation est en cours de fermeture.
        /// </summary>
        private bool m_IsClosing = false;

        /// <summary>
        /// Indique si une navigation est en cours
        /// </summary>
        private bool m_IsNavigationInProgress;
        /// <summary>
        /// Delegate à appeler après confirmation ou non d'une navigation sortante.
        /// </summary>
        private Action<bool> m_Callbacks;
        /// <summary>
        /// Service de paramètre
        /// </summary>
        private ISettingsService m_SettingsService;
        /// <summary>
        /// Service de communication avec les interfaces static
        /// </summary>
        private ICommunicationService m_CommunicationService;
        /// <summary>
        /// Token de l'event InstallationActionEvent
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_InstallationActionEventToken;

        /// <summary>
        /// Token de l'event CultureInfoChangedEvent
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// Nom du device
        /// </summary>
        private string m_DeviceName;

        /// <summary>
        /// Dernière action d'installation reçue
        /// </summary>
        private InstallationAction m_CurrentInstallationAction;

        /// <summary>
        /// Token de l'event DeviceRequestInhibitionEvent
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_DeviceRequestInhibitionEventToken;
        #endregion Private variables

        #region Properties

        private ICommand m_UpdateCommand;
        public ICommand UpdateCommand
        {
            get
            {
                if (m_UpdateCommand == null)
                {
                    m_UpdateCommand = new DelegateCommand(ReloadInformationDevice);
                }

                return m_UpdateCommand;
            }
        }

        public override bool IsValid
        {
            get
            {
                return this.m_ValidationSucceed;
            }
        }
      
        /// <summary>
        /// Liste des onglets
        /// </summary>
        public IList<CommonDeviceViewModel> Tabs { get; protected set; }

        /// <summary>
        /// Index de l'élément sélectionné
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }

            set
            {
                if (this.m_SelectedIndex != value)
                {
                    this.m_SelectedIndex = value;
                    this.RaisePropertyChanged(() => this.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Indique si les champs ont été modifiés et valident.
        /// </summary>
        public bool IsEdited
        {
            get;
            set;
        }

        /// <summary>
        ///  Nom du device.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return m_DeviceName;
            }

            set
            {
                if (m_DeviceName != value)
                {
                    m_DeviceName = value;
                    this.RaisePropertyChanged(() => this.DeviceName);
                }
            }
        }

        /// <summary>
        /// Information indiquant que les informations affichées ne sont pas à jour
        /// </summary>
        private string m_InformationNotUpdated;

        /// <summary>
        /// Information indiquant que les informations affichées ne sont pas à jour
        /// </summary>
        public string InformationNotUpdated
        {
            get 
            { 
                return m_InformationNotUpdated; 
            }

            set
            {
                if (m_InformationNotUpdated != value)
                {
                    m_InformationNotUpdated = value;
                    this.RaisePropertyChanged(() => this.InformationNotUpdated);
                }
            }
        }

        /// <summary>
        /// Indique si la console est en mode connecté.
        /// </summary>
        public bool IsConnectedMode
        {
            get
            {
                // Connected means a communication type is set and the link is either really or
                // simulatedly connected; this gives the same result as CheckIfIsConnectedMode.
                return m_CommunicationService != null && m_CommunicationService.Type != Business.Services.ServicesContract.Enumeration.CommunicationType.None
                    && (m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected
                    || m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected);
            }
        }
      
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructeur.
        /// </summary>
        public CommonDeviceGenericViewModel()
        {
            // Récupération du service de paramètre
            m_SettingsService = Container.Resolve<ISettingsService>();

            // Resolution failures are logged and rethrown so the view model is never built without
            // its services.
            if (m_SettingsService == null)
            {
                var errorMsg = GetType().Name + " - Constructor - The resolve of ISettingsService returns null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentException("The resolve of ISettingsService returns null.");
            }

            // Récupération du sercice de communication
            m_CommunicationService = Container.Resolve<ICommunicationService>();

            if (m_CommunicationService == null)
            {
                var errorMsg = GetType().Name + " - Constructor - The resolve of ICommunicationService returns null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentException("The resolve of ICommunicationService returns null.");
            }

            //Initialisation de la liste des onglets
            Tabs = new ObservableCollection<CommonDeviceViewModel>();

            // Abonnement de l'évènement d'application et de fermeture de l'installation
            m_InstallationActionEventToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);

            ///Event pour le changement de language
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }
        #endregion Contructors

        #region Implementation of IConfirmNavigationRequest

        /// <summary>
        /// Ouvre l'écran
        /// </summary>
        /// <param name="navigationContext">Context</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // Abonnement à l'évènement de demande d'inhibition
            m_DeviceRequestInhibitionEventToken = EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Subscribe(OnDeviceRequestInhibitionEvent);
        }

        /// <summary>
        /// Méthode appelée lorsque une demande d'inhibition est effectuée
        /// </summary>
        /// <param name="obj">Arguments de l'évènement pour la demande d'inhibition</param>
        protected virtual void OnDeviceRequestInhibitionEvent(SendInhibitionCommandEventArgs obj)
        {
        }

        /// <summary>
        /// Méthode de vérification si on est connecté à la console
        /// </summary>
        /// <returns>Retourne True si on est connecté</returns>
        protected bool CheckIfIsConnectedMode()
        {
            bool isConnectedMode = false;

            if (m_CommunicationService != null && m_CommunicationService.Type != Business.Services.ServicesContract.Enumeration.CommunicationType.None)
            {
                if (m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected
                    || m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected)
                {
                    isConnectedMode = true;
                }
            }

            return isConnectedMode;
        }

        /// <summary>
        /// Méthode appelée lorsqu'une action utilisateur correspondant
        /// à l'action passer en argument est effectuée. 
        /// </summary>
        /// <param name="action">Action effectuée par l'utilisateur</param>
        private void OnInstallationActionEvent(InstallationAction action)
        {
            // Stored before dispatching because ManageCallbacks polls this value to know when
            // Apply processing is over.
            m_CurrentInstallationAction = action;

            switch (action)
            {
                // Application des changements suite à l'enregistrement en mémoire
                case InstallationAction.Apply:
                    OnApplyEvent();
                    break;

                // Action d'annulation de la configuration hors-ligne
                case InstallationAction.Cancel:
                    OnCancelEvent();

                    // Faire un appel à OnInstallationSavingDone afin de gerer aussi le cas ou on est hors-ligne SA3500
                    OnInstallationSavingDone(Guid.Empty);
                    break;
                case InstallationAction.AddressingDone:
                    OnInstallationSavingDone(Guid.Empty);
                    break;
            }
        }

        /// <summary>
        /// Méthode appelée à la fin de l'enregistrement du projet
        /// </summary>
        /// <param name="id">Identifiant du projet</param>
        private void OnInstallationSavingDone(Guid id)
        {
            // Si l'utilisateur quitte le logiciel, envoi d'un évènement pour fermer le logiciel
            if (m_IsClosing)
            {
                // Sent only while a close is pending; m_IsClosing is cleared again whenever
                // validation fails.
                EventAggregator.GetEvent<CloseApplicationEvent>().Publish(null);
            }
        }

        /// <summary>
        /// Méthode appelée sur demande de confirmation du changement de page.
        /// </summary>
        /// <param name="navigationContext">Context.</param>
        /// <param name="continuationCallback">Délègue indiquant le resultat de l'opération.</param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // A second request that arrives while one is pending is dropped without calling its
            // callback, which keeps the user from getting two popups at once.
            if (!m_IsNavigationInProgress)
            {
                m_IsNavigationInProgress = true;
                // Stored so that Save can still answer the pending navigation with false when
                // validation fails.
                m_Callbacks = continuationCallback;

                //On vérifie si un élément a été modifié
                if (IsEdited)
                {                   
                    ManageModifications(m_Callbacks);
                }
                else
                {
                    ManageCallbacks(m_Callbacks, true);
                }
            }
        }
        #endregion Implementation of IConfirmNavigationRequest
     
        #region Methods 

        /// <summary>
        /// Méthode de gestion des modifications
        /// </summary>
        /// <param name="callback">valeur du callback</param>
        protected void ManageModifications(Action<bool> callback)
        {
            // Validates without the warning popup, because the save or discard popup is about to
            // be shown; IsValid is filled in before Save runs.
            Validate(false);

            ManageUnsavedValues(callback);
        }

        /// <summary>
        /// Méthode de gestion des valeurs non enregistrées (edit).
        /// </summary>
        /// <param name="callbacks">Délègue à appeler pour la navigation.</param>
        private void ManageUnsavedValues(Action<bool> callbacks)
        {
            // On test si il faut afficher le popup
            bool defaultAction = m_SettingsService.GetValue("UseSavedConfigurationOnExit", false);

            // When this setting is on, the stored choice is applied with no popup: save if
            // IsSaveConfigurationOnExit is set, discard otherwise.
            if (defaultAction)
            {
                if (m_SettingsService.GetValue("IsSaveConfigurationOnExit", false))
                {
                    Save();

                    // Save has already called back with false when it found invalid tabs.
                    if (!IsValid)
                    {
                        return;
                    }
                }
                else
                {
                    Cancel();
                }

                ManageCallbacks(callbacks, true);
            }
            else
            {
                // Popup pour demande de sauvergarde du device
                string uriPopup = string.Format(CultureInfo.CurrentCulture, "SaveConfirmationPopupView?devicename={0}", DeviceName);

                // The device name goes into the popup URI as a query parameter; the navigation
                // callback is passed on so the choice can finish it.
                DialogService.ShowModuleDialog(Message.IsDeviceEdited, uriPopup, (result) => OnConfirmSave(result, callbacks));
            }
        }

        /// <summary>
        /// Méthode appelée pour la demande de confirmation de la sauvegarde du device
        /// </summary>
        /// <param name="result">Resultat de la boite de dialogue</param>
        /// <param name="callbacks">Delegate contenant la fonction a réaliser si on valide</param>
        private void OnConfirmSave(CustomDialogResult result, Action<bool> callbacks)
        {
            switch (result)
            {
                case CustomDialogResult.Yes:
                    Save();

                    // Save has already called back with false when it found invalid tabs.
                    if (!IsValid)
                    {
                        return;
                    }
                    break;
                case CustomDialogResult.Cancel:
                // Any result other than Yes, including a dialog that was closed, discards the
                // edits.
                default:
                    Cancel();
                    break;
            }

            ManageCallbacks(callbacks, true);
        }

        /// <summary>
        /// Méthode pour la gestion du callback
        /// </summary>
        /// <param name="callbacks">Delegate appelé</param>
        /// <param name="callbackResult">Resultat</param>
        private void ManageCallbacks(Action<bool> callbacks, bool callbackResult)
        {
            // Attente de la confirmation de la propagation des valeurs aux ViewModel - à la suite de l'interception de l'application
            // de la configuration en UIA - de la part des autres ViewModel avant d'appeler le callback.
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // The wait lasts while the last installation action received is Apply, so the
                // callback runs only after another action (Cancel or AddressingDone) arrives; if
                // none ever comes, navigation stays blocked and this worker never ends.
                while (m_CurrentInstallationAction == InstallationAction.Apply)
                {
                    // Polls every 200 ms on a background thread so the UI thread stays free to
                    // deliver the event that ends the wait.
                    Thread.Sleep(200);
                }

                // The callback and the reset of the navigation flag run on the UI thread, because
                // Prism navigation and bound properties must be touched there.
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    if (callbacks != null)
                    {
                        callbacks(callbackResult);
                    }

                    // Clearing the flag only here means that any further ConfirmNavigationRequest
                    // is ignored until this callback has run.
                    m_IsNavigationInProgress = false;
                    m_Callbacks = null;

                });
            });
        }

        /// <summary>
        /// Méthode appelée sur l'annulation des changements.
        /// </summary>
        private void Cancel()
        {
            EventAggregator.GetEvent<UserActionEvent>().Publish(UserAction.Cancel);
        }

        /// <summary>
        /// Méthode pour la sauvegarde du device
        /// </summary>
        private void Save()
        {
            Validate();

            if (IsValid)
            {
                EventAggregator.GetEvent<UserActionEvent>().Publish(UserAction.Apply);
            }
            else
            {
                // An invalid save answers the pending navigation with false, which keeps the user
                // on the screen.
                ManageCallbacks(m_Callbacks, false);
            }
        }

        /// <summary>
        /// Indique si le viewmodel peut fermer
        /// </summary>
        /// <returns>True si peut fermer</returns>
        public override bool CanClose()
        {
            // La fermeture est en cours
            m_IsClosing = true;

            if (IsEdited)
            {
                // m_Callbacks is usually null here, so closing is driven by the flag rather than
                // by a navigation callback.
                ManageUnsavedValues(m_Callbacks);

                // Refuses the immediate close; closing starts again later through
                // CloseApplicationEvent.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fermeture de l'ecran
        /// </summary>
        /// <param name="navigationContext">contexte</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // Leaving the screen drops all its subscriptions, so events stop reaching it after
            // navigation away.
            Cleanup();
        }

        /// <summary>
        /// Méthode appelée lors de la confirmation de l'utilisateur pour appliqué les changement en UI.
        /// </summary>
        protected virtual void OnApplyEvent()
        {
            IsEdited = false;
        }

        /// <summary>
        /// Méthode appelée lors de la confirmation de l'utilisateur pour annuler les changements en UI.
        /// </summary>
        protected virtual void OnCancelEvent()
        {
            IsEdited = false;
        }

        /// <summary>
        /// Nettoyage des modifications.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_InstallationActionEventToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(
                    m_InstallationActionEventToken);
            }

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(
                   m_LanguageChangedToken);
            }

            // S'il y a un déchargement du module, il faut se dés-abonner de la demande d'inhibition
            if (m_DeviceRequestInhibitionEventToken != null)
            {
                EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Unsubscribe(m_DeviceRequestInhibitionEventToken);
            }
        }

        /// <summary>
        /// Méthode pour la validation de tous les onglets
        /// </summary>
        public override void Validate()
        {
            Validate(true);
        }
        #endregion Methods
     
        /// <summary>
        /// Test de la validation d'un onglet
        /// </summary>
        /// <param name="viewModelToValidate">onglet à tester</param>
        /// <returns>Resultat de la validation</returns>
        public bool Validate(CommonDeviceViewModel viewModelToValidate)
        {
            bool result = true;

            if (IsEdited)
            {
                //Validation
                viewModelToValidate.Validate();

                if (!viewModelToValidate.IsValid)
                {
                    result = false;
                    m_ValidationSucceed = false;
                    // A failed validation cancels any close that is pending.
                    m_IsClosing = false;

                    // Only one validation warning is open at a time; the id is cleared when it is
                    // dismissed.
                    if (m_DialogValidation == Guid.Empty)
                    {
                        // Selects the failing tab so the user sees the fields that are in error.
                        SelectedIndex = Tabs.IndexOf(viewModelToValidate);

                        m_DialogValidation = DialogService.ShowWarning(Message.InputError, viewModelToValidate.Error, (dialogResult) =>
                        {
                            m_DialogValidation = Guid.Empty;
                        });
                    }
                }
            }

            return result;
        }

      
        private void Validate(bool displayPopup)
        {
            // Reset on every pass; if nothing is edited or there are no tabs, the result is valid.
            m_ValidationSucceed = true;

            if (IsEdited && Tabs != null)
            {
                // Iterates over a copy so the loop does not break if handlers change Tabs during
                // validation. Every tab is validated even after one fails, but only the first
                // failure gets a popup.
                Tabs.ToList().ForEach(tab =>
                {
                    //Validation
                    tab.Validate();

                    if (!tab.IsValid)
                    {
                        m_ValidationSucceed = false;
                        m_IsClosing = false;

                        if (displayPopup && m_DialogValidation == Guid.Empty)
                        {
                            SelectedIndex = Tabs.IndexOf(tab);

                            m_DialogValidation = DialogService.ShowWarning(Message.InputError, tab.Error, (result) =>
                            {
                                m_DialogValidation = Guid.Empty;
                            });
                        }
                    }
                });
            }

            //On envoie un évènement pour le changement d'erreur sur le multiconfigurator
            EventAggregator.GetEvent<ValidationChangedEvent>().Publish(this);
        }

        /// <summary>
        /// Méthode appelée lors du changement de langages
        /// </summary>
        /// <param name="cultureInfo"></param>
        protected virtual void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
        }

        /// <summary>
        /// Méthode appelée lorsque une demande de rafraichissement des données est effectué
        /// </summary>
        protected virtual void ReloadInformationDevice()
        {

        }
    }
}
