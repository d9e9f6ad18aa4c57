/*
 * Checks that input read as a hexadecimal number lies between MinValue and MaxValue inclusive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class MinMaxHexadecimalValueValidator : IInputValidator
    {
        public int MaxValue { get; set; }
        public int MinValue { get; set; }

        public MinMaxHexadecimalValueValidator(int minValue, int maxValue)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }

        public System.Collections.Generic.IList<string> GetGuides()
        {
            // "X2" pads to at least two upper-case digits: 10 shows as "0A" and 255 as "FF".
            return new List<string> { String.Format(LocalizationStrings.InputMinMaxErrorMessage, this.MinValue.ToString("X2"), this.MaxValue.ToString("X2")) };

        }

        public bool IsValid(string inputValue)
        {
            int n;
            // Empty and unparseable input pass, left to other validators; otherwise, with bounds 0
            // and 0x40, "1F" parses to 31 and passes while "7F" parses to 127 and fails.
            return string.IsNullOrEmpty(inputValue) || !int.TryParse(inputValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n) ? true : n >= this.MinValue && n <= this.MaxValue ? true : false;
        }
    }
}
