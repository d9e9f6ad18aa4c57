namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    #region Enumeration

    /// <summary>
    /// DiscoveryState
    /// </summary>
    public enum DiscoveryState
    {
        /// <summary>
        /// NotDiscovering
        /// </summary>
        NotDiscovering = 0,

        /// <summary>
        /// Discovering
        /// </summary>
        Discovering = 1
    }

    #endregion Enumeration
}
