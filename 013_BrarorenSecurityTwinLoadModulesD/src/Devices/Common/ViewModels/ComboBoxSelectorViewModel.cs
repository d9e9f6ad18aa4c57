/*
 * Drives a combo box of groups together with a CheckManagerViewModel listing check items. Position
 * 0 of ComboBoxValues is the localized inactive entry, and the remaining entries come from the
 * id-to-name map, optionally filtered. A change of SelectedValueIndex derives the group id by
 * matching names and raises SelectionChangedEvent. It then hides the check boxes for position 0,
 * clears all items and applies the associated behaviour to the items linked to that id. The
 * m_IsLoadingGroups and m_IsCancelling flags mute ValueChanged during programmatic rebuilds and
 * edit rollback. The edit methods snapshot the list contents, the position and the check manager's
 * state.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using System.Linq;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using System.Collections.ObjectModel;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Enumeration;
using System.Globalization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Class is managing a ComboBox und a CheckBox list next to it. 
    /// There is one standard group (group inactive) set up, others ones can be added using the constructor.
    /// Each group can have associated check boxes, connected by the group id
    /// If a group is selected, the associated check boxes are updated and the SelectionChangedEvent is raised
    /// SelectedId provides the id, the name can be read in the ComboBoxValues list
    /// </summary>
    public class ComboBoxSelectorViewModel : BaseConfigurationParameterViewModel
    {
        #region Constants

        private const int NOT_CONFIGURED_INDEX = 0;

        #endregion

        #region Privates

        /// <summary>
        /// Decides what CheckAssociatedBoxes does to the items linked to the selected id: check
        /// them, clear them or leave their state. The linked items are disabled in every case.
        /// </summary>
        private ComboBoxSelectorAssociatedCheckboxBehavior m_AssociatedCheckboxBehavior;

        private CheckManagerViewModel m_CheckManager;
        private string m_ComboBoxHeader;
        private bool m_IsHiddenCheckBoxes;
        private SubscriptionToken m_LanguageChangedToken;
        /// <summary>
        /// Set around programmatic rebuilds and reselections. While true, InformValueHasChanged
        /// stays silent and UpdateCheckBoxes skips resetting the check items.
        /// </summary>
        private bool m_IsLoadingGroups;
        /// <summary>
        /// Set only during CancelEdit, so restoring the snapshot is not reported as a change.
        /// </summary>
        private bool m_IsCancelling;
        /// <summary>
        /// Maps group id to display name. List entries after position 0 come from this map, and
        /// SetSelectedId reverses it by name.
        /// </summary>
        private IDictionary<int, string> m_NamesId;
        /// <summary>
        /// Maps a group id to the keys in m_CheckItems of the items tied to that group.
        /// </summary>
        private IDictionary<int, IList<int>> m_ValuesAndCheckItemsRelation;
        private IDictionary<int, CheckItemValueViewModel> m_CheckItems;
        /// <summary>
        /// Position in ComboBoxValues; position 0 is the inactive entry.
        /// </summary>
        private int m_SelectedValueIndex;
        /// <summary>
        /// Key from m_NamesId for the selected entry, or 0 when the entry's text matches no name.
        /// </summary>
        private int m_SelectedId;
        private int m_SelectedValueIndexCopy;

        private IList<string> m_ComboBoxValuesCopy;
        private string m_CheckManagerTitle;

        #endregion

        #region Properties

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

        /// <summary>
        /// Read-only; it only changes as a consequence of SelectedValueIndex changing.
        /// </summary>
        public int SelectedId
        {
            get
            {
                return m_SelectedId;
            }
        }

        public SelectionChanged SelectionChangedEvent { get; set; }

        public IList<string> ComboBoxValues { get; private set; }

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

        /// <summary>
        /// Each real change runs SelectedValueChanged, which derives the id, updates the check
        /// boxes and notifies listeners. Assigning the current value does nothing at all.
        /// </summary>
        public int SelectedValueIndex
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

        public string CheckManagerTitle
        {
            get { return m_CheckManagerTitle; }
            set
            {
                if (value != m_CheckManagerTitle)
                {
                    m_CheckManagerTitle = value;
                    RaisePropertyChanged(() => CheckManagerTitle);
                }
            }
        }

        #endregion

        #region Constructors

        public ComboBoxSelectorViewModel(string title, string description, string comboboxHeader, int selectedItemIndex, ComboBoxSelectorAssociatedCheckboxBehavior associatedCheckboxBehavior,
            bool atLeastOneBoxChecked, IDictionary<int, string> namesId, IDictionary<int, CheckItemValueViewModel> checkItems, IDictionary<int, IList<int>> valuesAndCheckItemsRelation)
            : base(title, description)
        {
            // Starting at -1 makes the first assignment in ChangeListBoxValues differ from the
            // field, even for position 0. The id is therefore derived and the check box visibility
            // set on construction.
            m_SelectedValueIndex = -1;
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            // The manager receives the same item instances as m_CheckItems, so changes made
            // through either reach the same objects.
            CheckManager = new CheckManagerViewModel(title, description, checkItems.Values.ToList(), atLeastOneBoxChecked);
            CheckManager.ValueChanged += OnValueChanged;
            ComboBoxValues = new ObservableCollection<string>();
            m_ComboBoxValuesCopy = new ObservableCollection<string>();
            m_CheckItems = checkItems;
            m_AssociatedCheckboxBehavior = associatedCheckboxBehavior;
            m_NamesId = namesId;
            ComboBoxHeader = comboboxHeader;
            m_ValuesAndCheckItemsRelation = valuesAndCheckItemsRelation;

            // selectedItemIndex is compared against m_NamesId keys, so this call relies on the
            // fields assigned above; an empty filter list hides nothing.
            ChangeListBoxValues(selectedItemIndex, new List<int>());

            // The selection made inside ChangeListBoxValues ran with the loading flag set, so the
            // items were not touched. This applies the associated behaviour once, without clearing
            // the items first, so states supplied by the caller survive.
            UpdateSelectedItem();
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Rebuilds the list, hiding ids that appear in filterIds except the currently selected id.
        /// The flag keeps the rebuild from being reported as a user change.
        /// </summary>
        public void UpdateFilterIds(IList<int> filterIds)
        {
            int selectedId = m_SelectedId;
            m_IsLoadingGroups = true;
            ComboBoxValues.Clear();
            ChangeListBoxValues(selectedId, filterIds);
            m_IsLoadingGroups = false;
        }

        /// <summary>
        /// Keys are used here as positions in ComboBoxValues, not as ids. Each key must be below
        /// Count or the indexer throws ArgumentOutOfRangeException, and key 0 would overwrite the
        /// inactive entry.
        /// </summary>
        public void UpdateNames(IDictionary<int, string> names)
        {
            m_IsLoadingGroups = true;
            int selectedIndex = SelectedValueIndex;

            foreach (KeyValuePair<int, string> name in names)
            {
                ComboBoxValues[name.Key] = name.Value;
            }

            // Reassigning the saved position does nothing when it has not moved, because the
            // setter compares first.
            SelectedValueIndex = selectedIndex;
            m_IsLoadingGroups = false;
        }

        #endregion

        #region Protected/Private Methods

        /// <summary>
        /// Appends the inactive entry and then each name in m_NamesId enumeration order, skipping
        /// ids in filterIds unless they equal selectedItemIndex; the matching entry becomes
        /// selected. Example: names {1:"A", 2:"B", 3:"C"}, filter [2, 3] and selected 3 give
        /// ["inactive", "A", "C"] with position 2 selected. The method does not clear the list, so
        /// callers must clear it first.
        /// </summary>
        private void ChangeListBoxValues(int selectedItemIndex, IList<int> filterIds)
        {
            ComboBoxValues.Add(LocalizationStrings.AlarmSystemTabGeneralCommonGroupInactive);
            bool itemHasChanged = false;

            foreach (KeyValuePair<int, string> value in m_NamesId)
            {
                if (filterIds.Contains(value.Key))
                {
                    if (value.Key == selectedItemIndex)
                    {
                        ComboBoxValues.Add(value.Value);
                        // The flag is set and cleared around each assignment, so this selection
                        // updates id and visibility without resetting items or raising
                        // ValueChanged.
                        m_IsLoadingGroups = true;
                        SelectedValueIndex = ComboBoxValues.Count() - 1;
                        m_IsLoadingGroups = false;
                        itemHasChanged = true;
                    }
                }
                else
                {
                    ComboBoxValues.Add(value.Value);
                    if (value.Key == selectedItemIndex)
                    {
                        m_IsLoadingGroups = true;
                        SelectedValueIndex = ComboBoxValues.Count() - 1;
                        m_IsLoadingGroups = false;
                        itemHasChanged = true;
                    }
                }
            }

            // When the selected id was not found, the selection falls back to the inactive entry.
            if (!itemHasChanged)
            {
                m_IsLoadingGroups = true;
                SelectedValueIndex = 0;
                m_IsLoadingGroups = false;
            }

        }

        private void UpdateCheckBoxes()
        {
            if (m_SelectedValueIndex == 0)
            {
                //Group is "Inactive" -> hide checkmanager
                IsHiddenCheckBoxes = true;
            }
            else
            {
                IsHiddenCheckBoxes = false;
            }

            // During loads the items keep their state. Otherwise every item is cleared and
            // re-enabled, and then the new group's links are applied.
            if (!m_IsLoadingGroups)
            {
                ChangeSelectedItem(m_SelectedId, true);
            }
        }

        private void SelectedValueChanged()
        {
            // A position of -1 skips id derivation and the check box update, but the change is
            // still reported and notified.
            if (m_SelectedValueIndex >= 0)
            {
                // The id must be derived first, because UpdateCheckBoxes looks up the links by
                // m_SelectedId.
                UpdateSelectedId();
                UpdateCheckBoxes();   
            }
            InformValueHasChanged();
            RaisePropertyChanged(() => SelectedValueIndex);
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            InformValueHasChanged();
        }

        private void InformValueHasChanged()
        {
            // Check item changes forwarded by CheckManager also pass through here, so they too are
            // muted while loading or cancelling.
            if (!m_IsLoadingGroups && ValueChanged != null && !m_IsCancelling)
            {
                ValueChanged(this, null, null);
            }
        }

        private void UpdateSelectedId()
        {
            int oldSelectedId = m_SelectedId;
            SetSelectedId(m_SelectedValueIndex);

            if (SelectionChangedEvent != null)
            {
                // Raised on every index change that reaches here, even while loading and even when
                // the old and new ids are equal.
                SelectionChangedEvent(oldSelectedId, m_SelectedId);
            }
        }

        /// <summary>
        /// Finds the id by comparing the displayed text with each name, and the first equal name
        /// wins. Example: position 2 showing "C" with {3:"C"} yields 3. The inactive text normally
        /// matches no name and yields 0.
        /// </summary>
        private void SetSelectedId(int index)
        {
            string value = ComboBoxValues[index];

            foreach (KeyValuePair<int, string> nameId in m_NamesId)
            {
                if (value == nameId.Value)
                {
                    m_SelectedId = nameId.Key;
                    return;
                }
            }
            m_SelectedId = 0;
        }

        private void UncheckAll()
        {
            if (CheckManager != null && CheckManager.Groups != null)
            {
                CheckManager.Groups.ToList().ForEach(x =>
                {
                    // When the CheckManager's LeastOne is on, clearing the last checked item
                    // causes the manager to check it again.
                    x.IsChecked = false;
                    x.IsEnabled = true;
                });
            }
        }

        /// <summary>
        /// Changes the selected item in the CheckManager
        /// </summary>
        private void UpdateSelectedItem()
        {
            ChangeSelectedItem(SelectedId, false);
        }

        /// <summary>
        /// selectedIndex receives a group id, not a list position, and is used as a key into
        /// m_ValuesAndCheckItemsRelation.
        /// </summary>
        private void ChangeSelectedItem(int selectedIndex, bool withUncheckAll)
        {
            if (withUncheckAll)
            {
                UncheckAll();
            }
            CheckAssociatedBoxes(selectedIndex);
        }

        /// <summary>
        /// Checks all associated boxes for the selected value
        /// </summary>
        /// <param name="selectedId">Id of current selected value</param>
        private void CheckAssociatedBoxes(int selectedId)
        {
            // Ids with no entry in the relation map leave every item as it is.
            if (m_ValuesAndCheckItemsRelation.ContainsKey(selectedId))
            {
                m_ValuesAndCheckItemsRelation[selectedId].ToList().ForEach(x =>
                {
                    // Keys greater than the item count are skipped.
                    if (x <= m_CheckItems.Count())
                    {
                        switch (m_AssociatedCheckboxBehavior)
                        {
                            case ComboBoxSelectorAssociatedCheckboxBehavior.Checked:
                                m_CheckItems[x].IsChecked = true;
                                break;
                            case ComboBoxSelectorAssociatedCheckboxBehavior.Unchecked:
                                // LeastOne is switched off for this single assignment so the
                                // manager does not force the item back on, and is then restored.
                                bool atLeastOneSetting = m_CheckManager.LeastOne;
                                m_CheckManager.LeastOne = false;
                                m_CheckItems[x].IsChecked = false;
                                m_CheckManager.LeastOne = atLeastOneSetting;
                                break;
                            case ComboBoxSelectorAssociatedCheckboxBehavior.Nothing:
                                break;
                        }
                        // Each linked item is disabled whatever the behaviour, so its state
                        // follows the group rather than the user. UncheckAll re-enables it on the
                        // next selection change.
                        m_CheckItems[x].IsEnabled = false;
                    }
                });
            }
        }

        #endregion

        #endregion

        #region Members of IDisborderApplicationNodeParameterModel

        public override void Cleanup()
        {
            base.Cleanup();

            if (m_CheckItems != null)
            {
                foreach (CheckItemValueViewModel model in m_CheckItems.Values)
                {
                    if (model != null)
                    {
                        model.Cleanup();
                    }
                }
            }

            // The handler is removed before cleanup so the manager's teardown cannot call back
            // into this object; the property is then cleared.
            if (CheckManager != null)
            {
                CheckManager.ValueChanged -= OnValueChanged;
                CheckManager.Cleanup();
                CheckManager = null;
            }

            // Removes the culture subscription made in the constructor.
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }

        public override void Validate()
        {
            CheckManager.Validate();
            // The inactive entry never reports an error, since its check boxes are hidden.
            // Otherwise the manager's error is copied when it is not valid.
            Error = CheckManager.IsValid || m_SelectedValueIndex == 0 ? string.Empty : CheckManager.Error;
        }

        public override void BeginEdit()
        {
            // The list contents are copied rather than the reference, so UpdateFilterIds or
            // UpdateNames during the edit do not alter the snapshot.
            m_SelectedValueIndexCopy = m_SelectedValueIndex;
            m_ComboBoxValuesCopy.Clear();
            ComboBoxValues.ToList().ForEach(x =>
            {
                m_ComboBoxValuesCopy.Add(x);
            });

            CheckManager.BeginEdit();
        }

        public override void CancelEdit()
        {
            // The list is restored before the index so the setter can resolve the name. If the
            // index differs, the setter re-derives the id, raises SelectionChangedEvent, and
            // resets and relinks the items. CheckManager.CancelEdit runs afterwards, so the items'
            // saved checked and enabled states overwrite that reset, and the flag keeps all of it
            // from raising ValueChanged.
            m_IsCancelling = true;
            ComboBoxValues.Clear();
            m_ComboBoxValuesCopy.ToList().ForEach(x =>
            {
                ComboBoxValues.Add(x);
            });

            SelectedValueIndex = m_SelectedValueIndexCopy;

            CheckManager.CancelEdit();
            m_IsCancelling = false;
        }

        public override void EndEdit()
        {
            // Committing retakes the snapshot from the current list, position and items.
            m_ComboBoxValuesCopy.Clear();
            ComboBoxValues.ToList().ForEach(x =>
            {
                m_ComboBoxValuesCopy.Add(x);
            });

            m_SelectedValueIndexCopy = m_SelectedValueIndex;

            CheckManager.EndEdit();
        }

        #endregion

        #region Members of IDisborderApplicationNodeModel

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            m_IsLoadingGroups = true;
            int index = m_SelectedValueIndex;
            // Only position 0 is relocalized here; the group names are supplied from outside and
            // are replaced through UpdateNames.
            ComboBoxValues[0] = LocalizationStrings.AlarmSystemTabGeneralCommonGroupInactive;
            // Restoring the same position does nothing, because the setter compares first.
            SelectedValueIndex = index;
            m_IsLoadingGroups = false;
        }

        #endregion
    }
}
