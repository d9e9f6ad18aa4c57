/*
 * Acts as the main window's view model: it hooks the WPF dispatcher and AppDomain
 * unhandled-exception events, listens for busy and unexpected-disconnection events through the
 * event aggregator, and registers the loading and import/export views in the container by name.
 * Busy events open or close a single loading dialog whose id is kept in a field. Navigation in the
 * main region records the active view's editable view model so that OnClosing can ask it whether
 * the window may close. Cleanup detaches the handlers and aggregator subscriptions and disposes
 * the connection service.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;

using Braroren.Security.TwinLoad.Infrastructure.EventArgs;

using Braroren.Security.TwinLoad.Infrastructure.Events;

using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

using Microsoft.Practices.Unity;

using Braroren.Security.TwinLoad.Controls.Data;
using Braroren.Security.TwinLoad.Controls.Launching;
using Braroren.Security.TwinLoad.Localization;
using System.Windows;
using System.Windows.Threading;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels
{
  /// <summary>
  /// ViewModel for the Shell/MainWindow
  /// </summary>
  public class ShellViewModel : BrarorenViewModelBase
  {
    private MainRibbonViewModel m_MainRibbonViewModel;

    private StatusBarViewModel m_StatusBarViewModel;

    private SubscriptionToken m_IsBusyChangedToken;

    private SubscriptionToken m_UnexceptedDisconnectionToken;

    private DelegateCommand m_NavigateBackCommand;

    private IRegionNavigationService m_NavigationService;

    private IConnectionService m_ConnectionService;

    /// <summary>
    /// Editable view model behind the view last activated in "MainRegion"; it is set by
    /// OnNavigationServiceNavigated and read by OnClosing.
    /// </summary>
    private EditableBrarorenViewModelBase m_CurrentEditableObject;

    #region Public properties

    /// <summary>
    /// Passes the dialog service's state through; OnPopupChanged raises the change notification so
    /// bindings refresh whenever a popup opens or closes.
    /// </summary>
    public bool HasNoPopupDisplayed
    {
      get
      {
        return DialogService.HasNoPopupDisplayed;
      }
    }

    /// <summary>
    /// Managemet of main ribbon
    /// </summary>
    public MainRibbonViewModel RibbonManager
    {
      get
      {
        if (m_MainRibbonViewModel == null)
          m_MainRibbonViewModel = Container.Resolve<MainRibbonViewModel>();

        return m_MainRibbonViewModel;
      }
    }

    /// <summary>
    /// Management of main status bar
    /// </summary>
    public StatusBarViewModel StatusBarManager
    {
      get
      {
        if (m_StatusBarViewModel == null)
          m_StatusBarViewModel = Container.Resolve<StatusBarViewModel>();

        return m_StatusBarViewModel;
      }
    }

    /// <summary>
    /// Command to go back in main navigation
    /// </summary>
    public DelegateCommand NavigateBackCommand
    {
      get
      {
        // Created on first access so that every binding shares one command instance, which
        // RaiseCanExecuteChanged then refreshes.
        return m_NavigateBackCommand ?? (m_NavigateBackCommand = new DelegateCommand(NavigateBack, CanNavigateBack));
      }
    }

    /// <summary>
    /// Navigation service for main views
    /// </summary>
    public IRegionNavigationService NavigationService
    {
      get
      {
        return m_NavigationService;
      }

      set
      {
        // Detaches from the previous service so that its Navigated events no longer reach this
        // instance once it is replaced.
        if (m_NavigationService != null)
        {
          m_NavigationService.Navigated -= OnNavigationServiceNavigated;
        }

        m_NavigationService = value;

        if (m_NavigationService != null)
        {
          m_NavigationService.Navigated += OnNavigationServiceNavigated;
          // The new service's journal may already allow going back, so the button state is
          // re-evaluated right away.
          NavigateBackCommand.RaiseCanExecuteChanged();
        }

        InitializeMainNavigation();
      }
    }

    #endregion Public properties

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public ShellViewModel(IConnectionService connectionService)
    {
      // Catch Unhandled exception - WPF - Dispatcher
      if (Application.Current != null)
      {
        Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
      }

      // Catch Unhandled exception - .NET - Current application
      AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;

      if (connectionService == null)
      {
        string message = this.GetType().Name + " - Constructor - The parameter 'connectionService' is null.";

        Logger.Log(message, Category.Exception, Priority.None);
        throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
      }

      m_ConnectionService = connectionService;

      m_IsBusyChangedToken = EventAggregator.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChangedEvent);
      m_UnexceptedDisconnectionToken = EventAggregator.GetEvent<UnexceptedDisconnectionEvent>().Subscribe(OnUnexceptedDisconnection);

      // Views are registered as object under string names so that the dialog service can resolve
      // them by name, as OnIsBusyChangedEvent does with "DefaultLoadingView"; note that
      // LaunchingView is registered under "ImportExportDatabaseLaunchingView".
      Container.RegisterType<object, DefaultLoadingView>("DefaultLoadingView");
      Container.RegisterType<object, ImportExportDatabaseSelectionView>("ImportExportDatabaseSelectionView");
      Container.RegisterType<object, ImportDatabaseChoiceView>("ImportDatabaseChoiceView");
      Container.RegisterType<object, LaunchingView>("ImportExportDatabaseLaunchingView");

      DialogService.PopupChanged += OnPopupChanged;
    }

    private void OnPopupChanged()
    {
      RaisePropertyChanged(() => HasNoPopupDisplayed);
    }

    #endregion Constructors

    #region Commands Actions

    /// <summary>
    /// Check if can navigate back in main navigation
    /// </summary>
    /// <returns>True if it's possible</returns>
    private bool CanNavigateBack()
    {
      // False when no navigation service is assigned, so the command stays disabled until the
      // NavigationService setter runs.
      return m_NavigationService != null && m_NavigationService.Journal.CanGoBack;
    }

    /// <summary>
    /// Navigate back in main navigation
    /// </summary>
    private void NavigateBack()
    {
      if (CanNavigateBack())
      {
        // The command returns at once; a pool thread waits and then marshals GoBack back onto the
        // UI thread, because journal navigation must run there.
        ThreadPool.QueueUserWorkItem(
        o =>
        {
          // Delay for avoiding double navigation
          Thread.Sleep(150);

          // Execution back navigation in UI Thread
          ExecuteOnUiThread(() => NavigationService.Journal.GoBack(), true);
        }
        );
      }
    }

    #endregion Commands  Actions

    #region Initializations

    /// <summary>
    /// Initialize main navigation
    /// </summary>
    private void InitializeMainNavigation()
    {
    }

    #endregion Initializations

    #region IDisposable

    /// <summary>
    /// Clean Up objects and method of ShellViewModel
    /// </summary>
    public override void Cleanup()
    {
      base.Cleanup();

      // Unexception Capture - WPF - Dispatcher
      if (Application.Current != null)
      {
        Application.Current.DispatcherUnhandledException -= OnDispatcherUnhandledException;
      }

      // Unexception Capture - .NET - Current application
      AppDomain.CurrentDomain.UnhandledException -= OnCurrentDomainUnhandledException;

      if (m_ConnectionService != null)
      {
        m_ConnectionService.Dispose();
      }

      // Unsubscribe the EventAggregation
      if (m_IsBusyChangedToken != null)
        (EventAggregator.GetEvent<IsBusyChangedEvent>()).Unsubscribe(m_IsBusyChangedToken);

      if (m_UnexceptedDisconnectionToken != null)
        (EventAggregator.GetEvent<UnexceptedDisconnectionEvent>()).Unsubscribe(m_UnexceptedDisconnectionToken);

      // These properties resolve the ribbon and status bar view models from the container if they
      // were never accessed, so Cleanup always has instances to clean up.
      RibbonManager.Cleanup();
      StatusBarManager.Cleanup();
    }

    #endregion IDisposable

    #region Events handler

    /// <summary>
    /// Event handler for unhandled exception in application
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">arguments</param>
    private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      // Log exception
      Logger.Log(e.Exception.Message, Category.Exception, Priority.High);

      // Clean All Popups
      DialogService.Cleanup();

      // Display message error
      DialogService.ShowError(LocalizationStrings.ErrorUnknown, LocalizationStrings.ErrorUnknownMessage, DisconnectCommunicationCallback);

      // Mark event as handled because application crash is managed by application
      e.Handled = true;
    }

    /// <summary>
    /// Event handler for unhandled exception in current domain
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">arguments</param>
    private void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      StringBuilder log = new StringBuilder();

      // If the exception object is not an Exception, the builder stays empty and an empty string
      // is logged.
      if (e != null && e.ExceptionObject is Exception)
      {
        Exception exception = e.ExceptionObject as Exception;

        log.AppendLine(exception.ToString());
      }

      // Log exception
      Logger.Log(log.ToString(), Category.Exception, Priority.None);
    }

    /// <summary>
    /// Event handler for navigation service navigated
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">arguments</param>
    private void OnNavigationServiceNavigated(object sender, RegionNavigationEventArgs e)
    {
      var currentRegion = e.NavigationContext.NavigationService.Region;

      // Only navigations in "MainRegion" update the tracked editable object. If the active view is
      // not a UserControl, the previous value is kept. If its DataContext is not an
      // EditableBrarorenViewModelBase, the field becomes null.
      if (currentRegion.Name == "MainRegion")
      {
        var userControlView = currentRegion.ActiveViews.ToList().First() as System.Windows.Controls.UserControl;

        if (userControlView != null)
        {
          var dataContext = userControlView.DataContext;
          m_CurrentEditableObject = dataContext as EditableBrarorenViewModelBase;
        }
      }

      // Runs for navigations in every region, because any navigation can change whether the
      // journal can go back.
      NavigateBackCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Returns true when the window should stay open. With no tracked editable object it returns
    /// false; otherwise it returns the inverse of that object's CanClose.
    /// </summary>
    public bool OnClosing()
    {
      bool canClose = true;

      if (m_CurrentEditableObject != null)
      {
        canClose = m_CurrentEditableObject.CanClose();
      }

      return !canClose;
    }

    /// <summary>
    /// Clear the main navigation journal
    /// </summary>
    /// <param name="sender">The sender</param>
    public void OnClearMainNavigationJournalRequestEvent(object sender)
    {
      if (m_NavigationService != null)
      {
        // Removes the back history from the main navigation journal.
        m_NavigationService.Journal.Clear();
      }
    }

    /// <summary>
    /// Id of the open loading dialog; Guid.Empty means that no loading dialog is shown.
    /// </summary>
    private Guid m_LoadingGuid;

    public void OnIsBusyChangedEvent(IsBusyChangedEventArgs isBusy)
    {
      // Busy events can be published from any thread, but IsBusy and the dialogs are UI state, so
      // the whole update is marshalled to the UI thread.
      ThreadingHelper.ExecuteOnUiThread(() =>
        {
          IsBusy = isBusy.IsBusy;

          if (IsBusy)
          {
            // A second busy=true arrived while a loading dialog was still open. The old dialog is
            // logged and closed first, so only one loading dialog is ever tracked and none is left
            // orphaned.
            if (m_LoadingGuid != Guid.Empty)
            {
              string message = GetType().Name + " - OnIsBusyChangedEvent - The parameter 'isBusy' set to positive twice at the same time.";

              Logger.Log(message, Category.Exception, Priority.None);
              DialogService.CloseDialogById(m_LoadingGuid);
              m_LoadingGuid = Guid.Empty;
            }

            string viewName = string.Format(CultureInfo.CurrentCulture, "DefaultLoadingView");

            m_LoadingGuid = DialogService.ShowModuleDialog(isBusy.TitleMessage, viewName, null, new DefaultLoadingViewModel(isBusy.ContentMessage), false);
          }
          else
          {
            // A busy=false with no open dialog is ignored.
            if (m_LoadingGuid != Guid.Empty)
            {
              DialogService.CloseDialogById(m_LoadingGuid);
              m_LoadingGuid = Guid.Empty;
            }
          }
        });
    }

    private void OnUnexceptedDisconnection(object o)
    {
      // Disconnect
      if (m_ConnectionService != null)
      {
        // Only a Connected or Connecting service is disconnected; in any other state the event
        // does nothing.
        if (m_ConnectionService.State == CommunicationState.Connected ||
            m_ConnectionService.State == CommunicationState.Connecting)
        {
          // Yes is passed so the disconnection runs at once, without asking the user first.
          Disconnect(CustomDialogResult.Yes);
        }
      }      
    }

    /// <summary>
    /// Disconnection
    /// </summary>
    /// <param name="result">Yes or No</param>
    private void Disconnect(CustomDialogResult result)
    {
      try
      {
        // Both Yes and Ok disconnect; any other result does nothing. This matters because the
        // method also serves as the callback of its own retry dialog.
        if (result == CustomDialogResult.Yes || result == CustomDialogResult.Ok)
        {
          // Disconnection
          m_ConnectionService.Disconnect();
        }
      }
      catch (DisconnectionFailedException)
      {
        // Disconnect itself is the Yes/No callback, so answering Yes retries the disconnection,
        // and a further failure shows the same dialog again. Answering No ends the loop.
        ThreadingHelper.ExecuteOnUiThread(() =>
        {
          // Display an error message
          DialogService.ShowYesNo(
                  LocalizationStrings.InstallationDisconnection,
                  LocalizationStrings.ErrorDisconnection,
                  Disconnect);
        });
      }
      catch (NotImplementedException)
      {
        // A NotImplementedException from the connection service is reported as a version problem.
        // The error dialog has no callback, so nothing is retried.
        ThreadingHelper.ExecuteOnUiThread(
        () =>
        {
          DialogService.ShowError(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorProblemVersion, null);
        });
      }
    }

    

    #endregion Events handler

    

    
  }
}
