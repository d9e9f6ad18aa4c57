/*
 * Builds one editable parameter per NumberExit value, where the user picks an opening detector and
 * the groups that become active when that exit closes. Initialize stores the alarm system,
 * collects the opening detectors into a number-to-label map, builds the parameters, enables them
 * only in connected mode, and starts an edit session on each. The detector numbers already chosen
 * are kept in one shared list, which is updated on each selection change and pushed to every combo
 * as filter ids. A copy of that list is refreshed on apply and restored on cancel. Apply writes
 * each valid selection back to the alarm system, and printing keeps only the issues that have a
 * detector selected.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Enumeration;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Localization;

    /// <summary>
    /// Represents the ViewModel used for alarm-system auto-launch close issues
    /// </summary>
    public class AutoLaunchCloseIssuesViewModel : CommonAlarmSystemViewModel
    {
        #region Constantes

        /// <summary>
        /// Behavior for CheckBox associated
        /// </summary>
        private const ComboBoxSelectorAssociatedCheckboxBehavior DEVICE_ASSOCIATED_CHECKBOX_BEHAVIOR = ComboBoxSelectorAssociatedCheckboxBehavior.Checked;

        /// <summary>
        /// Business rule for check manager, at least one checkbox must be checked
        /// </summary>
        private const bool DEVICE_AT_LEAST_ONE_CHECKBOX_MUST_BE_CHECKED = false;

        #endregion

        #region Membres privés

        /// <summary>
        /// Dictionary of opening detector number and name
        /// </summary>
        private IDictionary<int, string> m_OpeningDetector;

        /// <summary>
        /// List of detector devices
        /// </summary>
        private IList<AlarmSystemLearnedDeviceBo> m_Detectors;

        /// <summary>
        /// List of Id selected for detectors
        /// </summary>
        private IList<int> m_AffectedtedIssues;

        /// <summary>
        /// List of Id selected for detectors Copy
        /// </summary>
        private IList<int> m_AffectedtedIssuesCopy;

        /// <summary>
        /// Boolean used to avoid reentrancy for SelectionChangeHandler
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// Dictionary of issues Id and their relative viewmodel
        /// </summary>
        private IDictionary<NumberExit, BaseConfigurationParameterViewModel> m_Issues;

        /// <summary>
        /// Boolean indicating if 'AutoLaunchExitCodeDisplayed' warning is displayed
        /// </summary>
        private bool m_IsWarningAutoLaunchExitCodeDisplayed;

        #endregion

        #region Proprietes publiques

        /// <summary>
        /// Gets the View parameters.
        /// </summary>
        /// <value>
        /// The View parameters.
        /// </value>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        /// <value>
        /// The value changed.
        /// </value>
        public Braroren.Security.TwinLoad.Infrastructure.Delegates.ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets boolean indicating if 'AutoLaunchExitCodeDisplayed' warning is displayed
        /// </summary>
        public bool IsWarningAutoLaunchExitCodeDisplayed
        {
            get { return m_IsWarningAutoLaunchExitCodeDisplayed; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoLaunchCloseIssuesViewModel"/> class.
        /// </summary>
        public AutoLaunchCloseIssuesViewModel()
        {
            // Parameters starts as an observable collection so a bound view sees the additions
            // made by InitializeIssues; SetAsPrintableViewModel later replaces it with a plain
            // list.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified alarm system.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            // The alarm system is stored first because the detector map, the issue factories and
            // ApplyIssues all read this field rather than the argument.
            m_AlarmSystem = alarmSystem;

            // With a null alarm system nothing is built: Parameters stays empty, and the selection
            // list and its copy stay unassigned.
            if (m_AlarmSystem != null)
            {
                InitializeDetectors(alarmSystem);
                InitializeIssues();
            }

            // Runs after the parameters are built so the enabled state reaches every one of them.
            SetConnectionMode();

            // Each parameter enters edit mode so that OnCancelEvent's CancelEdit can roll it back,
            // and its ValueChanged is relayed outward through OnValueChanged.
            Parameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });

            if (m_AffectedtedIssues != null)
            {
                // This snapshot of the selections read at build time is what a first cancel
                // restores.
                m_AffectedtedIssues.ToList().ForEach(x => m_AffectedtedIssuesCopy.Add(x));
            }
        }

        /// <summary>
        /// Sets connection mode for parameters
        /// </summary>
        private void SetConnectionMode()
        {
            // Parameters are editable only when connected and the alarm system reports Loaded;
            // otherwise every parameter is disabled.
            bool isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        /// <summary>
        /// Initialize the detectors
        /// </summary>
        /// <param name="alarmSystem">The alarm syste object</param>
        private void InitializeDetectors(IAlarmSystemDeviceBo alarmSystem)
        {
            // The map is recreated on every call, so repeated initialization does not keep
            // detectors from an earlier alarm system.
            m_Detectors = alarmSystem.DetectorDevices;
            m_OpeningDetector = new Dictionary<int, string>();

            if (m_Detectors != null)
            {
                foreach (AlarmSystemLearnedDeviceBo device in m_Detectors)
                {
                    // Only detectors reported as opening detectors become selectable; other
                    // learned detectors are left out of the map.
                    if (alarmSystem.GetConnectedDetectorIsOpening(device.DeviceIndex))
                    {
                        StringBuilder deviceDescription = new StringBuilder();
                        // Label example: detector number 3 named Door yields "3 (Door) " with a
                        // trailing space, while a null or empty name leaves just "3".
                        deviceDescription.Append(device.DeviceNumber);

                        if (!string.IsNullOrEmpty(m_AlarmSystem.GetNameDetector(device.DeviceIndex)))
                        {
                            deviceDescription.Append(" (" + m_AlarmSystem.GetNameDetector(device.DeviceIndex) + ") ");
                        }

                        // Keyed by DeviceNumber, so two opening detectors sharing a number would
                        // make Dictionary.Add throw.
                        m_OpeningDetector.Add(device.DeviceNumber, deviceDescription.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the issues
        /// </summary>
        private void InitializeIssues()
        {
            string title;
            string description;
            // One issue is created per name in NumberExit, in declaration order, and i numbers the
            // titles from 1.
            string[] allNumberExits = Enum.GetNames(typeof(NumberExit));
            // The detector-to-zone relations are computed once and shared by every combo.
            IDictionary<int, IList<int>> relations = GetRelations();
            m_AffectedtedIssues = new List<int>();
            m_AffectedtedIssuesCopy = new List<int>();
            m_Issues = new Dictionary<NumberExit, BaseConfigurationParameterViewModel>();

            int i = 1;
            foreach (string exitNumber in allNumberExits)
            {
                title = string.Format(LocalizationStrings.AlarmSystemTabGeneralAutoLaunchCloseIssue, i);
                description = LocalizationStrings.AutoLaunchExitClosedDescription;

                // Declared inside the loop, so each factory delegate captures its own exit value,
                // which is also the key used for reads and writes to the alarm system.
                NumberExit currentExitNumber = (NumberExit)Enum.Parse(typeof(NumberExit), exitNumber);

                // The factory reads this exit's current detector and active groups from the alarm
                // system, wraps them in a combo with the opening-detector map and relations,
                // records the detector as taken and subscribes to its selection changes.
                BaseConfigurationParameterViewModel detectorIssue = InstantiateParameter(title, description, delegate
                {
                    AlarmSystemActiveZonesOnExitClosed activeZonesOnExitClosed = m_AlarmSystem.GetActiveZonesOnExitClosed(currentExitNumber);
                    IDictionary<int, CheckItemValueViewModel> groups = GetGroups(m_AlarmSystem.WorkingZonesNumber, activeZonesOnExitClosed);
                    ComboBoxSelectorViewModel viewModel = new ComboBoxSelectorViewModel(title, description, LocalizationStrings.DetectorNumber, activeZonesOnExitClosed.DetectorNumber, ComboBoxSelectorAssociatedCheckboxBehavior.Checked, false, m_OpeningDetector, groups, relations) { CheckManagerTitle = LocalizationStrings.AlarmSystemGroupsChoiceToActivate };

                    // A stored detector number that is not in the opening map, for example 0 when
                    // none is set, is not recorded as taken.
                    if (m_OpeningDetector.ContainsKey(viewModel.SelectedId))
                    {
                        m_AffectedtedIssues.Add(viewModel.SelectedId);
                    }

                    // Later picks in this combo update the shared list through
                    // SelectionChangedHandler.
                    viewModel.SelectionChangedEvent += SelectionChangedHandler;

                    return viewModel;
                });

                Parameters.Add(detectorIssue);
                m_Issues.Add(currentExitNumber, detectorIssue);
                i++;
            }

            // Once all issues exist, every combo gets the same list of taken detector numbers;
            // parameters that are not ComboBoxSelectorViewModel are skipped.
            foreach (BaseConfigurationParameterViewModel parameter in Parameters)
            {
                ComboBoxSelectorViewModel comboBoxSelector = parameter as ComboBoxSelectorViewModel;

                if (comboBoxSelector != null)
                {
                    comboBoxSelector.UpdateFilterIds(m_AffectedtedIssues);
                }
            }
        }

        /// <summary>
        /// Gets the relations.
        /// </summary>
        /// <returns>Dictionary of detector and their groups</returns>
        private IDictionary<int, IList<int>> GetRelations()
        {
            // Maps each detector number to a one-element list holding its associated zone as an
            // int; a null detector list yields an empty map, and a repeated DeviceNumber would
            // throw.
            Dictionary<int, IList<int>> relations = new Dictionary<int, IList<int>>();

            foreach (AlarmSystemLearnedDeviceBo detector in m_Detectors ?? new List<AlarmSystemLearnedDeviceBo>())
            {
                relations.Add(detector.DeviceNumber, new List<int>() { (int)m_AlarmSystem.GetConnectedDetectorAssociatedZone(detector.DeviceIndex) });
            }

            return relations;
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <param name="groupNumber">The group number.</param>
        /// <param name="activeArea">The active area.</param>
        /// <returns>Dictionary of group id and CheckItemValueViewModel </returns>
        private IDictionary<int, CheckItemValueViewModel> GetGroups(int groupNumber, AlarmSystemActiveZonesOnExitClosed activeArea)
        {
            Dictionary<int, CheckItemValueViewModel> groups = new Dictionary<int, CheckItemValueViewModel>();

            // Creation of CheckItemValueViewModel for all group.
            for (int groupCounter = 1; groupCounter <= groupNumber; groupCounter++)
            {
                // Ids and labels are 1-based while NumberGroup is reached by its numeric value
                // minus one; for example groupCounter 1 parses "0" and uses NumberGroup value 0. A
                // groupNumber of 0 or less produces no groups.
                NumberGroup groupIndex = (NumberGroup)Enum.Parse(typeof(NumberGroup), (groupCounter - 1).ToString(CultureInfo.InvariantCulture));
                CheckItemValueViewModel item = new CheckItemValueViewModel(groupCounter.ToString(CultureInfo.InvariantCulture), (byte)groupCounter);
                // Each group starts checked if the exit's stored zone container has it set, and
                // shows the group name as its tooltip.
                item.IsChecked = activeArea.AssociatedZones.GetValue(groupIndex);
                item.ToolTip = m_AlarmSystem.GetNameGroup(groupIndex);
                groups.Add(groupCounter, item);
            }

            return groups;
        }

        #region Localization

        /// <summary>
        /// Called when [culture info changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateLocalization();
        }

        /// <summary>
        /// Updates the localization.
        /// </summary>
        private void UpdateLocalization()
        {
            int i = 1;
            foreach (BaseConfigurationParameterViewModel parameter in Parameters)
            {
                ComboBoxSelectorViewModel combo = parameter as ComboBoxSelectorViewModel;

                // Titles are renumbered by position in Parameters, the same 1-based scheme that
                // InitializeIssues uses.
                parameter.Title = string.Format(LocalizationStrings.AlarmSystemTabGeneralAutoLaunchCloseIssue, i);
                i++;

                if (combo != null)
                {
                    combo.ComboBoxHeader = LocalizationStrings.DetectorNumber;
                    combo.CheckManagerTitle = LocalizationStrings.AlarmSystemGroupsChoiceToActivate;
                }
            }
        }

        #endregion

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // The relay is detached before each parameter cleans up, so parameters no longer call
            // back into this view model.
            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });
        }

        /// <summary>
        /// Validates this device configuration
        /// </summary>
        public override void Validate()
        {
            // The result is kept in the inherited m_ValidationSucceed flag instead of being
            // returned.
            m_ValidationSucceed = TestIsValid(Parameters.Select(c => c).ToList());
        }

        /// <summary>
        /// Sets as printable view model.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting guard makes the conversion run at most once per instance.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    int initialItemsCount = Parameters.Count;

                    // Only combos with a detector selected (SelectedId not 0) are kept for
                    // printing.
                    IList<BaseConfigurationParameterViewModel> printableParameters = Parameters.Where(parameter => parameter is ComboBoxSelectorViewModel && ((ComboBoxSelectorViewModel)parameter).SelectedId != 0).ToList();

                    Parameters = printableParameters;


                    // The warning is raised only when some but not all issues were dropped; for
                    // example, with 4 issues and 2 selected it shows, but with 0 or 4 kept it does
                    // not.
                    if (Parameters.Count != 0 && Parameters.Count != initialItemsCount)
                    {
                        m_IsWarningAutoLaunchExitCodeDisplayed = true;
                    }

                    // Set this parameters as non-editable
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                IsPrinting = true;
            }
        }

        /// <summary>
        /// Selections the changed handler.
        /// </summary>
        /// <param name="lastId">The last id.</param>
        /// <param name="newId">The new id.</param>
        private void SelectionChangedHandler(int lastId, int newId)
        {
            // Ignored while apply or cancel is reverting or committing edits, so those internal
            // selection changes do not alter the shared list.
            if (lastId != newId && !m_IsReloading)
            {
                if (m_AffectedtedIssues.Contains(lastId))
                {
                    m_AffectedtedIssues.Remove(lastId);
                }

                // Example: switching from detector 3 to 5 frees 3 and takes 5; a new id of -1
                // means no selection and is not added.
                if (!m_AffectedtedIssues.Contains(newId) && newId != -1)
                {
                    m_AffectedtedIssues.Add(newId);
                }

                // Every combo is refiltered so a detector taken here stops being offered
                // elsewhere, and a freed one becomes available again.
                foreach (BaseConfigurationParameterViewModel parameter in Parameters)
                {
                    ComboBoxSelectorViewModel comboBoxSelector = parameter as ComboBoxSelectorViewModel;

                    if (comboBoxSelector != null)
                    {
                        comboBoxSelector.UpdateFilterIds(m_AffectedtedIssues);
                    }
                }
            }
        }

        #region Events

        /// <summary>
        /// Called when [value changed].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                // The event is forwarded without the source or values, so listeners learn only
                // that this view model changed.
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Called when [apply event].
        /// </summary>
        protected override void OnApplyEvent()
        {
            // The flag is set before EndEdit so that selection events raised while committing do
            // not touch the shared list.
            m_IsReloading = true;
            // The copy is refreshed to the current selections, so a later cancel returns to this
            // applied state rather than the initial one.
            m_AffectedtedIssuesCopy.Clear();
            m_AffectedtedIssues.ToList().ForEach(x => m_AffectedtedIssuesCopy.Add(x));

            Parameters.ToList().ForEach(x => x.EndEdit());
            // Runs after EndEdit so that the committed values are the ones written to the alarm
            // system.
            ApplyIssues();
            m_IsReloading = false;
        }

        /// <summary>
        /// Called when [cancel event].
        /// </summary>
        protected override void OnCancelEvent()
        {
            m_IsReloading = true;
            // The selection list is restored from the last applied copy before the parameters
            // revert, so the filters and selections match again.
            m_AffectedtedIssues.Clear();
            m_AffectedtedIssuesCopy.ToList().ForEach(x => m_AffectedtedIssues.Add(x));
            Parameters.ToList().ForEach(x => x.CancelEdit());
            m_IsReloading = false;
        }

        /// <summary>
        /// Applies the issues.
        /// </summary>
        private void ApplyIssues()
        {
            if (m_AlarmSystem != null)
            {
                foreach (KeyValuePair<NumberExit, BaseConfigurationParameterViewModel> issue in m_Issues)
                {
                    // Issues flagged IsOutOfBoundsError are skipped and keep the value already
                    // stored in the alarm system; every other issue is cast to a combo.
                    if (!issue.Value.IsOutOfBoundsError)
                    {
                        ComboBoxSelectorViewModel viewModel = (ComboBoxSelectorViewModel)issue.Value;
                        // The exit's new setting combines the selected detector number with the
                        // checked groups, converted by ConvertCheckItemsToBinaryZoneContainer.
                        AlarmSystemActiveZonesOnExitClosed currentActive = new AlarmSystemActiveZonesOnExitClosed(viewModel.SelectedId, ConvertCheckItemsToBinaryZoneContainer(viewModel.CheckManager.Groups));

                        m_AlarmSystem.SetActiveZonesOnExitClosed(issue.Key, currentActive);
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
