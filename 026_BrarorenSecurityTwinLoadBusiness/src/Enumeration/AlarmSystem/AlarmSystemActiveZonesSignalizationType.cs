namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    /// <summary>
    /// Types of signalization on the alarm central
    /// </summary>
    public enum AlarmSystemActiveZonesSignalizationType
    {
        /// <summary>
        /// OnlyEditedZones is 0 and AllZones is 1; these are the stored codes.
        /// </summary>
        OnlyEditedZones = 0,
        AllZones = 1
    }
}
