/*
 * Accepts exactly one character that is "0" or "2"; "1", "20" and the empty string fail, since the
 * pattern is anchored and requires one character.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class RingbellsNumberDoubleCallValidator : IInputValidator
    {
        private const string RINGBELLSNUMBERDOUBLECALL_REGEXP_PATTERN = @"^[02]$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputRingbellsNumberDoubleCallErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, RINGBELLSNUMBERDOUBLECALL_REGEXP_PATTERN);
        }
    }
}
