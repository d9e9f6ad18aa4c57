/*
 * Text box for a four-part dotted network address that validates entries with
 * NetworkAddressValidator and converts the text back into a PlugNetworkAddress.
 */
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class TextBoxNetworkAddressValidatorViewModel : TextBoxValidatorViewModel
    {
        #region Constants
        /// <summary>
        /// Longest dotted address text: four three-digit parts plus three dots, 4 × 3 + 3 = 15.
        /// </summary>
        private const int IP_LENGTH = 15;
        #endregion

        #region Properties

        public PlugNetworkAddress PlugNetworkAddressValue
        {
            get
            {
                if (!HasError(this.Value))
                {
                    string[] tab = this.Value.Split('.');
                    return new PlugNetworkAddress(byte.Parse(tab[0], CultureInfo.InvariantCulture), byte.Parse(tab[1], CultureInfo.InvariantCulture), byte.Parse(tab[2], CultureInfo.InvariantCulture), byte.Parse(tab[3], CultureInfo.InvariantCulture));
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region constructor
        public TextBoxNetworkAddressValidatorViewModel(string title, string description, PlugNetworkAddress value)
            : base(title, description, value.ToString(true), string.Empty, IP_LENGTH)
        {
            this.Validator = new NetworkAddressValidator();
        }
        #endregion  
    }
}
