using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    /// <summary>Class DetectorCamerasAssociationView - ViewModel</summary>
    public class DetectorCamerasAssociationViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>The association cameras maximum number (on a detector).</summary>
        private const int ASSOCIATION_CAMERAS_MAX_NUMBER = 2;

        /// <summary>Indicates if the validation state of the associations.</summary>
        private bool m_IsCamerasAssociationValid;

        /// <summary>The delegate command of validation.</summary>
        private DelegateCommand m_ValidationCommand;

        /// <summary>The delegate command of cancel add.</summary>
        private DelegateCommand m_CancelAddCommand;

        /// <summary>The detector.</summary>
        private DetectorModel m_Detector;

        /// <summary>The cameras list.</summary>
        private IList<CameraModel> m_AllCameras;

        #endregion

        #region Constructor

        /// <summary> Initializes a new instance of the <see cref="DetectorCamerasAssociationViewModel" /> class.</summary>
        public DetectorCamerasAssociationViewModel(DetectorModel detector, IList<CameraModel> allCameras)
        {
            if (detector == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'detector' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("detector", "The parameter 'detector' is null");
            }

            if (allCameras == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'allCameras' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("allCameras", "The parameter 'allCameras' is null");
            }

            m_Detector = detector;
            m_AllCameras = allCameras;

            this.CamerasList = new ObservableCollection<CameraModel>();
            this.CamerasToAssociate = new ObservableCollection<CameraModel>();
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the detector.</summary>
        public DetectorModel Detector
        {
            get
            {
                return m_Detector;
            }

            set
            {
                if (value.Equals(m_Detector) == false)
                {
                    m_Detector = value;
                    RaisePropertyChanged(() => this.Detector);
                }
            }
        }

        /// <summary>Gets or sets the associated cameras list from the detector.</summary>
        public IList<CameraModel> CamerasList { get; set; }

        /// <summary>Gets or sets the cameras to associate list from the detector.</summary>
        public IList<CameraModel> CamerasToAssociate { get; set; }

        /// <summary>Gets or sets a value indicating whether cameras association is valid.</summary>
        public bool IsCamerasAssociationValid
        {
            get
            {
                return m_IsCamerasAssociationValid;
            }

            set
            {
                if (value.Equals(m_IsCamerasAssociationValid) == false)
                {
                    m_IsCamerasAssociationValid = value;
                    RaisePropertyChanged(() => this.IsCamerasAssociationValid);
                }
            }
        }

        /// <summary>Gets the validation command.</summary>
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

        /// <summary>Gets cancel add command.</summary>
        public DelegateCommand CancelAddCommand
        {
            get
            {
                if (m_CancelAddCommand == null)
                {
                    m_CancelAddCommand = new DelegateCommand(OnCancelAdd);
                }

                return m_CancelAddCommand;
            }
        }

        #endregion

        #region Private methods

        /// <summary>Initializes this instance.</summary>
        private void Initialize()
        {
            // An empty string stands in for a missing camera so that the Equals test below needs
            // no null check.
            string firstCameraUuid = m_Detector.FirstCamera != null ? m_Detector.FirstCamera.Uuid : string.Empty;
            string secondCameraUuid = m_Detector.SecondCamera != null ? m_Detector.SecondCamera.Uuid : string.Empty;

            // Starts valid because the detector holds at most two cameras. Each change to a
            // checkbox then resets this flag.
            this.IsCamerasAssociationValid = true;

            foreach (CameraModel camera in m_AllCameras)
            {
                camera.ValueChanged += OnGroupSelectionChanged;
                // Setting IsChecked here fires ValueChanged, which re-counts the checked cameras.
                // The handler is attached first, so the validity is recomputed as each camera is
                // pre-checked from the detector's current pair.
                camera.IsChecked = camera.Uuid.Equals(firstCameraUuid) || camera.Uuid.Equals(secondCameraUuid);
                camera.DisplayName = GetCameraDisplayName(camera);
                this.CamerasList.Add(camera);
            }
        }

        /// <summary>Called when view was navigated to.</summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // The list is filled on navigation, not in the constructor. Navigating to the same
            // instance twice would attach the handler again and add every camera a second time.
            Initialize();
        }

        /// <summary>Called when group selection is changed.</summary>
        /// <param name="source">The source object.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnGroupSelectionChanged(object source, object lastValue, object newValue)
        {
            // Valid while at most ASSOCIATION_CAMERAS_MAX_NUMBER (2) cameras are checked, so three
            // picks flag the view invalid; the count is taken over the whole list on every
            // checkbox change.
            this.IsCamerasAssociationValid = this.CamerasList.Count(x => x.IsChecked) <= ASSOCIATION_CAMERAS_MAX_NUMBER;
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
                // Unnamed cameras fall back to "Manufacturer Reference", e.g. "Acme X10". Two such
                // cameras give the same base name.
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

                    // Pads the counter to two digits so suffixes run "- 01" to "- 09", then "- 10"
                    // and up. The loop stops at the first free suffix, e.g. "Acme X10 - 02" when
                    // "- 01" is taken.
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

        /// <summary>Called when cancel add.</summary>
        private void OnCancelAdd()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>Called when validate association.</summary>
        private void OnValidation()
        {
            // Cleared first so that validating twice does not add the checked cameras twice.
            CamerasToAssociate.Clear();

            List<CameraModel> checkedCamerasList = this.CamerasList.Where(x => x.IsChecked).ToList();
            // The order follows CamerasList, so the first checked camera comes first.
            checkedCamerasList.ForEach(x => CamerasToAssociate.Add(x));

            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>Cleanups to dispose resources</summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (this.CamerasList != null)
            {
                // The handler is detached from each camera so that the shared camera models stop
                // calling back into a closed view model.
                this.CamerasList.ToList().ForEach(x =>
                {
                    x.Cleanup();
                    x.ValueChanged -= OnGroupSelectionChanged;
                });
            }
        }

        #endregion
    }
}
