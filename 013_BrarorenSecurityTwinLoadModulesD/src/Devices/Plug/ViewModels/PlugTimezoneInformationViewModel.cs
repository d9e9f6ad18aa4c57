/*
 * A chooser that shows 24 localized UTC offsets in a list and keeps the matching
 * PlugTimezoneInformation value in step with the list position. The list order is UTC, then +1 to
 * +13, then −10 to −2, with −1 last. ApplySelection turns the stored value into a position, and
 * SetSelectedEnum turns a position back into a value. Both switches must follow the order of the
 * Values list exactly, or the shown entry and the stored value will no longer match.
 */
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
	/// <summary>   The plug timezone information view model. </summary>
	public class PlugTimezoneInformationViewModel : EnumChooserViewModel
	{
		#region Fields

		/// <summary>   The selecteditem. </summary>
		PlugTimezoneInformation m_Selecteditem;

		#endregion Fields

		#region Properties

		/// <summary>   Gets the selected item. </summary>
		/// <value> The selected item. </value>
		public PlugTimezoneInformation SelectedItem 
		{
			// Read-only from outside; it changes only in the constructor or when SetSelectedEnum
			// maps the current list position.
			get { return m_Selecteditem; }
		}

		#endregion Properties

		#region Constructors

		/// <summary>   Constructor. </summary>
		/// <param name="title">       The title. </param>
		/// <param name="description"> The description. </param>
		/// <param name="selectedState">
		///     State of the selected.
		/// </param>
		public PlugTimezoneInformationViewModel(string title, string description, PlugTimezoneInformation selectedState) :
			base(title, description)
		{			
			// Must be stored before SetValues runs, because SetValues ends in ApplySelection,
			// which reads this field to pick the starting position.
			m_Selecteditem = selectedState;
			SetValues();
		}

		#endregion Constructors

		#region Methods

		#region OverrideBaseMethods

		/// <summary>   Sets the selected enum. </summary>
		protected override void SetSelectedEnum()
		{
			// Example: position 14 is the fifteenth entry added in SetValues, which is UtcMinus10,
			// so it maps to UtcMinus10 and not to a positive offset.
			switch (SelectedIndex)
			{
				// UtcMinus1 is the last entry in the list, at 23, even though it is listed first
				// here; the order of the cases does not matter, only the numbers.
				case 23:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus1;
					break;
				case 0:
					m_Selecteditem = PlugTimezoneInformation.Utc;
					break;
				case 1:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus1;
					break;
				case 2:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus2;
					break;
				case 3:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus3;
					break;
				case 4:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus4;
					break;
				case 5:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus5;
					break;
				case 6:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus6;
					break;
				case 7:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus7;
					break;
				case 8:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus8;
					break;
				case 9:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus9;
					break;
				case 10:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus10;
					break;
				case 11:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus11;
					break;
				case 12:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus12;
					break;
				case 13:
					m_Selecteditem = PlugTimezoneInformation.UtcPlus13;
					break;
				// Positions 14 to 22 hold the negative offsets from −10 up to −2, in that order.
				case 14:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus10;
					break;
				case 15:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus9;
					break;
				case 16:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus8;
					break;
				case 17:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus7;
					break;
				case 18:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus6;
					break;
				case 19:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus5;
					break;
				case 20:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus4;
					break;
				case 21:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus3;
					break;
				case 22:
					m_Selecteditem = PlugTimezoneInformation.UtcMinus2;
					break;
				// Any position outside 0 to 23, such as −1 when nothing is selected, falls back to
				// UTC.
				default:
					m_Selecteditem = PlugTimezoneInformation.Utc;
					break;
			}
		}

		/// <summary>   Sets the values. </summary>
		protected override void SetValues()
		{
			// Cleared first so that calling SetValues again rebuilds the list instead of adding a
			// second copy of the entries.
			Values.Clear();
			Values.Add(LocalizationStrings.Utc);
			Values.Add(LocalizationStrings.UtcPlus1);
			Values.Add(LocalizationStrings.UtcPlus2);
			Values.Add(LocalizationStrings.UtcPlus3);
			Values.Add(LocalizationStrings.UtcPlus4);
			Values.Add(LocalizationStrings.UtcPlus5);
			Values.Add(LocalizationStrings.UtcPlus6);
			Values.Add(LocalizationStrings.UtcPlus7);
			Values.Add(LocalizationStrings.UtcPlus8);
			Values.Add(LocalizationStrings.UtcPlus9);
			Values.Add(LocalizationStrings.UtcPlus10);
			Values.Add(LocalizationStrings.UtcPlus11);
			Values.Add(LocalizationStrings.UtcPlus12);
			Values.Add(LocalizationStrings.UtcPlus13);
			// The negative offsets start at position 14, right after UtcPlus13 at 13, and only go
			// down to −10.
			Values.Add(LocalizationStrings.UtcMinus10);
			Values.Add(LocalizationStrings.UtcMinus9);
			Values.Add(LocalizationStrings.UtcMinus8);
			Values.Add(LocalizationStrings.UtcMinus7);
			Values.Add(LocalizationStrings.UtcMinus6);
			Values.Add(LocalizationStrings.UtcMinus5);
			Values.Add(LocalizationStrings.UtcMinus4);
			Values.Add(LocalizationStrings.UtcMinus3);
			Values.Add(LocalizationStrings.UtcMinus2);
			// Position 23, which is why both switches pair UtcMinus1 with 23.
			Values.Add(LocalizationStrings.UtcMinus1);
			// Called after the list is filled, so the position it sets points at an entry that
			// already exists.
			ApplySelection();
		}

		/// <summary>   Applies the selection. </summary>
		void ApplySelection()
		{
			// Turns the stored offset into a list position. Each case must mirror the matching
			// case in SetSelectedEnum. For example, UtcPlus1 maps to 1 here and 1 maps back to
			// UtcPlus1 there.
			switch (m_Selecteditem)
			{
				case PlugTimezoneInformation.UtcMinus1:
					SelectedIndex = 23;
					break;
				case PlugTimezoneInformation.Utc:
					SelectedIndex = 0;
					break;
				case PlugTimezoneInformation.UtcPlus1:
					SelectedIndex = 1;
					break;
				case PlugTimezoneInformation.UtcPlus2:
					SelectedIndex = 2;
					break;
				case PlugTimezoneInformation.UtcPlus3:
					SelectedIndex = 3;
					break;
				case PlugTimezoneInformation.UtcPlus4:
					SelectedIndex = 4;
					break;
				case PlugTimezoneInformation.UtcPlus5:
					SelectedIndex = 5;
					break;
				case PlugTimezoneInformation.UtcPlus6:
					SelectedIndex = 6;
					break;
				case PlugTimezoneInformation.UtcPlus7:
					SelectedIndex = 7;
					break;
				case PlugTimezoneInformation.UtcPlus8:
					SelectedIndex = 8;
					break;
				case PlugTimezoneInformation.UtcPlus9:
					SelectedIndex = 9;
					break;
				case PlugTimezoneInformation.UtcPlus10:

					SelectedIndex = 10;
					break;
				case PlugTimezoneInformation.UtcPlus11:

					SelectedIndex = 11;
					break;
				case PlugTimezoneInformation.UtcPlus12:

					SelectedIndex = 12;
					break;
				case PlugTimezoneInformation.UtcPlus13:

					SelectedIndex = 13;
					break;
				case PlugTimezoneInformation.UtcMinus10:

					SelectedIndex = 14;
					break;
				case PlugTimezoneInformation.UtcMinus9:

					SelectedIndex = 15;
					break;
				case PlugTimezoneInformation.UtcMinus8:

					SelectedIndex = 16;
					break;
				case PlugTimezoneInformation.UtcMinus7:

					SelectedIndex = 17;
					break;
				case PlugTimezoneInformation.UtcMinus6:

					SelectedIndex = 18;
					break;
				case PlugTimezoneInformation.UtcMinus5:

					SelectedIndex = 19;
					break;
				case PlugTimezoneInformation.UtcMinus4:

					SelectedIndex = 20;
					break;

				case PlugTimezoneInformation.UtcMinus3:

					SelectedIndex = 21;
					break;
				case PlugTimezoneInformation.UtcMinus2:

					SelectedIndex = 22;
					break;
				// A value with no case here shows the first entry, UTC, which matches the fallback
				// in SetSelectedEnum.
				default:

					SelectedIndex = 0;
					break;
			}
		}
		#endregion OverrideBaseMethods

		#endregion Methods
	}
}
