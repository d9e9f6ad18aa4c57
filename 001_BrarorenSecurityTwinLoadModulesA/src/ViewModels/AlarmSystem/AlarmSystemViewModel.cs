/*
 * Groups four child view models for an alarm system device: event log debug, after-sales counters,
 * stack and hand badge. InitializeWhenLoaded picks the matching memory area for each child from
 * the obtained areas, initializes a child resolved from the container, and then publishes it
 * through its property. Each property getter resolves a child lazily when its field is null, and
 * each setter raises change notification only while the view model is not busy. Cleanup releases
 * the children inside an action passed to ThreadingHelper.ExecuteAsyncAction, and
 * ReloadInformationDevice requests navigation to the after-sales view for the selected address.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Microsoft.Practices.Unity;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem
{
    /// <summary>
    /// El view model de AlarmSystem
    /// </summary>
    public class AlarmSystemViewModel : CommonDeviceViewModel
    {
        #region Private declarations
        /// <summary>
        /// Backing fields for the four child properties. Each stays null until a getter resolves a
        /// child or a setter assigns one.
        /// </summary>
        private AfterSalesServiceAlarmSystemViewModel m_AfterSalesServiceDataContext;
        private StackAlarmSystemViewModel m_StackDataContext;
        private Common.EventLogDebugViewModel m_EventLogDebugDataContext;
        private HandBadgeAlarmSystemViewModel m_HandBadgeDataContext;
        #endregion

        #region Public properties

        /// <summary>
        /// El view model de AfterSalesServices
        /// </summary>
        public AfterSalesServiceAlarmSystemViewModel AfterSalesServiceDataContext
        {
            // A null field is filled from the container on first read, so reading never hands back
            // the null field. The setter can still store null, and the next read then resolves a
            // child again.
            get { return this.m_AfterSalesServiceDataContext ?? (this.m_AfterSalesServiceDataContext = Container.Resolve<AfterSalesServiceAlarmSystemViewModel>()); }
            set
            {
                // Assigning the instance already held changes nothing and raises nothing.
                if (this.m_AfterSalesServiceDataContext == value)
                {
                    return;
                }

                this.m_AfterSalesServiceDataContext = value;

                // While IsBusy is true the new child is stored without notification, so bindings
                // keep showing the old child until RaiseAllProperties or a later assignment raises
                // the change.
                if (!this.IsBusy)
                {
                    RaisePropertyChanged(() => this.AfterSalesServiceDataContext);
                }
            }
        }

        /// <summary>
        /// El view model de Stack
        /// </summary>
        public StackAlarmSystemViewModel StackDataContext
        {
            // Same lazy resolve, equality check and busy-gated notification as
            // AfterSalesServiceDataContext; the other two child properties follow this pattern as
            // well.
            get { return this.m_StackDataContext ?? (this.m_StackDataContext = Container.Resolve<StackAlarmSystemViewModel>()); }
            set
            {
                if (this.m_StackDataContext == value)
                {
                    return;
                }

                this.m_StackDataContext = value;

                if (!this.IsBusy)
                {
                    RaisePropertyChanged(() => this.StackDataContext);
                }
            }
        }

        /// <summary>
        /// El view model de EventLogDebug
        /// </summary>
        public Common.EventLogDebugViewModel EventLogDebugDataContext
        {
            get { return this.m_EventLogDebugDataContext ?? (this.m_EventLogDebugDataContext = Container.Resolve<Common.EventLogDebugViewModel>()); }
            set
            {
                if (this.m_EventLogDebugDataContext == value)
                {
                    return;
                }

                this.m_EventLogDebugDataContext = value;

                if (!this.IsBusy)
                {
                    RaisePropertyChanged(() => this.EventLogDebugDataContext);
                }
            }
        }

        /// <summary>
        /// El view model de HandBadge
        /// </summary>
        public HandBadgeAlarmSystemViewModel HandBadgeDataContext
        {
            get { return this.m_HandBadgeDataContext ?? (this.m_HandBadgeDataContext = Container.Resolve<HandBadgeAlarmSystemViewModel>()); }
            set
            {
                if (this.m_HandBadgeDataContext == value)
                {
                    return;
                }

                this.m_HandBadgeDataContext = value;

                if (!this.IsBusy)
                {
                    RaisePropertyChanged(() => this.HandBadgeDataContext);
                }
            }
        }
        #endregion

        #region Constructor & destructor

        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="AlarmSystemViewModel"/>.
        /// </summary>
        public AlarmSystemViewModel(ICommunicationService communicationService,
            ILoadingService loadingService,
            IAfterSalesServiceService afterSalesServiceService)
            : base(communicationService, loadingService, afterSalesServiceService, TypeDevice.AlarmSystem)
        {

        }
        #endregion

        #region Extend methods

        /// <summary>
        /// Permite desencadenar el evento de todas la propiedades
        /// </summary>
        protected override void RaiseAllProperties()
        {
            // Raises the change for every child regardless of the busy state, so views pick up
            // children that the setters stored without notification.
            RaisePropertyChanged(() => this.EventLogDebugDataContext);
            RaisePropertyChanged(() => this.AfterSalesServiceDataContext);
            RaisePropertyChanged(() => this.StackDataContext);
            RaisePropertyChanged(() => this.HandBadgeDataContext);
        }

        /// <summary>
        /// Permite inicializar el view model cuando se le carguen los datos
        /// </summary>
        protected override void InitializeWhenLoaded()
        {
            // When no areas were obtained nothing is replaced, and the children remain whatever
            // the lazy getters provide.
            if (m_MemoryAreasObtained != null)
            {
                // FirstOrDefault with an as cast yields null when no area of that type was
                // obtained, and the child then receives that null. The after-sales child, for
                // instance, then shows CardNoSet with no rows. If several areas of one type are
                // present, only the first is used.
                var memoryAreaEventLog = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaAlarmSystemEventLogDebug108Bo)
                    as MemoryAreaAlarmSystemEventLogDebug108Bo;
                var viewModelEventLog = Container.Resolve<Common.EventLogDebugViewModel>();
                // Unlike the other three children, the event log child also receives the selected
                // device type, address and reference code held by the base.
                viewModelEventLog.Initialize(memoryAreaEventLog, this.m_TypeDeviceSelected, this.m_AddressInovaSelected, this.m_DeviceRefCodeSelected);

                var memoryAreaAfterSalesService = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaAlarmSystemAfterSalesService107Bo)
                    as MemoryAreaAlarmSystemAfterSalesService107Bo;
                var viewModelAfterSalesService = Container.Resolve<AfterSalesServiceAlarmSystemViewModel>();
                viewModelAfterSalesService.Initialize(memoryAreaAfterSalesService);

                var memoryAreaStack = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaAlarmSystemStack000Bo) as MemoryAreaAlarmSystemStack000Bo;
                var viewModelStack = Container.Resolve<StackAlarmSystemViewModel>();
                viewModelStack.Initialize(memoryAreaStack);

                var memoryAreaHandBadge = m_MemoryAreasObtained.FirstOrDefault(x => x is MemoryAreaAlarmSystemHandBadge000Bo)
                    as MemoryAreaAlarmSystemHandBadge000Bo;
                var viewModelHandBadge = Container.Resolve<HandBadgeAlarmSystemViewModel>();
                viewModelHandBadge.Initialize(memoryAreaHandBadge);

                // The children are assigned only after all four are initialized, so each property
                // moves straight from its previous child to one that is already filled.
                this.EventLogDebugDataContext = viewModelEventLog;
                this.AfterSalesServiceDataContext = viewModelAfterSalesService;
                this.StackDataContext = viewModelStack;
                this.HandBadgeDataContext = viewModelHandBadge;
            }
        }

        /// <summary>
        /// Cleanup del control
        /// </summary>
        public override void Cleanup()
        {
            // base.Cleanup runs first and synchronously, while the children are released inside
            // the action handed to ThreadingHelper.ExecuteAsyncAction.
            base.Cleanup();

            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // Each child is cleaned before its property is set to null. Going through the
                // setter means a change is raised whenever the view model is not busy.
                if (this.AfterSalesServiceDataContext != null)
                {
                    this.AfterSalesServiceDataContext.Cleanup();
                    this.AfterSalesServiceDataContext = null;
                }

                if (this.StackDataContext != null)
                {
                    this.StackDataContext.Cleanup();
                    this.StackDataContext = null;
                }

                if (this.EventLogDebugDataContext != null)
                {
                    this.EventLogDebugDataContext.Cleanup();
                    this.EventLogDebugDataContext = null;
                }

                if (this.HandBadgeDataContext != null)
                {
                    this.HandBadgeDataContext.Cleanup();
                    this.HandBadgeDataContext = null;
                }
            }, null);
        }

        /// <summary>
        /// Método para recargar la navegación del dispositivo.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            // For example, an m_AddressInovaSelected of 12 gives the query
            // AfterSalesServiceAlarmSystemView?addressinova=12, with the address formatted using
            // CurrentCulture.
            var query = string.Format(System.Globalization.CultureInfo.CurrentCulture,
               "AfterSalesServiceAlarmSystemView?addressinova={0}", m_AddressInovaSelected);
            // The query is sent as a relative navigation request aimed at the
            // MainConfigurationRegion region.
            SendRelativeNavigationRequest("MainConfigurationRegion", query);
        }

        #endregion
    }
}
