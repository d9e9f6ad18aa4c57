/*
 * Presents after-sales service data for a plug device by wrapping a child
 * AfterSalesServicePlugViewModel resolved from the Unity container. Once the base class has
 * obtained memory areas, the plug area is picked out and handed to a freshly resolved child, which
 * then becomes the data context. Cleanup tears the child down asynchronously. Reloading navigates
 * the configuration region to the plug view, passing the selected address and reference code as
 * query parameters.
 */
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Microsoft.Practices.Unity;


namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Plug
{
    public class PlugViewModel : CommonDeviceViewModel
    {
        #region Properties

        private AfterSalesServicePlugViewModel m_AfterSalesServiceDataContext;
        public AfterSalesServicePlugViewModel AfterSalesServiceDataContext
        {
            // Lazily resolves a child from the container on the first read while the backing field
            // is empty.
            get { return  m_AfterSalesServiceDataContext ?? (m_AfterSalesServiceDataContext = Container.Resolve<AfterSalesServicePlugViewModel>()); }
            set
            {
                if(ReferenceEquals(m_AfterSalesServiceDataContext, value)) return;
                m_AfterSalesServiceDataContext = value;
                // Change notification is suppressed while busy. RaiseAllProperties raises this
                // property separately.
                if (!IsBusy)
                    RaisePropertyChanged(() => AfterSalesServiceDataContext);
            }
        }

        #endregion

        #region Methods

        public PlugViewModel(ICommunicationService communicationService, ILoadingService loadingService, 
            IAfterSalesServiceService afterSalesServiceService)
            :base(communicationService, loadingService, afterSalesServiceService, TypeDevice.Plug)
        {
        }

        protected override void RaiseAllProperties()
        {
            RaisePropertyChanged(() => AfterSalesServiceDataContext);
        }

        protected override void InitializeWhenLoaded()
        {

            // Does nothing until memory areas have been obtained. If no area has the plug type,
            // FirstOrDefault yields null and Initialize receives null.
            if (m_MemoryAreasObtained != null)
            {
                //cast to Plug
                var myMemoryArea =
                        m_MemoryAreasObtained.FirstOrDefault(
                            x => x is MemoryAreaPlugAfterSalesServicePlug004Bo) as
                            MemoryAreaPlugAfterSalesServicePlug004Bo;

                //* Create main container view model - preload containers when view model is loaded *
                var containerToUpdate = Container.Resolve<AfterSalesServicePlugViewModel>();
                containerToUpdate.Initialize(myMemoryArea);
                AfterSalesServiceDataContext = containerToUpdate;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Base cleanup runs first. The child's own cleanup and the clearing of the reference
            // then run inside an asynchronous action.
            ThreadingHelper.ExecuteAsyncAction(() =>
                {
                    if (AfterSalesServiceDataContext != null)
                    {
                        AfterSalesServiceDataContext.Cleanup();
                        AfterSalesServiceDataContext = null;
                    }
                }, null);
        }

        protected override void ReloadInformationDevice()
        {
            // For example, address 12 and code ABC give
            // AfterSalesServicePlugView?addressinova=12&devicerefcode=ABC, which is sent as a
            // relative navigation in MainConfigurationRegion.
            var uri = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}?addressinova={1}&devicerefcode={2}", "AfterSalesServicePlugView",
                m_AddressInovaSelected, m_DeviceRefCodeSelected);
            SendRelativeNavigationRequest("MainConfigurationRegion", uri);
        }

        #endregion
    }
}
