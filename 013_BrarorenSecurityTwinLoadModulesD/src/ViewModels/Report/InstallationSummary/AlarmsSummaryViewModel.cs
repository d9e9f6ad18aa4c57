/*
 * Builds the display name for the sirens section of a printed installation summary. The
 * constructor injects the configuration service. The first SetAsPrintableViewModel call runs
 * Initialize, which reads the current alarm system and counts its alarm devices. Cleanup releases
 * the service afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// ViewModel pour les signallisations
    /// </summary>
    public class AlarmsSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Never null after construction; Cleanup sets it to null, which Initialize checks before
        /// use.
        /// </summary>
        private IConfigurationService m_ConfigurationService;
        private string m_DisplayName;

        #region Propriétés

        /// <summary>
        ///     Nom à afficher
        /// </summary>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set
            {
                // The change notification is raised only when the text actually differs, so
                // assigning the same name again does not refresh bindings.
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="AlarmsSummaryViewModel"/>.
        /// </summary>
        /// <param name="configurationService">Le service de configuration.</param>
        public AlarmsSummaryViewModel( IConfigurationService configurationService )
        {
            // A missing service is logged at low priority before ArgumentNullException is thrown
            // with the parameter name.
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log( message, Category.Info, Priority.Low );
                throw new ArgumentNullException( "configurationService", "The parameter 'configurationService' is null" );
            }

            m_ConfigurationService = configurationService;
        }

        #region Méthodes


        /// <summary>
        ///     Initialiser le Viewmodel
        /// </summary>
        private void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                // The cast yields null when the current system is not an alarm system device, and
                // the next check treats that like an empty device list.
                var alarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                // ne pas examiner les alarmes inexistantes
                if (alarmSystem != null
                    && alarmSystem.AlarmDevices != null
                    && alarmSystem.AlarmDevices.Any())
                {
                    // Example: with three alarm devices the name becomes the localized sirens
                    // label followed by " (3)". With no devices DisplayName keeps its previous
                    // value, which is null for a new instance.
                    DisplayName = LocalizationStrings.Sirens +
                                  " (" + alarmSystem.AlarmDevices.Count + ")";
                }
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Dropping the reference after the base cleanup makes any later Initialize call skip
            // its work instead of reading the service.
            m_ConfigurationService = null;
        }

        /// <summary>
        /// Méthode exécutée lorsqu'un viewmodel sert à l'impression
        /// </summary>
        /// <param name="parameters">Paramètres optionnels</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes the preparation run once per instance; this view model does not
            // read the parameters.
            if (!IsPrinting)
            {
                Initialize();
                IsPrinting = true;
            }
        }

        #endregion
    }
}
