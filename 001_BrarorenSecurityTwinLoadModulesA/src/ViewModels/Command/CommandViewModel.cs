/*
 * Hosts the after-sales screen of a command device, with the same flow as AlarmViewModel but using
 * the 604 command area and an AfterSalesServiceCommandViewModel child. InitializeWhenLoaded builds
 * the child from the first MemoryAreaCommandAfterSalesService604Bo among the obtained areas. The
 * property setter publishes the child unless a communication is running, and
 * ReloadInformationDevice navigates back to the command view for the selected device.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Command;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Command
{
    public class CommandViewModel : CommonDeviceViewModel
    {
        #region Properties

        #region ViewModel observables
        private AfterSalesServiceCommandViewModel m_AfterSalesServiceDataContext;
        public AfterSalesServiceCommandViewModel AfterSalesServiceDataContext
        {
            get
            {
                // A read before InitializeWhenLoaded has set the property resolves an
                // uninitialized instance from the container and keeps it.
                return m_AfterSalesServiceDataContext ?? (m_AfterSalesServiceDataContext = Container.Resolve<AfterSalesServiceCommandViewModel>());
            }
            set
            {
                // Assigning the same instance again is a no-op, so no notification is raised.
                if (m_AfterSalesServiceDataContext == value) return;
                m_AfterSalesServiceDataContext = value;
                if(!IsBusy)//Don't update the UI while a communication is being processed
                    RaisePropertyChanged(() => AfterSalesServiceDataContext);
            }
        }

        #endregion // ViewModel observables

        #endregion // Properties

        #region Methods

        public CommandViewModel(ICommunicationService communicationService, ILoadingService loadingService, IAfterSalesServiceService afterSalesServiceService)
            : base(communicationService, loadingService, afterSalesServiceService, TypeDevice.Command)
        {
        }

        /// <summary>
        /// Raises the notification that the setter skips while IsBusy, so the UI can pick up the
        /// current child.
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
                // The type test with FirstOrDefault yields the first 604 area, or null when none
                // was obtained; that null is passed to Initialize unchanged.
                var mContentMemoryArea604 = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaCommandAfterSalesService604Bo) as MemoryAreaCommandAfterSalesService604Bo;
                var viewModel = Container.Resolve<AfterSalesServiceCommandViewModel>();
                // The child is initialized before the setter publishes it, so the UI never
                // receives an unfilled instance from this path.
                viewModel.Initialize(mContentMemoryArea604); 
                AfterSalesServiceDataContext = viewModel;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Runs after the base cleanup; the read goes through the lazy getter, so when no child
            // was set, a fresh one is resolved and cleaned here.
            ThreadingHelper.ExecuteAsyncAction(() =>
                {
                    if (AfterSalesServiceDataContext != null)
                    {
                        AfterSalesServiceDataContext.Cleanup();
                        AfterSalesServiceDataContext = null;
                    }
                });
        }

        protected override void ReloadInformationDevice()
        {
            // Example: selected values 7, "C2" and 1 give
            // AfterSalesServiceCommandView?addressinova=7&devicerefcode=C2&deviceindex=1,
            // formatted with the current culture.
            var relativePath = String.Format(CultureInfo.CurrentCulture, "AfterSalesServiceCommandView?addressinova={0}&devicerefcode={1}&deviceindex={2}",
                m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected);
            // Navigates the main configuration region to the command view for the same device.
            SendRelativeNavigationRequest("MainConfigurationRegion", relativePath);
        }


        #endregion // Methods

    }
}
