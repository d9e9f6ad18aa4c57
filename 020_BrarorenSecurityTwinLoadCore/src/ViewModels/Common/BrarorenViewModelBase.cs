using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    /// <summary>
    /// Base class of the view models.
    /// </summary>
    public class BrarorenViewModelBase : NotificationObject, IActiveAware, IConfirmNavigationRequest, INavigationAware, IRegionMemberLifetime, IPrintableViewModel
    {
        #region Fields

        /// <summary>
        /// The container.
        /// </summary>
        private static IUnityContainer m_Container;
        /// <summary>
        /// The event aggregator.
        /// </summary>
        private IEventAggregator m_EventAggregator;
        /// <summary>
        /// The dialog service Interface.
        /// </summary>
        private IDialogBoxService m_DialogService;
        /// <summary>
        /// The region manager
        /// </summary>
        private IRegionManager m_RegionManager;
        /// <summary>
        /// The localization service.
        /// </summary>
        private ILocalizationService m_LocalizationService;
        /// <summary>
        /// The logger service.
        /// </summary>
        private ILoggerFacade m_LoggerService;
        /// <summary>
        /// Indicates if the <see cref="BrarorenViewModelBase"/> instance is active.
        /// </summary>
        private Boolean m_IsActive;
        /// <summary>
        /// Indicates if a asynchronous action is executed.
        /// </summary>
        private Boolean m_IsBusy;
        /// <summary>
        /// Indicates if the <see cref="BrarorenViewModelBase"/> instance is kept alive.
        /// </summary>
        private Boolean m_KeepAlive;
        /// <summary>
        /// The busy message
        /// </summary>
        private String m_BusyMessage = String.Empty;
        /// <summary>
        /// The unique Id.
        /// </summary>
        private Guid m_UniqueId = Guid.NewGuid();
        /// <summary>
        /// Indicates if the instance is printing.
        /// </summary>
        private bool m_IsPrinting;
                        
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes the <see cref="BrarorenViewModelBase"/> class.
        /// </summary>
        static BrarorenViewModelBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrarorenViewModelBase"/> class.
        /// </summary>
        public BrarorenViewModelBase()
        {
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~BrarorenViewModelBase()
        {
        }

        #endregion

        #region IPrintableViewModel

        public bool IsPrinting
        {
            get { return m_IsPrinting; }
            set
            {
                // PropertyChanged is raised only on a real change, so setting the same value again
                // never triggers the bound views.
                if (m_IsPrinting != value)
                {
                    m_IsPrinting = value;
                    RaisePropertyChanged<Boolean>(() => IsPrinting);
                }
            }
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Gets the logger.
        /// </summary>
        protected ILoggerFacade Logger
        {
            get
            {
                // Services are resolved from ServiceLocator.Current on first use and cached per
                // instance. ServiceLocator.Current must therefore be set up before any of these
                // properties is read.
                return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerFacade>());
            }
        }

        /// <summary>
        /// Gets the unity container.
        /// </summary>
        protected static IUnityContainer Container
        {
            get
            {
                // The container is held in a static field. It is resolved once, on first access
                // from any instance, and then shared by all view models for the life of the
                // process.
                return (m_Container) ?? (m_Container = ServiceLocator.Current.GetInstance<IUnityContainer>());
            }
        }

        /// <summary>
        /// Gets the event aggregator.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get
            {
                return m_EventAggregator ?? (m_EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>());
            }
        }       

        /// <summary>
        /// Gets the region manager.
        /// </summary>
        protected IRegionManager RegionManager
        {
            get
            {
                return m_RegionManager ?? (m_RegionManager = ServiceLocator.Current.GetInstance<IRegionManager>());
            }
        }

        /// <summary>
        /// Gets the dialog service.
        /// </summary>
        protected IDialogBoxService DialogService
        {
            get
            {
                return m_DialogService ?? (m_DialogService = ServiceLocator.Current.GetInstance<IDialogBoxService>());
            }
        }

        /// <summary>
        /// Gets the localization service.
        /// </summary>
        protected ILocalizationService LocalizationService
        {
            get
            {
                return m_LocalizationService ?? (m_LocalizationService = ServiceLocator.Current.GetInstance<ILocalizationService>());
            }
        }              

        /// <summary>
        /// Gets a value that indicates whether the object is active.
        /// </summary>
        /// <returns>
        /// true if the object is active; otherwise false.
        /// </returns>
        public Boolean IsActive 
        {
            get
            {
                return m_IsActive;
            }
            set
            {
                // Setting the same value again returns early, so IsActiveChanged fires only on a
                // real change. No PropertyChanged is raised for IsActive. Listeners must use
                // IsActiveChanged.
                if (value == m_IsActive)
                {
                    return;
                }

                m_IsActive = value;

                // The check guards against raising the event when no handler is attached.
                if (IsActiveChanged != null)
                {
                    IsActiveChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the busy message.
        /// </summary>
        /// <value>The busy message.</value>
        public String BusyMessage
        {
            get { return m_BusyMessage; }
            protected set
            {
                // The string comparison is ordinal. A message that differs only in case still
                // counts as a change and raises PropertyChanged.
                if (m_BusyMessage == value)
                {
                    return;
                }

                m_BusyMessage = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public Boolean IsBusy
        {
            get { return m_IsBusy; }
            protected set
            {
                // PropertyChanged is raised only when the busy state actually flips.
                if (m_IsBusy == value)
                {
                    return;
                }

                m_IsBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Gets if the debug mode is activated.
        /// </summary>
        public Boolean IsDebugMode
        {
            get
            {
                // This always returns false, whatever the build or configuration.
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the object is kept alive.
        /// </summary>
        /// <returns>
        /// true if the object is kept alive; otherwise false.
        /// </returns>
        public Boolean KeepAlive
        {
            get
            {
                return m_KeepAlive;
            }
            set
            {
                // KeepAlive is read by Prism through IRegionMemberLifetime. While it is false,
                // which is the default, the region removes the view once it is deactivated.
                if (m_KeepAlive == value)
                {
                    return;
                }

                m_KeepAlive = value;
                RaisePropertyChanged(() => KeepAlive);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Popups the closing.
        /// </summary>
        public virtual void PopupClosing()
        {

        }

        #endregion

        #region Methods

        #region Public

        #region IUniqueId Implementation

        /// <summary>
        /// Gets the UniqueId.
        /// </summary>
        public Guid UniqueId
        {
            get
            {
                // The id is set once per instance, when the instance is created, and never changes
                // afterwards.
                return m_UniqueId;
            }
        }

        /// <summary>
        /// Cleanup all objects.
        /// </summary>
        public virtual void Cleanup()
        {

        }

        #endregion


        #endregion

        #region Protected

        /// <summary>
        /// Execute an action on the UI Thread.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="async">if set to <c>true</c> [async].</param>
        protected void ExecuteOnUiThread(Action action, Boolean async = true)
        {
            Dispatcher dispatcher = null;

            // Application.Current.Dispatcher is the WPF UI dispatcher, so the action always runs
            // on the UI thread, whatever thread calls this.
            dispatcher = Application.Current.Dispatcher;

            if (async)
            {
                // BeginInvoke queues the action and returns at once. The caller cannot assume it
                // has run when this method returns.
                dispatcher.BeginInvoke(action);
            }
            else
            {
                // Invoke blocks the calling thread until the action has finished on the UI thread.
                dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Execute an action with the loading window.
        /// </summary>
        /// <param name="asynchronousAction">The action.</param>
        /// <param name="synchronousAction">The action.</param>
        /// <param name="title">The title of the loading windows.</param>
        /// <param name="contentMessage">The content message of the loading windows.</param>
        protected void ExecuteActionWithLoading(Action asynchronousAction, Action synchronousAction, String title, String contentMessage)
        {
            // The work is split in three steps. First the loading indicator is shown through
            // IsBusyChangedEvent on the UI thread. Then asynchronousAction runs on the worker
            // thread. Last, synchronousAction runs and the indicator closes, back on the UI
            // thread. Either action may be null, and that step is skipped. With both null, the
            // indicator opens and closes again.
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                                                      {
                                                          // Display the loading window
                                                          EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, title, contentMessage));
                                                      });

                // Execute the code at the background thread
                if (asynchronousAction != null)
                {
                    // This runs on the worker thread. Any UI objects it touches must be marshalled
                    // back, for example through ExecuteOnUiThread.
                    try
                    {
                        asynchronousAction();
                    }
                    catch
                    {
                        // Close the loading window
                        ThreadingHelper.ExecuteOnUiThread(() => EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, String.Empty, String.Empty)));
                        throw;
                    }
                }

                // synchronousAction runs before the closing IsBusyChangedEvent, so the indicator
                // stays up while it touches the UI. Only this closing publish sends empty title
                // and message strings.
                ThreadingHelper.ExecuteOnUiThread(() =>
                                                      {
                                                          // Execute the code at the ui thread
                                                          if (synchronousAction != null)
                                                          {
                                                              synchronousAction();
                                                          }

                                                          // Close the loading window
                                                          EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, String.Empty, String.Empty));
                                                      });
            }, null);
        }

        #endregion        

        #endregion

        #region IConfirmNavigationRequest interface

        /// <summary>
        /// ConfirmNavigationRequest 
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <param name="continuationCallback"></param>
        public virtual void ConfirmNavigationRequest(NavigationContext navigationContext, Action<Boolean> continuationCallback)
        {
            if (continuationCallback == null)
            {
                // log
                var msg = GetType().Name + " - Method ConfirmNavigationRequest - The parameter 'continuationCallback' is null or empty.";
                // A null callback is logged before the throw, so the failure shows in the log even
                // if the caller swallows the exception.
                Logger.Log(msg, Category.Exception, Priority.Medium);

                // throw exception
                throw new ArgumentNullException("continuationCallback", "The parameter 'continuationCallback' is null");
            }
            // By default every navigation request is confirmed. Overrides can delay the callback
            // or pass false to stop the user from leaving the screen.
            continuationCallback(true);
        }

        #endregion

        #region IVavigationAware interface

        /// <summary>
        /// OnOnNavigatedTo
        /// </summary>
        /// <param name="navigationContext"></param>
        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// OnIsNavigationTarget
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <returns></returns>
        public virtual Boolean IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false tells Prism this instance can never be reused as a navigation
            // target, so each navigation to the view builds a new one. Override to return true
            // where a view should be reused.
            return false;
        }

        /// <summary>
        /// OnOnNavigatedFrom
        /// </summary>
        /// <param name="navigationContext"></param>
        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Send a navigation request relatively to a Uri.
        /// </summary>
        /// <param name="regionName">The name of the region.</param>
        /// <param name="pageUrl">The url of the page to go to.</param>
        public void SendRelativeNavigationRequest(String regionName, String pageUrl)
        {
            // Check the region name
            if (String.IsNullOrEmpty(regionName))
            {
                // log
                var msg = GetType().Name + " - Method SendRelativeNavigationRequest - The parameter 'regionName' is null or empty.";
                // An empty region name is rejected the same as null, with ArgumentNullException,
                // after being logged.
                Logger.Log(msg, Category.Exception, Priority.Medium);

                // throw exception
                throw new ArgumentNullException("regionName", "The parameter 'regionName' is null");
            }

            // Check the page url to go
            if (String.IsNullOrEmpty(pageUrl))
            {
                // log
                var msg = GetType().Name + " - Method SendRelativeNavigationRequest - The parameter 'pageUrl' is null or empty.";
                // An empty page url is rejected the same as null. A non-empty value must form a
                // relative Uri, or the Uri constructor throws.
                Logger.Log(msg, Category.Exception, Priority.Medium);

                // throw exception
                throw new ArgumentNullException("pageUrl", "The parameter 'pageUrl' is null");
            }

            // Navigate relatively to the region name
            RegionManager.RequestNavigate(regionName, new Uri(pageUrl, UriKind.Relative));
        }

        /// <summary>
        /// Send a navigation request relatively to a Uri.
        /// </summary>
        /// <param name="regionName">The name of the region.</param>
        /// <param name="pageUrl">The url of the page to go to.</param>
        /// <param name="actionCallback">The action callback invoked when navigation has succeeded or failed with the result, if implemented by the caller.</param>
        public void SendRelativeNavigationRequest(String regionName, String pageUrl, Action<NavigationResult> actionCallback)
        {
            // Check the region name
            if (String.IsNullOrEmpty(regionName))
            {
                // log
                var msg = GetType().Name + " - Method SendRelativeNavigationRequest - The parameter 'regionName' is null or empty.";
                // An empty region name is rejected here the same as null, with
                // ArgumentNullException, after being logged.
                Logger.Log(msg, Category.Exception, Priority.Medium);

                // throw exception
                throw new ArgumentNullException("regionName", "The parameter 'regionName' is null");
            }

            // Check the page url to go
            if (String.IsNullOrEmpty(pageUrl))
            {
                // log
                var msg = GetType().Name + " - Method SendRelativeNavigationRequest - The parameter 'pageUrl' is null or empty.";
                // An empty page url is rejected here the same as null. A non-empty value must form
                // a relative Uri, or the Uri constructor throws.
                Logger.Log(msg, Category.Exception, Priority.Medium);

                // throw exception
                throw new ArgumentNullException("pageUrl", "The parameter 'pageUrl' is null");
            }

            // Navigate relatively to the region name
            RegionManager.RequestNavigate(regionName, new Uri(pageUrl, UriKind.Relative), actionCallback);
        }

        #endregion

        #region Disconnect method

        /// <summary>
        /// Disconnect call back method
        /// </summary>
        /// <param name="customDialogResult">the result of the dialog</param>
        protected void DisconnectCommunicationCallback(CustomDialogResult customDialogResult)
        {
            // Send the event to indicate that the communication is not ok
            EventAggregator.GetEvent<UnexceptedDisconnectionEvent>().Publish(null);

            // Send Change Mode event
            EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);

            // Go to the installations view
            SendRelativeNavigationRequest("MainRegion", "InstallationsView?error=True");
        }

        #endregion

        /// <summary>
        /// Convert a String value to an Enum type.
        /// </summary>
        /// <typeparam name="TEnum">The Enum type</typeparam>
        /// <param name="value">The value to convert</param>
        /// <returns>The Enum value</returns>
        protected TEnum ConvertValueAsEnum<TEnum>(String value) where TEnum : struct
        {
            try
            {
                // The exception is logged with the concrete view model type. The bare throw then
                // rethrows it with its original stack trace.
                return MemoryAreaUtils.ConvertValueAsEnum<TEnum>(value);
            }
            catch (Exception ex)
            {
                // log
                var msg = String.Format("{0} - Method ConvertValueAsEnum - The value throws an exception: {1}", GetType().Name, ex.Message);
                Logger.Log(msg, Category.Exception, Priority.Medium);

                // throw
                throw;
            }
        }

        public virtual void SetAsPrintableViewModel(IDictionary<String, String> parameters)
        {
            // This only switches print mode on. Nothing in this class switches it off again.
            if (!IsPrinting)
            {
                IsPrinting = true;
            }
        }

        #region IActiveAware

        /// <summary>
        /// Event indicating that the active state changed.
        /// </summary>
        public event EventHandler IsActiveChanged;

        #endregion
    }
}
