/*
 * Hosts the camera detail page and its printable form. Both navigation and printing take an
 * installation id and a camera UUID, fetch the installation's video device from the configuration
 * service and pick the matching camera. They then build three child view models through the
 * container: information, status and general. Value changes from the information and general
 * children are forwarded to OnValueChanged, which publishes a device-updated event and marks the
 * page as edited. Leaving the page or calling Cleanup detaches those handlers and cleans up the
 * children. Cleanup also drops the service reference and the information and general children.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;


using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

#endregion Namespaces

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    /// <summary> Camera ViewModel </summary>
    public class CameraViewModel : CommonDeviceGenericViewModel
    {
        protected Guid m_InstallationId;
        protected IConfigurationService m_ConfigurationService;
        private LoadingDevice m_Loading;

        #region Nested Viewmodels

        private CameraInformationsViewModel m_CameraInformations;
        private CameraStatusViewModel m_CameraStatus;
        private CameraGeneralViewModel m_CameraGeneralDataContext;

        #endregion Nested Viewmodels

        protected IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        /// <summary>
        /// Camera matched by UUID in the current installation device. It is null when the device or
        /// the UUID was not found, and it is passed to the information and general children.
        /// </summary>
        protected PlugCamera m_CameraFound;

        private String mDeviceNumber;

        #region Props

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

        public CameraInformationsViewModel CameraInformations
        {
            get { return m_CameraInformations; }

            set
            {
                if (!Equals(value, m_CameraInformations))
                {
                    m_CameraInformations = value;
                    RaisePropertyChanged(() => CameraInformations);
                }
            }
        }

        public CameraStatusViewModel CameraStatus
        {
            get { return m_CameraStatus; }

            set
            {
                if (m_CameraStatus != value)
                {
                    m_CameraStatus = value;
                    RaisePropertyChanged(() => CameraStatus);
                }
            }
        }

        public CameraGeneralViewModel CameraGeneralDataContext
        {
            get { return m_CameraGeneralDataContext; }

            set
            {
                if (m_CameraGeneralDataContext != value)
                {
                    m_CameraGeneralDataContext = value;
                    RaisePropertyChanged(() => CameraGeneralDataContext);
                }
            }
        }

        public String DeviceNumber
        {
            get { return mDeviceNumber; }

            set
            {
                if (mDeviceNumber != value)
                {
                    mDeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }
        #endregion Props

        #region Constructor

        public CameraViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                String ex = String.Format("{0} - Constructor - The parameter 'configurationService' is null.", GetType().Name);
                Logger.Log(ex, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService",
                    "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            Loading = LoadingDevice.None;
        }

        #endregion Constructor

        #region Initialize

        protected void Initialize()
        {
            CameraInformations = Container.Resolve<CameraInformationsViewModel>();
            CameraInformations.Initialize(m_InstallationDeviceWithUserParametersVideo, m_CameraFound);
            // The handler is attached after Initialize, so the values Initialize loads into the
            // child are not reported here as edits.
            CameraInformations.ValueChanged += OnValueChanged;

            CameraStatus = Container.Resolve<CameraStatusViewModel>();
            CameraStatus.Initialize(m_InstallationDeviceWithUserParametersVideo);

            CameraGeneralDataContext = Container.Resolve<CameraGeneralViewModel>();
            CameraGeneralDataContext.Initialize(m_InstallationDeviceWithUserParametersVideo, m_CameraFound);
            CameraGeneralDataContext.ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object source, object lastvalue, object newvalue)
        {
            // Neither the source nor the old and new values are used. Every change publishes the
            // device's type as an int together with its address, then sets IsEdited.
            EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)m_InstallationDeviceWithUserParametersVideo.Type, m_InstallationDeviceWithUserParametersVideo.AddressInova));

            IsEdited = true;
        }

        #endregion Initialize

        #region Navigation

        /// <summary> Navigated to.</summary>
        /// <param name="navigationContext"> Context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // Guid.Parse throws if the installationid parameter is not a valid GUID.
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);

                m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);

                // The camera is reset so that one from an earlier navigation is not reused when
                // the device is missing or no camera matches.
                m_CameraFound = null;

                var cameraUuid = navigationContext.Parameters["camerauuid"];

                if (m_InstallationDeviceWithUserParametersVideo != null)
                {
                    IList<PlugCamera> cameras = m_InstallationDeviceWithUserParametersVideo.GetPlugCameras();
                    // This takes the first camera whose UUID equals the parameter by ordinal
                    // string comparison, or null when none matches.
                    m_CameraFound = cameras.FirstOrDefault(x => x.Uuid == cameraUuid);
                }

                // Initialize runs even with no device or camera; in that case the information
                // child loads nothing because its Initialize needs both.
                Initialize();
            }
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            // Handlers from this visit are removed so they do not remain attached when the next
            // navigation resolves and subscribes children again.
            CleanupViewModelChilds();
           
        }

        private void CleanupViewModelChilds()
        {
            if (CameraInformations != null)
            {
                // Unsubscribing before Cleanup stops this child from reaching OnValueChanged
                // afterwards.
                CameraInformations.ValueChanged -= OnValueChanged;
                CameraInformations.Cleanup();
            }

            if (CameraStatus != null)
            {
                CameraStatus.Cleanup();
            }

            if (CameraGeneralDataContext != null)
            {
                CameraGeneralDataContext.ValueChanged -= OnValueChanged;
                CameraGeneralDataContext.Cleanup();
            }
        }

        #endregion Navigation

        #region Dispose

        public override void Cleanup()
        {
            base.Cleanup();

            CleanupViewModelChilds();

            // With the service reference dropped, this instance can no longer load an
            // installation.
            m_ConfigurationService = null;

            CameraInformations = null;

            CameraGeneralDataContext = null;
        }

        #endregion Dispose

        #region SetAsPrintableViewModel

        public override void SetAsPrintableViewModel(IDictionary<String, String> parameters)
        {
            // IsPrinting makes this run only once per instance; later calls are ignored.
            if (!IsPrinting)
            {
                // Loading works as in OnNavigatedTo but reads from a plain dictionary, whose
                // indexer throws KeyNotFoundException for a missing key.
                m_InstallationId = Guid.Parse(parameters["installationid"]);

                m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);

                m_CameraFound = null;

                var cameraUuid = parameters["camerauuid"];

                if (m_InstallationDeviceWithUserParametersVideo != null)
                {
                    IList<PlugCamera> cameras = m_InstallationDeviceWithUserParametersVideo.GetPlugCameras();
                    m_CameraFound = cameras.FirstOrDefault(x => x.Uuid == cameraUuid);
                }

                Initialize();

                if(m_CameraFound != null)
                DeviceNumber = m_CameraFound.DeviceNumber.ToString(CultureInfo.InvariantCulture);

                if (m_CameraFound != null)
                    DeviceName = m_CameraFound.Name;

                // Fallback name joins the localized camera word and the number, e.g. "Camera 3";
                // with no camera and no number DeviceNumber is null and only the camera word is used.
                if (String.IsNullOrEmpty(DeviceName))
                {
                    DeviceName = LocalizationStrings.Camera + " " + DeviceNumber;
                }
           
                // The printing flag is set only after the names are filled, so the guard above
                // blocks any repeat.
                IsPrinting = true;
            }
        }

        #endregion SetAsPrintableViewModel
    }
}
