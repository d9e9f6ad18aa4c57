/*
 * Names four reminder note states with implicit values 0, NoReminder, through 3, ReminderPassed.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Installation
{
    public enum InstallationReminderNoteState
    {
        NoReminder,
        ReminderSet,
        ReminderClose,
        ReminderPassed
    }
}
