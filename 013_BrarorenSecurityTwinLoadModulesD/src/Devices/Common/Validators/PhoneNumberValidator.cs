/*
 * Allows the same characters as the operator-number check, digits with "#" and "*", and also
 * matches an empty string; "0612#" passes, while "06 12" fails on the space.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class PhoneNumberValidator : IInputValidator
    {
        private const string PHONE_REGEXP_PATTERN = @"^[0-9\#\*]*$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputPhoneNumberErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, PHONE_REGEXP_PATTERN);
        }
    }
}
