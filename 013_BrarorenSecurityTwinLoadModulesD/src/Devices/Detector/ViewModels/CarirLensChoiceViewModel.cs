using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Combo-box parameter for the detector lens range; it also shows the snapshot button when the
    /// snapshot service reports that it is visible.
    /// </summary>
    public class CarirLensChoiceViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// Object that permits to launch the snapshot.
        /// </summary>
        private readonly ILaunchingViewSnapshotService m_LaunchingViewSnapshotService;

        /// <summary>
        /// Instance that represents the detector device.
        /// </summary>
        private readonly DetectorDevice704Bo m_Detector;

        /// <summary>
        /// Detector lens choice selected.
        /// </summary>
        private CarirLensChoice m_SelectedState;

        /// <summary>
        /// Index for combo box item.
        /// </summary>
        private int m_SelectedIndex;

        /// <summary>
        /// Index for combo box item copy.
        /// </summary>
        private int m_SelectedIndexCopy;

        /// <summary>
        /// Flag to determine if the binding is to load a second time or if it is a user modification.
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// Command to launch view snapshot.
        /// </summary>
        private DelegateCommand m_ViewSnapshotCommand;

        /// <summary>
        /// Button's view carir snapshot visibility.
        /// </summary>
        private bool m_ViewSnapshotIsVisible;

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the button's view carir snapshot visibility.
        /// </summary>
        public bool ViewSnapshotIsVisible
        {
            get { return m_ViewSnapshotIsVisible; }
            set
            {
                if (m_ViewSnapshotIsVisible != value)
                {
                    m_ViewSnapshotIsVisible = value;
                    RaisePropertyChanged(() => ViewSnapshotIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets the current chosen Carir lens choice.
        /// </summary>
        public CarirLensChoice SelectedItem
        {
            get
            {
                return m_SelectedState;
            }
        }

        /// <summary>
        /// Get list of values of the detector lens choice.
        /// </summary>
        public IList<string> Values { get; private set; }

        /// <summary>
        /// Get or set selected index for the combo box.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex != value)
                {
                    // Kept so that ValueChanged receives both the previous and the new index.
                    int oldIntValue = m_SelectedIndex;

                    m_SelectedIndex = value;

                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        // SelectedItem is updated later through the dispatcher, so right after
                        // this setter it can still hold the previous lens choice; without a
                        // dispatcher it is never updated here.
                        Application.Current.Dispatcher.BeginInvoke(new Action(SetSelectedEnum));
                    }

                    // Programmatic reloads, from cancelling an edit or changing culture, are not
                    // reported as user changes.
                    if (!m_IsReloading &&
                        ValueChanged != null)
                    {
                        ValueChanged.Invoke(this, oldIntValue, m_SelectedIndex);
                    }

                    RaisePropertyChanged(() => SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Get the command to launch the snapshot.
        /// </summary>
        public DelegateCommand ViewSnapshotCommand
        {
            // Created lazily so that every read of the property returns the same command instance.
            get { return m_ViewSnapshotCommand ?? (m_ViewSnapshotCommand = new DelegateCommand(OnLaunchViewSnapshot)); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="launchingViewSnapshotService">Permits to launch the snapshot.</param>
        /// <param name="detector">Detector device</param>
        /// <param name="verifySnapshotVisibility">Flag to determine if we need to verify the snapshot visibility.</param>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="selectedState">Selected state</param>
        /// <exception cref="ArgumentNullException">Argument 'launchingViewSnapshotService' is null.</exception>
        public CarirLensChoiceViewModel(ILaunchingViewSnapshotService launchingViewSnapshotService,
                                        DetectorDevice704Bo detector,
                                        bool verifySnapshotVisibility,
                                        string title,
                                        string description,
                                        CarirLensChoice selectedState)
            : base(title,
                   description)
        {
            if (launchingViewSnapshotService == null)
            {
                string errorMessage = GetType().Name +
                                      " - Constructor CarirLensChoiceViewModel - The parameter 'launchingViewSnapshotService' is null.";

                Logger.Log(errorMessage,
                           Microsoft.Practices.Prism.Logging.Category.Exception,
                           Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("launchingViewSnapshotService",
                                                "The parameter 'launchingViewSnapshotService' is null");
            }

            m_LaunchingViewSnapshotService = launchingViewSnapshotService;
            // Subscribed before the null check on detector; if that check throws, the handler
            // stays attached to the service.
            m_LaunchingViewSnapshotService.FinishedVerifySnapshotVisibility += OnFinishedVerifySnapshotVisibility;

            if (detector == null)
            {
                string errorMessage = GetType().Name +
                                      " - Constructor CarirLensChoiceViewModel - The parameter 'detector' is null.";

                Logger.Log(errorMessage,
                           Microsoft.Practices.Prism.Logging.Category.Exception,
                           Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("detector", "The parameter 'detector' is null");
            }

            m_Detector = detector;


            Values = new ObservableCollection<string>();

            //Set current lens choice selected.
            m_SelectedState = selectedState;

            //Set Values
            SetValues();

            //Complete the verification of the snapshot visibility if is called by a inner module.
            if (verifySnapshotVisibility)
            {
                // The result comes back through FinishedVerifySnapshotVisibility, which the
                // handler subscribed above receives.
                m_LaunchingViewSnapshotService.VerifySnapshotVisibility(m_Detector);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the combo Box SelectedItem after SelectedIndex has changed.
        /// </summary>
        private void SetSelectedEnum()
        {
            // Index order must match the order of the strings added in SetValues; any other index
            // falls back to LongRange.
            switch (SelectedIndex)
            {
                case 0:
                    {
                        m_SelectedState = CarirLensChoice.FourMeters;
                        break;
                    }
                case 1:
                    {
                        m_SelectedState = CarirLensChoice.EightMeters;
                        break;
                    }
                case 2:
                    {
                        m_SelectedState = CarirLensChoice.TwelveMeters;
                        break;
                    }
                case 3:
                    {
                        m_SelectedState = CarirLensChoice.FifteenMeters;
                        break;
                    }
                default:
                    {
                        m_SelectedState = CarirLensChoice.FifteenMeters;
                        break;
                    }
            }
        }

        /// <summary>
        /// Set CarirLensChoice values.
        /// </summary>
        private void SetValues()
        {
            // Clearing and refilling makes this usable again on a culture change without producing
            // duplicate entries.
            Values.Clear();

            Values.Add(LocalizationStrings.DetectorLensChoiceFourMeters);
            Values.Add(LocalizationStrings.DetectorLensChoiceEightMeters);
            Values.Add(LocalizationStrings.DetectorLensChoiceTwelveMeters);
            Values.Add(LocalizationStrings.DetectorLensChoiceFifteenMeters);

            ApplySelection();
        }

        /// <summary>
        /// Set Select Value depended of the m_selectedState
        /// </summary>
        private void ApplySelection()
        {
            // Inverse of SetSelectedEnum; the two switches must stay in step.
            switch (m_SelectedState)
            {
                case CarirLensChoice.FourMeters:
                    {
                        // When the index is already 0, for example on first construction, the
                        // setter does nothing and no ValueChanged is raised.
                        SelectedIndex = 0;
                        break;
                    }
                case CarirLensChoice.EightMeters:
                    {
                        SelectedIndex = 1;
                        break;
                    }
                case CarirLensChoice.TwelveMeters:
                    {
                        SelectedIndex = 2;
                        break;
                    }
                case CarirLensChoice.FifteenMeters:
                    {
                        SelectedIndex = 3;
                        break;
                    }
                default:
                    {
                        SelectedIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Launch the carir snapshot.
        /// </summary>
        private void OnLaunchViewSnapshot()
        {
            if (m_LaunchingViewSnapshotService != null)
            {
                // Uses SelectedItem, which can still be the previous choice while the dispatcher
                // update from SelectedIndex is pending.
                m_LaunchingViewSnapshotService.TestSystemModeAndDownloadWithLensesBundles(m_Detector.AddressInova, SelectedItem);
            }
        }

        /// <summary>
        /// Init attributes for snapshot's visibility.
        /// </summary>
        private void OnFinishedVerifySnapshotVisibility(bool isVisible)
        {
            // The service may report from a worker thread, so the binding-backed property is set
            // on the UI thread.
            ExecuteOnUiThread(() => ViewSnapshotIsVisible = isVisible, true);
        }

        /// <summary>
        /// Begin the edition
        /// </summary>
        public override void BeginEdit()
        {
            m_SelectedIndexCopy = m_SelectedIndex;
        }

        /// <summary>
        /// Cancel the edition
        /// </summary>
        public override void CancelEdit()
        {
            // The flag stops the restored index from being reported through ValueChanged.
            m_IsReloading = true;
            SelectedIndex = m_SelectedIndexCopy;
            m_IsReloading = false;
        }

        /// <summary>
        /// End the edition
        /// </summary>
        public override void EndEdit()
        {
            m_SelectedIndexCopy = m_SelectedIndex;
        }

        public override void Cleanup()
        {
            base.Cleanup();

            // Detaches from the service so that it no longer holds a reference to this view model.
            m_LaunchingViewSnapshotService.FinishedVerifySnapshotVisibility -= OnFinishedVerifySnapshotVisibility;
        }

        /// <summary>
        /// Fires the culture info changed event.
        /// </summary>
        /// <param name="cultureInfo">New culture info.</param>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                // Runs on the dispatcher so that the strings are refilled in the new culture
                // before the previous index is restored.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_IsReloading = true;

                    // SetValues resets the index from m_SelectedState, which may lag behind the
                    // index, so the previous index is restored explicitly afterwards.
                    int oldSelectedIndex = SelectedIndex;
                    SetValues();
                    SelectedIndex = oldSelectedIndex;

                    m_IsReloading = false;
                }));
            }
        }

        /// <summary>
        /// Set to printable view model
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                IsPrinting = true;
            }
        }
        #endregion
    }
}
