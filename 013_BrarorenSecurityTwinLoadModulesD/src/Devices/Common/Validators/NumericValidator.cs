/*
 * Accepts strings made only of the digits 0 to 9; the "*" quantifier lets an empty string match,
 * and null input makes Regex.IsMatch throw, so NotEmptyValidator must run first to catch it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class NumericValidator : IInputValidator
    {
        private const string NUMERIC_REGEXP_PATTERN = @"^[0-9]*$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputNumericErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, NUMERIC_REGEXP_PATTERN);
        }
    }
}
