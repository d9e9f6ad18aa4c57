/*
 * Checks that input read as a decimal integer lies between MinValue and MaxValue inclusive; the
 * guide shows both bounds formatted with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class MinMaxValueValidator : IInputValidator
    {
        public int MaxValue { get; set; }
        public int MinValue { get; set; }

        public MinMaxValueValidator(int minValue, int maxValue)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { String.Format(LocalizationStrings.InputMinMaxErrorMessage, this.MinValue.ToString(CultureInfo.InvariantCulture), this.MaxValue.ToString(CultureInfo.InvariantCulture)) };
            
        }

        public bool IsValid(string inputValue)
        {
            int n;
            // Null, empty and non-integer input pass, as do values too large for int, since they
            // fail TryParse; with bounds 1 and 9, "5" passes, "0" fails and "x" passes.
            return string.IsNullOrEmpty(inputValue) || !int.TryParse(inputValue, out n) ? true : n >= this.MinValue && n <= this.MaxValue ? true : false;
        }
    }
}
