/*
 * Builds a list of read-only display entries from the after-sales service counters of a plug
 * memory area and keeps their labels in step with the current culture. Initialize takes the memory
 * area object, sets the loading state from its Loaded flag (or to Error when it is null), and
 * creates one entry per counter in a fixed order. Each entry is appended to Parameters and also
 * kept in its own field. After all entries exist, they are enabled or disabled together from the
 * connection mode and the Loaded flag. A culture change relabels each entry through its field.
 * Cleanup tears the entries down and drops every reference, and it leaves Parameters null, so
 * Initialize cannot add entries after Cleanup has run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Infrastructure.Enums;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Plug
{
    /// <summary>
    /// Represents the view model of the after-sales service counters of the plug.
    /// </summary>
    public class AfterSalesServicePlugViewModel : CommonMemoryAreaViewModel
    {
        #region Fields

        /// <summary>
        /// Each of these 52 fields holds the entry that Initialize created for one counter and also
        /// added to Parameters. They stay null until Initialize runs with a non-null area. Keeping
        /// them lets UpdateTitlesAndDescriptions reach each entry directly instead of searching
        /// Parameters.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CounterPowerOnResetDataContext;
        private BaseConfigurationParameterViewModel m_CounterHwResetDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetWatchdogDataContext;
        private BaseConfigurationParameterViewModel m_CounterFirmwareUpdateOkDataContext;
        private BaseConfigurationParameterViewModel m_CounterFirmwareUpdateKoDataContext;
        private BaseConfigurationParameterViewModel m_CounterLossSectorDataContext;
        private BaseConfigurationParameterViewModel m_CounterLossIpLinksDataContext;
        private BaseConfigurationParameterViewModel m_CounterRtcOutageDataContext;
        private BaseConfigurationParameterViewModel m_CounterGsmJammerDataContext;
        private BaseConfigurationParameterViewModel m_CounterSwResetDataContext;
        private BaseConfigurationParameterViewModel m_CounterBatteryFaultDataContext;
        private BaseConfigurationParameterViewModel m_CounterEndBatteryFaultDataContext;
        /// <summary>
        /// The Ok and Ko fields are independent entries. Nothing in this class combines a pair into
        /// a total or compares the two values.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CounterIpodaConnectionOkDataContext;
        private BaseConfigurationParameterViewModel m_CounterIpodaConnectionKoDataContext;
        private BaseConfigurationParameterViewModel m_CounterUnsuccessfulIpodaTransferDataContext;
        private BaseConfigurationParameterViewModel m_CounterSuccessfulIpodaSessionDataContext;
        private BaseConfigurationParameterViewModel m_CounterLockedAccessDataContext;
        private BaseConfigurationParameterViewModel m_CounterAlarmFilmDataContext;
        private BaseConfigurationParameterViewModel m_CounterRequestFilmDataContext;
        private BaseConfigurationParameterViewModel m_CounterPlugHotSwappingDataContext;
        private BaseConfigurationParameterViewModel m_CounterPlugHsDataContext;
        private BaseConfigurationParameterViewModel m_CounterPlugOkDataContext;
        private BaseConfigurationParameterViewModel m_CounterRtcVoiceCallDataContext;
        private BaseConfigurationParameterViewModel m_CounterGsmVoiceCallDataContext;
        private BaseConfigurationParameterViewModel m_CounterGprsCallDataContext;
        private BaseConfigurationParameterViewModel m_CounterIpCallDataContext;
        private BaseConfigurationParameterViewModel m_CounterSimMissingDataContext;
        private BaseConfigurationParameterViewModel m_CounterPinLockedDataContext;
        private BaseConfigurationParameterViewModel m_CounterPukLockedDataContext;
        private BaseConfigurationParameterViewModel m_CounterGprsErrorContextDataContext;
        private BaseConfigurationParameterViewModel m_CounterGprsErrorSocketDataContext;
        private BaseConfigurationParameterViewModel m_CounterRtcAnsweringDataContext;
        private BaseConfigurationParameterViewModel m_CounterGsmAnsweringDataContext;
        private BaseConfigurationParameterViewModel m_CounterSmsReceptionDataContext;
        private BaseConfigurationParameterViewModel m_CounterErrorsCameraFilmDataContext;
        private BaseConfigurationParameterViewModel m_CounterHttpErrorsBridgeDataContext;
        private BaseConfigurationParameterViewModel m_CounterAlarmNotCompletedDataContext;
        private BaseConfigurationParameterViewModel m_CounterIpodaSessionWatchdogDataContext;
        private BaseConfigurationParameterViewModel m_CounterCrashSavAreaDataContext;
        private BaseConfigurationParameterViewModel m_CounterRestoreUserParemetersDataContext;
        private BaseConfigurationParameterViewModel m_CounterRestoreAssociationPersonalisableMessagesDataContext;
        private BaseConfigurationParameterViewModel m_CounterRestoreVideoParametersDataContext;
        /// <summary>
        /// The NotUsedIndex fields are handled exactly like the named counters: they are built with
        /// their own resource title, relabelled on a culture change, and cleared in Cleanup.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex100DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex102DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex104DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex106DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex108DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex110DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex112DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex114DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex116DataContext;
        private BaseConfigurationParameterViewModel m_CounterNotUsedIndex118DataContext;
        /// <summary>
        /// This is the source of every counter value. It is null before Initialize and after
        /// Cleanup. The factory lambdas in Initialize read counter values from this field when they
        /// run, not from the method argument.
        /// </summary>
        private MemoryAreaPlugAfterSalesServicePlug004Bo m_MemoryArea;

        #endregion

        #region Propertes

        /// <summary>
        /// Parameter list.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        public AfterSalesServicePlugViewModel(ICommunicationService communicationService) : base(communicationService)
        {
            // The collection is created once, here, and exposed only as IList. Because it is an
            // ObservableCollection, each Add in Initialize raises a collection-changed
            // notification. Only Cleanup replaces the value, and it sets it to null.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set the plug after-sales service counters.
        /// </summary>
        public void Initialize(MemoryAreaPlugAfterSalesServicePlug004Bo memoryArea)
        {
            // The argument is stored before the null check, so passing null also clears the field.
            // SetConnectionMode and the factory lambdas read the field, not the argument.
            m_MemoryArea = memoryArea;

            // A null area produces no entries. The else branch reports Error instead.
            if (m_MemoryArea != null)
            {
                // The loading state mirrors the area's own Loaded flag, so an area that is present
                // but not yet read shows as not loaded rather than as an error.
                LoadingMemoryArea = m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.NotLoaded;

                //CounterPowerOnReset
                string title               = AfterSalesServiceResources.CounterPowerOnReset;
                // Every counter follows the same three steps. First, read the localized title from
                // AfterSalesServiceResources. Second, call the base class InstantiateParameter
                // with that title, an empty description, and a factory that builds a
                // TextBlockViewModel showing the counter value as text. Third, store the result in
                // the counter's field and append it to Parameters. The value is formatted with the
                // invariant culture, so the number text does not depend on the UI culture. This
                // entry becomes Parameters[0].
                m_CounterPowerOnResetDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterPowerOnReset.ToString(CultureInfo.InvariantCulture)
                ));
                // The order of the Add calls sets the order of entries in Parameters. The 52 Add
                // calls in this method give indexes 0 to 51, so inserting a counter between two
                // blocks shifts the index of every later entry by one.
                Parameters.Add(m_CounterPowerOnResetDataContext);

                //CounterHwReset
                title               = AfterSalesServiceResources.CounterHwReset;
                // The title variable is reused and reassigned for each block, so each block must
                // set it before calling InstantiateParameter. This entry becomes Parameters[1].
                m_CounterHwResetDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterHwReset.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterHwResetDataContext);

                //CounterResetWatchdog
                title               = AfterSalesServiceResources.CounterResetWatchdog;
                m_CounterResetWatchdogDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterResetWatchdog.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterResetWatchdogDataContext);

                //CounterFirmwareUpdateOk
                title               = AfterSalesServiceResources.CounterFirmwareUpdateOk;
                // Parameters[3]. The Ok counter gets its own entry, and the Ko counter directly
                // after it becomes Parameters[4].
                m_CounterFirmwareUpdateOkDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterFirmwareUpdateOk.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterFirmwareUpdateOkDataContext);

                //CounterFirmwareUpdateKo
                title               = AfterSalesServiceResources.CounterFirmwareUpdateKo;
                // Parameters[4]. It shows the raw Ko value with no reference to the Ok entry
                // before it.
                m_CounterFirmwareUpdateKoDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterFirmwareUpdateKo.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterFirmwareUpdateKoDataContext);

                //CounterLossSector
                title               = AfterSalesServiceResources.CounterLossSector;
                m_CounterLossSectorDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterLossSector.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterLossSectorDataContext);

                //CounterLossIpLinks
                title               = AfterSalesServiceResources.CounterLossIpLinks;
                // Parameters[6]. As with every block, the description passed to both
                // InstantiateParameter and TextBlockViewModel is empty.
                m_CounterLossIpLinksDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterLossIpLinks.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterLossIpLinksDataContext);

                //CounterRtcOutage
                title               = AfterSalesServiceResources.CounterRtcOutage;
                m_CounterRtcOutageDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRtcOutage.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRtcOutageDataContext);

                //CounterGsmJammer
                title               = AfterSalesServiceResources.CounterGsmJammer;
                m_CounterGsmJammerDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterGsmJammer.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterGsmJammerDataContext);

                //CounterSwReset
                title               = AfterSalesServiceResources.CounterSwReset;
                // Parameters[9]. It uses the same three steps as the first block, with a different
                // resource title and memory area property.
                m_CounterSwResetDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterSwReset.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterSwResetDataContext);

                //CounterBatteryFault
                title               = AfterSalesServiceResources.CounterBatteryFault;
                // Parameters[10]. The following block adds the EndBatteryFault counter as a
                // separate entry at index 11.
                m_CounterBatteryFaultDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterBatteryFault.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterBatteryFaultDataContext);

                //CounterEndBatteryFault
                title               = AfterSalesServiceResources.CounterEndBatteryFault;
                m_CounterEndBatteryFaultDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterEndBatteryFault.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterEndBatteryFaultDataContext);

                //CounterIpodaConnectionOk
                title               = AfterSalesServiceResources.CounterIpodaConnectionOk;
                // Parameters[12], paired with the Ko counter at index 13. Each is read from its
                // own property on the memory area.
                m_CounterIpodaConnectionOkDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterIpodaConnectionOk.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterIpodaConnectionOkDataContext);

                //CounterIpodaConnectionKo
                title               = AfterSalesServiceResources.CounterIpodaConnectionKo;
                m_CounterIpodaConnectionKoDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterIpodaConnectionKo.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterIpodaConnectionKoDataContext);

                //CounterUnsuccessfulIpodaTransfer
                title               = AfterSalesServiceResources.CounterUnsuccessfulIpodaTransfer;
                // Parameters[14]. The unsuccessful transfer count and the successful session count
                // at index 15 are separate values shown side by side.
                m_CounterUnsuccessfulIpodaTransferDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterUnsuccessfulIpodaTransfer.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterUnsuccessfulIpodaTransferDataContext);

                //CounterSuccessfulIpodaSession
                title               = AfterSalesServiceResources.CounterSuccessfulIpodaSession;
                m_CounterSuccessfulIpodaSessionDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterSuccessfulIpodaSession.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterSuccessfulIpodaSessionDataContext);

                //CounterLockedAccess
                title               = AfterSalesServiceResources.CounterLockedAccess;
                m_CounterLockedAccessDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterLockedAccess.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterLockedAccessDataContext);

                //CounterAlarmFilm
                title               = AfterSalesServiceResources.CounterAlarmFilm;
                m_CounterAlarmFilmDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterAlarmFilm.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterAlarmFilmDataContext);

                //CounterRequestFilm
                title               = AfterSalesServiceResources.CounterRequestFilm;
                m_CounterRequestFilmDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRequestFilm.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRequestFilmDataContext);

                //CounterPlugHotSwapping
                title               = AfterSalesServiceResources.CounterPlugHotSwapping;
                // Parameters[19]. The next two blocks add PlugHs and PlugOk at indexes 20 and 21.
                m_CounterPlugHotSwappingDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterPlugHotSwapping.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterPlugHotSwappingDataContext);

                //CounterPlugHs
                title               = AfterSalesServiceResources.CounterPlugHs;
                m_CounterPlugHsDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterPlugHs.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterPlugHsDataContext);

                //CounterPlugOk
                title               = AfterSalesServiceResources.CounterPlugOk;
                m_CounterPlugOkDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterPlugOk.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterPlugOkDataContext);

                //CounterRtcVoiceCall
                title               = AfterSalesServiceResources.CounterRtcVoiceCall;
                // Parameters[22]. This is the first of four call counters, at indexes 22 to 25.
                m_CounterRtcVoiceCallDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRtcVoiceCall.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRtcVoiceCallDataContext);

                //CounterGsmVoiceCall
                title               = AfterSalesServiceResources.CounterGsmVoiceCall;
                m_CounterGsmVoiceCallDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterGsmVoiceCall.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterGsmVoiceCallDataContext);

                //CounterGprsCall
                title               = AfterSalesServiceResources.CounterGprsCall;
                m_CounterGprsCallDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterGprsCall.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterGprsCallDataContext);

                //CounterIpCall
                title               = AfterSalesServiceResources.CounterIpCall;
                m_CounterIpCallDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterIpCall.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterIpCallDataContext);

                //CounterSimMissing
                title               = AfterSalesServiceResources.CounterSimMissing;
                // Parameters[26]. It is followed by PinLocked at 27 and PukLocked at 28.
                m_CounterSimMissingDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterSimMissing.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterSimMissingDataContext);

                //CounterPinLocked
                title               = AfterSalesServiceResources.CounterPinLocked;
                m_CounterPinLockedDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterPinLocked.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterPinLockedDataContext);

                //CounterPukLocked
                title               = AfterSalesServiceResources.CounterPukLocked;
                m_CounterPukLockedDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterPukLocked.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterPukLockedDataContext);

                //CounterGprsErrorContext
                title               = AfterSalesServiceResources.CounterGprsErrorContext;
                // Parameters[29]. The two GPRS error counters occupy indexes 29 and 30.
                m_CounterGprsErrorContextDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterGprsErrorContext.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterGprsErrorContextDataContext);

                //CounterGprsErrorSocket
                title               = AfterSalesServiceResources.CounterGprsErrorSocket;
                m_CounterGprsErrorSocketDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterGprsErrorSocket.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterGprsErrorSocketDataContext);

                //CounterRtcAnswering
                title               = AfterSalesServiceResources.CounterRtcAnswering;
                m_CounterRtcAnsweringDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRtcAnswering.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRtcAnsweringDataContext);

                //CounterGsmAnswering
                title               = AfterSalesServiceResources.CounterGsmAnswering;
                m_CounterGsmAnsweringDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterGsmAnswering.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterGsmAnsweringDataContext);

                //CounterSmsReception
                title               = AfterSalesServiceResources.CounterSmsReception;
                // Parameters[33].
                m_CounterSmsReceptionDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterSmsReception.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterSmsReceptionDataContext);

                //CounterErrorsCameraFilm
                title               = AfterSalesServiceResources.CounterErrorsCameraFilm;
                m_CounterErrorsCameraFilmDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterErrorsCameraFilm.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterErrorsCameraFilmDataContext);

                //CounterHttpErrorsBridge
                title               = AfterSalesServiceResources.CounterHttpErrorsBridge;
                m_CounterHttpErrorsBridgeDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterHttpErrorsBridge.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterHttpErrorsBridgeDataContext);

                //CounterAlarmNotCompleted
                title               = AfterSalesServiceResources.CounterAlarmNotCompleted;
                // Parameters[36].
                m_CounterAlarmNotCompletedDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterAlarmNotCompleted.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterAlarmNotCompletedDataContext);

                //CounterIpodaSessionWatchdog
                title               = AfterSalesServiceResources.CounterIpodaSessionWatchdog;
                m_CounterIpodaSessionWatchdogDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterIpodaSessionWatchdog.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterIpodaSessionWatchdogDataContext);

                //CounterCrashSavArea
                title               = AfterSalesServiceResources.CounterCrashSavArea;
                // Parameters[38]. The three restore counters follow it at indexes 39 to 41.
                m_CounterCrashSavAreaDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterCrashSavArea.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterCrashSavAreaDataContext);

                //CounterRestoreUserParemeters
                title               = AfterSalesServiceResources.CounterRestoreUserParemeters;
                m_CounterRestoreUserParemetersDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRestoreUserParemeters.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRestoreUserParemetersDataContext);

                //CounterRestoreAssociationPersonalisableMessages
                title               = AfterSalesServiceResources.CounterRestoreAssociationPersonalisableMessages;
                // Parameters[40]. The long field name must match the one used in
                // UpdateTitlesAndDescriptions and Cleanup.
                m_CounterRestoreAssociationPersonalisableMessagesDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRestoreAssociationPersonalisableMessages.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRestoreAssociationPersonalisableMessagesDataContext);

                //CounterRestoreVideoParameters
                title               = AfterSalesServiceResources.CounterRestoreVideoParameters;
                m_CounterRestoreVideoParametersDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterRestoreVideoParameters.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterRestoreVideoParametersDataContext);

                //CounterNotUsedIndex100
                title               = AfterSalesServiceResources.CounterNotUsedIndex100;
                // The ten NotUsedIndex counters, from here to the end of the method, become
                // entries 42 to 51. They appear as ordinary entries with their own titles and
                // values.
                m_CounterNotUsedIndex100DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex100.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex100DataContext);

                //CounterNotUsedIndex102
                title               = AfterSalesServiceResources.CounterNotUsedIndex102;
                // Parameters[43]. The suffix in each name rises by two from one block to the next,
                // from 100 to 118.
                m_CounterNotUsedIndex102DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex102.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex102DataContext);

                //CounterNotUsedIndex104
                title               = AfterSalesServiceResources.CounterNotUsedIndex104;
                m_CounterNotUsedIndex104DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex104.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex104DataContext);

                //CounterNotUsedIndex106
                title               = AfterSalesServiceResources.CounterNotUsedIndex106;
                m_CounterNotUsedIndex106DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex106.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex106DataContext);

                //CounterNotUsedIndex108
                title               = AfterSalesServiceResources.CounterNotUsedIndex108;
                m_CounterNotUsedIndex108DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex108.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex108DataContext);

                //CounterNotUsedIndex110
                title               = AfterSalesServiceResources.CounterNotUsedIndex110;
                m_CounterNotUsedIndex110DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex110.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex110DataContext);

                //CounterNotUsedIndex112
                title               = AfterSalesServiceResources.CounterNotUsedIndex112;
                m_CounterNotUsedIndex112DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex112.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex112DataContext);

                //CounterNotUsedIndex114
                title               = AfterSalesServiceResources.CounterNotUsedIndex114;
                m_CounterNotUsedIndex114DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex114.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex114DataContext);

                //CounterNotUsedIndex116
                title               = AfterSalesServiceResources.CounterNotUsedIndex116;
                m_CounterNotUsedIndex116DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex116.ToString(CultureInfo.InvariantCulture)
                ));
                Parameters.Add(m_CounterNotUsedIndex116DataContext);

                //CounterNotUsedIndex118
                title               = AfterSalesServiceResources.CounterNotUsedIndex118;
                // This is the last counter, Parameters[51]. A new counter added after it would
                // become index 52. It would also need a field, a line in
                // UpdateTitlesAndDescriptions and a line in Cleanup, or it would miss relabelling
                // and teardown.
                m_CounterNotUsedIndex118DataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(
                    title,
                    string.Empty,
                    m_MemoryArea.CounterNotUsedIndex118.ToString(CultureInfo.InvariantCulture)
                ));
                // This completes the list. With a fresh instance, Parameters now holds exactly 52
                // entries. Parameters is appended to and never cleared here, so that count holds
                // only for the first call.
                Parameters.Add(m_CounterNotUsedIndex118DataContext);

                // This must run after every Add, because SetConnectionMode sets IsEnabled only on
                // the entries that are in Parameters at that moment. It is called only on this
                // path, so the null branch never changes IsEnabled.
                SetConnectionMode();
            }
            else
            {
                // No entries are created in this branch. Every counter field stays null and
                // SetConnectionMode is not called.
                LoadingMemoryArea = LoadingDevice.Error;
            }
        }

        /// <summary>
        /// Sets the element enabled or not based on the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // The value is read once, outside the loop, so every entry receives the same value.
            bool isConnectionMode = IsConnectedMode;
            // The null test is repeated because this method reads only the field. Examples:
            // connected with Loaded false gives false, not connected with Loaded true gives false,
            // and only connected with Loaded true enables the entries.
            bool isLoaded = m_MemoryArea != null && m_MemoryArea.Loaded;
            // ToList copies the entries into a List<T>, because IList has no ForEach method. On an
            // empty Parameters nothing is changed.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        /// <summary>
        /// Apply modification on the cultureInfo
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // A culture change refreshes only the titles and descriptions. The counter value text
            // built in Initialize keeps the form it was given with the invariant culture.
            UpdateLocalization();
        }

        /// <summary>
        /// Update the localization.
        /// </summary>
        private void UpdateLocalization()
        {
            //Update Parameter labels. 
            UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Update the titles and descriptions of the parameters.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            // Each stored entry receives its title, read again from AfterSalesServiceResources,
            // and an empty description, matching the arguments used in Initialize. Entries are
            // reached through their fields rather than through Parameters. If Initialize never ran
            // or received a null area, every field passed here is null.
            UpdateDefaultsLabels(m_CounterPowerOnResetDataContext, AfterSalesServiceResources.CounterPowerOnReset, string.Empty);
            UpdateDefaultsLabels(m_CounterHwResetDataContext, AfterSalesServiceResources.CounterHwReset, string.Empty);
            UpdateDefaultsLabels(m_CounterResetWatchdogDataContext, AfterSalesServiceResources.CounterResetWatchdog, string.Empty);
            UpdateDefaultsLabels(m_CounterFirmwareUpdateOkDataContext, AfterSalesServiceResources.CounterFirmwareUpdateOk, string.Empty);
            UpdateDefaultsLabels(m_CounterFirmwareUpdateKoDataContext, AfterSalesServiceResources.CounterFirmwareUpdateKo, string.Empty);
            UpdateDefaultsLabels(m_CounterLossSectorDataContext, AfterSalesServiceResources.CounterLossSector, string.Empty);
            UpdateDefaultsLabels(m_CounterLossIpLinksDataContext, AfterSalesServiceResources.CounterLossIpLinks, string.Empty);
            UpdateDefaultsLabels(m_CounterRtcOutageDataContext, AfterSalesServiceResources.CounterRtcOutage, string.Empty);
            UpdateDefaultsLabels(m_CounterGsmJammerDataContext, AfterSalesServiceResources.CounterGsmJammer, string.Empty);
            UpdateDefaultsLabels(m_CounterSwResetDataContext, AfterSalesServiceResources.CounterSwReset, string.Empty);
            UpdateDefaultsLabels(m_CounterBatteryFaultDataContext, AfterSalesServiceResources.CounterBatteryFault, string.Empty);
            UpdateDefaultsLabels(m_CounterEndBatteryFaultDataContext, AfterSalesServiceResources.CounterEndBatteryFault, string.Empty);
            UpdateDefaultsLabels(m_CounterIpodaConnectionOkDataContext, AfterSalesServiceResources.CounterIpodaConnectionOk, string.Empty);
            UpdateDefaultsLabels(m_CounterIpodaConnectionKoDataContext, AfterSalesServiceResources.CounterIpodaConnectionKo, string.Empty);
            UpdateDefaultsLabels(m_CounterUnsuccessfulIpodaTransferDataContext, AfterSalesServiceResources.CounterUnsuccessfulIpodaTransfer, string.Empty);
            UpdateDefaultsLabels(m_CounterSuccessfulIpodaSessionDataContext, AfterSalesServiceResources.CounterSuccessfulIpodaSession, string.Empty);
            UpdateDefaultsLabels(m_CounterLockedAccessDataContext, AfterSalesServiceResources.CounterLockedAccess, string.Empty);
            UpdateDefaultsLabels(m_CounterAlarmFilmDataContext, AfterSalesServiceResources.CounterAlarmFilm, string.Empty);
            UpdateDefaultsLabels(m_CounterRequestFilmDataContext, AfterSalesServiceResources.CounterRequestFilm, string.Empty);
            UpdateDefaultsLabels(m_CounterPlugHotSwappingDataContext, AfterSalesServiceResources.CounterPlugHotSwapping, string.Empty);
            // The plug state entries are relabelled in the same order in which Initialize created
            // them, although the order here has no effect on their position in Parameters.
            UpdateDefaultsLabels(m_CounterPlugHsDataContext, AfterSalesServiceResources.CounterPlugHs, string.Empty);
            UpdateDefaultsLabels(m_CounterPlugOkDataContext, AfterSalesServiceResources.CounterPlugOk, string.Empty);
            UpdateDefaultsLabels(m_CounterRtcVoiceCallDataContext, AfterSalesServiceResources.CounterRtcVoiceCall, string.Empty);
            UpdateDefaultsLabels(m_CounterGsmVoiceCallDataContext, AfterSalesServiceResources.CounterGsmVoiceCall, string.Empty);
            UpdateDefaultsLabels(m_CounterGprsCallDataContext, AfterSalesServiceResources.CounterGprsCall, string.Empty);
            UpdateDefaultsLabels(m_CounterIpCallDataContext, AfterSalesServiceResources.CounterIpCall, string.Empty);
            UpdateDefaultsLabels(m_CounterSimMissingDataContext, AfterSalesServiceResources.CounterSimMissing, string.Empty);
            UpdateDefaultsLabels(m_CounterPinLockedDataContext, AfterSalesServiceResources.CounterPinLocked, string.Empty);
            UpdateDefaultsLabels(m_CounterPukLockedDataContext, AfterSalesServiceResources.CounterPukLocked, string.Empty);
            UpdateDefaultsLabels(m_CounterGprsErrorContextDataContext, AfterSalesServiceResources.CounterGprsErrorContext, string.Empty);
            UpdateDefaultsLabels(m_CounterGprsErrorSocketDataContext, AfterSalesServiceResources.CounterGprsErrorSocket, string.Empty);
            UpdateDefaultsLabels(m_CounterRtcAnsweringDataContext, AfterSalesServiceResources.CounterRtcAnswering, string.Empty);
            UpdateDefaultsLabels(m_CounterGsmAnsweringDataContext, AfterSalesServiceResources.CounterGsmAnswering, string.Empty);
            UpdateDefaultsLabels(m_CounterSmsReceptionDataContext, AfterSalesServiceResources.CounterSmsReception, string.Empty);
            UpdateDefaultsLabels(m_CounterErrorsCameraFilmDataContext, AfterSalesServiceResources.CounterErrorsCameraFilm, string.Empty);
            UpdateDefaultsLabels(m_CounterHttpErrorsBridgeDataContext, AfterSalesServiceResources.CounterHttpErrorsBridge, string.Empty);
            UpdateDefaultsLabels(m_CounterAlarmNotCompletedDataContext, AfterSalesServiceResources.CounterAlarmNotCompleted, string.Empty);
            UpdateDefaultsLabels(m_CounterIpodaSessionWatchdogDataContext, AfterSalesServiceResources.CounterIpodaSessionWatchdog, string.Empty);
            UpdateDefaultsLabels(m_CounterCrashSavAreaDataContext, AfterSalesServiceResources.CounterCrashSavArea, string.Empty);
            UpdateDefaultsLabels(m_CounterRestoreUserParemetersDataContext, AfterSalesServiceResources.CounterRestoreUserParemeters, string.Empty);
            UpdateDefaultsLabels(m_CounterRestoreAssociationPersonalisableMessagesDataContext, AfterSalesServiceResources.CounterRestoreAssociationPersonalisableMessages, string.Empty);
            UpdateDefaultsLabels(m_CounterRestoreVideoParametersDataContext, AfterSalesServiceResources.CounterRestoreVideoParameters, string.Empty);
            // The ten NotUsedIndex entries are relabelled in the same way as the named counters.
            UpdateDefaultsLabels(m_CounterNotUsedIndex100DataContext, AfterSalesServiceResources.CounterNotUsedIndex100, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex102DataContext, AfterSalesServiceResources.CounterNotUsedIndex102, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex104DataContext, AfterSalesServiceResources.CounterNotUsedIndex104, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex106DataContext, AfterSalesServiceResources.CounterNotUsedIndex106, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex108DataContext, AfterSalesServiceResources.CounterNotUsedIndex108, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex110DataContext, AfterSalesServiceResources.CounterNotUsedIndex110, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex112DataContext, AfterSalesServiceResources.CounterNotUsedIndex112, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex114DataContext, AfterSalesServiceResources.CounterNotUsedIndex114, string.Empty);
            UpdateDefaultsLabels(m_CounterNotUsedIndex116DataContext, AfterSalesServiceResources.CounterNotUsedIndex116, string.Empty);
            // This list has to name the same 52 fields that Initialize fills. An entry left out
            // here would keep its old label after a culture change.
            UpdateDefaultsLabels(m_CounterNotUsedIndex118DataContext, AfterSalesServiceResources.CounterNotUsedIndex118, string.Empty);
        }

        /// <summary>
        /// Cleaning the viewmodel before closing the view
        /// </summary>
        public override void Cleanup()
        {
            // The base class cleanup runs first, before this class tears down its entries.
            base.Cleanup();
            // This check lets Cleanup run a second time. The first call leaves Parameters null, so
            // a later call skips to clearing the fields.
            if(Parameters != null)
            {
                // ToList supplies a List<T> for ForEach and iterates over a copy of the entries.
                Parameters.ToList().ForEach(x =>
                    {
                        // Any null entry is skipped rather than dereferenced.
                        if (x != null) x.Cleanup();
                    });
                // After this point Initialize can no longer add entries, because Parameters.Add on
                // a null reference would throw a NullReferenceException.
                Parameters = null;
            }

            // These fields point at the same objects that were cleaned up through Parameters
            // above. Here they are only released, so no entry is cleaned up twice.
            m_CounterPowerOnResetDataContext = null;
            m_CounterHwResetDataContext = null;
            m_CounterResetWatchdogDataContext = null;
            m_CounterFirmwareUpdateOkDataContext = null;
            m_CounterFirmwareUpdateKoDataContext = null;
            m_CounterLossSectorDataContext = null;
            m_CounterLossIpLinksDataContext = null;
            m_CounterRtcOutageDataContext = null;
            m_CounterGsmJammerDataContext = null;
            m_CounterSwResetDataContext = null;
            m_CounterBatteryFaultDataContext = null;
            m_CounterEndBatteryFaultDataContext = null;
            m_CounterIpodaConnectionOkDataContext = null;
            m_CounterIpodaConnectionKoDataContext = null;
            m_CounterUnsuccessfulIpodaTransferDataContext = null;
            m_CounterSuccessfulIpodaSessionDataContext = null;
            m_CounterLockedAccessDataContext = null;
            m_CounterAlarmFilmDataContext = null;
            m_CounterRequestFilmDataContext = null;
            m_CounterPlugHotSwappingDataContext = null;
            m_CounterPlugHsDataContext = null;
            m_CounterPlugOkDataContext = null;
            m_CounterRtcVoiceCallDataContext = null;
            m_CounterGsmVoiceCallDataContext = null;
            m_CounterGprsCallDataContext = null;
            m_CounterIpCallDataContext = null;
            m_CounterSimMissingDataContext = null;
            m_CounterPinLockedDataContext = null;
            m_CounterPukLockedDataContext = null;
            m_CounterGprsErrorContextDataContext = null;
            m_CounterGprsErrorSocketDataContext = null;
            m_CounterRtcAnsweringDataContext = null;
            m_CounterGsmAnsweringDataContext = null;
            m_CounterSmsReceptionDataContext = null;
            m_CounterErrorsCameraFilmDataContext = null;
            m_CounterHttpErrorsBridgeDataContext = null;
            m_CounterAlarmNotCompletedDataContext = null;
            m_CounterIpodaSessionWatchdogDataContext = null;
            m_CounterCrashSavAreaDataContext = null;
            m_CounterRestoreUserParemetersDataContext = null;
            m_CounterRestoreAssociationPersonalisableMessagesDataContext = null;
            m_CounterRestoreVideoParametersDataContext = null;
            // The NotUsedIndex fields are released in the same way as the named counters.
            m_CounterNotUsedIndex100DataContext = null;
            m_CounterNotUsedIndex102DataContext = null;
            m_CounterNotUsedIndex104DataContext = null;
            m_CounterNotUsedIndex106DataContext = null;
            m_CounterNotUsedIndex108DataContext = null;
            m_CounterNotUsedIndex110DataContext = null;
            m_CounterNotUsedIndex112DataContext = null;
            m_CounterNotUsedIndex114DataContext = null;
            m_CounterNotUsedIndex116DataContext = null;
            m_CounterNotUsedIndex118DataContext = null;
            // The area is released last. The factory lambdas read this field, so no entries should
            // be built from them after Cleanup.
            m_MemoryArea = null;
        }

        #endregion
    }
}
