using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using System;
using Braroren.Security.TwinLoad.Helpers.Threading;
using BusinessExceptions = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// Defines the <see cref="LoadingService" />
    /// </summary>
    public class LoadingService : AServiceWithNavigation, ILoadingService
    {

        #region Attributes

        /// <summary>
        /// Defines the m_CommunicationService
        /// </summary>
        private ICommunicationService m_CommunicationService;

        /// <summary>
        /// Defines the m_ConfigurationService
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Defines the m_Container
        /// </summary>
        private IUnityContainer m_Container;

        /// <summary>
        /// Defines the m_DialogService
        /// </summary>
        private IDialogBoxService m_DialogService;

        /// <summary>
        /// Defines the m_Type
        /// </summary>
        private TypeDevice m_Type;

        /// <summary>
        /// Defines the m_AddressInova
        /// </summary>
        private String m_AddressInova;

        /// <summary>
        /// Defines the m_RefCode
        /// </summary>
        private Int32 m_RefCode;

        /// <summary>
        /// Defines the m_DeviceIndex
        /// </summary>
        private Int32 m_DeviceIndex;

        /// <summary>
        /// Defines the m_Callback
        /// </summary>
        private Action m_Callback;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingService"/> class.
        /// </summary>
        /// <param name="container">The container<see cref="IUnityContainer"/></param>
        /// <param name="logger">The logger<see cref="ILoggerFacade"/></param>
        /// <param name="dialogBoxService">The dialogBoxService<see cref="IDialogBoxService"/></param>
        /// <param name="configurationService">The configurationService<see cref="IConfigurationService"/></param>
        /// <param name="communicationService">The communicationService<see cref="ICommunicationService"/></param>
        public LoadingService(IUnityContainer container,
                              ILoggerFacade logger,
                              IDialogBoxService dialogBoxService,
                              IConfigurationService configurationService,
                              ICommunicationService communicationService)
            : base(logger)
        {
            // Every dependency is validated in turn; the first null is logged and thrown, so later
            // ones are not checked.
            if (container == null)
            {
                String errorMessage = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;

            if (dialogBoxService == null)
            {
                String errorMessage = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;

            if (configurationService == null)
            {
                String errorMessage = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            if (communicationService == null)
            {
                String errorMessage = this.GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                m_Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The LoadDevice
        /// </summary>
        /// <param name="type">The type<see cref="TypeDevice"/></param>
        /// <param name="addressInova">The addressInova<see cref="String"/></param>
        /// <param name="refCode">The refCode<see cref="Int32"/></param>
        /// <param name="deviceIndex">The deviceIndex<see cref="Int32"/></param>
        /// <param name="callback">The callback<see cref="Action"/></param>

        public void LoadDevice(TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Action callback)
        {
            // The public entry always opens in loading mode; the consult mode is reached only
            // through the error fallback.
            LoadDevice(type, addressInova, refCode, deviceIndex, callback, true);
        }

        /// <summary>
        /// The LoadDeviceAsync
        /// </summary>
        /// <param name="type">The type<see cref="TypeDevice"/></param>
        /// <param name="addressInova">The addressInova<see cref="String"/></param>
        /// <param name="refCode">The refCode<see cref="Int32"/></param>
        /// <param name="deviceIndex">The deviceIndex<see cref="Int32"/></param>
        /// <param name="callback">The callback<see cref="Action"/></param>
        /// <param name="errorCallback">The errorCallback<see cref="Action{Exception}"/></param>

        public void LoadDeviceAsync(TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Action callback, Action<Exception> errorCallback = null)
        {
            try
            {
                // Only exceptions thrown synchronously by this call are caught here. Failures
                // reported later go to errorCallback instead.
                m_ConfigurationService.LoadDeviceAsync(addressInova, refCode, deviceIndex, type, callback, errorCallback);
            }
            catch (BusinessExceptions.UnexpectedDisconnectionException udex)
            {
                // The three known failures show an error on the UI thread and then disconnect
                // through the dialog callback. The caller's callback is not invoked on these
                // paths.
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    m_DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                });
                m_Logger.Log(udex.Message, Category.Exception, Priority.None);
            }
            catch (BusinessExceptions.CommunicationRestrictedException crex)
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    m_DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                });
                m_Logger.Log(crex.Message, Category.Exception, Priority.None);
            }
            catch (NotImplementedException niex)
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    m_DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                });
                m_Logger.Log(niex.Message, Category.Exception, Priority.None);
            }
            catch (Exception ex)
            {
                // Any other failure falls back to a read-only consult on a background thread, then
                // runs the callback on the UI thread, so the caller still continues.
                m_Logger.Log(ex.Message, Category.Exception, Priority.None);

                ThreadingHelper.ExecuteAsyncAction(() =>
                {
                    m_ConfigurationService.ConsultDevice(addressInova, refCode, deviceIndex, type);
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        if (callback != null)
                        {
                            callback();
                        }
                    });
                });
            }
        }

        /// <summary>
        /// The ConsultDevice
        /// </summary>
        /// <param name="type">The type<see cref="TypeDevice"/></param>
        /// <param name="addressInova">The addressInova<see cref="String"/></param>
        /// <param name="refCode">The refCode<see cref="Int32"/></param>
        /// <param name="deviceIndex">The deviceIndex<see cref="Int32"/></param>
        /// <param name="callback">The callback<see cref="Action"/></param>
        private void ConsultDevice(TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Action callback)
        {
            LoadDevice(type, addressInova, refCode, deviceIndex, callback, false);
        }

        /// <summary>
        /// The LoadDevice
        /// </summary>
        /// <param name="type">The type<see cref="TypeDevice"/></param>
        /// <param name="addressInova">The addressInova<see cref="String"/></param>
        /// <param name="refCode">The refCode<see cref="Int32"/></param>
        /// <param name="deviceIndex">The deviceIndex<see cref="Int32"/></param>
        /// <param name="callback">The callback<see cref="Action"/></param>
        /// <param name="loading">The loading<see cref="Boolean"/></param>
        private void LoadDevice(TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Action callback, Boolean loading)
        {
            // The request is kept in fields so the retry or consult choice in OnLoadingWithErrors
            // can replay it. A second load before that answer overwrites them.
            m_Type = type;
            m_AddressInova = addressInova;
            m_RefCode = refCode;
            m_DeviceIndex = deviceIndex;
            m_Callback = callback;

            // The loading dialog is needed when the device is unknown, or when it is not yet
            // loaded while the link is connected. In every other state the callback runs at once.
            DeviceBo device = m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInova, m_Type) : null;
            if (device == null || (!device.Loaded && m_CommunicationService.State == CommunicationState.Connected))
            {
                // The override names must match DeviceLoadingViewModel's constructor parameters.
                // The loading flag chooses between a full load and a consult.
                var deviceLoadingViewModel = m_Container.Resolve<DeviceLoadingViewModel>(
                                              new ParameterOverride("type", type),
                                              new ParameterOverride("addressInova", addressInova),
                                              new ParameterOverride("refCode", refCode),
                                              new ParameterOverride("deviceIndex", deviceIndex),
                                              new ParameterOverride("loading", loading));

                m_DialogService.ShowModuleDialog(LocalizationStrings.Loading, "DeviceLoadingView",
                    (result) =>
                    {
                        // The view model is cleaned up before acting on the result so the
                        // follow-up dialog never runs against a live loader.
                        if (deviceLoadingViewModel != null)
                        {
                            deviceLoadingViewModel.Cleanup();
                            deviceLoadingViewModel = null;
                        }

                        switch (result)
                        {
                            case CustomDialogResult.Ok:
                                {
                                    if (callback != null)
                                    {
                                        callback();
                                    }
                                    break;
                                }

                            // A failed load (the loading popup closes with Error) asks the user to
                            // retry (YES) or fall back to consult (any other answer). Any result
                            // other than OK or Error ends silently without the callback.
                            case CustomDialogResult.Error:
                                {
                                    m_DialogService.ShowYesNo(LocalizationStrings.Loading, LocalizationStrings.LoadingWithErrors, OnLoadingWithErrors);
                                    break;
                                }
                        }
                    }, deviceLoadingViewModel);
            }
            else
            {
                if (callback != null)
                {
                    callback();
                }
            }
        }

        /// <summary>
        /// The OnLoadingWithErrors
        /// </summary>
        /// <param name="result">The result<see cref="CustomDialogResult"/></param>
        private void OnLoadingWithErrors(CustomDialogResult result)
        {
            // YES retries through the public entry, so the retry is again a full load; every other
            // answer consults, and both paths reuse the stored request.
            if (result == CustomDialogResult.Yes)
            {
                LoadDevice(m_Type, m_AddressInova, m_RefCode, m_DeviceIndex, m_Callback);
            }
            else
            {
                ConsultDevice(m_Type, m_AddressInova, m_RefCode, m_DeviceIndex, m_Callback);
            }

        }

        #endregion

    }
}
