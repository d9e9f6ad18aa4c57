using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.Clients.ViewModels
{
    /// <summary>
    /// ViewModel to manage the view 'ClientFromInstallationView': the client of an installation, opened
    /// from the installation synthesis page ("ClientFromInstallationView?installationid=[&amp;clientid=]").
    /// A client saved here for the first time is linked to the installation.
    /// </summary>
    public class ClientFromInstallationViewModel : ClientViewModel
    {
        #region Private readonly fields

        private readonly IInstallationClientService m_InstallationClientService;

        #endregion

        #region Constructor

        public ClientFromInstallationViewModel(IClientService clientService,
                                               IInstallationRContactService installationRContactService,
                                               IInstallationClientService installationClientService)
            : base(clientService, installationRContactService)
        {
            if (installationClientService == null)
            {
                string message = GetType().Name + @" - Constructor ClientFromInstallationViewModel - The parameter 'installationClientService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationClientService", @"The parameter 'installationClientService' is null");
            }

            m_InstallationClientService = installationClientService;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Without a client id, the client already linked to the installation is shown, if there is one.
        /// </summary>
        protected override void ReadNavigationParameters(NavigationContext navigationContext)
        {
            base.ReadNavigationParameters(navigationContext);

            Guid installationId;
            if (SelectedClient == null && Guid.TryParse(navigationContext.Parameters["installationid"], out installationId))
            {
                var installationClient = m_InstallationClientService.FindByInstallationId(installationId);
                if (installationClient != null)
                {
                    SelectedClient = installationClient.Client;
                }
            }
        }

        #endregion
    }
}
