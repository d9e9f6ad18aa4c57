/*
 * Decides whether a detector's snapshot function may be offered, and runs two dialog-driven flows
 * on top of it: one for exclusion zones and one for lens bundles. Both flows follow the same
 * sequence: an optional access-code popup, a launching dialog that downloads the snapshot memory
 * area, an optional notice on older Windows, and then the snapshot view itself. When the download
 * dialog is cancelled, a retry prompt is shown. Because the dialogs report back through callbacks,
 * the public Test methods store the address, zones and lens choice in fields that later callbacks
 * read again. Results reach callers through the FinishedVerifySnapshotVisibility and
 * FinishedExclusionZones events, while the lens-bundle flow raises no event of its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    public class LaunchingViewSnapshotService : ILaunchingViewSnapshotService
    {
        #region constants

        /// <summary>
        /// Pixel height of the snapshot image; ConvertOrdinateFromCanvasCoordinateSystem subtracts
        /// ordinates from it to measure them from the opposite edge.
        /// </summary>
        private const int HEIGHT_IMAGE = 480;

        #endregion constants

        #region variables

        private readonly ILoggerFacade m_Logger;
        private readonly IUnityContainer m_Container;
        private readonly IDialogBoxService m_DialogService;
        private readonly IConfigurationService m_ConfigurationService;
        private readonly IViewSnapshotService m_ViewSnapshotService;

        /// <summary>
        /// Read from the configuration service in the constructor and reloaded only in
        /// VerifySnapshotVisibility. The 'as' cast leaves it null when the current alarm system is
        /// not an IAlarmSystemDeviceBo, and in that case both Test methods do nothing.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// Address from the latest Test call, shared by both flows. The code-popup, retry and
        /// older-Windows callbacks read it instead of taking an argument, so a new Test call
        /// replaces what a pending callback will use.
        /// </summary>
        private string m_AddressInovaSelected;
        /// <summary>
        /// Zones and lens choice from the latest Test call of the matching flow, read back by the
        /// code-popup and retry callbacks.
        /// </summary>
        private ExclusionZonesViewModel m_CurrentExclusionZones;
        private CarirLensChoice m_CurrentLensChoice;

        /// <summary>
        /// View models of the snapshot views. Each is kept after its dialog closes so the close
        /// callback can read its result, and is cleaned up only when the next successful download
        /// replaces it.
        /// </summary>
        private CarirViewSnapshotWithExclusionZonesViewModel m_CarirViewSnapshotWithExclusionZonesViewModel;
        private CarirViewSnapshotWithLensBundlesViewModel m_CarirViewSnapshotWithLensBundlesViewModel;

        #endregion variables

        #region constructors

        /// <summary>
        /// Each argument is checked for null in turn. The logger is checked first because every
        /// later failure is logged through it before the ArgumentNullException is thrown.
        /// </summary>
        public LaunchingViewSnapshotService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService, IConfigurationService configurationService, IViewSnapshotService viewSnapshotService)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            m_Logger = logger;

            if (container == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;

            if (dialogBoxService == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;

            if (configurationService == null)
            {
                string msg = GetType().Name + " - Constructor - The configurationService 'configurationService' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            if (viewSnapshotService == null)
            {
                string msg = GetType().Name + " - Constructor - The configurationService 'viewSnapshotService' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("viewSnapshotService", "The parameter 'viewSnapshotService' is null");
            }
            m_ViewSnapshotService = viewSnapshotService;

            // Initial value only; VerifySnapshotVisibility reloads it.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
        }

        #endregion constructors

        #region ILaunchingViewSnapshotService functions

        /// <summary>
        /// Raises FinishedVerifySnapshotVisibility only when an alarm system is configured, the
        /// detector is given and IsDetectorConnectionValid passes. In any other case no event is
        /// raised at all, so subscribers receive no false value and must not wait for one.
        /// </summary>
        public void VerifySnapshotVisibility(IDetectorDeviceBo detectorDevice)
        {
            // Reloaded here so this check and the later Test methods see the alarm system the
            // configuration service currently holds.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            if (m_CurrentAlarmSystem != null && detectorDevice != null && IsDetectorConnectionValid(detectorDevice))
            {
                bool isOutdoorTransmittorConnected = false;
                // A transmittor reported as connected by web service takes precedence: when one
                // exists, only its relay and firmware decide visibility, and the alarm system's
                // firmware is not consulted.
                ITransmittorDeviceBo connectedOutdoorTransmittor = m_ConfigurationService.GetConnectedByWebServiceTransmittor();
                if (connectedOutdoorTransmittor != null)
                {
                    isOutdoorTransmittorConnected = true;
                }

                bool isVisible = false;
                if (isOutdoorTransmittorConnected)
                {
                    //outdoor transmittor is connected to detector
                    isVisible = IsTransmittorConnectionValid(connectedOutdoorTransmittor);
                }
                else
                {
                    //alarm central is connected to detector
                    isVisible = m_CurrentAlarmSystem.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_FOR_CARIR_OUTDOOR_SNAPSHOT_VISIBILITY;
                }
                // Delegate invocation is synchronous, so handlers run before
                // VerifySnapshotVisibility returns.
                FireFinishedVerifySnapshotVisibility(isVisible);
            }
        }

        /// <summary>
        /// A detector qualifies only when the alarm system reports its snapshot function as Active
        /// and no relay is assigned to it, where a relay number above zero counts as assigned. For
        /// example, Active with relay 0 gives true, and Active with relay 2 gives false.
        /// m_CurrentAlarmSystem is used without a check, so callers must already have verified it
        /// is not null.
        /// </summary>
        private bool IsDetectorConnectionValid(IDetectorDeviceBo device)
        {
            bool isValid = false;

            if (device != null)
            {
                bool isSnapshotConnected = m_CurrentAlarmSystem.GetConnectedDetectorViewSnapshot(device.DeviceIndex) == AlarmSystemFunctionState.Active;
                bool isRelayConnected = m_CurrentAlarmSystem.GetConnectedDetectorRelayNumber(device.DeviceIndex) > 0;
                isValid = isSnapshotConnected && !isRelayConnected;
            }
            return isValid;
        }

        /// <summary>
        /// A transmittor qualifies only when no relay is assigned to it on the alarm system and its
        /// own firmware is at least the transmittor minimum for snapshot visibility. A null device
        /// yields false.
        /// </summary>
        private bool IsTransmittorConnectionValid(ITransmittorDeviceBo device)
        {
            bool isValid = false;

            if (device != null)
            {
                bool isRelayConnected = m_CurrentAlarmSystem.GetConnectedTransmittorRelayNumber(device.DeviceIndex) > 0;
                bool isFirmwareVersionCorrect = device.FirmwareSoftwareVersion >= FirmwareVersion.TRANSMITTOR_MAIN_FIRMWARE_MINIMAL_VERSION_FOR_CARIR_OUTDOOR_SNAPSHOT_VISIBILITY;
                isValid = !isRelayConnected && isFirmwareVersionCorrect;
            }
            return isValid;
        }

        public event Action<bool> FinishedVerifySnapshotVisibility;

        /// <summary>
        /// The null check skips the call when nobody has subscribed.
        /// </summary>
        private void FireFinishedVerifySnapshotVisibility(bool isVisible)
        {
            if (FinishedVerifySnapshotVisibility != null)
            {
                FinishedVerifySnapshotVisibility(isVisible);
            }
        }

        #endregion ILaunchingViewSnapshotService functions

        #region exclusion zone functions

        /// <summary>
        /// Validates the arguments and stores them for the callbacks, then either goes straight to
        /// the download or first asks for the access code. The popup is skipped when the system
        /// mode is AvisoneActivated or AvisoneAndTotalActivated, or when the code flag is already
        /// set. A blank address such as three spaces is rejected like an empty one.
        /// </summary>
        public void TestSystemModeAndDownloadWithExclusionZones(string addressInova, ExclusionZonesViewModel currentExclusionZones)
        {
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method TestSystemModeAndDownloadWithExclusionZones - The parameter 'addressInova' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (addressInova.Trim() == string.Empty)
            {
                string msg = GetType().Name + " - Method TestSystemModeAndDownloadWithExclusionZones - The parameter 'addressInova' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }
            if (currentExclusionZones == null)
            {
                string msg = GetType().Name + " - Method TestSystemModeAndDownloadWithExclusionZones - The parameter 'currentExclusionZones' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("currentExclusionZones", "The parameter 'currentExclusionZones' is null");
            }

            // Stored before the alarm-system check, so they are replaced even when the method then
            // does nothing.
            m_AddressInovaSelected = addressInova;
            m_CurrentExclusionZones = currentExclusionZones;

            if (m_CurrentAlarmSystem != null)
            {
                bool isModeRequestedBeforeDownload = m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.AvisoneActivated || m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.AvisoneAndTotalActivated;

                bool videoCodeSet = m_ConfigurationService.IsCarirOutdoorVideoCodeSet;
                if (isModeRequestedBeforeDownload || videoCodeSet)
                {
                    // Calling the popup callback directly with Ok runs exactly the path that a
                    // confirmed code entry would take.
                    OnDetectorSnapshotCodeTestPopupClosedExclusionZones(CustomDialogResult.Ok);
                }
                else
                {
                    // The format string has no format items, so this yields the view name
                    // unchanged.
                    string moduleUri = string.Format(System.Globalization.CultureInfo.CurrentCulture, "DetectorSnapshotCodeTestView");
                    m_DialogService.ShowModuleDialog(LocalizationStrings.ViewSnapshotAskAccessCodeTitle, moduleUri, OnDetectorSnapshotCodeTestPopupClosedExclusionZones);
                }
            }
        }

        /// <summary>
        /// Only an Ok result proceeds; any other result ends the flow silently. Setting
        /// IsCarirOutdoorVideoCodeSet first means later Test calls in either flow skip the code
        /// popup.
        /// </summary>
        private void OnDetectorSnapshotCodeTestPopupClosedExclusionZones(CustomDialogResult result)
        {
            //Test validated
            if (result == CustomDialogResult.Ok)
            {
                m_ConfigurationService.IsCarirOutdoorVideoCodeSet = true;

                DownloadCarirSnapshotMemoryAreaExclusionZones(m_AddressInovaSelected, m_CurrentExclusionZones);
            }
        }

        /// <summary>
        /// Opens the launching dialog with a view model resolved from the container, passing the
        /// address as its addressInova constructor parameter. The close callback cleans that view
        /// model up whatever the result. It then treats Ok and Upgrade as a finished download,
        /// turns Cancel into an Ok/Cancel retry prompt, and ignores any other result.
        /// </summary>
        private void DownloadCarirSnapshotMemoryAreaExclusionZones(string addressInova, ExclusionZonesViewModel currentExclusionZones)
        {
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method DownloadCarirSnapshotMemoryAreaExclusionZones - The parameter 'addressInova' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (addressInova.Trim() == string.Empty)
            {
                string msg = GetType().Name + " - Method DownloadCarirSnapshotMemoryAreaExclusionZones - The parameter 'addressInova' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }
            if (currentExclusionZones == null)
            {
                string msg = GetType().Name + " - Method DownloadCarirSnapshotMemoryAreaExclusionZones - The parameter 'currentExclusionZones' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("currentExclusionZones", "The parameter 'currentExclusionZones' is null");
            }

            //Type dialog
            ViewSnapshotLaunchingViewModel viewModel = m_Container.Resolve<ViewSnapshotLaunchingViewModel>(new ParameterOverride("addressInova", addressInova));
            // The view model is handed to the dialog as its last argument and captured by the
            // delegate, so its cleanup runs once, when this dialog closes.
            m_DialogService.ShowModuleDialog(LocalizationStrings.ViewSnapshotExclusionZonesPopupTitle, "ViewSnapshotLaunchingView", delegate(CustomDialogResult result)
            {
                if (viewModel != null)
                {
                    viewModel.Cleanup();
                    viewModel = null;
                }
                switch (result)
                {
                    case CustomDialogResult.Ok:
                    case CustomDialogResult.Upgrade:
                        // The closure's arguments are used here, while a retry from the Cancel
                        // prompt uses the stored fields. Both hold the same values unless another
                        // Test call came in meanwhile.
                        OnDownloadCarirSnapshotMemoryAreaSuccessExclusionZones(addressInova, currentExclusionZones);
                        break;
                    case CustomDialogResult.Cancel:
                        //Message d'erreur
                        m_DialogService.ShowOkCancel(LocalizationStrings.ViewSnapshotExclusionZonesPopupTitle, LocalizationStrings.ViewSnapshotPopupFailure, OnRetryDownloadCarirSnapshotMemoryAreaExclusionZones);
                        break;
                    default:
                        break;
                }
            }, viewModel);
        }

        /// <summary>
        /// Cleans up any previous exclusion-zone view model and replaces it with one built for the
        /// given zones. On Windows XP or lower, as reported by GetIsWinXPOrLower, an information
        /// box about the unsupported OS comes first and the view opens after it closes; otherwise
        /// the view opens at once.
        /// </summary>
        private void OnDownloadCarirSnapshotMemoryAreaSuccessExclusionZones(string addressInova, ExclusionZonesViewModel currentExclusionZones)
        {
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method OnDownloadCarirSnapshotMemoryAreaSuccessExclusionZones - The parameter 'addressInova' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (addressInova.Trim() == string.Empty)
            {
                string msg = GetType().Name + " - Method OnDownloadCarirSnapshotMemoryAreaSuccessExclusionZones - The parameter 'addressInova' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }
            if (currentExclusionZones == null)
            {
                string msg = GetType().Name + " - Method OnDownloadCarirSnapshotMemoryAreaSuccessExclusionZones - The parameter 'currentExclusionZones' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("currentExclusionZones", "The parameter 'currentExclusionZones' is null");
            }

            if (m_CarirViewSnapshotWithExclusionZonesViewModel != null)
            {
                m_CarirViewSnapshotWithExclusionZonesViewModel.Cleanup();
            }

            // Created before the OS branch so that the direct path and the information-box
            // callback both show this same instance.
            m_CarirViewSnapshotWithExclusionZonesViewModel = new CarirViewSnapshotWithExclusionZonesViewModel(m_ViewSnapshotService, m_ConfigurationService, currentExclusionZones);

            if (CarirViewSnapshotViewModelBase.GetIsWinXPOrLower())
            {
                m_DialogService.ShowInformation(LocalizationStrings.ViewSnapshotExclusionZonesPopupTitle, LocalizationStrings.SnapshotUnhandledOS, OnViewExclusionZonesWithoutSnapshot);
            }
            else
            {
                DisplayCarirViewSnapshotWithExclusionZonesView(addressInova);
            }
        }

        /// <summary>
        /// Ignores the result: the view opens however the information box was closed, using the
        /// stored address rather than the one passed to the success handler.
        /// </summary>
        private void OnViewExclusionZonesWithoutSnapshot(CustomDialogResult result)
        {
            DisplayCarirViewSnapshotWithExclusionZonesView(m_AddressInovaSelected);
        }

        /// <summary>
        /// The address is inserted as it stands as the addressinova query value of the module URI,
        /// and the stored view model is handed to the dialog alongside it.
        /// </summary>
        private void DisplayCarirViewSnapshotWithExclusionZonesView(string addressInova)
        {
            //Display View
            string moduleUri = string.Format("CarirViewSnapshotWithExclusionZonesView?addressinova={0}", addressInova);
            m_DialogService.ShowModuleDialog(LocalizationStrings.ViewSnapshotExclusionZonesPopupTitle, moduleUri, OnViewSnapshotPopupClosedExclusionZones, m_CarirViewSnapshotWithExclusionZonesViewModel);
        }

        /// <summary>
        /// Only an Ok close with configured zones produces a result. Each configured zone becomes a
        /// pair of its DetectorExclusionZone and a DetectorExclusionZoneBo whose X values are cast
        /// to ushort, dropping any fraction, and whose Y values are converted by
        /// ConvertOrdinateFromCanvasCoordinateSystem. For example, a zone from (10, 100) to (200,
        /// 300) becomes (10, 380, 200, 180). An empty zone list still raises the event, with an
        /// empty list.
        /// </summary>
        private void OnViewSnapshotPopupClosedExclusionZones(CustomDialogResult result)
        {
            //Close popup with Validation
            if (result == CustomDialogResult.Ok && m_CarirViewSnapshotWithExclusionZonesViewModel != null && m_CarirViewSnapshotWithExclusionZonesViewModel.ConfiguratedExclusionZones != null)
            {
                IList<Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>> exclusionZones = new List<Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>>();

                foreach (CarirViewSnapshotExclusionZone configuratedZone in m_CarirViewSnapshotWithExclusionZonesViewModel.ConfiguratedExclusionZones)
                {
                    DetectorExclusionZoneBo exclusionZone = new DetectorExclusionZoneBo((ushort)configuratedZone.InitialPoint.X, ConvertOrdinateFromCanvasCoordinateSystem(configuratedZone.InitialPoint.Y),
                        (ushort)configuratedZone.EndingPoint.X, ConvertOrdinateFromCanvasCoordinateSystem(configuratedZone.EndingPoint.Y));
                    exclusionZones.Add(new Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>(configuratedZone.ExclusionZone, exclusionZone));
                }

                //Notify view with result
                FireFinishedExclusionZones(exclusionZones);
            }
        }

        /// <summary>
        /// Reached from the failure prompt. Ok restarts the download dialog with the stored address
        /// and zones; any other answer ends the flow.
        /// </summary>
        private void OnRetryDownloadCarirSnapshotMemoryAreaExclusionZones(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Ok)
            {
                DownloadCarirSnapshotMemoryAreaExclusionZones(m_AddressInovaSelected, m_CurrentExclusionZones);
            }
        }

        /// <summary>
        /// Raised with one pair per configured zone when the exclusion-zone view closes with Ok:
        /// the first item is the view's DetectorExclusionZone value, the second its converted
        /// coordinates.
        /// </summary>
        public event Action<IList<Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>>> FinishedExclusionZones;

        /// <summary>
        /// With no subscribers, the list is built and then dropped.
        /// </summary>
        private void FireFinishedExclusionZones(IList<Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>> exclusionZones)
        {
            if (FinishedExclusionZones != null)
            {
                FinishedExclusionZones(exclusionZones);
            }
        }

        /// <summary>
        /// Measures the ordinate from the other edge of the 480-pixel image, so 100 becomes 480 -
        /// 100 = 380. The cast truncates toward zero, so 100.7 gives 379.3 and then 379. Only
        /// ordinates from 0 to 480 give a result inside the ushort range.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Client code do not have to be tested because it is resource manipulation")]
        private ushort ConvertOrdinateFromCanvasCoordinateSystem(double ordinate)
        {
            return (ushort)(HEIGHT_IMAGE - ordinate);
        }

        #endregion exclusion zone functions

        #region lenses bundles functions

        /// <summary>
        /// Follows the same sequence as the exclusion-zone entry point, storing the lens choice
        /// instead of zones. The access-code flag it reads and sets is shared with that flow, so
        /// accepting the code in one flow skips the popup in the other.
        /// </summary>
        public void TestSystemModeAndDownloadWithLensesBundles(string addressInova, CarirLensChoice lensChoice)
        {
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method TestSystemModeAndDownloadWithLensesBundles - The parameter 'addressInova' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (addressInova.Trim() == string.Empty)
            {
                string msg = GetType().Name + " - Method TestSystemModeAndDownloadWithLensesBundles - The parameter 'addressInova' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            // Stored before the alarm-system check, like the exclusion-zone fields, so they are
            // replaced even when nothing else happens.
            m_AddressInovaSelected = addressInova;
            m_CurrentLensChoice = lensChoice;

            if (m_CurrentAlarmSystem != null)
            {
                bool isModeRequestedBeforeDownload = m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.AvisoneActivated || m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.AvisoneAndTotalActivated;

                bool videoCodeSet = m_ConfigurationService.IsCarirOutdoorVideoCodeSet;
                if (isModeRequestedBeforeDownload || videoCodeSet)
                {
                    OnDetectorSnapshotCodeTestPopupClosedLensesBundles(CustomDialogResult.Ok);
                }
                else
                {
                    string moduleUri = string.Format(System.Globalization.CultureInfo.CurrentCulture, "DetectorSnapshotCodeTestView");
                    m_DialogService.ShowModuleDialog(LocalizationStrings.ViewSnapshotAskAccessCodeTitle, moduleUri, OnDetectorSnapshotCodeTestPopupClosedLensesBundles);
                }
            }
        }

        /// <summary>
        /// Mirrors the exclusion-zone popup callback, but continues with the stored lens choice.
        /// </summary>
        private void OnDetectorSnapshotCodeTestPopupClosedLensesBundles(CustomDialogResult result)
        {
            //Test validated
            if (result == CustomDialogResult.Ok)
            {
                m_ConfigurationService.IsCarirOutdoorVideoCodeSet = true;

                DownloadCarirSnapshotMemoryAreaLensesBundles(m_AddressInovaSelected, m_CurrentLensChoice);
            }
        }

        /// <summary>
        /// Shows the same launching dialog as the exclusion-zone download, under the lens-bundle
        /// title. Ok and Upgrade lead to the lens-bundle view, Cancel leads to a retry prompt, and
        /// anything else leads nowhere. The resolved view model is cleaned up on every close.
        /// </summary>
        private void DownloadCarirSnapshotMemoryAreaLensesBundles(string addressInova, CarirLensChoice lensChoice)
        {
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method DownloadCarirSnapshotMemoryAreaLensesBundles - The parameter 'addressInova' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (addressInova.Trim() == string.Empty)
            {
                string msg = GetType().Name + " - Method DownloadCarirSnapshotMemoryAreaLensesBundles - The parameter 'addressInova' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            //Type dialog
            ViewSnapshotLaunchingViewModel viewModel = m_Container.Resolve<ViewSnapshotLaunchingViewModel>(new ParameterOverride("addressInova", addressInova));
            m_DialogService.ShowModuleDialog(LocalizationStrings.ViewSnapshotLensBundlesPopupTitle, "ViewSnapshotLaunchingView", delegate(CustomDialogResult result)
            {
                if (viewModel != null)
                {
                    viewModel.Cleanup();
                    viewModel = null;
                }
                switch (result)
                {
                    case CustomDialogResult.Ok:
                    case CustomDialogResult.Upgrade:
                        OnDownloadCarirSnapshotMemoryAreaSuccessLensesBundles(addressInova, lensChoice);
                        break;
                    case CustomDialogResult.Cancel:
                        //Message d'erreur
                        m_DialogService.ShowOkCancel(LocalizationStrings.ViewSnapshotLensBundlesPopupTitle, LocalizationStrings.ViewSnapshotPopupFailure, OnRetryDownloadCarirSnapshotMemoryAreaLensesBundles);
                        break;
                    default:
                        break;
                }
            }, viewModel);
        }

        /// <summary>
        /// Cleans up and replaces the previous lens-bundle view model, then either shows the
        /// unsupported-OS notice first on Windows XP or lower, or opens the view directly.
        /// </summary>
        private void OnDownloadCarirSnapshotMemoryAreaSuccessLensesBundles(string addressInova, CarirLensChoice lensChoice)
        {
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method OnDownloadCarirSnapshotMemoryAreaSuccessLensesBundles - The parameter 'addressInova' is null.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            if (addressInova.Trim() == string.Empty)
            {
                string msg = GetType().Name + " - Method OnDownloadCarirSnapshotMemoryAreaSuccessLensesBundles - The parameter 'addressInova' is empty.";
                m_Logger.Log(msg, Category.Debug, Priority.Low);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            if (m_CarirViewSnapshotWithLensBundlesViewModel != null)
            {
                m_CarirViewSnapshotWithLensBundlesViewModel.Cleanup();
            }

            m_CarirViewSnapshotWithLensBundlesViewModel = new CarirViewSnapshotWithLensBundlesViewModel(m_ViewSnapshotService, m_ConfigurationService, lensChoice);

            if (CarirViewSnapshotViewModelBase.GetIsWinXPOrLower())
            {
                m_DialogService.ShowInformation(LocalizationStrings.ViewSnapshotLensBundlesPopupTitle, LocalizationStrings.SnapshotUnhandledOS, OnViewLensBundlesWithoutSnapshot);
            }
            else
            {
                DisplayCarirViewSnapshotWithLensBundlesView(addressInova);
            }
        }

        /// <summary>
        /// Opens the view after the notice closes, whatever its result, using the stored address.
        /// </summary>
        private void OnViewLensBundlesWithoutSnapshot(CustomDialogResult result)
        {
            DisplayCarirViewSnapshotWithLensBundlesView(m_AddressInovaSelected);
        }

        private void DisplayCarirViewSnapshotWithLensBundlesView(string addressInova)
        {
            //Display View
            string moduleUri = string.Format("CarirViewSnapshotWithLensBundlesView?addressinova={0}", addressInova);
            m_DialogService.ShowModuleDialog(LocalizationStrings.ViewSnapshotLensBundlesPopupTitle, moduleUri, OnViewSnapshotPopupClosedLensBundles, m_CarirViewSnapshotWithLensBundlesViewModel);
        }

        /// <summary>
        /// On an Ok close, opens the cover-blades instruction window only when the view model
        /// reports NeedCoverBlades. Cancel or a false flag simply ends the flow.
        /// </summary>
        private void OnViewSnapshotPopupClosedLensBundles(CustomDialogResult result)
        {
            //Close popup with Validation
            if (result == CustomDialogResult.Ok && m_CarirViewSnapshotWithLensBundlesViewModel != null && m_CarirViewSnapshotWithLensBundlesViewModel.NeedCoverBlades)
            {
                m_CarirViewSnapshotWithLensBundlesViewModel.ShowCoverBladesInstructionWindow();
            }
        }

        /// <summary>
        /// Ok on the failure prompt restarts the lens-bundle download with the stored address and
        /// lens choice; any other answer ends the flow.
        /// </summary>
        private void OnRetryDownloadCarirSnapshotMemoryAreaLensesBundles(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Ok)
            {
                DownloadCarirSnapshotMemoryAreaLensesBundles(m_AddressInovaSelected, m_CurrentLensChoice);
            }
        }

        #endregion lenses bundles functions
    }
}
