/*
 * Call protocols in event log entries, numbered 0 to 9 implicitly, then 11 and 12.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogPlugCallProtocol
    {
        parPROTOC_TT_VOCAL_PARTIC = 0,
        parPROTOC_TT_VOCAL_SS_TAPER_ETOILE,
        parPROTOC_TT_SMS,
        parPROTOC_TT_FSK200,
        parPROTOC_TT_CONTACT_ID,
        parPROTOC_TT_VIEWCOM_IP,
        parPROTOC_TT_VDS2465,
        parPROTOC_TT_MMS,
        parPROTOC_TT_VDS2465_IP,
        parPROTOC_TT_VDS2465_GPRS,
        /// <summary>
        /// No member has the value 10. The explicit 11 restarts counting, so the last member is 12.
        /// </summary>
        parPROTOC_TT_VDS_SECURIP_IP = 11,
        parPROTOC_TT_VDS_SECURIP_GPRS
    }
}
