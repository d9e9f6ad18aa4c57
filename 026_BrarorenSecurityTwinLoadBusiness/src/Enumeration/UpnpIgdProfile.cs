namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// Port mapping profile of the standard profiles supported by the IGD
    /// </summary>
    public enum UpnpIgdProfile
    {
        /// <summary>
        /// The explicit values 0 and 1 follow the order of the two standard IGD connection
        /// services.
        /// </summary>
        WANIPConnection = 0,
        WANPPPConnection = 1,
        EchosUv200 = 2,
        Unknown = 3
    }
}
