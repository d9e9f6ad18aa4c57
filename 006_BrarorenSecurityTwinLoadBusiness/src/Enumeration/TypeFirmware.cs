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
        Video = 2
    }
}
