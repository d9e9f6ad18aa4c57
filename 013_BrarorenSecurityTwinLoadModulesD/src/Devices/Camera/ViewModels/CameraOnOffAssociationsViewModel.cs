/*
 * Builds four editable camera association settings from the video user parameters of a pluggable
 * installation device, writes the user's edits back to that device, and keeps the settings' texts
 * in step with the current culture. Two settings are "on" associations for the armed states and
 * two are "off" associations for the stopped states. Initialize must run first: it fills the two
 * shared association-type tables, builds each setting from the device's stored type, zones and
 * camera index, adds the settings to Parameters, enables or disables them by connection state, and
 * starts editing on each with change forwarding. OnApplyEvent ends the edits and copies each
 * setting's selected type, checked zones and camera index into the matching association on the
 * device. OnCancelEvent rolls the edits back, culture changes relabel everything in place, and
 * Cleanup unsubscribes from the settings and drops them.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    /// <summary>
    /// This view model handles the camera on and off associations.
    /// </summary>
    public class CameraOnOffAssociationsViewModel : CommonDeviceViewModel
    {
        #region Private members
        /// <summary>
        /// Resolved once in the constructor and read only in Initialize, for the same-local-network
        /// flag.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Backing field for IsSameLocalNetworkAsInstallation, copied from the configuration
        /// service when Initialize succeeds.
        /// </summary>
        private bool m_IsSameLocalNetworkAsInstallation;

        /// <summary>
        /// Set by Initialize and possibly null. If it is null, no settings are built, and
        /// SetConnectionMode also uses it through its Loaded flag.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// Source of the ArmedSystem1/2 and StoppedSystem1/2 associations read in Initialize and
        /// the target they are written back to in OnApplyEvent. OnApplyEvent dereferences it only
        /// under a non-null setting, and a setting is non-null only when this field was non-null in
        /// Initialize.
        /// </summary>
        private IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        /// <summary>
        /// The four settings are null until Initialize receives all three inputs, and they are null
        /// again after Cleanup. Every method that touches them checks each one separately.
        /// </summary>
        private CameraOnOrOffAssociationViewModel m_ArmedSystem1Setting;
        private CameraOnOrOffAssociationViewModel m_ArmedSystem2Setting;
        private CameraOnOrOffAssociationViewModel m_StoppedSystem1Setting;
        private CameraOnOrOffAssociationViewModel m_StoppedSystem2Setting;

        /// <summary>
        /// Combo-box label tables keyed by combo index: 0 to 6 for on types and 0 to 3 for off
        /// types. The same table instance is handed to every setting of its kind, and both tables
        /// are relabeled in place on culture change.
        /// </summary>
        private ObservableDictionary<int, string> m_OnAssociationTypes;
        private ObservableDictionary<int, string> m_OffAssociationTypes;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the device is in same network than the device.
        /// </summary>
        /// <value>
        /// <c>true</c> if the device is in same network than the device; otherwise, <c>false</c>.
        /// </value>
        public bool IsSameLocalNetworkAsInstallation
        {
            get
            {
                return m_IsSameLocalNetworkAsInstallation;
            }
            set
            {
                // Raises PropertyChanged only when the value really changes, so setting it again
                // to the same value notifies nothing.
                if (!value.Equals(m_IsSameLocalNetworkAsInstallation))
                {
                    m_IsSameLocalNetworkAsInstallation = value;
                    RaisePropertyChanged(() => IsSameLocalNetworkAsInstallation);
                }
            }
        }

        /// <summary>
        /// Gets Parameters.
        /// </summary>
        /// <value>
        /// Parameters.
        /// </value>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Sets the detect value change method.
        /// Used to detect unsaved changes from dialog.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion 

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraOnOffAssociationsViewModel"/> class.
        /// </summary>
        public CameraOnOffAssociationsViewModel()
        {
            // Resolved through the view model's Container at construction. Initialize reads from
            // it, so it must be available before Initialize is called.
            m_ConfigurationService = Container.Resolve<IConfigurationService>();

            // An observable collection, so anything bound to it sees the settings as Initialize
            // adds them.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();

            // Created empty here and filled only by InitializeAssociationTypes during a successful
            // Initialize.
            m_OnAssociationTypes = new ObservableDictionary<int, string>();
            m_OffAssociationTypes = new ObservableDictionary<int, string>();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the view model with the alarm system, the video installation device and the cameras.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="installationDeviceWithUserParametersVideo">The installation device holding the video user parameters.</param>
        /// <param name="allCameras">All cameras.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPluggableDevice003Bo installationDeviceWithUserParametersVideo, IList<CameraModel> allCameras)
        {
            m_AlarmSystem = alarmSystem;
            m_InstallationDeviceWithUserParametersVideo = installationDeviceWithUserParametersVideo;

            // All three inputs are required. If any of them is null, no setting is built, but
            // SetConnectionMode and the edit loop below still run over whatever Parameters holds.
            if (m_AlarmSystem != null
                && m_InstallationDeviceWithUserParametersVideo != null
                && allCameras != null)
            {
                // Copied from the configuration service once, at initialization time. It is not
                // refreshed later.
                IsSameLocalNetworkAsInstallation = m_ConfigurationService.IsSameLocalNetworkAsInstallation;

                // The alarm system's working zone count is read once and passed to each of the
                // four InitializePartiallyActiveZones calls.
                int m_ActiveAlarmZonesCount = m_AlarmSystem.WorkingZonesNumber;

                // The tables must be filled before the InitializeCameraOnOrOffAssociation calls
                // below, because each setting receives one of these tables as its combo values.
                InitializeAssociationTypes();

                // First on setting
                int onIndex = GetOnAssociationTypeIndex(m_InstallationDeviceWithUserParametersVideo.ArmedSystem1.OnAssociationType);
                // InitializePartiallyActiveZones fills this map from the device's stored
                // AssociatedZones. InitializeCameraOnOrOffAssociation then re-keys it by position
                // for the setting.
                IDictionary<NumberGroup, CheckItemValueViewModel> armedSystem1AlarmZones = new Dictionary<NumberGroup, CheckItemValueViewModel>();
                InitializePartiallyActiveZones(m_AlarmSystem, m_InstallationDeviceWithUserParametersVideo.ArmedSystem1.AssociatedZones, m_ActiveAlarmZonesCount, armedSystem1AlarmZones);
                int cameraIndex = m_InstallationDeviceWithUserParametersVideo.ArmedSystem1.CameraDeviceIndex;
                // CameraDeviceIndex counts from 1, and 0 means no camera. For example, a stored
                // index of 3 selects allCameras[2], while a stored index of 0 yields null.
                CameraModel cameraAssociated = cameraIndex == 0 ? null : allCameras[cameraIndex - 1];
                // Passing true selects the on-type table, and onIndex (0 to 6) preselects the
                // combo entry that matches the stored on type.
                m_ArmedSystem1Setting = InitializeCameraOnOrOffAssociation(LocalizationStrings.CameraOnOffAssociationsArmedSystem1, LocalizationStrings.CameraOnOffAssociationsArmedSystem1Description, LocalizationStrings.CameraOnOffAssociationsTypeChoice, true, onIndex, armedSystem1AlarmZones, cameraAssociated, allCameras);
                // The check manager title is set after construction and is set again in
                // UpdateLocalization when the culture changes.
                m_ArmedSystem1Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
                // The settings are added in a fixed order: armed 1, armed 2, stopped 1, stopped 2.
                // That is the order in which they appear in Parameters and are iterated
                // everywhere.
                Parameters.Add(m_ArmedSystem1Setting);

                // Second on setting
                onIndex = GetOnAssociationTypeIndex(m_InstallationDeviceWithUserParametersVideo.ArmedSystem2.OnAssociationType);
                IDictionary<NumberGroup, CheckItemValueViewModel> armedSystem2AlarmZones = new Dictionary<NumberGroup, CheckItemValueViewModel>();
                InitializePartiallyActiveZones(m_AlarmSystem, m_InstallationDeviceWithUserParametersVideo.ArmedSystem2.AssociatedZones, m_ActiveAlarmZonesCount, armedSystem2AlarmZones);
                cameraIndex = m_InstallationDeviceWithUserParametersVideo.ArmedSystem2.CameraDeviceIndex;
                // Uses the same 1-based lookup as the first setting, applied to the second armed
                // association.
                cameraAssociated = cameraIndex == 0 ? null : allCameras[cameraIndex - 1];
                m_ArmedSystem2Setting = InitializeCameraOnOrOffAssociation(LocalizationStrings.CameraOnOffAssociationsArmedSystem2, LocalizationStrings.CameraOnOffAssociationsArmedSystem2Description, LocalizationStrings.CameraOnOffAssociationsTypeChoice, true, onIndex, armedSystem2AlarmZones, cameraAssociated, allCameras);
                m_ArmedSystem2Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
                Parameters.Add(m_ArmedSystem2Setting);

                // First off setting
                int offIndex = GetOffAssociationTypeIndex(m_InstallationDeviceWithUserParametersVideo.StoppedSystem1.OffAssociationType);
                // The stopped associations build their zone maps the same way, from StoppedSystem1
                // and StoppedSystem2.
                IDictionary<NumberGroup, CheckItemValueViewModel> stoppedSystem1AlarmZones = new Dictionary<NumberGroup, CheckItemValueViewModel>();
                InitializePartiallyActiveZones(m_AlarmSystem, m_InstallationDeviceWithUserParametersVideo.StoppedSystem1.AssociatedZones, m_ActiveAlarmZonesCount, stoppedSystem1AlarmZones);
                cameraIndex = m_InstallationDeviceWithUserParametersVideo.StoppedSystem1.CameraDeviceIndex;
                cameraAssociated = cameraIndex == 0 ? null : allCameras[cameraIndex - 1];
                // Passing false selects the off-type table, and offIndex comes from
                // GetOffAssociationTypeIndex, in the range 0 to 3.
                m_StoppedSystem1Setting = InitializeCameraOnOrOffAssociation(LocalizationStrings.CameraOnOffAssociationsStoppedSystem1, LocalizationStrings.CameraOnOffAssociationsStoppedSystem1Description, LocalizationStrings.CameraOnOffAssociationsTypeChoice, false, offIndex, stoppedSystem1AlarmZones, cameraAssociated, allCameras);
                m_StoppedSystem1Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
                Parameters.Add(m_StoppedSystem1Setting);

                // Second off setting
                offIndex = GetOffAssociationTypeIndex(m_InstallationDeviceWithUserParametersVideo.StoppedSystem2.OffAssociationType);
                IDictionary<NumberGroup, CheckItemValueViewModel> stoppedSystem2AlarmZones = new Dictionary<NumberGroup, CheckItemValueViewModel>();
                InitializePartiallyActiveZones(m_AlarmSystem, m_InstallationDeviceWithUserParametersVideo.StoppedSystem2.AssociatedZones, m_ActiveAlarmZonesCount, stoppedSystem2AlarmZones);
                cameraIndex = m_InstallationDeviceWithUserParametersVideo.StoppedSystem2.CameraDeviceIndex;
                cameraAssociated = cameraIndex == 0 ? null : allCameras[cameraIndex - 1];
                m_StoppedSystem2Setting = InitializeCameraOnOrOffAssociation(LocalizationStrings.CameraOnOffAssociationsStoppedSystem2, LocalizationStrings.CameraOnOffAssociationsStoppedSystem2Description, LocalizationStrings.CameraOnOffAssociationsTypeChoice, false, offIndex, stoppedSystem2AlarmZones, cameraAssociated, allCameras);
                m_StoppedSystem2Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
                Parameters.Add(m_StoppedSystem2Setting);
            }

            // Runs on every Initialize call, even when the inputs were null. In that case its own
            // checks make the enabled state false.
            SetConnectionMode();

            // Parameters management
            Parameters.ToList().ForEach(x =>
            {
                // BeginEdit starts an edit on each setting; EndEdit in OnApplyEvent and CancelEdit
                // in OnCancelEvent close it. Every edit is then reported to OnValueChanged.
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });
        }

        /// <summary>
        /// Updates the cameras of each association.
        /// </summary>
        /// <param name="allCameras">All cameras.</param>
        public void UpdateCameras(IList<CameraModel> allCameras)
        {
            // A null camera list is ignored. Each setting is checked separately because all four
            // are null before a successful Initialize and after Cleanup.
            if (allCameras != null)
            {
                if (m_ArmedSystem1Setting != null)
                {
                    m_ArmedSystem1Setting.UpdateCameras(allCameras);
                }
                if (m_ArmedSystem2Setting != null)
                {
                    m_ArmedSystem2Setting.UpdateCameras(allCameras);
                }
                if (m_StoppedSystem1Setting != null)
                {
                    m_StoppedSystem1Setting.UpdateCameras(allCameras);
                }
                if (m_StoppedSystem2Setting != null)
                {
                    m_StoppedSystem2Setting.UpdateCameras(allCameras);
                }
            }
        }

        /// <summary>
        /// Called on user desire to save the device.
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Edits are ended before any value is read, so the values read below are the committed
            // ones.
            Parameters.ToList().ForEach(x => x.EndEdit());

            // Set user value in device and in boxing
            if (m_ArmedSystem1Setting != null)
            {
                // Read-modify-write: the association is fetched, updated and then assigned back to
                // the device property. Assigning it back is what stores the change when the
                // property hands out a copy.
                PlugCameraOnAssociation armedSystem1 = m_InstallationDeviceWithUserParametersVideo.ArmedSystem1;

                // GetOnAssociationType converts the selected combo index back into an on type. It
                // reverses GetOnAssociationTypeIndex, which produced the initial index.
                armedSystem1.OnAssociationType = m_ArmedSystem1Setting.GetOnAssociationType(m_ArmedSystem1Setting.SelectedValueIndex);
                // ConvertCheckItemsToBinaryZoneContainer turns the setting's checked zone groups
                // into the zone container type that the device field holds.
                armedSystem1.AssociatedZones = ConvertCheckItemsToBinaryZoneContainer(m_ArmedSystem1Setting.CheckManager.Groups);
                // The index is narrowed to byte to match the device field. It follows the same
                // numbering that Initialize read, where 0 means no camera.
                armedSystem1.CameraDeviceIndex = (byte)m_ArmedSystem1Setting.SelectedCameraIndex;

                m_InstallationDeviceWithUserParametersVideo.ArmedSystem1 = armedSystem1;
            }

            if (m_ArmedSystem2Setting != null)
            {
                PlugCameraOnAssociation armedSystem2 = m_InstallationDeviceWithUserParametersVideo.ArmedSystem2;

                // Same write-back as the first armed association, applied to ArmedSystem2.
                armedSystem2.OnAssociationType = m_ArmedSystem2Setting.GetOnAssociationType(m_ArmedSystem2Setting.SelectedValueIndex);
                armedSystem2.AssociatedZones = ConvertCheckItemsToBinaryZoneContainer(m_ArmedSystem2Setting.CheckManager.Groups);
                armedSystem2.CameraDeviceIndex = (byte)m_ArmedSystem2Setting.SelectedCameraIndex;

                m_InstallationDeviceWithUserParametersVideo.ArmedSystem2 = armedSystem2;
            }

            if (m_StoppedSystem1Setting != null)
            {
                PlugCameraOffAssociation stoppedSystem1 = m_InstallationDeviceWithUserParametersVideo.StoppedSystem1;

                // Stopped associations use GetOffAssociationType, because they store an off type
                // rather than an on type.
                stoppedSystem1.OffAssociationType = m_StoppedSystem1Setting.GetOffAssociationType(m_StoppedSystem1Setting.SelectedValueIndex);
                stoppedSystem1.AssociatedZones = ConvertCheckItemsToBinaryZoneContainer(m_StoppedSystem1Setting.CheckManager.Groups);
                stoppedSystem1.CameraDeviceIndex = (byte)m_StoppedSystem1Setting.SelectedCameraIndex;

                m_InstallationDeviceWithUserParametersVideo.StoppedSystem1 = stoppedSystem1;
            }

            if (m_StoppedSystem2Setting != null)
            {
                PlugCameraOffAssociation stoppedSystem2 = m_InstallationDeviceWithUserParametersVideo.StoppedSystem2;

                // Same write-back as the first stopped association, applied to StoppedSystem2.
                stoppedSystem2.OffAssociationType = m_StoppedSystem2Setting.GetOffAssociationType(m_StoppedSystem2Setting.SelectedValueIndex);
                stoppedSystem2.AssociatedZones = ConvertCheckItemsToBinaryZoneContainer(m_StoppedSystem2Setting.CheckManager.Groups);
                stoppedSystem2.CameraDeviceIndex = (byte)m_StoppedSystem2Setting.SelectedCameraIndex;

                m_InstallationDeviceWithUserParametersVideo.StoppedSystem2 = stoppedSystem2;
            }
        }

        /// <summary>
        /// Called on user decide to cancel changes on the device.
        /// </summary>
        protected override void OnCancelEvent()
        {
            // CancelEdit restores each setting to the value it had at BeginEdit.
            // UpdateOnOffAssociationsValues then pushes the label tables into the settings again
            // so the displayed entries match the restored values.
            Parameters.ToList().ForEach(x => x.CancelEdit());

            // Set user value in boxing (for table updating)
            UpdateOnOffAssociationsValues();
        }
        #endregion

        #region Private methodes

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Editing is enabled only when the view is in connected mode and both the alarm system
            // and the video device exist and report Loaded. Otherwise all parameters are
            // read-only.
            bool isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded
                                                             && m_InstallationDeviceWithUserParametersVideo != null && m_InstallationDeviceWithUserParametersVideo.Loaded;
            // The same flag is applied to every parameter. No setting is enabled on its own.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        /// <summary>
        /// Initializes on and off association types.
        /// </summary>
        private void InitializeAssociationTypes()
        {
            // Keys are combo indexes and must match the numbers returned by
            // GetOnAssociationTypeIndex. For example, Armed maps to 2, and key 2 carries the armed
            // label.
            m_OnAssociationTypes.Add(0, LocalizationStrings.CameraOnOffAssociationsInactive);
            m_OnAssociationTypes.Add(1, LocalizationStrings.CameraOnOffAssociationsArmedPresence);
            m_OnAssociationTypes.Add(2, LocalizationStrings.CameraOnOffAssociationsArmed);
            m_OnAssociationTypes.Add(3, LocalizationStrings.CameraOnOffAssociationsArmedPartial1);
            m_OnAssociationTypes.Add(4, LocalizationStrings.CameraOnOffAssociationsArmedPartial2);
            m_OnAssociationTypes.Add(5, LocalizationStrings.CameraOnOffAssociationsArmedZone);
            m_OnAssociationTypes.Add(6, LocalizationStrings.CameraOnOffAssociationsAllTypes);

            // The off table uses keys 0 to 3, matching GetOffAssociationTypeIndex. Its inactive
            // and all-types entries reuse the same strings as the on table.
            m_OffAssociationTypes.Add(0, LocalizationStrings.CameraOnOffAssociationsInactive);
            m_OffAssociationTypes.Add(1, LocalizationStrings.CameraOnOffAssociationsStopped);
            m_OffAssociationTypes.Add(2, LocalizationStrings.CameraOnOffAssociationsStoppedZone);
            m_OffAssociationTypes.Add(3, LocalizationStrings.CameraOnOffAssociationsAllTypes);
        }

        /// <summary>
        /// Gets the on association type index.
        /// </summary>
        /// <param name="onAssociationType">Type of the on association.</param>
        /// <returns></returns>
        private int GetOnAssociationTypeIndex(PlugCameraOnAssociationType onAssociationType)
        {
            // Maps each on type to its combo index from 0 to 6. Any value not listed falls into
            // default and shows as index 0, the inactive entry.
            switch (onAssociationType)
            {
                case PlugCameraOnAssociationType.Inactive:
                    return 0;
                case PlugCameraOnAssociationType.ArmedPresence:
                    return 1;
                case PlugCameraOnAssociationType.Armed:
                    return 2;
                case PlugCameraOnAssociationType.ArmedPartial1:
                    return 3;
                case PlugCameraOnAssociationType.ArmedPartial2:
                    return 4;
                case PlugCameraOnAssociationType.ArmedZone:
                    return 5;
                case PlugCameraOnAssociationType.AllTypes:
                    return 6;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the off association type index.
        /// </summary>
        /// <param name="offAssociationType">Type of the off association.</param>
        /// <returns></returns>
        private int GetOffAssociationTypeIndex(PlugCameraOffAssociationType offAssociationType)
        {
            // Maps each off type to its combo index from 0 to 3. Any value not listed falls into
            // default and shows as index 0.
            switch (offAssociationType)
            {
                case PlugCameraOffAssociationType.Inactive:
                    return 0;
                case PlugCameraOffAssociationType.Stopped:
                    return 1;
                case PlugCameraOffAssociationType.StoppedZone:
                    return 2;
                case PlugCameraOffAssociationType.AllTypes:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Initializes the camera on or off association.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="comboboxHeader">The combobox header.</param>
        /// <param name="isOnAssociation">if set to <c>true</c> [is on association].</param>
        /// <param name="associationTypeIndex">Index of the association type.</param>
        /// <param name="associatedZones">The associated zones.</param>
        /// <param name="associatedCamera">The associated camera.</param>
        /// <param name="allCameras">All cameras.</param>
        /// <returns></returns>
        private CameraOnOrOffAssociationViewModel InitializeCameraOnOrOffAssociation(string title
                                                                                    , string description
                                                                                    , string comboboxHeader
                                                                                    , bool isOnAssociation
                                                                                    , int associationTypeIndex
                                                                                    , IDictionary<NumberGroup, CheckItemValueViewModel> associatedZones
                                                                                    , CameraModel associatedCamera
                                                                                    , IList<CameraModel> allCameras)
        {
            // Re-keys the zone entries by position. The values of associatedZones are taken in
            // enumeration order and numbered 0 to n-1, so three zones become keys 0, 1 and 2, and
            // the group keys are dropped.
            ObservableDictionary<int, CheckItemValueViewModel> zones = new ObservableDictionary<int, CheckItemValueViewModel>();
            List<CheckItemValueViewModel> orderedZones = associatedZones.Values.ToList();
            for (int i = 0; i < orderedZones.Count(); i++)
            {
                zones.Add(i, orderedZones[i]);
            }

            // Chooses the shared table instance itself, so later in-place relabeling of that table
            // affects every setting of the same kind.
            ObservableDictionary<int, string> associationsType = isOnAssociation ? m_OnAssociationTypes : m_OffAssociationTypes;
            // Builds the setting from the labels, the preselected type index, the on/off flag, the
            // chosen table, the positional zones, the preselected camera (possibly null) and the
            // full camera list.
            return new CameraOnOrOffAssociationViewModel(title, description, comboboxHeader, associationTypeIndex, isOnAssociation, associationsType, zones, associatedCamera, allCameras);
        }
        #endregion

        #region Override from BrarorenViewModelBase

        /// <summary>
        /// Called when on culture info changed.
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Runs all relabeling when the culture changes. The selections and zone states
            // themselves are not rebuilt.
            UpdateLocalization();
        }

        /// <summary>
        /// Updates the localization.
        /// </summary>
        private void UpdateLocalization()
        {
            // Updates title and description
            UpdateTitlesAndDescriptions();

            // Updates values
            UpdateValues();

            // Change checkmanager titles
            if (m_ArmedSystem1Setting != null)
            {
                // Refreshed last, after titles and values. Each setting is guarded because none of
                // them exist before a successful Initialize.
                m_ArmedSystem1Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
            }
            if (m_ArmedSystem2Setting != null)
            {
                m_ArmedSystem2Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
            }
            if (m_StoppedSystem1Setting != null)
            {
                m_StoppedSystem1Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
            }
            if (m_StoppedSystem2Setting != null)
            {
                m_StoppedSystem2Setting.CheckManagerTitle = LocalizationStrings.CameraOnOffAssociationsGroupsChoice;
            }
        }

        /// <summary>
        /// Updates the values (combobox and checkboxs).
        /// </summary>
        private void UpdateValues()
        {
            // Update on and off association names
            UpdateOnOffAssociationsNames();

            // Update user value linked to localization
            UpdateOnOffAssociationsValues();
        }

        /// <summary>
        /// Updates on and off association names.
        /// </summary>
        private void UpdateOnOffAssociationsNames()
        {
            // Uses the indexer on the existing keys rather than Add, so each index keeps its
            // position and only its text changes. Both tables are created in the constructor, so
            // the null checks only matter in unusual states.
            if (m_OnAssociationTypes != null)
            {
                // The texts must stay in the same index order as in InitializeAssociationTypes, or
                // the combo entries would show the wrong labels.
                m_OnAssociationTypes[0] = LocalizationStrings.CameraOnOffAssociationsInactive;
                m_OnAssociationTypes[1] = LocalizationStrings.CameraOnOffAssociationsArmedPresence;
                m_OnAssociationTypes[2] = LocalizationStrings.CameraOnOffAssociationsArmed;
                m_OnAssociationTypes[3] = LocalizationStrings.CameraOnOffAssociationsArmedPartial1;
                m_OnAssociationTypes[4] = LocalizationStrings.CameraOnOffAssociationsArmedPartial2;
                m_OnAssociationTypes[5] = LocalizationStrings.CameraOnOffAssociationsArmedZone;
                m_OnAssociationTypes[6] = LocalizationStrings.CameraOnOffAssociationsAllTypes;
            }

            if (m_OffAssociationTypes != null)
            {
                // Off labels are refreshed for keys 0 to 3, mirroring InitializeAssociationTypes.
                m_OffAssociationTypes[0] = LocalizationStrings.CameraOnOffAssociationsInactive;
                m_OffAssociationTypes[1] = LocalizationStrings.CameraOnOffAssociationsStopped;
                m_OffAssociationTypes[2] = LocalizationStrings.CameraOnOffAssociationsStoppedZone;
                m_OffAssociationTypes[3] = LocalizationStrings.CameraOnOffAssociationsAllTypes;
            }
        }

        /// <summary>
        /// Updates the user on and off association values.
        /// </summary>
        private void UpdateOnOffAssociationsValues()
        {
            // A setting is skipped when it or its combo values are missing. UpdateNames receives
            // the freshly relabeled on table, and the header is reset to the current culture's
            // text. OnCancelEvent also calls this method to refresh the displayed values.
            if (m_ArmedSystem1Setting != null && m_ArmedSystem1Setting.ComboBoxValues != null)
            {
                m_ArmedSystem1Setting.UpdateNames(m_OnAssociationTypes);
                m_ArmedSystem1Setting.ComboBoxHeader = LocalizationStrings.CameraOnOffAssociationsTypeChoice;
            }

            if (m_ArmedSystem2Setting != null && m_ArmedSystem2Setting.ComboBoxValues != null)
            {
                m_ArmedSystem2Setting.UpdateNames(m_OnAssociationTypes);
                m_ArmedSystem2Setting.ComboBoxHeader = LocalizationStrings.CameraOnOffAssociationsTypeChoice;
            }

            if (m_StoppedSystem1Setting != null && m_StoppedSystem1Setting.ComboBoxValues != null)
            {
                // The stopped settings take the off table instead of the on table.
                m_StoppedSystem1Setting.UpdateNames(m_OffAssociationTypes);
                m_StoppedSystem1Setting.ComboBoxHeader = LocalizationStrings.CameraOnOffAssociationsTypeChoice;
            }

            if (m_StoppedSystem2Setting != null && m_StoppedSystem2Setting.ComboBoxValues != null)
            {
                m_StoppedSystem2Setting.UpdateNames(m_OffAssociationTypes);
                m_StoppedSystem2Setting.ComboBoxHeader = LocalizationStrings.CameraOnOffAssociationsTypeChoice;
            }
        }

        /// <summary>
        /// Updates the titles and descriptions.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            // Reapplies the same title and description strings that Initialize passed, now read in
            // the new culture.
            UpdateDefaultsLabels(m_ArmedSystem1Setting, LocalizationStrings.CameraOnOffAssociationsArmedSystem1, LocalizationStrings.CameraOnOffAssociationsArmedSystem1Description);
            UpdateDefaultsLabels(m_ArmedSystem2Setting, LocalizationStrings.CameraOnOffAssociationsArmedSystem2, LocalizationStrings.CameraOnOffAssociationsArmedSystem2Description);

            UpdateDefaultsLabels(m_StoppedSystem1Setting, LocalizationStrings.CameraOnOffAssociationsStoppedSystem1, LocalizationStrings.CameraOnOffAssociationsStoppedSystem1Description);
            UpdateDefaultsLabels(m_StoppedSystem2Setting, LocalizationStrings.CameraOnOffAssociationsStoppedSystem2, LocalizationStrings.CameraOnOffAssociationsStoppedSystem2Description);
        }
        #endregion

        #region Events
        /// <summary>
        /// Detects if user changes value.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Forwards every parameter change with this view model as the source and null old and
            // new values. Listeners learn only that something changed, not what changed.
            ValueChanged?.Invoke(this, null, null);
        }

        /// <summary>
        /// Cleanup the specified instance.
        /// </summary>
        public override void Cleanup()
        {
            // After the base cleanup, each parameter is unsubscribed and cleaned up. The settings
            // are then nulled, so UpdateCameras, OnApplyEvent and the localization updates do
            // nothing for them from then on.
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            m_ArmedSystem1Setting = null;
            m_ArmedSystem2Setting = null;
            m_StoppedSystem1Setting = null;
            m_StoppedSystem2Setting = null;
        }

        /// <summary>
        /// Called on user desire to validate the device.
        /// </summary>
        public override void Validate()
        {
            // Stores the result of TestIsValid over all parameters in the inherited validation
            // flag. With no parameters built, it validates an empty list.
            m_ValidationSucceed = TestIsValid(Parameters);
        }
        #endregion
    }
}
