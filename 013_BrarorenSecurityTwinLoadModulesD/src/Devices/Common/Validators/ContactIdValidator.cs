/*
 * Checks input against a regular expression that looks for four consecutive characters from its
 * class; the match is not anchored, so such a run may sit anywhere inside longer input.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class ContactIdValidator : IInputValidator
    {
        private const string CONTACT_ID_REGEXP_PATTERN = @"([0-9|B|C|D|E|F]{4})";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputContactIdErrorMessage };
        }

        public bool IsValid(string inputValue)
        {
            return Regex.IsMatch(inputValue, CONTACT_ID_REGEXP_PATTERN);
        }
    }
}
