/*
 * Accepts strings made only of digits, "*" and "#", such as "*31#"; an empty string matches
 * because of the "*" quantifier, and a space or "+" makes the whole input fail.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class OperatorNumberValidator : IInputValidator
    {
        private const string OPERATORNUMBER_REGEXP_PATTERN = @"^[0-9\*\#]*$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputPlugOperatorNumberErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, OPERATORNUMBER_REGEXP_PATTERN);
        }
    }
}
