/*
 * Access code numbers recorded in event log entries. The codes run from 0 to 35 and badges 1 to 24
 * take 36 to 59. Four special codes follow at 60 to 63, badges 25 to 32 resume at 64 to 71, and
 * the last member is 72. Badge numbers are therefore not contiguous.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogAccessCodeNumber
    {
        // AccessCode:
        appCODE_MAITRE = 0,
        appCODE_INSTALLATEUR,
        appCODE_TELESURVEILLEUR,
        appCODE_VIDEO,
        /// <summary>
        /// appCODE_SERVICEn has the value n + 3; for example, appCODE_SERVICE32 is 35.
        /// </summary>
        appCODE_SERVICE1,
        appCODE_SERVICE2,
        appCODE_SERVICE3,
        appCODE_SERVICE4,
        appCODE_SERVICE5,
        appCODE_SERVICE6,
        appCODE_SERVICE7,
        appCODE_SERVICE8,
        appCODE_SERVICE9,
        appCODE_SERVICE10,
        appCODE_SERVICE11,
        appCODE_SERVICE12,
        appCODE_SERVICE13,
        appCODE_SERVICE14,
        appCODE_SERVICE15,
        appCODE_SERVICE16,
        appCODE_SERVICE17,
        appCODE_SERVICE18,
        appCODE_SERVICE19,
        appCODE_SERVICE20,
        appCODE_SERVICE21,
        appCODE_SERVICE22,
        appCODE_SERVICE23,
        appCODE_SERVICE24,
        appCODE_SERVICE25,
        appCODE_SERVICE26,
        appCODE_SERVICE27,
        appCODE_SERVICE28,
        appCODE_SERVICE29,
        appCODE_SERVICE30,
        appCODE_SERVICE31,
        appCODE_SERVICE32,
        // Badge:
        appBADGE1, // <== 36
        appBADGE2,
        appBADGE3,
        appBADGE4,
        appBADGE5,
        appBADGE6,
        appBADGE7,
        appBADGE8,
        appBADGE9,
        appBADGE10,
        appBADGE11,
        appBADGE12,
        appBADGE13,
        appBADGE14,
        appBADGE15,
        appBADGE16,
        appBADGE17,
        appBADGE18,
        appBADGE19,
        appBADGE20,
        appBADGE21,
        appBADGE22,
        appBADGE23,
        appBADGE24,      // <== 59
        appCODE_INCONNU, // <== 60
        appCODE_COMMANDE_RADIO,
        appCODE_AUTO_CENTRALE,
        appCODE_M_A_AUTO,
        /// <summary>
        /// Badges from 25 up continue after the four codes at 60 to 63. So appBADGEn is n + 35 for
        /// n up to 24 but n + 39 from 25 on; appBADGE32 is 71.
        /// </summary>
        appBADGE25,
        appBADGE26,
        appBADGE27,
        appBADGE28,
        appBADGE29,
        appBADGE30,
        appBADGE31,
        appBADGE32,
        LOG_EVENT_ACCESS_CODE_NUMBER_INTERNET_SYNCHRONISATION = 72
    }
}
