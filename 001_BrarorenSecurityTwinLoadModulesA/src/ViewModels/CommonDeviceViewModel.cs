/*
 * Drives an after-sales view of one device. On navigation it reads the device identity from the
 * navigation parameters and asks the loading service to load after-sales data. When that load
 * calls back, it marks itself busy and runs Initialize through ThreadingHelper. Initialize fetches
 * the device's memory areas, sets Loading to Loaded, PartiallyLoaded or Obsolete, and builds a
 * localized "information not updated" message from the latest login date. Subclasses supply the
 * InitializeWhenLoaded, RaiseAllProperties and ReloadInformationDevice hooks. Leaving the view
 * runs Cleanup, which unsubscribes from culture changes, drops the services and sets IsCleanup so
 * that later errors from Initialize are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels
{
    /// <summary>
    /// Base for device-level after-sales view models; derived classes pass their TypeDevice to the
    /// protected constructor, which fixes the device type for the instance's whole life.
    /// </summary>
    public class CommonDeviceViewModel : BrarorenViewModelBase
    {
        #region Variables
        
        #region Properties

        /// <summary>
        /// Starts as NotLoaded and is then set by Initialize; change notification is raised only
        /// when the value actually differs.
        /// </summary>
        public LoadingDevice Loading
        {
            get { return m_Loading; }
            set
            {
                if (m_Loading != value)
                {
                    m_Loading = value;
                    RaisePropertyChanged(() => Loading);
                }
            }
        }

        /// <summary>
        /// The command is created lazily on first read and then reused, so every binding shares one
        /// instance; it runs ReloadInformationDevice, which does nothing unless a subclass
        /// overrides it.
        /// </summary>
        public ICommand UpdateCommand
        {
            get { return m_UpdateCommand ?? (m_UpdateCommand = new DelegateCommand(ReloadInformationDevice)); }
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex != value)
                {
                    m_SelectedIndex = value;
                    RaisePropertyChanged(() => SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Computed on every read and raises no change notification in this class; it reads false
        /// once Cleanup has cleared the communication service.
        /// </summary>
        public bool IsConnectedMode
        {
            get
            {
                // A communication type is set and the communication is not disconnected.
                return m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None &&
                       m_CommunicationService.State != CommunicationState.Disconnected;
            }
        }

        public string InformationNotUpdated
        {
            get { return m_InformationNotUpdated; }
            set
            {
                if (m_InformationNotUpdated != value)
                {
                    m_InformationNotUpdated = value;
                    RaisePropertyChanged(() => InformationNotUpdated);
                }
            }
        }

        /// <summary>
        /// Set only by Cleanup; ErrorInitializeCallback reads it to decide whether an error from
        /// the background Initialize is rethrown.
        /// </summary>
        protected bool IsCleanup { get; set; }

        #endregion

        #region Fields

        protected TypeDevice m_TypeDeviceSelected;
        protected string m_AddressInovaSelected;
        /// <summary>
        /// Filled from the "devicerefcode" navigation parameter, or 0 for a Tester, which gets no
        /// reference code.
        /// </summary>
        protected int m_DeviceRefCodeSelected;
        /// <summary>
        /// -1 when the device type takes no index, that is Plug and Tester.
        /// </summary>
        protected int m_DeviceIndexSelected;

        protected ILoadingService m_LoadingService;
        protected LoadingDevice m_Loading;

        private ICommunicationService m_CommunicationService;
        protected IAfterSalesServiceService m_AfterSalesServiceService;

        private SubscriptionToken m_LanguageChangedToken;

        private ICommand m_UpdateCommand;
        private int m_SelectedIndex;
        private string m_InformationNotUpdated;

        /// <summary>
        /// Result of the last Initialize; OnCultureInfoChangedEvent reads it too, to pick the
        /// newest login date for the message.
        /// </summary>
        protected IList<MemoryAreaBo> m_MemoryAreasObtained;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="communicationService">The Service to handle Communication Service.</param>
        /// <param name="loadingService">The Service to handle Loading datas.</param>
        /// <param name="afterSalesServiceService">The service to handle After Sales Service.</param>
        /// <param name="typeDevice">Type of product to show after sales</param>
        protected CommonDeviceViewModel(ICommunicationService communicationService, ILoadingService loadingService, IAfterSalesServiceService afterSalesServiceService, TypeDevice typeDevice)
        {
            // The arguments are checked in this order, and the first null one is logged at high
            // priority before ArgumentNullException is thrown, so the constructor never finishes
            // with a missing service.
            if (loadingService == null)
            {
                string method = this.GetType().Name + " - Constructor - " + "The parameter 'loadingService' is null.";
                Logger.Log(method, Category.Exception, Priority.High);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }
            m_LoadingService = loadingService;

            if (communicationService == null)
            {
                string method = this.GetType().Name + " - Constructor - " + "The parameter 'communicationService' is null.";
                Logger.Log(method, Category.Exception, Priority.High);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;

            if (afterSalesServiceService == null)
            {
                string method = this.GetType().Name + " - Constructor - " + "The parameter 'afterSalesServiceService' is null.";
                Logger.Log(method, Category.Exception, Priority.High);
                throw new ArgumentNullException("afterSalesServiceService", "The parameter 'afterSalesServiceService' is null");
            }
            m_AfterSalesServiceService = afterSalesServiceService;

            m_TypeDeviceSelected = typeDevice;

            //Event subscribe
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            // Initialize depends on this starting value: when no area is fully loaded, only a view
            // still at NotLoaded is moved to Obsolete.
            Loading = LoadingDevice.NotLoaded;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs after the loading service's callback. When the list is non-empty, the state and the
        /// InitializeWhenLoaded hook come first, and the outdated-information branch follows.
        /// </summary>
        private void Initialize()
        {
            #region Load information device from cache

            // The null check matters because Cleanup may already have cleared the service when
            // this runs; the list is then null, and the view ends as Obsolete.
            m_MemoryAreasObtained = m_AfterSalesServiceService != null ? m_AfterSalesServiceService.GetAfterSalesServiceMemoryAreas(m_TypeDeviceSelected, m_AddressInovaSelected) : null;

            if (m_MemoryAreasObtained != null && m_MemoryAreasObtained.Count > 0)
            {
                // Example: three areas with two loaded gives PartiallyLoaded; three loaded gives
                // Loaded. The hook is called in both cases.
                Loading = m_MemoryAreasObtained.All(x => x.Loaded) ? LoadingDevice.Loaded : LoadingDevice.PartiallyLoaded;
                InitializeWhenLoaded();
            }

            #endregion

            #region Show information not updated

            // True for a null list, an empty list, or any area not loaded, so a partially loaded
            // device also shows the message.
            if (m_MemoryAreasObtained == null || m_MemoryAreasObtained.Count == 0 || !m_MemoryAreasObtained.All(x => x.Loaded))
            {
                // A partially loaded device keeps PartiallyLoaded here; only an empty or missing
                // list, which left Loading at NotLoaded, becomes Obsolete.
                if (Loading == LoadingDevice.NotLoaded)
                    Loading = LoadingDevice.Obsolete;
                // Builds the message now with the current culture, the same way a later culture
                // change will.
                OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
            }

            #endregion

            // Clears the busy flag that the loading callback set before starting this method.
            IsBusy = false;

            // Lets a subclass refresh its bound properties after state and message are settled.
            RaiseAllProperties();
        }

        /// <summary>
        /// Hook that does nothing here; it is called once at the end of every Initialize.
        /// </summary>
        protected virtual void RaiseAllProperties()
        {
        }

        /// <summary>
        /// Hook that does nothing here; it is called only when at least one memory area was
        /// returned, before IsBusy is cleared.
        /// </summary>
        protected virtual void InitializeWhenLoaded()
        {
        }

        /// <summary>
        /// Runs on OnNavigatedFrom. The services are set to null, so any later use has to check
        /// them, as Initialize and IsConnectedMode do.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            //Detach event
            if (m_LanguageChangedToken != null)
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);

            m_LoadingService = null;

            // Clean service
            m_CommunicationService = null;
            m_AfterSalesServiceService = null;

            m_MemoryAreasObtained = null;

            // Set last, after the services are cleared, so that an Initialize still running after
            // this point has its errors dropped.
            IsCleanup = true;
        }

        protected virtual void ReloadInformationDevice()
        {

        }

        /// <summary>
        /// Error handler passed with Initialize to ThreadingHelper: before Cleanup the exception is
        /// thrown again, and after Cleanup it is ignored because the view is gone.
        /// </summary>
        private void ErrorInitializeCallback(Exception exception)
        {
            if (!IsCleanup)
            {
                throw exception;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Also called directly by Initialize. It rebuilds the text on every culture change,
        /// whatever the loading state.
        /// </summary>
        protected void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // The placeholder gets the newest DateLastLogin in full date/time pattern ("F") of the
            // current culture, or the not-loaded resource text when no areas exist.
            this.InformationNotUpdated = string.Format(LocalizationStrings.InformationNotUpdated,
                m_MemoryAreasObtained != null && m_MemoryAreasObtained.Count > 0
                    ? string.Format(CultureInfo.CurrentCulture, "{0:F}",
                        m_MemoryAreasObtained.Max(x => x.DateLastLogin))
                    : AfterSalesServiceResources.AfterSalesServiceNotLoaded);
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Called when the implementer has been navigated to.
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                // The address is read for every device type and is used both for loading and for
                // the memory-area lookup in Initialize.
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"];

                // A Tester takes no reference code. For other types, Convert.ToInt32 turns a
                // missing (null) parameter into 0 and throws on non-numeric text.
                if (m_TypeDeviceSelected != TypeDevice.Tester)
                {
                    string deviceRefCode = navigationContext.Parameters["devicerefcode"];
                    m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
                }
                else
                    m_DeviceRefCodeSelected = 0;

                // Only types other than Plug and Tester read a device index.
                if (m_TypeDeviceSelected != TypeDevice.Plug && m_TypeDeviceSelected != TypeDevice.Tester)
                {
                    string deviceIndex = navigationContext.Parameters["deviceindex"];
                    m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);
                }
                else
                    m_DeviceIndexSelected = -1;

                // Initialize is not started here but in the callback, so it runs only after the
                // loading service has finished loading.
                m_LoadingService.LoadAfterSalesService(m_TypeDeviceSelected, m_AddressInovaSelected,
                    m_DeviceRefCodeSelected, m_DeviceIndexSelected, () =>
                    {
                        // IsBusy is set before the asynchronous start, and Initialize clears it at
                        // its end.
                        IsBusy = true;
                        ThreadingHelper.ExecuteAsyncAction(Initialize, ErrorInitializeCallback);
                    });
            }
        }

        /// <summary>
        /// Called when changing navigation item
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Cleanup runs on every navigation away, so a view model instance is not meant to be
            // navigated to again after leaving.
            base.OnNavigatedFrom(navigationContext);
            Cleanup();
        }

        #endregion
    }
}
