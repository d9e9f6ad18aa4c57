/*
 * Sound indication kinds for intrusion protection commands, numbered 0 to 2.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands
    {
        Inactive,
        Vocale,
        /// <summary>
        /// The explicit 2 is the value implicit numbering would give anyway.
        /// </summary>
        ConfirmTriggering = 2
    }
}
