/*
 * Checks IPv4 text in two passes: a regex first requires four dot-separated groups of one to three
 * digits, then each group is parsed and compared with 255. GetGuides returns a single localized
 * message built from the IP label, meant for when IsValid refuses the input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    /// <summary>
    /// Accepts an IPv4 address in dotted four-part form (padded or not, e.g. 192.168.001.001),
    /// each part between 0 and 255.
    /// </summary>
    public class NetworkAddressValidator : IInputValidator
    {
        private const string NETWORK_ADDRESS_REGEXP_PATTERN = @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$";

        public System.Collections.Generic.IList<string> GetGuides()
        {
            return new List<string> { String.Format(LocalizationStrings.InputDefaultErrorMessage, LocalizationStrings.IP) };
        }

        public bool IsValid(string inputValue)
        {
            // Null or empty text is refused before the regex runs, and the anchored pattern
            // rejects spaces, signs, a missing group or a fifth group.
            if (string.IsNullOrEmpty(inputValue) || !Regex.IsMatch(inputValue, NETWORK_ADDRESS_REGEXP_PATTERN))
            {
                return false;
            }

            foreach (string block in inputValue.Split('.'))
            {
                if (int.Parse(block, CultureInfo.InvariantCulture) > byte.MaxValue)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
