namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    /// <summary>
    /// Despite its name, Inactive (0) still performs the function and acknowledges it with a sound.
    /// Audible (1) performs it without acknowledgement.
    /// </summary>
    public enum AlarmSystemAudibleSoundIndication
    {
        /// <summary>
        /// (by default): the function is performed (acknowledged by sound signalization by default)
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// the function is performed but not acknowledged.
        /// </summary>
        Audible = 1
    }
}
