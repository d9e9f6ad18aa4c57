/*
 * Rejects input that contains one configured character and lets null or empty input pass, so that
 * emptiness is judged by another validator; the guide message embeds the character.
 */
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class CharValidator : IInputValidator
    {
        public char ForbiddenChar { get; set; }

        public CharValidator(char forbiddenChar)
        {
            this.ForbiddenChar = forbiddenChar;
        }

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { String.Format(LocalizationStrings.InputWithoutCharErrorMessage, this.ForbiddenChar) };
        }

        public bool IsValid(string inputValue)
        {
            // With ';' as ForbiddenChar, "a;b" fails and "ab" passes.
            return string.IsNullOrEmpty(inputValue) ? true : !inputValue.Contains(this.ForbiddenChar.ToString(CultureInfo.InvariantCulture));            
        }
    }
}
