namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// The numeric values are the option codes. Only Active2h limits the locating signal in time;
    /// ActiveAlways keeps the LED flashing with no limit.
    /// </summary>
    public enum AlarmIntrusionLocalization
    {
        /// <summary>
        /// Inactive: Siren does not sound to locate the alarm. LED does not flash alternately
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// 2 hours: Siren does 3 sounds to locate the alarm. LED flashes alternately every minute for 2 hours
        /// </summary>
        Active2h = 1,
        /// <summary>
        /// Always: Siren does 3 sounds to locate the alarm. LED flashes alternately all the time
        /// </summary>
        ActiveAlways = 2,
        InteriorAndExteriorSounding = 3
    }
}
