using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models
{
    /// <summary>Class DetectorModel - Data Model</summary>
    public class DetectorModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>The device inova id.</summary>
        private string m_DeviceInovaId;

        /// <summary>The device number.</summary>
        private int m_DeviceIndex;

        /// <summary>The device name.</summary>
        private string m_DeviceName;

        /// <summary>The first associated camera of this detector.</summary>
        private CameraModel m_FirstCamera;

        /// <summary>The second associated camera of this detector.</summary>
        private CameraModel m_SecondCamera;

        /// <summary>The all cameras list.</summary>
        private IList<CameraModel> m_AllCameras;

        /// <summary>The language changed token.</summary>
        private SubscriptionToken m_LanguageChangedToken;

        #endregion

        #region Public Properties

        /// <summary>Gets or sets the device inova id.</summary>
        public string DeviceInovaId
        {
            get
            {
                return m_DeviceInovaId;
            }
            set
            {
                if (value != m_DeviceInovaId)
                {
                    m_DeviceInovaId = value;
                    RaisePropertyChanged(() => this.DeviceInovaId);
                }
            }
        }

        /// <summary>Gets or sets the device index.</summary>
        public int DeviceIndex
        {
            get
            {
                return m_DeviceIndex;
            }

            set
            {
                if (value != m_DeviceIndex)
                {
                    m_DeviceIndex = value;
                    RaisePropertyChanged(() => this.DeviceIndex);
                    RaisePropertyChanged(() => this.DeviceNumber);
                }
            }
        }

        /// <summary>Gets the device number.</summary>
        public int DeviceNumber
        {
            get
            {
                // DeviceNumber is one-based for display, so index 0 shows as "Detector 1".
                // Changing DeviceIndex therefore also raises DeviceNumber.
                return this.DeviceIndex + 1;
            }
        }

        /// <summary>Gets or sets the device name.</summary>
        public string DeviceName
        {
            get
            {
                // A null or empty stored name falls back to the localized default. The getter
                // never returns empty, and setting an empty name restores the default.
                if (string.IsNullOrEmpty(m_DeviceName))
                {
                    return GetDefaultDetectorName();
                }
                else
                {
                    return m_DeviceName;
                }
            }
            set
            {
                if (value != m_DeviceName)
                {
                    m_DeviceName = value;
                    RaisePropertyChanged(() => this.DeviceName);
                }
            }
        }

        /// <summary>Gets the first associated camera of this detector.</summary>
        public CameraModel FirstCamera
        {
            get
            {
                return m_FirstCamera;
            }

            private set
            {
                if (value != m_FirstCamera)
                {
                    m_FirstCamera = value;
                    RaisePropertyChanged(() => this.FirstCamera);
                    // The name and visibility are derived from the camera, so they are raised with
                    // it. The setter is private so that changes go through the Edit methods, which
                    // keep the counts right.
                    RaisePropertyChanged(() => this.FirstCameraName);
                    RaisePropertyChanged(() => this.IsFirstCameraVisible);
                }
            }
        }

        /// <summary>Gets the name of the camera.</summary>
        public string FirstCameraName
        {
            get
            {
                return GetCameraDisplayName(this.FirstCamera);
            }
        }

        /// <summary>Gets a value indicating whether the first camera is visible (no camera association).</summary>
        public bool IsFirstCameraVisible
        {
            get
            {
                return this.FirstCamera != null;
            }
        }

        /// <summary>Gets the second associated camera of this detector.</summary>
        public CameraModel SecondCamera
        {
            get
            {
                return m_SecondCamera;
            }

            private set
            {
                if (value != m_SecondCamera)
                {
                    m_SecondCamera = value;
                    RaisePropertyChanged(() => this.SecondCamera);
                    RaisePropertyChanged(() => this.SecondCameraName);
                    RaisePropertyChanged(() => this.IsSecondCameraVisible);
                }
            }
        }

        /// <summary>Gets the name of the camera.</summary>
        public string SecondCameraName
        {
            get
            {
                return GetCameraDisplayName(this.SecondCamera);
            }
        }

        /// <summary>Gets a value indicating whether the second camera is visible (no camera association).</summary>
        public bool IsSecondCameraVisible
        {
            get
            {
                return this.SecondCamera != null;
            }
        }

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="DetectorModel" /> class.</summary>
        /// <param name="deviceInovaId">The device inova id.</param>
        /// <param name="deviceIndex">The device index.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="firstCamera">The first camera.</param>
        /// <param name="secondCamera">The second camera.</param>
        /// <param name="allCameras">All cameras.</param>
        public DetectorModel(string deviceInovaId, int deviceIndex, string deviceName, CameraModel firstCamera, CameraModel secondCamera, IList<CameraModel> allCameras)
        {
            if (deviceInovaId == null)
            {
                string message = this.GetType().Name + " - Constructor DetectorModel - The parameter 'deviceInovaId' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("deviceInovaId", "The parameter 'deviceInovaId' is null");
            }

            if (deviceName == null)
            {
                string message = this.GetType().Name + " - Constructor DetectorModel - The parameter 'deviceName' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("deviceName", "The parameter 'deviceName' is null");
            }

            if (allCameras == null)
            {
                string message = this.GetType().Name + " - Constructor DetectorModel - The parameter 'allCameras' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("allCameras", "The parameter 'allCameras' is null");
            }

            m_AllCameras = allCameras;

            this.DeviceInovaId = deviceInovaId;
            this.DeviceIndex = deviceIndex;
            this.DeviceName = deviceName;
            this.FirstCamera = firstCamera;
            this.SecondCamera = secondCamera;
            // This subscription is released only by Cleanup, so every DetectorModel must be
            // cleaned up to stop receiving culture events.
            m_LanguageChangedToken = this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        #endregion

        #region Public methods

        /// <summary>Assigns a camera to the first detector's association.</summary>
        /// <param name="camera">The camera.</param>
        public void EditFirstCameraAssociation(CameraModel camera)
        {
            // Remove 1 given the association views removed
            if (this.FirstCamera != null && this.FirstCamera.Equals(camera) == false)
            {
                 this.FirstCamera.CameraAssociatedDetectors -= 1;
            }

            // Add 1 given the association views added
            if (camera != null && camera.Equals(this.FirstCamera) == false)
            {
                camera.CameraAssociatedDetectors += 1;
            }

            this.FirstCamera = camera;
        }

        /// <summary>Assigns a camera to the second detector's association.</summary>
        /// <param name="camera">The camera.</param>
        public void EditSecondCameraAssociation(CameraModel camera)
        {
            // Remove 1 given the association views removed
            if (this.SecondCamera != null && this.SecondCamera.Equals(camera) == false)
            {
                 this.SecondCamera.CameraAssociatedDetectors -= 1;
            }

            // Add 1 given the association views added
            if (camera != null && camera.Equals(this.SecondCamera) == false)
            {
                camera.CameraAssociatedDetectors += 1;
            }

            this.SecondCamera = camera;
        }

        /// <summary>Called when culture info is changed.</summary>
        /// <param name="obj">The obj.</param>
        private void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // The name is re-raised when the culture changes so that default names pick up the new
            // language's "Detector" word.
            RaisePropertyChanged(() => this.DeviceName);
        }

        /// <summary>Gets the default detector name by language plus index.</summary>
        private string GetDefaultDetectorName()
        {
            // Invariant culture keeps the number free of culture-specific digit formatting, e.g.
            // "Detector 3".
            return LocalizationStrings.Detector + " " + this.DeviceNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Gets the camera display name.</summary>
        /// <param name="camera">The camera.</param>
        private string GetCameraDisplayName(CameraModel camera)
        {
            string result = string.Empty;

            if (camera != null)
            {
                result = string.IsNullOrEmpty(camera.Name) ? GetCameraCustomName(camera) : camera.Name;
            }

            return result;
        }

        /// <summary>Gets the camera custom name.</summary>
        /// <param name="camera">The camera.</param>
        private string GetCameraCustomName(CameraModel camera)
        {
            string cameraName = camera.Name;

            // Test if the camera name is null or empty and get the custom name (Manufacturer + Reference)
            if (string.IsNullOrEmpty(camera.Name))
            {
                cameraName = string.Format("{0} {1}", camera.Manufacturer, camera.Reference);
            }

            // Test if the camera name corresponds already to an other camera name
            if (m_AllCameras.Any(x => x.Name == cameraName))
            {
                bool toContinue = true;
                int i = 1;

                while (toContinue)
                {
                    string nameToSearch = cameraName + " - ";

                    if (i < 10)
                    {
                        nameToSearch += "0";
                    }

                    nameToSearch += i;

                    if (m_AllCameras.Any(x => x.Name == nameToSearch))
                    {
                        i++;
                    }
                    else
                    {
                        toContinue = false;
                        cameraName = nameToSearch;
                    }
                }
            }
            
            return cameraName;
        }

        /// <summary>Navigate to the configuration view.</summary>
        public void NavigateToConfigurationView()
        {
            this.EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Publish(new Tuple<int, string>(5, this.DeviceInovaId));
        }

        #endregion

        #region IDisposable implementation

        /// <summary>Cleanups to dispose resources</summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // The token is null only if construction failed before subscribing, in which case
            // there is nothing to unsubscribe.
            if (m_LanguageChangedToken != null)
            {
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }

        #endregion
    }
}
