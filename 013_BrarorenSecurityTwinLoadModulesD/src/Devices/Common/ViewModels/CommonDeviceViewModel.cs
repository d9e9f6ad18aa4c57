using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// ViewModel de base pour un device
    /// </summary>
    public class CommonDeviceViewModel : ValidatedBrarorenViewModelBase
    {
        /// <summary>
        /// Evènement de changement de la langue
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// Service de communication avec les interfaces statics
        /// </summary>
        protected ICommunicationService m_CommunicationService;

        /// <summary>
        /// Token de l'event InstallationActionEvent
        /// </summary>
        private SubscriptionToken m_InstallationActionEventToken;

        /// <summary>
        /// Etat de la page.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return this.m_ValidationSucceed;
            }
        }

        #region Protected Variables

        /// <summary>
        /// Taille maximale du nom du device
        /// </summary>
        protected int DEVICE_DEFAULT_NAME_MAXLENGTH = 32;

        /// <summary>
        /// Indique si la validation est bonne
        /// </summary>
        protected bool m_ValidationSucceed = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur.
        /// </summary>
        public CommonDeviceViewModel()
        {
            ///Event pour le changement de language
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            // Abonnement de l'évènement d'application et de fermeture de l'installation
            m_InstallationActionEventToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);

             // Récupération du sercice de communication
            m_CommunicationService = Container.Resolve<ICommunicationService>();
        }
        #endregion

        /// <summary>
        /// Méthode permettant d'initialiser les onglets internes pour les différents
        /// groupes d'un système d'alarme.
        /// </summary>
        /// <param name="groupNumber">Numéro du groupe</param>
        /// <param name="groupsNames">Noms des groupes</param>
        protected void InitializeGroupsNames(int groupNumber, ObservableDictionary<int, string> groupsNames)
        {
            // Pour chaque groupe du matériel
            for (int index = 1; index <= groupNumber; index++)
            {
                // Création de l'onglet
                groupsNames.Add(index, string.Format(LocalizationStrings.AlarmSystemTabGeneralGroupName, index));
            }
        }

        /// <summary>
        /// Méthode permettant d'initialiser la liste des zones partiellement actives.
        /// </summary>
        /// <param name="alarmSystem">Système d'alarme à partir duquel on récupère les zones actives.</param>
        /// <param name="binaryZoneContainer">Container des zones à partir duquel on récupère les zones actives.</param>
        /// <param name="activeGroupsNumber">Nombre de groupe géré par le matériel.</param>
        /// <param name="partiallyActiveZones">Dictionnaire des états et nom des zones partiellement activées.</param>
        protected void InitializePartiallyActiveZones(IAlarmSystemDeviceBo alarmSystem, BinaryZoneContainer binaryZoneContainer, int activeGroupsNumber, IDictionary<NumberGroup, CheckItemValueViewModel> partiallyActiveZones)
        {
            // A null container leaves the dictionary unchanged.
            if (binaryZoneContainer != null)
            {
                int index = 1;

                // Walks NumberGroup values in declaration order and takes the first
                // activeGroupsNumber of them; index counts from 1. Zero or fewer groups adds
                // nothing.
                foreach (int number in Enum.GetValues(typeof(NumberGroup)))
                {
                    if (index <= activeGroupsNumber)
                    {
                        // Turns the numeric enum value back into a NumberGroup by parsing its
                        // invariant string.
                        NumberGroup group = (NumberGroup)Enum.Parse(typeof(NumberGroup), number.ToString(CultureInfo.InvariantCulture));
                        CheckItemValueViewModel item = new CheckItemValueViewModel(index.ToString(CultureInfo.InvariantCulture), (byte)index);
                        item.IsChecked = binaryZoneContainer.GetValue(group);
                        item.ToolTip = alarmSystem.GetNameGroup(group);

                        // Add throws if the dictionary already holds this group, so the dictionary
                        // is expected to be empty on entry.
                        partiallyActiveZones.Add(group, item);
                        index = index + 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode nous permettant de récupérer le view model pour les radios buttons de sélection des groupes actifs.
        /// </summary>
        /// <param name="alarmSystem">Centrale d'alarme courante.</param>
        /// <param name="activeGroup">Groupe actif.</param>
        /// <param name="groupsNumber">Nombre de groupes géré par le matériels.</param>
        /// <param name="title">Titre.</param>
        /// <param name="description">Description.</param>
        /// <returns>RadioButtonManagerViewModel.</returns>
        protected RadioButtonManagerViewModel InitializeActiveGroup(IAlarmSystemDeviceBo alarmSystem, byte activeGroup, int groupsNumber, string title, string description)
        {
            IList<RadioButtonItemViewModel> activeGroupItems = new List<RadioButtonItemViewModel>();
            // A fresh GUID acts as the radio group name, so only one of these buttons can be
            // selected and it does not clash with other radio groups.
            string activeGroupGuid = Guid.NewGuid().ToString();
            int index = 1;
           
            // Unlike the zones loop, this one does not break: it goes through every value but
            // builds an item only for the first groupsNumber of them.
            foreach (int groupEnum in Enum.GetValues(typeof(NumberGroup)))
            {
                if (index <= groupsNumber)
                {
                    NumberGroup numberGroup = (NumberGroup)Enum.Parse(typeof(NumberGroup), groupEnum.ToString(CultureInfo.InvariantCulture));
                    // Without an alarm system, the button labels are empty.
                    string name = (alarmSystem != null) ? alarmSystem.GetNameGroup(numberGroup) : string.Empty;
                    RadioButtonItemViewModel item = new RadioButtonItemViewModel(index.ToString(CultureInfo.InvariantCulture), name, activeGroupGuid);
                    // activeGroup is numbered from 1; a value of 0 or above groupsNumber selects
                    // nothing.
                    item.IsSelected = index == activeGroup;
                    activeGroupItems.Add(item);

                    index++;
                }
            }

            RadioButtonManagerViewModel result = new RadioButtonManagerViewModel(title,
                        description,
                        activeGroupGuid,
                        activeGroupItems);

            return result;
        }

        /// <summary>
        /// Méthode nous permettant de convertir une liste de CheckItemValueViewModel en BinaryZoneContainer.
        /// </summary>
        /// <param name="groups">Liste des groupes pour lesquels il faut créer une container binaire de zone.</param>
        /// <returns>BinaryZoneContainer pour les groupes actifs à partie-actifs.</returns>
        protected BinaryZoneContainer ConvertCheckItemsToBinaryZoneContainer(IList<CheckItemValueViewModel> groups)
        {
            // Bit i of the result is set when item i is checked. For example, items 0 and 2
            // checked give 1 + 4 = 5. With more than eight items, byte.Parse throws an
            // OverflowException.
            byte result = 0;
            byte index = 0;

            foreach (var group in groups)
            {
                if (group.IsChecked)
                {
                    // Zone active
                    byte current = byte.Parse(Math.Pow(2, index).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    result += current;
                }

                index += 1;
            }

            return new BinaryZoneContainer(result);
        }

        /// <summary>
        /// Méthode permetant d'initialiser un label de l'ui avec une valeur, 
        /// et de l'actualiser si la valeur est déjà instanciée
        /// </summary>
        /// <param name="confItem">La conf item à mettre à jour</param>
        /// <param name="title">Le titre</param>
        /// <param name="description">La description du titre</param>
        protected void UpdateDefaultsLabels(BaseConfigurationParameterViewModel confItem, string title, string description)
        {
            if (confItem != null)
            {
                confItem.Title = title;
                confItem.Description = description;
            }
        }

        /// <summary>
        /// Méthode permetant d'initialiser un label de l'ui avec une valeur, 
        /// et de l'actualiser si la valeur est déjà instanciée
        /// </summary>
        /// <param name="item">L'item à mettre à jour</param>
        /// <param name="title">Le titre</param>
        /// <param name="description">La description du titre</param>
        /// <param name="unit">L'unité de la valeur</param>
        protected void UpdateNumericUpDownLabels(NumericUpDownViewModel item, string title, string description, string unit)
        {
            if (item != null)
            {
                item.UnitValue = unit;
                UpdateDefaultsLabels(item, title, description);
            }
        }

        /// <summary>
        /// Méthode permetant d'initialiser un label de l'ui avec une valeur, 
        /// et de l'actualiser si la valeur est déjà instanciée
        /// </summary>
        /// <param name="item">L'item à mettre à jour</param>
        /// <param name="title">Le titre</param>
        /// <param name="description">La description du titre</param>
        /// <param name="unit">L'unité de la valeur</param>
        protected void UpdateTextBoxLabels(TextBoxIntegerValidatorViewModel item, string title, string description, string unit)
        {
            if (item != null)
            {
                item.UnitValue = unit;
                UpdateDefaultsLabels(item, title, description);
            }
        }

        /// <summary>
        /// Méthode permettant d'initialiser un item en testant la présence d'exception
        /// </summary>
        /// <param name="title">Le titre de l'item, afin d'affiché les modification en cas d'erreur</param>
        /// <param name="description">La description de l'item, afin d'affiché les modification en cas d'erreur</param>
        /// <param name="action">La fonction à executer pour initialiser l'item</param>
        /// <returns>Le view model d'en tête</returns>
        protected BaseConfigurationParameterViewModel InstantiateParameter(string title, string description, Func<BaseConfigurationParameterViewModel> action)
        {
            // Memory-area and range errors become a placeholder view model so one bad parameter
            // does not stop the whole tab from building; any other exception is logged and
            // rethrown.
            try
            {
                return action();
            }
            catch (MemoryAreaOutOfBoundsException)
            {
                // Out-of-bounds errors are expected, so they get a placeholder without being
                // logged.
                return new OutOfBoundsErrorViewModel(title, description);
            }
            catch (MemoryAreaException ex)
            {
                var error = GetType().Name + " - Method InstantiateParameter - A memory area exception occurs: " + ex.Message;
                Logger.Log(error, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.High);
                return new OutOfBoundsErrorViewModel(title, description);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                var error = GetType().Name + " - Method InstantiateParameter - An argument out of range exception occurs: " + ex.Message;
                Logger.Log(error, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.High);
                return new OutOfBoundsErrorViewModel(title, description);
            }
            catch (Exception ex)
            {
                var error = GetType().Name + " - Method InstantiateParameter - An exception occurs: " + ex.Message;
                Logger.Log(error, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.High);

                throw;
            }
        }

        #region Protected methods

        /// <summary>
        /// Méthode appelée lorsque la langue change
        /// </summary>
        /// <param name="cultureInfo">CultureInfo</param>
        protected virtual void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
        }

        /// <summary>
        /// Méthode appelée lors de la confirmation de l'utilisateur pour appliqué les changement en UI.
        /// </summary>
        protected virtual void OnApplyEvent()
        {
            // A redéfinir
        }

        /// <summary>
        /// Méthode appelée lors de la confirmation de l'utilisateur pour annuler les changements en UI.
        /// </summary>
        protected virtual void OnCancelEvent()
        {
            // A redéfinir
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Méthode appelée lorsque une action utilisateur correspondant
        /// à l'action passer en argument est effectuée. 
        /// </summary>
        /// <param name="action">Action effectuée par l'utilisateur</param>
        private void OnInstallationActionEvent(InstallationAction action)
        {
            switch (action)
            {
                // Application des changements enregistrement en mémoire
                case InstallationAction.Apply:
                    OnApplyEvent();
                    break;

                // Action d'annulation de la configuration hors-ligne
                case InstallationAction.Cancel:
                    OnCancelEvent();
                    break;
            }
        }

        /// <summary>
        /// Méthode de vérification si on est connecté à la console
        /// </summary>
        /// <returns>Retourne True si on est connecté</returns>
        protected bool CheckIfIsConnectedMode()
        {
            bool isConnectedMode = false;

            if (m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None)
            {
                if (m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected
                    || m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected)
                {
                    isConnectedMode = true;
                }
            }

            return isConnectedMode;
        }
        #endregion

        /// <summary>
        /// Méthode appelée lors de la femrueture du viewmodel.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(
                   m_LanguageChangedToken);
            }

            if (m_InstallationActionEventToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionEventToken);
            }
        }
   
        /// <summary>
        /// Fonction appelé simultanément pour vérifier la validation de tout les viewmodels dans la liste
        /// </summary>
        /// <param name="parameters">La liste des viewmodels à vérifié</param>
        /// <returns>False si l'un des viewmodels vérifié retournes une erreur</returns>
        protected bool TestIsValid(IList<BaseConfigurationParameterViewModel> parameters)
        {
            bool isValid = true;

            // A null or empty list counts as valid.
            if (parameters != null && parameters.Any())
            {
                // Every parameter is validated, even after one fails, so each one shows its own
                // error state.
                parameters.ToList().ForEach(viewModel =>
                {
                    viewModel.Validate();
                });

                isValid = parameters.All(viewModel => viewModel.IsValid);

                if (!isValid)
                {
                    // Reports the first non-empty error text. If the invalid parameters have no
                    // text, the current Error stays as it is.
                    var erronated = parameters.FirstOrDefault(t => !string.IsNullOrEmpty(t.Error));

                    if (erronated != null)
                    {
                        Error = erronated.Error;
                    }
                }
            }

            return isValid;
        }
    }
}
