/*
 * Navigation hands the dialog its installation id, which OnNavigatedTo parses into
 * m_InstallationId. OnThreadStart then runs on a worker thread: it loads that installation through
 * the installation service and saves it through the base class's configuration service. The
 * outcome is folded into two locals, a finish callback and an error text. Only then does the UI
 * thread get it, publishing the saved status and either finishing or showing an error.
 * OnNavigatedTo must therefore run before the worker starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Helpers.Threading;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.ViewModels
{
    /// <summary>
    /// View model of the "ConfigurationSaveView?installationid=" dialog opened by the device tree on
    /// Apply: it writes the edited devices of the installation to the alarm system and the
    /// database, then tells every screen that the save is over (InstallationAction.StatusSaved).
    /// </summary>
    public class ConfigurationSaveViewModel : ALaunchingViewModel
    {
        #region Field(s)

        /// <summary>
        /// Set once by the constructor and never null afterwards; only the worker thread reads it.
        /// </summary>
        private IInstallationService m_InstallationService;
        /// <summary>
        /// Written on navigation and read later by the worker thread.
        /// </summary>
        private Guid m_InstallationId;

        #endregion Field(s)

        #region Properties

        public override string WaitingMessage
        {
            get { return LocalizationStrings.Waiting; }
        }

        /// <summary>
        /// Also used as the title of the error dialog shown when the save fails on communication.
        /// </summary>
        public override string BusyMessage
        {
            get { return LocalizationStrings.SaveInstallation; }
        }

        protected override string LaunchingThreadName
        {
            get { return "Worker Configuration Save"; }
        }

        #endregion Properties

        #region Constructors

        public ConfigurationSaveViewModel(IConfigurationService configurationService, ISystemCommandService systemCommandService, IInstallationService installationService)
            : base(configurationService, systemCommandService)
        {
            // The failure is logged through the base class logger before the throw, so it appears
            // in the log as well as in the exception.
            if (installationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            m_InstallationService = installationService;
        }

        #endregion Constructors

        #region Methods

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                // The result of TryParse is ignored, but the out parameter always overwrites the
                // field, so no id from an earlier navigation survives.
                Guid.TryParse(navigationContext.Parameters["installationid"], out m_InstallationId);
            }
        }

        protected override void OnThreadStart()
        {
            // Defaults to the normal finish. A ConfigurationServiceException swaps in the errors
            // variant, while communication failures leave it alone and set error instead; a
            // non-null error decides the outcome at the end.
            Action finished = OnLaunchingFinished;
            string error = null;
            try
            {
                // The installation is looked up fresh by id through a one-element list;
                // FirstOrDefault yields null if the id matches nothing.
                InstallationBo installation = m_InstallationService.FindByIds(new List<Guid>() { m_InstallationId }).FirstOrDefault();
                m_ConfigurationService.SaveConfiguration(installation);
            }
            catch (UnexpectedDisconnectionException unexpectedDisconnectionException)
            {
                // Disconnection and restricted communication are the only cases that end in an
                // error dialog; the text is chosen here but shown later on the UI thread.
                Logger.Log(GetType().Name + " - Method OnThreadStart - " + unexpectedDisconnectionException.Message, Category.Exception, Priority.None);
                error = LocalizationStrings.ErrorUnexpectedDisconnection;
            }
            catch (CommunicationRestrictedException communicationRestrictedException)
            {
                Logger.Log(GetType().Name + " - Method OnThreadStart - " + communicationRestrictedException.Message, Category.Exception, Priority.None);
                error = LocalizationStrings.ErrorCommunicationRestricted;
            }
            catch (ConfigurationServiceException configurationServiceException)
            {
                Logger.Log(GetType().Name + " - Method OnThreadStart - " + configurationServiceException.Message, Category.Exception, Priority.None);
                // A service error finishes with errors but shows no dialog, because error stays
                // null.
                finished = OnLaunchingFinishedWithErrors;
            }
            catch (ThreadAbortException)
            {
                // On abort the UI is not notified and IsBusy is not cleared; the runtime raises
                // ThreadAbortException again at the end of this catch anyway.
                return;
            }

            // The event and the finish or error callbacks touch the UI, so they are marshalled
            // from this worker thread to the UI thread.
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                // The screens and the tree take their state back from the devices, saved or not.
                EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.StatusSaved);
                if (error == null)
                {
                    finished();
                }
                else
                {
                    // Example: after a disconnection the UI finishes with exceptions, then shows
                    // the error under BusyMessage and passes DisconnectCommunicationCallback to
                    // the dialog.
                    OnLaunchingFinishedWithExceptions();
                    DialogService.ShowError(BusyMessage, error, DisconnectCommunicationCallback);
                }
            });

            // Cleared on the worker thread after the UI work has been handed off; an abort or an
            // uncaught exception skips this line.
            IsBusy = false;
        }

        #endregion Methods
    }
}
