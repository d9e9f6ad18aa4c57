namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    #region Enumeration

    /// <summary>
    /// DualBandControlType
    /// </summary>
    public enum DualBandControlType
    {
        /// <summary>
        /// Single band control
        /// </summary>
        SingleBandControl = 0,

        /// <summary>
        /// Dual band control
        /// </summary>
        DualBandControl = 1
    }

    #endregion Enumeration
}
