/*
 * Hosts the after-sales screen of an alarm device. Once the base class has obtained the device's
 * memory areas, InitializeWhenLoaded picks the 302 alarm area, builds an
 * AfterSalesServiceAlarmViewModel from it and publishes it through AfterSalesServiceDataContext.
 * The setter holds back the change notice while IsBusy, and RaiseAllProperties raises it.
 * Reloading navigates MainConfigurationRegion back to the alarm view with the selected device in
 * the query string. Cleanup hands the child's cleanup to an asynchronous action.
 */
using System;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm
{
    public class AlarmViewModel : CommonDeviceViewModel
    {
        #region Properties

        #region ViewModel observables
        private AfterSalesServiceAlarmViewModel m_AfterSalesServiceDataContext;
        public AfterSalesServiceAlarmViewModel AfterSalesServiceDataContext
        {
            get
            {
                // A read before InitializeWhenLoaded has set the property resolves an
                // uninitialized instance from the container and keeps it.
                return m_AfterSalesServiceDataContext ?? (m_AfterSalesServiceDataContext = Container.Resolve<AfterSalesServiceAlarmViewModel>());
            }
            set
            {
                // Assigning the same instance again does nothing and raises no notification.
                if (m_AfterSalesServiceDataContext == value) return;
                m_AfterSalesServiceDataContext = value;
                if(!IsBusy)//Don't update the UI while a communication is being processed
                    RaisePropertyChanged(() => AfterSalesServiceDataContext);
            }
        }

        #endregion // ViewModel observables

        #endregion // Properties

        #region Methods

        public AlarmViewModel(ICommunicationService communicationService, ILoadingService loadingService, IAfterSalesServiceService afterSalesServiceService)
            : base(communicationService, loadingService, afterSalesServiceService, TypeDevice.Alarm)
        {
        }

        /// <summary>
        /// Raises the child's change notification, which covers a value that the setter stored
        /// without notifying while IsBusy was true.
        /// </summary>
        protected override void RaiseAllProperties()
        {
            RaisePropertyChanged(() => AfterSalesServiceDataContext);
        }

        protected override void InitializeWhenLoaded()
        {
            //memory areas having already been obtained
            if (m_MemoryAreasObtained != null)
            {
                // Takes the first area of type 302. A missing area gives null, which Initialize
                // turns into the Error state.
                var mContentMemoryArea302 = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaAlarmAfterSalesService302Bo) as MemoryAreaAlarmAfterSalesService302Bo;
                // Initialize runs before the assignment, so the setter publishes a view model
                // whose rows and loading state are already set.
                var viewModel = Container.Resolve<AfterSalesServiceAlarmViewModel>();
                viewModel.Initialize(mContentMemoryArea302); 
                AfterSalesServiceDataContext = viewModel;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // The child is cleaned inside ThreadingHelper.ExecuteAsyncAction after the base
            // cleanup. The read goes through the lazy getter, so when no child was set, one is
            // resolved here and then cleaned.
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                if (AfterSalesServiceDataContext != null)
                {
                    AfterSalesServiceDataContext.Cleanup();
                    // Setting null clears the field; a later read resolves a new instance.
                    AfterSalesServiceDataContext = null;
                }
            });
        }

        protected override void ReloadInformationDevice()
        {
            // Formats the three selected-device values into the query string; for example 12, "R1"
            // and 0 give
            // AfterSalesServiceAlarmView?addressinova=12&devicerefcode=R1&deviceindex=0.
            var relativePath = String.Format(CultureInfo.CurrentCulture, "AfterSalesServiceAlarmView?addressinova={0}&devicerefcode={1}&deviceindex={2}",
                m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected);
            // Navigating the main configuration region to this path shows the alarm view again for
            // the same device.
            SendRelativeNavigationRequest("MainConfigurationRegion", relativePath);
        }


        #endregion // Methods
    }
}
