using System;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Ontain a view model for carir snapshot.
    /// </summary>
    public abstract class CarirViewSnapshotViewModelBase : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// The width of the image snapshot.
        /// </summary>
        protected const int WIDTH_IMAGE = 640;

        /// <summary>
        /// The height of the image snapshot.
        /// </summary>
        protected const int HEIGHT_IMAGE = 480;

        /// <summary>
        /// Carir's currant device.
        /// </summary>
        protected DetectorDevice704Bo m_CurrentCarirDevice;

        /// <summary>
        /// Carir addressInova selected.
        /// </summary>
        protected string m_AddressInovaSelected;

        /// <summary>
        /// The video file path.
        /// </summary>
        protected string m_VideoFilePath;

        /// <summary>
        /// The service for capturing the carir snapshot and for retrieve the carir snapshot.
        /// </summary>
        protected IViewSnapshotService m_ViewSnapshotService;

        /// <summary>
        /// The service of the configuration
        /// </summary>
        protected IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The command to validate.
        /// </summary>
        protected DelegateCommand m_ValidationCommand;

        /// <summary>
        /// The command to cancel.
        /// </summary>
        protected DelegateCommand m_CancelCommand;

        /// <summary>
        /// The command to refresh the image.
        /// </summary>
        protected DelegateCommand m_RefreshCommand;

        /// <summary>
        /// Flag that define if we are on Windows XP or Lower
        /// </summary>
        protected bool m_IsWinXPOrLower;

        /// <summary>
        /// The field m_IsLoading.
        /// </summary>
        protected bool m_IsLoading = true;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the detector device.
        /// </summary>
        public DetectorDevice704Bo CurrentCarirDevice
        {
            get { return m_CurrentCarirDevice; }
            set
            {
                if (!Equals(value, m_CurrentCarirDevice))
                {
                    m_CurrentCarirDevice = value;
                    RaisePropertyChanged(() => CurrentCarirDevice);
                }
            }
        }

        /// <summary>
        /// Gets the width of the image.
        /// </summary>
        public int WidthImage
        {
            get { return WIDTH_IMAGE; }
        }

        /// <summary>
        /// Gets the height of the image.
        /// </summary>
        public int HeightImage
        {
            get { return HEIGHT_IMAGE; }
        }

        /// <summary>
        /// Gets or sets the video file path.
        /// </summary>
        public string VideoFilePath
        {
            get { return m_VideoFilePath; }
            set
            {
                if (!Equals(value, m_VideoFilePath))
                {
                    m_VideoFilePath = value;
                    RaisePropertyChanged(() => VideoFilePath);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is windows xp].
        /// </summary>
        public bool IsWinXPOrLower
        {
            get { return m_IsWinXPOrLower; }
            set
            {
                if (!value.Equals(m_IsWinXPOrLower))
                {
                    m_IsWinXPOrLower = value;
                    RaisePropertyChanged(() => IsWinXPOrLower);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading.
        /// </summary>
        public bool IsLoading
        {
            get { return m_IsLoading; }
            set
            {
                if (!value.Equals(m_IsLoading))
                {
                    m_IsLoading = value;
                    RaisePropertyChanged(() => IsLoading);
                    // Refresh is allowed only while nothing is loading, so the command's enabled
                    // state must follow this flag.
                    RefreshCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// The command to validate.
        /// </summary>
        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(OnValidation);
                }

                return m_ValidationCommand;
            }
        }

        /// <summary>
        /// The command to cancel.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(OnCancel);
                }

                return m_CancelCommand;
            }
        }
        
        /// <summary>
        /// Gets the command to refresh the image.
        /// </summary>
        public DelegateCommand RefreshCommand
        {
            // CanRefresh reads IsLoading; the IsLoading setter re-evaluates it on every change.
            get { return m_RefreshCommand ?? (m_RefreshCommand = new DelegateCommand(OnRefresh, CanRefresh)); }
        }

        #endregion

        #region Methods

        /// <summary>Initializes a new instance of the <see cref="CarirViewSnapshotViewModelBase"/> class.</summary>
        protected CarirViewSnapshotViewModelBase()
        {
        }

        /// <summary>
        /// Sets the video path in the carir.
        /// </summary>
        protected void SetVideoPath()
        {
            string filePath = GetVideoSourcePathValue();

            // A null path, when no snapshot service is available, leaves the current video path
            // unchanged.
            if (filePath != null &&
                Application.Current != null &&
                Application.Current.Dispatcher != null)
            {
                // Posted to the dispatcher because this can run after a background refresh.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => VideoFilePath = filePath));
            }
        }

        /// <summary>Gets the video source path.</summary>
        /// <returns>The path of the snapshot, or null when no service is available.</returns>
        private string GetVideoSourcePathValue()
        {
            if (m_ViewSnapshotService != null)
            {
                //We retrieve the way where the snapshot is located.
                return m_ViewSnapshotService.GetDetectorCarirSnapshot(m_AddressInovaSelected);
            }

            return null;
        }

        /// <summary>
        /// Command called on validate.
        /// </summary>
        private void OnValidation()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }

        /// <summary>
        /// Command called on cancel
        /// </summary>
        private void OnCancel()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Determines whether this instance can refresh.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can refresh; otherwise, <c>false</c>.
        /// </returns>
        private bool CanRefresh()
        {
            // Stops a second refresh from starting while one is running.
            return !IsLoading;
        }

        /// <summary>
        /// Command called to refresh the image.
        /// </summary>
        private void OnRefresh()
        {
            // Set before the asynchronous work starts so that the button is disabled at once.
            IsLoading = true;
            RefreshSnapshotAsync(OnRefreshCallback, ErrorCallback);
        }

        /// <summary>
        /// Refresh the snapshot asynchronously.
        /// </summary>
        public void RefreshSnapshotAsync(Action callback, Action<Exception> errorCallback = null)
        {
            ThreadingHelper.ExecuteAsyncAction(
                () =>
                {
                    // Runs on a worker thread and calls m_ViewSnapshotService without a null
                    // check.
                    RefreshSnapshot();

                    ThreadingHelper.ExecuteOnUiThread(
                        () =>
                        {
                            if (callback != null)
                            {
                                callback();
                            }
                        });
                },
                exception =>
                {
                    string message = GetType().Name + " - Method RefreshSnapshotAsync - An exception occurs: " +
                                     exception.Message;

                    Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception,
                               Microsoft.Practices.Prism.Logging.Priority.None);

                    if (errorCallback != null)
                    {
                        // The handler runs on the UI thread because it shows dialogs.
                        ThreadingHelper.ExecuteOnUiThread(() => errorCallback(exception));
                    }
                    else
                    {
                        // Without an error callback, the exception is rethrown inside
                        // ThreadingHelper's error handler.
                        throw exception;
                    }
                });
        }

        /// <summary>
        /// Refresh the snapshot.
        /// </summary>
        private void RefreshSnapshot()
        {
            m_ViewSnapshotService.LoadDetectorCarirSnapshot(m_AddressInovaSelected, true);
        }

        /// <summary>
        /// Callback after the refresh task.
        /// </summary>
        private void OnRefreshCallback()
        {
            SetVideoPath();
        }

        /// <summary>
        /// Callback if there is an error during the refresh process.
        /// </summary>
        private void ErrorCallback(Exception exception)
        {
            // Connection and version errors close this dialog with FinishedWithExceptions; any
            // other error only shows a message and keeps the dialog open.
            if (exception is UnexpectedDisconnectionException)
            {
                OnFinishedWithExceptions();
                DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorUnexpectedDisconnection,
                                        result => DisconnectCommunicationCallback(result));

                Logger.Log(exception.Message,
                           Microsoft.Practices.Prism.Logging.Category.Exception,
                           Microsoft.Practices.Prism.Logging.Priority.None);
            }
            else if (exception is CommunicationRestrictedException)
            {
                OnFinishedWithExceptions();
                DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorCommunicationRestricted,
                                        result => DisconnectCommunicationCallback(result));

                Logger.Log(exception.Message,
                           Microsoft.Practices.Prism.Logging.Category.Exception,
                           Microsoft.Practices.Prism.Logging.Priority.None);
            }
            else if (exception is NotImplementedException)
            {
                OnFinishedWithExceptions();
                DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorProblemVersion,
                                        result => DisconnectCommunicationCallback(result));

                Logger.Log(exception.Message,
                           Microsoft.Practices.Prism.Logging.Category.Exception,
                           Microsoft.Practices.Prism.Logging.Priority.None);
            }
            else
            {
                Logger.Log(exception.Message,
                           Microsoft.Practices.Prism.Logging.Category.Exception,
                           Microsoft.Practices.Prism.Logging.Priority.None);

                // IsLoading is reset on this path so that Refresh is enabled again after a generic
                // error.
                IsLoading = false;
                DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ViewSnapshotRefreshError,
                                        result =>
                                            {
                                                //Nothing to do
                                            });
            }
        }

        /// <summary>
        /// Method called when there is a problem during the loaded request.
        /// </summary>
        protected void OnFinishedWithExceptions()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Exception);
            IsLoading = false;
            IsBusy = false;
        }

        /// <summary>
        /// Determines whether WinXP or lower
        /// </summary>
        /// <returns><c>true</c> if the system is Windows XP or lower; otherwise, <c>false</c>.</returns>
        public static bool GetIsWinXPOrLower()
        {
            var env = Environment.OSVersion;
            // Major 5 with minor 0 or 1 covers versions up to 5.1; 5.2 and later count as newer.
            bool isWinXPOrLower = env.Version.Major < 5 || (env.Version.Major == 5 && env.Version.Minor <= 1);

            return isWinXPOrLower;
        }

        /// <summary>
        /// Method called when we navigate to the view from Prism.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // On XP or lower no video is loaded, so the screen is not kept in the loading state;
            // this reads the current system version.
            IsLoading = !GetIsWinXPOrLower(); 

            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // The navigation must carry an "addressinova" parameter; it is used to look up the
                // device and the snapshot.
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"];

                DeviceBo currentDevice = m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Detector);
                // Null when the device found is not a DetectorDevice704Bo.
                m_CurrentCarirDevice = currentDevice as DetectorDevice704Bo;

                IsWinXPOrLower = GetIsWinXPOrLower();
                // No snapshot video is loaded on XP or lower.
                if (!IsWinXPOrLower)
                {
                    SetVideoPath();
                }
            }
        }

        #endregion
    }
}
