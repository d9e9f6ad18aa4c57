/*
 * Makes sure a device's after-sales memory areas are available before continuing with a caller's
 * callback. The public entry stores its arguments in fields and checks the memory areas. It then
 * either runs the callback at once or opens a modal loading dialog whose view model Unity builds
 * from those arguments. When the dialog ends with an error, a Yes/No prompt lets the user retry
 * the load or fall back to consulting, and both paths reuse the stored fields. Each call
 * overwrites that shared state, so a retry uses the arguments of the latest call.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Services
{   

    public class LoadingService : AServiceWithNavigation, ILoadingService
    {
        /// <summary>
        /// Its State decides whether a load can be attempted.
        /// </summary>
        private readonly ICommunicationService m_CommunicationService;
        private readonly IAfterSalesServiceService m_AfterSalesServiceService;
        private readonly IUnityContainer m_Container;
        private readonly IDialogBoxService m_DialogService;

        /// <summary>
        /// These five fields keep the last call's arguments so that OnLoadingWithErrors can repeat
        /// the call after the prompt returns.
        /// </summary>
        private TypeDevice m_Type;
        private string m_AddressInova;
        private int m_RefCode = 0;
        private int m_DeviceIndex = 0;
        private Action m_Callback;

        /// <summary>
        /// The logger goes to the base class. The other four dependencies are checked in order, and
        /// the first null one is logged as an exception and raises ArgumentNullException.
        /// </summary>
        public LoadingService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService, IAfterSalesServiceService afterSalesServiceService, ICommunicationService communicationService)
            : base(logger)
        {
            // Check parameters
            if (null == container)
            {
                string message = GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            // Initialization
            m_Container = container;

            // Check parameters
            if (null == dialogBoxService)
            {
                string message = GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }

            // Initialization
            m_DialogService = dialogBoxService;

            // Check parameters
            if (null == afterSalesServiceService)
            {
                string message = GetType().Name + " - Constructor - The parameter 'afterSalesServiceService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("afterSalesServiceService", "The parameter 'afterSalesServiceService' is null");
            }

            // Initializzation
            m_AfterSalesServiceService = afterSalesServiceService;

            // Check parameters
            if (null == communicationService)
            {
                string message = GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            // Initializzation
            m_CommunicationService = communicationService;
        }

        #region ILoadingService

        public void LoadAfterSalesService(TypeDevice type, string addressInova, int refCode, int deviceIndex, Action callback)
        {
            // Public calls always run in loading mode; ConsultAfterSalesService, reached only from
            // the error prompt, is the one path that passes false.
            LoadAfterSalesService(type, addressInova, refCode, deviceIndex, callback, true);
        }

        #endregion        

        #region Private methods

        private void ConsultAfterSalesService(TypeDevice type, string addressInova, int refCode, int deviceIndex, Action callback)
        {
            LoadAfterSalesService(type, addressInova, refCode, deviceIndex, callback, false);
        }

        /// <summary>
        /// Example: with three areas, two of them loaded, and the device connected, the dialog
        /// opens; with all three loaded, or with the device disconnected, the callback runs
        /// directly.
        /// </summary>
        private void LoadAfterSalesService(TypeDevice type, string addressInova, int refCode, int deviceIndex, Action callback, bool loading)
        {
            // Save data
            m_Type = type;
            m_AddressInova = addressInova;
            m_RefCode = refCode;
            m_DeviceIndex = deviceIndex;
            m_Callback = callback;

            // Check memory areas
            var memoryAreaBos = m_AfterSalesServiceService?.GetAfterSalesServiceMemoryAreas(m_Type, m_AddressInova);
            // If memory areas are already loaded, or if the device is not connected
            if (null != memoryAreaBos && 0 != memoryAreaBos.Count && (memoryAreaBos.All(x => x.Loaded) || m_CommunicationService.State != CommunicationState.Connected))
            {
                // Run the next treatement
                if (null != callback)
                {
                    // Skips the dialog when every area is loaded, or when the state is not
                    // Connected, so nothing could be read anyway. A null or empty area
                    // list always opens the dialog.
                    callback();
                }
            }
            else
            {
                // Open the loading pop-up
                var loadingViewModel = m_Container.Resolve<AfterSalesServiceLoadingViewModel>(
                    new ParameterOverride("type", type),
                    new ParameterOverride("addressInova", addressInova),
                    new ParameterOverride("refCode", refCode),
                    new ParameterOverride("deviceIndex", deviceIndex),
                    new ParameterOverride("loading", loading));
                // The view model resolved above gets its constructor arguments through
                // ParameterOverride, which Unity matches by parameter name. It is passed to the
                // dialog as its data, and the lambda runs when the dialog closes.
                m_DialogService.ShowModuleDialog(LocalizationStrings.Loading, "AfterSalesServiceLoadingView",
                                                 (result =>
                                                 {
                                                     if (null != loadingViewModel)
                                                     {
                                                         // Cleanup runs before the result is handled,
                                                         // whatever the result; setting the captured variable
                                                         // to null makes any later run of this lambda skip
                                                         // it.
                                                         loadingViewModel.Cleanup();
                                                         loadingViewModel = null;
                                                     }

                                                     // A result other than Ok or Error, or Ok with a null
                                                     // callback, ends the flow without running the
                                                     // callback.
                                                     if (CustomDialogResult.Ok == result && null != callback)
                                                     {
                                                         // Run the next treatement
                                                         callback();
                                                     }
                                                     else if (CustomDialogResult.Error == result)
                                                     {
                                                         // The answer goes to OnLoadingWithErrors, which
                                                         // reads the stored fields rather than the arguments
                                                         // captured by this lambda.
                                                         m_DialogService.ShowYesNo(LocalizationStrings.Loading, LocalizationStrings.LoadingWithErrors, OnLoadingWithErrors);
                                                     }
                                                 }), loadingViewModel);
            }
        }        

        private void OnLoadingWithErrors(CustomDialogResult result)
        {
            // Any answer other than Yes leads to consulting. Either branch may open the dialog
            // again, and so may show this prompt again on another error.
            if (CustomDialogResult.Yes == result)
            {
                // Try to load again
                LoadAfterSalesService(m_Type, m_AddressInova, m_RefCode, m_DeviceIndex, m_Callback);
            }
            else
            {
                // Try to consult in the cache
                ConsultAfterSalesService(m_Type, m_AddressInova, m_RefCode, m_DeviceIndex, m_Callback);
            }
        }

        #endregion
    }
}
