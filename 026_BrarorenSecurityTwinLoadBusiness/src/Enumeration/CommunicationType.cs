namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// CommunicationType
    /// </summary>
    public enum CommunicationType
    {
        /// <summary>
        /// No communication set
        /// </summary>
        None = -1,

        /// <summary>
        /// Dongle communication.
        /// </summary>
        Dongle = 0,

        /// <summary>
        /// Web service communication.
        /// </summary>
        WebService = 1
    }
}
