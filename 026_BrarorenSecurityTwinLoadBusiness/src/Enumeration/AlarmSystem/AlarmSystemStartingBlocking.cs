/*
 * Starting blocking choices. Because Unknown is -1, Inactive gets 0 and the four blocking
 * conditions run from 1 to 4.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemStartingBlocking
    {
        Unknown = -1,
        Inactive,
        IfAnomaly,
        IfOpenIssueOrSelfProtection,
        IfNoSupervisionFor15Min,
        IfNoSupervisionAndOpenIssueAtDelayEnd
    }
}
