namespace Braroren.Security.TwinLoad.Infrastructure.Enums
{
    /// <summary>
    /// Validity of an event log read from a device.
    /// </summary>
    public enum ValidityEventLog
    {
        /// <summary>
        /// The log holds events that could be decoded.
        /// </summary>
        Valid,
        /// <summary>
        /// The log holds no event.
        /// </summary>
        Empty,
        /// <summary>
        /// The log cannot be decoded.
        /// </summary>
        Unprocessable,
        NotRespected,
        TypeMemoryFromOtherDevice,
        Failed,
        CardNoSet
    }
}
