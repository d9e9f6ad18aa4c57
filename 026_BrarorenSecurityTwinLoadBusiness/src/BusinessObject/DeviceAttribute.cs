/*
 * Three class-level attributes tag a device type with firmware filter strings, which
 * DeviceBoHelper reads back by reflection. A class may carry several principal-firmware
 * attributes, told apart by ForTransmissionModule, but at most one radio and one video attribute.
 * All three are inherited, so a subclass without its own attribute reports its base class's
 * filter.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class FilterPrincipalFirmwareAttribute : Attribute
    {
        public string FilterPrincipalFirmware { get; private set; }
        public bool ForTransmissionModule { get; private set; }

        public FilterPrincipalFirmwareAttribute(string filterPrincipalFirmware, bool forTransmissionModule = false)
        {
	        FilterPrincipalFirmware = filterPrincipalFirmware;
            ForTransmissionModule = forTransmissionModule;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class FilterRadioFirmwareAttribute : Attribute
    {
        public string FilterRadioFirmware { get; private set; }

        public FilterRadioFirmwareAttribute(string filterRadioFirmware)
        {
            FilterRadioFirmware = filterRadioFirmware;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class FilterVideoFirmwareAttribute : Attribute
    {
        public string FilterVideoFirmware { get; private set; }

        public FilterVideoFirmwareAttribute(string filterVideoFirmware)
        {
            FilterVideoFirmware = filterVideoFirmware;
        }
    }
}
