/*
 * Presents one camera on- or off-association setting as an association combobox, a camera combobox
 * and a set of group checkboxes. The association combobox is filled from a names dictionary, and
 * its position is mapped to an association type by GetOnAssociationType or GetOffAssociationType.
 * The camera combobox holds an Inactive entry followed by one display name per camera. Changing
 * the association updates checkbox visibility, clears all groups when the change did not come from
 * code, and raises ValueChanged; the shared m_IsLoadingGroups flag silences both during
 * programmatic updates. BeginEdit, CancelEdit and EndEdit snapshot and restore the lists and
 * indexes, and Cleanup releases the check items, the check manager and the culture subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

using Microsoft.Practices.Prism.Events;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    public class CameraOnOrOffAssociationViewModel : BaseConfigurationParameterViewModel
    {
        #region Attributes
        /// <summary>
        /// Fallback position used when no entry matches. In the camera combobox this is the
        /// localized Inactive entry; in the association combobox it is simply the first name.
        /// </summary>
        private const int NOT_CONFIGURED_INDEX = 0;

        private bool m_IsValid;
        private int m_SelectedValueIndex;
        private bool m_IsOnAssociation;
        private CheckManagerViewModel m_CheckManager;

        private string m_ComboBoxHeader;
        private bool m_IsHiddenCheckBoxes;
        private SubscriptionToken m_LanguageChangedToken;
        /// <summary>
        /// While true, InformValueHasChanged raises nothing and SelectedValueChanged skips
        /// unchecking the groups, so code-driven selection changes look silent to listeners.
        /// </summary>
        private bool m_IsLoadingGroups;

        /// <summary>
        /// Keys are compared with the selected item id in ChangeListBoxValues; UpdateNames also
        /// uses them as combobox positions.
        /// </summary>
        private IDictionary<Int32, string> m_NamesId;
        /// <summary>
        /// Kept only so Cleanup can release each item; the same values are handed to the check
        /// manager.
        /// </summary>
        private IDictionary<int, CheckItemValueViewModel> m_CheckItems;

        /// <summary>
        /// Snapshot fields written by BeginEdit and EndEdit and read back by CancelEdit.
        /// </summary>
        private int m_SelectedValueIndexCopy;
        private IList<string> m_ComboBoxValuesCopy;
        private string m_CheckManagerTitle;

        private int m_SelectedCameraIndex;
        private IList<CameraModel> m_Cameras;
        private IList<CameraModel> m_CamerasCopy;
        private int m_SelectedCameraIndexCopy;
        private IList<string> m_CamerasValuesCopy;
        #endregion
        #region Constructor

        public CameraOnOrOffAssociationViewModel(string title, string description, string comboboxHeader, int selectedItemIndex, bool isOnAssociation,
            IDictionary<int, string> namesId, IDictionary<int, CheckItemValueViewModel> checkItems, CameraModel associatedCamera, IList<CameraModel> allCameras) :
            base(title, description)
        {
            // Starting at -1 guarantees the first assignment differs from the stored value, so the
            // setters run their side effects even when index 0 is selected.
            m_SelectedValueIndex = -1;
            m_SelectedCameraIndex = -1;

            // The token is kept so Cleanup can unsubscribe this instance from culture changes.
            m_LanguageChangedToken = EventAggregator.GetEvent<Infrastructure.Events.CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            m_CheckItems = checkItems;
            m_NamesId = namesId;
            // A separate list, so later changes to the caller's list do not alter the cameras
            // shown here until UpdateCameras is called.
            m_Cameras = new List<CameraModel>(allCameras);
            m_CamerasCopy = new List<CameraModel>();
            // Must be set before the association combobox is filled, because selecting an entry
            // calls UpdateCheckBoxes, which picks the on or off type table from this flag.
            IsOnAssociation = isOnAssociation;

            // Init Off associations combobox
            ComboBoxHeader = comboboxHeader;
            ComboBoxValues = new ObservableCollection<string>();
            m_ComboBoxValuesCopy = new ObservableCollection<string>();
            // Runs before CheckManager exists, which is why SelectedValueChanged checks it for
            // null. The empty filter list shows every name, so here positions follow the
            // dictionary's enumeration order.
            ChangeListBoxValues(selectedItemIndex, new List<int>());

            CheckManager = new CheckManagerViewModel(title, description , checkItems.Values.ToList(), true);
            // Changes inside the check manager are forwarded as changes of this parameter.
            CheckManager.ValueChanged += OnValueChanged;

            // Init cameras combobox
            CamerasValues = new ObservableCollection<string>();
            m_CamerasValuesCopy = new ObservableCollection<string>();
            // Must follow the creation of CamerasValues, which ChangeCameraValues clears and
            // refills.
            ChangeCameraValues(associatedCamera);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Position in ComboBoxValues, not a key of the names dictionary. Setting a different value
        /// runs SelectedValueChanged, which also raises the property change.
        /// </summary>
        public Int32 SelectedValueIndex
        {
            get
            {
                return m_SelectedValueIndex;
            }
            set
            {
                if (m_SelectedValueIndex != value)
                {
                    m_SelectedValueIndex = value;
                    SelectedValueChanged();
                }
            }
        }

        public bool IsOnAssociation
        {
            get
            {
                return m_IsOnAssociation;
            }
            private set
            {
                if (m_IsOnAssociation != value)
                {
                    m_IsOnAssociation = value;
                    RaisePropertyChanged(() => IsOnAssociation);
                }
            }
        }

        public string ComboBoxHeader
        {
            get
            {
                return m_ComboBoxHeader;
            }
            set
            {
                if (m_ComboBoxHeader != value)
                {
                    m_ComboBoxHeader = value;
                    RaisePropertyChanged(() => ComboBoxHeader);
                }
            }
        }
       
        public IList<string> ComboBoxValues
        {
            get;
            private set;
        }

        public bool IsHiddenCheckBoxes
        {
            get
            {
                return m_IsHiddenCheckBoxes;
            }
            set
            {
                if (m_IsHiddenCheckBoxes != value)
                {
                    m_IsHiddenCheckBoxes = value;
                    RaisePropertyChanged(() => IsHiddenCheckBoxes);
                }
            }
        }

        public CheckManagerViewModel CheckManager
        {
            get
            {
                return m_CheckManager;
            }
            set
            {
                if (m_CheckManager != value)
                {
                    m_CheckManager = value;
                    RaisePropertyChanged(() => CheckManager);
                }
            }
        }

        public string CheckManagerTitle
        {
            get
            {
                return m_CheckManagerTitle;
            }
            set
            {
                if (value != m_CheckManagerTitle)
                {
                    m_CheckManagerTitle = value;
                    RaisePropertyChanged(() => CheckManagerTitle);
                }
            }
        }

        public IList<string> CamerasValues
        {
            get;
            private set;
        }

        /// <summary>
        /// Position 0 is Inactive and position k refers to m_Cameras[k - 1]. A new value raises
        /// ValueChanged unless loading is in progress.
        /// </summary>
        public int SelectedCameraIndex
        {
            get { return m_SelectedCameraIndex; }
            set
            {
                if (m_SelectedCameraIndex != value)
                {
                    m_SelectedCameraIndex = value;
                    InformValueHasChanged();
                    RaisePropertyChanged(() => SelectedCameraIndex);
                }
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Maps a combobox position to an on-association type. Any unlisted index, such as -1 or 7,
        /// falls to Inactive together with 0; for example, index 5 gives ArmedZone.
        /// </summary>
        public PlugCameraOnAssociationType GetOnAssociationType(int index)
        {
            switch (index)
            {
                default:
                case 0:
                    return PlugCameraOnAssociationType.Inactive;
                case 1:
                    return PlugCameraOnAssociationType.ArmedPresence;
                case 2:
                    return PlugCameraOnAssociationType.Armed;
                case 3:
                    return PlugCameraOnAssociationType.ArmedPartial1;
                case 4:
                    return PlugCameraOnAssociationType.ArmedPartial2;
                case 5:
                    return PlugCameraOnAssociationType.ArmedZone;
                case 6:
                    return PlugCameraOnAssociationType.AllTypes;
            }
        }

        /// <summary>
        /// Off-association counterpart: 2 gives StoppedZone, both 3 and 4 give AllTypes, and
        /// anything unlisted gives Inactive.
        /// </summary>
        public PlugCameraOffAssociationType GetOffAssociationType(int index)
        {
            switch (index)
            {
                default:
                case 0:
                    return PlugCameraOffAssociationType.Inactive;
                case 1:
                    return PlugCameraOffAssociationType.Stopped;
                case 2:
                    return PlugCameraOffAssociationType.StoppedZone;
                case 3:
                    return PlugCameraOffAssociationType.AllTypes;
                case 4:
                    return PlugCameraOffAssociationType.AllTypes;
            }
        }

        /// <summary>
        /// Each key is written as a ComboBoxValues position, so every key must be an existing
        /// position or the indexer throws. The selection is saved and reassigned with the flag set,
        /// so any selection change raised while entries are replaced neither unchecks the groups
        /// nor reports a value change.
        /// </summary>
        public void UpdateNames(IDictionary<int, string> names)
        {
            m_IsLoadingGroups = true;
            int index = SelectedValueIndex;
            foreach (var item in names)
            {
                ComboBoxValues[item.Key] = item.Value;
            }
            SelectedValueIndex = index;
            m_IsLoadingGroups = false;
        }

        public void UpdateCameras(IList<CameraModel> allCameras)
        {
            // The selected camera must be read from the old list before it is replaced; index 0
            // means Inactive, so there is no camera to keep.
            var camSelected = SelectedCameraIndex == 0 ? null : m_Cameras[SelectedCameraIndex - 1];

            if (allCameras != null)
            {
                // A null list keeps the current cameras and only rebuilds their display names.
                m_Cameras = new List<CameraModel>(allCameras);
            }

            // Reselects the same camera by Uuid in the new list; if it is gone, the selection
            // drops to Inactive without raising ValueChanged.
            ChangeCameraValues(camSelected);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// change list box values and display the right.
        /// </summary>
        /// <param name="selectedItemIndex"></param>
        /// <param name="filterIds"></param>
        private void ChangeListBoxValues(int selectedItemIndex, IList<int> filterIds)
        {
            // Entries are appended, so ComboBoxValues must start empty. For example, with names
            // {0:A, 1:B, 2:C}, filter {1} and selected id 2, the list becomes [A, C] with position
            // 1 selected, so positions can differ from keys once filtering applies.
            bool found = false;

            foreach (var item in m_NamesId)
            {
                // hidden filtered ids
                if (filterIds.Contains(item.Key))
                {
                    // A filtered id is still listed when it is the current selection, so an
                    // existing configuration remains visible.
                    if (item.Key == selectedItemIndex)
                    {  
                        // show disabled item
                        ComboBoxValues.Add(item.Value);
                        
                        m_IsLoadingGroups = true;
                        SelectedValueIndex = ComboBoxValues.Count() - 1;
                        m_IsLoadingGroups = false;

                        found = true;  
                    }                    
                }
                else
                {
                    // show item
                    ComboBoxValues.Add(item.Value);
                    if (item.Key == selectedItemIndex)
                    {
                        m_IsLoadingGroups = true;
                        SelectedValueIndex = ComboBoxValues.Count() - 1;
                        m_IsLoadingGroups = false;

                        found = true;
                    }
                }
            }

            // set not configured index
            if (!found)
            {
                m_IsLoadingGroups = true;
                SelectedValueIndex = NOT_CONFIGURED_INDEX;
                m_IsLoadingGroups = false;
            }
        }

        private void ChangeCameraValues(CameraModel associatedCamera)
        {
            var found = false;

            CamerasValues.Clear();

            // Fixed first entry, which makes every camera position one higher than its index in
            // m_Cameras.
            CamerasValues.Add(LocalizationStrings.CameraOnOffAssociationsInactive);

            foreach (var camera in m_Cameras)
            {
                CamerasValues.Add(GetCameraDisplayName(camera));
                // Matching is by Uuid, so a camera object from another list still selects the
                // right entry. A null camera leaves the selection on Inactive.
                if (associatedCamera != null && camera.Uuid == associatedCamera.Uuid)
                {
                    m_IsLoadingGroups = true;
                    SelectedCameraIndex = CamerasValues.Count() - 1;
                    m_IsLoadingGroups = false;

                    found = true;
                }
            }

            // set not configured index
            if (!found)
            {
                m_IsLoadingGroups = true;
                SelectedCameraIndex = NOT_CONFIGURED_INDEX;
                m_IsLoadingGroups = false;
            }
        }

        /// <summary>
        /// Update checkboxes visibility
        /// </summary>
        private void UpdateCheckBoxes()
        {
            // The checkboxes are shown only for a zone association: on-position 5 (ArmedZone) or
            // off-position 2 (StoppedZone). Every other position hides them.
            if (IsOnAssociation)
            {
                IsHiddenCheckBoxes = GetOnAssociationType(m_SelectedValueIndex) != PlugCameraOnAssociationType.ArmedZone;
            }
            else
            {
                IsHiddenCheckBoxes = GetOffAssociationType(m_SelectedValueIndex) != PlugCameraOffAssociationType.StoppedZone;
            }
        }

        #region Handle Events

        /// <summary>
        /// Called when selected value changed
        /// </summary>
        private void SelectedValueChanged()
        {
            // At -1 nothing is selected, so the current visibility is left unchanged.
            if (m_SelectedValueIndex >= 0)
            {
                UpdateCheckBoxes();
            }

            // If not loading off associations : uncheck all groups
            if (!m_IsLoadingGroups)
            {
                if (null != CheckManager)
                {
                    // disable leastone
                    var leastOne = CheckManager.LeastOne;
                    CheckManager.LeastOne = false;
                    CheckManager.UncheckAllGroups();
                    CheckManager.LeastOne = leastOne;
                }
            }
            // Reports the change and raises the property change even when the groups were not
            // cleared; InformValueHasChanged itself stays quiet while loading.
            InformValueHasChanged();
            RaisePropertyChanged(() => SelectedValueIndex);
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            InformValueHasChanged();
        }
        #endregion
        #endregion
        #region ValidatedBrarorenViewModelBase

        /// <summary>
        /// Shared by both selections and the check manager. The source is this instance and both
        /// values are null, so listeners must re-read the state.
        /// </summary>
        private void InformValueHasChanged()
        {
            if (!m_IsLoadingGroups)
            {
                if (null != ValueChanged)
                {
                    ValueChanged.Invoke(this, null, null);
                }
            }
        }

        /// <summary>
        /// A null camera shows as an empty string, and a camera without a name gets a generated
        /// one.
        /// </summary>
        private string GetCameraDisplayName(CameraModel camera)
        {
            var result = string.Empty;

            if (camera != null)
            {
                result = (string.IsNullOrEmpty(camera.Name)) ? GetCameraCustomName(camera) : camera.Name;
            }

            return result;
        }

        /// <summary>
        /// Add a suffix to camera name if the name already exists (lonely in same topology)
        /// </summary>
        /// <param name="camera"></param>
        /// <returns></returns>
        private string GetCameraCustomName(CameraModel camera)
        {
            // Called only for unnamed cameras, so the name becomes "Manufacturer Reference".
            var cameraName = camera.Name;

            // find a name which is not already used
            if (string.IsNullOrEmpty(camera.Name))
            {
                cameraName = string.Format("{0} {1}", camera.Manufacturer, camera.Reference);
            }
            // do we have already a camera with this name ?
            if (m_Cameras.Any(x => x.Name == cameraName))
            {
                var found = true;
                var i = 1;

                while (found)
                {

                    var nameToSearch = cameraName + " - ";
                    if (i < 10)
                    {
                        nameToSearch += "0";
                    }

                    nameToSearch += i;

                    if (m_Cameras.Any(x => x.Name == nameToSearch))
                    {
                        i++;
                    }
                    else
                    {
                        found = false;
                        cameraName = nameToSearch;
                    }
                }
            }

            return cameraName;
        }
        #endregion

        #region IValidatedBrarorenViewModel

        /// <summary>
        /// Hidden checkboxes make the parameter valid on its own. When they are visible, validity
        /// and the error message come from the check manager, and a missing manager counts as
        /// invalid.
        /// </summary>
        public override void Validate()
        {
            m_IsValid = true;
            Error = null;
            if (!IsHiddenCheckBoxes) // if checkboxes are visible, we validate the validity of checkmanager
            {
                if (null != CheckManager)
                {
                    CheckManager.Validate();
                }
                m_IsValid = null != CheckManager && CheckManager.IsValid;
                if (!m_IsValid && null != CheckManager && !CheckManager.IsValid)
                {
                    Error = CheckManager.Error;
                }
            }
        }

        public override bool IsValid
        {
            get
            {
                // Both the base checks and the last Validate result must hold, so the result is
                // only current after Validate has run.
                return base.IsValid && m_IsValid;
            }
        }
        #endregion
        #region BrarorenViewModelBase

        public override void Cleanup()
        {
            base.Cleanup();
            // The check items are also held by the check manager, which is cleaned up right after.
            if (m_CheckItems != null)
            {
                foreach (var item in m_CheckItems.Values)
                {
                    if (null != item)
                    {
                        item.Cleanup();
                    }
                }
            }

            if (null != CheckManager)
            {
                // The handler is detached before the manager is cleaned and dropped. After this,
                // the edit methods must not be called, because they use CheckManager without a
                // null check.
                CheckManager.ValueChanged -= OnValueChanged;
                CheckManager.Cleanup();
                CheckManager = null;
            }

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }
        #endregion
        #region ViewModelBase

        /// <summary>
        /// Must precede CancelEdit; otherwise the snapshots are empty and CancelEdit clears the
        /// lists and restores index 0.
        /// </summary>
        public override void BeginEdit()
        {
            m_SelectedValueIndexCopy = m_SelectedValueIndex;
            m_SelectedCameraIndexCopy = m_SelectedCameraIndex;
            // Copy lists are rebuilt from the current state.
            m_CamerasCopy.Clear();
            m_Cameras.ToList().ForEach(x => m_CamerasCopy.Add(x));
            m_ComboBoxValuesCopy.Clear();
            ComboBoxValues.ToList().ForEach(x => m_ComboBoxValuesCopy.Add(x));
            m_CamerasValuesCopy.Clear();
            CamerasValues.ToList().ForEach(x => m_CamerasValuesCopy.Add(x));
            CheckManager.BeginEdit();
        }

        public override void CancelEdit()
        {
            // Lists are restored before their indexes, so each index points into the restored
            // list.
            m_Cameras.Clear();
            m_CamerasCopy.ToList().ForEach(x => m_Cameras.Add(x));
            ComboBoxValues.Clear();
            m_ComboBoxValuesCopy.ToList().ForEach(x => ComboBoxValues.Add(x));
            // This is not under the loading flag, so if the index differs it clears all groups and
            // raises ValueChanged. The check manager is restored last to put the groups back.
            SelectedValueIndex = m_SelectedValueIndexCopy;
            CamerasValues.Clear();
            m_CamerasValuesCopy.ToList().ForEach(x => CamerasValues.Add(x));
            SelectedCameraIndex = m_SelectedCameraIndexCopy;
            CheckManager.CancelEdit();
        }

        /// <summary>
        /// Commits the current state as the new snapshot, so a later CancelEdit returns to this
        /// point.
        /// </summary>
        public override void EndEdit()
        {
            m_CamerasCopy.Clear();
            m_Cameras.ToList().ForEach(x => m_CamerasCopy.Add(x));

            m_ComboBoxValuesCopy.Clear();
            ComboBoxValues.ToList().ForEach(x => m_ComboBoxValuesCopy.Add(x));

            m_SelectedValueIndexCopy = m_SelectedValueIndex;

            m_CamerasValuesCopy.Clear();
            CamerasValues.ToList().ForEach(x => m_CamerasValuesCopy.Add(x));

            m_SelectedCameraIndexCopy = m_SelectedCameraIndex;
            
            CheckManager.EndEdit();
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            // The flag keeps the reassignments and the label swap from unchecking groups or
            // raising ValueChanged.
            m_IsLoadingGroups = true;
            var tmpAssoc = m_SelectedValueIndex;
            SelectedValueIndex = tmpAssoc;
            // Only the first camera entry is localized text; camera names are left unchanged.
            CamerasValues[0] = LocalizationStrings.CameraOnOffAssociationsInactive;
            var tmpCamera = m_SelectedCameraIndex;
            SelectedCameraIndex = tmpCamera;
            m_IsLoadingGroups = false;
        }
        #endregion
    }
}
