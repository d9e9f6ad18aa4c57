/*
 * Line switching options numbered 0 to 3 implicitly. Each name lists what the option includes,
 * starting from event log and vocal message.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemLineSwitching
    {
        EventLogAndVocalMessage,
        EventLogAndVocalMessageAndVocalTransmissionIfBackup,
        EventLogAndVocalMessageAndVocalTransmissionIfBackupAndConfirmationAndPreAlarmsIfTotal,
        EventLogAndVocalMessageAndVocalTransmissionIfBackupAndAndPreAlarms,
        /// <summary>
        /// The explicit 4 is the value implicit numbering would give here, so the run 0 to 4 has no
        /// gap.
        /// </summary>
        Unused = 4
    }
}
