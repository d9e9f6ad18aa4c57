using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
   #region Class

   /// <summary>
   /// The classe DetectorViewModel.
   /// </summary>
   public class DetectorViewModel : CommonDeviceGenericViewModel
   {
      #region Fields

      /// <summary>
      /// The loading service.
      /// </summary>
      private ILoadingService m_LoadingService;

      /// <summary>
      /// The _ configuration service.
      /// </summary>
      private IConfigurationService m_ConfigurationService;

      /// <summary>
      /// The current detector.
      /// </summary>
      private IDetectorDeviceBo m_CurrentDetector;

      /// <summary>
      /// The current alarm system.
      /// </summary>
      private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

      /// <summary>
      /// The loading.
      /// </summary>
      private LoadingDevice m_Loading;

      /// <summary>
      /// The detector information.
      /// </summary>
      private DetectorInformationsViewModel m_DetectorInformations;

      /// <summary>
      /// The detector status.
      /// </summary>
      private DetectorStatusViewModel m_DetectorStatus;

      /// <summary>
      /// The detector General.
      /// </summary>
      private DetectorGeneralViewModel m_DetectorGeneral;

      /// <summary>
      /// The detector notification.
      /// </summary>
      private DetectorNotificationViewModel m_DetectorNotification;

      /// <summary>
      /// The detector snapshot.
      /// </summary>
      private DetectorSnapshotViewModel m_DetectorSnapshot;

      /// <summary>
      /// The current detector number.
      /// </summary>
      private string m_DeviceNumber;

      /// <summary>
      /// Indicates if the parameter tabs can be displayed.
      /// </summary>
      private bool m_DisplayParameterTabs;

      /// <summary>
      /// Indicates if the notification parameter tab can be displayed.
      /// </summary>
      private bool m_DisplayNotificationTab;

      /// <summary>
      /// Indicates if the snapshot parameter tab can be displayed.
      /// </summary>
      private bool m_DisplaySnapshotTab;

      /// <summary>
      /// Identify the presence of hand badges.
      /// </summary>
      private bool m_HasHandBadges;
      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the detector informations.
      /// </summary>
      /// <value>
      /// The detector information.
      /// </value>
      public DetectorInformationsViewModel DetectorInformations
      {
         get { return m_DetectorInformations; }
         set
         {
            if (m_DetectorInformations != value)
            {
               m_DetectorInformations = value;
               RaisePropertyChanged(() => DetectorInformations);
            }
         }
      }

      /// <summary>
      /// Gets or sets the detector status.
      /// </summary>
      /// <value>
      /// The detector status.
      /// </value>
      public DetectorStatusViewModel DetectorStatus
      {
         get { return m_DetectorStatus; }
         set
         {
            if (m_DetectorStatus != value)
            {
               m_DetectorStatus = value;
               RaisePropertyChanged(() => DetectorStatus);
            }
         }
      }

      /// <summary>
      /// Gets or sets the detector General.
      /// </summary>
      /// <value>
      /// The detector General.
      /// </value>
      public DetectorGeneralViewModel DetectorGeneral
      {
         get { return m_DetectorGeneral; }
         set
         {
            if (m_DetectorGeneral != value)
            {
               m_DetectorGeneral = value;
               RaisePropertyChanged(() => DetectorGeneral);
            }
         }
      }

      /// <summary>
      /// Gets or sets the device notification.
      /// </summary>
      public DetectorNotificationViewModel DetectorNotification
      {
         get { return m_DetectorNotification; }
         set
         {
            if (m_DetectorNotification != value)
            {
               m_DetectorNotification = value;
               RaisePropertyChanged(() => DetectorNotification);
            }
         }
      }

      /// <summary>
      /// Gets or sets the device snapshot.
      /// </summary>
      public DetectorSnapshotViewModel DetectorSnapshot
      {
         get { return m_DetectorSnapshot; }
         set
         {
            if (m_DetectorSnapshot != value)
            {
               m_DetectorSnapshot = value;
               RaisePropertyChanged(() => DetectorSnapshot);
            }
         }
      }

      /// <summary>
      /// Gets the loading.
      /// </summary>
      /// <value>
      /// The loading.
      /// </value>
      public LoadingDevice Loading
      {
         get { return m_Loading; }
         set
         {
            if (m_Loading != value)
            {
               m_Loading = value;
               RaisePropertyChanged(() => Loading);
            }
         }
      }

      /// <summary>
      /// Gets or sets the current detector number.
      /// </summary>
      /// <value>
      /// The current detector number.
      /// </value>
      public string DeviceNumber
      {
         get { return m_DeviceNumber; }
         set
         {
            if (m_DeviceNumber != value)
            {
               m_DeviceNumber = value;
               RaisePropertyChanged(() => DeviceNumber);
            }
         }
      }

      /// <summary>
      /// Gets or sets if the parameter tab can be displayed.
      /// </summary>
      public bool DisplayParameterTabs
      {
         get { return m_DisplayParameterTabs; }
         set
         {
            if (m_DisplayParameterTabs != value)
            {
               m_DisplayParameterTabs = value;
               RaisePropertyChanged(() => DisplayParameterTabs);
            }
         }
      }

      /// <summary>
      /// Gets or sets if the notification parameter tab can be displayed.
      /// </summary>
      public bool DisplayNotificationTab
      {
         get { return m_DisplayNotificationTab; }
         set
         {
            if (m_DisplayNotificationTab != value)
            {
               m_DisplayNotificationTab = value;
               RaisePropertyChanged(() => DisplayNotificationTab);
            }
         }
      }

      /// <summary>
      /// Gets or sets if the snapshot parameter tab can be displayed.
      /// </summary>
      public bool DisplaySnapshotTab
      {
         get { return m_DisplaySnapshotTab; }
         set
         {
            if (m_DisplaySnapshotTab != value)
            {
               m_DisplaySnapshotTab = value;
               RaisePropertyChanged(() => DisplaySnapshotTab);
            }
         }
      }

      /// <summary>
      /// Gets or sets if we have hend badges.
      /// </summary>
      public bool HasHandBadges
      {
         get { return m_HasHandBadges; }
         set
         {
            if (m_HasHandBadges != value)
            {
               m_HasHandBadges = value;
               RaisePropertyChanged(() => HasHandBadges);
            }
         }
      }

      public IList<HandBadgeSummaryViewModel> HandBadgeSummaryContexts { get; private set; }

      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="DetectorViewModel"/> class.
      /// </summary>
      /// <param name="loadingService">The loading service.</param>
      /// <param name="configurationService">The configuration service.</param>
      public DetectorViewModel(ILoadingService loadingService, IConfigurationService configurationService)
      {
         // Each argument is logged before the exception is thrown.
         if (loadingService == null)
         {
            string message = GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
            Logger.Log(message, Category.Exception, Priority.Medium);
            throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
         }

         m_LoadingService = loadingService;

         if (configurationService == null)
         {
            string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
            Logger.Log(message, Category.Exception, Priority.Medium);
            throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
         }

         m_ConfigurationService = configurationService;

         Loading = LoadingDevice.None;
         // An ObservableCollection lets the report view follow items as they are cleared and
         // added.
         HandBadgeSummaryContexts = new ObservableCollection<HandBadgeSummaryViewModel>();
      }
      #endregion

      #region Navigation - Navigation methods

      /// <summary>
      /// Called when the implementer has been navigated to.
      /// </summary>
      /// <param name="navigationContext">Context of the navigation.</param>
      public override void OnNavigatedTo(NavigationContext navigationContext)
      {
         base.OnNavigatedTo(navigationContext);

         if (navigationContext != null)
         {
            m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
            var deviceRefCode = navigationContext.Parameters["devicerefcode"];
            var deviceIndex = navigationContext.Parameters["deviceindex"];
            // Convert.ToInt32 returns 0 for a null parameter and throws on text that is not a
            // number.
            m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
            m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);

            // The handler is attached on every navigation. Cleanup detaches it only once, and only
            // from the alarm system held at that time.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
            if (m_CurrentAlarmSystem != null)
            {
               m_CurrentAlarmSystem.DeviceInhibitionStateChanged += OnDeviceInhibitionStateChanged;
            }

            if (m_LoadingService != null)
            {
               // Initialize runs as the load completion callback, not right after the call
               // returns.
               m_LoadingService.LoadDevice(TypeDevice.Detector, m_AddressInovaSelected, m_DeviceRefCodeSelected,
                  m_DeviceIndexSelected, () => { Initialize(false); });
            }
         }
      }
      #endregion

      #region Event Method

      /// <summary>
      /// Called when device request inhibition event.
      /// </summary>
      /// <param name="args">The <see cref="SendInhibitionCommandEventArgs"/> instance containing the event data.</param>
      protected override void OnDeviceRequestInhibitionEvent(SendInhibitionCommandEventArgs args)
      {
         // The request is ignored until Initialize has found the detector.
         if (args.DeviceType == TypeDevice.Detector && m_CurrentDetector != null &&
            m_CurrentDetector.DeviceIndex == args.DeviceIndex)
         {

            // With pending edits, the inhibition command is published only through
            // ManageModifications, so unsaved changes are handled first. Without edits it is
            // published at once.
            if (IsEdited)
            {
               ManageModifications(x => EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState)));
            }
            else
            {
               EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(
                  new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
            }
         }
      }

      /// <summary>
      /// Initializes with the specified is printing.
      /// </summary>
      /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
      private void Initialize(bool isPrinting)
      {
         // recuperation du detecteur
         var detector = m_ConfigurationService?.GetDevice(m_AddressInovaSelected, TypeDevice.Detector);

         if (detector != null)
         {
            m_CurrentDetector = detector as IDetectorDeviceBo;
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            if (m_CurrentDetector != null && m_CurrentAlarmSystem != null)
            {
               // Any detector type other than DetectorDevice000Bo counts as PIR. A
               // DetectorDevice000Bo only ever gets one of the "OpeningOnly" loading states; every
               // other type gets the complete or out-of-range states.
               var isPirDetector = !(m_CurrentDetector is DetectorDevice000Bo);

               // The four branches cover every combination of Loaded and isPirDetector, so Loading
               // is always overwritten here. Non-short-circuit '&' is harmless because both
               // operands are plain booleans.
               if (m_CurrentDetector.Loaded & isPirDetector)
               {
                  Loading = LoadingDevice.Loaded;
               }
               else if (m_CurrentDetector.Loaded & !isPirDetector)
               {
                  Loading = LoadingDevice.DoneOpeningOnly;
               }
               else if (!m_CurrentDetector.Loaded & isPirDetector)
               {
                  Loading = LoadingDevice.NotLoaded;
               }
               else if (!m_CurrentDetector.Loaded & !isPirDetector)
               {
                  Loading = LoadingDevice.AccessOutOfRangeOpeningOnly;
               }

               // set current Detector name
               DeviceName = m_CurrentDetector.Name;

               // Create the information view model
               DetectorInformations = Container.Resolve<DetectorInformationsViewModel>();
               DetectorInformations.Initialize(m_CurrentDetector, m_AddressInovaSelected);
               // Child edits go through OnValueChanged, which publishes DeviceUpdatedEvent and
               // marks the screen as edited. CleanupViewModelChilds must unsubscribe every handler
               // added here.
               DetectorInformations.ValueChanged += OnValueChanged;

               // create the current detector status view model
               DetectorStatus = Container.Resolve<DetectorStatusViewModel>();
               DetectorStatus.Initialize(m_CurrentAlarmSystem, m_CurrentDetector, isPrinting);

               // create the current detector General parameters
               DetectorGeneral = Container.Resolve<DetectorGeneralViewModel>();
               DetectorGeneral.Initialize(m_CurrentAlarmSystem, m_CurrentDetector);
               DetectorGeneral.ValueChanged += OnValueChanged;

               // Add general tab
               Tabs.Add(DetectorGeneral);

               // set the parameters
               DisplayParameterTabs = DetectorGeneral.MainGeneralParameters.IsIntrusion;

               // Create the notification
               DetectorDevice704Bo detector704 = m_CurrentDetector as DetectorDevice704Bo;
               // Notification, snapshot, hand badge publishing and hand badge summaries exist only
               // for DetectorDevice704Bo and its subtypes. For other models these view models stay
               // unset and their Display flags keep their previous value.
               if (detector704 != null && m_CurrentAlarmSystem != null)
               {
                  // set the option notification view
                  DisplayNotificationTab = true;

                  DetectorNotification = Container.Resolve<DetectorNotificationViewModel>();
                  DetectorNotification.Initialize(m_CurrentAlarmSystem, detector704);
                  DetectorNotification.ValueChanged += OnValueChanged;

                  // Add notification tab
                  Tabs.Add(DetectorNotification);

                  // create the snapshot tab
                  if (IsCarirWithVideo())
                  {
                     DisplaySnapshotTab = true;
                     DetectorSnapshot = Container.Resolve<DetectorSnapshotViewModel>();
                     DetectorSnapshot.Initialize(m_CurrentAlarmSystem, detector704);
                     DetectorSnapshot.ValueChanged += OnValueChanged;

                     // Add snapshot tab
                     Tabs.Add(DetectorSnapshot);
                  }

                  // The alarm system name update and the hand badge loaded event are skipped when
                  // building a printable report, so printing raises no live events.
                  if (!isPrinting)
                  {
                     // Display alarm system name
                     DetectorInformations.UpdateCurrentDetectorNameAlarmSystem();

                     // ask to send hand badge has been loaded
                     EventAggregator.GetEvent<HandBadgeDeviceLoadedEvent>()
                        .Publish(new HandBadgeDeviceLoadedEventArgs(detector704.AddressInova, TypeDevice.Detector));
                  }

                  // Hand badges management
                  if (detector704 != null && isPrinting)
                  {
                     // Cleared first so a repeated print initialization does not list the badges
                     // twice.
                     this.HandBadgeSummaryContexts.Clear();

                     // Only service codes flagged as hand badges with a non-empty code are listed.
                     // HasHandBadges is never reset to false here, so it keeps an earlier true
                     // value if the list is now empty.
                     var handBadgesSummaryCodes = detector704.GetServiceCodes().Where(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)).ToList();
                     if (handBadgesSummaryCodes.Any())
                     {
                        this.HasHandBadges = true;
                        foreach (var code in handBadgesSummaryCodes)
                        {
                           HandBadgeSummaryViewModel handBadge = Container.Resolve<HandBadgeSummaryViewModel>();
                           handBadge.Initialize(detector704, code);
                           this.HandBadgeSummaryContexts.Add(handBadge);
                        }
                     }
                  }
               }
            }
            else
            {
               // Reached when GetDevice returned something that is not an IDetectorDeviceBo, or
               // when there is no current alarm system.
               Loading = LoadingDevice.Error;
            }
         }

         // This runs even when the detector was found, so a found but unloaded detector still
         // refreshes InformationNotUpdated. Loading is only set to NotLoaded if no earlier branch
         // assigned a state; NotFound or AccessOutOfRange set above are kept.
         if ((detector == null) || (!detector.Loaded))
         {
            // When the service returns null, Loading is still None at this point unless a previous
            // Initialize call set it, because it is only reset in the constructor.
            if (Loading == LoadingDevice.None)
            {
               Loading = LoadingDevice.NotLoaded;
            }

            // Called directly so the "information not updated" text shows the last login date, or
            // the not-loaded message when m_CurrentDetector is null.
            OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
         }
      }

      /// <summary>
      /// Handles the <see cref="E:DeviceInhibitionStateChanged" /> event.
      /// </summary>
      /// <param name="deviceType">Type of the device.</param>
      /// <param name="deviceIndex">Index of the device.</param>
      private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
      {
         // Only reacts to changes for this detector's index. Rebuilding runs on the UI thread
         // because the alarm system may raise the event from another thread.
         if (m_CurrentDetector != null && m_CurrentDetector.DeviceIndex == deviceIndex && deviceType == TypeDevice.Detector)
         {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
               // Children are unsubscribed and cleaned before Initialize creates new ones;
               // otherwise the old children would keep raising OnValueChanged.
               Tabs.Remove(DetectorGeneral);
               Tabs.Remove(DetectorNotification);
               Tabs.Remove(DetectorSnapshot);
               CleanupViewModelChilds();
               Initialize(false);
            });
         }
      }

      /// <summary>
      /// The on value changed event handler.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="lastValue">The last value.</param>
      /// <param name="newValue">The new value.</param>
      private void OnValueChanged(object source, object lastValue, object newValue)
      {
         // The device type is sent as an int together with the address.
         EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create<int, string>((int)m_CurrentDetector.Type, m_CurrentDetector.AddressInova));

         // send event to data transfert view model
         IsEdited = true;
      }

      /// <summary>
      /// Invoked when the culture info of the current culture of the current thread is changed.
      /// </summary>
      /// <param name="cultureInfo">Information about the culture.</param>
      /// <remarks>
      /// This method is invoked when the culture info of the current culture of the current thread is changed, and will force 
      /// the current view model to update all binded labels with this given culture infos.
      /// </remarks>
      protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
      {
         InformationNotUpdated = string.Format(LocalizationStrings.InformationNotUpdated,
              m_CurrentDetector != null
            ? string.Format(CultureInfo.CurrentCulture, "{0:F}", m_CurrentDetector.DateLastLogin)
            : LocalizationStrings.DetectorNotLoaded);
      }

      /// <summary>
      /// Reloads the device information when newly inserted or when number changes.
      /// </summary>
      protected override void ReloadInformationDevice()
      {
         // On met à jour la vue courant
         string current = string.Format(CultureInfo.CurrentCulture, "DetectorView?addressinova={0}&devicerefcode={1}&deviceindex={2}", m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected);
         // Navigates to the same view with the same parameters, which triggers OnNavigatedTo and a
         // full reload.
         SendRelativeNavigationRequest("MainConfigurationRegion", current);
      }

      /// <summary>
      /// Cleanups this view model.
      /// </summary>
      public override void Cleanup()
      {
         // This method is called when the view model is released from memory, and all events subscribed should be removed in this method.
         base.Cleanup();
         // Children are cleaned before the alarm system handler is detached. Both steps must stay,
         // or the children or the alarm system keep references to this view model.
         CleanupViewModelChilds();

         // Inhibition management
         if (m_CurrentAlarmSystem != null)
         {
            m_CurrentAlarmSystem.DeviceInhibitionStateChanged -= OnDeviceInhibitionStateChanged;
         }
      }

      /// <summary>
      /// clean ups the view model childs.
      /// </summary>
      private void CleanupViewModelChilds()
      {
         // clean up for details navigation
         if (DetectorInformations != null)
         {
            DetectorInformations.ValueChanged -= OnValueChanged;
            DetectorInformations.Cleanup();
         }

         if (DetectorStatus != null)
         {
            DetectorStatus.Cleanup();
         }

         if (DetectorGeneral != null)
         {
            DetectorGeneral.ValueChanged -= OnValueChanged;
            DetectorGeneral.Cleanup();
         }

         if (DetectorSnapshot != null)
         {
            DetectorSnapshot.ValueChanged -= OnValueChanged;
            DetectorSnapshot.Cleanup();
         }

         if (DetectorNotification != null)
         {
            DetectorNotification.ValueChanged -= OnValueChanged;
            DetectorNotification.Cleanup();
         }
      }

      /// <summary>
      /// Sets as printable view model.
      /// </summary>
      /// <param name="parameters">The parameters.</param>
      public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
      {
         // Guarded so the printable view model is only set up once. IsPrinting is set last, so a
         // failure earlier leaves it false.
         if (IsPrinting == false)
         {
            m_AddressInovaSelected = parameters["addressinova"];
            var deviceRefCode = parameters["devicerefcode"];
            var deviceIndex = parameters["deviceindex"];
            m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
            m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);

            // Unlike the other accesses, this line has no null-conditional, so a null
            // m_ConfigurationService throws here first.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // reload data from card
            if (m_ConfigurationService?.GetDevice(m_AddressInovaSelected, TypeDevice.Detector) == null && m_ConfigurationService != null)
            {
               m_ConfigurationService.ConsultDevice(m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, TypeDevice.Detector);
            }

            Initialize(true);

            // set the current detector number
            DeviceNumber = (m_DeviceIndexSelected + 1).ToString(CultureInfo.InvariantCulture);

            if (m_CurrentAlarmSystem != null)
            {
               // Replaces the name set in Initialize with the alarm system's name for this index.
               // If that name is empty, a localized "Detector N" label is used instead.
               DeviceName = m_CurrentAlarmSystem.GetNameDetector(m_DeviceIndexSelected);

               if (string.IsNullOrEmpty(DeviceName))
               {
                  DeviceName = LocalizationStrings.Detector + " " + DeviceNumber.ToString(CultureInfo.InvariantCulture);
               }
            }

            IsPrinting = true;
         }
      }

      /// <summary>
      /// Determines whether [is carir with video].
      /// </summary>
      /// <returns>true when the detector is a carir with video</returns>
      private bool IsCarirWithVideo()
      {
         // DetectorDevice0E04Bo is checked as an exclusion, so it must be a DetectorDevice704Bo
         // subtype for this test to matter.
         return m_CurrentDetector is DetectorDevice704Bo && !(m_CurrentDetector is DetectorDevice0E04Bo);
      }
      #endregion
   }
   #endregion
}
