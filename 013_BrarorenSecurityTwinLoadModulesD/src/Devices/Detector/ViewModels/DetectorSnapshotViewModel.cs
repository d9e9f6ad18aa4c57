/*
 * Builds the detector's video and snapshot settings page. Initialize creates one editor per
 * parameter the detector reports as visible and collects them in Parameters, plus an
 * exclusion-zone editor that is kept apart. Editing starts at Initialize. Apply commits each
 * editor and copies its value onto the detector object, while Cancel rolls back. A snapshot
 * service resolved in the constructor is asked, in connected mode, whether snapshots can be shown,
 * and it later returns exclusion zones after the view-snapshot command runs. Initialize must
 * follow construction, and Cleanup detaches the service events.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
	public class DetectorSnapshotViewModel : CommonDeviceViewModel
	{
		private ILaunchingViewSnapshotService m_LaunchingViewSnapshotService;
		private bool m_ViewSnapshotIsVisible;
		private DetectorDevice704Bo m_Detector;
		private IAlarmSystemDeviceBo m_AlarmSystem;
		private BaseConfigurationParameterViewModel m_TestingMovie;
		private BaseConfigurationParameterViewModel m_DistanceImageAuthorization;
		private BaseConfigurationParameterViewModel m_MovieLength;
		private BaseConfigurationParameterViewModel m_MovieConservationLength;
		private BaseConfigurationParameterViewModel m_MaximalStreamingLength;

		/// <summary>
		/// Held outside Parameters, so the enabling, validation and printing loops skip it. Apply,
		/// Cancel and Cleanup handle it separately.
		/// </summary>
		private BaseConfigurationParameterViewModel m_CurrentExclusionZones;
		private bool m_IsConnectedMode;
		private DelegateCommand m_ViewSnapshotCommand;

		/// <summary>
		/// Becomes true only after the service reports visibility, the zone editor exists and the
		/// detector has video (see IsCarirWithVideo).
		/// </summary>
		public bool ViewSnapshotIsVisible { get { return m_ViewSnapshotIsVisible; }
			set { if (m_ViewSnapshotIsVisible != value) { m_ViewSnapshotIsVisible = value; RaisePropertyChanged(() => ViewSnapshotIsVisible); } }
		}
		/// <summary>
		/// Raised as (this, null, null) whenever any child editor changes. Only the fact of a
		/// change is passed on.
		/// </summary>
		public ValueChangedDelegate ValueChanged { get; set; }
		public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
		public bool IsConnectedMode
		{
			get { return m_IsConnectedMode; }
			set { if (m_IsConnectedMode != value) { m_IsConnectedMode = value; RaisePropertyChanged(() => IsConnectedMode); } }
		}

		/// <summary>
		/// Created on first access and reused afterwards.
		/// </summary>
		public DelegateCommand ViewSnapshotCommand
		{
			get { if (m_ViewSnapshotCommand == null) { m_ViewSnapshotCommand = new DelegateCommand(OnLaunchViewSnapshot); } return m_ViewSnapshotCommand; }
		}

		/// <summary>
		/// The service events are attached here and removed in Cleanup.
		/// </summary>
		public DetectorSnapshotViewModel()
		{
			m_LaunchingViewSnapshotService = Container.Resolve<ILaunchingViewSnapshotService>();
			m_LaunchingViewSnapshotService.FinishedVerifySnapshotVisibility += OnFinishedVerifySnapshotVisibility;
			m_LaunchingViewSnapshotService.FinishedExclusionZones += OnFinishedExclusionZones;

			Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
		}
        /// <summary>
        /// Nothing is built unless both arguments are non-null, in which case Parameters stays
        /// empty. Each parameter the detector reports as NotVisible is skipped, so its field stays
        /// null and Apply and the label refresh leave it alone.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, DetectorDevice704Bo detector)
        {
            m_Detector = detector;
            m_AlarmSystem = alarmSystem;

            if (m_Detector != null && m_AlarmSystem != null)
            {
				string title;
				string description;
				if (m_Detector.GetParameterVisibility(x => x.TestingMovie) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.DetectorTestingMovie;
					description = LocalizationStrings.DetectorTestingMovieDescription;
					m_TestingMovie = InstantiateParameter(title, description, () => new DetectorTestingMovieViewModel(title, description, m_Detector.TestingMovie));
					Parameters.Add(m_TestingMovie);
				}

				if (m_Detector.GetParameterVisibility(x => x.DistanceImageAuthorization) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.DetectorDistanceImageAuthorization;
					description = LocalizationStrings.DetectorDistanceImageAuthorizationDescription;
					m_DistanceImageAuthorization = InstantiateParameter(title, description, () => new CarirFunctionStateReversedViewModel(title, description, m_Detector.DistanceImageAuthorization));
					Parameters.Add(m_DistanceImageAuthorization);
				}

				if (m_Detector.GetParameterVisibility(x => x.MovieLength) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.DetectorMovieLength;
					description = LocalizationStrings.DetectorMovieLengthDescription;
					m_MovieLength = InstantiateParameter(title, description, () => new DetectorMovieLengthViewModel(title, description, m_Detector.MovieLength));
					Parameters.Add(m_MovieLength);
				}

				if (m_Detector.GetParameterVisibility(x => x.MovieConservationLength) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.DetectorMovieConservationLength;
					description = LocalizationStrings.DetectorMovieConservationLengthDescription;
					// The integer text box is bounded by the detector's own minimum and maximum
					// for this setting, with a days unit label.
					m_MovieConservationLength = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description,
						m_Detector.MovieConservationLength, LocalizationStrings.DetectorMovieConservationLengthDays, m_Detector.MovieConservationLengthMin(), m_Detector.MovieConservationLengthMax()));
					Parameters.Add(m_MovieConservationLength);
				}

				if (m_Detector.GetParameterVisibility(x => x.MaximalStreamingLength) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.DetectorMaximalStreamingLength;
					description = LocalizationStrings.DetectorMaximalStreamingLengthDescription;
					m_MaximalStreamingLength = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description,
						m_Detector.MaximalStreamingLength, LocalizationStrings.DetectorMaximalStreamingLengthSeconds, m_Detector.MaximalStreamingLengthMin(), m_Detector.MaximalStreamingLengthMax()));
					Parameters.Add(m_MaximalStreamingLength);
				}


				// Whether the whole zone editor appears depends on the first zone alone. The
				// editor gets no title and is not added to Parameters.
				if (m_Detector.GetParameterVisibility(x => x.GetExclusionZone(DetectorExclusionZone.ExclusionZone1)) != ParameterVisibility.NotVisible)
				{
					title = string.Empty;
					description = string.Empty;
					m_CurrentExclusionZones = InstantiateParameter(title, description,() => new ExclusionZonesViewModel(m_Detector));
				}

				// Runs before BeginEdit, so editors are already disabled when not connected.
				SetConnectionMode();
				// BeginEdit opens an edit session on each editor so that OnCancelEvent can roll it
				// back. Each change is forwarded through OnValueChanged.
				Parameters.ToList().ForEach(x => {  x.BeginEdit(); x.ValueChanged += OnValueChanged; });
				if (m_CurrentExclusionZones != null)
				{
					m_CurrentExclusionZones.BeginEdit(); m_CurrentExclusionZones.ValueChanged += OnValueChanged;
				}
			}

		}

        /// <summary>
        /// Connected mode requires both CheckIfIsConnectedMode and a loaded detector. IsEnabled is
        /// combined with AND, so this can only disable editors. The visibility query is sent only
        /// when the alarm system is also loaded; otherwise ViewSnapshotIsVisible stays false.
        /// </summary>
        private void SetConnectionMode()
        {
            var initialized = m_Detector != null && m_Detector.Loaded;
			IsConnectedMode = CheckIfIsConnectedMode() && initialized ;
			Parameters.ToList().ForEach(x => x.IsEnabled = x.IsEnabled && IsConnectedMode);
			var initAlarmDevice = m_AlarmSystem != null && m_AlarmSystem.Loaded;
			if (IsConnectedMode && initAlarmDevice)
			{
				m_LaunchingViewSnapshotService.VerifySnapshotVisibility(m_Detector);
			}
		}
		/// <summary>
		/// Does nothing without a zone editor. The resulting zones arrive later through
		/// OnFinishedExclusionZones.
		/// </summary>
		private void OnLaunchViewSnapshot()
		{
			if (m_LaunchingViewSnapshotService != null && m_CurrentExclusionZones != null)
			{
				m_LaunchingViewSnapshotService.TestSystemModeAndDownloadWithExclusionZones(m_Detector.AddressInova, m_CurrentExclusionZones as ExclusionZonesViewModel);
			}
		}
        /// <summary>
        /// The source and old and new values are dropped, so listeners learn only that something
        /// changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, Object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// The result is applied through ExecuteOnUiThread because the property raises change
        /// notifications for the view.
        /// </summary>
        private void OnFinishedVerifySnapshotVisibility(bool isVisible)
        {
			ExecuteOnUiThread(() => { ViewSnapshotIsVisible = isVisible && m_CurrentExclusionZones != null && IsCarirWithVideo(); }, true);
        }
        /// <summary>
        /// A null list is ignored. Every zone in the enum is written, using the returned zone if
        /// present and the detector's empty zone otherwise. For example, if only ExclusionZone1
        /// comes back, every other zone is reset to empty.
        /// </summary>
        private void OnFinishedExclusionZones(IList<Tuple<DetectorExclusionZone, DetectorExclusionZoneBo>> exclusionZonesToWrite)
        {
            if(exclusionZonesToWrite != null && m_CurrentExclusionZones is ExclusionZonesViewModel)
            {
                
                foreach (DetectorExclusionZone detectorExclusionZone in Enum.GetValues(typeof(DetectorExclusionZone)))
                {
                    var exclusionZoneToWrite = exclusionZonesToWrite.FirstOrDefault(x => x.Item1.Equals(detectorExclusionZone));
                    DetectorExclusionZoneBo detectorExclusionZoneBo = exclusionZoneToWrite != null ? exclusionZoneToWrite.Item2 : m_Detector.GetEmptyExclusionZone();
                    ((ExclusionZonesViewModel)m_CurrentExclusionZones).SetExclusionZone(detectorExclusionZone, detectorExclusionZoneBo);
                }
            }
        }

        /// <summary>
        /// Only the five labelled parameters are refreshed; the zone editor carries no labels.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(m_TestingMovie, LocalizationStrings.DetectorTestingMovie, LocalizationStrings.DetectorTestingMovieDescription);
            UpdateDefaultsLabels(m_DistanceImageAuthorization, LocalizationStrings.DetectorDistanceImageAuthorization, LocalizationStrings.DetectorDistanceImageAuthorizationDescription);
            UpdateDefaultsLabels(m_MovieLength, LocalizationStrings.DetectorMovieLength, LocalizationStrings.DetectorMovieLengthDescription);
            UpdateTextBoxLabels(m_MovieConservationLength as TextBoxIntegerValidatorViewModel, LocalizationStrings.DetectorMovieConservationLength, LocalizationStrings.DetectorMovieConservationLengthDescription, LocalizationStrings.DetectorMovieConservationLengthDays);
            UpdateTextBoxLabels(m_MaximalStreamingLength as TextBoxIntegerValidatorViewModel, LocalizationStrings.DetectorMaximalStreamingLength, LocalizationStrings.DetectorMaximalStreamingLengthDescription, LocalizationStrings.DetectorMaximalStreamingLengthSeconds);
        }

		/// <summary>
		/// EndEdit commits each editor before its value is read. An editor flagged
		/// IsOutOfBoundsError leaves the detector's value unchanged.
		/// </summary>
		protected override void OnApplyEvent()
		{
			Parameters.ToList().ForEach(x => x.EndEdit());
			if(m_CurrentExclusionZones != null) { m_CurrentExclusionZones.EndEdit(); }

			if (m_TestingMovie != null && !m_TestingMovie.IsOutOfBoundsError)
			{
				m_Detector.TestingMovie = (m_TestingMovie as DetectorTestingMovieViewModel).SelectedItem;
			}
			if (m_DistanceImageAuthorization != null && !m_DistanceImageAuthorization.IsOutOfBoundsError)
			{
				m_Detector.DistanceImageAuthorization = (m_DistanceImageAuthorization as CarirFunctionStateReversedViewModel).SelectedItem;
			}
			if (m_MovieLength != null && !m_MovieLength.IsOutOfBoundsError)
			{
				m_Detector.MovieLength = (m_MovieLength as DetectorMovieLengthViewModel).SelectedItem;
			}
			if (m_MovieConservationLength != null && !m_MovieConservationLength.IsOutOfBoundsError)
			{
				// The text is converted with byte.Parse, which accepts only whole numbers from 0
				// to 255.
				m_Detector.MovieConservationLength = byte.Parse((m_MovieConservationLength as TextBoxIntegerValidatorViewModel).Value);
			}
			if (m_MaximalStreamingLength != null && !m_MaximalStreamingLength.IsOutOfBoundsError)
			{
				m_Detector.MaximalStreamingLength = byte.Parse((m_MaximalStreamingLength as TextBoxIntegerValidatorViewModel).Value);
			}
			if (m_CurrentExclusionZones != null)
			{
				// Every zone in the enum is written back, not just the changed ones.
				foreach (DetectorExclusionZone detectorExclusionZone in Enum.GetValues(typeof(DetectorExclusionZone)))
				{
					m_Detector.SetExclusionZone(detectorExclusionZone, (m_CurrentExclusionZones as ExclusionZonesViewModel).GetExclusionZone(detectorExclusionZone));
				}
			}
		}

		/// <summary>
		/// Rolls back each editor to its state at BeginEdit, including the zone editor.
		/// </summary>
		protected override void OnCancelEvent()
		{
			Parameters.ToList().ForEach(x => x.CancelEdit());
			if (m_CurrentExclusionZones != null) { m_CurrentExclusionZones.CancelEdit(); }
		}

		/// <summary>
		/// Detaching the service events stops the service from calling back into this instance
		/// after teardown. Each child editor is then unhooked and cleaned up.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			m_LaunchingViewSnapshotService.FinishedVerifySnapshotVisibility -= OnFinishedVerifySnapshotVisibility;
			m_LaunchingViewSnapshotService.FinishedExclusionZones -= OnFinishedExclusionZones;

			Parameters.ToList().ForEach(x => { x.ValueChanged -= OnValueChanged; x.Cleanup(); });

			if (m_CurrentExclusionZones != null) { m_CurrentExclusionZones.ValueChanged -= OnValueChanged; m_CurrentExclusionZones.Cleanup(); }
		}

		/// <summary>
		/// Only the editors in Parameters are validated; the zone editor is not included.
		/// </summary>
		public override void Validate()
		{
			m_ValidationSucceed = TestIsValid(Parameters);
		}

		/// <summary>
		/// IsPrinting makes this run once. Each editor is disabled and switched to print form with
		/// the given parameters.
		/// </summary>
		public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
		{
			if (!IsPrinting)
			{
				if (Parameters != null)
				{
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
        /// True for any non-null detector except a DetectorDevice0E04Bo.
        /// </summary>
        private bool IsCarirWithVideo()
        {
            return m_Detector != null && !(m_Detector is DetectorDevice0E04Bo);
        }

	}
}
