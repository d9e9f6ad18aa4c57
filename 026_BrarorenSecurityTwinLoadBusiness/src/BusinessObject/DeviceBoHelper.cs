/*
 * Extension methods on IDeviceBo that read the firmware filter attributes on the device's runtime
 * type and turn them into yes/no update checks. A second part normalises the device's AddressInova
 * string. Each Get method returns null for a null device or for a type without the matching
 * attribute. Each CanUpdate method is true only when that lookup gives a non-empty string, so a
 * null device gives false instead of throwing.
 */
using System;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public static class DeviceBoHelper
    {
        private const int SIZE_STRING_ADDRESS_INOVA = 6;

        public static string GetFilterPrincipalFirmware(this IDeviceBo device, bool forTransmissionModule = false)
        {
	        string result = null;

	        if (device != null)
            {
                // Among several principal attributes, only the first whose ForTransmissionModule
                // flag equals the argument is used.
                result = Attribute.GetCustomAttributes(device.GetType()).OfType<FilterPrincipalFirmwareAttribute>()
                    .Where(x => x.ForTransmissionModule == forTransmissionModule)
                    .Select(attribute => attribute.FilterPrincipalFirmware)
		            .FirstOrDefault();
	        }

	        return result;
        }

        public static bool CanUpdatePrincipalFirmware(this IDeviceBo device, bool forTransmissionModule = false)
        {
            var filterPrincipalFirmware = device.GetFilterPrincipalFirmware(forTransmissionModule);
            return !string.IsNullOrEmpty(filterPrincipalFirmware);
        }

        public static string GetFilterRadioFirmware(this IDeviceBo device)
        {
            string result = null;

            if (device != null)
            {
                result = Attribute.GetCustomAttributes(device.GetType()).OfType<FilterRadioFirmwareAttribute>()
                    .Select(attribute => attribute.FilterRadioFirmware)
                    .FirstOrDefault();
            }

            return result;
        }

        public static bool CanUpdateRadioFirmware(this IDeviceBo device)
        {
            var filterPrincipalFirmware = device.GetFilterRadioFirmware();
            return !string.IsNullOrEmpty(filterPrincipalFirmware);
        }

        public static string GetFilterVideoFirmware(this IDeviceBo device)
        {
            string result = null;

            if (device != null)
            {
                result = Attribute.GetCustomAttributes(device.GetType()).OfType<FilterVideoFirmwareAttribute>()
                    .Select(attribute => attribute.FilterVideoFirmware)
                    .FirstOrDefault();
            }

            return result;
        }

        public static bool CanUpdateVideoFirmware(this IDeviceBo device)
        {
            var filterPrincipalFirmware = device.GetFilterVideoFirmware();
            return !string.IsNullOrEmpty(filterPrincipalFirmware);
        }

        /// <summary>
        /// Returns null for a null device; otherwise returns the address with hyphens removed and a
        /// '0' in the sixth position from the end changed to '1'.
        /// </summary>
        public static string GetAddressInovaUsed(this IDeviceBo device)
        {
            string result = null;

            if (device != null)
            {
                result = GetAddressInovaModified(device.AddressInova, '0', '1');
            }

            return result;
        }

        /// <summary>
        /// Example: "12-34-05-67-89" (14 characters) becomes "1234056789"; index 10 - 6 = 4 holds
        /// '0', so the result is "1234156789". Null, empty or shorter-than-six input is returned
        /// unchanged, hyphens included.
        /// </summary>
        private static string GetAddressInovaModified(string addressInova, char charToReplace, char charReplaced)
        {
            string result = addressInova;

            if (!string.IsNullOrEmpty(result) && result.Length >= SIZE_STRING_ADDRESS_INOVA)
            {
                result = result.Replace("-", string.Empty);
                var characterArray = result.ToCharArray();
                // Length is checked before the hyphens are removed, so the stripped string can be
                // shorter than six. For example, "1-2-3-" becomes "123" with index -3, which the
                // index >= 0 test skips.
                var index = characterArray.Length - SIZE_STRING_ADDRESS_INOVA;
                if (index >= 0 && characterArray[index] == charToReplace)
                {
                    characterArray[index] = charReplaced;
                    result = new string(characterArray);
                }
            }

            return result;
        }
        
    }
}
