namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Enumeration
{
    public enum TypeFirmware
    {
        /// <summary>
        /// -1 marks a firmware kind that could not be identified; the known kinds start at 0.
        /// </summary>
        Unknown = -1,
        Principal = 0,
        Radio = 1,
        Video = 2,
        // The firmware kinds FirmwareService writes to the kernel and product areas.
        KERNEL = 3,
        PRODUCT = 4,
        PRODUCT_KERNEL = 5
    }
}
