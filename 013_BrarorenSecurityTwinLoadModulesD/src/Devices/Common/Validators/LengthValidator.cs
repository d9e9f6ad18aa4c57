/*
 * Requires input to have exactly LengthValue characters but lets null or empty input pass; with a
 * length of 4, "123" fails, "1234" passes and "" passes.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class LengthValidator: IInputValidator
    {
        public int LengthValue { get; set; }

        public LengthValidator(int lengthValue)
        {
            this.LengthValue = lengthValue;
        }

        public IList<string> GetGuides()
        {
            return new List<string> { String.Format(LocalizationStrings.InputMatchLengthErrorMessage, this.LengthValue) };
        }

        public bool IsValid(string inputValue)
        {
            return string.IsNullOrEmpty(inputValue) ? true : (inputValue.Length == LengthValue);
        }
    }
}
