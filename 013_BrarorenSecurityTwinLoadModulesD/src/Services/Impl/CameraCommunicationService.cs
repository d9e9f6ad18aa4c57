using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Camera;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif;
using Braroren.Security.TwinLoad.Helpers.Image;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;
using Braroren.Security.TwinLoad.Infrastructure.Events.Camera;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// Service interacting with the cameras connected to the system.
    /// </summary>
    public class CameraCommunicationService: ICameraCommunicationService
    {
        #region Private consts

        /// <summary>
        /// Number of attempts made by each retry loop that reads it. At 1, every such loop sends
        /// exactly one request and then exits, whatever the outcome.
        /// </summary>
        protected const int TEST_NUMBER = 1;
        /// <summary>
        /// Pause in milliseconds (1 s). It follows most requests whether they failed or succeeded,
        /// and follows each snapshot attempt that received no image.
        /// </summary>
        private const int WAIT_TIME = 1000;
        /// <summary>
        /// Pause of 90 000 ms (90 s) after a successful VidCapSize request, so that the camera has
        /// restarted before the FrameRate1 and resolution requests reach it.
        /// </summary>
        private const int WAIT_TIME_REBOOT = 90000;
        /// <summary>
        /// Timeout in milliseconds (6 s) set on every HttpWebRequest created by SendWebRequest.
        /// When it expires, HttpWebRequest reports it as a WebException.
        /// </summary>
        private const int WAIT_TIME_REQUEST = 6000;
        /// <summary>
        /// Still image URL. The host goes into {0} and the camera's StillImageUrl path into {1}
        /// directly after it, with nothing in between, so the path needs its own leading slash.
        /// </summary>
        private const string CAMERA_IMAGE_URL = @"http://{0}{1}";
        /// <summary>
        /// Capture-size values sent as the VidCapSize parameter.
        /// GetCameraSecondChannelActivationByVidCapSizeUrl picks one per catalog resolution type:
        /// FreeQVGA takes 1280,960, FreeVGA 2048,1536, FreeMaxReso 1280,1024 and FreeWide
        /// 1920,1440.
        /// </summary>
        private const string ASPECT_RATIO_LOW_VIDCAPSIZE = @"1280,960";
        private const string ASPECT_RATIO_HIGH_VIDCAPSIZE = @"2048,1536";
        private const string MAX_RESOLUTION_LOW_VIDCAPSIZE = @"1280,1024";
        private const string MAX_RESOLUTION_HIGH_VIDCAPSIZE = @"1920,1440";
        /// <summary>
        /// FrameRate1 activation URL, built only for the BraleniaSecondGen generation. It takes
        /// just the host in {0}.
        /// </summary>
        private const string SECOND_CHANNEL_ACTIVATION_BY_FRAMERATE1_URL = @"http://{0}/command/camera.cgi?FrameRate1=25";
        private const string SECOND_CHANNEL_ACTIVATION_BY_VIDCAPSIZE_URL = @"http://{0}/command/camera.cgi?VidCapSize={1}";
        /// <summary>
        /// camera.cgi settings for the second stream: H264 at 320x240 (low) or 640x480 (high),
        /// quality 5, 15 frames per second. The installation's high-definition setting chooses
        /// between the two.
        /// </summary>
        private const string SECOND_CHANNEL_RESOLUTION_CONFIGURATION_URL_LOW = @"http://{0}/command/camera.cgi?ImageCodec2=H264&ImageSize2=320,240&Quality2=5&FrameRate2=15";
        private const string SECOND_CHANNEL_RESOLUTION_CONFIGURATION_URL_HIGH = @"http://{0}/command/camera.cgi?ImageCodec2=H264&ImageSize2=640,480&Quality2=5&FrameRate2=15";
        /// <summary>
        /// Expected snapshot sizes for CheckIsCameraConfiguratedForUse. They match the two
        /// camera.cgi second-stream sizes above, 320x240 and 640x480.
        /// </summary>
        private const double CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_LOW = 240;
        private const double CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_HIGH = 480;
        private const double CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_LOW = 320;
        private const double CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_HIGH = 640;
        /// <summary>
        /// configManager.cgi variants used in place of the camera.cgi ones when the catalog
        /// generation is Dahua. The high variant asks for 640x360 rather than 640x480.
        /// </summary>
        private const string SECOND_CHANNEL_RESOLUTION_CONFIGURATION_DAHUA_URL_LOW = @"http://{0}/cgi-bin/configManager.cgi?action=setConfig&Encode[0].ExtraFormat[0].Video.Height=240&Encode[0].ExtraFormat[0].Video.Width=320";
        private const string SECOND_CHANNEL_RESOLUTION_CONFIGURATION_DAHUA_URL_HIGH = @"http://{0}/cgi-bin/configManager.cgi?action=setConfig&Encode[0].ExtraFormat[0].Video.Height=360&Encode[0].ExtraFormat[0].Video.Width=640";
        /// <summary>
        /// Two further configManager.cgi requests sent in this order by
        /// ConfigureSecondChannelResolutionExtra. The first enables the extra stream; the second
        /// sets 15 frames per second and a bit rate of 256.
        /// </summary>
        private const string SECOND_CHANNEL_EXTRA_CONFIGURATION1_DAHUA = @"http://{0}/cgi-bin/configManager.cgi?action=setConfig&Encode[0].ExtraFormat[0].VideoEnable=true";
        private const string SECOND_CHANNEL_EXTRA_CONFIGURATION2_DAHUA = @"http://{0}/cgi-bin/configManager.cgi?action=setConfig&Encode[0].ExtraFormat[0].Video.FPS=15&Encode[0].ExtraFormat[0].Video.BitRate=256";
        /// <summary>
        /// Heights used for the FreeHighSpeed resolution types: 180 goes with width 320 and 360
        /// with width 640. The high value matches the 640x360 configManager.cgi request.
        /// </summary>
        private const double CAMERA_DAITEM_IMAGE_EXPECTEDHEIGHT_LOW = 180;
        private const double CAMERA_DAITEM_IMAGE_EXPECTEDHEIGHT_HIGH = 360;
        /// <summary>
        /// Text looked for in a WebException message to tell an authorization refusal apart from
        /// other request errors.
        /// </summary>
        private const string CAMERA_REQUEST_RESULT_UNAUTHORIZED_KEYWORD = "401";
        /// <summary>
        /// Chunk size in bytes for copying the image response into memory. It limits each read
        /// only, not the size of the image.
        /// </summary>
        private const int CAMERA_IMAGE_BYTESTOREAD = 100;

        #endregion

        #region Private variables

        /// <summary>
        /// Collaborators injected through the constructor. Only the constructor assigns them, and
        /// it rejects null for each.
        /// </summary>
        private ILoggerFacade m_Logger = null;
        private ICameraInformationsService m_CameraInformationsService = null;
        private IEventAggregator m_EventAggregator = null;
        private IConfigurationService m_ConfigurationService = null;
        private IDeviceCatalogService m_DeviceCatalogService = null;
        /// <summary>
        /// Backing field for the ONVIF manager that the property below creates on demand.
        /// </summary>
        private OnvifDiscoveryManager m_OnvifDiscoveryManager = null;

        /// <summary>
        /// Creates the manager on first use and hands back the same instance afterwards. Only
        /// GetCameraHardwareAddressByOnvif reads it.
        /// </summary>
        private OnvifDiscoveryManager OnvifDiscoveryManager
        {
            get
            {
                if (m_OnvifDiscoveryManager == null)
                {
                    m_OnvifDiscoveryManager = new OnvifDiscoveryManager();
                }

                return m_OnvifDiscoveryManager;
            }
        }

        #endregion

        #region Protected variables

        /// <summary>
        /// Static, so one lock object is shared by every instance and by every parallel
        /// configuration thread. It serializes the configuration service calls made from those
        /// threads.
        /// </summary>
        protected static object m_DatabaseAccessLock = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize a new instance of class <see cref="CameraCommunicationService"/>.
        /// </summary>
        /// <param name="logger">Logger.</param>
        /// <param name="configurationService">Configuration service.</param>
        /// <param name="deviceCatalogService">Device catalog service.</param>
        /// <param name="eventAggregator">Event aggregator.</param>
        /// <param name="cameraInformationsService">Informations service.</param>
        public CameraCommunicationService(ILoggerFacade logger, IConfigurationService configurationService,
            IDeviceCatalogService deviceCatalogService, IEventAggregator eventAggregator, ICameraInformationsService cameraInformationsService)
        {
            // The logger is checked first and throws without logging, because every later check
            // writes its error through the logger.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            if (configurationService == null)
            {
                string errorMessage = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            if (deviceCatalogService == null)
            {
                string errorMessage = GetType().Name + " - Constructor - The parameter 'deviceCatalogService' is null.";
                logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }

            if (eventAggregator == null)
            {
                string errorMessage = GetType().Name + " - Constructor - The parameter 'eventAggregator' is null.";
                logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("eventAggregator", "The parameter 'eventAggregator' is null");
            }

            if (cameraInformationsService == null)
            {
                string errorMessage = GetType().Name + " - Constructor - The parameter 'cameraInformationsService' is null.";
                logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("cameraInformationsService", "The parameter 'cameraInformationsService' is null");
            }

            m_Logger = logger;
            m_ConfigurationService = configurationService;
            m_DeviceCatalogService = deviceCatalogService;
            m_EventAggregator = eventAggregator;
            m_CameraInformationsService = cameraInformationsService;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Configures the cameras for use.
        /// </summary>
        /// <param name="cameras">Cameras to configure.</param>
        public void ConfigureCamerasForUse(IList<CameraModel> cameras)
        {
            // A null list is ignored and an empty one does nothing.
            if (cameras != null)
            {
                // Every state is reset one after another before the parallel pass starts, so each
                // camera enters the workers as Unconfigurated and no earlier state carries over.
                foreach (CameraModel camera in cameras)
                {
                    camera.ConfigurationState = CameraConfigurationState.Unconfigurated;
                }

                // Parallel.ForEach runs ConfigureCameraForUse on pool threads and returns only
                // when every camera is finished. One camera that needs the 90 s reboot pause
                // delays the whole call by at least that long, and an exception from any worker
                // comes out wrapped in an AggregateException.
                Parallel.ForEach(cameras, ConfigureCameraForUse);
            }
        }

        /// <summary>
        /// Configures the camera for use.
        /// </summary>
        /// <param name="camera">Camera to configure.</param>
        private void ConfigureCameraForUse(CameraModel camera)
        {
            if (camera != null)
            {
                // A camera whose model already reports IsConfigurated is left alone. No request is
                // sent and no snapshot check runs for it.
                if (!camera.IsConfigurated)
                {
                    // Initialisation.
                    CameraXmlBo selectedCamera = m_DeviceCatalogService.GetCameraByManufacturerDisplayName(camera.Manufacturer, camera.Reference);

                    // A camera not found in the catalog by manufacturer and reference is skipped
                    // completely, so it keeps the state the caller gave it.
                    if (selectedCamera != null)
                    {
                        // This is a process-wide ServicePointManager setting. It turns off the
                        // Expect: 100-continue header for every HttpWebRequest created afterwards
                        // in the application, not just for this camera.
                        ServicePointManager.Expect100Continue = false;

                        // Either URL may come back empty. The VidCapSize URL exists only for the
                        // four Free* resolution types handled in its builder, and the FrameRate1
                        // URL only for the BraleniaSecondGen generation.
                        string cameraSecondChannelActivationByVidCapSizeUrl = GetCameraSecondChannelActivationByVidCapSizeUrl(camera, selectedCamera);
                        string cameraSecondChannelActivationByFrameRate1Url = GetCameraSecondChannelActivationByFrameRate1Url(camera, selectedCamera);
                        // Catalog strings become enums here. If the conversion throws,
                        // ConvertValueAsEnum logs and rethrows, and the exception leaves this
                        // worker.
                        PlugCameraCgiType plugCameraCgiType = ConvertValueAsEnum<PlugCameraCgiType>(selectedCamera.CgiType);
                        PlugCameraGenerationType plugCameraGenerationType = ConvertValueAsEnum<PlugCameraGenerationType>(selectedCamera.GenerationType);
                        // cameraRequestResult starts at Ok200 so that types without the VidCapSize
                        // step go straight on to FrameRate1 and resolution.
                        // cameraConfigurationResult starts at NotConfigured, which is what remains
                        // when the second channel is not configurable.
                        CameraRequestResult cameraRequestResult = CameraRequestResult.Ok200;
                        CameraRequestResult cameraConfigurationResult = CameraRequestResult.NotConfigured;

                        // TW-59879 : No second channel activation nor configuration on Sie cameras.
                        if (GetCameraSecondChannelConfigurable(plugCameraCgiType))
                        {
                            // Querying an activation for the second channel (by VidCapSize).
                            if (plugCameraCgiType == PlugCameraCgiType.HandledbySonyCgi && !string.IsNullOrEmpty(cameraSecondChannelActivationByVidCapSizeUrl))
                            {
                                // Only the HandledbySonyCgi type with a non-empty URL sends
                                // VidCapSize. A success makes this call last at least 90 s because
                                // of the reboot pause inside it.
                                cameraRequestResult = this.ActivateCameraSecondChannelByVidCapSize(camera, cameraSecondChannelActivationByVidCapSizeUrl);
                            }

                            // Activating by FrameRate1 if needed.
                            if (cameraRequestResult == CameraRequestResult.Ok200)
                            {
                                // With an empty URL, which is every generation except
                                // BraleniaSecondGen, this call sends nothing, does not pause and
                                // returns NotConfigured. The resolution request below is sent in
                                // either case.
                                this.ActivateCameraSecondChannelByFrameRate1(camera, cameraSecondChannelActivationByFrameRate1Url);

                                // Configuring second channel.
                                cameraConfigurationResult = this.ConfigureSecondChannelResolution(camera, plugCameraGenerationType);

                                // Try with a another format if needed.
                                if (cameraConfigurationResult == CameraRequestResult.Ok200)
                                {
                                    // The extra step sends requests only for the Dahua generation
                                    // and returns NotConfigured for any other. A non-Dahua camera
                                    // therefore reaches the switch as NotConfigured even after a
                                    // successful resolution request, and the snapshot check that
                                    // follows decides its final state.
                                    cameraConfigurationResult = this.ConfigureSecondChannelResolutionExtra(camera, plugCameraGenerationType);
                                }
                            }
                            else
                            {
                                // A failed VidCapSize step, either NotConfigured or
                                // Unauthorized401, skips every further request and goes straight
                                // to the state switch.
                                cameraConfigurationResult = cameraRequestResult;
                            }
                        }

                        // Sets an interim state from the request outcome.
                        // FlagIsCameraConfiguratedForUse is then called, asking for a second
                        // snapshot only for the HandledbyDahua CGI type. Configurated and
                        // Unconfigurated make it fetch a snapshot, while Unauthorized skips the
                        // snapshot and goes straight to the database step.
                        switch (cameraConfigurationResult)
                        {
                            case CameraRequestResult.Ok200:
                                camera.ConfigurationState = CameraConfigurationState.Configurated;

                                break;
                            case CameraRequestResult.Unauthorized401:
                                camera.ConfigurationState = CameraConfigurationState.Unauthorized;

                                break;
                            case CameraRequestResult.NotConfigured:
                                camera.ConfigurationState = CameraConfigurationState.Unconfigurated;
                                
                                break;
                        }

                        // Flag result.
                        this.FlagIsCameraConfiguratedForUse(camera, plugCameraCgiType == PlugCameraCgiType.HandledbyDahua);
                    }
                }
            }
        }

        /// <summary>
        /// Activates the second channel camera.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <param name="cameraSecondChannelActivationByVidCapSizeUrl">Camera Cgi url.</param>
        /// <returns>True if the operation succeeded, False otherwise.</returns>
        private CameraRequestResult ActivateCameraSecondChannelByVidCapSize(CameraModel camera, string cameraSecondChannelActivationByVidCapSizeUrl)
        {
            // Initialize.
            CameraRequestResult cameraRequestResult = CameraRequestResult.NotConfigured;

            m_Logger.Log(this.GetType().Name + " - ActivateCameraSecondChannelByVidCapSize called.", Category.Debug, Priority.High);

            // Attempt(s) at testing the result on the camera.
            if (camera != null && !string.IsNullOrEmpty(cameraSecondChannelActivationByVidCapSizeUrl))
            {
                // With a null camera or an empty URL the loop never runs, and NotConfigured is
                // returned at once without any pause.
                int count = 0;
                // The loop stops after TEST_NUMBER attempts or as soon as the result leaves
                // NotConfigured. An Unauthorized401 result ends it with no pause at all.
                while (count < TEST_NUMBER && cameraRequestResult == CameraRequestResult.NotConfigured)
                {
                    count++;

                    // Testing second channel activation.
                    try
                    {
                        // new Uri throws on a malformed string. The catch below turns that, like
                        // any other exception, into NotConfigured; WebExceptions are already
                        // absorbed inside SendConfigurationWebRequest.
                        Uri requestUri = new Uri(cameraSecondChannelActivationByVidCapSizeUrl);
                        cameraRequestResult = this.SendConfigurationWebRequest(requestUri, camera.Login, camera.Password);
                    }
                    catch (Exception exception)
                    {
                        string errorMessage = GetType().Name + " - Method ActivateCameraSecondChannelByVidCapSize - An exception happened + " + exception.Message + ".";
                        m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                        cameraRequestResult = CameraRequestResult.NotConfigured;
                    }

                    // A failed attempt waits 1 s even when it was the last one. A success waits
                    // WAIT_TIME_REBOOT (90 s) so that later requests reach a camera that is back
                    // up.
                    if (cameraRequestResult == CameraRequestResult.NotConfigured)
                    {
                        // Waiting a second before testing again.
                        Thread.Sleep(WAIT_TIME);
                    }
                    else if (cameraRequestResult == CameraRequestResult.Ok200)
                    {
                        // Waiting the camera reboot.
                        Thread.Sleep(WAIT_TIME_REBOOT);
                    }
                } 
            }

            m_Logger.Log(GetType().Name + " - ActivateCameraSecondChannelByVidCapSize returns " + cameraRequestResult + " .", Category.Debug, Priority.High);

            return cameraRequestResult;
        }

        /// <summary>
        /// Activates the second channel camera.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <param name="cameraSecondChannelActivationByFrameRate1Url">Camera Cgi url.</param>
        /// <returns>True if the operation succeeded, False otherwise.</returns>
        private CameraRequestResult ActivateCameraSecondChannelByFrameRate1(CameraModel camera, string cameraSecondChannelActivationByFrameRate1Url)
        {
            // Initialize.
            CameraRequestResult cameraRequestResult = CameraRequestResult.NotConfigured;

            m_Logger.Log(GetType().Name + " - ActivateCameraSecondChannelByFrameRate1 called.", Category.Debug, Priority.High);

            // Attempt(s) at testing the result on the camera.
            if (camera != null && !string.IsNullOrEmpty(cameraSecondChannelActivationByFrameRate1Url))
            {
                int count = 0;
                // Follows the same loop and exit rules as the VidCapSize step. The difference is
                // that a success waits only WAIT_TIME (1 s) before the resolution request.
                while (count < TEST_NUMBER && cameraRequestResult == CameraRequestResult.NotConfigured)
                {
                    count++;

                    // Testing second channel activation.
                    try
                    {
                        Uri requestUri = new Uri(cameraSecondChannelActivationByFrameRate1Url);
                        cameraRequestResult = this.SendConfigurationWebRequest(requestUri, camera.Login, camera.Password);
                    }
                    catch (Exception exception)
                    {
                        string errorMessage = GetType().Name + " - Method ActivateCameraSecondChannelByFrameRate1 - An exception happened + " + exception.Message + ".";
                        m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                        cameraRequestResult = CameraRequestResult.NotConfigured;
                    }

                    if (cameraRequestResult == CameraRequestResult.NotConfigured)
                    {
                        // Waiting a second before testing again.
                        Thread.Sleep(WAIT_TIME);
                    }
                    else if (cameraRequestResult == CameraRequestResult.Ok200)
                    {
                        // Waiting a second before configuring the second channel resolution.
                        Thread.Sleep(WAIT_TIME);
                    }
                } 
            }

            m_Logger.Log(GetType().Name + " - ActivateCameraSecondChannelByFrameRate1 returns " + cameraRequestResult + " .", Category.Debug, Priority.High);

            return cameraRequestResult;
        }

        /// <summary>
        /// Sends the single second-stream resolution request for the camera's generation and
        /// high-definition setting and returns its CameraRequestResult. Only the camera is checked;
        /// a null login or password makes SendConfigurationWebRequest return NotConfigured without
        /// sending.
        /// </summary>
        private CameraRequestResult ConfigureSecondChannelResolution(CameraModel camera, PlugCameraGenerationType cameraGenerationType)
        {
            // Initialize.
            CameraRequestResult cameraRequestResult = CameraRequestResult.NotConfigured;

            m_Logger.Log(this.GetType().Name + " - ConfigureSecondChannelResolution called.", Category.Debug, Priority.High);

            // Attempt(s) at testing the result on the camera.
            if (camera != null)
            {
                int count = 0;
                // The literal 1 limits this loop to one attempt, separately from TEST_NUMBER.
                while (count < 1 && cameraRequestResult == CameraRequestResult.NotConfigured)
                {
                    count++;

                    // Testing second channel configuration.
                    try
                    {
                        // Building the URL reads the installation's high-definition setting, which
                        // takes the shared database lock on each attempt.
                        Uri requestUri = new Uri(GetCameraSecondChannelResolutionConfigurationUrl(camera, cameraGenerationType));
                        cameraRequestResult = this.SendConfigurationWebRequest(requestUri, camera.Login, camera.Password);
                    }
                    catch (Exception exception)
                    {
                        string errorMessage = GetType().Name + " - Method ConfigureSecondChannelResolution - An exception happened + " + exception.Message + ".";
                        m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                        cameraRequestResult = CameraRequestResult.NotConfigured;
                    }

                    // Both outcomes pause WAIT_TIME, so the call takes at least 1 s unless the
                    // result is Unauthorized401.
                    if (cameraRequestResult == CameraRequestResult.NotConfigured)
                    {
                        // Waiting a second before testing again.
                        Thread.Sleep(WAIT_TIME);
                    }
                    else if (cameraRequestResult == CameraRequestResult.Ok200)
                    {
                        Thread.Sleep(WAIT_TIME);
                    }
                } 
            }

            m_Logger.Log(GetType().Name + " - ConfigureSecondChannelResolution returns " + cameraRequestResult + " .", Category.Debug, Priority.High);

            return cameraRequestResult;
        }

        /// <summary>
        /// Configures the Second channel resolution extra.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <param name="cameraGenerationType">Type of the camera generation.</param>
        /// <returns>True if the operation succeeded, False otherwise.</returns>
        private CameraRequestResult ConfigureSecondChannelResolutionExtra(CameraModel camera, PlugCameraGenerationType cameraGenerationType)
        {
            // Initialize.
            CameraRequestResult cameraRequestResult = CameraRequestResult.NotConfigured;

            m_Logger.Log(this.GetType().Name + " - ConfigureSecondChannelResolutionExtra called.", Category.Debug, Priority.High);

            // Attempt(s) at testing the result on the camera.
            if (camera != null && cameraGenerationType == PlugCameraGenerationType.Dahua)
            {
                string cameraIpAddress = camera.IpAddress.ToString(false);

                // Test several formats.
                Uri requestUri = new Uri(string.Format(SECOND_CHANNEL_EXTRA_CONFIGURATION1_DAHUA, cameraIpAddress));
                // The second request is sent only when the first returns Ok200, so Ok200 comes
                // back only when both succeed. An Unauthorized401 or NotConfigured from the first
                // request is returned unchanged.
                cameraRequestResult = this.ConfigureSecondChannelResolutionExtraContent(camera.Login, camera.Password, requestUri);
                if (cameraRequestResult == CameraRequestResult.Ok200)
                {
                    requestUri = new Uri(string.Format(SECOND_CHANNEL_EXTRA_CONFIGURATION2_DAHUA, cameraIpAddress));
                    cameraRequestResult = this.ConfigureSecondChannelResolutionExtraContent(camera.Login, camera.Password, requestUri);
                }
            }

            m_Logger.Log(GetType().Name + " - ConfigureSecondChannelResolutionExtra returns " + cameraRequestResult + " .", Category.Debug, Priority.High);

            return cameraRequestResult;
        }

        /// <summary>
        /// Configures the Second channel resolution extra content.
        /// </summary>
        /// <param name="cameraLogin">Camera login.</param>
        /// <param name="cameraPassword">Camera password.</param>
        /// <param name="uri">Uri.</param>
        /// <returns></returns>
        private CameraRequestResult ConfigureSecondChannelResolutionExtraContent(string cameraLogin, string cameraPassword, Uri uri)
        {
            // Initialize.
            CameraRequestResult cameraRequestResult = CameraRequestResult.NotConfigured;

            m_Logger.Log(this.GetType().Name + " - ConfigureSecondChannelResolutionExtraContent called.", Category.Debug, Priority.High);

            // Attempt(s) at testing the result on the camera.
            if (uri != null && cameraLogin != null && cameraPassword != null)
            {
                int count = 0;
                // One attempt only. Both NotConfigured and Ok200 are followed by a 1 s pause, so
                // two successful extra requests cost at least 2 s.
                while (count < 1 && cameraRequestResult == CameraRequestResult.NotConfigured)
                {
                    count++;

                    // Testing second channel configuration.
                    try
                    {
                        cameraRequestResult = this.SendConfigurationWebRequest(uri, cameraLogin, cameraPassword);
                    }
                    catch (Exception exception)
                    {
                        string errorMessage = GetType().Name + " - Method ConfigureSecondChannelResolutionExtraContent - An exception happened + " + exception.Message + ".";
                        m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                        cameraRequestResult = CameraRequestResult.NotConfigured;
                    }

                    if (cameraRequestResult == CameraRequestResult.NotConfigured)
                    {
                        // Waiting a second before testing again.
                        Thread.Sleep(WAIT_TIME);
                    }
                    else if (cameraRequestResult == CameraRequestResult.Ok200)
                    {
                        Thread.Sleep(WAIT_TIME);
                    }
                }
            }

            m_Logger.Log(GetType().Name + " - ConfigureSecondChannelResolutionExtraContent returns " + cameraRequestResult + " .", Category.Debug, Priority.High);

            return cameraRequestResult;
        }

        /// <summary>
        /// Decides whether a snapshot has the size the second stream should produce. The catalog
        /// resolution type and the installation's high-definition setting give an expected height
        /// and width, and the image passes when it matches them in either orientation. Example:
        /// FreeHighSpeed with high definition expects height 360 and width 640, so both a 640-wide,
        /// 360-high image and a 360-wide, 640-high image pass.
        /// </summary>
        private bool CheckIsCameraConfiguratedForUse(CameraModel camera, BitmapImage image)
        {
            bool isConfigurated = false;

            m_Logger.Log(this.GetType().Name + " - CheckIsCameraConfiguratedForUse called.", Category.Debug, Priority.High);

            if (camera != null && image != null)
            {
                // The catalog lookup is repeated on every check, even when the caller has just
                // looked the camera up.
                CameraXmlBo selectedCamera = m_DeviceCatalogService.GetCameraByManufacturerDisplayName(camera.Manufacturer, camera.Reference);
                PlugCameraResolutionType plugCameraResolutionType = ConvertValueAsEnum<PlugCameraResolutionType>(selectedCamera.ResolutionType);
                double expectedHeight;
                double expectedWidth;
                // Reads the high-definition flag from the installation device under the shared
                // lock. It is false when the device is missing.
                bool cameraHighResolutionUsage = this.GetCameraHighResolutionUsage(camera);

                // Camera height and weight depends on High definition/Low definition.
                switch (plugCameraResolutionType)
                {
                    // These six types expect 640x480 in high definition and 320x240 otherwise.
                    case PlugCameraResolutionType.HighSpeed:
                    case PlugCameraResolutionType.FreeQVGA:
                    case PlugCameraResolutionType.FreeVGA:
                    case PlugCameraResolutionType.FreeMaxReso:
                    case PlugCameraResolutionType.FreeWide:
                    case PlugCameraResolutionType.Hd720P:
                        expectedHeight = cameraHighResolutionUsage? CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_HIGH : CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_LOW;
                        expectedWidth = cameraHighResolutionUsage ? CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_HIGH : CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_LOW;

                        break;

                    // FreeMaxReso8_19_10 always expects 640x480, whatever the high-definition
                    // setting.
                    case PlugCameraResolutionType.FreeMaxReso8_19_10:
                        expectedHeight = CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_HIGH;
                        expectedWidth = CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_HIGH;

                        break;
                    // FreeHighSpeed expects 640x360 in high definition and 320x180 otherwise.
                    case PlugCameraResolutionType.FreeHighSpeed:
                        expectedHeight = cameraHighResolutionUsage ? CAMERA_DAITEM_IMAGE_EXPECTEDHEIGHT_HIGH : CAMERA_DAITEM_IMAGE_EXPECTEDHEIGHT_LOW;
                        expectedWidth = cameraHighResolutionUsage ? CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_HIGH : CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_LOW;

                        break;
                    // FreeHighSpeedStandard expects 640x360 in high definition but 320x240
                    // otherwise, because it mixes the two height constants.
                    case PlugCameraResolutionType.FreeHighSpeedStandard:
                        expectedHeight = cameraHighResolutionUsage ? CAMERA_DAITEM_IMAGE_EXPECTEDHEIGHT_HIGH : CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_LOW;
                        expectedWidth = cameraHighResolutionUsage ? CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_HIGH : CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_LOW;

                        break;

                    // Default and any value not listed above expect 320x240.
                    case PlugCameraResolutionType.Default:
                    default:
                        expectedHeight = CAMERA_USUAL_IMAGE_EXPECTEDHEIGHT_LOW;
                        expectedWidth = CAMERA_USUAL_IMAGE_EXPECTEDWIDTH_LOW;

                        break;
                }

                // Equals compares the doubles exactly, so any fractional difference fails.
                // BitmapImage Height and Width are device-independent sizes and equal the pixel
                // size only for 96 DPI images. The second pair accepts the same image with width
                // and height swapped.
                isConfigurated = ((image.Height.Equals(expectedHeight) && image.Width.Equals(expectedWidth)) ||
                  (image.Height.Equals(expectedWidth) && image.Width.Equals(expectedHeight)));
            }

            m_Logger.Log(GetType().Name + " - CheckIsCameraConfiguratedForUse returns " + isConfigurated + " .", Category.Debug, Priority.High);

            return isConfigurated;
        }


        #endregion

        #region Public methods
        
        /// <summary>
        /// Flags if the cameras configuration succeeded or not on the installation.
        /// </summary>
        /// <param name="cameras">Cameras to flag.</param>
        public void FlagAreCamerasConfiguratedForUse(IList<CameraModel> cameras)
        {
            // As in ConfigureCamerasForUse, states are reset first and the cameras are then
            // checked in parallel, but no configuration request is sent. The reset also means
            // every camera passes the Configurated/Unconfigurated filter inside the check.
            if (cameras != null)
            {
                foreach (CameraModel camera in cameras)
                {
                    camera.ConfigurationState = CameraConfigurationState.Unconfigurated;
                }

                // The method group resolves to the one-parameter overload, which checks with a
                // single snapshot.
                Parallel.ForEach(cameras, this.FlagIsCameraConfiguratedForUse);
            }
        }

        /// <summary>
        /// Flags if the camera configuration succeeded or not on the installation.
        /// </summary>
        /// <param name="camera">Camera to flag.</param>
        private void FlagIsCameraConfiguratedForUse(CameraModel camera)
        {
            // Passing false means a first snapshot that is missing or the wrong size is not tried
            // again.
            FlagIsCameraConfiguratedForUse(camera, false);
        }

        /// <summary>
        /// Flags if the camera configuration succeeded or not on the installation.
        /// </summary>
        /// <param name="camera">Camera to flag.</param>
        /// <param name="callTwice">True to take a second snapshot if the first one does not match.</param>
        private void FlagIsCameraConfiguratedForUse(CameraModel camera, bool callTwice)
        {
            // Initialize.
            bool isConfigurated = false;

            m_Logger.Log(this.GetType().Name + " - FlagIsCameraConfiguratedForUse called.", Category.Debug, Priority.High);

            if (camera != null)
            {
                // Only Configurated or Unconfigurated cameras are probed. Any other state, such as
                // Unauthorized, skips the snapshot and reaches the database step unchanged.
                if (camera.ConfigurationState == CameraConfigurationState.Configurated ||
                    camera.ConfigurationState == CameraConfigurationState.Unconfigurated)
                {
                    // isConfigurationCheckEnded becomes true once an image has been received. With
                    // TEST_NUMBER at 1 there is only one pass either way.
                    int count = 0;
                    bool isConfigurationCheckEnded = false;
                    string cameraIpAddress = camera.IpAddress.ToString(false);

                    // Get the snapshot image from the camera.
                    while (count < TEST_NUMBER && !isConfigurationCheckEnded)
                    {
                        count++;

                        try
                        {
                            // Get picture.
                            BitmapImage image = this.GetImageFromCamera(cameraIpAddress, camera.StillImageUrl, camera.Login, camera.Password);

                            // If needed, start another loop to check that the result accounts for the snapshot going through the camera second channel.
                            if (image != null)
                            {
                                m_Logger.Log(GetType().Name + " - FlagIsCameraConfiguratedForUse check 1. " + image.Height + "*" + image.Width, Category.Debug, Priority.High);
                            }
                            else
                            {
                                m_Logger.Log(GetType().Name + " - FlagIsCameraConfiguratedForUse check 1. Image is null", Category.Debug, Priority.High);
                            }

                            // TW-59879 : Camera startup needed before picture check.
                            if (callTwice && !this.CheckIsCameraConfiguratedForUse(camera, image))
                            {
                                // With callTwice set, a first snapshot that is missing or the
                                // wrong size gets one more try after 1 s. The second image
                                // replaces the first even when it is null.
                                Thread.Sleep(WAIT_TIME);
                                image = this.GetImageFromCamera(cameraIpAddress, camera.StillImageUrl, camera.Login, camera.Password);

                                if (image != null)
                                {
                                    m_Logger.Log(GetType().Name + " - FlagIsCameraConfiguratedForUse check 2. " + image.Height + "*" + image.Width, Category.Debug, Priority.High);
                                }
                                else
                                {
                                    m_Logger.Log(GetType().Name + " - FlagIsCameraConfiguratedForUse check 2. Image is null", Category.Debug, Priority.High);
                                }
                            }

                            // A null image, meaning the request failed or returned nothing, marks
                            // the camera Busy. A received image sets Configurated or Unreachable
                            // according to its size.
                            isConfigurationCheckEnded = image != null;
                            if (isConfigurationCheckEnded)
                            {
                                // Check snapshot result.
                                isConfigurated = this.CheckIsCameraConfiguratedForUse(camera, image);

                                if (isConfigurated)
                                {
                                    camera.ConfigurationState = CameraConfigurationState.Configurated;
                                    // Only an image of the right size is kept as Snapshot.
                                    // ConvertCameraModelToCameraBo turns it into bytes for the
                                    // database record.
                                    camera.Snapshot = image;
                                }
                                else
                                {
                                    camera.ConfigurationState = CameraConfigurationState.Unreachable;
                                }
                            }
                            else
                            {
                                // Reboot.
                                camera.ConfigurationState = CameraConfigurationState.Busy;
                            }
                        }
                        catch (Exception ex)
                        {
                            string errorMessage = GetType().Name + " - Method FlagIsCameraConfiguratedForUse - An exception happened + " + ex.Message + ".";
                            m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                            // Exceptions from the request path or from decoding the image leave
                            // the camera Unconfigurated. isConfigurationCheckEnded keeps its last
                            // value, so the 1 s pause below still follows.
                            camera.ConfigurationState = CameraConfigurationState.Unconfigurated;
                        }

                        if (!isConfigurationCheckEnded)
                        {
                            // Waiting a second before testing again.
                            Thread.Sleep(WAIT_TIME);
                        }
                    }
                }

                // Saving and removing happen under the shared lock because parallel workers for
                // different cameras arrive here together. The model's IsConfigurated decides
                // between them, not the local isConfigurated, so a camera that stayed Unauthorized
                // or was never probed follows whatever that property reports.
                lock (m_DatabaseAccessLock)
                {
                    if (camera.IsConfigurated)
                    {
                        // Each save builds a new CameraBo with fresh Guids, and LoadCamera then
                        // reloads the camera by its Uuid.
                        m_ConfigurationService.SaveCameraInDatabase(this.ConvertCameraModelToCameraBo(camera));
                        m_ConfigurationService.LoadCamera(camera.Uuid);
                    }
                    else
                    {
                        m_ConfigurationService.RemoveCamera(this.ConvertCameraModelToCameraBo(camera));
                    }
                }

                // RFC 380 : Camera anomaly.
                if (m_ConfigurationService.IsSameLocalNetworkAsInstallation)
                {
                    // Anomaly bookkeeping runs only when the configuration service reports the
                    // same local network as the installation.
                    if (m_CameraInformationsService != null)
                    {
                        // The informations service is updated before the event is queued, so
                        // IsInAnomaly inside the lambda already reads the new value.
                        m_CameraInformationsService.SetCameraAsConfigurated(camera.Uuid, camera.IsConfigurated);

                        // The event is raised on the UI thread so that subscribers can touch UI
                        // objects. The lambda captures the camera and reads its Uuid and Name only
                        // when it runs.
                        ThreadingHelper.ExecuteOnUiThread(() =>
                        {
                            this.m_EventAggregator.GetEvent<CameraChangedEvent>().Publish(
                                new CameraChangedEventArgs(camera.Uuid, camera.Name, false, true,
                                    this.m_CameraInformationsService.IsInAnomaly(camera.Uuid)));
                        });
                    }
                }
            }

            // The logged value stays false whenever no snapshot was checked.
            m_Logger.Log(GetType().Name + " - FlagIsCameraConfiguratedForUse returns " + isConfigurated + " .", Category.Debug, Priority.High);
        }

        /// <summary>
        /// Flags if the camera configuration succeeded or not on the installation.
        /// It uses the edited snapshot saved in the database to check that it has been configurated once.
        /// </summary>
        /// <remarks>After it has been configurated once, a camera always exist in database with snapshot that were edited with "All functions" parameter to on.</remarks>
        /// <param name="camera">Camera to flag.</param>
        public void FlagWasCameraConfiguratedForUseOnce(CameraModel camera)
        {
            // Initialize.
            bool isConfigurated = false;

            m_Logger.Log(this.GetType().Name + " - FlagWasCameraConfiguratedForUseOnce called.", Category.Debug, Priority.High);

            if (camera != null)
            {
                // Get snapshot.
                CameraBo loadedCamera;
                // Nothing is sent to the camera. The stored record is reloaded and read under the
                // shared lock, so it cannot interleave with a parallel save or remove.
                lock (m_DatabaseAccessLock)
                {
                    m_ConfigurationService.LoadCamera(camera.Uuid);
                    loadedCamera = m_ConfigurationService.GetCamera(camera.Uuid);
                }

                // If camera choosen has beeen configurated at least once by an "All functions" parameter to on, the snapshot exists in database.
                // In that case we can flag if it is configurated or not.
                if (loadedCamera != null && loadedCamera.Snapshot != null)
                {
                    // The stored bytes are decoded back into an image and checked like a live
                    // snapshot, so a stored image of the wrong size also gives Unreachable.
                    BitmapImage image = BitmapImageHelper.FromByteArray(loadedCamera.Snapshot);
                    isConfigurated = this.CheckIsCameraConfiguratedForUse(camera, image);

                    if (isConfigurated)
                    {
                        camera.ConfigurationState = CameraConfigurationState.Configurated;
                        camera.Snapshot = image;
                    }
                    else
                    {
                        camera.ConfigurationState = CameraConfigurationState.Unreachable;
                    }
                }
                else
                {
                    // Never been OK in database so no snapshot.
                    // -> NOK.
                    camera.ConfigurationState = CameraConfigurationState.Unreachable;
                }

                // RFC 380 : Camera anomaly.
                if (m_ConfigurationService.IsSameLocalNetworkAsInstallation)
                {
                    // Same anomaly update and event as after a live check, driven by the state
                    // just set from the stored snapshot.
                    if (m_CameraInformationsService != null)
                    {
                        m_CameraInformationsService.SetCameraAsConfigurated(camera.Uuid, camera.IsConfigurated);

                        ThreadingHelper.ExecuteOnUiThread(() =>
                        {
                            this.m_EventAggregator.GetEvent<CameraChangedEvent>().Publish(
                                new CameraChangedEventArgs(camera.Uuid, camera.Name, false, true,
                                    this.m_CameraInformationsService.IsInAnomaly(camera.Uuid)));
                        });
                    }
                }
            }

            m_Logger.Log(GetType().Name + " - FlagWasCameraConfiguratedForUseOnce returns " + isConfigurated + " .", Category.Debug, Priority.High);
        }

        /// <summary>
        /// Prunes cameras from the database.
        /// </summary>
        /// <param name="newListCameras">New cameras list.</param>
        public void PruneCamerasFromDatabase(IList<CameraModel> newListCameras)
        {
            // Check input parameters.
            if (newListCameras == null)
            {
                // A null list is logged and throws. An empty list removes every camera stored in
                // the database.
                string errorMessage = GetType().Name + " - Method PruneCamerasFromDatabase - The parameter 'newListCameras' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("newListCameras", "The parameter 'newListCameras' is null");
            }

            // Get all cameras existing in database.
            IList<CameraBo> cameraListDb = m_ConfigurationService.GetCameras();

            // Prunes the cameras removed from installation.
            IEnumerable<string> newCameraListAllUuids = newListCameras.Select(camera => camera.Uuid);
            // The Select is deferred, so the new list is scanned again for each stored camera. A
            // stored camera is removed when no model in the new list has its Uuid.
            foreach (CameraBo loadedCamera in cameraListDb.Where(loadedCamera => !newCameraListAllUuids.Contains(loadedCamera.Uuid)))
            {
                m_ConfigurationService.RemoveCamera(loadedCamera);
            }
        }

        /// <summary>
        /// Gets the camera second channel activation by vid cap size URL.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <param name="catalogCamera">CatalogCamera.</param>
        /// <returns>Url or string.Empty is none.</returns>
        private string GetCameraSecondChannelActivationByVidCapSizeUrl(CameraModel camera, CameraXmlBo catalogCamera)
        {
            // An empty result means no VidCapSize request is sent, and ConfigureCameraForUse skips
            // that step.
            string result = string.Empty;

            if (camera != null && catalogCamera != null)
            {
                PlugCameraResolutionType resolutionType = ConvertValueAsEnum<PlugCameraResolutionType>(catalogCamera.ResolutionType);
                string cameraIpAddress = camera.IpAddress.ToString(false);
                // Example: FreeMaxReso gives the camera.cgi URL ending in VidCapSize=1280,1024
                // with the camera's host filled in.
                switch (resolutionType)
                {
                    case PlugCameraResolutionType.FreeQVGA:
                        result = string.Format(SECOND_CHANNEL_ACTIVATION_BY_VIDCAPSIZE_URL, cameraIpAddress, ASPECT_RATIO_LOW_VIDCAPSIZE);
                        break;
                    case PlugCameraResolutionType.FreeVGA:
                        result = string.Format(SECOND_CHANNEL_ACTIVATION_BY_VIDCAPSIZE_URL, cameraIpAddress, ASPECT_RATIO_HIGH_VIDCAPSIZE);
                        break;
                    case PlugCameraResolutionType.FreeMaxReso:
                        result = string.Format(SECOND_CHANNEL_ACTIVATION_BY_VIDCAPSIZE_URL, cameraIpAddress, MAX_RESOLUTION_LOW_VIDCAPSIZE);
                        break;
                    case PlugCameraResolutionType.FreeWide:
                        result = string.Format(SECOND_CHANNEL_ACTIVATION_BY_VIDCAPSIZE_URL, cameraIpAddress, MAX_RESOLUTION_HIGH_VIDCAPSIZE);
                        break;

                    case PlugCameraResolutionType.Default:
                    case PlugCameraResolutionType.FreeMaxReso8_19_10:
                    case PlugCameraResolutionType.HighSpeed:
                    case PlugCameraResolutionType.FreeHighSpeed:
                    case PlugCameraResolutionType.FreeHighSpeedStandard:
                    default:
                        result = string.Empty;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the camera second channel activation by frame rate1 URL.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <param name="catalogCamera">CatalogCamera.</param>
        /// <returns>Url or string.Empty is none.</returns>
        private string GetCameraSecondChannelActivationByFrameRate1Url(CameraModel camera, CameraXmlBo catalogCamera)
        {
            string result = string.Empty;

            if (camera != null && catalogCamera != null)
            {
                PlugCameraGenerationType generationType = ConvertValueAsEnum<PlugCameraGenerationType>(catalogCamera.GenerationType);
                string cameraIpAddress = camera.IpAddress.ToString(false);
                // Only BraleniaSecondGen gets a URL. Every other generation gets an empty string,
                // so ActivateCameraSecondChannelByFrameRate1 sends nothing for it.
                switch (generationType)
                {
                    case PlugCameraGenerationType.BraleniaSecondGen:
                        result = string.Format(SECOND_CHANNEL_ACTIVATION_BY_FRAMERATE1_URL, cameraIpAddress);
                        break;

                    case PlugCameraGenerationType.Unknown:
                    case PlugCameraGenerationType.TruvisionType:
                    case PlugCameraGenerationType.SieType:
                    case PlugCameraGenerationType.Dahua:
                    default:
                        result = string.Empty;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the camera second channel resolution configuration URL.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <param name="cameraGenerationType">Type of the camera generation.</param>
        /// <returns>Url or string.Empty is none.</returns>
        private string GetCameraSecondChannelResolutionConfigurationUrl(CameraModel camera, PlugCameraGenerationType cameraGenerationType)
        {
            string result = string.Empty;

            if (camera != null)
            {
                string cameraIpAddress = camera.IpAddress.ToString(false);
                bool cameraHighResolutionUsage = this.GetCameraHighResolutionUsage(camera);

                // Starts from the camera.cgi URL for the chosen definition and swaps in the
                // configManager.cgi one for the Dahua generation. Example: a Dahua camera without
                // high definition gets the configManager request for 320x240.
                string url = cameraHighResolutionUsage ?
                    SECOND_CHANNEL_RESOLUTION_CONFIGURATION_URL_HIGH :
                    SECOND_CHANNEL_RESOLUTION_CONFIGURATION_URL_LOW;

                if (cameraGenerationType == PlugCameraGenerationType.Dahua)
                {
                    url = cameraHighResolutionUsage ?
                        SECOND_CHANNEL_RESOLUTION_CONFIGURATION_DAHUA_URL_HIGH :
                        SECOND_CHANNEL_RESOLUTION_CONFIGURATION_DAHUA_URL_LOW;
                }

                result = string.Format(url, cameraIpAddress);
            }

            return result;
        }

        /// <summary>
        /// Gets the camera second channel configurable.
        /// </summary>
        /// <param name="plugCameraCgiType">Type of the plug camera CGI.</param>
        /// <returns>True is the second channel is configurable, False otherwise.</returns>
        private bool GetCameraSecondChannelConfigurable(PlugCameraCgiType plugCameraCgiType)
        {
            bool result;

            // HandledbySonyCgi, HandledbySonyCgiButNoVidCapSize and HandledbyDahua allow
            // second-channel requests. UnhandledbySonyCgi and any value not listed return false,
            // so ConfigureCameraForUse sends nothing and keeps NotConfigured.
            switch (plugCameraCgiType)
            {
                case PlugCameraCgiType.HandledbySonyCgi:
                case PlugCameraCgiType.HandledbySonyCgiButNoVidCapSize:
                case PlugCameraCgiType.HandledbyDahua:
                    result = true;
                    break;

                case PlugCameraCgiType.UnhandledbySonyCgi:
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets camera resolution configuration.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <returns>True if the high resolution is used, False otherwise.</returns>
        private bool GetCameraHighResolutionUsage(CameraModel camera)
        {
            bool cameraHighResolutionUsage = false;

            if (camera != null)
            {
                // Camera height and weight depends on High resolution/Low resolution.
                IPluggableDevice003Bo videoDevice;
                // The installation device is read under the shared lock because this runs on the
                // parallel configuration threads and inside every size check.
                lock (m_DatabaseAccessLock)
                {
                    videoDevice = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(camera.InstallationId);
                }

                if (videoDevice != null)
                {
                    // True only when PlugCameraHighDefinition is Active. Any other value, a
                    // missing device or a null camera means low definition.
                    cameraHighResolutionUsage = videoDevice.PlugCameraHighDefinition == AlarmSystemFunctionState.Active;
                }
            }

            return cameraHighResolutionUsage;
        }

        /// <summary>
        /// Gets the camera hardware address by onvif.
        /// </summary>
        /// <param name="camera">Camera.</param>
        /// <returns>Hardware address.</returns>
        public string GetCameraHardwareAddressByOnvif(CameraModel camera)
        {
            string hardwareAddress = string.Empty;

            if (camera != null)
            {
                string cameraIpAddress = camera.IpAddress.ToString(false);
                // Delegates to the ONVIF manager with the camera's address and credentials. A null
                // camera gives an empty string.
                hardwareAddress = this.OnvifDiscoveryManager.GetDeviceHardwareId(cameraIpAddress, camera.Login, camera.Password);
            }

            return hardwareAddress;
        }

        /// <summary>
        /// Sends the web request.
        /// </summary>
        /// <param name="requestUrl">Request url.</param>
        /// <param name="cameraLogin">Camera login.</param>
        /// <param name="cameraPassword">Camera password.</param>
        /// <returns>Response.</returns>
        private HttpWebResponse SendWebRequest(Uri requestUrl, string cameraLogin, string cameraPassword)
        {
            HttpWebResponse response = null;

            // A null URL or credential returns null without sending anything.
            if (requestUrl != null && cameraLogin != null && cameraPassword != null)
            {
                try
                {
                    // Create the request.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUrl);

                    // Basic Auth 
                    request.Timeout = WAIT_TIME_REQUEST;
                    // With KeepAlive off, the connection is closed after each request, so every
                    // request opens a new connection.
                    request.KeepAlive = false;
                    string login = cameraLogin;
                    string password = cameraPassword;
                    // Basic credentials are built by hand from the UTF-8 bytes of login, colon and
                    // password in Base64. For login "a" and password "b", "a:b" encodes to "YTpi"
                    // and the header reads "Basic YTpi". The header goes out with the first
                    // request, so no authentication challenge round-trip is needed.
                    string encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(login + ":" + password));
                    request.Headers.Add("Authorization", "Basic " + encoded);
                    CookieContainer myCookieContainer = new CookieContainer();
                    request.CookieContainer = myCookieContainer;
                    request.PreAuthenticate = true;

                    // return result.
                    response = (System.Net.HttpWebResponse)request.GetResponse();
                }
                catch (System.TimeoutException exception)
                {
                    string errorMessage = GetType().Name + " - Method SendWebRequest - A timeout exception for request [" + requestUrl + "] occurs: " + exception.Message;
                    m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                }
                catch (System.ServiceModel.FaultException exception)
                {
                    string errorMessage = GetType().Name + " - Method SendWebRequest - A fault exception for request [" + requestUrl + "] occurs: " + exception.Message;
                    m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                }
                catch (System.ServiceModel.CommunicationException exception)
                {
                    string errorMessage = GetType().Name + " - Method SendWebRequest - A communication exception for request [" + requestUrl + "] occurs: " + exception.Message;
                    m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                }
                catch (WebException exception)
                {
                    string errorMessage = GetType().Name + " - Method SendWebRequest - A web exception for request [" + requestUrl + "] occurs: " + exception.Message;
                    m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                    // WebException is the only exception rethrown. HttpWebRequest raises it for
                    // timeouts, refused connections and error statuses such as 401, so callers can
                    // inspect its message. Every other exception is logged and null is returned.
                    throw;
                }
                catch (Exception exception)
                {
                    string errorMessage = GetType().Name + " - Method SendWebRequest - An exception for request [" + requestUrl + "] occurs: " + exception.Message;
                    m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                }
            }

            return response;
        }

        /// <summary>
        /// Sends the configuration web request.
        /// </summary>
        /// <param name="requestUrl">Request url.</param>
        /// <param name="cameraLogin">Camera login.</param>
        /// <param name="cameraPassword">Camera password.</param>
        /// <returns>Request result.</returns>
        private CameraRequestResult SendConfigurationWebRequest(Uri requestUrl, string cameraLogin, string cameraPassword)
        {
            CameraRequestResult result = CameraRequestResult.NotConfigured;

            if (requestUrl != null && cameraLogin != null && cameraPassword != null)
            {
                try
                {
                    // Send request.
                    HttpWebResponse response = this.SendWebRequest(requestUrl, cameraLogin, cameraPassword);
                    // Only 200 OK or 204 No Content count as Ok200. Any other status that arrives
                    // without an exception gives NotConfigured, and the response is closed either
                    // way to release the connection.
                    if (response != null)
                    {
                        // Evaluate the result.
                        result = response.StatusCode == HttpStatusCode.NoContent || response.StatusCode == HttpStatusCode.OK ?
                            CameraRequestResult.Ok200 : CameraRequestResult.NotConfigured;

                        // Close it.
                        response.Close();
                    }
                }
                catch (WebException exception)
                {
                    // A WebException whose message contains "401" gives Unauthorized401. Any other
                    // WebException leaves the result at NotConfigured.
                    if (exception.Message.Contains(CAMERA_REQUEST_RESULT_UNAUTHORIZED_KEYWORD))
                    {
                        result = CameraRequestResult.Unauthorized401;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the image from camera.
        /// </summary>
        /// <param name="cameraIpAddress">Camera ip address.</param>
        /// <param name="cameraStillImageUrl">Camera still image url.</param>
        /// <param name="cameraLogin">Camera login.</param>
        /// <param name="cameraPassword">Camera password.</param>
        /// <returns>Image.</returns>
        /// <remarks>
        /// Based on Braroren PI camera, this method may take a lot of time before success. 
        /// DO NOT CALL IT ON A MAIN THREAD.
        /// </remarks>
        public BitmapImage GetImageFromCamera(string cameraIpAddress, string cameraStillImageUrl, string cameraLogin, string cameraPassword)
        {
            BitmapImage result = null;

            // A null argument of any kind returns null without a request.
            if (cameraIpAddress != null && cameraStillImageUrl != null && cameraLogin != null && cameraPassword != null)
            {
                // Post a request for camera image.
                Uri requestUrl = new Uri(string.Format(CAMERA_IMAGE_URL, cameraIpAddress, cameraStillImageUrl));

                // Give a try.
                try
                {
                    // Send request.
                    HttpWebResponse response = this.SendWebRequest(requestUrl, cameraLogin, cameraPassword);
                    if (response != null)
                    {
                        // Get the response from the server.
                        Stream receiveStream = response.GetResponseStream();
                        if (receiveStream != null)
                        {
                            // Read the stream.
                            BinaryReader reader = new BinaryReader(receiveStream);

                            // Get the content.
                            MemoryStream memStream = new MemoryStream();
                            // The whole response body is copied into a MemoryStream in 100-byte
                            // reads until Read returns 0. The image size therefore comes from the
                            // end of the stream, not from any declared length.
                            byte[] buffer = new byte[CAMERA_IMAGE_BYTESTOREAD];
                            int byteCount = reader.Read(buffer, 0, CAMERA_IMAGE_BYTESTOREAD);
                            while (byteCount > 0)
                            {
                                memStream.Write(buffer, 0, byteCount);
                                byteCount = reader.Read(buffer, 0, CAMERA_IMAGE_BYTESTOREAD);
                            }

                            // Read image.
                            result = new BitmapImage();
                            result.BeginInit();
                            // The memory stream is rewound before being handed over. Without the
                            // Seek, the decoder would start at the end and find no data.
                            memStream.Seek(0, SeekOrigin.Begin);
                            result.StreamSource = memStream;
                            // Only WebException is caught around this block, so a decoding error
                            // raised here leaves the method. FlagIsCameraConfiguratedForUse
                            // catches it and sets the camera to Unconfigurated.
                            result.EndInit();
                        }

                        // Close it.
                        response.Close();
                    }
                }
                catch (WebException)
                {
                    // TW-58833: Wait for camera to be online.
                }
            }

            return result;
        }

        /// <summary>
        /// Conversions the camera model to camera bo.
        /// </summary>
        /// <param name="cameraModel">The camera model.</param>
        /// <returns></returns>
        private CameraBo ConvertCameraModelToCameraBo(CameraModel cameraModel)
        {
            CameraBo cameraBo = null;

            if (cameraModel != null)
            {
                // Two new Guids are made on every call, so each record saved or removed carries
                // fresh identifiers, while the model's Uuid is passed along separately. The
                // snapshot is converted to bytes, and a null model gives null.
                cameraBo = new CameraBo(
                    Guid.NewGuid(),
                    Guid.NewGuid(),
                    cameraModel.Name,
                    cameraModel.Login,
                    cameraModel.Password,
                    cameraModel.Manufacturer,
                    cameraModel.Reference,
                    cameraModel.Uuid,
                    cameraModel.IpAddress.ToString(true),
                    cameraModel.RemotePort,
                    cameraModel.StillImageUrl,
                    cameraModel.StillImageStreamingType,
                    cameraModel.HighDefinitionStreamingUrl,
                    cameraModel.HighDefinitionStreamingType,
                    cameraModel.LowDefinitionStreamingUrl,
                    cameraModel.LowDefinitionStreamingType,
                    BitmapImageHelper.ToByteArray(cameraModel.Snapshot),
                    cameraModel.ImageSettings);
            }

            return cameraBo;
        }

        /// <summary>
        /// Converts the string value to an Enum one.
        /// </summary>
        /// <typeparam name="TEnum">Enum's type.</typeparam>
        /// <param name="value">String value to convert.</param>
        /// <returns>TEnum's object corresponding to string value.</returns>
        private TEnum ConvertValueAsEnum<TEnum>(String value) where TEnum : struct
        {
            TEnum result;

            try
            {
                // Delegates to MemoryAreaUtils. Any exception is logged with its message and
                // rethrown unchanged, so callers see the original exception.
                result = MemoryAreaUtils.ConvertValueAsEnum<TEnum>(value);
            }
            catch(Exception ex)
            {
                string errorMessage = string.Format("{0} - Method ConvertValueAsEnum - The value throws an exception: {1}", GetType().Name, ex.Message);
                m_Logger.Log(errorMessage, Category.Exception, Priority.High);
                throw;
            }

            return result;
        }

        #endregion
    }
}
