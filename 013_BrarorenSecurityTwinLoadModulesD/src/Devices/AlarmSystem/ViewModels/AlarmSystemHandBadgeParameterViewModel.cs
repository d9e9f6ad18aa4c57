/*
 * Shows two lists of alarm-system function key names for a hand badge code, one list per key, and
 * maps each list's selected index back to an AlarmSystemFunctionKey. Both lists are built from the
 * enum's names. They leave out the legacy stop and run zone names, except a legacy name that a key
 * currently holds. The starting indices are found by counting those same filtered names. While the
 * lists are built or retranslated, m_IsUserAction is false, so index changes made by code do not
 * raise ValueChanged. BeginEdit, CancelEdit and EndEdit save and restore both indices alongside
 * the base class's edit state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
	internal class AlarmSystemHandBadgeParameterViewModel : Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels.HandBadgeParameterViewModel
	{
		#region Fields

		/// <summary>
		/// Position in FirstKeyGenericCodes, not in the full enum; it only makes sense against the
		/// list as LoadGenericCodes built it, since that list skips most legacy names.
		/// </summary>
		private Int32 m_SelectedIndexFirstKeyGenericCode;
		private Int32 m_SelectedIndexSecondKeyGenericCode;
		/// <summary>
		/// Both copies hold the indices saved by BeginEdit or EndEdit, and CancelEdit puts them
		/// back.
		/// </summary>
		private Int32 m_SelectedIndexFirstKeyGenericCodeCopy;
		private Int32 m_SelectedIndexSecondKeyGenericCodeCopy;
		private ObservableCollection<String> m_FirstKeyGenericCodes;
		private ObservableCollection<String> m_SecondKeyGenericCodes;

		#endregion //Fields

		#region Properties

		public Int32 SelectedIndexFirstKeyGenericCode
		{
			get { return m_SelectedIndexFirstKeyGenericCode; }
			set
			{
				// Only a real change notifies and reports ValueChanged, so assigning the same
				// index again does nothing; OnCultureInfoChangedEvent relies on this and raises
				// PropertyChanged itself.
				if (m_SelectedIndexFirstKeyGenericCode != value)
				{
					m_SelectedIndexFirstKeyGenericCode = value;
					RaisePropertyChanged(() => SelectedIndexFirstKeyGenericCode);
					SelectedValueHasChanged();
				}
			}
		}

		public Int32 SelectedIndexSecondKeyGenericCode
		{
			get { return m_SelectedIndexSecondKeyGenericCode; }
			set
			{
				if (m_SelectedIndexSecondKeyGenericCode != value)
				{
					m_SelectedIndexSecondKeyGenericCode = value;
					RaisePropertyChanged(() => SelectedIndexSecondKeyGenericCode);
					SelectedValueHasChanged();
				}
			}
		}

		public ObservableCollection<String> FirstKeyGenericCodes
		{
			get { return m_FirstKeyGenericCodes; }
			set
			{
				if (m_FirstKeyGenericCodes != value)
				{
					m_FirstKeyGenericCodes = value;
					RaisePropertyChanged(() => FirstKeyGenericCodes);
				}
			}
		}

		public ObservableCollection<String> SecondKeyGenericCodes
		{
			get { return m_SecondKeyGenericCodes; }
			set
			{
				if (m_SecondKeyGenericCodes != value)
				{
					m_SecondKeyGenericCodes = value;
					RaisePropertyChanged(() => SecondKeyGenericCodes);
				}
			}
		}

		/// <summary>
		/// Parses the name at the selected index back into the enum. This needs the lists to exist,
		/// which happens only when GenericCode was not null at construction, and the index must lie
		/// within the list.
		/// </summary>
		public AlarmSystemFunctionKey SelectedItemFirstKeyGenericCode
		{
			get { return (AlarmSystemFunctionKey)Enum.Parse(typeof(AlarmSystemFunctionKey), FirstKeyGenericCodes[SelectedIndexFirstKeyGenericCode]); }
		}

		public AlarmSystemFunctionKey SelectedItemSecondKeyGenericCode
		{
			get { return (AlarmSystemFunctionKey)Enum.Parse(typeof(AlarmSystemFunctionKey), SecondKeyGenericCodes[SelectedIndexSecondKeyGenericCode]); }
		}

		#endregion Properties

		#region Constructors

		public AlarmSystemHandBadgeParameterViewModel(
			String title,
			String description,
			AlarmSystemServiceCode genericCode,
			String validationString,
			Int32 charNumber,
			IAlarmSystemDeviceBo alarmSystem,
			IDeviceWithServiceCodes deviceWithGenericCodes,
			Int32 maximumCharNumber,
			IList<NumberFunctionKeyExtended> availableFunctionKeys)
			: base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, availableFunctionKeys)
		{
			// Cleared so the index assignments made while loading below do not raise ValueChanged;
			// set back to true once the initial state is in place.
			m_IsUserAction = false;

			// Without a GenericCode both lists stay null and both indices stay 0.
			if (GenericCode != null)
			{
				FirstKeyGenericCodes = new ObservableCollection<String>();
				SecondKeyGenericCodes = new ObservableCollection<String>();

				// The lists must be filled before the indices are computed, because those indices
				// are positions in these lists.
				LoadGenericCodes();
				UpdateSelectedFunctionFirstKeyGenericCode();
				UpdateSelectedFunctionSecondKeyGenericCode();
			}

			m_IsUserAction = true;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Rebuilds both lists in enum declaration order. Each key gets its own list because each
		/// may need a different legacy name kept.
		/// </summary>
		private void LoadGenericCodes()
		{
			FirstKeyGenericCodes.Clear();
			SecondKeyGenericCodes.Clear();

			foreach (String function in Enum.GetNames(typeof(AlarmSystemFunctionKey)))
			{
				// A legacy name is kept only when it is this key's current value, so an existing
				// setting still shows and can be kept, while other legacy names cannot be newly
				// chosen.
				if (function.Equals(GenericCode.FirstKeyGenericCode.ToString()) || !IsAlarmSystemFunctionOld(function))
				{
					FirstKeyGenericCodes.Add(function);
				}
				if (function.Equals(GenericCode.SecondKeyGenericCode.ToString()) || !IsAlarmSystemFunctionOld(function))
				{
					SecondKeyGenericCodes.Add(function);
				}
			}
		}

		/// <summary>
		/// True when the name matches one of the 30 legacy stop or run zone members listed here,
		/// using an exact, case-sensitive string comparison.
		/// </summary>
		private Boolean IsAlarmSystemFunctionOld(String function)
		{
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone1.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone2.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone12.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone3.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone13.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone23.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone123.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone4.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone14.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone24.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone124.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone34.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone134.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone234.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldStopZone1234.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone1.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone2.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone12.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone3.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone13.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone23.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone123.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone4.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone14.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone24.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone124.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone34.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone134.ToString()))
			{
				return true;
			}
			if (function.Equals(AlarmSystemFunctionKey.OldRunZone234.ToString()))
			{
				return true;
			}
			return function.Equals(AlarmSystemFunctionKey.OldRunZone1234.ToString());
		}

		/// <summary>
		/// Finds the current first key's position in the filtered list by counting the non-legacy
		/// names before it; the current name ends the loop, even when it is legacy. For example,
		/// with enum names A, OldStopZone1, B, C and current key C, A counts 1, OldStopZone1 is
		/// skipped, B counts 2, and the loop stops at C, giving index 2 in the list A, B, C.
		/// </summary>
		private void UpdateSelectedFunctionFirstKeyGenericCode()
		{
			String[] functions = Enum.GetNames(typeof(AlarmSystemFunctionKey));
			Int32 index = 0;

			foreach (String function in functions)
			{
				if (function.Equals(GenericCode.FirstKeyGenericCode.ToString()))
				{
					break;
				}
				if (IsAlarmSystemFunctionOld(function))
				{
					continue;
				}
				index++;
			}

			// Assigned through the property so bindings are notified, while ValueChanged stays
			// quiet because m_IsUserAction is false during construction.
			SelectedIndexFirstKeyGenericCode = index;
		}

		/// <summary>
		/// Same counting as UpdateSelectedFunctionFirstKeyGenericCode, against the second key's
		/// value and list.
		/// </summary>
		private void UpdateSelectedFunctionSecondKeyGenericCode()
		{
			String[] functions = Enum.GetNames(typeof(AlarmSystemFunctionKey));
			Int32 index = 0;

			foreach (String function in functions)
			{
				if (function.Equals(GenericCode.SecondKeyGenericCode.ToString()))
				{
					break;
				}
				if (IsAlarmSystemFunctionOld(function))
				{
					continue;
				}
				index++;
			}

			SelectedIndexSecondKeyGenericCode = index;
		}

		#region Event Handling

		/// <summary>
		/// Shared by both index setters; only changes made while m_IsUserAction is true are
		/// reported.
		/// </summary>
		private void SelectedValueHasChanged()
		{
			if (m_IsUserAction)
			{
				InformValueHasChanged();
			}
		}

		// Raise the event
		private void InformValueHasChanged()
		{
			// Null when nothing has subscribed; the two extra arguments are always passed as null
			// here.
			if (ValueChanged != null)
			{
				ValueChanged(this, null, null);
			}
		}

		#endregion //Event Handling

		#region Culture

		/// <summary>
		/// Retranslation rebuilds both lists, so the current indices are saved first and put back
		/// afterwards. Because the list contents are recreated, bound selectors may lose their
		/// selection even though the stored index has not changed.
		/// </summary>
		protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
		{
			base.OnCultureInfoChangedEvent(cultureInfo);

			// If re-tranlsate...
			m_IsLoading = true;
			// Keeps the index restore below from reporting ValueChanged, since the user changed
			// nothing.
			m_IsUserAction = false;

			Int32 firstSelectedIndex = SelectedIndexFirstKeyGenericCode;
			Int32 secondSelectedIndex = SelectedIndexSecondKeyGenericCode;
			if (GenericCode != null)
			{
				LoadGenericCodes();
			}
			SelectedIndexFirstKeyGenericCode = firstSelectedIndex;
			SelectedIndexSecondKeyGenericCode = secondSelectedIndex;

			// Raised explicitly because the setters above skip notification when the restored
			// index equals the stored one, which is the usual case here, and the views must select
			// again in the rebuilt lists.
			RaisePropertyChanged(() => SelectedIndexFirstKeyGenericCode);
			RaisePropertyChanged(() => SelectedIndexSecondKeyGenericCode);

			m_IsLoading = false;
			m_IsUserAction = true;
		}

		#endregion // Culture

		#region IEditableObject Members

		public override void BeginEdit()
		{
			base.BeginEdit();

			// The indices are saved after the base class starts its own edit.
			m_SelectedIndexFirstKeyGenericCodeCopy = SelectedIndexFirstKeyGenericCode;
			m_SelectedIndexSecondKeyGenericCodeCopy = SelectedIndexSecondKeyGenericCode;
		}

		public override void CancelEdit()
		{
			base.CancelEdit();

			// Restored through the setters, so with m_IsUserAction true an index that differs
			// raises PropertyChanged and ValueChanged.
			SelectedIndexFirstKeyGenericCode = m_SelectedIndexFirstKeyGenericCodeCopy;
			SelectedIndexSecondKeyGenericCode = m_SelectedIndexSecondKeyGenericCodeCopy;
		}

		public override void EndEdit()
		{
			base.EndEdit();

			// Committing makes the current indices the new saved values, so a later CancelEdit
			// returns to them.
			m_SelectedIndexFirstKeyGenericCodeCopy = SelectedIndexFirstKeyGenericCode;
			m_SelectedIndexSecondKeyGenericCodeCopy = SelectedIndexSecondKeyGenericCode;
		}

		#endregion // IEditableObject Members

		#endregion // Methods
	}
}
