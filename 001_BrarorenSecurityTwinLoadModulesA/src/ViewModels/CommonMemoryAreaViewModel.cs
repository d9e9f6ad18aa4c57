/*
 * Shared base for memory-area after-sales view models. It keeps the communication service that
 * decides IsConnectedMode and a LoadingMemoryArea state that starts at NotLoaded. It routes
 * culture-change events to an overridable handler. InstantiateParameter turns memory-area read
 * errors into error placeholder items, and UpdateDefaultsLabels relabels items without checking
 * them for null at the call site.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels
{
    public class CommonMemoryAreaViewModel : BrarorenViewModelBase
    {
        #region Variables

        #region Properties

        /// <summary>
        /// Evaluated on each read; derived classes read it once when deciding whether items are
        /// enabled.
        /// </summary>
        public bool IsConnectedMode
        {
            get
            {
                // As in CommonDeviceViewModel: a communication type is set and the communication
                // is not disconnected.
                return m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None &&
                       m_CommunicationService.State != CommunicationState.Disconnected;
            }
        }

        /// <summary>
        /// Subclasses set it to Loaded, PartiallyLoaded or CardNoSet; it notifies only when the
        /// value changes.
        /// </summary>
        public LoadingDevice LoadingMemoryArea
        {
            get { return m_LoadingMemoryArea; }
            set
            {
                if (m_LoadingMemoryArea != value)
                {
                    m_LoadingMemoryArea = value;
                    RaisePropertyChanged(() => LoadingMemoryArea);
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Readonly, so Cleanup unsubscribes with it but cannot clear it.
        /// </summary>
        private readonly SubscriptionToken m_LanguageChangedToken;

        private ICommunicationService m_CommunicationService;

        private LoadingDevice m_LoadingMemoryArea;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="communicationService">The service to handle communication operations.</param>
        protected CommonMemoryAreaViewModel(ICommunicationService communicationService)
        {
            if (communicationService == null)
            {
                string method = this.GetType().Name + " - Constructor - " + "The parameter 'communicationService' is null.";
                Logger.Log(method, Category.Exception, Priority.High);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;

            //Event subscribe
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            // Initial state until a subclass initializes from a memory area.
            LoadingMemoryArea = LoadingDevice.NotLoaded;
        }

        /// <summary>
        /// Runs the factory and always returns an item for an expected read error, so callers can
        /// add the result to their lists unconditionally.
        /// </summary>
        protected BaseConfigurationParameterViewModel InstantiateParameter(string title, string description, Func<BaseConfigurationParameterViewModel> action)
        {
            try
            {
                return action.Invoke();
            }
            catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
            {
                // Out-of-bounds memory reads are matched first and replaced by an error item
                // carrying the same title and description, without being logged.
                return new OutOfBoundsErrorViewModel(title, description);
            }
            catch (Business.Services.ServicesContract.Exception.MemoryAreaException memoryAreaException)
            {
                // Other memory-area errors and out-of-range arguments are logged and then replaced
                // by the same error item.
                string method = GetType().Name + " - Method InstantiateParameter - A memory area exception occurs: " + memoryAreaException.Message;
                Logger.Log(method, Category.Exception, Priority.High);
                return new OutOfBoundsErrorViewModel(title, description);
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                string method = GetType().Name + " - Method InstantiateParameter - An argument out of range exception occurs: " + argumentOutOfRangeException.Message;
                Logger.Log(method, Category.Exception, Priority.High);
                return new OutOfBoundsErrorViewModel(title, description);
            }
            catch (Exception exception)
            {
                // Any other exception, including a NullReferenceException from a null factory, is
                // logged and rethrown unchanged to the caller.
                string method = GetType().Name + " - Method InstantiateParameter - An exception occurs: " + exception.Message;
                Logger.Log(method, Category.Exception, Priority.High);
                throw;
            }
        }

        /// <summary>
        /// Null items are skipped, so this can be called for fields that are not created yet or
        /// have been cleared.
        /// </summary>
        protected void UpdateDefaultsLabels(BaseConfigurationParameterViewModel confItem, string title, string description)
        {
            if (confItem != null)
            {
                confItem.Title = title;
                confItem.Description = description;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unsubscribing stops further culture-change calls to this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            //Detach event
            if (m_LanguageChangedToken != null)
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);

            // Clean service
            m_CommunicationService = null;
        }

        /// <summary>
        /// Call at each culture changed comes from global event
        /// </summary>
        /// <param name="cultureInfo">Selected culture</param>
        protected virtual void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
        }

        #endregion
    }
}
