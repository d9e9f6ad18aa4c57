/*
 * Call outcomes in event log entries, numbered 0 to 5. appRESULT_COM_APPEL_ACQUITTE at 0 is also
 * what an unset field holds.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogPlugCommunicationResult
    {
        appRESULT_COM_APPEL_ACQUITTE = 0,
        appRESULT_COM_APPEL_NON_ACQUITTE_CONNEXION_OK,
        appRESULT_COM_CONNEXION_OCCUPPE,
        appRESULT_COM_CONNEXION_SS_REPONSE,
        appRESULT_COM_PB_MEDIA,
        appRESULT_COM_APPEL_ANNULE
    }
}
