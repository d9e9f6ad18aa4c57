namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm
{
    /// <summary>
    /// Event codes of an alarm device's after-sales event log (memory area 302), as read in
    /// AlarmEventViewModel.
    /// </summary>
    public enum EventsTypes
    {
        PowerOn = 1,
        Watchdog = 2,
        VoltageFaultDetection = 3,
        ReadingMemoryBlock = 4,
        WritingMemoryBlock = 5,
        ChangingParameter = 6,
        ReturnToFactorySettings = 7,
        InhibitionAlarm = 8,
        EndAlarmInhibition = 9,
        SelfProtectionAlarm = 10,
        IntrusionTrigger = 11,
        PreAlarmTrigger = 12,
        DeterrenceTrigger = 13,
        WarningTrigger = 14,
        ConfirmedIntrusionTrigger = 15,
        FireTrigger = 16,
        AlertTrigger = 17
    }
}
