namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    #region Enumeration

    /// <summary>
    /// DiscoveryType
    /// </summary>
    public enum DiscoveryType
    {
        /// <summary>
        /// None
        /// </summary>
        None = -1,

        /// <summary>
        /// ONVIF
        /// </summary>
        ONVIF = 0,

        /// <summary>
        /// UPnP
        /// </summary>
        UPnP = 1,
    }

    #endregion Enumeration
}
