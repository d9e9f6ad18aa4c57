/*
 * Builds the editable list of general settings for a transmittor device and writes the edited
 * values back to it. Initialize asks the device which settings are visible. For each visible one
 * it creates an editor, adds it to Parameters, opens an edit session on it and forwards its change
 * notifications through ValueChanged. The apply, cancel, culture-change, validation and print
 * overrides then act on whichever editors exist, and a field left null stands for a setting that
 * was never shown. Initialize must run first, because the editor fields and the device reference
 * are only set there.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
	/// <summary>
	/// General viewModel for transmittor program
	/// </summary>
	public class TransmittorGeneralViewModel : CommonDeviceViewModel
	{
		#region fields

		/// <summary>
		/// Device given to Initialize; it supplies each setting's visibility and initial value, and
		/// OnApplyEvent writes the edited values back into it.
		/// </summary>
		private ITransmittorDeviceBo m_TransmittorDevice;

		private bool m_GeneralIsVisible;

		/// <summary>
		/// Each editor field stays null when its setting is not visible, and OnApplyEvent checks
		/// for null before casting and writing.
		/// </summary>
		private BaseConfigurationParameterViewModel m_VocaleLanguage;
		private BaseConfigurationParameterViewModel m_SoundIndicationLevelViewModel;
		private BaseConfigurationParameterViewModel m_RadioAnomalyHandling;
		private BaseConfigurationParameterViewModel m_AntiTamperAlarmsInInstallationMode;
		private BaseConfigurationParameterViewModel m_LineSwitching;
		private BaseConfigurationParameterViewModel m_BlueLEDSignalization;
		private BaseConfigurationParameterViewModel m_RadioAntiTamperSystemViewModel;
		private BaseConfigurationParameterViewModel m_AntiTamperDetectionSystemViewModel;
		private BaseConfigurationParameterViewModel m_DualBandControl;

		/// <summary>
		/// Backing field for IsConnectedMode, which SetConnectionMode computes once during
		/// Initialize.
		/// </summary>
		private bool m_IsConnectedMode;
		#endregion


		#region properties

		/// <summary>
		/// get or set the event that must be raise if value change
		/// </summary>
		public ValueChangedDelegate ValueChanged { get; set; }


		/// <summary>
		/// Gets the list of parameters
		/// </summary>
		public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

		/// <summary>
		/// Gets if the general fields is visible 
		/// </summary>
		public bool GeneralIsVisible
		{
			get { return m_GeneralIsVisible; }
			set
			{
				// The notification is raised only on a real change, so setting the same value
				// twice notifies bindings once.
				if (m_GeneralIsVisible != value)
				{
					m_GeneralIsVisible = value;
					RaisePropertyChanged(() => GeneralIsVisible);
				}
			}
		}

		/// <summary>
		/// Gets if the connected mode is enabled or not.
		/// </summary>
		public bool IsConnectedMode
		{
			get { return m_IsConnectedMode; }
			set
			{
				// As with GeneralIsVisible, an unchanged value raises no notification.
				if (m_IsConnectedMode != value)
				{
					m_IsConnectedMode = value;
					RaisePropertyChanged(() => IsConnectedMode);
				}
			}
		}

		#endregion


		#region constructor
		#endregion


		#region public methods

		public TransmittorGeneralViewModel()
		{
			// The list is created here so it is non-null and empty before Initialize runs; being
			// an ObservableCollection, each later Add notifies bound views.
			Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
		}

		public void Initialize(ITransmittorDeviceBo transmittorDevice, bool isPrinting)
		{
			m_TransmittorDevice = transmittorDevice;

			// With a null device no editor is created, Parameters stays empty and GeneralIsVisible
			// keeps its default false.
			if (m_TransmittorDevice != null)
			{
				// These two locals are reused by every block below; each factory lambda captures
				// the variables themselves, so a factory run after a later block would see that
				// block's strings.
				string title;
				string description;
				// Any visibility other than NotVisible creates the editor, and the blocks run in
				// display order because each one appends to Parameters.
				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemVocalLanguage>(x => x.VocalLanguage) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.VocaleLanguage;
					description = LocalizationStrings.VocaleLanguageDescription;
					m_VocaleLanguage = InstantiateParameter(title, description, () => new VocaleLanguageViewModel(title, description, m_TransmittorDevice.VocalLanguage));
					Parameters.Add(m_VocaleLanguage);
				}


				if (m_TransmittorDevice.GetParameterVisibility<byte>(x => x.SoundIndicationLevel) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.SoundIndicationLevel;
					description = LocalizationStrings.SoundIndicationLevelDescriptionOne;
					// The current level and its minimum and maximum are read from the device when
					// the factory runs.
					m_SoundIndicationLevelViewModel = InstantiateParameter(
						title, description, () => new NumericUpDownViewModel(title, description, m_TransmittorDevice.SoundIndicationLevel, 1, m_TransmittorDevice.SoundIndicationLevelMin(), m_TransmittorDevice.SoundIndicationLevelMax(), 0));
					Parameters.Add(m_SoundIndicationLevelViewModel);
				}

				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.RadioAnomalyHandling) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.TransmittorTabGeneralRadioAnomaliesIndication;
					description = LocalizationStrings.TransmittorTabGeneralRadioAnomaliesIndicationDescription;
					m_RadioAnomalyHandling = InstantiateParameter(title, description, () => new RadioAnomalyHandlingViewModel(title, description, m_TransmittorDevice.RadioAnomalyHandling));
					Parameters.Add(m_RadioAnomalyHandling);
				}

				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.InstallationModeAPTransmissionAutorisation) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.AntiTamperAlarmsInInstallationMode;
					description = LocalizationStrings.AntiTamperAlarmsInInstallationModeDescription;
					m_AntiTamperAlarmsInInstallationMode = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_TransmittorDevice.InstallationModeAPTransmissionAutorisation));
					Parameters.Add(m_AntiTamperAlarmsInInstallationMode);
				}

				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.LineSwitching) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.LineSwitching;
					description = LocalizationStrings.LineSwitchingDescription;
					m_LineSwitching = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_TransmittorDevice.LineSwitching));
					Parameters.Add(m_LineSwitching);
				}

				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.BlueLEDSignalization) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.BlueLEDSignalization;
					description = LocalizationStrings.BlueLEDSignalizationDescription;
					m_BlueLEDSignalization = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_TransmittorDevice.BlueLEDSignalization));
					Parameters.Add(m_BlueLEDSignalization);
				}

				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.RadioAntiTamperSystem) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.TransmittorTabGeneralRadioAntiTamperSystem;
					description = LocalizationStrings.TransmittorTabGeneralRadioAntiTamperSystemDescription;
					m_RadioAntiTamperSystemViewModel = InstantiateParameter(title, description, () => new RadioAntiTamperSystemViewModel(title, description, m_TransmittorDevice.RadioAntiTamperSystem));
					Parameters.Add(m_RadioAntiTamperSystemViewModel);
				}

				// The device's AntiMaskSystem value is edited through the editor labelled as the
				// anti-tamper detection system, and OnApplyEvent writes it back to AntiMaskSystem.
				if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.AntiMaskSystem) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.AntiTamperDetectionSystem;
					description = LocalizationStrings.AntiTamperDetectionSystemDescription;
					m_AntiTamperDetectionSystemViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_TransmittorDevice.AntiMaskSystem));
					Parameters.Add(m_AntiTamperDetectionSystemViewModel);
				}

				if (m_TransmittorDevice.GetParameterVisibility<DualBandControlType>(x => x.DualBandControl) != ParameterVisibility.NotVisible)
				{
					title = LocalizationStrings.DualBandControl;
					description = LocalizationStrings.DualBandControlDescription;
					m_DualBandControl = InstantiateParameter(title, description, () => new DualBandControlTypeViewModel(title, description, m_TransmittorDevice.DualBandControl));
					Parameters.Add(m_DualBandControl);
				}

				// This runs after every editor has been added, so the connected-mode restriction
				// reaches all of them.
				SetConnectionMode();

				//subscribe to event
				Parameters.ToList().ForEach(x =>
				{
					// The edit session opens before the handler is attached, and OnCancelEvent
					// depends on it to roll edits back.
					x.BeginEdit();
					x.ValueChanged += OnValueChanged;
				});

				// True only when at least one setting passed its visibility check.
				GeneralIsVisible = Parameters.Any();
			}
		}

		#endregion

		#region private methods


		private void SetConnectionMode()
		{
			// A device that is null or not yet loaded forces connected mode off.
			var modified = m_TransmittorDevice != null && m_TransmittorDevice.Loaded;

			// Both the base-class check and the loaded flag must hold for connected mode to be on.
			IsConnectedMode = CheckIfIsConnectedMode() && modified;

			Parameters.ToList().ForEach(x =>
			{
				// This can only disable: an editor already disabled stays disabled, and with
				// connected mode off an enabled editor becomes disabled, for example true && false
				// gives false.
				x.IsEnabled = x.IsEnabled && IsConnectedMode;
			});
		}

		/// <summary>
		/// Source and values from the editor are dropped; listeners receive this view model and two
		/// nulls, so they learn only that something changed.
		/// </summary>
		private void OnValueChanged(object source, object lastValue, object newValue)
		{
			if (ValueChanged != null)
			{
				// The null check means nothing happens when no listener has been assigned.
				ValueChanged(this, null, null);
			}

		}

		#endregion


		#region overrides

		/// <summary>
		/// Rebuilds each editor's title and description from the newly selected culture, using the
		/// same string pairs Initialize used.
		/// </summary>
		protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
		{
			UpdateDefaultsLabels(m_VocaleLanguage, LocalizationStrings.VocaleLanguage, LocalizationStrings.VocaleLanguageDescription);
			UpdateDefaultsLabels(m_SoundIndicationLevelViewModel, LocalizationStrings.SoundIndicationLevel, LocalizationStrings.SoundIndicationLevelDescriptionOne);
			UpdateDefaultsLabels(m_RadioAnomalyHandling, LocalizationStrings.TransmittorTabGeneralRadioAnomaliesIndication, LocalizationStrings.TransmittorTabGeneralRadioAnomaliesIndicationDescription);
			UpdateDefaultsLabels(m_AntiTamperAlarmsInInstallationMode, LocalizationStrings.AntiTamperAlarmsInInstallationMode, LocalizationStrings.AntiTamperAlarmsInInstallationModeDescription);
			UpdateDefaultsLabels(m_LineSwitching, LocalizationStrings.LineSwitching, LocalizationStrings.LineSwitchingDescription);
			UpdateDefaultsLabels(m_BlueLEDSignalization, LocalizationStrings.BlueLEDSignalization, LocalizationStrings.BlueLEDSignalizationDescription);
			UpdateDefaultsLabels(m_RadioAntiTamperSystemViewModel, LocalizationStrings.TransmittorTabGeneralRadioAntiTamperSystem, LocalizationStrings.TransmittorTabGeneralRadioAntiTamperSystemDescription);
			UpdateDefaultsLabels(m_AntiTamperDetectionSystemViewModel, LocalizationStrings.AntiTamperDetectionSystem, LocalizationStrings.AntiTamperDetectionSystemDescription);
			UpdateDefaultsLabels(m_DualBandControl, LocalizationStrings.DualBandControl, LocalizationStrings.DualBandControlDescription);
		}

		protected override void OnApplyEvent()
		{
			// Edits are ended before any value is read, so the values copied below are the
			// committed ones.
			Parameters.ToList().ForEach(x => x.EndEdit());

			// An editor reporting an out-of-bounds value is skipped, and the device keeps its
			// previous value for that setting.
			if (m_VocaleLanguage != null && !m_VocaleLanguage.IsOutOfBoundsError)
			{
				m_TransmittorDevice.VocalLanguage = ((VocaleLanguageViewModel)m_VocaleLanguage).SelectedItem;
			}

			if (m_SoundIndicationLevelViewModel != null && !m_SoundIndicationLevelViewModel.IsOutOfBoundsError)
			{
				// The numeric value is turned into an invariant-culture string and parsed as a
				// byte, for example 3 gives "3" and then 3; a fractional value or one outside 0 to
				// 255 makes byte.Parse throw.
				m_TransmittorDevice.SoundIndicationLevel = byte.Parse(((NumericUpDownViewModel)m_SoundIndicationLevelViewModel).Value.ToString(CultureInfo.InvariantCulture));
			}

			if (m_RadioAnomalyHandling != null && !m_RadioAnomalyHandling.IsOutOfBoundsError)
			{
				m_TransmittorDevice.RadioAnomalyHandling = ((RadioAnomalyHandlingViewModel)m_RadioAnomalyHandling).SelectedItem;
			}

			if (m_AntiTamperAlarmsInInstallationMode != null && !m_AntiTamperAlarmsInInstallationMode.IsOutOfBoundsError)
			{
				m_TransmittorDevice.InstallationModeAPTransmissionAutorisation = ((FunctionStateViewModel)m_AntiTamperAlarmsInInstallationMode).SelectedItem;
			}

			if (m_LineSwitching != null && !m_LineSwitching.IsOutOfBoundsError)
			{
				m_TransmittorDevice.LineSwitching = ((FunctionStateViewModel)m_LineSwitching).SelectedItem;
			}

			if (m_BlueLEDSignalization != null && !m_BlueLEDSignalization.IsOutOfBoundsError)
			{
				m_TransmittorDevice.BlueLEDSignalization = ((FunctionStateViewModel)m_BlueLEDSignalization).SelectedItem;
			}

			if (m_RadioAntiTamperSystemViewModel != null && !m_RadioAntiTamperSystemViewModel.IsOutOfBoundsError)
			{
				m_TransmittorDevice.RadioAntiTamperSystem = ((RadioAntiTamperSystemViewModel)m_RadioAntiTamperSystemViewModel).SelectedItem;
			}

			if (m_AntiTamperDetectionSystemViewModel != null && !m_AntiTamperDetectionSystemViewModel.IsOutOfBoundsError)
			{
				m_TransmittorDevice.AntiMaskSystem = ((FunctionStateViewModel)m_AntiTamperDetectionSystemViewModel).SelectedItem;
			}

			if (m_DualBandControl != null && !m_DualBandControl.IsOutOfBoundsError)
			{
				m_TransmittorDevice.DualBandControl = ((DualBandControlTypeViewModel)m_DualBandControl).SelectedItem;
			}
		}

		protected override void OnCancelEvent()
		{
			// Rolls back every editor's edit session; the device is not touched here.
			Parameters.ToList().ForEach(x => x.CancelEdit());
		}

		public override void Validate()
		{
			// The result goes into the base class's m_ValidationSucceed flag, computed by
			// TestIsValid over every editor in Parameters.
			m_ValidationSucceed = TestIsValid(Parameters);
		}

		public override void Cleanup()
		{
			// The base cleanup runs first, then each editor is detached from OnValueChanged before
			// its own cleanup, so a released editor cannot raise ValueChanged here.
			base.Cleanup();

			Parameters.ToList().ForEach(x =>
			{
				x.ValueChanged -= OnValueChanged;
				x.Cleanup();
			});
			m_VocaleLanguage = null;
			m_SoundIndicationLevelViewModel = null;
			m_RadioAnomalyHandling = null;
			m_AntiTamperAlarmsInInstallationMode = null;
			m_BlueLEDSignalization = null;
			m_RadioAntiTamperSystemViewModel = null;
			m_AntiTamperDetectionSystemViewModel = null;
			m_DualBandControl = null;
		}

		/// <summary>
		/// The IsPrinting guard lets the body run once, and a second call does nothing.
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
							// Editors are disabled before they switch to print form, so the
							// printed view is read-only; null entries are skipped.
							x.IsEnabled = false;
							x.SetAsPrintableViewModel(parameters);
						}
					});
				}

				IsPrinting = true;
			}

		}

		#endregion
	}
}
