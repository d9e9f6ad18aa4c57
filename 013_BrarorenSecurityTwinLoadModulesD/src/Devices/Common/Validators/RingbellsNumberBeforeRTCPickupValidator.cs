/*
 * Accepts exactly one character, either 0 or a digit from 3 to 9, so "0" and "5" pass while "1",
 * "2", "10" and an empty string fail; its guide is a single localized message.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class RingbellsNumberBeforeRTCPickupValidator : IInputValidator
    {
        private const string RINGBELLSNUMBERBEFORERTCPICKUP_REGEXP_PATTERN = @"^[03456789]$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputRingbellsNumberBeforeRTCPickupErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, RINGBELLSNUMBERBEFORERTCPICKUP_REGEXP_PATTERN);
        }
    }
}
