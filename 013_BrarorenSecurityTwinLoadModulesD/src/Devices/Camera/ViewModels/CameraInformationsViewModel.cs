/*
 * Holds the editable information shown for one camera: its index, name, UUID, model text, name
 * length limit and associated detector list. Initialize fills all of these from a camera record
 * and its installation device. Changes to index, name, UUID and model are reported through
 * ValueChanged before the field is updated, so a subscriber sees both the old and the new value.
 * The name takes part in an edit cycle: Initialize ends with BeginEdit to snapshot it, cancel
 * restores that snapshot, and apply writes the name back to the device and publishes a
 * camera-changed event. Editing is enabled only when the application is connected and the device
 * is loaded.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Linq;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;
using Braroren.Security.TwinLoad.Infrastructure.Events.Camera;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Logging;

#endregion Namespaces

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    public class CameraInformationsViewModel : CommonDeviceViewModel, IEditableObject
    {
        #region Fields

        private int m_CameraDeviceIndex;
        private string m_CameraUuid;
        private string m_CameraName;
        /// <summary>
        /// Snapshot of the name taken by BeginEdit and EndEdit, which CancelEdit restores. Only the
        /// name has such a copy, so cancelling leaves the other properties as they are.
        /// </summary>
        private string m_CameraNameCopy;
        private int m_CameraNameMaxLength;
        private string m_CameraModel;
        private string m_CameraAssociatedDetectors;

        /// <summary>
        /// Device object set by Initialize. It supplies the name length limit and the detector
        /// list, and OnApplyEvent writes the name into it. It stays null if Initialize received a
        /// null argument, and then apply only ends the edit.
        /// </summary>
        private IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        #endregion Fields

        #region Props

        public int CameraDeviceIndex
        {
            get { return m_CameraDeviceIndex; }

            set
            {
                if (value != m_CameraDeviceIndex)
                {
                    // ValueChanged fires before the field changes so handlers receive (this, old,
                    // new); for example, changing the index from 2 to 4 passes 2 and 4.
                    if (ValueChanged != null)
                        ValueChanged(this, m_CameraDeviceIndex, value);
                    m_CameraDeviceIndex = value;
                    RaisePropertyChanged(() => CameraDeviceIndex);
                }
            }
        }

        public String CameraName
        {
            get { return m_CameraName; }

            set
            {
                if (value != m_CameraName)
                {
                    if (ValueChanged != null)
                        ValueChanged(this, m_CameraName, value);
                    m_CameraName = value;
                    RaisePropertyChanged(() => CameraName);
                }
            }
        }

        public String CameraUuid
        {
            get { return m_CameraUuid; }

            set
            {
                if (value != m_CameraUuid)
                {
                    if (ValueChanged !=null)
                        ValueChanged(this, m_CameraUuid, value);

                    m_CameraUuid = value;
                    RaisePropertyChanged(() => CameraUuid);
                }
            }
        }

        public int CameraNameMaxLength
        {
            get { return m_CameraNameMaxLength; }

            set
            {
                // The limit is not reported through ValueChanged, so setting it never reaches a
                // ValueChanged subscriber.
                if (value != m_CameraNameMaxLength)
                {
                    m_CameraNameMaxLength = value;
                    RaisePropertyChanged(() => CameraNameMaxLength);
                }
            }
        }

        public String CameraModel
        {
            get { return m_CameraModel; }

            set
            {
                if (value != m_CameraModel)
                {
                    if (ValueChanged != null)
                        ValueChanged(this, m_CameraModel, value);

                    m_CameraModel = value;
                    RaisePropertyChanged(() => CameraModel);
                }
            }
        }

        public String CameraAssociatedDetectors
        {
            get { return m_CameraAssociatedDetectors; }

            set
            {
                if (value != m_CameraAssociatedDetectors)
                {
                    m_CameraAssociatedDetectors = value;
                    RaisePropertyChanged(() => CameraAssociatedDetectors);
                }
            }
        }

        #endregion Props

        #region Public Methods

        #region ViewModel Specific Methods

        public void BeginEdit()
        {
            m_CameraNameCopy = m_CameraName;
        }

        public void CancelEdit()
        {
            // This goes through the property setter, so a restored value that differs from the
            // current one raises ValueChanged and PropertyChanged just as a user edit would.
            CameraName = m_CameraNameCopy;
        }

        public void EndEdit()
        {
            m_CameraNameCopy = m_CameraName;
        }

        private bool m_IsEnabled;

        public bool IsEnabled
        {
            get { return m_IsEnabled; }

            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }


        /// <summary>
        /// Invoked as (source, old value, new value) by the index, name, UUID and model setters.
        /// When it is null, no notification is sent.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }


        #endregion ViewModel Specific Methods

        public void Initialize(IPluggableDevice003Bo installationDeviceWithUserParametersVideo,PlugCamera cameraFound)
        {
            // Both arguments are required. If either is null, nothing is loaded, IsEnabled keeps
            // its value and no edit snapshot is taken.
            if (installationDeviceWithUserParametersVideo != null && cameraFound != null)
            {
                m_InstallationDeviceWithUserParametersVideo = installationDeviceWithUserParametersVideo;

                CameraDeviceIndex = cameraFound.DeviceIndex;
                CameraName = cameraFound.Name;
                CameraUuid = cameraFound.Uuid;
                // The model text is the manufacturer and the reference separated by a space; for
                // example, "M" and "R20" give "M R20".
                CameraModel = String.Format("{0} {1}", cameraFound.Manufacturer, cameraFound.Reference);
                CameraNameMaxLength = m_InstallationDeviceWithUserParametersVideo.NameCameraMaxLength();

                var detectorsIndex = installationDeviceWithUserParametersVideo.GetCameraAssociatedDetectors(CameraDeviceIndex);
                // Detector indexes are joined with a comma and a space, so 3 and 7 give "3, 7". An
                // empty list shows the localized word for none.
                CameraAssociatedDetectors = detectorsIndex.Count == 0 ? LocalizationStrings.None : String.Join<byte>(", ", detectorsIndex.ToArray());

                SetConnectionMode();

                // This runs last so the snapshot holds the name just loaded, and a later cancel
                // returns to the device's value.
                BeginEdit();
            }
        }

        private void SetConnectionMode()
        {
            var isConnected = CheckIfIsConnectedMode();
            var isDeviceLoaded = m_InstallationDeviceWithUserParametersVideo != null &&
                       m_InstallationDeviceWithUserParametersVideo.Loaded;

            // Editing requires both the connected mode reported by the base class and a device
            // that exists and is loaded.
            this.IsEnabled = isConnected && isDeviceLoaded;
        }

        #endregion Public Methods

        #region Apply / Cancel

        protected override void OnApplyEvent()
        {
            // The name is snapshotted first, so a later cancel keeps the applied name rather than
            // the one originally loaded.
            EndEdit();

            if (m_InstallationDeviceWithUserParametersVideo != null)
            {
                // A null or empty name is stored as an empty string. The event carries the UUID so
                // listeners can tell which camera was renamed.
                m_InstallationDeviceWithUserParametersVideo.SetNameCamera(CameraDeviceIndex, String.IsNullOrEmpty(CameraName) ? String.Empty : CameraName);
                EventAggregator.GetEvent<CameraChangedEvent>().Publish(new CameraChangedEventArgs(CameraUuid, CameraName));
            }
        }

        protected override void OnCancelEvent()
        {
            CancelEdit();
        }

        #endregion Apply / Cancel
    }
}
