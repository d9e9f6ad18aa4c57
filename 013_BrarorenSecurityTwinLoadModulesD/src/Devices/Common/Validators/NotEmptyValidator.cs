/*
 * Rejects null and empty strings, the one check in this set that treats missing input as an error;
 * a string of spaces still passes.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class NotEmptyValidator : IInputValidator
    {
        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { LocalizationStrings.InputNotEmptyErrorMessage };
        }

        // inputValue may be null or an empty string
        public bool IsValid(string inputValue)
        {
            return !string.IsNullOrEmpty(inputValue);
        }
    }
}
