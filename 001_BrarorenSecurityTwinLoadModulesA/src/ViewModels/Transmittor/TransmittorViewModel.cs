/*
 * Builds the after-sales view for a transmitter device (TypeDevice.TT) out of three child view
 * models: event log/debug, transmitter after-sales service and plug after-sales service. Each
 * child is fed from one memory-area business object in m_MemoryAreasObtained. InitializeWhenLoaded
 * resolves fresh children, initializes them and then swaps them into the bound properties. Until
 * that happens, each property getter resolves an uninitialized child from the container. Cleanup
 * tears the children down inside ThreadingHelper.ExecuteAsyncAction. ReloadInformationDevice
 * navigates back to this view for the same device.
 */
namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Transmittor
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Core.ViewModels.Common;
    using Microsoft.Practices.Unity;
    using Business.Services.ServicesContract;
    using Business.Services.ServicesContract.BusinessObject;
    using Helpers.Threading;
    using Services;
    using Business.Services.ServicesContract.Enumeration;
    using ViewModels.Common;
    using Transmittor = Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor;
    using Business.CompositeServices.CompositeServicesContract;

    public class TransmittorViewModel : CommonDeviceViewModel
    {
        #region Properties

        #region EventLogDebugDataContext

        /// <summary>
        /// Stays null until the getter first runs or InitializeWhenLoaded assigns a prepared child.
        /// </summary>
        private EventLogDebugViewModel m_EventLogDebugDataContext;

        /// <summary>
        /// Contexto de datos que representa al EventLog/Debug
        /// </summary>
        public EventLogDebugViewModel EventLogDebugDataContext
        {
            // A child resolved here has had no Initialize call, so it holds no memory-area data
            // until InitializeWhenLoaded replaces it.
            get { return m_EventLogDebugDataContext ?? (m_EventLogDebugDataContext = Container.Resolve<EventLogDebugViewModel>()); }
            set
            {
                if (m_EventLogDebugDataContext != value)
                {
                    m_EventLogDebugDataContext = value;
                    // While IsBusy, no notification is raised for this property;
                    // RaiseAllProperties raises it together with the other two.
                    if (!IsBusy) RaisePropertyChanged(() => EventLogDebugDataContext);
                }
            }
        }

        #endregion

        #region AfterSalesServiceDataContext

        private AfterSalesServiceTransmittorViewModel m_AfterSalesServiceDataContext;

        /// <summary>
        /// Contexto de servicios postventa
        /// </summary>
        public AfterSalesServiceTransmittorViewModel AfterSalesServiceDataContext
        {
            get { return m_AfterSalesServiceDataContext ?? (m_AfterSalesServiceDataContext = Container.Resolve<AfterSalesServiceTransmittorViewModel>()); }
            set
            {
                if (m_AfterSalesServiceDataContext != value)
                {
                    m_AfterSalesServiceDataContext = value;
                    // Same busy-gated notification as the event log context.
                    if (!IsBusy) RaisePropertyChanged(() => AfterSalesServiceDataContext);
                }
            }
        }

        #endregion

        #region AfterSalesServicePlugDataContext

        private Plug.AfterSalesServicePlugViewModel m_AfterSalesServicePlugDataContext;

        /// <summary>
        /// Contexto de datos que representa al AfterSalesServicePlug
        /// </summary>
        public Plug.AfterSalesServicePlugViewModel AfterSalesServicePlugDataContext
        {
            get { return m_AfterSalesServicePlugDataContext ?? (m_AfterSalesServicePlugDataContext = Container.Resolve<Plug.AfterSalesServicePlugViewModel>()); }
            set
            {
                if (m_AfterSalesServicePlugDataContext != value)
                {
                    m_AfterSalesServicePlugDataContext = value;
                    // Same busy-gated notification as the other two contexts.
                    if (!IsBusy) RaisePropertyChanged(() => AfterSalesServicePlugDataContext);
                }
            }
        }

        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Passing TypeDevice.TT to the base class fixes this view model to transmitter devices.
        /// </summary>
        public TransmittorViewModel(
            ICommunicationService communicationService,
            ILoadingService loadingService,
            IAfterSalesServiceService afterSalesServiceService
            )
            : base(communicationService, loadingService, afterSalesServiceService, TypeDevice.TT)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raises all three child contexts in one step, covering changes whose notification the
        /// setters held back while busy.
        /// </summary>
        protected override void RaiseAllProperties()
        {
            RaisePropertyChanged(() => EventLogDebugDataContext);
            RaisePropertyChanged(() => AfterSalesServiceDataContext);
            RaisePropertyChanged(() => AfterSalesServicePlugDataContext);
        }

        protected override void InitializeWhenLoaded()
        {
            // With no memory areas loaded, the current children are left as they are.
            if (m_MemoryAreasObtained != null)
            {
                //EventLogDebug
                var eventLogDebugBo = m_MemoryAreasObtained.FirstOrDefault(x => x is Transmittor.MemoryAreaTransmittorEventLogDebug206Bo) as Transmittor.MemoryAreaTransmittorEventLogDebug206Bo;
                // FirstOrDefault combined with "as" gives null when no area of that type was read,
                // and Initialize then receives null. Only the event log child also gets the
                // selected device type, address and reference code.
                var eventLogDebugDatacontext = Container.Resolve<EventLogDebugViewModel>();
                eventLogDebugDatacontext.Initialize(eventLogDebugBo, m_TypeDeviceSelected, m_AddressInovaSelected, m_DeviceRefCodeSelected);

                //AfterSalesService
                var afterSalesServiceBo = m_MemoryAreasObtained.FirstOrDefault(x => x is Transmittor.MemoryAreaTransmittorAfterSalesService205Bo) as Transmittor.MemoryAreaTransmittorAfterSalesService205Bo;
                var afterSalesServiceDataContext = Container.Resolve<AfterSalesServiceTransmittorViewModel>();
                afterSalesServiceDataContext.Initialize(afterSalesServiceBo);

                //PlugAfterSalesService
                var afterSalesServicePlugBo = m_MemoryAreasObtained.FirstOrDefault(x => x is Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug.MemoryAreaPlugAfterSalesServicePlug004Bo) as Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug.MemoryAreaPlugAfterSalesServicePlug004Bo;
                // The plug area type comes from the Plug memory-area namespace, although it is
                // looked up in the same transmitter area list.
                var afterSalesServicePlugDataContext = Container.Resolve<Plug.AfterSalesServicePlugViewModel>();
                afterSalesServicePlugDataContext.Initialize(afterSalesServicePlugBo);

                //Set data contexts
                EventLogDebugDataContext = eventLogDebugDatacontext;
                // All three children are initialized before any is assigned, so a binding never
                // sees a half-prepared context.
                AfterSalesServiceDataContext = afterSalesServiceDataContext;
                AfterSalesServicePlugDataContext = afterSalesServicePlugDataContext;
            }
        }

        public override void Cleanup()
        {
            // Base cleanup runs first, and the children are disposed afterwards inside the async
            // action.
            base.Cleanup();

            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // Each child gets its own Cleanup call before its reference is cleared. Reading a
                // property after it is set to null makes the getter resolve a fresh instance.
                if (EventLogDebugDataContext != null)
                {
                    EventLogDebugDataContext.Cleanup();
                    EventLogDebugDataContext = null;
                }

                if (AfterSalesServiceDataContext != null)
                {
                    AfterSalesServiceDataContext.Cleanup();
                    AfterSalesServiceDataContext = null;
                }

                if (AfterSalesServicePlugDataContext != null)
                {
                    AfterSalesServicePlugDataContext.Cleanup();
                    AfterSalesServicePlugDataContext = null;
                }
            });
        }

        protected override void ReloadInformationDevice()
        {
            // Builds the route from the current selection. For example, an address of 5, a
            // reference code of 12 and an index of 0 give
            // "AfterSalesServiceTransmittorView?addressinova=5&devicerefcode=12&deviceindex=0".
            // The values are formatted with the current culture.
            var viewToNavigate = String.Format(CultureInfo.CurrentCulture, "AfterSalesServiceTransmittorView?addressinova={0}&devicerefcode={1}&deviceindex={2}", m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected);
            // The view is reloaded through a relative navigation request in
            // "MainConfigurationRegion".
            SendRelativeNavigationRequest("MainConfigurationRegion", viewToNavigate);
        }
        #endregion
    }
}
