/*
 * Shows after-sales information for a detector by hosting an AfterSalesServiceDetectorViewModel.
 * Once the view is loaded, it takes the detector after-sales memory area from the areas the base
 * class obtained, initializes a newly resolved child with it and then publishes the child. A
 * reload does not refresh in place: it navigates the main configuration region back to the
 * detector view with the current device selection. Cleanup releases the child through
 * ThreadingHelper.ExecuteAsyncAction.
 */
using System;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Detector
{
    /// <summary>
    /// Detector view model
    /// </summary>
    public class DetectorViewModel : CommonDeviceViewModel
    {
        #region Attributes

        private AfterSalesServiceDetectorViewModel m_AfterSalesServiceDataContext;

        #endregion

        #region Properties
        /// <summary>
        /// After Sales Service Datacontext
        /// </summary>
        public AfterSalesServiceDetectorViewModel AfterSalesServiceDataContext
        {
            // Reading the property never returns a null field. A missing child is resolved from
            // the container on first read and stored.
            get { return m_AfterSalesServiceDataContext ?? (m_AfterSalesServiceDataContext = Container.Resolve<AfterSalesServiceDetectorViewModel>()); }
            set
            {
                if (!ReferenceEquals(m_AfterSalesServiceDataContext, value))
                {
                    m_AfterSalesServiceDataContext = value;
                    // While the model is busy, no notification is raised here. RaiseAllProperties
                    // raises change notification for this property.
                    if (!IsBusy)
                    {
                        // Notify we changed the property
                        RaisePropertyChanged(() => AfterSalesServiceDataContext);
                    }
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="communicationService"></param>
        /// <param name="loadingService"></param>
        /// <param name="afterSalesServiceService"></param>
        public DetectorViewModel(ICommunicationService communicationService, ILoadingService loadingService, IAfterSalesServiceService afterSalesServiceService)
            : base(communicationService, loadingService, afterSalesServiceService, TypeDevice.Detector)
        {
        }
        #endregion

        #region Protected Attributes

        /// <summary>
        /// Raise all properties
        /// </summary>
        protected override void RaiseAllProperties()
        {
            RaisePropertyChanged(() => AfterSalesServiceDataContext);
        }

        /// <summary>
        /// Initialize when view Is loaded
        /// </summary>
        protected override void InitializeWhenLoaded()
        {
            // With no obtained memory areas, the current child is kept unchanged.
            if (m_MemoryAreasObtained != null)
            {
                // Get Memory area of detector
                var memoryAreaDetectorAfterSalesService = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaDetectorAfterSalesService705Bo) as MemoryAreaDetectorAfterSalesService705Bo;
                var afterSalesService = Container.Resolve<AfterSalesServiceDetectorViewModel>();
                afterSalesService.Initialize(memoryAreaDetectorAfterSalesService);
                // The child is assigned only after it is initialized, so listeners are notified
                // only once it is filled.
                AfterSalesServiceDataContext = afterSalesService;
            }
        }
        #endregion

        #region Public Methodes

        /// <summary>
        /// Cleanup method
        /// </summary>
        public override void Cleanup()
        {
            // Call base method
            base.Cleanup();

             // Reset On Background
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // The child is cleaned up and then cleared, inside the action given to
                // ThreadingHelper.ExecuteAsyncAction.
                if (AfterSalesServiceDataContext != null)
                {
                    // Reset
                    AfterSalesServiceDataContext.Cleanup();
                    AfterSalesServiceDataContext = null;
                }
            });

        }
        #endregion

        #region Private Methodes

        /// <summary>
        /// Reload informatiosn device
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            // Builds the detector view URI from the current selection. For example, address "A",
            // reference code 5 and index 2 give
            // "AfterSalesServiceDetectorView?addressinova=A&devicerefcode=5&deviceindex=2".
            var relativeUri =
                string.Format(
                    CultureInfo.CurrentCulture,
                    "AfterSalesServiceDetectorView?addressinova={0}&devicerefcode={1}&deviceindex={2}",
                    m_AddressInovaSelected,
                    m_DeviceRefCodeSelected,
                    m_DeviceIndexSelected);
            SendRelativeNavigationRequest("MainConfigurationRegion", relativeUri);
        }
        #endregion
    }
}
