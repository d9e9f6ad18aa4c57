/*
 * Accepts only strings made entirely of hexadecimal digits in either case; the "+" in the anchored
 * pattern requires at least one digit, so an empty string fails here, unlike the numeric-style
 * checks.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class HexadecimalValidator : IInputValidator
    {
        private const string HEXADECIMAL_REGEXP_PATTERN = @"^[a-fA-F0-9]+$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputHexadecimalErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, HEXADECIMAL_REGEXP_PATTERN);
        }
    }
}
